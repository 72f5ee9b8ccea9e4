namespace Peaks_LightColorApplication.Model
{
    /// <summary>
    /// 測定値の表示文字列を作る
    /// </summary>
    public class StringUtility
    {
        /// <summary>
        /// 輝度（Lv, X, Y, Z）の文字列（保証桁数の小数）
        /// </summary>
        /// <param name="style">出力形式</param>
        /// <param name="data">値</param>
        /// <param name="spec">保証桁数</param>
        /// <returns>文字列</returns>
        public string GetLvString(OutputStyle style, double data, DecimalSpec spec)
        {
            // Warrant3Decimal(0)は3桁、Warrant2Decimal(1)は2桁、Warrant1Decimal(2)は1桁
            return this.FormatValue(style, data, 3 - (int)spec);
        }

        /// <summary>
        /// 色度（x, y, u', v', duv）の文字列（指定桁数の小数）
        /// </summary>
        /// <param name="style">出力形式</param>
        /// <param name="data">値</param>
        /// <param name="digit">小数の桁数</param>
        /// <returns>文字列</returns>
        public string Get8n(OutputStyle style, double data, NumberOfFigures digit)
        {
            return this.FormatValue(style, data, (int)digit);
        }

        /// <summary>
        /// 相関色温度（Tcp）の文字列（整数）
        /// </summary>
        /// <param name="style">出力形式</param>
        /// <param name="data">値</param>
        /// <returns>文字列</returns>
        public string Get8to5dec(OutputStyle style, double data)
        {
            return this.FormatValue(style, data, 0);
        }

        /// <summary>
        /// 主波長・刺激純度（λd, Pe）の文字列（小数1桁）
        /// </summary>
        /// <param name="style">出力形式</param>
        /// <param name="data">値</param>
        /// <returns>文字列</returns>
        public string Get3to1dec(OutputStyle style, double data)
        {
            return this.FormatValue(style, data, 1);
        }

        /// <summary>
        /// 小数の桁数と出力形式（正負記号、小数点以下の0埋め）に従って文字列にする
        /// </summary>
        /// <param name="style">出力形式</param>
        /// <param name="data">値</param>
        /// <param name="decimals">小数の桁数</param>
        /// <returns>文字列</returns>
        private string FormatValue(OutputStyle style, double data, int decimals)
        {
            string format = "0";
            if (0 < decimals)
            {
                char fill = ((style & OutputStyle.OutputZerofill) != 0) ? '0' : '#';
                format += "." + new string(fill, decimals);
            }

            if ((style & OutputStyle.OutputSigned) != 0)
            {
                // 正の値に+を付ける（0は記号なし）
                format = "+" + format + ";-" + format + ";" + format;
            }

            return data.ToString(format);
        }
    }
}
