using System.Globalization;
using System.Threading;

namespace IFrameSDK.CommonOps
{
    public static class CLangOps
    {
        /// <summary>
        /// The product's two-letter language code for the UI culture setup chose: "EN", "FR", ...,
        /// with "JP" for Japanese, "ZH" for simplified and "CH" for traditional Chinese.
        /// </summary>
        public static string GetTwoLetterLangSuffix()
        {
            CultureInfo ci = Thread.CurrentThread.CurrentUICulture;
            if (ci.TwoLetterISOLanguageName == "ja")
                return "JP";
            if (ci.TwoLetterISOLanguageName == "zh")
                return (ci.Name == "zh-CHT" || ci.Name == "zh-TW" || ci.Name == "zh-Hant") ? "CH" : "ZH";
            return ci.TwoLetterISOLanguageName.ToUpper();
        }
    }
}
