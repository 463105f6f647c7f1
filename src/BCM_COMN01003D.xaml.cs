/*
 * A popup view that searches departments through the CustBrCmmInfoSch web service by keyword,
 * shows the results in a grid with check boxes, and hands the checked rows back to the window that
 * opened it. tkView_Loaded reads Argument.Input, sets the mode fields IS_TEAMONLY, selDept and
 * schGubun, and can start a search; the search button and the Enter key also start one.
 * RetrieveDtList builds a percent-wrapped keyword in pagingVo and calls retrieveDeptList. In
 * team-only mode it collapses the rows to one per team, then fills ResponseVoCollection and
 * pre-checks teams named in selDept. setReturnValues runs from the select button or a
 * double-click, packs each checked row into Argument.Output and closes the window.
 */
using System;
using System.Linq;
using System.Windows;
using JALDETRO.UIFramework;
using JALDETRO.UIFramework.FxExtension;
using JALDETRO.UIFramework.UI.Controls;

namespace JALDETRO.SAFE.BCM.COMN.Cmm.UC03 {
    
    
    /// <summary>
    /// BCM_COMN01003D : 부서조회
    /// </summary>
    public partial class BCM_COMN01003D : JALDETRO.UIFramework.UI.TaskView {
        
        #pragma warning disable 1591
        public BCM_COMN01003D() {
            this.InitializeComponent();
        }
        
        /// <summary>
        /// The setter raises PropertyChanged so bindings follow a replaced list; RetrieveDtList
        /// adds rows to the current list instead of assigning a new one, so it does not pass
        /// through here.
        /// </summary>
        public System.Collections.Generic.IList<JALDETRO.SAFE.BCM.TLIB.COMN.CustBrCmmInfoSchWS.DeptListSchResultVO> ResponseVoCollection {
            get {
                return this.responseVoCollection;
            }
            set {
                this.responseVoCollection = value;
                this.OnPropertyChanged("ResponseVoCollection");
            }
        }
        
        #region virtual events
        
        /// <summary>
        /// Record filtering stays off until a search returns at least one row; RetrieveDtList
        /// switches it back on.
        /// </summary>
        protected override void OnLoaded()
        {
            //화면로딩시 포커스 지정
            xamDataGrid.SelectedPageIndexChanged += new EventHandler<JALDETRO.UIFramework.UI.Controls.PagingEventArgs>(xamDataGrid_SelectedPageIndexChanged);

            this.txtDeptNm.Focus();

            this.xamDataGrid.FieldSettings.AllowRecordFiltering = false;
        }
        #endregion
        
