/*
 * Applies SDK licence checks only when the current process's main module name matches an entry in
 * ALLLOWED_IDE_ENVIRONMENTS; in any other process, EnsureLicensed, TryActivate and TryDeactivate
 * do nothing and the Try methods return true. When checks apply, they use the shared
 * LicenseManagerSingleton instance. If the sdkLicense field is empty, they validate the stored
 * licence and then activate or deactivate it. If sdkLicense is set, ReportError checks that key
 * instead. The file also has a signature-based file check and two helpers, one for comparing flags
 * and one for expiry.
 */
using System;
using System.Diagnostics;
using System.Reflection;

namespace QlmLicenseLib
{
    public partial class QlmLicense : IQlmLicense, IDisposable
    {
        /// <summary>
        /// Any exception, such as reading MainModule of a process whose modules cannot be read,
        /// makes the result false, so licensing is skipped rather than failing.
        /// </summary>
        private bool IsDevelopmentToolRunning()
        {
            string appName, curAppName;
            string[] apps = ALLLOWED_IDE_ENVIRONMENTS;
            int i = 0;
            bool found = false;
            try
            {
                Process curApp = Process.GetCurrentProcess();
                if (curApp == null)
                {
                    return false;
                }
                curAppName = curApp.MainModule.ModuleName.ToLower();

                EventLogger.Log(4, 525, StringTable.Get(95805),
                                MessageFormatter.Format(StringTable.Get(95947), curAppName));

                for (i = 0; i < apps.Length; i++)
                {
                    appName = apps[i];
                    // The comparison ignores case, so a module name of "foo.exe" matches a list
                    // entry "FOO.EXE"; the first match stops the loop.
                    if (0 == String.Compare(appName, curAppName, true))
                    {
                        EventLogger.Log(4, 530, StringTable.Get(95805),
                                        MessageFormatter.Format(StringTable.Get(95968), appName));
                        found = true;
                        break;
                    }
                }
            }
            catch
            {
                return false;
            }

            return found;
        }

        private void EnsureLicensed()
        {
            string errorMessage;
            LicenseManager manager;
            bool threadAborted = false;

            // Outside an allowed development environment no validation happens and the method
            // returns without throwing.
            if (IsDevelopmentToolRunning())
            {
                errorMessage = string.Empty;
                manager = LicenseManagerSingleton.GetInstance();
                // A failed validation surfaces as a QlmException carrying the manager's error
                // text; threadAborted is passed in but not read afterwards.
                if (!manager.ValidateLicense(ref threadAborted, ref errorMessage))
                {
                    throw new QlmException(errorMessage);
                }
            }
        }

        internal void RegisterKey(string key)
        {
            string errorMessage;
            // throwOnError is true here, so any activation failure throws, and the out message is
            // discarded.
            TryActivate(key, true, out errorMessage);
        }

