using Peaks_LightColorApplication.ViewModel;
using Xunit;

namespace AppTests
{
    /// <summary>
    /// The drop-down sources of the settings.
    /// </summary>
    public class ViewModelTests
    {
        /// <summary>
        /// The position of an entry is its value (peak/valley: off 0, peak 1, valley 2); an unknown
        /// text is -1.
        /// </summary>
        [Fact]
        public void ComboSourceFindsTheEntryOfAText()
        {
            ComboPeakValleyData peakValley = new ComboPeakValleyData();

            Assert.Equal(2, peakValley.FindData("Valley"));
            Assert.Equal(-1, peakValley.FindData("Auto"));
        }
    }
}