        #region user methods
        /// <summary>
        /// 조회
        /// </summary>
        private void RetrieveDtList()
        {
            parameter.Debug = true;
            parameter.Encrypt = false;
            parameter.Compress = false;
            parameter.Sign = false;

            this.xamDataGrid.ItemsSource.Clear();
            this.xamDataGrid.FieldSettings.AllowRecordFiltering = false;
            // An empty box shows a message, refocuses the box and returns before any service call,
            // leaving pagingVo unchanged. A single "-" searches with "%%" and clears the box; any
            // other text is wrapped, so "Sales" becomes "%Sales%".
            if (!this.txtDeptNm.Text.Equals(""))
            {
                if(this.txtDeptNm.Text.Equals("-"))
                {
                    pagingVo.schwd = "%%";
                    this.txtDeptNm.Text = "";
                }
                else
                {
                    pagingVo.schwd = "%" + this.txtDeptNm.Text + "%";
                }
            }
            else
            {
                JaldetroMessageBox.Show(this, Options.Modeless, "조회조건을 입력하시기 바랍니다.");
                this.txtDeptNm.Focus();
                return;
            }
            // The proxy is disposed when the using block ends, so every service call must stay
            // inside it.
            using (var clientProxy = UIFramework.Communication.EndpointFactory.GetProxy<TLIB.COMN.CustBrCmmInfoSchWS.COMNCustBrCmmInfoSchWSPortTypeClient>("COMN.CustBrCmmInfoSchWS", null, this.GetWSParameter()))
            {
                TLIB.COMN.CustBrCmmInfoSchWS.DeptListSchResultVO[] voList = clientProxy.retrieveDeptList(pagingVo);
                TLIB.COMN.CustBrCmmInfoSchWS.DeptListSchResultVO[] voList1 = null;
                
                // Team-only mode keeps one result per run of consecutive equal teamNo, taking
                // teamNo and teamNm from the run's last row and leaving the section fields unset.
                // For example, teamNo A, A, B, A gives A, B, A: only adjacent rows merge.
                if (IS_TEAMONLY && voList.Length > 0) 
                {
                    System.Collections.ArrayList teamList = new System.Collections.ArrayList();
                    System.Collections.ArrayList sectList = new System.Collections.ArrayList();

                    string tmpTeamNo = voList[0].teamNo;
                    string tmpTeamNm = voList[0].teamNm;

                    for (int i = 0; i < voList.Length; i++)
                    {
                        if(!tmpTeamNo.Equals(voList[i].teamNo))
                        {
                            teamList.Add(tmpTeamNo);
                            sectList.Add(tmpTeamNm);
                        }
                        tmpTeamNo = voList[i].teamNo;
                        tmpTeamNm = voList[i].teamNm;
                    }
                    // The loop adds a team only when teamNo changes, so the last run has to be
                    // added here.
                    teamList.Add(tmpTeamNo);
                    sectList.Add(tmpTeamNm);

                    int count = teamList.Count;
                    voList1 = new TLIB.COMN.CustBrCmmInfoSchWS.DeptListSchResultVO[count];
                    for (int i = 0; i < count; i++)
                    {
                        TLIB.COMN.CustBrCmmInfoSchWS.DeptListSchResultVO vo = new TLIB.COMN.CustBrCmmInfoSchWS.DeptListSchResultVO();
                        vo.teamNo = (string)teamList[i];
                        vo.teamNm = (string)sectList[i];
                        voList1[i] = vo;
                    }
                    voList = voList1;
                }

                // Filtering is re-enabled only for a non-empty result, matching the off state set
                // at the start of the search.
                this.voListAll = voList;
                this.ResponseVoCollection.AddRange(this.voListAll);
                if (voList.Length > 0)
                    this.xamDataGrid.FieldSettings.AllowRecordFiltering = true;
            }
            // selDept holds comma-separated team numbers from the caller in mode "2". Grid record
            // i is read as the i-th item of ResponseVoCollection, and it is checked when its
            // teamNo equals any listed value. For example, "T1,T3" checks the rows for T1 and T3.
            if (!this.selDept.Equals(""))
            {
                string[] depts = this.selDept.Split(',');
                for (int i = 0; i < this.ResponseVoCollection.Count(); i++)
                {
                    Infragistics.Windows.DataPresenter.DataRecord dtRecord = xamDataGrid.Records[i] as Infragistics.Windows.DataPresenter.DataRecord;
                    TLIB.COMN.CustBrCmmInfoSchWS.DeptListSchResultVO deptVo = dtRecord.DataItem as TLIB.COMN.CustBrCmmInfoSchWS.DeptListSchResultVO;
                    for (int j = 0; j < depts.Length; j++)
                    {
                        if (deptVo.teamNo.Equals(depts[j].ToString()))
                        {
                            JALDETRODataGridUtil.CheckRecord(xamDataGrid, dtRecord);
                        }
                    }
                }
            }
        }
        #endregion

        #region user events
        /// <summary>
        /// 조회버튼클릭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnInqi_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.RetrieveDtList();
        }

        private void btnExit_Click(object sender, RoutedEventArgs e)
        {
            if (this.Argument != null) this.Argument.Window.Close();
        }
        
        /// <summary>
        /// 선택버튼클릭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnInput_Click(object sender, System.Windows.RoutedEventArgs e)
        {   
            this.setReturnValues();
        }
        #endregion

        #region
        /// <summary>
        /// 선택된 내용을 본문화면에 입력
        /// </summary>
        private void setReturnValues()
        {
            // With schGubun "2", having no checked rows is allowed, so the window closes and
            // returns an empty list. In other modes at least one checked row is required.
            int i = 0;
            int len = xamDataGrid.CheckedItems.Count;
            TLIB.COMN.CustBrCmmInfoSchWS.DeptListSchResultVO[] voList;
		    if (! schGubun.Equals("2")) 
		    {
		        if (len == 0)
		        {
		            JaldetroMessageBox.Show(this, Options.Modeless, "팀/파트를 체크하시기 바랍니다.");
		            return;
		        }
		    }
		    
		    voList = new TLIB.COMN.CustBrCmmInfoSchWS.DeptListSchResultVO[len];

            // The output array follows the order of CheckedItems and has exactly len entries.
            foreach (Infragistics.Windows.DataPresenter.DataRecord rec in xamDataGrid.CheckedItems)
            {
                voList[i] = rec.DataItem as TLIB.COMN.CustBrCmmInfoSchWS.DeptListSchResultVO;
                i++;
            }
            // Without an Argument nothing is returned and the window stays open.
            if (this.Argument != null)
            {
                // Each output entry is a four-element ArrayList in the order teamNo, teamNm,
                // sectNo, sectNm. Rows collapsed in team-only mode carry no section values.
                System.Collections.ArrayList returnList = new System.Collections.ArrayList();
                for (int j = 0; j < voList.Length; j++)
                {
                    System.Collections.ArrayList Blist = new System.Collections.ArrayList();
                    Blist.Add(voList[j].teamNo);
                    Blist.Add(voList[j].teamNm);
                    Blist.Add(voList[j].sectNo);
                    Blist.Add(voList[j].sectNm);
                    returnList.Add(Blist);
                }
                this.Argument.Output = returnList;
                this.Argument.Window.Close();
            }
        }

