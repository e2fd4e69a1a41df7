using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.Collections.Specialized;
using System.Web;
 
namespace QlmLicenseLib
{
    /// <summary>
    /// Class for QlmArgumentList.
    /// represents a list of arguments in the query string of the url.
    /// </summary>
    [Serializable]
    public class QlmArguments : IQlmArguments
    {
        /// <summary>
        /// Gets or sets the argument list.
        /// </summary>
        /// <value>The argument list.</value>
        public List<QlmArgument> ArgumentList { get; set; }

        /// <summary>
        /// The arguments as an array, in list order.
        /// </summary>
        [XmlIgnore]
        public QlmArgument[] Arguments
        {
            get { return ArgumentList.ToArray(); }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:QlmArguments"/> class.
        /// </summary>
        public QlmArguments()
            : base()
        {
            // The list starts empty, so lookups and appends work before any deserialization.
            this.ArgumentList = new List<QlmArgument>();
        }

        /// <summary>
        /// Serialize the argument list to an xml string
        /// </summary>
        /// <returns></returns>
        public string SerializeArguments()
        {
            // XmlSerializer needs the public parameterless constructors and the public settable
            // properties on both classes.
            XmlSerializer x = new XmlSerializer(typeof(QlmArguments));
            using (StringWriter sw = new StringWriter())
            {
                x.Serialize(sw, this);
                return sw.ToString();
            }
        }

        /// <summary>
        /// Deserializes the arguments.
        /// </summary>
        /// <param name="xmlString">The XML string.</param>
        /// <returns></returns>
        public static QlmArguments DeserializeArguments(string xmlString)
        {
            XmlSerializer x = new XmlSerializer(typeof(QlmArguments));
            using (StringReader sw = new StringReader(xmlString))
            {
                // The "as" cast yields null rather than throwing if the result is not a
                // QlmArguments, and malformed XML makes Deserialize throw.
                return x.Deserialize(sw) as QlmArguments;
            }
        }

        /// <summary>
        /// Gets the argument value.
        /// </summary>
        /// <typeparam name="T">The type to be returned.</typeparam>
        /// <param name="argumentName">Name of the argument.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns></returns>
        public T GetArgumentValue<T>(string argumentName, T defaultValue)
        {
            var arg = ArgumentList.Find(
            delegate (QlmArgument a)
            {
                // The name match ignores case and Find returns the first match, so with "Key" and
                // "key" both present only the earlier entry is read.
                return a.Name.Equals(argumentName, StringComparison.OrdinalIgnoreCase);
            }
            );

            if (arg == null)
            {
                return defaultValue;
            }

            // Types with a non-Object TypeCode, such as int, bool, DateTime and string, are
            // converted with Convert.ChangeType under the current culture, which throws if the
            // stored text does not parse. Other types get a plain cast of the string, so this only
            // works when T is string-compatible, like object.
            return Type.GetTypeCode(typeof(T)) != TypeCode.Object ? (T)Convert.ChangeType(arg.Value, typeof(T)) : (T)(object)arg.Value;
        }

        /// <summary>
        /// Deserializes the query string to a list of QlmArgument objects
        /// </summary>
        /// <param name="urlArgs">The URL args.</param>
        public void DeserializeQueryString(string urlArgs)
        {
            // Null or empty input leaves the list as it is.
            if (string.IsNullOrEmpty(urlArgs))
            {
                return;
            }
                
            // The leading "?" is stripped so that the first key is not read as "?name".
            if (urlArgs.StartsWith("?", StringComparison.OrdinalIgnoreCase)) urlArgs = urlArgs.Substring(1);

            NameValueCollection nameValues = HttpUtility.ParseQueryString(urlArgs);
            string[] allKeys = nameValues.AllKeys;
            for (int i = 0; i < allKeys.Length; i++)
            {
                string name = allKeys[i];
                // Values without a key, such as a bare "flag" segment, come back under a null key
                // and are dropped here.
                if (!string.IsNullOrEmpty(name))
                {
                    // The entries are appended to the existing list without clearing it. A key
                    // that repeats in the query comes back as one argument whose value is the
                    // comma-joined list, for example "a=1&a=2" gives a value of "1,2".
                    ArgumentList.Add(new QlmArgument(name, nameValues[name]));
                }
            }
        }

        /// <summary>
        /// Converts the argument list to a query string.
        /// </summary>
        /// <returns></returns>
        public string ToQueryString()
        {
            // The list is checked for null because the public setter and the XML deserializer can
            // replace it.
            if (ArgumentList == null || ArgumentList.Count <= 0)
            {
                return string.Empty;
            }

            StringBuilder output = new StringBuilder();
            bool first = true;
            foreach (QlmArgument arg in ArgumentList)
            {
                // Nameless entries are skipped, and the ampersand is tied to the first written
                // entry rather than to the loop index so that skipping never leaves a leading "&".
                if (String.IsNullOrEmpty(arg.Name))
                    continue;
                if (!first)
                    output.Append("&");
                output.Append(HttpUtility.UrlEncode(arg.Name));
                output.Append("=");
                // Null and empty values both serialize as "name=", so the two cannot be told apart
                // after a round trip.
                output.Append(HttpUtility.UrlEncode((String.IsNullOrEmpty(arg.Value)) ? string.Empty : arg.Value));
                first = false;
            }
            return output.ToString();
        }
    }

    /// <summary>
    /// QlmArgument class represents an argument in the url, and its corresponding value.
    /// </summary>
    [Serializable]
    public class QlmArgument : IXmlAttributePair
    {
        /// <summary>
        /// Gets or sets the name of the argument.
        /// </summary>
        /// <value>The name.</value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        public string Value { get; set; }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>The type.</value>
        public string Type { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:QlmArgument"/> class.
        /// </summary>
        public QlmArgument()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:QlmArgument"/> class.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public QlmArgument(string name, string value)
        {
            this.Name = name;
            this.Value = value;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:QlmArgument"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        /// <param name="_type">The _type.</param>
        public QlmArgument(string name, string value, string _type)
        {
            this.Name = name;
            this.Value = value;
            this.Type = _type;
        }
    }
}
