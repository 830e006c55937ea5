using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using System.Text;

namespace Security;

/// <summary>
/// Wraps data protection so text, char arrays and secure strings come back as Base64 or hex,
/// clearing intermediate buffers.
/// </summary>
public sealed class DpapiEncryptionService : ITextEncryption
{
	private readonly DpapiDataProtectionService _mUserDataProtection;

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
		// Empty text is rejected along with null, and both raise ArgumentNullException.
		if (string.IsNullOrEmpty(plainText))
		{
			throw new ArgumentNullException("plainText");
		}
		byte[] array = null;
		try
		{
			array = _mUserDataProtection.Protect(Encoding.Unicode.GetBytes(plainText));
			return Convert.ToBase64String(array);
		}
		finally
		{
			if (array != null)
			{
				// The protected bytes are cleared once copied into the returned string, even if
				// encoding throws.
				Array.Clear(array, 0, array.Length);
			}
		}
	}

	public string EncryptUsingCustomEncoding(string plainText)
	{
		if (string.IsNullOrEmpty(plainText))
		{
			throw new ArgumentNullException("plainText");
		}
		byte[] array = null;
		try
		{
			array = _mUserDataProtection.Protect(Encoding.ASCII.GetBytes(plainText));
			return new EncryptDecryptData().GetHexFromByteArray(array);
		}
		finally
		{
			if (array != null)
			{
				Array.Clear(array, 0, array.Length);
			}
		}
	}

	public string Encrypt(char[] plainText)
	{
		// Unlike the string overload, an empty array is accepted and protected.
		if (plainText == null)
		{
			throw new ArgumentNullException("plainText");
		}
		byte[] array = null;
		try
		{
			array = _mUserDataProtection.Protect(Encoding.Unicode.GetBytes(plainText, 0, plainText.Length));
			return Convert.ToBase64String(array);
		}
		finally
		{
			if (array != null)
			{
				Array.Clear(array, 0, array.Length);
			}
		}
	}

	public string EncryptUsingCustomEncoding(char[] plainText)
	{
		if (plainText == null)
		{
			throw new ArgumentNullException("plainText");
		}
		byte[] array = null;
		try
		{
			array = _mUserDataProtection.Protect(Encoding.ASCII.GetBytes(plainText, 0, plainText.Length));
			return new EncryptDecryptData().GetHexFromByteArray(array);
		}
		finally
		{
			if (array != null)
			{
				Array.Clear(array, 0, array.Length);
			}
		}
	}

	public string Encrypt(SecureString value)
	{
		if (value == null)
		{
			throw new ArgumentNullException("value");
		}
		// The unmanaged copy is taken before the try, so the finally can always zero and free it.
		IntPtr intPtr = Marshal.SecureStringToCoTaskMemUnicode(value);
		char[] array = null;
		byte[] array2 = null;
		byte[] array3 = null;
		try
		{
			// value.Length counts UTF-16 chars, matching what SecureStringToCoTaskMemUnicode
			// wrote.
			array = new char[value.Length];
			Marshal.Copy(intPtr, array, 0, value.Length);
			array2 = Encoding.Unicode.GetBytes(array);
			array3 = _mUserDataProtection.Protect(array2);
			return Convert.ToBase64String(array3);
		}
		finally
		{
			// Zeroing before freeing keeps the plaintext from lingering in released native memory.
			if (IntPtr.Zero != intPtr)
			{
				Marshal.ZeroFreeCoTaskMemUnicode(intPtr);
			}
			if (array != null)
			{
				Array.Clear(array, 0, array.Length);
			}
			if (array2 != null)
			{
				Array.Clear(array2, 0, array2.Length);
			}
			if (array3 != null)
			{
				Array.Clear(array3, 0, array3.Length);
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
		char[] array = null;
		byte[] array2 = null;
		byte[] array3 = null;
		try
		{
			array = new char[value.Length];
			Marshal.Copy(intPtr, array, 0, value.Length);
			// ASCII here, unlike the Unicode used by the Base64 overloads; characters above 127
			// become '?', and decryption must use ASCII too.
			array2 = Encoding.ASCII.GetBytes(array);
			array3 = _mUserDataProtection.Protect(array2);
			return new EncryptDecryptData().GetHexFromByteArray(array3);
		}
		finally
		{
			if (IntPtr.Zero != intPtr)
			{
				Marshal.ZeroFreeCoTaskMemUnicode(intPtr);
			}
			if (array != null)
			{
				Array.Clear(array, 0, array.Length);
			}
			if (array2 != null)
			{
				Array.Clear(array2, 0, array2.Length);
			}
			if (array3 != null)
			{
				Array.Clear(array3, 0, array3.Length);
			}
		}
	}

	public char[] DecryptToCharArrayUsingCustomEncoding(string cipher)
	{
		if (string.IsNullOrEmpty(cipher))
		{
			throw new ArgumentNullException("cipher");
		}
		byte[] array = null;
		byte[] array2 = null;
		try
		{
			// Hex input pairs with EncryptUsingCustomEncoding and its ASCII bytes.
			array = new EncryptDecryptData().GetBytesFromHex(cipher);
			array2 = _mUserDataProtection.Unprotect(array);
			// Must match the encoding used to protect: ASCII for the hex overloads.
			return Encoding.ASCII.GetChars(array2);
		}
		finally
		{
			if (array != null)
			{
				Array.Clear(array, 0, array.Length);
			}
			if (array2 != null)
			{
				Array.Clear(array2, 0, array2.Length);
			}
		}
	}

	public char[] DecryptToCharArray(string cipher)
	{
		if (string.IsNullOrEmpty(cipher))
		{
			throw new ArgumentNullException("cipher");
		}
		byte[] array = null;
		byte[] array2 = null;
		try
		{
			array = Convert.FromBase64String(cipher);
			array2 = _mUserDataProtection.Unprotect(array);
			// Unicode decoding pairs with the Base64 Encrypt overloads; the returned array is the
			// caller's to clear.
			return Encoding.Unicode.GetChars(array2);
		}
		finally
		{
			if (array != null)
			{
				Array.Clear(array, 0, array.Length);
			}
			if (array2 != null)
			{
				Array.Clear(array2, 0, array2.Length);
			}
		}
	}

	public SecureString DecryptToSecureString(string cipher, bool isReadOnly)
	{
		// Only null is rejected here; empty input reaches the decoding below.
		if (cipher == null)
		{
			throw new ArgumentNullException("cipher");
		}
		byte[] array = null;
		byte[] array2 = null;
		try
		{
			array = Convert.FromBase64String(cipher);
			array2 = _mUserDataProtection.Unprotect(array);
			SecureString secureString = new SecureString();
			// For UTF-16 without surrogates, count is 2; e.g. 10 bytes give 5 chars of 2 bytes
			// each.
			int charCount = Encoding.Unicode.GetCharCount(array2);
			// Divides by charCount, so an empty plaintext would throw DivideByZeroException.
			int count = array2.Length / charCount;
			for (int i = 0; i < charCount; i++)
			{
				// Each char is decoded from its own slice, so no full plaintext char array is
				// built.
				secureString.AppendChar(Encoding.Unicode.GetChars(array2, i * count, count)[0]);
			}
			// A read-only result cannot be appended to or cleared by the caller.
			if (isReadOnly)
			{
				secureString.MakeReadOnly();
			}
			return secureString;
		}
		finally
		{
			if (array != null)
			{
				Array.Clear(array, 0, array.Length);
			}
			if (array2 != null)
			{
				Array.Clear(array2, 0, array2.Length);
			}
		}
	}

	public SecureString DecryptToSecureStringUsingCustomEncoding(string cipher, bool isReadOnly)
	{
		if (cipher == null)
		{
			throw new ArgumentNullException("cipher");
		}
		byte[] array = null;
		byte[] array2 = null;
		try
		{
			array = new EncryptDecryptData().GetBytesFromHex(cipher);
			array2 = _mUserDataProtection.Unprotect(array);
			SecureString secureString = new SecureString();
			int charCount = Encoding.ASCII.GetCharCount(array2);
			// ASCII is one byte per char, so count is 1 and each byte becomes one char.
			int count = array2.Length / charCount;
			for (int i = 0; i < charCount; i++)
			{
				secureString.AppendChar(Encoding.ASCII.GetChars(array2, i * count, count)[0]);
			}
			if (isReadOnly)
			{
				secureString.MakeReadOnly();
			}
			return secureString;
		}
		finally
		{
			if (array != null)
			{
				Array.Clear(array, 0, array.Length);
			}
			if (array2 != null)
			{
				Array.Clear(array2, 0, array2.Length);
			}
		}
	}
}
