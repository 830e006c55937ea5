namespace VxUpdate
{
    #region usings


    #endregion

    public partial class Authenticode
    {
        /// <summary>
        /// determine if a file is signed by a valid signature.
        /// anyone can publish, the user can control if the company who signed the publish is trusted.
        /// </summary>
        /// <remarks>
        /// note: this code only checks for publisher valid signature.
        /// the acceptance of the publisher is left to the user in their operating system.
        /// </remarks>
        /// <param name="sFileName"></param>
        /// <returns></returns>
        public bool IsProperlySigned(string sFileName)
        {
            // True only when WinVerifyTrust reports zero. An empty file name returns false without
            // any check.
            return AuthenticodeTools.IsTrusted(sFileName);
        }
    }
}
