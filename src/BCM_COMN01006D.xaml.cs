/*
 * Code-behind for an account search dialog that looks up accounts either by a numeric
 * identification number plus a sequence text (condition code "1") or by account name (code "2").
 * The two radio buttons pick the mode, and setDefault enables and clears the matching text boxes.
 * BtnInqi_Click checks the input and builds a new request object, and retrieve sends it to the web
 * service and appends the returned records to responseVoCollection. OnLoaded can pre-fill the form
 * from Argument.Input and search at once. A grid double-click hands the chosen record back through
 * Argument.Output and closes the window.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Infragistics.Windows.DataPresenter;

using JALDETRO.SAFE.BCM.TLIB.COMN.CustBrCmmInfoSchWS;

using JALDETRO.UIFramework.Communication;
using JALDETRO.UIFramework.FxExtension;
using JALDETRO.UIFramework.UI;
using JALDETRO.UIFramework.UI.Controls;

using System.ComponentModel;
using System.Collections.Generic;
using System.Collections;

namespace JALDETRO.SAFE.BCM.COMN.Cmm.UC03
{
    /// <summary>
    /// BCM_COMN01006D.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class BCM_COMN01006D : TaskView
    {
        private AcIdfiListSchResultVO pagingVo = new AcIdfiListSchResultVO();
        private BehaviorParameterT parameter = new BehaviorParameterT();

        #region 속성
        /// <summary>
        /// AcIdfiListSchResultVO 목록을 나타냅니다.
        /// </summary>
        private IList<AcIdfiListSchResultVO> responseVoCollection = new BindingList<AcIdfiListSchResultVO>();
        /// <summary>
        /// Assigning a new list replaces the collection that retrieve appends results to.
        /// </summary>
        public IList<AcIdfiListSchResultVO> ResponseVoCollection
        {
            get { return this.responseVoCollection; }
            set
            {
                this.responseVoCollection = value;
                OnPropertyChanged("ResponseVoCollection");
            }
        }

        /// <summary>
        /// AcIdfiNoSchCondiVO 요청을 나타냅니다.
        /// </summary>
        private AcIdfiNoSchCondiVO reqAcIdfiNoSchCondiVO = new AcIdfiNoSchCondiVO();
        public AcIdfiNoSchCondiVO ReqAcListSchCondiVO
        {
            get { return this.reqAcIdfiNoSchCondiVO; }
            set
            {
                this.reqAcIdfiNoSchCondiVO = value;
                OnPropertyChanged("AcIdfiNoSchCondiVO");
            }
        }
        #endregion

        public BCM_COMN01006D()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 계좌식별번호로 조회 라디오버튼
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbInqiType1_Checked(object sender, RoutedEventArgs e)
        {
            setDefault(1);
        }

        /// <summary>
        /// 계좌명으로 조회 라디오버튼
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbInqiType2_Checked(object sender, RoutedEventArgs e)
        {
            setDefault(2);
        }

        /// <summary>
        /// 화면 초기화
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            this.rbInqiType1.IsChecked = true;
            this.rbInqiType2.IsChecked = false;

            setDefault(1);
            this.JALDETRODataGrid.ItemsSource.Clear();
        }

        /// <summary>
        /// 로드시 셋팅
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void JALDETROTaskBack_Loaded(object sender, RoutedEventArgs e)
        {
            setDefault(1);
        }

        /// <summary>
        /// 셋팅
        /// </summary>
        /// <param name="select"></param>
        private void setDefault(int select)
        {
            // Any value other than 1 takes the name-search branch. Mode 1 clears all three boxes,
            // but mode 2 clears only the number and sequence boxes and keeps the name text.
            if(select == 1)
            {
                this.txtAcNm.Text = "";
                this.txtAcopno.Text = "";
                this.txtAcopSeq.Text = "";
                this.txtAcNm.IsEnabled = false;
                this.txtAcopno.IsEnabled = true;
                this.txtAcopSeq.IsEnabled = true;
                this.txtAcopno.Focus();
            }
            else
            {
                this.txtAcopno.IsEnabled = false;
                this.txtAcopSeq.IsEnabled = false;
                this.txtAcopno.Text = "";
                this.txtAcopSeq.Text = "";
                this.txtAcNm.IsEnabled = true;
                this.txtAcNm.Focus();
            }
        }

        /// <summary>
        /// 닫기 버튼
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // Closing is done through Argument, so without one this button does nothing.
            if (Argument != null)
                Argument.Window.Close();
        }
        
        /// <summary>
        /// 조회버튼
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnInqi_Click(object sender, RoutedEventArgs e)
        {

            // IsChecked is a nullable bool, and the cast throws if it is null rather than treating
            // it as false.
            if( (bool)rbInqiType1.IsChecked)
            {
                // The check is for an exactly empty string, so input such as "  " passes here and
                // is then rejected by the parse below.
                if(this.txtAcopno.Text =="")
                {
                    JaldetroMessageBox.Show(this, Options.OK, "계좌식별번호를 입력하시기 바랍니다.");
                    this.txtAcopno.Focus();
                    return;
                }

                // A fresh request object for each search means that fields from a search in the
                // other mode are not carried over.
                reqAcIdfiNoSchCondiVO = new AcIdfiNoSchCondiVO();
                reqAcIdfiNoSchCondiVO.schCondiTpcd = "1";

                try
                {
                    // Int64.Parse accepts surrounding spaces and leading zeros, so "00123" gives
                    // 123. Input such as "12a" throws FormatException, and a number above the
                    // Int64 range throws OverflowException, and both lead to the same message.
                    reqAcIdfiNoSchCondiVO.acopno = Int64.Parse(this.txtAcopno.Text);
                }
                catch(Exception ex) when (ex is FormatException || ex is OverflowException)
                {
                    JaldetroMessageBox.Show(this, Options.OK, "계좌식별번호로 숫자를 입력하시기 바랍니다.");
                    this.txtAcopno.Focus();
                    return;
                }
                //계좌증번호
                reqAcIdfiNoSchCondiVO.acopseq = this.txtAcopSeq.Text;
            }
            else
            {
                if (this.txtAcNm.Text == "")
                {
                    JaldetroMessageBox.Show(this, Options.OK, "계좌명을 입력하시기 바랍니다.");
                    this.txtAcNm.Focus();
                    return;
                }
                reqAcIdfiNoSchCondiVO = new AcIdfiNoSchCondiVO();
                reqAcIdfiNoSchCondiVO.schCondiTpcd = "2";
                reqAcIdfiNoSchCondiVO.acNm = this.txtAcNm.Text;
            }
            
            // The request is built only when all checks pass, and retrieve reads it from the field
            // rather than from a parameter.
            retrieve();
        }

        private void retrieve()
        {
            this.JALDETRODataGrid.ItemsSource.Clear();

            // The flags on the shared parameter field are reset before every call.
            parameter.Debug = true;
            parameter.Encrypt = false;
            parameter.Compress = false;
            parameter.Sign = false;

            // The using block disposes the service proxy once the call and the result handling
            // finish, including on the early return.
            using(COMNCustBrCmmInfoSchWSPortTypeClient svc = EndpointFactory.GetProxy<COMNCustBrCmmInfoSchWSPortTypeClient>("COMN.CustBrCmmInfoSchWS", null, GetWSParameter()))
            {
                AcIdfiListSchResultVO[] voArray = svc.retrieveAcIdfiList(reqAcIdfiNoSchCondiVO);

                // Only the first array element's fields are read for status and messages. Any
                // transResultCd other than "00" shows the message and stops, so nothing is added
                // to the results.
                if(!voArray[0].transResultCd.Equals("00"))
                {
                    JaldetroMessageBox.Show(this, Options.OK, voArray[0].transResultMsg + "\n[" + voArray[0].userMsgCd + "]" + voArray[0].userMsg);
                    return;
                }
                else
                    JaldetroMessageBox.Show(this, Options.OK, "[" + voArray[0].userMsgCd + "]" + voArray[0].userMsg);

                // With any user message code other than "COMM9002", every returned element is
                // appended, including the first one. Existing entries stay, because only the
                // grid's ItemsSource was cleared above.
                if(!voArray[0].userMsgCd.Equals("COMM9002"))
                    responseVoCollection.AddRange(voArray);
            }
        }

        /// <summary>
        /// 그리드 더블클릭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void JALDETRODataGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {

            if(Argument != null)
            {
                var selectedItem = JALDETRODataGrid.ActiveRecord as DataRecord;
                // With no active record the window closes and Output is left unset.
                if(selectedItem == null)
                {
                    Argument.Window.Close();
                }
                if(selectedItem != null)
                {
                    var acSchVo = selectedItem.DataItem as AcIdfiListSchResultVO;

                    // The values are packed by position in the order number, sequence, name.
                    ArrayList arrItem = new ArrayList();
                    arrItem.Add(acSchVo.acopno);
                    arrItem.Add(acSchVo.acopseq);
                    arrItem.Add(acSchVo.acNm);
                    

                    Argument.Output = arrItem;
                }

                Argument.Window.Close();
            }
        }

        protected override void OnLoaded()
        {
            // Checking the first radio button runs the caller-independent default: search by
            // number, with the focus on the number box.
            this.rbInqiType1.IsChecked = true;
            this.txtAcopno.Focus();
            if(Argument != null)
            {
                // The cast throws InvalidCastException when Input is not an AcIdfiNoSchCondiVO.
                // The caller's object then becomes the request that retrieve sends.
                reqAcIdfiNoSchCondiVO = (AcIdfiNoSchCondiVO)Argument.Input;
                if (reqAcIdfiNoSchCondiVO.schCondiTpcd == "1")
                {
                    // The radio button is set before the boxes are filled because a Checked
                    // handler that runs setDefault empties the boxes.
                    this.rbInqiType1.IsChecked = true;
                    this.txtAcopno.Text = reqAcIdfiNoSchCondiVO.acopno.ToString();
                    this.txtAcopSeq.Text= reqAcIdfiNoSchCondiVO.acopseq;

                    if(this.txtAcopno.Text != "")
                    {
                        retrieve();
                    }
                    else
                        this.txtAcopno.Focus();
                }
                // A condition code other than "1" or "2" leaves the number mode selected and
                // triggers no search.
                if (reqAcIdfiNoSchCondiVO.schCondiTpcd == "2")
                {
                    this.rbInqiType2.IsChecked = true;
                    this.txtAcNm.Text = reqAcIdfiNoSchCondiVO.acNm;

                    if (this.txtAcNm.Text != "")
                    {
                        retrieve();
                    }
                    else
                        this.txtAcNm.Focus();
                }

            }
                
        }
    }
}
