using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Peaks_LightColorApplication.Model;
using Xunit;

namespace AppTests
{
    /// <summary>
    /// A settings file written through CsvDataFile and read back through the file service that
    /// LoadCsvData uses.
    /// </summary>
    public class FileTests
    {
        /// <summary>
        /// Numbers in the neutral culture.
        /// </summary>
        public FileTests()
        {
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        }

        /// <summary>
        /// Strings keep their commas, numbers read back typed, unparsable input is stored as 0,
        /// the calibration type is stored as its number, and rows keep their numbers.
        /// </summary>
        [Fact]
        public void AFileWrittenByCsvDataFileReadsBackCellByCell()
        {
            string path = Path.Combine(Path.GetTempPath(), "AppTests_InstrumentSetting.txt");
            CsvDataFile written = new CsvDataFile();
            written.Add(0, CsvWriteType.CharacterString, "Instrument Setting");
            written.Add(1, CsvWriteType.CharacterString, "x,y Decimal Places:");
            written.Add(1, CsvWriteType.IntValue, "4");
            written.Add(2, CsvWriteType.DoubleValue, "0.5");
            written.Add(2, CsvWriteType.IntValue, "abc");
            written.Add(2, CsvWriteType.ColorValueCalibTypeValue, "Rgbw");

            Assert.True(written.OutputCsvDataNotDialog(path, CsvDataFile.Savetype.MeasSetting));

            CsvDataFile read = new CsvDataFile();
            StandardFileService fileService = new StandardFileService();
            Dictionary<int, List<object>> lineData = read.LineData;
            using (FileStream stream = fileService.ReadFileStream(path))
            using (StreamReader reader = fileService.InitializeStreamReader(stream, "UTF-8"))
            {
                Assert.True(fileService.ReadFileData(reader, ref lineData));
            }
            File.Delete(path);

            object cell;
            Assert.Equal(3, read.RowCount);
            read.SetData<string>(0, 0, out cell);
            Assert.Equal("Instrument Setting", cell);
            read.SetData<string>(1, 0, out cell);
            Assert.Equal("x,y Decimal Places:", cell);
            read.SetData<int>(1, 1, out cell);
            Assert.Equal(4, cell);
            read.SetData<double>(2, 0, out cell);
            Assert.Equal(0.5, cell);
            read.SetData<int>(2, 1, out cell);
            Assert.Equal(0, cell);
            read.SetData<int>(2, 2, out cell);
            Assert.Equal(1, cell);
        }
    }
}
