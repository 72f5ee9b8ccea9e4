/*
 * Event arguments for a control command: a sequence number plus two parameter lists, one of
 * strings and one of objects. All three are auto-properties with public setters; the lists stay
 * null until a sender assigns them.
 */
using System;
using System.Collections.Generic;


namespace Peaks_LightColorApplication.Model
{
    /// <summary>
    /// コントロールコマンドイベントの引数クラス
    /// </summary>
    public class ParamEventArgs : EventArgs
    {
        /// <summary>
        /// シーケンス番号
        /// </summary>
        public  SequenceNumber SequenceNumber
        {
            get;set;
        }
        /// <summary>
        /// 命令引数
        /// </summary>
        public List<string> ParamList
        {
            get;set;
        }
        /// <summary>
        /// 命令引数(複合要素補)
        /// </summary>
        public List<object> ParamArrayList
        {
            get;set;
        }




    }
}
