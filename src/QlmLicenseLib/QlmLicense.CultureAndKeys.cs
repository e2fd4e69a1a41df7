/*
 * Exposes license settings as properties that mostly keep no state of their own and pass reads and
 * writes straight to one of two helper objects. Culture, language detection and client address go
 * to wsUtils; keys and key-handling flags go to netLicenseMgr. EnableMultibyte is kept only in a
 * field of this class, and BackwardCompatible is written both to netLicenseMgr and to a local
 * field.
 */
using System.Security;

namespace QlmLicenseLib
{
    public partial class QlmLicense : IQlmLicense
    {
        // IQlmLicense properties
        public bool EnableMultibyte
        {
            get
            {
                // Unlike the other properties here, this value is held in a field of this class
                // rather than in a helper object.
                return enableMultibyte;
            }

            set
            {
                enableMultibyte = value;
            }
        }

        public bool EnableClientLanguageDetection
        {
            get
            {
                // The value lives in wsUtils, so a change made directly on wsUtils shows up
                // through this getter too.
                return wsUtils.EnableClientLanguageDetection;
            }

            set
            {
                wsUtils.EnableClientLanguageDetection = value;
            }
        }

        public string CultureName
        {
            get
            {
                return wsUtils.CultureName;
            }

            set
            {
                wsUtils.CultureName = value;
            }
        }

        public string ClientIpAddress
        {
            get
            {
                return wsUtils.ClientIpAddress;
            }

            set
            {
                wsUtils.ClientIpAddress = value;
            }
        }

        public string PrivateKey
        {
            // SecuritySafeCritical on each netLicenseMgr accessor lets security-transparent
            // callers use it under the .NET code access security model.
            [SecuritySafeCritical]
            get
            {
                return netLicenseMgr.PrivateKey;
            }

            [SecuritySafeCritical]
            set
            {
                netLicenseMgr.PrivateKey = value;
            }
        }

        public string PublicKey
        {
            [SecuritySafeCritical]
            get
            {
                return netLicenseMgr.PublicKey;
            }

            [SecuritySafeCritical]
            set
            {
                netLicenseMgr.PublicKey = value;
            }
        }

        public bool BackwardCompatible
        {
            [SecuritySafeCritical]
            get
            {
                return netLicenseMgr.BackwardCompatible;
            }

            [SecuritySafeCritical]
            set
            {
                netLicenseMgr.BackwardCompatible = value;

                // The getter reads only netLicenseMgr, so this local copy just tracks the last
                // value assigned through this setter.
                backwardCompatible = value;
            }
        }

        public bool AllowGenericKeys
        {
            [SecuritySafeCritical]
            get
            {
                return netLicenseMgr.AllowGenericKeys;
            }

            [SecuritySafeCritical]
            set
            {
                netLicenseMgr.AllowGenericKeys = value;
            }
        }

        public bool EvaluationPerUser
        {
            [SecuritySafeCritical]
            get
            {
                return netLicenseMgr.EvaluationPerUser;
            }

            [SecuritySafeCritical]
            set
            {
                netLicenseMgr.EvaluationPerUser = value;
            }
        }

    }
}
