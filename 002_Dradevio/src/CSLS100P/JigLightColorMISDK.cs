/*
 * Drives a color and luminance measuring instrument through one shared object that callers get
 * from GetInstance. Most public methods take the same path: check comPort, let FillConnectObject
 * rebuild the shared deviceJob with a command name, add request values to deviceJob.InputSettings,
 * run the job with DeviceHandlerBALProxy.ExecuteJob, copy the outcome into a new ReturnMessage
 * with ConvertResponseMessage, and then read results from the IdsObjReturnValue dictionary in
 * businessResponse.OutputValue. The deviceJob, businessResponse and user fields belong to the
 * single instance, and each method that builds a job overwrites them, so a response is only
 * current until the next such call starts. Out parameters get default objects before any check, so
 * a caller holds a usable value even on an early error return. The private helpers at the end
 * convert settings, memo and maintenance objects to and from the flat key/value dictionaries that
 * the jobs carry, skipping null inputs and absent keys.
 */
using Dradevio.CSLS100P;
using Selretec.Constants;
using Selretec.Rest.DTO;
using Selretec.BusinessProxy;
using System;
using System.Collections.Generic;

namespace Dradevio.CSLS100P
{
    /// <summary>
    /// LightColor测量器治具型号API接口类
    /// </summary>
    public class JigLightColorMISDK : LightColorMISDK
    {
        /// <summary>
        /// The one instance is built by this static initializer when the class is first used.
        /// Because the constructor is private, every caller of GetInstance shares the same
        /// deviceJob, businessResponse and user fields.
        /// </summary>
        private static JigLightColorMISDK instatnce = new JigLightColorMISDK();
        /// <summary>
        /// Gives the three shared fields fresh objects before Initialize is called, so they are
        /// non-null before the first command is built.
        /// </summary>
        private JigLightColorMISDK()
        {
            businessResponse = new DeviceJobResponse();
            deviceJob = new DeviceJob();
            user = new UserIdentity();
            Initialize();
        }

        /// <summary>
        /// 获取LightColor MiSDK的实例
        /// </summary>
        /// <returns>LightColor MiSDK的实例</returns>
        public static JigLightColorMISDK GetInstance()
        {
            // Returns the object created by the static initializer. Nothing is created lazily and
            // there is no locking, so every call returns the same reference.
            return instatnce;
        }
        /// <summary>
        /// 读取目标值通道
        /// </summary>
        /// <param name="targetCh">目标值通道</param>
        /// <param name="unit">亮度单位</param>
        /// <param name="target">Lv/cd/㎡目标值值类型的对象</param>
        /// <param name="comPort">连接终端</param>
        /// <returns>返回消息对象</returns>
        public ReturnMessage ReadTargetInputData(int targetCh, LuminanceUnit unit, out MeasurementData target, int comPort = 0)
        {
            //初始化错误对象和目标值
            ReturnMessage returnMessage = new ReturnMessage();
            // target is created before the port check, so the out parameter holds an empty
            // MeasurementData on every early return, including a rejected port.
            target = new MeasurementData();
            // The port is checked before deviceJob is touched, so a rejected port leaves the
            // previous job in place. CheckValidComPort is called a second time on the next line,
            // and that second result, with its own code and text, is what the caller receives.
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            //构造DeviceJob
            deviceJob = FillConnectObject(ref user, "READ_TARGET_INPUT_DATA", comPort);
            //在业务对象中填充inputSettings
             deviceJob.InputSettings = new Dictionary<string, object>();
            //填充目标值通道
            deviceJob.InputSettings.Add("TargetNo", targetCh);
            //填充亮度单位
            deviceJob.InputSettings.Add("LuminanceUnit", (int)unit);
            //调用代理，获取处理中心对象
            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);

            //调用类型转换类，把处理中心对象转换为对应的业务对象
            ConvertResponseMessage(businessResponse, returnMessage);
            //没有应答数据
            if (returnMessage.errorCode == ErrorDefine.ErNoData)
            {
                // No-data is handled before the general success test. Messages collected by
                // ConvertResponseMessage are dropped, the color values of target are set to
                // float.MaxValue as a marker, and ErNoData is returned. This lets a caller tell an
                // empty target channel apart from a failed read.
                returnMessage.errorMessage.Clear();
                //设置目标值输出值为float.MaxValue
                ConvertColorValueToConstant(ref target, float.MaxValue);
                returnMessage.errorCode = ErrorDefine.ErNoData;
                return returnMessage;
            }

            //判断returnMessage错误码是否为成功
            if (!ContainsIdsObjReturnValue(returnMessage.errorCode))
            {
                // ContainsIdsObjReturnValue sees only the error code. When it answers false, the
                // converted message is returned unchanged and target keeps the empty defaults set
                // above.
                return returnMessage;
            }

            Dictionary<string, object> dict = new Dictionary<string, object>();
            // The empty dictionary from the previous line is replaced at once. This
            // IdsObjReturnValue lookup runs before the try block, so a failure here is not turned
            // into ErReadFailed. A payload that is not a Dictionary<string, object> becomes null
            // through the as cast and then fails at the first lookup inside the try.
            dict = businessResponse.OutputValue["IdsObjReturnValue"] as Dictionary<string, object>;
            // Every exception raised while the payload is read is reported as ErReadFailed with no
            // message text added. This covers a missing TargetColorSpace, a value that int.Parse
            // rejects, and a null dictionary.
            try
            {
                //获取业务响应对象的TargetSetColorSpace赋值给target
                target.ColorModeId = (ColorMode)int.Parse((dict["TargetColorSpace"].ToString()));
                //对Lv值赋值；
                ExtractColorValue(ref target, ref dict);
                // TargetDataName is the one optional key here: TryGetValue leaves target.Id
                // unchanged when no name is sent, whereas a missing TargetColorSpace throws and
                // ends the read with ErReadFailed.
                object objTargetDataName;
                //获取业务响应对象的ProductName赋值给target
                if (dict.TryGetValue("TargetDataName", out objTargetDataName))
                {
                    target.Id = objTargetDataName.ToString();
                }
                //获取业务响应对象的TargetSetColorSpaceName赋值给target.Date
                target.Date = ExtractDate(dict, "TargetSet");
            }
            catch (Exception)
            {
                returnMessage.errorCode = ErrorDefine.ErReadFailed;
                return returnMessage;
            }

            //出错处理
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                // The error code is tested only after parsing. A code that
                // ContainsIdsObjReturnValue accepted but that is not KmSuccess therefore comes
                // back with target already filled from the payload.
                return returnMessage;
            }

