/*
 * Checks that the module's screen map is exactly seven ids, each naming a type defined in the
 * module's own assembly; type names are read from the file's metadata rather than by reflection.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection.Metadata;
using System.Reflection.PortableExecutable;
using System.Xml.Linq;
using Xunit;

namespace JALDETRO.SAFE.BCM.COMN.Cmm.UC03.Tests
{
    public class ModuleTests
    {
        /// <summary>The full names of the types defined in the assembly file, read without loading it.</summary>
        private static HashSet<string> DefinedTypeNames(string path)
        {
            using (PEReader pe = new PEReader(File.OpenRead(path)))
            {
                MetadataReader reader = pe.GetMetadataReader();
                // The HashSet is filled inside the using block because Select is lazy and the
                // reader is only valid while the PEReader is open.
                return new HashSet<string>(reader.TypeDefinitions.Select(handle =>
                {
                    TypeDefinition type = reader.GetTypeDefinition(handle);
                    // A type in namespace "A.B" named "C" yields "A.B.C", matching the full name
                    // written in Class.
                    return reader.GetString(type.Namespace) + "." + reader.GetString(type.Name);
                }));
            }
        }

        [Fact]
        public void ModuleMetadataMapsEachScreenToAClassOfTheModule()
        {
            XElement views = XElement.Parse(new Module().ModuleMetadata);
            // A repeated or missing Id makes ToDictionary throw, which fails the test.
            Dictionary<string, string> classes = views.Elements().ToDictionary(view => (string)view.Attribute("Id"),
                                                                               view => (string)view.Attribute("Class"));

            // Sorting the keys makes the check ignore the order of the metadata elements.
            Assert.Equal(new[] { "BCM_COMN01001D", "BCM_COMN01002D", "BCM_COMN01003D", "BCM_COMN01005D",
                                 "BCM_COMN01006D", "BCM_COMN01007D", "BCM_COMN01010D" },
                         classes.Keys.OrderBy(id => id));
            HashSet<string> defined = DefinedTypeNames(typeof(Module).Assembly.Location);
            Assert.All(classes.Values, name => Assert.Contains(name, defined));
        }
    }
}
