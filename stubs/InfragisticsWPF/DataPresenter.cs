// Replaces the Infragistics WPF data grid (XamDataGrid), its field layouts and its records: a
// small working grid that shows its DataSource as rows. It neither pages, sorts nor filters, and
// edits only check boxes and combo editors.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;
using Infragistics.Windows.Editors;

[assembly: XmlnsDefinition("http://infragistics.com/DataPresenter", "Infragistics.Windows.DataPresenter")]
[assembly: XmlnsDefinition("http://infragistics.com/Editors", "Infragistics.Windows.Editors")]

namespace Infragistics.Windows.DataPresenter
{
    public class FieldSettings
    {
        /// <summary>The editor of the field's cells: XamComboEditor, or text when none.</summary>
        public Type EditorType { get; set; }

        /// <summary>Kept as a flag; the stand-in does not filter.</summary>
        public bool AllowRecordFiltering { get; set; }
    }

    public class FieldLayoutSettings
    {
        public FieldLayoutSettings()
        {
            AutoGenerateFields = true;
        }

        /// <summary>Adds a field for each public property of the items that no field names.</summary>
        public bool AutoGenerateFields { get; set; }
    }

    /// <summary>A column of the grid; its Visibility shows or hides the column.</summary>
    public class Field : INotifyPropertyChanged
    {
        private Visibility visibility = Visibility.Visible;

        public event PropertyChangedEventHandler PropertyChanged;

        public string Name { get; set; }

        public object Label { get; set; }

        public FieldSettings Settings { get; set; }

