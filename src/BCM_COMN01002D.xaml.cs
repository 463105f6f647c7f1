/*
 * Shows a popup that searches users through a web service and hands the chosen row back to the
 * window that opened it. OnLoaded fills the organisation combo, works out corpCustno and reads
 * options from a Hashtable in Argument.Input, and it can start a search straight away. A search
 * can also start from the button or the Enter key. Each search clears the shared result list and
 * the grid's filters and sorts, checks the search text, and adds the service result to the list.
 * Picking a row by button or double click can require identity certification, then sets
 * Argument.Output and closes the window.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;

using System.Windows.Media.Animation;

using Infragistics.Windows.DataPresenter;

using JALDETRO.UIFramework;
using JALDETRO.UIFramework.UI;
using JALDETRO.UIFramework.Communication;
using JALDETRO.UIFramework.DataModel;
using JALDETRO.UIFramework.Multilingual;
using JALDETRO.UIFramework.UI.Controls;
using JALDETRO.UIFramework.Utility;

using JALDETRO.SAFE.BCM.TLIB;
using JALDETRO.SAFE.BCM.TLIB.Utility;
using JALDETRO.SAFE.BCM.TLIB.COMN.CustBrCmmInfoSchWS;
using JALDETRO.UIFramework.FxExtension;
using System.ComponentModel;

namespace JALDETRO.SAFE.BCM.COMN.Cmm.UC03
{
	/// <summary>
	/// BCM_COMN01002D.xaml에 대한 상호 작용 논리
	/// </summary>
	public partial class BCM_COMN01002D : TaskView
	{
		/// <summary>
		/// Sent unchanged in every request. A non-empty userYn also limits the search condition to
		/// the first four entries (see cbSchcCndi_SelectionChanged).
		/// </summary>
		private String userRoleTpcd = "";
		private String userYn = "";
		/// <summary>
		/// Becomes 0 for users whose type code is "1" and the user's own corporate customer number
		/// otherwise. A CORP_CUSTNO input overrides it.
		/// </summary>
		private long corpCustno = 0;
		private IList<CommonCodeT> USER_TPCD_VO = null;

		private BehaviorParameterT parameter = new BehaviorParameterT();

		/// <summary>
		/// The same BindingList is cleared and refilled for each search, so anything holding it
		/// sees list-change notifications without the setter being called.
		/// </summary>
		private IList<JALDETRO.SAFE.BCM.TLIB.COMN.CustBrCmmInfoSchWS.UserListSchResultVO> responseVoCollection = new BindingList<JALDETRO.SAFE.BCM.TLIB.COMN.CustBrCmmInfoSchWS.UserListSchResultVO>();

		private bool IsReturnHash = false;		

		public BCM_COMN01002D()
		{
			this.InitializeComponent();
		}

		public IList<JALDETRO.SAFE.BCM.TLIB.COMN.CustBrCmmInfoSchWS.UserListSchResultVO> ResponseVoCollection
		{
			get
			{
				return this.responseVoCollection;
			}

			set
			{
				this.responseVoCollection = value;
				this.OnPropertyChanged("ResponseVoCollection");
			}
		}

		private void _RetrieveUserList(JALDETRO.SAFE.BCM.TLIB.COMN.CustBrCmmInfoSchWS.COMNCustBrCmmInfoSchWSPortTypeClient client)
		{
			JALDETRO.SAFE.BCM.TLIB.COMN.CustBrCmmInfoSchWS.UserListSchCondiVO requestVO
				= new JALDETRO.SAFE.BCM.TLIB.COMN.CustBrCmmInfoSchWS.UserListSchCondiVO();

			// For condition index 4 the dashes are stripped, so "123-456" is sent as "123456".
			if (cbSchcCndi.SelectedIndex == 4)
			{
				requestVO.schwd = txtSchWd.Text.Replace("-", "");
			}
			else
			{
				requestVO.schwd = txtSchWd.Text;
			}			
			// The condition is sent as the combo index in text form, e.g. "2" for the third entry.
			requestVO.schcondi = cbSchcCndi.SelectedIndex.ToString();
            requestVO.corpCustno = corpCustno;
            requestVO.userRoleTpcd = userRoleTpcd;
			requestVO.userTpcd = cbOrg.SelectedValue.ToString();
			requestVO.userYn = userYn;
			JALDETRO.SAFE.BCM.TLIB.COMN.CustBrCmmInfoSchWS.UserListSchResultVO[] result = client.retrieveUserList(requestVO);
			responseVoCollection.AddRange(result);

			// The message appears only for an empty array, not for a null result.
			if (result != null && 0 == result.Length)
			{
				JaldetroMessageBox.Show(this, 1, Options.Ok, JALDETRO.UIFramework.Multilingual.Properties.Resources.COMM9002);
			}
		}

		private void RetrieveUserList()
		{
			// The list is cleared before validation, so a rejected search also leaves the grid
			// empty.
			responseVoCollection.Clear();

			// Filters and sorts on the first field layout are reset so they cannot hide or reorder
			// the new rows.
			dgBiz.FieldLayouts[0].RecordFilters.Clear();
			dgBiz.FieldLayouts[0].SortedFields.Clear();

			if (txtSchWd.Text.Equals(""))
			{
				JaldetroMessageBox.Show(this, Options.Ok, "검색어는 필수 입력사항 입니다.");
				txtSchWd.Focus();				
			}
			else if (cbSchcCndi.SelectedIndex == 4 && txtSchWd.Text.Length < 5)
			{
				JaldetroMessageBox.Show(this, Options.Ok, "계좌번호는 최소 5자리 이상 입력해야 합니다..");
				txtSchWd.Focus();
			}
			else
			{
				// A new proxy is made for each search and disposed in finally, even if the call
				// throws.
				JALDETRO.SAFE.BCM.TLIB.COMN.CustBrCmmInfoSchWS.COMNCustBrCmmInfoSchWSPortTypeClient client = EndpointFactory.GetExtendedProxy<JALDETRO.SAFE.BCM.TLIB.COMNCustBrCmmInfoSchWSPortTypeClient_Extended>("COMN.CustBrCmmInfoSchWS", null, GetWSParameter(SignedReqType.OtherService), new WaitMessageBox());
				try
				{
					_RetrieveUserList(client);
				}
				finally
				{
					if (client != null)
						((IDisposable)client).Dispose();
				}
			}
		}

		private void btnInqi_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			RetrieveUserList();
		}

		private void btnModf_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			// Closes the window without setting Argument.Output.
			if (Argument != null)
				Argument.Window.Close();
		}

		private void btnInput_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			if (Argument != null)
			{
				DataRecord dr = dgBiz.ActiveRecord as DataRecord;
				// With no active record nothing happens and the window stays open.
				if (dr == null)
				{
					return;
				}

				// The check runs only when chkFlag is ticked, and any value other than "Y" blocks
				// the choice.
				if (chkFlag.IsChecked == true)
				{
					JALDETRO.SAFE.BCM.TLIB.COMN.CustBrCmmInfoSchWS.UserListSchResultVO vo = dr.DataItem as JALDETRO.SAFE.BCM.TLIB.COMN.CustBrCmmInfoSchWS.UserListSchResultVO;
					if (!vo.identirCertFinishYn.Equals("Y"))
					{
						JaldetroMessageBox.Show(this, Options.Ok, "본인인증 완료 고객만 선택 가능합니다.", MessageBoxType.Warning);
						return;
					}
				}

				// RTN_HASH decides whether the caller gets the grid record itself or a Hashtable
				// copy of its data item.
				if (!IsReturnHash)
				{
					Argument.Output = dr;
				}
				else
				{
					Argument.Output = JALDETROValueObjectUtil.CopyToHashtable(dr.DataItem);
				}
				Argument.Window.Close();
			}
		}

		/// <summary>
		/// Repeats the btnInput_Click logic, so a change to one must also be made to the other.
		/// </summary>
		private void JALDETRODataGrid_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			if (Argument != null)
			{
				DataRecord dr = dgBiz.ActiveRecord as DataRecord;
				if (dr == null)
				{
					return;
				}

				if (chkFlag.IsChecked == true)
				{
					JALDETRO.SAFE.BCM.TLIB.COMN.CustBrCmmInfoSchWS.UserListSchResultVO vo = dr.DataItem as JALDETRO.SAFE.BCM.TLIB.COMN.CustBrCmmInfoSchWS.UserListSchResultVO;
					if (!vo.identirCertFinishYn.Equals("Y"))
					{
						JaldetroMessageBox.Show(this, Options.Ok, "본인인증 완료 고객만 선택 가능합니다.", MessageBoxType.Warning);
						return;
					}
				}

				if (!IsReturnHash)
				{
					Argument.Output = dr;
				}
				else
				{
					Argument.Output = JALDETROValueObjectUtil.CopyToHashtable(dr.DataItem);
				}
				Argument.Window.Close();
			}
		}

		protected override void OnLoaded()
		{
			pnlDecs.Visibility = JALDETROUserInfoUtil.GetUserTpcd(this).Equals("1") ? Visibility.Visible : Visibility.Collapsed;

			//사용자구분 코드 콤보박스 셋팅
			USER_TPCD_VO = ControlHelper.CommonData("USER_TPCD");
			// The first common-code entry is dropped before the list is bound to cbOrg.
			USER_TPCD_VO.RemoveAt(0);
			ControlHelper.SetCombo(cbOrg, USER_TPCD_VO);

			ControlHelper.SetComboListAllValue(cbOrg, false, false,"0");

			corpCustno = JALDETROUserInfoUtil.GetUserTpcd(this).Equals("1") ? 0 : JALDETROUserInfoUtil.GetCorpCustno(this);

			//여기부터 넘어온 파라메타 셋팅
			if (Argument != null && Argument.Input != null && Argument.Input is Hashtable)
			{
				Hashtable input = Argument.Input as Hashtable;

				if (input["USER_ROLE_TPCD"] != null)
				{
					userRoleTpcd = input["USER_ROLE_TPCD"].ToString();
				}

				if (input["CORP_CUSTNO"] != null)
				{
					corpCustno = long.Parse(input["CORP_CUSTNO"].ToString());
				}

				if (input["USER_YN"] != null)
				{
					userYn = input["USER_YN"].ToString();
				}

				if (!JALDETROUserInfoUtil.GetUserTpcd(this).Equals("1"))
				{
					cbOrg.Visibility = Visibility.Hidden;
				}

				if (input["USER_TPCD"] != null)
				{
					// USER_TPCD is used as an item index in cbOrg, not as a value, and the combo
					// is then locked.
					cbOrg.SelectedIndex = Convert.ToInt32(input["USER_TPCD"].ToString());
					cbOrg.IsEnabled = false;
				}

				// This runs before SCHCOND, so a caller's SCHCOND still changes the selection even
				// though the combo is disabled.
				if (!JALDETROUserInfoUtil.GetUserTpcd(this).Equals("1"))
				{
					cbSchcCndi.IsEnabled = false;
					cbSchcCndi.SelectedIndex = 0;
					txtIosideTpcd.Text = "2";
				}
				else
				{
					txtIosideTpcd.Text = "1";
				}

				// userYn is already set at this point, so with USER_YN given, SCHCOND 4 fires the
				// selection handler and is reset to 0.
				if (input["SCHCOND"] != null)
				{
					cbSchcCndi.SelectedIndex = Convert.ToInt32(input["SCHCOND"]);
				}
				else
				{
					cbSchcCndi.SelectedIndex = 0;
				}

				// A non-empty SCHWD runs the search at once. RTN_HASH is read afterwards, which is
				// fine because it is used only when a row is picked.
				if (input["SCHWD"] != null)
				{
					txtSchWd.Text = input["SCHWD"].ToString();
					if (!txtSchWd.Text.Equals(""))
						RetrieveUserList();
				}

				if (input["RTN_HASH"] != null)
				{
					// A direct cast, so the value must be a boxed bool.
					IsReturnHash = (bool)input["RTN_HASH"];
				}
			}
			else
			{
				if (!JALDETROUserInfoUtil.GetUserTpcd(this).Equals("1"))
				{
					cbSchcCndi.IsEnabled = false;
					cbSchcCndi.SelectedIndex = 0;
					txtIosideTpcd.Text = "2";
				}
				else
				{
					txtIosideTpcd.Text = "1";
					cbSchcCndi.SelectedIndex = 0;
				}
			}

			txtSchWd.Focus();
		}

		private void txtSchWd_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
		{
			if (e.Key.Equals(System.Windows.Input.Key.Enter))
			{
				RetrieveUserList();
			}
		}

		private void cbSchcCndi_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			// This also fires while OnLoaded sets SelectedIndex, so the reset applies to values
			// supplied by the caller too.
			if (!userYn.Equals(""))
			{
				if (cbSchcCndi.SelectedIndex > 3)
				{
					cbSchcCndi.SelectedIndex = 0;
				}
			}
		}
	}
}
