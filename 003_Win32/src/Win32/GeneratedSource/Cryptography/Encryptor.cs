namespace TordeRia.Utilities.Cryptography;

/// <summary>
/// Symmetric text cipher keyed by a product key: each character is combined with the key's characters in turn.
/// </summary>
public class Encryptor
{
	private readonly string key_;

	/// <summary>
	/// Creates the cipher for a product key.
	/// </summary>
	public Encryptor(string productKey)
	{
		key_ = productKey;
	}

	/// <summary>
	/// Decodes the data in place.
	/// </summary>
	public void Decode(char[] data)
	{
		for (int i = 0; i < data.Length; ++i)
			data[i] = (char)(data[i] ^ key_[i % key_.Length]);
	}
}
