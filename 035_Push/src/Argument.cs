using System;
namespace Push
{
    /// <summary>
    /// Each instance of Argument holds a name/value parameter.
    /// This argument is pass as a (name, value) parameter
    /// to the remote push agent.
    /// </summary>
    [Serializable]
    public class Argument
    {
        /// <summary>
        /// Passed to the remote command together with the encrypt flag.
        /// </summary>
        public String m_sArgument;
        public bool m_bEncrypt;

        public Argument()
        {
        }

        /// <summary>
        /// Argument CCtor
        /// </summary>
        /// <param name="arg"></param>
        public Argument(String arg, bool bEncrypt)
        {
            m_sArgument = arg;
            m_bEncrypt = bEncrypt;
        }

        /// <summary>
        /// Overrides the default string return.
        /// Name is being used by controls in .NET framework.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return m_sArgument;
        }
    }
}
