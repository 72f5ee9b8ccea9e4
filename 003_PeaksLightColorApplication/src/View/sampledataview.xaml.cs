/*
 * Shows a dialog that lists stored measurement samples and lets the user pick one. The caller
 * builds the window, calls SetSampleDataList once to shape the columns for the color mode and fill
 * the rows, then shows it. Grid_Loaded binds the shared sampleList collection and sets DataNumber
 * to -1. The OK button is enabled only while a row is selected. OK copies the chosen row's display
 * strings and its 1-based row number into DataX, DataY, DataZ and DataNumber and returns
 * DialogResult true. Cancel returns false with DataNumber -1.
 */
using Dradevio.CSLS100P;
using Peaks_LightColorApplication.Model;
using Peaks_LightColorApplication.ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace Peaks_LightColorApplication.View
{
    /// <summary>
    /// SampleDataView.xaml の相互作用ロジック
    /// </summary>
    public partial class SampleDataView : Window
    {
        /// <summary>
        /// Window owner
        /// </summary>
        private object parent;

        /// <summary>
        /// Division of coloum of listView
        /// </summary>
        private enum ColoumLabel
        {
            /// <summary>
            /// The member order matches the ListView column positions; MakeHeader addresses X, Y
            /// and Z as columns 2, 3 and 4.
            /// </summary>
            Number, DateTime, X, Y, Z
        }

        /// <summary>
        /// Collection of sample data
        /// </summary>
        private ObservableCollection<SampleDataViewModel> sampleList = new ObservableCollection<SampleDataViewModel>();

        /// <summary>
        /// Initializes a new instance of the <see cref="SampleDataView" /> class.
        /// </summary>
        /// <param name="owner">Owner</param>
        /// <param name="viewmodel">View model</param>
        public SampleDataView(object owner, MainWindowViewModel viewmodel)
        {
            this.InitializeComponent();

            this.parent = owner;

            // Set text to each component
            if (this.list1 != null)
            {
                // The colon is stripped from the label text so that it reads as a column header.
                this.list1.Header = viewmodel.No.Replace(":", string.Empty) ?? string.Empty;
            }

            if (this.list2 != null)
            {
                this.list2.Header = viewmodel.DateTime ?? string.Empty;
            }

            if (this.btnCancel != null)
            {
                this.btnCancel.Content = viewmodel.Cancel ?? string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the value of X axis.
        /// </summary>
        public string DataX { get; set; }

        /// <summary>
        /// Gets or sets the value of Y axis.
        /// </summary>
        public string DataY { get; set; }

        /// <summary>
        /// Gets or sets the value of Z axis.
        /// </summary>
        public string DataZ { get; set; }

        /// <summary>
        /// Gets or sets the Sample number.
        /// </summary>
        public int DataNumber { get; set; }

        /// <summary>
        /// Set sample list.
        /// </summary>
        /// <param name="sampleList">Sample data list</param>
        /// <param name="mode">Color mode</param>
        /// <param name="label">Header title of list view column</param>
        public void SetSampleDataList(List<MeasData> sampleList, Dradevio.ColorMode mode, params string[] label)
        {
            // Headers must be made before rows are added. In Lv mode MakeHeader removes columns 3
            // and 4, so this method is meant to run only once per window.
            this.MakeHeader(mode, label);

            // Rows are numbered from 1 in the order of the passed list. This number is later
            // parsed back into DataNumber, so it is a position in the list, not an identifier
            // stored in the data.
            int number  = 1;
            // The parameter sampleList shadows the field of the same name; rows reach the bound
            // field collection only through AddData.
            foreach(MeasData data in sampleList)
            {
                MeasureValue value = data.MeasValue;

                // Defaults used when the mode does not fill a value. In Lv mode only X is set, and
                // Y and Z are never displayed.
                double measuredX = 0;
                double measuredY = 0;
                double measuredZ = 0;

                int xformat = (int)ColorSpaceId.Lv;
                int yformat = (int)ColorSpaceId.x;
                int zformat = (int)ColorSpaceId.y;

                // Each mode maps its three measured quantities to X, Y and Z with the matching
                // format id. A mode not listed keeps zeros and the Lv, x and y formats.
                switch(mode)
                {
                    case Dradevio.ColorMode.Lv:
                        measuredX = value.LvValue.lv;
                        xformat = (int)ColorSpaceId.Lv;
                        break;
                    case Dradevio.ColorMode.Lvxy:
                        measuredX = value.LvxyValue.Lv;
                        xformat = (int)ColorSpaceId.Lv;
                        measuredY = value.LvxyValue.x;
                        yformat = (int)ColorSpaceId.x;
                        measuredZ = value.LvxyValue.y;
                        zformat = (int)ColorSpaceId.y;
                        break;
                    case Dradevio.ColorMode.Lvudvd:
                        measuredX = value.LvudvdValue.Lv;
                        xformat = (int)ColorSpaceId.Lv;
                        measuredY = value.LvudvdValue.ud;
                        yformat = (int)ColorSpaceId.SuDash;
                        measuredZ = value.LvudvdValue.vd;
                        zformat = (int)ColorSpaceId.SvDash;
                        break;
                    case Dradevio.ColorMode.LvTcpDuv:
                        measuredX = value.LvTcpduv.Lv;
                        xformat = (int)ColorSpaceId.Lv;
                        measuredY = value.LvTcpduv.Tcp;
                        yformat = (int)ColorSpaceId.Tcp;
                        measuredZ = value.LvTcpduv.duv;
                        zformat = (int)ColorSpaceId.Duv;
                        break;
                    case Dradevio.ColorMode.XYZ:
                        measuredX = value.XyzValue.X;
                        xformat = (int)ColorSpaceId.X;
                        measuredY = value.XyzValue.Y;
                        yformat = (int)ColorSpaceId.Y;
                        measuredZ = value.XyzValue.Z;
                        zformat = (int)ColorSpaceId.Z;
                        break;
                    case Dradevio.ColorMode.LvDwPe:
                        measuredX = value.LvDwPeValue.Lv;
                        xformat = (int)ColorSpaceId.Lv;
                        measuredY = value.LvDwPeValue.Dw;
                        // Dominant wavelength is formatted with the ColorSpaceId.Ramdad id.
                        yformat = (int)ColorSpaceId.Ramdad;
                        measuredZ = value.LvDwPeValue.Pe;
                        zformat = (int)ColorSpaceId.Pe;
                        break;
                }

                // A formatter is created for each row from the current product name. Its digit
                // count comes from the instrument info's NumberOfFigures.
                DisplayItems di = new DisplayItems(MainWindow.MainInstance.GetProductName());
                di.ChromaticityFigger = MainWindow.MainInstance.GetInfoData().NumberOfFigures;
                DisplayStyle ds = DisplayStyle.Absolute;

                string strX = di.ConvertDisplayValueString(measuredX, xformat, ds, ZeroSuppress.ValstrNormal, true);
                string strY = string.Empty;
                string strZ = string.Empty;
                   // Y and Z stay empty strings in Lv mode, which matches the two columns
                   // MakeHeader removed.
                   if(mode != Dradevio.ColorMode.Lv)
                   {
                       strY = di.ConvertDisplayValueString(measuredY, yformat, ds, ZeroSuppress.ValstrNormal, true);
                       strZ = di.ConvertDisplayValueString(measuredZ, zformat, ds, ZeroSuppress.ValstrNormal, true);
                   }

                   // The measurement time fields are cast to int. A field combination that is not
                   // a valid calendar date makes the DateTime constructor throw.
                   DateTime dt = new DateTime((int)data.MeasTime.Year, (int)data.MeasTime.Month, (int)data.MeasTime.Day, (int)data.MeasTime.Hour, (int)data.MeasTime.Minute, (int)data.MeasTime.Second);
                   // Each sample is formatted with its own stored DateFormat, so rows in one list
                   // can use different orders.
                   string strTime = this.GetDateTime(dt, data.DateFormat);

                   this.AddData(number.ToString(), strTime, strX, strY, strZ);
                   number++;
            }
        }

        /// <summary>
        /// In initial display
        /// </summary>
        /// <param name="sender">[Sender]</param>
        /// <param name="e">[Event Argument]</param>
        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            // OK stays disabled until SambleDataList_SelectionChanged sees a selected row.
            this.btnOk.IsEnabled = false;

            // Set DataContext
            this.listSambleData.DataContext = this.sampleList;

            // Initalize 
            this.DataNumber = -1;
        }

        /// <summary>
        /// Get date time
        /// </summary>
        /// <param name="dt">[DateTime]</param>
        /// <param name="format">[Format DateTime]</param>
        /// <returns>[Datetime by string type]</returns>
        private string GetDateTime(DateTime dt, Dradevio.DateFormat format)
        {
            // The components are not zero-padded. For example, month 3, day 5, hour 9, minute 7
            // and second 3 in MDY give "3/5/<year> 9:7:3".
            string str = string.Empty;
            string year = dt.Year.ToString();
            string month = dt.Month.ToString();
            string day = dt.Day.ToString();
            string hour = dt.Hour.ToString();
            string minute = dt.Minute.ToString();
            string second = dt.Second.ToString();

             // A format not listed in the switch leaves the result as an empty string.
             switch (format)
            {
                case Dradevio.DateFormat.MDY:
                    str = string.Format("{0}/{1}/{2} {3}:{4}:{5}", month, day, year, hour, minute, second);
                    break;

                case Dradevio.DateFormat.DMY:
                    str = string.Format("{0}/{1}/{2} {3}:{4}:{5}", day, month, year, hour, minute, second);
                    break;

                case Dradevio.DateFormat.YMD:
                    str = string.Format("{0}/{1}/{2} {3}:{4}:{5}", year, month, day, hour, minute, second);
                    break;
            }

            return str;
        }

        /// <summary>
        /// Make header title
        /// </summary>
        /// <param name="mode">Sample mode</param>
        /// <param name="prm">Parameters</param>
        private void MakeHeader(Dradevio.ColorMode mode, params string[] prm)
        {
            // In Lv mode only prm[0] is used. Column 4 is removed before column 3 so that index 3
            // still points at the Y column when it is removed. Other modes need at least three
            // labels in prm.
            if (mode == Dradevio.ColorMode.Lv)
            {
                ((GridView)this.listSambleData.View).Columns[2].Header = prm[0].Replace(":", string.Empty);
                ((GridView)this.listSambleData.View).Columns.RemoveAt(4);
                ((GridView)this.listSambleData.View).Columns.RemoveAt(3);
            }
            else
            {
                ((GridView)this.listSambleData.View).Columns[2].Header = prm[0].Replace(":", string.Empty);
                ((GridView)this.listSambleData.View).Columns[3].Header = prm[1].Replace(":", string.Empty);
                ((GridView)this.listSambleData.View).Columns[4].Header = prm[2].Replace(":", string.Empty);
            }
        }

        /// <summary>
        /// Add data to sample list
        /// </summary>
        /// <param name="number">Number</param>
        /// <param name="date">Date time</param>
        /// <param name="x">X</param>
        /// <param name="y">Y</param>
        /// <param name="z">Z</param>
        private void AddData(string number, string date, string x, string y, string z)
        {
            // The field collection is bound as the ListView's DataContext, so each added item
            // appears as a new row.
            this.sampleList.Add(
                new SampleDataViewModel()
                {
                    Number = number,
                    DateTm = date,
                    X = x,
                    Y = y,
                    Z = z
                });
        }

        /// <summary>
        /// [OK Button Click]
        /// </summary>
        /// <param name="sender">[Sender object]</param>
        /// <param name="e">[Event Argument]</param>
        private void OkBtn_Click(object sender, RoutedEventArgs e)
        {
            // SelectedIndex is -1 when no row is selected. In that case the Data properties keep
            // their previous values and DataNumber keeps the -1 set at load.
            int selectIndex = this.listSambleData.SelectedIndex;
            if (selectIndex != -1)
            {
                this.DataX = ((SampleDataViewModel)this.listSambleData.SelectedItem).X;
                this.DataY = ((SampleDataViewModel)this.listSambleData.SelectedItem).Y;
                this.DataZ = ((SampleDataViewModel)this.listSambleData.SelectedItem).Z;
                // Number holds the 1-based row position written by SetSampleDataList, so the parse
                // yields that position.
                this.DataNumber = System.Convert.ToInt32(((SampleDataViewModel)this.listSambleData.SelectedItem).Number);
            }

            // True is returned even when no row is selected. Callers must check DataNumber against
            // -1 to tell whether a row was chosen.
            this.DialogResult = true;
            this.Close();
        }

        /// <summary>
        /// Cancel button click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancelBtn_Click(object sender, RoutedEventArgs e)
        {
            // The no-selection value is reset so that a cancelled dialog never reports a row.
            this.DataNumber = -1;
            this.DialogResult = false;
            this.Close();
        }

        /// <summary>
        /// Select changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SambleDataList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // OK is enabled exactly while a row is selected, so OkBtn_Click normally runs with a
            // valid SelectedItem.
            if (this.listSambleData != null)
            {
                if (this.listSambleData.SelectedIndex == -1)
                {
                    this.btnOk.IsEnabled = false;
                }
                else
                {
                    this.btnOk.IsEnabled = true;
                }
            }
        }
    }
}
