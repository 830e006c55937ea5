using System;
using System.Security.Cryptography;

namespace Security;

/// <summary>
/// Protects bytes with DPAPI (ProtectedData). With random entropy, the 16 entropy bytes are put in
/// front of the protected bytes, and read back from there to unprotect.
/// </summary>
public sealed class DpapiDataProtectionService
{
	/// <summary>
	/// The length of the random entropy prefix. Protect and Unprotect must agree on it.
	/// </summary>
	private const int EntropyLength = 16;
	private readonly DataProtectionScope _scope;
	private readonly bool _useRandomEntropy;

	public DpapiDataProtectionService() : this(DataProtectionScope.CurrentUser, false, MemoryProtectionScope.SameProcess)
	{
	}

	/// <summary>
	/// With useRandomEntropy, the output is the 16 entropy bytes followed by the DPAPI blob, so a
	/// 230-byte blob is returned as 246 bytes. Data can be unprotected only by an instance with the
	/// same entropy setting and scope.
	/// </summary>
	public DpapiDataProtectionService(DataProtectionScope scope, bool useRandomEntropy, MemoryProtectionScope memoryProtectionScope)
	{
		_scope = scope;
		_useRandomEntropy = useRandomEntropy;
	}

	public byte[] Protect(byte[] data)
	{
		if (!_useRandomEntropy)
		{
			return ProtectedData.Protect(data, null, _scope);
		}
		byte[] entropy = new byte[EntropyLength];
		using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
		{
			rng.GetBytes(entropy);
		}
		byte[] cipher = ProtectedData.Protect(data, entropy, _scope);
		byte[] result = new byte[EntropyLength + cipher.Length];
		Buffer.BlockCopy(entropy, 0, result, 0, EntropyLength);
		Buffer.BlockCopy(cipher, 0, result, EntropyLength, cipher.Length);
		return result;
	}

	public byte[] Unprotect(byte[] data)
	{
		if (!_useRandomEntropy)
		{
			return ProtectedData.Unprotect(data, null, _scope);
		}
		byte[] entropy = new byte[EntropyLength];
		// Data must be at least 16 bytes long. A shorter array makes this length negative, and the
		// allocation throws.
		byte[] cipher = new byte[data.Length - EntropyLength];
		Buffer.BlockCopy(data, 0, entropy, 0, EntropyLength);
		Buffer.BlockCopy(data, EntropyLength, cipher, 0, cipher.Length);
		return ProtectedData.Unprotect(cipher, entropy, _scope);
	}
}
