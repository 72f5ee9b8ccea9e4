/*
 * An internal enum that names positions 0 to 21 in a calibration record: an id, six date-time
 * fields, a channel, a color mode, one input, three Conv values and a three-by-three set of Redu
 * values.
 */
namespace Peaks_LightColorApplication.Model
{
    enum CalibDataIndex : uint
    {
        CalibDataId = 0,
        CalibDataYear = 1,
        CalibDataMonth = 2,
        CalibDataDay = 3,
        CalibDataHour = 4,
        CalibDataMinu = 5,
        CalibDataSecd = 6,
        CalibDataCh = 7,
        CalibDataColorMode = 8,
        CalibDataInput1 = 9,
        CalibDataConvX = 10,
        CalibDataConvY = 11,
        CalibDataConvZ = 12,
        CalibDataReduX1 = 13,
        CalibDataReduX2 = 14,
        CalibDataReduX3 = 15,
        CalibDataReduY1 = 16,
        CalibDataReduY2 = 17,
        CalibDataReduY3 = 18,
        CalibDataReduZ1 = 19,
        CalibDataReduZ2 = 20,
        CalibDataReduZ3 = 21
    }
}
