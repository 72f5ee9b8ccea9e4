/*
 * Maps each display item id to a lower and an upper limit, using two fixed tables chosen by
 * product name. LimitDataMap is one row of a table. LimitDataTable keeps both tables as static
 * arrays shared by all of its instances. GetLimitData uses the first table when the product name
 * contains either of two 150 product resource strings and the second table otherwise. It then
 * scans the chosen table in order and copies the limits of the row whose id equals the requested
 * one. An id that is not in the table leaves both outputs at 0, which is the same result the
 * IdsNull row gives.
 */
using System;
using System.Linq;
using Peaks_LightColorApplication.Properties; 

namespace Peaks_LightColorApplication.Model
{
    /// <summary>
    /// リミット値・IDS対応用のクラス
    /// </summary>
    public class LimitDataMap
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="id">画面値のPLAN項目</param>
        /// <param name="lower">下限リミット値</param>
        /// <param name="upper">上限リミット値</param>
        public LimitDataMap(IdsDisplayArea id, double lower, double upper)
        {
            // The values are stored as given; nothing here checks that lower is at most upper.
            this.Id = id;
            this.Lower = lower;
            this.Upper = upper;
        
        }

        /// <summary>
        /// 下限リミット値
        /// </summary>
        public double Lower
        {
            get; set;
        }

        /// <summary>
        /// 上限リミット値
        /// </summary>
        public double Upper
        {
            get; set;
        }

