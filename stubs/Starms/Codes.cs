// Stands in for the manufacturer's warranty message service (STARMS). This file loads the standard code lists
// (customer concern, condition and damage codes) that the service hands out, from the stand-in's own data file
// (codes.xml beside this file; its top comment describes the format).
using System.Xml.Linq;

namespace StarmsStandIn
{
    /// <summary>
    /// One code with its description and its values, in file order.
    /// </summary>
    internal sealed class StandardCode
    {
        internal string Code;
        internal string Description;
        internal List<string> Values;
    }

    /// <summary>
    /// The list answered for one message type.
    /// </summary>
    internal sealed class CodeList
    {
        internal string TableName;
        internal string LanguageCode;
        internal XNamespace Namespace;
        internal List<StandardCode> Codes;
    }

    /// <summary>
    /// All lists of the data file, by message type.
    /// </summary>
    internal sealed class CodeLists
    {
        private readonly Dictionary<string, CodeList> _lists = new Dictionary<string, CodeList>();

        internal static CodeLists Load(string file)
        {
            var lists = new CodeLists();
            XElement root = XDocument.Load(file).Root;
            foreach (XElement list in root.Elements("CodeList"))
            {
                lists._lists[(string)list.Attribute("messageType")] = new CodeList
                {
                    TableName = (string)list.Attribute("tableName"),
                    LanguageCode = (string)root.Attribute("languageCode"),
                    Namespace = (string)list.Attribute("namespace"),
                    Codes = list.Elements("Code").Select(c => new StandardCode
                    {
                        Code = (string)c.Attribute("code"),
                        Description = (string)c.Attribute("description"),
                        Values = c.Elements("Value").Select(v => v.Value).ToList()
                    }).ToList()
                };
            }
            return lists;
        }

        /// <summary>
        /// The list for a message type; a type with no list in the file is answered with a fault.
        /// </summary>
        internal CodeList For(string messageType)
        {
            CodeList list;
            if (!_lists.TryGetValue(messageType, out list))
            {
                throw new FormatException("No code list for " + messageType + ".");
            }
            return list;
        }
    }
}
