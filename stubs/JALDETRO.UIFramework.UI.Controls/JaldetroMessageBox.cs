// Stands in for the UI framework's message box: a WPF MessageBox over the view's window.
using System.Windows;

namespace JALDETRO.UIFramework.UI.Controls
{
    /// <summary>The buttons and mode of a box; the stand-in shows every box with OK, modally.</summary>
    public enum Options
    {
        Ok,
        OK = Ok,
        Modeless
    }

    public enum MessageBoxType
    {
        Information,
        Warning
    }

    public static class JaldetroMessageBox
    {
        public static void Show(TaskView view, string message)
        {
            Show(view, Options.Ok, message, MessageBoxType.Information);
        }

        public static void Show(TaskView view, string message, MessageBoxType type)
        {
            Show(view, Options.Ok, message, type);
        }

        public static void Show(TaskView view, Options options, string message)
        {
            Show(view, options, message, MessageBoxType.Information);
        }

        /// <summary>The level is not shown by the stand-in.</summary>
        public static void Show(TaskView view, int level, Options options, string message)
        {
            Show(view, options, message, MessageBoxType.Information);
        }

        public static void Show(TaskView view, Options options, string message, MessageBoxType type)
        {
            MessageBoxImage image = type == MessageBoxType.Warning ? MessageBoxImage.Warning : MessageBoxImage.Information;
            Window owner = Window.GetWindow(view);
            if (owner != null)
                MessageBox.Show(owner, message, "", MessageBoxButton.OK, image);
            else
                MessageBox.Show(message, "", MessageBoxButton.OK, image);
        }
    }
}
