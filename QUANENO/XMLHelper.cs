/*
 * Converts between dictionaries and the XML posted to and returned by the endpoint, and writes
 * debug logs. BuildXMLRequest nests a dictionary under a container tag beneath a TStream root,
 * through ToXml and the recursive SerializeKVP. ParseXMLResponse flattens a reply into
 * element-name and text pairs through TraverseNodes. GetPrintData reads the RStream/PrintData
 * children, and GetObject copies a flat dictionary onto a new object by reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Reflection;
using System.Xml.Linq;
using System.Xml;

namespace QUANENO
{
    public static class XMLHelper
    {
        public static List<string> ListOfPrintTags()
        {
            return new List<string>() { "Line1", "Line2", "Line3", "Line4", "Line5", "Line6", "Line7", "Line8", "Line9", "Line10", "Line11", "Line12", "Line13", "Line14", "Line15", "Line16", "Line17", "Line18", "Line19", "Line20" };
        }

        /// <summary>
        /// Sets the shared logger's LogPath to the application base directory on every call, then
        /// logs at Debug level; the compiler fills callerName with the calling member's name.
        /// </summary>
        public static void Log(string Text, [CallerMemberName] string callerName = "")
        {
            var loggerInstance = LoggerHelper.Logger.LogInstance;
            loggerInstance.LogPath = AppDomain.CurrentDomain.BaseDirectory;
            loggerInstance.Log(Text, LoggerHelper.LogType.Debug, callerName);
        }

        /// <summary>
        /// For example, {"TranCode": "EMVSale", "Amount": {"Purchase": 10m}} with containerTag
        /// "Transaction" gives
        /// &lt;TStream&gt;&lt;Transaction&gt;&lt;TranCode&gt;EMVSale&lt;/TranCode&gt;&lt;Amount&gt;&lt;Purchase&gt;10.00&lt;/Purchase&gt;&lt;/Amount&gt;&lt;/Transaction&gt;&lt;/TStream&gt;.
        /// </summary>
        public static XDocument BuildXMLRequest(this Dictionary<string, object> dictionary, string containerTag)
        {
            return new Dictionary<string, object>() { { containerTag, dictionary } }.ToXml("TStream");
        }

        /// <summary>
        /// Malformed XML throws XmlException. With XmlResolver null, external resources are not
        /// fetched.
        /// </summary>
        public static Dictionary<string, string> ParseXMLResponse(string xmlResponse)
        {
            Dictionary<string, string> dictionaryLocal = new Dictionary<string, string>();
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(xmlResponse);
            TraverseNodes(doc.ChildNodes, dictionaryLocal);
            return dictionaryLocal;
        }

        public static Dictionary<string, string> GetPrintData(string xmlResponse)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            // Null or empty input leaves the document empty, so the XPath matches nothing and an
            // empty dictionary comes back; two print elements with the same name make ToDictionary
            // throw.
            if (!string.IsNullOrEmpty(xmlResponse))
            {
                doc.LoadXml(xmlResponse);
            }
            return doc.SelectNodes("RStream/PrintData/*").Cast<XmlNode>().ToDictionary(n => n.Name, n => n.InnerText);
        }

        private static XDocument ToXml(this Dictionary<string, object> dictionary, string rootElementName)
        {
            var xDoc = new XDocument();
            var rootElement = new XElement(rootElementName);

            foreach (var kvp in dictionary)
            {
                rootElement.Add(SerializeKVP(kvp));
            }

            xDoc.Add(rootElement);

            return xDoc;
        }

        /// <summary>
        /// The element takes its name from the key, so a key that is not a valid XML name throws. A
        /// null value fails every type test and lands in the last branch as empty text; decimal,
        /// double and float get two places in the current culture, so 1234.567 becomes "1234.57".
        /// </summary>
        private static XElement SerializeKVP(this KeyValuePair<string, object> kvp)
        {
            var newElm = new XElement(kvp.Key);

            if (kvp.Value is Dictionary<string, object>)
            {
                foreach (var innerKvp in kvp.Value as Dictionary<string, object>)
                {
                    newElm.Add(innerKvp.SerializeKVP());
                }
            }
            else if (kvp.Value is decimal)
            {
                newElm.Value = kvp.Value == null ? string.Empty : ((decimal)kvp.Value).ToString("0.00");
            }
            else if(kvp.Value is double)
            {
                newElm.Value = kvp.Value == null ? string.Empty : ((double)kvp.Value).ToString("0.00");

            }
            else if (kvp.Value is float)
            {
                newElm.Value = kvp.Value == null ? string.Empty : ((float)kvp.Value).ToString("0.00");
            }
            else
            {
                newElm.Value = kvp.Value == null ? string.Empty : kvp.Value.ToString();
            }
            return newElm;
        }

        public static bool HasProperty(this object objectToCheck, string PropertyName)
        {
            // Matches a public instance property by exact name; a null object throws
            // NullReferenceException.
            return !(objectToCheck.GetType().GetProperty(PropertyName) is null);
        }

        /// <summary>
        /// T needs a public parameterless constructor, and keys with no matching property are
        /// ignored. Purchase and Authorize become decimal and Date becomes DateTime in the current
        /// culture, Time is skipped, and the rest are set as strings. Any conversion or type error
        /// is swallowed, so Purchase "abc" leaves that property at its default.
        /// </summary>
        public static T GetObject<T>(Dictionary<string, string> dict)
        {
            Type type = typeof(T);
            var obj = Activator.CreateInstance(type);

            foreach (var kv in dict)
            {
                try
                {
                    if (HasProperty(obj, kv.Key))
                    {
                        if (kv.Key == "Purchase" || kv.Key == "Authorize")
                        {
                            type.GetProperty(kv.Key).SetValue(obj, Convert.ToDecimal(kv.Value));
                        }
                        else if (kv.Key == "Date")
                        {
                            type.GetProperty(kv.Key).SetValue(obj, Convert.ToDateTime(kv.Value));
                        }
                        else if(kv.Key == "Time")
                        {
                            continue;
                        }
                        else
                        {
                            type.GetProperty(kv.Key).SetValue(obj, kv.Value);
                        }
                    }
                }
                catch { };
            }
            return (T)obj;
        }

        /// <summary>
        /// Walks depth first in document order and records each text node under its parent
        /// element's name. The first text for a name wins, and attributes, CDATA and empty elements
        /// add nothing.
        /// </summary>
        static void TraverseNodes(XmlNodeList nodes, Dictionary<string, string> dict)
        {
            foreach (XmlNode node in nodes)
            {
                if (node.HasChildNodes)
                {
                    TraverseNodes(node.ChildNodes, dict);
                }
                else if ((node.NodeType == XmlNodeType.Text) && (!dict.ContainsKey(node.ParentNode.Name)))
                {
                    dict.Add(node.ParentNode.Name, node.InnerText);
                }
            }
        }
    }
}
