using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
using Peaks_LightColorApplication;
using Peaks_LightColorApplication.Model;
using Peaks_LightColorApplication.Properties;
using Peaks_LightColorApplication.ViewModel;
using Selretec.Translation;
using Xunit;

namespace AppTests
{
    /// <summary>
    /// The program's texts: the captions the main view model loads, and a text for every key the
    /// code looks up. Languageload changes the language of the one TranslationManager, so these
    /// tests do not run beside DisplayTests.
    /// </summary>
    [Collection("TranslationManager")]
    public class ResourceTests
    {
        /// <summary>
        /// The provider App sets at start.
        /// </summary>
        public ResourceTests()
        {
            TranslationManager.Instance.TranslationProvider = new ResxTranslationProvider(
                "Peaks_LightColorApplication.Properties.Resources", typeof(MainWindowViewModel).Assembly);
        }

        /// <summary>
        /// English ("0") reads the neutral texts, Japanese ("1") the texts of the ja satellite.
        /// </summary>
        [Theory]
        [InlineData("0", "Measure", "Peak/Valley", "Error & Warning Message", "Measurement time")]
        [InlineData("1", "測定", "ピーク・バレー", "エラー・警告メッセージ", "測定時間")]
        public void LanguageloadTakesTheCaptionsFromTheResources(string languageIndex, string measure,
            string peakValley, string errorWarningMessage, string measurementTime)
        {
            MainWindowViewModel viewmodel = new MainWindowViewModel();
            viewmodel.LanguageIndex = languageIndex;

            viewmodel.Languageload();

            Assert.Equal(measure, viewmodel.MeasBtn);
            Assert.Equal(peakValley, viewmodel.PeakValley);
            Assert.Equal(errorWarningMessage, viewmodel.ErrorWarningMessage);
            Assert.Equal(13, viewmodel.FileList.Count);
            Assert.Equal(measurementTime, viewmodel.FileList[4]);
        }

        /// <summary>
        /// The keys come from the code itself: the constant key tables, the column names of the
        /// measurement list for both instrument kinds, and the properties of Resources. The Japanese
        /// set is read without fallback, so a key it lacks counts as missing.
        /// </summary>
        [Fact]
        public void EveryKeyTheCodeReadsHasAText()
        {
            List<string> keys = new List<string>();
            Type[] tables =
            {
                typeof(ApplicationConst), typeof(ErrorMessageTableconst), typeof(DisplayListItemconst),
                typeof(ComboCloseUpLensConst), typeof(ComboSyncDataConst), typeof(AutoManualSaveDataConst),
                typeof(ColorDispTypeDataConst)
            };
            foreach (Type table in tables)
            {
                keys.AddRange(table.GetFields(BindingFlags.Public | BindingFlags.Static)
                    .Where(field => field.IsLiteral).Select(field => (string)field.GetRawConstantValue()));
            }
            for (int sel = 0; sel <= 1; sel++)
            {
                DisplayItemsDataName names = new DisplayItemsDataName(sel);
                keys.AddRange(names.GetDataAttributeNameList());
                keys.AddRange(names.GetColorSpaceNameList());
                keys.AddRange(names.GetMeasCondNameList());
            }
            keys.AddRange(typeof(Resources).GetProperties(BindingFlags.Public | BindingFlags.Static)
                .Where(property => property.PropertyType == typeof(string)).Select(property => property.Name));

            ResourceSet japanese = Resources.ResourceManager.GetResourceSet(new CultureInfo("ja"), true, false);
            Assert.NotNull(japanese);

            // An empty name is a blank column, not a key.
            List<string> missing = keys.Where(key => key.Length > 0).Distinct()
                .Where(key => Resources.ResourceManager.GetString(key, CultureInfo.InvariantCulture) == null
                    || japanese.GetString(key) == null).ToList();

            Assert.True(keys.Count > 250);
            Assert.Empty(missing);
        }
    }
}
