using System.Security;

namespace Security;

/// <summary>
/// Text encryption that returns Base64 or, for the custom encoding, hex cipher text.
/// </summary>
public interface ITextEncryption
{
	string Encrypt(string plainText);
	string EncryptUsingCustomEncoding(string plainText);
	string Encrypt(char[] plainText);
	string EncryptUsingCustomEncoding(char[] plainText);
	string Encrypt(SecureString value);
	string EncryptUsingCustomEncoding(SecureString value);
	char[] DecryptToCharArrayUsingCustomEncoding(string cipher);
	char[] DecryptToCharArray(string cipher);
	SecureString DecryptToSecureString(string cipher, bool isReadOnly);
	SecureString DecryptToSecureStringUsingCustomEncoding(string cipher, bool isReadOnly);
}
