// Stand-in for the maker's device-handling layer and the instrument behind it (written for this
// project): the colour arithmetic of the simulated meter, worked from the public CIE definitions.
using System;
using System.Collections.Generic;

namespace Selretec.BusinessProxy
{
    /// <summary>
    /// X, Y, Z to and from the meter's colour spaces, and the user calibration matrices.
    /// </summary>
    internal static class ColorMath
    {
        #region Constants
        /// <summary>The instrument's no-data marker (float.MaxValue as a double).</summary>
        internal const double NoData = 3.4028234663852886E+38;

        /// <summary>Colour-group names, indexed by the colour space number of the protocol.</summary>
        internal static readonly string[] Names = { "Lvxy", "Lvudvd", "LvTcpDuv", "XYZ", "LvDwPe", "Lv" };

        /// <summary>Channel keys of each colour group, in protocol order.</summary>
        internal static readonly string[][] Channels =
        {
            new[] { "Lv", "x", "y" }, new[] { "Lv", "ud", "vd" }, new[] { "Lv", "Tcp", "Duv" },
            new[] { "X", "Y", "Z" }, new[] { "Lv", "Dw", "Pe" }, new[] { "Lv" }
        };

        /// <summary>cd/m² in one foot-lambert.</summary>
        private const double FootLambert = 3.4262591;

        /// <summary>
        /// White point of the dominant wavelength and excitation purity: CIE illuminant D65 (2°).
        /// </summary>
        private const double WhiteX = 0.31271, WhiteY = 0.32902;

        /// <summary>
        /// CIE 1931 2° colour-matching functions x̄, ȳ, z̄ from 380 nm to 780 nm in 5 nm steps
        /// (public CIE data).
        /// </summary>
        private static readonly double[] Cmf =
        {
            0.001368, 0.000039, 0.006450, 0.002236, 0.000064, 0.010550, 0.004243, 0.000120, 0.020050, 0.007650, 0.000217, 0.036210,
            0.014310, 0.000396, 0.067850, 0.023190, 0.000640, 0.110200, 0.043510, 0.001210, 0.207400, 0.077630, 0.002180, 0.371300,
            0.134380, 0.004000, 0.645600, 0.214770, 0.007300, 1.039050, 0.283900, 0.011600, 1.385600, 0.328500, 0.016840, 1.622960,
            0.348280, 0.023000, 1.747060, 0.348060, 0.029800, 1.782600, 0.336200, 0.038000, 1.772110, 0.318700, 0.048000, 1.744100,
            0.290800, 0.060000, 1.669200, 0.251100, 0.073900, 1.528100, 0.195360, 0.090980, 1.287640, 0.142100, 0.112600, 1.041900,
            0.095640, 0.139020, 0.812950, 0.058010, 0.169300, 0.616200, 0.032010, 0.208020, 0.465180, 0.014700, 0.258600, 0.353300,
            0.004900, 0.323000, 0.272000, 0.002400, 0.407300, 0.212300, 0.009300, 0.503000, 0.158200, 0.029100, 0.608200, 0.111700,
            0.063270, 0.710000, 0.078250, 0.109600, 0.793200, 0.057250, 0.165500, 0.862000, 0.042160, 0.225750, 0.914850, 0.029840,
            0.290400, 0.954000, 0.020300, 0.359700, 0.980300, 0.013400, 0.433450, 0.994950, 0.008750, 0.512050, 1.000000, 0.005750,
            0.594500, 0.995000, 0.003900, 0.678400, 0.978600, 0.002750, 0.762100, 0.952000, 0.002100, 0.842500, 0.915400, 0.001800,
            0.916300, 0.870000, 0.001650, 0.978600, 0.816300, 0.001400, 1.026300, 0.757000, 0.001100, 1.056700, 0.694900, 0.001000,
            1.062200, 0.631000, 0.000800, 1.045600, 0.566800, 0.000600, 1.002600, 0.503000, 0.000340, 0.938400, 0.441200, 0.000240,
            0.854450, 0.381000, 0.000190, 0.751400, 0.321000, 0.000100, 0.642400, 0.265000, 0.000050, 0.541900, 0.217000, 0.000030,
            0.447900, 0.175000, 0.000020, 0.360800, 0.138200, 0.000010, 0.283500, 0.107000, 0.000000, 0.218700, 0.081600, 0.000000,
            0.164900, 0.061000, 0.000000, 0.121200, 0.044580, 0.000000, 0.087400, 0.032000, 0.000000, 0.063600, 0.023200, 0.000000,
            0.046770, 0.017000, 0.000000, 0.032900, 0.011920, 0.000000, 0.022700, 0.008210, 0.000000, 0.015840, 0.005723, 0.000000,
            0.011359, 0.004102, 0.000000, 0.008111, 0.002929, 0.000000, 0.005790, 0.002091, 0.000000, 0.004109, 0.001484, 0.000000,
            0.002899, 0.001047, 0.000000, 0.002049, 0.000740, 0.000000, 0.001440, 0.000520, 0.000000, 0.001000, 0.000361, 0.000000,
            0.000690, 0.000249, 0.000000, 0.000476, 0.000172, 0.000000, 0.000332, 0.000120, 0.000000, 0.000235, 0.000085, 0.000000,
            0.000166, 0.000060, 0.000000, 0.000117, 0.000042, 0.000000, 0.000083, 0.000030, 0.000000, 0.000059, 0.000021, 0.000000,
            0.000042, 0.000015, 0.000000
        };

