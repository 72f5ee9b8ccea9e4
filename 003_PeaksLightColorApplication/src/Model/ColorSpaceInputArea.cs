/*
 * Keeps fixed lower and upper limits for each colour-space quantity (Lv, x, y, u', v', Tcp, duv,
 * Ramdad, Ramdac, Pe, X, Y, Z) and checks measured values against them. For Lv and X, Y, Z the
 * limit depends on the product: a product name containing "150" selects the 150 ranges, and any
 * other name selects the wider 160 ranges. GetLimitValue reports the range for a ColorSpaceId.
 * IsUpper and IsLower pass a converted value to the matching LimitData, and JudgementValue
 * combines the two checks into one UpperLower result. The limit objects are private and no shown
 * code changes them after construction.
 */
namespace Peaks_LightColorApplication.Model
{
    /// <summary>
    /// An instance keeps no state between calls, and every method receives the product name again,
    /// so one instance can serve any number of checks for different products.
    /// </summary>
    public class ColorSpaceInputArea
    {
        #region Const宣言

        // 製品名Cs150
        private const string Csls150 = "150";

        // 製品名Cs160
        private const string Csls160 = "160";

        #endregion Const宣言

        #region プロパティ宣言
        /// <summary>
        /// 色空間A-0,A-1のLV値の規格
        /// </summary>
        private LimitData<double> lv150 = new LimitData<double>
        {
            LowerValue = 0, UpperValue = 999900
        };

        /// <summary>
        /// 色空間A-0,A-1のLV値の規格
        /// </summary>
        private LimitData<double> lv160 = new LimitData<double>
        {
            LowerValue = 0, UpperValue = 9999000
        };
        /// <summary>
        /// 色空間A-0,A-1のx値の規格
        /// </summary>
        private LimitData<double> x = new LimitData<double>
        { LowerValue = 0, UpperValue = 1 };
        /// <summary>
        /// 色空間A-0,A-1のy値の規格
        /// </summary>
        private LimitData<double> y = new LimitData<double>
        { LowerValue = 0, UpperValue = 1 };
        /// <summary>
        /// 色空間A-0,A-1のu'の規格
        /// </summary>
        private LimitData<double> uDash = new LimitData<double>
        { LowerValue = 0, UpperValue = 1 };
        /// <summary>
        /// 色空間A-0,A-1のv'の規格
        /// </summary>
        private LimitData<double> vDash = new LimitData<double>
        { LowerValue = 0, UpperValue = 1 };
        /// <summary>
        /// 色空間B-0,B-1のTcpの規格
        /// </summary>
        private LimitData<double> tcp = new LimitData<double>
        { LowerValue = 1560, UpperValue = 99990 };
        /// <summary>
        /// 色空間B-0,B-1のdの規格
        /// </summary>
        private LimitData<double> duv = new LimitData<double>
        { LowerValue = -1, UpperValue = 1 };
        /// <summary>
        /// 色空間C-0,C-1のidの規格
        /// </summary>
        private LimitData<double> ramdaD = new LimitData<double>
        { LowerValue = 380, UpperValue = 780 };
        /// <summary>
        /// 色空間C-2,C-3のicの規格
        /// </summary>
        private LimitData<double> ramdaC = new LimitData<double>
        { LowerValue = 494, UpperValue = 569 };
        /// <summary>
        /// 色空間C-0,C-1のpの規格
        /// </summary>
        private LimitData<double> pe = new LimitData<double>
        { LowerValue = 0, UpperValue = 100 };
        /// <summary>
        /// 色空間D_1のX値の規格
        /// </summary>
        private LimitData<double> x150 = new LimitData<double>
        {
            LowerValue = 0, UpperValue = 999900
        };
        /// <summary>
        /// 色空間D_1のY値の規格
        /// </summary>
        private LimitData<double> y150 = new LimitData<double>
        {
            LowerValue = 0, UpperValue = 999900
        };
        /// <summary>
        /// 色空間D_1のz値の規格
        /// </summary>
        private LimitData<double> z150 = new LimitData<double>
        {
            LowerValue = 0, UpperValue = 999900
        };

        /// <summary>
        /// 色空間D_1のX値の規格
        /// </summary>
        private LimitData<double> x160 = new LimitData<double>
        {
            LowerValue = 0, UpperValue = 9999000
        };

        /// <summary>
        /// 色空間D_1のY値の規格
        /// </summary>
        private LimitData<double> y160 = new LimitData<double>
        {
            LowerValue = 0, UpperValue = 9999000
        };

        /// <summary>
        /// 色空間D_1のZ値の規格
        /// </summary>
        private LimitData<double> z160 = new LimitData<double>
        {
            LowerValue = 0, UpperValue = 9999000
        };

