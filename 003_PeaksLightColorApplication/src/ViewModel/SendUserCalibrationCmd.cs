/*
 * Changes the user-calibration channel on the device through the SDK object given to the
 * constructor, reading the current channel from the owner MainWindow's settings. The change is
 * placed between StartCommand and EndCommand on a CommonControl built for that call.
 */
using System;
using Dradevio;
using Dradevio.CSLS100P;
using Peaks_LightColorApplication.Model;

namespace Peaks_LightColorApplication.ViewModel
{
    /// <summary>
    /// UserCalibration用コマンドクラス
    /// </summary>
    public class SendUserCalibrationCmd : IUserCalibrationCmd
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
        public SendUserCalibrationCmd(JigLightColorMISDK api, object owner)
        {
            comApi = api;
            parentWnd = owner;
        }

        /// <summary>
        /// UserCalibrationチャンネル設定
        /// </summary>
        /// <param name="ch">チャンネル数</param>
        /// <returns>SDKのエラー判定ステータス</returns>
        public ReturnMessage SetUserCalibrationChannnel(object ctrl, int ch)
        {
            ReturnMessage rtnMsg = new ReturnMessage();
            MainWindow parentWindow = (MainWindow)parentWnd;

            ///開始コマンド
            CommonControl ctrlComt = new CommonControl(comApi, parentWnd);
            // StartCommand takes the same ctrl that is later passed to EndCommand, so the two must
            // stay paired around the SDK call.
            ctrlComt.StartCommand(ctrl);

            if (comApi != null)
            {
                MeasureSettingInfo info = parentWindow.GetInfoData();
                // The SDK is called only when ch differs from UserProofreadingCh; for example, ch
                // 2 while 2 is stored returns the default ReturnMessage. Without an SDK object
                // nothing is sent either.
                if (!(info.UserProofreadingCh.Equals(ch)))
                {
                    rtnMsg = info.SetUserCalibrationChannel(comApi, ch);
                }
            }

            ///終了コマンド
            ctrlComt.EndCommand(ctrl);

            return rtnMsg;
        }

        /// <summary>
        /// UserCalibrationデータ設定
        /// </summary>
        /// <returns>SDKのエラー判定ステータス</returns>
        public ReturnMessage SetUserCalibrationData(ColorMode colorSpace, CalibType calibType)
        {
            ReturnMessage rtnMsg = new ReturnMessage();
            return rtnMsg;
        }
    }
}
