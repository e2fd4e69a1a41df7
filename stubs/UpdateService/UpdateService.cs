// Stand-in for the licence server's update service, which the License Update window reaches over
// net.tcp. It is not the real service: it answers every UpdateLicenseInfoEx with a refusal
// (licence information not valid, no new key) and never grants anything.
// Usage: UpdateService.exe [address], by default net.tcp://127.0.0.1:808/QLMWCFLicensingService.
using System;
using System.ServiceModel;
using System.Threading;
using BraraVio.QLMUpdateService;

[ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
public class UpdateServiceStandIn : ICLIENT_XML_DataWebService
{
    public UpdatedInfo UpdateLicenseInfoEx(string token, string systemId, string licenseKey, string maintenanceKey, string subscriptionKey, string serialNo, string userName, string password, string securityToken)
    {
        Console.WriteLine("Refused update of key " + licenseKey);
        return new UpdatedInfo { LicenseInfoValid = false };
    }

    public static void Main(string[] args)
    {
        string address = args.Length > 0 ? args[0] : "net.tcp://127.0.0.1:808/QLMWCFLicensingService";
        var host = new ServiceHost(new UpdateServiceStandIn());
        host.AddServiceEndpoint(typeof(ICLIENT_XML_DataWebService), new NetTcpBinding(), address);
        host.Open();
        Console.WriteLine("Update service stand-in listening on " + address);
        Thread.Sleep(Timeout.Infinite);
    }
}
