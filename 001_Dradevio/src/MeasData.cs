using System;
using System.Collections.Generic;

namespace Dradevio
{
    /// <summary>
    /// Base class of the measurement data
    /// </summary>
    public class MeasurementData
    {
        /// <summary>
        /// Base class constructor
        /// </summary>
        public MeasurementData()
        {
        }

        /// <summary>
        /// ID
        /// </summary>
        public string Id
        {
            get;
            set;
        }

        /// <summary>
        /// The date and time of measurement
        /// </summary>
        public DateTime Date;

        /// <summary>
        /// Color mode
        /// </summary>
        public ColorMode ColorModeId
        {
            get;
            set;
        }

        /// <summary>
        /// Color space values
        /// </summary>
        public Dictionary<string, double> ColorSpaceValue = new Dictionary<string, double>();
    }

    /// <summary>
    /// Readings are kept in the ColorSpaceValue dictionary; the properties below only read and
    /// write it by key, so the dictionary and the properties always agree.
    /// </summary>
    public class XYZ : MeasurementData
    {
        /// <summary>
        /// Each key is added exactly once here; Add would throw on a duplicate key, so these
        /// constructors must not run twice on one dictionary.
        /// </summary>
        public XYZ(double X = 0, double Y = 0, double Z = 0)
        {
            ColorModeId = ColorMode.XYZ;
            ColorSpaceValue.Add("X", X);
            ColorSpaceValue.Add("Y", Y);
            ColorSpaceValue.Add("Z", Z);
        }
        /// <summary>
        /// The getter throws KeyNotFoundException if the key was removed from ColorSpaceValue; the
        /// setter adds it back.
        /// </summary>
        public double X { get { return ColorSpaceValue["X"]; } set { ColorSpaceValue["X"] = value; } }
        public double Y { get { return ColorSpaceValue["Y"]; } set { ColorSpaceValue["Y"] = value; } }
        public double Z { get { return ColorSpaceValue["Z"]; } set { ColorSpaceValue["Z"] = value; } }
    }

    /// <summary>
    /// Luminance x,y
    /// </summary>
    public class Lvxy : MeasurementData
    {
        /// <summary>
        /// The unit is stored but never applied to the values; Lv is held as given, whatever the
        /// unit says.
        /// </summary>
        public LuminanceUnit unit;
        /// <summary>
        /// Constructor of Lvxy class
        /// </summary>
        /// <param name="unit">Luminance unit(Fixed to cd/m^2)</param>
        /// <param name="Lv">Luminance</param>
        /// <param name="x">X value of CIE 1931 chromaticity</param>
        /// <param name="y">Y value of CIE 1931 chromaticity</param>
        public Lvxy(LuminanceUnit unit = LuminanceUnit.cdm2, double Lv = 0, double x = 0, double y = 0)
        {
            this.unit = unit;
            // ColorModeId is set before the values so it always names the set of keys this
            // dictionary holds.
            ColorModeId = ColorMode.Lvxy;
            ColorSpaceValue.Add("Lv", Lv);
            ColorSpaceValue.Add("x", x);
            ColorSpaceValue.Add("y", y);
        }
        public double Lv { get { return ColorSpaceValue["Lv"]; } set { ColorSpaceValue["Lv"] = value; } }
        public double x { get { return ColorSpaceValue["x"]; } set { ColorSpaceValue["x"] = value; } }
        public double y { get { return ColorSpaceValue["y"]; } set { ColorSpaceValue["y"] = value; } }
    }

    /// <summary>
    /// Luminance,u',v'
    /// </summary>
    public class Lvudvd : MeasurementData
    {
        public LuminanceUnit unit;
        /// <summary>
        /// Instance of Lvudvd class
        /// </summary>
        /// <param name="unit">Luminance unit(Fixed to cd/m^2)</param>
        /// <param name="Lv">Luminance</param>
        /// <param name="ud">X value of CIE 1976 chromaticity</param>
        /// <param name="vd">Y value of CIE 1976 chromaticity</param>
        public Lvudvd(LuminanceUnit unit = LuminanceUnit.cdm2, double Lv = 0, double ud = 0, double vd = 0)
        {
            this.unit = unit;
            ColorModeId = ColorMode.Lvudvd;
            ColorSpaceValue.Add("Lv", Lv);
            ColorSpaceValue.Add("ud", ud);
            ColorSpaceValue.Add("vd", vd);
        }
        public double Lv { get { return ColorSpaceValue["Lv"]; } set { ColorSpaceValue["Lv"] = value; } }
        public double ud { get { return ColorSpaceValue["ud"]; } set { ColorSpaceValue["ud"] = value; } }
        public double vd { get { return ColorSpaceValue["vd"]; } set { ColorSpaceValue["vd"] = value; } }
    }

