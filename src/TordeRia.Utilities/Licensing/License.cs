/*
 * Immutable license record holding a product name, an expiry date and a raw count. Count decodes
 * the raw value. The unlimited value reports 0. A value inside the IsPPC range reports its offset
 * from the range start, so 22222410 gives 10. Any other value is returned unchanged.
 */
using System;

namespace TordeRia.Utilities.Licensing
{
	public class License
	{
		private const Int32 UnlimitedLicense = 22222222;
		private const Int32 PPCLicenseStart = 22222400;
		private const Int32 PPCLicenseEnd = 22222765;

		public String ProductName
		{
			get
			{
				return productName_;
			}
		}
		public DateTime ExpiryDate
		{
			get
			{
				return expiryDate_;
			}
		}
		public Int32 Count
		{
			get
			{
				if (IsUnlimited)
					return 0;

				if (IsPPC)
					return count_ - PPCLicenseStart;

				return count_;
			}
		}
		public Boolean IsUnlimited
		{
			get
			{
				return count_ == UnlimitedLicense;
			}
		}
		public Boolean IsPPC
		{
			get
			{
				return count_ >= PPCLicenseStart && count_ <= PPCLicenseEnd;
			}
		}

		private String productName_;
		private DateTime expiryDate_;
		private Int32 count_;

		public License(String productName, DateTime expiryDate, Int32 count)
		{
			productName_ = productName;
			expiryDate_ = expiryDate;
			count_ = count;
		}
	}
}
