using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace BraraVio
{
    /// <summary>
    /// Reads the update-list file: each License element has a LicenseNo, a ListType and Key
    /// entries, whose text holds one or more keys ("KEY,n" separated by ';' or new lines).
    /// </summary>
    public static class KeyParser
    {
        public class KeyListLicense
        {
            public string NodeText;
            public string LicenseKey;
        }

        public class KeyListResult
        {
            public string LicenseNo;
            public string ListType;
            public List<KeyListLicense> Licenses = new List<KeyListLicense>();
        }

        public static XDocument LoadListFile(bool containsDoubleBackSlashes, string pathToListFile)
        {
            if (containsDoubleBackSlashes)
            {
                pathToListFile = pathToListFile.Replace(@"\\", @"\");
            }
            return XDocument.Load(pathToListFile);
        }

        /// <summary>
        /// Returns the first licence whose keys contain keyToFind (ignoring case), with the
        /// entries that hold it, or null when no licence does.
        /// </summary>
        public static KeyListResult FindKey(bool containsDoubleBackSlashes, string pathToListFile, string keyToFind, string clientCert, string server, string serviceToken)
        {
            foreach (XElement license in LoadListFile(containsDoubleBackSlashes, pathToListFile).Root.Elements("License"))
            {
                var entries = license.Elements("Key").Where(k => k.Value.IndexOf(keyToFind, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
                if (entries.Count > 0)
                {
                    var result = new KeyListResult { LicenseNo = (string)license.Attribute("LicenseNo"), ListType = (string)license.Attribute("ListType") };
                    foreach (XElement entry in entries)
                    {
                        result.Licenses.Add(new KeyListLicense { NodeText = (string)entry.Attribute("NodeText"), LicenseKey = entry.Value.Trim() });
                    }
                    return result;
                }
            }
            return null;
        }
    }
}
