namespace IFrameSDK.CommonOps
{
    public static class CCommonOps
    {
        /// <summary>
        /// This starts empty and must be set before GetUMI is called; otherwise the generated
        /// identifiers contain an empty segment, for example "V--01001001-1".
        /// </summary>
        public static string InstProdBaseUmi = "";
        public static string IFUMI_1         = "1";
        public static string IFUMI_2         = "2";
        public static string IFUMI_3         = "3";
        public static string IFUMI_4         = "4";
        public static string IFUMI_5         = "5";
        public static string IFUMI_6         = "6";
        public static string IFUMI_7         = "7";
        public static string IFUMI_8         = "8";

        //! Generates UMI from the base UMI for the product and a UMI offset.
        /*!
          \param UmiOffset The offset for the requied CustomTable whose UMI is
                         : needed.
          \return The UMI.
        */
        public static string GetUMI(string UmiOffset)
        {
            // Example: with a base of "X" and offset "3", this returns "V-X-01001001-3".
            return string.Format("V-{0}-01001001-{1}", InstProdBaseUmi, UmiOffset);
        }
    }
}