            // A non-empty FailMessage turns an otherwise successful read into ErReadFailed, even
            // though target has already been filled.
            if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                returnMessage.errorCode = ErrorDefine.ErReadFailed;
                return returnMessage;
            }

            return returnMessage;
        }

        /// <summary>
        /// 设置仪器设置信息
        /// </summary>
        /// <param name="settings">仪器设置信息对象</param>
        /// <param name="comPort">连接终端</param>
        /// <returns>返回消息对象</returns>
        public ReturnMessage SetInstrumentAllSettings(InstrumentAllSettings settings, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();

            // As in the reading methods, the port is checked before the shared deviceJob is
            // replaced, so a rejected port leaves the previous job untouched.
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            //构造DeviceJob
            deviceJob = FillConnectObject(ref user, "SET_INSTRUMENT_ALL_SETTINGS", comPort);
            //在业务对象中填充inputSettings
            SetInputSettingsExcludeNullItem(settings);

            //调用代理，获取处理中心对象
            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);

            //调用类型转换类，把处理中心对象转换为对应的业务对象
            ConvertResponseMessage(businessResponse, returnMessage);

            //判断returnMessage错误码是否为成功
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                // Any non-success code from ConvertResponseMessage is returned as it stands. Only
                // the fields of settings that were not null went into the request, because
                // SetInputSettingsExcludeNullItem skips the null ones.
                return returnMessage;
            }

            if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                // A FailMessage changes the result to ErSetFailed. There is no output to parse, so
                // the method falls through to the same return as a success.
                returnMessage.errorCode = ErrorDefine.ErSetFailed;
            }

            return returnMessage;
        }

        /// <summary>
        /// 获取仪器设置信息
        /// </summary>
        /// <param name="settings">仪器设置信息对象</param>
        /// <param name="comPort">连接终端</param>
        /// <returns>返回消息对象</returns>
        public ReturnMessage GetInstrumentAllSettings(out InstrumentAllSettings settings, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();

            // settings starts as a fresh object, so any field whose key the response lacks keeps
            // that object's default.
            settings = new InstrumentAllSettings();

            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            //构造DeviceJob
            deviceJob = FillConnectObject(ref user, "GET_INSTRUMENT_ALL_SETTINGS", comPort);

            //调用代理，获取处理中心对象
            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);

            //调用类型转换类，把处理中心对象转换为对应的业务对象
            ConvertResponseMessage(businessResponse, returnMessage);

            //判断returnMessage错误码是否为成功
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }

            if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                // Here a FailMessage only changes the code to ErGetFailed. The method does not
                // return, so the output dictionary is still read and settings can come back filled
                // while the code reports failure.
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
            }

            // The payload must be present and be a Dictionary<string, object>. A null from the as
            // cast makes the ContainsKey calls in GetOutputSettingsIncludeItem throw, and nothing
            // in this method catches that exception.
            Dictionary<string, object> dictTemp = businessResponse.OutputValue["IdsObjReturnValue"] as Dictionary<string, object>;
            // Only keys present in the response are copied, so settings can come back partly
            // filled. A value that int.Parse or an unboxing cast rejects throws out of this
            // method.
            GetOutputSettingsIncludeItem(dictTemp, ref settings);

            return returnMessage;
        }


        /// <summary>
        /// 重新开始测量
        /// </summary>
        /// <param name="comPort">连接终端</param>
        /// <returns>返回消息对象</returns>
        public ReturnMessage RepeatMeasurement(int comPort = 0)
        {
            //初始化错误对象和目标值
            ReturnMessage returnMessage = new ReturnMessage();

            // START_MEASUREMENT is sent with no input settings and no output is read. Success
            // means only that neither the converted error code nor FailMessage reported a problem.
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            //构造DeviceJob
            deviceJob = FillConnectObject(ref user, "START_MEASUREMENT", comPort);

            //调用代理，获取处理中心对象
            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);

            //调用类型转换类，把处理中心对象转换为对应的业务对象
            ConvertResponseMessage(businessResponse, returnMessage);

            //判断returnMessage错误码是否为成功
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                // Every failure code from ConvertResponseMessage is replaced by
                // ErMeasurementFailed, so callers see a single code for any failed start.
                // errorMessage is not cleared here.
                returnMessage.errorCode = ErrorDefine.ErMeasurementFailed;
                return returnMessage;
            }

            //出错处理
            if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                returnMessage.errorCode = ErrorDefine.ErMeasurementFailed;
                return returnMessage;
            }

            return returnMessage;
        }

        /// <summary>
        /// 获取仪器测量状态及最新测量数据存在否
        /// </summary>
        /// <param name="measStatus">测量状态</param>
        /// <param name="updatedLatestData">是否有更新过的最新测量数据</param>
        /// <param name="comPort">连接终端</param>
        /// <returns>返回消息对象</returns>
        public ReturnMessage PollingMeasStatusAndExistence(out MeasStatus measStatus, out UpdatedLatestData updatedLatestData, int comPort = 0)
        {
            //初始化错误对象
            ReturnMessage returnMessage = new ReturnMessage();
            //初始化变量
            updatedLatestData = UpdatedLatestData.NotUpdated;
            // Both outputs start as Standby and NotUpdated. These are the values the caller gets
            // on every early return, including a rejected port.
            measStatus = MeasStatus.Standby;
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            //构造DeviceJob
            deviceJob = FillConnectObject(ref user, "POLLING_MEASUREMENT_STATUS", comPort);

            //调用代理，获取处理中心对象
            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);

            //调用类型转换类，把处理中心对象转换为对应的业务对象
            ConvertResponseMessage(businessResponse, returnMessage);

            //判断returnMessage错误码是否为成功
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }

            if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                // As in the other getters, a FailMessage sets ErGetFailed but parsing continues,
                // so the out values can still be filled while the code reports failure.
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
            }

            Dictionary<string, object> dict = new Dictionary<string, object>();
            dict = businessResponse.OutputValue["IdsObjReturnValue"] as Dictionary<string, object>;
            // Unlike PollingUploadedLatestMeasData, this method checks each key before reading it,
            // so a missing key becomes ErGetFailed instead of an exception.
            if (!(dict.ContainsKey("MeasurementState")))
            {
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
                return returnMessage;
            }
            // measStatus is assigned before the second key is checked. If MeasurementState is
            // present but IsUploadedLatestMeasurementData is missing, the call returns ErGetFailed
            // with the real status and updatedLatestData still NotUpdated.
            measStatus = (MeasStatus)int.Parse(dict["MeasurementState"].ToString());
            if (!(dict.ContainsKey("IsUploadedLatestMeasurementData")))
            {
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
                return returnMessage;
            }
            // The value goes through ToString and int.Parse, so a boxed int, a boxed long or a
            // numeric string all work. A non-numeric value throws FormatException, which is not
            // caught here. A number with no matching enum member is cast without a check.
            updatedLatestData =
                (UpdatedLatestData)
                int.Parse(dict["IsUploadedLatestMeasurementData"].ToString());
            return returnMessage;
        }
        /// <summary>
        /// 轮询最新数据是否有更新
        /// </summary>
        /// <param name="updatedLatestData">是否有更新过的最新测量数据</param>
        /// <param name="comPort">连接终端</param>
        /// <returns>返回消息对象</returns>
        public ReturnMessage PollingUploadedLatestMeasData(out UpdatedLatestData updatedLatestData, int comPort = 0)
        {
            //初始化错误对象
            ReturnMessage returnMessage = new ReturnMessage();
            //初始化变量
            updatedLatestData = UpdatedLatestData.NotUpdated;

            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            //构造DeviceJob
            deviceJob = FillConnectObject(ref user, "POLLING_UPLOADED_LATEST_MEAS_DATA", comPort);

            //调用代理，获取处理中心对象
            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);

            //调用类型转换类，把处理中心对象转换为对应的业务对象
            ConvertResponseMessage(businessResponse, returnMessage);

            //判断returnMessage错误码是否为成功
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }

            if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                // The code becomes ErGetFailed but the flag is still parsed.
                // MeasurePollingReadLatestData treats that code as a polling failure and stops.
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
            }

            Dictionary<string, object> dict = new Dictionary<string, object>();
            dict = businessResponse.OutputValue["IdsObjReturnValue"] as Dictionary<string, object>;

            // There is no ContainsKey check here. A missing key throws KeyNotFoundException to the
            // caller, and MeasurePollingReadLatestData, which calls this method in a loop, does
            // not catch it either.
            updatedLatestData = (UpdatedLatestData)int.Parse(dict["IsUploadedLatestMeasurementData"].ToString());
            return returnMessage;
        }
        /// <summary>
        /// cancel measurement
        /// </summary>
        /// <param name="comPort">连接终端</param>
        /// <returns>返回消息对象</returns>
        public ReturnMessage StopMeasurement(int comPort = 0)
        {
            // Passes straight to CancelMeasurement. This wrapper checks no port and builds no job
            // itself.
            return CancelMeasurement(comPort);
        }

        /// <summary>
        /// 读取监控值
        /// </summary>
        /// <param name="displayValue">监控值的测量数据对象</param>  
        /// <param name="errorInfo">异常信息</param>  
        /// <param name="comPort">连接终端</param>
        /// <returns>返回消息对象</returns>
        public ReturnMessage ReadDisplayValue(out MeasurementData displayValue, out int errorInfo, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            displayValue = new MeasurementData();
            // errorInfo starts at 0 and changes only when DisplayErrorValue is parsed, so a 0 on
            // return does not by itself show that the read succeeded.
            errorInfo = 0;
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            // READ_DISPLAY_VALUE carries no input settings; the job is sent with whatever
            // FillConnectObject put on it.
            deviceJob = FillConnectObject(ref user, "READ_DISPLAY_VALUE", comPort);
            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);

            //发送读取监控值的命令出错时，直接返回
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }
            if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                // Unlike the getter methods, a FailMessage here ends the call before the payload
                // is read, so displayValue stays empty and errorInfo stays 0.
                returnMessage.errorCode = ErrorDefine.ErReadFailed;
                return returnMessage;
            }

            //正确应答数据中的错误对象已填充，返回
            Dictionary<string, object> dict = new Dictionary<string, object>();
            dict = businessResponse.OutputValue["IdsObjReturnValue"] as Dictionary<string, object>;

            // Only KeyNotFoundException is caught. A non-numeric ColorSpace or DisplayErrorValue
            // throws FormatException, and a sample boxed as anything but double throws
            // InvalidCastException at its unboxing cast. Both reach the caller.
            try
            {
                displayValue.ColorModeId
                    = (ColorMode)int.Parse(dict["ColorSpace"].ToString());
                errorInfo = int.Parse(dict["DisplayErrorValue"].ToString());
                // The three readings go under the fixed keys DisplaySampleValue1 to
                // DisplaySampleValue3 whatever ColorModeId is. The caller needs ColorModeId to
                // know which quantities the three numbers are.
                displayValue.ColorSpaceValue.Add("DisplaySampleValue1", (double)dict["DisplaySampleValue1"]);
                displayValue.ColorSpaceValue.Add("DisplaySampleValue2", (double)dict["DisplaySampleValue2"]);
                displayValue.ColorSpaceValue.Add("DisplaySampleValue3", (double)dict["DisplaySampleValue3"]);
            }
            catch (KeyNotFoundException keye)
            {
                // The exception text is appended to errorMessage and the code becomes ErGetFailed.
                // Values assigned before the missing key stay in displayValue and errorInfo.
                returnMessage.errorMessage.Add(keye.Message);
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
                return returnMessage;
            }

            return returnMessage;
        }
        /// <summary>
        /// 获取远程模式
        /// </summary>
        /// <param name="remoteStatus">远程模式</param> 
        /// <param name="comPort">连接终端</param>
        /// <returns>返回消息对象</returns>
        public ReturnMessage GetRemoteMode(out RemoteMode remoteStatus, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            //初始化变量
            remoteStatus = RemoteMode.Off;
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            //构造DeviceJob
            deviceJob = FillConnectObject(ref user, "GET_REMOTE_MODE", comPort);

            //调用代理，获取处理中心对象
            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);

            //调用类型转换类，把处理中心对象转换为对应的业务对象
            ConvertResponseMessage(businessResponse, returnMessage);

            //判断returnMessage错误码是否为成功
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }

            if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                // A FailMessage only sets ErGetFailed; RemoteMode is still read below.
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
            }

            Dictionary<string, object> dict = new Dictionary<string, object>();
            dict = businessResponse.OutputValue["IdsObjReturnValue"] as Dictionary<string, object>;
            // RemoteMode must be in the payload. A missing key or a non-numeric value throws to
            // the caller instead of producing an error code.
            remoteStatus = (RemoteMode)(int.Parse((dict["RemoteMode"].ToString())));

            return returnMessage;
        }
        /// <summary>
        /// 读取最新数据(所有ColorSpace)
        /// </summary>
        /// <param name="measurementDataList">数据列表</param>
        /// <param name="measurementDate">日付/param>
        /// <param name="unit">Lv値单位</param>
        /// <param name="comPort">连接终端</param>
        /// <returns>返回消息对象</returns>
        public ReturnMessage ReadLatestData(out Dictionary<string, Dictionary<string, double>> measurementDataList, out DateTime measurementDate, LuminanceUnit unit, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            measurementDataList = new Dictionary<string, Dictionary<string, double>>();
            measurementDate = new DateTime();
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            // This job reads every color space at once. LuminanceUnit, sent as its int value in a
            // new InputSettings dictionary, is its only input.
            deviceJob = FillConnectObject(ref user, "READ_LATEST_DATA_ALL_COLOR_SPACE", comPort);
            deviceJob.InputSettings = new Dictionary<string, object>();
            deviceJob.InputSettings.Add("LuminanceUnit", (int)unit);
            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);

            //判断是否包含IdsObjReturnValue       
            if (!ContainsIdsObjReturnValue(returnMessage.errorCode))
            {
                return returnMessage;
            }

            Dictionary<string, object> dict = new Dictionary<string, object>();
            dict = businessResponse.OutputValue["IdsObjReturnValue"] as Dictionary<string, object>;

            try
            {
                // No-data is detected from the payload by IsNoData, not from the error code as in
                // ReadTargetInputData. When it holds, messages are cleared, measurementDataList
                // gets float.MaxValue entries built by ConvertColorValueToConstant with dict
                // passed in, and ErNoData is returned.
                if (IsNoData(dict))
                {
                    returnMessage.errorMessage.Clear();
                    //设置数据输出值为float.MaxValue
                    ConvertColorValueToConstant(ref measurementDataList, dict, float.MaxValue);
                    returnMessage.errorCode = ErrorDefine.ErNoData;
                    return returnMessage;
                }
                // ExtractDate reads the date from the payload using the MeasurementData prefix. On
                // any earlier return measurementDate keeps default(DateTime).
                measurementDate = ExtractDate(dict, "MeasurementData");
            }
            catch (KeyNotFoundException keye)
            {
                returnMessage.errorMessage.Add(keye.Message);
                returnMessage.errorCode = ErrorDefine.ErReadFailed;
                return returnMessage;
            }
            catch (ArgumentException argexp)
            {
                // Any ArgumentException is reported as ErNoData rather than a read failure. That
                // includes ArgumentNullException, ArgumentOutOfRangeException and the
                // duplicate-key error from Dictionary.Add. KeyNotFoundException does not derive
                // from ArgumentException, so it is caught by the clause above.
                returnMessage.errorMessage.Add(argexp.Message);
                returnMessage.errorCode = ErrorDefine.ErNoData;
                return returnMessage;
            }
            catch (Exception exp)
            {
                // Every other exception from the no-data test or the date extraction becomes
                // ErReadFailed, with its text kept in errorMessage.
                returnMessage.errorMessage.Add(exp.Message);
                returnMessage.errorCode = ErrorDefine.ErReadFailed;
                return returnMessage;
            }

            // This copy loop runs outside the try block. An entry is copied only when its key is
            // the exact, case-sensitive name of a ColorMode member, so "Lvxy" is copied because
            // ColorMode.Lvxy exists, while a key naming no member is skipped.
            foreach (var item in dict)
            {
                if (Enum.IsDefined(typeof(ColorMode), item.Key))
                {
                    // A ColorMode-named entry whose value is not a Dictionary<string, object>
                    // becomes null here, and the inner foreach then throws NullReferenceException.
                    Dictionary<string, object> dictColorValue = item.Value as Dictionary<string, object>;
                    Dictionary<string, double> dictColorValueTmp = new Dictionary<string, double>();
                    foreach (var item2 in dictColorValue)
                    {
                        // Each inner value is unboxed with (double). A value boxed as float or int
                        // throws InvalidCastException, which reaches the caller because this loop
                        // is outside the try.
                        dictColorValueTmp.Add(item2.Key, (double)item2.Value);
                    }
                    measurementDataList.Add(item.Key, dictColorValueTmp);
                }
            }

            // The code and FailMessage are checked only after the list is built. A response that
            // fails these checks can therefore still return with measurementDataList filled.
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }

            if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                returnMessage.errorCode = ErrorDefine.ErReadFailed;
                return returnMessage;
            }

            return returnMessage;
        }

        #region 维护功能



        /// <summary>
        /// 设置保养信息
        /// </summary>   
        /// <param name="maintenanceInformation">维护信息</param>       
        /// <param name="comPort">连接终端</param>
        /// <returns>返回消息对象</returns>
        public ReturnMessage SetMaintenanceInfo(Maintenance maintenanceInformation, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();

            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }

            //构造DeviceJob
            deviceJob = FillConnectObject(ref user, "SET_MAINTENANCE_INFO", comPort);
            // Adds only the non-null maintenance fields, writing into the InputSettings dictionary
            // that deviceJob already holds. Neither this line nor the helper creates that
            // dictionary.
            SetInputSettingsExcludeNullItem(maintenanceInformation);

            //调用代理，获取处理中心对象
            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);

            //调用类型转换类，把处理中心对象转换为对应的业务对象
            ConvertResponseMessage(businessResponse, returnMessage);

            //判断returnMessage错误码是否为成功
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }

            if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
            }
            return returnMessage;
        }

        /// <summary>
        /// 获取保养信息
        /// </summary>   
        /// <param name="maintenanceInformation">维护信息</param>         
        /// <param name="comPort">连接终端</param>
        /// <returns>返回消息对象</returns>
        public ReturnMessage GetMaintenanceInfo(out Maintenance maintenanceInformation, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            maintenanceInformation = new Maintenance();
            //指定数组长度
            maintenanceInformation.productInformation.FirmwareVirsion = new UInt32[3];
            // The arrays are sized before anything else because GetOutputSettingsIncludeItem
            // writes FirmwareVirsion by index 0 to 2 and never allocates it. LevelCalibrationValue
            // and RangeCalibrationValue keep these nine zeros only when the response lacks their
            // keys, since a present key replaces the whole array.
            maintenanceInformation.industryCalibration.LevelCalibrationValue = new double[9];
            maintenanceInformation.industryCalibration.RangeCalibrationValue = new double[9];
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }

            //构造DeviceJob
            deviceJob = FillConnectObject(ref user, "GET_MAINTENANCE_INFO", comPort);

            //调用代理，获取处理中心对象
            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);

            //调用类型转换类，把处理中心对象转换为对应的业务对象
            ConvertResponseMessage(businessResponse, returnMessage);

            //判断returnMessage错误码是否为成功
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }

            if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                // The code becomes ErGetFailed but the payload is still parsed, so
                // maintenanceInformation can come back filled alongside a failure code.
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
            }

            // The payload must be a Dictionary<string, object>. A null from the as cast makes the
            // helper's first ContainsKey throw, and that exception is not caught here.
            Dictionary<string, object> dictTemp = businessResponse.OutputValue["IdsObjReturnValue"] as Dictionary<string, object>;
            // Only keys present in the response are copied. A value whose boxed type does not
            // match its unboxing cast, or an incomplete date group, throws out of this method.
            GetOutputSettingsIncludeItem(dictTemp, ref maintenanceInformation);

            return returnMessage;
        }

        /// <summary>
        /// 设置支持备忘录
        /// </summary>   
        /// <param name="number">备忘录编号</param>       
        /// <param name="supportNote">支持备忘录对象包</param>       
        /// <param name="comPort">连接终端</param>
        /// <returns>返回消息对象</returns>
        public ReturnMessage SetSupportMemo(int number, SupportMemo supportMemo, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();

            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }

            //构造DeviceJob
            deviceJob = FillConnectObject(ref user, "SET_SUPPORT_MEMO", comPort);
            // The memo number and the memo fields that are set are sent with the request.
            deviceJob.InputSettings.Add("SupportNoteNo", number);
            // SupportNoteNo goes in before the memo fields. Both are added to the InputSettings
            // that FillConnectObject left on deviceJob, because neither line creates a dictionary.
            // The memo keys differ from SupportNoteNo, so Add meets no duplicate.
            SetInputSettingsExcludeNullItem(supportMemo);

            //调用代理，获取处理中心对象
            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);

            //调用类型转换类，把处理中心对象转换为对应的业务对象
            ConvertResponseMessage(businessResponse, returnMessage);

            //判断returnMessage错误码是否为成功
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }

            if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
            }
            object dictTemp = businessResponse.OutputValue["IdsObjReturnValue"];

            return returnMessage;
        }

        /// <summary>
        /// 获取备忘录
        /// </summary>   
        /// <param name="number">备忘录编号</param>       
        /// <param name="supportMemo">支持备忘录对象包</param>        
        /// <param name="comPort">连接终端</param>
        /// <returns>返回消息对象</returns>
        public ReturnMessage GetSupportMemo(int number, out SupportMemo supportMemo, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            supportMemo = new SupportMemo();
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }

            //构造DeviceJob
            deviceJob = FillConnectObject(ref user, "GET_SUPPORT_MEMO", comPort);
            // The memo number is the only input. It is added to the dictionary already on
            // deviceJob, whereas most reading methods create a fresh InputSettings first.
            deviceJob.InputSettings.Add("SupportNoteNo", number);
            //调用代理，获取处理中心对象
            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);

            //调用类型转换类，把处理中心对象转换为对应的业务对象
            ConvertResponseMessage(businessResponse, returnMessage);

            //判断returnMessage错误码是否为成功
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }

            if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
            }

            // A FailMessage only changes the code, so the payload is still required here; a
            // missing IdsObjReturnValue or a null from the as cast throws before or inside the
            // helper.
            Dictionary<string, object> dictTemp = businessResponse.OutputValue["IdsObjReturnValue"] as Dictionary<string, object>;
            // Each of the three memo fields is set only when its key is present, so supportMemo
            // can come back partly filled.
            GetOutputSettingsIncludeItem(dictTemp, ref supportMemo);

            return returnMessage;
        }
        #endregion
        /// <summary>
        /// 获取校准通道信息
        /// </summary>   
        /// <param name="comPort">连接终端</param>
        /// <returns>返回消息对象</returns>
        public ReturnMessage GetAvailableColorValueCalibCh(out List<int> calibrationChList, int comPort = 0)
        {
            //初始化错误对象和目标值
            ReturnMessage returnMessage = new ReturnMessage();
            // The list starts empty and gains one element per flag read, so an early return leaves
            // it with no elements.
            calibrationChList = new List<int>();

            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            //构造DeviceJob
            deviceJob = FillConnectObject(ref user, "GET_AVAILABLE_COLOR_VALUE_CALIB_CH", comPort);

            //调用代理，获取处理中心对象
            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);

            //调用类型转换类，把处理中心对象转换为对应的业务对象
            ConvertResponseMessage(businessResponse, returnMessage);

            //判断returnMessage错误码是否为成功
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }

            if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                // The code becomes ErGetFailed but the ten flags are still read below.
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
            }

            Dictionary<string, object> dict = new Dictionary<string, object>();
            dict = businessResponse.OutputValue["IdsObjReturnValue"] as Dictionary<string, object>;
            // The ten flags are read in a fixed order, so index 0 holds user calibration channel 1
            // and index 9 holds channel 10. A missing key throws KeyNotFoundException to the
            // caller after the earlier flags have already been added.
            calibrationChList.Add(int.Parse(dict["UserCalibrationNo1Availability"].ToString()));
            calibrationChList.Add(int.Parse(dict["UserCalibrationNo2Availability"].ToString()));
            calibrationChList.Add(int.Parse(dict["UserCalibrationNo3Availability"].ToString()));
            calibrationChList.Add(int.Parse(dict["UserCalibrationNo4Availability"].ToString()));
            calibrationChList.Add(int.Parse(dict["UserCalibrationNo5Availability"].ToString()));
            calibrationChList.Add(int.Parse(dict["UserCalibrationNo6Availability"].ToString()));
            calibrationChList.Add(int.Parse(dict["UserCalibrationNo7Availability"].ToString()));
            calibrationChList.Add(int.Parse(dict["UserCalibrationNo8Availability"].ToString()));
            calibrationChList.Add(int.Parse(dict["UserCalibrationNo9Availability"].ToString()));
            calibrationChList.Add(int.Parse(dict["UserCalibrationNo10Availability"].ToString()));
            return returnMessage;
        }

        /// <summary>
        /// 获取目标值通道信息
        /// </summary>   
        /// <param name="comPort">连接终端</param>
        /// <returns>返回消息对象</returns>
        public ReturnMessage GetAvailableTargetCh(out List<int> targetChList, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            // As with the calibration channels, the list is empty on every early return and is
            // filled only after the response has been converted.
            targetChList = new List<int>();
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            //构造DeviceJob
            deviceJob = FillConnectObject(ref user, "GET_AVAILABLE_TARGET_CH", comPort);

            //调用代理，获取处理中心对象
            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);

            //调用类型转换类，把处理中心对象转换为对应的业务对象
            ConvertResponseMessage(businessResponse, returnMessage);

            //判断returnMessage错误码是否为成功
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }

            if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                // A FailMessage sets ErGetFailed and the flags are still parsed.
                returnMessage.errorCode = ErrorDefine.ErGetFailed;
            }

            Dictionary<string, object> dict = new Dictionary<string, object>();
            dict = businessResponse.OutputValue["IdsObjReturnValue"] as Dictionary<string, object>;
            // The layout matches GetAvailableColorValueCalibCh: index i holds the flag of
            // TargetNo(i + 1), and each is parsed through ToString and int.Parse. Any missing key
            // throws with the list partly filled.
            targetChList.Add(int.Parse(dict["TargetNo1Availability"].ToString()));
            targetChList.Add(int.Parse(dict["TargetNo2Availability"].ToString()));
            targetChList.Add(int.Parse(dict["TargetNo3Availability"].ToString()));
            targetChList.Add(int.Parse(dict["TargetNo4Availability"].ToString()));
            targetChList.Add(int.Parse(dict["TargetNo5Availability"].ToString()));
            targetChList.Add(int.Parse(dict["TargetNo6Availability"].ToString()));
            targetChList.Add(int.Parse(dict["TargetNo7Availability"].ToString()));
            targetChList.Add(int.Parse(dict["TargetNo8Availability"].ToString()));
            targetChList.Add(int.Parse(dict["TargetNo9Availability"].ToString()));
            targetChList.Add(int.Parse(dict["TargetNo10Availability"].ToString()));
            return returnMessage;
        }

        /// <summary>
        /// 查表计算所有Color Space值
        /// </summary>
        /// <param name="XYZ">XYZ值</param>
        /// <param name="colorValueList">所有Color Space值</param>  
        /// <returns>返回消息对象</returns>
        public ReturnMessage CalcAllColorValue(XYZ xyz, out Dictionary<string, Dictionary<string, double>> colorValueList)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            colorValueList = new Dictionary<string, Dictionary<string, double>>();

            // No port is checked, and FillConnectObject is called without a comPort argument. The
            // XYZ input goes out as three separate settings named X, Y and Z.
            deviceJob = FillConnectObject(ref user, "CALC_COLOR_VALUE");
            deviceJob.InputSettings = new Dictionary<string, object>();
            deviceJob.InputSettings.Add("X", xyz.X);
            deviceJob.InputSettings.Add("Y", xyz.Y);
            deviceJob.InputSettings.Add("Z", xyz.Z);

            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);

            Dictionary<string, object> dict = new Dictionary<string, object>();
            // The payload is read before the error code is checked, so the response must carry
            // IdsObjReturnValue even when the job failed; otherwise this lookup or the foreach
            // below throws to the caller.
            dict = businessResponse.OutputValue["IdsObjReturnValue"] as Dictionary<string, object>;
            // The same filter as in ReadLatestData applies: only entries whose key names a
            // ColorMode member are copied, and every inner value must be boxed as double.
            foreach (var item in dict)
            {
                if (Enum.IsDefined(typeof(ColorMode), item.Key))
                {
                    Dictionary<string, object> dictColorValue = item.Value as Dictionary<string, object>;
                    Dictionary<string, double> dictColorValueTmp = new Dictionary<string, double>();
                    foreach (var item2 in dictColorValue)
                    {
                        dictColorValueTmp.Add(item2.Key, (double)item2.Value);
                    }
                    colorValueList.Add(item.Key, dictColorValueTmp);
                }
            }
            // The error code and FailMessage are checked after colorValueList has been filled, so
            // a failed response can still return with entries in it.
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }

            if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                returnMessage.errorCode = ErrorDefine.ErReadFailed;
                return returnMessage;
            }

            // An empty payload, checked last, turns success into ErNoData. A payload whose entries
            // all name no ColorMode member still counts as success, with an empty colorValueList.
            if (dict.Count == 0)
            {
                returnMessage.errorCode = ErrorDefine.ErNoData;
                return returnMessage;
            }

            return returnMessage;
        }

        /// <summary>
        /// 读取最新数据(非用户校准数据)
        /// </summary>
        /// <param name="measurementData">XYZ测量数据</param>
        /// <param name="comPort">连接终端</param>
        /// <param name="unit">Lv値单位</param>
        /// <returns>返回消息对象</returns>
        public ReturnMessage CommonReadLatestRawData(MeasurementData measurementData, int comPort, LuminanceUnit unit)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            // Unlike ReadLatestData, which fetches every color space, this job asks for a single
            // ColorSpace, taken from measurementData.ColorModeId.
            deviceJob = FillConnectObject(ref user, "READ_LATEST_NON_USER_CALIBRATED_DATA", comPort);
            deviceJob.InputSettings = new Dictionary<string, object>();
            deviceJob.InputSettings.Add("ColorSpace", (int)measurementData.ColorModeId);
            // LuminanceUnit is sent only when HasLuminanceUnit accepts the color mode. Otherwise
            // the unit argument is ignored.
            if (HasLuminanceUnit(measurementData.ColorModeId))
            {
                deviceJob.InputSettings.Add("LuminanceUnit", (int)unit);
            }
            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);

            // Here the ContainsIdsObjReturnValue test and the payload lookup both sit inside the
            // try, so a missing or mistyped payload becomes an error code rather than an
            // exception.
            try
            {

                //判断是否包含IdsObjReturnValue       
                if (!ContainsIdsObjReturnValue(returnMessage.errorCode))
                {
                    return returnMessage;
                }

                Dictionary<string, object> dict = new Dictionary<string, object>();
                dict = businessResponse.OutputValue["IdsObjReturnValue"] as Dictionary<string, object>;
                // When IsNoData holds, measurementData gets float.MaxValue color values and the
                // call returns ErNoData with earlier messages cleared, matching
                // ReadTargetInputData.
                if (IsNoData(dict))
                {
                    returnMessage.errorMessage.Clear();
                    //设置数据输出值为float.MaxValue
                    ConvertColorValueToConstant(ref measurementData, float.MaxValue);
                    returnMessage.errorCode = ErrorDefine.ErNoData;
                    return returnMessage;
                }

                // The date is written before the color values. If ExtractColorValue then throws,
                // measurementData keeps the new Date while the result carries an error code.
                measurementData.Date = ExtractDate(dict, "MeasurementData");
                ExtractColorValue(ref measurementData, ref dict);
            }
            catch (KeyNotFoundException keye)
            {
                returnMessage.errorMessage.Add(keye.Message);
                returnMessage.errorCode = ErrorDefine.ErReadFailed;
                return returnMessage;
            }
            catch (ArgumentException argexp)
            {
                // As in ReadLatestData, any ArgumentException maps to ErNoData while missing keys
                // and other exceptions map to ErReadFailed, each with the exception text added.
                returnMessage.errorMessage.Add(argexp.Message);
                returnMessage.errorCode = ErrorDefine.ErNoData;
                return returnMessage;
            }
            catch (Exception exp)
            {
                returnMessage.errorMessage.Add(exp.Message);
                returnMessage.errorCode = ErrorDefine.ErReadFailed;
                return returnMessage;
            }

            // These checks run after measurementData has been filled, so a non-success code or a
            // FailMessage can come back with the object already updated.
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }

            if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                returnMessage.errorCode = ErrorDefine.ErReadFailed;
                return returnMessage;
            }

            return returnMessage;
        }
        /// <summary>
        /// 读取最新测量数据XYZ(非用户校准数据)
        /// </summary>
        /// <param name="measurementData">XYZ测量数据</param>
        /// <param name="comPort">连接终端</param>
        /// <returns>返回消息对象</returns>
        public ReturnMessage ReadLatestRawData(XYZ measurementData, int comPort = 0)
        {
            // XYZ values are always requested with LuminanceUnit.cdm2. The other overloads pass the
            // unit stored in the data object.
            return CommonReadLatestRawData(measurementData, comPort, LuminanceUnit.cdm2);
        }
        /// <summary>
        /// 读取最新测量数据Lvxy(非用户校准数据)
        /// </summary>
        /// <param name="measurementData">Lvxy测量数据</param>
        /// <param name="comPort">连接终端</param>
        /// <returns>返回消息对象</returns>
        public ReturnMessage ReadLatestRawData(Lvxy measurementData, int comPort = 0)
        {
            // Lvxy supplies its own unit field, which CommonReadLatestRawData sends only when the
            // color mode has a luminance unit.
            return CommonReadLatestRawData(measurementData, comPort, measurementData.unit);
        }

        /// <summary>
        /// 读取最新测量数据LvDwPe(非用户校准数据)
        /// </summary>
        /// <param name="measurementData">LvDwPe测量数据</param>
        /// <param name="comPort">连接终端</param>
        /// <returns>返回消息对象</returns>
        public ReturnMessage ReadLatestRawData(LvDwPe measurementData, int comPort = 0)
        {
            // This overload and the Lvudvd, LvTcpDuv and Lv ones differ only in their parameter
            // type. The color space requested is whatever ColorModeId the object holds, not the
            // one the overload is named after.
            return CommonReadLatestRawData(measurementData, comPort, measurementData.unit);
        }

        /// <summary>
        /// 读取最新测量数据Lvudvd(非用户校准数据)
        /// </summary>
        /// <param name="measurementData">Lvudvd测量数据</param>
        /// <param name="comPort">连接终端</param>
        /// <returns>返回消息对象</returns>
        public ReturnMessage ReadLatestRawData(Lvudvd measurementData, int comPort = 0)
        {
            return CommonReadLatestRawData(measurementData, comPort, measurementData.unit);
        }

        /// <summary>
        /// 读取最新测量数据LvTcpDuv(非用户校准数据)
        /// </summary>
        /// <param name="measurementData">LvTcpDuv测量数据</param>
        /// <param name="comPort">连接终端</param>
        /// <returns>返回消息对象</returns>
        public ReturnMessage ReadLatestRawData(LvTcpDuv measurementData, int comPort = 0)
        {
            return CommonReadLatestRawData(measurementData, comPort, measurementData.unit);
        }

        /// <summary>
        /// 读取最新测量数据Lv(非用户校准数据)
        /// </summary>
        /// <param name="measurementData">Lv测量数据</param>
        /// <param name="comPort">连接终端</param>
        /// <returns>返回消息对象</returns>
        public ReturnMessage ReadLatestRawData(Lv measurementData, int comPort = 0)
        {
            return CommonReadLatestRawData(measurementData, comPort, measurementData.unit);
        }

        /// <summary>
        /// 计算色彩数值校准系数
        /// </summary>
        /// <param name="measurementData">测量数据</param>
        /// <param name="correctData">校准目标值数据</param>
        /// <param name="colorValueCalibrationData">数据校准</param>
        /// <param name="colorMode">ColorSpace</param>
        /// <param name="unit">亮度单位</param>
        /// <returns>返回消息对象</returns>
        private ReturnMessage CommonCalcColorValueCalibCoef(List<Dictionary<string, double>> measurementData,
            List<Dictionary<string, double>> correctData,
            UserCalibData colorValueCalibrationData,
            ColorMode colorMode,
            LuminanceUnit unit)
        {
            // This message is replaced by the one FillWRGBData returns, so its only role is to
            // exist before that call.
            ReturnMessage returnMessage = new ReturnMessage();
            //构造DeviceJob
            deviceJob = FillConnectObject(ref user, "CALC_COLOR_VALUE_CALIB_COEF");
            // A new InputSettings replaces anything FillConnectObject put there. The request is
            // built from scratch: calibration type and color space as ints, then FillWRGBData's
            // data, then the optional unit.
            deviceJob.InputSettings = new Dictionary<string, object>();
            deviceJob.InputSettings.Add("UserCalibrationType", (int)colorValueCalibrationData.CalibType);
            deviceJob.InputSettings.Add("ColorSpace", (int)colorMode);

            // FillWRGBData gets deviceJob by ref so it can add the measured and target data. Its
            // ReturnMessage becomes the one this method returns, and on any code other than
            // KmSuccess the job is never sent.
            returnMessage = FillWRGBData(colorMode, colorValueCalibrationData.CalibType, measurementData, correctData, ref deviceJob);
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }
            // The unit is added after FillWRGBData, and only when the color mode has a luminance
            // unit. The XYZ overload passes 0 cast to LuminanceUnit, which is sent only if
            // HasLuminanceUnit accepts ColorMode.XYZ.
            if (HasLuminanceUnit(colorMode))
            {
                deviceJob.InputSettings.Add("LuminanceUnit", (int)unit);
            }
            //调用代理，获取处理中心对象
            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);

            //调用类型转换类，把处理中心对象转换为对应的业务对象
            ConvertResponseMessage(businessResponse, returnMessage);

            //判断returnMessage错误码是否为成功
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }
            if (!string.IsNullOrEmpty(businessResponse.FailMessage))
            {
                // A FailMessage is reported as ErCalcFailed and returns before the coefficients
                // are read.
                returnMessage.errorCode = ErrorDefine.ErCalcFailed;
                return returnMessage;
            }
            Dictionary<string, object> dict = new Dictionary<string, object>();
            dict = businessResponse.OutputValue["IdsObjReturnValue"] as Dictionary<string, object>;
            // An empty payload counts as a calculation failure here, unlike CalcAllColorValue,
            // where it means ErNoData.
            if (dict.Count == 0)
            {
                returnMessage.errorCode = ErrorDefine.ErCalcFailed;
                return returnMessage;
            }
            try
            {
                // The as cast gives null without an exception when the coefficients arrive as
                // another type, so Coef can be null on a KmSuccess return. Only a missing
                // UserCalibrationCoefficient key is caught.
                colorValueCalibrationData.Coef = dict["UserCalibrationCoefficient"] as List<double>;
            }
            catch (KeyNotFoundException keye)
            {
                returnMessage.errorMessage.Add(keye.Message);
                returnMessage.errorCode = ErrorDefine.ErCalcFailed;
                return returnMessage;
            }

            return returnMessage;
        }
        /// <summary>
        /// 计算色彩数值校准系数
        /// </summary>
        /// <param name="measurementData">测量数据XYZ</param>
        /// <param name="correctData">校准目标值数据XYZ</param>
        /// <param name="colorValueCalibrationData">数据校准对象</param>
        /// <returns>返回消息对象</returns>
        public ReturnMessage CalcColorValueCalibCoef(List<XYZ> measurementDataList,
            List<XYZ> correctDataList,
            ref UserCalibData colorValueCalibrationData)
        {
            // Each item is viewed as MeasurementData, and its ColorSpaceValue dictionary is added
            // to the list handed to the shared calculation. The two lists are passed on with no
            // length or order check in this method.
            List<Dictionary<string, double>> measurementData = new List<Dictionary<string, double>>();
            measurementDataList.ForEach(x =>
            {
                measurementData.Add(((MeasurementData)x).ColorSpaceValue);
            });

            List<Dictionary<string, double>> correctData = new List<Dictionary<string, double>>();
            correctDataList.ForEach(x =>
            {
                correctData.Add(((MeasurementData)x).ColorSpaceValue);
            });

            // XYZ items carry no unit that is read here, so 0 cast to LuminanceUnit is passed
            // along with ColorMode.XYZ.
            return CommonCalcColorValueCalibCoef(measurementData, correctData, colorValueCalibrationData, ColorMode.XYZ, 0);
        }

        /// <summary>
        /// 计算色彩数值校准系数
        /// </summary>
        /// <param name="measurementData">测量数据Lvxy</param>
        /// <param name="correctData">校准目标值数据Lvxy</param>
        /// <param name="colorValueCalibrationData">数据校准对象</param>
        /// <returns>返回消息对象</returns>
        public ReturnMessage CalcColorValueCalibCoef(List<Lvxy> measurementDataList,
            List<Lvxy> correctDataList,
            ref UserCalibData colorValueCalibrationData)
        {
            // The same conversion as in the XYZ overload, applied to Lvxy items.
            List<Dictionary<string, double>> measurementData = new List<Dictionary<string, double>>();
            measurementDataList.ForEach(x =>
            {
                measurementData.Add(((MeasurementData)x).ColorSpaceValue);
            });

            List<Dictionary<string, double>> correctData = new List<Dictionary<string, double>>();
            correctDataList.ForEach(x =>
            {
                correctData.Add(((MeasurementData)x).ColorSpaceValue);
            });

            // The unit is taken from the first measured item only. An empty measurementDataList
            // throws ArgumentOutOfRangeException here, and the units of the other items and of
            // correctDataList are not checked.
            return CommonCalcColorValueCalibCoef(measurementData, correctData, colorValueCalibrationData, ColorMode.Lvxy, measurementDataList[0].unit);
        }

        /// <summary>
        /// 计算色彩数值校准系数
        /// </summary>
        /// <param name="measurementData">测量数据LvDwPe</param>
        /// <param name="correctData">校准目标值数据LvDwPe</param>
        /// <param name="colorValueCalibrationData">数据校准对象</param>
        /// <returns>返回消息对象</returns>
        public ReturnMessage CalcColorValueCalibCoef(List<LvDwPe> measurementDataList,
            List<LvDwPe> correctDataList,
            ref UserCalibData colorValueCalibrationData)
        {
            // The same conversion applied to LvDwPe items; only the ColorMode passed on differs.
            List<Dictionary<string, double>> measurementData = new List<Dictionary<string, double>>();
            measurementDataList.ForEach(x =>
            {
                measurementData.Add(((MeasurementData)x).ColorSpaceValue);
            });

            List<Dictionary<string, double>> correctData = new List<Dictionary<string, double>>();
            correctDataList.ForEach(x =>
            {
                correctData.Add(((MeasurementData)x).ColorSpaceValue);
            });

            // As in the Lvxy overload, the first measured item's unit is used, and an empty list
            // throws before any job is built.
            return CommonCalcColorValueCalibCoef(measurementData, correctData, colorValueCalibrationData, ColorMode.LvDwPe, measurementDataList[0].unit);
        }

        /// <summary>
        /// 计算色彩数值校准系数
        /// </summary>
        /// <param name="measurementData">测量数据LvTcpDuv</param>
        /// <param name="correctData">校准目标值数据LvTcpDuv</param>
        /// <param name="colorValueCalibrationData">数据校准对象</param>
        /// <returns>返回消息对象</returns>
        public ReturnMessage CalcColorValueCalibCoef(List<LvTcpDuv> measurementDataList,
            List<LvTcpDuv> correctDataList,
            ref UserCalibData colorValueCalibrationData)
        {
            // The same conversion applied to LvTcpDuv items.
            List<Dictionary<string, double>> measurementData = new List<Dictionary<string, double>>();
            measurementDataList.ForEach(x =>
            {
                measurementData.Add(((MeasurementData)x).ColorSpaceValue);
            });

            List<Dictionary<string, double>> correctData = new List<Dictionary<string, double>>();
            correctDataList.ForEach(x =>
            {
                correctData.Add(((MeasurementData)x).ColorSpaceValue);
            });

            return CommonCalcColorValueCalibCoef(measurementData, correctData, colorValueCalibrationData, ColorMode.LvTcpDuv, measurementDataList[0].unit);
        }

        /// <summary>
        /// 计算色彩数值校准系数
        /// </summary>
        /// <param name="measurementData">测量数据Lvudvd</param>
        /// <param name="correctData">校准目标值数据Lvudvd</param>
        /// <param name="colorValueCalibrationData">数据校准对象</param>
        /// <returns>返回消息对象</returns>
        public ReturnMessage CalcColorValueCalibCoef(List<Lvudvd> measurementDataList,
            List<Lvudvd> correctDataList,
            ref UserCalibData colorValueCalibrationData)
        {
            // The same conversion applied to Lvudvd items.
            List<Dictionary<string, double>> measurementData = new List<Dictionary<string, double>>();
            measurementDataList.ForEach(x =>
            {
                measurementData.Add(((MeasurementData)x).ColorSpaceValue);
            });

            List<Dictionary<string, double>> correctData = new List<Dictionary<string, double>>();
            correctDataList.ForEach(x =>
            {
                correctData.Add(((MeasurementData)x).ColorSpaceValue);
            });

            return CommonCalcColorValueCalibCoef(measurementData, correctData, colorValueCalibrationData, ColorMode.Lvudvd, measurementDataList[0].unit);
        }

        /// <summary>
        /// 计算色彩数值校准系数
        /// </summary>
        /// <param name="measurementData">测量数据Lv</param>
        /// <param name="correctData">校准目标值数据Lv</param>
        /// <param name="colorValueCalibrationData">数据校准对象</param>
        /// <returns>返回消息对象</returns>
        public ReturnMessage CalcColorValueCalibCoef(List<Lv> measurementDataList,
            List<Lv> correctDataList,
            ref UserCalibData colorValueCalibrationData)
        {
            // The same conversion applied to Lv items; the unit again comes from
            // measurementDataList[0].
            List<Dictionary<string, double>> measurementData = new List<Dictionary<string, double>>();
            measurementDataList.ForEach(x =>
            {
                measurementData.Add(((MeasurementData)x).ColorSpaceValue);
            });

            List<Dictionary<string, double>> correctData = new List<Dictionary<string, double>>();
            correctDataList.ForEach(x =>
            {
                correctData.Add(((MeasurementData)x).ColorSpaceValue);
            });

            return CommonCalcColorValueCalibCoef(measurementData, correctData, colorValueCalibrationData, ColorMode.Lv, measurementDataList[0].unit);
        }

        /// <summary>
        /// 获取样本数据(所有ColorSpace)
        /// </summary>
        /// <param name="dataNumber">测量次数n</param>
        /// <param name="measurementDataList">数据列表</param>
        /// <param name="measurementDate">日付/param>
        /// <param name="comPort">连接终端</param>
        /// <returns>返回消息对象</returns>
        public ReturnMessage ReadSampleData(int dataNumber, out Dictionary<string, Dictionary<string, double>> measurementDataList, out DateTime measurementDate, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            measurementDataList = new Dictionary<string, Dictionary<string, double>>();
            measurementDate = new DateTime();
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }
            deviceJob = FillConnectObject(ref user, "READ_SAMPLE_DATA_ALL_COLOR_SPACE", comPort);
            deviceJob.InputSettings = new Dictionary<string, object>();
            // dataNumber is sent unchanged as SampleDataNo, with no range check in this method.
            deviceJob.InputSettings.Add("SampleDataNo", dataNumber);
            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);

            //判断是否包含IdsObjReturnValue       
            if (!ContainsIdsObjReturnValue(returnMessage.errorCode))
            {
                return returnMessage;
            }

            // Everything after the ContainsIdsObjReturnValue test sits in one try, and any
            // exception becomes ErReadFailed with no message text. ReadLatestData, by contrast,
            // keeps the exception text and maps ArgumentException separately.
            try
            {


                Dictionary<string, object> dictTemp = new Dictionary<string, object>();
                dictTemp = businessResponse.OutputValue["IdsObjReturnValue"] as Dictionary<string, object>;
                // An empty payload means ErNoData. This takes the place of the IsNoData test the
                // other readers use, so a payload that holds only a date and no color values is
                // not caught by this check.
                if (dictTemp.Count == 0)
                {
                    returnMessage.errorCode = ErrorDefine.ErNoData;
                    return returnMessage;
                }

                //改日付为封装类型
                measurementDate = ExtractDate(dictTemp, "MeasurementData");

                //去掉返回值的一个日付
                DeleteDateInDictionary(dictTemp);

                //加入返回列表
                foreach (var item in dictTemp)
                {
                    // Only keys that name a ColorMode member are copied, so leftover entries other
                    // than color values are skipped even if DeleteDateInDictionary leaves them in
                    // place.
                    if (Enum.IsDefined(typeof(ColorMode), item.Key))
                    {
                        Dictionary<string, object> dictColorValue = item.Value as Dictionary<string, object>;
                        Dictionary<string, double> dictColorValueTmp = new Dictionary<string, double>();
                        foreach (var item2 in dictColorValue)
                        {
                            // Unlike ReadLatestData, a value not boxed as double throws inside the
                            // try. It becomes ErReadFailed, and measurementDataList keeps whatever
                            // color spaces were copied before the failure.
                            dictColorValueTmp.Add(item2.Key, (double)item2.Value);
                        }
                        measurementDataList.Add(item.Key, dictColorValueTmp);
                    }
                }


                // The code and FailMessage are tested only after measurementDataList and
                // measurementDate are filled, so a failure code can come back with data.
                if (returnMessage.errorCode != ErrorDefine.KmSuccess)
                {
                    return returnMessage;
                }

                if (!string.IsNullOrEmpty(businessResponse.FailMessage))
                {
                    returnMessage.errorCode = ErrorDefine.ErReadFailed;
                    return returnMessage;
                }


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
            catch (Exception)
            {
                //填充默认出错返回对象
                returnMessage.errorCode = ErrorDefine.ErReadFailed;
                return returnMessage;
            }

            return returnMessage;
        }

        /// <summary>
        /// 测量并读取最新数据(所有ColorSpace)
        /// </summary>
        /// <param name="measurementDataList">数据列表</param>
        /// <param name="measurementDate">日付</param>
        /// <param name="unit">Lv値单位</param>
        /// <param name="comPort">连接终端</param>
        /// <returns>返回消息对象</returns>
        public ReturnMessage MeasureAndReadLatestData(out Dictionary<string, Dictionary<string, double>> measurementDataList, out DateTime measurementDate, LuminanceUnit unit, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            measurementDataList = new Dictionary<string, Dictionary<string, double>>();
            measurementDate = new DateTime();

            // Measure runs first, and any non-success ends the call before reading, with the empty
            // list and default date set above.
            returnMessage = Measure(comPort);
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                return returnMessage;
            }

            // Repeats the read while ReadLatestData returns ErNoData, at most 150 times as the
            // polling in MeasurePollingReadLatestData does. Any other code, success or failure,
            // ends the loop; after the last try ErNoData is returned.
            int reads = 0;
            do
            {
                // There is no wait between passes, and each pass replaces measurementDataList and
                // measurementDate, so the caller receives the values from the last pass. If the
                // third read succeeds, reads is 2 at that point and the loop stops.
                returnMessage = ReadLatestData(out measurementDataList, out measurementDate, unit, comPort);
            } while (returnMessage.errorCode == ErrorDefine.ErNoData && ++reads < 150);

            return returnMessage;
        }


        /// <summary>
        /// Starts a measurement, polls until the instrument reports updated data or 150 polls have
        /// passed, and then reads every color space. Each failing stage appends its own text to
        /// errorMessage, so a caller can tell which step failed.
        /// </summary>
        public ReturnMessage MeasurePollingReadLatestData(out Dictionary<string, Dictionary<string, double>> measurementDataList, out DateTime measurementDate, LuminanceUnit unit, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            measurementDataList = new Dictionary<string, Dictionary<string, double>>();
            measurementDate = new DateTime();

            returnMessage = Measure(comPort);
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                // The code from Measure is kept and only the text is added, so callers still see
                // the original error code.
                returnMessage.errorMessage.Add("Measure failed");
                return returnMessage;
            }

            UpdatedLatestData polling_readlast;
            polling_readlast = UpdatedLatestData.NotUpdated;
            // The loop polls with no delay and ends when the flag leaves NotUpdated or after 150
            // polls. If the flag changes on the fourth poll, i is 4 when the test fails and four
            // polls were made. After a timeout ReadLatestData below still runs, so a timeout is
            // not reported on its own.
            for (int i = 0; polling_readlast.Equals(UpdatedLatestData.NotUpdated) && i < 150; i++)
            {
                returnMessage = PollingUploadedLatestMeasData(out polling_readlast, comPort);
                // Any non-success from polling, including ErGetFailed set for a FailMessage, ends
                // the call.
                if (returnMessage.errorCode != ErrorDefine.KmSuccess)
                {
                    returnMessage.errorMessage.Add("Polling failed");
                    return returnMessage;
                }
            }


            // Every non-success from ReadLatestData counts as a failure here, ErNoData included,
            // and gets the "ReadLatestData failed" text.
            returnMessage = ReadLatestData(out measurementDataList, out measurementDate, unit, comPort);
            if (returnMessage.errorCode != ErrorDefine.KmSuccess)
            {
                returnMessage.errorMessage.Add("ReadLatestData failed");
                return returnMessage;
            }



            return returnMessage;
        }

        /// <summary>
        /// 范围读取样本
        /// </summary>
        /// <param name="beginDataNumber">开始测量次数</param>
        /// <param name="endDataNumber">结束测量次数</param>
        /// <param name="measurementDataList">数据列表</param>
        /// <param name="measurementDateList">日付列表</param>   
        /// <param name="unit">亮度单位</param>
        /// <param name="detailedDataList">范围分类读取的详细数据</param>
        /// <param name="comPort">连接终端</param>
        /// <returns>返回消息对象</returns>
        public ReturnMessage ReadSampleData(int beginDataNumber,
            int endDataNumber,
            out List<Dictionary<string, Dictionary<string, double>>> measurementDataList,
            out List<DateTime> measurementDateList,
            out List<Dictionary<string, object>> detailedDataList, LuminanceUnit unit, int comPort = 0)
        {
            ReturnMessage returnMessage = new ReturnMessage();
            measurementDataList = new List<Dictionary<string, Dictionary<string, double>>>();
            measurementDateList = new List<DateTime>();
            detailedDataList = new List<Dictionary<string, object>>();
            if (!ErrorDefine.KmSuccess.Equals(CheckValidComPort(comPort).errorCode))
            {
                return CheckValidComPort(comPort);
            }

            deviceJob = FillConnectObject(ref user, "READ_RANGE_SAMPLE_DATA", comPort);
            deviceJob.InputSettings = new Dictionary<string, object>();
            // Both bounds and the unit are sent as given. Nothing here checks that endDataNumber
            // is not below beginDataNumber.
            deviceJob.InputSettings.Add("SampleDataNoStartIndex", beginDataNumber);
            deviceJob.InputSettings.Add("SampleDataNoEndIndex", endDataNumber);
            deviceJob.InputSettings.Add("LuminanceUnit", (int)unit);

            businessResponse = DeviceHandlerBALProxy.ExecuteJob(deviceJob, user);
            ConvertResponseMessage(businessResponse, returnMessage);

            try
            {


                //判断是否包含IdsObjReturnValue       
                if (!ContainsIdsObjReturnValue(returnMessage.errorCode))
                {
                    return returnMessage;
                }

                //接收返回对象
                Dictionary<string, object> dictTemp = new Dictionary<string, object>();
                dictTemp = businessResponse.OutputValue["IdsObjReturnValue"] as Dictionary<string, object>;
                // An ErNoData that ContainsIdsObjReturnValue let through returns here before any
                // sample is parsed, leaving all three lists empty.
                if (returnMessage.errorCode == ErrorDefine.ErNoData)
                {
                    return returnMessage;
                }

                //范围读取样本解析
                for (int i = 0; i < endDataNumber - beginDataNumber + 1; i++)
                {
                    Dictionary<string, Dictionary<string, double>> dictDataList = new Dictionary<string, Dictionary<string, double>>();
                    // Samples are keyed by their position within the requested range, not by their
                    // sample number. With begin 5 and end 7 the loop runs three times and reads
                    // SampleNo1, SampleNo2 and SampleNo3. If end is below begin, the count is zero
                    // or negative and the lists stay empty.
                    string str = "SampleNo" + (i + 1).ToString();

                    //改日付为封装类型

                    measurementDateList.Add(ExtractDate((Dictionary<string, object>)dictTemp[str], "MeasurementData"));

                    // The sample entry is fetched twice: once with a direct cast for ExtractDate,
                    // where a wrong type throws InvalidCastException, and again here with as. A
                    // missing key throws KeyNotFoundException; both are caught below as
                    // ErReadFailed.
                    Dictionary<string, object> dictSingle = dictTemp[str] as Dictionary<string, object>;
                    foreach (var item in dictSingle)
                    {
                        if (Enum.IsDefined(typeof(ColorMode), item.Key))
                        {
                            Dictionary<string, object> dictColorValue = item.Value as Dictionary<string, object>;
                            Dictionary<string, double> dictColorValueTmp = new Dictionary<string, double>();
                            foreach (var item2 in dictColorValue)
                            {
                                // Inner values must be boxed as double. Any other type throws
                                // inside the try and ends the whole range read with ErReadFailed.
                                dictColorValueTmp.Add(item2.Key, (double)item2.Value);
                            }
                            dictDataList.Add(item.Key, dictColorValueTmp);
                        }
                    }
                    measurementDataList.Add(dictDataList);

                    // ExtractDetailedData's result is cast to Dictionary<string, object>, and a
                    // different type throws and is caught below. For a fully parsed range, index i
                    // of measurementDateList, measurementDataList and detailedDataList describes
                    // the same sample.
                    Dictionary<string, object> dictDetail = (Dictionary<string, object>)ExtractDetailedData(dictSingle);

                    detailedDataList.Add(dictDetail);
                }


                // The code and FailMessage are tested only after all samples are parsed, so a
                // failure code can come back with full lists.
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
            catch (Exception)
            {
                // A failure part way through leaves the samples parsed so far in the lists.
                // Because the date is added before the values, measurementDateList can be one
                // entry longer than the other two.
                returnMessage.errorCode = ErrorDefine.ErReadFailed;
                return returnMessage;
            }

            return returnMessage;
        }



        #region private
        /// <summary>
        /// 将输入值中的InstrumentAllSettings对象中字段为准备输入值
        /// </summary>
        /// <param name="instrumentAllSettings">获取仪器设置数据对象</param>      
        private void SetInputSettingsExcludeNullItem(InstrumentAllSettings instrumentAllSettings)
        {

            // Copies each non-null setting into deviceJob.InputSettings under the key the job
            // expects, which often differs from the property name: BackLightOnOff goes as
            // BackLight and DataSaveMode as SaveMode. It writes into the dictionary deviceJob
            // already holds and never creates one, and Add throws ArgumentException if a key is
            // already present.
            if (instrumentAllSettings.AutoPowerOff != null)
            {
                deviceJob.InputSettings.Add("AutoPowerOff", (int)(instrumentAllSettings.AutoPowerOff));
            }
            if (instrumentAllSettings.BackLightOnOff != null)
            {
                deviceJob.InputSettings.Add("BackLight", (int)(instrumentAllSettings.BackLightOnOff));
            }
            if (instrumentAllSettings.BackLightLevel != null)
            {
                deviceJob.InputSettings.Add("BackLightLevel", (int)(instrumentAllSettings.BackLightLevel));
            }
            if (instrumentAllSettings.CCF != null)
            {
                // CCF, CcfMode, ColorMode, ColorValueCalibrationCh, digit, Frequency,
                // ManualMeasurementTime and TargetCh are added without an int cast. The boxed
                // value keeps the underlying type of the nullable, which for CcfMode and ColorMode
                // is the enum type.
                deviceJob.InputSettings.Add("CCFCoefficient", instrumentAllSettings.CCF);
            }
            if (instrumentAllSettings.CcfMode != null)
            {
                deviceJob.InputSettings.Add("CCFMode", instrumentAllSettings.CcfMode);
            }
            if (instrumentAllSettings.CloseUpLensType != null)
            {
                deviceJob.InputSettings.Add("CloseUpLens", (int)(instrumentAllSettings.CloseUpLensType));
            }
            if (instrumentAllSettings.ColorMode != null)
            {
                deviceJob.InputSettings.Add("ColorSpace", instrumentAllSettings.ColorMode);
            }
            if (instrumentAllSettings.ColorValueCalibrationCh != null)
            {
                deviceJob.InputSettings.Add("UserCalibrationNo", (instrumentAllSettings.ColorValueCalibrationCh));
            }
            // A list with no entries is skipped just like a null one, so an empty list sends no
            // ColorModeDisplay setting.
            if (instrumentAllSettings.ColorModeOnOffList != null && instrumentAllSettings.ColorModeOnOffList.Count > 0)
            {
                int i = 0;
                // The array has five double slots. Entries are stored in list order as their enum
                // numbers, unused slots stay 0, and a sixth entry indexes past the end and throws
                // IndexOutOfRangeException. Two entries with values 1 and 0 give {1, 0, 0, 0, 0}.
                double[] ColorModeDisplayTemp = new double[5];
                foreach (ColorModeDisplay colorModeDisplay in instrumentAllSettings.ColorModeOnOffList)
                {
                    ColorModeDisplayTemp[i] = (int)colorModeDisplay;
                    i++;
                }
                deviceJob.InputSettings.Add("ColorModeDisplay", ColorModeDisplayTemp);
            }
            if (instrumentAllSettings.DataSaveMode != null)
            {
                deviceJob.InputSettings.Add("SaveMode", (int)(instrumentAllSettings.DataSaveMode));
            }
            if (instrumentAllSettings.DateFormat != null)
            {
                deviceJob.InputSettings.Add("DateFormat", (int)(instrumentAllSettings.DateFormat));
            }
            if (instrumentAllSettings.digit != null)
            {
                deviceJob.InputSettings.Add("DisplayDigit", instrumentAllSettings.digit);
            }
            if (instrumentAllSettings.Frequency != null)
            {
                deviceJob.InputSettings.Add("SynchronizingFrequency", instrumentAllSettings.Frequency);
            }
            if (instrumentAllSettings.LuminanceUnit != null)
            {
                deviceJob.InputSettings.Add("LuminanceUnit", (int)instrumentAllSettings.LuminanceUnit);
            }
            if (instrumentAllSettings.DisplayLanguage != null)
            {
                deviceJob.InputSettings.Add("Language", (int)(instrumentAllSettings.DisplayLanguage));
            }
            if (instrumentAllSettings.ManualMeasurementTime != null)
            {
                deviceJob.InputSettings.Add("ManualMeasurementTime", instrumentAllSettings.ManualMeasurementTime);
            }
            if (instrumentAllSettings.MeasTimeMode != null)
            {
                deviceJob.InputSettings.Add("MeasurementTimeMode", (int)(instrumentAllSettings.MeasTimeMode));
            }
            if (instrumentAllSettings.PeakValley != null)
            {
                deviceJob.InputSettings.Add("PeakValley", (int)(instrumentAllSettings.PeakValley));
            }
            if (instrumentAllSettings.PeriodicCalibNotify != null)
            {
                deviceJob.InputSettings.Add("PeriodicCalibrationNotice", (int)instrumentAllSettings.PeriodicCalibNotify);
            }
            if (instrumentAllSettings.SyncMode != null)
            {
                deviceJob.InputSettings.Add("SynchronizingMode", (int)(instrumentAllSettings.SyncMode));
            }
            if (instrumentAllSettings.TargetCh != null)
            {
                deviceJob.InputSettings.Add("TargetNo", instrumentAllSettings.TargetCh);
            }
            if (instrumentAllSettings.ToggleMode != null)
            {
                deviceJob.InputSettings.Add("ToggleMode", (int)(instrumentAllSettings.ToggleMode));
            }
            if (instrumentAllSettings.DispType != null)
            {
                deviceJob.InputSettings.Add("DisplayType", (int)(instrumentAllSettings.DispType));
            }
            if (instrumentAllSettings.LuminanceUnitMenuEnable != null)
            {
                deviceJob.InputSettings.Add("LuminanceUnitMenuEnable", (int)(instrumentAllSettings.LuminanceUnitMenuEnable));
            }
        }

        /// <summary>
        /// 读取输出值中的InstrumentAllSettings对象中非空的返回值
        /// </summary>
        /// <param name="outputDict">输出值</param> 
        /// <param name="instrumentAllSettings">获取仪器设置数据对象</param>    
        private void GetOutputSettingsIncludeItem(Dictionary<string, object> outputDict, ref InstrumentAllSettings instrumentAllSettings)
        {
            // Reads back every setting whose key is present, using the same key names that
            // SetInputSettingsExcludeNullItem writes, so the two stay in step. Absent keys leave
            // the property as it was. Enum-valued settings go through ToString and int.Parse
            // before the cast, which accepts any boxed integer or numeric string.
            if (outputDict.ContainsKey("AutoPowerOff"))
            {
                instrumentAllSettings.AutoPowerOff = (AutoPowerOff?)int.Parse(outputDict["AutoPowerOff"].ToString());
            }
            if (outputDict.ContainsKey("BackLight"))
            {
                instrumentAllSettings.BackLightOnOff = (BackLightMode?)int.Parse(outputDict["BackLight"].ToString());
            }
            if (outputDict.ContainsKey("BackLightLevel"))
            {
                instrumentAllSettings.BackLightLevel = (BackLightLevel?)int.Parse(outputDict["BackLightLevel"].ToString());
            }
            if (outputDict.ContainsKey("CCFCoefficient"))
            {
                // CCFCoefficient, SynchronizingFrequency and ManualMeasurementTime are unboxed
                // directly to double?. This works for a boxed double or null, but a boxed float,
                // int or string throws InvalidCastException.
                instrumentAllSettings.CCF = (double?)outputDict["CCFCoefficient"];
            }
            if (outputDict.ContainsKey("CloseUpLens"))
            {
                instrumentAllSettings.CloseUpLensType = (CloseUpLensType?)int.Parse(outputDict["CloseUpLens"].ToString());
            }
            if (outputDict.ContainsKey("ColorModeDisplay"))
            {
                // ColorModeDisplay must arrive as a List<object>; any other type gives null and
                // the foreach throws. The result has as many entries as the response sent, not the
                // fixed five used when sending.
                List<object> targetObjArray = outputDict["ColorModeDisplay"] as List<object>;
                List<ColorModeDisplay> targetArray = new List<ColorModeDisplay>();
                foreach (object tempObj in targetObjArray)
                {
                    targetArray.Add((ColorModeDisplay)int.Parse(tempObj.ToString()));
                }
                instrumentAllSettings.ColorModeOnOffList = targetArray;
            }
            if (outputDict.ContainsKey("ColorSpace"))
            {
                instrumentAllSettings.ColorMode = (ColorMode?)int.Parse(outputDict["ColorSpace"].ToString());
            }
            if (outputDict.ContainsKey("CCFMode"))
            {
                instrumentAllSettings.CcfMode = (CCFMode?)int.Parse(outputDict["CCFMode"].ToString());
            }
            if (outputDict.ContainsKey("UserCalibrationNo"))
            {
                // ColorValueCalibrationCh and TargetCh are stored as plain ints with no enum cast,
                // matching how they are sent.
                instrumentAllSettings.ColorValueCalibrationCh = int.Parse(outputDict["UserCalibrationNo"].ToString());
            }
            if (outputDict.ContainsKey("SaveMode"))
            {
                instrumentAllSettings.DataSaveMode = (DataSaveMode?)int.Parse(outputDict["SaveMode"].ToString());
            }
            if (outputDict.ContainsKey("DateFormat"))
            {
                instrumentAllSettings.DateFormat = (DateFormat?)int.Parse(outputDict["DateFormat"].ToString());
            }
            if (outputDict.ContainsKey("DisplayDigit"))
            {
                // DisplayDigit is parsed as a short, so a value outside short's range throws
                // OverflowException.
                instrumentAllSettings.digit = (short?)short.Parse(outputDict["DisplayDigit"].ToString());
            }
            if (outputDict.ContainsKey("Language"))
            {
                instrumentAllSettings.DisplayLanguage = (DisplayLanguage?)int.Parse(outputDict["Language"].ToString());
            }
            if (outputDict.ContainsKey("SynchronizingFrequency"))
            {
                instrumentAllSettings.Frequency = (double?)outputDict["SynchronizingFrequency"];
            }
            if (outputDict.ContainsKey("LuminanceUnit"))
            {
                instrumentAllSettings.LuminanceUnit = (LuminanceUnit?)int.Parse(outputDict["LuminanceUnit"].ToString());
            }
            if (outputDict.ContainsKey("ManualMeasurementTime"))
            {
                instrumentAllSettings.ManualMeasurementTime = (double?)outputDict["ManualMeasurementTime"];
            }
            if (outputDict.ContainsKey("MeasurementTimeMode"))
            {
                instrumentAllSettings.MeasTimeMode = (MeasTimeMode?)int.Parse(outputDict["MeasurementTimeMode"].ToString());
            }
            if (outputDict.ContainsKey("PeakValley"))
            {
                instrumentAllSettings.PeakValley = (PeakValley?)int.Parse(outputDict["PeakValley"].ToString());
            }
            if (outputDict.ContainsKey("PeriodicCalibrationNotice"))
            {
                instrumentAllSettings.PeriodicCalibNotify = (PeriodicCalibNotify?)int.Parse(outputDict["PeriodicCalibrationNotice"].ToString());
            }
            if (outputDict.ContainsKey("SynchronizingMode"))
            {
                instrumentAllSettings.SyncMode = (SyncMode?)int.Parse(outputDict["SynchronizingMode"].ToString());
            }
            if (outputDict.ContainsKey("TargetNo"))
            {
                instrumentAllSettings.TargetCh = int.Parse(outputDict["TargetNo"].ToString());
            }
            if (outputDict.ContainsKey("ToggleMode"))
            {
                instrumentAllSettings.ToggleMode = (ToggleStatus?)int.Parse(outputDict["ToggleMode"].ToString());
            }
            if (outputDict.ContainsKey("DisplayType"))
            {
                instrumentAllSettings.DispType = (DispType?)int.Parse(outputDict["DisplayType"].ToString());
            }

            if (outputDict.ContainsKey("LuminanceUnitMenuEnable"))
            {
                // LuminanceUnitMenuEnable follows the same pattern as the other enum settings and
                // is read last, so an exception on an earlier key leaves it unset.
                instrumentAllSettings.LuminanceUnitMenuEnable = (LuminanceUnitMenuEnable?)int.Parse(outputDict["LuminanceUnitMenuEnable"].ToString());        
             }
        }

        /// <summary>
        /// 将输入值中的SupportMemo对象中字段为准备输入值
        /// </summary>
        /// <param name="instrumentAllSettings">维护设置数据对象</param>      
        private void SetInputSettingsExcludeNullItem(SupportMemo supportMemo)
        {

            // Sends each of the three memo strings only when it is not null, into the
            // InputSettings dictionary that deviceJob already holds.
            if (supportMemo.SupportNote != null)
            {
                deviceJob.InputSettings.Add("SupportNote", supportMemo.SupportNote);
            }
            if (supportMemo.SupportNoteDate != null)
            {
                deviceJob.InputSettings.Add("SupportNoteDate", supportMemo.SupportNoteDate);
            }
            if (supportMemo.SupportNoteOffice != null)
            {
                deviceJob.InputSettings.Add("SupportNoteOffice", supportMemo.SupportNoteOffice);
            }
        }

        /// <summary>
        /// 读取输出值中的SupportMemo对象中非空的返回值
        /// </summary>
        /// <param name="outputDict">输出值</param> 
        /// <param name="supportMemo">获取仪器设置数据对象</param>    
        private void GetOutputSettingsIncludeItem(Dictionary<string, object> outputDict, ref SupportMemo supportMemo)
        {
            // Values pass through ToString, so a non-string value is stored as its text form, and
            // a present key whose value is null throws NullReferenceException.
            if (outputDict.ContainsKey("SupportNote"))
            {
                supportMemo.SupportNote = outputDict["SupportNote"].ToString();
            }
            if (outputDict.ContainsKey("SupportNoteDate"))
            {
                supportMemo.SupportNoteDate = outputDict["SupportNoteDate"].ToString();
            }
            if (outputDict.ContainsKey("SupportNoteOffice"))
            {
                supportMemo.SupportNoteOffice = outputDict["SupportNoteOffice"].ToString();
            }
        }

        /// <summary>
        /// 将输入值中的MaintenanceInfo对象中字段为准备输入值
        /// </summary>
        /// <param name="instrumentAllSettings">维护设置数据对象</param>      
        private void SetInputSettingsExcludeNullItem(Maintenance maintenanceInfo)
        {
            //productInformation
            if (maintenanceInfo.productInformation.FirmwareVirsion != null)
            {
                // Copies the non-null maintenance fields into the existing InputSettings in four
                // groups: product data, operation counters, button counters and factory
                // calibration. Arrays such as FirmwareVirsion are added as the array object
                // itself, not element by element.
                deviceJob.InputSettings.Add("FirmwareVirsion", maintenanceInfo.productInformation.FirmwareVirsion);
            }
            if (maintenanceInfo.productInformation.LCDResistType != null)
            {
                deviceJob.InputSettings.Add("LCDResistType", maintenanceInfo.productInformation.LCDResistType);
            }
            if (maintenanceInfo.productInformation.ProductCode != null)
            {
                deviceJob.InputSettings.Add("ProductCode", maintenanceInfo.productInformation.ProductCode);
            }
            if (maintenanceInfo.productInformation.ProductName != null)
            {
                deviceJob.InputSettings.Add("ProductName", maintenanceInfo.productInformation.ProductName);
            }
            if (maintenanceInfo.productInformation.PrototypePhaseSetting != null)
            {
                deviceJob.InputSettings.Add("PrototypePhaseSetting", maintenanceInfo.productInformation.PrototypePhaseSetting);
            }
            if (maintenanceInfo.productInformation.SerialNo != null)
            {
                deviceJob.InputSettings.Add("SerialNo", maintenanceInfo.productInformation.SerialNo);
            }
            if (maintenanceInfo.productInformation.VariationCode != null)
            {
                deviceJob.InputSettings.Add("VariationCode", maintenanceInfo.productInformation.VariationCode);
            }

            //instrumentOperationInformation
            if (maintenanceInfo.instrumentOperationInformation.HistoryMeasurementTimes != null)
            {
                deviceJob.InputSettings.Add("HistoryMeasurementTimes", maintenanceInfo.instrumentOperationInformation.HistoryMeasurementTimes);
            }
            if (maintenanceInfo.instrumentOperationInformation.HistoryPowerOnTimes != null)
            {
                deviceJob.InputSettings.Add("HistoryPowerOnTimes", maintenanceInfo.instrumentOperationInformation.HistoryPowerOnTimes);
            }
            if (maintenanceInfo.instrumentOperationInformation.HistoryShutterMoveTimes != null)
            {
                deviceJob.InputSettings.Add("HistoryShutterMoveTimes", maintenanceInfo.instrumentOperationInformation.HistoryShutterMoveTimes);
            }
            if (maintenanceInfo.instrumentOperationInformation.HistoryUserCalibrationTimes != null)
            {
                deviceJob.InputSettings.Add("HistoryUserCalibrationTimes", maintenanceInfo.instrumentOperationInformation.HistoryUserCalibrationTimes);
            }
            if (maintenanceInfo.instrumentOperationInformation.HistoryUserPowerOn != null)
            {
                deviceJob.InputSettings.Add("HistoryUserPowerOn", maintenanceInfo.instrumentOperationInformation.HistoryUserPowerOn);
            }
            if (maintenanceInfo.instrumentOperationInformation.InitialStartUpDate != null)
            {
                // A date is split into six int settings with the suffixes _Year, _Month, _Date,
                // _Hour, _Minute and _Second, where _Date carries the day of the month. A value
                // whose Day is 15 goes out as InitialStartUp_Date = 15.
                deviceJob.InputSettings.Add("InitialStartUp_Year", maintenanceInfo.instrumentOperationInformation.InitialStartUpDate.Value.Year);
                deviceJob.InputSettings.Add("InitialStartUp_Month", maintenanceInfo.instrumentOperationInformation.InitialStartUpDate.Value.Month);
                deviceJob.InputSettings.Add("InitialStartUp_Date", maintenanceInfo.instrumentOperationInformation.InitialStartUpDate.Value.Day);
                deviceJob.InputSettings.Add("InitialStartUp_Hour", maintenanceInfo.instrumentOperationInformation.InitialStartUpDate.Value.Hour);
                deviceJob.InputSettings.Add("InitialStartUp_Minute", maintenanceInfo.instrumentOperationInformation.InitialStartUpDate.Value.Minute);
                deviceJob.InputSettings.Add("InitialStartUp_Second", maintenanceInfo.instrumentOperationInformation.InitialStartUpDate.Value.Second);
            }
            if (maintenanceInfo.instrumentOperationInformation.NANDFormatFailedState != null)
            {
                deviceJob.InputSettings.Add("NANDFormatFailedState", maintenanceInfo.instrumentOperationInformation.NANDFormatFailedState);
            }
            if (maintenanceInfo.instrumentOperationInformation.PeriodicCalibrationExpirationDate != null)
            {
                deviceJob.InputSettings.Add("PeriodicCalibrationExpirationDate", maintenanceInfo.instrumentOperationInformation.PeriodicCalibrationExpirationDate);
            }
            if (maintenanceInfo.instrumentOperationInformation.PeriodicCalibrationRecommendedDate != null)
            {
                deviceJob.InputSettings.Add("PeriodicCalibrationRecommendedDate", maintenanceInfo.instrumentOperationInformation.PeriodicCalibrationRecommendedDate);
            }
            //instrumentOperationInformation.InputEventHistoryTimes
            if (maintenanceInfo.instrumentOperationInformation.ButtonOperatingTimes.HistoryBacklightKeyTimes != null)
            {
                // The button counters follow the same null test and go out under their own
                // History...KeyTimes names, one setting per non-null counter.
                deviceJob.InputSettings.Add("HistoryBacklightKeyTimes", maintenanceInfo.instrumentOperationInformation.ButtonOperatingTimes.HistoryBacklightKeyTimes);
            }
            if (maintenanceInfo.instrumentOperationInformation.ButtonOperatingTimes.HistoryColorKeyTimes != null)
            {
                deviceJob.InputSettings.Add("HistoryColorKeyTimes", maintenanceInfo.instrumentOperationInformation.ButtonOperatingTimes.HistoryColorKeyTimes);
            }
            if (maintenanceInfo.instrumentOperationInformation.ButtonOperatingTimes.HistoryDownKeyTimes != null)
            {
                deviceJob.InputSettings.Add("HistoryDownKeyTimes", maintenanceInfo.instrumentOperationInformation.ButtonOperatingTimes.HistoryDownKeyTimes);
            }
            if (maintenanceInfo.instrumentOperationInformation.ButtonOperatingTimes.HistoryEnterKeyTimes != null)
            {
                deviceJob.InputSettings.Add("HistoryEnterKeyTimes", maintenanceInfo.instrumentOperationInformation.ButtonOperatingTimes.HistoryEnterKeyTimes);
            }
            if (maintenanceInfo.instrumentOperationInformation.ButtonOperatingTimes.HistoryEscKeyTimes != null)
            {
                deviceJob.InputSettings.Add("HistoryEscKeyTimes", maintenanceInfo.instrumentOperationInformation.ButtonOperatingTimes.HistoryEscKeyTimes);
            }
            if (maintenanceInfo.instrumentOperationInformation.ButtonOperatingTimes.HistoryInfoKeyTimes != null)
            {
                deviceJob.InputSettings.Add("HistoryInfoKeyTimes", maintenanceInfo.instrumentOperationInformation.ButtonOperatingTimes.HistoryInfoKeyTimes);
            }
            if (maintenanceInfo.instrumentOperationInformation.ButtonOperatingTimes.HistoryLeftKeyTimes != null)
            {
                deviceJob.InputSettings.Add("HistoryLeftKeyTimes", maintenanceInfo.instrumentOperationInformation.ButtonOperatingTimes.HistoryLeftKeyTimes);
            }
            if (maintenanceInfo.instrumentOperationInformation.ButtonOperatingTimes.HistoryMeasKeyTimes != null)
            {
                deviceJob.InputSettings.Add("HistoryMeasKeyTimes", maintenanceInfo.instrumentOperationInformation.ButtonOperatingTimes.HistoryMeasKeyTimes);
            }
            if (maintenanceInfo.instrumentOperationInformation.ButtonOperatingTimes.HistoryMenuKeyTimes != null)
            {
                deviceJob.InputSettings.Add("HistoryMenuKeyTimes", maintenanceInfo.instrumentOperationInformation.ButtonOperatingTimes.HistoryMenuKeyTimes);
            }
            if (maintenanceInfo.instrumentOperationInformation.ButtonOperatingTimes.HistoryPowerKeyTimes != null)
            {
                deviceJob.InputSettings.Add("HistoryPowerKeyTimes", maintenanceInfo.instrumentOperationInformation.ButtonOperatingTimes.HistoryPowerKeyTimes);
            }
            if (maintenanceInfo.instrumentOperationInformation.ButtonOperatingTimes.HistoryRightKeyTimes != null)
            {
                deviceJob.InputSettings.Add("HistoryRightKeyTimes", maintenanceInfo.instrumentOperationInformation.ButtonOperatingTimes.HistoryRightKeyTimes);
            }
            if (maintenanceInfo.instrumentOperationInformation.ButtonOperatingTimes.HistorySaveKeyTimes != null)
            {
                deviceJob.InputSettings.Add("HistorySaveKeyTimes", maintenanceInfo.instrumentOperationInformation.ButtonOperatingTimes.HistorySaveKeyTimes);
            }
            if (maintenanceInfo.instrumentOperationInformation.ButtonOperatingTimes.HistoryUpKeyTimes != null)
            {
                deviceJob.InputSettings.Add("HistoryUpKeyTimes", maintenanceInfo.instrumentOperationInformation.ButtonOperatingTimes.HistoryUpKeyTimes);
            }

            //industryCalibration
            if (maintenanceInfo.industryCalibration.FactoryCalibrationDate != null)
            {
                // The factory calibration date is split into six settings in the same way as
                // InitialStartUpDate, with _Date again holding the day.
                deviceJob.InputSettings.Add("FactoryCalibration_Year", maintenanceInfo.industryCalibration.FactoryCalibrationDate.Value.Year);
                deviceJob.InputSettings.Add("FactoryCalibration_Month", maintenanceInfo.industryCalibration.FactoryCalibrationDate.Value.Month);
                deviceJob.InputSettings.Add("FactoryCalibration_Date", maintenanceInfo.industryCalibration.FactoryCalibrationDate.Value.Day);
                deviceJob.InputSettings.Add("FactoryCalibration_Hour", maintenanceInfo.industryCalibration.FactoryCalibrationDate.Value.Hour);
                deviceJob.InputSettings.Add("FactoryCalibration_Minute", maintenanceInfo.industryCalibration.FactoryCalibrationDate.Value.Minute);
                deviceJob.InputSettings.Add("FactoryCalibration_Second", maintenanceInfo.industryCalibration.FactoryCalibrationDate.Value.Second);
            }
            if (maintenanceInfo.industryCalibration.LevelCalibrationValue != null)
            {
                // Both calibration arrays are sent whenever they are not null, so an object
                // returned by GetMaintenanceInfo would send its nine-element arrays even if the
                // response never filled them.
                deviceJob.InputSettings.Add("LevelCalibrationValue", maintenanceInfo.industryCalibration.LevelCalibrationValue);
            }
            if (maintenanceInfo.industryCalibration.RangeCalibrationValue != null)
            {
                deviceJob.InputSettings.Add("RangeCalibrationValue", maintenanceInfo.industryCalibration.RangeCalibrationValue);
            }
        }

        /// <summary>
        /// 读取输出值中的Maintenance对象中非空的返回值
        /// </summary>
        /// <param name="outputDict">输出值</param> 
        /// <param name="maintenanceInfo">维护设置数据对象</param>    
        private void GetOutputSettingsIncludeItem(Dictionary<string, object> outputDict, ref Maintenance maintenanceInfo)
        {
            // The three version parts come from separate keys and fill fixed slots:
            // SoftFreeVersion goes to index 0, SoftMinorVersion to 1 and SoftMajorVersion to 2.
            // The array must already exist with at least three elements; GetMaintenanceInfo sizes
            // it to three first.
            if (outputDict.ContainsKey("SoftFreeVersion"))
            {
                // This is an unboxing cast to a non-nullable UInt32, so a null value throws
                // NullReferenceException and any type other than uint throws InvalidCastException.
                maintenanceInfo.productInformation.FirmwareVirsion[0] = (UInt32)outputDict["SoftFreeVersion"];
            }
            if (outputDict.ContainsKey("SoftMinorVersion"))
            {
                maintenanceInfo.productInformation.FirmwareVirsion[1] = (UInt32)outputDict["SoftMinorVersion"];
            }
            if (outputDict.ContainsKey("SoftMajorVersion"))
            {
                maintenanceInfo.productInformation.FirmwareVirsion[2] = (UInt32)outputDict["SoftMajorVersion"];
            }
            if (outputDict.ContainsKey("LCDResistType"))
            {
                // The counters and codes are unboxed to UInt32?, so a null value is kept as null,
                // but a value boxed as int or long throws InvalidCastException.
                maintenanceInfo.productInformation.LCDResistType = (UInt32?)outputDict["LCDResistType"];
            }
            if (outputDict.ContainsKey("ProductCode"))
            {
                // ProductCode and ProductName go through ToString, so any boxed type is accepted
                // as text.
                maintenanceInfo.productInformation.ProductCode = outputDict["ProductCode"].ToString();
            }
            if (outputDict.ContainsKey("ProductName"))
            {
                maintenanceInfo.productInformation.ProductName = outputDict["ProductName"].ToString();
            }
            if (outputDict.ContainsKey("PrototypePhaseSetting"))
            {
                maintenanceInfo.productInformation.PrototypePhaseSetting = (UInt32?)outputDict["PrototypePhaseSetting"];
            }
            if (outputDict.ContainsKey("SerialNo"))
            {
                maintenanceInfo.productInformation.SerialNo = (UInt32?)outputDict["SerialNo"];
            }
            if (outputDict.ContainsKey("VariationCode"))
            {
                maintenanceInfo.productInformation.VariationCode = (UInt32?)outputDict["VariationCode"];
            }
            if (outputDict.ContainsKey("HistoryMeasurementTimes"))
            {
                maintenanceInfo.instrumentOperationInformation.HistoryMeasurementTimes = (UInt32?)outputDict["HistoryMeasurementTimes"];
            }
            if (outputDict.ContainsKey("HistoryPowerOnTimes"))
            {
                maintenanceInfo.instrumentOperationInformation.HistoryPowerOnTimes = (UInt32?)outputDict["HistoryPowerOnTimes"];
            }
            if (outputDict.ContainsKey("HistoryShutterMoveTimes"))
            {
                maintenanceInfo.instrumentOperationInformation.HistoryShutterMoveTimes = (UInt32?)outputDict["HistoryShutterMoveTimes"];
            }
            if (outputDict.ContainsKey("HistoryUserCalibrationTimes"))
            {
                maintenanceInfo.instrumentOperationInformation.HistoryUserCalibrationTimes = (UInt32?)outputDict["HistoryUserCalibrationTimes"];
            }
            if (outputDict.ContainsKey("HistoryUserPowerOn"))
            {
                maintenanceInfo.instrumentOperationInformation.HistoryUserPowerOn = (UInt32?)outputDict["HistoryUserPowerOn"];
            }
            if (outputDict.ContainsKey("InitialStartUp_Year"))
            {
                // Only the _Year key is tested. The other five keys must then be present or
                // KeyNotFoundException is thrown, and the six numbers must form a valid DateTime
                // or ArgumentOutOfRangeException is thrown. GetMaintenanceInfo catches neither.
                maintenanceInfo.instrumentOperationInformation.InitialStartUpDate = new DateTime(
                    int.Parse(outputDict["InitialStartUp_Year"].ToString()),
                    int.Parse(outputDict["InitialStartUp_Month"].ToString()),
                    int.Parse(outputDict["InitialStartUp_Date"].ToString()),
                    int.Parse(outputDict["InitialStartUp_Hour"].ToString()),
                    int.Parse(outputDict["InitialStartUp_Minute"].ToString()),
                    int.Parse(outputDict["InitialStartUp_Second"].ToString()));
            }
            if (outputDict.ContainsKey("NANDFormatFailedState"))
            {
                maintenanceInfo.instrumentOperationInformation.NANDFormatFailedState = (UInt32?)outputDict["NANDFormatFailedState"];
            }
            if (outputDict.ContainsKey("PeriodicCalibrationExpirationDate"))
            {
                // The two periodic calibration values are unboxed as UInt16, unlike the UInt32
                // counters around them, so they must arrive boxed as ushort.
                maintenanceInfo.instrumentOperationInformation.PeriodicCalibrationExpirationDate = (UInt16?)outputDict["PeriodicCalibrationExpirationDate"];
            }
            if (outputDict.ContainsKey("PeriodicCalibrationRecommendedDate"))
            {
                maintenanceInfo.instrumentOperationInformation.PeriodicCalibrationRecommendedDate = (UInt16?)outputDict["PeriodicCalibrationRecommendedDate"];
            }
            //instrumentOperationInformation.InputEventHistoryTimes
            if (outputDict.ContainsKey("HistoryBacklightKeyTimes"))
            {
                // The button counters are read with the same UInt32? unboxing as the other
                // counters, each only when its key is present.
                maintenanceInfo.instrumentOperationInformation.ButtonOperatingTimes.HistoryBacklightKeyTimes = (UInt32?)outputDict["HistoryBacklightKeyTimes"];
            }
            if (outputDict.ContainsKey("HistoryColorKeyTimes"))
            {
                maintenanceInfo.instrumentOperationInformation.ButtonOperatingTimes.HistoryColorKeyTimes = (UInt32?)outputDict["HistoryColorKeyTimes"];
            }
            if (outputDict.ContainsKey("HistoryDownKeyTimes"))
            {
                maintenanceInfo.instrumentOperationInformation.ButtonOperatingTimes.HistoryDownKeyTimes = (UInt32?)outputDict["HistoryDownKeyTimes"];
            }
            if (outputDict.ContainsKey("HistoryEnterKeyTimes"))
            {
                maintenanceInfo.instrumentOperationInformation.ButtonOperatingTimes.HistoryEnterKeyTimes = (UInt32?)outputDict["HistoryEnterKeyTimes"];
            }
            if (outputDict.ContainsKey("HistoryEscKeyTimes"))
            {
                maintenanceInfo.instrumentOperationInformation.ButtonOperatingTimes.HistoryEscKeyTimes = (UInt32?)outputDict["HistoryEscKeyTimes"];
            }
            if (outputDict.ContainsKey("HistoryInfoKeyTimes"))
            {
                maintenanceInfo.instrumentOperationInformation.ButtonOperatingTimes.HistoryInfoKeyTimes = (UInt32?)outputDict["HistoryInfoKeyTimes"];
            }
            if (outputDict.ContainsKey("HistoryLeftKeyTimes"))
            {
                maintenanceInfo.instrumentOperationInformation.ButtonOperatingTimes.HistoryLeftKeyTimes = (UInt32?)outputDict["HistoryLeftKeyTimes"];
            }
            if (outputDict.ContainsKey("HistoryMeasKeyTimes"))
            {
                maintenanceInfo.instrumentOperationInformation.ButtonOperatingTimes.HistoryMeasKeyTimes = (UInt32?)outputDict["HistoryMeasKeyTimes"];
            }
            if (outputDict.ContainsKey("HistoryMenuKeyTimes"))
            {
                maintenanceInfo.instrumentOperationInformation.ButtonOperatingTimes.HistoryMenuKeyTimes = (UInt32?)outputDict["HistoryMenuKeyTimes"];
            }
            if (outputDict.ContainsKey("HistoryPowerKeyTimes"))
            {
                maintenanceInfo.instrumentOperationInformation.ButtonOperatingTimes.HistoryPowerKeyTimes = (UInt32?)outputDict["HistoryPowerKeyTimes"];
            }
            if (outputDict.ContainsKey("HistoryRightKeyTimes"))
            {
                maintenanceInfo.instrumentOperationInformation.ButtonOperatingTimes.HistoryRightKeyTimes = (UInt32?)outputDict["HistoryRightKeyTimes"];
            }
            if (outputDict.ContainsKey("HistorySaveKeyTimes"))
            {
                maintenanceInfo.instrumentOperationInformation.ButtonOperatingTimes.HistorySaveKeyTimes = (UInt32?)outputDict["HistorySaveKeyTimes"];
            }
            if (outputDict.ContainsKey("HistoryUpKeyTimes"))
            {
                maintenanceInfo.instrumentOperationInformation.ButtonOperatingTimes.HistoryUpKeyTimes = (UInt32?)outputDict["HistoryUpKeyTimes"];
            }

            //industryCalibration
            if (outputDict.ContainsKey("FactoryCalibration_Year"))
            {
                // The factory calibration date follows the same rule as InitialStartUpDate: if the
                // _Year key is present, all six keys must be present and valid.
                maintenanceInfo.industryCalibration.FactoryCalibrationDate = new DateTime(
                    int.Parse(outputDict["FactoryCalibration_Year"].ToString()),
                    int.Parse(outputDict["FactoryCalibration_Month"].ToString()),
                    int.Parse(outputDict["FactoryCalibration_Date"].ToString()),
                    int.Parse(outputDict["FactoryCalibration_Hour"].ToString()),
                    int.Parse(outputDict["FactoryCalibration_Minute"].ToString()),
                    int.Parse(outputDict["FactoryCalibration_Second"].ToString()));
            }
            if (outputDict.ContainsKey("LevelCalibrationValue"))
            {
                // The array from the response replaces the preallocated one as it is, with no
                // length check. A present key whose value is null sets the field to null, and any
                // type other than double[] throws InvalidCastException.
                maintenanceInfo.industryCalibration.LevelCalibrationValue
                    = (double[])outputDict["LevelCalibrationValue"];
            }
            if (outputDict.ContainsKey("RangeCalibrationValue"))
            {
                maintenanceInfo.industryCalibration.RangeCalibrationValue
                    = (double[])outputDict["RangeCalibrationValue"];
            }
        }
        #endregion
    }
}
