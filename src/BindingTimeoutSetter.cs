using System;

/// <summary>
/// Applies LicenseServiceClient3.TimeoutSeconds to the client's binding.
/// </summary>
internal static class BindingTimeoutSetter {

    /// <summary>
    /// Sets how long a call through the client may take before it fails. The binding is read when
    /// the client opens, so the value holds for calls made after it is set on a fresh client.
    /// </summary>
    internal static void ApplyTimeout(LicenseServiceClient3 client, int seconds) {
        client.Endpoint.Binding.SendTimeout = TimeSpan.FromSeconds(seconds);
    }
}
