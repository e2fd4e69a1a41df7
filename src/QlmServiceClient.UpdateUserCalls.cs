/*
 * Exposes async wrappers over a SOAP channel for updating user profiles and validating or fetching
 * licenses. Methods that take many loose arguments copy them into a request message object and
 * pass it to an explicit interface member, which forwards the message to base.Channel. Other
 * methods hand their arguments straight to the channel. Each method returns the channel's Task
 * without awaiting it, so results and faults surface only when the caller awaits. The only state
 * used is the channel supplied by ClientBase.
 */
using System;
using System.Threading.Tasks;
using System.ComponentModel;
using System.ServiceModel;
using System.Xml.Serialization;
using QlmAspService;

public partial class QlmServiceClient : System.ServiceModel.ClientBase<QlmServiceSoap>, QlmServiceSoap
{
    public Task<UpdateUserEx2Response> UpdateUserExAsync2(
        LoginSettings authHeader,
        string firstName,
        string lastName,
        string middleName,
        string street,
        string suburb,
        string zipCode,
        string company,
        string department,
        string title,
        string occupation,
        string language,
        string timeZone,
        string salutation,
        string extension,
        string mobile2,
        bool isVerified,
        string remarks,
        bool isSubscribed)
    {
        // Each argument is copied into one request property with no checks, so a null string stays
        // null and the message type decides how it is serialized.
        UpdateUserEx2Request request = new UpdateUserEx2Request();
        request.AuthHeader = authHeader;
        request.FirstName = firstName;
        request.LastName = lastName;
        request.MiddleName = middleName;
        request.Street = street;
        request.Suburb = suburb;
        request.ZipCode = zipCode;
        request.Company = company;
        request.Department = department;
        request.Title = title;
        request.Occupation = occupation;
        request.Language = language;
        request.TimeZone = timeZone;
        request.Salutation = salutation;
        request.Extension = extension;
        request.Mobile2 = mobile2;
        request.IsVerified = isVerified;
        request.Remarks = remarks;
        request.IsSubscribed = isSubscribed;
        // The cast to QlmServiceSoap is needed because UpdateUserEx2Async is implemented
        // explicitly and can only be reached through the interface type.
        return ((QlmServiceSoap)this).UpdateUserEx2Async(request);
    }

    /// <summary>
    /// Hides the member from editor listings filtered to common members; the explicit
    /// implementation forwards the message unchanged to the channel.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<UpdateUserEx3Response> QlmServiceSoap.UpdateUserEx3Async(UpdateUserEx3Request request)
    {
        return base.Channel.UpdateUserEx3Async(request);
    }