        /// <summary>
        /// This handler is attached in OnLoaded and does nothing.
        /// </summary>
        private void xamDataGrid_SelectedPageIndexChanged(object sender, JALDETRO.UIFramework.UI.Controls.PagingEventArgs e)
        {
        }
        #endregion

        #region 특정 이벤트 처리
        
        /// <summary>
        /// Input is either a DeptListSchCondiVO or an ArrayList of [keyword, mode]. Any other type,
        /// or a null Argument or Input, leaves the view idle until the user searches.
        /// </summary>
        private void tkView_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            if (this.Argument == null) return;

            if (this.Argument.Input == null) return;

            if (this.Argument.Input.GetType() == typeof(TLIB.COMN.CustBrCmmInfoSchWS.DeptListSchCondiVO))
            {
                TLIB.COMN.CustBrCmmInfoSchWS.DeptListSchCondiVO vo = (TLIB.COMN.CustBrCmmInfoSchWS.DeptListSchCondiVO)this.Argument.Input;
                // A non-empty schwd from the caller goes into the box, and it is searched right
                // away.
                if (vo.schwd != "") this.txtDeptNm.Text = vo.schwd;
                if (!this.txtDeptNm.Text.Equals(""))
                {
                    this.RetrieveDtList();
                }
            }

            if (this.Argument.Input.GetType() == typeof(System.Collections.ArrayList))
            {
                System.Collections.ArrayList arrList = (System.Collections.ArrayList)this.Argument.Input;
                TLIB.COMN.CustBrCmmInfoSchWS.DeptListSchCondiVO vo = new TLIB.COMN.CustBrCmmInfoSchWS.DeptListSchCondiVO();
                // In mode "2" the first element is the list of preselected teams rather than a
                // keyword. The box is set to "-" so the search returns every department, through
                // the "%%" case in RetrieveDtList.
                if (arrList[0] != null && arrList[1] != null && arrList[1].ToString().Equals("2"))
                {
                    vo.schwd = arrList[0].ToString();
                    this.txtDeptNm.Text = "-";
                    this.schGubun = arrList[1].ToString();
                }
                else if (arrList[0] != null)
                {
                    vo.schwd = arrList[0].ToString();
                    this.txtDeptNm.Text = arrList[0].ToString();
                }
                    
                // Modes "1" and "2" both collapse results to teams and hide the sectNm column.
                // Mode "2" also stores the preselection list and the mode used by setReturnValues.
                if (arrList[1] != null && arrList[1].ToString().Equals("1"))
                {
                    IS_TEAMONLY = true;
                    this.xamDataGrid.FieldLayouts[0].Fields["sectNm"].Visibility = Visibility.Collapsed;
                }
                if (arrList[1] != null && arrList[1].ToString().Equals("2"))
                {
                    this.IS_TEAMONLY = true;
                    this.xamDataGrid.FieldLayouts[0].Fields["sectNm"].Visibility = Visibility.Collapsed;
                    this.selDept = arrList[0].ToString();
                    this.schGubun = arrList[1].ToString();
                }
                // A search runs only when the caller supplied something to put in the box.
                if (!this.txtDeptNm.Text.Equals(""))
                {
                    this.RetrieveDtList();
                }   
            }
        }

        private void txtDeptNm_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Pressing Enter in the box runs the same search as the search button.
            if (e.Key.Equals(System.Windows.Input.Key.Return)) 
            {
                this.RetrieveDtList();
            }
        }

        private void xamDataGrid_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // A double-click returns whatever rows are checked, the same as the select button. The
            // clicked row is not checked by this handler.
            this.setReturnValues();
        }
        #endregion

        #region User Fields
        /// <summary>
        /// IS_TEAMONLY turns on row collapsing. selDept holds the comma-separated teams to
        /// pre-check. schGubun keeps its default "1" unless the caller passes mode "2", which
        /// allows an empty selection.
        /// </summary>
        private bool IS_TEAMONLY = false;
        private TLIB.COMN.CustBrCmmInfoSchWS.DeptListSchResultVO[] voListAll;
        private string selDept = "";
        private string schGubun = "1";

        /// <summary>
        /// pagingVo is reused across searches; RetrieveDtList only rewrites its schwd before each
        /// call.
        /// </summary>
        private TLIB.COMN.CustBrCmmInfoSchWS.DeptListSchCondiVO pagingVo = new TLIB.COMN.CustBrCmmInfoSchWS.DeptListSchCondiVO();
        private UIFramework.Communication.BehaviorParameterT parameter = new UIFramework.Communication.BehaviorParameterT();
        private System.Collections.Generic.IList<TLIB.COMN.CustBrCmmInfoSchWS.DeptListSchResultVO> responseVoCollection = new System.ComponentModel.BindingList<TLIB.COMN.CustBrCmmInfoSchWS.DeptListSchResultVO>();
        #endregion 
        #pragma warning restore 1591
    }
}
