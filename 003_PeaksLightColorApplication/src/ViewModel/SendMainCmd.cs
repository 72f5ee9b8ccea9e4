/*
 * Wraps measurement-device calls for the main window and converts their results into values and
 * position-ordered lists for the view. Setting methods compare the request with the cached
 * settings from the owner window, send to the device only when something changes, and bracket the
 * call with StartCommand/EndCommand. Measurement methods read the latest data and pass it through
 * SetMeasurementData, which fills six static work objects in parallel and keys them by ColorMode.
 * Those static objects are shared by every instance, so each new result overwrites the values seen
 * through earlier dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using System.Diagnostics;
using Dradevio;
using Dradevio.CSLS100P;
namespace Peaks_LightColorApplication.ViewModel
{
    /// <summary>
    /// Implements the main, measurement and user-calibration command interfaces over one device API
    /// object and one owner window.
    /// </summary>
    public class SendMainCmd : IMainCmd, IMeasurementCmd, IUserCalibrationCmd
    {
        /// <summary>
        /// Work objects for the six color spaces. They are static, so all instances share them.
        /// SetMeasurementData stores these same objects in its result instead of copies.
        /// </summary>
        private static Lv workLv;
        private static Lvxy workLvxy;
        private static Lvudvd workLvudvd;
        private static LvTcpDuv workLvTcpduv;
        private static XYZ workXyz;
        private static LvDwPe workLvDwPe;
        /// <summary>
        /// Device API. Most setting methods skip all device work when it is null and return a fresh
        /// ReturnMessage.
        /// </summary>
        Dradevio.CSLS100P.JigLightColorMISDK comApi;
        /// <summary>
        /// Owner window. Each use casts it to MainWindow to read the cached measurement settings.
        /// </summary>
        private object parentWnd = null;

        public SendMainCmd(Dradevio.CSLS100P.JigLightColorMISDK api, object owner)
        {
            this.comApi = api;
            this.parentWnd = owner;
            // With a null owner the shared work objects keep whatever an earlier instance left in
            // them, including null if no instance with an owner has run yet.
            if (this.parentWnd != null)
            {
                Model.MeasureSettingInfo mi = ((MainWindow)this.parentWnd).GetInfoData();
                // Each construction with an owner replaces the shared objects, with the unit that
                // is current at that moment. SetMeasurementData later overwrites only the values
                // and Date, so this unit stays on them.
                workLv = new Lv(mi.Unit, 0);
                workLvxy = new Lvxy(mi.Unit, 0, 0, 0);
                workLvudvd = new Lvudvd(mi.Unit, 0, 0, 0);
                workLvTcpduv = new LvTcpDuv(mi.Unit, 0, 0, 0);
                workXyz = new XYZ(0, 0, 0);
                workLvDwPe = new LvDwPe(mi.Unit, 0, 0, 0);
            }
        }
        //------------------------------------------------------------------------
        public ReturnMessage SetPeakValley(object ctrl, PeakValley status)
        {
            ReturnMessage message = new ReturnMessage();
            CommonControl cc = new CommonControl(comApi, this.parentWnd);
            // StartCommand and EndCommand bracket the device work for ctrl. The return value is
            // the fresh message unless a send takes place.
            cc.StartCommand(ctrl);

            if (this.comApi != null)
            {
                Model.MeasureSettingInfo mi = ((MainWindow)this.parentWnd).GetInfoData();
                // Sends only when the requested state differs from the cached one, so asking for
                // the current state makes no device call.
                if (!mi.PeakValley.Equals(status))
                {
                    message = mi.SetPeakValley(comApi, status);
                }
            }

            cc.EndCommand(ctrl);
            return message;
        }
        //------------------------------------------------------------------------
        public ReturnMessage SetIntegrationTime(object ctrl, MeasTimeMode status, double tm)
        {
            ReturnMessage message = new ReturnMessage();
            CommonControl cc = new CommonControl(comApi, this.parentWnd);
            cc.StartCommand(ctrl);

            if (this.comApi != null)
            {
                Model.MeasureSettingInfo mi = ((MainWindow)this.parentWnd).GetInfoData();
                // Sends when the mode changes, or when the mode stays Manual and the time changes.
                // Traced cases: cached Manual 100 asking Manual 100 sends nothing; cached Manual
                // 100 asking Manual 200 sends; cached Auto asking Auto with any tm sends nothing;
                // cached Manual asking Auto sends.
                if ((mi.AutoManual.Equals(MeasTimeMode.Manual) && tm != mi.ManualTime) ||
                     !mi.AutoManual.Equals(status))
                {
                    message = mi.SetAutoManualMode(comApi, status, tm);
                }
            }

            cc.EndCommand(ctrl);
            return message;
        }
        //------------------------------------------------------------------------
        public ReturnMessage SetTargetChannnel(object ctrl, int ch)
        {
            //chは測定ch
            ReturnMessage message = new ReturnMessage();
            SendTargetCmd cmd = new SendTargetCmd(this.comApi, this.parentWnd);
            // Delegates to SendTargetCmd, which does its own command bracketing.
            message = cmd.SetTargetChannnel(ctrl, ch);
            return message;
        }
        public ReturnMessage SetUserCalibrationChannnel(object ctrl, int ch)
        {
            //chは測定ch
            ReturnMessage message = new ReturnMessage();
            SendUserCalibrationCmd cmd = new SendUserCalibrationCmd(this.comApi, this.parentWnd);
            // Delegates to SendUserCalibrationCmd with the same API and owner.
            message = cmd.SetUserCalibrationChannnel(ctrl, ch);
            return message;
        }
        public ReturnMessage SetUserCalibrationData(ColorMode colorSpace, CalibType calibType)
        {
            ReturnMessage message = new ReturnMessage();
            return message;
        }
        //------------------------------------------------------------------------
        public ReturnMessage ReadSampleData(int startIndex, int endIndex, LuminanceUnit unit, ref List<Model.MeasData> measureList)
        {
            ReturnMessage message = new ReturnMessage();
            return message;
        }
        //------------------------------------------------------------------------
        public ReturnMessage SelectColorMode(object ctrl, ColorMode mode)
        {
            ReturnMessage message = new ReturnMessage();
            CommonControl cc = new CommonControl(comApi, this.parentWnd);
            cc.StartCommand(ctrl);

            if (this.comApi != null)
            {
                Model.MeasureSettingInfo mi = ((MainWindow)this.parentWnd).GetInfoData();
                ColorMode colorMode = mode;
                // The device is set first. The cached ColorMode changes only after KmSuccess, so a
                // failed send leaves the cache matching the device.
                message = this.comApi.SetColorMode(colorMode);
                if (message.errorCode == ErrorDefine.KmSuccess)
                {
                    if (mi.ColorMode != colorMode)
                    {
                        mi.ColorMode = colorMode;
                    }
                }
            }

            cc.EndCommand(ctrl);
            return message;
        }
        //------------------------------------------------------------------------
        public ReturnMessage SelectDisplayMode(object ctrl, DispType mode)
        {
            ReturnMessage message = new ReturnMessage();
            CommonControl cc = new CommonControl(comApi, this.parentWnd);
            cc.StartCommand(ctrl);

            if (this.comApi != null)
            {
                Model.MeasureSettingInfo mi = ((MainWindow)this.parentWnd).GetInfoData();
                DispType displayMode = mode;
                // Same order as SelectColorMode: the cached DisplayType follows the device only
                // after a successful send.
                message = this.comApi.SetDisplayType(displayMode);
                if (message.errorCode == ErrorDefine.KmSuccess)
                {
                    if (mi.DisplayType != displayMode)
                    {
                        mi.DisplayType = displayMode;
                    }
                }
            }

            cc.EndCommand(ctrl);
            return message;
        }
        //---------------
        /// <summary>
        /// ワンショット測定の実行
        /// </summary>
        /// <param name="sendList">戻り値</param>
        /// <returns>リターンコード</returns>
        public ReturnMessage OneshotMeasurementExecution(out List<object> sendList)
        {
            ReturnMessage message = new ReturnMessage();
            sendList = new List<object>();
            Dictionary<int, MeasurementData> measurementData;
            try
            {
                CommonControl cc = new CommonControl(comApi, this.parentWnd);
                // Falls back to cdm2 when no main window instance exists. Settings are otherwise
                // read from MainInstance here, while SendMeasurementData reads them from
                // parentWnd.
                LuminanceUnit unit = MainWindow.MainInstance == null ? LuminanceUnit.cdm2 : MainWindow.MainInstance.GetInfoData().Unit;

                Stopwatch sw = new Stopwatch();
                sw.Reset();
                sw.Start();

                // ワンショット測定実行/測定データの取得
                Dictionary<string, Dictionary<string, double>> measurementDataList;
                System.DateTime mesDate;
                message = comApi.MeasurePollingReadLatestData(out measurementDataList, out mesDate, unit);

                sw.Stop();
                StringBuilder debugSb = new StringBuilder(1024);
                debugSb.Append("ワンショット測定*****************: ");
                debugSb.Append(sw.Elapsed.ToString());

                // Codes 140, 50 and 45 are rewritten to KmSuccess. The message is then replaced by
                // the ReadDisplayValue result, so the caller sees the display-read outcome or the
                // connection failure from the catch.
                if ((message.errorCode == 140) ||
                    (message.errorCode == 50) ||
                    (message.errorCode == 45))
                {
                    message.errorCode = ErrorDefine.KmSuccess;
                }
                else
                {
                    //かえってきちゃだめなやつ
                    if (message.errorCode == 10)
                    {
                        message.errorCode = 10;
                    }
                }

                // The data is converted whatever code the read returned. Any exception here,
                // including an AggregateException from the parallel conversion, ends up in the
                // catch.
                SetMeasurementData(measurementDataList, mesDate, unit, out measurementData);

                // 測定値表示値取得
                MeasurementData dispData;
                int dispError = 0;
                message = comApi.ReadDisplayValue(out dispData, out dispError);
                if (message.errorCode != ErrorDefine.KmSuccess)
                {
                    // A failed display read returns with sendList still empty.
                    return message;
                }

                // Fills the ten-entry list described at SendMeasurementData.
                SendMeasurementData(measurementData, mesDate, dispData, dispError, ref sendList);
            }
            catch
            {
                // Every exception in the block is reported as ErConnectFailed, and sendList keeps
                // whatever was added before the throw.
                message.errorCode = ErrorDefine.ErConnectFailed;     //通信エラー
            }

            return message;
        }
        //---------------
        /// <summary>
        /// 測定の実行
        /// </summary>
        /// <param name="measurementData">戻り値</param>
        /// <returns>リターンコード</returns>
        public ReturnMessage MeasurementExecution(out Dictionary<int, MeasurementData> measurementData)
        {
            ReturnMessage message = new ReturnMessage();
            measurementData = new Dictionary<int, MeasurementData>();
            try
            {
                CommonControl cc = new CommonControl(comApi, this.parentWnd);

                // 測定実行
                // 測定値読込み
                Dictionary<string, Dictionary<string, double>> measurementDataList;
                System.DateTime mesDate;
                LuminanceUnit unit = MainWindow.MainInstance == null ? LuminanceUnit.cdm2 : MainWindow.MainInstance.GetInfoData().Unit;
                message = comApi.MeasurePollingReadLatestData(out measurementDataList, out mesDate,unit);
                // Only code 140 is rewritten to success here. The other codes pass through
                // unchanged to the caller.
                if (message.errorCode == 140)
                {
                    message.errorCode = ErrorDefine.KmSuccess;
                }

                // Runs even when the read reported an error, so measurementData always holds six
                // entries unless an exception occurs.
                SetMeasurementData(measurementDataList, mesDate, unit, out measurementData);
            }
            catch
            {
                message.errorCode = ErrorDefine.ErConnectFailed;     //通信エラー
            }

            return message;
        }
        //------------------------------------------------------------------------
        public ReturnMessage ContiniousDisplayMeasurementExecution(out List<object> sendList, out bool dataSet)
        {
            ReturnMessage message = new ReturnMessage();
            sendList = new List<object>();
            dataSet = false;
            try
            {
                // Reads the display value only; no measurement data is converted.
                Model.MeasureSettingInfo mi = ((MainWindow)this.parentWnd).GetInfoData();
                DispType displayMode = mi.DisplayType;

                // 測定値表示値取得
                MeasurementData dispData;
                int dispError;
                message = comApi.ReadDisplayValue(out dispData, out dispError);
                if (message.errorCode == ErrorDefine.KmSuccess)
                {
                    // Three-entry list in this fixed order: display mode, display data, display
                    // error. dataSet is true only when these were added.
                    sendList.Add(displayMode);
                    sendList.Add(dispData);
                    sendList.Add(dispError);
                    dataSet = true;
                }
            }
            catch
            {
                message.errorCode = ErrorDefine.ErConnectFailed;     //通信エラー
            }

            return message;
        }
        //------------------------------------------------------------------------
        /// <summary>
        /// 連続測定
        /// </summary>
        public ReturnMessage ContiniousMeasurementExecution(out List<object> sendList,bool stopFlg=false)
        {
            ReturnMessage message = new ReturnMessage();
            sendList = new List<object>();
            try
            {
                // When stopFlg is false the measurement is stopped first, and the stop result
                // decides whether to go on. When stopFlg is true no stop is sent, and the freshly
                // created message decides it.
                if (!stopFlg)
                {
                    message = comApi.StopMeasurement();
                }
                if (message.errorCode == ErrorDefine.KmSuccess)
                {
                    // 測定値読込み
                    Dictionary<string, Dictionary<string, double>> measurementDataList;
                    System.DateTime mesDate;
                    Model.MeasureSettingInfo mi = ((MainWindow)this.parentWnd).GetInfoData();
                    DispType displayMode = mi.DisplayType;
                    MeasurementData dispData;
                    int dispError = 0;
                    // The display value is read before the latest data, and a failed display read
                    // returns with sendList still empty.
                    message = comApi.ReadDisplayValue(out dispData, out dispError);
                    if(message.errorCode != ErrorDefine.KmSuccess)
                    {
                        return message;
                    }
                    LuminanceUnit unit = mi.Unit;
                    // Uses ReadLatestData rather than the polling read used by the one-shot path.
                    message = comApi.ReadLatestData(out measurementDataList, out mesDate, unit);
                    Dictionary<int, MeasurementData> measurementData = new Dictionary<int, MeasurementData>();
                    // Codes 0, 140, 45 and 50 count as usable data. Any other code leaves sendList
                    // empty and is returned as is.
                    if ((message.errorCode == 0) ||
                        (message.errorCode == 140) || 
                        (message.errorCode == 45) ||
                        (message.errorCode == 50))
                    {
                        //if not error
                        SetMeasurementData(measurementDataList, mesDate, unit, out measurementData);

                        // The timestamp is taken from the entry under key 3. SetMeasurementData
                        // stamps every entry with the same mesDate, so the time matches any entry.
                        // The resulting list has the same ten-entry layout as SendMeasurementData.
                        sendList.Add(Convert.ToInt32(measurementData[3].Date.Year));
                        sendList.Add(Convert.ToByte(measurementData[3].Date.Month));
                        sendList.Add(Convert.ToByte(measurementData[3].Date.Day));
                        sendList.Add(Convert.ToByte(measurementData[3].Date.Hour));
                        sendList.Add(Convert.ToByte(measurementData[3].Date.Minute));
                        sendList.Add(Convert.ToByte(measurementData[3].Date.Second));
                        sendList.Add(measurementData);
                        sendList.Add(displayMode);
                        sendList.Add(dispData);
                        sendList.Add(dispError);
                    }
                }
            }
            catch
            {
                message.errorCode = ErrorDefine.ErConnectFailed;     //通信エラー
            }

            return message;
        }
        //------------------------------------------------------------------------
        public ReturnMessage TriggerDisplayMeasurementExecution(out List<object> sendList, out bool dataSet ,ref bool finish)
        {
            ReturnMessage message = new ReturnMessage();
            sendList = new List<object>();
            dataSet = false;
            try
            {
                // Locking comApi keeps the status poll and the display read together, relative to
                // other code that locks the same object.
                lock (comApi)
                {
                    MeasStatus status;
                    message = this.comApi.PollingMeasurement(out status);
                    // finish is latched by the caller across calls. It turns on at MEAS_COMPLETE
                    // and turns off only when the device returns to Standby. Display data is
                    // read on every poll while it is on, so one trigger can yield several data
                    // sets.
                    if ((!finish) && (status == MeasStatus.MEAS_COMPLETE))
                    {
                        finish = true;
                    }
                    else if ((finish) && (status == MeasStatus.Standby))
                    {
                        finish = false;
                    }

                    // Trace: Measuring gives no read. MEAS_COMPLETE sets finish and reads. A
                    // second MEAS_COMPLETE reads again. Standby clears finish, and that poll reads
                    // nothing.
                    if (finish)
                    {
                        // While finish is on, message ends up as the ReadDisplayValue result and
                        // no longer the poll result.
                        Model.MeasureSettingInfo mi = ((MainWindow)this.parentWnd).GetInfoData();
                        DispType displayMode = mi.DisplayType;

                        // 測定値表示値取得
                        MeasurementData dispData;
                        int dispError;
                        message = comApi.ReadDisplayValue(out dispData, out dispError);
                        if (message.errorCode == ErrorDefine.KmSuccess)
                        {
                            sendList.Add(displayMode);
                            sendList.Add(dispData);
                            sendList.Add(dispError);
                            dataSet = true;
                        }
                    }
                }
            }
            catch
            {
                message.errorCode = ErrorDefine.ErConnectFailed;     //通信エラー
            }


            return message;
        }
        //------------------------------------------------------------------------
        public ReturnMessage CalcColorSpace(ColorMode colorSpace, Dictionary<int, MeasurementData> measDic, out string id, out double data1, out double data2, out double data3)
        {
            ReturnMessage message = new ReturnMessage();
            data1 = 0;
            data2 = 0;
            data3 = 0;
            id = string.Empty;

            try
            {
                LuminanceUnit unit = MainWindow.MainInstance == null ? LuminanceUnit.cdm2 : MainWindow.MainInstance.GetInfoData().Unit;

                // Looks up the entry whose key is the int value of colorSpace and casts it to that
                // space's type. Lv fills only data1. A missing key leaves all outputs at zero and
                // id empty.
                switch (colorSpace)
                {
                    case ColorMode.Lv:
                        if (measDic.ContainsKey((int)ColorMode.Lv))
                        {
                            Lv lv = (Lv)measDic[(int)ColorMode.Lv];
                            data1 = lv.lv;
                            data2 = 0;
                            data3 = 0;
                            id = lv.Id;
                        }
                        break;
                    case ColorMode.Lvxy:
                        if (measDic.ContainsKey((int)ColorMode.Lvxy))
                        {
                            Lvxy lvxy = (Lvxy)measDic[(int)ColorMode.Lvxy];
                            data1 = lvxy.Lv;
                            data2 = lvxy.x;
                            data3 = lvxy.y;
                            id = lvxy.Id;
                        }
                        break;
                    case ColorMode.Lvudvd:
                        if (measDic.ContainsKey((int)ColorMode.Lvudvd))
                        {
                            Lvudvd lvudvd = (Lvudvd)measDic[(int)ColorMode.Lvudvd];
                            data1 = lvudvd.Lv;
                            data2 = lvudvd.ud;
                            data3 = lvudvd.vd;
                            id = lvudvd.Id;
                        }
                        break;
                    case ColorMode.LvTcpDuv:
                        if (measDic.ContainsKey((int)ColorMode.LvTcpDuv))
                        {
                            LvTcpDuv lvTcpDuv = (LvTcpDuv)measDic[(int)ColorMode.LvTcpDuv];
                            data1 = lvTcpDuv.Lv;
                            data2 = lvTcpDuv.Tcp;
                            data3 = lvTcpDuv.duv;
                            id = lvTcpDuv.Id;
                        }
                        break;
                    case ColorMode.XYZ:
                        if (measDic.ContainsKey((int)ColorMode.XYZ))
                        {
                            XYZ xyz = (XYZ)measDic[(int)ColorMode.XYZ];
                            data1 = xyz.X;
                            data2 = xyz.Y;
                            data3 = xyz.Z;
                            id = xyz.Id;
                        }
                        break;
                    case ColorMode.LvDwPe:
                        if (measDic.ContainsKey((int)ColorMode.LvDwPe))
                        {
                            LvDwPe lvDwPe = (LvDwPe)measDic[(int)ColorMode.LvDwPe];
                            data1 = lvDwPe.Lv;
                            data2 = lvDwPe.Dw;
                            data3 = lvDwPe.Pe;
                            id = lvDwPe.Id;
                        }
                        break;
                    default:
                        break;
                }
            }
            catch
            {
            }

            return message;
        }
        //------------------------------------------------------------------------
        public ReturnMessage CalcRawColorSpace(ColorMode colorSpace, out double data1, out double data2, out double data3)
        {
            ReturnMessage message = new ReturnMessage();
            data1 = 0;
            data2 = 0;
            data3 = 0;

            try
            {
                LuminanceUnit unit = MainWindow.MainInstance == null ? LuminanceUnit.cdm2 : MainWindow.MainInstance.GetInfoData().Unit;

                // Each case builds a new zeroed object, hands it to ReadLatestRawData, and reads
                // its fields only when the returned code is 0. The call goes through
                // MainWindow.MainInstance.PeaksApi, not comApi.
                switch (colorSpace)
                {
                    case ColorMode.Lv:
                        Lv sendLv = new Lv(unit, 0);
                        message = MainWindow.MainInstance.PeaksApi.ReadLatestRawData(sendLv);
                        if (message.errorCode == 0)
                        {
                            data1 = sendLv.lv;
                            data2 = 0;
                            data3 = 0;
                        }
                        break;
                    case ColorMode.Lvxy:
                        Lvxy sendLvxy = new Lvxy(unit, 0, 0,0);
                        message = MainWindow.MainInstance.PeaksApi.ReadLatestRawData(sendLvxy);
                        if (message.errorCode == 0)
                        {
                            data1 = sendLvxy.Lv;
                            data2 = sendLvxy.x;
                            data3 = sendLvxy.y;
                        }
                        break;
                    case ColorMode.Lvudvd:
                        Lvudvd sendLvudvd = new Lvudvd(unit, 0, 0, 0);
                        message = MainWindow.MainInstance.PeaksApi.ReadLatestRawData(sendLvudvd);
                        if (message.errorCode == 0)
                        {
                            data1 = sendLvudvd.Lv;
                            data2 = sendLvudvd.ud;
                            data3 = sendLvudvd.vd;
                        }
                        break;
                    case ColorMode.LvTcpDuv:
                        LvTcpDuv sendLvTcpDuv = new LvTcpDuv(unit, 0, 0, 0);
                        message = MainWindow.MainInstance.PeaksApi.ReadLatestRawData(sendLvTcpDuv);
                        if (message.errorCode == 0)
                        {
                            data1 = sendLvTcpDuv.Lv;
                            data2 = sendLvTcpDuv.Tcp;
                            data3 = sendLvTcpDuv.duv;
                        }
                        break;
                    case ColorMode.XYZ:
                        XYZ sendXyz = new XYZ(0, 0, 0);
                        message = MainWindow.MainInstance.PeaksApi.ReadLatestRawData(sendXyz);
                        if (message.errorCode == 0)
                        {
                            data1 = sendXyz.X;
                            data2 = sendXyz.Y;
                            data3 = sendXyz.Z;
                        }
                        break;
                    case ColorMode.LvDwPe:
                        LvDwPe sendLvDwPe = new LvDwPe(unit, 0, 0, 0);
                        message = MainWindow.MainInstance.PeaksApi.ReadLatestRawData(sendLvDwPe);
                        if (message.errorCode == 0)
                        {
                            data1 = sendLvDwPe.Lv;
                            data2 = sendLvDwPe.Dw;
                            data3 = sendLvDwPe.Pe;
                        }
                        break;
                    default:
                        break;
                }
            }
            catch
            {
            }

            return message;
        }
        //********************************************************************************************************************************
        private void SendMeasurementData(Dictionary<int, MeasurementData> measurementData, System.DateTime date, MeasurementData dispData, int dispError, ref List<object> sendList)
        {
            ReturnMessage message = new ReturnMessage();
            Model.MeasureSettingInfo mi = ((MainWindow)this.parentWnd).GetInfoData();
            DispType displayMode = mi.DisplayType;

            // Fixed positional layout that consumers index into: year as int; month, day, hour,
            // minute and second as byte; the dictionary; display mode; display data; display
            // error.
            sendList.Add(Convert.ToInt32(date.Year));
            sendList.Add(Convert.ToByte(date.Month));
            sendList.Add(Convert.ToByte(date.Day));
            sendList.Add(Convert.ToByte(date.Hour));
            sendList.Add(Convert.ToByte(date.Minute));
            sendList.Add(Convert.ToByte(date.Second));
            sendList.Add(measurementData);
            sendList.Add(displayMode);
            sendList.Add(dispData);
            sendList.Add(dispError);
        }
        //-----
        private void SetMeasurementData(Dictionary<string, Dictionary<string, double>> measurementDataList, DateTime mesDate, LuminanceUnit unit, out Dictionary<int, MeasurementData> measurementData)
        {
            ReturnMessage message = new ReturnMessage();
            measurementData = new Dictionary<int, MeasurementData>();
            Dictionary<int, MeasurementData> tempDic = new Dictionary<int, MeasurementData>();

            // Six branches run in parallel, one per color space, and Parallel.Invoke returns only
            // after all of them finish. Each branch overwrites one shared static work object and
            // stamps it with mesDate. An exception in any branch is rethrown as an
            // AggregateException to the caller.
            Parallel.Invoke(
                () =>
                {
                    // 選択している軸データ取得
                    object outputData1;
                    MainWindow.MainInstance.GetSelectedDataFromMeasurementData(measurementDataList, unit, ColorMode.Lv, out outputData1);
                    workLv.lv = ((Lv)outputData1).lv;
                    workLv.Date = mesDate;
                    // Dictionary is not thread-safe, so every Add takes this lock. Each key is
                    // added once into the fresh tempDic.
                    lock (tempDic)
                    {
                        tempDic.Add((int)ColorMode.Lv, workLv);
                    }
                },
                () =>
                {
                    // 選択している軸データ取得
                    object outputData1;
                    MainWindow.MainInstance.GetSelectedDataFromMeasurementData(measurementDataList, unit, ColorMode.Lvxy, out outputData1);
                    workLvxy.Lv = ((Lvxy)outputData1).Lv;
                    workLvxy.x = ((Lvxy)outputData1).x;
                    workLvxy.y = ((Lvxy)outputData1).y;
                    workLvxy.Date = mesDate;
                    lock (tempDic)
                    {
                        tempDic.Add((int)ColorMode.Lvxy, workLvxy);
                    }
                },
                () =>
                {
                    // 選択している軸データ取得
                    object outputData1;
                    MainWindow.MainInstance.GetSelectedDataFromMeasurementData(measurementDataList, unit, ColorMode.Lvudvd, out outputData1);
                    workLvudvd.Lv = ((Lvudvd)outputData1).Lv;
                    workLvudvd.ud = ((Lvudvd)outputData1).ud;
                    workLvudvd.vd = ((Lvudvd)outputData1).vd;
                    workLvudvd.Date = mesDate;
                    lock (tempDic)
                    {
                        tempDic.Add((int)ColorMode.Lvudvd, workLvudvd);
                    }
                },
                () =>
                {
                    // 選択している軸データ取得
                    object outputData1;
                    MainWindow.MainInstance.GetSelectedDataFromMeasurementData(measurementDataList, unit, ColorMode.LvTcpDuv, out outputData1);
                    workLvTcpduv.Lv = ((LvTcpDuv)outputData1).Lv;
                    workLvTcpduv.Tcp = ((LvTcpDuv)outputData1).Tcp;
                    workLvTcpduv.duv = ((LvTcpDuv)outputData1).duv;
                    workLvTcpduv.Date = mesDate;
                    lock (tempDic)
                    {
                        tempDic.Add((int)ColorMode.LvTcpDuv, workLvTcpduv);
                    }
                },
                () =>
                {
                    // 選択している軸データ取得
                    object outputData1;
                    MainWindow.MainInstance.GetSelectedDataFromMeasurementData(measurementDataList, unit, ColorMode.XYZ, out outputData1);
                    workXyz.X = ((XYZ)outputData1).X;
                    workXyz.Y = ((XYZ)outputData1).Y;
                    workXyz.Z = ((XYZ)outputData1).Z;
                    workXyz.Date = mesDate;
                    lock (tempDic)
                    {
                        tempDic.Add((int)ColorMode.XYZ, workXyz);
                    }
                },
                () =>
                {
                    // 選択している軸データ取得
                    object outputData1;
                    MainWindow.MainInstance.GetSelectedDataFromMeasurementData(measurementDataList, unit, ColorMode.LvDwPe, out outputData1);
                    workLvDwPe.Lv = ((LvDwPe)outputData1).Lv;
                    workLvDwPe.Dw = ((LvDwPe)outputData1).Dw;
                    workLvDwPe.Pe = ((LvDwPe)outputData1).Pe;
                    workLvDwPe.Date = mesDate;
                    lock (tempDic)
                    {
                        tempDic.Add((int)ColorMode.LvDwPe, workLvDwPe);
                    }
                }
                );

            // The result holds the shared static objects. A later call changes the values seen
            // through this dictionary as well.
            measurementData = tempDic;
        }
        //****************************************************************************************************
        public ReturnMessage StopMeasurement()
        {
            ReturnMessage message = null;
            // Plain pass-through with no command bracketing and no catch, so exceptions reach the
            // caller.
            message = this.comApi.StopMeasurement();
            return message;
        }
        public ReturnMessage TriggerModeOff()
        {
            ReturnMessage message = null;
            // Turns trigger mode off directly on the device API, again without bracketing or a
            // catch.
            message = this.comApi.SetTriggerOnOff(TriggerStatus.Off);
            return message;
        }
    }
}
