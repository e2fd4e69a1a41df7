/*
 * Holds one license record (seat count, product name, key and customer name), created empty, from
 * four values, or from another record through one reader helper per field. Each property setter
 * stores the value before calling ChangeNotifier.NotifyChanged, so the notification sees the new
 * value. ToString shows only the product name when there is no key.
 */
namespace BraraVio;

internal class LicenseData
{
    private int seatCount;
    private string productName;
    private string licenseKey;
    private string customerName;

    public LicenseData()
    { }

    public LicenseData(int seats, string product, string key, string customer)
    {
        productName = product;
        licenseKey = key;
        seatCount = seats;
        customerName = customer;
    }

    public LicenseData(LicenseData other)
    {
        // Each field comes from its own reader applied to other, not from other's fields directly.
        customerName = CustomerReader.Read(other);
        productName = ProductReader.Read(other);
        licenseKey = KeyReader.Read(other);
        seatCount = SeatReader.Read(other);
    }

    public override string ToString()
    {
        // A null or empty key returns the bare product name, which is null after the parameterless
        // constructor.
        if (StringChecker.IsNullOrEmpty(licenseKey))
        {
            return productName;
        }
        return ErrorMessageFormatter.Format(StringTable.ouz(88126), licenseKey, productName);
    }

    public int CompareProperty(QlmLicenseLib.IQlmProductProperty property)
    {
        // Compares this record's product name with the property's name through the adapters.
        return PropertyComparer.Compare(SourceAdapter.GetProductName(this), TargetAdapter.GetName(property));
    }

    public int SeatCount
    {
        get
        {
            return seatCount;
        }
        set
        {
            seatCount = value;
            ChangeNotifier.NotifyChanged(this);
        }
    }

    public string ProductName
    {
        get
        {
            return productName;
        }
        set
        {
            productName = value;
            ChangeNotifier.NotifyChanged(this);
        }
    }

    public string LicenseKey
    {
        get
        {
            return licenseKey;
        }
        set
        {
            licenseKey = value;
            ChangeNotifier.NotifyChanged(this);
        }
    }

    public string CustomerName
    {
        get
        {
            return customerName;
        }
        set
        {
            customerName = value;
            ChangeNotifier.NotifyChanged(this);
        }
    }
}
