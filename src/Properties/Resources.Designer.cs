namespace JALDETRO.SAFE.BCM.COMN.Cmm.UC03.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("JALDETRO.SAFE.BCM.COMN.Cmm.UC03.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string DEPO0001 { get { return ResourceManager.GetString("DEPO0001", resourceCulture); } }
        internal static string DEPO0002 { get { return ResourceManager.GetString("DEPO0002", resourceCulture); } }
        internal static string DEPO0003 { get { return ResourceManager.GetString("DEPO0003", resourceCulture); } }
        internal static string DEPO0004 { get { return ResourceManager.GetString("DEPO0004", resourceCulture); } }
        internal static string DEPO0005 { get { return ResourceManager.GetString("DEPO0005", resourceCulture); } }
        internal static string DEPO0006 { get { return ResourceManager.GetString("DEPO0006", resourceCulture); } }
        internal static string DEPO0007 { get { return ResourceManager.GetString("DEPO0007", resourceCulture); } }
        internal static string DEPO0008 { get { return ResourceManager.GetString("DEPO0008", resourceCulture); } }
        internal static string DEPO0009 { get { return ResourceManager.GetString("DEPO0009", resourceCulture); } }
        internal static string DEPO0010 { get { return ResourceManager.GetString("DEPO0010", resourceCulture); } }
        internal static string DEPO0011 { get { return ResourceManager.GetString("DEPO0011", resourceCulture); } }
        internal static string DEPO0012 { get { return ResourceManager.GetString("DEPO0012", resourceCulture); } }
        internal static string DEPO0051 { get { return ResourceManager.GetString("DEPO0051", resourceCulture); } }
        internal static string DEPO0052 { get { return ResourceManager.GetString("DEPO0052", resourceCulture); } }
        internal static string DEPO0053 { get { return ResourceManager.GetString("DEPO0053", resourceCulture); } }
        internal static string DEPO0054 { get { return ResourceManager.GetString("DEPO0054", resourceCulture); } }
        internal static string DEPO0055 { get { return ResourceManager.GetString("DEPO0055", resourceCulture); } }
        internal static string DEPO0056 { get { return ResourceManager.GetString("DEPO0056", resourceCulture); } }
        internal static string DEPO0057 { get { return ResourceManager.GetString("DEPO0057", resourceCulture); } }
        internal static string DEPO0058 { get { return ResourceManager.GetString("DEPO0058", resourceCulture); } }
        internal static string DEPO0059 { get { return ResourceManager.GetString("DEPO0059", resourceCulture); } }
        internal static string DEPO0060 { get { return ResourceManager.GetString("DEPO0060", resourceCulture); } }
        internal static string DEPO0061 { get { return ResourceManager.GetString("DEPO0061", resourceCulture); } }
        internal static string DEPO0062 { get { return ResourceManager.GetString("DEPO0062", resourceCulture); } }
        internal static string DEPO0063 { get { return ResourceManager.GetString("DEPO0063", resourceCulture); } }
        internal static string DEPO0064 { get { return ResourceManager.GetString("DEPO0064", resourceCulture); } }
        internal static string DEPO0065 { get { return ResourceManager.GetString("DEPO0065", resourceCulture); } }
        internal static string DEPO0066 { get { return ResourceManager.GetString("DEPO0066", resourceCulture); } }
        internal static string DEPO0067 { get { return ResourceManager.GetString("DEPO0067", resourceCulture); } }
        internal static string DEPO0068 { get { return ResourceManager.GetString("DEPO0068", resourceCulture); } }
        internal static string DEPO0069 { get { return ResourceManager.GetString("DEPO0069", resourceCulture); } }

        internal static string ViewModelMapper { get { return ResourceManager.GetString("ViewModelMapper", resourceCulture); } }
    }
}
