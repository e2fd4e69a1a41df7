/*
 * Reads, counts, expires and deletes named records in the XML settings file at settingsPath, with
 * the element paths and attribute names drawn from StringTable. Readers load a fresh XPathDocument
 * on each call and rethrow after logging, except GetLicenseCount, which returns 0 instead. The
 * retrying wrappers call a reader up to GetRetryLimit() times and log each failure through
 * LogFailure. GetRemainingDays picks out stale records and hands their keys to ValidateEntries,
 * which deletes them under a FileLock and saves the file.
 */
using System;
using BraraVio;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using System.Xml.XPath;

public partial class AttributeReader : FloatingLicenseManager
{
    /// <summary>
    /// Deletes every record whose name matches an entry case-insensitively, and removes each
    /// matched entry from the caller's list. Returns true if at least one node was deleted.
    /// </summary>
    private bool ValidateEntries(List<string> entries)
    {
        bool changed = false;
        try
        {
            // The lock is held across the load, the deletions and the save, so the
            // read-modify-write happens as one step under it.
            using (FileLock fileLock = new FileLock(licensePath, floatingNodeName))
            {
                XmlDocument doc = LoadCachedDocument();
                XPathNavigator nav = doc.CreateNavigator();
                XPathNodeIterator pnIter = nav.Select(StringTable.Get(60906));
                while (pnIter.MoveNext())
                {
                    XPathNavigator current = pnIter.Current;
                    string name = current.GetAttribute(StringTable.Get(60822), "");
                    int index = 0;
                    foreach (string entry in entries)
                    {
                        if (string.Compare(name, entry, true) == 0)
                        {
                            current.DeleteSelf();
                            // DeleteSelf leaves the old iterator over a changed tree, so the
                            // selection is run again from the start. Records that were already
                            // checked and kept simply fail to match again.
                            pnIter = nav.Select(StringTable.Get(60906));
                            changed = true;
                            // Removing the matched entry means a duplicate record with the same
                            // name is deleted only if the list held that name more than once.
                            entries.RemoveAt(index);
                            break;
                        }
                        index++;
                    }
                }

                // The file is written only when something was deleted, so a call with no matches
                // leaves it untouched.
                if (changed)
                    doc.Save(settingsPath);
            }
        }
        catch (Exception ex)
        {
            EventLogger.Log(1, 75, StringTable.Get(60829), ex.Message);
            throw;
        }

        return changed;
    }

    /// <summary>
    /// Returns the first result that does not throw, discarding the parsed state. If
    /// GetRetryLimit() is zero or less, nothing is tried and false is returned.
    /// </summary>
    private bool TryReadLicenseWithRetry(string key, bool countAll, out int count)
    {
        RecordState state;
        count = 0;
        int attempt = 0;
        while (attempt < GetRetryLimit())
        {
            try
            {
                return TryParseLicense(key, countAll, out state, out count);
            }
            catch
            {
                LogFailure(ResolveRetryKey());
            }
            attempt++;
        }

        return false;
    }

    /// <summary>
    /// Same retry loop as TryReadLicenseWithRetry, but it logs each attempt and passes the parsed
    /// state back to the caller.
    /// </summary>
    private bool TryLoadLicenseInfo(string key, bool countAll, out RecordState state, out int count)
    {
        int attempt = 0;
        count = 0;
        state = null;
        while (attempt < GetRetryLimit())
        {
            try
            {
                EventLogger.Log(4, 115, StringTable.Get(60635), string.Format(StringTable.Get(60669), floatingNodeName));
                return TryParseLicense(key, countAll, out state, out count);
            }
            catch
            {
                LogFailure(ResolveRetryKey());
            }
            attempt++;
        }

        return false;
    }

    /// <summary>
    /// Returns the number of keys picked for removal, or -1 when none were picked. That is the size
    /// of the list handed to ValidateEntries, not that method's result.
    /// </summary>
    private int GetRemainingDays()
    {
        int removed = -1;
        bool previousEventsEnabled = EnableAutomaticRegistration;
        // Automatic registration is switched off while records are scanned and deleted. The
        // finally block restores the earlier value even if the scan throws.
        EnableAutomaticRegistration = false;
        try
        {
            try
            {
                XPathDocument document = new XPathDocument(settingsPath);
                XPathNavigator nav = document.CreateNavigator();
                List<string> expired = new List<string>();
                XPathNodeIterator pnIter = nav.Select(StringTable.Get(60198));
                while (pnIter.MoveNext())
                {
                    XPathNavigator current = pnIter.Current;
                    bool isSet = ReadBoolAttribute(current, StringTable.Get(59763), false, true);
                    string key = current.GetAttribute(StringTable.Get(59656), "");
                    bool added = false;

                    // An RemoveNodeTimeout of -1 turns the last-seen check off.
                    if (RemoveNodeTimeout != -1)
                    {
                        string stamp = current.GetAttribute(StringTable.Get(59663), "");
                        if (!string.IsNullOrEmpty(stamp))
                        {
                            try
                            {
                                DateTime lastSeen;
                                try
                                {
                                    lastSeen = DateTime.ParseExact(stamp, StringTable.Get(59676), CultureInfo.InvariantCulture);
                                }
                                catch
                                {
                                    // The fallback parse passes a null provider, so this second
                                    // format is read with the current culture. If both formats
                                    // fail, the outer catch marks the record as expired.
                                    lastSeen = DateTime.ParseExact(stamp, StringTable.Get(59705), null);
                                }

                                TimeSpan age = DateTime.Now - lastSeen;
                                // Only whole days count: an age of 3 days 23 hours has Days of 3,
                                // so with RemoveNodeTimeout of 3 the record stays.
                                if (age.Days > RemoveNodeTimeout)
                                {
                                    expired.Add(key);
                                    added = true;
                                }
                            }
                            catch
                            {
                                expired.Add(key);
                                added = true;
                            }
                        }
                    }

                    // The period check runs only for flagged records not already expired by the
                    // last-seen rule. With a period of 30 and a timestamp 30.5 days old, TotalDays
                    // is 30.5, which is at least 30, so the key is added.
                    if (!added & isSet)
                    {
                        int period = ReadIntNavAttribute(current, StringTable.Get(59850), -1, true);
                        DateTime timestamp = ReadDateAttribute(current, StringTable.Get(59707), DateTime.MinValue, true);
                        TimeSpan elapsed = DateTime.Now - timestamp;
                        if (elapsed.TotalDays >= period)
                        {
                            expired.Add(key);
                            added = true;
                        }
                    }
                }

                if (expired.Count > 0)
                {
                    removed = expired.Count;
                    // ValidateEntries takes its own file lock and rethrows on failure, which
                    // reaches the catch below.
                    ValidateEntries(expired);
                }
            }
            catch (Exception ex)
            {
                EventLogger.Log(1, 80, StringTable.Get(59799), ex.Message);
                throw;
            }
        }
        finally
        {
            EnableAutomaticRegistration = previousEventsEnabled;
        }

        return removed;
    }

