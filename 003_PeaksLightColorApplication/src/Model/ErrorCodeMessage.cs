/*
 * Maps an ErrorCodeResult value to a fixed Japanese message string. The messageTable array pairs
 * each code with its text, and GetMessage scans it in order and returns the first match. Unlike
 * the tables in ErrorMessageTable, these strings are literals and do not go through a translation
 * manager, so they never follow the UI language. An unknown code, a code with no row, or any
 * exception during the lookup yields an empty string rather than an exception.
 */
using System;

namespace Peaks_LightColorApplication.Model
{
    /// <summary>
    /// エラーコード変換クラス
    /// </summary>
    public class ErrorCodeMessage
    {
        /// <summary>メッセージテーブル</summary>
        private ErrorCodeTable[] messageTable =
        new ErrorCodeTable[]
        {
            #region "LC-MISDK"
            new ErrorCodeTable { Code = ErrorCodeResult.OK, Message = "正常完了" },
            new ErrorCodeTable { Code = ErrorCodeResult.CANCELED, Message = "キャンセル" },
            new ErrorCodeTable { Code = ErrorCodeResult.WARNING_OK, Message = "受信戻り値が「警告」状態での通信完了" },
            new ErrorCodeTable { Code = ErrorCodeResult.COMM_TIMEOUT_ERROR, Message = "通信タイムアウトエラー" },
            new ErrorCodeTable { Code = ErrorCodeResult.COMM_DATA_EXCESS_ERROR, Message = "通信データ過多エラー" },
            new ErrorCodeTable { Code = ErrorCodeResult.COMM_DATA_LACK_ERROR, Message = "通信データ欠如エラー" },
            new ErrorCodeTable { Code = ErrorCodeResult.COMM_SUM_ERROR, Message = "通信チェックサムエラー" },
            new ErrorCodeTable { Code = ErrorCodeResult.COMM_COMMAND_ERROR, Message = "通信コマンド対応外エラー" },
            new ErrorCodeTable { Code = ErrorCodeResult.COMM_PACKET_NUM_ERROR, Message = "通信パケットNoエラー" },
            new ErrorCodeTable { Code = ErrorCodeResult.COMM_SIZE_OVER_ERROR, Message = "通信総サイズオーバーエラー" },
            new ErrorCodeTable { Code = ErrorCodeResult.COMM_CONBINE_BUF_ERROR, Message = "結合バッファオーバーエラー" },
            new ErrorCodeTable { Code = ErrorCodeResult.COMM_SIZE_UNMATCH_ERROR, Message = "通信総サイズ不一致エラー" },
            new ErrorCodeTable { Code = ErrorCodeResult.CANCELED, Message = "通信ID対応外エラー" },
            new ErrorCodeTable { Code = ErrorCodeResult.WARNING_OK, Message = "通信パラメタ上限超過エラー" },
            new ErrorCodeTable { Code = ErrorCodeResult.COMM_PARAM_UNDER_ERROR, Message = "通信パラメタ下限未満エラー" },
            new ErrorCodeTable { Code = ErrorCodeResult.COMM_PARAM_UNUSABLE_ERROR, Message = "通信パラメタ対応外値エラー" },
            new ErrorCodeTable { Code = ErrorCodeResult.COMM_PARAM_ERROR, Message = "通信パラメタエラー" },
            new ErrorCodeTable { Code = ErrorCodeResult.COMM_SEQUENCE_ERROR, Message = "通信シーケンスエラー" },
            new ErrorCodeTable { Code = ErrorCodeResult.COMM_SET_TBL_ERROR, Message = "設定テーブルエラー" },
            new ErrorCodeTable { Code = ErrorCodeResult.COMM_SET_NAND_ERROR, Message = "NAND書き込みエラー" },
            new ErrorCodeTable { Code = ErrorCodeResult.COMM_SET_SHUTTER_ERROR, Message = "シャッター開閉エラー" },
            new ErrorCodeTable { Code = ErrorCodeResult.COMM_SET_TIME_YMS_ERROR, Message = "日付入力エラー" },
            new ErrorCodeTable { Code = ErrorCodeResult.COMM_SET_MANU_MES_TM__ERROR, Message = "マニュアル測定入力エラー" },
            new ErrorCodeTable { Code = ErrorCodeResult.COMM_SET_BATTERY__ERROR, Message = "バッテリカウントエラー" },
            new ErrorCodeTable { Code = ErrorCodeResult.COMM_CALC_CORRECT_RANGE_ERROR, Message = "レンジ間補正演算エラー" },
            new ErrorCodeTable { Code = ErrorCodeResult.COMM_CALC_CORRECT_RANGE_ERROR, Message = "レベル補正演算エラー" },
            new ErrorCodeTable { Code = ErrorCodeResult.COMM_USER_CALC_ERROR, Message = "任意校正演算エラー" },
            new ErrorCodeTable { Code = ErrorCodeResult.COMM_CORRECT_CCF_ERROR, Message = "CCF演算エラー" },
            new ErrorCodeTable { Code = ErrorCodeResult.COMM_CALC_LVXY_ERROR, Message = "Lvxy演算エラー" },
            new ErrorCodeTable { Code = ErrorCodeResult.COMM_CALC_LENS_CALIB_ERROR, Message = "レンズ補正演算エラー" },
            new ErrorCodeTable { Code = ErrorCodeResult.NOT_OPEN_PORT_ERR, Message = "シリアルポートが開かれていない" },
            new ErrorCodeTable { Code = ErrorCodeResult.RECV_TIMEOUT, Message = "受信タイムアウト" },
            new ErrorCodeTable { Code = ErrorCodeResult.READ_EXCEPTION_ERR, Message = "受信例外エラー" },
            new ErrorCodeTable { Code = ErrorCodeResult.WRITE_TIMEOUT, Message = "送信タイムアウト" },
            new ErrorCodeTable { Code = ErrorCodeResult.WRITE_EXCEPTION_ERR, Message = "送信例外エラー" },
            new ErrorCodeTable { Code = ErrorCodeResult.COMMUNICATION_START_FAILED, Message = "通信を開始できませんでした(通信中かComPortが開かれていない)" },
            new ErrorCodeTable { Code = ErrorCodeResult.CRITICAL_ERR, Message = "デバイス側の戻り値に致命的なエラー検出" },
            new ErrorCodeTable { Code = ErrorCodeResult.NORMAL_ERR, Message = "デバイス側の戻り値に一般的なエラー検出" },
            new ErrorCodeTable { Code = ErrorCodeResult.CHECKSUM_ERR, Message = "チェックサムエラー(受信データの全バイト加算値と受信サム値が不一致)" },
            new ErrorCodeTable { Code = ErrorCodeResult.NO_RECEIVE_DATA_ERR, Message = "受信データが存在しません" },
            new ErrorCodeTable { Code = ErrorCodeResult.DATA_TYPE_ERR, Message = "データ型が異常" },
            new ErrorCodeTable { Code = ErrorCodeResult.DIRECTION_ERR, Message = "IDの送受信方向が異常" },
            new ErrorCodeTable { Code = ErrorCodeResult.TOTAL_DATA_COUNT_ERR, Message = "総データ数が異常" },
            new ErrorCodeTable { Code = ErrorCodeResult.DATA_COUNT_ERR, Message = "データ数が異常" },
            new ErrorCodeTable { Code = ErrorCodeResult.MIN_DATA_ERR, Message = "データ下限値が異常" },
            new ErrorCodeTable { Code = ErrorCodeResult.MAX_DATA_ERR, Message = "データ上限値が異常" },
            new ErrorCodeTable { Code = ErrorCodeResult.DATA_RANGE_ERR, Message = "データ範囲エラー" },
            new ErrorCodeTable { Code = ErrorCodeResult.RECEIVE_COMMAND_ERR, Message = "受信したコマンドが異常" },
            new ErrorCodeTable { Code = ErrorCodeResult.RECEIVE_DATA_LENGTH_ERR, Message = "受信したパラメータ長が異常" },
            new ErrorCodeTable { Code = ErrorCodeResult.RECEIVE_ID_ERR, Message = "受信したIDが異常" },
            new ErrorCodeTable { Code = ErrorCodeResult.RECEIVE_RETURN_DATA_ERR, Message = "受信した戻り値が異常" },
            new ErrorCodeTable { Code = ErrorCodeResult.MAP_FILE_READ_ERR, Message = "コマンドIDMAPの読み込み失敗" },
            new ErrorCodeTable { Code = ErrorCodeResult.MAP_FILE_NO_READ_ERR, Message = "コマンドIDMapが読み込まれていない" },
            new ErrorCodeTable { Code = ErrorCodeResult.COMMAND_NOT_FOUND_ERR, Message = "指定コマンドがMap上に存在しない" },
            new ErrorCodeTable { Code = ErrorCodeResult.ID_UNUSABLE_ERR, Message = "指定したIDが使用不可能" },
            new ErrorCodeTable { Code = ErrorCodeResult.ID_NOT_FOUND_ERR, Message = "指定IDがMap上に存在しない" },
            new ErrorCodeTable { Code = ErrorCodeResult.MAP_FILE_FORMAT_ERR, Message = "コマンドIDMapのフォーマットが異常" },
            new ErrorCodeTable { Code = ErrorCodeResult.GetCapabilityErr, Message = " 能力値取得に失敗" },
            new ErrorCodeTable { Code = ErrorCodeResult.DATA_FORMAT_ERR, Message = "データ形式が異常" },
            new ErrorCodeTable { Code = ErrorCodeResult.EXCEPTION_ERR, Message = "例外終了(異常終了)" },
            new ErrorCodeTable { Code = ErrorCodeResult.FILE_NOT_OPEN_ERR, Message = "ファイルがオープンできない" },
            new ErrorCodeTable { Code = ErrorCodeResult.STREAM_WRITER_ERR, Message = "StreamWriterが存在しない" },
            new ErrorCodeTable { Code = ErrorCodeResult.WAIT_TIME_ERR, Message = "待ち時間入力エラー" },
            new ErrorCodeTable { Code = ErrorCodeResult.SYMBOL_OPERATION_ERR, Message = "演算記号エラー" },
            new ErrorCodeTable { Code = ErrorCodeResult.FILE_DELETE_ERR, Message = "ファイル削除エラー" },
            new ErrorCodeTable { Code = ErrorCodeResult.WAVE_FILE_ERR, Message = "WAVEファイルがオープンできない" },
            new ErrorCodeTable { Code = ErrorCodeResult.WAVE_KIND_ERR, Message = "再生種類に誤りがある" },
            new ErrorCodeTable { Code = ErrorCodeResult.WAVE_TIME_ERR, Message = "再生時間エラー" },
            new ErrorCodeTable { Code = ErrorCodeResult.SOUBDPLAYER_NOT_FOUNF_ERR, Message = "SoundPlayerが見つからない" },
            new ErrorCodeTable { Code = ErrorCodeResult.UP_LOW_LIMIT_JUDGING_ERR, Message = "上下限判定値エラー" },
            new ErrorCodeTable { Code = ErrorCodeResult.APPLICABLE_ERR_CODE, Message = "該当するエラーコードがない" }
            #endregion
        };

