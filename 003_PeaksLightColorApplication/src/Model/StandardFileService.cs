/*
 * Writes and reads rows of cells as comma-separated text, and offers small file and path helpers.
 * Callers open a stream with CreateFileStream or ReadFileStream, wrap it with
 * InitializeStreamWrite or InitializeStreamReader, and pass the writer or reader to WriteFileData
 * or ReadFileData. Rows are written in key order and read back keyed 0, 1, 2 in file order, with
 * every cell as a string. Both data methods catch every exception and report failure only by
 * returning false.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Peaks_LightColorApplication.Model
{
    /// <summary>
    /// ファイル入出力サービス。行データはCSV（1行1レコード、セルはカンマ区切り、
    /// 文字列セルは"で囲まれたまま）で書き、読むときは"の中のカンマでは区切らない。
    /// </summary>
    public class StandardFileService
    {
        #region Const宣言

        // セルの区切り文字
        private const char Separator = ',';

        // 文字列セルの囲み文字
        private const char Quote = '"';

        #endregion Const宣言

        #region メソッド

        /// <summary>
        /// 書込み用にファイルを作成する（既存のファイルは上書き）
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <returns>ファイルストリーム</returns>
        public FileStream CreateFileStream(string filePath)
        {
            return new FileStream(filePath, FileMode.Create, FileAccess.Write);
        }

        /// <summary>
        /// 書込み用ストリームを作成する
        /// </summary>
        /// <param name="stream">ファイルストリーム</param>
        /// <param name="encodingName">文字コード名（"UTF-8"、"UTF-16"）</param>
        /// <returns>書込み用ストリーム</returns>
        public StreamWriter InitializeStreamWrite(FileStream stream, string encodingName)
        {
            return new StreamWriter(stream, Encoding.GetEncoding(encodingName));
        }

        /// <summary>
        /// 行データを行番号の順にファイルへ書き込む（保存タイプによらず同じ形式）
        /// </summary>
        /// <param name="writer">書込み用ストリーム</param>
        /// <param name="lineData">行データ</param>
        /// <param name="type">保存タイプ</param>
        /// <returns>成功時true</returns>
        public bool WriteFileData(StreamWriter writer, Dictionary<int, List<object>> lineData, CsvDataFile.Savetype type)
        {
            bool result = false;

            try
            {
                // Rows are sorted by key, so gaps in the keys (0, 2, 5) leave no blank lines; the
                // rows are simply written one after another.
                foreach (KeyValuePair<int, List<object>> line in lineData.OrderBy(pair => pair.Key))
                {
                    // 数値は文化圏によらず"."の小数点で書く
                    writer.WriteLine(string.Join(Separator.ToString(), line.Value.Select(cell => Convert.ToString(cell, CultureInfo.InvariantCulture))));
                }

                // Only reached when every row was written; if a row fails, the rows before it stay
                // in the writer and the method still returns false.
                result = true;
            }
            catch (Exception)
            {
            }

            return result;
        }

        /// <summary>
        /// 読込み用にファイルを開く
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <returns>ファイルストリーム</returns>
        public FileStream ReadFileStream(string filePath)
        {
            return new FileStream(filePath, FileMode.Open, FileAccess.Read);
        }

        /// <summary>
        /// 読込み用ストリームを作成する
        /// </summary>
        /// <param name="stream">ファイルストリーム</param>
        /// <param name="encodingName">文字コード名</param>
        /// <returns>読込み用ストリーム</returns>
        public StreamReader InitializeStreamReader(FileStream stream, string encodingName)
        {
            return new StreamReader(stream, Encoding.GetEncoding(encodingName));
        }

        /// <summary>
        /// ファイルを読み、1行目を行番号0として行データに格納する（セルは文字列のまま）
        /// </summary>
        /// <param name="reader">読込み用ストリーム</param>
        /// <param name="lineData">行データの格納先（読込前に消去する）</param>
        /// <returns>成功時true</returns>
        public bool ReadFileData(StreamReader reader, ref Dictionary<int, List<object>> lineData)
        {
            bool result = false;

            try
            {
                // Clearing first makes the Count-based keys at the add below start at 0. If
                // reading fails, the dictionary keeps the rows read so far.
                lineData.Clear();
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    List<object> cells = new List<object>();
                    StringBuilder cell = new StringBuilder();
                    // The flag flips at every quote character, and the quotes are kept in the
                    // cell. For example, "a,b",1.5 gives the two cells "a,b" (quotes included) and
                    // 1.5.
                    bool quoted = false;
                    foreach (char c in line)
                    {
                        if (c == Separator && !quoted)
                        {
                            cells.Add(cell.ToString());
                            cell.Clear();
                        }
                        else
                        {
                            if (c == Quote)
                            {
                                quoted = !quoted;
                            }

                            cell.Append(c);
                        }
                    }

                    // The cell after the last separator is always added, so an empty line yields
                    // one empty cell and a trailing comma yields a trailing empty cell.
                    cells.Add(cell.ToString());
                    // The key is the number of rows already stored, so rows are numbered from 0 in
                    // the order they appear in the file.
                    lineData.Add(lineData.Count, cells);
                }

                result = true;
            }
            catch (Exception)
            {
            }

            return result;
        }

        /// <summary>
        /// プログラムのファイルバージョンを取得する
        /// </summary>
        /// <param name="version">ファイルバージョン</param>
        public void GetFileVirsionInfo(out string version)
        {
            version = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;
        }

        /// <summary>
        /// ファイルが存在するか
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <returns>存在する場合true</returns>
        public bool ExistFile(string filePath)
        {
            return File.Exists(filePath);
        }

        /// <summary>
        /// プログラムのフォルダ（iniファイルの場所）を取得する
        /// </summary>
        /// <returns>フォルダのパス</returns>
        public string GetApplicationPath()
        {
            // ExecutablePath is the full path of the running program's file; only its folder is
            // returned.
            return Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
        }

        #endregion メソッド
    }
}