    /// <summary>
    /// Count grows for every selected node until the loop stops. With the match third of five
    /// nodes, count is 3 when countAll is false and 5 when it is true. With no match, count is the
    /// total and state stays null.
    /// </summary>
    private bool TryParseLicense(string key, bool countAll, out RecordState state, out int count)
    {
        bool found = false;
        count = 0;
        state = null;
        try
        {
            XPathDocument document = new XPathDocument(settingsPath);
            XPathNavigator nav = document.CreateNavigator();
            XPathNodeIterator pnIter = nav.Select(StringTable.Get(59340));
            while (pnIter.MoveNext())
            {
                count = count + 1;
                if (found)
                    continue;

                XPathNavigator current = pnIter.Current;
                string name = current.GetAttribute(StringTable.Get(59373), "");
                // Names are compared case-insensitively, and only the first match fills state
                // because later nodes skip past after found is set.
                if (string.Compare(name, key, true) != 0)
                    continue;

                found = true;
                state = new RecordState();
                state.PrimaryText = name;
                state.IsEnabled = ReadBoolAttribute(current, StringTable.Get(59386), false, true);
                state.UpdatedAt = ReadDateAttribute(current, StringTable.Get(59306), DateTime.MinValue, true);
                state.RetryCount = ReadIntNavAttribute(current, StringTable.Get(59266), -1, true);
                string rawValue = ReadStringNavAttribute(current, StringTable.Get(59376), "", false);
                state.TagLabel = EncodeSettingText(rawValue);

                if (!countAll)
                    break;
            }
        }
        catch (Exception ex)
        {
            EventLogger.Log(1, 85, StringTable.Get(59325), ex.Message);
            throw;
        }

        return found;
    }

    /// <summary>
    /// Retries ReadLicenseValue and returns an empty string once every attempt has thrown, so empty
    /// means either no records or repeated failure.
    /// </summary>
    private string GetLicenseKey()
    {
        int attempt = 0;
        while (attempt < GetRetryLimit())
        {
            try
            {
                return ReadLicenseValue();
            }
            catch
            {
                LogFailure(ResolveRetryKey());
            }
            attempt++;
        }

        return string.Empty;
    }

    private int GetLicenseCount()
    {
        int count = 0;
        try
        {
            XPathDocument document = new XPathDocument(settingsPath);
            XPathNavigator nav = document.CreateNavigator();
            XPathNodeIterator pnIter = nav.Select(StringTable.Get(58713));
            // A missing or unreadable file is logged and reported as 0 rather than thrown.
            count = pnIter.Count;
        }
        catch (Exception ex)
        {
            EventLogger.Log(1, 90, StringTable.Get(58632), ex.Message);
            count = 0;
        }

        return count;
    }

    /// <summary>
    /// Builds one string by formatting the two attributes of each selected node in document order
    /// and appending the pieces. No nodes gives an empty string.
    /// </summary>
    private string ReadLicenseValue()
    {
        string result = string.Empty;
        try
        {
            XPathDocument document = new XPathDocument(settingsPath);
            XPathNavigator nav = document.CreateNavigator();
            XPathNodeIterator pnIter = nav.Select(StringTable.Get(58838));
            while (pnIter.MoveNext())
            {
                XPathNavigator current = pnIter.Current;
                string first = current.GetAttribute(StringTable.Get(58773), "");
                string second = current.GetAttribute(StringTable.Get(58814), "");
                result = result + string.Format(StringTable.Get(58447), first, second);
            }
        }
        catch (Exception ex)
        {
            EventLogger.Log(1, 90, StringTable.Get(58454), ex.Message);
            throw;
        }

        return result;
    }

    /// <summary>
    /// Replaces the file at settingsPath with the navigator's subtree, written with indentation.
    /// The using block closes the writer even if writing throws.
    /// </summary>
    private void WriteLicenseXml(XPathNavigator navigator)
    {
        XmlWriterSettings settings = new XmlWriterSettings();
        settings.Indent = true;
        using (XmlWriter writer = XmlWriter.Create(settingsPath, settings))
        {
            navigator.WriteSubtree(writer);
            writer.Flush();
        }
    }
}
