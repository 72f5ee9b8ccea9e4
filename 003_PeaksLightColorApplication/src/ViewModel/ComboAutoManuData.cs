namespace Peaks_LightColorApplication.ViewModel
{
    using System.Collections.ObjectModel;
    using Selretec.Translation;
    using Peaks_LightColorApplication.Model;

    /// <summary>
    /// Integration time mode class.
    /// </summary>
    public class ComboAutoManuData : ComboListData
    {
        /// <summary>
        /// update ComboBox
        /// </summary>
        /// <returns>the entries</returns>
        protected override ObservableCollection<ComboValue<string>> CreateItems()
        {
            // Order is auto 0, manual 1, the values of MeasTimeMode.
            return new ObservableCollection<ComboValue<string>>()
            {
                new ComboValue<string>(TranslationManager.Instance.Translate(AutoManualSaveDataConst.AUTO).ToString()),
                new ComboValue<string>(TranslationManager.Instance.Translate(AutoManualSaveDataConst.MANUAL).ToString())
            };
        }
    }
}
