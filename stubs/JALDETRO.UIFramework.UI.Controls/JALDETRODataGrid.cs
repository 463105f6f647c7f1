// Stands in for the UI framework's data grid: the Infragistics grid stand-in with a bindable
// ItemsSource and the rows ticked in its check column.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using Infragistics.Windows.DataPresenter;

namespace JALDETRO.UIFramework.UI.Controls
{
    /// <summary>The paging of a grid; the stand-in has no paging.</summary>
    public class PagingEventArgs : EventArgs
    {
    }

    public class JALDETRODataGrid : XamDataGrid
    {
        /// <summary>The name of the layout's unbound check-box field.</summary>
        internal const string CheckFieldName = "chk";

        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(JALDETRODataGrid),
                                        new PropertyMetadata(null, (d, e) => ((XamDataGrid)d).DataSource = (IEnumerable)e.NewValue));

        /// <summary>Raised by a pager; the stand-in has none, so no handler is kept.</summary>
        public event EventHandler<PagingEventArgs> SelectedPageIndexChanged
        {
            add { }
            remove { }
        }

        /// <summary>The grid's data source.</summary>
        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        /// <summary>The records whose check box is ticked, in grid order.</summary>
        public IList<DataRecord> CheckedItems
        {
            get
            {
                List<DataRecord> checkedItems = new List<DataRecord>();
                foreach (Record record in Records)
                {
                    Cell cell = ((DataRecord)record).Cells[CheckFieldName];
                    if (cell != null && true.Equals(cell.Value))
                        checkedItems.Add((DataRecord)record);
                }
                return checkedItems;
            }
        }
    }

    public static class JALDETRODataGridUtil
    {
        /// <summary>Ticks the record's check box.</summary>
        public static void CheckRecord(JALDETRODataGrid grid, DataRecord record)
        {
            record.Cells[JALDETRODataGrid.CheckFieldName].Value = true;
        }
    }
}