        internal bool TryActivate(string key, bool throwOnError, out string errorMessage)
        {
            LicenseManager manager;
            bool threadAborted = false;
            bool success = true;

            errorMessage = string.Empty;

            // When no allowed development environment is running, the method returns true with an
            // empty errorMessage without touching the manager.
            if (IsDevelopmentToolRunning())
            {
                manager = LicenseManagerSingleton.GetInstance();
                if (StringChecker.IsNullOrEmpty(sdkLicense))
                {
                    if (manager.ValidateLicense(ref threadAborted, ref errorMessage))
                    {
                        // The machine code ties the activation to this computer; activationMessage
                        // is not used.
                        success = manager.TryActivate(LicenseManager.GetMachineCode(), out string activationMessage);
                        if (!success)
                        {
                            // The manager's text from validation comes first, and the formatted
                            // failure text is appended after it.
                            errorMessage = StringAppender.Append(errorMessage,
                                ErrorMessageFormatter.Format(StringTable.Get(95997), manager.CustomerName, EmptyTextSource.Get()));
                            EventLogger.Log(1, 440, StringTable.Get(95591), errorMessage);

                            if (throwOnError)
                            {
                                throw new QlmException(errorMessage);
                            }

                            // Without throwOnError, the failure is recorded as licence activity
                            // against this instance and the method returns false.
                            ErrorMessageBuilder.AddLicenseActivity(this, errorMessage, null, key);
                        }
                        else
                        {
                            EventLogger.Log(4, 445, StringTable.Get(95591), StringTable.Get(95605));
                        }
                    }
                    else
                    {
                        // An empty activation key gets its own message, since there is no key to put
                        // into the formatted text.
                        if (StringChecker.IsNullOrEmpty(manager.CustomerName))
                        {
                            errorMessage = FormatHelper.Format(StringTable.Get(95507));
                        }
                        else
                        {
                            // The branch is chosen by whether manager.CustomerName is empty, not
                            // by the key argument. Here the customer name and the validation error
                            // text both go into the message.
                            errorMessage = LogMessageFormatter.Format(StringTable.Get(95660), manager.CustomerName,
                                                                      EmptyTextSource.Get(), errorMessage);
                        }
                        EventLogger.Log(1, 450, StringTable.Get(95591), errorMessage);

                        success = false;
                        if (throwOnError)
                        {
                            throw new QlmException(errorMessage);
                        }

                        ErrorMessageBuilder.AddLicenseActivity(this, errorMessage, null, key);
                    }
                }
                else
                {
                    // With sdkLicense set, success stays true. ReportError throws on an unusable
                    // licence whatever throwOnError says, so the method never returns false on
                    // this path.
                    ReportError(manager, ref errorMessage);
                }
            }

            return success;
        }

        /// <summary>
        /// Does not only report: it checks sdkLicense and throws a QlmException when the licence is
        /// not usable. On success it returns normally and leaves errorMessage as CheckLicenseFlags
        /// set it.
        /// </summary>
        private void ReportError(LicenseManager manager, ref string errorMessage)
        {
            bool valid = false;
            bool verified;
            bool trusted = false;
            string logMessage;
            string message;

            verified = manager.CheckLicenseFlags(sdkLicense, out trusted, ref errorMessage);
            // Either a verified or a trusted result is enough to go on to the usability check; if
            // both are false, valid stays false and the method throws.
            if (verified | trusted)
            {
                valid = manager.IsLicenseUsable();
            }

            if (!valid)
            {
                logMessage = MessageFormatter.Format(StringTable.Get(95473), sdkLicense);
                message = FormatHelper.Format(StringTable.Get(95266));
                // The manager's error text is added to both the thrown message and the logged
                // message, but only the logged one includes sdkLicense.
                if (!StringChecker.IsNullOrEmpty(errorMessage))
                {
                    message = StringAppender.Append(message, errorMessage);
                    logMessage = StringAppender.Append(logMessage, errorMessage);
                }

                EventLogger.Log(1, 165, StringTable.Get(95040), logMessage);
                throw new QlmException(message);
            }
        }

        internal void RemoveKey(string key)
        {
            string errorMessage;
            // Like RegisterKey, this always throws on failure and drops the message.
            TryDeactivate(key, true, out errorMessage);
        }

