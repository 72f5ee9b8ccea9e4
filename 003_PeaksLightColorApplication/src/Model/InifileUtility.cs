/*
 * Reads and writes keys in a per-product INI file beside the application through the Win32 private
 * profile functions. The file methods first call GetApplicationPath, which picks CS-S20_CS.ini
 * when the product name contains "CS" and CS-S20_LS.ini otherwise. An empty path from it makes the
 * method skip all file access. WriteKeyProperty also creates a missing file and writes a
 * "[DisplayCondition]" header line before adding the key. The file methods catch every exception
 * and fall back to their starting result, so a failure shows up to callers only as a default value
 * such as 0, an empty string, the default text or true.
 */
using System;
using System.Linq;
using System.Text;

namespace Peaks_LightColorApplication.Model
{
    /// <summary>
    /// INIファイル(ユーザ領域)ハンドリングクラス
    /// </summary>
    public class InifileUtility
    {
        //------------------------------------------------------------------------------       
        // インスタンス変数定義
        //------------------------------------------------------------------------------                               
        private string productName = "CS";	// 製品名称(デフォルトCS)

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public InifileUtility(string name)
        {
            // The name is only tested with Contains("CS") in GetApplicationPath, so a name such as
            // "LS" selects CS-S20_LS.ini; a null name makes that test throw, which
            // GetApplicationPath catches and turns into an empty path, so every file method then
            // does nothing.
            productName = name;
        }
        /// <summary>
        /// The parameterless form keeps the field's initial "CS", so the file used is
        /// CS-S20_CS.ini.
        /// </summary>
        public InifileUtility()
        {
        }


        /// <summary>
        /// キー情報書込み
        /// </summary>
        /// <param name="sectionName">対象セクション名称　ＩＭＳコードからのみ引き込む</param>
        /// <param name="keyName">対象キー項目</param>
        /// <param name="writeValue">書込み設定値</param> 
        public void WriteKeyProperty(string sectionName, string keyName, string writeValue)
        {
            // Any exception from building the path, creating the file or writing the key is
            // swallowed here, so the caller cannot tell whether the value was stored.
            try
            {
                // ファイル名取得
                string iniFilePath = GetApplicationPath();

                // An empty path means GetApplicationPath failed; in that case no file is created
                // and no key is written.
                if (!iniFilePath.Equals(string.Empty) == true)
                {
                    StandardFileService fileInfo = new StandardFileService();

                    // 指定フォルダにiniファイルが存在するかどうかチェック
                    if (!fileInfo.ExistFile(iniFilePath))
                    {
                        // The new file is created, and its header written, inside nested using
                        // blocks, so both streams are disposed and the file closed before
                        // WritePrivateProfileStringW opens it again by path.
                        using (System.IO.FileStream stream = fileInfo.CreateFileStream(iniFilePath))
                        {
                            // The writer is set up with the encoding name "UTF-16", so the header
                            // line is written in that encoding rather than in the default one.
                            using (System.IO.StreamWriter log = fileInfo.InitializeStreamWrite(stream, "UTF-16"))
                            {
                                try
                                {
                                    // 指定ファイルが存在しない場合、ヘッダ情報を記載する
                                    System.Text.StringBuilder buf = new System.Text.StringBuilder(1024);
                                    buf.Append("[DisplayCondition]");
                                    log.WriteLine(buf.ToString());
                                }
                                catch (FieldAccessException)
                                {
                                    // 動作に影響なし・ノンエラー
                                }
                            }
                        }
                    }

                    // ファイル(CS-S20_CS.ini:製品固有の情報格納エリア)に書込む
                    NativeMethods.WritePrivateProfileStringW(sectionName, keyName, writeValue, iniFilePath);
                }
            }
            catch (Exception )
            {
                // 動作に影響なし・ノンエラー

            }

        }

        /// <summary>
        /// キー情報読込み
        /// </summary>
        /// <param name="sectionName">対象セクション名称</param>
        /// <param name="keyName">対象キー項目</param>
        /// <param name="defaultName">指定キー情報が無い場合のデフォルト値</param> 
        /// <returns>項目配列情報</returns>
        public string ReadKeyStringProperty(string sectionName, string keyName, string defaultName)
        {
            // The builder's 1024-character capacity is passed to the API as the buffer size, so
            // longer values come back cut to fit that buffer.
            StringBuilder retString = new StringBuilder(1024);
            try
            {
                // ファイル名取得
                string iniFilePath = GetApplicationPath();

                if (!iniFilePath.Equals(string.Empty) == true)
                {
                    // ファイルから指定項目情報を取得して格納する
                    NativeMethods.GetPrivateProfileStringW(
                        sectionName, keyName, defaultName,
                        retString, (uint)retString.Capacity,
                        iniFilePath);
                }
            }
            catch (Exception)
            {
                // 動作に影響なし・ノンエラー
            }

            // The buffer stays empty when the path is empty, when the call throws, or when the key
            // exists with an empty value, and in each of these cases defaultName is returned; for
            // a key that is missing, the API has already copied defaultName itself.
            if (retString.Length == 0) // 文字列で戻ってくるので0文字の場合は存在しない
            {
                retString.Append(defaultName);
            }

            return retString.ToString();
        }