        #endregion プロパティ宣言

        /// <summary>
        /// 色空間ID毎に規格を取得
        /// </summary>
        /// <param name="id">色空間ID</param>
        /// <param name="productName">製品名</param>
        /// <param name="lower">規格下限値</param>
        /// <param name="upper">規格上限値</param>
        /// <returns></returns>
        public bool GetLimitValue(ColorSpaceId id, string productName, out object lower, out object upper)
        {
            // flag stays false only for an id without a case below, which tells the caller that
            // lower and upper do not hold a real limit.
            bool flag = false;
            // The out parameters start as boxed int 0. An unmatched id leaves them that way, so
            // unboxing them as double without first checking the return value throws
            // InvalidCastException.
            lower = 0;
            upper = 0;

            // Only Lv, X, Y and Z branch on the product name; every other id has one range for all
            // products.
            switch (id)
            {
                case ColorSpaceId.Lv:
                    #region Lv値
                    // Contains is a substring test, so any name with "150" anywhere, such as
                    // "CS-150" or "CS-1500", picks the 150 range. A null productName throws
                    // NullReferenceException here, and that is not caught.
                    if (productName.Contains(Csls150))
                    {
                        // Example: id Lv with product "CS-150" gives lower 0 and upper 999900, and
                        // the method returns true.
                        lower = lv150.LowerValue;
                        upper = lv150.UpperValue;
                    }
                    else
                    {
                        // Every name without "150" lands here, not only names containing "160", so
                        // an unrecognised product gets the 0 to 9999000 range.
                        lower = lv160.LowerValue;
                        upper = lv160.UpperValue;
                    }
                    flag = true;
                    #endregion Lv値
                    break;
                case ColorSpaceId.x:
                    #region x値
                    lower = x.LowerValue;
                    upper = x.UpperValue;
                    flag = true;
                    #endregion x値
                    break;
                case ColorSpaceId.y:
                    #region y値
                    lower = y.LowerValue;
                    upper = y.UpperValue;
                    flag = true;
                    #endregion y値
                    break;
                case ColorSpaceId.SuDash:
                    #region u'値
                    lower = uDash.LowerValue;
                    upper = uDash.UpperValue;
                    flag = true;
                    #endregion u'値
                    break;
                case ColorSpaceId.SvDash:
                    #region v'値
                    lower = uDash.LowerValue;
                    upper = uDash.UpperValue;
                    flag = true;
                    #endregion v'値
                    break;
                // Tcp reports 1560 to 99990, so callers must not assume a lower bound of 0 for
                // every id.
                case ColorSpaceId.Tcp:
                    #region Tcp値
                    lower = tcp.LowerValue;
                    upper = tcp.UpperValue;
                    flag = true;
                    #endregion Tcp値
                    break;
                // duv is the only range here that admits negative values, from -1 to 1.
                case ColorSpaceId.Duv:
                    #region duv値
                    lower = duv.LowerValue;
                    upper = duv.UpperValue;
                    flag = true;
                    #endregion duv値
                    break;
                // Ramdad and Ramdac keep separate ranges: 380 to 780 here, and the narrower 494 to
                // 569 in the next case.
                case ColorSpaceId.Ramdad:
                    #region λd値
                    lower = ramdaD.LowerValue;
                    upper = ramdaD.UpperValue;
                    flag = true;
                    #endregion λd値
                    break;
                case ColorSpaceId.Ramdac:
                    #region λc値
                    lower = ramdaC.LowerValue;
                    upper = ramdaC.UpperValue;
                    flag = true;
                    #endregion λc値
                    break;
                // Pe uses 0 to 100 for every product.
                case ColorSpaceId.Pe:

                    #region Pe値

                    lower = pe.LowerValue;
                    upper = pe.UpperValue;
                    flag = true;

                    #endregion Pe値

                    break;
                // X, Y and Z follow the same product rule as Lv. A "150" name gives 0 to 999900,
                // and any other name gives 0 to 9999000.
                case ColorSpaceId.X:
                    #region X値
                    if (productName.Contains(Csls150))
                    {
                        lower = x150.LowerValue;
                        upper = x150.UpperValue;
                    }
                    else
                    {
                        lower = x160.LowerValue;
                        upper = x160.UpperValue;

                    }
                    flag = true;
                    #endregion X値
                    break;
                case ColorSpaceId.Y:
                    #region Y値
                    if (productName.Contains(Csls150))
                    {
                        lower = y150.LowerValue;
                        upper = y150.UpperValue;
                    }
                    else
                    {
                        lower = y160.LowerValue;
                        upper = y160.UpperValue;

                    }
                    flag = true;
                    #endregion Y値
                    break;
                case ColorSpaceId.Z:
                    #region Z値
                    if (productName.Contains(Csls150))
                    {
                        lower = z150.LowerValue;
                        upper = z150.UpperValue;
                    }
                    else
                    {
                        lower = z160.LowerValue;
                        upper = z160.UpperValue;

                    }
                    flag = true;
                    #endregion Z値
                    break;
                // An id without a case leaves flag false and both outputs at boxed int 0.
                default:
                    break;

            }
            return flag;

        }