        internal bool TryDeactivate(string key, bool throwOnError, out string errorMessage)
        {
            LicenseManager manager;
            bool threadAborted = false;
            bool success = true;

            errorMessage = string.Empty;

            if (IsDevelopmentToolRunning())
            {
                manager = LicenseManagerSingleton.GetInstance();
                if (StringChecker.IsNullOrEmpty(sdkLicense))
                {
                    if (manager.ValidateLicense(ref threadAborted, ref errorMessage))
                    {
                        // Deactivate takes no key; the key argument is used only when the failure
                        // is recorded as licence activity.
                        success = manager.Deactivate();
                        if (!success)
                        {
                            errorMessage = StringAppender.Append(errorMessage,
                                ErrorMessageFormatter.Format(StringTable.Get(95068), manager.CustomerName, EmptyTextSource.Get()));
                            EventLogger.Log(1, 505, StringTable.Get(95054), errorMessage);

                            if (throwOnError)
                            {
                                throw new QlmException(errorMessage);
                            }

                            ErrorMessageBuilder.AddLicenseActivity(this, errorMessage, null, key);
                        }
                        else
                        {
                            EventLogger.Log(4, 510, StringTable.Get(95054), StringTable.Get(95172));
                        }
                    }
                    else
                    {
                        if (StringChecker.IsNullOrEmpty(manager.CustomerName))
                        {
                            errorMessage = FormatHelper.Format(StringTable.Get(95211));
                        }
                        else
                        {
                            errorMessage = LogMessageFormatter.Format(StringTable.Get(94720), manager.CustomerName,
                                                                      EmptyTextSource.Get(), errorMessage);
                        }
                        EventLogger.Log(1, 515, StringTable.Get(95054), errorMessage);

                        success = false;
                        if (throwOnError)
                        {
                            throw new QlmException(errorMessage);
                        }

                        ErrorMessageBuilder.AddLicenseActivity(this, errorMessage, null, key);
                    }
                }
                else
                {
                    ReportError(manager, ref errorMessage);
                }
            }

            return success;
        }

        public bool ValidateIntegrity(ref string errorMsg)
        {
            // Same result as ValidateFile, including its true result whenever the signature check
            // is skipped.
            return ValidateFile(ref errorMsg);
        }

        public bool ValidateFile(ref string errorMsg)
        {
            Assembly assembly;
            bool trustCheckEnabled;

            // The non-short-circuit & means ElevationChecker.Check runs even when verifyTrust is
            // false.
            trustCheckEnabled = verifyTrust & ElevationChecker.Check(ElevationInfo.GetCurrent());
            if (trustCheckEnabled)
            {
                assembly = Assembly.GetExecutingAssembly();
                // A missing assembly or an empty location skips the signature check and returns
                // true.
                if (assembly != null && !StringChecker.IsNullOrEmpty(AssemblyLocationReader.GetLocation(assembly)))
                {
                    EventLogger.Log(4, 655, StringTable.Get(94964),
                                    MessageFormatter.Format(StringTable.Get(94850), AssemblyLocationReader.GetLocation(assembly)));
                    // Only this path can return false, and the result depends on the signature of
                    // the executing assembly's file on disk.
                    return SignatureChecker2.IsSignedByAuthority(AssemblyLocationReader.GetLocation(assembly), verifyTrust, ref errorMsg);
                }

                EventLogger.Log(4, 650, StringTable.Get(94964), FormatHelper.Format(StringTable.Get(94889)));
                return true;
            }

            EventLogger.Log(4, 645, StringTable.Get(94964), FormatHelper.Format(StringTable.Get(94572)));
            return true;
        }

        public uint ValidateFile(string file, string password)
        {
            return 0;
        }

        /// <summary>
        /// Returns true when either value's bits are a subset of the other's. For example, expected
        /// 6 and actual 2 give 6 &amp; 2 = 2, which equals actual, so the result is true. Expected
        /// 1 and actual 2 give 0, which matches neither, so the result is false. An expected or
        /// actual value of 0 always gives true.
        /// </summary>
        internal static bool HasFlags(int expected, int actual)
        {
            bool result;
            result = (((expected & actual) == expected) ||
                      ((expected & actual) == actual));

            return result;
        }

        private bool IsExpired2(DateTime dtNow)
        {
            bool result = false;

            // Treats an unset time (DateTime.MinValue) as expired. It also returns true when dtMin
            // is later than dtNow, which is when DateTime.Compare(dtMin, dtNow) yields 1. For
            // example, a dtMin one day after dtNow gives true.
            if ((0 == DateTime.Compare(dtNow, DateTime.MinValue)) ||
                (1 == DateTime.Compare(dtMin, dtNow)))
            {
                result = true;
            }

            return result;
        }
    }
}
