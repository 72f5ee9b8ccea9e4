/*
 * Defines int result codes. Zero means success, and small positive codes are responses to
 * communication commands. Negative ranges group driver, command, map-file, capability,
 * data-format, file and sound errors, with -10000 for exceptions and -99999 for
 * APPLICABLE_ERR_CODE. Some members share a value, so a number alone can stand for more than one
 * name.
 */
namespace Peaks_LightColorApplication.Model
{
    public enum ErrorCodeResult : int
    {
        /// <summary>
        /// Only OK has the value 0.
        /// </summary>
        OK = 0,
        /// <summary>
        /// CANCELED (10) and WARNING_OK (11) share their values with COMM_ID_ERROR (0x0A) and
        /// COMM_PARAM_OVER_ERROR (0x0B). A value of 10 or 11 therefore cannot show which name was
        /// meant, ToString may print either name, and one switch cannot list both names of a pair
        /// as case labels.
        /// </summary>
        CANCELED = 10,
        WARNING_OK = 11,
        //----------------------------------------------------------
        // 通信コマンド応答のエラーコード
        COMM_TIMEOUT_ERROR = 0x01,
        /// <summary>
        /// Counting COMM_TIMEOUT_ERROR above, the response codes run from 0x01 to 0x1A, that is 1
        /// to 26, and are all positive.
        /// </summary>
        COMM_DATA_EXCESS_ERROR = 0x02,
        COMM_DATA_LACK_ERROR = 0x03,
        COMM_SUM_ERROR = 0x04,
        COMM_COMMAND_ERROR = 0x05,
        COMM_PACKET_NUM_ERROR = 0x06,
        COMM_SIZE_OVER_ERROR = 0x07,
        COMM_CONBINE_BUF_ERROR = 0x08,
        COMM_SIZE_UNMATCH_ERROR = 0x09,
        COMM_ID_ERROR = 0x0A,
        COMM_PARAM_OVER_ERROR = 0x0B,
        COMM_PARAM_UNDER_ERROR = 0x0C,
        COMM_PARAM_UNUSABLE_ERROR = 0x0D,
        COMM_PARAM_ERROR = 0x0E,
        COMM_SEQUENCE_ERROR = 0x0F,
        COMM_SET_TBL_ERROR = 0x10,
        COMM_SET_NAND_ERROR = 0x11,
        COMM_SET_SHUTTER_ERROR = 0x12,
        COMM_SET_TIME_YMS_ERROR = 0x13,
        COMM_SET_MANU_MES_TM__ERROR = 0x14,
        COMM_SET_BATTERY__ERROR = 0x15,
        COMM_CALC_CORRECT_RANGE_ERROR = 0x16,
        /// <summary>
        /// This shares 0x16 (22) with the line above. From here on each value is one less than the
        /// member's place in the group, so COMM_CALC_LENS_CALIB_ERROR is the 27th member but has
        /// the value 0x1A, which is 26.
        /// </summary>
        COMM_CALC_CORRECT_LEVEL_ERROR = 0x16,
        COMM_USER_CALC_ERROR = 0x17,
        COMM_CORRECT_CCF_ERROR = 0x18,
        COMM_CALC_LVXY_ERROR = 0x19,
        COMM_CALC_LENS_CALIB_ERROR = 0x1A,
        //-----------------------------------------------------------
        // 通信ドライバのエラーコード
        NOT_OPEN_PORT_ERR = -1000, // コネクションが開かれていません。
        /// <summary>
        /// The driver codes run from -1000 to -1103. The tens digit separates them: -101x for
        /// receiving, -102x for sending, -1030 for start-up and -110x for general failures.
        /// </summary>
        RECV_TIMEOUT = -1010, // 受信データタイムアウト
        READ_EXCEPTION_ERR = -1011, // 読み込みで例外が発生
        WRITE_TIMEOUT = -1020, // 送信データタイムアウト
        WRITE_EXCEPTION_ERR = -1021, // 書き込みで例外が発生
        COMMUNICATION_START_FAILED = -1030, // 通信スタート失敗
        CRITICAL_ERR = -1100, // 致命的なエラー
        NORMAL_ERR = -1101, // 通常エラー
        CHECKSUM_ERR = -1102, // チェックサムエラー
        NO_RECEIVE_DATA_ERR = -1103, // 受信データ無し
        //-----------------------------------------------------------
        // コマンドエラーコード
        DATA_TYPE_ERR = -1200, // 型異常
        /// <summary>
        /// Counting DATA_TYPE_ERR above, the command codes go down by one from -1200 to -1210.
        /// </summary>
        DIRECTION_ERR = -1201, // 送受異常
        TOTAL_DATA_COUNT_ERR = -1202, // 規定データ数異常
        DATA_COUNT_ERR = -1203, // データ数異常
        MIN_DATA_ERR = -1204, // 最小値異常
        MAX_DATA_ERR = -1205, // 最大値異常
        DATA_RANGE_ERR = -1206, // 値範囲異常
        RECEIVE_COMMAND_ERR = -1207, // 受信Command異常
        RECEIVE_DATA_LENGTH_ERR = -1208, // 受信データ長異常
        RECEIVE_ID_ERR = -1209, // 受信ID異常
        RECEIVE_RETURN_DATA_ERR = -1210, // 受信Return異常
        //-----------------------------------------------------------
        // マップファイルエラーコード
        MAP_FILE_READ_ERR = -1220, // ファイル読み込みに失敗
        /// <summary>
        /// Counting MAP_FILE_READ_ERR above, the map-file codes run from -1220 to -1225, just below
        /// the command range.
        /// </summary>
        MAP_FILE_NO_READ_ERR = -1221, // ファイルを読み込んでいない
        COMMAND_NOT_FOUND_ERR = -1222, // コマンドが見つからない
        ID_UNUSABLE_ERR = -1223, // ID使用不可能
        ID_NOT_FOUND_ERR = -1224, // IDが見つからない
        MAP_FILE_FORMAT_ERR = -1225, // マップファイルフォーマットエラー
        //-----------------------------------------------------------
        // 機器性能取得エラーコード
        GetCapabilityErr = -1250, // 取得失敗
        //-----------------------------------------------------------
        // データフォーマットエラーコード
        DATA_FORMAT_ERR = -1300, // gデータフォーマットエラー
        //-----------------------------------------------------------
        // その他
        EXCEPTION_ERR = -10000, // プログラム中に例外発生

