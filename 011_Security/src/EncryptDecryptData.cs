using System;
using System.Text;

namespace Security;

/// <summary>
/// The custom encoding of cipher bytes: two upper-case hex digits a byte.
/// </summary>
public class EncryptDecryptData
{
	public string GetHexFromByteArray(byte[] data)
	{
		StringBuilder hex = new StringBuilder(data.Length * 2);
		foreach (byte b in data)
		{
			hex.Append(b.ToString("X2"));
		}
		return hex.ToString();
	}

	public byte[] GetBytesFromHex(string hex)
	{
		byte[] data = new byte[hex.Length / 2];
		for (int i = 0; i < data.Length; i++)
		{
			data[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
		}
		return data;
	}
}
