/*
 * Sends named operations to a license server at a given URL and returns its text replies, and adds
 * helpers for reading one value from license XML and for testing XElement entries. Each sender
 * builds a parameter dictionary and passes it to RequestBuilder.Send with a method name and a
 * cancellation token. It then reads the result through the returned task's awaiter, so the caller
 * waits until the request completes. QueryLicenseServer first turns an operation name into a
 * method name, while the other two senders use fixed method names with one or three parameters.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml;
using System.Xml.Linq;
using QlmLicenseLib;

internal static partial class LicenseExtensions
{
    /// <summary>
    /// Maps operation to a server method name, sends it with no parameters, and returns the reply;
    /// response is passed by ref and is only touched when a non-empty reply comes back.
    /// </summary>
    internal static string QueryLicenseServer(QlmLicense license, string url, string operation, ref string response)
    {
        string result = string.Empty;
        string methodName = string.Empty;
        string requested = operation;
        string key = requested;
        // The hash only narrows the choice to one case; the AreEqual check in that case then
        // confirms the exact string, because different strings can share a hash.
        uint hash = StringHasher.Compute(key);
        switch (hash)
        {
            // Several cases set the same method name, and one of those names is reached from three
            // operation strings, so differing operation strings can hit one server method.
            case 110314084u:
                if (EmptyStringChecker.AreEqual(key, StringTable.Get(88719)))
                {
                    methodName = StringTable.Get(88533);
                }
                break;
            case 555776815u:
                if (EmptyStringChecker.AreEqual(key, StringTable.Get(88626)))
                {
                    methodName = StringTable.Get(88328);
                }
                break;
            case 1214359508u:
                if (EmptyStringChecker.AreEqual(key, StringTable.Get(88825)))
                {
                    methodName = StringTable.Get(88533);
                }
                break;
            case 1380802934u:
                if (EmptyStringChecker.AreEqual(key, StringTable.Get(88696)))
                {
                    methodName = StringTable.Get(88416);
                }
                break;
            case 1528759227u:
                if (EmptyStringChecker.AreEqual(key, StringTable.Get(88794)))
                {
                    methodName = StringTable.Get(88356);
                }
                break;
            case 1785717004u:
                if (EmptyStringChecker.AreEqual(key, StringTable.Get(88671)))
                {
                    methodName = StringTable.Get(88416);
                }
                break;
            case 2456222355u:
                if (EmptyStringChecker.AreEqual(key, StringTable.Get(88604)))
                {
                    methodName = StringTable.Get(88328);
                }
                break;
            case 2559303919u:
                if (EmptyStringChecker.AreEqual(key, StringTable.Get(88775)))
                {
                    methodName = StringTable.Get(88356);
                }
                break;
            case 2654216121u:
                if (EmptyStringChecker.AreEqual(key, StringTable.Get(88402)))
                {
                    methodName = StringTable.Get(88459);
                }
                break;
            case 3073383733u:
                if (EmptyStringChecker.AreEqual(key, StringTable.Get(88578)))
                {
                    methodName = StringTable.Get(88439);
                }
                break;
            case 3419116912u:
                if (EmptyStringChecker.AreEqual(key, StringTable.Get(88684)))
                {
                    methodName = StringTable.Get(88416);
                }
                break;
            case 3457535461u:
                if (EmptyStringChecker.AreEqual(key, StringTable.Get(88752)))
                {
                    methodName = StringTable.Get(88561);
                }
                break;
            case 3784981028u:
                if (EmptyStringChecker.AreEqual(key, StringTable.Get(88812)))
                {
                    methodName = StringTable.Get(88513);
                }
                break;
            case 3926585829u:
                if (EmptyStringChecker.AreEqual(key, StringTable.Get(88387)))
                {
                    methodName = StringTable.Get(88459);
                }
                break;
            case 4105679998u:
                if (EmptyStringChecker.AreEqual(key, StringTable.Get(88594)))
                {
                    methodName = StringTable.Get(88439);
                }
                break;
            case 4229808457u:
                if (EmptyStringChecker.AreEqual(key, StringTable.Get(88732)))
                {
                    methodName = StringTable.Get(88561);
                }
                break;
        }
        // The dictionary stays empty, so the operation reaches the server only through methodName.
        // If no case matched, methodName is still empty here and the request is sent anyway.
        Dictionary<string, object> parameters = DictionaryFactory.Create(IgnoreCaseComparerSource.Get());
        TaskAwaiter<string> awaiter = ResponseDecoder.GetAwaiter(RequestBuilder.Send(license, url, methodName, parameters, CancellationTokenSource2.GetToken()));
        // Reading the result from the awaiter waits for the request task to finish.
        result = TaskResultReader.GetResult(ref awaiter);
        // A null or empty reply skips the swap, leaving the caller's response as it was and
        // returning the empty result.
        if (!StringChecker.IsNullOrEmpty(result))
        {
            ReferenceSwapper.Swap(result, ref response, ref result);
        }
        return result;
    }

    /// <summary>
    /// Parses xml and returns the text of the node selected by a fixed path, or an empty string
    /// when the input is null or empty or the node is absent.
    /// </summary>
    private static string ReadLicenseXmlValue(string xml)
    {
        string value = string.Empty;
        // Any failure while loading or reading is swallowed, so bad XML yields whatever value
        // held, which is empty unless text was already read.
        try
        {
            if (!StringChecker.IsNullOrEmpty(xml))
            {
                XmlDocument document = XmlDocumentFactory.Create();
                // The resolver is cleared before loading the document.
                XmlLoader.SetResolver(document, null);
                DocumentLoader.LoadXml(document, xml);
                XmlNode node = XmlChildSelector.SelectSingleNode(document, StringTable.Get(88480));
                if (node != null)
                {
                    value = XmlNodeTextConverter.GetText(node);
                    // When the first text read gives nothing, a second reader is tried on the same
                    // node before giving up.
                    bool isEmpty = StringChecker.IsNullOrEmpty(value);
                    if (isEmpty)
                    {
                        value = XmlNodeTextReader.ReadText(node);
                    }
                }
            }
        }
        catch
        {
        }
        return value;
    }

    /// <summary>
    /// Sends one named parameter carrying argument to a fixed server method and waits for the text
    /// reply.
    /// </summary>
    internal static string SendLicenseRequest(QlmLicense license, string url, string argument)
    {
        Dictionary<string, object> parameters = DictionaryFactory.Create(IgnoreCaseComparerSource.Get());
        DictionaryAdder.Add(parameters, StringTable.Get(88490), argument);
        TaskAwaiter<string> awaiter = ResponseDecoder.GetAwaiter(RequestBuilder.Send(license, url, StringTable.Get(88507), parameters, CancellationTokenSource2.GetToken()));
        return TaskResultReader.GetResult(ref awaiter);
    }

    /// <summary>
    /// Sends three named parameters, the two strings and the bool flag, to a fixed server method
    /// and waits for the text reply.
    /// </summary>
    internal static string SubmitLicenseRequest(QlmLicense license, string url, string firstArgument, string secondArgument, bool flag)
    {
        Dictionary<string, object> parameters = DictionaryFactory.Create(IgnoreCaseComparerSource.Get());
        DictionaryAdder.Add(parameters, StringTable.Get(88145), firstArgument);
        DictionaryAdder.Add(parameters, StringTable.Get(88155), secondArgument);
        DictionaryAdder.Add(parameters, StringTable.Get(88167), flag);
        TaskAwaiter<string> awaiter = ResponseDecoder.GetAwaiter(RequestBuilder.Send(license, url, StringTable.Get(88172), parameters, CancellationTokenSource2.GetToken()));
        return TaskResultReader.GetResult(ref awaiter);
    }

    [Serializable]
    internal sealed class ElementFilters
    {
        /// <summary>
        /// Static delegate slots for the two filters, with a shared Instance whose methods they can
        /// be bound to.
        /// </summary>
        public static Func<XElement, bool> TrialEntryPredicate;
        public static Func<XElement, bool> FullEntryPredicate;
        public static readonly ElementFilters Instance = new ElementFilters();

        /// <summary>
        /// Reads the selected attribute three times and returns true only when it matches all three
        /// fixed strings; evaluation stops at the first mismatch.
        /// </summary>
        internal bool IsTrialEntry(XElement element)
        {
            return ValueComparer.AreEqual(AttributeValueReader.Read(ElementAttributeSelector.Select(element)), StringTable.Get(88186))
                && ValueComparer.AreEqual(AttributeValueReader.Read(ElementAttributeSelector.Select(element)), StringTable.Get(88067))
                && ValueComparer.AreEqual(AttributeValueReader.Read(ElementAttributeSelector.Select(element)), StringTable.Get(88072));
        }

        /// <summary>
        /// Built like IsTrialEntry, with a different set of three fixed strings, all of which must
        /// match.
        /// </summary>
        internal bool IsFullEntry(XElement element)
        {
            return ValueComparer.AreEqual(AttributeValueReader.Read(ElementAttributeSelector.Select(element)), StringTable.Get(88092))
                && ValueComparer.AreEqual(AttributeValueReader.Read(ElementAttributeSelector.Select(element)), StringTable.Get(88101))
                && ValueComparer.AreEqual(AttributeValueReader.Read(ElementAttributeSelector.Select(element)), StringTable.Get(88106));
        }
    }
}
