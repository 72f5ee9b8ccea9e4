/*
 * Value kinds for CSV writing, numbered from CharacterString at 0 to ColorValueCalibTypeValue at
 * 6.
 */
namespace Peaks_LightColorApplication.Model
{
    public enum CsvWriteType : uint
    {
        CharacterString,
        ByteValue,
        IntValue,
        UIntValue,
        FloatValue,
        DoubleValue,
        ColorValueCalibTypeValue
    }
}
