using System;
using System.Xml.Linq;
using QlmLicenseLib;

/// <summary>
/// Sends license requests to the server for licenses that match one or more selectors.
/// </summary>
internal static partial class LicenseExtensions
{
    /// <summary>
    /// Reads selectors from the XML passed on the command line.
    /// </summary>
    /// <param name="commandline">A reference to the full command line.</param>
    /// <param name="username">Output parameter for the username that matched.</param>
    /// <param name="email">Output parameter for the email that matched.</param>
    /// <param name="company">Output parameter for the company that matched.</param>
    /// <param name="license_number">Output parameter for the license number that matched.</param>
    public static bool ReadLicenseFields(string commandline, out string username, out string email, out string company, out string license_number)
    {
        // The loader result decides everything below. A null result means no selector XML, and the
        // method then returns false with all four outputs left empty.
        XElement selectors = null;
        bool gotXmlSelectors = false;
        selectors = LicenseXmlLoader.Load(commandline);
        if (selectors != null)
        {
            gotXmlSelectors = true;
        }

        // The outputs are set after loading but before any lookup, so every path out of the method
        // leaves them assigned, as C# requires for out parameters.
        username = string.Empty;
        email = String.Empty;
        company = String.Empty;
        license_number = String.Empty;

        // Get selectors in XML format
        if (gotXmlSelectors)
        {
            // Each field is looked up with an array of two element names rather than a single
            // name. A missing element leaves the field as an empty string, so callers cannot tell
            // a missing selector from an empty one.
            XElement eUsername = ElementFinder.Find(selectors, new string[] { StringTable.ouz(45887), StringTable.ouz(46035) });
            if (eUsername != null)
            {
                username = XmlValueReader3.Read(eUsername);
            }

            XElement eEmail = ElementFinder.Find(selectors, new string[] { StringTable.ouz(46049), StringTable.ouz(46061) });
            if (eEmail != null)
            {
                email = XmlValueReader3.Read(eEmail);
            }

            XElement eCompany = ElementFinder.Find(selectors, new string[] { StringTable.ouz(46073), StringTable.ouz(46079) });
            if (eCompany != null)
            {
                company = XmlValueReader3.Read(eCompany);
            }

            XElement eLicenseNumber = ElementFinder.Find(selectors, new string[] { StringTable.ouz(45969), StringTable.ouz(45974) });
            if (eLicenseNumber != null)
            {
                license_number = XmlValueReader3.Read(eLicenseNumber);
            }
        }
        // True only means selector XML was found. It can still be true when none of the four
        // fields was present.
        return gotXmlSelectors;
    }


    /// <summary>
    /// Sends a request with a value and a flag.
    /// </summary>
    /// <param name="Server">A server connection.</param>
    /// <param name="username">Username for the request.</param>
    /// <param name="value">Value to send.</param>
    /// <param name="flag">Flag to send.</param>
    public static string RequestWithFlag(this QlmLicense Server, string username, string value, bool flag)
    {
        string returnString;
        // Each pair couples a parameter name from the string table with its value. A bool,
        // DateTime or object value is boxed into the object slot, and how it is serialised is left
        // to Query.
        returnString = LicenseServiceClient.Query(Server, username, StringTable.ouz(45983), new (string, object)[]
        {
            (StringTable.ouz(45668), value),
            (StringTable.ouz(45685), flag),
        });
        return returnString;
    }

    /// <summary>
    /// Sends a request with a value and an expiry date.
    /// </summary>
    /// <param name="Server">A server connection.</param>
    /// <param name="username">Username for the request.</param>
    /// <param name="value">Value to send.</param>
    /// <param name="compareDate">Date to send.</param>
    public static string RequestWithExpiry(this QlmLicense Server, string username, string value, DateTime compareDate)
    {
        string returnString;
        // The date goes out as a DateTime value, so its Kind and time of day are passed along
        // unchanged.
        returnString = LicenseServiceClient.Query(Server, username, StringTable.ouz(45575), new (string, object)[]
        {
            (StringTable.ouz(45590), value),
            (StringTable.ouz(45607), compareDate)
        });
        return returnString;
    }

