using System.Globalization;

namespace Selretec.Translation
{
    /// <summary>
    /// Translates keys into the texts of the current language through the provider that the
    /// program sets at start-up.
    /// </summary>
    public class TranslationManager
    {
        private static readonly TranslationManager instance = new TranslationManager();

        private TranslationManager()
        {
            // Until the program chooses a language, the texts follow the UI culture of the
            // thread that first touches the manager.
            CurrentLanguage = CultureInfo.CurrentUICulture;
        }

        /// <summary>
        /// The one manager of the program.
        /// </summary>
        public static TranslationManager Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// The provider that holds the texts.
        /// </summary>
        public ITranslationProvider TranslationProvider { get; set; }

        /// <summary>
        /// The language in which Translate returns the texts.
        /// </summary>
        public CultureInfo CurrentLanguage { get; set; }

        /// <summary>
        /// Returns the text of a key in the current language, or the key itself when there is no
        /// provider or no text for the key.
        /// </summary>
        public object Translate(string key)
        {
            object text = null;
            if (TranslationProvider != null)
            {
                text = TranslationProvider.Translate(key);
            }

            return text ?? key;
        }
    }
}
