namespace Peaks_LightColorApplication.ViewModel
{
    using System.Collections.ObjectModel;
    using Selretec.Translation;
    using Peaks_LightColorApplication.Model;

    /// <summary>
    /// Brightness level class.
    /// </summary>
    public class ComboBrightnessLevelData : ComboListData
    {
        /// <summary>
        /// update ComboBox
        /// </summary>
        /// <returns>the entries</returns>
        protected override ObservableCollection<ComboValue<string>> CreateItems()
        {
            // The list runs from level 5 at 0 down to level 1 at 4. Levels 5, 3 and 1 have a
            // translated caption, 4 and 2 show the number.
            return new ObservableCollection<ComboValue<string>>()
            {
                new ComboValue<string>(TranslationManager.Instance.Translate("Brightness5").ToString()),
                new ComboValue<string>("4"),
                new ComboValue<string>(TranslationManager.Instance.Translate("Brightness3").ToString()),
                new ComboValue<string>("2"),
                new ComboValue<string>(TranslationManager.Instance.Translate("Brightness1").ToString())
            };
        }
    }
}
