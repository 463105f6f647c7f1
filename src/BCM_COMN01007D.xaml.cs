/*
 * Lets the user search accounts through the COMN.CustBrCmmInfoSchWS web service and pick one from
 * a grid. The window is opened with an Argument whose Input, an AcListSchCondiVO, prefills the
 * search boxes. Two radio buttons switch between searching by number, sequence and code or by
 * name, and they enable only the boxes for the chosen mode. Each query, from the search button or
 * Enter in a box, empties and refills responseVoCollection, which the grid shows. The filter
 * control copies a subset into filteredVoCollection and swaps the grid source, and a double-click
 * returns the active record through Argument.Output.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using JALDETRO.UIFramework.UI;
using JALDETRO.UIFramework.Utility;
using JALDETRO.UIFramework.Communication;
using JALDETRO.SAFE.BCM.TLIB;
using JALDETRO.SAFE.BCM.TLIB.COMN.CustBrCmmInfoSchWS;
using System.ComponentModel;
using JALDETRO.UIFramework.FxExtension;
using JALDETRO.UIFramework.UI.Controls;
using Infragistics.Windows.DataPresenter;
using JALDETRO.SAFE.BCM.COMN.Cmm.UC03.Properties;

namespace JALDETRO.SAFE.BCM.COMN.Cmm.UC03
{
    /// <summary>
    /// BCM_COMN01007D.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class BCM_COMN01007D : TaskView
    {
        /// <summary>
        /// RetrieveAcList sets the Debug, Encrypt, Compress and Sign flags on this object before
        /// each query.
        /// </summary>
        private BehaviorParameterT parameter = new BehaviorParameterT();
        /// <summary>
        /// RetrieveAcList empties and refills this same list rather than replacing it, and the
        /// filter reads from it, so it holds the rows of the last query.
        /// </summary>
        private IList<AcListSchResultVO> responseVoCollection = new BindingList<AcListSchResultVO> { }; //조회된 대상 entity
        /// <summary>
        /// Backs ReqAcListSchCondiVO. RetrieveAcList builds its own local condition object with the
        /// same name and does not read this field.
        /// </summary>
        private AcListSchCondiVO reqArSchCondiVO = new AcListSchCondiVO();
        public IList<AcListSchResultVO> ResponseVoCollection     //조회된 entity
        {
            get { return responseVoCollection; }
            set
            {
                responseVoCollection = value;
                OnPropertyChanged("ResponseVoCollection"); //바인딩하고 있는 UI Control과 binding 처리하기 위해.
            }
        }
        public AcListSchCondiVO ReqAcListSchCondiVO
        {
            get { return reqArSchCondiVO; }
            set
            {
                reqArSchCondiVO = value;
                OnPropertyChanged("ReqAcListSchCondiVO");
            }
        }

        public BCM_COMN01007D()
        {
            InitializeComponent();
        }

        protected override void OnLoaded()
        {
            if (Argument != null)
            {
                // Input is cast directly, so a caller must pass an AcListSchCondiVO or the cast
                // throws.
                AcListSchCondiVO vo = (AcListSchCondiVO)Argument.Input;

                // Only non-empty values are copied, so blank fields in the caller's condition
                // leave those boxes unchanged.
                if (vo.acNm != "")
                    txtAcNM.Text = vo.acNm;
                if (vo.acopno != "")
                    txtAcopNo.Text = vo.acopno;
                if (vo.acopseq != "")
                    txtAcopSeq.Text = vo.acopseq;
                if (vo.accacd != "")
                    txtAccaCd.Text = vo.accacd;
                // The window always starts in account-number mode. A prefilled name stays visible
                // but is disabled, and RetrieveAcList does not send it in this mode.
                rbSchFlag1.IsChecked = true;
                rbSchFlag2.IsChecked = false;
                txtAcopNo.IsEnabled = true;
                txtAcopSeq.IsEnabled = true;
                txtAccaCd.IsEnabled = true;
                txtAcopNo.Focus();

                txtAcNM.IsEnabled = false;
            }
        }

        /// <summary>
        /// AR 조회
        /// </summary>
        private void RetrieveAcList()
        {
            // The grid is rebound to the full result list and emptied before the call. A filtered
            // view is dropped, and a call that throws leaves the grid empty.
            JALDETRODataGrid.ItemsSource = responseVoCollection;
            JALDETRODataGrid.ItemsSource.Clear();

            parameter.Debug = true;
            parameter.Encrypt = false;
            parameter.Compress = false;
            parameter.Sign = false;

            using (COMNCustBrCmmInfoSchWSPortTypeClient customerInquiryClient 
                = EndpointFactory.GetProxy<COMNCustBrCmmInfoSchWSPortTypeClient>("COMN.CustBrCmmInfoSchWS", GetWSParameter()))
            {
                // A new condition object for each query means values from an earlier search never
                // carry over. Fields left unset keep the VO's defaults.
                AcListSchCondiVO reqArSchCondiVO = new AcListSchCondiVO();

                // This value is sent in both search modes. If neither radio button is checked, it
                // is the only field set.
                reqArSchCondiVO.schCondiTpcd = "3";
                //계좌번호조회시
                if (rbSchFlag1.IsChecked == true)
                {

                    //계좌번호조회시
                    if (txtAcopNo.Text.Equals("") == false)
                    {
                        // Each non-empty box is wrapped in % on both sides; for example, 123
                        // becomes %123%.
                        reqArSchCondiVO.acopno = "%" + txtAcopNo.Text + "%";
                    }

                    //계좌일련번호 
                    if(txtAcopSeq.Text.Equals("") == false)
                        reqArSchCondiVO.acopseq = "%" + txtAcopSeq.Text + "%";
                    //계정과목
                    if(txtAccaCd.Text.Equals("") == false)
                        reqArSchCondiVO.accacd = "%" + txtAccaCd.Text + "%";
                }
                else if (rbSchFlag2.IsChecked == true)
                {
                    //계좌명
                    if(txtAcNM.Text.Equals("") == false)
                        reqArSchCondiVO.acNm = "%" + txtAcNM.Text + "%";
                }

                //AR 조회
                AcListSchResultVO[] acArray = customerInquiryClient.retrieveAcList(reqArSchCondiVO);
                //조회된 Entity Setting
                responseVoCollection.AddRange(acArray);
            }
        }

        /// <summary>
        /// 조회버튼 클릭 이벤트 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnInqi_Click(object sender, RoutedEventArgs e)
        {
            //AR 조회
            RetrieveAcList();
        }

        private IList<AcListSchResultVO> filteredVoCollection = new BindingList<AcListSchResultVO>() { };
        public IList<AcListSchResultVO> FilteredVoCollection
        {
            get { return filteredVoCollection; }
            set
            {
                filteredVoCollection = value;
                OnPropertyChanged("FilteredVoCollection");
            }
        }

        /// <summary>
        /// COND01Filter 적용 시
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void filter1_Filter(object sender, RoutedEventArgs e)
        {
            // The subset is emptied on every filter event, including the release keyword, so it
            // never keeps rows from an earlier keyword.
            filteredVoCollection.Clear();

            // The keyword 해제 rebinds the grid to the full result list instead of filtering.
            if (filter1.keyWord == "해제")
            {
                JALDETRODataGrid.ItemsSource = responseVoCollection;
            }
            else
            {
                // 한글
                if (filter1.keyWord.IsStartWithKorean())
                {
                    // Only names whose first DivideSound element equals the keyword's first
                    // DivideSound element are kept.
                    char firstChar = filter1.keyWord.DivideSound()[0];
                    foreach (AcListSchResultVO vo in responseVoCollection)
                    {
                        if (firstChar == vo.acNm.DivideSound()[0])
                            filteredVoCollection.Add(vo);
                    }
                }
                // 영문
                else if (filter1.keyWord.IsStartWithAlphabet())
                {
                    // Any name that starts with a letter is kept; which letter the keyword starts
                    // with does not narrow the result.
                    foreach (AcListSchResultVO vo in responseVoCollection)
                    {
                        if (vo.acNm.IsStartWithAlphabet())
                            filteredVoCollection.Add(vo);
                    }
                }
                // 숫자
                else if (filter1.keyWord.IsStartWithNumeric())
                {
                    // Likewise, any name that starts with a digit is kept, whatever the keyword's
                    // digit.
                    foreach (AcListSchResultVO vo in responseVoCollection)
                    {
                        if (vo.acNm.IsStartWithNumeric())
                            filteredVoCollection.Add(vo);
                    }
                }
                // A keyword that matches none of the three branches leaves the subset empty, so
                // the grid shows no rows.
                JALDETRODataGrid.ItemsSource = filteredVoCollection;
            }
        }

        /// <summary>
        /// 초기화 버튼 클릭 이벤트 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            // Restores the same mode and field states that OnLoaded sets. The grid and its results
            // are left as they are.
            txtAccaCd.Text = "";
            txtAcNM.Text = "";
            txtAcopNo.Text = "";
            txtAcopSeq.Text = "";

            rbSchFlag1.IsChecked = true;
            rbSchFlag2.IsChecked = false;

            txtAcNM.IsEnabled = false;
            txtAcopNo.IsEnabled = true;
            txtAcopSeq.IsEnabled = true;
            txtAccaCd.IsEnabled = true;

            txtAcopNo.Focus();
        }


        /// <summary>
        /// 선택 완료
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnInput_Click(object sender, RoutedEventArgs e)
        {
            // The window closes without setting Argument.Output, unlike a double-click on a row.
            if (Argument != null)
            {
                Argument.Window.Close();
            }            
        }

        private void JALDETRODataGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (Argument != null)
            {
                // If no record is active, or the active one is not a data record, the as-cast
                // yields null and the window stays open.
                DataRecord dr = JALDETRODataGrid.ActiveRecord as DataRecord;
                if (dr == null)
                {
                    return;
                }
                // The caller receives the grid's DataRecord, whose DataItem is the row's
                // AcListSchResultVO.
                Argument.Output = dr;
                Argument.Window.Close();
            }
        }

        /// <summary>
        /// 계좌번호 조회 선택 클릭 이벤트 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbSchFlag1_Click(object sender, RoutedEventArgs e)
        {
            // Enables only the boxes that RetrieveAcList reads in account-number mode and focuses
            // the first one; rbSchFlag2_Click mirrors this.
            if (rbSchFlag1.IsChecked == true)
            {
                txtAcNM.IsEnabled = false;
                txtAcopNo.IsEnabled = true;
                txtAcopSeq.IsEnabled = true;
                txtAccaCd.IsEnabled = true;
                txtAcopNo.Focus();
            }
            else
            {
                txtAcNM.IsEnabled = true;
                txtAcopNo.IsEnabled = false;
                txtAcopSeq.IsEnabled = false;
                txtAccaCd.IsEnabled = false;
                txtAcNM.Focus();
            }
        }

        /// <summary>
        /// 계좌명 조회 선택 클릭 이벤트
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbSchFlag2_Click(object sender, RoutedEventArgs e)
        {
            // Enables only the name box for name search and disables the three account-number
            // boxes.
            if (rbSchFlag2.IsChecked == true)
            {
                txtAcNM.IsEnabled = true;
                txtAcopNo.IsEnabled = false;
                txtAcopSeq.IsEnabled = false;
                txtAccaCd.IsEnabled = false;
                txtAcNM.Focus();
            }
            else
            {
                txtAcNM.IsEnabled = false;
                txtAcopNo.IsEnabled = true;
                txtAcopSeq.IsEnabled = true;
                txtAccaCd.IsEnabled = true;
                txtAcopNo.Focus();
            }
        }

        /// <summary>
        /// 계좌번호 KEY 이벤트
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtAcopNo_KeyDown_1(object sender, KeyEventArgs e)
        {
            // Enter runs the same query as the search button. Tab moves focus explicitly from
            // number to sequence.
            if (e.Key.Equals(Key.Enter))
            {
                //AR 조회
               RetrieveAcList();
            }
            else if (e.Key.Equals(Key.Tab))
            {
                txtAcopSeq.Focus();
            }
        }

        /// <summary>
        /// Enter runs the query, and Tab moves focus on to the code box.
        /// </summary>
        private void txtAcopSeq_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key.Equals(Key.Enter))
            {
                //AR 조회
                RetrieveAcList();
            }
            else if (e.Key.Equals(Key.Tab))
            {
                txtAccaCd.Focus();
            }
        }

        /// <summary>
        /// Last box of the number group, so it handles only Enter.
        /// </summary>
        private void txtAccaCd_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key.Equals(Key.Enter))
            {
                //AR 조회
                RetrieveAcList();
            }
        }

        /// <summary>
        /// Name-mode box, so Enter runs the query with the name condition.
        /// </summary>
        private void txtAcNM_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key.Equals(Key.Enter))
            {
                //AR 조회
                RetrieveAcList();
            }
        }
    }
}
