using System;
using UI.Common;

namespace SreAPI.Helper
{
    /// <summary>
    /// Represents a language.
    /// </summary>
    public class LanguageInfo
    {
        /// <summary>
        /// Backing Field.
        /// </summary>
        private SreAPIComEx.LanguageInfo _languageInfo;

        /// <summary>
        /// Initializes a new instance of the LanguageInfo class.
        /// </summary>
        /// <param name="languageInfo">LanguageInfo object.</param>
        public LanguageInfo(SreAPIComEx.LanguageInfo languageInfo)
        {
            if (languageInfo == null)
            {
                throw new ArgumentNullException("languageInfo");
            }

            _languageInfo = languageInfo;
            // Needs a non-null SymID here and again in UpdateLanguageRegionalInfo, which calls
            // ToLower on it.
            this.EnglishName = UtilityMethods.GetEnglishName(_languageInfo.SymID);
            this.UpdateLanguageRegionalInfo();
        }

        /// <summary>
        /// Gets DisplayName.
        /// </summary>
        public string DisplayName 
        {
            get
            {
                return _languageInfo.DisplayName;
            }
        }

        /// <summary>
        /// Gets EnglishName.
        /// </summary>
        public string EnglishName { get; private set; }

        /// <summary>
        /// Gets a value indicating Asian language.
        /// </summary>
        public bool IsAsian { get; private set; }

        /// <summary>
        /// Gets a value indicating European language.
        /// </summary>
        public bool IsEuropean { get; private set; }

        /// <summary>
        /// Gets a value indicating English language.
        /// </summary>
        public bool IsEnglish { get; private set; }
        
        /// <summary>
        /// Gets Language object.
        /// </summary>
        internal SreAPIComEx.LanguageInfo Language
        {
            get
            {
                return _languageInfo;
            }
        }

        /// <summary>
        /// Updates the language regional information.
        /// </summary>
        private void UpdateLanguageRegionalInfo()
        {
            // Matching is case-insensitive; unlisted codes leave all three flags false, and at
            // most one flag is ever set.
            switch (_languageInfo.SymID.ToLower())
            {
                case "en":
                    this.IsEnglish = true;
                    break;

                case "fr":
                case "it":
                case "de":
                case "sv":
                case "ru":
                case "es":
                case "pl":
                case "nl":
                case "pt":
                    this.IsEuropean = true;
                    break;

                // The Chinese codes use an underscore, so "zh-tw" would not match.
                case "zh_tw":
                case "zh_cn":
                case "ja":
                case "ko":
                    this.IsAsian = true;
                    break;
            }
        }
    }
}
