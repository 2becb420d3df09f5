namespace TordeRia.Utilities.Cryptography;

/// <summary>
/// Stand-in for the vendor's licence cipher, which is not here: it decodes nothing, so no licence validates through code made here.
/// </summary>
public class Encryptor
{
	/// <summary>
	/// Creates the cipher for a product key.
	/// </summary>
	public Encryptor(string productKey)
	{
	}

	/// <summary>
	/// Refuses: the vendor's cipher is not here.
	/// </summary>
	public void Decode(char[] data)
	{
		// Every call throws, so callers never get decoded data and must expect
		// NotSupportedException.
		throw new System.NotSupportedException("The licence cipher is not part of this build.");
	}
}
