/*
 * A StringWriter that reports UTF-8 as its Encoding, so XmlSerializer writes encoding="utf-8" in
 * the XML declaration instead of utf-16.
 */
using System.IO;
using System.Text;

namespace VxUpdate
{
    public class UTF8StringWriter : StringWriter
    {
        public override Encoding Encoding
        {
            get
            {
                return Encoding.UTF8;
            }
        }

        public UTF8StringWriter()
        {
        }
    }
}
