/*
 * Builds and maintains DevExpress line charts of measured light and color values, plus a flat
 * target line, and works out the Y-axis scale for them. SetChartSeries binds a LineSeries2D to a
 * list of MeasuredDataForGraph points. UpdateData and AddData fill that list from the measurement
 * rows, picking one of twelve quantities by the graphColor index, and track the lowest and highest
 * measured value. UpdateDataforTarget and AddDataforTarget append the matching targetData entry
 * and widen those extremes to take in the target value. UpdateGraphRange turns the combined
 * extremes into MajorUnit, Max and Min on the main window, and GraphAxisUpdate copies them onto
 * the diagram, so the shared extremes need the order measured data, target data, range, axis.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using DevExpress.Xpf.Charts;
using Peaks_LightColorApplication.Model;

namespace Peaks_LightColorApplication.ViewModel
{
	/// <summary>
	/// class to manage the graphs of the measured light and color data
	/// </summary>
	public class GraphControls
	{
        #region MEMBER VARIABLES
        /// <summary>
        /// static member variable storing the different dictionaries for keeping all of teh graphs
        /// </summary>
         static Dictionary<string, object> graphDictionary = new Dictionary<string, object>();

        public const string IDS_GRAPH_TRENDGRAPH = "IDS_GRAPH_TRENDGRAPH";
        public const string IDS_GRAPH_HISTOGRAMGRAPH = "IDS_GRAPH_HISTOGRAMGRAPH";
        public const string IDS_GRAPH_LABGRAPH = "IDS_GRAPH_LABGRAPH";
    
        public const string IDS_GRAPH_TARGET = "TARGET";
        public const string IDS_GRAPH_SAMPLE = "SAMPLE";

        /// <summary>
        /// maximum and minimum of the measured data
        /// </summary>
        private double currentMax;
        /// <summary>
        /// Rewritten by FindMAxMin as each measured point is added, and zeroed by ClearMaxMin; an
        /// unparseable value counts as 0 here.
        /// </summary>
        private double currentMin;

        /// <summary>
        /// maximum and minimum of the measured data and the target data
        /// </summary>
        private double totalMax;
        /// <summary>
        /// Set by FindTotalMAxMin from the measured extremes and the target value, and read by
        /// UpdateGraphRange and GetTotalMaxMin.
        /// </summary>
        private double totalMin;

        #endregion
        #region PROPERTIES



        /// <summary>
        /// property to update the maximun value of the x axix each time the user clicks on display button
        /// </summary>
        public int MaxValueX { get; set; }

        #endregion //PROPERTIES
        #region public-methods


        /// <summary>
        /// target data which contains the target lv, sx, sy etc as a array, it should be always more then the measured data
        /// </summary>
        public double[] TargetData
        {
            get { return targetData; }
            // The setter stores the caller's array reference itself, so later writes to that array
            // show up here; it needs an entry for each graphColor index in use, 0 to 11, or
            // targetData[graphColor] throws.
            set { targetData = value; }
        }

        #endregion //public-methods
        #region CONSTRUCTORS
        /// <summary>
        /// constructer of the class
        /// it creats the new graph dictionary every time a user clicks on a new-
        /// </summary>
        public GraphControls()
        {
            // The property writes the static field, so each new instance replaces the dictionary
            // seen by every instance.
            GraphDictionary = new Dictionary<string, object>();
            // The X scale starts at the settings default, the same value SetAutoAxisXMinMaxRange
            // uses as its lower bound.
            MaxValueX = Properties.Settings.Default.GraphScaleDefaultMax;
        }
        #endregion //CONSTRUCTORS

        #region PROPERTIES

        /// <summary>
        /// dictionary which stores the different kind of data for seeing in different graphs
        /// </summary>
        public Dictionary<string, object> GraphDictionary
        {
            // Backed by the static field, so all instances share one dictionary.
            get { return graphDictionary; }
            set { graphDictionary = value; }
        }
        #endregion //PROPERTIES

        #region public-methods

        /// <summary>
        /// data structure that is used to store the target data
        /// </summary>
        private double[] targetData = new double[12];

        #endregion //public-methods

        #region PRIVATE-METHODS

        #region COMMON METHODS

        #region LIVE DATA FUNCTIONS

        /// <summary>
        /// Creates one line series bound to the given point list and adds it to the diagram; the
        /// fill methods below append to that same list and then call chartcontrol.UpdateData.
        /// </summary>
        public void SetChartSeries(List<MeasuredDataForGraph> data, string displayName, XYDiagram2D diagram, int thickness, bool markervisible, System.Windows.Media.SolidColorBrush color)
        {
            LineSeries2D LV = new LineSeries2D();
            LV.DisplayName = displayName;
            LV.DataSource = data;
            // These names must match the MeasuredDataForGraph properties that AddNewData fills,
            // because the series reads them by name.
            LV.ArgumentDataMember = "DataNo";
            LV.ValueDataMember = "MeasValue";
            LV.ArgumentScaleType = ScaleType.Numerical;
            LV.MarkerVisible = true;
            LV.MarkerModel = new CircleMarker2DModel();
            LV.MarkerSize = 8;
            LV.LineStyle = new LineStyle();
            LV.LineStyle.Thickness = thickness;
            LV.MarkerVisible = markervisible;
            LV.FontSize = 12;
            LV.Brush = color;

            // Both axes get a new title object here; UpdateXAxis, UpdateYAxis and GetYAxis later
            // only read or write its Content.
            diagram.ActualAxisX.Title = new AxisTitle();
            diagram.ActualAxisX.Title.FontSize = 14;

            diagram.ActualAxisY.Title = new AxisTitle();
            diagram.ActualAxisY.Title.Content = "Lv[cd/m²]";
            diagram.ActualAxisY.Title.FontSize = 14;

            // Starting ranges of 1 to 5 on X and 0 to 100 on Y, until SetAutoAxisXMinMaxRange and
            // GraphAxisUpdate replace them.
            diagram.ActualAxisX.ActualWholeRange.SetMinMaxValues(1, 5);
            diagram.ActualAxisY.ActualWholeRange.SetMinMaxValues(0, 100);
            
            diagram.Series.Add(LV);
        }
        
        /// <summary>
        /// To update the data for graph if it is opened
        /// </summary>
        /// <param name="chartcontrol"></param>
        /// <param name="dataList"></param>
        public void UpdateData(ChartControl chartcontrol, ObservableCollection<DataListItem> dataList, List<MeasuredDataForGraph> dataForGraph, int graphColor)
        {
            // The extremes are reset before a full rebuild. Points are numbered from 1, so the
            // first point resets them again in FindMAxMin.
            ClearMaxMin();
            // graphColor picks the quantity: 0 Lv, 1 Sx, 2 Sy, 3 U0x0027, 4 V0x0027, 5 TcpJIS, 6
            // Duv, 7 X, 8 Y, 9 Z, 10 Ramdad, 11 Pe; the same index picks the targetData slot in
            // the target methods. Any other value adds no points but still refreshes the chart.
            if (graphColor == 0)
            {
                // Each row becomes point number lvcount, counted from 1, appended to dataForGraph
                // without clearing it, so the caller passes an emptied list to avoid doubled
                // points. Rows with Lv "5", "3", "8" give (1,5), (2,3), (3,8) and extremes 3 and
                // 8.
                for (int lvcount = 1; lvcount <= dataList.Count; lvcount++)
                {
                    AddNewData(dataForGraph, lvcount, ConvertToDaubleFromMeasureData(dataList[lvcount - 1].Lv));
                    FindMAxMin(ConvertToDaubleFromMeasureData(dataList[lvcount - 1].Lv), lvcount);
                }
            }
            else if (graphColor == 1)
            {
                // Cases 1 to 11 repeat the Lv pattern, each reading its own row property.
                for (int sx = 1; sx <= dataList.Count; sx++)
                {
                    AddNewData(dataForGraph, sx, ConvertToDaubleFromMeasureData(dataList[sx - 1].Sx));
                    FindMAxMin(ConvertToDaubleFromMeasureData(dataList[sx - 1].Sx), sx);
                }
            }
            else if (graphColor == 2)
            {
                for (int sy = 1; sy <= dataList.Count; sy++)
                {
                    AddNewData(dataForGraph, sy, ConvertToDaubleFromMeasureData(dataList[sy - 1].Sy));
                    FindMAxMin(ConvertToDaubleFromMeasureData(dataList[sy - 1].Sy), sy);
                }
            }
            else if (graphColor == 3)
            {
                for (int U = 1; U <= dataList.Count; U++)
                {
                    AddNewData(dataForGraph, U, ConvertToDaubleFromMeasureData(dataList[U - 1].U0x0027));
                    FindMAxMin(ConvertToDaubleFromMeasureData(dataList[U - 1].U0x0027), U);
                }
            }
            else if (graphColor == 4)
            {
                for (int V = 1; V <= dataList.Count; V++)
                {
                    AddNewData(dataForGraph, V, ConvertToDaubleFromMeasureData(dataList[V - 1].V0x0027));
                    FindMAxMin(ConvertToDaubleFromMeasureData(dataList[V - 1].V0x0027), V);
                }
            }
            else if (graphColor == 5)
            {
                for (int Tcp = 1; Tcp <= dataList.Count; Tcp++)
                {
                    AddNewData(dataForGraph, Tcp, ConvertToDaubleFromMeasureData(dataList[Tcp - 1].TcpJIS));
                    FindMAxMin(ConvertToDaubleFromMeasureData(dataList[Tcp - 1].TcpJIS), Tcp);
                }
            }
            else if (graphColor == 6)
            {
                for (int Duv = 1; Duv <= dataList.Count; Duv++)
                {
                    AddNewData(dataForGraph, Duv, ConvertToDaubleFromMeasureData(dataList[Duv - 1].Duv));
                    FindMAxMin(ConvertToDaubleFromMeasureData(dataList[Duv - 1].Duv), Duv);
                }
            }
            else if (graphColor == 7)
            {
                for (int X = 1; X <= dataList.Count; X++)
                {
                    AddNewData(dataForGraph, X, ConvertToDaubleFromMeasureData(dataList[X - 1].X));
                    FindMAxMin(ConvertToDaubleFromMeasureData(dataList[X - 1].X), X);
                }
            }
            else if (graphColor == 8)
            {
                for (int Y = 1; Y <= dataList.Count; Y++)
                {
                    AddNewData(dataForGraph, Y, ConvertToDaubleFromMeasureData(dataList[Y - 1].Y));
                    FindMAxMin(ConvertToDaubleFromMeasureData(dataList[Y - 1].Y), Y);
                }
            }
            else if (graphColor == 9)
            {
                for (int Z = 1; Z <= dataList.Count; Z++)
                {
                    AddNewData(dataForGraph, Z, ConvertToDaubleFromMeasureData(dataList[Z - 1].Z));
                    FindMAxMin(ConvertToDaubleFromMeasureData(dataList[Z - 1].Z), Z);
                }
            }
            else if (graphColor == 10)
            {
                for (int Ramdad = 1; Ramdad <= dataList.Count; Ramdad++)
                {
                    AddNewData(dataForGraph, Ramdad, ConvertToDaubleFromMeasureData(dataList[Ramdad - 1].Ramdad));
                    FindMAxMin(ConvertToDaubleFromMeasureData(dataList[Ramdad - 1].Ramdad), Ramdad);
                }
            }
            else if (graphColor == 11)
            {
                for (int Pe = 1; Pe <= dataList.Count; Pe++)
                {
                    AddNewData(dataForGraph, Pe, ConvertToDaubleFromMeasureData(dataList[Pe - 1].Pe));
                    FindMAxMin(ConvertToDaubleFromMeasureData(dataList[Pe - 1].Pe), Pe);
                }
            }
            // One refresh after the loop redraws the chart once for the full list.
            chartcontrol.UpdateData();
        }

        /// <summary>
        /// Appends only the newest row, the last in dataList, as point number dataList.Count, so it
        /// is called once per added row; dataList must not be empty, as index Count - 1 would be
        /// -1. For the first row (Count 1), FindMAxMin resets the extremes to its value instead of
        /// widening them.
        /// </summary>
        public void AddData(ChartControl chartcontrol, ObservableCollection<DataListItem> dataList, List<MeasuredDataForGraph> dataForGraph, int graphColor, bool isUpdate = true)
        {
            if (graphColor == 0)
            {
                AddNewData(dataForGraph, dataList.Count, ConvertToDaubleFromMeasureData(dataList[dataList.Count - 1].Lv));
                FindMAxMin(ConvertToDaubleFromMeasureData(dataList[dataList.Count - 1].Lv), dataList.Count);
            }
            else if (graphColor == 1)
            {
                AddNewData(dataForGraph, dataList.Count, ConvertToDaubleFromMeasureData(dataList[dataList.Count - 1].Sx));
                FindMAxMin(ConvertToDaubleFromMeasureData(dataList[dataList.Count - 1].Sx), dataList.Count);
            }
            else if (graphColor == 2)
            {
                AddNewData(dataForGraph, dataList.Count, ConvertToDaubleFromMeasureData(dataList[dataList.Count - 1].Sy));
                FindMAxMin(ConvertToDaubleFromMeasureData(dataList[dataList.Count - 1].Sy), dataList.Count);
            }
            else if (graphColor == 3)
            {
                AddNewData(dataForGraph, dataList.Count, ConvertToDaubleFromMeasureData(dataList[dataList.Count - 1].U0x0027));
                FindMAxMin(ConvertToDaubleFromMeasureData(dataList[dataList.Count - 1].U0x0027), dataList.Count);
            }
            else if (graphColor == 4)
            {
                AddNewData(dataForGraph, dataList.Count, ConvertToDaubleFromMeasureData(dataList[dataList.Count - 1].V0x0027));
                FindMAxMin(ConvertToDaubleFromMeasureData(dataList[dataList.Count - 1].V0x0027), dataList.Count);
            }
            else if (graphColor == 5)
            {
                AddNewData(dataForGraph, dataList.Count, ConvertToDaubleFromMeasureData(dataList[dataList.Count - 1].TcpJIS));
                FindMAxMin(ConvertToDaubleFromMeasureData(dataList[dataList.Count - 1].TcpJIS), dataList.Count);
            }
            else if (graphColor == 6)
            {
                AddNewData(dataForGraph, dataList.Count, ConvertToDaubleFromMeasureData(dataList[dataList.Count - 1].Duv));
                FindMAxMin(ConvertToDaubleFromMeasureData(dataList[dataList.Count - 1].Duv), dataList.Count);
            }
            else if (graphColor == 7)
            {
                AddNewData(dataForGraph, dataList.Count, ConvertToDaubleFromMeasureData(dataList[dataList.Count - 1].X));
                FindMAxMin(ConvertToDaubleFromMeasureData(dataList[dataList.Count - 1].X), dataList.Count);
            }
            else if (graphColor == 8)
            {
                AddNewData(dataForGraph, dataList.Count, ConvertToDaubleFromMeasureData(dataList[dataList.Count - 1].Y));
                FindMAxMin(ConvertToDaubleFromMeasureData(dataList[dataList.Count - 1].Y), dataList.Count);
            }
            else if (graphColor == 9)
            {
                AddNewData(dataForGraph, dataList.Count, ConvertToDaubleFromMeasureData(dataList[dataList.Count - 1].Z));
                FindMAxMin(ConvertToDaubleFromMeasureData(dataList[dataList.Count - 1].Z), dataList.Count);
            }
            else if (graphColor == 10)
            {
                AddNewData(dataForGraph, dataList.Count, ConvertToDaubleFromMeasureData(dataList[dataList.Count - 1].Ramdad));
                FindMAxMin(ConvertToDaubleFromMeasureData(dataList[dataList.Count - 1].Ramdad), dataList.Count);
            }
            else if (graphColor == 11)
            {
                AddNewData(dataForGraph, dataList.Count, ConvertToDaubleFromMeasureData(dataList[dataList.Count - 1].Pe));
                FindMAxMin(ConvertToDaubleFromMeasureData(dataList[dataList.Count - 1].Pe), dataList.Count);
            }
            // With isUpdate false the caller can add several points and refresh once itself.
            if (isUpdate)
            {
                chartcontrol.UpdateData();
            }
        }
        #endregion //LIVE DATA FUNCTIONS

        #region TARGET DATA FUNCTIONS

        /// <summary>
        /// updates the data for the target for the full list
        /// </summary>
        /// <param name="chartcontrol"></param>
        /// <param name="dataList"></param>
        public void UpdateDataforTarget(ChartControl chartcontrol, ObservableCollection<DataListItem> dataList, List<MeasuredDataForGraph> dataForGraph, int graphColor)
        {
            // Target points are appended only when the info data's TargetValueCh is non-zero;
            // otherwise the list is left as it is, but the totals below are still recomputed.
            if (MainWindow.MainInstance.GetInfoData().TargetValueCh != 0)
            {
                if (graphColor == 0)
                {
                    // Every point gets the same target value, giving a flat line as long as the
                    // measured series: 4 rows and targetData[0] = 50 give (1,50) to (4,50).
                    for (int lvcount = 1; lvcount <= dataList.Count; lvcount++)
                    {
                        AddNewData(dataForGraph, lvcount, targetData[0]);
                    }
                }
                else if (graphColor == 1)
                {
                    for (int sx = 1; sx <= dataList.Count; sx++)
                    {
                        AddNewData(dataForGraph, sx, targetData[1]);
                    }
                }
                else if (graphColor == 2)
                {
                    for (int sy = 1; sy <= dataList.Count; sy++)
                    {
                        AddNewData(dataForGraph, sy, targetData[2]);
                    }
                }
                else if (graphColor == 3)
                {
                    for (int U = 1; U <= dataList.Count; U++)
                    {
                        AddNewData(dataForGraph, U, targetData[3]);
                    }
                }
                else if (graphColor == 4)
                {
                    for (int V = 1; V <= dataList.Count; V++)
                    {
                        AddNewData(dataForGraph, V, targetData[4]);
                    }
                }
                else if (graphColor == 5)
                {
                    for (int Tcp = 1; Tcp <= dataList.Count; Tcp++)
                    {
                        AddNewData(dataForGraph, Tcp, targetData[5]);
                    }
                }
                else if (graphColor == 6)
                {
                    for (int Duv = 1; Duv <= dataList.Count; Duv++)
                    {
                        AddNewData(dataForGraph, Duv, targetData[6]);
                    }
                }
                else if (graphColor == 7)
                {
                    for (int X = 1; X <= dataList.Count; X++)
                    {
                        AddNewData(dataForGraph, X, targetData[7]);
                    }
                }
                else if (graphColor == 8)
                {
                    for (int Y = 1; Y <= dataList.Count; Y++)
                    {
                        AddNewData(dataForGraph, Y, targetData[8]);
                    }
                }
                else if (graphColor == 9)
                {
                    for (int Z = 1; Z <= dataList.Count; Z++)
                    {
                        AddNewData(dataForGraph, Z, targetData[9]);
                    }
                }
                else if (graphColor == 10)
                {
                    for (int Ramdad = 1; Ramdad <= dataList.Count; Ramdad++)
                    {
                        AddNewData(dataForGraph, Ramdad, targetData[10]);
                    }
                }
                else if (graphColor == 11)
                {
                    for (int Pe = 1; Pe <= dataList.Count; Pe++)
                    {
                        AddNewData(dataForGraph, Pe, targetData[11]);
                    }
                }


            }
            // Reads currentMax and currentMin, so the measured series must be updated first; with
            // any row present, a graphColor outside 0 to 11 makes targetData[graphColor] throw.
            FindTotalMAxMin(dataList.Count, graphColor);
            chartcontrol.UpdateData();
        }


        /// <summary>
        /// adds the target data at the end of the series
        /// </summary>
        /// <param name="chartcontrol"></param>
        /// <param name="dataList"></param>
        public bool AddDataforTarget(ChartControl chartcontrol, ObservableCollection<DataListItem> dataList, List<MeasuredDataForGraph> dataForGraph, int graphColor, bool isUpdate = true)
        {
            bool IsModified = false;
            // Adds a single target point numbered dataList.Count, pairing it with the point
            // AddData appended for the same row.
            if (MainWindow.MainInstance.GetInfoData().TargetValueCh != 0)
            {
                if (graphColor == 0)
                {
                    AddNewData(dataForGraph, dataList.Count, Convert.ToDouble(targetData[0]));
                }
                else if (graphColor == 1)
                {
                    AddNewData(dataForGraph, dataList.Count, Convert.ToDouble(targetData[1]));
                }
                else if (graphColor == 2)
                {
                    AddNewData(dataForGraph, dataList.Count, Convert.ToDouble(targetData[2]));
                }
                else if (graphColor == 3)
                {
                    AddNewData(dataForGraph, dataList.Count, Convert.ToDouble(targetData[3]));
                }
                else if (graphColor == 4)
                {
                    AddNewData(dataForGraph, dataList.Count, Convert.ToDouble(targetData[4]));
                }
                else if (graphColor == 5)
                {
                    AddNewData(dataForGraph, dataList.Count, Convert.ToDouble(targetData[5]));
                }
                else if (graphColor == 6)
                {
                    AddNewData(dataForGraph, dataList.Count, Convert.ToDouble(targetData[6]));
                }
                else if (graphColor == 7)
                {
                    AddNewData(dataForGraph, dataList.Count, Convert.ToDouble(targetData[7]));
                }
                else if (graphColor == 8)
                {
                    AddNewData(dataForGraph, dataList.Count, Convert.ToDouble(targetData[8]));
                }
                else if (graphColor == 9)
                {
                    AddNewData(dataForGraph, dataList.Count, Convert.ToDouble(targetData[9]));
                }
                else if (graphColor == 10)
                {
                    AddNewData(dataForGraph, dataList.Count, Convert.ToDouble(targetData[10]));
                }
                else if (graphColor == 11)
                {
                    AddNewData(dataForGraph, dataList.Count, Convert.ToDouble(targetData[11]));
                }
            }
            double preTotalMax, preTotalMin;
            // The totals are saved before they are recomputed, so the chart is refreshed only when
            // the new row pushes the range outward.
            GetTotalMaxMin(out preTotalMax, out preTotalMin);

            FindTotalMAxMin(dataList.Count, graphColor);

            // These locals hide the fields of the same names and hold the new totals, not the
            // measured-only extremes.
            double currentMax, currentMin;
            GetTotalMaxMin(out currentMax, out currentMin);
            
            if (isUpdate) 
            {
                // Example: totals 10 to 20 before; a row of 22 with target 15 gives 10 to 22, so
                // the chart refreshes and true is returned, while a row of 12 leaves 10 to 20 and
                // returns false. A narrower range never refreshes, and with isUpdate false the
                // result is always false.
                if (preTotalMax < currentMax || currentMin < preTotalMin)
                {
                    chartcontrol.UpdateData();
                    IsModified = true;
                }
            }
            return IsModified;
        }
        #endregion //TARGET DATA FUNCTIONS
        #region AXIS FUNCTIONS
        /// <summary>
        /// @brief this function is used to update the values for the x and y axises
        /// @param dataCount number of data present
        /// </summary>
        public void UpdateGraphRange(int dataCount)
        {
            // Writes MajorUnit, Max and Min on MainWindow.MainInstance from totalMax and totalMin,
            // so FindTotalMAxMin must have run for the current data. AutoMajor, AutoMax or AutoMin
            // equal to 1 means that value is computed here; 0 keeps the window's own value. DMax
            // and DMin stay 0 unless a branch below sets them.
            double dmp = 0;
            double dmp2 = 0;
            double dmp3 = 0;
            double DMax = 0;
            double DMin = 0;

            if (dataCount > 0)
            {
                if (MainWindow.MainInstance.AutoMajor == 1)
                {
                    // With flat data the step comes from the size of the value. totalMax 150 gives
                    // exponent 2, power 100 and leading ratio 1.5, under 2, so the step is 50;
                    // totalMax 400 gives ratio 4 and step 100. totalMax 0 gives a log of negative
                    // infinity, power 0 and a NaN ratio, so the step is 0 until the floor below
                    // raises it.
                    if (totalMax == totalMin)
                    {
                        dmp = Math.Floor(Math.Log10(Math.Abs(totalMax)));
                        dmp3 = Math.Pow(10.0, dmp);
                        dmp2 = totalMax / dmp3;
                        if (Math.Abs(dmp2) < 2)
                        {
                            MainWindow.MainInstance.MajorUnit = dmp3 / 2;
                        }
                        else
                        {
                            MainWindow.MainInstance.MajorUnit = dmp3;
                        }
                    }
                    else
                    {
                        // Otherwise the span between the two ends sets the step, using the
                        // window's fixed Max or Min for any end not on auto. Span 37 gives power
                        // 10 and ratio 3.7, step 10; span 12 gives ratio 1.2, step 5.
                        double dmax;
                        if (MainWindow.MainInstance.AutoMax == 0)
                        {
                            dmax = MainWindow.MainInstance.Max;
                        }
                        else
                        {
                            dmax = totalMax;
                        }
                        if (MainWindow.MainInstance.AutoMin == 0)
                        {
                            dmax -= MainWindow.MainInstance.Min;
                        }
                        else
                        {
                            dmax -= totalMin;
                        }
                        dmax = Math.Abs(dmax);
                        dmp = Math.Floor(Math.Log10(dmax));
                        dmp3 = Math.Pow(10.0, dmp);
                        dmp2 = dmax / dmp3;
                        if (Math.Abs(dmp2) < 2)
                        {
                            MainWindow.MainInstance.MajorUnit = dmp3 / 2;
                        }
                        else
                        {
                            MainWindow.MainInstance.MajorUnit = dmp3;
                        }
                    }
                    // The step is at least one unit of the last shown decimal: NumOfDecimal 2
                    // raises it to 0.01 or more.
                    if (MainWindow.MainInstance.MajorUnit < Math.Pow(10, -MainWindow.MainInstance.NumOfDecimal))
                    {
                        MainWindow.MainInstance.MajorUnit = Math.Pow(10, -MainWindow.MainInstance.NumOfDecimal);
                    }
                }
                else
                {
                    double dmax;
                    if (MainWindow.MainInstance.AutoMax == 0)
                    {
                        dmax = currentMax;
                    }
                    else
                    {
                        dmax = totalMax;
                    }
                    if (MainWindow.MainInstance.AutoMin == 0)
                    {
                        dmax -= currentMin;
                    }
                    else
                    {
                        dmax -= totalMin;
                    }
                    dmax = Math.Abs(dmax);
                }
                if (MainWindow.MainInstance.AutoMax == 1)
                {
                    // The cast truncates toward zero and non-negative quotients go up by one, so
                    // the top lands on the step above the maximum even when the maximum sits on a
                    // step. totalMax 100 with step 50 gives 2, then 3, DMax 150; totalMax -7 with
                    // step 5 gives -1, DMax -5.
                    int num = (int)(totalMax / MainWindow.MainInstance.MajorUnit);
                    if (num >= 0)
                    {
                        num++;
                    }
                    DMax = MainWindow.MainInstance.MajorUnit * (float)num;
                    if (MainWindow.MainInstance.AutoMin == 1)
                    {
                        // The bottom mirrors this by lowering quotients at or below zero. totalMin
                        // 12 with step 5 gives DMin 10; totalMin 3 gives 0, then -1, DMin -5;
                        // totalMin -7 gives -1, then -2, DMin -10.
                        num = (int)(totalMin / MainWindow.MainInstance.MajorUnit);
                        if (num <= 0)
                        {
                            num--;
                        }
                        DMin = MainWindow.MainInstance.MajorUnit * (float)num;
                    }
                    else if (currentMin >= currentMax)
                    {
                        // Flat measured data under a fixed minimum puts the top one step above the
                        // value.
                        DMax = currentMin + MainWindow.MainInstance.MajorUnit;
                    }
                }
                else if (MainWindow.MainInstance.AutoMin == 1)
                {
                    int num = (int)(totalMin / MainWindow.MainInstance.MajorUnit);
                    if (num <= 0)
                    {
                        num--;
                    }
                    DMin = MainWindow.MainInstance.MajorUnit * (float)num;
                    if (currentMin >= currentMax)
                    {
                        // Flat measured data under a fixed maximum puts the bottom one step below
                        // the value.
                        DMin = currentMax - MainWindow.MainInstance.MajorUnit;
                    }
                }
            }
            else
            {
                // With no data the measured extremes are put in order, and if equal the top is one
                // step above them, while DMin stays 0.
                if (currentMin > currentMax)
                {
                    double t = currentMin;
                    currentMin = currentMax;
                    currentMax = t;
                }
                if (currentMin == currentMax)
                {
                    DMax = currentMax + MainWindow.MainInstance.MajorUnit;
                }
            }

            // Keeps the axis to about 100 grid lines: a span of 1000 with step 5 raises the step
            // to 10.
            if (MainWindow.MainInstance.MajorUnit < (DMax - DMin) / 100)
            {
                MainWindow.MainInstance.MajorUnit = (DMax - DMin) / 100;
            }
            if (MainWindow.MainInstance.AutoMax == 1)
            {
                // Rounded to the shown decimals through GetRoundValue, so 150.004 with
                // NumOfDecimal 2 becomes 150.
                MainWindow.MainInstance.Max = GetRoundValue(DMax, MainWindow.MainInstance.NumOfDecimal);
            }
            if (MainWindow.MainInstance.AutoMin == 1)
            {
                MainWindow.MainInstance.Min = GetRoundValue(DMin, MainWindow.MainInstance.NumOfDecimal);
            }
            if (MainWindow.MainInstance.AutoMajor == 1)
            {
                // The step keeps one more decimal than the labels: 0.0137 with NumOfDecimal 2
                // becomes 0.014, not 0.01.
                MainWindow.MainInstance.MajorUnit = GetRoundValue(MainWindow.MainInstance.MajorUnit, MainWindow.MainInstance.NumOfDecimal + 1);
            }
        }
        /// <summary>
        /// @brief Function to get round-off value in specified decimal place
        /// @param [in] fDat data to update
        /// @param [in] nDigit decimal place
        /// @return double updated value
        /// </summary>
        public double GetRoundValue(double fDat, int nDigit)
        {
            // Builds a format such as "{0:f2}" for nDigit 2, formats the value with it and parses
            // the text back, so 3.14159 becomes "3.14" and then 3.14. Both steps use the current
            // culture, so the decimal separator written is the one read back.
            string s = "{0:f";
            string s1 = string.Format("{0:d}", (nDigit));
            s += s1;
            s += "}";
            s = string.Format(s, fDat);
            fDat = Convert.ToDouble(s);
            return fDat;
        }

        /// <summary>
        /// To update Axis for graph if it is opened
        /// </summary>
        public void GraphAxisUpdate(XYDiagram2D tempdiagram)
        {
            // Applies what UpdateGraphRange stored on the main window, so it is called after that
            // method.
            tempdiagram.ActualAxisY.ActualWholeRange.SetMinMaxValues(MainWindow.MainInstance.Min, MainWindow.MainInstance.Max);
            tempdiagram.ActualAxisY.NumericScaleOptions.GridSpacing = MainWindow.MainInstance.MajorUnit;
            // The doubled braces give literal braces, so NumOfDecimal 3 yields {V:n3}, showing Y
            // labels with three decimals and group separators.
            string pattern = string.Format("{{V:n{0}}}", MainWindow.MainInstance.NumOfDecimal);
            tempdiagram.ActualAxisY.ActualLabel.TextPattern = pattern;
        }

        /// <summary>
        /// sets the auto major unit on the axis of the graph
        /// </summary>
        /// <param name="dataForGraph">diagram to set the maxmin</param>
        /// <param name="min">auto min value</param>
        /// <param name="max">auto max value</param>
        public void SetAutoAxisXMinMaxRange(XYDiagram2D dataForGraph, int min, int max)
        {
            // The visible X range uses max as passed, before the lower bound below is applied.
            dataForGraph.ActualAxisX.ActualWholeRange.SetMinMaxValues(min, max);

            // Raising max to at least the settings default keeps the spacing from falling below 1.
            if(max < Properties.Settings.Default.GraphScaleDefaultMax)
            {
                max = Properties.Settings.Default.GraphScaleDefaultMax;
            }

            // Integer division: if the default were 10, max 35 would give spacing 3, and max 5
            // would be raised to 10 for spacing 1. The X axis must already use
            // ManualNumericScaleOptions, since otherwise the as-cast yields null and the
            // assignment throws.
            int value = max / Properties.Settings.Default.GraphScaleDefaultMax;
            
            (dataForGraph.ActualAxisX.NumericScaleOptions as ManualNumericScaleOptions).GridSpacing = value;

            // MaxValueX keeps the raised value, not the range end set above.
            MaxValueX = max;
        }
        #endregion AXIS FUNCTIONS

        #region GENERIC FUNCTIONS

        /// <summary>
        /// Sets the y axis title
        /// </summary>
        /// <param name="diagram"></param>
        /// <param name="yAxis"></param>
        public void UpdateYAxis(XYDiagram2D diagram, string yAxis)
        {
            // Needs a title object already on the Y axis, as SetChartSeries provides; only its
            // content changes.
            diagram.ActualAxisY.Title.Content = yAxis;
        }
        #endregion // GENERIC FUNCTIONS
        #region DEMO FUNCTIONS

        /// <summary>
        /// Updates the data for the graph in the case of the demo mode
        /// </summary>
        /// <param name="chartcontrol"></param>
        /// <param name="dataList"></param>
        public void UpdateData(ChartControl chartcontrol, ObservableCollection<DemoDataListItem> dataList, List<MeasuredDataForGraph> dataForGraph)
        {
            // Demo rows always chart LValue, numbered from 1; unlike the live overload this
            // neither resets nor tracks the extremes, so UpdateGraphRange still sees the values
            // left from earlier data.
            for (int lvcount = 1; lvcount <= dataList.Count; lvcount++)
            {
                AddNewData(dataForGraph, lvcount, Convert.ToDouble(dataList[lvcount - 1].LValue));
            }

            chartcontrol.UpdateData();
        }

        /// <summary>
        /// Sets the x axis title
        /// </summary>
        /// <param name="diagram"></param>
        /// <param name="xAxis"></param>
        public void UpdateXAxis(XYDiagram2D diagram, string xAxis)
        {
            // Changes only the content of the X title that SetChartSeries created.
            diagram.ActualAxisX.Title.Content = xAxis;
        }
        #endregion //DEMO FUNCTIONS

        #endregion //COMMON METHODS

        /// <summary>
        /// Gets the y axis
        /// </summary>
        /// <param name="diagram"></param>
        /// <returns></returns>
        public String GetYAxis(XYDiagram2D diagram)
        {
            // The cast succeeds for string or null content; any other content type throws
            // InvalidCastException.
            return (String)diagram.ActualAxisY.Title.Content;
        }
        
        #region GRAPH MEASURE DATA UPDATE FUNCTIONS

        /// <summary>
        /// adds the new measure data in the graph dtat structure
        /// </summary>
        /// <param name="dataForGraph"></param>
        /// <param name="dataNum"></param>
        /// <param name="mSData"></param>
        private void AddNewData(List<MeasuredDataForGraph> dataForGraph, int dataNum, double mSData)
        {
            // Every point in this class is created here; it always appends, so repeated calls with
            // the same dataNum give duplicate X values.
            dataForGraph.Add(new MeasuredDataForGraph { DataNo = dataNum, MeasValue = mSData });
        }

        /// <summary>
        /// To find max and min values of graph
        /// </summary>
        /// <param name="data"></param>
        /// <param name="dataCount"></param>
        private void FindMAxMin(double data, int dataCount)
        {
            // Index 1 marks a new series and overwrites both extremes, so values from an earlier
            // series do not carry over. Values 5, 3, 8 at indices 1, 2, 3 give 5 and 5, then max 5
            // min 3, then max 8 min 3.
            if (dataCount == 1)
            {
                currentMax = currentMin = data;
            }
            else
            {
                if (data > currentMax)
                {
                    currentMax = data;
                }
                if (data < currentMin)
                {
                    currentMin = data;
                }
            }
        }

        /// <summary>
        /// clears the maximum and minimum values
        /// </summary>
        private void ClearMaxMin()
        {
            // Zeroes the measured and combined extremes alike; within this class only the live
            // UpdateData calls it.
            currentMax = 0;
            currentMin = 0;
            totalMax = 0;
            totalMin = 0;
        }

        /// <summary>
        /// function to calculate the maximum and minimum axis values
        /// </summary>
        /// <param name="dataCount"></param>
        /// <param name="graphcolor"></param>
        private void FindTotalMAxMin(int dataCount, int graphcolor)
        {
            // With no rows the totals keep their old values. Otherwise the target for this
            // quantity widens the measured extremes: measured 10 to 20 with target 25 gives 10 to
            // 25, while target 15 leaves 10 to 20.
            if (dataCount > 0)
            {
                double tgtData = targetData[graphcolor];
                if (tgtData > currentMax)
                {
                    totalMax = tgtData;
                }
                else
                {
                    totalMax = currentMax;
                }
                if (tgtData < currentMin)
                {
                    totalMin = tgtData;
                }
                else
                {
                    totalMin = currentMin;
                }
            }
        }

        /// <summary>
        /// converts the measure data given in string format to the double format
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private double ConvertToDaubleFromMeasureData(String data)
        {
            double mSData;
            // Null, empty or non-numeric text, parsed in the current culture, becomes 0, and that
            // 0 enters the extremes: rows "5", "--", "8" chart as 5, 0, 8 with a minimum of 0.
            if (!double.TryParse(data, out mSData))
            {
                mSData = 0;
            }
            return mSData;
        }

        /// <summary>
        /// read the maximum and minimum values of x and y axix data
        /// </summary>
        /// <param name="max"></param>
        /// <param name="min"></param>
        public void GetTotalMaxMin(out double max, out double min)
        {
            // Returns the combined extremes from the last FindTotalMAxMin call, or 0 and 0 after
            // ClearMaxMin.
            max = totalMax;
            min = totalMin;
        }

        #endregion // GRAPH MEASURE DATA UPDATE FUNCTIONS
        #endregion //PRIVATE-METHODS

    }
}
