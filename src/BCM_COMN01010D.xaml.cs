/*
 * Implements a customer-search screen that queries a web service by search word and condition,
 * fills a grid with the results, and returns the chosen row to the window that opened it. Search
 * runs through RetrieveUserList, which resets the grid and calls retrieveIndiCust through one of
 * two service proxies. retrieveIndiCust appends the returned rows to ResponseVoCollection.
 * OnLoaded reads optional starting values from a Hashtable passed in Argument.Input and can run a
 * search at once. The select button and a grid double-click use the same rules to set
 * Argument.Output and close the window.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Infragistics.Windows.DataPresenter;
using JALDETRO.SAFE.BCM.TLIB;
using JALDETRO.SAFE.BCM.TLIB.COMN.CustBrCmmInfoSchWS;
using JALDETRO.UIFramework.Communication;
using JALDETRO.UIFramework.FxExtension;
using JALDETRO.UIFramework.Multilingual.Properties;
using JALDETRO.UIFramework.UI;
using JALDETRO.UIFramework.UI.Controls;
using JALDETRO.UIFramework.Utility;
using JALDETRO.UIFramework;
using System.Windows.Input;

namespace JALDETRO.SAFE.BCM.COMN.Cmm.UC03
{
    /// <summary>
    /// BCM_COMN01010D.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class BCM_COMN01010D : TaskView
    {
        #region 선언/생성자

        private BehaviorParameterT parameter = new BehaviorParameterT();
        /// <summary>
        /// Holds the search results as a BindingList; new results are appended to this same
        /// instance rather than replacing it.
        /// </summary>
        private IList<UserCustListSchResultVO> responseVoCollection = new BindingList<UserCustListSchResultVO>();
        /// <summary>
        /// Chooses the form of Argument.Output: false returns the grid DataRecord, true returns a
        /// Hashtable copy of its data item. It is set only from the RTN_HASH input key.
        /// </summary>
        private bool IsReturnHash = false;

        public BCM_COMN01010D()
        {
            InitializeComponent();
        }

        #endregion

        /// <summary>
        /// The setter raises a change notification only when the whole list is replaced; results
        /// added with AddRange do not pass through it.
        /// </summary>
        public IList<UserCustListSchResultVO> ResponseVoCollection
        {
            get { return responseVoCollection; }
            set
            {
                responseVoCollection = value;
                OnPropertyChanged("ResponseVoCollection");
            }
        }


        /// <summary>
        /// Builds the condition from the search box and the combo's index as text (index 1 becomes
        /// "1"), then appends the returned array. The COMM9002 warning shows only when the service
        /// returns a non-null, empty array.
        /// </summary>
        private void retrieveIndiCust(COMNCustBrCmmInfoSchWSPortTypeClient client)
        {

            UserCustListSchCondiVO userCustListSchCondiVO = new UserCustListSchCondiVO();
            userCustListSchCondiVO.schwd = txtSchWd.Text;
            userCustListSchCondiVO.schcondi = cbSchcCndi.SelectedIndex.ToString();

            UserCustListSchResultVO[] userCustListSchResultVOs = client.retrieveIndiCust(userCustListSchCondiVO);
            ResponseVoCollection.AddRange(userCustListSchResultVOs);

            if (userCustListSchResultVOs != null && userCustListSchResultVOs.Length == 0)
            {
                JaldetroMessageBox.Show(this, JALDETRO.UIFramework.Multilingual.Properties.Resources.COMM9002, MessageBoxType.Warning);
            }
        }

        #region 사용자검색

        /// <summary>
        /// 고객조회 
        /// </summary>
        private void RetrieveUserList()
        {
            // The grid is emptied before the search word is checked, so an empty search still
            // clears the earlier results.
            JALDETRODataGrid.ItemsSource.Clear();
            // 조회조건 체크
            if (txtSchWd.Text.Equals(""))
            {
                JaldetroMessageBox.Show(this, "검색어는 필수 입력사항 입니다.");
                txtSchWd.Focus();
            }
            else
            { 
                // 그리드 조회조건 초기화
                JALDETRODataGrid.FieldLayouts[0].RecordFilters["name"].Clear();
                // This clears both column filters and any sorting so the new results are not
                // hidden or reordered by settings left from an earlier search.
                JALDETRODataGrid.FieldLayouts[0].RecordFilters["userId"].Clear();
                JALDETRODataGrid.FieldLayouts[0].SortedFields.Clear();

                // The extended proxy with AES128 request parameters and a wait box is tried first.
                // If it throws a SystemException, the search runs again on the plain proxy under
                // the "COMN." endpoint name.
                try
                {
                    using (COMNCustBrCmmInfoSchWSPortTypeClient client = EndpointFactory.GetExtendedProxy<COMNCustBrCmmInfoSchWSPortTypeClient_Extended>("CUMG.CustBrCmmInfoSchWS", null, GetWSParameter(SignedReqType.AES128), new WaitMessageBox()))
                    {
                        retrieveIndiCust(client);
                    }
                }
                catch (SystemException)
                {
                    using (COMNCustBrCmmInfoSchWSPortTypeClient client = EndpointFactory.GetProxy<COMNCustBrCmmInfoSchWSPortTypeClient>("COMN.CustBrCmmInfoSchWS", null, GetWSParameter()))
                    {
                        retrieveIndiCust(client);
                    }
                }
            }
        }
        #endregion

        #region 이벤트
        private void btnInqi_Click(object sender, RoutedEventArgs e)
        {
            RetrieveUserList();
        }

        /// <summary>
        /// Closes the popup without setting Argument.Output.
        /// </summary>
        private void btnModf_Click(object sender, RoutedEventArgs e)
        {

            if (Argument != null) Argument.Window.Close();
        }

        /// <summary>
        /// Works only when the view was opened with an Argument. It does nothing if no grid row is
        /// active.
        /// </summary>
        private void btnInput_Click(object sender, RoutedEventArgs e)
        {
            if (Argument != null)
            {
                DataRecord drcd = JALDETRODataGrid.ActiveRecord as DataRecord;

                if (drcd == null)
                {
                    return;
                }

                // When chkFlag is checked, only rows whose identirCertFinishYn is exactly "Y" can
                // be returned; any other row shows a warning and keeps the window open.
                if (chkFlag.IsChecked == true)
                {
                    UserCustListSchResultVO retVo = drcd.DataItem as UserCustListSchResultVO;
                    if (!retVo.identirCertFinishYn.Equals("Y"))
                    {
                        JaldetroMessageBox.Show(this, "본인인증 완료 고객만 선택 가능합니다.", MessageBoxType.Warning);
                        return;
                    }
                }

                if (!IsReturnHash)
                {
                    Argument.Output = drcd;
                }
                else
                {
                    Argument.Output = JALDETROValueObjectUtil.CopyToHashtable(drcd.DataItem);
                }
                Argument.Window.Close();
            }
        }

        //Grid DoubleClick Event
        private void JALDETRODataGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Uses the same selection rules as btnInput_Click, so a double-click on a row returns
            // it just as the select button does.
            if (Argument != null)
            {
                DataRecord drcd = JALDETRODataGrid.ActiveRecord as DataRecord;

                if (drcd == null)
                {
                    return;
                }

                if (chkFlag.IsChecked == true)
                {
                    UserCustListSchResultVO retVo = drcd.DataItem as UserCustListSchResultVO;
                    if (!retVo.identirCertFinishYn.Equals("Y"))
                    {
                        JaldetroMessageBox.Show(this, "본인인증 완료 고객만 선택 가능합니다.", MessageBoxType.Warning);
                        return;
                    }
                }

                if (!IsReturnHash)
                {
                    Argument.Output = drcd;
                }
                else
                {
                    Argument.Output = JALDETROValueObjectUtil.CopyToHashtable(drcd.DataItem);
                }
                Argument.Window.Close();
            }
        }

        #endregion
        /// <summary>
        /// The pnlDecs panel is visible only when the user type code is "1".
        /// </summary>
        protected override void OnLoaded()
        {
            //관리자만 표시
            if (JALDETROUserInfoUtil.GetUserTpcd(this).Equals("1"))
            {
                pnlDecs.Visibility = Visibility.Visible;
            }
            else
            {
                pnlDecs.Visibility = Visibility.Collapsed;
            }
            // Starting values are read only when the input is a Hashtable. The keys used are
            // SCHCOND, SCHWD and RTN_HASH.
            if (Argument != null && Argument.Input != null && Argument.Input is Hashtable)
            {
                //초기화 시 고정값
                Hashtable inputHtCondition = Argument.Input as Hashtable;
                //관리자 아니면
                if (!JALDETROUserInfoUtil.GetUserTpcd(this).Equals("1"))
                {
                    cbSchcCndi.SelectedIndex = 0;
                }
                if (inputHtCondition["SCHCOND"] != null)
                {
                    // The value is converted with Convert.ToInt32, so "2" or 2 both select index
                    // 2.
                    cbSchcCndi.SelectedIndex = Convert.ToInt32(inputHtCondition["SCHCOND"]);
                }
                else
                {
                    cbSchcCndi.SelectedIndex = 0;
                }

                // SCHWD must be applied after SCHCOND because changing the combo selection clears
                // the search box. If the order were reversed, the search word would be erased.
                if (inputHtCondition["SCHWD"] != null)
                {
                    txtSchWd.Text = inputHtCondition["SCHWD"].ToString();

                    // Index 0 switches the IME to native input; any other index switches it to
                    // alphanumeric.
                    if (cbSchcCndi.SelectedIndex == 0)
                    {
                        System.Windows.Input.InputMethod.Current.ImeConversionMode = System.Windows.Input.ImeConversionModeValues.Native;
                    }
                    else
                    {
                        System.Windows.Input.InputMethod.Current.ImeConversionMode = System.Windows.Input.ImeConversionModeValues.Alphanumeric;
                    }

                    // A search runs automatically when a non-empty starting word is supplied.
                    if (!txtSchWd.Text.Equals(""))
                        RetrieveUserList();

                }

                if (inputHtCondition["RTN_HASH"] != null)
                {
                    // The value is cast directly, so it must be a boxed bool.
                    IsReturnHash = (bool)inputHtCondition["RTN_HASH"];
                }
            }
            else
            {
                cbSchcCndi.SelectedIndex = 0;
                // This runs after any SelectionChanged handling caused by the assignment above, so
                // alphanumeric input is what remains in effect.
                System.Windows.Input.InputMethod.Current.ImeConversionMode = System.Windows.Input.ImeConversionModeValues.Alphanumeric;
            }

            txtSchWd.Focus();
        }

        private void txtSchWd_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Enter in the search box runs the same search as the inquiry button.
            if (e.Key.Equals(System.Windows.Input.Key.Return))
            {
                RetrieveUserList();
            }
        }

        private void cbSchcCndi_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Any change of condition clears the search word, including changes made in code in
            // OnLoaded.
            txtSchWd.Text = string.Empty;

            if (cbSchcCndi.SelectedIndex == 0)
            {
                txtSchWd.Focus();
                System.Windows.Input.InputMethod.Current.ImeConversionMode = System.Windows.Input.ImeConversionModeValues.Native;
            }
            else
            {
                txtSchWd.Focus();
                System.Windows.Input.InputMethod.Current.ImeConversionMode = System.Windows.Input.ImeConversionModeValues.Alphanumeric;
            }
        }

    }
}