        /// <summary>
        /// セクション情報の全削除
        /// </summary>
        /// <param name="sectionName">対象セクション名称</param>
        public void AllRemoveProperty(string sectionName)
        {
            try
            {
                // ファイル名取得
                string iniFilePath = GetApplicationPath();

                // With a usable path, passing null as both the key and the value makes
                // WritePrivateProfileString remove the whole section together with all of its
                // keys.
                if (!iniFilePath.Equals(string.Empty) == true)
                {
                    // ファイルから指定項目情報を消す lpStringに文字列ポインタのNULLを入れる
                    NativeMethods.WritePrivateProfileString(sectionName, null, null, iniFilePath);
                }
            }
            catch (Exception)
            {
                // 動作に影響なし・ノンエラー
            }
        }

        /// <summary>
        /// キー情報削除
        /// </summary>
        /// <param name="sectionName">対象セクション名称</param>
        /// <param name="keyName">対象キー項目</param>
        public void RemoveProperty(string sectionName, string keyName)
        {
            try
            {
                // ファイル名取得
                string iniFilePath = GetApplicationPath();

                // Null as the value removes only this key; the section and its other keys are left
                // in place.
                if (!iniFilePath.Equals(string.Empty) == true)
                {
                    // ファイルから指定項目情報を消す lpStringに文字列ポインタのNULLを入れる
                    NativeMethods.WritePrivateProfileString(sectionName, keyName, null, iniFilePath);
                }
            }
            catch (Exception )
            {
                // 動作に影響なし・ノンエラー
            }
        }
        /// <summary>
        /// セクション配下のキー情報を読み込みます
        /// </summary>
        /// <param name="sectionName">INIファイルのセクション名</param>
        /// <param name="keyName">INIファイルのキー名</param>
        /// <param name="defaultData">指定キー情報が無い場合のデフォルト値</param>
        /// <returns>検索結果</returns>
        public uint ReadIntProperty(string sectionName, string keyName, int defaultData = 0)
        {
            // This stays 0 when the path is empty or the call throws, so defaultData reaches the
            // caller only when the API actually runs; with defaultData 5 and no usable path, the
            // result is 0, not 5.
            uint retData = 0;
            try
            {
                // ファイル名取得
                string iniFilePath = GetApplicationPath();

                // When the key is missing, GetPrivateProfileInt returns defaultData in place of a
                // value read from the file.
                if (!iniFilePath.Equals(string.Empty) == true)
                {
                    // ファイルから指定項目情報を取得して格納する
                    retData = NativeMethods.GetPrivateProfileInt(sectionName, keyName,
                                                                    defaultData,
                                                                    iniFilePath);
                }
            }
            catch (Exception )
            {
                // 動作に影響なし・ノンエラー
            }
            return retData;
        }


        /// <summary>
        /// キー一覧の取得
        /// </summary>
        /// <param name="sectionName">キー情報を取得したいセクション</param>
        /// <param name="defaultName">デフォルト項目</param>
        /// <param name="retString">取得したキー情報一覧</param>
        /// <returns>列挙したサイズ</returns>
        public uint ReadKeyList(string sectionName, string defaultName, out byte[] retString)
        {
            // The caller receives this fixed 1024-byte buffer. With a null key, the API fills it
            // with the section's key names, each ending in a null terminator, and reports the size
            // through usize.
            retString = new byte[1024];
            uint usize = 0;

            try
            {
                string iniFilePath = GetApplicationPath();

                if (!iniFilePath.Equals(string.Empty) == true)
                {
                    // キー項目名の全体を調べる(null指定で該当セクション[ ]配下を指定)
                    usize = NativeMethods.GetPrivateProfileStringByByteArray
                                        (sectionName, null,
                                          defaultName, retString,
                                          (uint)retString.Length, iniFilePath);

                    // 文字列
                    string allKeyNames = System.Text.Encoding.Default.GetString(retString, 0, (int)usize - 1);

                    // 区切り文字で分割
                    allKeyNames.Split(new char[] { '\0' });
                }
            }
            catch (Exception )
            {
                // 動作に影響なし・ノンエラー
            }
            // Returns 0 when the path is empty or an exception occurs; the out buffer is still the
            // freshly allocated 1024-byte array in that case.
            return usize;
        }