        /// <summary>Chromaticities x, y of the spectral locus at each tabulated wavelength.</summary>
        private static readonly double[] LocusX = new double[81], LocusY = new double[81];
        #endregion

        static ColorMath()
        {
            for (int i = 0; i < 81; i++)
            {
                double sum = Cmf[3 * i] + Cmf[3 * i + 1] + Cmf[3 * i + 2];
                LocusX[i] = Cmf[3 * i] / sum;
                LocusY[i] = Cmf[3 * i + 1] / sum;
            }
        }

        #region Colour spaces
        /// <summary>
        /// Every colour group of a reading, keyed by group name; values that cannot be had carry
        /// the no-data marker.
        /// </summary>
        internal static Dictionary<string, object> Groups(double[] xyz, int unit)
        {
            Dictionary<string, object> groups = new Dictionary<string, object>();
            for (int mode = 0; mode < Names.Length; mode++)
            {
                double[] values = FromXyz(mode, xyz, unit);
                Dictionary<string, object> group = new Dictionary<string, object>();
                for (int i = 0; i < values.Length; i++)
                {
                    group[Channels[mode][i]] = Marked(values[i]);
                }
                groups[Names[mode]] = group;
            }
            return groups;
        }

        /// <summary>
        /// The value, or the no-data marker for a value that cannot be had.
        /// </summary>
        internal static double Marked(double value)
        {
            return double.IsNaN(value) || double.IsInfinity(value) ? NoData : value;
        }

        /// <summary>
        /// The channel values of a colour space for X, Y, Z in cd/m²; Lv in the unit given
        /// (0 cd/m², 1 fL).
        /// </summary>
        internal static double[] FromXyz(int mode, double[] xyz, int unit)
        {
            double lv = xyz[1] / (unit == 1 ? FootLambert : 1);
            double sum = xyz[0] + xyz[1] + xyz[2];
            double x = xyz[0] / sum, y = xyz[1] / sum;
            // CIE 1976 u', v'
            double ud = 4 * x / (-2 * x + 12 * y + 3), vd = 9 * y / (-2 * x + 12 * y + 3);
            double first, second;
            switch (mode)
            {
                case 0:
                    return new[] { lv, x, y };
                case 1:
                    return new[] { lv, ud, vd };
                case 2:
                    Temperature(ud, vd * 2 / 3, out first, out second);
                    return new[] { lv, first, second };
                case 3:
                    return new[] { xyz[0], xyz[1], xyz[2] };
                case 4:
                    Dominant(x, y, out first, out second);
                    return new[] { lv, first, second };
                default:
                    return new[] { lv };
            }
        }

        /// <summary>
        /// X, Y, Z in cd/m² of values given in a colour space; an Lv alone leaves X and Z unknown
        /// (NaN).
        /// </summary>
        internal static double[] ToXyz(int mode, double[] values, int unit)
        {
            if (mode == 3)
            {
                return new[] { values[0], values[1], values[2] };
            }
            double lv = values[0] * (unit == 1 ? FootLambert : 1);
            double x = double.NaN, y = double.NaN, u, v;
            switch (mode)
            {
                case 0:
                    x = values[1];
                    y = values[2];
                    break;
                case 1:
                    u = values[1];
                    v = values[2] * 2 / 3;
                    x = 3 * u / (2 * u - 8 * v + 4);
                    y = 2 * v / (2 * u - 8 * v + 4);
                    break;
                case 2:
                    OnIsotemperatureLine(values[1], values[2], out u, out v);
                    x = 3 * u / (2 * u - 8 * v + 4);
                    y = 2 * v / (2 * u - 8 * v + 4);
                    break;
                case 4:
                    FromDominant(values[1], values[2], out x, out y);
                    break;
            }
            return new[] { x * lv / y, lv, (1 - x - y) * lv / y };
        }
        #endregion

