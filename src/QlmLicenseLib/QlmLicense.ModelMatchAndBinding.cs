/*
 * Part of QlmLicense: it decides whether a license type fits a license model, and exposes settings
 * held in private fields declared elsewhere in the class. LicenseTypeMatchesLicenseModel uses an
 * outer switch on the model and an inner switch on the type, and it accepts every type when the
 * model is none or is not listed. Most properties read and write their backing field directly.
 * CommunicationProtocolType also passes the new value on to wsUtils once that object exists, and
 * UniqueSystemIdentifierExceptions reads and writes through qlmHardware instead of a field.
 * LogInfo passes its arguments on to EventLogger.WriteEntry.
 */
using System;
using System.Timers;
using System.ComponentModel;
using System.IO;
using System.Security.Cryptography.X509Certificates;

namespace QlmLicenseLib
{
    public partial class QlmLicense : IQlmLicense, IDisposable
    {
        #region License Model Evaluation

        /// <summary>
        /// This method returns True if license type param lt parameter is compatible with license model param lm.
        /// </summary>
        /// <param name="lt"></param>
        /// <param name="lm"></param>
        /// <returns></returns>
        public bool LicenseTypeMatchesLicenseModel(ELicenseType lt, ELicenseModel lm)
            {
            // Starts false, so a type that isn't listed under a matched model reaches the return
            // unchanged and the method returns false.
            bool result = false;

            // The model picks an inner switch, and the type must appear in that switch's case
            // list. For example, lm = subscription with lt = Trial falls to the inner default and
            // returns false, while lm = trial with lt = TrialActivation returns true.
            switch (lm)
                {
                // The trial model is the only one that accepts three types, including plain Trial.
                // Every other listed model accepts exactly two.
                case ELicenseModel.trial:
                    switch (lt)
                        {
                        case ELicenseType.Trial:
                        case ELicenseType.TrialComputerKey:
                        case ELicenseType.TrialActivation:
                            result = true;
                            break;
                        // Each inner default only breaks, so the false set on the first line of
                        // the method survives for unlisted types.
                        default: break;
                        }
                    break;

                case ELicenseModel.subscription:
                    switch (lt)
                        {
                        case ELicenseType.SubscriptionComputerKey:
                        case ELicenseType.SubscriptionActivation:
                            result = true;
                            break;
                        default: break;
                        }
                    break;

                // The permanent model accepts the unprefixed Activation type alongside
                // PermanentComputerKey, unlike the other models, whose types all carry the model's
                // prefix.
                case ELicenseModel.permanent:
                    switch (lt)
                        {
                        case ELicenseType.PermanentComputerKey:
                        case ELicenseType.Activation:
                            result = true;
                            break;
                        default: break;
                        }
                    break;

                // Floating models accept only their Floating variants. TrialComputerKey under
                // trial_floating therefore returns false, even though it matches the plain trial
                // model.
                case ELicenseModel.trial_floating:
                    switch (lt)
                        {
                        case ELicenseType.TrialFloatingComputerKey:
                        case ELicenseType.TrialFloatingActivation:
                            result = true;
                            break;
                        default: break;
                        }
                    break;

                case ELicenseModel.subscription_floating:
                    switch (lt)
                        {
                        case ELicenseType.SubscriptionFloatingComputerKey:
                        case ELicenseType.SubscriptionFloatingActivation:
                            result = true;
                            break;
                        default: break;
                        }
                    break;

                case ELicenseModel.permanent_floating:
                    switch (lt)
                        {
                        case ELicenseType.PermanentFloatingComputerKey:
                        case ELicenseType.PermanentFloatingActivation:
                            result = true;
                            break;
                        default: break;
                        }
                    break;

                // Cloud models follow the same rule: only the Cloud variants match, so a floating
                // or plain type passed with a cloud model returns false.
                case ELicenseModel.trial_cloud:
                    switch (lt)
                        {
                        case ELicenseType.TrialCloudComputerKey:
                        case ELicenseType.TrialCloudActivation:
                            result = true;
                            break;
                        default: break;
                        }
                    break;

                case ELicenseModel.subscription_cloud:
                    switch (lt)
                        {
                        case ELicenseType.SubscriptionCloudComputerKey:
                        case ELicenseType.SubscriptionCloudActivation:
                            result = true;
                            break;
                        default: break;
                        }
                    break;

                case ELicenseModel.permanent_cloud:
                    switch (lt)
                        {
                        case ELicenseType.PermanentCloudComputerKey:
                        case ELicenseType.PermanentCloudActivation:
                            result = true;
                            break;
                        default: break;
                        }
                    break;

                // The none model and any enum value not handled above return true for every
                // license type, so an unrecognised model never rejects a type.
                case ELicenseModel.none:
                default:
                    result = true;
                    break;
                }

            return result;
            }
        #endregion

