namespace Peaks_LightColorApplication.ViewModel.ComboBoxSelection
{
    using System.Collections.ObjectModel;
    using Selretec.Translation;
    using Peaks_LightColorApplication.Model;
    using Peaks_LightColorApplication.ViewModel;

    /// <summary>
    /// Auto naming format class.
    /// </summary>
    public class ComboColorDisplayTypeData : ComboListData
    {
        /// <summary>
        /// update ComboBox
        /// </summary>
        /// <returns>the entries</returns>
        protected override ObservableCollection<ComboValue<string>> CreateItems()
        {
            // The auto naming formats offered: the sample number and the date.
            return new ObservableCollection<ComboValue<string>>()
            {
                new ComboValue<string>(TranslationManager.Instance.Translate(ColorDispTypeDataConst.SampleN).ToString()),
                new ComboValue<string>(TranslationManager.Instance.Translate(ColorDispTypeDataConst.YearMonthformat).ToString())
            };
        }
    }
}
