using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using Dradevio;
using System.Reflection;
using Selretec.ContextServices;
using Selretec.Rest.DTO;
using Selretec.BusinessProxy;

namespace Dradevio
{
    /// <summary>
    /// Provides a method for control of the communication and parameter settings, calibration, measurement, reading and writing of measurement data to LS-100.
    /// </summary>
    public class LightColorMISDK
    {
        #region Field
        /// <summary>
        /// Variable for LowerComPortNumber.
        /// </summary>
        protected readonly int LowerComPortNumber = -3;

        /// <summary>
        /// Variable for retry counting of sample data operations.
        /// </summary>
        protected readonly int RetryCount = 5;

        /// <summary>
        /// Variable for Business Proxy Response.
        /// </summary>
        protected DeviceJobResponse businessResponse;

        /// <summary>
        /// Variable for Back ground DeviceJob.
        /// </summary>
        protected DeviceJob deviceJob;

        /// <summary>
        /// Variable for Back user.
        /// </summary>
        protected UserIdentity user;

        /// <summary>
        /// The instance of the SDK class.
        /// </summary>
        protected static LightColorMISDK mInstatnce = new LightColorMISDK();
        #endregion Field

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        protected LightColorMISDK()
        {
            // The constructor runs once, for the static instance below. Initialize therefore needs
            // the three fields it uses already set.
            businessResponse = new DeviceJobResponse();
            deviceJob = new DeviceJob();
            user = new UserIdentity();
            // Initialize swallows every exception. If start-up fails, the context identity can
            // stay unset, and later calls that read UIContextService.UserIdentityObj will see
            // that.
            Initialize();
        }

        /// <summary>
        /// Gets the instance of the SDK class.
        /// </summary>
        /// <returns>The instance of the SDK class</returns>
        public static LightColorMISDK GetInstance()
        {
            // This is the only way callers get the SDK. All callers share one instance, so the
            // deviceJob, user and businessResponse fields are shared state between calls.
            return mInstatnce;
        }
        #endregion Constructor

        #region Initialize
        /// <summary>
        /// Initializes an instance of LightColorMISDK class
        /// </summary>
        public void Initialize()
        {
            try
            {
                StartUpResponse startUpResponse = new StartUpResponse();
                startUpResponse.TenantId = "<tenant-id>";
                startUpResponse.UserId = "<user-id>";
                user.TenantId = startUpResponse.TenantId;
                user.UserId = startUpResponse.UserId;
                // The tenant and user IDs go to the start-up proxy before anything else. The
                // identity it returns becomes the context identity that FillConnectObject copies
                // into every later job.
                startUpResponse = StartUpBALProxy.Execute(startUpResponse, user);

                UIContextService.StartUpResponseObj = startUpResponse;
                // The output is expected to be a dictionary with a "userIdentity" entry. A missing
                // key or a different shape throws, and the catch below swallows it.
                ContextService.UserIdentityObj = ((Dictionary<string, object>)startUpResponse.OutputValue)["userIdentity"] as UserIdentity;
                // The UI context and the general context are made to point at the same identity
                // object. Connect and DisConnect write to it through UIContextService.
                UIContextService.UserIdentityObj = ContextService.UserIdentityObj;
            }
            catch (Exception)
            {
                // Because we do not need to do anything for processing here, so it does not describe it. 
                return;
            }
        }
        #endregion Initialize


        #region Public Method
        #region CalibrationValueSettings
        /// <summary>
        /// Sets the selected use of the correction channel number.
        /// </summary>
        /// <param name="calibrationCh">Calibration channel of SetColorValueCalibrationData</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>ErrorMessageList object</returns>
        /// <remarks>
        /// Required Level : Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage SetCalibrationCh(int calibrationCh, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            // CheckValidComPort is called here and again in the return below. Both calls read the
            // same context, so they give the same result unless the connection changes in between.
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            // FillConnectObject replaces the job and rewrites user from the context. It must run
            // before InputSettings is filled, because it creates a fresh job each time.
            deviceJob = FillConnectObject(ref user, "SET_CURRENT_COLOR_VALUE_CALIB_CH", comPort);
            deviceJob.InputSettings = new Dictionary<string, object>();
            ((Dictionary<string, object>)deviceJob.InputSettings).Add("UserCalibrationNo", calibrationCh);

