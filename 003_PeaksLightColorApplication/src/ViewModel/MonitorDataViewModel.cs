using Dradevio;

namespace Peaks_LightColorApplication.ViewModel
{
    /// <summary>
    /// 色空間と表示モードから測定値モニターの表示項目を作成する
    /// </summary>
    public class MonitorDataViewModel
    {
        /// <summary>
        /// 輝度の単位（fLへの置き換えは画面側で行う）
        /// </summary>
        private const string LuminanceUnitString = "cd/m²";

        /// <summary>
        /// 指示比表示の単位
        /// </summary>
        private const string RatioUnitString = "%";

        /// <summary>
        /// 差表示の項目名の接頭辞
        /// </summary>
        private const string DifferenceMark = "Δ";

        /// <summary>
        /// 色空間と表示モードに合わせたモニターの表示項目を返す
        /// </summary>
        /// <param name="colorMode">色空間（Dradevio.ColorModeの値）</param>
        /// <param name="dispType">表示モード（Dradevio.DispTypeの値）</param>
        /// <returns>モニターの表示項目</returns>
        public MonitorData GetMonitorDataType(int colorMode, int dispType)
        {
            MonitorData data = new MonitorData();
            data.DisplayColor = colorMode;
            data.DisplayMode = (byte)dispType;

            // Captions and units in the order of SampleData1..3 for each colour space. A value the
            // colour space does not show keeps an empty caption.
            switch ((ColorMode)colorMode)
            {
                case ColorMode.Lvxy:
                    this.SetItems(data, "Lv", "x", "y", LuminanceUnitString, string.Empty, string.Empty);
                    break;
                case ColorMode.Lvudvd:
                    this.SetItems(data, "Lv", "u'", "v'", LuminanceUnitString, string.Empty, string.Empty);
                    break;
                case ColorMode.LvTcpDuv:
                    this.SetItems(data, "Lv", "Tcp", "duv", LuminanceUnitString, "K", string.Empty);
                    break;
                case ColorMode.XYZ:
                    this.SetItems(data, "X", "Y", "Z", string.Empty, string.Empty, string.Empty);
                    break;
                case ColorMode.LvDwPe:
                    this.SetItems(data, "Lv", "λd", "Pe", LuminanceUnitString, "nm", "%");
                    break;
                default:
                    this.SetItems(data, "Lv", string.Empty, string.Empty, LuminanceUnitString, string.Empty, string.Empty);
                    break;
            }

            // In the Tcp colour space only the absolute display shows duv; the other display types
            // leave its field empty.
            if ((ColorMode)colorMode == ColorMode.LvTcpDuv && (DispType)dispType != DispType.DispAbs)
            {
                data.Display3 = string.Empty;
                data.Unit3 = string.Empty;
            }

            // The same rows as DisplayValueConversion's labels: the difference display shows every
            // value as a difference; the ratio display shows the first value as a percentage of
            // the target and the others as differences, except XYZ, where all three are
            // percentages.
            if ((DispType)dispType == DispType.DiffDisp)
            {
                data.Display1 = this.MarkDifference(data.Display1);
                data.Display2 = this.MarkDifference(data.Display2);
                data.Display3 = this.MarkDifference(data.Display3);
            }
            else if ((DispType)dispType == DispType.RateDisp)
            {
                if ((ColorMode)colorMode == ColorMode.XYZ)
                {
                    this.SetItems(data, "X", "Y", "Z", RatioUnitString, RatioUnitString, RatioUnitString);
                }
                else
                {
                    data.Unit1 = RatioUnitString;
                    data.Display2 = this.MarkDifference(data.Display2);
                    data.Display3 = this.MarkDifference(data.Display3);
                }
            }

            return data;
        }

        /// <summary>
        /// 項目名と単位を設定する
        /// </summary>
        private void SetItems(MonitorData data, string display1, string display2, string display3, string unit1, string unit2, string unit3)
        {
            data.Display1 = display1;
            data.Display2 = display2;
            data.Display3 = display3;
            data.Unit1 = unit1;
            data.Unit2 = unit2;
            data.Unit3 = unit3;
        }

        /// <summary>
        /// 差表示の項目名にする（空の項目はそのまま）
        /// </summary>
        private string MarkDifference(string display)
        {
            return (display.Length == 0) ? display : DifferenceMark + display;
        }
    }
}
