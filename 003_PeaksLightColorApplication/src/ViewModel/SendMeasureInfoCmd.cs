/*
 * Pushes a complete measurement-settings object to the device and, only if that succeeds, copies
 * it into the owner window's cached settings. This keeps the cache matching what the device
 * accepted.
 */
using System.Windows;
using Dradevio;
using Dradevio.CSLS100P;

namespace Peaks_LightColorApplication.ViewModel
{
    public class SendMeasureInfoCmd : IMeasureInfoCmd
    {
        Dradevio.CSLS100P.JigLightColorMISDK comApi;
        private object parentWnd = null;

        public SendMeasureInfoCmd(Dradevio.CSLS100P.JigLightColorMISDK api, object owner)
        {
            this.comApi = api;
            this.parentWnd = owner;
        }
        //------------------------------------------------------------------------
        public ReturnMessage SetMeasurementInfoData(Model.MeasureSettingInfo measureInfo)
        {
            ReturnMessage message = new ReturnMessage();
            CommonControl cc = new CommonControl(comApi, this.parentWnd);
            // A null API or a null settings object returns the fresh message with no device call.
            if (this.comApi != null)
            {
                Model.MeasureSettingInfo mi = measureInfo;
                if (mi != null)
                {
                    // A nonzero code from SetSettingData is returned as the error and leaves the
                    // cached settings untouched. A code of 0 copies the new values into the
                    // window's settings object.
                    int code = mi.SetSettingData(comApi);
                    if (code != 0)
                    {
                        message.errorCode = code;
                    }
                    else
                    {
                        Model.MeasureSettingInfo meas = ((MainWindow)this.parentWnd).GetInfoData();
                        meas.CopyInfoData(mi);
                    }
                }
            }

            return message;
        }
        //********************************************************************************************************************************
        public ReturnMessage GetMeasurementInfoData(out Model.MeasureSettingInfo measureInfo)
        {
            ReturnMessage message = new ReturnMessage();
            measureInfo = new Model.MeasureSettingInfo();
            return message;
        }
    }
}