    /// <summary>
    /// Builds an UpdateUserEx3Request and sends it through UpdateUserEx3Async, so the Task yields
    /// an UpdateUserEx3Response.
    /// </summary>
    public Task<UpdateUserEx3Response> UpdateUserEx2Async2(
        LoginSettings authHeader,
        string prefix,
        string suffix,
        string nationality,
        string birthplace,
        string birthDate,
        string maritalStatus,
        string employer,
        string jobTitle,
        string hobby,
        string interest,
        string education,
        string skill,
        string certificate,
        string award,
        string reference,
        bool isPublic,
        string tag,
        bool isLocked,
        int score)
    {
        UpdateUserEx3Request request = new UpdateUserEx3Request();
        request.AuthHeader = authHeader;
        request.Prefix = prefix;
        request.Suffix = suffix;
        request.Nationality = nationality;
        request.Birthplace = birthplace;
        request.BirthDate = birthDate;
        request.MaritalStatus = maritalStatus;
        request.Employer = employer;
        request.JobTitle = jobTitle;
        request.Hobby = hobby;
        request.Interest = interest;
        request.Education = education;
        request.Skill = skill;
        request.Certificate = certificate;
        request.Award = award;
        request.Reference = reference;
        request.IsPublic = isPublic;
        request.Tag = tag;
        request.IsLocked = isLocked;
        // Score is copied as given; no range is enforced at this layer.
        request.Score = score;
        return ((QlmServiceSoap)this).UpdateUserEx3Async(request);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<UpdateUserEx4Response> QlmServiceSoap.UpdateUserEx4Async(UpdateUserEx4Request request)
    {
        return base.Channel.UpdateUserEx4Async(request);
    }

    public Task<UpdateUserEx4Response> UpdateUserEx4Caller(
        LoginSettings authHeader,
        string userId,
        CustomerRecord profile)
    {
        // Here the profile travels as a single CustomerRecord beside userId rather than as
        // separate field arguments.
        UpdateUserEx4Request request = new UpdateUserEx4Request();
        request.AuthHeader = authHeader;
        request.UserId = userId;
        request.Profile = profile;
        return ((QlmServiceSoap)this).UpdateUserEx4Async(request);
    }

    /// <summary>
    /// The parameterless calls send no data and return a plain Task, so completion or a fault is
    /// all the caller learns from them.
    /// </summary>
    public Task UpdateUserInformationAsync()
    {
        return base.Channel.UpdateUserInformationAsync();
    }

    public Task SubscribeToMailListHttpAsync()
    {
        return base.Channel.SubscribeToMailListHttpAsync();
    }

    public Task DisableMaintenancePlanNotificationHttpAsync()
    {
        return base.Channel.DisableMaintenancePlanNotificationHttpAsync();
    }

    public Task UpgradeLicenseAsync()
    {
        return base.Channel.UpgradeLicenseAsync();
    }

    public Task UpdateLicenseHttpAsync()
    {
        return base.Channel.UpdateLicenseHttpAsync();
    }

    public Task<string> ValidateLicenseKeyAsync(string licenseKey, string registrationKey, string productCode, string productVersion, string hardwareId, string lastActivationCode, string errorMessage, string exitCode)
    {
        // Arguments keep their positional order; since all eight are strings, swapping two would
        // still compile but send each value in the wrong slot.
        return base.Channel.ValidateLicenseKeyAsync(licenseKey, registrationKey, productCode, productVersion, hardwareId, lastActivationCode, errorMessage, exitCode);
    }

    public Task<string> ValidateLicenseKeyExAsync(
        string licenseKey,
        string registrationKey,
        string productCode,
        string productVersion,
        string hardwareId,
        string lastActivationCode,
        string errorMessage,
        string exitCode,
        int updateAvailable,
        int passes,
        int installType,
        bool isOemLicense,
        bool dontAlterLicense)
    {
        // Same first eight strings as ValidateLicenseKeyAsync, followed by integer and flag
        // options passed through unchanged.
        return base.Channel.ValidateLicenseKeyExAsync(licenseKey, registrationKey, productCode, productVersion, hardwareId, lastActivationCode, errorMessage, exitCode, updateAvailable, passes, installType, isOemLicense, dontAlterLicense);
    }

    public Task<string> ValidateLicenseKeyEx2Async(
        string licenseKey,
        string registrationKey,
        string productCode,
        string productVersion,
        string hardwareId,
        string lastActivationCode,
        string errorMessage,
        string exitCode,
        string resellerInfo,
        int updateAvailable,
        int passes,
        int installType,
        bool isOemLicense,
        bool dontAlterLicense)
    {
        // resellerInfo is placed after exitCode and before updateAvailable, matching the order of
        // the channel's parameters.
        return base.Channel.ValidateLicenseKeyEx2Async(licenseKey, registrationKey, productCode, productVersion, hardwareId, lastActivationCode, errorMessage, exitCode, resellerInfo, updateAvailable, passes, installType, isOemLicense, dontAlterLicense);
    }

    public Task<string> GetLicenseFileAsync(
        string licenseKey,
        string registrationKey,
        string productCode,
        int resultCode,
        int days,
        int trialTime,
        bool updatableOnly,
        bool dontCheckOnline)
    {
        // The integer and flag arguments are forwarded unchecked, so a zero or negative days or
        // trialTime reaches the service as is.
        return base.Channel.GetLicenseFileAsync(licenseKey, registrationKey, productCode, resultCode, days, trialTime, updatableOnly, dontCheckOnline);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<LicenseValidationResponse> QlmServiceSoap.ValidateLicenseHttpAsync(LicenseValidationRequest request)
    {
        // Unlike the positional validators, this form wraps its inputs in one
        // LicenseValidationRequest and returns a typed response.
        return base.Channel.ValidateLicenseHttpAsync(request);
    }
}
