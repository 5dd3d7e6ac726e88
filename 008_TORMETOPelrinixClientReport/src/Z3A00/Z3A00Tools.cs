/*
 * Static predicates used by the voucher list document. Two of them decide on which rows the Juchu
 * or Hachu header items appear, from the row's SyoriKubun, JuchuHachuKubun and IsFirstMeisai and
 * the condition's IsOutputDetail. The third reports whether the condition turns on any detail
 * column after the product code. IsCancelItem uses the first two to blank header cells, and
 * IsHaveMei2Row and the SyohinMei2 handling use the third to choose the line that carries
 * SyohinMei2.
 */
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Tools;

namespace TORMETO.Pelrinix.Client.Report.Z3A00
{
    /// <summary>
    /// 受注・発注伝票一覧表 ローカルツールクラス
    /// </summary>
    /// <remarks>
    /// ローカルツールクラスです。
    /// </remarks>
    internal static class Z3A00Tools
    {
        #region 共用メソッド

        /// <summary>
        /// 受注のヘッダを表示するか
        /// </summary>
        /// <remarks>受注のヘッダを表示するならばtrue、
        /// 受注のヘッダを表示しないならばfalse
        /// </remarks>
        /// <param name="row">行モデル</param>
        /// <param name="condition">参照条件</param>
        /// <returns>受注のヘッダを表示するならばtrue</returns>
        public static bool IsShowJuchuHeaderKomoku(BEZ3A00 row, BEZ3A00Condition condition)
        {
            // With Juchu_Hachu and detail output, Juchu header items appear on every row except
            // HachuKubun rows. With Hachu_Juchu they appear only on the first detail row. Any
            // other combination returns false, Juchu_Hachu with IsOutputDetail false included.
            if (row.SyoriKubun == DojiHeaderSyoriType.Juchu_Hachu && condition.IsOutputDetail)
            {
                if (row.JuchuHachuKubun == DojiDetailSyoriType.HachuKubun)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            if (row.SyoriKubun == DojiHeaderSyoriType.Hachu_Juchu && row.IsFirstMeisai)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 発注のヘッダを表示するか
        /// </summary>
        /// <remarks>発注のヘッダを表示するならばtrue
        /// 発注のヘッダを表示しないならばfalse
        /// </remarks>
        /// <param name="row">行モデル</param>
        /// <param name="condition">参照条件</param>
        /// <returns>発注のヘッダを表示するならばtrue</returns>
        public static bool IsShowHachuHeaderKomoku(BEZ3A00 row, BEZ3A00Condition condition)
        {
            // Mirror of the Juchu rule. With Hachu_Juchu and detail output, Hachu header items
            // appear on every row except JuchuKubun rows; with Juchu_Hachu they appear only on the
            // first detail row.
            if (row.SyoriKubun == DojiHeaderSyoriType.Hachu_Juchu && condition.IsOutputDetail)
            {
                if (row.JuchuHachuKubun == DojiDetailSyoriType.JuchuKubun)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            if (row.SyoriKubun == DojiHeaderSyoriType.Juchu_Hachu && row.IsFirstMeisai)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 商品コードの後の項目が存在するか
        /// </summary>
        /// <param name="condition">参照条件</param>
        /// <returns>商品コードの後の項目が存在する場合true</returns>
        public static bool IsHaveColumnAfterSyohinCode(BEZ3A00Condition condition)
        {
            //明細出力がない場合
            if (condition.IsOutputDetail == false)
            {
                // Without detail output, no column can follow the product code.
                return false;
            }

            //商品コード以降の項目を明細出力しない場合
            if ((condition.IsSyohinMei == false)
                && (condition.IsKikakuKataban == false)
                && (condition.IsColor == false)
                && (condition.IsSize == false)
                && (!condition.IsSokoCode || condition.SysInfo.ZaikoKanri != RevOnOffType.On)
                && (condition.IsJuchuTaniKubun == false)
                && (!condition.IsJuchuLotNo || condition.SysInfo.LotOption != OnOffType.On)
                && (!condition.IsJuchuLotYukoKigen || condition.SysInfo.LotOption != OnOffType.On)
                && (condition.IsJuchuIrisu == false)
                && (condition.IsJuchuHakosu == false)
                && (condition.IsJuchuSuryo == false)
                && (condition.IsJuchuTani == false)
                && (condition.IsJuchuTaniKubun1SuryoTani == false)
                && (condition.IsJuchuTanka == false)
                && (condition.IsJuchuKingaku == false)
                && (condition.IsGenTanka == false)
                && (condition.IsGenka == false)
                && (condition.IsArarieki == false)
                && (condition.IsRiekiritsu == false)
                && (condition.IsBaiTanka == false)
                && (condition.IsBaikaKingaku == false)
                && (condition.IsHachuTaniKubun == false)
                && (condition.IsHachuIrisu == false)
                && (condition.IsHachuHakosu == false)
                && (condition.IsHachuSuryo == false)
                && (condition.IsHachuTani == false)
                && (condition.IsHachuTaniKubun1SuryoTani == false)
                && (condition.IsHachuTanka == false)
                && (condition.IsHachuKingaku == false)
                && (condition.IsSyohinKomoku1 == false)
                && (condition.IsSyohinKomoku2 == false)
                && (condition.IsSyohinKomoku3 == false)
                && (condition.IsUriageKomoku1 == false)
                && (condition.IsUriageKomoku2 == false)
                && (condition.IsUriageKomoku3 == false)
                && (condition.IsShireKomoku1 == false)
                && (condition.IsShireKomoku2 == false)
                && (condition.IsShireKomoku3 == false)
                && (condition.IsJuchuBiko == false)
                && (condition.IsHachuBiko == false)
                )
            {
                // Reached only when every listed switch is off. SokoCode counts only when
                // ZaikoKanri is On, and the lot columns only when LotOption is On, so IsSokoCode
                // true with ZaikoKanri not On still counts as off. IsSyohinMei2 is not in the
                // list, so SyohinMei2 alone never counts as a following column.
                return false;
            }

            // One effective switch is enough to return true.
            return true;
        }
        #endregion
    }
}
