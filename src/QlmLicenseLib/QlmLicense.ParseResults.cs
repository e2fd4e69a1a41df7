/*
 * Turns the XML result string of a license operation into values on an ILicenseInfo object and a
 * readable message. ParseResults first screens the string with IsGoodResults, then loads it into
 * an XmlDocument and walks a fixed sequence of optional child elements under a QlmLicenseResult
 * root. Each element it finds is copied either through LicenseInfo setters or through m_Client,
 * which holds per-license state such as return status, error codes and numeric attributes. The ref
 * message is reset on entry and then built up from several elements and from failed conversions,
 * while the bool result starts true and is only ever switched to false. Because m_Client's return
 * status is read and written at several points, the order of the element checks decides which
 * status wins when a result carries more than one warning, error or server code.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Globalization;
using System.IO.IsolatedStorage;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.ServiceModel;
using System.Text;
using System.Text.Json;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace QlmLicenseLib
{
    public partial class QlmLicense : IQlmLicense, IDisposable
    {
        /// <summary>
        /// Returns false when IsGoodResults rejects the string, when an error element is present,
        /// when errorServer holds a code other than NoError, or when an exception reaches the outer
        /// catch. In every other case it returns true, even if warnings or parse notes were
        /// appended to message. With a null licenseInfo the guarded steps only add to message.
        /// </summary>
        public bool ParseResults(String results, ref ILicenseInfo licenseInfo, ref string message)
        {
            // Starts true. The error, errorServer and outer-catch paths are the only later
            // assignments, and each sets it to false, so once false it stays false.
            bool result = true;
            // Cleared first so the caller never gets back text from an earlier call. Every later
            // step either appends to this value or fills it only while it is still empty.
            message = string.Empty;
            try
            {
                //check results for error or emptyness
                if (!IsGoodResults(results))
                {
                    // Leaves message empty and licenseInfo untouched, since
                    // InitFieldsForParseResults has not run yet.
                    return false;
                }

                if (licenseInfo != null)
                {
                    // Runs once, before any element is copied, so whatever it sets up is in place
                    // for the setters below. It is skipped when there is no license info.
                    InitFieldsForParseResults(licenseInfo);
                }

                XmlDocument doc = new XmlDocument();
                // A null resolver keeps LoadXml from fetching external DTDs or entities referenced
                // by the results text.
                doc.XmlResolver = null;
                // Malformed XML throws here and goes straight to the outer catch, which appends
                // the GetResultException text and returns false.
                doc.LoadXml(results);

                // A bare name selected from the document node matches only the document element.
                // If that element is not named QlmLicenseResult, every step in the block is
                // skipped and the method returns true with an empty message.
                XmlNode root = doc.SelectSingleNode("QlmLicenseResult");
                if (root != null)
                {
                    XmlNode hasError = root.SelectSingleNode("HasError");
                    if (hasError != null)
                    {
                        // HasError text only seeds message; it does not change result or the
                        // return status.
                        message = hasError.InnerText;
                    }

                    
                    // The whole text content of JsonLicense is passed on unchanged.
                    XmlNode jsonRoot = root.SelectSingleNode("JsonLicense");
                    if (jsonRoot != null && licenseInfo != null)
                    {
                        ((LicenseInfo)licenseInfo).SetKeyJsonString(jsonRoot.InnerText);
                    }

                    XmlNode warning = root.SelectSingleNode("Warning");
                    if (warning != null && licenseInfo != null)
                    {
                        ((LicenseInfo)licenseInfo).SetWarningMessage(warning.InnerText);
                    }
                    // The Error check runs after the warning text is stored, so the text is kept
                    // even when the status stays Error. Later steps such as the error and
                    // errorServerplus elements can still change the status again.
                    if (warning != null && licenseInfo != null && m_Client.GetReturnStatus(licenseInfo) != ReturnStatus.Error)
                    {
                        //Overwrite existing status with warning only if no recorded error occured.
                        m_Client.SetReturnStatus(licenseInfo, ReturnStatus.Warning);
                    }

                    // GUID and the four status elements below are passed on as raw strings, with
                    // no conversion done here, not even for Status_int.
                    XmlNode guid = root.SelectSingleNode("GUID");
                    if (guid != null && licenseInfo != null)
                    {
                        ((LicenseInfo)licenseInfo).SetProductGUID(guid.InnerText);
                    }

                    XmlNode status = root.SelectSingleNode("Status");
                    if (status != null && licenseInfo != null)
                    {
                        ((LicenseInfo)licenseInfo).SetStatus(status.InnerText);
                    }

                    XmlNode status_int = root.SelectSingleNode("Status_int");
                    if (status_int != null && licenseInfo != null)
                    {
                        ((LicenseInfo)licenseInfo).SetStatus_int(status_int.InnerText);
                    }

                    XmlNode status_text = root.SelectSingleNode("Status_Text");
                    if (status_text != null && licenseInfo != null)
                    {
                        ((LicenseInfo)licenseInfo).SetStatusText(status_text.InnerText);
                    }

                    XmlNode status_Message = root.SelectSingleNode("Status_Message");
                    if (status_Message != null && licenseInfo != null)
                    {
                        ((LicenseInfo)licenseInfo).SetStatusMessage(status_Message.InnerText);
                    }

                    XmlNode tagData = root.SelectSingleNode("TagData");
                    if (tagData != null)
                    {
                        // Appended with a leading line break even when message is empty, so
                        // message can begin with a newline. These text-only elements need no
                        // license info.
                        message += Environment.NewLine + tagData.InnerText;
                    }

                    XmlNode summary = root.SelectSingleNode("Summary");
                    if (summary != null)
                    {
                        // Summary follows TagData on its own line, under the same appending rule.
                        message += Environment.NewLine + summary.InnerText; ;
                    }

                    // This lowercase element is distinct from HasError above. Its presence alone
                    // makes the result false, with or without license info. Its text is stored as
                    // error text and the status is forced to Error, overriding a Warning set
                    // above.
                    XmlNode error = root.SelectSingleNode("error");
                    if (error != null)
                    {
                        if (licenseInfo != null)
                        {
                            ((LicenseInfo)licenseInfo).SetErrorText(error.InnerText);
                            m_Client.SetReturnStatus(licenseInfo, ReturnStatus.Error);
                        }
                        result = false;
                    }

                    XmlNode errorplus = root.SelectSingleNode("errorplus");
                    if (errorplus != null)
                    {
                        if (licenseInfo != null)
                        {
                            // errorplus stores its text through m_Client but, unlike error, leaves
                            // result and the return status unchanged.
                            m_Client.SetErrorText(licenseInfo, errorplus.InnerText);
                        }                          
                        String content = Environment.NewLine + errorplus.InnerText;
                        if (!string.IsNullOrEmpty(message))
                        {
                            message += content;
                        }
                        else
                        {
                            // With nothing in message yet, the Release level text is used as a
                            // heading. For example, an errorplus of X on an otherwise empty result
                            // gives that heading, a line break and X.
                            message = LicenseError.MessageFromCode(EErrorLevel.Release) + content;
                        }
                    }

                    XmlNode errorServer = root.SelectSingleNode("errorServer");
                    if (errorServer != null)
                    {
                        if (licenseInfo != null)
                        {
                            try
                            {
                                // The text must be a decimal integer, and it is cast to
                                // EServerErrorCode without a range check. Text that
                                // Convert.ToInt32 rejects throws before the setter runs, and the
                                // empty catch leaves the previous code, status and result as they
                                // were.
                                this.m_Client.SetServerErrorCode(licenseInfo, (EServerErrorCode)Convert.ToInt32(errorServer.InnerText));
                                // Any code other than NoError marks the status Error and the
                                // result false; NoError leaves both alone.
                                if(this.m_Client.GetServerErrorCode(licenseInfo) != EServerErrorCode.NoError)
                                {
                                    this.m_Client.SetReturnStatus(licenseInfo, ReturnStatus.Error);
                                    result = false;    
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                    else
                    {
                        // Read only when errorServer is absent, so when both elements appear
                        // errorServerplus is ignored.
                        XmlNode errorServerplus = root.SelectSingleNode("errorServerplus");
                        if (errorServerplus != null)
                        {
                            if (licenseInfo != null)
                            {
                                try
                                {
                                    // A non-numeric value falls back to NoError in the catch below
                                    // instead of being skipped.
                                    this.m_Client.SetServerErrorCode(licenseInfo, (EServerErrorCode)Convert.ToInt32(errorServerplus.InnerText));
                                }
                                catch
                                {
                                    this.m_Client.SetServerErrorCode(licenseInfo, EServerErrorCode.NoError);
                                }
                                // Whatever code was stored, the status becomes Success, replacing
                                // an Error or Warning set by earlier elements. Result is not
                                // touched, so an earlier error element still makes the method
                                // return false.
                                this.m_Client.SetReturnStatus(licenseInfo, ReturnStatus.Success);                                
                            }
                        }
                    }


                    XmlNode szErrorClient = root.SelectSingleNode("errorClient");
                    if (szErrorClient != null)
                    {
                        if (licenseInfo != null)
                        {
                            // There is no inner try here, so non-numeric or empty text throws to
                            // the outer catch and stops the parse with false.
                            this.m_Client.SetClientErrorCode(licenseInfo, Convert.ToInt32(szErrorClient.InnerText));
                        }

                        if (string.IsNullOrEmpty(message))
                        {
                            // This only fills an empty message. The code's message template is
                            // formatted with licenseInfo as its first argument, and a null
                            // licenseInfo renders as empty text.
                            message = String.Format(LicenseError.MessageFromCode(szErrorClient.InnerText), licenseInfo);
                        }
                    }

                    XmlNode errorClientplus = root.SelectSingleNode("errorClientplus");
                    if (errorClientplus != null)
                    {
                        if (licenseInfo != null)
                        {
                            // Handled the same way as errorClient. If both elements are present,
                            // this code overwrites the one stored above. Its message is used only
                            // if message is still empty at this point.
                            this.m_Client.SetClientErrorCode(licenseInfo, Convert.ToInt32(errorClientplus.InnerText));
                        }

                        if (string.IsNullOrEmpty(message))
                        {
                            message = String.Format(LicenseError.MessageFromCode(errorClientplus.InnerText), licenseInfo);
                        }
                    }

                    // Version parts are passed on as strings; no parsing happens here.
                    XmlNode product_major_version = root.SelectSingleNode("product_major_version");
                    if (product_major_version != null && licenseInfo != null)
                    {
                        ((LicenseInfo)licenseInfo).SetProductMajorVersion(product_major_version.InnerText);
                    }

                    XmlNode product_minor_version = root.SelectSingleNode("product_minor_version");
                    if (product_minor_version != null && licenseInfo != null)
                    {
                        ((LicenseInfo)licenseInfo).SetProductMinorVersion(product_minor_version.InnerText);
                    }

                    XmlNode serverGUID = root.SelectSingleNode("serverGUID");
                    if (serverGUID != null)
                    {
                        if (licenseInfo != null)
                        {
                            String sGuid = serverGUID.InnerText;

                            // An empty GUID and one that the Guid constructor rejects both end up
                            // in the same bool overload of SetServerGuid.
                            if (!string.IsNullOrEmpty(sGuid))
                            {
                                try
                                {
                                    //verify it is a correct guid
                                    ((LicenseInfo)licenseInfo).SetServerGuid(new Guid(sGuid));
                                }
                                catch
                                {
                                    //if not set a default value
                                    ((LicenseInfo)licenseInfo).SetServerGuid(true);
                                }
                            }
                            else
                            {
                                ((LicenseInfo)licenseInfo).SetServerGuid(true);
                            }

                        }
                    }

                    // Set to true once an email, a recipient or a user purchase id other than -1
                    // has been stored and reads back non-empty through its getter.
                    bool hasValidation = false;
                    XmlNode email = root.SelectSingleNode("email");
                    // The email, recipient, companyid and userpurchaseid steps call licenseInfo
                    // without a null check. When licenseInfo is null and the element is present,
                    // the resulting NullReferenceException goes to the outer catch and the method
                    // returns false.
                    if (email != null)
                    {
                        ((LicenseInfo)licenseInfo).SetEmail(email.InnerText);
                        // The check uses the value as read back from LicenseInfo, not the raw
                        // element text.
                        if (!string.IsNullOrEmpty(((LicenseInfo)licenseInfo).GetEmail()))
                        {
                            hasValidation = true;
                        }
                    }
                    XmlNode recipient = root.SelectSingleNode("recipient");
                    if (recipient != null)
                    {
                        ((LicenseInfo)licenseInfo).SetRecipient(recipient.InnerText);
                        if (!string.IsNullOrEmpty(((LicenseInfo)licenseInfo).GetRecipient()))
                        {
                            hasValidation = true;
                        }
                    }

                    XmlNode companyid = root.SelectSingleNode("companyid");
                    // There is no inner try here: empty or non-numeric text throws to the outer
                    // catch, which skips every later element.
                    if (companyid != null)
                    {
                        ((LicenseInfo)licenseInfo).SetCompanyId(Convert.ToInt32(companyid.InnerText));
                    }

                    XmlNode userpurchaseid = root.SelectSingleNode("userpurchaseid");
                    if (userpurchaseid != null)
                    {
                        ((LicenseInfo)licenseInfo).SetUserPurchaseId(userpurchaseid.InnerText);
                        // -1 counts as no purchase id. The value is still stored, but
                        // hasValidation is not set for it.
                        if (!string.IsNullOrEmpty(((LicenseInfo)licenseInfo).GetUserPurchaseId()) &&
                            !string.Equals(((LicenseInfo)licenseInfo).GetUserPurchaseId(), "-1"))
                        {
                            hasValidation = true;
                        }
                    }

                    // machine holds the activated machine name as plain text; macAddress below
                    // fills the machine UId separately.
                    XmlNode machine = root.SelectSingleNode("machine");
                    if (machine != null && licenseInfo != null)
                    {
                        ((LicenseInfo)licenseInfo).SetActivatedMachine(machine.InnerText);
                    }

                    XmlNode macAddress = root.SelectSingleNode("macAddress");
                    if (macAddress != null && licenseInfo != null)
                    {
                        // Surrounding whitespace is trimmed before the JSON check, so an array
                        // with leading spaces is still detected.
                        var payload = macAddress.InnerText?.Trim();

                        if (!string.IsNullOrEmpty(payload))
                        {
                            try
                            {
                                // Text enclosed in square brackets is read as a JSON array of
                                // MachineUidMapping; anything else is stored as a single UId. For
                                // example, a two-element array stores both mappings and takes the
                                // UId from the first, while an empty array or invalid JSON stores
                                // the raw text, brackets included.
                                if (payload.StartsWith("[") && payload.EndsWith("]"))
                                {
                                    // System.Text.Json matches property names case-sensitively by
                                    // default, so JSON fields whose names differ only in case stay
                                    // at their defaults.
                                    var mapped = JsonSerializer.Deserialize<List<MachineUidMapping>>(payload);
                                    if (mapped != null && mapped.Count > 0)
                                    {
                                        ((LicenseInfo)licenseInfo).SetMachineUIdMappings(mapped);
                                        ((LicenseInfo)licenseInfo).SetActivatedMachineUId(mapped[0].MachineUId);
                                    }
                                    else
                                    {
                                        ((LicenseInfo)licenseInfo).SetActivatedMachineUId(payload);
                                    }
                                }
                                else
                                {
                                    ((LicenseInfo)licenseInfo).SetActivatedMachineUId(payload);
                                }
                            }
                            catch
                            {
                                ((LicenseInfo)licenseInfo).SetActivatedMachineUId(payload);
                            }
                        }
                    }

                    // altplainline is copied verbatim.
                    XmlNode altplainline = root.SelectSingleNode("altplainline");
                    if (altplainline != null && licenseInfo != null)
                    {
                        ((LicenseInfo)licenseInfo).SetAltPlainLine(altplainline.InnerText);
                    }

                    XmlNode dateActivated = root.SelectSingleNode("dateActivated");
                    if (dateActivated != null)
                    {
                        // XmlConvert.ToDateTime accepts only XML Schema date-time forms, and Local
                        // mode converts the value to local time. A rejected value is swallowed by
                        // the empty catch, leaving the activation date unchanged.
                        if (!string.IsNullOrEmpty(dateActivated.InnerText))
                        {
                            try
                            {
                                ((LicenseInfo)licenseInfo).SetActivationDate(XmlConvert.ToDateTime(dateActivated.InnerText, XmlDateTimeSerializationMode.Local));
                            }
                            catch { }
                        }
                    }
                    XmlNode dateEnd = root.SelectSingleNode("dateEnd");
                    if (dateEnd != null)
                    {
                        // The same rules as dateActivated apply: an empty element is skipped, and
                        // a bad value leaves the end date as it was.
                        if (!string.IsNullOrEmpty(dateEnd.InnerText))
                        {
                            try
                            {
                                ((LicenseInfo)licenseInfo).SetEndDate(XmlConvert.ToDateTime(dateEnd.InnerText, XmlDateTimeSerializationMode.Local));
                            }
                            catch { }
                        }
                    }

                    XmlNode licenseType = root.SelectSingleNode("licenseType");
                    if (licenseType != null && licenseInfo != null)
                    {
                        ((LicenseInfo)licenseInfo).SetLicenseType(licenseType.InnerText);
                    }

                    XmlNode licenseModel = root.SelectSingleNode("licenseModel");
                    if (licenseModel != null)
                    {
                        // Enum.Parse is case-sensitive and accepts either a member name or a
                        // number. A number with no matching member still parses, while an unknown
                        // name throws and is ignored.
                        if (!string.IsNullOrEmpty(licenseModel.InnerText))
                        {
                            try
                            {
                                ((LicenseInfo)licenseInfo).SetLicenseModel((ELicenseModel)Enum.Parse(typeof(ELicenseModel), licenseModel.InnerText));
                            }
                            catch { }
                        }
                    }

                    if (licenseInfo != null)
                    {
                        // Stays empty if no LicenseDefinition element is found, and the empty
                        // string is still handed to deserialization below.
                        string cLicenseDefinition = string.Empty;
                        try
                        {
                            XmlNode objLicenseDefinition;
                            // The // path finds the element anywhere in the document, not only
                            // under the root. The header/ path below is tried only if that finds
                            // nothing.
                            objLicenseDefinition = doc.SelectSingleNode("//" + LicenseDefinition.LICENSE_DEFINITION);
                            if (objLicenseDefinition == null)
                            {
                                objLicenseDefinition = doc.SelectSingleNode("header/" + LicenseDefinition.LICENSE_DEFINITION);
                            }

                            // When neither path matches, objLicenseDefinition is null and this
                            // line throws. The catch turns that into the LDNotFound message with
                            // the exception text, instead of ending the parse.
                            cLicenseDefinition = objLicenseDefinition.InnerText;
                        }
                        catch (Exception ex)
                        {
                            message += String.Format(LicenseError.MessageFromCode(EErrorLevel.LDNotFound),
                                                    ex.Message,
                                                    String.Empty);
                        }

                        // The serializer is built for the runtime type of licenseInfo. Both
                        // unknown-content events are wired to this class's handlers, so unexpected
                        // elements and attributes met while reading with it reach
                        // serializer_UnknownNode and serializer_UnknownAttribute.
                        XmlSerializer xs = new XmlSerializer(licenseInfo.GetType());
                        xs.UnknownNode += new System.Xml.Serialization.XmlNodeEventHandler(serializer_UnknownNode);
                        xs.UnknownAttribute += new System.Xml.Serialization.XmlAttributeEventHandler(serializer_UnknownAttribute);

                        ((LicenseInfo)licenseInfo).SetLicenseDefinition(
                            (LicenseDefinition)local_DeserializeObject(cLicenseDefinition, xs, Encoding.Unicode));
                    }

                    // sendMeAtWork and sendMeInterval pass their raw text straight to LicenseInfo.
                    XmlNode sendMeatWork = root.SelectSingleNode("sendMeAtWork");
                    if (sendMeatWork != null && licenseInfo != null)
                    {
                        ((LicenseInfo)licenseInfo).sendMeAtWork(sendMeatWork.InnerText);
                    }

                    XmlNode sendMeInterval = root.SelectSingleNode("sendMeInterval");
                    if (sendMeInterval != null && licenseInfo != null)
                    {
                        ((LicenseInfo)licenseInfo).sendMeInterval(sendMeInterval.InnerText);
                    }

                    if (licenseInfo != null)
                    {
                        // Stays empty when no transaction date element exists, and an empty value
                        // fails both parse attempts below. A missing date therefore adds two
                        // messages, TransactionDateNotFound and TransactionDateExc.
                        string tmpDateTran = "";

                        try
                        {
                            XmlNode oDateTran;
                            // Uses the same lookup order as the license definition: anywhere in
                            // the document first, then under header.
                            oDateTran = doc.SelectSingleNode("//" + PAYLOAD.TRANSACTION_DATE);
                            if (oDateTran == null)
                            {
                                oDateTran = doc.SelectSingleNode("header/" + PAYLOAD.TRANSACTION_DATE);
                            }
                            tmpDateTran = oDateTran.InnerText;
                        }
                        catch (Exception ex)
                        {
                            message += String.Format(LicenseError.MessageFromCode(EErrorLevel.TransactionDateNotFound),
                                      ex.Message,
                                      String.Empty);
                        }

                        try
                        {
                            ((LicenseInfo)licenseInfo).SetTransactionDate(XmlConvert.ToDateTime(tmpDateTran, XmlDateTimeSerializationMode.Local));
                        }
                        catch
                        {
                            // The first attempt expects XML Schema format; the fallback below
                            // reparses the same text using the current culture.
                            System.Diagnostics.Trace.TraceError("Transaction datetime.Parse Error " + tmpDateTran);
                            try
                            {
                                DateTimeFormatInfo dateTimeFormatInfo = CultureInfo.CurrentCulture.DateTimeFormat;
                                DateTimeStyles dateTimeStyles =
                                    DateTimeStyles.AllowInnerWhite |
                                    DateTimeStyles.AllowLeadingWhite |
                                    DateTimeStyles.AllowTrailingWhite |
                                    DateTimeStyles.AssumeLocal;
                                // Dots become the culture's date separator before parsing, so
                                // dotted dates are read with the separator the culture expects,
                                // though field order still follows the current culture. The
                                // whitespace flags tolerate stray spaces, and AssumeLocal treats a
                                // value without a zone as local time.
                                tmpDateTran = tmpDateTran.Replace(".", CultureInfo.CurrentCulture.DateTimeFormat.DateSeparator);
                                ((LicenseInfo)licenseInfo).SetTransactionDate(DateTime.Parse(tmpDateTran, dateTimeFormatInfo, dateTimeStyles));
                            }
                            catch (Exception ex)
                            {
                                // TransactionDateExc is appended only when both attempts fail,
                                // with the text tried and the exception message. The transaction
                                // date keeps its previous value and result stays true.
                                message += String.Format(LicenseError.MessageFromCode(EErrorLevel.TransactionDateExc),
                                          tmpDateTran,
                                          ex.Message);
                                System.Diagnostics.Trace.TraceError("Transaction badformate datetime.Parse Error " + ex.ToString());
                            }
                        }
                    }

                    string tmp = "";
                    XmlNode expefftime = root.SelectSingleNode("expEffTime");
                    // Unlike the transaction date, a missing expEffTime adds nothing to message;
                    // only a present but unparseable value does.
                    if (expefftime != null)
                    {
                        try
                        {
                            // tmp is captured before conversion so the catch can log and reparse
                            // the same text.
                            tmp = expefftime.InnerText;
                            ((LicenseInfo)licenseInfo).SetEffectiveEndDate(XmlConvert.ToDateTime(expefftime.InnerText, XmlDateTimeSerializationMode.Local));
                        }
                        catch
                        {
                            System.Diagnostics.Trace.TraceError("expEffTime.Parse Error " + tmp);
                            try
                            {
                                DateTimeFormatInfo dateTimeFormatInfo = CultureInfo.CurrentCulture.DateTimeFormat;
                                DateTimeStyles dateTimeStyles =
                                    DateTimeStyles.AllowInnerWhite |
                                    DateTimeStyles.AllowLeadingWhite |
                                    DateTimeStyles.AllowTrailingWhite |
                                    DateTimeStyles.AssumeLocal;
                                // This is the same dot-to-separator fallback as for the
                                // transaction date. Failure appends EffEndDateExc and leaves
                                // result unchanged.
                                tmp = tmp.Replace(".", CultureInfo.CurrentCulture.DateTimeFormat.DateSeparator);
                                ((LicenseInfo)licenseInfo).SetEffectiveEndDate(DateTime.Parse(tmp, dateTimeFormatInfo, dateTimeStyles));
                            }
                            catch (Exception ex)
                            {
                                message += String.Format(LicenseError.MessageFromCode(EErrorLevel.EffEndDateExc),
                                    tmp,
                                    ex.Message);
                                System.Diagnostics.Trace.TraceError("expEffTime.Parse Error " + ex.ToString());
                            }
                        }
                    }

                    // replaceWith and the URL elements below are copied as text; trial_url is
                    // stored through SetRetrialsUrl.
                    XmlNode replacewith = root.SelectSingleNode("replaceWith");
                    if (replacewith != null && licenseInfo != null)
                    {
                        ((LicenseInfo)licenseInfo).SetReplaceWith(replacewith.InnerText);
                    }

                    XmlNode returns_url = root.SelectSingleNode("returns_url");
                    if (returns_url != null && licenseInfo != null)
                    {
                        ((LicenseInfo)licenseInfo).SetReturnsUrl(returns_url.InnerText);
                    }

                    XmlNode trial_url = root.SelectSingleNode("trial_url");
                    if (trial_url != null && licenseInfo != null)
                    {
                        ((LicenseInfo)licenseInfo).SetRetrialsUrl(trial_url.InnerText);
                    }

                    XmlNode upgrade_url = root.SelectSingleNode("upgrade_url");
                    if (upgrade_url != null && licenseInfo != null)
                    {
                        ((LicenseInfo)licenseInfo).SetUpgradeUrl(upgrade_url.InnerText);
                    }

                    XmlNode purchase_url = root.SelectSingleNode("purchase_url");
                    if (purchase_url != null && licenseInfo != null)
                    {
                        ((LicenseInfo)licenseInfo).SetPurchaseUrl(purchase_url.InnerText);
                    }

                    XmlNode renew_url = root.SelectSingleNode("renew_url");
                    if (renew_url != null && licenseInfo != null)
                    {
                        ((LicenseInfo)licenseInfo).SetRenewUrl(renew_url.InnerText);
                    }

                    XmlNode serverSyncRegistryData = root.SelectSingleNode("serverSyncRegistryData");
                    if (serverSyncRegistryData != null && licenseInfo != null)
                    {
                        try
                        {
                            // UConvert.ToLong reports a code through errcode, which is never read.
                            // Only an exception thrown by the conversion or the setter is caught,
                            // and the attribute is then simply not set.
                            bsdlllib.GlobalUtilities_dotNet.UErr errcode;

                            this.m_Client.SetAttribute(licenseInfo, EAttribute.LicRegistryDataServerSynced,
                                bsdlllib.GlobalUtilities_dotNet.UConvert.ToLong(serverSyncRegistryData.InnerText, out errcode));
                        }
                        catch
                        { }
                    }

                    // OuterXml keeps the Hotfixes element's own tags and child markup, not just
                    // its text, so LicenseInfo receives an XML fragment.
                    XmlNode hotfixes = root.SelectSingleNode("Hotfixes");
                    if (hotfixes != null && licenseInfo != null)
                    {
                        ((LicenseInfo)licenseInfo).SetHotfixesXmlData(hotfixes.OuterXml);
                    }

                    // Updates is stored as a fragment the same way as Hotfixes.
                    XmlNode updates = root.SelectSingleNode("Updates");
                    if (updates != null && licenseInfo != null)
                    {
                        ((LicenseInfo)licenseInfo).SetUpdatesXmlData(updates.OuterXml);
                    }

                    // ServiceCode, WebHookKey, WebToolCode and the two DALease values follow the
                    // serverSyncRegistryData pattern: each is converted with UConvert.ToLong,
                    // errcode is ignored and any exception is swallowed.
                    XmlNode serviceCode = root.SelectSingleNode("ServiceCode");
                    if (serviceCode != null && licenseInfo != null)
                    {
                        try
                        {
                            bsdlllib.GlobalUtilities_dotNet.UErr errcode;
                            string sServiceCode = serviceCode.InnerText;
                            this.m_Client.SetAttribute(licenseInfo, EAttribute.ServiceCode,
                                bsdlllib.GlobalUtilities_dotNet.UConvert.ToLong(sServiceCode, out errcode));
                        }
                        catch
                        { }
                    }

                    XmlNode webHookKey = root.SelectSingleNode("WebHookKey");
                    if (webHookKey != null && licenseInfo != null)
                    {
                        try
                        {
                            bsdlllib.GlobalUtilities_dotNet.UErr errcode;
                            string sWebHookKey = webHookKey.InnerText;
                            this.m_Client.SetAttribute(licenseInfo, EAttribute.WebHookKey,
                                bsdlllib.GlobalUtilities_dotNet.UConvert.ToLong(sWebHookKey, out errcode));
                        }
                        catch
                        { }
                    }

                    XmlNode webToolCode = root.SelectSingleNode("WebToolCode");
                    if (webToolCode != null && licenseInfo != null)
                    {
                        try
                        {
                            bsdlllib.GlobalUtilities_dotNet.UErr errcode;
                            string sWebToolCode = webToolCode.InnerText;
                            this.m_Client.SetAttribute(licenseInfo, EAttribute.WebToolCode,
                                bsdlllib.GlobalUtilities_dotNet.UConvert.ToLong(sWebToolCode, out errcode));
                        }
                        catch
                        { }
                    }

                    XmlNode daLeaseNextHBLeases = root.SelectSingleNode("DALeaseNextHBLeases");
                    if (daLeaseNextHBLeases != null && licenseInfo != null)
                    {
                        try
                        {
                            bsdlllib.GlobalUtilities_dotNet.UErr errcode;
                            string s = daLeaseNextHBLeases.InnerText;
                            this.m_Client.SetAttribute(licenseInfo, EAttribute.DALeaseNextHBLeases,
                                bsdlllib.GlobalUtilities_dotNet.UConvert.ToLong(s, out errcode));
                        }
                        catch
                        {
                        }
                    }

                    XmlNode daLeaseNextHBLeaseTime = root.SelectSingleNode("DALeaseNextHBLeaseTime");
                    if (daLeaseNextHBLeaseTime != null && licenseInfo != null)
                    {
                        try
                        {
                            bsdlllib.GlobalUtilities_dotNet.UErr errcode;
                            string s = daLeaseNextHBLeaseTime.InnerText;
                            this.m_Client.SetAttribute(licenseInfo, EAttribute.DALeaseNextHBLeaseTime,
                                bsdlllib.GlobalUtilities_dotNet.UConvert.ToLong(s, out errcode));
                        }
                        catch
                        {
                        }
                    }

                    // Revoke attributes go through setRevokeAttributes rather than SetAttribute,
                    // using the ToLong overload without an error code. A failure leaves them
                    // unset.
                    XmlNode sRevokeAttributes = root.SelectSingleNode("RevokeAttributes");
                    if (sRevokeAttributes != null && licenseInfo != null)
                    {
                        try
                        {
                            string s = sRevokeAttributes.InnerText;
                            this.m_Client.setRevokeAttributes(licenseInfo, bsdlllib.GlobalUtilities_dotNet.UConvert.ToLong(s));
                        } catch
                        { 
                        }
                    }

                    // Attributes1 and Attributes2 are separate numeric attributes, each stored
                    // only if its own conversion succeeds.
                    XmlNode sAttributes1 = root.SelectSingleNode("Attributes1");
                    if (sAttributes1 != null && licenseInfo != null)
                    {
                        try
                        {
                            string s = sAttributes1.InnerText;
                            this.m_Client.SetAttribute(licenseInfo, EAttribute.Attributes1, bsdlllib.GlobalUtilities_dotNet.UConvert.ToLong(s));
                        } catch
                        { 
                        }                        
                    }

                    XmlNode sAttributes2 = root.SelectSingleNode("Attributes2");
                    if (sAttributes2 != null && licenseInfo != null)
                    {
                        try
                        {
                            string s = sAttributes2.InnerText;
                            this.m_Client.SetAttribute(licenseInfo, EAttribute.Attributes2, bsdlllib.GlobalUtilities_dotNet.UConvert.ToLong(s));
                        } catch
                        { 
                        }
                    }

        #region Network Concurrent
                    // ServerPollInterval and ServerRequestCode are stored as numeric attributes
                    // like the ones above.
                    XmlNode sPollInterval = root.SelectSingleNode("ServerPollInterval");
                    if (sPollInterval != null && licenseInfo != null)
                    {
                        try
                        {
                            string s = sPollInterval.InnerText;
                            this.m_Client.SetAttribute(licenseInfo, EAttribute.ServerPollInterval, 
                                bsdlllib.GlobalUtilities_dotNet.UConvert.ToLong(s));
                        } catch
                        {
                        }
                    }

                    XmlNode sServerRequestCode = root.SelectSingleNode("ServerRequestCode");
                    if (sServerRequestCode != null && licenseInfo != null)
                    {
                        try
                        {
                            string s = sServerRequestCode.InnerText;
                            this.m_Client.SetAttribute(licenseInfo, EAttribute.ServerRequestCode,
                                bsdlllib.GlobalUtilities_dotNet.UConvert.ToLong(s));
                        } catch    
                        {
                        }
                    }

                    var sServerOfflineOk = root.SelectSingleNode("ServerOfflineOk");
                    if(sServerOfflineOk != null && licenseInfo != null)
                    {
                        try
                        {
                            string svalue = sServerOfflineOk.InnerText;
                            // ServerOfflineOk is set through the ILicenseInfo interface directly,
                            // without the LicenseInfo cast used elsewhere.
                            licenseInfo.SetServerOfflineOk(bsdlllib.GlobalUtilities_dotNet.UConvert.ToLong(svalue));
                        } 
                        catch
                        { 
                        }
                    }

            #endregion
                }
            }
            catch (Exception ex)
            {
                // message gets the exception text and the whole raw results string, so a failed
                // parse can add a long block. Text appended before the failure is kept.
                message += String.Format(LicenseError.MessageFromCode(EErrorLevel.GetResultException), ex.Message, results);
                // Only a Success status is downgraded to Error, so a Warning set earlier stays
                // Warning even though result becomes false. For example, a warning element
                // followed by an empty companyid leaves the status Warning and returns false.
                if (licenseInfo != null && m_Client.GetReturnStatus(licenseInfo) == ReturnStatus.Success)
                {
                    m_Client.SetReturnStatus(licenseInfo, ReturnStatus.Error);
                }
                result = false;
            }

            // Callers should read message even when this is true, since date and definition
            // failures only append text without changing the result.
            return result;
        }
    }
}
