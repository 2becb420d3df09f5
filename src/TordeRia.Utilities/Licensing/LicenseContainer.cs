/*
 * Loads product licenses from an XML file and answers which license applies to a product on a
 * given date. Each Licence element naming a known product has its hex key decoded with that
 * product's fixed key and checked for structure. A key that passes becomes a License in a
 * per-product list. Queries choose, among licenses not yet expired, the one with the highest
 * Count. Licenses are only ever added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Xml;
using TordeRia.Utilities.Cryptography;
using TordeRia.Utilities.Logging;
using System.Globalization;

namespace TordeRia.Utilities.Licensing
{
	public class LicenseContainer : IEnumerable<License>
	{
		private static String[] products_;
		private static Dictionary<String, String> productKeys_;

		private IActionsLog log_;
		private Dictionary<String, List<License>> licenses_;

		static LicenseContainer()
		{
			products_ = new String[] 
			{
				"CATI", 
				"WIS", 
				"CAPI", 
				"PANEL", 
				"CATI FMS",
				"CAWI FMS",
				"CAPI FMS",
				"CASI FMS",
				"CATI Panel",
				"CAWI Panel",
				"CAPI Panel",
				"Nvision Live Connections",
				"Nvision Live Light",
				"Nvision Live Full"
			};
			productKeys_ = new Dictionary<String, String>();
			productKeys_[products_[0]] = "<LICENSE_KEY_1>";
			productKeys_[products_[1]] = "<LICENSE_KEY_1>";
			productKeys_[products_[2]] = "<LICENSE_KEY_2>";
			productKeys_[products_[3]] = "<LICENSE_KEY_2>";
			productKeys_[products_[4]] = "<LICENSE_KEY_3>";
			productKeys_[products_[5]] = "<LICENSE_KEY_3>";
			productKeys_[products_[6]] = "<LICENSE_KEY_3>";
			productKeys_[products_[7]] = "<LICENSE_KEY_3>";
			productKeys_[products_[8]] = "<LICENSE_KEY_3>";
			productKeys_[products_[9]] = "<LICENSE_KEY_3>";
			productKeys_[products_[10]] = "<LICENSE_KEY_3>";
			productKeys_[products_[11]] = "<LICENSE_KEY_4>";
			productKeys_[products_[12]] = "<LICENSE_KEY_4>";
			productKeys_[products_[13]] = "<LICENSE_KEY_4>";
		}

		public LicenseContainer()
			: this(null)
		{
		}

		public LicenseContainer(IActionsLog log)
		{
			log_ = log;
			licenses_ = new Dictionary<String, List<License>>();
		}

		public License GetLicense(String product)
		{
			return GetLicense(product, DateTime.Today);
		}

		/// <summary>
		/// Returns null for an unknown product or when every license has expired. A license
		/// expiring exactly at time still qualifies. When Counts tie, the first license listed is
		/// kept.
		/// </summary>
		public License GetLicense(String product, DateTime time)
		{
			License result = null;
			if (licenses_.ContainsKey(product))
			{
				foreach (var license in licenses_[product])
				{
					if ((time <= license.ExpiryDate) && ((result == null) || (license.Count > result.Count)))
						result = license;
				}
			}
			return result;
		}

		public License GetLicense(String product, out License nextLicense)
		{
			return GetLicense(product, DateTime.Today, out nextLicense);
		}

		/// <summary>
		/// The next license is the highest-Count one expiring strictly after the current one. It
		/// stays null when nothing outlives the current license or there is no current license.
		/// </summary>
		public License GetLicense(String product, DateTime time, out License nextLicense)
		{
			License nowLicense = GetLicense(product, time);

			nextLicense = null;
			if (nowLicense != null)
			{
				foreach (License license in licenses_[product])
				{
					if (license.ExpiryDate > nowLicense.ExpiryDate &&
						 (nextLicense == null || license.Count > nextLicense.Count))
						nextLicense = license;
				}
			}

			return nowLicense;
		}

		public IList<License> GetLicenses(String product)
		{
			if (licenses_.ContainsKey(product))
				return new List<License>(licenses_[product]);
			else
				return new List<License>();
		}

		/// <summary>
		/// Unknown products and elements missing Product or Key are skipped. Any failure is
		/// rethrown as LicenseException naming the file, and licenses added before the failure
		/// remain.
		/// </summary>
		public void LoadFromFile(String fileName)
		{
			try
			{
				var licenseDocument = new XmlDocument();
				licenseDocument.Load(fileName);
				foreach (XmlNode node in licenseDocument.SelectNodes("/Licences/Licence"))
				{
					var productNode = node.Attributes.GetNamedItem("Product");
					var keyNode = node.Attributes.GetNamedItem("Key");
					if (productNode != null && keyNode != null && NeedProduct(productNode.Value))
						ProcessProduct(productNode.Value, keyNode.Value);
				}
			}
			catch (Exception ex)
			{
				throw new LicenseException(String.Format(CultureInfo.InvariantCulture, "Error while loading license file: {0}", fileName), ex);
			}
		}

		private void ProcessProduct(String productName, String encodedKey)
		{
			// The key needs two hex digits per decoded character, and the decoded text is 30 data
			// characters followed by the product name. For example, a 4-letter name needs a
			// 68-character key.
			if (encodedKey.Length != ((2 * (productName.Length + 30))))
				return;

			var key = Decrypt(productKeys_[productName], encodedKey);

			if (String.Compare(key.Substring(30), productName, StringComparison.OrdinalIgnoreCase) != 0)
				return;

			// Characters 0-7 must be digits, read as a two-digit day, a two-digit month and a
			// four-digit year.
			Int32[] expiryDate = new Int32[] { 0, 0, 0 };
			Int32 part = 0;
			for (var i = 0; i < 8; i++)
			{
				if (key[i] < '0' || key[i] > '9')
					return;
				if (i == 2 || i == 4) ++part;
				expiryDate[part] = 10 * expiryDate[part] + key[i] - '0';
			}

			if (String.Compare(key.Substring(8, 6), "LICVAL", StringComparison.OrdinalIgnoreCase) != 0)
				return;

			// Characters 14-29 form two eight-digit numbers, and the second must be three times
			// the first. For example, 00000005 and 00000015 give a raw count of 5.
			Int32[] encryptedCount = new Int32[] { 0, 0 };
			var index = 14;
			part = 0;
			for (; index < 30; ++index)
			{
				if (key[index] < '0' || key[index] > '9')
					return;
				if (index == 22) ++part;
				encryptedCount[part] = 10 * encryptedCount[part] + key[index] - '0';
			}
			if (encryptedCount[1] != 3 * encryptedCount[0])
				return;

			try
			{
				// An impossible day or month makes DateTime throw.
				AddLicense(new License(productName, new DateTime(expiryDate[2], expiryDate[1], expiryDate[0]), encryptedCount[0]));
			}
			catch (Exception ex)
			{
				throw new LicenseException(String.Format(CultureInfo.InvariantCulture, "Error while processing license for {0}", productName), ex);
			}
		}

		/// <summary>
		/// Only the first license of each product is logged. Duplicates are appended as well.
		/// </summary>
		private void AddLicense(License license)
		{
			if (!licenses_.ContainsKey(license.ProductName))
			{
				if (log_ != null)
					log_.Write(Severity.Information, "Processing license for {0}", license.ProductName);
				licenses_.Add(license.ProductName, new List<License>());
			}
			licenses_[license.ProductName].Add(license);
		}

		/// <summary>
		/// Each hex pair becomes one character, with the first digit as the low nibble, so "1F"
		/// gives 0xF1. The string is built from the array after Decode has run on it.
		/// </summary>
		private static String Decrypt(String productKey, String encryptedText)
		{
			Int32 decryptedSize = encryptedText.Length / 2;
			{
				Char[] result = new Char[decryptedSize];
				for (Int32 i = 0; i < decryptedSize; ++i)
					result[i] = (Char)((FromHex(encryptedText[2 * i])) | (FromHex(encryptedText[2 * i + 1]) << 4));
				new Encryptor(productKey).Decode(result);
				return new String(result);
			}
		}

		/// <summary>
		/// Characters that are not hex digits count as 0 instead of failing.
		/// </summary>
		private static Int32 FromHex(Char character)
		{
			if (character >= '0' && character <= '9')
				return character - '0';
			else if (character >= 'A' && character <= 'F')
				return (character - 'A') + 10;
			else if (character >= 'a' && character <= 'f')
				return (character - 'a') + 10;
			else
				return 0;
		}

		private static Boolean NeedProduct(String productName)
		{
			return products_.Contains(productName);
		}

		public IEnumerator<License> GetEnumerator()
		{
			foreach (String product in licenses_.Keys)
			{
				foreach (License license in licenses_[product])
					yield return license;
			}
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
