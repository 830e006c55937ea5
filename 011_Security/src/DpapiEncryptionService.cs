/*
 * Wraps a DpapiDataProtectionService so that text can be protected and restored as strings. Each
 * Encrypt overload encodes its input as UTF-16, passes the bytes to Protect and returns Base64
 * text. Each UsingCustomEncoding variant uses ASCII bytes and the EncryptDecryptData hex form
 * instead. The Decrypt methods reverse these steps through Unprotect, and a cipher must go to the
 * method that matches the one that produced it. Every method zeroes its temporary byte and char
 * buffers in a finally block, whether the call succeeds or throws.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using System.Text;

namespace Security;

public sealed class DpapiEncryptionService : ITextEncryption
{
	/// <summary>
	/// Every method uses this one instance, and the chosen constructor decides how it is
	/// configured.
	/// </summary>
	private readonly DpapiDataProtectionService _mUserDataProtection;

	/// <summary>
	/// Passes the data-protection scope, the entropy flag and the memory-protection scope unchanged
	/// to the wrapped service.
	/// </summary>
	public DpapiEncryptionService(DataProtectionScope scope, bool useRandomEntropy, MemoryProtectionScope memoryProtectionScope)
	{
		_mUserDataProtection = new DpapiDataProtectionService(scope, useRandomEntropy, memoryProtectionScope);
	}

	public DpapiEncryptionService()
	{
		_mUserDataProtection = new DpapiDataProtectionService();
	}

	public string Encrypt(string plainText)
	{
		// Empty text is rejected along with null, and both throw ArgumentNullException.
		if (string.IsNullOrEmpty(plainText))
		{
			throw new ArgumentNullException("plainText");
		}
		byte[] protectedBytes = null;
		try
		{
			protectedBytes = _mUserDataProtection.Protect(Encoding.Unicode.GetBytes(plainText));
			return Convert.ToBase64String(protectedBytes);
		}
		finally
		{
			// The finally block runs after the Base64 string is built, so clearing the protected
			// bytes leaves the returned value intact.
			if (protectedBytes != null)
			{
				Array.Clear(protectedBytes, 0, protectedBytes.Length);
			}
		}
	}

	public string EncryptUsingCustomEncoding(string plainText)
	{
		if (string.IsNullOrEmpty(plainText))
		{
			throw new ArgumentNullException("plainText");
		}
		byte[] protectedBytes = null;
		try
		{
			// ASCII encoding turns any character above 127 into '?', so such text does not come
			// back unchanged from DecryptToCharArrayUsingCustomEncoding.
			protectedBytes = _mUserDataProtection.Protect(Encoding.ASCII.GetBytes(plainText));
			return new EncryptDecryptData().GetHexFromByteArray(protectedBytes);
		}
		finally
		{
			if (protectedBytes != null)
			{
				Array.Clear(protectedBytes, 0, protectedBytes.Length);
			}
		}
	}

	public string Encrypt(char[] plainText)
	{
		// Unlike the string overload, this one accepts an empty array and protects it.
		if (plainText == null)
		{
			throw new ArgumentNullException("plainText");
		}
		byte[] protectedBytes = null;
		try
		{
			protectedBytes = _mUserDataProtection.Protect(Encoding.Unicode.GetBytes(plainText, 0, plainText.Length));
			return Convert.ToBase64String(protectedBytes);
		}
		finally
		{
			if (protectedBytes != null)
			{
				Array.Clear(protectedBytes, 0, protectedBytes.Length);
			}
		}
	}

	public string EncryptUsingCustomEncoding(char[] plainText)
	{
		if (plainText == null)
		{
			throw new ArgumentNullException("plainText");
		}
		byte[] protectedBytes = null;
		try
		{
			protectedBytes = _mUserDataProtection.Protect(Encoding.ASCII.GetBytes(plainText, 0, plainText.Length));
			return new EncryptDecryptData().GetHexFromByteArray(protectedBytes);
		}
		finally
		{
			if (protectedBytes != null)
			{
				Array.Clear(protectedBytes, 0, protectedBytes.Length);
			}
		}
	}

	public string Encrypt(SecureString value)
	{
		if (value == null)
		{
			throw new ArgumentNullException("value");
		}
		// Copies the SecureString into unmanaged memory as UTF-16. ZeroFreeCoTaskMemUnicode in the
		// finally block zeroes and frees that memory even if a later step throws.
		IntPtr intPtr = Marshal.SecureStringToCoTaskMemUnicode(value);
		char[] plainChars = null;
		byte[] plainBytes = null;
		byte[] protectedBytes = null;
		try
		{
			plainChars = new char[value.Length];
			// Copies value.Length chars into a managed array so the encoder can read them, and the
			// finally block clears that array.
			Marshal.Copy(intPtr, plainChars, 0, value.Length);
			plainBytes = Encoding.Unicode.GetBytes(plainChars);
			protectedBytes = _mUserDataProtection.Protect(plainBytes);
			return Convert.ToBase64String(protectedBytes);
		}
		finally
		{
			if (IntPtr.Zero != intPtr)
			{
				Marshal.ZeroFreeCoTaskMemUnicode(intPtr);
			}
			if (plainChars != null)
			{
				Array.Clear(plainChars, 0, plainChars.Length);
			}
			if (plainBytes != null)
			{
				Array.Clear(plainBytes, 0, plainBytes.Length);
			}
			if (protectedBytes != null)
			{
				Array.Clear(protectedBytes, 0, protectedBytes.Length);
			}
		}
	}

	public string EncryptUsingCustomEncoding(SecureString value)
	{
		if (value == null)
		{
			throw new ArgumentNullException("value");
		}
		IntPtr intPtr = Marshal.SecureStringToCoTaskMemUnicode(value);
		char[] plainChars = null;
		byte[] plainBytes = null;
		byte[] protectedBytes = null;
		try
		{
			plainChars = new char[value.Length];
			Marshal.Copy(intPtr, plainChars, 0, value.Length);
			// This follows the Encrypt(SecureString) path, but uses ASCII bytes and the hex form,
			// so only the UsingCustomEncoding decrypt methods can read the output.
			plainBytes = Encoding.ASCII.GetBytes(plainChars);
			protectedBytes = _mUserDataProtection.Protect(plainBytes);
			return new EncryptDecryptData().GetHexFromByteArray(protectedBytes);
		}
		finally
		{
			if (IntPtr.Zero != intPtr)
			{
				Marshal.ZeroFreeCoTaskMemUnicode(intPtr);
			}
			if (plainChars != null)
			{
				Array.Clear(plainChars, 0, plainChars.Length);
			}
			if (plainBytes != null)
			{
				Array.Clear(plainBytes, 0, plainBytes.Length);
			}
			if (protectedBytes != null)
			{
				Array.Clear(protectedBytes, 0, protectedBytes.Length);
			}
		}
	}

	public char[] DecryptToCharArrayUsingCustomEncoding(string cipher)
	{
		if (string.IsNullOrEmpty(cipher))
		{
			throw new ArgumentNullException("cipher");
		}
		byte[] cipherBytes = null;
		byte[] plainBytes = null;
		try
		{
			// This pairs with the EncryptUsingCustomEncoding overloads.
			cipherBytes = new EncryptDecryptData().GetBytesFromHex(cipher);
			plainBytes = _mUserDataProtection.Unprotect(cipherBytes);
			// The returned char array is not cleared here, so the caller owns it and is
			// responsible for it.
			return Encoding.ASCII.GetChars(plainBytes);
		}
		finally
		{
			if (cipherBytes != null)
			{
				Array.Clear(cipherBytes, 0, cipherBytes.Length);
			}
			if (plainBytes != null)
			{
				Array.Clear(plainBytes, 0, plainBytes.Length);
			}
		}
	}

	public char[] DecryptToCharArray(string cipher)
	{
		if (string.IsNullOrEmpty(cipher))
		{
			throw new ArgumentNullException("cipher");
		}
		byte[] cipherBytes = null;
		byte[] plainBytes = null;
		try
		{
			// This pairs with the Encrypt overloads. FromBase64String throws FormatException on
			// text that is not valid Base64.
			cipherBytes = Convert.FromBase64String(cipher);
			plainBytes = _mUserDataProtection.Unprotect(cipherBytes);
			return Encoding.Unicode.GetChars(plainBytes);
		}
		finally
		{
			if (cipherBytes != null)
			{
				Array.Clear(cipherBytes, 0, cipherBytes.Length);
			}
			if (plainBytes != null)
			{
				Array.Clear(plainBytes, 0, plainBytes.Length);
			}
		}
	}

	public SecureString DecryptToSecureString(string cipher, bool isReadOnly)
	{
		if (cipher == null)
		{
			throw new ArgumentNullException("cipher");
		}
		byte[] cipherBytes = null;
		byte[] plainBytes = null;
		try
		{
			cipherBytes = Convert.FromBase64String(cipher);
			plainBytes = _mUserDataProtection.Unprotect(cipherBytes);
			SecureString secureString = new SecureString();
			// The variable count holds bytes per character. For 10 UTF-16 bytes, charCount is 5
			// and count is 2, so character i is decoded from bytes 2i and 2i+1.
			int charCount = Encoding.Unicode.GetCharCount(plainBytes);
			int count = plainBytes.Length / charCount;
			for (int i = 0; i < charCount; i++)
			{
				// Chars are appended one at a time, so the plaintext is never built as a managed
				// string.
				secureString.AppendChar(Encoding.Unicode.GetChars(plainBytes, i * count, count)[0]);
			}
			// MakeReadOnly stops any further change to the returned SecureString.
			if (isReadOnly)
			{
				secureString.MakeReadOnly();
			}
			return secureString;
		}
		finally
		{
			if (cipherBytes != null)
			{
				Array.Clear(cipherBytes, 0, cipherBytes.Length);
			}
			if (plainBytes != null)
			{
				Array.Clear(plainBytes, 0, plainBytes.Length);
			}
		}
	}

	public SecureString DecryptToSecureStringUsingCustomEncoding(string cipher, bool isReadOnly)
	{
		if (cipher == null)
		{
			throw new ArgumentNullException("cipher");
		}
		byte[] cipherBytes = null;
		byte[] plainBytes = null;
		try
		{
			cipherBytes = new EncryptDecryptData().GetBytesFromHex(cipher);
			plainBytes = _mUserDataProtection.Unprotect(cipherBytes);
			SecureString secureString = new SecureString();
			int charCount = Encoding.ASCII.GetCharCount(plainBytes);
			// In ASCII one byte maps to one char, so count is 1 and character i comes from byte i.
			int count = plainBytes.Length / charCount;
			for (int i = 0; i < charCount; i++)
			{
				secureString.AppendChar(Encoding.ASCII.GetChars(plainBytes, i * count, count)[0]);
			}
			if (isReadOnly)
			{
				secureString.MakeReadOnly();
			}
			return secureString;
		}
		finally
		{
			if (cipherBytes != null)
			{
				Array.Clear(cipherBytes, 0, cipherBytes.Length);
			}
			if (plainBytes != null)
			{
				Array.Clear(plainBytes, 0, plainBytes.Length);
			}
		}
	}
}
