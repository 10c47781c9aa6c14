// Stand-in for the app's language dictionary, which can't be had here. No language dictionary ships with this
// project, so every text is the default text that the caller gives.
namespace Dali.Localization
{
    /// <summary>
    /// Gives the localized text for a key.
    /// </summary>
    public static class XmlLangDictionary
    {
        /// <summary>
        /// Gets the text for the specified key.
        /// </summary>
        /// <param name="key">Key of the text.</param>
        /// <param name="defaultText">Text used where no dictionary holds the key.</param>
        /// <returns>The default text, since no language dictionary is loaded.</returns>
        public static string Get(string key, string defaultText)
        {
            return defaultText;
        }
    }
}
