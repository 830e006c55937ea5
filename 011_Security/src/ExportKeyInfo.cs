/*
 * Plain container for an exported key's algorithm, format, size, IV and bytes.
 */
#nullable disable
namespace Security
{
    public class ExportKeyInfo
    {
        public int Algo;
        public int format;
        public int LengthInBits;
        public byte[] IV;
        public byte[] keydata;
    }
}
