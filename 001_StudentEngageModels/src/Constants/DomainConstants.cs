namespace StudentEngage.Models.Constants
{
    public static class DomainConstants
    {
        /// <summary> Language Code: English(United Kingdom) </summary>
        public const string LANGUAGE_CODE_EN_GB = "en-GB";

        /// <summary> Language Code: Welsh(United Kingdom) </summary>
        public const string LANGUAGE_CODE_CY_GB = "cy-GB";

        /// <summary> Language Code: Gujarati(India) </summary>
        public const string LANGUAGE_CODE_GU = "gu";

        /// <summary> Language Code: Māori (New Zealand) </summary>
        public const string LANGUAGE_CODE_MI_NZ = "mi-NZ";

        /// <summary> Validates whether an incoming language tag is one of the supported languages and returns supported defualt language if the incoming language is not supported. </summary>
        public static string ValidateLanguageCode(string languageCode) =>
            languageCode switch
            {
                LANGUAGE_CODE_CY_GB => LANGUAGE_CODE_CY_GB,
                LANGUAGE_CODE_GU => LANGUAGE_CODE_GU,
                LANGUAGE_CODE_MI_NZ => LANGUAGE_CODE_MI_NZ,
                _ => LANGUAGE_CODE_EN_GB
            };
    }
}
