/*
 * Sends and reads target values for one device channel through the SDK object given to the
 * constructor, using the owner MainWindow for the current settings and luminance unit.
 * SetTargetChannnel places a channel change between StartCommand and EndCommand and skips the SDK
 * when that channel is already selected. SetTargetChannelData hands the data to SendTargetData,
 * which picks the SDK write overload from the data's ColorModeId. GetTargetData calls
 * GetTargetDataList, which reads the stored target, fills one object per color mode and, on
 * CS-type products, derives the other modes from the target's XYZ; on success the set is stored in
 * the caller's StandardValueArray slot.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Dradevio;
using Dradevio.CSLS100P;
using Peaks_LightColorApplication.Model;

namespace Peaks_LightColorApplication.ViewModel
{
    /// <summary>
    /// Target用コマンドクラス
    /// </summary>
    public class SendTargetCmd : ITargetCmd
    {
        /// <summary>
        /// SDK通信用
        /// </summary>
        private JigLightColorMISDK comApi = null;

        /// <summary>
        /// 親ウィンドウ
        /// </summary>
        private object parentWnd = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="api">SDKインスタンス</param>
        /// <param name="owner">親インスタンス</param>
        public SendTargetCmd(JigLightColorMISDK api, object owner)
        {
            // The owner is cast to MainWindow wherever settings are needed; GetTargetDataList
            // alone checks it for null and then falls back to cdm2.
            comApi = api;
            parentWnd = owner;
        }

        /// <summary>
        /// Targetチャンネル設定
        /// </summary>
        /// <param name="ch">チャンネル数</param>
        /// <returns>SDKのエラー判定ステータス</returns>
        public ReturnMessage SetTargetChannnel(object ctrl, int ch)
        {
            ReturnMessage rtnMsg = new ReturnMessage();
            MainWindow parentWindow = (MainWindow)parentWnd;

            ///開始コマンド
            CommonControl ctrlComt = new CommonControl(comApi, parentWnd);
            // StartCommand and EndCommand receive the same ctrl and surround the SDK call, so the
            // two must stay paired.
            ctrlComt.StartCommand(ctrl);

            if (comApi != null)
            {
                MeasureSettingInfo info = parentWindow.GetInfoData();
                // Only a real change reaches the device: asking for ch 3 while TargetValueCh is
                // already 3 returns the default ReturnMessage and sends nothing.
                if (!(info.TargetValueCh.Equals(ch)))
                {
                    // The channel write goes through the settings object, which also holds the
                    // TargetValueCh used by the check above.
                    rtnMsg = info.SetTargetChannel(comApi, ch);
                }
            }

            ///終了コマンド
            ctrlComt.EndCommand(ctrl);

            return rtnMsg;
        }

        /// <summary>
        /// Targetデータ設定
        /// </summary>
        /// <param name="ch">チャンネル数</param>
        /// <returns>SDKのエラー判定ステータス</returns>
        public ReturnMessage SetTargetChannelData(int ch, MeasurementData measData)
        {
            ReturnMessage rtnMsg = new ReturnMessage();
            CommonControl ctrlComt = new CommonControl(comApi, parentWnd);

            // With no SDK object the default ReturnMessage comes back and nothing is sent.
            if (comApi != null)
            {
                MainWindow parentWindow = (MainWindow)parentWnd;
                MeasureSettingInfo info = parentWindow.GetInfoData();
                // SendTargetData does the write itself, including the choice by color mode and the
                // mapping of exceptions to ErSetFailed.
                rtnMsg = SendTargetData(ch, measData);
            }

            return rtnMsg;
        }

        /// <summary>
        /// Targetデータ取得
        /// </summary>
        /// <param name="ch">チャンネル数</param>
        /// <returns>SDKのエラー判定ステータス</returns>
        public ReturnMessage GetTargetData(int ch, StandardValueArray targetDataList, out ColorMode colorMode)
        {
            ReturnMessage rtnMsg = new ReturnMessage();
            Dictionary<ColorMode, MeasurementData> tempTargetData = new Dictionary<ColorMode, MeasurementData>();
            // Starts as Lvxy and stays that way when the read fails or throws before a mode is
            // known.
            colorMode = ColorMode.Lvxy;
            try
            {
                // GetTargetDataList fills tempTargetData with one entry per color mode and sets
                // colorMode to the mode the target was stored in.
                rtnMsg = GetTargetDataList(comApi, ch, out tempTargetData, out colorMode);
                // Besides success, codes 140, 50 and 45 are also accepted: the read data is stored
                // and the code is reset to 0, so callers see success. Any other code leaves
                // targetDataList untouched and is returned as is.
                if (rtnMsg.errorCode == ErrorDefine.KmSuccess
                    || rtnMsg.errorCode == 140
                    || rtnMsg.errorCode == 50
                    || rtnMsg.errorCode == 45)
                {
                    // The channel's slot gets the six-mode dictionary and the stored mode
                    // together, so TargetList and ColorModeId stay consistent.
                    targetDataList[ch].TargetList = tempTargetData;
                    targetDataList[ch].ColorModeId = colorMode;
                    rtnMsg.errorCode = 0;
                }
            }
            catch (Exception)
            {
            }
            return rtnMsg;
        }

        /// <summary>
        /// Target送信
        /// </summary>
        /// <param name="ch">チャンネル数</param>
        /// <param name="data">送信データ</param>
        /// <returns></returns>
        private ReturnMessage SendTargetData(int ch, object data)
        {
            ReturnMessage rtnMsg = new ReturnMessage();

            try
            {
                // The cast needs data to be a MeasurementData; the later casts need the concrete
                // type to match ColorModeId, or the exception is reported as a setting failure.
                MeasurementData mesData = (MeasurementData)data;
                ColorMode colorMode = mesData.ColorModeId;

                // Each branch casts data to the class for its mode and the SDK object to
                // LightColorMISDK. A mode outside these six falls through and returns the default
                // ReturnMessage without sending anything.
                switch (colorMode)
                {
                    case ColorMode.Lv:                   // Lv 
                        rtnMsg = ((LightColorMISDK)comApi).WriteTargetData(ch, (Lv)data, 0);
                        break;

                    case ColorMode.Lvxy:                     // x y Lv 
                        rtnMsg = ((LightColorMISDK)comApi).WriteTargetData(ch, (Lvxy)data, 0);
                        break;

                    case ColorMode.Lvudvd:                    // u v Lv 
                        rtnMsg = ((LightColorMISDK)comApi).WriteTargetData(ch, (Lvudvd)data, 0);
                        break;

                    case ColorMode.LvTcpDuv:                       // Tcp Lv 
                        rtnMsg = ((LightColorMISDK)comApi).WriteTargetData(ch, (LvTcpDuv)data, 0);
                        break;

                    case ColorMode.XYZ:                      // X Y Z 
                        rtnMsg = ((LightColorMISDK)comApi).WriteTargetData(ch, (XYZ)data, 0);
                        break;

                    case ColorMode.LvDwPe:                        // Pc Lv 
                        rtnMsg = ((LightColorMISDK)comApi).WriteTargetData(ch, (LvDwPe)data, 0);
                        break;
                }
            }
            catch (Exception)
            {
                // Any exception, from a failed cast or from the SDK, reaches the caller as
                // ErSetFailed.
                rtnMsg.errorCode = ErrorDefine.ErSetFailed;
            }
            return rtnMsg;
        }

        /// <summary>
        /// Targetデータ取得
        /// </summary>
        /// <param name="api">SDKI/F</param>
        /// <param name="i">チャンネル数</param>
        private ReturnMessage GetTargetDataList(JigLightColorMISDK api, int i, out Dictionary<ColorMode, MeasurementData> targetDic, out ColorMode colorMode)
        {
            ReturnMessage rtnMsg = new ReturnMessage();
            MainWindow parentWindow = (MainWindow)parentWnd;
            targetDic = new Dictionary<ColorMode, MeasurementData>();

            //データ個別取得
            LuminanceUnit unit = (this.parentWnd == null) ? LuminanceUnit.cdm2 : parentWindow.GetInfoData().Unit;
            // unit comes from the current settings, or is cdm2 without an owner. It is passed to
            // the read and the value constructors, and it decides whether derived Lv values are
            // converted to fL.
            MeasurementData targetData = null;

            // On CS-type products getXYZ receives the target as XYZ and is the input to
            // CalcAllColorValue; it starts at zero.
            XYZ getXYZ = new XYZ(0, 0, 0);
            colorMode = ColorMode.Lvxy;

            #region 変数宣言
            //---- Target用変数 ----

            // Lv
            Lv lv = new Lv(unit, 0);

            // Lvx,y
            Lvxy lvxy = new Lvxy(unit, 0, 0, 0);

            // Lvu'v'
            Lvudvd lvudvd = new Lvudvd(unit, 0, 0, 0);

            // LvTcpD.uv
            LvTcpDuv lvTcpDuv = new LvTcpDuv(unit, 0, 0, 0);

            // XYZ
            XYZ pXYZ = new XYZ(0, 0, 0);

            // LvDwPe
            LvDwPe lvDwPe = new LvDwPe(unit, 0, 0, 0);
            #endregion

            // Reads the target stored for channel i in the given unit. On any nonzero code the
            // method returns at once with an empty dictionary and colorMode still Lvxy.
            rtnMsg = api.ReadTargetInputData(i, unit, out targetData, 0);
            if (rtnMsg.errorCode == 0)
            {
                // モード設定
                colorMode = targetData.ColorModeId;

                lv.ColorModeId = ColorMode.Lv;
                // All six objects get the target's Id and Date, so whichever mode the caller picks
                // carries the same identity; lv's ColorModeId is set explicitly just above.
                lv.Id = lvxy.Id = lvudvd.Id = lvTcpDuv.Id = pXYZ.Id = lvDwPe.Id = targetData.Id;
                lv.Date = lvxy.Date = lvudvd.Date = lvTcpDuv.Date = pXYZ.Date = lvDwPe.Date = targetData.Date;

                // Only the object matching the stored mode is filled from the device values here.
                // The others stay at zero until the derivation below, which skips the stored mode
                // so the device's own numbers are kept.
                switch (colorMode)
                {
                    case ColorMode.Lv:       // 輝度 (Y)
                        lv.lv = targetData.ColorSpaceValue["Lv"];
                        break;

                    case ColorMode.Lvxy:         // CIE x,y Lv
                        lvxy.Lv = targetData.ColorSpaceValue["Lv"];
                        lvxy.x = targetData.ColorSpaceValue["x"];
                        lvxy.y = targetData.ColorSpaceValue["y"];
                        break;

                    case ColorMode.Lvudvd:        // CIE u' v' Lv
                        lvudvd.Lv = targetData.ColorSpaceValue["Lv"];
                        lvudvd.ud = targetData.ColorSpaceValue["ud"];
                        lvudvd.vd = targetData.ColorSpaceValue["vd"];
                        break;

                    case ColorMode.LvTcpDuv:           // Tcp Lv
                        lvTcpDuv.Lv = targetData.ColorSpaceValue["Lv"];
                        lvTcpDuv.Tcp = targetData.ColorSpaceValue["Tcp"];
                        lvTcpDuv.duv = targetData.ColorSpaceValue["Duv"];
                        break;

                    case ColorMode.XYZ:          // CIE X Y Z
                        pXYZ.X = targetData.ColorSpaceValue["X"];
                        pXYZ.Y = targetData.ColorSpaceValue["Y"];
                        pXYZ.Z = targetData.ColorSpaceValue["Z"];
                        break;

                    case ColorMode.LvDwPe:            // Pc Lv
                        lvDwPe.Lv = targetData.ColorSpaceValue["Lv"];
                        lvDwPe.Dw = targetData.ColorSpaceValue["Dw"];
                        lvDwPe.Pe = targetData.ColorSpaceValue["Pe"];
                        break;
                }

                // srcValue is reused for each derived mode: slots 0 and 3 hold Lv and slots 1 and
                // 2 the two chromatic values, and only conValue[0] is written back. For example,
                // Lvxy with Lv 100, x 0.31 and y 0.32 gives srcValue {100, 0.31, 0.32, 100}, and
                // lvxy.Lv becomes conValue[0].
                double[] srcValue = new double[4];
                double[] conValue = null;
                DisplayValueConversion convertUnit = new DisplayValueConversion();

                //LightColorはPeaksのTarget入力データしか持たないため
                //Peaksでもランプ色用の取得コマンドを使用する
                //→輝度のみ取得、他は設定保持目的
                if (MainWindow.MainInstance.IsProductTypeCs() == true)
                {
                    //Target値のXYZを使用して残り全ての色度モードを取得することで色度グラフ上に表示する
                    if (colorMode != ColorMode.XYZ)
                    {
                        // When the target was stored in another mode, its XYZ is read separately.
                        // If that read fails, the six objects are returned as they stand, with
                        // only the stored mode filled, together with the failing code.
                        rtnMsg = ((LightColorMISDK)api).ReadTargetData(i, getXYZ, 0);
                        if (rtnMsg.errorCode != 0)
                        {
                            //data ng
                            targetDic.Add(ColorMode.Lv, lv);
                            targetDic.Add(ColorMode.Lvxy, lvxy);
                            targetDic.Add(ColorMode.Lvudvd, lvudvd);
                            targetDic.Add(ColorMode.LvTcpDuv, lvTcpDuv);
                            targetDic.Add(ColorMode.XYZ, pXYZ);
                            targetDic.Add(ColorMode.LvDwPe, lvDwPe);
                            return rtnMsg;
                        }
                    }
                    else
                    {
                        // A target stored as XYZ already carries X, Y and Z, so they are copied
                        // into getXYZ instead of being read again.
                        getXYZ.Id = targetData.Id;
                        getXYZ.Date = targetData.Date;
                        getXYZ.ColorModeId = targetData.ColorModeId;
                        getXYZ.X = targetData.ColorSpaceValue["X"];
                        getXYZ.Y = targetData.ColorSpaceValue["Y"];
                        getXYZ.Z = targetData.ColorSpaceValue["Z"];
                    }

                    Dictionary<string, Dictionary<string, double>> tmpDic;
                    // CalcAllColorValue gives one inner dictionary per mode name, keyed by
                    // component; only Lvxy, Lvudvd, LvTcpDuv and LvDwPe are read from it. The Lv
                    // object is not filled from it, so lv holds a value only when the stored mode
                    // was Lv.
                    rtnMsg = api.CalcAllColorValue(getXYZ, out tmpDic);

                    Dictionary<string, double> itemDic = new Dictionary<string, double>();

                    if (colorMode != ColorMode.Lvxy)
                    {
                        itemDic = tmpDic["Lvxy"];
                        lvxy.Lv = itemDic["Lv"];
                        lvxy.x = itemDic["x"];
                        lvxy.y = itemDic["y"];

                        // Derived luminance is converted only when the unit is fL; the stored
                        // mode's own value is not converted here.
                        if (unit == LuminanceUnit.fL)
                        {
                            srcValue[0] = srcValue[3] = (double)lvxy.Lv;
                            srcValue[1] = (double)lvxy.x;
                            srcValue[2] = (double)lvxy.y;
                            conValue = convertUnit.ConvertCdToFl(srcValue);
                            lvxy.Lv = conValue[0];
                        }
                    }
                    if (colorMode != ColorMode.Lvudvd)
                    {
                        itemDic.Clear();
                        itemDic = tmpDic["Lvudvd"];
                        lvudvd.Lv = itemDic["Lv"];
                        lvudvd.ud = itemDic["ud"];
                        lvudvd.vd = itemDic["vd"];

                        if (unit == LuminanceUnit.fL)
                        {
                            srcValue[0] = srcValue[3] = (double)lvudvd.Lv;
                            srcValue[1] = (double)lvudvd.ud;
                            srcValue[2] = (double)lvudvd.vd;
                            conValue = convertUnit.ConvertCdToFl(srcValue);
                            lvudvd.Lv = conValue[0];
                        }
                    }
                    if (colorMode != ColorMode.LvTcpDuv)
                    {
                        itemDic.Clear();
                        itemDic = tmpDic["LvTcpDuv"];
                        lvTcpDuv.Lv = itemDic["Lv"];
                        lvTcpDuv.Tcp = itemDic["Tcp"];
                        lvTcpDuv.duv = itemDic["Duv"];

                        if (unit == LuminanceUnit.fL)
                        {
                            srcValue[0] = srcValue[3] = (double)lvTcpDuv.Lv;
                            srcValue[1] = (double)lvTcpDuv.Tcp;
                            srcValue[2] = (double)lvTcpDuv.duv;
                            conValue = convertUnit.ConvertCdToFl(srcValue);
                            lvTcpDuv.Lv = conValue[0];
                        }
                    }
                    // XYZ needs no calculation: it is copied straight from getXYZ and never
                    // unit-converted.
                    if (colorMode != ColorMode.XYZ)
                    {
                        pXYZ.X = getXYZ.X;
                        pXYZ.Y = getXYZ.Y;
                        pXYZ.Z = getXYZ.Z;
                    }
                    if (colorMode != ColorMode.LvDwPe)
                    {
                        itemDic.Clear();
                        itemDic = tmpDic["LvDwPe"];
                        lvDwPe.Lv = itemDic["Lv"];
                        lvDwPe.Dw = itemDic["Dw"];
                        lvDwPe.Pe = itemDic["Pe"];

                        if (unit == LuminanceUnit.fL)
                        {
                            srcValue[0] = srcValue[3] = (double)lvDwPe.Lv;
                            srcValue[1] = (double)lvDwPe.Dw;
                            srcValue[2] = (double)lvDwPe.Pe;
                            conValue = convertUnit.ConvertCdToFl(srcValue);
                            lvDwPe.Lv = conValue[0];
                        }
                    }
                }
                else
                {
                    // Other product types fill the Lv object from the stored target; the remaining
                    // objects keep what the switch above gave them, which is the stored mode's
                    // values or zeros.
                    lv.lv = targetData.ColorSpaceValue["Lv"];
                }

                // Each of the six modes is added exactly once, so Add never meets a duplicate key,
                // and a successful read always yields all six entries.
                targetDic.Add(ColorMode.Lv, lv);
                targetDic.Add(ColorMode.Lvxy, lvxy);
                targetDic.Add(ColorMode.Lvudvd, lvudvd);
                targetDic.Add(ColorMode.LvTcpDuv, lvTcpDuv);
                targetDic.Add(ColorMode.XYZ, pXYZ);
                targetDic.Add(ColorMode.LvDwPe, lvDwPe);
            }
            return rtnMsg;
        }
    }
}
