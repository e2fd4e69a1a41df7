internal partial class LicenseManager
{
    public bool TryCheckLicense(out string message)
    {
        message = string.Empty;
        string clock = EmptyTextSource.Get();
        return TryActivate(clock, true, out message);
    }

    public bool TryActivate(string key, bool loadDetails, out string message)
    {
        message = string.Empty;
        bool result = true;
        string computerKey = string.Empty;

        try
        {
            LicenseEventWriter.ActivateLicense(license, string.Empty, CustomerName, key, ref computerKey);

            QlmLicenseLib.ILicenseInfo info = LicenseInfoFactory.Create();
            string detail = string.Empty;
            bool found = LicenseFileReader.ParseResults(license, computerKey, ref info, ref detail);
            if (found)
            {
                message = StringAppender.Append(message, detail);
                result = true;
            }
            else
            {
                message = StringAppender.Append(message, detail);
                result = false;
            }

            result &= ValidationChecker.Check(license, false, true, false, false, ref detail);
            message = StringAppender.Append(message, detail);
            ApplyLicenseKey(string.Empty);

            if (loadDetails)
            {
                string infoMessage = string.Empty;
                LicenseComClient client = LicenseDataReader.CreateClient(license);
                activationCode = KeyDecoder.GetActivationKey(this, client, ref infoMessage);
                bool loaded = LicenseInfoLoader.ValidateLicense(client, activationCode, ref infoMessage);
                if (!loaded)
                {
                    message = StringAppender.Append(message, infoMessage);
                }
            }
        }
        catch (System.Exception ex)
        {
            message = StringAppender.Append(message, ExceptionMessageFormatter.GetMessage(ex));
        }

        return result;
    }

    public bool ValidateKey(string key)
    {
        if (!StringChecker.IsNullOrEmpty(key))
        {
            QlmLicenseLib.IQlmCustomerInfo customerInfo = KeyValidator.GetCustomerInfo(license, string.Empty, key);
            if (customerInfo != null)
            {
                return CustomerInfoSerializer.HasCustomer(customerInfo);
            }
        }

        return false;
    }

    public string ProductName
    {
        get => activationMessage;
    }

    public string CustomerName
    {
        get => customerName;
        set => customerName = value;
    }

    public string CustomerEmail
    {
        get => customerEmail;
        set => customerEmail = value;
    }

    public bool IsTrial
    {
        get => allowOffline;
    }

    public bool IsActivated
    {
        get => isTrial;
    }

    public bool IsOffline
    {
        get => isOffline;
    }

    public int DaysRemaining
    {
        get
        {
            if (license != null)
            {
                return DaysLeftReader.GetDaysLeft(license);
            }

            return -1;
        }
    }

    public System.DateTime ExpiryDate
    {
        get
        {
            if (license != null)
            {
                return ExpiryReader.GetExpiryDate(license);
            }

            return System.DateTime.MinValue;
        }
    }

    public int UsageCount
    {
        get => pendingStatus;
    }

    public bool AutoRenew
    {
        set
        {
            if (license != null)
            {
                AutoRenewSetter.Set(license, value);
            }
        }
    }

    public bool TelemetryEnabled
    {
        set
        {
            if (license != null)
            {
                TelemetrySetter.Set(license, value);
            }
        }
    }

    public bool HasFeature(int feature)
    {
        if (license != null)
        {
            return FeatureChecker.IsFeatureEnabled(license, feature);
        }

        return false;
    }

    public QlmLicenseLib.ELicenseStatus Status
    {
        get
        {
            if (license != null)
            {
                return HardwareCodeReader.GetStatus(license);
            }

            return QlmLicenseLib.ELicenseStatus.EKeyNotSet;
        }
    }
}
