internal partial class LicenseManager
{
    public bool TryCheckLicense(out string message)
    {
        message = string.Empty;
        string clock = ClockSource.rbb();
        return TryActivate(clock, true, out message);
    }

    public bool TryActivate(string key, bool loadDetails, out string message)
    {
        message = string.Empty;
        bool result = true;
        string computerKey = string.Empty;

        try
        {
            LicenseEventWriter.rew(license, string.Empty, CustomerName, key, ref computerKey);

            QlmLicenseLib.ILicenseInfo info = LicenseInfoFactory.qzn();
            string detail = string.Empty;
            bool found = LicenseFileReader.rey(license, computerKey, ref info, ref detail);
            if (found)
            {
                message = StringAppender.pgy(message, detail);
                result = true;
            }
            else
            {
                message = StringAppender.pgy(message, detail);
                result = false;
            }

            result &= ValidationChecker.pgs(license, false, true, false, false, ref detail);
            message = StringAppender.pgy(message, detail);
            ApplyLicenseKey(string.Empty);

            if (loadDetails)
            {
                string infoMessage = string.Empty;
                LicenseComClient client = LicenseDataReader.rfc(license);
                activationCode = KeyDecoder.rfe(this, client, ref infoMessage);
                bool loaded = LicenseInfoLoader.rfg(client, activationCode, ref infoMessage);
                if (!loaded)
                {
                    message = StringAppender.pgy(message, infoMessage);
                }
            }
        }
        catch (System.Exception ex)
        {
            message = StringAppender.pgy(message, ExceptionMessageFormatter.phu(ex));
        }

        return result;
    }

    public bool ValidateKey(string key)
    {
        if (!StringChecker.pfo(key))
        {
            QlmLicenseLib.IQlmCustomerInfo customerInfo = KeyValidator.rfi(license, string.Empty, key);
            if (customerInfo != null)
            {
                return CustomerInfoSerializer.rfk(customerInfo);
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
                return ProductVersionReader.rfm(license);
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
                return ExpiryReader.rfo(license);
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
                AutoRenewSetter.rbj(license, value);
            }
        }
    }

    public bool TelemetryEnabled
    {
        set
        {
            if (license != null)
            {
                TelemetrySetter.rfq(license, value);
            }
        }
    }

    public bool HasFeature(int feature)
    {
        if (license != null)
        {
            return FeatureChecker.rfs(license, feature);
        }

        return false;
    }

    public QlmLicenseLib.ELicenseStatus Status
    {
        get
        {
            if (license != null)
            {
                return HardwareCodeReader.rfu(license);
            }

            return QlmLicenseLib.ELicenseStatus.EKeyNotSet;
        }
    }
}
