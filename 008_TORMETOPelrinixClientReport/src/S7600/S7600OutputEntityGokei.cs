using System;
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.S7600
{
    /// <summary>
    /// 売入帳印刷 帳票出力用エンティティ
    /// </summary>
    public class S7600OutputEntityGokei : BES7600Gokei, IPelrinixBookMarkOutputEntity
    {
        public S7600OutputEntityGokei(BES7600Gokei target)
        {
            // Copies the base totals into this instance first, so the marks, flags and bookmark
            // values below read the copied values rather than the defaults.
            target.CopyTo(this);
            // Starts empty, never null, so callers can add row names without a null check.
            PrintableRowNames = new List<string>();
        }

        /// <summary>
        /// 来勘マーク
        /// </summary>
        public string RaikanMark
        {
            get
            {
                // Only credit (Kake) entries whose purchase date differs from the settlement date
                // get the "*" mark; cash or other Denku values and same-day credit entries print a
                // single space, which keeps the column width fixed.
                if( denku != Denku.Kake || Shirebi == Seisanbi ) {
                    return " ";
                }
                else {
                    return "*";
                }
            }
        }

        /// <summary>
        /// 補正期間（内、外）が存在するかどうか
        /// </summary>
        public bool HasHoseiKikan
        {
            get
            {
                // True as soon as any one of the four correction-period totals is nonzero; a
                // negative total also counts, since only equality with zero is tested.
                return HoseiKikanNaiGokei != decimal.Zero
                    || HoseiKikanGaiGokei != decimal.Zero
                    || UchiZeiHoseiKikanNaiGokei != decimal.Zero
                    || UchiZeiHoseiKikanGaiGokei != decimal.Zero;
            }
        }

        /// <summary>
        /// 補正期間（内、外）が両方存在するかどうか
        /// </summary>
        public bool HasHoseiKikanNaiAndGai
        {
            get
            {
                // && binds tighter than ||, so this is true when either the standard pair or the
                // inclusive-tax pair has both in-period and out-of-period totals nonzero; one
                // nonzero in each pair is not enough.
                return HoseiKikanNaiGokei != decimal.Zero && HoseiKikanGaiGokei != decimal.Zero
                    || UchiZeiHoseiKikanNaiGokei != decimal.Zero && UchiZeiHoseiKikanGaiGokei != decimal.Zero;
            }
        }
        /// <summary>
        /// 印刷行
        /// </summary>
        public List<string> PrintableRowNames { get; set; }

        //以下、明細科目で分けた行を表わすプロパティ

        #region 仕入行
        /// <summary>
        /// 仕入 免税仕入
        /// </summary>
        public decimal ShireMenZeiShire { get; set; }

        /// <summary>
        /// 仕入 外税仕入
        /// </summary>
        public decimal ShireSotoZeiShire { get; set; }

        /// <summary>
        /// 仕入 内税仕入
        /// </summary>
        public decimal ShireUchiZeiShire { get; set; }

        /// <summary>
        /// 仕入 非課税仕入
        /// </summary>
        public decimal ShireHiKazeiShire { get; set; }

        /// <summary>
        /// 仕入 合計
        /// </summary>
        public decimal ShireGokei { get; set; }
        #endregion 仕入行

        #region 返品行
        /// <summary>
        /// 返品 免税仕入
        /// </summary>
        public decimal HenpinMenZeiShire { get; set; }

        /// <summary>
        /// 返品 外税仕入
        /// </summary>
        public decimal HenpinSotoZeiShire { get; set; }

        /// <summary>
        /// 返品 内税仕入
        /// </summary>
        public decimal HenpinUchiZeiShire { get; set; }

        /// <summary>
        /// 返品 非課税仕入
        /// </summary>
        public decimal HenpinHiKazeiShire { get; set; }

        /// <summary>
        /// 返品 合計
        /// </summary>
        public decimal HenpinGokei { get; set; }
        #endregion 返品行

        #region 値引行
        /// <summary>
        /// 値引 免税仕入
        /// </summary>
        public decimal NebikiMenZeiShire { get; set; }

        /// <summary>
        /// 値引 外税仕入
        /// </summary>
        public decimal NebikiSotoZeiShire { get; set; }

        /// <summary>
        /// 値引 内税仕入
        /// </summary>
        public decimal NebikiUchiZeiShire { get; set; }

        /// <summary>
        /// 値引 非課税仕入
        /// </summary>
        public decimal NebikiHiKazeiShire { get; set; }

        /// <summary>
        /// 値引 合計
        /// </summary>
        public decimal NebikiGokei { get; set; }
        #endregion 値引行

        #region 雑仕入行
        /// <summary>
        /// 雑仕入 免税仕入
        /// </summary>
        public decimal ZatsuShireMenZeiShire { get; set; }

        /// <summary>
        /// 雑仕入 外税仕入
        /// </summary>
        public decimal ZatsuShireSotoZeiShire { get; set; }

        /// <summary>
        /// 雑仕入 内税仕入
        /// </summary>
        public decimal ZatsuShireUchiZeiShire { get; set; }

        /// <summary>
        /// 雑仕入 非課税仕入
        /// </summary>
        public decimal ZatsuShireHiKazeiShire { get; set; }

        /// <summary>
        /// 雑仕入 合計
        /// </summary>
        public decimal ZatsuShireGokei { get; set; }
        #endregion 雑仕入行

        #region 諸雑費行
        /// <summary>
        /// 諸雑費 免税仕入
        /// </summary>
        public decimal SyozapiMenZeiShire { get; set; }

        /// <summary>
        /// 諸雑費 外税仕入
        /// </summary>
        public decimal SyozapiSotoZeiShire { get; set; }

        /// <summary>
        /// 諸雑費 内税仕入
        /// </summary>
        public decimal SyozapiUchiZeiShire { get; set; }

        /// <summary>
        /// 諸雑費 非課税仕入
        /// </summary>
        public decimal SyozapiHiKazeiShire { get; set; }

        /// <summary>
        /// 諸雑費 合計
        /// </summary>
        public decimal SyozapiGokei { get; set; }
        #endregion 諸雑費行

        /// <summary>
        /// 行種別
        /// </summary>
        public string RowType { get; set; }

        /// <summary>
        /// しおり用コード
        /// </summary>
        public string BookMarkCode
        {
            // The bookmark values pass through the first key fields unchanged, so entries grouped
            // under the same Key1Code share one bookmark code.
            get { return Key1Code; }
        }

        /// <summary>
        /// しおり用名称1
        /// </summary>
        public string BookMarkMei1
        {
            get { return Key1Mei1; }
        }

        /// <summary>
        /// しおり用名称2
        /// </summary>
        public string BookMarkMei2
        {
            get { return Key1Mei2; }
        }

    }
}
