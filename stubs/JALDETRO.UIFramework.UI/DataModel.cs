// Stands in for the UI framework that loads the module: its common code, value-object helper
// and message texts.
using System.Collections;
using System.Reflection;

namespace JALDETRO.UIFramework.DataModel
{
    /// <summary>A common code and its name.</summary>
    public class CommonCodeT
    {
        public string Code { get; set; }
        public string Name { get; set; }
    }
}

namespace JALDETRO.UIFramework.Utility
{
    public static class JALDETROValueObjectUtil
    {
        /// <summary>The object's public property names and values.</summary>
        public static Hashtable CopyToHashtable(object vo)
        {
            Hashtable table = new Hashtable();
            foreach (PropertyInfo property in vo.GetType().GetProperties())
                table[property.Name] = property.GetValue(vo);
            return table;
        }
    }
}

namespace JALDETRO.UIFramework.Multilingual.Properties
{
    public static class Resources
    {
        /// <summary>The no-data message.</summary>
        public static string COMM9002
        {
            get { return "조회된 데이터가 없습니다."; }
        }
    }
}
