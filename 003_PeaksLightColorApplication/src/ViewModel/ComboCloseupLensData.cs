namespace Peaks_LightColorApplication.ViewModel
{
    using System.Collections.ObjectModel;
    using Selretec.Translation;
    using Peaks_LightColorApplication.Model;

    /// <summary>
    /// Close-up lens class.
    /// </summary>
    public class ComboCloseupLensData : ComboListData
    {
        /// <summary>
        /// update ComboBox
        /// </summary>
        /// <returns>the entries</returns>
        protected override ObservableCollection<ComboValue<string>> CreateItems()
        {
            // Order is no lens 0, then No.153, No.135, No.122 and No.110, the values of
            // CloseUpLensType.
            return new ObservableCollection<ComboValue<string>>()
            {
                new ComboValue<string>(TranslationManager.Instance.Translate(ComboCloseUpLensConst.NONE).ToString()),
                new ComboValue<string>(TranslationManager.Instance.Translate(ComboCloseUpLensConst.NO153).ToString()),
                new ComboValue<string>(TranslationManager.Instance.Translate(ComboCloseUpLensConst.NO135).ToString()),
                new ComboValue<string>(TranslationManager.Instance.Translate(ComboCloseUpLensConst.NO122).ToString()),
                new ComboValue<string>(TranslationManager.Instance.Translate(ComboCloseUpLensConst.NO110).ToString())
            };
        }
    }
}
