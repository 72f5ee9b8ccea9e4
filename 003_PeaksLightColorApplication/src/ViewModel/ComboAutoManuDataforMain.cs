namespace Peaks_LightColorApplication.ViewModel
{
    using System.Collections.ObjectModel;
    using Selretec.Translation;
    using Peaks_LightColorApplication.Model;

    /// <summary>
    /// Integration time selection class for the main window.
    /// </summary>
    public class ComboAutoManuDataforMain : ComboListData
    {
        /// <summary>
        /// ComboBoxRefresh method for the synchronous measurement
        /// </summary>
        /// <param name="langChangedEventSubscribe">object item </param>
        public void ComboBoxRefreshforSync(object langChangedEventSubscribe)
        {
            // In synchronous measurement the time follows the sync signal, so only the auto
            // entry is offered.
            this.ItemsData = new ObservableCollection<ComboValue<string>>()
            {
                new ComboValue<string>(TranslationManager.Instance.Translate(AutoManualSaveDataConst.AUTO).ToString())
            };
        }

        /// <summary>
        /// update ComboBox
        /// </summary>
        /// <returns>the entries</returns>
        protected override ObservableCollection<ComboValue<string>> CreateItems()
        {
            ObservableCollection<ComboValue<string>> items = new ObservableCollection<ComboValue<string>>();

            // Entry 0 is auto and entry n is n × 0.1 s, written like "1.5S"; the window reads the
            // time back by trimming the 'S'.
            items.Add(new ComboValue<string>(TranslationManager.Instance.Translate(AutoManualSaveDataConst.AUTO).ToString()));
            for (int dataViewTimerIndex = 1; dataViewTimerIndex <= 30; dataViewTimerIndex++)
            {
                items.Add(new ComboValue<string>(string.Format("{0:f1}S", dataViewTimerIndex * 0.1)));
            }

            return items;
        }
    }
}
