using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceModel;

[DebuggerStepThrough]
[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[EditorBrowsable(EditorBrowsableState.Advanced)]
[MessageContract(WrapperName = "CreateActivationKey", WrapperNamespace = "http://www.qlm-service.example/qlmweb", IsWrapped = true)]
public class CreateActivationKey
{
	[MessageHeader(Namespace = "http://www.qlm-service.example/qlmweb")]
	public LoginSettings Session;

	[MessageBodyMember(Namespace = "http://www.qlm-service.example/qlmweb", Order = 0)]
	public string ProductName;

	[MessageBodyMember(Namespace = "http://www.qlm-service.example/qlmweb", Order = 1)]
	public int Quantity;

	[MessageBodyMember(Namespace = "http://www.qlm-service.example/qlmweb", Order = 2)]
	public int Version;

	[MessageBodyMember(Namespace = "http://www.qlm-service.example/qlmweb", Order = 3)]
	public int Edition;

	[MessageBodyMember(Namespace = "http://www.qlm-service.example/qlmweb", Order = 4)]
	public int[] FeatureIds;

	[MessageBodyMember(Namespace = "http://www.qlm-service.example/qlmweb", Order = 5)]
	public int Seats;

	[MessageBodyMember(Namespace = "http://www.qlm-service.example/qlmweb", Order = 6)]
	public bool Trial;

	[MessageBodyMember(Namespace = "http://www.qlm-service.example/qlmweb", Order = 7)]
	public string Email;

	[MessageBodyMember(Namespace = "http://www.qlm-service.example/qlmweb", Order = 8)]
	public string CompanyName;

	[MessageBodyMember(Namespace = "http://www.qlm-service.example/qlmweb", Order = 9)]
	public string Notes;

	[MessageBodyMember(Namespace = "http://www.qlm-service.example/qlmweb", Order = 10)]
	public string Region;

	public CreateActivationKey()
	{
	}

	public CreateActivationKey(LoginSettings session, string productName, int quantity, int version, int edition, int[] featureIds, int seats, bool trial, string email, string companyName, string notes, string region)
	{
		Session = session;
		ProductName = productName;
		Quantity = quantity;
		Version = version;
		Edition = edition;
		FeatureIds = featureIds;
		Seats = seats;
		Trial = trial;
		Email = email;
		CompanyName = companyName;
		Notes = notes;
		Region = region;
	}
}
