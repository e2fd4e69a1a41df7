using System;
using System.Collections;
using System.IO;
using System.IO.IsolatedStorage;
using System.Reflection;
using System.Xml;

// The calls IsolatedStoreHelper makes by name: each forwards to a method of the class itself or
// to the isolated storage, file and XML call it names.
internal partial class IsolatedStoreHelper
{
    private static class UserStoreProvider
    {
        /// <summary>
        /// Each provider hands back the store the named method builds.
        /// </summary>
        public static IsolatedStorageFile GetStore() => BuildIsolatedStore();
    }

    private static class MachineStoreProvider
    {
        public static IsolatedStorageFile GetStore() => BuildMachineStore();
    }

    private static class StoreWriter
    {
        /// <summary>
        /// The store is passed in, so the caller chooses the user or the machine store.
        /// </summary>
        public static void Write(string keyFileName, string licenseString, IsolatedStorageFile iStore) => InsertKeyToStore(keyFileName, licenseString, iStore);
    }

    private static class FileKeyReader
    {
        public static string Read(string fileName, bool bMachineFirst, bool bSearchAllStores) => LoadStoredValue(fileName, bMachineFirst, bSearchAllStores);
    }

    private static class StoreFileFinder
    {
        public static string Find(IsolatedStorageFile iSIFile, string strFileName) => ReadFileText(iSIFile, strFileName);
    }

    private static class StoreFileCast
    {
        public static IsolatedStorageFile Cast(IsolatedStorageFile sIFile) => ValidateStore(sIFile);
    }

    private static class StoreKeyPath
    {
        public static string Get(string orderSN) => GetKeyFileFromScopeAssemblyStore(orderSN);
    }

    private static class StoreCleaner
    {
        public static void Clean(string orderSN) => DeleteKeyFilesFromScopeAssemblyStore(orderSN);
    }

    private static class ContentReader
    {
        public static string Read(string orderSN, string folderName) => ReadKeyFileFromFolder(orderSN, folderName);
    }

    private static class StoreContentReader
    {
        public static string Read(string orderSN, string folderName) => FindKeyFileInFolder(orderSN, folderName);
    }

    private static class ScopeRemover
    {
        /// <summary>
        /// The store's error is appended to errMsg rather than replacing it, so messages from
        /// earlier stores are kept.
        /// </summary>
        public static bool Remove(IsolatedStorageFile sIFile, string keyFileName, ref string errMsg)
        {
            bool removed = RemoveKeyFilesFromStore(sIFile, keyFileName, out string storeErrMsg);
            errMsg = StringAppender.Append(errMsg, storeErrMsg);
            return removed;
        }
    }

    private static class StoreOpener
    {
        /// <summary>
        /// Opens the store that the scope and the two evidence types select.
        /// </summary>
        public static IsolatedStorageFile Open(IsolatedStorageScope scope, Type domainEvidenceType, Type assemblyEvidenceType) => IsolatedStorageFile.GetStore(scope, domainEvidenceType, assemblyEvidenceType);
    }

    private static class StoreHandleFactory
    {
        /// <summary>
        /// The current user's store for the calling assembly.
        /// </summary>
        public static IsolatedStorageFile Create() => IsolatedStorageFile.GetUserStoreForAssembly();
    }

    private static class StoreEnumerator
    {
        /// <summary>
        /// Walks every store that exists in the given scope.
        /// </summary>
        public static IEnumerator GetEnumerator(IsolatedStorageScope scope) => IsolatedStorageFile.GetEnumerator(scope);
    }

    private static class StoreFileLister
    {
        public static string[] GetFileNames(IsolatedStorageFile store, string searchPattern) => store.GetFileNames(searchPattern);
    }

    private static class SubdirectoryLister
    {
        public static string[] GetDirectoryNames(IsolatedStorageFile store, string searchPattern) => store.GetDirectoryNames(searchPattern);
    }

    private static class StoreFileDeleter
    {
        public static void Delete(IsolatedStorageFile store, string fileName) => store.DeleteFile(fileName);
    }

    private static class ScopeResolver
    {
        public static IsolatedStorageScope GetScope(IsolatedStorageFile store) => store.Scope;
    }

    private static class FileStreamFactory
    {
        /// <summary>
        /// Without a FileAccess argument, the mode alone decides how the file is opened.
        /// </summary>
        public static IsolatedStorageFileStream Create(string fileName, FileMode mode, IsolatedStorageFile store) => new IsolatedStorageFileStream(fileName, mode, store);
    }

    private static class FileOpener
    {
        public static IsolatedStorageFileStream Open(string fileName, FileMode mode, FileAccess access, IsolatedStorageFile store) => new IsolatedStorageFileStream(fileName, mode, access, store);
    }

    private static class StreamWriterFactory
    {
        /// <summary>
        /// StreamWriter writes UTF-8 without a byte order mark. Disposing it also disposes the
        /// stream.
        /// </summary>
        public static StreamWriter Create(Stream stream) => new StreamWriter(stream);
    }

    private static class StreamReaderFactory
    {
        /// <summary>
        /// StreamReader detects a byte order mark and otherwise reads UTF-8. Disposing it also
        /// disposes the stream.
        /// </summary>
        public static StreamReader Create(Stream stream) => new StreamReader(stream);
    }

    private static class TextStreamWriter
    {
        public static void Write(StreamWriter writer, string text) => writer.Write(text);
    }

    private static class ReaderTextExtractor
    {
        public static string ReadToEnd(StreamReader reader) => reader.ReadToEnd();
    }

    private static class FileSearcher
    {
        /// <summary>
        /// With SearchOption.AllDirectories subfolders are searched too. A missing path throws
        /// DirectoryNotFoundException.
        /// </summary>
        public static string[] GetFiles(string path, string searchPattern, SearchOption searchOption) => Directory.GetFiles(path, searchPattern, searchOption);
    }

    private static class XmlSourceProvider
    {
        /// <summary>
        /// The identity the store was obtained with, as an object.
        /// </summary>
        public static object GetXml(IsolatedStorageFile store) => store.AssemblyIdentity;
    }

    private static class XmlReaderFactory
    {
        /// <summary>
        /// The text is parsed as a fragment of the given node type, with the context supplying
        /// namespaces.
        /// </summary>
        public static XmlTextReader Create(string xmlFragment, XmlNodeType fragmentType, XmlParserContext context) => new XmlTextReader(xmlFragment, fragmentType, context);
    }

    private static class XmlElementSkipper
    {
        /// <summary>
        /// Returns false once the reader is past the last node.
        /// </summary>
        public static bool Read(XmlReader reader) => reader.Read();
    }

    private static class XmlNodeTypeReader
    {
        public static XmlNodeType GetNodeType(XmlReader reader) => reader.NodeType;
    }

    private static class XmlAttributeChecker
    {
        /// <summary>
        /// Returns false and leaves the reader where it was when the attribute is missing.
        /// </summary>
        public static bool MoveToAttribute(XmlReader reader, string name) => reader.MoveToAttribute(name);
    }

    private static class XmlValueReader
    {
        public static string GetValue(XmlReader reader) => reader.Value;
    }

    private static class PropertyLookup
    {
        /// <summary>
        /// Returns null when no property matches the name and binding flags.
        /// </summary>
        public static PropertyInfo GetProperty(Type type, string name, BindingFlags bindingAttr) => type.GetProperty(name, bindingAttr);
    }

    private static class PropertyValueReader
    {
        /// <summary>
        /// index is null for a property without parameters.
        /// </summary>
        public static object GetValue(PropertyInfo property, object obj, object[] index) => property.GetValue(obj, index);
    }
}