            // The job is sent with the shared user field. FillConnectObject has just set that
            // field's ComPort to "COM" plus the number, or to the connected port when comPort is
            // 0.
            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            // Device errors decoded from ResponseCode and DeviceStatus take priority. FailMessage
            // is checked only when that decoding left KmSuccess.
            ConvertResponseMessage(businessResponse, returnMessage);
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }
            else if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                // A non-empty FailMessage with no decoded device error is reported as a set
                // failure.
                returnMessage.errorCode = ErrorDefine.ErSetFailed;
                return returnMessage;
            }
            return returnMessage;
        }

        /// <summary>
        /// Acquires the selected use of the correction channel number.
        /// </summary>
        /// <param name="calibrationCh">Calibration channel of SetCalibrationData1</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>ErrorMessageList object</returns>
        /// <remarks>
        /// Required Level : Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage GetCalibrationCh(out int calibrationCh, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            // The out value is 0 whenever the method returns early.
            calibrationCh = 0;

            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            deviceJob = FillConnectObject(ref user, "GET_CURRENT_COLOR_VALUE_CALIB_CH", comPort);
            deviceJob.InputSettings = new Dictionary<string, object>();
            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }
            else if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
                return returnMessage;
            }

            // The proxy output is a dictionary whose "IdsObjReturnValue" entry holds the device's
            // field values.
            Dictionary<string, object> dic = ((Dictionary<string, object>)businessResponse.OutputValue)["IdsObjReturnValue"] as Dictionary<string, object>;
            if (!dic.ContainsKey("UserCalibrationNo"))
            {
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
                return returnMessage;
            }
            // The value is unboxed as byte, so the device layer must store UserCalibrationNo as a
            // boxed byte. A boxed int here would throw InvalidCastException.
            calibrationCh = (byte)dic["UserCalibrationNo"];

            return returnMessage;
        }

        /// <summary>
        /// Deletes the calibration data.
        /// </summary>
        /// <param name="calibrationCh">Calibration channel of SetColorValueCalibrationData</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level : Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage DeleteCalibData(int calibrationCh, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            deviceJob = FillConnectObject(ref user, "DELETE_COLOR_VALUE_CALIB_DATA", comPort);
            deviceJob.InputSettings = new Dictionary<string, object>();
            ((Dictionary<string, object>)deviceJob.InputSettings).Add("UserCalibrationNo", calibrationCh);

            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }
            else if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                // A non-empty FailMessage with no decoded device error is reported as a delete
                // failure.
                returnMessage.errorCode = ErrorDefine.ErDeleteFailed;
                return returnMessage;
            }

            return returnMessage;
        }

        /// <summary>
        /// Sets the calibration data of XYZ memory by calculated correction factor from measurement and correction information(K3010B1,K3010C1).
        /// </summary>
        /// <param name="calibrationCh">Calibration channel of SetColorValueCalibrationData</param>
        /// <param name="measurementDataList">Measurement data</param>
        /// <param name="correctDataList">Calibration data</param>
        /// <param name="type">Calibration type</param>
        /// <param name="id">Calibration name</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Level: Device
        /// Device - CA0200
        /// Device - CA0200+CA0200P1
        /// </remarks>
        public ReturnMessage SetMatrixCalib(int calibrationCh, List<XYZ> measurementDataList, List<XYZ> correctDataList
                    , CalibType type, string id, int comPort = 0)
        {
            // Each entry is the ColorSpaceValue dictionary of one item, in list order.
            // CommonSetMatrixCalib and FillWRGBData rely on that order: W only for one dimension,
            // R, G, B for three, and W, R, G, B for four.
            List<Dictionary<string, double>> measurementDataDictionaryList = new List<Dictionary<string, double>>();
            foreach (XYZ xyz in measurementDataList)
            {
                measurementDataDictionaryList.Add(xyz.ColorSpaceValue);
            }
            List<Dictionary<string, double>> correctDataDictionaryList = new List<Dictionary<string, double>>();
            foreach (XYZ xyz in correctDataList)
            {
                correctDataDictionaryList.Add(xyz.ColorSpaceValue);
            }
            // XYZ data has no luminance unit, so candela per square metre is passed only to fill
            // the parameter. HasLuminanceUnit returns false for ColorMode.XYZ, so it is never sent.
            ColorMode colorMode = ColorMode.XYZ;
            LuminanceUnit unit = LuminanceUnit.cdm2;
            return CommonSetMatrixCalib(calibrationCh, measurementDataDictionaryList, correctDataDictionaryList, type, id, colorMode, comPort, unit);
        }

        /// <summary>
        /// Sets the calibration data of XYZ memory by calculated correction factor from measurement and correction information(K3010B1,K3010C1).
        /// </summary>
        /// <param name="calibrationCh">Calibration channel of SetColorValueCalibrationData</param>
        /// <param name="measurementDataList">Measurement data</param>
        /// <param name="correctDataList">Calibration data</param>
        /// <param name="type">Calibration type</param>
        /// <param name="id">Calibration name</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Device - CA0200
        /// Device - CA0200+CA0200P1
        /// </remarks>
        public ReturnMessage SetMatrixCalib(int calibrationCh, List<LvDwPe> measurementDataList, List<LvDwPe> correctDataList
                    , CalibType type, string id, int comPort = 0)
        {
            List<Dictionary<string, double>> measurementDataDictionaryList = new List<Dictionary<string, double>>();
            foreach (LvDwPe lvDwPe in measurementDataList)
            {
                measurementDataDictionaryList.Add(lvDwPe.ColorSpaceValue);
            }
            List<Dictionary<string, double>> correctDataDictionaryList = new List<Dictionary<string, double>>();
            foreach (LvDwPe lvDwPe in correctDataList)
            {
                correctDataDictionaryList.Add(lvDwPe.ColorSpaceValue);
            }
            ColorMode colorMode = ColorMode.LvDwPe;
            // The unit comes from the first measurement item only, so the list must hold at least
            // one item. The unit of the correction items is not read.
            LuminanceUnit unit = measurementDataList[0].unit;
            return CommonSetMatrixCalib(calibrationCh, measurementDataDictionaryList, correctDataDictionaryList, type, id, colorMode, comPort, unit);
        }

        /// <summary>
        /// Sets the calibration data of XYZ memory by calculated correction factor from measurement and correction information(K3010B1,K3010C1).
        /// </summary>
        /// <param name="calibrationCh">Calibration channel of SetColorValueCalibrationData</param>
        /// <param name="measurementDataList">Measurement data</param>
        /// <param name="correctDataList">Calibration data</param>
        /// <param name="type">Calibration type</param>
        /// <param name="id">Calibration name</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Device - CA0200
        /// Device - CA0200+CA0200P1
        /// </remarks>
        public ReturnMessage SetMatrixCalib(int calibrationCh, List<LvTcpDuv> measurementDataList, List<LvTcpDuv> correctDataList
                    , CalibType type, string id, int comPort = 0)
        {
            List<Dictionary<string, double>> measurementDataDictionaryList = new List<Dictionary<string, double>>();
            foreach (LvTcpDuv lvTcpDuv in measurementDataList)
            {
                measurementDataDictionaryList.Add(lvTcpDuv.ColorSpaceValue);
            }
            List<Dictionary<string, double>> correctDataDictionaryList = new List<Dictionary<string, double>>();
            foreach (LvTcpDuv lvTcpDuv in correctDataList)
            {
                correctDataDictionaryList.Add(lvTcpDuv.ColorSpaceValue);
            }
            ColorMode colorMode = ColorMode.LvTcpDuv;
            // The unit comes from the first measurement item only. The correction list is assumed
            // to use the same unit.
            LuminanceUnit unit = measurementDataList[0].unit;
            return CommonSetMatrixCalib(calibrationCh, measurementDataDictionaryList, correctDataDictionaryList, type, id, colorMode, comPort, unit);
        }

        /// <summary>
        /// Sets the calibration data of XYZ memory by calculated correction factor from measurement and correction information(K3010B1,K3010C1).
        /// </summary>
        /// <param name="calibrationCh">Calibration channel of SetColorValueCalibrationData</param>
        /// <param name="measurementDataList">Measurement data</param>
        /// <param name="correctDataList">Calibration data</param>
        /// <param name="type">Calibration type</param>
        /// <param name="id">Calibration name</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Device - CA0200
        /// Device - CA0200+CA0200P1
        /// </remarks>
        public ReturnMessage SetMatrixCalib(int calibrationCh, List<Lvudvd> measurementDataList, List<Lvudvd> correctDataList
                    , CalibType type, string id, int comPort = 0)
        {
            List<Dictionary<string, double>> measurementDataDictionaryList = new List<Dictionary<string, double>>();
            foreach (Lvudvd lvudvd in measurementDataList)
            {
                measurementDataDictionaryList.Add(lvudvd.ColorSpaceValue);
            }
            List<Dictionary<string, double>> correctDataDictionaryList = new List<Dictionary<string, double>>();
            foreach (Lvudvd lvudvd in correctDataList)
            {
                correctDataDictionaryList.Add(lvudvd.ColorSpaceValue);
            }
            ColorMode colorMode = ColorMode.Lvudvd;
            // The unit comes from the first measurement item only. The correction list is assumed
            // to use the same unit.
            LuminanceUnit unit = measurementDataList[0].unit;
            return CommonSetMatrixCalib(calibrationCh, measurementDataDictionaryList, correctDataDictionaryList, type, id, colorMode, comPort, unit);
        }

        /// <summary>
        /// Sets the calibration data of XYZ memory by calculated correction factor from measurement and correction information(K3010B1,K3010C1).
        /// </summary>
        /// <param name="calibrationCh">Calibration channel of SetColorValueCalibrationData</param>
        /// <param name="measurementDataList">Measurement data</param>
        /// <param name="correctDataList">Calibration data</param>
        /// <param name="type">Calibration type</param>
        /// <param name="id">Calibration name</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Device - CA0200
        /// Device - CA0200+CA0200P1
        /// </remarks>
        public ReturnMessage SetMatrixCalib(int calibrationCh, List<Lvxy> measurementDataList, List<Lvxy> correctDataList
                    , CalibType type, string id, int comPort = 0)
        {
            List<Dictionary<string, double>> measurementDataDictionaryList = new List<Dictionary<string, double>>();
            foreach (Lvxy lvxy in measurementDataList)
            {
                measurementDataDictionaryList.Add(lvxy.ColorSpaceValue);
            }
            List<Dictionary<string, double>> correctDataDictionaryList = new List<Dictionary<string, double>>();
            foreach (Lvxy lvxy in correctDataList)
            {
                correctDataDictionaryList.Add(lvxy.ColorSpaceValue);
            }
            ColorMode colorMode = ColorMode.Lvxy;
            // The unit comes from the first measurement item only. The correction list is assumed
            // to use the same unit.
            LuminanceUnit unit = measurementDataList[0].unit;
            return CommonSetMatrixCalib(calibrationCh, measurementDataDictionaryList, correctDataDictionaryList, type, id, colorMode, comPort, unit);
        }

        /// <summary>
        /// Sets the calibration data of XYZ memory by calculated correction factor from measurement and correction information(K3010B1,K3010C1).
        /// </summary>
        /// <param name="calibrationCh">Calibration channel of SetColorValueCalibrationData</param>
        /// <param name="measurementDataList">Measurement data</param>
        /// <param name="correctDataList">Calibration data</param>
        /// <param name="type">Calibration type</param>
        /// <param name="id">Calibration name</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Device - CA0200
        /// Device - CA0200+CA0200P1
        /// </remarks>
        public ReturnMessage SetMatrixCalib(int calibrationCh, List<Lv> measurementDataList, List<Lv> correctDataList
                    , CalibType type, string id, int comPort = 0)
        {
            ReturnMessage returnMessage;
            // Lv has a single channel, so only one-dimensional calibration is accepted for it.
            // This is checked before the lists are read, so a wrong type never reaches the device.
            if (type != CalibType.ONE_DIMENSION)
            {
                returnMessage = new ReturnMessage();
                returnMessage.errorCode = ErrorDefine.ErInvalidParameter;
                returnMessage.errorMessage.Add("CalibType is invalid.");
                return returnMessage;
            }

            List<Dictionary<string, double>> measurementDataDictionaryList = new List<Dictionary<string, double>>();
            foreach (Lv lv in measurementDataList)
            {
                measurementDataDictionaryList.Add(lv.ColorSpaceValue);
            }
            List<Dictionary<string, double>> correctDataDictionaryList = new List<Dictionary<string, double>>();
            foreach (Lv lv in correctDataList)
            {
                correctDataDictionaryList.Add(lv.ColorSpaceValue);
            }
            ColorMode colorMode = ColorMode.Lv;
            // The unit comes from the first measurement item only. It is read after the type
            // check, so the list must be non-empty here.
            LuminanceUnit unit = measurementDataList[0].unit;
            return CommonSetMatrixCalib(calibrationCh, measurementDataDictionaryList, correctDataDictionaryList, type, id, colorMode, comPort, unit);
        }

        /// <summary>
        /// Acquires the calibration conditions set and measurement data.
        /// </summary>
        /// <param name="calibrationCh">Calibration Ch</param>
        /// <param name="measurementDataList">Out measurementData</param>
        /// <param name="correctDataList">Out correctData</param>
        /// <param name="colorValueCalibrationData">Out ColorValueCalibrationData</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage GetCalibData(int calibrationCh, out List<MeasurementData> measurementDataList, out List<MeasurementData> correctDataList, out UserCalibData colorValueCalibrationData, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            // The out lists and calibration object are created before the port check, so callers
            // always receive non-null, possibly empty, objects.
            measurementDataList = new List<MeasurementData>();
            correctDataList = new List<MeasurementData>();
            colorValueCalibrationData = new UserCalibData();

            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            deviceJob = FillConnectObject(ref user, "GET_COLOR_VALUE_CALIB_COEF_ALL_DATA", comPort);
            deviceJob.InputSettings = new Dictionary<string, object>();
            ((Dictionary<string, object>)deviceJob.InputSettings).Add("UserCalibrationNo", calibrationCh);

            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);

            // No data on the channel counts as a normal outcome. The device messages are cleared
            // so that callers see only the ErNoData code.
            if (returnMessage.errorCode == ErrorDefine.ErNoData)
            {
                // Because it is the required behavior, it is not regarded as an error.
                returnMessage.errorMessage.Clear();
                returnMessage.errorCode = ErrorDefine.ErNoData;
                return returnMessage;
            }
            else if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }
            else if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
                return returnMessage;
            }
            try
            {
                Dictionary<string, object> dict;
                dict = new Dictionary<string, object>();
                dict = ((Dictionary<string, object>)businessResponse.OutputValue)["IdsObjReturnValue"] as Dictionary<string, object>;
                // An empty value dictionary also means the channel holds no calibration. It is
                // reported the same way as a device-side ErNoData.
                if (dict.Count == 0)
                {
                    // Because it is the required behavior, it is not regarded as an error.
                    returnMessage.errorCode = ErrorDefine.ErNoData;
                    return returnMessage;
                }

                // The date is read first, then its six keys are removed, so later code sees only
                // calibration keys in the dictionary.
                colorValueCalibrationData.Date = ExtractDate(dict, "UserCalibration");
                DeleteDateInDictionary(dict);
                // The stored color space arrives as a boxed number and is converted into the
                // ColorMode enum. Its ColorSpaceList fixes the order in which list values map to
                // channel names.
                ColorMode colorMode = (ColorMode)Enum.ToObject(typeof(ColorMode), dict["UserCalibrationMeasDataColorSpace"]);
                List<string> colorSpaceList = ColorSpaceList.GetList(colorMode);

                colorValueCalibrationData.Id = dict["UserCalibrationDataName"].ToString();
                // The type is parsed from its string form, so either a boxed int or a numeric
                // string works.
                colorValueCalibrationData.CalibType = (CalibType)Int32.Parse(dict["UserCalibrationType"].ToString());
                switch (colorValueCalibrationData.CalibType)
                {
                    case CalibType.ONE_DIMENSION:
                        SetColorValueToList("UserCalibrationMeasDataW", dict, colorMode, colorSpaceList, ref measurementDataList);
                        SetColorValueToList("UserCalibrationMasterColorValueW", dict, colorMode, colorSpaceList, ref correctDataList);
                        // In case of Lv, only the Y2 coefficient is stored.
                        if (colorMode == ColorMode.Lv)
                        {
                            // An Lv calibration stores only the Y2 coefficient. Coef then holds
                            // one value instead of three.
                            colorValueCalibrationData.Coef.Add((double)dict["UserCalibrationCoefficientY2"]);
                        }
                        else
                        {
                            // A one-dimensional calibration for the other color modes holds the
                            // diagonal X1, Y2 and Z3, in that order.
                            colorValueCalibrationData.Coef.Add((double)dict["UserCalibrationCoefficientX1"]);
                            colorValueCalibrationData.Coef.Add((double)dict["UserCalibrationCoefficientY2"]);
                            colorValueCalibrationData.Coef.Add((double)dict["UserCalibrationCoefficientZ3"]);
                        }
                        break;
                    case CalibType.THREE_DIMENSION:
                        // Coef is filled row by row from X1 to Z3, giving nine values. Callers
                        // index it as a 3x3 matrix in that order.
                        colorValueCalibrationData.Coef.Add((double)dict["UserCalibrationCoefficientX1"]);
                        colorValueCalibrationData.Coef.Add((double)dict["UserCalibrationCoefficientX2"]);
                        colorValueCalibrationData.Coef.Add((double)dict["UserCalibrationCoefficientX3"]);
                        colorValueCalibrationData.Coef.Add((double)dict["UserCalibrationCoefficientY1"]);
                        colorValueCalibrationData.Coef.Add((double)dict["UserCalibrationCoefficientY2"]);
                        colorValueCalibrationData.Coef.Add((double)dict["UserCalibrationCoefficientY3"]);
                        colorValueCalibrationData.Coef.Add((double)dict["UserCalibrationCoefficientZ1"]);
                        colorValueCalibrationData.Coef.Add((double)dict["UserCalibrationCoefficientZ2"]);
                        colorValueCalibrationData.Coef.Add((double)dict["UserCalibrationCoefficientZ3"]);

                        // Three-dimensional calibration has no W patch. Both lists get R, G and B,
                        // in that order.
                        SetColorValueToList("UserCalibrationMeasDataR", dict, colorMode, colorSpaceList, ref measurementDataList);
                        SetColorValueToList("UserCalibrationMeasDataG", dict, colorMode, colorSpaceList, ref measurementDataList);
                        SetColorValueToList("UserCalibrationMeasDataB", dict, colorMode, colorSpaceList, ref measurementDataList);
                        SetColorValueToList("UserCalibrationMasterColorValueR", dict, colorMode, colorSpaceList, ref correctDataList);
                        SetColorValueToList("UserCalibrationMasterColorValueG", dict, colorMode, colorSpaceList, ref correctDataList);
                        SetColorValueToList("UserCalibrationMasterColorValueB", dict, colorMode, colorSpaceList, ref correctDataList);
                        break;

                    case CalibType.FOUR_DIMENSION:
                        colorValueCalibrationData.Coef.Add((double)dict["UserCalibrationCoefficientX1"]);
                        colorValueCalibrationData.Coef.Add((double)dict["UserCalibrationCoefficientX2"]);
                        colorValueCalibrationData.Coef.Add((double)dict["UserCalibrationCoefficientX3"]);
                        colorValueCalibrationData.Coef.Add((double)dict["UserCalibrationCoefficientY1"]);
                        colorValueCalibrationData.Coef.Add((double)dict["UserCalibrationCoefficientY2"]);
                        colorValueCalibrationData.Coef.Add((double)dict["UserCalibrationCoefficientY3"]);
                        colorValueCalibrationData.Coef.Add((double)dict["UserCalibrationCoefficientZ1"]);
                        colorValueCalibrationData.Coef.Add((double)dict["UserCalibrationCoefficientZ2"]);
                        colorValueCalibrationData.Coef.Add((double)dict["UserCalibrationCoefficientZ3"]);

                        // Four-dimensional calibration adds W in front of R, G and B. Both lists
                        // therefore hold four entries with W at index 0.
                        SetColorValueToList("UserCalibrationMeasDataW", dict, colorMode, colorSpaceList, ref measurementDataList);
                        SetColorValueToList("UserCalibrationMeasDataR", dict, colorMode, colorSpaceList, ref measurementDataList);
                        SetColorValueToList("UserCalibrationMeasDataG", dict, colorMode, colorSpaceList, ref measurementDataList);
                        SetColorValueToList("UserCalibrationMeasDataB", dict, colorMode, colorSpaceList, ref measurementDataList);
                        SetColorValueToList("UserCalibrationMasterColorValueW", dict, colorMode, colorSpaceList, ref correctDataList);
                        SetColorValueToList("UserCalibrationMasterColorValueR", dict, colorMode, colorSpaceList, ref correctDataList);
                        SetColorValueToList("UserCalibrationMasterColorValueG", dict, colorMode, colorSpaceList, ref correctDataList);
                        SetColorValueToList("UserCalibrationMasterColorValueB", dict, colorMode, colorSpaceList, ref correctDataList);
                        break;
                    default:
                        // An unknown CalibType from the device counts as a read failure. The out
                        // lists keep whatever was added before this point.
                        returnMessage.errorCode = ErrorDefine.ErGetFailed;
                        return returnMessage;
                }
            }
            catch (KeyNotFoundException e)
            {
                // A missing key means the device returned an incomplete record for this
                // calibration type.
                returnMessage.errorMessage.Add(e.Message);
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
                return returnMessage;
            }
            catch (Exception e)
            {
                returnMessage.errorMessage.Add(e.Message);
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
                return returnMessage;
            }
            return returnMessage;
        }

        /// <summary>
        /// Sets the parameters of color correction.
        /// </summary>
        /// <param name="ccfData">Out CCFData</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage SetCCF(ColorCorrectionFactor ccfData, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            deviceJob = FillConnectObject(ref user, "SET_CCF", comPort);
            deviceJob.InputSettings = new Dictionary<string, object>();
            ((Dictionary<string, object>)deviceJob.InputSettings).Add("CCFCoefficient", ccfData.Coef);
            ((Dictionary<string, object>)deviceJob.InputSettings).Add("CCFMode", (int)ccfData.CcfMode);

            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }
            else if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                returnMessage.errorCode = ErrorDefine.ErSetFailed;
                return returnMessage;
            }
            return returnMessage;
        }

        /// <summary>
        /// Obtain parameters of color correction.
        /// </summary>
        /// <param name="ccfData">Out CCFData</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage GetCCF(out ColorCorrectionFactor ccfData, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            ccfData = new ColorCorrectionFactor();
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            deviceJob = FillConnectObject(ref user, "GET_CCF", comPort);
            deviceJob.InputSettings = new Dictionary<string, object>();

            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }
            else if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
                return returnMessage;
            }

            Dictionary<string, object> dict = ((Dictionary<string, object>)businessResponse.OutputValue)["IdsObjReturnValue"] as Dictionary<string, object>;
            if (!dict.ContainsKey("CCFCoefficient"))
            {
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
                return returnMessage;
            }
            // The cast requires a boxed double. Any other boxed numeric type throws
            // InvalidCastException, which this method does not catch.
            ccfData.Coef = (double)dict["CCFCoefficient"];

            if (!dict.ContainsKey("CCFMode"))
            {
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
                return returnMessage;
            }
            // The mode is parsed from its string form, so a boxed int or a numeric string both
            // work.
            ccfData.CcfMode = (CCFMode)int.Parse(dict["CCFMode"].ToString());

            return returnMessage;
        }

        /// <summary>
        /// Fills the W, R, G and B measurement and master values of the calibration into the device job.
        /// </summary>
        /// <param name="colorMode">Color mode of the data</param>
        /// <param name="userCalibType">Calibration type</param>
        /// <param name="measurementData">Measurement data</param>
        /// <param name="correctData">Calibration data</param>
        /// <param name="deviceJob">Device job to fill</param>
        /// <returns>ErrorMessageList object</returns>
        protected ReturnMessage FillWRGBData(ColorMode colorMode, CalibType userCalibType, List<Dictionary<string, double>> measurementData, List<Dictionary<string, double>> correctData, ref DeviceJob deviceJob)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            // Slots not used by the calibration type are filled with a three-zero array. Every job
            // therefore carries all eight W/R/G/B keys, and the same array instance is shared
            // between those slots.
            double[] emptyValue = new double[3];
            try
            {
                // This writes into the field deviceJob rather than the ref parameter.
                // CommonSetMatrixCalib has already pointed the field at the job and created its
                // InputSettings, so this call must come after both.
                Dictionary<string, object> inputSettings = (Dictionary<string, object>)this.deviceJob.InputSettings;
                switch (userCalibType)
                {
                    case CalibType.ONE_DIMENSION:
                        // Index 0 is W for one dimension, R for three dimensions and W for four.
                        // The caller's list order must follow that layout.
                        inputSettings.Add("UserCalibrationMeasDataW", ExtractColorValueFromDict(measurementData[0], colorMode));
                        inputSettings.Add("UserCalibrationMeasDataR", emptyValue);
                        inputSettings.Add("UserCalibrationMeasDataG", emptyValue);
                        inputSettings.Add("UserCalibrationMeasDataB", emptyValue);
                        inputSettings.Add("UserCalibrationMasterColorValueW", ExtractColorValueFromDict(correctData[0], colorMode));
                        inputSettings.Add("UserCalibrationMasterColorValueR", emptyValue);
                        inputSettings.Add("UserCalibrationMasterColorValueG", emptyValue);
                        inputSettings.Add("UserCalibrationMasterColorValueB", emptyValue);
                        break;
                    case CalibType.THREE_DIMENSION:
                        inputSettings.Add("UserCalibrationMeasDataW", emptyValue);
                        inputSettings.Add("UserCalibrationMeasDataR", ExtractColorValueFromDict(measurementData[0], colorMode));
                        inputSettings.Add("UserCalibrationMeasDataG", ExtractColorValueFromDict(measurementData[1], colorMode));
                        inputSettings.Add("UserCalibrationMeasDataB", ExtractColorValueFromDict(measurementData[2], colorMode));
                        inputSettings.Add("UserCalibrationMasterColorValueW", emptyValue);
                        inputSettings.Add("UserCalibrationMasterColorValueR", ExtractColorValueFromDict(correctData[0], colorMode));
                        inputSettings.Add("UserCalibrationMasterColorValueG", ExtractColorValueFromDict(correctData[1], colorMode));
                        inputSettings.Add("UserCalibrationMasterColorValueB", ExtractColorValueFromDict(correctData[2], colorMode));
                        break;
                    case CalibType.FOUR_DIMENSION:
                        inputSettings.Add("UserCalibrationMeasDataW", ExtractColorValueFromDict(measurementData[0], colorMode));
                        inputSettings.Add("UserCalibrationMeasDataR", ExtractColorValueFromDict(measurementData[1], colorMode));
                        inputSettings.Add("UserCalibrationMeasDataG", ExtractColorValueFromDict(measurementData[2], colorMode));
                        inputSettings.Add("UserCalibrationMeasDataB", ExtractColorValueFromDict(measurementData[3], colorMode));
                        inputSettings.Add("UserCalibrationMasterColorValueW", ExtractColorValueFromDict(correctData[0], colorMode));
                        inputSettings.Add("UserCalibrationMasterColorValueR", ExtractColorValueFromDict(correctData[1], colorMode));
                        inputSettings.Add("UserCalibrationMasterColorValueG", ExtractColorValueFromDict(correctData[2], colorMode));
                        inputSettings.Add("UserCalibrationMasterColorValueB", ExtractColorValueFromDict(correctData[3], colorMode));
                        break;
                    default:
                        returnMessage.errorCode = ErrorDefine.ErCalcFailed;
                        returnMessage.errorMessage.Add("Please select UserCalibType");
                        return returnMessage;
                }
            }
            catch (ArgumentOutOfRangeException e)
            {
                returnMessage.errorMessage.Add(e.Message);
                returnMessage.errorCode = ErrorDefine.ErInvalidParameter;
                return returnMessage;
            }
            catch (Exception e)
            {
                returnMessage.errorMessage.Add(e.Message);
                returnMessage.errorCode = ErrorDefine.ErCalcFailed;
                return returnMessage;
            }
            return returnMessage;
        }

        /// <summary>
        /// Extracts the color values of the color mode from the dictionary in the order of the color space list.
        /// </summary>
        /// <param name="dictData">Dictionary which has color space values</param>
        /// <param name="colorMode">Color mode of the data</param>
        /// <returns>Color values</returns>
        private double[] ExtractColorValueFromDict(Dictionary<string, double> dictData, ColorMode colorMode)
        {
            List<double> valueList = new List<double>();
            // Values are emitted in ColorSpaceList order, not dictionary order, so the device
            // receives channels in a fixed order. A missing channel name throws
            // KeyNotFoundException.
            foreach (string colorSpace in ColorSpaceList.GetList(colorMode))
            {
                valueList.Add(dictData[colorSpace]);
            }
            return valueList.ToArray();
        }

        /// <summary>
        /// Calculates the correction factor from measurement and correction data and sets it to the calibration channel.
        /// </summary>
        /// <param name="calibrationCh">Calibration channel</param>
        /// <param name="measurementDataList">Measurement data</param>
        /// <param name="correctDataList">Calibration data</param>
        /// <param name="type">Calibration type</param>
        /// <param name="id">Calibration name</param>
        /// <param name="colorMode">Color mode of the data</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <param name="unit">Luminance unit</param>
        /// <returns>ErrorMessageList object</returns>
        private ReturnMessage CommonSetMatrixCalib(int calibrationCh, List<Dictionary<string, double>> measurementDataList, List<Dictionary<string, double>> correctDataList, CalibType type, string id, ColorMode colorMode, int comPort, LuminanceUnit unit)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            // The job is created before the type and count checks. Nothing is sent if those checks
            // fail.
            deviceJob = FillConnectObject(ref user, "CALC_AND_SET_COLOR_VALUE_CALIB_COEF", comPort);

            int dataCount;
            // This maps the calibration type to the number of patches. One dimension is W only,
            // three is R, G, B, and four is W, R, G, B.
            switch (type)
            {
                case CalibType.ONE_DIMENSION:
                    dataCount = 1;
                    break;
                case CalibType.THREE_DIMENSION:
                    dataCount = 3;
                    break;
                case CalibType.FOUR_DIMENSION:
                    dataCount = 4;
                    break;
                default:
                    returnMessage.errorCode = ErrorDefine.ErInvalidParameter;
                    return returnMessage;
            }
            // Both lists must hold exactly that many items. For example, a three-dimensional
            // calibration with four measurements is rejected here.
            if (measurementDataList.Count != dataCount || correctDataList.Count != dataCount)
            {
                returnMessage.errorCode = ErrorDefine.ErInvalidParameter;
                return returnMessage;
            }

            deviceJob.InputSettings = new Dictionary<string, object>();
            ((Dictionary<string, object>)deviceJob.InputSettings).Add("UserCalibrationNo", calibrationCh);
            ((Dictionary<string, object>)deviceJob.InputSettings).Add("UserCalibrationDataName", id);
            ((Dictionary<string, object>)deviceJob.InputSettings).Add("UserCalibrationType", (int)type);
            ((Dictionary<string, object>)deviceJob.InputSettings).Add("ColorSpace", (int)colorMode);
            // The unit is sent only for Lv-based modes. XYZ jobs carry no LuminanceUnit key.
            if (HasLuminanceUnit(colorMode))
            {
                ((Dictionary<string, object>)deviceJob.InputSettings).Add("LuminanceUnit", (int)unit);
            }
            // The W/R/G/B values are added last. They go into the same InputSettings created
            // above, which FillWRGBData reaches through the field deviceJob.
            returnMessage = FillWRGBData(colorMode, type, measurementDataList, correctDataList, ref deviceJob);
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }

            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }
            else if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                returnMessage.errorCode = ErrorDefine.ErSetFailed;
                return returnMessage;
            }
            return returnMessage;
        }
        #endregion CalibrationValueSettings

        #region DeviceControl
        /// <summary>
        /// Acquires the list of devices that can be connected.
        /// </summary>
        /// <param name="deviceList">Out list of COM numbers and devices</param>
        /// <returns>ErrorMessageList object</returns>
        public ReturnMessage GetDeviceList(out Dictionary<int, string> deviceList)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            deviceList = new Dictionary<int, string>();
            // This uses the overload without a port, so the job carries no COM port. The list
            // covers every port the device layer finds.
            deviceJob = FillConnectObject(ref user, "GET_DEVICE_LIST");
            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }
            // Here a FailMessage with no decoded error means no device could be listed. It is
            // reported as ErNoConnect, not as a read failure.
            if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                returnMessage.errorCode = ErrorDefine.ErNoConnect;
                return returnMessage;
            }

            Dictionary<string, object> dict = ((Dictionary<string, object>)businessResponse.OutputValue)["IdsObjReturnValue"] as Dictionary<string, object>;
            foreach (KeyValuePair<string, object> device in dict)
            {
                // Keys look like "COM3" and become the integer 3. A key that is not "COM" followed
                // by digits throws FormatException, which this method does not catch.
                deviceList.Add(int.Parse(device.Key.Replace("COM", "")), device.Value.ToString());
            }
            return returnMessage;
        }

        /// <summary>
        /// Establishes communication with LS-100
        /// </summary>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>ErrorMessageList object</returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage Connect(int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            // Connect checks only the lower bound. It does not need a port to be connected
            // already, unlike CheckValidComPort.
            if (!IsvalidRangeComPort(comPort))
            {
                returnMessage.errorCode = ErrorDefine.ErInvalidParameter;
                returnMessage.errorMessage.Add("The specified com port number is invalid.");
                return returnMessage;
            }
            // A port of 0 means connect to the lowest-numbered port that GetDeviceList reports. If
            // none is found, the method returns ErNoConnect without trying to connect.
            if (comPort == 0)
            {
                comPort = FindDevice();
                if (comPort == 0)
                {
                    returnMessage.errorCode = ErrorDefine.ErNoConnect;
                    return returnMessage;
                }
            }
            // FillConnectObject turns the number into "COM" plus the number on user.ComPort. That
            // string is what gets stored in the context below.
            deviceJob = FillConnectObject(ref user, "DEVICE_CONNECT", comPort);
            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }
            if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {

                returnMessage.errorCode = ErrorDefine.ErConnectFailed;
                return returnMessage;
            }
            

            // Only after a successful connect are the identity values copied into the context.
            // Later calls with comPort 0 resolve to this port through CheckValidComPort and
            // FillConnectObject.
            UIContextService.UserIdentityObj.ComPort = String.Copy(user.ComPort);
            UIContextService.UserIdentityObj.InstrumentId = String.Copy(user.InstrumentId);
            UIContextService.UserIdentityObj.UserId = String.Copy(user.UserId);
            UIContextService.UserIdentityObj.TenantId = String.Copy(user.TenantId);
            return returnMessage;
        }

        /// <summary>
        /// Disconnects the communication with LS-100
        /// </summary>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>ErrorMessageList object</returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage DisConnect(int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }

            Dictionary<int, string> deviceList = new Dictionary<int, string>();


            // This first job is replaced below. The call still refreshes user from the context
            // before InstrumentId is captured.
            deviceJob = FillConnectObject(ref user, "DEVICE_DISCONNECT", comPort);


            // The instrument ID is captured here because GetDeviceList calls FillConnectObject,
            // which rewrites user.InstrumentId from the context.
            string instrumentId = user.InstrumentId;
            GetDeviceList(out deviceList);

            // Verify the port number for an device is already exists in a device list (view the 'DEVICE_DISCONNECT' functionality for more details)
            if (!deviceList.ContainsKey(int.Parse(UIContextService.UserIdentityObj.ComPort.Replace("COM", ""))))
            {
                // If the port does not exists then we need to close the device manually using 'SIMPLE_DEVICE_DISCONNECT' functionality
                deviceJob = FillConnectObject(ref user, "SIMPLE_DEVICE_DISCONNECT", comPort);
            }
            else
            {
                // If the port is available in the device list we can close the device using basic fucntionality 'DEVICE_DISCONNECT'
                deviceJob = FillConnectObject(ref user, "DEVICE_DISCONNECT", comPort);
            }

            // This restores the instrument ID captured before GetDeviceList. Both user and the job
            // then target the instrument that was connected.
            user.InstrumentId = instrumentId;
            deviceJob.InstrumentCode = instrumentId;

            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }
            if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {

                returnMessage.errorCode = ErrorDefine.ErDisConnectFailed;
                return returnMessage;
            }

            // Clearing the stored port makes later calls with comPort 0 fail in CheckValidComPort
            // with "There is no measuring instrument that is connected".
            UIContextService.UserIdentityObj.ComPort = null;
            return returnMessage;
        }

        /// <summary>
        /// Acquires the operation status of LS-100.
        /// </summary>
        /// <param name="instrumentStatus">Out instrumentStatus</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>ErrorMessageList object</returns>
        /// <remarks>
        /// Required Level : Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage GetInstrumentStatus(ref InstrumentStatus instrumentStatus, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            deviceJob = FillConnectObject(ref user, "GET_INSTRUMENT_STATUS", comPort);

            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }
            else if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
                return returnMessage;
            }

            Dictionary<string, object> dict = ((Dictionary<string, object>)businessResponse.OutputValue)["IdsObjReturnValue"] as Dictionary<string, object>;
            if (!dict.ContainsKey("FileAccessState"))
            {
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
                return returnMessage;
            }
            // The file access state is parsed from its string form into the InstrumentStatus enum.
            instrumentStatus = (InstrumentStatus)int.Parse(dict["FileAccessState"].ToString());
            return returnMessage;
        }
        #endregion DeviceControl

        #region General

        /// <summary>
        /// Read the latest data.
        /// </summary>
        /// <param name="measurementData">Read a MeasurementData from LS-100.</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>Error Message object : ErrorMessageList.</returns>
        /// <remarks>
        /// Required Level : Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage CommonReadLatestData(MeasurementData measurementData, int comPort, LuminanceUnit unit)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            deviceJob = FillConnectObject(ref user, "READ_LATEST_DATA", comPort);
            deviceJob.InputSettings = new Dictionary<string, object>();
            ((Dictionary<string, object>)deviceJob.InputSettings).Add("ColorSpace", (int)measurementData.ColorModeId);
            if (HasLuminanceUnit(measurementData.ColorModeId))
            {
                ((Dictionary<string, object>)deviceJob.InputSettings).Add("LuminanceUnit", (int)unit);
            }
            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);
            // Error codes 10 and 25 mean the response carries no usable value dictionary, so
            // parsing stops here. Every other code, including ErNoData, goes on to parsing.
            if (!ContainsIdsObjReturnValue(returnMessage.errorCode))
            {
                return returnMessage;
            }
            try
            {
                Dictionary<string, object> dict = new Dictionary<string, object>();
                dict = ((Dictionary<string, object>)businessResponse.OutputValue)["IdsObjReturnValue"] as Dictionary<string, object>;

                // Convert NoData into constants when no data is output from device.
                if (IsNoData(dict))
                {
                    returnMessage.errorMessage.Clear();
                    ConvertColorValueToConstant(ref measurementData, 3.4028234663852886e+38);
                    returnMessage.errorCode = ErrorDefine.ErNoData;
                    return returnMessage;
                }
                // The date is read before its keys are removed. Removing them first would make
                // ExtractDate fall back to default(DateTime).
                measurementData.Date = ExtractDate(dict, "MeasurementData");
                DeleteDateInDictionary(dict);
                // Values are copied from the nested dictionary whose key is the enum name of the
                // data's ColorModeId.
                ExtractColorValue(ref measurementData, ref dict);
                // This check comes after extraction, so a device warning code still leaves the
                // caller's object filled.
                if (returnMessage.errorCode != ErrorDefine.KmSuccess)
                {
                    return returnMessage;
                }

                if (!string.IsNullOrEmpty(businessResponse.FailMessage))
                {

                    returnMessage.errorCode = ErrorDefine.ErReadFailed;
                    return returnMessage;
                }
            }
            catch (KeyNotFoundException e)
            {
                returnMessage.errorMessage.Add(e.Message);
                returnMessage.errorCode = ErrorDefine.ErReadFailed;
                return returnMessage;
            }
            catch (ArgumentException e)
            {
                returnMessage.errorMessage.Add(e.Message);
                returnMessage.errorCode = ErrorDefine.ErNoData;
                return returnMessage;
            }
            catch (Exception e)
            {
                returnMessage.errorMessage.Add(e.Message);
                returnMessage.errorCode = ErrorDefine.ErReadFailed;
                return returnMessage;
            }
            return returnMessage;
        }

        /// <summary>
        /// Reads the lastet data as XYZ.
        /// </summary>
        /// <param name="measurementData">Out measurementData</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level : Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage ReadLatestData(XYZ measurementData, int comPort = 0)
        {
            // XYZ has no luminance unit. The value only fills the parameter and is not sent.
            LuminanceUnit unit = LuminanceUnit.cdm2;
            return CommonReadLatestData(measurementData, comPort, unit);
        }

        /// <summary>
        /// Reads the lastet data as Lvxy.
        /// </summary>
        /// <param name="measurementData">Out measurementData</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level : Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage ReadLatestData(Lvxy measurementData, int comPort = 0)
        {
            // The unit stored on the caller's object is the unit the device is asked to report in.
            LuminanceUnit unit = measurementData.unit;
            return CommonReadLatestData(measurementData, comPort, unit);
        }

        /// <summary>
        /// Reads the lastet data as LvDwPe.
        /// </summary>
        /// <param name="measurementData">Out measurementData</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level : Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage ReadLatestData(LvDwPe measurementData, int comPort = 0)
        {
            LuminanceUnit unit = measurementData.unit;
            return CommonReadLatestData(measurementData, comPort, unit);
        }

        /// <summary>
        /// Reads the lastet data as Lvudvd.
        /// </summary>
        /// <param name="measurementData">Out measurementData</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level : Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage ReadLatestData(Lvudvd measurementData, int comPort = 0)
        {
            LuminanceUnit unit = measurementData.unit;
            return CommonReadLatestData(measurementData, comPort, unit);
        }

        /// <summary>
        /// Reads the lastet data as LvTcpDuv.
        /// </summary>
        /// <param name="measurementData">Out measurementData</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level : Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage ReadLatestData(LvTcpDuv measurementData, int comPort = 0)
        {
            LuminanceUnit unit = measurementData.unit;
            return CommonReadLatestData(measurementData, comPort, unit);
        }

        /// <summary>
        /// Reads the lastet data as Lv.
        /// </summary>
        /// <param name="measurementData">Out measurementData</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level : Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage ReadLatestData(Lv measurementData, int comPort = 0)
        {
            LuminanceUnit unit = measurementData.unit;
            return CommonReadLatestData(measurementData, comPort, unit);
        }

        /// <summary>
        /// Writing of target data.
        /// </summary>
        /// <param name="targetCh">Specified using the 'WriteTargetData' Target Data</param>
        /// <param name="target">Specified using the 'WriteTargetData' Data to be written</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Api :SetTargetData
        /// Required Option: None
        /// </remarks>
        public ReturnMessage CommonWriteTargetData(int targetCh, MeasurementData target, int comPort, LuminanceUnit unit)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            deviceJob = FillConnectObject(ref user, "WRITE_TARGET_DATA", comPort);
            deviceJob.InputSettings = new Dictionary<string, object>();
            ((Dictionary<string, object>)deviceJob.InputSettings).Add("TargetNo", targetCh);
            if (HasLuminanceUnit(target.ColorModeId))
            {
                ((Dictionary<string, object>)deviceJob.InputSettings).Add("LuminanceUnit", (int)unit);
            }
            List<string> colorSpaceList = new List<string>();
            colorSpaceList = ColorSpaceList.GetList(target.ColorModeId);
            // Values are packed in ColorSpaceList order for the target's mode. A channel missing
            // from ColorSpaceValue throws KeyNotFoundException, which this method does not catch.
            double[] valList = new double[colorSpaceList.Count];
            int count = 0;
            foreach (string colorSpace in colorSpaceList)
            {
                valList[count] = target.ColorSpaceValue[colorSpace];
                count++;
            }
            ((Dictionary<string, object>)deviceJob.InputSettings).Add("TargetColorValue", valList);
            ((Dictionary<string, object>)deviceJob.InputSettings).Add("TargetDataName", target.Id);
            ((Dictionary<string, object>)deviceJob.InputSettings).Add("TargetColorSpace", (int)target.ColorModeId);

            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }
            else if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                returnMessage.errorCode = ErrorDefine.ErWriteFailed;
                return returnMessage;
            }
            return returnMessage;
        }

        /// <summary>
        /// Writes of target data as XYZ.
        /// </summary>
        /// <param name="targetCh">Target number</param>
        /// <param name="target">Target Data</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage WriteTargetData(int targetCh, XYZ target, int comPort = 0)
        {
            LuminanceUnit unit = LuminanceUnit.cdm2;
            return CommonWriteTargetData(targetCh, target, comPort, unit);
        }

        /// <summary>
        /// Writes of target data as LvDwPe.
        /// </summary>
        /// <param name="targetCh">Target number</param>
        /// <param name="target">Target Data</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage WriteTargetData(int targetCh, LvDwPe target, int comPort = 0)
        {
            LuminanceUnit unit = target.unit;
            return CommonWriteTargetData(targetCh, target, comPort, unit);
        }

        /// <summary>
        /// Writes of target data as LvTcpDuv.
        /// </summary>
        /// <param name="targetCh">Target number</param>
        /// <param name="target">Target Data</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage WriteTargetData(int targetCh, LvTcpDuv target, int comPort = 0)
        {
            LuminanceUnit unit = target.unit;
            return CommonWriteTargetData(targetCh, target, comPort, unit);
        }

        /// <summary>
        /// Writes of target data as Lvudvd.
        /// </summary>
        /// <param name="targetCh">Target number</param>
        /// <param name="target">Target Data</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage WriteTargetData(int targetCh, Lvudvd target, int comPort = 0)
        {
            LuminanceUnit unit = target.unit;
            return CommonWriteTargetData(targetCh, target, comPort, unit);
        }

        /// <summary>
        /// Writes of target data as Lvxy.
        /// </summary>
        /// <param name="targetCh">Target number</param>
        /// <param name="target">Target Data</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage WriteTargetData(int targetCh, Lvxy target, int comPort = 0)
        {
            LuminanceUnit unit = target.unit;
            return CommonWriteTargetData(targetCh, target, comPort, unit);
        }

        /// <summary>
        /// Writes of target data as Lv.
        /// </summary>
        /// <param name="targetCh">Target number</param>
        /// <param name="target">Target Data</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage WriteTargetData(int targetCh, Lv target, int comPort = 0)
        {
            LuminanceUnit unit = target.unit;
            return CommonWriteTargetData(targetCh, target, comPort, unit);
        }

        /// <summary>
        /// Reading of target data.
        /// </summary>
        /// <param name="targetCh">Specified in "ReadTargetData" of the Target Data</param>
        /// <param name="target">Specified in "ReadTargetData" stores Target Data</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// </remarks>
        public ReturnMessage CommonReadTargetData(int targetCh, MeasurementData target, int comPort, LuminanceUnit unit)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            deviceJob = FillConnectObject(ref user, "READ_TARGET_DATA", comPort);
            deviceJob.InputSettings = new Dictionary<string, object>();
            ((Dictionary<string, object>)deviceJob.InputSettings).Add("TargetNo", targetCh);
            ((Dictionary<string, object>)deviceJob.InputSettings).Add("TargetColorSpace", (int)target.ColorModeId);
            if (HasLuminanceUnit(target.ColorModeId))
            {
                ((Dictionary<string, object>)deviceJob.InputSettings).Add("LuminanceUnit", (int)unit);
            }
            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);
            // Codes 10 and 25 return before parsing. This leaves the caller's target object
            // unchanged.
            if (!ContainsIdsObjReturnValue(returnMessage.errorCode))
            {
                return returnMessage;
            }
            try
            {
                Dictionary<string, object> dict = new Dictionary<string, object>();
                dict = ((Dictionary<string, object>)businessResponse.OutputValue)["IdsObjReturnValue"] as Dictionary<string, object>;

                // Convert NoData into constants when no target data is output from device.
                if (returnMessage.errorCode == ErrorDefine.ErNoData)
                {
                    returnMessage.errorMessage.Clear();
                    ConvertColorValueToConstant(ref target, 3.4028234663852886e+38);
                    returnMessage.errorCode = ErrorDefine.ErNoData;
                    return returnMessage;
                }
                object dictValue;
                // The date keys are not removed here. ExtractColorValue looks only at the key that
                // matches the enum name, so the extra keys do no harm.
                ExtractColorValue(ref target, ref dict);
                // The name is optional. When the key is missing, the caller's existing Id is kept.
                if (dict.TryGetValue("TargetDataName", out dictValue))
                {
                    target.Id = dictValue.ToString();
                }
                target.Date = ExtractDate(dict, "TargetSet");

                if (returnMessage.errorCode != ErrorDefine.KmSuccess)
                {
                    return returnMessage;
                }

                if (!string.IsNullOrEmpty(businessResponse.FailMessage))
                {
                    returnMessage.errorCode = ErrorDefine.ErReadFailed;
                    return returnMessage;
                }
            }
            catch (KeyNotFoundException e)
            {
                returnMessage.errorMessage.Add(e.Message);
                returnMessage.errorCode = ErrorDefine.ErReadFailed;
                return returnMessage;
            }
            catch (ArgumentException e)
            {
                returnMessage.errorMessage.Add(e.Message);
                returnMessage.errorCode = ErrorDefine.ErNoData;
                return returnMessage;
            }
            catch (Exception e)
            {
                returnMessage.errorMessage.Add(e.Message);
                returnMessage.errorCode = ErrorDefine.ErReadFailed;
                return returnMessage;
            }

            return returnMessage;
        }

        /// <summary>
        /// Reads the target data as XYZ.
        /// </summary>
        /// <param name="targetCh">Target channel</param>
        /// <param name="target">Out Target Data</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object  
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage ReadTargetData(int targetCh, XYZ target, int comPort = 0)
        {
            LuminanceUnit unit = LuminanceUnit.cdm2;
            return CommonReadTargetData(targetCh, target, comPort, unit);
        }

        /// <summary>
        /// Reads the target data as LvDwPe.
        /// </summary>
        /// <param name="targetCh">Target channel</param>
        /// <param name="target">Out Target Data</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object  
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage ReadTargetData(int targetCh, LvDwPe target, int comPort = 0)
        {
            LuminanceUnit unit = target.unit;
            return CommonReadTargetData(targetCh, target, comPort, unit);
        }

        /// <summary>
        /// Reads the target data as LvTcpDuv.
        /// </summary>
        /// <param name="targetCh">Target channel</param>
        /// <param name="target">Out Target Data</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object  
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage ReadTargetData(int targetCh, LvTcpDuv target, int comPort = 0)
        {
            LuminanceUnit unit = target.unit;
            return CommonReadTargetData(targetCh, target, comPort, unit);
        }

        /// <summary>
        /// Reads the target data as Lvudvd.
        /// </summary>
        /// <param name="targetCh">Target channel</param>
        /// <param name="target">Out Target Data</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object  
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage ReadTargetData(int targetCh, Lvudvd target, int comPort = 0)
        {
            LuminanceUnit unit = target.unit;
            return CommonReadTargetData(targetCh, target, comPort, unit);
        }

        /// <summary>
        ///  Reads the target data as Lvxy.
        /// </summary>
        /// <param name="targetCh">Target channel</param>
        /// <param name="target">Out Target Data</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object  
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage ReadTargetData(int targetCh, Lvxy target, int comPort = 0)
        {
            LuminanceUnit unit = target.unit;
            return CommonReadTargetData(targetCh, target, comPort, unit);
        }

        /// <summary>
        ///  Reads the target data as Lv.
        /// </summary>
        /// <param name="targetCh">Target channel</param>
        /// <param name="target">Out Target Data</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object  
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage ReadTargetData(int targetCh, Lv target, int comPort = 0)
        {
            LuminanceUnit unit = target.unit;
            return CommonReadTargetData(targetCh, target, comPort, unit);
        }

        /// <summary>
        /// Deletes the target temporarily.
        /// </summary>
        /// <param name="targetCh">Target channel</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage DeleteTargetData(int targetCh, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            deviceJob = FillConnectObject(ref user, "DELETE_TARGET_DATA", comPort);
            deviceJob.InputSettings = new Dictionary<string, object>();
            ((Dictionary<string, object>)deviceJob.InputSettings).Add("TargetNo", targetCh);

            Dictionary<string, object> dict; object dictValue; int retryCounter = 0;
            do
            {
                businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
                // The value dictionary is read before ConvertResponseMessage runs, because that
                // call removes ResponseCode from the dictionary.
                dict = ((Dictionary<string, object>)businessResponse.OutputValue)["IdsObjReturnValue"] as Dictionary<string, object>;
                retryCounter++;
            }
            while (dict.TryGetValue("ResponseCode", out dictValue) && retryCounter < RetryCount && dictValue.ToString() == "ER2 ");

            ConvertResponseMessage(businessResponse, returnMessage);
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }
            else if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                returnMessage.errorCode = ErrorDefine.ErDeleteFailed;
                return returnMessage;
            }

            return returnMessage;
        }

        /// <summary>
        /// Sets the target number that you want to use of a targeted device without selecting in the UI.
        /// </summary>
        /// <param name="targetCh">Target number</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage SetCurrentTargetCh(int targetCh, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            deviceJob = FillConnectObject(ref user, "SET_CURRENT_TARGET_CH", comPort);
            deviceJob.InputSettings = new Dictionary<string, object>();
            ((Dictionary<string, object>)deviceJob.InputSettings).Add("TargetNo", targetCh);
            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);

            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }
            else if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                returnMessage.errorCode = ErrorDefine.ErSetFailed;
                return returnMessage;
            }
            return returnMessage;
        }

        /// <summary>
        /// Retrieves the set target number.
        /// </summary>
        /// <param name="targetCh">Out targetCh</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage GetCurrentTargetCh(out int targetCh, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            targetCh = 0;
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            deviceJob = FillConnectObject(ref user, "GET_CURRENT_TARGET_CH", comPort);
            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);

            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }
            else if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
                return returnMessage;
            }

            Dictionary<string, object> dict = ((Dictionary<string, object>)businessResponse.OutputValue)["IdsObjReturnValue"] as Dictionary<string, object>;
            if (!dict.ContainsKey("TargetNo"))
            {
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
                return returnMessage;
            }
            // The target number is parsed from its string form, so a boxed number or a numeric
            // string both work.
            targetCh = int.Parse(dict["TargetNo"].ToString());

            return returnMessage;
        }

        /// <summary>
        /// Acquires measurement data saved as sample data.
        /// </summary>
        /// <param name="dataNumber">Sample data number</param>
        /// <param name="measurementData">Out measurementData</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage CommonReadSampleData(int dataNumber, MeasurementData sample, int comPort, LuminanceUnit unit)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            deviceJob = FillConnectObject(ref user, "READ_SAMPLE_DATA", comPort);
            deviceJob.InputSettings = new Dictionary<string, object>();
            ((Dictionary<string, object>)deviceJob.InputSettings).Add("ColorSpace", (int)sample.ColorModeId);
            ((Dictionary<string, object>)deviceJob.InputSettings).Add("SampleDataNo", dataNumber);
            if (HasLuminanceUnit(sample.ColorModeId))
            {
                ((Dictionary<string, object>)deviceJob.InputSettings).Add("LuminanceUnit", (int)unit);
            }
            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);
            // Codes 10 and 25 return before parsing and leave the caller's sample object
            // unchanged.
            if (!ContainsIdsObjReturnValue(returnMessage.errorCode))
            {
                return returnMessage;
            }
            try
            {
                Dictionary<string, object> dict = new Dictionary<string, object>();
                dict = ((Dictionary<string, object>)businessResponse.OutputValue)["IdsObjReturnValue"] as Dictionary<string, object>;

                // Convert NoData into constants when no data is output from device.
                if (returnMessage.errorCode == ErrorDefine.ErNoData)
                {
                    returnMessage.errorMessage.Clear();
                    ConvertColorValueToConstant(ref sample, 3.4028234663852886e+38);
                    return returnMessage;
                }
                sample.Date = ExtractDate(dict, "MeasurementData");
                // Values are copied into the sample before the error checks, so the caller's
                // object can hold partial data even when a failure code is returned.
                ExtractColorValue(ref sample, ref dict);

                if (returnMessage.errorCode != ErrorDefine.KmSuccess)
                {
                    return returnMessage;
                }

                if (!string.IsNullOrEmpty(businessResponse.FailMessage))
                {
                    returnMessage.errorCode = ErrorDefine.ErReadFailed;
                    return returnMessage;
                }

                // The marker scan runs last. A reply that decoded as success but holds a marker
                // value is still reported as no data.
                if (IsNoData(dict))
                {
                    returnMessage.errorCode = ErrorDefine.ErNoData;
                    return returnMessage;
                }

            }
            catch (KeyNotFoundException e)
            {
                returnMessage.errorMessage.Add(e.Message);
                returnMessage.errorCode = ErrorDefine.ErReadFailed;
                return returnMessage;
            }
            catch (ArgumentException e)
            {
                returnMessage.errorMessage.Add(e.Message);
                returnMessage.errorCode = ErrorDefine.ErNoData;
                return returnMessage;
            }
            return returnMessage;
        }

        /// <summary>
        /// Gets sample data as XYZ.
        /// </summary>
        /// <param name="dataNumber">Sample data number</param>
        /// <param name="measurementData">Out sample data as XYZ</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage ReadSampleData(int dataNumber, XYZ sample, int comPort = 0)
        {
            return CommonReadSampleData(dataNumber, sample, comPort, LuminanceUnit.cdm2);
        }

        /// <summary>
        /// Gets sample data as LvDwPe.
        /// </summary>
        /// <param name="dataNumber">Sample data number</param>
        /// <param name="measurementData">Out sample data as LvDwPe</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage ReadSampleData(int dataNumber, LvDwPe sample, int comPort = 0)
        {
            return CommonReadSampleData(dataNumber, sample, comPort, sample.unit);
        }

        /// <summary>
        /// Gets sample data as LvTcpDuv.
        /// </summary>
        /// <param name="dataNumber">Sample data number</param>
        /// <param name="measurementData">Out sample data as LvTcpDuv</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage ReadSampleData(int dataNumber, LvTcpDuv sample, int comPort = 0)
        {
            return CommonReadSampleData(dataNumber, sample, comPort, sample.unit);
        }

        /// <summary>
        /// Gets sample data as Lvudvd.
        /// </summary>
        /// <param name="dataNumber">Sample data number</param>
        /// <param name="measurementData">Out sample data as Lvudvd</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage ReadSampleData(int dataNumber, Lvudvd sample, int comPort = 0)
        {
            return CommonReadSampleData(dataNumber, sample, comPort, sample.unit);
        }

        /// <summary>
        /// Gets sample data as Lvxy.
        /// </summary>
        /// <param name="dataNumber">Sample data number</param>
        /// <param name="measurementData">Out sample data as LvDwxy</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage ReadSampleData(int dataNumber, Lvxy sample, int comPort = 0)
        {
            return CommonReadSampleData(dataNumber, sample, comPort, sample.unit);
        }

        /// <summary>
        /// Gets sample data as Lv.
        /// </summary>
        /// <param name="dataNumber">Sample data number</param>
        /// <param name="measurementData">Out sample data as Lv</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage ReadSampleData(int dataNumber, Lv sample, int comPort = 0)
        {
            return CommonReadSampleData(dataNumber, sample, comPort, sample.unit);
        }

        /// <summary>
        /// Gets measurement data saved as sample data and target data of when the measurement is saved to sample data.
        /// </summary>
        /// <param name="dataNumber">Sample data number</param>
        /// <param name="measurementData">Out measurementData</param>
        /// <param name="targetCh">Out targetCh</param>
        /// <param name="targetData">Out targetData</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage CommonReadSampleData(int dataNumber, MeasurementData sample, out int targetCh, MeasurementData targetData, int comPort, LuminanceUnit unit)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            targetCh = 0;
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            deviceJob = FillConnectObject(ref user, "READ_SAMPLE_DATA_INCLUDE_TARGET", comPort);
            deviceJob.InputSettings = new Dictionary<string, object>();
            ((Dictionary<string, object>)deviceJob.InputSettings).Add("ColorSpace", (int)sample.ColorModeId);
            ((Dictionary<string, object>)deviceJob.InputSettings).Add("SampleDataNo", dataNumber);
            if (HasLuminanceUnit(sample.ColorModeId))
            {
                ((Dictionary<string, object>)deviceJob.InputSettings).Add("LuminanceUnit", (int)unit);
            }
            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);
            // Only ErInvalidParameter stops the call here. Codes such as 10 and 25 go on to
            // parsing and usually end in one of the catch blocks.
            if (returnMessage.errorCode == ErrorDefine.ErInvalidParameter)
            {
                return returnMessage;
            }
            try
            {
                Dictionary<string, object> dict = new Dictionary<string, object>();
                dict = ((Dictionary<string, object>)businessResponse.OutputValue)["IdsObjReturnValue"] as Dictionary<string, object>;

                // Convert NoData into constants when no data is output from device.
                if (returnMessage.errorCode == ErrorDefine.ErNoData)
                {
                    returnMessage.errorMessage.Clear();
                    ConvertColorValueToConstant(ref sample, 3.4028234663852886e+38);
                    return returnMessage;
                }

                sample.Date = ExtractDate(dict, "MeasurementData");
                ExtractColorMode(dict, sample.ColorModeId);
                ExtractColorValue(ref sample, ref dict);
                // Target number 0 means no target was linked to this sample. A message is added,
                // but the code is not changed, and the target fields below are still read.
                if (int.Parse(dict["TargetNo"].ToString()) == 0)
                {
                    returnMessage.errorMessage.Add("No target data");
                }
                targetCh = int.Parse(dict["TargetNo"].ToString());
                targetData.Date = ExtractDate(dict, "TargetSet");
                targetData.Id = dict["TargetDataName"].ToString();
                ExtractColorMode(dict, targetData.ColorModeId);
                // The target values sit in their own nested dictionary under TargetColorValue.
                // That dictionary is keyed by color mode name like the main one.
                Dictionary<string, object> tempTarget = dict["TargetColorValue"] as Dictionary<string, object>;
                ExtractColorValue(ref targetData, ref tempTarget);

                if (returnMessage.errorCode != ErrorDefine.KmSuccess)
                {
                    return returnMessage;
                }

                if (!string.IsNullOrEmpty(businessResponse.FailMessage))
                {
                    returnMessage.errorCode = ErrorDefine.ErReadFailed;
                    return returnMessage;
                }
            }
            catch (KeyNotFoundException e)
            {
                returnMessage.errorMessage.Add(e.Message);
                returnMessage.errorCode = ErrorDefine.ErReadFailed;
                return returnMessage;
            }
            catch (ArgumentException e)
            {
                returnMessage.errorMessage.Add(e.Message);
                returnMessage.errorCode = ErrorDefine.ErNoData;
                return returnMessage;
            }
            return returnMessage;
        }

        /// <summary>
        /// Gets sample data and target data of when the measurement is saved to sample data as XYZ.
        /// </summary>
        /// <param name="dataNumber">Sample data number</param>
        /// <param name="sampleData">Out sampleData</param>
        /// <param name="targetCh">Out targetCh</param>
        /// <param name="targetData">Out targetData</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage ReadSampleData(int dataNumber, XYZ sampleData,out int targetCh, XYZ targetData,  int comPort = 0)
        {
            return CommonReadSampleData(dataNumber, sampleData, out targetCh, targetData, comPort, LuminanceUnit.cdm2);
        }

        /// <summary>
        /// Gets sample data and target data of when the measurement is saved to sample data as Lvxy.
        /// </summary>
        /// <param name="dataNumber">Sample data number</param>
        /// <param name="sampleData">Out sampleData</param>
        /// <param name="targetCh">Out targetCh</param>
        /// <param name="targetData">Out targetData</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage ReadSampleData(int dataNumber, Lvxy sampleData, out int targetCh, Lvxy targetData, int comPort = 0)
        {
            return CommonReadSampleData(dataNumber, sampleData, out targetCh, targetData, comPort, sampleData.unit);
        }

        /// <summary>
        /// Gets sample data and target data of when the measurement is saved to sample data as LvDwPe.
        /// </summary>
        /// <param name="dataNumber">Sample data number</param>
        /// <param name="sampleData">Out sampleData</param>
        /// <param name="targetCh">Out targetCh</param>
        /// <param name="targetData">Out targetData</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage ReadSampleData(int dataNumber, LvDwPe sampleData, out int targetCh, LvDwPe targetData, int comPort = 0)
        {
            return CommonReadSampleData(dataNumber, sampleData, out targetCh, targetData, comPort, sampleData.unit);
        }

        /// <summary>
        /// Gets sample data and target data of when the measurement is saved to sample data as Lvudvd.
        /// </summary>
        /// <param name="dataNumber">Sample data number</param>
        /// <param name="sampleData">Out sampleData</param>
        /// <param name="targetCh">Out targetCh</param>
        /// <param name="targetData">Out targetData</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage ReadSampleData(int dataNumber, Lvudvd sampleData, out int targetCh, Lvudvd targetData, int comPort = 0)
        {
            return CommonReadSampleData(dataNumber, sampleData, out targetCh, targetData, comPort, sampleData.unit);
        }

        /// <summary>
        /// Gets sample data and target data of when the measurement is saved to sample data as LvTcpDuv.
        /// </summary>
        /// <param name="dataNumber">Sample data number</param>
        /// <param name="sampleData">Out sampleData</param>
        /// <param name="targetCh">Out targetCh</param>
        /// <param name="targetData">Out targetData</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage ReadSampleData(int dataNumber, LvTcpDuv sampleData, out int targetCh, LvTcpDuv targetData, int comPort = 0)
        {
            return CommonReadSampleData(dataNumber, sampleData, out targetCh, targetData, comPort, sampleData.unit);
        }

        /// <summary>
        /// Gets sample data and target data of when the measurement is saved to sample data as Lv.
        /// </summary>
        /// <param name="dataNumber">Sample data number</param>
        /// <param name="sampleData">Out sampleData</param>
        /// <param name="targetCh">Out targetCh</param>
        /// <param name="targetData">Out targetData</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage ReadSampleData(int dataNumber, Lv sampleData, out int targetCh, Lv targetData, int comPort = 0)
        {
            return CommonReadSampleData(dataNumber, sampleData, out targetCh, targetData, comPort, sampleData.unit);
        }

        /// <summary>
        /// Gets Measurement data saved as sample data and detailed data of the measurement.
        /// </summary>
        /// <param name="dataNumber">Sample data number</param>
        /// <param name="measurementData">Out measurementData</param>
        /// <param name="detailedData">Out detailedData</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage CommonReadSampleData(int dataNumber, MeasurementData sample, out Dictionary<string, object> detailedData, int comPort, LuminanceUnit unit)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            detailedData = new Dictionary<string, object>();
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            deviceJob = FillConnectObject(ref user, "READ_SAMPLE_DATA_INCLUDE_CONDITION", comPort);
            deviceJob.InputSettings = new Dictionary<string, object>();
            ((Dictionary<string, object>)deviceJob.InputSettings).Add("ColorSpace", (int)sample.ColorModeId);
            ((Dictionary<string, object>)deviceJob.InputSettings).Add("SampleDataNo", dataNumber);
            if (HasLuminanceUnit(sample.ColorModeId))
            {
                ((Dictionary<string, object>)deviceJob.InputSettings).Add("LuminanceUnit", (int)unit);
            }
            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            // No early return on error codes follows. Parsing always runs, and the error code is
            // checked only after the detailed data has been built.
            ConvertResponseMessage(businessResponse, returnMessage);
            try
            {
                Dictionary<string, object> dict = new Dictionary<string, object>();
                dict = ((Dictionary<string, object>)businessResponse.OutputValue)["IdsObjReturnValue"] as Dictionary<string, object>;

                // Convert NoData into constants when no data is output from device.
                if (returnMessage.errorCode == ErrorDefine.ErNoData)
                {
                    returnMessage.errorMessage.Clear();
                    ConvertColorValueToConstant(ref sample, 3.4028234663852886e+38);
                    return returnMessage;
                }
                sample.Date = ExtractDate(dict, "MeasurementData");
                ExtractColorMode(dict, sample.ColorModeId);
                ExtractColorValue(ref sample, ref dict);
                // ColorSpace and LuminanceUnit are added to the response because
                // ExtractDetailedData reads them to build a typed TargetData. If the response
                // already has either key, Add throws ArgumentException, which this method does not
                // catch.
                dict.Add("ColorSpace", sample.ColorModeId);
                dict.Add("LuminanceUnit", unit);
                ExtractColorValue(ref sample, ref dict);
                // The detailed data dictionary is built even when the code checked below is not
                // success. The caller can get both.
                detailedData = ExtractDetailedData(dict);

                if (returnMessage.errorCode != ErrorDefine.KmSuccess)
                {
                    return returnMessage;
                }

                if (!string.IsNullOrEmpty(businessResponse.FailMessage))
                {
                    returnMessage.errorCode = ErrorDefine.ErReadFailed;
                    return returnMessage;
                }
            }
            catch (KeyNotFoundException e)
            {
                returnMessage.errorMessage.Add(e.Message);
                returnMessage.errorCode = ErrorDefine.ErReadFailed;
                return returnMessage;
            }
            return returnMessage;
        }

        /// <summary>
        /// Gets Measurement data saved as sample data in the XYZ and detailed data of the measurement.
        /// </summary>
        /// <param name="dataNumber">Sample data number</param>
        /// <param name="measurementData">Out measurementData(XYZ)</param>
        /// <param name="detailedData">Out detailedData</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage ReadSampleData(int dataNumber, XYZ sampleData, out Dictionary<string, object> detailedData, int comPort = 0)
        {
            return CommonReadSampleData(dataNumber, sampleData, out detailedData, comPort, LuminanceUnit.cdm2);
        }

        /// <summary>
        /// Gets Measurement data saved as sample data in the Lvxy and detailed data of the measurement.
        /// </summary>
        /// <param name="dataNumber">Sample data number</param>
        /// <param name="measurementData">Out measurementData(Lvxy)</param>
        /// <param name="detailedData">Out detailedData</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage ReadSampleData(int dataNumber, Lvxy sampleData, out Dictionary<string, object> detailedData, int comPort = 0)
        {
            return CommonReadSampleData(dataNumber, sampleData, out detailedData, comPort, sampleData.unit);
        }

        /// <summary>
        /// Gets Measurement data saved as sample data in the LvDpPe and detailed data of the measurement.
        /// </summary>
        /// <param name="dataNumber">Sample data number</param>
        /// <param name="measurementData">Out measurementData(LvDwPe)</param>
        /// <param name="detailedData">Out detailedData</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage ReadSampleData(int dataNumber, LvDwPe sampleData, out Dictionary<string, object> detailedData, int comPort = 0)
        {
            return CommonReadSampleData(dataNumber, sampleData, out detailedData, comPort, sampleData.unit);
        }

        /// <summary>
        /// Gets Measurement data saved as sample data in the LvTcpDuv and detailed data of the measurement.
        /// </summary>
        /// <param name="dataNumber">Sample data number</param>
        /// <param name="measurementData">Out measurementData(LvTcpDuv)</param>
        /// <param name="detailedData">Out detailedData</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage ReadSampleData(int dataNumber, LvTcpDuv sampleData, out Dictionary<string, object> detailedData, int comPort = 0)
        {
            return CommonReadSampleData(dataNumber, sampleData, out detailedData, comPort, sampleData.unit);
        }

        /// <summary>
        /// Gets Measurement data saved as sample data in the Lvudvd and detailed data of the measurement.
        /// </summary>
        /// <param name="dataNumber">Sample data number</param>
        /// <param name="measurementData">Out measurementData(Lvudvd)</param>
        /// <param name="detailedData">Out detailedData</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage ReadSampleData(int dataNumber, Lvudvd sampleData, out Dictionary<string, object> detailedData, int comPort = 0)
        {
            return CommonReadSampleData(dataNumber, sampleData, out detailedData, comPort, sampleData.unit);
        }

        /// <summary>
        /// Gets Measurement data saved as sample data in the Lv and detailed data of the measurement.
        /// </summary>
        /// <param name="dataNumber">Sample data number</param>
        /// <param name="measurementData">Out measurementData(Lv)</param>
        /// <param name="detailedData">Out detailedData</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage ReadSampleData(int dataNumber, Lv sampleData, out Dictionary<string, object> detailedData, int comPort = 0)
        {
            return CommonReadSampleData(dataNumber, sampleData, out detailedData, comPort, sampleData.unit);
        }

        /// <summary>
        /// Deletes the sample data.
        /// </summary>
        /// <param name="dataNumber">Sample data number</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage DeleteSampleData(int dataNumber, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            deviceJob = FillConnectObject(ref user, "DELETE_SAMPLE_DATA", comPort);
            deviceJob.InputSettings = new Dictionary<string, object>();
            ((Dictionary<string, object>)deviceJob.InputSettings).Add("SampleDataNo", dataNumber);

            Dictionary<string, object> dict; object dictValue; int retryCounter = 0;
            do
            {
                businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
                // This read happens before ConvertResponseMessage for the same reason as in
                // DeleteTargetData: ResponseCode is removed from the dictionary there.
                dict = ((Dictionary<string, object>)businessResponse.OutputValue)["IdsObjReturnValue"] as Dictionary<string, object>;
                retryCounter++;
            }
            while (dict.TryGetValue("ResponseCode", out dictValue) && retryCounter < RetryCount && dictValue.ToString() == "ER2 ");

            ConvertResponseMessage(businessResponse, returnMessage);
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }
            else if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                returnMessage.errorCode = ErrorDefine.ErDeleteFailed;
                return returnMessage;
            }

            return returnMessage;
        }

        /// <summary>
        /// Acquires the total number of sample data saved in LS-100.
        /// </summary>
        /// <param name="dataNum">Out dataNum</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage GetNumberOfSampleData(out int dataNum, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            dataNum = 0;
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            deviceJob = FillConnectObject(ref user, "GET_NO_OF_SAMPLE_DATA", comPort);
            deviceJob.InputSettings = new Dictionary<string, object>();

            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }
            else if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
                return returnMessage;
            }

            Dictionary<string, object> dict = ((Dictionary<string, object>)businessResponse.OutputValue)["IdsObjReturnValue"] as Dictionary<string, object>;
            if (!dict.ContainsKey("StoredSampleDataNum"))
            {
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
                return returnMessage;
            }
            dataNum = int.Parse(dict["StoredSampleDataNum"].ToString());
            return returnMessage;
        }

        /// <summary>
        /// Gets the measured value of LS-100 display.
        /// </summary>
        /// <param name="displayValue">Get measurement value</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage ReadDisplayValue(out MeasurementData displayValue, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            displayValue = new MeasurementData();
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            deviceJob = FillConnectObject(ref user, "READ_DISPLAY_VALUE", comPort);

            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }
            else if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                returnMessage.errorCode = ErrorDefine.ErReadFailed;
                return returnMessage;
            }

            Dictionary<string, object> dict = new Dictionary<string, object>();
            dict = ((Dictionary<string, object>)businessResponse.OutputValue)["IdsObjReturnValue"] as Dictionary<string, object>;
            // The display reports its own color space. The returned data takes that mode, whatever
            // mode the caller uses elsewhere.
            displayValue.ColorModeId = (ColorMode)int.Parse(dict["ColorSpace"].ToString());
            List<string> colorSpaceList = ColorSpaceList.GetList(displayValue.ColorModeId);

            bool isNoDataFlag = true;
            // Channel keys are numbered from 1 in ColorSpaceList order. For example, a
            // three-channel mode reads DisplaySampleValue1 to DisplaySampleValue3.
            for (int count = 0; count < colorSpaceList.Count; count++)
            {
                // The display counts as having data if at least one channel is below the marker.
                // Only when all channels hold the marker is ErNoData returned.
                if ((double)dict["DisplaySampleValue" + (count + 1).ToString()] < 3.4028234663852886e+38)
                {
                    isNoDataFlag = false;
                }
                displayValue.ColorSpaceValue.Add(colorSpaceList[count], (double)dict["DisplaySampleValue" + (count + 1).ToString()]);
            }

            if (isNoDataFlag)
            {
                returnMessage.errorCode = ErrorDefine.ErNoData;
                return returnMessage;
            }
            return returnMessage;
        }
        #endregion General

        #region Internal Method
        /// <summary>
        /// In the communication port that can be connected, FunctionGetDeviceList acquired, and searches the lower port.
        /// </summary>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>COM number of the instrument to connect to (there are no eligible COM ports '0').</returns>
        protected int FindDevice()
        {
            Dictionary<int, string> deviceList = new Dictionary<int, string>();
            // The return code of GetDeviceList is ignored. On failure the list is empty and 0 is
            // returned.
            GetDeviceList(out deviceList);
            if (deviceList.Count != 0)
            {
                List<int> portList = new List<int>(deviceList.Keys);
                // The keys are sorted so the lowest port number wins. For example, ports 7, 3 and
                // 12 give 3.
                portList.Sort();
                return portList.ElementAt(0);
            }
            return 0;
        }

       /// <summary>
        /// Determines whether the luminance unit is required.
        /// </summary>
        /// <param name="colorMode">Color mode</param>
        /// <returns>
        /// If luminance unit is required (true), if the luminance unit is not required (false)
        /// </returns>
        protected bool HasLuminanceUnit(ColorMode colorMode)
        {
            // Only the Lv-based modes carry a luminance unit. XYZ and any unlisted mode return
            // false, so no LuminanceUnit key is sent for them.
            switch (colorMode)
            {
                case ColorMode.Lvxy:
                case ColorMode.Lvudvd:
                case ColorMode.LvTcpDuv:
                case ColorMode.LvDwPe:
                case ColorMode.Lv:
                    return true;
                case ColorMode.XYZ:
                default:
                    return false;
            }
        }

        /// <summary>
        /// Delete date key from dictionary
        /// </summary>
        /// <param name="dict">Delete Dictionary</param>
        protected void DeleteDateInDictionary(Dictionary<string, object> dict)
        {
            // Measurement date
            if (dict.ContainsKey("MeasurementData_Year"))
            {
                // All three date groups are removed, whichever kind of record this is. Keys that
                // are absent are skipped.
                dict.Remove("MeasurementData_Year");
            }
            if (dict.ContainsKey("MeasurementData_Month"))
            {
                dict.Remove("MeasurementData_Month");
            }
            if (dict.ContainsKey("MeasurementData_Date"))
            {
                dict.Remove("MeasurementData_Date");
            }
            if (dict.ContainsKey("MeasurementData_Hour"))
            {
                dict.Remove("MeasurementData_Hour");
            }
            if (dict.ContainsKey("MeasurementData_Minute"))
            {
                dict.Remove("MeasurementData_Minute");
            }
            if (dict.ContainsKey("MeasurementData_Second"))
            {
                dict.Remove("MeasurementData_Second");
            }

            // Target date
            if (dict.ContainsKey("TargetSet_Year"))
            {
                dict.Remove("TargetSet_Year");
            }
            if (dict.ContainsKey("TargetSet_Month"))
            {
                dict.Remove("TargetSet_Month");
            }
            if (dict.ContainsKey("TargetSet_Date"))
            {
                dict.Remove("TargetSet_Date");
            }
            if (dict.ContainsKey("TargetSet_Hour"))
            {
                dict.Remove("TargetSet_Hour");
            }
            if (dict.ContainsKey("TargetSet_Minute"))
            {
                dict.Remove("TargetSet_Minute");
            }
            if (dict.ContainsKey("TargetSet_Second"))
            {
                dict.Remove("TargetSet_Second");
            }

            // Calibration date
            if (dict.ContainsKey("UserCalibration_Year"))
            {
                dict.Remove("UserCalibration_Year");
            }
            if (dict.ContainsKey("UserCalibration_Month"))
            {
                dict.Remove("UserCalibration_Month");
            }
            if (dict.ContainsKey("UserCalibration_Date"))
            {
                dict.Remove("UserCalibration_Date");
            }
            if (dict.ContainsKey("UserCalibration_Hour"))
            {
                dict.Remove("UserCalibration_Hour");
            }
            if (dict.ContainsKey("UserCalibration_Minute"))
            {
                dict.Remove("UserCalibration_Minute");
            }
            if (dict.ContainsKey("UserCalibration_Second"))
            {
                dict.Remove("UserCalibration_Second");
            }
        }

        /// <summary>
        /// Fills the connect object.
        /// </summary>
        /// <param name="deviceJob">DeviceJob object that connects the device.</param>
        /// <param name="user">UserIdentity object for user identification.</param>
        /// <param name="functionalityName">Function name to be executed.</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>Object that Device job filled</returns>
        protected DeviceJob FillConnectObject(ref UserIdentity user, string functionalityName, int comPort = 0)
        {
            DeviceJob deviceJob = new DeviceJob();
            deviceJob.InputSettings = new Dictionary<string, object>();
            // The job starts as "NEW" with empty settings. Callers replace InputSettings when they
            // need to send parameters.
            deviceJob.JobStatus = "NEW";
            try
            {
                // Tenant, instrument and user always come from the context identity, not from the
                // values already on user.
                user.TenantId = UIContextService.UserIdentityObj.TenantId;
                user.InstrumentId = UIContextService.UserIdentityObj.InstrumentId;
                user.UserId = UIContextService.UserIdentityObj.UserId;

                // DeviceJob
                deviceJob.TenantId = user.TenantId;
                deviceJob.FunctionalityName = functionalityName;
                deviceJob.InstrumentCode = user.InstrumentId;
                deviceJob.FromUserID = user.UserId;
                // Port 0 means use the port stored at Connect. A null stored port leaves
                // user.ComPort null.
                if (comPort == 0)
                {
                    if (UIContextService.UserIdentityObj.ComPort == null)
                    {
                        user.ComPort = null;
                    }
                    else
                    {
                        user.ComPort = String.Copy(UIContextService.UserIdentityObj.ComPort);
                    }
                }
                else
                {
                    // A given port is formatted as "COM" plus the number. For example, 4 gives
                    // "COM4". A negative number gives a string such as "COM-1".
                    user.ComPort = String.Copy("COM" + comPort.ToString());
                }
            }
            catch (NullReferenceException)
            {
                // Because it is the required behavior, it is not described. 
                return deviceJob;
            }
            return deviceJob;
        }

        /// <summary>
        /// Fills the connect object.
        /// </summary>
        /// <param name="deviceJob">DeviceJob object that connects the device.</param>
        /// <param name="user">UserIdentity object for user identification.</param>
        /// <param name="functionalityName">Function name to be executed.</param>
        /// <returns>Object that Device job filled</returns>
        protected DeviceJob FillConnectObject(ref UserIdentity user, string functionalityName)
        {
            DeviceJob deviceJob = new DeviceJob();
            deviceJob.InputSettings = new Dictionary<string, object>();
            deviceJob.JobStatus = "NEW";
            try
            {
                user.TenantId = UIContextService.UserIdentityObj.TenantId;
                user.InstrumentId = UIContextService.UserIdentityObj.InstrumentId;
                user.UserId = UIContextService.UserIdentityObj.UserId;

                // DeviceJob
                deviceJob.TenantId = user.TenantId;
                deviceJob.FunctionalityName = functionalityName;
                deviceJob.InstrumentCode = user.InstrumentId;
                deviceJob.FromUserID = user.UserId;
            }
            catch (NullReferenceException)
            {
                // Because it is the required behavior, it is not described. 
                return deviceJob;
            }
            return deviceJob;
        }

        /// <summary>
        /// Check for valid com port 
        /// </summary>
        /// <param name="comPort">COM port number to check</param>
        /// <returns>Error Message Object</returns>
        protected ReturnMessage CheckValidComPort(int comPort)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            // Port 0 resolves to the connected port. If nothing is connected, the call fails
            // before the range check.
            if (comPort == 0)
            {
                if (UIContextService.UserIdentityObj.ComPort == null)
                {
                    returnMessage.errorCode = ErrorDefine.ErNoConnect;
                    returnMessage.errorMessage.Add("There is no measuring instrument that is connected");
                    return returnMessage;
                }
                // The stored port string "COMn" is parsed back to n.
                comPort = int.Parse(UIContextService.UserIdentityObj.ComPort.Replace("COM", ""));
            }
            // Any number at or above LowerComPortNumber, which is -3, passes the range check. The
            // bound is inclusive.
            if (!IsvalidRangeComPort(comPort))
            {
                returnMessage.errorCode = ErrorDefine.ErNoConnect;
                returnMessage.errorMessage.Add("The number of selected COM is invalid");
                return returnMessage;
            }
            // A non-zero port must either equal Target.All or match the connected port. For
            // example, asking for COM5 while COM3 is connected fails with ErNoConnect.
            if (!IsConnectingComPort(comPort))
            {
                returnMessage.errorCode = ErrorDefine.ErNoConnect;
                returnMessage.errorMessage.Add("There is no measuring instrument that is connected with selected COM");
                return returnMessage;
            }
            returnMessage.errorCode = ErrorDefine.KmSuccess;
            return returnMessage;
        }

        /// <summary>
        /// Check for valid com port range
        /// </summary>
        /// <param name="comPort">COM port number to check</param>
        /// <returns>
        /// Whether or not the com port is in the correct range
        /// </returns>
        protected bool IsvalidRangeComPort(int comPort)
        {
            return comPort >= LowerComPortNumber;
        }

        /// <summary>
        /// Compares the port of the correct port number and UserIdentityObj.
        /// </summary>
        /// <param name="comPort">COM port number compared</param>
        /// <returns>
        /// If they match (true), a mismatch case (false)
        /// </returns>
        protected bool IsConnectingComPort(int comPort)
        {
            // With no stored port, nothing matches, not even Target.All.
            if (UIContextService.UserIdentityObj.ComPort == null)
            {
                return false;
            }
            // Target.All passes whatever the stored port is, as long as some port is connected.
            if (comPort.Equals(Target.All))
            {
                return true;
            }
            if (comPort.Equals(int.Parse(UIContextService.UserIdentityObj.ComPort.Replace("COM", ""))))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true if at least one key has been registered in dictionary
        /// </summary>
        /// <typeparam name="K">Key type</typeparam>
        /// <typeparam name="V">Value type</typeparam>
        /// <param name="dic">Check Dictionary</param>
        /// <returns>
        /// Whether there is key of dictionary (true), no key (false)
        /// </returns>
        protected bool IsEmpty<K, V>(Dictionary<K, V> dic)
        {
            // A null dictionary counts as empty.
            return dic == null || dic.Count == 0;
        }

        /// <summary>
        /// Convert business proxy response message, which is business error to ReturnMessage object
        /// </summary>
        /// <param name="businessResponse">Business layer to return type.</param>
        /// <param name="returnMessage">Return type of each method.</param>
        protected void ConvertResponseMessage(DeviceJobResponse businessResponse, ReturnMessage returnMessage)
        {
            try
            {
                // FailMessage is added first, even when it is null, so errorMessage can contain a
                // null entry. Some branches below clear it.
                returnMessage.errorMessage.Add(businessResponse.FailMessage);

                string deviceStatus, responseCode;

                // The communication status check comes first. A communication error overrides
                // everything else and ends decoding with ErNoConnect.
                if (((Dictionary<string, object>)businessResponse.OutputValue).ContainsKey("IDS_OBJ_VIEW_COMM_STATUS"))
                {
                    ViewCommunicationStatus _connectionStatus = ((Dictionary<string, object>)businessResponse.OutputValue)["IDS_OBJ_VIEW_COMM_STATUS"] as ViewCommunicationStatus;
                    if (_connectionStatus.CommunicationErrorCode.Equals("IDS_MS_COM_ERR"))
                    {
                        returnMessage.errorCode = ErrorDefine.ErNoConnect;
                        return;
                    }
                }

                if (businessResponse.FailMessage != null)
                {
                    // These FailMessage texts are matched as substrings, in this order. Only the
                    // color space case clears the messages.
                    if (businessResponse.FailMessage.Contains("Invalid colorspace error"))
                    {
                        returnMessage.errorMessage.Clear();
                        returnMessage.errorCode = ErrorDefine.ErInvalidParameter;
                        return;
                    }

                    if (businessResponse.FailMessage.Contains("Invert Calculate"))
                    {
                        returnMessage.errorCode = ErrorDefine.ErInvalidParameter;
                        return;
                    }

                    if (businessResponse.FailMessage.Contains("Color space value is out of range."))
                    {
                        returnMessage.errorCode = ErrorDefine.ErOutOfRangeValue;
                        return;
                    }
                }

                Dictionary<string, object> dict = new Dictionary<string, object>();
                dict = ((Dictionary<string, object>)businessResponse.OutputValue)["IdsObjReturnValue"] as Dictionary<string, object>;
                // Responses without DeviceStatus carry no device code. The error code is left as
                // ReturnMessage set it, so callers then check FailMessage.
                if (!dict.ContainsKey("DeviceStatus"))
                {
                    return;
                }


                // ResponseCode is assumed to be present whenever DeviceStatus is. If it is
                // missing, the indexer throws, the catch below swallows it, and the code stays
                // unchanged.
                deviceStatus = dict["DeviceStatus"] as string;
                responseCode = dict["ResponseCode"] as string;

                IdentifyResponseCode(responseCode, deviceStatus, returnMessage);
                // Both status keys are removed after decoding, so later parsing of
                // IdsObjReturnValue sees only data keys.
                dict.Remove("DeviceStatus");
                dict.Remove("ResponseCode");
            }
            catch (Exception)
            {
                // Because it is the required behavior, it is not described.
                return;
            }
        }

        /// <summary>
        /// Translates a responseCode and deviceStatus number to a ReturnMessage object.
        /// </summary>
        /// <param name="responseCode">Processing result command.</param>
        /// <param name="deviceStatus">Processing result status.</param>
        /// <param name="returnMessage">ReturnMessage for show errorMessage.</param>
        protected void IdentifyResponseCode(string responseCode, string deviceStatus, ReturnMessage returnMessage)
        {
            // Decoding starts from success. Only the cases below set a failure code.
            returnMessage.errorCode = ErrorDefine.KmSuccess;
            try
            {
                // The status is parsed as uint first, so the value 2^31 = 2147483648 can be seen.
                // That value means invalid parameter, and it returns before the int parse below,
                // which would overflow on it.
                uint statusValue = uint.Parse(deviceStatus);
                if (statusValue.Equals((uint)Math.Pow(2, 31)))
                {
                    returnMessage.errorCode = ErrorDefine.ErInvalidParameter;
                    return;
                }

                // int.Parse throws OverflowException for any status above 2147483647 other than
                // 2^31. That case ends in error code 9998.
                int[] targetValue = { int.Parse(deviceStatus) };
                // BitArray built from an int stores bit 0 as the least significant bit. For
                // example, status 257 sets bits 0 and 8.
                BitArray bits = new BitArray(targetValue);
                switch (responseCode)
                {

                    // "OK  " and "WR1 " keep success. All codes are four characters with trailing
                    // spaces.
                    case "OK  ":
                    case "WR1 ":
                        break;

                    // ER1 bits only add messages and leave errorCode at success. Callers rely on
                    // the FailMessage check to notice them.
                    case "ER1 ":
                        if (bits[0])
                        {
                            returnMessage.errorMessage.Add("Battery voltage reduction");
                        }
                        if (bits[1])
                        {
                            returnMessage.errorMessage.Add("Battery fault");
                        }
                        if (bits[2])
                        {
                            returnMessage.errorMessage.Add("Memory error");
                        }
                        if (bits[3])
                        {
                            returnMessage.errorMessage.Add("Factory calibration error");
                        }
                        if (bits[4])
                        {
                            returnMessage.errorMessage.Add("No Factory calibration data");
                        }
                        if (bits[5])
                        {
                            returnMessage.errorMessage.Add("Measurement data error");
                        }
                        if (bits[6])
                        {
                            returnMessage.errorMessage.Add("Target data error");
                        }
                        if (bits[7])
                        {
                            returnMessage.errorMessage.Add("User calibration error");
                        }
                        if (bits[8])
                        {
                            returnMessage.errorMessage.Add("The Body setting error");
                        }
                        if (bits[9])
                        {
                            returnMessage.errorMessage.Add("error9");
                        }
                        if (bits[10])
                        {
                            returnMessage.errorMessage.Add("error10");
                        }
                        if (bits[11])
                        {
                            returnMessage.errorMessage.Add("error11");
                        }
                        if (bits[12])
                        {
                            returnMessage.errorMessage.Add("error12");
                        }
                        if (bits[13])
                        {
                            returnMessage.errorMessage.Add("error13");
                        }
                        if (bits[14])
                        {
                            returnMessage.errorMessage.Add("AD converter error");
                        }
                        if (bits[15])
                        {
                            returnMessage.errorMessage.Add("error15");
                        }
                        if (bits[16])
                        {
                            returnMessage.errorMessage.Add("error16");
                        }
                        if (bits[17])
                        {
                            returnMessage.errorMessage.Add("Charge control error");
                        }
                        if (bits[18])
                        {
                            returnMessage.errorMessage.Add("Light control error");
                        }
                        if (bits[19])
                        {
                            returnMessage.errorMessage.Add("error19");
                        }
                        if (bits[20])
                        {
                            returnMessage.errorMessage.Add("error20");
                        }
                        if (bits[21])
                        {
                            returnMessage.errorMessage.Add("Shutter error");
                        }
                        if (bits[22])
                        {
                            returnMessage.errorMessage.Add("Filter error");
                        }
                        if (bits[23])
                        {
                            returnMessage.errorMessage.Add("Measurement area error");
                        }
                        if (bits[24])
                        {
                            returnMessage.errorMessage.Add("Fan error");
                        }
                        if (bits[25])
                        {
                            returnMessage.errorMessage.Add("error25");
                        }
                        if (bits[26])
                        {
                            returnMessage.errorMessage.Add("error26");
                        }
                        if (bits[27])
                        {
                            returnMessage.errorMessage.Add("error27");
                        }
                        if (bits[28])
                        {
                            returnMessage.errorMessage.Add("error28");
                        }
                        if (bits[29])
                        {
                            returnMessage.errorMessage.Add("Sub system error");
                        }
                        if (bits[30])
                        {
                            returnMessage.errorMessage.Add("Version error");
                        }
                        if (bits[31])
                        {
                            returnMessage.errorMessage.Add("Please reboot");
                        }
                        break;

                    // ER2 bits are tested in rising order, and each one that sets a code
                    // overwrites the earlier one. For example, bits 8 and 27 together end as
                    // ErInstrumentProcessing.
                    case "ER2 ":
                        if (bits[0])
                        {
                            returnMessage.errorMessage.Add("Insufficient light intensity of white Calibration ");
                        }
                        if (bits[1])
                        {
                            returnMessage.errorMessage.Add("Insufficient light intensity of zero calibration");
                        }
                        if (bits[2])
                        {
                            returnMessage.errorMessage.Add("No zero calibration");
                        }
                        if (bits[3])
                        {
                            returnMessage.errorMessage.Add("No white calibration");
                        }
                        if (bits[4])
                        {
                            returnMessage.errorMessage.Add("Finder left open");
                        }
                        if (bits[5])
                        {
                            returnMessage.errorMessage.Add("geometry error");
                        }
                        if (bits[6])
                        {
                            returnMessage.errorMessage.Add("Over flow");
                        }
                        if (bits[7])
                        {
                            returnMessage.errorMessage.Add("Under");
                        }
                        if (bits[8])
                        {
                            returnMessage.errorMessage.Add("Range error");
                            returnMessage.errorCode = ErrorDefine.ErMeasurementFailed;
                        }
                        if (bits[9])
                        {
                            returnMessage.errorMessage.Add("Outer sync signal error");
                        }
                        if (bits[13])
                        {
                            returnMessage.errorMessage.Add("User calibration ch error");
                        }
                        if (bits[14])
                        {
                            returnMessage.errorMessage.Add("Target error");
                        }
                        // Bit 15 sets a calculation failure and adds no message.
                        if (bits[15])
                        {
                            returnMessage.errorCode = ErrorDefine.ErCalcFailed;
                        }
                        if (bits[19])
                        {
                            returnMessage.errorMessage.Add("Remote error");
                        }
                        // Bit 20 is the device's way of saying "no data". The read methods turn it
                        // into the marker value in the caller's object.
                        if (bits[20])
                        {
                            returnMessage.errorCode = ErrorDefine.ErNoData;
                        }
                        if (bits[21])
                        {
                            returnMessage.errorMessage.Add("It is impossible of a setting change");
                            returnMessage.errorCode = ErrorDefine.ErSetFailed;
                        }
                        if (bits[26])
                        {
                            returnMessage.errorMessage.Add("check sum error");
                        }
                        if (bits[27])
                        {
                            returnMessage.errorMessage.Add("The instrument is in processing");
                            returnMessage.errorCode = ErrorDefine.ErInstrumentProcessing;
                        }
                        if (bits[28])
                        {
                            returnMessage.errorMessage.Add("No support command");
                            returnMessage.errorCode = ErrorDefine.ErCannotCommand;
                        }
                        if (bits[29])
                        {
                            returnMessage.errorMessage.Add("Packet error");
                        }
                        if (bits[30])
                        {
                            returnMessage.errorMessage.Add("ID error");
                        }
                        if (bits[31])
                        {
                            returnMessage.errorMessage.Add("Range over");
                            returnMessage.errorCode = ErrorDefine.ErInvalidParameter;
                        }
                        break;

                    // An unknown response code is treated as a lost connection.
                    default:
                        returnMessage.errorMessage.Add("error0");
                        returnMessage.errorCode = ErrorDefine.ErNoConnect;
                        break;
                }
            }
            catch (OverflowException e)
            {
                returnMessage.errorMessage.Add(e.Message);
                returnMessage.errorCode = 9998;
            }
            catch (Exception e)
            {
                returnMessage.errorMessage.Add(e.Message);
                returnMessage.errorCode = 9999;
            }
        }

        /// <summary>
        /// Verify process result of the communication error.
        /// </summary>
        /// <param name="deviceJobResponse">Business layer Response.</param>
        /// <returns>If there is a communication error is true, false if there is no communication error.</returns>
        protected bool HasCommunicationError(DeviceJobResponse deviceJobResponse)
        {
            // Any presence of the communication status key counts as an error, whatever it
            // contains.
            if (((Dictionary<string, object>)deviceJobResponse.OutputValue).ContainsKey("IDS_OBJ_VIEW_COMM_STATUS"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Extracts the color value from the dictionary and stores it in MeasurementData
        /// </summary>
        /// <param name="measurementData">Store a value of outputDict</param>
        /// <param name="outputDict">Dictionary object to be  Extracted</param>
        protected void ExtractColorValue(ref MeasurementData measurementData, ref Dictionary<string, object> outputDict)
        {
            foreach (KeyValuePair<string, object> dict in outputDict)
            {
                // Only the nested dictionary keyed by the enum name of the data's own mode is
                // read. Values for other modes in the response are ignored.
                if (dict.Key == measurementData.ColorModeId.ToString())
                {
                    List<string> colorSpaceList = ColorSpaceList.GetList(measurementData.ColorModeId);
                    foreach (string colorSpace in colorSpaceList)
                    {
                        Dictionary<string, object> dictTemp = dict.Value as Dictionary<string, object>;
                        // Channels are written by indexer, so existing keys are overwritten and
                        // missing ones are added. The nested values must be boxed doubles.
                        measurementData.ColorSpaceValue[colorSpace] = (double)dictTemp[colorSpace];
                    }
                }
            }
        }

        /// <summary>
        /// Extracts the date from the dictionary.
        /// </summary>
        /// <param name="dateDict">A Dictionary which has date data.</param>
        /// <param name="kindOfDate">Key which specify the date you want to get (measurement date, target setting date, calibration date)</param>
        /// <returns>Date</returns>
        protected DateTime ExtractDate(Dictionary<string, object> dateDict, string kindOfDate)
        {
            DateTime dateTime;
            try
            {
                // The six keys are "<kind>_Year", "_Month", "_Date", "_Hour", "_Minute" and
                // "_Second". A missing or invalid part gives default(DateTime), not an exception.
                dateTime = new DateTime(int.Parse(dateDict[kindOfDate + "_Year"].ToString()),
                int.Parse(dateDict[kindOfDate + "_Month"].ToString()),
                int.Parse(dateDict[kindOfDate + "_Date"].ToString()),
                int.Parse(dateDict[kindOfDate + "_Hour"].ToString()),
                int.Parse(dateDict[kindOfDate + "_Minute"].ToString()),
                int.Parse(dateDict[kindOfDate + "_Second"].ToString()));

                //Handle format of year changes (we received the 2 digit year as output for CIE measurents, For ex: 17/4/17. So added 2000 to 17 to convert it to 2017.
                if (dateTime.Year.ToString().Length < 4)
                {
                    dateTime = dateTime.AddYears(2000);
                }
                return dateTime;
            }
            catch (Exception)
            {
                // In order to handle default values in the UI.
                return default(DateTime);         
            }
        }

        /// <summary>
        /// Returns true, if it takes  a constant value is stored.
        /// </summary>
        /// <param name="data">Validate to be processed</param>
        /// <returns>Invalid No data constants (true), else (false) </returns>
        protected bool IsNoData(double data)
        {
            // An exact comparison is enough here because the device layer uses this one double
            // value as its no-data marker.
            if (data != 3.4028234663852886e+38)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true, If any of keys has the constant values stored in the dictionary.
        /// </summary>
        /// <param name="outputDict">Validate to be processed.</param>
        /// <returns>
        /// Dictionary object of no data constant (true), else (false)
        /// </returns>
        protected bool IsNoData(Dictionary<string, object> outputDict)
        {
            foreach (KeyValuePair<string, object> dict in outputDict)
            {
                // Only entries that are boxed doubles are examined. Nested dictionaries and other
                // types are skipped.
                double? data = dict.Value as double?;
                if (data.HasValue)//Nullable
                {
                    double? termD = data;
                    // Values at or above the marker count as no data, so one such value anywhere
                    // in the top level marks the whole record as empty.
                    if ((termD.GetValueOrDefault() >= 3.4028234663852886e+38) && (termD.HasValue))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Extract detailedData and targetData from dictionary object
        /// </summary>
        /// <param name="dict">Get from the Business Layer</param>
        /// <returns>Extracted data dictionary</returns>
        protected Dictionary<string, object> ExtractDetailedData(Dictionary<string, object> dict)
        {
            Dictionary<string, object> returnDict = new Dictionary<string, object>();
            if (dict.ContainsKey("MeasurementTimeMode"))
            {
                // Each setting is copied only when its key is present. Values are parsed from
                // their string form into typed enums or doubles.
                returnDict.Add("MeasurementTimeMode", (MeasTimeMode)(int.Parse(dict["MeasurementTimeMode"].ToString())));
            }
            if (dict.ContainsKey("ManualMeasurementTime"))
            {
                returnDict.Add("ManualMeasurementTime", double.Parse(dict["ManualMeasurementTime"].ToString()));
            }
            if (dict.ContainsKey("PeakValley"))
            {
                returnDict.Add("PeakValley", (PeakValley)(int.Parse(dict["PeakValley"].ToString())));
            }
            if (dict.ContainsKey("SynchronizingMode"))
            {
                returnDict.Add("SynchronizingMode", (SyncMode)(int.Parse(dict["SynchronizingMode"].ToString())));
            }
            if (dict.ContainsKey("SynchronizingFrequency"))
            {
                returnDict.Add("SynchronizingFrequency", double.Parse(dict["SynchronizingFrequency"].ToString()));
            }
            if (dict.ContainsKey("CloseUpLens"))
            {
                returnDict.Add("CloseUpLens", (CloseUpLensType)(int.Parse(dict["CloseUpLens"].ToString())));
            }
            if (dict.ContainsKey("CCFMode"))
            {
                returnDict.Add("CCFMode", (CCFMode)(int.Parse(dict["CCFMode"].ToString())));
            }
            if (dict.ContainsKey("CCFCoefficient"))
            {
                returnDict.Add("CCFCoefficient", double.Parse(dict["CCFCoefficient"].ToString()));
            }

            UserCalibData userCalibData = new UserCalibData();
            object userCalibNo;
            // TryGetValue leaves userCalibNo null when the key is missing, so the whole
            // calibration block is skipped.
            dict.TryGetValue("UserCalibrationNo", out userCalibNo);
            if (userCalibNo != null)
            {
                // Channel 0 means no user calibration was applied. UserCalibData and UserCalibCh
                // are then left out of the result.
                if (int.Parse(userCalibNo.ToString()) != 0)
                {
                    try
                    {
                        userCalibData.Id = dict["UserCalibrationDataName"].ToString();
                        userCalibData.CalibType = (CalibType)Int32.Parse(dict["UserCalibrationType"].ToString());
                        userCalibData.Date = ExtractDate(dict, "UserCalibration");
                        switch (userCalibData.CalibType)
                        {
                            case CalibType.ONE_DIMENSION:
                                // Here a one-dimensional calibration always reads X1, Y2 and Z3,
                                // even for Lv. GetCalibData reads only Y2 for Lv, so the key
                                // layout differs between the two paths.
                                userCalibData.Coef.Add((double)dict["UserCalibrationCoefficientX1"]);
                                userCalibData.Coef.Add((double)dict["UserCalibrationCoefficientY2"]);
                                userCalibData.Coef.Add((double)dict["UserCalibrationCoefficientZ3"]);
                                break;
                            case CalibType.THREE_DIMENSION:
                                userCalibData.Coef.Add((double)dict["UserCalibrationCoefficientX1"]);
                                userCalibData.Coef.Add((double)dict["UserCalibrationCoefficientX2"]);
                                userCalibData.Coef.Add((double)dict["UserCalibrationCoefficientX3"]);
                                userCalibData.Coef.Add((double)dict["UserCalibrationCoefficientY1"]);
                                userCalibData.Coef.Add((double)dict["UserCalibrationCoefficientY2"]);
                                userCalibData.Coef.Add((double)dict["UserCalibrationCoefficientY3"]);
                                userCalibData.Coef.Add((double)dict["UserCalibrationCoefficientZ1"]);
                                userCalibData.Coef.Add((double)dict["UserCalibrationCoefficientZ2"]);
                                userCalibData.Coef.Add((double)dict["UserCalibrationCoefficientZ3"]);
                                break;

                            case CalibType.FOUR_DIMENSION:
                                userCalibData.Coef.Add((double)dict["UserCalibrationCoefficientX1"]);
                                userCalibData.Coef.Add((double)dict["UserCalibrationCoefficientX2"]);
                                userCalibData.Coef.Add((double)dict["UserCalibrationCoefficientX3"]);
                                userCalibData.Coef.Add((double)dict["UserCalibrationCoefficientY1"]);
                                userCalibData.Coef.Add((double)dict["UserCalibrationCoefficientY2"]);
                                userCalibData.Coef.Add((double)dict["UserCalibrationCoefficientY3"]);
                                userCalibData.Coef.Add((double)dict["UserCalibrationCoefficientZ1"]);
                                userCalibData.Coef.Add((double)dict["UserCalibrationCoefficientZ2"]);
                                userCalibData.Coef.Add((double)dict["UserCalibrationCoefficientZ3"]);
                                break;
                        }

                        returnDict.Add("UserCalibData", userCalibData);
                        returnDict.Add("UserCalibCh", int.Parse(userCalibNo.ToString()));
                    }
                    catch (Exception)
                    {
                        // Because it is the required behavior, it is not described.
                    }
                }
            }

            if (dict.ContainsKey("TargetNo"))
            {
                try
                {
                    // A target is reported only when TargetNo is non-zero and TargetValueX does
                    // not hold the marker. TargetValueX must be a boxed double.
                    if (int.Parse(dict["TargetNo"].ToString()) != 0 && !IsNoData((double)dict["TargetValueX"]))
                    {
                        MeasurementData targetData = new MeasurementData();
                        returnDict.Add("TargetCh", dict["TargetNo"]);

                        // ColorSpace and LuminanceUnit are the keys that CommonReadSampleData adds
                        // before this call. They decide the typed object returned as TargetData.
                        if ((ColorMode)(dict["ColorSpace"]) == ColorMode.XYZ)
                        {
                            XYZ temp = new XYZ(0, 0, 0);
                          
                            returnDict.Add("TargetData", temp);
                            targetData.ColorModeId = ColorMode.XYZ;
                        }
                        else if ((ColorMode)(dict["ColorSpace"]) == ColorMode.Lvxy)
                        {
                            Lvxy temp = new Lvxy((LuminanceUnit)(dict["LuminanceUnit"]), 0, 0, 0);
                            returnDict.Add("TargetData", temp);

                            targetData.ColorModeId = ColorMode.Lvxy;
                        }
                        else if ((ColorMode)(dict["ColorSpace"]) == ColorMode.Lvudvd)
                        {
                            Lvudvd temp = new Lvudvd((LuminanceUnit)(dict["LuminanceUnit"]), 0, 0, 0);
                            returnDict.Add("TargetData", temp);
                            targetData.ColorModeId = ColorMode.Lvudvd;
                        }
                        else if ((ColorMode)(dict["ColorSpace"]) == ColorMode.LvTcpDuv)
                        {
                            LvTcpDuv temp = new LvTcpDuv((LuminanceUnit)(dict["LuminanceUnit"]), 0, 0, 0);
                            returnDict.Add("TargetData", temp);
                            targetData.ColorModeId = ColorMode.LvTcpDuv;
                        }
                        else if ((ColorMode)(dict["ColorSpace"]) == ColorMode.LvDwPe)
                        {
                            LvDwPe temp = new LvDwPe((LuminanceUnit)(dict["LuminanceUnit"]), 0, 0, 0);
                            returnDict.Add("TargetData", temp);
                            targetData.ColorModeId = ColorMode.LvDwPe;
                        }
                        else if ((ColorMode)(dict["ColorSpace"]) == ColorMode.Lv)
                        {
                            Lv temp = new Lv((LuminanceUnit)(dict["LuminanceUnit"]), 0);
                            returnDict.Add("TargetData", temp);
                            targetData.ColorModeId = ColorMode.Lv;
                        }
                        ((MeasurementData)returnDict["TargetData"]).Date = ExtractDate(dict, "TargetSet");
                        ((MeasurementData)returnDict["TargetData"]).Id = dict["TargetDataName"].ToString();
                        Dictionary<string, object> targetDataColorSpaceValue = dict["TargetColorValue"] as Dictionary<string, object>;
                        // Values go through a plain MeasurementData whose mode was set above. Its
                        // ColorSpaceValue is then handed to the typed object, so both share one
                        // dictionary.
                        ExtractColorValue(ref targetData, ref targetDataColorSpaceValue);
                        ((MeasurementData)returnDict["TargetData"]).ColorSpaceValue = targetData.ColorSpaceValue;
                    }
                }
                catch (KeyNotFoundException)
                {
                    // Because it is the required behavior, it is not described.
                    return returnDict;
                }
            }
            return returnDict;
        }

        /// <summary>
        /// Set specified color Value to List Value
        /// </summary>
        /// <param name="str"> key to extract</param>
        /// <param name="dict">Dictionary value to be extrated</param>
        /// <param name="colorMode">colorMode of the data</param>
        /// <param name="colorSpaceList">colorSpaceList to narrow down the list value ( ex xyz,lvxy,lvudvd ...etc )</param>
        /// <param name="dataList">Color List to store measured data</param>
        protected void SetColorValueToList(string str, Dictionary<string, object> dict, ColorMode colorMode, List<string> colorSpaceList, ref List<MeasurementData> dataList)
        {
            // The list may arrive as List<object> or as List<double>. The as-casts try both. If it
            // is neither, value is null and the first index throws.
            List<object> temp = dict[str] as List<object>;
            MeasurementData data = new MeasurementData();
            int count = 0;

            if (temp == null)
            {
                List<double> value = dict[str] as List<double>;
                foreach (string colorSpace in colorSpaceList)
                {
                    // Values are paired with channel names by position. The stored list must
                    // follow ColorSpaceList order for the mode.
                    data.ColorSpaceValue.Add(colorSpace, value[count]);
                    count++;
                }
            }
            else
            {
                foreach (string colorSpace in colorSpaceList)
                {
                    data.ColorSpaceValue.Add(colorSpace, (double)temp[count]);
                    count++;
                }
            }
            data.ColorModeId = colorMode;
            dataList.Add(data);
        }

        /// <summary>
        /// Extract color mode from dictionary
        /// </summary>
        /// <param name="dict">Dictionary that has colormode</param>
        /// <param name="colorMode">ColorMode object</param>
        protected void ExtractColorMode(Dictionary<string, object> dict, ColorMode colorMode)
        {
            colorMode = (ColorMode)0;
            foreach (ColorMode cm in Enum.GetValues(typeof(ColorMode)))
            {
                if (dict.ContainsKey(cm.ToString()))
                {
                    colorMode = cm;
                    return;
                }
            }
        }

        /// <summary>
        /// Convert colorSpaceValue to constant value
        /// </summary>
        /// <param name="measurementData">measurement data that converts to constant value</param>
        protected void ConvertColorValueToConstant(ref MeasurementData measurementData, double constant)
        {
            // The keys are copied first, because changing a dictionary's values while enumerating
            // it throws InvalidOperationException. Only channels already present are overwritten.
            Dictionary<string, double> dictionary = new Dictionary<string, double>(measurementData.ColorSpaceValue);
            foreach (var value in dictionary)
            {
                measurementData.ColorSpaceValue[value.Key] = 3.4028234663852886e+38;
            }
        }

        /// <summary>
        /// Convert dictionary which has color space value(Ex.XYZ, LVxy...) to constant value(3.402823466E+38)
        /// </summary>
        /// <param name="measurementDataList">List of measurement data that converts to constant value</param>
        /// <param name="outputDict">Dictionary that converts to constant value</param>
        /// <param name="constant">constant value</param>
        protected void ConvertColorValueToConstant(ref Dictionary<string, Dictionary<string, double>> measurementDataList, Dictionary<string, object> outputDict, double constant)
        {
            foreach (KeyValuePair<string, object> dict in outputDict)
            {
                // Only top-level keys that name a ColorMode are converted. Each gets a dictionary
                // with the same channel names, all set to constant.
                if (Enum.IsDefined(typeof(ColorMode), dict.Key))
                {
                    Dictionary<string, object> temp = dict.Value as Dictionary<string, object>;
                    Dictionary<string, double> colorSpaceDict = new Dictionary<string, double>();
                    foreach (KeyValuePair<string, object> space in temp)
                    {
                        colorSpaceDict.Add(space.Key, constant);
                    }
                    measurementDataList.Add(dict.Key, colorSpaceDict);
                }
            }
        }

        /// <summary>
        /// Returns true if at least one object stored in the List is null
        /// Process null data of MeasurementData and TargetData of SetMatrixCalib function
        /// </summary>
        /// <typeparam name="T">List Type</typeparam>
        /// <param name="dataList">List to be selected</param>
        /// <returns>
        /// Whether the object stored in the List, if null (true), if it exists (false)
        /// </returns>
        protected bool IsListNull<T>(List<T> dataList)
        {
            if (dataList == null)
            {
                return true;
            }
            foreach (T data in dataList)
            {
                if (data == null)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Verifies that the device has been performed normally to read or fail.
        /// </summary>
        /// <param name="errorCode">ErrorCode</param>
        /// <returns>
        /// If the read operation (true), if reading there is an error (false)
        /// </returns>
        protected bool ContainsIdsObjReturnValue(int errorCode)
        {
            // Codes 10 and 25 are the two error codes for which the response is not parsed.
            switch (errorCode)
            {
                case 10:
                case 25:
                    return false;

                default:
                    return true;
            }
        }

        /// <summary>
        /// Retrieves the assembly version of SDK library that is built by Visual Studio.
        /// </summary>
        /// <param name="SDKFileVersion"> out version string of the SDK library</param>
        /// <returns>ErrorMessage objcet</returns>
        public ReturnMessage GetSDKVersion(out string SDKFileVersion)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            Assembly assemblyInfo = System.Reflection.Assembly.GetExecutingAssembly();
            AssemblyName name = assemblyInfo.GetName();
            // The text is the assembly name and its four-part version, joined by " : ".
            SDKFileVersion = name.Name + " : " + name.Version.ToString();
            return returnMessage;
        }
        #endregion Internal Method

        #region 29section Methods
        /// <summary>
        /// Sets the back light ON or OFF.
        /// </summary>
        /// <param name="backLightMode">Back light On and Off</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage SetBackLightOnOff(BackLightMode backLightMode, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            deviceJob = FillConnectObject(ref user, "SET_BACK_LIGHT_ONOFF", comPort);
            deviceJob.InputSettings = new Dictionary<string, object>();
            ((Dictionary<string, object>)deviceJob.InputSettings).Add("BackLight", (int)backLightMode);

            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }
            else if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                returnMessage.errorCode = ErrorDefine.ErSetFailed;
                return returnMessage;
            }

            return returnMessage;
        }

        /// <summary>
        /// Gets the firmware back light ON or OFF.
        /// </summary>
        /// <param name="backLightMode">Out Back light On and Off</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage GetBackLightOnOff(out BackLightMode backLightMode, int comPort = 0)
        {
            backLightMode = (BackLightMode)0;
            ReturnMessage returnMessage = new ReturnMessage();
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            deviceJob = FillConnectObject(ref user, "GET_BACK_LIGHT_ONOFF", comPort);
            deviceJob.InputSettings = new Dictionary<string, object>();

            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }
            else if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
                return returnMessage;
            }

            Dictionary<string, object> dict = ((Dictionary<string, object>)businessResponse.OutputValue)["IdsObjReturnValue"] as Dictionary<string, object>;
            if (!dict.ContainsKey("BackLight"))
            {
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
                return returnMessage;
            }
            // The value is parsed from its string form, so a boxed number or a numeric string both
            // work.
            backLightMode = (BackLightMode)int.Parse(dict["BackLight"].ToString());

            return returnMessage;
        }

        /// <summary>
        /// Sets the firmware back light level.
        /// </summary>
        /// <param name="backLightLevel">Back light level</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage SetBackLightLevel(BackLightLevel backLightLevel, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            deviceJob = FillConnectObject(ref user, "SET_BACK_LIGHT_LEVEL", comPort);
            deviceJob.InputSettings = new Dictionary<string, object>();
            ((Dictionary<string, object>)deviceJob.InputSettings).Add("BackLightLevel", (int)backLightLevel);

            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }
            else if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                returnMessage.errorCode = ErrorDefine.ErSetFailed;
                return returnMessage;
            }
            return returnMessage;
        }

        /// <summary>
        /// Gets the firmware back light level.
        /// </summary>
        /// <param name="backLightLevel">Out Back light level</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage GetBackLightLevel(out BackLightLevel backLightLevel, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            backLightLevel = (BackLightLevel)0;
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            deviceJob = FillConnectObject(ref user, "GET_BACK_LIGHT_LEVEL", comPort);
            deviceJob.InputSettings = new Dictionary<string, object>();

            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }
            else if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
                return returnMessage;
            }

            Dictionary<string, object> dict = ((Dictionary<string, object>)businessResponse.OutputValue)["IdsObjReturnValue"] as Dictionary<string, object>;
            if (!dict.ContainsKey("BackLightLevel"))
            {
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
                return returnMessage;
            }
            backLightLevel = (BackLightLevel)int.Parse(dict["BackLightLevel"].ToString());

            return returnMessage;
        }

        /// <summary>
        /// Sets the internal date and time.
        /// </summary>
        /// <param name="dateTime">Layer DateTime object</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage SetDateTime(DateTime dateTime, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            deviceJob = FillConnectObject(ref user, "SET_DATE_TIME", comPort);
            deviceJob.InputSettings = new Dictionary<string, object>();
            ((Dictionary<string, object>)deviceJob.InputSettings).Add("Year", dateTime.Year);
            ((Dictionary<string, object>)deviceJob.InputSettings).Add("Month", dateTime.Month);
            ((Dictionary<string, object>)deviceJob.InputSettings).Add("Date", dateTime.Day);
            ((Dictionary<string, object>)deviceJob.InputSettings).Add("Hour", dateTime.Hour);
            ((Dictionary<string, object>)deviceJob.InputSettings).Add("Minute", dateTime.Minute);
            ((Dictionary<string, object>)deviceJob.InputSettings).Add("Second", dateTime.Second);

            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }
            else if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                // Unlike most setters, this one has no early return here. The code is set and the
                // same object is returned below.
                returnMessage.errorCode = ErrorDefine.ErSetFailed;
            }
            return returnMessage;
        }

        /// <summary>
        /// Get the internal date and time.
        /// </summary>
        /// <param name="dateTime">Layer DateTime object</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage GetDateTime(out DateTime dateTime, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            dateTime = new DateTime();
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            deviceJob = FillConnectObject(ref user, "GET_DATE_TIME", comPort);
            deviceJob.InputSettings = new Dictionary<string, object>();

            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }
            else if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                // There is no early return on FailMessage. Parsing still runs, and a successful
                // parse leaves ErGetFailed in place.
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
            }

            Dictionary<string, object> dict = ((Dictionary<string, object>)businessResponse.OutputValue)["IdsObjReturnValue"] as Dictionary<string, object>;
            try
            {
                // The keys "Year" to "Second" match the ones SetDateTime sends.
                dateTime = new DateTime(int.Parse(dict["Year"].ToString()),
                int.Parse(dict["Month"].ToString()),
                int.Parse(dict["Date"].ToString()),
                int.Parse(dict["Hour"].ToString()),
                int.Parse(dict["Minute"].ToString()),
                int.Parse(dict["Second"].ToString()));
            }
            catch (KeyNotFoundException e)
            {
                returnMessage.errorMessage.Add(e.Message);
                returnMessage.errorCode = ErrorDefine.ErReadFailed;
                return returnMessage;
            }
            catch (Exception e)
            {
                returnMessage.errorMessage.Add(e.Message);
                returnMessage.errorCode = ErrorDefine.ErReadFailed;
                return returnMessage;
            }
            return returnMessage;
        }

        /// <summary>
        /// Sets the display language.
        /// </summary>
        /// <param name="displayLanguage">Display language</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage SetDisplayLanguage(DisplayLanguage displayLanguage, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            deviceJob = FillConnectObject(ref user, "SET_DISPLAY_LANGUAGE", comPort);
            deviceJob.InputSettings = new Dictionary<string, object>();
            ((Dictionary<string, object>)deviceJob.InputSettings).Add("Language", (int)displayLanguage);

            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }
            else if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                returnMessage.errorCode = ErrorDefine.ErSetFailed;
            }
            return returnMessage;
        }

        /// <summary>
        /// Gets the display language.
        /// </summary>
        /// <param name="displayLanguage">Out Display language</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage GetDisplayLanguage(out DisplayLanguage displayLanguage, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            displayLanguage = (DisplayLanguage)0;
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            deviceJob = FillConnectObject(ref user, "GET_DISPLAY_LANGUAGE", comPort);
            deviceJob.InputSettings = new Dictionary<string, object>();

            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }
            else if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                // There is no early return here. If the Language key is present, the value is
                // still parsed and the failure code is kept.
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
            }
            Dictionary<string, object> dict = ((Dictionary<string, object>)businessResponse.OutputValue)["IdsObjReturnValue"] as Dictionary<string, object>;
            if (!dict.ContainsKey("Language"))
            {
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
                return returnMessage;
            }
            displayLanguage = (DisplayLanguage)int.Parse(dict["Language"].ToString());

            return returnMessage;
        }

        /// <summary>
        /// Sets the date format.
        /// </summary>
        /// <param name="dateFormat">Date format</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage SetDateFormat(DateFormat dateFormat, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            deviceJob = FillConnectObject(ref user, "SET_DATE_FORMAT", comPort);
            deviceJob.InputSettings = new Dictionary<string, object>();
            ((Dictionary<string, object>)deviceJob.InputSettings).Add("DateFormat", (int)dateFormat);

            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }
            else if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                returnMessage.errorCode = ErrorDefine.ErSetFailed;
            }
            return returnMessage;
        }

        /// <summary>
        /// Gets the date format.
        /// </summary>
        /// <param name="dateFormat">Out Date format</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage GetDateFormat(out DateFormat dateFormat, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            dateFormat = (DateFormat)0;
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            deviceJob = FillConnectObject(ref user, "GET_DATE_FORMAT", comPort);
            deviceJob.InputSettings = new Dictionary<string, object>();

            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }
            else if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
            }
            Dictionary<string, object> dict = ((Dictionary<string, object>)businessResponse.OutputValue)["IdsObjReturnValue"] as Dictionary<string, object>;
            if (!dict.ContainsKey("DateFormat"))
            {
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
                return returnMessage;
            }
            dateFormat = (DateFormat)int.Parse(dict["DateFormat"].ToString());

            return returnMessage;
        }

        /// <summary>
        /// Sets the auto power off.
        /// </summary>
        /// <param name="autoPowerOff">Auto power off</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage SetAutoPowerOff(AutoPowerOff autoPowerOff, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            deviceJob = FillConnectObject(ref user, "SET_AUTO_POWER_OFF", comPort);
            deviceJob.InputSettings = new Dictionary<string, object>();
            ((Dictionary<string, object>)deviceJob.InputSettings).Add("AutoPowerOff", (int)autoPowerOff);

            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }
            else if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                returnMessage.errorCode = ErrorDefine.ErSetFailed;
            }
            return returnMessage;
        }

        /// <summary>
        /// Gets the auto power off.
        /// </summary>
        /// <param name="autoPowerOff">Out Auto power off</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage GetAutoPowerOff(out AutoPowerOff autoPowerOff, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            autoPowerOff = (AutoPowerOff)(0);
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            deviceJob = FillConnectObject(ref user, "GET_AUTO_POWER_OFF", comPort);
            deviceJob.InputSettings = new Dictionary<string, object>();

            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }
            else if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
            }
            Dictionary<string, object> dict = ((Dictionary<string, object>)businessResponse.OutputValue)["IdsObjReturnValue"] as Dictionary<string, object>;
            if (!dict.ContainsKey("AutoPowerOff"))
            {
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
                return returnMessage;
            }
            autoPowerOff = (AutoPowerOff)int.Parse(dict["AutoPowerOff"].ToString());

            return returnMessage;
        }

        /// <summary>
        /// Sets the notification function to expiration date.
        /// </summary>
        /// <param name="PeriodicCalibNotify">Notice period to initialize correction</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage SetPeriodicCalibNotify(PeriodicCalibNotify periodicCalibNotify, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            deviceJob = FillConnectObject(ref user, "SET_PERIODIC_CALIB_NOTIFY", comPort);
            deviceJob.InputSettings = new Dictionary<string, object>();
            ((Dictionary<string, object>)deviceJob.InputSettings).Add("PeriodicCalibrationNotice", (int)periodicCalibNotify);

            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }
            else if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                returnMessage.errorCode = ErrorDefine.ErSetFailed;
                return returnMessage;
            }
            return returnMessage;
        }

        /// <summary>
        /// Gets the notification function to expiration date.
        /// </summary>
        /// <param name="PeriodicCalibNotify">Out Notice period to initialize correction</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage GetPeriodicCalibNotify(out PeriodicCalibNotify periodicCalibNotify, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            periodicCalibNotify = (PeriodicCalibNotify)0;
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            deviceJob = FillConnectObject(ref user, "GET_PERIODIC_CALIB_NOTIFY", comPort);

            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }
            else if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
                return returnMessage;
            }

            Dictionary<string, object> dict = ((Dictionary<string, object>)businessResponse.OutputValue)["IdsObjReturnValue"] as Dictionary<string, object>;
            if (!dict.ContainsKey("PeriodicCalibrationNotice"))
            {
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
                return returnMessage;
            }
            periodicCalibNotify = (PeriodicCalibNotify)int.Parse(dict["PeriodicCalibrationNotice"].ToString());

            return returnMessage;
        }

        /// <summary>
        /// Get device information.
        /// </summary>
        /// <param name="deviceInfo">Out device information object</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage GetDeviceInfo(out DeviceInfo deviceInfo, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            deviceInfo = new DeviceInfo();
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            deviceJob = FillConnectObject(ref user, "GET_DEVICE_INFO", comPort);
            deviceJob.InputSettings = new Dictionary<string, object>();

            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }
            else if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
                return returnMessage;
            }

            Dictionary<string, object> dict = ((Dictionary<string, object>)businessResponse.OutputValue)["IdsObjReturnValue"] as Dictionary<string, object>;

            try
            {
                deviceInfo.ProductName = dict["ProductName"].ToString();
                deviceInfo.SerialNumber = dict["SerialNo"].ToString();
                deviceInfo.SoftMajorVersion = dict["SoftMajorVersion"].ToString();
                deviceInfo.SoftMinorVersion = dict["SoftMinorVersion"].ToString();
                deviceInfo.SoftFreeVersion = dict["SoftFreeVersion"].ToString();
                deviceInfo.PeriodicCalibrationExpirationDate = ExtractDate(dict, "FactoryCalibration");
                // The expiry date is the factory calibration date plus the number of months the
                // device reports. For example, a 12-month setting adds one year.
                deviceInfo.PeriodicCalibrationExpirationDate = deviceInfo.PeriodicCalibrationExpirationDate.AddMonths(int.Parse(dict["PeriodicCalibrationExpirationDate"].ToString()));

                // Edit a time to the UI point of view.
                DateTime now = new DateTime(int.Parse(dict["Year"].ToString()), int.Parse(dict["Month"].ToString()),
                    int.Parse(dict["Date"].ToString()), int.Parse(dict["Hour"].ToString()), int.Parse(dict["Minute"].ToString()), int.Parse(dict["Second"].ToString()));
                // The warning window opens one month before expiry. The flag is true once the
                // device clock is at least one whole day past that point.
                DateTime expirationDateForEditTime = deviceInfo.PeriodicCalibrationExpirationDate.AddMonths(-1);
                TimeSpan timespan = now - expirationDateForEditTime;
                // TimeSpan.Days truncates toward zero. A difference of 23 hours, or any negative
                // span, counts as less than one day.
                if (timespan.Days < 1)
                {
                    deviceInfo.PeriodicCalibrationWarningStatus = false;
                }
                else
                {
                    deviceInfo.PeriodicCalibrationWarningStatus = true;
                }
            }
            catch (KeyNotFoundException e)
            {
                returnMessage.errorMessage.Add(e.Message);
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
                return returnMessage;
            }
            catch (Exception e)
            {
                returnMessage.errorMessage.Add(e.Message);
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
                return returnMessage;
            }
            return returnMessage;
        }

        /// <summary>
        /// Starts the single-shot measurement of the combination of color space and luminance unit specified by SetColorMode and LuminanceUnit and Sets the measurement data for LS-100.
        /// </summary>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage Measure(int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            deviceJob = FillConnectObject(ref user, "MEASURE", comPort);

            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }
            else if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                returnMessage.errorCode = ErrorDefine.ErMeasurementFailed;
                return returnMessage;
            }
            return returnMessage;
        }

        /// <summary>
        /// Gets the state of measurement.
        /// </summary>
        /// <param name="measStatus">Out measurement state</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage PollingMeasurement(out MeasStatus measStatus, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            measStatus = (MeasStatus)0;
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            deviceJob = FillConnectObject(ref user, "POLLING_MEASUREMENT", comPort);

            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }
            else if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                // There is no early return here. A present MeasurementState is still parsed, and
                // the code stays ErGetFailed.
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
            }

            Dictionary<string, object> dict = ((Dictionary<string, object>)businessResponse.OutputValue)["IdsObjReturnValue"] as Dictionary<string, object>;
            if (!dict.ContainsKey("MeasurementState"))
            {
                // A missing state is reported as no data rather than a read failure.
                returnMessage.errorCode = ErrorDefine.ErNoData;
                return returnMessage;
            }
            measStatus = (MeasStatus)(int.Parse(dict["MeasurementState"].ToString()));

            return returnMessage;
        }

        /// <summary>
        /// Stops the current measurement.
        /// </summary>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage CancelMeasurement(int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            deviceJob = FillConnectObject(ref user, "STOP_MEASUREMENT", comPort);

            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }
            else if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                returnMessage.errorCode = ErrorDefine.ErStopFailed;
            }
            return returnMessage;
        }
        #endregion 29section Methods

        #region 33 Section Methods
        /// <summary>
        /// Sets the start mode.
        /// </summary>
        /// <param name="triggerStatus">Trigger status</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage SetTriggerOnOff(TriggerStatus triggerStatus, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            deviceJob = FillConnectObject(ref user, "SET_TRIGGER_ONOFF", comPort);
            deviceJob.InputSettings = new Dictionary<string, object>();
            ((Dictionary<string, object>)deviceJob.InputSettings).Add("TriggerMode", (int)triggerStatus);

            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }
            else if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                returnMessage.errorCode = ErrorDefine.ErSetFailed;
                return returnMessage;
            }
            return returnMessage;
        }

        /// <summary>
        /// Gets the start mode.
        /// </summary>
        /// <param name="triggerStatus">Out Trigger status</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage GetTriggerOnOff(out TriggerStatus triggerStatus, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            triggerStatus = (TriggerStatus)0;
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            deviceJob = FillConnectObject(ref user, "GET_TRIGGER_ONOFF", comPort);

            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }
            else if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
                return returnMessage;
            }

            Dictionary<string, object> dict = ((Dictionary<string, object>)businessResponse.OutputValue)["IdsObjReturnValue"] as Dictionary<string, object>;
            if (!dict.ContainsKey("TriggerMode"))
            {
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
                return returnMessage;
            }
            triggerStatus = (TriggerStatus)int.Parse(dict["TriggerMode"].ToString());

            return returnMessage;
        }

        /// <summary>
        /// Sets the toggle ON or OFF.
        /// </summary>
        /// <param name="toggleStatus">Toggle status</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage SetToggleOnOff(ToggleStatus toggleStatus, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            deviceJob = FillConnectObject(ref user, "SET_TOGGLE_ONOFF", comPort);
            deviceJob.InputSettings = new Dictionary<string, object>();
            ((Dictionary<string, object>)deviceJob.InputSettings).Add("ToggleMode", (int)toggleStatus);

            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }
            else if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                returnMessage.errorCode = ErrorDefine.ErSetFailed;
                return returnMessage;
            }
            return returnMessage;
        }

        /// <summary>
        /// Gets the toggle ON or OFF.
        /// </summary>
        /// <param name="toggleStatus">Out Toggle status</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage GetToggleOnOff(out ToggleStatus toggleStatus, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            toggleStatus = (ToggleStatus)0;
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            deviceJob = FillConnectObject(ref user, "GET_TOGGLE_ONOFF", comPort);

            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }
            else if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
                return returnMessage;
            }

            Dictionary<string, object> dict = ((Dictionary<string, object>)businessResponse.OutputValue)["IdsObjReturnValue"] as Dictionary<string, object>;
            if (!dict.ContainsKey("ToggleMode"))
            {
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
                return returnMessage;
            }
            toggleStatus = (ToggleStatus)int.Parse(dict["ToggleMode"].ToString());

            return returnMessage;
        }

        /// <summary>
        /// Sets the display type.
        /// </summary>
        /// <param name="dispType">Display type</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage SetDisplayType(DispType dispType, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            deviceJob = FillConnectObject(ref user, "SET_DISPLAY_TYPE", comPort);
            deviceJob.InputSettings = new Dictionary<string, object>();
            ((Dictionary<string, object>)deviceJob.InputSettings).Add("DisplayType", (int)dispType);

            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }
            else if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                returnMessage.errorCode = ErrorDefine.ErSetFailed;
                return returnMessage;
            }
            return returnMessage;
        }

        /// <summary>
        /// Gets the display type.
        /// </summary>
        /// <param name="dispType">Out Display type</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage GetDisplayType(out DispType dispType, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            dispType = (DispType)0;
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            deviceJob = FillConnectObject(ref user, "GET_DISPLAY_TYPE", comPort);

            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }
            else if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
                return returnMessage;
            }

            Dictionary<string, object> dict = ((Dictionary<string, object>)businessResponse.OutputValue)["IdsObjReturnValue"] as Dictionary<string, object>;
            if (!dict.ContainsKey("DisplayType"))
            {
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
                return returnMessage;
            }
            dispType = (DispType)int.Parse(dict["DisplayType"].ToString());

            return returnMessage;
        }

        /// <summary>
        /// Sets the color space.
        /// </summary>
        /// <param name="dispColorSpaceKind">Display color space kind</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage SetColorMode(ColorMode colorMode, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            deviceJob = FillConnectObject(ref user, "SET_COLOR_MODE", comPort);
            deviceJob.InputSettings = new Dictionary<string, object>();
            ((Dictionary<string, object>)deviceJob.InputSettings).Add("ColorSpace", (int)colorMode);

            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }
            else if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                returnMessage.errorCode = ErrorDefine.ErSetFailed;
                return returnMessage;
            }
            return returnMessage;
        }

        /// <summary>
        /// Gets the color space.
        /// </summary>
        /// <param name="dispColorSpaceKind">Out Color space header</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage GetColorMode(out ColorMode colorMode, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            colorMode = (ColorMode)0;
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            deviceJob = FillConnectObject(ref user, "GET_COLOR_MODE", comPort);

            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }
            else if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
                return returnMessage;
            }

            Dictionary<string, object> dict = ((Dictionary<string, object>)businessResponse.OutputValue)["IdsObjReturnValue"] as Dictionary<string, object>;
            if (!dict.ContainsKey("ColorSpace"))
            {
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
                return returnMessage;
            }
            colorMode = (ColorMode)int.Parse(dict["ColorSpace"].ToString());

            return returnMessage;
        }

        /// <summary>
        /// Sets color space specified the measurement display is displayed or hidden.
        /// </summary>
        /// <param name="colorMode">Color mode</param>
        /// <param name="colorModeDisplay">Color mode display</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage SetColorModeDisplayOnOff(ColorMode colorMode, ColorModeDisplay colorModeDisplay, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            deviceJob = FillConnectObject(ref user, "SET_COLOR_MODE_DISPLAY_ONOFF", comPort);
            deviceJob.InputSettings = new Dictionary<string, object>();
            ((Dictionary<string, object>)deviceJob.InputSettings).Add("ColorModeDisplay", (int)colorModeDisplay);
            ((Dictionary<string, object>)deviceJob.InputSettings).Add("ColorSpace", (int)colorMode);

            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }
            else if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                returnMessage.errorCode = ErrorDefine.ErSetFailed;
                return returnMessage;
            }
            return returnMessage;
        }

        /// <summary>
        /// Gets color space specified the measurement display whether or not to appear.
        /// </summary>
        ///  <param name="colorMode">Color mode</param>
        ///  <param name="colorModeDisplay">out Color mode display</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage GetColorModeDisplayOnOff(ColorMode colorMode, out ColorModeDisplay colorModeDisplay, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            colorModeDisplay = (ColorModeDisplay)0;
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            deviceJob = FillConnectObject(ref user, "GET_COLOR_MODE_DISPLAY_ONOFF", comPort);
            deviceJob.InputSettings = new Dictionary<string, object>();
            ((Dictionary<string, object>)deviceJob.InputSettings).Add("ColorSpace", (int)colorMode);

            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }
            else if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
                return returnMessage;
            }

            Dictionary<string, object> dict = ((Dictionary<string, object>)businessResponse.OutputValue)["IdsObjReturnValue"] as Dictionary<string, object>;
            if (!dict.ContainsKey("ColorModeDisplay"))
            {
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
                return returnMessage;
            }
            colorModeDisplay = (ColorModeDisplay)int.Parse(dict["ColorModeDisplay"].ToString());

            return returnMessage;
        }

        /// <summary>
        /// Sets the measure the time mode.
        /// </summary>
        /// <param name="MeasurementTime">Measurement time</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage SetMeasurementTime(MeasurementTime measurementTime, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            deviceJob = FillConnectObject(ref user, "SET_MEASUREMENT_TIME", comPort);
            deviceJob.InputSettings = new Dictionary<string, object>();
            ((Dictionary<string, object>)deviceJob.InputSettings).Add("MeasurementTimeMode", (int)measurementTime.MeasTimeMode);
            ((Dictionary<string, object>)deviceJob.InputSettings).Add("ManualMeasurementTime", measurementTime.ManualMeasurementTime);

            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }
            else if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                returnMessage.errorCode = ErrorDefine.ErSetFailed;
                return returnMessage;
            }
            return returnMessage;
        }

        /// <summary>
        /// Gets the measure the time mode.
        /// </summary>
        /// <param name="MeasurementTime">Out Measurement time</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage GetMeasurementTime(out MeasurementTime measurementTime, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            measurementTime = new MeasurementTime();
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            deviceJob = FillConnectObject(ref user, "GET_MEASUREMENT_TIME", comPort);
            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }
            else if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
                return returnMessage;
            }

            Dictionary<string, object> dict = ((Dictionary<string, object>)businessResponse.OutputValue)["IdsObjReturnValue"] as Dictionary<string, object>;
            if (!dict.ContainsKey("MeasurementTimeMode"))
            {
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
                return returnMessage;
            }
            measurementTime.MeasTimeMode = (MeasTimeMode)int.Parse(dict["MeasurementTimeMode"].ToString());
            // The manual time is optional in the reply. When it is missing, the value from new
            // MeasurementTime() is kept.
            if (dict.ContainsKey("ManualMeasurementTime"))
            {
                measurementTime.ManualMeasurementTime = double.Parse(dict["ManualMeasurementTime"].ToString());
            }
            return returnMessage;
        }

        /// <summary>
        /// Sets the synchronous mode and Frequency setting.
        /// </summary>
        /// <param name="MeasurementFrequency">Measure of frequency</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage SetSyncMode(MeasurementFrequency measurementFrequency, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            deviceJob = FillConnectObject(ref user, "SET_SYNC_MODE", comPort);
            deviceJob.InputSettings = new Dictionary<string, object>();
            ((Dictionary<string, object>)deviceJob.InputSettings).Add("SynchronizingMode", (int)measurementFrequency.SyncMode);
            ((Dictionary<string, object>)deviceJob.InputSettings).Add("SynchronizingFrequency", measurementFrequency.Frequency);

            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }
            else if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                returnMessage.errorCode = ErrorDefine.ErSetFailed;
                return returnMessage;
            }
            return returnMessage;
        }

        /// <summary>
        /// Gets the synchronous mode and Frequency setting.
        /// </summary>
        /// <param name="MeasurementFrequency">Out Measure of frequency</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage GetSyncMode(out MeasurementFrequency measurementFrequency, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            measurementFrequency = new MeasurementFrequency();
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            deviceJob = FillConnectObject(ref user, "GET_SYNC_MODE", comPort);
            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }
            else if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
                return returnMessage;
            }

            Dictionary<string, object> dict = ((Dictionary<string, object>)businessResponse.OutputValue)["IdsObjReturnValue"] as Dictionary<string, object>;
            if (!dict.ContainsKey("SynchronizingMode"))
            {
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
                return returnMessage;
            }
            measurementFrequency.SyncMode = (SyncMode)int.Parse(dict["SynchronizingMode"].ToString());
            // The frequency is optional in the reply. When it is missing, the value from new
            // MeasurementFrequency() is kept.
            if (dict.ContainsKey("SynchronizingFrequency"))
            {
                measurementFrequency.Frequency = double.Parse(dict["SynchronizingFrequency"].ToString());
            }

            return returnMessage;
        }

        /// <summary>
        /// Sets the close-up lens type.
        /// </summary>
        /// <param name="closeUpLensType">lens type</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage SetCloseUpLens(CloseUpLensType closeUpLensType, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            deviceJob = FillConnectObject(ref user, "SET_CLOSE_UP_LENS", comPort);
            deviceJob.InputSettings = new Dictionary<string, object>();
            ((Dictionary<string, object>)deviceJob.InputSettings).Add("CloseUpLens", (int)closeUpLensType);

            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }
            else if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                returnMessage.errorCode = ErrorDefine.ErSetFailed;
                return returnMessage;
            }
            return returnMessage;
        }

        /// <summary>
        /// Gets the close-up lens type.
        /// </summary>
        /// <param name="closeUpLens">Out lens type</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage GetCloseUpLens(out CloseUpLensType closeUpLensType, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            closeUpLensType = (CloseUpLensType)0;
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            deviceJob = FillConnectObject(ref user, "GET_CLOSE_UP_LENS", comPort);
            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }
            else if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
                return returnMessage;
            }

            Dictionary<string, object> dict = ((Dictionary<string, object>)businessResponse.OutputValue)["IdsObjReturnValue"] as Dictionary<string, object>;
            if (!dict.ContainsKey("CloseUpLens"))
            {
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
                return returnMessage;
            }
            closeUpLensType = (CloseUpLensType)int.Parse(dict["CloseUpLens"].ToString());

            return returnMessage;
        }

        /// <summary>
        /// Sets the brightness unit.
        /// </summary>
        /// <param name="luminanceUnit">Brightness unit</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage SetLuminanceUnit(LuminanceUnit luminanceUnit, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            deviceJob = FillConnectObject(ref user, "SET_LUMINANCE_UNIT", comPort);
            deviceJob.InputSettings = new Dictionary<string, object>();
            ((Dictionary<string, object>)deviceJob.InputSettings).Add("LuminanceUnit", (int)luminanceUnit);

            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }
            else if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                returnMessage.errorCode = ErrorDefine.ErSetFailed;
                return returnMessage;
            }
            return returnMessage;
        }

        /// <summary>
        /// Gets the brightness unit.
        /// </summary>
        /// <param name="luminanceUnit">Out Brightness unit</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage GetLuminanceUnit(out LuminanceUnit luminanceUnit, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            luminanceUnit = (LuminanceUnit)0;
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            deviceJob = FillConnectObject(ref user, "GET_LUMINANCE_UNIT", comPort);
            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }
            else if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
                return returnMessage;
            }

            Dictionary<string, object> dict = ((Dictionary<string, object>)businessResponse.OutputValue)["IdsObjReturnValue"] as Dictionary<string, object>;
            if (!dict.ContainsKey("LuminanceUnit"))
            {
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
                return returnMessage;
            }
            luminanceUnit = (LuminanceUnit)int.Parse(dict["LuminanceUnit"].ToString());
            return returnMessage;
        }

        /// <summary>
        /// Sets the flicker mode.
        /// </summary>
        /// <param name="peakValley">Flicker Mode</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage SetPeakValley(PeakValley peakValley, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            deviceJob = FillConnectObject(ref user, "SET_PEAK_VALLEY", comPort);
            deviceJob.InputSettings = new Dictionary<string, object>();
            ((Dictionary<string, object>)deviceJob.InputSettings).Add("PeakValley", (int)peakValley);

            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }
            else if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                returnMessage.errorCode = ErrorDefine.ErSetFailed;
                return returnMessage;
            }
            return returnMessage;
        }

        /// <summary>
        /// Gets the flicker mode.
        /// </summary>
        /// <param name="peakValley">Out Flicker Mode</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage GetPeakValley(out PeakValley peakValley, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            peakValley = (PeakValley)0;
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            deviceJob = FillConnectObject(ref user, "GET_PEAK_VALLEY", comPort);
            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }
            else if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
                return returnMessage;
            }

            Dictionary<string, object> dict = ((Dictionary<string, object>)businessResponse.OutputValue)["IdsObjReturnValue"] as Dictionary<string, object>;
            if (!dict.ContainsKey("PeakValley"))
            {
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
                return returnMessage;
            }
            peakValley = (PeakValley)int.Parse(dict["PeakValley"].ToString());

            return returnMessage;
        }

        /// <summary>
        /// Sets the data saved mode .
        /// </summary>
        /// <param name="dataSaveMode">Data saved mode</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage SetDataSaveMode(DataSaveMode dataSaveMode, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            deviceJob = FillConnectObject(ref user, "SET_DATA_SAVE_MODE", comPort);
            deviceJob.InputSettings = new Dictionary<string, object>();
            ((Dictionary<string, object>)deviceJob.InputSettings).Add("SaveMode", (int)dataSaveMode);

            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }
            else if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                returnMessage.errorCode = ErrorDefine.ErSetFailed;
                return returnMessage;
            }
            return returnMessage;
        }

        /// <summary>
        /// Gets the data saved mode .
        /// </summary>
        /// <param name="dataSaveMode">Out Data saved mode</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage GetDataSaveMode(out DataSaveMode dataSaveMode, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            dataSaveMode = (DataSaveMode)0;
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            deviceJob = FillConnectObject(ref user, "GET_DATA_SAVE_MODE", comPort);
            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }
            else if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
                return returnMessage;
            }

            Dictionary<string, object> dict = ((Dictionary<string, object>)businessResponse.OutputValue)["IdsObjReturnValue"] as Dictionary<string, object>;
            if (!dict.ContainsKey("SaveMode"))
            {
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
                return returnMessage;
            }
            dataSaveMode = (DataSaveMode)int.Parse(dict["SaveMode"].ToString());

            return returnMessage;
        }

        /// <summary>
        /// Sets the number of indicated color.
        /// </summary>
        /// <param name="digitNum">Number of displayed digits</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage SetColorDispDigit(short digitNum, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            deviceJob = FillConnectObject(ref user, "SET_COLOR_DISP_DIGIT", comPort);
            deviceJob.InputSettings = new Dictionary<string, object>();
            ((Dictionary<string, object>)deviceJob.InputSettings).Add("DisplayDigit", digitNum);

            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }
            else if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                returnMessage.errorCode = ErrorDefine.ErSetFailed;
                return returnMessage;
            }
            return returnMessage;
        }

        /// <summary>
        /// Gets the number of indicated color.
        /// </summary>
        /// <param name="digitNum">Out Number of displayed digits</param>
        /// <param name="comPort">COM number of the instrument you want to operate.</param>
        /// <returns>
        /// ErrorMessageList object
        /// </returns>
        /// <remarks>
        /// Required Level: Device
        /// Required Option: None
        /// </remarks>
        public ReturnMessage GetColorDispDigit(out short digitNum, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            digitNum = 0;
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            deviceJob = FillConnectObject(ref user, "GET_COLOR_DISP_DIGIT", comPort);
            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }
            else if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
                return returnMessage;
            }
            Dictionary<string, object> dict = ((Dictionary<string, object>)businessResponse.OutputValue)["IdsObjReturnValue"] as Dictionary<string, object>;
            if (!dict.ContainsKey("DisplayDigit"))
            {
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
                return returnMessage;
            }
            // short.Parse throws on values outside -32768 to 32767. Nothing in this method catches
            // it.
            digitNum = short.Parse(dict["DisplayDigit"].ToString());

            return returnMessage;
        }
        #endregion 33section
        #endregion Public
    }
}