        public Visibility Visibility
        {
            get { return visibility; }
            set
            {
                visibility = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("Visibility"));
            }
        }
    }

    /// <summary>A column bound to no property: its cells are check boxes.</summary>
    public class UnboundField : Field
    {
    }

    public class FieldCollection : Collection<Field>
    {
        /// <summary>The field of that name, or null.</summary>
        public Field this[string name]
        {
            get
            {
                foreach (Field field in this)
                    if (field.Name == name)
                        return field;
                return null;
            }
        }
    }

    /// <summary>The filter of a field; the stand-in holds no conditions.</summary>
    public class RecordFilter
    {
        public void Clear()
        {
        }
    }

    /// <summary>The record filters of a layout; the stand-in does not filter, so it stays empty.</summary>
    public class RecordFilterCollection : Collection<RecordFilter>
    {
        public RecordFilter this[string fieldName]
        {
            get { return new RecordFilter(); }
        }
    }

    public class FieldLayout
    {
        public FieldLayout()
        {
            Fields = new FieldCollection();
            RecordFilters = new RecordFilterCollection();
            SortedFields = new Collection<Field>();
        }

        public FieldCollection Fields { get; }

        public RecordFilterCollection RecordFilters { get; }

        /// <summary>The stand-in does not sort, so it stays empty.</summary>
        public Collection<Field> SortedFields { get; }
    }

    /// <summary>A cell: the item's property, or a check box for an unbound field.</summary>
    public class Cell
    {
        private readonly object dataItem;

        internal Cell(Field field, object dataItem)
        {
            this.dataItem = dataItem;
            Field = field;
            if (field is UnboundField)
                Editor = new CheckBox();
            else if (field.Settings != null && field.Settings.EditorType == typeof(XamComboEditor))
                Editor = new XamComboEditor();
            else
                Editor = new TextBlock { Text = Convert.ToString(Value) };
        }

        internal Field Field { get; private set; }

        /// <summary>The element shown in the cell.</summary>
        public FrameworkElement Editor { get; private set; }

        /// <summary>The item's property; the check box's bool for an unbound field.</summary>
        public object Value
        {
            get
            {
                if (Field is UnboundField)
                    return ((CheckBox)Editor).IsChecked == true;
                PropertyInfo property = dataItem.GetType().GetProperty(Field.Name);
                return property == null ? null : property.GetValue(dataItem);
            }
            set { ((CheckBox)Editor).IsChecked = (bool)value; }
        }

        /// <summary>The style of the cell's editor.</summary>
        public Style EditorStyle
        {
            get { return Editor.Style; }
            set { Editor.Style = value; }
        }
    }

    public class CellCollection : ReadOnlyCollection<Cell>
    {
        internal CellCollection(IList<Cell> cells) : base(cells)
        {
        }

        /// <summary>The cell of the field of that name, or null.</summary>
        public Cell this[string fieldName]
        {
            get
            {
                foreach (Cell cell in this)
                    if (cell.Field.Name == fieldName)
                        return cell;
                return null;
            }
        }
    }

    public class Record
    {
        internal Record(int index)
        {
            Index = index;
        }

        /// <summary>The position of the record in the grid.</summary>
        public int Index { get; private set; }
    }

    /// <summary>A row of the grid, showing one item of the data source.</summary>
    public class DataRecord : Record
    {
        internal DataRecord(int index, object dataItem, IEnumerable<Field> fields) : base(index)
        {
            DataItem = dataItem;
            DataItemIndex = index;
            List<Cell> cells = new List<Cell>();
            foreach (Field field in fields)
                cells.Add(new Cell(field, dataItem));
            Cells = new CellCollection(cells);
        }

        public object DataItem { get; private set; }

        /// <summary>The position of the item in the data source.</summary>
        public int DataItemIndex { get; private set; }

        public CellCollection Cells { get; private set; }
    }

    /// <summary>The element of a row.</summary>
    public class DataRecordCellArea : Border
    {
        internal DataRecordCellArea(DataRecord record)
        {
            Record = record;
            Background = Brushes.Transparent;
        }

        public DataRecord Record { get; private set; }
    }

    /// <summary>
    /// Shows its DataSource as rows under a header of field labels, rebuilt whenever the source
    /// list changes or is replaced. A click makes a row's record the ActiveRecord.
    /// </summary>
    public class XamDataGrid : ContentControl
    {
        public static readonly DependencyProperty DataSourceProperty =
            DependencyProperty.Register("DataSource", typeof(IEnumerable), typeof(XamDataGrid),
                                        new PropertyMetadata(null, OnDataSourceChanged));

        private readonly List<Record> records = new List<Record>();
        private readonly StackPanel body = new StackPanel();
        private DataRecordCellArea activeArea;

        public XamDataGrid()
        {
            FieldLayouts = new Collection<FieldLayout>();
            FieldSettings = new FieldSettings();
            FieldLayoutSettings = new FieldLayoutSettings();
            Grid.SetIsSharedSizeScope(body, true);
            Content = new ScrollViewer { Content = body, HorizontalScrollBarVisibility = ScrollBarVisibility.Auto };
        }

        public IEnumerable DataSource
        {
            get { return (IEnumerable)GetValue(DataSourceProperty); }
            set { SetValue(DataSourceProperty, value); }
        }

        public Collection<FieldLayout> FieldLayouts { get; }

        public FieldSettings FieldSettings { get; set; }

        public FieldLayoutSettings FieldLayoutSettings { get; set; }

        public IList<Record> Records
        {
            get { return records; }
        }

        public Record ActiveRecord
        {
            get { return activeArea == null ? null : activeArea.Record; }
        }

        protected override void OnInitialized(EventArgs e)
        {
            if (FieldLayouts.Count == 0)
                FieldLayouts.Add(new FieldLayout());
            base.OnInitialized(e);
            Rebuild();
        }

        private static void OnDataSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            XamDataGrid grid = (XamDataGrid)d;
            IBindingList oldList = e.OldValue as IBindingList;
            if (oldList != null)
                oldList.ListChanged -= grid.OnListChanged;
            IBindingList newList = e.NewValue as IBindingList;
            if (newList != null)
                newList.ListChanged += grid.OnListChanged;
            grid.Rebuild();
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            Rebuild();
        }

        private void Rebuild()
        {
            // The layouts are complete only once XAML has initialized the grid.
            if (!IsInitialized)
                return;

            FieldLayout layout = FieldLayouts[0];
            List<object> items = new List<object>();
            if (DataSource != null)
                foreach (object item in DataSource)
                    items.Add(item);
            if (FieldLayoutSettings.AutoGenerateFields && items.Count > 0)
                foreach (PropertyInfo property in items[0].GetType().GetProperties())
                    if (layout.Fields[property.Name] == null)
                        layout.Fields.Add(new Field { Name = property.Name });

            records.Clear();
            activeArea = null;
            body.Children.Clear();
            body.Children.Add(NewRow(layout.Fields, i => new TextBlock
                                                          {
                                                              Text = Convert.ToString(layout.Fields[i].Label ?? layout.Fields[i].Name),
                                                              FontWeight = FontWeights.Bold
                                                          }));
            for (int i = 0; i < items.Count; i++)
            {
                DataRecord record = new DataRecord(i, items[i], layout.Fields);
                records.Add(record);
                DataRecordCellArea area = new DataRecordCellArea(record);
                area.Child = NewRow(layout.Fields, j => record.Cells[j].Editor);
                area.PreviewMouseLeftButtonDown += delegate { Activate(area); };
                body.Children.Add(area);
            }
        }

        private void Activate(DataRecordCellArea area)
        {
            if (activeArea != null)
                activeArea.Background = Brushes.Transparent;
            activeArea = area;
            area.Background = SystemColors.GradientInactiveCaptionBrush;
        }

        /// <summary>A row of one element a field, the columns sized alike in every row.</summary>
        private static Grid NewRow(IList<Field> fields, Func<int, FrameworkElement> element)
        {
            Grid row = new Grid();
            for (int i = 0; i < fields.Count; i++)
            {
                row.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto, SharedSizeGroup = "c" + i });
                FrameworkElement cell = element(i);
                cell.Margin = new Thickness(4, 2, 4, 2);
                cell.SetBinding(VisibilityProperty, new Binding("Visibility") { Source = fields[i] });
                Grid.SetColumn(cell, i);
                row.Children.Add(cell);
            }
            return row;
        }
    }
}

namespace Infragistics.Windows.DataPresenter.Events
{
    public class CellUpdatedEventArgs : RoutedEventArgs
    {
    }

    public class ItemSourceChangedEventArgs : RoutedEventArgs
    {
    }
}
