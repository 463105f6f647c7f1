// Replaces the Infragistics WPF combo editor: a WPF ComboBox that takes its items from a
// ComboBoxItemsProvider.
using System.Collections;
using System.Windows;
using System.Windows.Controls;

namespace Infragistics.Windows.Editors
{
    /// <summary>The items of a combo editor, with the paths of their text and value.</summary>
    public class ComboBoxItemsProvider
    {
        public string DisplayMemberPath { get; set; }
        public string ValuePath { get; set; }
        public IEnumerable ItemsSource { get; set; }
    }

    public class XamComboEditor : ComboBox
    {
        public static readonly DependencyProperty ItemsProviderProperty =
            DependencyProperty.Register("ItemsProvider", typeof(ComboBoxItemsProvider), typeof(XamComboEditor),
                                        new PropertyMetadata(null, OnItemsProviderChanged));

        public ComboBoxItemsProvider ItemsProvider
        {
            get { return (ComboBoxItemsProvider)GetValue(ItemsProviderProperty); }
            set { SetValue(ItemsProviderProperty, value); }
        }

        /// <summary>The selected item's value.</summary>
        public object Value
        {
            get { return SelectedValue; }
        }

        private static void OnItemsProviderChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            XamComboEditor editor = (XamComboEditor)d;
            ComboBoxItemsProvider provider = (ComboBoxItemsProvider)e.NewValue;
            editor.DisplayMemberPath = provider.DisplayMemberPath;
            editor.SelectedValuePath = provider.ValuePath;
            editor.ItemsSource = provider.ItemsSource;
        }
    }
}
