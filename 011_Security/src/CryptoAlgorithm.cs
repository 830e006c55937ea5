/*
 * Names an algorithm choice by an integer code with two shared instances, and Equals compares only
 * that code, so a new CryptoAlgorithm(1) matches TripleDes.
 */
namespace Security
{
    public class CryptoAlgorithm
    {
        public int num;
        public static CryptoAlgorithm TripleDes = new CryptoAlgorithm(1);
        public static CryptoAlgorithm internalXOR = new CryptoAlgorithm(2);
        public CryptoAlgorithm(int value)
        {
            num = value;
        }

        /// <summary>
        /// This overloads rather than overrides object.Equals, so == and hash-based collections
        /// still compare references.
        /// </summary>
        public bool Equals(CryptoAlgorithm crypto)
        {
            return crypto.num == num;
        }
    }
}
