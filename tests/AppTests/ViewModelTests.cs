using Peaks_LightColorApplication.ViewModel;
using Xunit;

namespace AppTests
{
    /// <summary>
    /// The drop-down sources of the settings and the check of a typed number.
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

        /// <summary>
        /// A number has at most one sign and one dot; a letter between digits is not a number.
        /// </summary>
        [Fact]
        public void NumericalValueCheckAcceptsOnlyNumbers()
        {
            Peaks_LightColorApplication.ScreenLib library = new Peaks_LightColorApplication.ScreenLib();

            Assert.True(library.IsNumericalValue("-1.5"));
            Assert.False(library.IsNumericalValue("1x5"));
            Assert.False(library.IsNumericalValue("--3"));
        }
    }
}