        #region Properties

        /// <summary>
        /// Only stores and returns the flag. This accessor neither reads nor changes any other
        /// state.
        /// </summary>
        public bool SimulateNoConnectivity
            {
            get
                {
                return simulateNoConnectivity;
                }
            set
                {
                simulateNoConnectivity = value;
                }
            }
        /// <summary>
        /// This property allows you to determine how to issue license keys,
        /// based on unique hardware identifier, or also, on additional properties.
        /// </summary>
        public ELicenseBinding LicenseBinding
            {
            // A plain field read. The setter accepts any ELicenseBinding value without checking
            // it.
            get
                {
                return licenseBinding;
                }
            set
                {
                licenseBinding = value;
                }
            }
        /// <summary>
        /// Specifies the common data folder to store License keys
        /// </summary>
        public string StoreKeysCommonDataFolder
            {
            get
                {
                return storeKeysCommonDataFolder;
                }
            // No check is made here, so a null or empty folder is stored as given.
            set
                {
                storeKeysCommonDataFolder = value;
                }
            }
        /// <summary>
        /// Specifies the common data filename to store License keys
        /// </summary>
        public string StoreKeysCommonDataFilename
            {
            get
                {
                return storeKeysCommonDataFilename;
                }
            // Stored as given. Nothing in this accessor combines it with
            // StoreKeysCommonDataFolder.
            set
                {
                storeKeysCommonDataFilename = value;
                }
            }
        /// <summary>
        /// Internal, so only code in this assembly can read or set this flag. It has no accessor
        /// logic beyond the field.
        /// </summary>
        internal bool ReadKeysTryDecryptFirst { get { return readKeysTryDecryptFirst; } set { readKeysTryDecryptFirst = value; } }
        /// <summary>
        /// Specifies either .Net WebService or WCF Service communication protocol
        /// </summary>
        public int CommunicationProtocolType
            {
            get
                {
                return communicationProtocolType;
                }
            set
                {
                // The field is assigned first, so it holds the new value even when wsUtils is
                // still null and nothing else is updated.
                communicationProtocolType = value;
                // When wsUtils is null, the value stays only in the field, and this setter applies
                // nothing to wsUtils later.
                if (wsUtils != null)
                    {
                    // Both settings helpers receive the same number: value here, and on the next
                    // line the field that was just set equal to it.
                    ServiceSettings.SetCommunicationProtocol(wsUtils, value);
                    ProtocolSettings.SetCommunicationProtocol(wsUtils, communicationProtocolType);
                    }
                }
            }
        /// <summary>
        /// A configurable key evaluated when other evaluation mechanisms are not available.
        /// </summary>
        public string EvaluationLicenseKey
            { get { return evaluationLicenseKey; } set { evaluationLicenseKey = value; } }
        /// <summary>
        /// Exceptions to unique hardware identifier value collected from a system
        /// required for licensing.
        /// </summary>
        public string UniqueSystemIdentifierExceptions
            { get { return HardwareIdentifier.GetIdentifierExceptions(qlmHardware); } set { HardwareKeyWriter.SetIdentifierExceptions(qlmHardware, value); } }

        /// <summary>
        /// File path to the public key file
        /// </summary>
        public string LicenseFilePath
            { get { return licenseFilePath; } set { licenseFilePath = value; } }
        /// <summary>
        /// File path to the public ProductProperties file
        /// </summary>
        public string ProductPropertiesFilePath
            { get { return productPropertiesFilePath; } set { productPropertiesFilePath = value; } }
        #endregion

        #region Logging
        /// <summary>
        /// Static, so it can be called without a QlmLicense instance.
        /// </summary>
        public static void LogInfo(int eventID, string module, string message)
        {
                 // Every call passes 4 as the first argument to WriteEntry. The event ID, module
                 // and message pass through unchanged.
                 EventLogger.WriteEntry(4, eventID, module, message);
        }
        #endregion

        /// <summary>
        /// Returns a list of publicly available hosted servers
        /// </summary>
        public static string[] HostedServers
            {
            // There is no setter, so callers cannot replace hostedServers through this property.
            // The static field is shared by all instances.
            get { return hostedServers; }
            }

        /// <summary>
        /// If the LicenseBinding is per Feature, this property contains the feature to which this remote client is bound.
        /// </summary>
        public string LicenseBindingPerFeature
            {
            // A plain field read, with no check against the current LicenseBinding value.
            get { return licenseBindingPerFeature; }
            // Stored as given. Setting it does not change LicenseBinding.
            set { licenseBindingPerFeature = value; }
            }
            }
            }
