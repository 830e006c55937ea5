/*
 * Assembly-level attribute, repeatable, carrying a product short name; Push reads it to build the
 * registry path for its DataDir.
 */
using System;

namespace Push
{
    [AttributeUsage( AttributeTargets.Assembly, AllowMultiple = true )]
    public class ProductShortName : System.Attribute
    {
        string m_sShortName;

        public ProductShortName(String sShortName)
        {
            m_sShortName = sShortName;
        }

        public String ShortName
        {
            get { return m_sShortName; }
        }

    }
}
