/*
 * Turns one BES6C00 row into display text for the spot / customer checklist: the unit, the amount
 * with a tax suffix, a tax mark, and a combined spot name. GetKingakuText is built from GetKingaku
 * and GetKingakuSuffix. Whichever data kind picks the amount, the suffix always follows the same
 * tax rule. Every method returns an empty string, a space or zero for a null argument instead of
 * throwing. ReportController calls GetSpotMei to decide whether a spot row also gets a separate
 * name row.
 */
namespace TORMETO.Pelrinix.Client.Report.S6C00
{
    using TORMETO.Pelrinix.BusinessEntity;
    using TORMETO.Pelrinix.ClTools;
    using TORMETO.Pelrinix.Tools;

    /// <summary>
    /// スポット／得意先別チェックリストで使用するデータヘルパーです。
    /// </summary>
    internal static class DataHelper
    {
        /// <summary>
        /// 割引の単位
        /// </summary>
        private const string DISCOUNT_TANI = "％ﾚｽ";

        /// <summary>
        /// 単位の表示用文字列を取得します。
        /// </summary>
        /// <param name="beS6C00">BES6C00</param>
        /// <returns>単位の表示用文字列</returns>
        public static string GetTani( BES6C00 beS6C00 )
        {
            // Starts empty, so a row that is neither a product or return row nor a payment row
            // with a quantity shows no unit.
            string tani = string.Empty;

            if ( beS6C00 == null )
            {
                return tani;
            }

            // 商品、商品返品の場合
            if ( beS6C00.MasterKubun == MasterType.Scm || beS6C00.MasterKubun == MasterType.Sp )
            {
                // For Scm and Sp master kinds, the row's own Tani is shown unchanged.
                tani = beS6C00.Tani;
            }
            // 入金（割引）の場合
            else if ( beS6C00.MasterKubun == MasterType.Nyukin && beS6C00.Suryo != 0 )
            {
                // A payment row shows the discount unit only when Suryo is nonzero. For example,
                // Nyukin with Suryo 0 returns empty, and Nyukin with Suryo 5 returns
                // DISCOUNT_TANI.
                tani = DISCOUNT_TANI;
            }

            return tani;
        }

        /// <summary>
        /// 金額の表示用文字列を作成するための接尾辞を取得します。
        /// </summary>
        /// <param name="beS6C00">BES6C00</param>
        /// <returns>金額の表示用文字列を作成するための接尾辞</returns>
        public static string GetKingakuSuffix( BES6C00 beS6C00 )
        {
            // The default is one space, not empty, so unmarked amounts keep the same width as
            // those ending in "*" or "N".
            string suffix = " ";

            // Only product rows carry a tax marker. Null rows and every other DataKubun get the
            // plain space.
            if ( beS6C00 == null || beS6C00.DataKubun != BES6C00.DataKubunType.Syohin )
            {
                return suffix;
            }

            // With a nonzero rate, "*" is added only for tax-included rows, and tax-excluded rows
            // keep the space. A zero rate always gives "N", whatever ZeikomiKubun is.
            if ( beS6C00.ZeiRitsu != 0 )
            {
                if ( beS6C00.ZeikomiKubun == TaxType.TaxIn )
                {
                    // 「*」(税込み)
                    suffix = "*";
                }
            }
            else 
            {
                // 「N」(非課税)
                suffix = "N";
            }

            return suffix;
        }

        /// <summary>
        /// 識別マークの表示用文字列を取得します。
        /// </summary>
        /// <param name="beS6C00">BES6C00</param>
        /// <returns>識別マークの表示用文字列</returns>
        public static string GetShikibetsuMark( BES6C00 beS6C00 )
        {
            // Makes the same decision as GetKingakuSuffix but returns words, with empty as the
            // default. When the tax rules change, keep both methods in step.
            string shikibetsuMark = string.Empty;

            if ( beS6C00 == null || beS6C00.DataKubun != BES6C00.DataKubunType.Syohin )
            {
                return shikibetsuMark;
            }

            if ( beS6C00.ZeiRitsu != 0 )
            {
                if ( beS6C00.ZeikomiKubun == TaxType.TaxIn )
                {
                    // 「税込」
                    shikibetsuMark = "税込";
                }
            }
            else
            {
                // 「非課税」
                shikibetsuMark = "非課税";
            }

            return shikibetsuMark;
        }

