using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;

namespace Selretec.Translation
{
    /// <summary>
    /// Reads the texts from the resources (resx) of an assembly, in the language that
    /// TranslationManager holds.
    /// </summary>
    public class ResxTranslationProvider : ITranslationProvider
    {
        private readonly ResourceManager resourceManager;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="baseName">Base name of the resources, e.g. "Peaks_LightColorApplication.Properties.Resources".</param>
        /// <param name="assembly">Assembly that holds the resources.</param>
        public ResxTranslationProvider(string baseName, Assembly assembly)
        {
            resourceManager = new ResourceManager(baseName, assembly);
        }

        /// <summary>
        /// The cultures for which the resources hold texts.
        /// </summary>
        public IEnumerable<CultureInfo> Languages
        {
            get
            {
                return CultureInfo.GetCultures(CultureTypes.AllCultures)
                    .Where(culture => resourceManager.GetResourceSet(culture, true, false) != null);
            }
        }

        /// <summary>
        /// The text of the key in the current language, or null when there is none.
        /// </summary>
        public object Translate(string key)
        {
            return GetKeys(key, TranslationManager.Instance.CurrentLanguage);
        }

        /// <summary>
        /// The text of the key in the given language, or null when there is none.
        /// </summary>
        public object GetKeys(string key, CultureInfo cultureInfo)
        {
            return resourceManager.GetString(key, cultureInfo);
        }
    }
}