    /// <summary>
    /// Sends a request with a key value.
    /// </summary>
    /// <param name="Server">A server connection.</param>
    /// <param name="username">Username for the request.</param>
    /// <param name="value">Value to send.</param>
    public static string RequestWithKey(this QlmLicense Server, string username, string value)
    {
        string returnString;
        // Only one parameter goes with this command. An empty or null value is passed on to Query
        // unchanged.
        returnString = LicenseServiceClient.Query(Server, username, StringTable.ouz(45801), new (string, object)[]
        {
            (StringTable.ouz(45696), value)
        });

        return returnString;
    }

    /// <summary>
    /// Sends a request with a value and a start date.
    /// </summary>
    /// <param name="Server">A server connection.</param>
    /// <param name="username">Username for the request.</param>
    /// <param name="value">Value to send.</param>
    /// <param name="startDate">Date to send.</param>
    public static string RequestWithStartDate(this QlmLicense Server, string username, string value, DateTime startDate)
    {
        string returnString;
        // The start date is passed through without any check against the current time or against
        // other dates.
        returnString = LicenseServiceClient.Query(Server, username, StringTable.ouz(45713), new (string, object)[]
        {
            (StringTable.ouz(45733), value),
            (StringTable.ouz(45751), startDate)
        });
        return returnString;
    }

    /// <summary>
    /// Sends a request with a product code.
    /// </summary>
    /// <param name="Server">A server connection.</param>
    /// <param name="username">Username for the request.</param>
    /// <param name="value">Value to send.</param>
    public static string RequestWithProductCode(this QlmLicense Server, string username, string value)
    {
        string returnString;
        returnString = LicenseServiceClient.Query(Server, username, StringTable.ouz(45396), new (string, object)[]
        {
            (StringTable.ouz(45419), value)
        });
        return returnString;
    }

    /// <summary>
    /// Sends a request with an email.
    /// </summary>
    /// <param name="Server">A server connection.</param>
    /// <param name="username">Username for the request.</param>
    /// <param name="email">Email to send.</param>
    public static string RequestWithEmail(this QlmLicense Server, string username, string email)
    {
        string returnString;
        returnString = LicenseServiceClient.Query(Server, username, StringTable.ouz(45314), new (string, object)[]
        {
            (StringTable.ouz(45346), email)
        });
        return returnString;
    }

    /// <summary>
    /// Sends a request with a value and an object value.
    /// </summary>
    /// <param name="Server">A server connection.</param>
    /// <param name="username">Username for the request.</param>
    /// <param name="selector">Value to send.</param>
    /// <param name="value">Object value to send.</param>
    public static string RequestWithObjectValue(this QlmLicense Server, string username, string selector, object value)
    {
        string returnString;
        // selector is sent as a string, while value may be any object, including null. Nothing
        // here checks its type before it goes to Query.
        returnString = LicenseServiceClient.Query(Server, username, StringTable.ouz(45358), new (string, object)[]
        {
            (StringTable.ouz(45454), selector),
            (StringTable.ouz(45469), value)
        });
        return returnString;
    }

    /// <summary>
    /// Sends a request with a key and an object value.
    /// </summary>
    /// <param name="Server">A server connection.</param>
    /// <param name="username">Username for the request.</param>
    /// <param name="selector">Value to send.</param>
    /// <param name="value">Object value to send.</param>
    public static string RequestWithObjectAndKey(this QlmLicense Server, string username, string selector, object value)
    {
        string returnString;
        // This uses the same shape as RequestWithObjectValue but a different command entry and
        // different parameter-name entries, so the two must not be swapped.
        returnString = LicenseServiceClient.Query(Server, username, StringTable.ouz(45130), new (string, object)[]
        {
            (StringTable.ouz(45148), selector),
            (StringTable.ouz(45163), value)
        });
        return returnString;
    }

    /// <summary>
    /// Sends a request with a company.
    /// </summary>
    /// <param name="Server">A server connection.</param>
    /// <param name="username">Username for the request.</param>
    /// <param name="company">Company to send.</param>
    public static string RequestWithCompany(this QlmLicense Server, string username, string company)
    {
        string returnString;
        returnString = LicenseServiceClient.Query(Server, username, StringTable.ouz(45164), new (string, object)[]
        {
            (StringTable.ouz(45182), company)
        });
        return returnString;
    }

