using System;

namespace IsLicenseNet
{
    /// <summary>
    /// Type of the license
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public enum ELicenseType
	{
        /// <summary>
        /// Permanent license type which is not based on a network computer's name or the user. We advise you to use '<see cref="Generic">Generic</see>'.
        /// </summary>
        PermanentGeneric = 'G',

        /// <summary>
        /// Permanent license type which is not based on a network computer's name or the user.
        /// </summary>
        Generic = 'G',

        /// <summary>
        /// Evaluation license type which is not based on a network computer's name or the user. We advise you to use '<see cref="Evaluation">Evaluation</see>'.
        /// </summary>
        EvaluationGeneric = 'E',

        /// <summary>
        /// Evaluation license type which is not based on a network computer's name or the user.
        /// </summary>
        Evaluation = 'E',

        /// <summary>
        /// Permanent license type depending on the computer key value.
        /// </summary>
        Activation = 'A',

        /// <summary>
        /// Permanent license type depending on the computer key value. This type is used on Www.Net Store. We advise you to use '<see cref="Activation">Activation</see>'.
        /// </summary>
        PermanentActivation = 'A',

        /// <summary>
        /// Permanent license type depending on the network computer's name.
        /// </summary>
        ComputerName = 'C',

        /// <summary>
        /// Permanent license type depending on the network computer's name. This type is used on Www.Net Store. We advise you to use '<see cref="ComputerName">ComputerName</see>'.
        /// </summary>
        PermanentComputerName = 'C',

        /// <summary>
        /// Evaluation license type depending on the network computer's name.
        /// </summary>
        EvaluationComputerName = 'D',

        /// <summary>
        /// Evaluation license type depending on the computer key.  This type is used on Www.Net Store. We advise you to use '<see cref="Activation">Activation</see>'.
        /// </summary>
        TrialActivation = 'B',

        /// <summary>
        /// Evaluation license type depending on the computer key. We advise you to use '<see cref="Activation">Activation</see>'.
        /// </summary>
        EvaluationActivation = 'B',

        /// <summary>
        /// Subscription license type depending on the computer key. This type is used on Www.Net Store. We advise you to use '<see cref="Activation">Activation</see>'.
        /// </summary>
        SubscriptionActivation = 'F',

        /// <summary>
        /// Permanent license type based on the user defined value. This type is used on Www.Net Store. We advise you to use '<see cref="UserDefined">UserDefined</see>'.
        /// </summary>
        PermanentComputerKey = 'U',

        /// <summary>
        /// Permanent license type based on the user defined value.
        /// </summary>
        UserDefined = 'U',

        /// <summary>
        /// Permanent license type based on the user defined value. This type is used on Www.Net Store. We advise you to use '<see cref="UserDefined">UserDefined</see>'.
        /// </summary>
        PermanentUserDefined = 'U',

        /// <summary>
        /// Evaluation license type based on the user defined value. This type is used on Www.Net Store. We advise you to use '<see cref="UserDefined">UserDefined</see>'.
        /// </summary>
        TrialComputerKey = 'V',

        /// <summary>
        /// Evaluation license type based on the user defined value.
        /// </summary>
        EvaluationUserDefined = 'V',

        /// <summary>
        /// Subscription license type based on the user defined value. This type is used on Www.Net Store. We advise you to use '<see cref="UserDefined">UserDefined</see>'.
        /// </summary>
        SubscriptionComputerKey = 'J',

        /// <summary>
        /// Permanent license type based on a floating network key.
        /// This license type will be used if Is.NET has been integrated before exporting the licensing application.
        /// </summary>
        PermanentFloatingActivation = 'K',

        /// <summary>
        /// Evaluation license type based on a floating network key.
        /// This license type will be used if Is.NET has been integrated before exporting the licensing application.
        /// </summary>
        TrialFloatingActivation = 'L',

        /// <summary>
        /// Subscription license type based on a floating network key.
        /// This license type will be used if Is.NET has been integrated before exporting the licensing application.
        /// </summary>
        SubscriptionFloatingActivation ='M',

        /// <summary>
        /// Permanent license type based on a user defined value.
        /// This license type will be used if Is.NET has been integrated before exporting the licensing application.
        /// </summary>
        PermanentFloatingComputerKey = 'N',

        /// <summary>
        /// Evaluation license type based on a user defined value.
        /// This license type will be used if Is.NET has been integrated before exporting the licensing application.
        /// </summary>
        TrialFloatingComputerKey = 'P',

        /// <summary>
        /// Subscription license type based on a user defined value.
        /// This license type will be used if Is.NET has been integrated before exporting the licensing application.
        /// </summary>
        SubscriptionFloatingComputerKey = 'Q',

        /// <summary>
        /// Permanent license type based on the computer key.
        /// This license type will be used if Is.NET cloud has been integrated before exporting the licensing application.
        /// </summary>
        PermanentCloudActivation = 'R',

        /// <summary>
        /// Evaluation license type based on the computer key.
        /// This license type will be used if Is.NET cloud has been integrated before exporting the licensing application.
        /// </summary>
        TrialCloudActivation = 'S',

        /// <summary>
        /// Subscription license type based on the computer key.
        /// This license type will be used if Is.NET cloud has been integrated before exporting the licensing application.
        /// </summary>
        SubscriptionCloudActivation = 'T',

        /// <summary>
        /// Permanent license type based on the user key value.
        /// This license type will be used if Is.NET cloud has been integrated before exporting the licensing application.
        /// </summary>
        PermanentCloudComputerKey = 'W',

        /// <summary>
        /// Evaluation license type based on the user key value.
        /// This license type will be used if Is.NET cloud has been integrated before exporting the licensing application.
        /// </summary>
        TrialCloudComputerKey = 'X',

        /// <summary>
        /// Subscription license type based on the user key value.
        /// This license type will be used if Is.NET cloud has been integrated before exporting the licensing application.
        /// </summary>
        SubscriptionCloudComputerKey = 'Y',

        /// <summary>
        /// Evaluation license type, the same as '<see cref="Evaluation">Evaluation</see>'.
        /// </summary>
        Trial = 'E',

        /// <summary>
        /// Evaluation license type based on the computer name, the same as '<see cref="EvaluationComputerName">EvaluationComputerName</see>'.
        /// </summary>
        TrialComputerName = 'D',

        /// <summary>
        /// No license type set.
        /// </summary>
        Undefined = 0
    }
}
