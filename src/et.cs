using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ComponentModel;
using System.Xml.Serialization;
using System.ServiceModel;

[DebuggerStepThrough()]
[GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[MessageContractAttribute(WrapperName = "GetProductByVendorProductID", WrapperNamespace = "http://www.vendor.example/qlmweb", IsWrapped = true)]
public class GetProductByVendorProductIDRequest
{

    [MessageHeader(Namespace = "http://www.vendor.example/qlmweb")]
    public LoginSettings Header;

    [MessageBodyMember(Namespace = "http://www.vendor.example/qlmweb", Order = 0)]
    public string VendorProductId;

    public GetProductByVendorProductIDRequest()
    {
    }

    public GetProductByVendorProductIDRequest(LoginSettings header, string vendorProductId)
    {
        this.Header = header;
        this.VendorProductId = vendorProductId;
    }
}
[DebuggerStepThrough()]
[GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[MessageContractAttribute(WrapperName = "GetProductByVendorProductIDResponse", WrapperNamespace = "http://www.vendor.example/qlmweb", IsWrapped = true)]
public class GetProductByVendorProductIDResponse
{

    [MessageBodyMember(Namespace = "http://www.vendor.example/qlmweb", Order = 0)]
    public int ProductId;

    [MessageBodyMember(Namespace = "http://www.vendor.example/qlmweb", Order = 1)]
    public int Quantity;

    [MessageBodyMember(Namespace = "http://www.vendor.example/qlmweb", Order = 2)]
    public int Price;

    [MessageBodyMember(Namespace = "http://www.vendor.example/qlmweb", Order = 3)]
    public string Name;

    public GetProductByVendorProductIDResponse()
    {
    }

    public GetProductByVendorProductIDResponse(int productId, int quantity, int price, string name)
    {
        this.ProductId = productId;
        this.Quantity = quantity;
        this.Price = price;
        this.Name = name;
    }
}
[DebuggerStepThrough()]
[GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
[MessageContractAttribute(WrapperName = "GetProductInfo", WrapperNamespace = "http://www.vendor.example/qlmweb", IsWrapped = true)]
public class GetProductInfoRequest
{

    [MessageHeader(Namespace = "http://www.vendor.example/qlmweb")]
    public LoginSettings Header;

    [MessageBodyMember(Namespace = "http://www.vendor.example/qlmweb", Order = 0)]
    public string ProductCode;

    [MessageBodyMember(Namespace = "http://www.vendor.example/qlmweb", Order = 1)]
    public int StoreId;

    [MessageBodyMember(Namespace = "http://www.vendor.example/qlmweb", Order = 2)]
    public int CategoryId;

    [MessageBodyMember(Namespace = "http://www.vendor.example/qlmweb", Order = 3)]
    public int Page;

    public GetProductInfoRequest()
    {
    }

    public GetProductInfoRequest(LoginSettings header, string productCode, int storeId, int categoryId, int page)
    {
        this.Header = header;
        this.ProductCode = productCode;
        this.StoreId = storeId;
        this.CategoryId = categoryId;
        this.Page = page;
    }
}
[DebuggerStepThrough()]
[GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
[MessageContractAttribute(WrapperName = "GetProductInfoResponse", WrapperNamespace = "http://www.vendor.example/qlmweb", IsWrapped = true)]
public class GetProductInfoResponse
{

    [MessageBodyMember(Namespace = "http://www.vendor.example/qlmweb", Order = 0)]
    public string ProductInfo;

    public GetProductInfoResponse()
    {
    }

    public GetProductInfoResponse(string productInfo)
    {
        this.ProductInfo = productInfo;
    }
}
[DebuggerStepThrough()]
[GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
[MessageContractAttribute(WrapperName = "UpdateDataSet", WrapperNamespace = "http://www.vendor.example/qlmweb", IsWrapped = true)]
public class UpdateDataSetRequest
{

    [MessageHeader(Namespace = "http://www.vendor.example/qlmweb")]
    public LoginSettings Header;

    [MessageBodyMember(Namespace = "http://www.vendor.example/qlmweb", Order = 0)]
    public string DataSetName;

    [MessageBodyMember(Namespace = "http://www.vendor.example/qlmweb", Order = 1)]
    [XmlElement(DataType = "base64Binary")]
    public byte[] compressedDataSet;

    public UpdateDataSetRequest()
    {
    }

    public UpdateDataSetRequest(LoginSettings header, string dataSetName, byte[] compressedDataSet)
    {
        this.Header = header;
        this.DataSetName = dataSetName;
        this.compressedDataSet = compressedDataSet;
    }
}
[DebuggerStepThrough()]
[GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
[MessageContractAttribute(WrapperName = "UpdateDataSetResponse", WrapperNamespace = "http://www.vendor.example/qlmweb", IsWrapped = true)]
public class UpdateDataSetResponse
{

    [MessageBodyMember(Namespace = "http://www.vendor.example/qlmweb", Order = 0)]
    public string Result;

    public UpdateDataSetResponse()
    {
    }

    public UpdateDataSetResponse(string result)
    {
        this.Result = result;
    }
}
[DebuggerStepThrough()]
[GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
[MessageContractAttribute(WrapperName = "UpdateDataSetEx", WrapperNamespace = "http://www.vendor.example/qlmweb", IsWrapped = true)]
public class UpdateDataSetExRequest
{

    [MessageHeader(Namespace = "http://www.vendor.example/qlmweb")]
    public LoginSettings Header;

    [MessageBodyMember(Namespace = "http://www.vendor.example/qlmweb", Order = 0)]
    public string DataSetName;

    [MessageBodyMember(Namespace = "http://www.vendor.example/qlmweb", Order = 1)]
    [XmlElement(DataType = "base64Binary")]
    public byte[] compressedDataSet;

    [MessageBodyMember(Namespace = "http://www.vendor.example/qlmweb", Order = 2)]
    public bool ReplaceExisting;

    public UpdateDataSetExRequest()
    {
    }

    public UpdateDataSetExRequest(LoginSettings header, string dataSetName, byte[] compressedDataSet, bool replaceExisting)
    {
        this.Header = header;
        this.DataSetName = dataSetName;
        this.compressedDataSet = compressedDataSet;
        this.ReplaceExisting = replaceExisting;
    }
}
[DebuggerStepThrough()]
[GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
[MessageContractAttribute(WrapperName = "UpdateDataSetExResponse", WrapperNamespace = "http://www.vendor.example/qlmweb", IsWrapped = true)]
public class UpdateDataSetExResponse
{

    [MessageBodyMember(Namespace = "http://www.vendor.example/qlmweb", Order = 0)]
    public string Result;

    public UpdateDataSetExResponse()
    {
    }

    public UpdateDataSetExResponse(string result)
    {
        this.Result = result;
    }
}
[DebuggerStepThrough()]
[GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[MessageContractAttribute(WrapperName = "GetCustomersEmails", WrapperNamespace = "http://www.vendor.example/qlmweb", IsWrapped = true)]
public class GetCustomersEmailsRequest
{

    [MessageHeader(Namespace = "http://www.vendor.example/qlmweb")]
    public LoginSettings Header;

    [MessageBodyMember(Namespace = "http://www.vendor.example/qlmweb", Order = 0)]
    public string CustomerGroup;

    [MessageBodyMember(Namespace = "http://www.vendor.example/qlmweb", Order = 1)]
    public string Region;

    public GetCustomersEmailsRequest()
    {
    }

    public GetCustomersEmailsRequest(LoginSettings header, string customerGroup, string region)
    {
        this.Header = header;
        this.CustomerGroup = customerGroup;
        this.Region = region;
    }
}
[DebuggerStepThrough()]
[GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[MessageContractAttribute(WrapperName = "GetCustomersEmailsResponse", WrapperNamespace = "http://www.vendor.example/qlmweb", IsWrapped = true)]
public class GetCustomersEmailsResponse
{

    [MessageBodyMember(Namespace = "http://www.vendor.example/qlmweb", Order = 0)]
    public string Emails;

    [MessageBodyMember(Namespace = "http://www.vendor.example/qlmweb", Order = 1)]
    public string Continuation;

    public GetCustomersEmailsResponse()
    {
    }

    public GetCustomersEmailsResponse(string emails, string continuation)
    {
        this.Emails = emails;
        this.Continuation = continuation;
    }
}
[DebuggerStepThrough()]
[GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
[MessageContractAttribute(WrapperName = "GetDashboardInfo", WrapperNamespace = "http://www.vendor.example/qlmweb", IsWrapped = true)]
public class GetDashboardInfoRequest
{

    [MessageHeader(Namespace = "http://www.vendor.example/qlmweb")]
    public LoginSettings Header;

    [MessageBodyMember(Namespace = "http://www.vendor.example/qlmweb", Order = 0)]
    public string DashboardName;

    [MessageBodyMember(Namespace = "http://www.vendor.example/qlmweb", Order = 1)]
    public int Days;

    [MessageBodyMember(Namespace = "http://www.vendor.example/qlmweb", Order = 2)]
    public int Limit;

    public GetDashboardInfoRequest()
    {
    }

    public GetDashboardInfoRequest(LoginSettings header, string dashboardName, int days, int limit)
    {
        this.Header = header;
        this.DashboardName = dashboardName;
        this.Days = days;
        this.Limit = limit;
    }
}