        /// <summary>
        /// 色空間ID毎に規格上限値と比較
        /// </summary>
        /// <param name="data">測定値</param>
        /// <param name="id">色空間ID</param>
        /// <param name="productName">製品名</param>
        /// <returns>true：規格上限値より大きい false：規格上限値以下</returns>
        public bool IsUpper<T>(T data, ColorSpaceId id, string productName)
        {
            // An id without a case returns false, so an unknown quantity is never reported as
            // being above a limit.
            bool flag = false;

            switch (id)
            {
                case ColorSpaceId.Lv:
                    #region Lv
                    // The product rule matches GetLimitValue: a name containing "150" uses lv150,
                    // and anything else uses lv160. A null productName throws for Lv, X, Y and Z
                    // only.
                    if (productName.Contains(Csls150))
                    {
                        // The comparison itself belongs to LimitData.IsUpper on the converted
                        // double; this class adds no tolerance or rounding of its own.
                        flag = lv150.IsUpper(System.Convert.ToDouble(data));
                    }
                    else
                    {
                        flag = lv160.IsUpper(System.Convert.ToDouble(data));
                    }
                    #endregion Lv
                    break;
                case ColorSpaceId.x:
                    #region x
                    flag = x.IsUpper(System.Convert.ToDouble(data));
                    #endregion x
                    break;
                case ColorSpaceId.y:
                    #region y
                    flag = y.IsUpper(System.Convert.ToDouble(data));
                    #endregion y
                    break;
                case ColorSpaceId.SuDash:
                    #region SuDash
                    flag = uDash.IsUpper(System.Convert.ToDouble(data));
                    #endregion SuDash
                    break;
                case ColorSpaceId.SvDash:
                    #region SvDash
                    flag = vDash.IsUpper(System.Convert.ToDouble(data));
                    #endregion SvDash
                    break;
                case ColorSpaceId.Tcp:
                    #region Tcp
                    flag = tcp.IsUpper(System.Convert.ToDouble(data));
                    #endregion Tcp
                    break;
                case ColorSpaceId.Duv:
                    #region Duv
                    flag = duv.IsUpper(System.Convert.ToDouble(data));
                    #endregion Duv
                    break;
                case ColorSpaceId.Ramdad:
                    #region Ramdad
                    flag = ramdaD.IsUpper(System.Convert.ToDouble(data));
                    #endregion Ramdad
                    break;
                case ColorSpaceId.Ramdac:
                    #region Ramdac
                    flag = ramdaC.IsUpper(System.Convert.ToDouble(data));
                    #endregion Ramdac
                    break;
                case ColorSpaceId.Pe:
                    #region Pe
                    flag = pe.IsUpper(System.Convert.ToDouble(data));
                    #endregion Pe
                    break;
                // Example: id X with data 1000000 and product "CS-160" is checked against x160,
                // whose range runs to 9999000, instead of x150, whose range ends at 999900.
                case ColorSpaceId.X:
                    #region X
                    if (productName.Contains(Csls150))
                    {
                        flag = x150.IsUpper(System.Convert.ToDouble(data));
                    }
                    else
                    {
                        flag = x160.IsUpper(System.Convert.ToDouble(data));

                    }
                    #endregion X
                    break;
                case ColorSpaceId.Y:
                    #region Y
                    if (productName.Contains(Csls150))
                    {
                        flag = y150.IsUpper(System.Convert.ToDouble(data));
                    }
                    else
                    {
                        flag = y160.IsUpper(System.Convert.ToDouble(data));

                    }
                    #endregion Y
                    break;
                case ColorSpaceId.Z:
                    #region Z
                    if (productName.Contains(Csls150))
                    {
                        flag = z150.IsUpper(System.Convert.ToDouble(data));
                    }
                    else
                    {
                        flag = z160.IsUpper(System.Convert.ToDouble(data));

                    }
                    #endregion Z
                    break;
                default:
                    break;
            }

            return flag;

        }
        /// <summary>
        /// 色空間ID毎に規格下限値と比較
        /// </summary>
        /// <param name="data">測定値</param>
        /// <param name="id">色空間ID</param>
        /// <param name="productName">製品名</param>
        /// <returns>true：規格下限値より小さい false：規格下限値以上</returns>
        public bool IsLower<T>(T data, ColorSpaceId id, string productName)
        {
            // As in IsUpper, an id without a case gives false, so the value is never reported as
            // being below a limit.
            bool flag = false;

            // Conversion and product selection mirror IsUpper. Keep the two switches in step when
            // adding an id, or JudgementValue will check only one of its bounds.
            switch (id)
            {
                case ColorSpaceId.Lv:
                    #region Lv
                    // The same substring test on productName picks lv150 or lv160, so the upper
                    // and lower checks for one call always use the same product range.
                    if (productName.Contains(Csls150))
                    {
                        flag = lv150.IsLower(System.Convert.ToDouble(data));
                    }
                    else
                    {
                        flag = lv160.IsLower(System.Convert.ToDouble(data));
                    }
                    #endregion Lv
                    break;
                case ColorSpaceId.x:
                    #region x
                    flag = x.IsLower(System.Convert.ToDouble(data));

                    #endregion x
                    break;
                case ColorSpaceId.y:
                    #region y
                    flag = y.IsLower(System.Convert.ToDouble(data));
                    #endregion y
                    break;
                case ColorSpaceId.SuDash:
                    #region SuDash
                    flag = uDash.IsLower(System.Convert.ToDouble(data));
                    #endregion SuDash
                    break;
                case ColorSpaceId.SvDash:
                    #region SvDash
                    flag = vDash.IsLower(System.Convert.ToDouble(data));
                    #endregion SvDash
                    break;
                // Tcp is the one id whose lower bound, 1560, is far from 0, so small Tcp values
                // are the ones most likely to fail this check.
                case ColorSpaceId.Tcp:
                    #region Tcp
                    flag = tcp.IsLower(System.Convert.ToDouble(data));
                    #endregion Tcp
                    break;
                // For duv the lower bound is -1, so a negative measurement alone does not make
                // this case report a low value.
                case ColorSpaceId.Duv:
                    #region Duv
                    flag = duv.IsLower(System.Convert.ToDouble(data));
                    #endregion Duv
                    break;
                case ColorSpaceId.Ramdad:
                    #region Ramdad
                    flag = ramdaD.IsLower(System.Convert.ToDouble(data));
                    #endregion Ramdad
                    break;
                case ColorSpaceId.Ramdac:
                    #region Ramdac
                    flag = ramdaC.IsLower(System.Convert.ToDouble(data));
                    #endregion Ramdac
                    break;
                case ColorSpaceId.Pe:
                    #region Pe
                    flag = pe.IsLower(System.Convert.ToDouble(data));
                    #endregion Pe
                    break;
                case ColorSpaceId.X:
                    #region X
                    if (productName.Contains(Csls150))
                    {
                        flag = x150.IsLower(System.Convert.ToDouble(data));
                    }
                    else
                    {
                        flag = x160.IsLower(System.Convert.ToDouble(data));

                    }
                    #endregion X
                    break;
                case ColorSpaceId.Y:
                    #region Y
                    if (productName.Contains(Csls150))
                    {
                        flag = y150.IsLower(System.Convert.ToDouble(data));
                    }
                    else
                    {
                        flag = y160.IsLower(System.Convert.ToDouble(data));

                    }
                    #endregion Y
                    break;
                case ColorSpaceId.Z:
                    #region Z
                    if (productName.Contains(Csls150))
                    {
                        flag = z150.IsLower(System.Convert.ToDouble(data));
                    }
                    else
                    {
                        flag = z160.IsLower(System.Convert.ToDouble(data));

                    }
                    #endregion Z
                    break;
                default:
                    break;
            }

            return flag;

        }

        /// <summary>
        /// 色空間ID毎に規格と比較し結果を返す
        /// </summary>
        /// <param name="data">測定値</param>
        /// <param name="id">色空間ID</param>
        /// <param name="productName">製品名</param>
        /// <returns>上限値エラー：UpperLower.UppperErr下限エラー：UpperLower.LowerErr OK:UpperLower.Ok</returns>
        public UpperLower JudgementValue<T>(T data, ColorSpaceId id, string productName)
        {
            // The upper check runs first. If both checks were true the result would be UppperErr,
            // and for an id without a case both are false, giving Ok.
            if (IsUpper(data, id, productName))
            {
                return UpperLower.UppperErr;

            }
            else
                if (IsLower(data, id, productName))
                {
                    // Example: Tcp with data 1000 goes to tcp, whose lower bound is 1560. If
                    // IsUpper returns false and IsLower returns true, this branch returns
                    // LowerErr.
                    return UpperLower.LowerErr;
                }
                else
                {
                    // Ok also covers ids that have no limit at all, so from this result alone a
                    // caller cannot tell an in-range value from an unchecked one.
                    return UpperLower.Ok;
                }
        }
    }
}
