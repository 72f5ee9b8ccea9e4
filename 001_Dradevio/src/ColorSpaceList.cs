/*
 * Maps a color mode to the ordered channel names for that mode. The names match the keys that each
 * measurement class adds to its ColorSpaceValue dictionary, so callers can use them to read
 * values. Each call builds a new list.
 */
using System;
using System.Collections.Generic;

namespace Dradevio
{
    /// <summary>
    /// The color space of the measurement data
    /// </summary>
    public static class ColorSpaceList
    {
        /// <summary>
        /// Get the list of matched color code list by specified color type
        /// </summary>
        /// <param name="colorMode">BrightnessMeasurement color mode</param>
        /// <returns>List of color code</returns>
        public static List<String> GetList(ColorMode colorMode)
        {
            // Starts as an empty list, so a mode with no case below returns an empty list rather
            // than null.
            List<String> codes = new List<String>();
            switch (colorMode)
            {
                case ColorMode.XYZ:
                    codes = new List<String>
                    {
                        "X",
                        "Y",
                        "Z"
                    };
                    break;
                case ColorMode.Lvxy:
                    codes = new List<String>
                    {
                        "Lv",
                        "x",
                        "y"
                    };
                    break;
                case ColorMode.Lvudvd:
                    codes = new List<String>
                    {
                        "Lv",
                        "ud",
                        "vd"
                    };
                    break;
                // The key is "Duv", as in the LvTcpDuv dictionary, even though that class's
                // property is named duv.
                case ColorMode.LvTcpDuv:
                    codes = new List<String>
                    {
                        "Lv",
                        "Tcp",
                        "Duv"
                    };
                    break;
                case ColorMode.LvDwPe:
                    codes = new List<String>
                    { 
                        "Lv",
                        "Dw",
                        "Pe"
                    };
                    break;
                // This mode yields a single name, so callers must not assume three entries.
                case ColorMode.Lv:
                    codes = new List<String>
                    {
                        "Lv"
                    };
                    break;
            }
            return codes;
        }
    }
}
