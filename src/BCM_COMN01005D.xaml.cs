/*
 * A staff lookup dialog that searches staff by employee number, name, department number or
 * department name through a web service, then hands the chosen row back to whoever opened it. On
 * load it reads the caller's search condition from Argument.Input, which is either a positional
 * ArrayList or a condition VO. It sets the combo box and text box from that condition and runs a
 * search at once. The duties code and the team-name-only mode fixed at load are kept in fields,
 * and every later search from the button or the Enter key uses them. Picking a row packs its
 * fields into an ArrayList in Argument.Output and closes the window.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.ComponentModel;

using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;

using JALDETRO.UIFramework;
using JALDETRO.UIFramework.FxExtension;
using JALDETRO.UIFramework.UI;
using JALDETRO.UIFramework.UI.Controls;
using JALDETRO.UIFramework.Communication;

using JALDETRO.SAFE.BCM.TLIB.COMN.CustBrCmmInfoSchWS;

namespace JALDETRO.SAFE.BCM.COMN.Cmm.UC03
{
    /// <summary>
    /// BCM_COMN01005D의 상호작용 논리
    /// </summary>

    public partial class BCM_COMN01005D : JALDETRO.UIFramework.UI.TaskView
    {

        public BCM_COMN01005D()
        {
            InitializeComponent();
        }

        #region LifeCycle : OnLoad

            /// <summary>
            /// Without an argument the screen only gets its default state, and no search runs. With
            /// one, the condition is turned into a combo index and text, and then RetrieveStaffList
            /// reads that index and text back.
            /// </summary>
            protected override void OnLoaded()
            {

                // ---------------------------------------
                // USECASE UC#: OnLoad
                // ----------------------------------------
                // 화면초기화
                jaldetroDutiesTpcd = 0;
                // Index 1 is the name search. If this changes the selection,
                // cboInqiType_SelectionChanged sets MaxLength to 10.
                cboInqiType.SelectedIndex = 1;
                txtInqiCondi.IsEnabled = true;
                txtInqiCondi.Focus();

                // ---------------------------------------
                // USECASE UC02: 직원정보조회_UB영업점
                // ----------------------------------------
                // argument 처리
                if ( Argument == null || Argument.Input == null ) return;

                // This local request object shadows the reqStaffListSchCondiUbCustBrVO field, so
                // the field is left untouched here.
                StaffListSchCondiUbCustBrVO reqStaffListSchCondiUbCustBrVO = new StaffListSchCondiUbCustBrVO();

               //UC01에서 검색시 
                if (Argument.Input.GetType() == typeof(System.Collections.ArrayList))
                {
                    // Expected layout: [0] search type code, [1] employee number, [2] name, [3]
                    // department number, [4] department name, [5] duties code, and an optional [6]
                    // lock flag. The list needs at least six elements, because indexes 0 to 5 are
                    // read without a Count check.
                    ArrayList list = (ArrayList)Argument.Input;

                    if (list[0] != null) reqStaffListSchCondiUbCustBrVO.schTpcd = list[0].ToString();
                    if (list[1] != null)
                    {
                        try
                        {
                            // Both FormatException and OverflowException derive from
                            // SystemException. So "12345" gives 12345, while "A12" or an overlong
                            // number falls back to 0.
                            reqStaffListSchCondiUbCustBrVO.empno = long.Parse(list[1].ToString());
                        }
                        catch (SystemException ex)
                        {
                            reqStaffListSchCondiUbCustBrVO.empno = 0;
                        }
                    }
                    if (list[2] != null) reqStaffListSchCondiUbCustBrVO.empNm = list[2].ToString();
                    if (list[3] != null) reqStaffListSchCondiUbCustBrVO.deptno = list[3].ToString();
                    if (list[4] != null) reqStaffListSchCondiUbCustBrVO.deptNm = list[4].ToString();
                    if (list[5] != null)
                    {
                        try
                        {
                            // Parsed the same way: "3" gives 3, and non-numeric text gives 0.
                            reqStaffListSchCondiUbCustBrVO.jaldetroDutiesTpcd = int.Parse(list[5].ToString());
                        }
                        catch (SystemException ex)
                        {
                            reqStaffListSchCondiUbCustBrVO.jaldetroDutiesTpcd = 0;
                        }
                    }
                        // Any non-null seventh element locks the search controls, whatever its
                        // value. The flag is checked again further down.
                        if (list.Count > 6 && list[6] != null)
                        {
                           cboInqiType.IsEnabled = false;
                           txtInqiCondi.IsEnabled = false;
                           schCondiDisable = true;
                        }
                }
                else
                {
                    // Any input that is neither an ArrayList nor this VO type makes the cast throw
                    // InvalidCastException.
                    reqStaffListSchCondiUbCustBrVO = (StaffListSchCondiUbCustBrVO)Argument.Input;
                }

                   
                //조회조건은 반드시 1,2,3,4,5만 넘어 와야 한다.
                if (reqStaffListSchCondiUbCustBrVO.schTpcd.Equals("1") || 
                    reqStaffListSchCondiUbCustBrVO.schTpcd.Equals("2") || 
                    reqStaffListSchCondiUbCustBrVO.schTpcd.Equals("3") || 
                    reqStaffListSchCondiUbCustBrVO.schTpcd.Equals("4") ||
                    reqStaffListSchCondiUbCustBrVO.schTpcd.Equals("5"))
                {
                    // 조회필드
                    if (reqStaffListSchCondiUbCustBrVO.schTpcd.Equals("1"))
                    {
                        // Codes 1 to 4 map to combo indexes 0 to 3. RetrieveStaffList reverses
                        // this with SelectedIndex + 1.
                        cboInqiType.SelectedIndex = 0;
                        // empno is a long, so an employee number that failed to parse shows here
                        // as "0".
                        txtInqiCondi.Text = reqStaffListSchCondiUbCustBrVO.empno.ToString();
                    }
                    if (reqStaffListSchCondiUbCustBrVO.schTpcd.Equals("2"))
                    {
                        cboInqiType.SelectedIndex = 1;
                        txtInqiCondi.Text = reqStaffListSchCondiUbCustBrVO.empNm.ToString();
                    }
                    if (reqStaffListSchCondiUbCustBrVO.schTpcd.Equals("3"))
                    {
                        cboInqiType.SelectedIndex = 2;
                        txtInqiCondi.Text = reqStaffListSchCondiUbCustBrVO.deptno.ToString();
                    }
                    if (reqStaffListSchCondiUbCustBrVO.schTpcd.Equals("4"))
                    {
                        cboInqiType.SelectedIndex = 3;
                        txtInqiCondi.Text = reqStaffListSchCondiUbCustBrVO.deptNm.ToString();
                    }

                    //부서명(팀명)으로 검색하되 하위부서명 없이 부서명 일치하는 자료만 검색
                    if (reqStaffListSchCondiUbCustBrVO.schTpcd.Equals("5"))
                    {
                        // Code 5 reuses the department-name entry at index 3. onlyTeamNm is what
                        // makes RetrieveStaffList send 5 instead of 4.
                        cboInqiType.SelectedIndex = 3;
                        txtInqiCondi.Text = reqStaffListSchCondiUbCustBrVO.deptNm.ToString();
                        onlyTeamNm = true;
                    }

                    // Default 값 셋팅
                    if (reqStaffListSchCondiUbCustBrVO.jaldetroDutiesTpcd.Equals("")) {
                        reqStaffListSchCondiUbCustBrVO.jaldetroDutiesTpcd = 0;
                    }

                    // This can only be true when the ArrayList path received a seventh element.
                    if (schCondiDisable)
                    {
                        // 통합조회코드
                        cboInqiType.IsEditable = false;
                        // 조회조건
                        txtInqiCondi.IsEnabled = false;
                    }

                    // Kept in the field, so searches started later by the button or the Enter key
                    // send the same duties code.
                    jaldetroDutiesTpcd = reqStaffListSchCondiUbCustBrVO.jaldetroDutiesTpcd ;

                    // The search runs only for codes 1 to 5. Any other code leaves the screen in
                    // its default state.
                    RetrieveStaffList();
                }
            }

        #endregion

        #region  == Bisiness Logic Method ==

            /// <summary>
            /// Duties code sent with every search. It stays 0 unless OnLoaded copies one from the
            /// argument.
            /// </summary>
            private int    jaldetroDutiesTpcd = 0;
            /// <summary>
            /// BindingList raises ListChanged on Clear and Add. RetrieveStaffList mutates this
            /// instance in place rather than assigning a new one.
            /// </summary>
            private IList<StaffListSchResultUbCustBrVO> responseVoCollection = new BindingList<StaffListSchResultUbCustBrVO>();
            private StaffListSchResultUbCustBrVO        pagingVo             = new StaffListSchResultUbCustBrVO(); 
            /// <summary>
            /// OnLoaded and RetrieveStaffList each build local request objects, so this field
            /// changes only through the property setter.
            /// </summary>
            private StaffListSchCondiUbCustBrVO         reqStaffListSchCondiUbCustBrVO = new StaffListSchCondiUbCustBrVO();
            /// <summary>
            /// Set only by OnLoaded when the caller asks for the search controls to be locked.
            /// </summary>
            private bool schCondiDisable = false;
            /// <summary>
            /// Once set, it stays set for the life of the dialog and forces search type code 5 on
            /// every search.
            /// </summary>
            private bool onlyTeamNm = false;

            public IList<StaffListSchResultUbCustBrVO> ResponseVoCollection
            {
                get { return responseVoCollection; }
                set
                {
                    // Replacing the collection raises a change notification. The in-place Clear
                    // and AddRange in RetrieveStaffList do not go through this setter.
                    responseVoCollection = value;
                    OnPropertyChanged("ResponseVoCollection");
                }
            }

            public StaffListSchCondiUbCustBrVO ReqStaffListSchCondiUbCustBrVO
            {
                get { return reqStaffListSchCondiUbCustBrVO; }
                set
                {
                    reqStaffListSchCondiUbCustBrVO = value;
                    OnPropertyChanged("ReqStaffListSchCondiUbCustBrVO");
                }
            }

            /// <summary>
            /// RetrieveStaffList sets the Debug, Encrypt, Compress and Sign flags on this object
            /// before each call.
            /// </summary>
            private BehaviorParameterT parameter = new BehaviorParameterT();


        #endregion

        #region  == Event Method ==

            /// <summary>
            /// Limits typing to suit the chosen field: index 0 (employee number) gets 8 characters,
            /// index 1 (name) 10, and indexes 2 and 3 (department) 20. Any other index keeps the
            /// previous limit. In WPF, MaxLength does not truncate text that code assigns.
            /// </summary>
            private void cboInqiType_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
            {
                int inqiTpcd = cboInqiType.SelectedIndex;

                switch (inqiTpcd.ToString())
                {
                    case "0":
                        txtInqiCondi.MaxLength = 8;
                        break;

                    case "1":
                        txtInqiCondi.MaxLength = 10;
                        break;

                    case "2":
                        txtInqiCondi.MaxLength = 20;
                        break;

                    case "3":
                        txtInqiCondi.MaxLength = 20;
                        break;

                    default:
                        break;
                }

                txtInqiCondi.Focus();
            }

            //
            // 직원 리스트 조회
            //
            private void RetrieveStaffList()
            {
                
                //필수 항목 체크
                if (txtInqiCondi.Text.Equals(""))
                {
                    // An empty condition never reaches the service; the box is filled from
                    // JALDETROUserInfoUtil.GetCustNm and the user must search again.
                    txtInqiCondi.Text = JALDETROUserInfoUtil.GetCustNm(this);
                    txtInqiCondi.Focus();
                    return;
                }

                // 직원 리스트 초기화
                JALDETRODataGrid.ItemsSource.Clear();

                //WS Parameter 셋팅
                parameter.Debug     = true;
                // The search type code is the combo index plus one. For example, index 2 gives 3,
                // and the text is sent as deptno. Only the field that matches the code is filled
                // in the request.
                parameter.Encrypt   = false;
                parameter.Compress  = false;
                parameter.Sign      = false;

                // The proxy sits in a using block, so it is disposed on every return path,
                // including the validation and error returns below.
                using (COMNCustBrCmmInfoSchWSPortTypeClient wsClient = EndpointFactory.GetProxy<COMNCustBrCmmInfoSchWSPortTypeClient>("COMN.CustBrCmmInfoSchWS", null, GetWSParameter()))
                {

                        /*================================================================*/
                        /* 조회                                                           */
                        /*================================================================*/

                        // 요청변수 설정
                        StaffListSchCondiUbCustBrVO reqVo = new StaffListSchCondiUbCustBrVO();

                        // 조회구분코드 
                        int schTpcd = cboInqiType.SelectedIndex + 1;
                        //부서명(팀명)으로 검색 하되 하위부서명 없이 부서명 일치하는 자료만 검색
                        if (onlyTeamNm)
                        {
                            // This overrides the combo selection. Even if the user switches to
                            // employee number, the text is still sent as deptNm with code 5.
                            schTpcd = 5;
                        }

                        reqVo.schTpcd = schTpcd.ToString();

                        //1:사번,2:이름,3:부서번호,4:부서명
                        if (schTpcd == 1)
                        {
                            try
                            {
                                // Non-numeric or out-of-range text, such as "12a", shows a message
                                // and returns before the service is called.
                                reqVo.empno = long.Parse(txtInqiCondi.Text);
                            }
                            catch (Exception e)
                            {
                                JaldetroMessageBox.Show(this, Options.Ok, "숫자를 입력하시기 바랍니다.");
                                txtInqiCondi.Focus();
                                return;
                            }
                        }
                        if (schTpcd == 2)
                        {
                            reqVo.empNm = txtInqiCondi.Text;
                        }

                        if (schTpcd == 3)
                        {
                            reqVo.deptno = txtInqiCondi.Text;
                        }

                        if (schTpcd == 4 || schTpcd == 5)
                        {
                            reqVo.deptNm = txtInqiCondi.Text;
                        }

                        // Always the value captured at load, not anything the user can change on
                        // screen.
                        reqVo.jaldetroDutiesTpcd = jaldetroDutiesTpcd;

                        // 조회내역 변수
                        StaffListSchResultUbCustBrVO[] resVoList = wsClient.retrieveStaffListSchUbCustBr(reqVo);

                        // 화면 조회내역 초기화
                        responseVoCollection.Clear();
                        
                        // 조회 오류일 경우
                        if (!resVoList[0].transResultCd.Equals("00"))
                        {
                            // Only the first element is checked for result codes. Because the
                            // collection was already cleared, an error leaves an empty list.
                            JaldetroMessageBox.Show(this, Options.Ok, "[" + resVoList[0].transResultCd + "]" + resVoList[0].transResultMsg + "\n[" + resVoList[0].userMsgCd + "]" + resVoList[0].userMsg);
                            return;
                        }

                        // 조회내역이 없을 경우
                        if (!resVoList[0].userMsgCd.Equals("COMM9003"))
                        {
                            // Rows are added only when the first element's userMsgCd is
                            // "COMM9003". Any other code shows its message and leaves the list
                            // empty.
                            JaldetroMessageBox.Show(this, Options.Ok, "[" + resVoList[0].userMsgCd + "]" + resVoList[0].userMsg);
                            return;
                        }
                        // Every returned element is added, including the first one, which also
                        // carries the result codes checked above.
                        responseVoCollection.AddRange(resVoList);

                }

            }

            /// <summary>
            /// Returns the active grid row to the caller as an 11-item ArrayList and closes the
            /// window. With no active row, the window closes without setting Output.
            /// </summary>
            private void ReturnStaffList()
            {
                if (Argument != null)
                {
                    DataRecord dataRecord = JALDETRODataGrid.ActiveRecord as DataRecord;
                    if (dataRecord == null)
                    {
                        Argument.Window.Close();
                    }

                    if (dataRecord != null)
                    {
                        // DataItem is the bound object for the row. The cast assumes the grid is
                        // filled from ResponseVoCollection.
                        StaffListSchResultUbCustBrVO resultVo = dataRecord.DataItem as StaffListSchResultUbCustBrVO;

                        System.Collections.ArrayList values = new System.Collections.ArrayList();
                        // Output positions are fixed: 0 empno, 1 empNm, 2 teamNm, 3 sectNm, 4
                        // teamNo, 5 sectNo, 6 duties code, 7 duties code name, 8 indiCustno, 9
                        // userRegiSeq, 10 posNm. This layout differs from the input ArrayList
                        // layout read in OnLoaded.
                        values.Add(  resultVo.empno);
                        values.Add(  resultVo.empNm);
                        values.Add(  resultVo.teamNm);
                        values.Add(  resultVo.sectNm);
                        values.Add(  resultVo.teamNo);
                        values.Add(  resultVo.sectNo);
                        values.Add(  resultVo.jaldetroDutiesTpcd);
                        values.Add(  resultVo.jaldetroDutiesTpcdNm);
                        values.Add(  resultVo.indiCustno);
                        values.Add(resultVo.userRegiSeq);
                        values.Add(resultVo.posNm);

                        Argument.Output = values ;

                    }
                    
                    Argument.Window.Close();
                }
            }
        #endregion

        private void btnInqi_Click(object sender, RoutedEventArgs e)
        {
            RetrieveStaffList();
        }

        private void btnInput_Click(object sender, RoutedEventArgs e)
        {
            ReturnStaffList();
        }

        private void JALDETRODataGrid_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // A double-click with no active record does nothing. The input button, by contrast,
            // closes the window in that case.
            DataRecord dataRecord = JALDETRODataGrid.ActiveRecord as DataRecord;
            if (dataRecord == null)
            {
                return;
            }

            ReturnStaffList();
        }

        private void btnExit_Click(object sender, RoutedEventArgs e)
        {
            // Closes the window without setting Argument.Output, so the caller gets no selection.
            if (Argument != null)
                Argument.Window.Close();
        }

        private void txtInqiCondi_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the condition box runs the same search as the search button.
            if (e.Key.Equals(Key.Return))
            {
                RetrieveStaffList();
            }
        }

    }
}
