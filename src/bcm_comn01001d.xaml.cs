/*
 * Popup view that searches individual customers by name, customer number or business number
 * through a web service and hands the chosen row or rows back to its caller. OnLoaded reads the
 * caller's Argument.Input, which may be a Hashtable, an ArrayList or a search-condition object.
 * From it, it presets the search mode, text length, check boxes and multi-select, and it runs a
 * search at once when a search word is given. Every search clears ResponseVoCollection and refills
 * it from one service call, with intCurRadio as the search type. Confirming or double-clicking
 * packs the selection into ArrayLists in Argument.Output and closes the window; the close button
 * leaves Output untouched.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using Infragistics.Windows.Editors;
using JALDETRO.SAFE.BCM.TLIB;
using JALDETRO.SAFE.BCM.TLIB.COMN.CustBrCmmInfoSchWS;
using JALDETRO.SAFE.BCM.TLIB.Utility;
using JALDETRO.UIFramework;
using JALDETRO.UIFramework.Communication;
using JALDETRO.UIFramework.FxExtension;
using JALDETRO.UIFramework.UI;
using JALDETRO.UIFramework.UI.Controls;

#endregion

namespace JALDETRO.SAFE.BCM.COMN.Cmm.UC03
{
  public partial class BCM_COMN01001D : TaskView
  {
    /// <summary>
    /// Current search mode: 1 name, 2 customer number, 3 business number. It becomes the request's
    /// schType, and RadioButton_Checked compares it with the newly checked button to decide whether
    /// to clear the text box.
    /// </summary>
    private int intCurRadio = 1;

    #region member

    private IndiCustListSchResultVO pagingVo = new IndiCustListSchResultVO();

    /// <summary>
    /// Its debug, encrypt, compress and sign flags are reset before every search.
    /// </summary>
    private BehaviorParameterT parameter = new BehaviorParameterT();

    /// <summary>
    /// Backing list for the search results; as a BindingList it raises list-change notifications
    /// when the search methods clear it or add to it in place.
    /// </summary>
    private IList<IndiCustListSchResultVO> responseVoCollection =
      new BindingList<IndiCustListSchResultVO>();

    private IndiCustListSchCondiVO reqIndiCustListSchCondiVO = new IndiCustListSchCondiVO();

    /// <summary>
    /// Chooses between the checked-rows return path and the single active-row path. It is set to
    /// true only from the caller's input in OnLoaded.
    /// </summary>
    private bool IS_MULTI_SELECT = false;

    #endregion member

    /// <summary>
    /// Only builds the XAML controls; the caller's Argument is read later in OnLoaded.
    /// </summary>
    public BCM_COMN01001D()
    {
      InitializeComponent();
    }

    /// <summary>
    /// ResponseVoCollection; 조회결과 목록
    /// </summary>
    public IList<IndiCustListSchResultVO> ResponseVoCollection
    {
      get { return responseVoCollection; }
      set
      {
        // Replacing the whole list raises PropertyChanged so bindings pick up the new instance,
        // while the search methods mutate the existing list instead.
        responseVoCollection = value;
        OnPropertyChanged("ResponseVoCollection");
      }
    }

    /// <summary>
    /// ReqIndiCustListSchCondiVO; 팝업화면 조회조건
    /// </summary>
    public IndiCustListSchCondiVO ReqIndiCustListSchCondiVO
    {
      get { return reqIndiCustListSchCondiVO; }
      set
      {
        // Setting the value raises PropertyChanged, the same pattern used by ResponseVoCollection.
        reqIndiCustListSchCondiVO = value;
        OnPropertyChanged("ReqIndiCustListSchCondiVO");
      }
    }


    /// <summary>
    /// 로그인 사용자의 사용자유형(JALDETROUserInfoUtil.GetUserTpcd)가 사내(1)일 경우 출력되어야하는 영역
    /// </summary>
    protected override void OnLoaded()
    {
      // The panel shows only when the user type code equals "1"; any other code collapses it.
      pnlDecs.Visibility = JALDETROUserInfoUtil.GetUserTpcd(this).Equals("1")
                             ? Visibility.Visible
                             : Visibility.Collapsed;

      // The first grid field stays hidden by default and is made visible below only when the
      // caller asks for multi-select.
      JALDETRODataGrid.FieldLayouts[0].Fields[0].Visibility = Visibility.Collapsed;

      // 고객번호
      JALDETRODataGrid.FieldLayouts[0].Fields["indiCustno"].Visibility =
        JALDETROUserInfoUtil.GetMngrUseYn(this).Equals("Y")
          ? Visibility.Visible
          : Visibility.Collapsed;

      // With no input the else branch at the end falls back to name search with a 10-character
      // limit.
      if (Argument != null && Argument.Input != null)
      {
        // Every key is optional, and a key whose value is null is skipped. The two check-box keys
        // must hold booleans, because the values are unboxed directly.
        if (Argument.Input.GetType() == typeof(Hashtable))
        {
          var argument = Argument.Input as Hashtable;

          if (argument["IS_NOT_CERT_CUST_SELECT_POSS_YN"] != null)
          {
            chkNotCertCustSelectPossYn.IsChecked =
              (bool) argument["IS_NOT_CERT_CUST_SELECT_POSS_YN"];
          }

          if (argument["IS_SECE_CUST_INCLU_YN"] != null)
          {
            chkSeceCustSelectPossYn.IsChecked = (bool) argument["IS_SECE_CUST_INCLU_YN"];
          }

          // SCHCOND is handled before SCHWD on purpose. If the radio buttons are wired to
          // RadioButton_Checked, a change of mode empties the text box, so the search word has to
          // be written after the mode is set.
          if (argument["SCHCOND"] != null)
          {
            intCurRadio = Convert.ToInt32(argument["SCHCOND"]);
            switch (intCurRadio)
            {
              // intCurRadio already holds 2 from the conversion above, so only the button and the
              // 100-character limit are set here.
              case 2: // 고객번호
                rbInqiType2.IsChecked = true;
                txtInqiCondi.MaxLength = 100;
                break;
              case 3: // 사업자번호
                rbInqiType3.IsChecked = true;
                intCurRadio = 3;
                txtInqiCondi.MaxLength = 50;
                break;
              // Any number other than 2 or 3 falls back to name search. For example, SCHCOND 5
              // ends with intCurRadio 1 and a 100-character limit.
              default: // 고객명
                rbInqiType1.IsChecked = true;
                intCurRadio = 1;
                txtInqiCondi.MaxLength = 100;
                break;
            }
          }

          // An automatic search runs only for a non-empty word; an empty word just fills the box.
          if (argument["SCHWD"] != null)
          {
            txtInqiCondi.Text = argument["SCHWD"].ToString();
            if (!txtInqiCondi.Text.Equals(""))
              RetrieveIndiCustList();
          }

          // Only the exact string "Y" turns on multi-select, which reveals the first grid field
          // and routes confirmation to ReturnIndiCustList_Multi.
          if (argument["IS_MULTI_SELECT"] != null)
          {
            if (argument["IS_MULTI_SELECT"].ToString().Equals("Y"))
            {
              JALDETRODataGrid.FieldLayouts[0].Fields[0].Visibility = Visibility.Visible;
              IS_MULTI_SELECT = true;
            }
          }
        }
        else if (Argument.Input.GetType() == typeof(ArrayList))
        {
          // Expected layout: element 0 is the mode ("2", "3", anything else means name), element 1
          // is the search word, and the optional element 2 is "Y" for multi-select. At least two
          // non-null elements are required, because elements 0 and 1 are read unconditionally.
          var argument = (ArrayList) Argument.Input;
          if (argument[0].ToString() != "")
          {
            switch (argument[0].ToString())
            {
              case "2": // 고객번호
                rbInqiType2.IsChecked = true;
                intCurRadio = 2;
                txtInqiCondi.MaxLength = 10;
                break;
              case "3": // 사업자번호
                rbInqiType3.IsChecked = true;
                intCurRadio = 3;
                txtInqiCondi.MaxLength = 20;
                break;
              default: // 고객명
                rbInqiType1.IsChecked = true;
                intCurRadio = 1;
                txtInqiCondi.MaxLength = 10;
                break;
            }
          }
          // The Count check makes the third element optional, so a two-element list stays
          // single-select.
          if ((argument.Count > 2 && argument[2] != null) && argument[2].ToString().Equals("Y"))
          {
            JALDETRODataGrid.FieldLayouts[0].Fields[0].Visibility = Visibility.Visible;
            IS_MULTI_SELECT = true;
          }

          // The search word is applied after multi-select is decided, so the automatic search runs
          // with the final grid setup.
          if (argument[1].ToString() != "")
          {
            txtInqiCondi.Text = argument[1].ToString();
            RetrieveIndiCustList();
          }
        }
        else
        {
          // Any input that is neither a Hashtable nor an ArrayList must be an
          // IndiCustListSchCondiVO; any other type makes the cast throw.
          var argument = ((IndiCustListSchCondiVO) Argument.Input);
          if (argument.schType != "")
          {
            switch (argument.schType)
            {
              case "2": // 고객번호
                rbInqiType2.IsChecked = true;
                intCurRadio = 2;
                txtInqiCondi.MaxLength = 10;
                break;
              case "3": // 사업자번호
                rbInqiType3.IsChecked = true;
                intCurRadio = 3;
                txtInqiCondi.MaxLength = 20;
                break;

              default: // 고객명
                rbInqiType1.IsChecked = true;
                intCurRadio = 1;
                txtInqiCondi.MaxLength = 10;
                break;
            }
          }

          // The withdrawn-customer box is changed only when a value is present. "Y" checks it, and
          // any other non-empty value unchecks it.
          if (!String.IsNullOrEmpty(argument.seceCustIncluYn))
          {
            chkSeceCustSelectPossYn.IsChecked = argument.seceCustIncluYn.Equals("Y");
          }

          // Unlike the other paths, this one searches on any search word other than the empty
          // string, so a null schwd is not filtered here.
          if (argument.schwd != "")
          {
            txtInqiCondi.Text = argument.schwd;
            RetrieveIndiCustList();
          }
        }
      }
      else
      {
        // Default when the caller passes nothing: name search with a 10-character limit, matching
        // RadioButton_Checked.
        rbInqiType1.IsChecked = true;
        intCurRadio = 1;
        txtInqiCondi.MaxLength = 10;
      }

      // 그리드 EDIT 불가
      ControlHelper.SetGridAllowEdit(JALDETRODataGrid,
                                     new[]
                                       {
                                         "name", "coNm", "deptNm", "hp", "emailaddr",
                                         "custType"
                                       }, false);

      txtInqiCondi.Focus();
    }

    /// <summary>
    /// RadioButton_Checked
    /// </summary>
    private void RadioButton_Checked(object sender, RoutedEventArgs e)
    {
      // Guards against the handler running before the text box exists.
      if (txtInqiCondi != null)
      {
        if (rbInqiType1.IsChecked == true)
        {
          // The text is cleared only on a real mode change. Switching from 1 to 2 empties the box,
          // while re-checking the mode already in intCurRadio keeps the text, which lets OnLoaded
          // preset the mode without losing a search word.
          if (intCurRadio != 1)
          {
            txtInqiCondi.Text = "";
          }
          intCurRadio = 1;
          txtInqiCondi.MaxLength = 10;
        }
        if (rbInqiType2.IsChecked == true)
        {
          if (intCurRadio != 2)
          {
            txtInqiCondi.Text = "";
          }
          intCurRadio = 2;
          txtInqiCondi.MaxLength = 10;
        }
        if (rbInqiType3.IsChecked == true)
        {
          if (intCurRadio != 3)
          {
            txtInqiCondi.Text = "";
          }
          intCurRadio = 3;
          // Business number allows 20 characters, while name and customer number allow 10.
          // OnLoaded can override these limits afterwards for Hashtable input.
          txtInqiCondi.MaxLength = 20;
        }

        txtInqiCondi.Focus();
      }
    }

    /// <summary>
    /// 실제 데이터 취득 부분
    /// </summary>
    private void _RetrieveIndiCustList(COMNCustBrCmmInfoSchWSPortTypeClient client)
    {
      // The request is built from the live controls at call time: the mode number as text, the box
      // text as the search word, and "Y" or "N" from the withdrawn-customer check box.
      var _reqIndiCustListSchCondiVO = new IndiCustListSchCondiVO
                                         {
                                           schType = intCurRadio.ToString(),
                                           schwd = txtInqiCondi.Text,
                                           seceCustIncluYn = chkSeceCustSelectPossYn.IsChecked == true ? "Y" : "N"
                                         };


      // The call is synchronous on the passed client, so the caller's using block disposes the
      // client only after the results are returned.
      IndiCustListSchResultVO[] arrResult = client.retrieveIndiCustList(_reqIndiCustListSchCondiVO);

      // 조회결과 바인딩
      ResponseVoCollection.AddRange(arrResult);

      // Forces the grid to lay out the new rows right away.
      JALDETRODataGrid.UpdateLayout();
    }

    /// <summary>
    /// 개인고객조회
    /// </summary>
    private void RetrieveIndiCustList()
    {
      // An empty search box shows a message and returns without clearing the previous results.
      if (txtInqiCondi.Text.Equals(""))
      {
        JaldetroMessageBox.Show(this, Options.Ok, "조회조건을 입력하시기 바랍니다.");
        txtInqiCondi.Focus();
        return;
      }

      // Old results are cleared before each search, so a search appends to an empty list instead
      // of adding onto the last one.
      ResponseVoCollection.Clear();

      parameter.Debug = true;
      parameter.Encrypt = false;
      parameter.Compress = false;
      parameter.Sign = false;

      try
      {
        // The first attempt uses the extended proxy with a wait message box. Any SystemException
        // from it falls through to a second attempt with the plain proxy.
        using (var client = EndpointFactory
                              .GetExtendedProxy<COMNCustBrCmmInfoSchWSPortTypeClient_Extended>(
                                "COMN.CustBrCmmInfoSchWS", null,
                                GetWSParameter(SignedReqType.Normal), new WaitMessageBox()))
        {
          _RetrieveIndiCustList(client);
        }
      }
      catch (SystemException)
      {
        // Clearing again before the retry keeps a failure that occurs after rows were added from
        // leaving duplicate rows.
        ResponseVoCollection.Clear();
        using (var client = EndpointFactory
                              .GetProxy<COMNCustBrCmmInfoSchWSPortTypeClient>(
                                "COMN.CustBrCmmInfoSchWS", null, GetWSParameter()))
        {
          _RetrieveIndiCustList(client);
        }
      }
    }

    private void ReturnIndiCustList()
    {
      if (Argument != null)
      {
        // With no active row, the window closes and Argument.Output is left as it was.
        var record = JALDETRODataGrid.ActiveRecord as DataRecord;
        if (record == null)
        {
          Argument.Window.Close();
        }
        if (record != null)
        {
          var gridVO = record.DataItem as IndiCustListSchResultVO;

          // The list layout differs from ReturnIndiCustList_Multi: posNm sits at index 12 here, so
          // every later field is one index higher than in the multi-select list.
          var returnList = new ArrayList();

          returnList.Add(gridVO.name);                // 0. 고객명
          returnList.Add(gridVO.coNm);                // 1. 회사명
          returnList.Add(gridVO.deptNm);              // 2. 부서명
          returnList.Add(gridVO.hp);                  // 3. 핸드폰번호
          returnList.Add(gridVO.emailaddr);           // 4. EMAIL
          returnList.Add(gridVO.custType);            // 5. 고객유형
          returnList.Add(gridVO.custCa);              // 6. 고객구분
          returnList.Add(gridVO.indiCustno);          // 7. 개인고객번호
          returnList.Add(gridVO.corpCustno);          // 8. 법인고객번호
          returnList.Add(gridVO.cellpAreaNo);         // 9. 휴대전화지역번호
          returnList.Add(gridVO.hpano);               // 10. 휴대전화국번호
          returnList.Add(gridVO.cellpSvcno);          // 11. 휴대전화서비스번호
          returnList.Add(gridVO.posNm);               // 12. 직급
          // The classification is read from the row's combo editor rather than from the data item,
          // so it reflects what the user picked in that cell.
          var editor = ControlHelper.GetGridCellEditor(record, "crmCustClsfVO") as XamComboEditor;
          string crmCustCacd = "";
          string crmCustClsfNm = "";
          // With no editor or no chosen value, indexes 13 and 14 hold empty strings rather than
          // null.
          if (editor != null && editor.Value != null)
          {
            var vo = editor.SelectedItem as CrmCustClsfVO;
            crmCustCacd = vo.crmCustCacd;
            crmCustClsfNm = vo.crmCustClsfNm;
          }

          returnList.Add(crmCustCacd);                       // 13. 고객분류코드
          returnList.Add(crmCustClsfNm);                     // 14. 고객분류명
          returnList.Add(gridVO.ssno);                // 15. 주민등록번호
          returnList.Add(gridVO.memLoginId);          // 16. 로그인아이디
          returnList.Add(gridVO.birthdayDt);          // 17. 생년월일
          returnList.Add(gridVO.genderTpcd);          // 18. 성별유형코드
          returnList.Add(gridVO.natforTpcd);          // 19. 내외국인유형코드
          returnList.Add(gridVO.identirCertFinishYn); // 20. 본인확인인증완료여부
          returnList.Add(gridVO.memSeceDt);           // 21. 회원탈퇴일자
          returnList.Add(gridVO.nomemSeceDt);         // 22. 비회원탈퇴일자
          
          // Add Codes for Fetching Telephone Number
          returnList.Add(gridVO.workplcTelAreaNo);
          returnList.Add(gridVO.workplcTelano);
          returnList.Add(gridVO.workplcTelSvcNo);
          returnList.Add(gridVO.workplcTelXchgNo);
          returnList.Add(gridVO.faxTelAreaNo);
          returnList.Add(gridVO.faxTelano);
          returnList.Add(gridVO.faxTelSvcNo);
          // End of Codes

          Argument.Output = returnList;
        }
      }

      // Single selection always ends by closing the window, whether or not Output was set.
      Argument.Window.Close();
    }

    private void ReturnIndiCustList_Multi()
    {
      if (Argument == null)
      {
        Argument.Window.Close();
        return;
      }

      // Each checked record becomes its own ArrayList inside returnArrayList, in the order
      // CheckedItems yields them. With nothing checked, Output becomes an empty ArrayList.
      var checkedItems = JALDETRODataGrid.CheckedItems;
      var returnArrayList = new ArrayList();

      // Values come from the grid cells by field key, so each key here must exist as a field in
      // the grid layout.
      foreach (var record in checkedItems)
      {
        var returnList = new ArrayList();

        returnList.Add(record.Cells["name"].Value);         // 0. 고객명
        returnList.Add(record.Cells["coNm"].Value);         // 1. 회사명
        returnList.Add(record.Cells["deptNm"].Value);       // 2. 부서명
        returnList.Add(record.Cells["hp"].Value);           // 3. 핸드폰번호
        returnList.Add(record.Cells["emailaddr"].Value);    // 4. EMAIL
        returnList.Add(record.Cells["custType"].Value);     // 5. 고객유형
        returnList.Add(record.Cells["custCa"].Value);       // 6. 고객구분
        returnList.Add(record.Cells["indiCustno"].Value);   // 7. 개인고객번호
        returnList.Add(record.Cells["corpCustno"].Value);   // 8. 법인고객번호
        returnList.Add(record.Cells["cellpAreaNo"].Value);  // 9. 휴대전화지역번호
        returnList.Add(record.Cells["hpano"].Value);        // 10. 휴대전화국번호
        returnList.Add(record.Cells["cellpSvcno"].Value);   // 11. 휴대전화서비스번호
        // With no editor or no chosen value, indexes 12 and 13 hold empty strings, as in the
        // single-row path.
        var editor = ControlHelper.GetGridCellEditor(record, "crmCustClsfVO") as XamComboEditor;
        string crmCustCacd = "";
        string crmCustClsfNm = "";
        if (editor != null && editor.Value != null)
        {
          var vo = editor.SelectedItem as CrmCustClsfVO;
          crmCustCacd = vo.crmCustCacd;
          crmCustClsfNm = vo.crmCustClsfNm;
        }
        returnList.Add(crmCustCacd); // 12. 고객분류코드
        returnList.Add(crmCustClsfNm); // 13. 고객분류명
        returnList.Add(record.Cells["ssno"].Value);   // 14. 주민등록번호
        returnList.Add(record.Cells["memLoginId"].Value); // 15. 로그인아이디
        returnList.Add(record.Cells["birthdayDt"].Value); // 16. 생년월일
        returnList.Add(record.Cells["genderTpcd"].Value); // 17. 성별유형코드
        returnList.Add(record.Cells["natforTpcd"].Value); // 18. 내외국인유형코드
        returnList.Add(record.Cells["identirCertFinishYn"].Value); // 19. 본인확인인증완료여부
        returnList.Add(record.Cells["memSeceDt"].Value); // 20. 회원탈퇴일자
        returnList.Add(record.Cells["nomemSeceDt"].Value); // 21. 비회원탈퇴일자

        // Add Codes for Fetching Telephone Number
        returnList.Add(record.Cells["workplcTelAreaNo"].Value);
        returnList.Add(record.Cells["workplcTelano"].Value);
        returnList.Add(record.Cells["workplcTelSvcNo"].Value);
        returnList.Add(record.Cells["workplcTelXchgNo"].Value);
        returnList.Add(record.Cells["faxTelAreaNo"].Value);
        returnList.Add(record.Cells["faxTelano"].Value);
        returnList.Add(record.Cells["faxTelSvcNo"].Value);
        // End of Codes

        returnArrayList.Add(returnList);
      }

      // The output is a list of per-row lists, unlike the single flat list that ReturnIndiCustList
      // produces.
      Argument.Output = returnArrayList;

      Argument.Window.Close();
    }

    #region Events definition : event method definition

    /// <summary>
    /// 개인고객조회 Button Event을 처리한다.
    /// </summary>
    private void btnInqi_Click(object sender, RoutedEventArgs e)
    {
      RetrieveIndiCustList();
    }

    private void btnCfm_Click(object sender, RoutedEventArgs e)
    {
      // In multi-select mode the identity-verification check below is not applied.
      if (IS_MULTI_SELECT)
      {
        ReturnIndiCustList_Multi();
      }
      else
      {
        var record = JALDETRODataGrid.ActiveRecord as DataRecord;

        if (record == null)
        {
          return;
        }

        // Unless the "allow unverified" box is checked, only rows whose identirCertFinishYn equals
        // "Y" can be returned. For any other row a message is shown and the window stays open.
        if (chkNotCertCustSelectPossYn.IsChecked != true)
        {
          var gridVO = record.DataItem as IndiCustListSchResultVO;
          if (!gridVO.identirCertFinishYn.Equals("Y"))
          {
            JaldetroMessageBox.Show(this, Options.Ok, "본인인증 완료 고객만 선택 가능합니다.", MessageBoxType.Information);
            return;
          }
        }
        ReturnIndiCustList();
      }
    }

    /// <summary>
    /// Closes without touching Argument.Output.
    /// </summary>
    private void btnClose_Click(object sender, RoutedEventArgs e)
    {
      Argument.Window.Close();
    }

    /// <summary>
    /// JALDETRODataGrid_MouseDoubleClick
    /// </summary>
    private void JALDETRODataGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
    {
      // A double-click does nothing in multi-select mode, so checked rows are returned only
      // through the confirm button.
      if (IS_MULTI_SELECT)
      {
        return;
      }

      var record = JALDETRODataGrid.ActiveRecord as DataRecord;

      if (record == null)
      {
        return;
      }

      // Applies the same verification rule as btnCfm_Click before returning the row.
      if (chkNotCertCustSelectPossYn.IsChecked != true)
      {
        var gridVO = record.DataItem as IndiCustListSchResultVO;
        if (!gridVO.identirCertFinishYn.Equals("Y"))
        {
          JaldetroMessageBox.Show(this, Options.Ok, "본인인증 완료 고객만 선택 가능합니다.", MessageBoxType.Information);
          return;
        }
      }

      ReturnIndiCustList();
    }

    // 행 업데이트(행추가 또는 수정)
    private void JALDETRODataGrid_CellUpdated(object sender, CellUpdatedEventArgs e)
    {
      // Rebuilds the classification cell's editor style for the active row, with combo items taken
      // from that row's result element.
      var activeRecord = JALDETRODataGrid.ActiveRecord as DataRecord;

      var itemsProvider = new ComboBoxItemsProvider();
      itemsProvider.DisplayMemberPath = "crmCustClsfNm";
      itemsProvider.ValuePath = "crmCustCacd";
      // The record's index is used as a position in ResponseVoCollection, so this relies on grid
      // records and list items being in the same order.
      itemsProvider.ItemsSource =
        ResponseVoCollection.ElementAt(JALDETRODataGrid.ActiveRecord.Index).crmCustClsfVO;

      var style = new Style();

      Setter setter = new Setter();
      setter.Property = XamComboEditor.ItemsProviderProperty;
      setter.Value = itemsProvider;
      style.TargetType = typeof(XamComboEditor);
      style.Setters.Add(setter);

      setter = new Setter();
      setter.Property = IsEnabledProperty;
      setter.Value = true;
      style.Setters.Add(setter);

      // The style enables the combo editor and points it at this row's own classification list.
      activeRecord.Cells["crmCustClsfVO"].EditorStyle = style;
    }

    private void JALDETRODataGrid_ItemsSourceChanged(object sender, ItemSourceChangedEventArgs e)
    {
    }

    /// <summary>
    /// 고객분류
    /// </summary>
    private void setCrmCustClsfVO()
    {
      // j runs from 0 to the result count minus one and indexes grid records by the same position,
      // so the grid must hold at least as many records as the list.
      for (int i = ResponseVoCollection.Count, j = 0; j < i; j++)
      {
        var record = JALDETRODataGrid.Records[j] as DataRecord;

        var itemsProvider = new ComboBoxItemsProvider();
        itemsProvider.DisplayMemberPath = "crmCustClsfNm";
        itemsProvider.ValuePath = "crmCustCacd";
        itemsProvider.ItemsSource = ResponseVoCollection[j].crmCustClsfVO;

        var style = new Style();

        var setter = new Setter();
        setter.Property = XamComboEditor.ItemsProviderProperty;
        setter.Value = itemsProvider;
        style.TargetType = typeof(XamComboEditor);
        style.Setters.Add(setter);

        var setter1 = new Setter();
        setter1.Property = IsEnabledProperty;
        style.Setters.Add(setter1);

        record.Cells["crmCustClsfVO"].EditorStyle = style;
      }
    }

    /// <summary>
    /// 행 추가 시 Editor Style 지정
    /// </summary>
    private void setRow()
    {
      // Gives every data row a combo editor style that lists its own classifications and
      // preselects the first one.
      foreach (Record rec in JALDETRODataGrid.Records)
      {
        var record = (DataRecord) rec;

        // The first record without a data item ends the whole loop, not just that record, so later
        // records get no style.
        if (record.DataItemIndex < 0)
        {
          return;
        }
        var itemsProvider = new ComboBoxItemsProvider();
        itemsProvider.DisplayMemberPath = "crmCustClsfNm";
        itemsProvider.ValuePath = "crmCustCacd";
        // The row's classification array is copied into a new List for the combo items.
        itemsProvider.ItemsSource =
          new List<CrmCustClsfVO>
            (ResponseVoCollection.ElementAt(rec.Index).crmCustClsfVO);

        var style = new Style(typeof(XamComboEditor));
        style.TargetType = typeof(XamComboEditor);

        var setter = new Setter();
        setter.Property = XamComboEditor.ItemsProviderProperty;
        setter.Value = itemsProvider;
        style.Setters.Add(setter);

        var setter1 = new Setter();
        setter1.Property = XamComboEditor.SelectedIndexProperty;
        setter1.Value = 0;
        style.Setters.Add(setter1);

        record.Cells["crmCustClsfVO"].EditorStyle = style;
      }
    }

    // 행 추가시 Event
    private void dgList_RecordLoaded(object sender, RoutedEventArgs e)
    {
      // Runs when a row's cell area loads. The sender must be a DataRecordCellArea, because its
      // Record is used without a null check.
      var recordArea = sender as DataRecordCellArea;
      var record = recordArea.Record;

      // A negative DataItemIndex marks a record without a bound item, which has no result element
      // to read.
      if (record.DataItemIndex < 0)
      {
        return;
      }
      var itemsProvider = new ComboBoxItemsProvider();
      itemsProvider.DisplayMemberPath = "crmCustClsfNm";
      itemsProvider.ValuePath = "crmCustCacd";
      itemsProvider.ItemsSource =
        ResponseVoCollection.ElementAt(record.Index).crmCustClsfVO;

      var editor = ControlHelper.GetGridCellEditor(record, "crmCustClsfVO") as XamComboEditor;

      if (editor != null)
      {
        editor.ItemsProvider = itemsProvider;
        editor.SelectedIndex = 0;
      }

      // In business-number mode the classification whose name starts with the search text is
      // selected instead of the first one. For example, text "AB" and names ["X", "ABC"] select
      // index 1, and no match keeps index 0.
      if (rbInqiType3.IsChecked == true && editor != null)
      {
        CrmCustClsfVO[] vos = ResponseVoCollection.ElementAt(record.Index).crmCustClsfVO;
        var findidx = 0;
        if (vos != null)
        {
          // The loop stops at the first prefix match, so with several matches the earliest one
          // wins.
          for (int i = 0; i < vos.Length; i++)
          {
            var nm = vos[i].crmCustClsfNm;
            if (nm.StartsWith(txtInqiCondi.Text))
            {
              findidx = i;
              break;
            }
          }
        }

        editor.SelectedIndex = findidx;
      }
    }

    /// <summary>
    /// Enter searches only when the box is non-empty, so it never shows the empty-condition message
    /// that the search button can show.
    /// </summary>
    private void txtInqiCondi_KeyUp(object sender, KeyEventArgs e)
    {
      if (e.Key == Key.Return)
      {
        if (!txtInqiCondi.Text.Equals(""))
        {
          RetrieveIndiCustList();
        }
      }
    }

    #endregion Events definition : event method definition
  }
}
