// Replaces the client library's control helper: common codes from the data file embedded here,
// combo filling, and the editor shown in a grid cell.
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Infragistics.Windows.DataPresenter;
using JALDETRO.SAFE.BCM.TLIB.COMN.CustBrCmmInfoSchWS;
using JALDETRO.UIFramework.DataModel;

namespace JALDETRO.SAFE.BCM.TLIB.Utility
{
    public static class ControlHelper
    {
        /// <summary>A new list of that kind's common codes.</summary>
        public static IList<CommonCodeT> CommonData(string kind)
        {
            return CustBrCmmInfoData.Load().commonCodes[kind];
        }

        /// <summary>Shows the codes' names, with the codes as values.</summary>
        public static void SetCombo(ComboBox combo, IList<CommonCodeT> codes)
        {
            combo.DisplayMemberPath = "Name";
            combo.SelectedValuePath = "Code";
            combo.ItemsSource = codes;
        }

        /// <summary>
        /// Puts an "전체" item of that value and a "선택" item before the codes, as asked, then
        /// selects the first item.
        /// </summary>
        public static void SetComboListAllValue(ComboBox combo, bool all, bool select, string value)
        {
            List<CommonCodeT> items = new List<CommonCodeT>();
            if (all)
                items.Add(new CommonCodeT { Code = value, Name = "전체" });
            if (select)
                items.Add(new CommonCodeT { Code = "", Name = "선택" });
            if (combo.ItemsSource != null)
                items.AddRange(combo.ItemsSource.Cast<CommonCodeT>());
            combo.ItemsSource = items;
            combo.SelectedIndex = 0;
        }

        /// <summary>Accepted: the stand-in grid shows text cells read-only.</summary>
        public static void SetGridAllowEdit(XamDataGrid grid, string[] fieldNames, bool allowEdit)
        {
        }

        /// <summary>The editor element shown in the record's cell of that field, or null.</summary>
        public static FrameworkElement GetGridCellEditor(DataRecord record, string fieldName)
        {
            Cell cell = record.Cells[fieldName];
            return cell == null ? null : cell.Editor;
        }
    }
}