        /// <summary>
        /// 指定コードに対応したメッセージを取得
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public string GetMessage(ErrorCodeResult code)
        {
            // Empty string is the result in three cases: the value matches no named
            // ErrorCodeResult member, it is a named member with no row in messageTable, or the
            // catch below swallows an exception. Callers should treat an empty return as "no
            // message available".
            string result = string.Empty;

            // Any exception thrown during the check or the scan is swallowed by the empty catch,
            // so this method never throws to its caller and returns whatever result held at that
            // point.
            try
            {
                // Enum.IsDefined rejects values that were cast into ErrorCodeResult but match no
                // named member, for example an arbitrary integer cast to the enum. Such values
                // skip the scan entirely and return empty.
                if (Enum.IsDefined(typeof(ErrorCodeResult), code))
                {
                    // Linear scan in declaration order. The cost grows with the table length, and
                    // the order of the rows decides which message a code that appears more than
                    // once receives.
                    foreach (ErrorCodeTable message in this.messageTable)
                    {
                        // Both sides are ErrorCodeResult, so Equals compares only the underlying
                        // enum values; the boxing of code into object does not change the outcome.
                        if (message.Code.Equals(code))
                        {
                            // The first matching row wins. CANCELED, WARNING_OK and
                            // COMM_CALC_CORRECT_RANGE_ERROR each appear in two rows, so only the
                            // earlier row's text is ever returned for them. For example, CANCELED
                            // yields the text of its first row, and the later CANCELED row is
                            // never reached.
                            result = message.Message;
                            // Stopping here is what makes row order meaningful. Without the break,
                            // the last duplicate row would win instead of the first.
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            // Never null: result starts as string.Empty, and every Message in messageTable is a
            // non-null string literal.
            return result;
        }
    }
}
