/*
 * Names a key format by an integer code with four shared instances, and Equals compares only num,
 * so a new KeyFormat(3) matches pkcs8.
 */
namespace Security
{
    public class KeyFormat
    {
        public int num;
        public static KeyFormat raw = new KeyFormat(1);
        public static KeyFormat x509 = new KeyFormat(2);
        public static KeyFormat pkcs8 = new KeyFormat(3);
        public static KeyFormat unknown = new KeyFormat(4);
        public KeyFormat(int value)
        {
            num = value;
        }

        public bool Equals(KeyFormat keyf)
        {
            return keyf.num == num;
        }
    }
}