        #region Correlated colour temperature
        /// <summary>
        /// u, v (CIE 1960) of a Planckian radiator, from the colour-matching functions.
        /// </summary>
        private static void Planck(double mired, out double u, out double v)
        {
            double x = 0, y = 0, z = 0;
            for (int i = 0; i < 81; i++)
            {
                double metres = (380 + 5 * i) * 1e-9;
                double power = 1 / (Math.Pow(metres, 5) * (Math.Exp(1.4388e-2 * mired / (metres * 1e6)) - 1));
                x += power * Cmf[3 * i];
                y += power * Cmf[3 * i + 1];
                z += power * Cmf[3 * i + 2];
            }
            u = 4 * x / (x + 15 * y + 3 * z);
            v = 6 * y / (x + 15 * y + 3 * z);
        }

        /// <summary>
        /// The point of the Planckian locus at a temperature (in mired) and the unit normal there,
        /// pointing to positive duv (above the locus).
        /// </summary>
        private static void Locus(double mired, out double u, out double v, out double nu, out double nv)
        {
            double u1, v1, u2, v2;
            Planck(mired, out u, out v);
            Planck(mired + 0.01, out u1, out v1);
            Planck(mired - 0.01, out u2, out v2);
            double length = Math.Sqrt((u1 - u2) * (u1 - u2) + (v1 - v2) * (v1 - v2));
            nu = -(v1 - v2) / length;
            nv = (u1 - u2) / length;
            if (nv < 0)
            {
                nu = -nu;
                nv = -nv;
            }
        }

        /// <summary>
        /// Correlated colour temperature Tcp (K) and duv of a chromaticity u, v (CIE 1960): the
        /// nearest point of the Planckian locus, found by a scan and a golden-section search in
        /// mired; duv is the signed distance along the locus normal.
        /// </summary>
        private static void Temperature(double u, double v, out double tcp, out double duv)
        {
            tcp = duv = double.NaN;
            if (double.IsNaN(u) || double.IsNaN(v))
            {
                return;
            }
            Func<double, double> distance = mired =>
            {
                double pu, pv;
                Planck(mired, out pu, out pv);
                return (u - pu) * (u - pu) + (v - pv) * (v - pv);
            };
            double best = 10;
            for (double mired = 10; mired <= 1000; mired += 10)
            {
                if (distance(mired) < distance(best))
                {
                    best = mired;
                }
            }
            double low = Math.Max(best - 10, 1), high = best + 10, ratio = (Math.Sqrt(5) - 1) / 2;
            for (int i = 0; i < 80; i++)
            {
                double a = high - ratio * (high - low), b = low + ratio * (high - low);
                if (distance(a) < distance(b))
                {
                    high = b;
                }
                else
                {
                    low = a;
                }
            }
            double lu, lv, nu, nv;
            Locus((low + high) / 2, out lu, out lv, out nu, out nv);
            tcp = 2e6 / (low + high);
            duv = (u - lu) * nu + (v - lv) * nv;
        }

        /// <summary>
        /// u, v (CIE 1960) at a distance duv from the Planckian locus on the isotemperature line of
        /// Tcp.
        /// </summary>
        private static void OnIsotemperatureLine(double tcp, double duv, out double u, out double v)
        {
            double nu, nv;
            Locus(1e6 / tcp, out u, out v, out nu, out nv);
            u += duv * nu;
            v += duv * nv;
        }
        #endregion

        #region Dominant wavelength
        /// <summary>
        /// Where the ray from the white point through direction dx, dy first meets the spectral
        /// locus (purple false) or the purple line (purple true): the ray parameter, and the
        /// wavelength for the locus.
        /// </summary>
        private static bool Hit(double dx, double dy, bool purple, out double t, out double lambda)
        {
            t = double.PositiveInfinity;
            lambda = double.NaN;
            for (int i = purple ? 80 : 0; i < (purple ? 81 : 80); i++)
            {
                int next = (i + 1) % 81;
                double ex = LocusX[next] - LocusX[i], ey = LocusY[next] - LocusY[i];
                double wx = LocusX[i] - WhiteX, wy = LocusY[i] - WhiteY;
                double denominator = dx * ey - dy * ex;
                if (Math.Abs(denominator) < 1e-15)
                {
                    continue;
                }
                double along = (wx * ey - wy * ex) / denominator, s = (wx * dy - wy * dx) / denominator;
                if (along > 0 && along < t && s >= 0 && s <= 1)
                {
                    t = along;
                    lambda = 380 + 5 * (i + s);
                }
            }
            return !double.IsInfinity(t);
        }

