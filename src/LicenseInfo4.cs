/// <summary>
/// Holds customer info with a validity window and derives that window's length in whole days.
/// DateTime.MinValue serves as the marker for an unset date.
/// </summary>
internal class LicenseInfo4
{
   private QlmLicenseLib.IQlmCustomerInfo customerInfo;

   private System.DateTime validFrom = System.DateTime.MinValue;

   private System.DateTime validUntil = System.DateTime.MinValue;

   public LicenseInfo4(QlmLicenseLib.IQlmCustomerInfo customerInfo, System.DateTime validFrom, System.DateTime validUntil) : base()
   {
      this.customerInfo = customerInfo;
      this.validFrom = validFrom;
      this.validUntil = validUntil;
   }

   public QlmLicenseLib.IQlmCustomerInfo CustomerInfo
   {
      get
      {
         return this.customerInfo;
      }
      set
      {
         this.customerInfo = value;
      }
   }

   public System.DateTime ValidFrom
   {
      get
      {
         return this.validFrom;
      }
      set
      {
         this.validFrom = value;
      }
   }

   public System.DateTime ValidUntil
   {
      get
      {
         return this.validUntil;
      }
      set
      {
         this.validUntil = value;
      }
   }

   public int DurationDays
   {
      get
      {
         System.TimeSpan duration = default(System.TimeSpan);
         bool isPositive = default(bool);
         // If either date is still at MinValue it counts as missing, and the property returns -1.
         bool hasValidFrom = this.validFrom != System.DateTime.MinValue;
         bool hasBothDates = hasValidFrom && this.validUntil != System.DateTime.MinValue;
         if (hasBothDates)
         {
            duration = (this.validUntil - this.validFrom);
            // Only a strictly positive span counts, so equal dates or an end before the start end
            // up returning -1.
            isPositive = duration.TotalDays > 0d;
         }

         // This repeats the check above, so duration and isPositive are only read when both dates
         // were set.
         if (this.validFrom != System.DateTime.MinValue && this.validUntil != System.DateTime.MinValue)
         {
            if (isPositive)
            {
               // The cast truncates toward zero, so a span of 2 days 21 hours (2.875 days) yields
               // 2.
               return (int)duration.TotalDays;
            }
            else
            {
               return -1;
            }
         }
         else
         {
            return -1;
         }
      }
   }
}
