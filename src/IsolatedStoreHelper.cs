/*
 * Stores, finds and deletes license text in .NET isolated storage, across the per-user store, the
 * per-machine store and every enumerated machine-scope store. Save and remove calls take
 * EStoreKeysOptions flags, and each requested scope is handled on its own, so a failure in one
 * scope does not stop the others. Loading tries the preferred scope, then the other one, then, if
 * the caller allows it, each machine-scope store, and last StoreKeyPath, whose result is written
 * back into a store. No store handle is kept between calls: each method gets its stores from the
 * providers or builders when it runs. Most methods catch exceptions, log them through EventLogger
 * and return empty, null or false instead of throwing.
 */
using System;
using System.Collections;
using System.IO;
using System.IO.IsolatedStorage;
using System.Reflection;
using System.Xml;
using QlmLicenseLib;

/// <summary>
/// Reads, writes and removes license key files held in isolated storage.
/// </summary>
internal partial class IsolatedStoreHelper
{
    private const string STORE_USER_ID_IN_KEY = "IsStore";
    /// <summary>
    /// Passed to the log formatters where the license text would go, so debug and error messages
    /// carry this mask rather than the key content.
    /// </summary>
    private const string HIDDEN_VALUE = "****";

    #region public methods
    /// <summary>
    /// Both flags are tested on their own, so EStoreKeysPerUser | EStoreKeysPerMachine writes to
    /// both stores, and no flag writes nothing and returns true. Example: the user write throws and
    /// the machine write succeeds, which gives keyInserted false, custInfoInserted true, errMsg
    /// holding one message, and a return of true.
    /// </summary>
    public static bool TrySaveKeys(string orderSN, string licenseString, QlmLicenseLib.EStoreKeysOptions eSKO, out bool keyInserted, out bool custInfoInserted, out string errMsg)
    {
        bool bPerUser = false;

        /* The first step is the check the options passed in */
        bPerUser = ((eSKO & EStoreKeysOptions.EStoreKeysPerUser) == EStoreKeysOptions.EStoreKeysPerUser);
        // Both out flags start true, so a scope that was not requested counts as successful in the
        // final OR.
        keyInserted = true;
        custInfoInserted = true;

        // Starts empty so StringAppender can gather messages from both branches into one string.
        errMsg = string.Empty;

        /* Depending on whether this is a per-user installation, or per-machine installation, we need to
         * insert by using a different method on the same Isolated Storage object
         */

        IsolatedStorageFile sIsolatedStorage = null;

        if (bPerUser)
        {
            try
            {
                sIsolatedStorage = UserStoreProvider.GetStore();
                StoreWriter.Write(orderSN, licenseString, sIsolatedStorage);
            }
            catch (Exception ex1)
            {
                // The message is appended rather than assigned, so a later per-machine failure
                // adds to this text instead of replacing it.
                errMsg = StringAppender.Append(errMsg, MessageFormatter.Format(StringTable.Get(19565), ExceptionMessageFormatter.Format(ex1)));
                keyInserted = false;
                EventLogger.Log(1, 5, StringTable.Get(17684), errMsg);
            }
        }

        #region insert Per-Machine Key
        // This is a separate if, not an else, so the machine write is tried even when the user
        // write has already failed.
        if ((eSKO & EStoreKeysOptions.EStoreKeysPerMachine) == EStoreKeysOptions.EStoreKeysPerMachine)
        {
            try
            {
                sIsolatedStorage = MachineStoreProvider.GetStore();
                StoreWriter.Write(orderSN, licenseString, sIsolatedStorage);
            }
            catch (Exception ex1)
            {
                errMsg = StringAppender.Append(errMsg, MessageFormatter.Format(StringTable.Get(17873), ExceptionMessageFormatter.Format(ex1)));
                // A per-machine failure clears custInfoInserted, while a per-user failure clears
                // keyInserted.
                custInfoInserted = false;
                EventLogger.Log(1, 10, StringTable.Get(17684), errMsg);
            }
        }
        #endregion

        // The result is false only when every requested write failed.
        return (keyInserted || custInfoInserted);
    }