        /// <summary>
        /// Dominant wavelength (nm; negative: the complementary wavelength of a purple) and
        /// excitation purity (%) of a chromaticity x, y.
        /// </summary>
        private static void Dominant(double x, double y, out double dw, out double pe)
        {
            double t, lambda, unused;
            dw = pe = double.NaN;
            if (Hit(x - WhiteX, y - WhiteY, false, out t, out lambda))
            {
                dw = lambda;
                pe = 100 / t;
            }
            else if (Hit(x - WhiteX, y - WhiteY, true, out t, out unused) && Hit(WhiteX - x, WhiteY - y, false, out unused, out lambda))
            {
                dw = -lambda;
                pe = 100 / t;
            }
        }

        /// <summary>
        /// Chromaticity x, y of a dominant wavelength (nm) and excitation purity (%).
        /// </summary>
        private static void FromDominant(double dw, double pe, out double x, out double y)
        {
            double position = Math.Min(Math.Max((Math.Abs(dw) - 380) / 5, 0), 80);
            int i = Math.Min((int)position, 79);
            double lx = LocusX[i] + (position - i) * (LocusX[i + 1] - LocusX[i]);
            double ly = LocusY[i] + (position - i) * (LocusY[i + 1] - LocusY[i]);
            double t = 1, unused;
            if (dw < 0)
            {
                Hit(WhiteX - lx, WhiteY - ly, true, out t, out unused);
                t = -t;
            }
            x = WhiteX + pe / 100 * t * (lx - WhiteX);
            y = WhiteY + pe / 100 * t * (ly - WhiteY);
        }
        #endregion

        #region User calibration
        /// <summary>
        /// The 3×3 calibration matrix, row by row (X1 X2 X3 Y1 … Z3), that takes measured X, Y, Z
        /// to master X, Y, Z. Slots are W, R, G, B. Type 0 (one point): the ratio master/measured
        /// of W per channel (an Lv-only calibration scales all three alike). Type 1 (RGB): the
        /// matrix taking measured R, G, B to master R, G, B. Type 2 (WRGB): that matrix with each
        /// row scaled so that measured W maps to master W. Null when the RGB matrix cannot be
        /// inverted.
        /// </summary>
        internal static double[] CalibrationMatrix(int type, double[][] measured, double[][] master)
        {
            double[] matrix = new double[9];
            if (type == 0)
            {
                for (int i = 0; i < 3; i++)
                {
                    double ratio = master[0][i] / measured[0][i];
                    matrix[4 * i] = double.IsNaN(ratio) ? master[0][1] / measured[0][1] : ratio;
                }
                return matrix;
            }
            double[] inverse = Invert(Columns(measured));
            if (inverse == null)
            {
                return null;
            }
            double[] target = Columns(master);
            for (int row = 0; row < 3; row++)
            {
                for (int column = 0; column < 3; column++)
                {
                    for (int k = 0; k < 3; k++)
                    {
                        matrix[3 * row + column] += target[3 * row + k] * inverse[3 * k + column];
                    }
                }
            }
            if (type == 2)
            {
                double[] white = Apply(matrix, measured[0]);
                for (int i = 0; i < 9; i++)
                {
                    matrix[i] *= master[0][i / 3] / white[i / 3];
                }
            }
            return matrix;
        }

        /// <summary>
        /// A 3×3 matrix (row by row) applied to X, Y, Z.
        /// </summary>
        internal static double[] Apply(double[] matrix, double[] xyz)
        {
            double[] result = new double[3];
            for (int i = 0; i < 9; i++)
            {
                result[i / 3] += matrix[i] * xyz[i % 3];
            }
            return result;
        }

        /// <summary>
        /// The matrix whose columns are the X, Y, Z of slots R, G and B.
        /// </summary>
        private static double[] Columns(double[][] slots)
        {
            double[] matrix = new double[9];
            for (int i = 0; i < 9; i++)
            {
                matrix[i] = slots[1 + i % 3][i / 3];
            }
            return matrix;
        }

        /// <summary>
        /// The inverse of a 3×3 matrix (row by row), or null when it is singular.
        /// </summary>
        private static double[] Invert(double[] m)
        {
            double[] inverse =
            {
                m[4] * m[8] - m[5] * m[7], m[2] * m[7] - m[1] * m[8], m[1] * m[5] - m[2] * m[4],
                m[5] * m[6] - m[3] * m[8], m[0] * m[8] - m[2] * m[6], m[2] * m[3] - m[0] * m[5],
                m[3] * m[7] - m[4] * m[6], m[1] * m[6] - m[0] * m[7], m[0] * m[4] - m[1] * m[3]
            };
            double determinant = m[0] * inverse[0] + m[1] * inverse[3] + m[2] * inverse[6];
            if (Math.Abs(determinant) < 1e-12 || double.IsNaN(determinant))
            {
                return null;
            }
            for (int i = 0; i < 9; i++)
            {
                inverse[i] /= determinant;
            }
            return inverse;
        }
        #endregion
    }
}