    /// <summary>
    /// Sends a request with a value and a renewal date.
    /// </summary>
    /// <param name="Server">A server connection.</param>
    /// <param name="username">Username for the request.</param>
    /// <param name="value">Value to send.</param>
    /// <param name="renewal">Date to send.</param>
    public static string RequestWithRenewal(this QlmLicense Server, string username, string value, DateTime renewal)
    {
        string returnString;
        // The renewal date is sent as given, with no check that it lies after any other date.
        returnString = LicenseServiceClient.Query(Server, username, StringTable.ouz(45069), new (string, object)[]
        {
            (StringTable.ouz(45083), value),
            (StringTable.ouz(45095), renewal)
        });
        return returnString;
    }

    /// <summary>
    /// Sends a request and passes the reply through a reference value.
    /// </summary>
    /// <param name="Server">A server connection.</param>
    /// <param name="username">Username for the request.</param>
    /// <param name="value">Value to send.</param>
    /// <param name="refValue">Value updated from the reply.</param>
    public static string RequestWithRefValue(this QlmLicense Server, string username, string value, ref string refValue)
    {
        string returnString;
        returnString = LicenseServiceClient.Query(Server, username, StringTable.ouz(45108), new (string, object)[]
        {
            (StringTable.ouz(45256), value)
        });
        // Both refValue and returnString go to Swap by reference, so either may be rewritten there.
        // The string returned is whatever Swap leaves in returnString, not necessarily the raw
        // server reply.
        ReferenceSwapper.Swap(returnString, ref refValue, ref returnString);
        return returnString;
    }

    /// <summary>
    /// Sends a request with a trial flag.
    /// </summary>
    /// <param name="Server">License instance</param>
    /// <param name="username">Username for the request.</param>
    /// <param name="value">Value to send.</param>
    /// <param name="secondValue">Second value to send.</param>
    /// <param name="trial">Selects which flag text is sent.</param>
    /// <param name="thirdValue">Third value to send.</param>
    public static string RequestWithTrialFlag(this QlmLicense Server, string username, string value, string secondValue, bool trial, string thirdValue)
    {
        // The bool is never sent as it is. It only chooses which of two table strings goes out as
        // the flag parameter.
        string flagText = trial ? StringTable.ouz(45276) : StringTable.ouz(45264);
        string returnString;
        // Five name/value pairs are sent. The last one is a fixed table string that does not
        // depend on any argument.
        returnString = LicenseServiceClient.Query(Server, username, StringTable.ouz(45290), new (string, object)[]
        {
            (StringTable.ouz(45310), value),
            (StringTable.ouz(45199), secondValue),
            (StringTable.ouz(45207), flagText),
            (StringTable.ouz(45217), thirdValue),
            (StringTable.ouz(45222), StringTable.ouz(45235))
        });
        // Swap takes this by ref, and C# requires a ref argument to be definitely assigned before
        // the call, so it has to start as an empty string.
        string reply = string.Empty;
        // reply only receives what Swap writes into it and is then dropped. Only the possibly
        // rewritten returnString reaches the caller.
        ReferenceSwapper.Swap(returnString, ref reply, ref returnString);
        return returnString;
    }

    /// <summary>
    /// Sends a request with a trial flag and returns a value from the reply.
    /// </summary>
    /// <param name="Server">License instance</param>
    /// <param name="username">Username for the request.</param>
    /// <param name="value">Value to send.</param>
    /// <param name="secondValue">Second value to send.</param>
    /// <param name="trial">Selects which flag text is sent.</param>
    /// <param name="thirdValue">Third value to send.</param>
    /// <param name="reply">Value read from the reply.</param>
    public static string RequestWithOutValue(this QlmLicense Server, string username, string value, string secondValue, bool trial, string thirdValue, out string reply)
    {
        // The out value is assigned first so it is definitely assigned before being passed by ref
        // to Swap. If Query throws, the method exits without the caller seeing a value.
        reply = string.Empty;
        // This uses a different set of table entries from RequestWithTrialFlag, so changing one
        // method's flag texts does not affect the other.
        string flagText = trial ? StringTable.ouz(85813) : StringTable.ouz(85801);
        string returnString;
        returnString = LicenseServiceClient.Query(Server, username, StringTable.ouz(85955), new (string, object)[]
        {
            (StringTable.ouz(85974), value),
            (StringTable.ouz(85991), secondValue),
            (StringTable.ouz(85999), flagText),
            (StringTable.ouz(86009), thirdValue),
            (StringTable.ouz(86014), StringTable.ouz(85899))
        });
        ReferenceSwapper.Swap(returnString, ref reply, ref returnString);
        return returnString;
    }
}