        /// <summary>
        /// Although declared after EXCEPTION_ERR, the codes -2000 to -2009 fall between -1300 and
        /// -10000. Declaration order has no effect on these explicit values.
        /// </summary>
        FILE_NOT_OPEN_ERR = -2000, //ファイルが開かれていません。
        STREAM_WRITER_ERR = -2001, //ファイルストリームを開けません。
        WAIT_TIME_ERR = -2002, //待ち時間エラーが発生
        SYMBOL_OPERATION_ERR = -2003, //シンボル登録、取得エラー
        FILE_DELETE_ERR = -2004, //シンボルファイルが消去に失敗
        WAVE_FILE_ERR = -2005, //WAVEフ?イル以外のファイルをロード
        WAVE_KIND_ERR = -2006, //WAVEファイルのサンプリングレートや
        WAVE_TIME_ERR = -2007, //WAVEファイルの時間が3秒以内の場合
        SOUBDPLAYER_NOT_FOUNF_ERR = -2008,//SoundPlayerのロードを失敗
        UP_LOW_LIMIT_JUDGING_ERR = -2009,
        /// <summary>
        /// At -99999 this is the lowest value in the enum, far below every other group.
        /// </summary>
        APPLICABLE_ERR_CODE = -99999, // エラーコード要加筆

    }
}
