// Stands in for the UI framework's controls: each is the WPF control that its name says.
using System.Windows;
using System.Windows.Controls;

namespace JALDETRO.UIFramework.UI.Controls
{
    public class JALDETRORadioButton : RadioButton
    {
    }

    public class JALDETROTextBox : TextBox
    {
    }

    public class JALDETROCheckBox : CheckBox
    {
    }

    public class JALDETROComboBox : ComboBox
    {
    }

    public class JALDETROButtonSearch : Button
    {
        public JALDETROButtonSearch()
        {
            Content = "조회";
        }
    }

    public class JALDETROButtonConfirm : Button
    {
        public JALDETROButtonConfirm()
        {
            Content = "확인";
        }
    }

    public class JALDETROButtonReset : Button
    {
        public JALDETROButtonReset()
        {
            Content = "초기화";
        }
    }

    public class JALDETROButtonCommit : Button
    {
        public JALDETROButtonCommit()
        {
            Content = "완료";
        }
    }

    /// <summary>A panel that stacks its children vertically.</summary>
    public class JALDETROVerticalPanel : StackPanel
    {
    }

    /// <summary>The area that holds a screen's search conditions.</summary>
    public class JALDETROSearchArea : ContentControl
    {
    }

    /// <summary>
    /// A row of first-letter buttons; a click sets keyWord to the button's text and raises Filter.
    /// </summary>
    public class DataGridFilteringPanel : StackPanel
    {
        public DataGridFilteringPanel()
        {
            Orientation = Orientation.Horizontal;
            foreach (string key in "ㄱ ㄴ ㄷ ㄹ ㅁ ㅂ ㅅ ㅇ ㅈ ㅊ ㅋ ㅌ ㅍ ㅎ A 0 해제".Split(' '))
            {
                Button button = new Button { Content = key, MinWidth = 24 };
                button.Click += delegate
                                {
                                    keyWord = key;
                                    if (Filter != null)
                                        Filter(this, new RoutedEventArgs());
                                };
                Children.Add(button);
            }
        }

        public event RoutedEventHandler Filter;

        public string keyWord { get; private set; }
    }
}
