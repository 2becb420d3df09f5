namespace TordeRia.Utilities.Licensing;

/// <summary>
/// Provides the keys used to encrypt the license information of the products.
/// </summary>
public static class EncryptionKeys
{
	/// <summary>
	/// Key for the ODMAS product.
	/// </summary>
	public const string OdmasKey = "00000000-0000-0000-0000-000000000001";
	/// <summary>
	/// Key for the COMMAS product.
	/// </summary>
	public const string CommasKey = "00000000-0000-0000-0000-000000000002";
	/// <summary>
	/// Key for the FMS product.
	/// </summary>
	public const string FmsKey = "00000000-0000-0000-0000-000000000003";
	/// <summary>
	/// Key for the NDAR product.
	/// </summary>
	public const string NdarKey = "00000000-0000-0000-0000-000000000004";
}