    /// <summary>
    /// Reads the stored text for the file name, looking in the user store first
    /// </summary>
    public static string ReadStoredText(string fileName)
    {
        string returnString = string.Empty;
        // Both flags go straight to FileKeyReader.Read, and its result is returned unchanged.
        returnString = FileKeyReader.Read(fileName, false, true);
        return returnString;
    }

    /// <summary>
    /// This returns the contents of the license file from the isolated storage location
    /// </summary>
    public static string LoadStoredValue(string fileName, bool bMachineFirst, bool bSearchAllStores)
    {
        // The search runs in up to four stages and stops at the first non-empty text: the
        // preferred scope, the other scope, then (only with bSearchAllStores) each machine-scope
        // store in enumeration order, and finally StoreKeyPath.Get. Example: with bMachineFirst
        // false, the user store is read first and the machine store second.
        string returnString = string.Empty;
        try
        {
            // An empty file name is logged and rejected before any store is opened.
            if (StringChecker.IsNullOrEmpty(fileName))
            {
                EventLogger.Log(1, 75, StringTable.Get(24524), StringTable.Get(24468));
                return string.Empty;
            }

            IsolatedStorageFile sIFile = null;
            if (bMachineFirst)
                sIFile = MachineStoreProvider.GetStore();
            else
                sIFile = UserStoreProvider.GetStore();

            // An empty result from StoreFileFinder.Find is what triggers the fallback to the other
            // scope below.
            returnString = StoreFileFinder.Find(sIFile, fileName);

            if (StringChecker.IsNullOrEmpty(returnString))
            {
                /* Something was wrong, try the next */
                try
                {
                    // Opening or reading the second store has its own try, so a failure there is
                    // only logged and the all-store search can still run.
                    if (bMachineFirst)
                        sIFile = UserStoreProvider.GetStore();
                    else
                        sIFile = MachineStoreProvider.GetStore();

                    returnString = StoreFileFinder.Find(sIFile, fileName);
                }
                catch (Exception ex)
                {
                    EventLogger.Log(1, 25, StringTable.Get(24524), ExceptionMessageFormatter.Format(ex));
                }
            }

            // The enumeration is costlier than the two direct lookups, so it runs only when both
            // came back empty and the caller opted in.
            if (StringChecker.IsNullOrEmpty(returnString) && bSearchAllStores)
            {
                /* Something was wrong, search all the machine stores */
                IEnumerator storeEnumerator = StoreEnumerator.GetEnumerator(IsolatedStorageScope.Machine);
                while (EnumeratorMoveNext.MoveNext(storeEnumerator))
                {
                    // Each enumerated entry goes through StoreFileCast.Cast. A null result is
                    // skipped, and the loop breaks at the first store that yields text.
                    sIFile = StoreFileCast.Cast((IsolatedStorageFile)EnumeratorCurrent2.GetCurrent(storeEnumerator));
                    if (sIFile != null)
                    {
                        returnString = StoreFileFinder.Find(sIFile, fileName);
                        if (StringChecker.IsNullOrEmpty(returnString) == false)
                        {
                            break;
                        }
                    }
                }

                if (StringChecker.IsNullOrEmpty(returnString))
                {
                    // StoreKeyPath.Get is the last resort. Its text is written with
                    // StoreWriter.Write into sIFile, which here holds the last enumerated Cast
                    // result (possibly null), or the second-lookup store when the enumeration
                    // returned no entries.
                    returnString = StoreKeyPath.Get(fileName);
                    if (StringChecker.IsNullOrEmpty(returnString) == false)
                    {
                        StoreWriter.Write(fileName, returnString, sIFile);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // Any exception not handled above ends up here, and the method returns whatever
            // returnString held at that moment.
            EventLogger.Log(1, 30, StringTable.Get(24524), ExceptionMessageFormatter.Format(ex));
        }
        return returnString;
    }
    #endregion

    #region private methods
    #region insert key string
    /// <summary>
    /// Replaces the key file in the licensing store passed in with the license string
    /// </summary>
    private static void InsertKeyToStore(string keyFileName, string licenseString, IsolatedStorageFile iStore)
    {
        // Replaces one named file in the given store. A null store is logged and turned into an
        // exception before anything else runs. Any existing file with the same name is then
        // deleted, because the new file is opened with FileMode.CreateNew, which fails if the file
        // already exists.
        string[] arrStrings = null;
        string errorString = string.Empty;
        string debugString = string.Empty;

        if (iStore == null)
        {
            errorString = ErrorMessageFormatter.Format(StringTable.Get(17583), keyFileName, HIDDEN_VALUE);
            EventLogger.Log(1, 95, StringTable.Get(17573), errorString);
            throw ArgumentErrorFactory2.Create(errorString);
        }

        // Logs the store's scope with the license text masked, so the log shows which store is
        // being written to.
        debugString = LogMessageFormatter.Format(StringTable.Get(17065), keyFileName, HIDDEN_VALUE, ScopeResolver.GetScope(iStore).ToString());
        EventLogger.Log(4, 100, StringTable.Get(17573), debugString);

        arrStrings = StoreFileLister.GetFileNames(iStore, keyFileName);

        for (int ii = 0; ii < arrStrings.Length; ii++)
        {
            string fileName = arrStrings[ii];
            try
            {
                // Only an entry that Matcher.Compare reports as equal triggers a delete. A delete
                // that throws is logged and the loop goes on, leaving CreateNew below to fail if
                // the file is still there.
                if (Matcher.Compare(fileName, keyFileName, true) == 0) /* The old key file is still there */
                {
                    StoreFileDeleter.Delete(iStore, keyFileName);
                }
            }
            catch (Exception ex)
            {
                errorString = ErrorMessageFormatter.Format(StringTable.Get(16481), fileName, ExceptionMessageFormatter.Format(ex));
                EventLogger.Log(1, 15, StringTable.Get(17573), errorString);
            }
        }

        /* Proceed to save the new file */
        try
        {
            // CreateNew makes the write fail instead of appending to or overwriting a file the
            // deletion loop did not remove.
            StreamWriter sr = StreamWriterFactory.Create(FileStreamFactory.Create(keyFileName, FileMode.CreateNew, iStore));
            try
            {
                TextStreamWriter.Write(sr, licenseString);
                debugString = LogMessageFormatter.Format(StringTable.Get(16394), keyFileName, HIDDEN_VALUE, ScopeResolver.GetScope(iStore).ToString());
                EventLogger.Log(4, 105, StringTable.Get(17573), debugString);
            }
            finally
            {
                // Disposing in finally closes the isolated storage stream even when the write
                // throws.
                if (sr != null) ResourceDisposer.Dispose(sr);
            }
        }
        catch (Exception ex)
        {
            // If we got an exception here it is extremely bad, so rethrow it
            EventLogger.Log(1, 20, StringTable.Get(17573), ExceptionMessageFormatter.Format(ex));
            // A bare throw keeps the original exception and its stack trace for the caller. This
            // method does not swallow a write failure, unlike most others here.
            throw;
        }
    }
    #endregion

    private static string GetKeyFileFromScopeAssemblyStore(string orderSN)
    {
        // Tries three folder paths taken from the string table, with environment variables
        // expanded, in a fixed order, and returns the first non-empty ContentReader.Read result.
        // The single try around all three means an exception in an earlier folder skips the later
        // ones. It logs and returns empty when nothing is found.
        string returnString = string.Empty;
        string folderName = string.Empty;
        try
        {
            folderName = ArgumentQuoteFormatter.ExpandEnvironmentVariables(StringTable.Get(24250));
            returnString = ContentReader.Read(orderSN, folderName);
            if (StringChecker.IsNullOrEmpty(returnString) == false)
            {
                return returnString;
            }

            /* Something was wrong, try the next */
            folderName = ArgumentQuoteFormatter.ExpandEnvironmentVariables(StringTable.Get(23931));
            returnString = ContentReader.Read(orderSN, folderName);
            if (StringChecker.IsNullOrEmpty(returnString) == false)
            {
                return returnString;
            }

            /* Something was wrong, try the next */
            folderName = ArgumentQuoteFormatter.ExpandEnvironmentVariables(StringTable.Get(24029));
            returnString = ContentReader.Read(orderSN, folderName);
            if (StringChecker.IsNullOrEmpty(returnString) == false)
            {
                return returnString;
            }
        }
        catch (Exception ex)
        {
            EventLogger.Log(1, 135, StringTable.Get(22842), ExceptionMessageFormatter.Format(ex));
        }
        return returnString;
    }

    private static void DeleteKeyFilesFromScopeAssemblyStore(string orderSN)
    {
        // For each of three folders, StoreContentReader.Read gives a file name, which is then
        // deleted. Each delete failure is swallowed by its own empty catch, so the next folder is
        // still handled. An exception while expanding a path or reading a name stops the remaining
        // folders and is logged.
        string keyFileName = string.Empty;
        string folderName = string.Empty;
        try
        {
            folderName = ArgumentQuoteFormatter.ExpandEnvironmentVariables(StringTable.Get(20546));
            keyFileName = StoreContentReader.Read(orderSN, folderName);
            if (StringChecker.IsNullOrEmpty(keyFileName) == false)
            {
                try
                {
                    FileDeleter.Delete(keyFileName);
                }
                catch
                {
                }
            }

            folderName = ArgumentQuoteFormatter.ExpandEnvironmentVariables(StringTable.Get(20603));
            keyFileName = StoreContentReader.Read(orderSN, folderName);
            if (StringChecker.IsNullOrEmpty(keyFileName) == false)
            {
                try
                {
                    FileDeleter.Delete(keyFileName);
                }
                catch
                {
                }
            }

            folderName = ArgumentQuoteFormatter.ExpandEnvironmentVariables(StringTable.Get(20691));
            keyFileName = StoreContentReader.Read(orderSN, folderName);
            if (StringChecker.IsNullOrEmpty(keyFileName) == false)
            {
                try
                {
                    FileDeleter.Delete(keyFileName);
                }
                catch
                {
                }
            }
        }
        catch (Exception ex)
        {
            EventLogger.Log(1, 145, StringTable.Get(20724), ExceptionMessageFormatter.Format(ex));
        }
    }

    private static string ReadKeyFileFromFolder(string orderSN, string folderName)
    {
        // Whatever StoreContentReader.Read returns for the order number is Base64-decoded. Empty
        // input or any failure, including bad Base64, gives an empty string, and only the
        // exception case is logged.
        string returnString = string.Empty;
        try
        {
            string keyFileName = StoreContentReader.Read(orderSN, folderName);
            if (StringChecker.IsNullOrEmpty(keyFileName) == false)
            {
                returnString = Base64Decoder.Decode(keyFileName);
            }
        }
        catch (Exception ex)
        {
            EventLogger.Log(1, 140, StringTable.Get(28237), ExceptionMessageFormatter.Format(ex));
        }
        return returnString;
    }

    private static string FindKeyFileInFolder(string orderSN, string folderName)
    {
        // Searches the folder and all its subfolders for files matching a pattern from the string
        // table. It keeps the full path of a file whose resolved name matches orderSN. There is no
        // break, so when several files match, the last one in the returned order wins.
        string returnString = string.Empty;
        try
        {
            string[] fileNames = FileSearcher.GetFiles(folderName, StringTable.Get(28364), SearchOption.AllDirectories);
            if ((fileNames != null) && (ArrayCounter.GetLength(fileNames, 0) > 0))
            {
                foreach (string fullName in fileNames)
                {
                    string name = ResolveSettingName.Resolve(fullName);
                    if (Matcher.Compare(name, orderSN, true) == 0)
                    {
                        returnString = fullName;
                    }
                }
            }
        }
        catch (Exception ex)
        {
            EventLogger.Log(2, 155, StringTable.Get(27512), ExceptionMessageFormatter.Format(ex));
        }
        return returnString;
    }
    #endregion private methods

    #region Extract file from stream and various store routines
    public static string ReadFileText(IsolatedStorageFile iSIFile, string strFileName)
    {
        // A null store is logged and gives an empty string rather than an exception.
        string returnString = string.Empty;
        try
        {
            if (iSIFile == null)
            {
                EventLogger.Log(1, 80, StringTable.Get(27521), StringTable.Get(27155));
            }
            else
            {
                // The file is listed before it is opened, so a missing file is logged as not found
                // and returns empty instead of raising an open failure.
                string[] fileNames = StoreFileLister.GetFileNames(iSIFile, strFileName);
                if ((fileNames != null) && (ArrayCounter.GetLength(fileNames, 0) > 0))
                {
                    // Opened read-only with FileMode.Open. The reader created from this stream is
                    // disposed in the finally below.
                    IsolatedStorageFileStream orderSNFile = FileOpener.Open(strFileName, FileMode.Open, FileAccess.Read, iSIFile);

                    StreamReader stream = StreamReaderFactory.Create(orderSNFile);

                    try
                    {
                        returnString = ReaderTextExtractor.ReadToEnd(stream);

                        // Logs the scope that supplied the text, with the content masked by
                        // HIDDEN_VALUE.
                        EventLogger.Log(4, 130, StringTable.Get(27521),
                            LogMessageFormatter.Format(StringTable.Get(27556), strFileName, HIDDEN_VALUE, ScopeResolver.GetScope(iSIFile).ToString()));
                    }
                    finally
                    {
                        if (stream != null) ResourceDisposer.Dispose(stream);
                    }
                }
                else
                {
                    EventLogger.Log(4, 85, StringTable.Get(27521),
                        ErrorMessageFormatter.Format(StringTable.Get(27218), strFileName, ScopeResolver.GetScope(iSIFile).ToString()));
                }
            }
        }
        catch (Exception ex)
        {
            EventLogger.Log(1, 35, StringTable.Get(27521), ExceptionMessageFormatter.Format(ex));
        }
        return returnString;
    }

    public static string ReadUserFileText(string strFileName)
    {
        // Both the first lookup and the retry get their store from MachineStoreProvider. When the
        // first listing is empty, the store is opened once more and listed again, and an empty
        // string is returned if the file is still absent.
        string returnString = string.Empty;
        try
        {
            IsolatedStorageFile sIFile = MachineStoreProvider.GetStore();
            SubdirectoryLister.GetDirectoryNames(sIFile, StringTable.Get(26985));
            string[] fileNames = StoreFileLister.GetFileNames(sIFile, strFileName);

            // Zero entries means the file is absent from the store just opened, which triggers the
            // single retry below.
            if (ArrayCounter.GetLength(fileNames, 0) == 0)
            {
                /* Nothing found, open the store again and retry */
                try
                {
                    sIFile = MachineStoreProvider.GetStore();
                    if (sIFile != null)
                    {
                        fileNames = StoreFileLister.GetFileNames(sIFile, strFileName);
                    }
                }
                catch (Exception ex)
                {
                    // A failed retry is only logged, and the length check that follows then
                    // returns an empty string.
                    EventLogger.Log(1, 40, StringTable.Get(26998), ExceptionMessageFormatter.Format(ex));
                }
            }

            if (ArrayCounter.GetLength(fileNames, 0) == 0)
            {
                return string.Empty;
            }

            IsolatedStorageFileStream orderSNFile = FileOpener.Open(strFileName, FileMode.Open, FileAccess.Read, sIFile);
            StreamReader stream = StreamReaderFactory.Create(orderSNFile);
            try
            {
                returnString = ReaderTextExtractor.ReadToEnd(stream);
            }
            finally
            {
                if (stream != null) ResourceDisposer.Dispose(stream);
            }
        }
        catch (Exception ex)
        {
            EventLogger.Log(1, 45, StringTable.Get(26998), ExceptionMessageFormatter.Format(ex));
        }
        return returnString;
    }
    #endregion

    #region remove keys
    public static bool TryRemoveKeys(string orderSN, QlmLicenseLib.EStoreKeysOptions eSKO, out string errMsg)
    {
        // The result starts true and each ScopeRemover.Remove result is ANDed in, so one failure
        // makes the return false while later removals still run. errMsg is passed by ref, so
        // messages from every store gather in it.
        bool bRemoved = true;
        errMsg = string.Empty;
        IsolatedStorageFile sIFile = null;

        if ((eSKO & EStoreKeysOptions.EStoreKeysPerUser) == EStoreKeysOptions.EStoreKeysPerUser)
        {
            /* Now try to remove the per-user key */
            sIFile = UserStoreProvider.GetStore();
            // When the user option is set and no user store is returned, the method returns true
            // at once and skips the machine store, the enumeration and StoreCleaner.
            if (sIFile == null)
            {
                return bRemoved;
            }
            bRemoved &= ScopeRemover.Remove(sIFile, orderSN, ref errMsg);
        }

        if ((eSKO & EStoreKeysOptions.EStoreKeysPerMachine) == EStoreKeysOptions.EStoreKeysPerMachine)
        {
            /* Now try to remove the per-machine key */
            sIFile = MachineStoreProvider.GetStore();
            // A null machine store is simply skipped, unlike the user case above.
            if (sIFile != null)
            {
                bRemoved &= ScopeRemover.Remove(sIFile, orderSN, ref errMsg);
            }
        }

        try
        {
            // The enumeration of machine-scope stores runs whatever options were passed. An
            // exception in one store is logged, and the loop moves on to the next.
            IEnumerator storeEnumerator = StoreEnumerator.GetEnumerator(IsolatedStorageScope.Machine);
            while (EnumeratorMoveNext.MoveNext(storeEnumerator))
            {
                try
                {
                    sIFile = StoreFileCast.Cast((IsolatedStorageFile)EnumeratorCurrent2.GetCurrent(storeEnumerator));
                    if (sIFile != null)
                    {
                        bRemoved &= ScopeRemover.Remove(sIFile, orderSN, ref errMsg);
                    }
                }
                catch (Exception ex)
                {
                    EventLogger.Log(1, 50, StringTable.Get(27093), ExceptionMessageFormatter.Format(ex));
                }
            }
            // StoreCleaner.Clean runs only after the enumeration finishes. An exception from the
            // enumerator itself skips it and leaves bRemoved as it was.
            StoreCleaner.Clean(orderSN);
        }
        catch (Exception ex)
        {
            EventLogger.Log(1, 55, StringTable.Get(27093), ExceptionMessageFormatter.Format(ex));
        }
        return bRemoved;
    }

    private static bool RemoveKeyFilesFromStore(IsolatedStorageFile sIFile, string keyFileName, out string errMsg)
    {
        // Deletes every listed entry that Matcher.Compare reports as equal to keyFileName. Each
        // failed delete appends to errMsg and makes the result false. A DirectoryNotFoundException
        // counts as success with errMsg left empty. Example: a store without the directory returns
        // true, while one locked file returns false with its exception text in errMsg.
        bool bRemoved = true;
        errMsg = string.Empty;
        try
        {
            string[] fileNames = StoreFileLister.GetFileNames(sIFile, keyFileName);
            foreach (string fileName in fileNames)
            {
                try
                {
                    if (Matcher.Compare(fileName, keyFileName, true) == 0)
                    {
                        StoreFileDeleter.Delete(sIFile, keyFileName);
                    }
                }
                catch (Exception ex)
                {
                    errMsg = StringAppender.Append(errMsg, ExceptionMessageFormatter.Format(ex));
                    EventLogger.Log(1, 60, StringTable.Get(26658), ExceptionMessageFormatter.Format(ex));
                    bRemoved = false;
                }
            }
        }
        catch (System.IO.DirectoryNotFoundException ex)
        {
            EventLogger.Log(1, 65, StringTable.Get(26658), ExceptionMessageFormatter.Format(ex));
            bRemoved = true;
        }
        catch (Exception ex)
        {
            errMsg = StringAppender.Append(errMsg, ExceptionMessageFormatter.Format(ex));
            EventLogger.Log(1, 65, StringTable.Get(26658), ExceptionMessageFormatter.Format(ex));
            bRemoved = false;
        }
        return bRemoved;
    }
    #endregion

    #region private Store routines
    private static IsolatedStorageFile BuildIsolatedStore()
    {
        // Opens the store scoped to User, Assembly and Roaming, passing null for both evidence
        // arguments. A null store or an exception is logged and gives null, so callers must check
        // for null.
        IsolatedStorageFile sSIFile = null;
        string errorString = string.Empty;
        try
        {
            sSIFile = StoreOpener.Open(IsolatedStorageScope.User | IsolatedStorageScope.Assembly | IsolatedStorageScope.Roaming, null, null);
            if (sSIFile == null)
            {
                errorString = FormatHelper.Format(StringTable.Get(26485), ReadOnlySpan<object>.Empty);
                EventLogger.Log(1, 120, StringTable.Get(26477), errorString);
            }
        }
        catch (Exception ex)
        {
            errorString = MessageFormatter.Format(StringTable.Get(26405), ExceptionMessageFormatter.Format(ex));
            EventLogger.Log(1, 125, StringTable.Get(26477), errorString);
        }
        return sSIFile;
    }

    private static IsolatedStorageFile BuildMachineStore()
    {
        // Same pattern as BuildIsolatedStore, but for the Assembly plus Machine scope. It returns
        // null after logging on any failure.
        IsolatedStorageFile sIMFile = null;
        string errorString = string.Empty;
        try
        {
            sIMFile = StoreOpener.Open(IsolatedStorageScope.Assembly | IsolatedStorageScope.Machine, null, null);
            if (sIMFile == null)
            {
                errorString = FormatHelper.Format(StringTable.Get(26176), ReadOnlySpan<object>.Empty);
                EventLogger.Log(1, 110, StringTable.Get(26524), errorString);
            }
        }
        catch (Exception ex)
        {
            errorString = MessageFormatter.Format(StringTable.Get(25776), ExceptionMessageFormatter.Format(ex));
            EventLogger.Log(1, 115, StringTable.Get(26524), errorString);
        }
        return sIMFile;
    }

    /// <summary>
    /// Returns the store when its identification data belongs to this assembly, otherwise null
    /// </summary>
    public static IsolatedStorageFile ValidateStore(IsolatedStorageFile sIFile)
    {
        XmlTextReader reader = null;
        // The executing assembly's identity string is worked out once, before parsing, so it can
        // be compared with the value stored in the XML.
        string assemblyIdentity = StringConverter.Convert(AssemblyIdentityBuilder.Build(AssemblyInfoProvider.GetInfo(Assembly.GetExecutingAssembly())));
        try
        {
            string xmlString = StringConverter.Convert(XmlSourceProvider.GetXml(sIFile));

            reader = XmlReaderFactory.Create(xmlString, XmlNodeType.Element, null);
            // Setting XmlResolver to null stops the reader from resolving external resources that
            // the store's XML refers to.
            reader.XmlResolver = null;

            XmlElementSkipper.Read(reader);

            // Only an element node is checked. Any other first node falls through and returns
            // null.
            if (XmlNodeTypeReader.GetNodeType(reader) == XmlNodeType.Element)
            {
                XmlAttributeChecker.MoveToAttribute(reader, StringTable.Get(25378));
                // The first attribute is normalized and then matched against a string-table
                // pattern. The second is compared unchanged with the assembly identity, and the
                // store is returned only when both checks pass.
                string filterValue = PathNormalizer.Normalize(XmlValueReader.GetValue(reader));

                XmlAttributeChecker.MoveToAttribute(reader, StringTable.Get(25353));
                string storeValue = XmlValueReader.GetValue(reader);

                if (FilterMatcher.IsMatch(filterValue, StringTable.Get(25400)))
                {
                    if (ValueComparer.AreEqual(storeValue, assemblyIdentity))
                    {
                        return sIFile;
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // Parse or attribute errors are logged and treated as a store that does not belong to
            // this assembly.
            EventLogger.Log(1, 70, StringTable.Get(25542), ExceptionMessageFormatter.Format(ex));
        }
        return null;
    }
    #endregion

    #region low level routines
    public static string ReadStoreProperty()
    {
        string returnString = string.Empty;
        // A fresh store handle is created just for this read and disposed in the finally block.
        // There is no catch, so reflection errors go to the caller.
        IsolatedStorageFile sIFile = StoreHandleFactory.Create();
        try
        {
            // The property is looked up by name on the runtime type, with both public and
            // non-public instance members included, and its value is converted to a string.
            PropertyInfo property = PropertyLookup.GetProperty(TypeGetter.GetObjectType(sIFile), StringTable.Get(25168), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            object value = PropertyValueReader.GetValue(property, sIFile, null);
            returnString = StringConverter.Convert(value);
        }
        finally
        {
            if (sIFile != null) ResourceDisposer.Dispose(sIFile);
        }
        return returnString;
    }

    // Writes a line to the debug output
    private static void WritelnInDebug(string message, int line)
    {
        // The caller's line value goes in as the second argument of EventLogger.Log, where the
        // other call sites pass fixed numbers.
        EventLogger.Log(4, line, StringTable.Get(30226), message);
    }
    #endregion

    /// <summary>
    /// The constructor does nothing. Every method declared alongside it is static, so an instance
    /// carries no state from these declarations.
    /// </summary>
    public IsolatedStoreHelper()
    {
    }
}
