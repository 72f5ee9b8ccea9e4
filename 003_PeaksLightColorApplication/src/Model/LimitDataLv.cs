/*
 * Holds a fixed four-row table of lower, color and upper limits and looks up one row by an integer
 * correction index. GetLimitDataLv fills the three outputs from row 0 first, then overwrites them
 * with the requested row when the index is below the row count, and its bool result reports
 * whether that second step happened.
 */
using System;
using System.Linq;

namespace Peaks_LightColorApplication.Model
{
    /// <summary>
    /// 発光強度リミット値データテーブル
    /// Id181030
    /// </summary>
    public class LimitDataLv
    {
        /// <summary>
        /// One table row: a lower limit, a color limit and an upper limit, all three set together
        /// by the constructor.
        /// </summary>
        public struct LimitDataLvTag
        {
            //--------------------------------------------------------------------------       
            // 入力 定義
            //--------------------------------------------------------------------------
            public double Lower;
            public double Color;
            public double Upper;

            //------------------------------------------------------------------------------
            // メソッド
            //------------------------------------------------------------------------------

            /// <summary>
            /// コンストラクタ
            /// </summary>
            public LimitDataLvTag(double lower,double color,double upper)
            {
                Lower = lower;
                Color = color;
                Upper = upper;
            }
            
        }

        /// <summary>
        /// 選択されたリミット値データ
        /// </summary>
        LimitDataLvTag[] LimitTable
        {
            // Returns the instance's dataTable array itself, not a copy of it.
            get { return dataTable; }
        }

        /// <summary>
        /// 指定された発光束値の補正指数に対応したリミット値を返す
        /// </summary>
        /// <param name="index">補正指数</param>
        /// <param name="lower">下限リミット</param>
        /// <param name="color">色の境界リミット</param>
        /// <param name="upper">上限リミット</param>
        /// <returns>成功:true 失敗:false</returns>
        public bool GetLimitDataLv(int index, out double lower, out double color, out double upper)        
        { 
            // 引数の取得 
            bool bRet = false; 
 
            // Row 0 is loaded first so the out values always hold defined numbers, even when the
            // index turns out to be out of range.
            lower = LimitTable[0].Lower; 
            color = LimitTable[0].Color; 
            upper = LimitTable[0].Upper; 

            // Count() on this array is 4, so indexes 0 to 3 succeed: index 2 gives 0.01, 5, 999900
            // and true, while index 4 keeps row 0's 0.001, 0, 999900 and returns false.
            if (index < LimitTable.Count()) 
            {
                lower = LimitTable[index].Lower;
                color = LimitTable[index].Color;
                upper = LimitTable[index].Upper;
                bRet = true;
            }

            return bRet; 
        }

        /// <summary>
        /// 発光強度リミット値テーブル
        /// </summary>
        private LimitDataLvTag[] dataTable = 
        {
           new LimitDataLvTag( 0.001,       0,       999900),
           new LimitDataLvTag(  0.01,       0, 9.999E+06),
           new LimitDataLvTag(  0.01,       5,       999900),
           new LimitDataLvTag(   0.1,      50, 9.999E+06),
        };

    }
}