    /// <summary>
    /// Luminance,Tc,Duv
    /// </summary>
    public class LvTcpDuv : MeasurementData
    {
        public LuminanceUnit unit;
        /// <summary>
        /// Instance of LvTcpDuv class
        /// </summary>
        /// <param name="unit">Luminance unit(Fixed to cd/m^2)</param>
        /// <param name="Lv">Luminance</param>
        /// <param name="Tcp">Correlated color temperature</param>
        /// <param name="Duv">Coordinate difference value</param>
        public LvTcpDuv(LuminanceUnit unit = LuminanceUnit.cdm2, double Lv = 0, double Tcp = 0, double Duv = 0)
        {
            this.unit = unit;
            ColorModeId = ColorMode.LvTcpDuv;
            ColorSpaceValue.Add("Lv", Lv);
            ColorSpaceValue.Add("Tcp", Tcp);
            ColorSpaceValue.Add("Duv", Duv);
        }
        public double Lv { get { return ColorSpaceValue["Lv"]; } set { ColorSpaceValue["Lv"] = value; } }
        public double Tcp { get { return ColorSpaceValue["Tcp"]; } set { ColorSpaceValue["Tcp"] = value; } }
        /// <summary>
        /// The property is lower-case duv but the dictionary key is "Duv"; lookups must use the key
        /// exactly, since the dictionary is case-sensitive.
        /// </summary>
        public double duv { get { return ColorSpaceValue["Duv"]; } set { ColorSpaceValue["Duv"] = value; } }
    }

    /// <summary>
    /// Keys "Lv", "Dw" and "Pe" match the LvDwPe entry in ColorSpaceList.GetList.
    /// </summary>
    public class LvDwPe : MeasurementData
    {
        public LuminanceUnit unit;
        /// <summary>
        /// Instance of LvDwPE class
        /// </summary>
        /// <param name="unit">Luminance unit(Fixed to cd/m^2)</param>
        /// <param name="Lv">Luminance</param>
        /// <param name="Dw">Dominant wave length</param>
        /// <param name="Pe">Excitation purity</param>
        public LvDwPe(LuminanceUnit unit = LuminanceUnit.cdm2, double Lv = 0, double Dw = 0, double Pe = 0)
        {
            this.unit = unit;
            ColorModeId = ColorMode.LvDwPe;
            ColorSpaceValue.Add("Lv", Lv);
            ColorSpaceValue.Add("Dw", Dw);
            ColorSpaceValue.Add("Pe", Pe);
        }
        public double Lv { get { return ColorSpaceValue["Lv"]; } set { ColorSpaceValue["Lv"] = value; } }
        public double Dw { get { return ColorSpaceValue["Dw"]; } set { ColorSpaceValue["Dw"] = value; } }
        public double Pe { get { return ColorSpaceValue["Pe"]; } set { ColorSpaceValue["Pe"] = value; } }
    }

    /// <summary>
    /// Luminance
    /// </summary>
    public class Lv : MeasurementData
    {
        public LuminanceUnit unit;
        /// <summary>
        /// Instance of Lv class
        /// </summary>
        /// <param name="unit">Luminance unit(Fixed to cd/m^2)</param>
        /// <param name="lv">Luminance</param>
        public Lv(LuminanceUnit unit = LuminanceUnit.cdm2, double lv = 0)
        {
            this.unit = unit;
            // The class shares its name with the enum member ColorMode.Lv, so the member is
            // qualified by the enum name.
            ColorModeId = ColorMode.Lv;
            ColorSpaceValue.Add("Lv", lv);
        }
        /// <summary>
        /// The property is lower-case lv because a member cannot share the name of its enclosing
        /// class Lv.
        /// </summary>
        public double lv { get { return ColorSpaceValue["Lv"]; } set { ColorSpaceValue["Lv"] = value; } }
    }
}
