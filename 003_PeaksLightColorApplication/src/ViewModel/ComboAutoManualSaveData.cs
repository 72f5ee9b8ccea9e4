namespace Peaks_LightColorApplication.ViewModel
{
    using System.Collections.ObjectModel;
    using Selretec.Translation;
    using Peaks_LightColorApplication.Model;

    /// <summary>
    /// Measurement data saving class.
    /// </summary>
    public class ComboAutoManualSaveData : ComboListData
    {
        /// <summary>
        /// update ComboBox
        /// </summary>
        /// <returns>the entries</returns>
        protected override ObservableCollection<ComboValue<string>> CreateItems()
        {
            // Order is manual 0, auto 1, the values of DataSaveMode.
            return new ObservableCollection<ComboValue<string>>()
            {
                new ComboValue<string>(TranslationManager.Instance.Translate(AutoManualSaveDataConst.MANUAL).ToString()),
                new ComboValue<string>(TranslationManager.Instance.Translate(AutoManualSaveDataConst.AUTO).ToString())
            };
        }
    }
}
