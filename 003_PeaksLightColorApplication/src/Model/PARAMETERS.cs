/*
 * An internal int enum that numbers 23 parameter kinds in declaration order, from PeakValley at 0
 * to BackLightOnOff at 22. Moving any member changes the value of every member after it.
 */
namespace Peaks_LightColorApplication.Model
{
    enum PARAMETERS : int
    {
        PeakValley,
        PreservationMethod,
        ColorSpace,
        DisplayMode,
        MeasurementTime,
        ManualTime,
        Synchronous,
        Frequency,
        Closeuplenz,
        Unit,
        DateFormat,
        Language,
        AutoPweroff,
        PeriodicalCalibration,
        ToggleStatus,
        LcdLevel,
        UserProofreadingCh,
        TargetCh,
        CcfOnOff,
        CcfCofficient,
        NumberofFigures,
        ColorSpaceList,
        BackLightOnOff

    }
}
