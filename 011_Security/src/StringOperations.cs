using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Security;

/// <summary>
/// Secure string helpers and the DPAPI custom-encoding (hex) facade over DpapiEncryptionService,
/// current user scope.
/// </summary>
public static class StringOperations
{
	public static bool IsNullOrEmpty(SecureString value)
	{
		// A null string counts as empty.
		return value == null || value.Length == 0;
	}

	public static string ToPlainString(this SecureString value)
	{
		if (value == null)
		{
			return string.Empty;
		}
		// The unmanaged copy is zeroed before it is freed, even when reading it throws.
		IntPtr ptr = Marshal.SecureStringToGlobalAllocUnicode(value);
		try
		{
			return Marshal.PtrToStringUni(ptr, value.Length);
		}
		finally
		{
			Marshal.ZeroFreeGlobalAllocUnicode(ptr);
		}
	}

	public static string ToPlainString(char[] value)
	{
		return value == null ? string.Empty : new string(value);
	}

	public static SecureString ToSecureString(char[] value, bool readOnly)
	{
		SecureString result = new SecureString();
		// A null array gives an empty SecureString.
		foreach (char c in value ?? new char[0])
		{
			result.AppendChar(c);
		}
		if (readOnly)
		{
			result.MakeReadOnly();
		}
		return result;
	}

	public static SecureString ToSecureString(string value, bool readOnly)
	{
		return ToSecureString(value?.ToCharArray(), readOnly);
	}

	public static bool SecureEquals(this SecureString first, SecureString second)
	{
		// Two nulls are equal. A null against a non-null is unequal, even when the non-null one is
		// empty.
		if (first == null || second == null)
		{
			return first == second;
		}
		return first.ToPlainString() == second.ToPlainString();
	}

	public static string DpapiEncryptUsingCustomEncoding(SecureString value)
	{
		return new DpapiEncryptionService().EncryptUsingCustomEncoding(value);
	}

	public static char[] DpapiDecryptUsingCustomEncoding(string cipher)
	{
		return new DpapiEncryptionService().DecryptToCharArrayUsingCustomEncoding(cipher);
	}

	public static bool DpapiSecureEqualsUsingCustomEncoding(string cipher, SecureString value)
	{
		char[] plain = DpapiDecryptUsingCustomEncoding(cipher);
		// A null value compares as the empty string, because ToPlainString maps null to empty.
		try
		{
			return ToPlainString(plain) == value.ToPlainString();
		}
		finally
		{
			// The decrypted characters are cleared whatever the comparison returns.
			Array.Clear(plain, 0, plain.Length);
		}
	}
}
