// Stand-in for the maker's error-code enum of the jig SDK (LC_JigMISDK.SDKErrorCode). Written for
// this project: the values are the codes that the program's error table shows
// (Peaks_LightColorApplication.Model.DisplaySDKErrorCode and the SDKErrorCodeN texts).
namespace LC_JigMISDK
{
    /// <summary>
    /// Error codes of the device layer.
    /// </summary>
    public enum SDKErrorCode
    {
        ERROR_PORT_OPEN = 10,
        SEND_ID_ERR = 25,
        SEND_PARAM_ERR = 30,
        SUM_ERROR = 40,
        SIZE_OVER_ERR = 45,
        DATA_LACK_ERR = 50,
        OVERFLOW = 60,
        ACK = 100,
        NAK = 110,
        ERROR_TIMEOUT = 120,
        RCV_SUM_ERR = 130,
        RCV_DATA_ERR = 140,
        RCV_PERFORM_ERR = 150,
        DATA_FMT_ERR = 160,
        DIR_ERR = 170,
        RCV_SIZE_ERR = 180,
        RCV_MIN_ERR = 190,
        RCV_MAX_ERR = 200,
        TEXT_PARAM_ERR = 300,
        TEXT_ID_ERR = 310,
        TEXT_MAX_ERR = 320,
        TEXT_MIN_ERR = 330,
        EX_READ = 500,
        EX_WRITE = 501,
        EX_TXCLR = 510,
        EX_RXCLR = 515,
        EX_CLOSE = 520,
        EX_SENDPARAMCHK = 530
    }
}
