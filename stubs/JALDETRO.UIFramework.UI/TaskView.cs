// Stands in for the UI framework that loads the module: the base of every screen.
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using JALDETRO.UIFramework.Communication;

namespace JALDETRO.UIFramework.UI
{
    /// <summary>
    /// What the opening screen hands to a popup and gets back from it.
    /// </summary>
    public class TaskArgument
    {
        /// <summary>The caller's condition.</summary>
        public object Input { get; set; }

        /// <summary>What the screen returns to its caller.</summary>
        public object Output { get; set; }

        /// <summary>The window that the screen is shown in.</summary>
        public Window Window { get; set; }
    }

    /// <summary>
    /// A screen of a module: OnLoaded runs when the view is loaded.
    /// </summary>
    public class TaskView : UserControl, INotifyPropertyChanged
    {
        public TaskView()
        {
            Loaded += delegate { OnLoaded(); };
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public TaskArgument Argument { get; set; }

        protected virtual void OnLoaded()
        {
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>The web-service parameter of a normal request.</summary>
        public BehaviorParameterT GetWSParameter()
        {
            return GetWSParameter(SignedReqType.Normal);
        }

        /// <summary>The web-service parameter of a request signed as reqType says.</summary>
        public BehaviorParameterT GetWSParameter(SignedReqType reqType)
        {
            BehaviorParameterT parameter = new BehaviorParameterT();
            parameter.Sign = reqType != SignedReqType.Normal;
            parameter.Encrypt = reqType == SignedReqType.AES128;
            return parameter;
        }
    }
}