        /// <summary>
        /// 金額文字列を取得します。
        /// </summary>
        /// <param name="condition">条件情報</param>
        /// <param name="beS6C00">BES6C00</param>
        /// <returns>金額文字列</returns>
        public static string GetKingakuText( BES6C00Condition condition, BES6C00 beS6C00 )
        {
            string kingaku = string.Empty;

            if ( condition == null || beS6C00 == null )
            {
                return kingaku;
            }

            // 金額を出力しない場合
            if ( beS6C00.MasterKubun == MasterType.Sp )
            {
                // Sp rows never print an amount, although GetTani still gives them a unit.
                return kingaku;
            }
            else if ( beS6C00.DataKubun == BES6C00.DataKubunType.Zantaima
                   || beS6C00.DataKubun == BES6C00.DataKubunType.ShohizeiMinaoshiJigetsuShuGokeii )
            {
                // Zantaima rows and ShohizeiMinaoshiJigetsuShuGokeii rows also print no amount, so
                // the suffix is never added to them.
                return kingaku;
            }

            decimal genkin = GetKingaku( condition, beS6C00 );

            string suffix = GetKingakuSuffix( beS6C00 );

            // The suffix goes after the formatted number. For example, a tax-free product row with
            // Shire 1200 gives the formatted 1200 followed by "N".
            kingaku = ClTool.GetDisplayString( genkin, Digit.NoDigit, NumericEditType.Standard ) + suffix;

            return kingaku;
        }

        /// <summary>
        /// 金額を取得します。
        /// </summary>
        /// <param name="condition">条件情報</param>
        /// <param name="beS6C00">BES6C00</param>
        /// <returns>金額</returns>
        public static decimal GetKingaku( BES6C00Condition condition, BES6C00 beS6C00 )
        {
            // Zero is returned for null arguments and for any DataKubun not handled below, such as
            // SpotMei.
            decimal kingaku = default( decimal );

            if ( condition == null || beS6C00 == null )
            {
                return kingaku;
            }

            // レコード区分が商品の場合
            if ( beS6C00.DataKubun == BES6C00.DataKubunType.Syohin )
            {
                // A product row uses its Shire value alone, with no tax or Hosei added.
                kingaku = beS6C00.Shire;
            }
            // スポット、スポット合計の場合
            else if ( beS6C00.DataKubun == BES6C00.DataKubunType.Spot
                   || beS6C00.DataKubun == BES6C00.DataKubunType.SpotGokei )
            {
                // For spot rows, the Uchi setting shows GokeiKinagaku alone. Any other setting
                // adds outside tax and Hosei, for example 10000 + 800 + (-1) = 10799.
                if ( condition.OutputSyohizei == ZeiOutputType.Uchi )
                {
                    kingaku = beS6C00.GokeiKinagaku;
                }
                else
                {
                    kingaku = beS6C00.GokeiKinagaku + beS6C00.SotoZeiGokei + beS6C00.Hosei;
                }
            }
            // 行番号スポット合計、部門代行日付累計額、見出し計、期間合計の場合
            else if (beS6C00.DataKubun == BES6C00.DataKubunType.SpotRowTotal
                  || beS6C00.DataKubun == BES6C00.DataKubunType.DptShiwaJigetsuRuiseigaku
                  || beS6C00.DataKubun == BES6C00.DataKubunType.Key1_Total
                  || beS6C00.DataKubun == BES6C00.DataKubunType.KikanGokei)
            {
                // These total rows always include outside tax and Hosei, whatever OutputSyohizei
                // is.
                kingaku = beS6C00.GokeiKinagaku + beS6C00.SotoZeiGokei + beS6C00.Hosei;
            }
            // 消費税、前月消費税額の場合
            else if ( beS6C00.DataKubun == BES6C00.DataKubunType.Shohizei
                   || beS6C00.DataKubun == BES6C00.DataKubunType.ZengetuShohizei )
            {
                // Tax rows show only the outside tax total plus Hosei.
                kingaku = beS6C00.SotoZeiGokei + beS6C00.Hosei;
            }

            return kingaku;
        }

        /// <summary>
        /// スポット名を返します
        /// </summary>
        /// <param name="spotMei1">スポット名(1/2)</param>
        /// <param name="spotMei2">スポット名(2/2)</param>
        /// <returns>スポット名</returns>
        public static string GetSpotMei(string spotMei1, string spotMei2)
        {
            string spotMei = string.Empty;
            // The two parts are joined with a space and trailing space is trimmed. So ("A", "")
            // gives "A", ("", "") gives "", and ("", "B") keeps its leading space as " B".
            string chkString = string.Format("{0} {1}", spotMei1, spotMei2).TrimEnd();

            if (!PelrinixStringTool.IsNullOrEmpty(chkString))
            {
                // The prefix is added only when PelrinixStringTool reports the joined text as
                // non-empty. Otherwise the result stays empty.
                spotMei = string.Format("スポ：{0}", chkString);
            }

            return spotMei;
        }
    }
}
