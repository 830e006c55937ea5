using System.Security;
using System.Security.Cryptography;
using Security;
using Xunit;

public class SecurityTests
{
    [Fact]
    public void DpapiRoundTripThroughStringOperations()
    {
        SecureString password = StringOperations.ToSecureString("s3cret", true);
        string cipher = StringOperations.DpapiEncryptUsingCustomEncoding(password);

        // The cipher text must not contain the plain password.
        Assert.DoesNotContain("s3cret", cipher);
        Assert.Equal("s3cret", StringOperations.ToPlainString(StringOperations.DpapiDecryptUsingCustomEncoding(cipher)));
        Assert.True(StringOperations.DpapiSecureEqualsUsingCustomEncoding(cipher, password));
        Assert.False(StringOperations.DpapiSecureEqualsUsingCustomEncoding(cipher, StringOperations.ToSecureString("other", true)));
    }

    [Fact]
    public void RandomEntropyCipherDecryptsOnlyWithItsEntropy()
    {
        DpapiEncryptionService service = new DpapiEncryptionService(DataProtectionScope.CurrentUser, true, MemoryProtectionScope.SameProcess);
        string cipher = service.Encrypt("s3cret");

        Assert.Equal("s3cret", new string(service.DecryptToCharArray(cipher)));
        // A service built with default arguments lacks the first service's random entropy, so
        // decrypting this cipher must throw CryptographicException.
        Assert.Throws<CryptographicException>(() => new DpapiEncryptionService().DecryptToCharArray(cipher));
    }
}
