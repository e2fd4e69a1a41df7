internal partial class LicenseManager
{
    /// <summary>
    /// Every out value starts as an empty string, so when no license object is held the caller gets
    /// an empty result, status, details and message rather than unassigned values.
    /// </summary>
    public string QueryLicense(string key, int productId, int majorVersion, int minorVersion, out string status, out string details, out string message)
    {
        string result = "";
        status = "";
        details = "";
        message = "";
        if (license != null)
        {
            // The out parameters are passed on by ref, so whatever KeyQuery.Query writes into
            // status, details and message reaches the caller along with its return value.
            result = KeyQuery.Query(license, key, productId, majorVersion, minorVersion, ref status, ref details, ref message);
        }
        return result;
    }

    /// <summary>
    /// Same shape as QueryLicense, but the computer key and computer id are also forwarded to
    /// KeyDetailsQuery.Query.
    /// </summary>
    public string QueryLicenseDetails(string key, string computerKey, string computerId, int productId, int majorVersion, int minorVersion, out string status, out string details, out string message)
    {
        string result = "";
        status = "";
        details = "";
        message = "";
        if (license != null)
        {
            result = KeyDetailsQuery.Query(license, key, computerKey, computerId, productId, majorVersion, minorVersion, ref status, ref details, ref message);
        }
        return result;
    }

    public string ReadLicenseField(string key, string computerKey, string computerId, int productId, int majorVersion, int minorVersion, out string field, out string details, out string message, out string extra)
    {
        string result = "";
        field = "";
        details = "";
        message = "";
        extra = "";
        if (license != null)
        {
            KeyFieldReader.Read(license, key, computerKey, computerId, productId, majorVersion, minorVersion, ref field, ref details, ref message, ref extra);
            // Any return value of Read is not used here; the result is whatever Read wrote into
            // field, so result and field always match.
            result = field;
        }
        return result;
    }

    public QlmLicenseLib.ILicenseInfo GetLicenseInfo(string source, string key, out string error)
    {
        // The default of an interface type is null, so null comes back when no license object is
        // held.
        QlmLicenseLib.ILicenseInfo result = default(QlmLicenseLib.ILicenseInfo);
        string response = null;
        error = "";
        if (license != null)
        {
            // The false flag is fixed here, and the response filled in by Read is dropped; only
            // the result and error reach the caller.
            result = KeyInfoReader.Read(license, source, key, false, ref response, ref error);
        }
        return result;
    }

    public RequestSettings LicenseProduct
    {
        set
        {
            // The trial flag is copied first. Expiry, edition and customer are copied only for a
            // trial with a non-empty edition, and otherwise all three are cleared. For example,
            // trial true with an empty edition clears all three.
            TrialSetter.Set(license, TrialGetter.Get(value));
            if (TrialGetter.Get(value) && !StringChecker.IsNullOrEmpty(EditionGetter.Get(value)))
            {
                ExpirySetter.Set(license, ExpiryGetter.Get(value));
                EditionSetter.Set(license, EditionGetter.Get(value));
                CustomerSetter.Set(license, CustomerGetter.Get(value));
            }
            else
            {
                ExpirySetter.Set(license, "");
                EditionSetter.Set(license, "");
                CustomerSetter.Set(license, "");
            }

            OfflineSetter.Set(license, OfflineGetter.Get(value));
            if (OfflineGetter.Get(value) && !StringChecker.IsNullOrEmpty(EmailGetter.Get(value)))
            {
                EmailSetter.Set(license, EmailGetter.Get(value));
                // Seats starts at -1, but SeatsSetter runs only when parsing succeeds, so an
                // unparsable seats string leaves the seat count as it was.
                int seats = -1;
                if (IntParser.TryParse(SeatsGetter.Get(value), ref seats))
                {
                    SeatsSetter.Set(license, seats);
                }
            }
            else
            {
                // When offline is off or the email is empty, only the email is cleared, and the
                // seat count keeps its earlier value.
                EmailSetter.Set(license, "");
            }
        }
    }

    /// <summary>
    /// Like most of the single-value setters below, this does nothing when no license object is
    /// held.
    /// </summary>
    public string LicenseEdition
    {
        set
        {
            if (license != null)
            {
                EditionSetter.Set(license, value);
            }
        }
    }

    public string LicenseCustomer
    {
        set
        {
            if (license != null)
            {
                CustomerSetter.Set(license, value);
            }
        }
    }

    public string LicenseExpiry
    {
        set
        {
            ExpirySetter.Set(license, value);
        }
    }

    public bool LicenseTrial
    {
        set
        {
            if (license != null)
            {
                TrialSetter.Set(license, value);
            }
        }
    }

    public bool LicenseOffline
    {
        set
        {
            if (license != null)
            {
                OfflineSetter.Set(license, value);
            }
        }
    }

    public string LicenseEmail
    {
        set
        {
            if (license != null)
            {
                EmailSetter.Set(license, value);
            }
        }
    }

    public int LicenseSeats
    {
        set
        {
            if (license != null)
            {
                SeatsSetter.Set(license, value);
            }
        }
    }

    public string LicenseNotes
    {
        set
        {
            if (license != null)
            {
                NotesSetter.Set(license, value);
            }
        }
    }
}
