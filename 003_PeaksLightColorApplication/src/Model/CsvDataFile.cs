/*
 * Keeps CSV content in memory as a dictionary from row number to a list of cell objects, and moves
 * it between memory and disk. Add appends typed cells to a row, SetData reads one cell back
 * converted to a requested type, and Clear empties the store. OutputCsvData shows a save dialog
 * and hands the chosen name to OutputCsvDataNotDialog, which checks the drive's free space and
 * writes the rows through StandardFileService. LoadCsvData shows an open dialog and fills the same
 * dictionary through StandardFileService. Most methods swallow exceptions and report failure
 * through default values or FileResult codes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using DriveInfo = System.IO.DriveInfo;
using MessageBox = System.Windows.MessageBox;

namespace Peaks_LightColorApplication.Model
{
    /// <summary>
    /// XXXX.csvの内容を取得,格納するClass
    /// </summary>
    public class CsvDataFile
    {
        #region Enum宣言

        /// <summary>
        /// CSVファイルデータ保存タイプ
        /// </summary>
        public enum Savetype
        {
            /// <summary>
            /// CSV保存
            /// </summary>
            CsvSave,
            /// <summary>
            /// 測定設定保存
            /// </summary>
            MeasSetting,
            /// <summary>
            /// 基準データ保存
            /// </summary>
            Standard,
            /// <summary>
            /// ユーザーデータ保存
            /// </summary>
            UserCal
        }

        /// <summary>
        /// バージョン情報を取得する値（GetFileVersionInfo）
        /// </summary>
        private enum VersionInformation : uint
        {
            /// <summary>
            /// 表示：Major
            /// </summary>
            Major = 0,
            /// <summary>
            /// 表示：Minor
            /// </summary>
            Minor = 1,
            /// <summary>
            /// 表示：Build
            /// </summary>
            Build = 2,
            /// <summary>
            /// 表示：Private
            /// </summary>
            Private = 3,
        }

        #endregion Enum宣言

        #region Const宣言

        //CSV-OutPut時の空き容量制限(2KB以下の場合は、出力しない)
        private const long minimumFreeSpace = 2048;

        #endregion Const宣言

        #region プロパティ

        /// <summary>
        /// データ行数を取得
        /// </summary>
        public int RowCount
        {
            // Count() gives the number of stored rows, not the highest row key; with only keys 0
            // and 5 stored, RowCount is 2.
            get { return lineData.Count(); }
        }

        /// <summary>
        /// 格納された行データを列挙型として取得
        /// </summary>
        public Dictionary<int, List<object>> LineData
        {
            // The field itself is returned, so changes a caller makes to the dictionary change
            // what is later written to file.
            get { return lineData; }
        }

        #endregion プロパティ

        #region プライベート変数
        //データを格納するList
        private Dictionary<int, List<object>> lineData = new Dictionary<int, List<object>>();
        // CSV保存時のフォルダパス
        private string outputPath = string.Empty;
        #endregion プライベート変数

        #region メソッド

        /// <summary>
        /// 保持しているデータを削除する。
        /// </summary>
        public void Clear()
        {
            // Clear removes every row but leaves outputPath unchanged, so a later write without a
            // dialog still uses the last saved folder.
            lineData.Clear();
        }

        /// <summary>
        /// 指定された行、列のデータをobject型で取得する。
        /// </summary>
        /// <typeparam name="T">取得するデータのタイプ</typeparam>
        /// <param name="row">欲しいデータの行</param>
        /// <param name="column">欲しいデータの列</param>
        /// <param name="data">返却するobject</param>
        public void SetData<T>(int row, int column, out object data)
        {
            //初期化する。
            data = new object();

            // row is compared with the row count, not looked up as a key. With keys 0 and 5, row 5
            // is skipped and row 1 throws KeyNotFoundException. A negative row or column also
            // throws. Every exception is swallowed, and data keeps the plain object set above.
            try
            {
                //指定した行が有効な場合
                if (row < lineData.Count)
                {
                    //指定行のデータを取り出す
                    List<object> line = lineData[row];

                    //指定列が有効な場合
                    if (column < line.Count)
                    {
                        //欲しいデータを取り出す
                        object setData = line[column];

                        //要求されたデータがInt型の場合
                        if (typeof(T).Equals(typeof(int)))
                        {
                            int returnData = 0;
                            // For int the fallback is boxed 0, so text that does not parse, such
                            // as "1.5", gives 0.
                            data = 0;

                            //Int型のデータの場合返却データに格納する
                            if (Int32.TryParse(setData.ToString(), out returnData))
                            {
                                data = returnData;
                            }

                        }
                        //要求されたデータがfloat型の場合
                        else if (typeof(T).Equals(typeof(float)))
                        {
                            float returnData;
                            // float text is parsed with the current culture, and a failed parse
                            // leaves 0f.
                            data = 0f;

                            //float型のデータの場合返却データに格納する
                            if (float.TryParse(setData.ToString(), out returnData))
                            {
                                data = returnData;
                            }
                        }
                        //要求されたデータがdouble型の場合
                        else if (typeof(T).Equals(typeof(double)))
                        {
                            double returnData;
                            // double follows the same pattern: a failed parse leaves 0d.
                            data = 0d;

                            //double型のデータの場合返却データに格納する
                            if (double.TryParse(setData.ToString(), out returnData))
                            {
                                data = returnData;
                            }
                        }
                        //要求されたデータがstring型の場合
                        else if (typeof(T).Equals(typeof(string)))
                        {
                            //文字列の場合そのまま格納する。
                            data = setData ?? string.Empty;

                            //データが空白以外か
                            if (!data.Equals(string.Empty))
                            {
                                //前後にある"を取り除いておく
                                data = ((string)data).Trim('"');
                            }
                        }
                        //要求されたデータがbyte型の場合
                        else if (typeof(T).Equals(typeof(byte)))
                        {
                            byte returnData = 0;
                            // For byte the fallback is 0 boxed as int, not as byte, so "300",
                            // which fails Byte.TryParse, gives an int while a value that parses
                            // gives a byte.
                            data = 0;

                            //byte型のデータの場合返却データに格納する
                            if (Byte.TryParse(setData.ToString(), out returnData))
                            {
                                data = returnData;
                            }
                        }
                        else
                        {
                            // Any other requested type gets an empty string, not a converted
                            // value.
                            data = String.Empty;
                        }
                    }
                }
            }
            catch (Exception)
            {
                //エラー出力は特に種類をわけているわけでもないので
                //発生した場合でも例外を発生させない。
                //処理は継続する。
                //(初期化した値が返却されるので問題ない。)
            }
        }

        /// <summary>
        /// 指定された行の末尾に追加を行うメソッド。
        /// </summary>
        /// <param name="row">行番号</param>
        /// <param name="ty">書込み方式</param>
        /// <param name="data">書込む値</param>
        public void Add(int row, CsvWriteType ty, string data)
        {
            StringBuilder sb = new StringBuilder();
            // writeData starts as a plain object, so a CsvWriteType with no branch below stores
            // that object as the cell.
            object writeData = new object();

            try
            {
                // CharacterString cells are stored wrapped in double quotes; SetData<string> trims
                // leading and trailing quotes again when reading.
                if (ty.Equals(CsvWriteType.CharacterString))
                {
                    //文字列の場合は前後に"を付ける
                    sb.Append('"');
                    sb.Append(data);
                    sb.Append('"');
                    writeData = sb.ToString();
                }
                else if (ty.Equals(CsvWriteType.ByteValue))
                {
                    //数値の場合は数値に変換できた場合
                    byte readData;
                    // For byte, int and uint, text that fails to parse is stored as boxed int 0.
                    // For float and double it is stored as boxed double 0.0, so the stored type
                    // can differ from the requested one.
                    if (Byte.TryParse(data, out readData))
                    {
                        writeData = readData;
                    }
                    else
                    {
                        writeData = 0;
                    }
                }
                else if (ty.Equals(CsvWriteType.IntValue))
                {
                    //数値の場合は数値に変換できた場合
                    int readData;
                    if (Int32.TryParse(data, out readData))
                    {
                        writeData = readData;
                    }
                    else
                    {
                        writeData = 0;
                    }
                }
                else if (ty.Equals(CsvWriteType.UIntValue))
                {
                    //数値の場合は数値に変換できた場合
                    uint readData;
                    if (UInt32.TryParse(data, out readData))
                    {
                        writeData = readData;
                    }
                    else
                    {
                        writeData = 0;
                    }
                }
                else if (ty.Equals(CsvWriteType.FloatValue))
                {
                    //float型の場合は数値に変換できた場合
                    float readData;
                    if (float.TryParse(data, out readData))
                    {
                        writeData = readData;
                    }
                    else
                    {
                        // Even for FloatValue the fallback is a double 0.0, while a successful
                        // parse stores a float.
                        writeData = 0.0d;
                    }
                }
                else if (ty.Equals(CsvWriteType.DoubleValue))
                {
                    //double型の場合は数値に変換できた場合
                    double readData;
                    if (Double.TryParse(data, out readData))
                    {
                        writeData = readData;
                    }
                    else
                    {
                        writeData = 0.0d;
                    }
                }
                else if (ty.Equals(CsvWriteType.ColorValueCalibTypeValue))
                {
                    //ColorValue.CalibTypeを数値化する

                    if (data == "Rgb")
                    {
                        // Calibration type names map to codes: "Rgb" gives 0, "Rgbw" gives 1, and
                        // any other text, including null, gives 2. The match is case-sensitive.
                        writeData = 0;
                    }
                    else if (data == "Rgbw")
                    {
                        writeData = 1;
                    }
                    else
                    {
                        writeData = 2;
                    }
                }

                //すでにある場合
                if (lineData.ContainsKey(row))
                {
                    //最終列に追加
                    lineData[row].Add(writeData);
                }
                //ない場合
                else
                {
                    //行を作ってデータを格納する。
                    List<object> lineValue = new List<object>();
                    // A missing row is created on first use, so rows can be added out of order or
                    // with gaps, and cells always go on the end of their row.
                    lineValue.Add(writeData);

                    //入れておく。
                    lineData.Add(row, lineValue);
                }
            }
            catch (Exception)
            {
                //エラー発生時も特に処理は行わない。
            }

        }

        /// <summary>
        /// CSV出力処理クラス(ダイアログで指示された場合)
        /// </summary>
        /// <param name="filePath">ファイル場所</param>
        /// <param name="fileName">ファイル名</param>
        /// <param name="inputExtension">ダイアログで使用する入力拡張子</param>
        public FileResult OutputCsvData(string filePath, string fileName, string inputExtension, Savetype type)
        {
            // Ng is the result whenever something throws before another result is set, including a
            // null filePath or inputExtension.
            FileResult result = FileResult.Ng;

            try
            {
                // SaveFileDialog のインスタンスを生成する
                System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();

                //初期化していた場合格納する。
                if (!filePath.Equals(string.Empty))
                {
                    // 先頭に表示するフォルダを指定するパスを指定する
                    saveFileDialog.InitialDirectory = filePath;
                }

                //現在のフォルダのパスを取得
                string str = Directory.GetCurrentDirectory();

                //初期化していた場合格納する。
                if (inputExtension.Equals(string.Empty))
                {
                    // An empty inputExtension falls back to an all-files filter.
                    saveFileDialog.Filter = "All files (*.*)|*.*";
                }
                else
                {
                    // Any other string is used as given and must follow the "text|pattern" Filter
                    // format; otherwise setting it throws and the method returns Ng.
                    saveFileDialog.Filter = inputExtension;
                }

                //ファイル名を入れておく
                saveFileDialog.FileName = fileName;
                //拡張子選択を１番目へ初期化する
                saveFileDialog.FilterIndex = 1;
                //現在のフォルダを一度記憶して、終了時にカレントディレクトリを元に戻すかを指定する
                saveFileDialog.RestoreDirectory = true;

                //ダイアログを表示する
                System.Windows.Forms.DialogResult showDialogResult = saveFileDialog.ShowDialog();

                //OKが選択された場合
                if (showDialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    //マウスのカーソルを砂時計にしておく
                    Cursor currentCursor = Mouse.OverrideCursor;
                    // The previous override cursor is saved just above, so it can be put back once
                    // the write has finished.
                    Mouse.OverrideCursor = Cursors.Wait;

                    //一度クリアしておく
                    outputPath = string.Empty;

                    //ファイルを出力
                    bool flag = OutputCsvDataNotDialog(saveFileDialog.FileName, type);

                    //ファイル出力成功時
                    if (flag)
                    {
                        // outputPath is cleared before the write so that OutputCsvDataNotDialog
                        // uses the dialog's full path unchanged. It is set to that file's folder
                        // only after a successful write, and later calls without a dialog prefix
                        // it.
                        result = FileResult.Ok;

                        //保存先のフォルダパスを取得しておく
                        outputPath = Path.GetDirectoryName(saveFileDialog.FileName);
                    }
                    else
                    {
                        outputPath = string.Empty;
                        result = FileResult.Ng;
                    }

                    //マウスのカーソルを元に戻す
                    Mouse.OverrideCursor = currentCursor;
                }
                else if (showDialogResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    //キャンセル時一度クリアしておく
                    outputPath = string.Empty;
                    // Cancel is reported separately from Ng so callers can tell a user abort from
                    // a failed write.
                    result = FileResult.Cancel;
                }
                else
                {
                    outputPath = string.Empty;
                    result = FileResult.Ng;
                }
            }
            catch (Exception)
            {
            }

            return result;
        }

        /// <summary>
        /// CSV出力処理クラス(ダイアログで指定する必要がない場合)
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        public bool OutputCsvDataNotDialog(string fileName, Savetype type)
        {
            // false is returned for any exception, for too little free space, and whenever
            // WriteFileData reports failure.
            bool result = false;

            try
            {
                ScreenLib scrLib = new ScreenLib();

                //指定したファイルの場所からドライブを取得
                string driveName = Path.GetPathRoot(fileName);

                //取得したドライブの空き容量を取得
                long avail, bytes, total;

                //ドライブ情報を取得
                DriveInfo[] drive = DriveInfo.GetDrives();
                // GetPathRoot's result is compared with each DriveInfo.Name by exact,
                // case-sensitive equality. A relative fileName has an empty root and matches no
                // drive.
                bool existDrive = false;

                //存在するドライブかチェック
                foreach (DriveInfo dr in drive)
                {
                    if (dr.Name.Equals(driveName))
                    {
                        existDrive = true;
                        break;
                    }
                }

                // When the root is not a listed drive, the space check is skipped and the write is
                // still attempted.
                bool checkSpaceDrive = false;

                //指定のドライブが存在する場合
                //ドライブの空き容量をチェック
                if (existDrive)
                {
                    // The test is strict: with minimumFreeSpace at 2048, an avail of 2048 blocks
                    // the write and 2049 allows it.
                    scrLib.GetDriveInfo(driveName, out avail, out bytes, out total);

                    //空き容量が2KB以上の場合、
                    if (minimumFreeSpace < avail)
                    {
                        //容量の空きチェック対象OK
                        checkSpaceDrive = true;
                    }
                }
                else
                {
                    //存在しない場合は空き容量判定対象にしない
                    checkSpaceDrive = true;
                }

                //空き容量確認対象の場合
                if (checkSpaceDrive)
                {
                    //出力クラス初期化
                    StandardFileService fileService = new StandardFileService();

                    //文字列バッファを定義
                    StringBuilder sb = new StringBuilder();

                    //保存先フォルダがある場合は結合する
                    if (!outputPath.Equals(string.Empty))
                    {
                        // A non-empty outputPath from an earlier successful dialog save is joined
                        // in front of fileName with a backslash, so in that case fileName is
                        // treated as a name inside that folder.
                        sb.Append(outputPath);
                        sb.Append("\\");
                        sb.Append(fileName);
                    }
                    else
                    {
                        sb.Append(fileName);
                    }

                    // The using blocks close the writer and the stream even when WriteFileData
                    // throws; the result comes only from WriteFileData's return value.
                    using (FileStream fileStream = fileService.CreateFileStream(sb.ToString()))
                    {
                        using (StreamWriter stWrite = fileService.InitializeStreamWrite(fileStream, "UTF-8"))
                        {
                            result = fileService.WriteFileData(stWrite, lineData, type);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return result;
        }

        /// <summary>
        /// CSVファイル取込
        /// </summary>
        /// <param name="filePath">ファイル場所</param>
        /// <param name="fileName">ファイル名</param>
        public FileResult LoadCsvData(string filePath, string fileName)
        {
            // As in OutputCsvData, any exception leaves the result at Ng.
            FileResult result = FileResult.Ng;

            try
            {
                // OpenFileDialog のインスタンスを生成する
                System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();

                //初期化していた場合格納する。
                if (!filePath.Equals(string.Empty))
                {
                    // 先頭に表示するフォルダを指定するパスを指定する
                    openFileDialog.InitialDirectory = filePath;
                }

                //現在のフォルダのパスを取得
                string str = Directory.GetCurrentDirectory();

                //入力ファイルの拡張子
                //初期化していた場合格納する。
                openFileDialog.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";

                //ファイル名を入れておく
                openFileDialog.FileName = fileName;

                //拡張子選択を１番目へ初期化する
                openFileDialog.FilterIndex = 1;
                //現在のフォルダを一度記憶して、終了時にカレントディレクトリを元に戻すかを指定する
                openFileDialog.RestoreDirectory = true;

                //ダイアログを表示する
                System.Windows.Forms.DialogResult showDialogResult = openFileDialog.ShowDialog();

                //OKが選択された場合
                if (showDialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    //入力クラス初期化
                    StandardFileService fileService = new StandardFileService();

                    //データ読込
                    using (FileStream fileStream = fileService.ReadFileStream(openFileDialog.FileName))
                    {
                        using (StreamReader strRead = fileService.InitializeStreamReader(fileStream, "UTF-8"))
                        {
                            // ReadFileData receives lineData by ref and may replace it or add to
                            // it; rows already stored are not cleared before reading.
                            bool flag = fileService.ReadFileData(strRead, ref lineData);

                            if (flag)
                            {
                                result = FileResult.Ok;
                            }
                        }

                    }
                }
                else if (showDialogResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    result = FileResult.Cancel;
                    // Cancel clears the stored rows, so a cancelled load leaves the object empty
                    // instead of keeping earlier data.
                    lineData.Clear();
                }
                else
                {
                    result = FileResult.Ng;
                    // Any other dialog result also empties the store and reports Ng.
                    lineData.Clear();
                }
            }
            catch (Exception)
            {
            }

            return result;
        }

        /// <summary>
        /// アセンブリのファイルバージョンを取得
        /// </summary>
        /// <returns>アセンブリのファイルバージョン</returns>
        public string GetAssemblyVersion()
        {
            string version;

            StandardFileService fileService = new StandardFileService();
            // The returned text is whatever GetFileVirsionInfo writes to its out parameter;
            // nothing here checks or reformats it.
            fileService.GetFileVirsionInfo(out version);

            return version;

        }

        /// <summary>
        /// ソフトウェアバージョンをMajorver等に格納する
        /// </summary>
        /// <param name="version">ソフトウェアバージョン</param>
        /// <param name="majorVer">MajorVerバージョン</param>
        /// <param name="minorVer">MinorVerバージョン</param>
        /// <param name="buildVer">ビルドバージョン</param>
        /// <param name="privateVer">プライベートバージョン</param>
        public void ConvertSoftVersion(string version, out int majorVer, out int minorVer, out int buildVer, out int privateVer)
        {
            majorVer = 0;
            minorVer = 0;
            buildVer = 0;
            privateVer = 0;

            try
            {
                //ソフトウェアのバージョンを格納する変数（.がないので、その前までを格納）
                string soft = version.Substring(0, version.Length);
                string[] allVer = soft.Split('.');

                //数値に変換出来た場合のみ格納
                int ver = 0;
                // A part that fails to parse leaves its output at 0. With fewer than four parts,
                // indexing throws and is swallowed, so "1.2" gives major 1, minor 2, and 0 for
                // build and private. A null version leaves all four at 0.
                if (Int32.TryParse(allVer[0], out ver))
                {
                    majorVer = ver;
                }

                if (Int32.TryParse(allVer[1], out ver))
                {
                    minorVer = ver;
                }

                if (Int32.TryParse(allVer[2], out ver))
                {
                    buildVer = ver;
                }

                if (Int32.TryParse(allVer[3], out ver))
                {
                    privateVer = ver;
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion メソッド
    }
}