        /// <summary>
        /// PLAN項目
        /// </summary>
        public IdsDisplayArea Id 
        {
            get; set;
        }
    }

    /// <summary>
    /// リミット値データテーブル
    /// Id180920
    /// </summary>
    public class LimitDataTable
    {
        //------------------------------------------------------------------------------       
        // インスタンス変数定義
        //------------------------------------------------------------------------------                               

        // 1.0度視野
        private static LimitDataMap[] limitDisplay1Deg = 
        { 
            new LimitDataMap(IdsDisplayArea.IdsLv, 0, 999900),
            new LimitDataMap(IdsDisplayArea.IdsSx, 0, 1),

            new LimitDataMap(IdsDisplayArea.IdsSy, 0, 1),
            new LimitDataMap(IdsDisplayArea.IdsSuDash, 0, 1),

            new LimitDataMap(IdsDisplayArea.IdsSvDash, 0, 1),
            new LimitDataMap(IdsDisplayArea.IdsTcp, 1560 , 99990),

            new LimitDataMap(IdsDisplayArea.IdsDsuv, -1, 1),
            new LimitDataMap(IdsDisplayArea.IdsX, 0, 999900),

            new LimitDataMap(IdsDisplayArea.IdsY, 0, 999900),
            new LimitDataMap(IdsDisplayArea.IdsZ, 0, 999900),

            new LimitDataMap(IdsDisplayArea.IdsPe, 0, 100),
            new LimitDataMap(IdsDisplayArea.IdsRamdaSd, 366, 698),

            new LimitDataMap(IdsDisplayArea.IdsRamdaSc, -569, -494),
            new LimitDataMap(IdsDisplayArea.IdsDLv, -999900, 999900),

            new LimitDataMap(IdsDisplayArea.IdsDSx, -1, 1),
            new LimitDataMap(IdsDisplayArea.IdsDSy, -1, 1),

            new LimitDataMap(IdsDisplayArea.IdsDSuDash, -1, 1),
            new LimitDataMap(IdsDisplayArea.IdsDSvDash, -1, 1),

            new LimitDataMap(IdsDisplayArea.IdsDTcp, -99990, 99990),
            new LimitDataMap(IdsDisplayArea.IdsDX, -999900, 999900),

            new LimitDataMap(IdsDisplayArea.IdsDY, -999900, 999900),
            new LimitDataMap(IdsDisplayArea.IdsDZ, -999900, 999900),

            new LimitDataMap(IdsDisplayArea.IdsDPe, -100, 100),
            new LimitDataMap(IdsDisplayArea.IdsDRamdaSd, -1560, 1560),

            new LimitDataMap(IdsDisplayArea.IdsDRamdaSc, -1560, 1560),
            new LimitDataMap(IdsDisplayArea.IdsRLv, 0, 999900),

            new LimitDataMap(IdsDisplayArea.IdsRX, 0, 999900),
            new LimitDataMap(IdsDisplayArea.IdsRY, 0, 999900),

            new LimitDataMap(IdsDisplayArea.IdsRZ, 0, 999900),
            new LimitDataMap(IdsDisplayArea.IdsNull, 0, 0)
        };


        /// <summary>
        /// Same ids in the same order as limitDisplay1Deg, with the same lower limits; only the
        /// upper limits of IdsLv, IdsX, IdsY, IdsZ, IdsDLv, IdsDX, IdsDY, IdsDZ, IdsRLv, IdsRX,
        /// IdsRY and IdsRZ differ, being 9.999E+06 here instead of 999900.
        /// </summary>
        private static LimitDataMap[] limitDisplay13Deg = 
        { 
            new LimitDataMap(IdsDisplayArea.IdsLv, 0, 9.999E+06),
            new LimitDataMap(IdsDisplayArea.IdsSx, 0, 1),

            new LimitDataMap(IdsDisplayArea.IdsSy, 0, 1),
            new LimitDataMap(IdsDisplayArea.IdsSuDash, 0, 1),

            new LimitDataMap(IdsDisplayArea.IdsSvDash, 0, 1),
            new LimitDataMap(IdsDisplayArea.IdsTcp, 1560 , 99990),

            new LimitDataMap(IdsDisplayArea.IdsDsuv, -1, 1),
            new LimitDataMap(IdsDisplayArea.IdsX, 0, 9.999E+06),

            new LimitDataMap(IdsDisplayArea.IdsY, 0, 9.999E+06),
            new LimitDataMap(IdsDisplayArea.IdsZ, 0, 9.999E+06),

            new LimitDataMap(IdsDisplayArea.IdsPe, 0, 100),
            new LimitDataMap(IdsDisplayArea.IdsRamdaSd, 366, 698),

            new LimitDataMap(IdsDisplayArea.IdsRamdaSc, -569, -494),
            new LimitDataMap(IdsDisplayArea.IdsDLv, -999900, 9.999E+06),

            new LimitDataMap(IdsDisplayArea.IdsDSx, -1, 1),
            new LimitDataMap(IdsDisplayArea.IdsDSy, -1, 1),

            new LimitDataMap(IdsDisplayArea.IdsDSuDash, -1, 1),
            new LimitDataMap(IdsDisplayArea.IdsDSvDash, -1, 1),

            new LimitDataMap(IdsDisplayArea.IdsDTcp, -99990, 99990),
            new LimitDataMap(IdsDisplayArea.IdsDX, -999900, 9.999E+06),

            new LimitDataMap(IdsDisplayArea.IdsDY, -999900, 9.999E+06),
            new LimitDataMap(IdsDisplayArea.IdsDZ, -999900, 9.999E+06),

            new LimitDataMap(IdsDisplayArea.IdsDPe, -100, 100),
            new LimitDataMap(IdsDisplayArea.IdsDRamdaSd, -1560, 1560),

            new LimitDataMap(IdsDisplayArea.IdsDRamdaSc, -1560, 1560),
            new LimitDataMap(IdsDisplayArea.IdsRLv, 0, 9.999E+06),

            new LimitDataMap(IdsDisplayArea.IdsRX, 0, 9.999E+06),
            new LimitDataMap(IdsDisplayArea.IdsRY, 0, 9.999E+06),

            new LimitDataMap(IdsDisplayArea.IdsRZ, 0, 9.999E+06),
            new LimitDataMap(IdsDisplayArea.IdsNull, 0, 0)
        };

        //------------------------------------------------------------------------------
        // メソッド
        //------------------------------------------------------------------------------

        /// <summary>
        /// 選択されたPLAN名に対する下限と上限を返します
        /// </summary>
        /// <param name="productName">製品情報</param>
        /// <param name="strId">PLAN項目を示す文字列</param>
        /// <param name="lower">下限リミット値</param>
        /// <param name="upper">上限リミット値</param>
        public void GetLimitData(string productName, IdsDisplayArea strId, out double lower, out double upper)
        {
            LimitDataMap[] limitData = null;

            // メソッドから抜けるための変数セット
            lower = 0;
            // Both outputs start at 0 so they are assigned even when no row matches the requested
            // id.
            upper = 0;

            // 引数の取得
            if (productName.Contains(Resources.PRODUCT_NAME_LS_150_STRING) ||
                productName.Contains(Resources.PRODUCT_NAME_CS_150_STRING))
            {
                // productName must not be null, since Contains is called on it; a name containing
                // either 150 resource string selects this first table.
                limitData = limitDisplay1Deg;
            }
            else
            {
                // Any other product name gets the second table, which has the wider upper limits.
                limitData = limitDisplay13Deg;
            }

            // 引数から合致するId情報を返す
            foreach (var item in limitData)
            {
                // Ids are compared with Equals and the loop stops at the first match; each id
                // appears once in each table, so for example IdsTcp gives 1560 and 99990 from
                // either table.
                if (item.Id.Equals(strId))
                {
                    lower = item.Lower;
                    upper = item.Upper;
                    break;
                }
            }
        }
    }

}
