using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows.Data;

namespace Peaks_LightColorApplication
{
    /// <summary>
    /// リスト系文字列の言語変換クラス
    /// </summary>
    public class ListLangConverter:IValueConverter
    {
        /// <summary>
        /// 相手が示すプロパティの型に変換します。
        /// </summary>
        /// <param name="value">binding ソースによって生成された値。</param>
        /// <param name="targetType">
        /// バインディング プロパティの型。converter が DependecyProperty に対して
        /// バインドしている場合は、プロパティのタイプ。CLR プロパティにバインド
        /// してる場合は、CLR プロパティのタイプ。たとえば、target プロパティ
        /// (Text プロパティなど) が String 型の場合、converter は Convert メソッド
        /// がエクスポートするときに親パラメータの値が返される具体的な値の型だけ
        /// でなく、targetType パラメータのデータ型に追加します。そう呼ばれるのは
        /// WPF の Convert メソッドが、プロパティのタイプに関わらず、object を
        /// targetType 値に指定してコールしないからです。 
        /// 通常 targetType は DependecyProperty または CLR プロパティの value/reference タイプです。
        /// </param>
        /// <param name="parameter">
        /// converter によって使用されるパラメータ。
        /// XAML の target プロパティを介して ValueConverter parameter 値が指定された場合、
        /// 返されるオブジェクトは文字列である必要はありません。
        /// パラメータは、階層化リストをデータ修飾子にマッピングする converter によって使用されます。
        /// </param>
        /// <param name="culture">使用しないでください (nullを渡す) 。</param>
        /// <returns>
        /// 変換された値。メソッドが null を返す場合は、有効な null 値が使用されます。
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A new list is built on every call, so the target receives plain translated strings,
            // not the ComboValue items.
            List<string> retVal = new List<string>();

            ObservableCollection<Model.ComboValue<string>> list = new ObservableCollection<Model.ComboValue<string>> ();

            // The bound value must be an ObservableCollection<ComboValue<string>>. For any other
            // type the cast yields null and the loop below throws.
            list = value as ObservableCollection<Model.ComboValue<string>>;

            foreach (Model.ComboValue<string> node in list)
            {
                // Each ComboData string is used as the translation key. The output keeps the item
                // order, so list index i still matches source item i.
                retVal.Add(Selretec.Translation.TranslationManager.Instance.Translate(node.ComboData).ToString());
            }


            return retVal;
        }

        /// <summary>
        /// ターゲットからソースに値を変換します。
        /// </summary>
        /// <param name="value">binding ターゲットによって生成された値。</param>
        /// <param name="targetType">変換するターゲット型。</param>
        /// <param name="parameter">使用するパラメータ。</param>
        /// <param name="culture">使用しないでください (nullを渡す) 。</param>
        /// <returns>
        /// 変換された値。メソッドが null を返す場合は、有効な null 値が使用されます。
        /// </returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // This always returns null, since there is no mapping from translated text back to
            // ComboValue items.
            return null;
        }


    }
}
