/*
 * Each value equals the number in its name, so casting 120 gives ErrorCode120. A number that is
 * not listed, such as 20, still casts but names no member, and Enum.IsDefined returns false for
 * it.
 */
namespace Peaks_LightColorApplication.Model
{
    public enum DisplaySDKErrorCode : uint
    {
        ErrorCode0 = 0,
        ErrorCode10 = 10,
        ErrorCode25 = 25,
        ErrorCode30 = 30,
        ErrorCode40 = 40,
        ErrorCode45 = 45,
        ErrorCode50 = 50,
        ErrorCode60 = 60,
        ErrorCode100 = 100,
        ErrorCode110 = 110,
        ErrorCode120 = 120,
        ErrorCode130 = 130,
        ErrorCode140 = 140,
        ErrorCode150 = 150,
        ErrorCode160 = 160,
        ErrorCode170 = 170,
        ErrorCode180 = 180,
        ErrorCode190 = 190,
        ErrorCode200 = 200,
        ErrorCode300 = 300,
        ErrorCode310 = 310,
        ErrorCode320 = 320,
        ErrorCode330 = 330,
        ErrorCode500 = 500,
        ErrorCode501 = 501,
        ErrorCode510 = 510,
        ErrorCode515 = 515,
        ErrorCode520 = 520,
        ErrorCode530 = 530,
    }
}
