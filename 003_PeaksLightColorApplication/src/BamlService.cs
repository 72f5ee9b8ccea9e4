/*
 * Loads a WPF ResourceDictionary from the compiled file BAML\ApplicationStyle.baml beside the
 * running executable, parsing it with Baml2006Reader and XamlReader. Any failure is shown in a
 * message box and then rethrown, so callers get an exception rather than a null result.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Baml2006;
using System.Windows.Markup;

namespace Peaks_LightColorApplication
{
    /// <summary>
    /// BAMLファイル処理クラス
    /// </summary>
    public class BamlService
    {
        #region Publicメソッド
        /// <summary>
        /// ResourceDictionaryデータ取得
        /// </summary>
        /// <returns>正常時:ReaourceDictionaryデータ異常時:null</returns>
        public ResourceDictionary ReadResourceBaml()
        {
            try
            {
                // 実行ファイルのパスを取得
                string path = System.Windows.Forms.Application.ExecutablePath;
                // Remove(point + 1) keeps the final backslash, which leaves the executable's
                // folder path for the relative BAML path to be joined onto.
                int point = path.LastIndexOf("\\");

                // ファイル名を除去
                path = path.Remove(point + 1);

                // BAMLファイル名追加
                path = Path.Combine(path, @"BAML\ApplicationStyle.baml");

                // セット済みファイルを指定
                FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read);

                // BAML読み込み
                Baml2006Reader reader = new Baml2006Reader(fileStream);
                // The cast throws InvalidCastException when the file's root element is not a
                // ResourceDictionary, and the catch below handles it.
                ResourceDictionary dict = (ResourceDictionary)System.Windows.Markup.
                    XamlReader.Load(reader);

                // 戻り値設定
                return dict;
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message);

                //エラー発生
                throw;
            }
        }
        #endregion
    }
}