        /// <summary>
        /// セクション一覧の取得
        /// </summary>
        /// <param name="retString">取得したセクション一覧</param>
        /// <returns>列挙したサイズ</returns>
        public uint ReadSectionList( out byte[] retString)
        {
            uint usize = 0;
            // Same buffer layout as ReadKeyList, but passing a null section makes the API list the
            // file's section names instead of a section's keys.
            retString = new byte[1024];

            try
            {
                string iniFilePath = GetApplicationPath();

                if (!iniFilePath.Equals(string.Empty) == true)
                {
                    // セクション名の全体を調べる
                    usize = NativeMethods.GetPrivateProfileStringByByteArray
                                            (null, null,
                                             "default", retString,
                                             (uint)retString.Length, iniFilePath);

                    // 文字列
                    string allSectionNames = System.Text.Encoding.Default.GetString(retString, 0, (int)usize - 1);

                    // 区切り文字で分割
                    allSectionNames.Split(new char[] { '\0' });
                }
            }
            catch (Exception )
            {
                // 動作に影響なし・ノンエラー
            }
            // The raw buffer goes back through the out parameter, and the caller must split it on
            // null terminators using this reported size.
            return usize;
        }


        /// <summary>
        /// CS-S20_CS.iniファイルのパスを取得する
        /// </summary>
        /// <returns>iniファイルのパス</returns>
        private string GetApplicationPath()
        {
            // The empty string is the failure value that every caller of this method checks for
            // before touching the file.
            string iniFilePath = string.Empty;

            try
            {
                StandardFileService fileInfo = new StandardFileService();

                string fileName = null;
                string currentPath = fileInfo.GetApplicationPath();

                // 製品名称により iniファイルの名称を決める
                // Id180920                
                if (productName.Contains("CS"))
                {
                    // Any product name containing "CS", including the default "CS", selects this
                    // base name.
                    fileName = "CS-S20_CS";
                }
                else
                {
                    // Every other product name, for example "LS", gets this base name.
                    fileName = "CS-S20_LS";
                }

                // "CS-S20_CS" + ".ini"
                if (fileName != null)
                {
                    // The path is the application folder, a backslash, the base name and ".ini",
                    // for example <folder>\CS-S20_CS.ini, with currentPath used exactly as
                    // StandardFileService returns it.
                    StringBuilder buf = new StringBuilder(currentPath);
                    buf.Append("\\");
                    buf.Append(fileName);
                    buf.Append(".ini");
                    iniFilePath = buf.ToString();
                }
            }
            catch (Exception )
            {
                // 動作に影響なし・ノンエラー
            }

            return iniFilePath;
        }

        /// <summary>
        /// INIファイルが存在しているか判定
        /// </summary>
        /// <returns>存在判定</returns>
        public bool IsExistINIFile()
        {
            // 不明な場合は上書きしない方向とする
            bool isExistFile = true;

            try
            {
                StandardFileService fileInfo = new StandardFileService();
                string iniFilePath = GetApplicationPath();

                // If the path is empty or the existence check throws, the initial true is kept, so
                // the state cannot be known from the result alone.
                if (!iniFilePath.Equals(string.Empty) == true)
                {
                    // 指定フォルダにiniファイルが存在するかどうかチェック
                    isExistFile = fileInfo.ExistFile(iniFilePath);
                }
            }
            catch (Exception )
            {
                // 動作に影響なし・ノンエラー
            }

            return isExistFile;
        }

        /// <summary>
        /// 文字コード変換
        /// </summary>
        /// <param name="src">変換対象文字列</param>
        /// <param name="destEnc">変換後文字エンコーディング</param>
        /// <returns>変換後文字列</returns>
        public static string ConvertEncoding(string src, Encoding destEnc)
        {
            // 変換対象文字列をbyte配列に変換(変換元文字列はASCII文字列の前提とする)
            var asciiCode = Encoding.ASCII.GetBytes(src);
            // asciiCodeを変換後エンコードデータに変換　
            var utf16Code = Encoding.Convert(Encoding.ASCII, destEnc, asciiCode);

            // 変換後byte配列を文字列に再変換
            string conv = destEnc.GetString(utf16Code);

            // The first step replaces any non-ASCII character with '?', the default ASCII encoder
            // fallback, so only ASCII text survives unchanged; for example "abc" with
            // Encoding.Unicode comes back as "abc".
            return conv;
        }
    }

}
