using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Xml.Linq;
using Infragistics.Windows.DataPresenter;
using JALDETRO.SAFE.BCM.TLIB.COMN.CustBrCmmInfoSchWS;
using JALDETRO.UIFramework.UI;
using JALDETRO.UIFramework.Utility;

namespace JALDETRO.SAFE.BCM.COMN.Cmm.UC03.Example
{
    /// <summary>
    /// Does the host's part: opens the screen named by the first argument with the Input that the
    /// other arguments give, and prints its Output when the window closes.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            Module module = new Module();
            string className = XElement.Parse(module.ModuleMetadata).Elements()
                                       .First(view => (string)view.Attribute("Id") == args[0])
                                       .Attribute("Class").Value;
            TaskView screen = (TaskView)Activator.CreateInstance(typeof(Module).Assembly.GetType(className));

            Window window = new Window { Title = args[0], Content = screen, Width = 900, Height = 600 };
            screen.Argument = new TaskArgument { Window = window, Input = GetInput(args[0], args.Skip(1).ToArray()) };
            new Application().Run(window);

            Print(screen.Argument.Output);
        }

        /// <summary>
        /// The condition VO for the screens that always cast to it; else a Hashtable of KEY=VALUE
        /// arguments, an ArrayList of plain ones, or none.
        /// </summary>
        private static object GetInput(string screenId, string[] args)
        {
            string[][] pairs = args.Select(arg => arg.Split(new[] { '=' }, 2)).ToArray();
            object vo = screenId == "BCM_COMN01006D" ? new AcIdfiNoSchCondiVO()
                        : screenId == "BCM_COMN01007D" ? (object)new AcListSchCondiVO() : null;
            if (vo != null)
            {
                foreach (string[] pair in pairs)
                {
                    PropertyInfo property = vo.GetType().GetProperty(pair[0]);
                    property.SetValue(vo, Convert.ChangeType(pair[1], property.PropertyType));
                }
                return vo;
            }
            if (args.Length == 0)
                return null;
            if (pairs[0].Length == 2)
            {
                Hashtable input = new Hashtable();
                foreach (string[] pair in pairs)
                {
                    bool flag;
                    input[pair[0]] = bool.TryParse(pair[1], out flag) ? (object)flag : pair[1];
                }
                return input;
            }
            return new ArrayList(args.Select(arg => arg == "null" ? null : arg).ToArray());
        }

        /// <summary>Prints one value a line; a blank line ends each row of a list of rows.</summary>
        private static void Print(object output)
        {
            if (output is DataRecord)
                output = JALDETROValueObjectUtil.CopyToHashtable(((DataRecord)output).DataItem);
            if (output is Hashtable)
            {
                foreach (DictionaryEntry entry in (Hashtable)output)
                    Console.WriteLine(entry.Key + "=" + entry.Value);
            }
            else if (output is ArrayList)
            {
                foreach (object value in (ArrayList)output)
                {
                    if (value is ArrayList)
                    {
                        Print(value);
                        Console.WriteLine();
                    }
                    else
                        Console.WriteLine(value);
                }
            }
        }
    }
}
