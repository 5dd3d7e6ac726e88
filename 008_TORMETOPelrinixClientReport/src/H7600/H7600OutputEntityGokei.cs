/*
 * Wraps a totals-row business entity for report output. The constructor copies the given
 * BEH7600Gokei's values into the new instance with CopyTo and starts an empty row-name list.
 * Read-only properties derive a one-character mark and flags that show which adjusted period
 * totals are nonzero. The Key1 code and names are exposed as bookmark values for
 * IPelrinixBookMarkOutputEntity. The per-category amounts and RowType are left at their defaults
 * here and must be set by the caller.
 */
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.H7600
{
    /// <summary>
    /// 合計行の出力エンティティクラス
    /// </summary>
    public class H7600OutputEntityGokei : BEH7600Gokei, IPelrinixBookMarkOutputEntity
    {
        /// <summary>
        /// The target must not be null, because CopyTo is called on it. After construction
        /// PrintableRowNames is an empty list rather than null.
        /// </summary>
        public H7600OutputEntityGokei(BEH7600Gokei target)
            : base()
        {
            //コピーコンストラクタなし
            target.CopyTo(this);

            //印字行毎に名称を切り替えるコンポーネントの印字対象となる行名称を列挙保持
            this.PrintableRowNames = new List<string>();
        }


        //通常行用--------------------------------------------

        public string RaikanMark
        {
            get
            {
                // A slip row (Denku.Denpyou) whose Uriagebi differs from Seikyubi gets "*". Every
                // other row gets a single space, so the column stays one character wide.
                return (this.denku == Denku.Denpyou && this.Uriagebi != this.Seikyubi) ? "*" : " ";
            }
        }

        /// <summary>
        /// 期間内または期間外の合計金額の有無
        /// </summary>
        public bool HasHoseiKikan
        {
            get
            {
                // True when any one of the four totals is nonzero. For example, a row with only
                // UchiZeiHoseiKikanGaiGokei = 500 gives true.
                return this.HoseiKikanNaiGokei != 0
                    || this.HoseiKikanGaiGokei != 0
                    || this.UchiZeiHoseiKikanNaiGokei != 0
                    || this.UchiZeiHoseiKikanGaiGokei != 0;
            }
        }

        /// <summary>
        /// 期間内及び期間外の両方の合計金額の有無
        /// </summary>
        public bool HasHoseiKikanNaiAndGai
        {
            get
            {
                // Each pair is tested on its own and mixed pairs do not count. For example,
                // HoseiKikanNaiGokei = 100 with only UchiZeiHoseiKikanGaiGokei = 50 gives false.
                return (this.HoseiKikanNaiGokei != 0 && this.HoseiKikanGaiGokei != 0)
                    || (this.UchiZeiHoseiKikanNaiGokei != 0 && this.UchiZeiHoseiKikanGaiGokei != 0);
            }
        }

        /// <summary>
        /// 印字対象内のコンポーネントの印字対象となる行名称
        /// </summary>
        public List<string> PrintableRowNames { get; set; }

        #region 区分別の金額
        /// <summary>
        /// Each category has four tax-kind amounts and a Gokei. Nothing here sums them, so a Gokei
        /// is not checked against its parts.
        /// </summary>
        public decimal UriageMenZeiUriage { get; set; }
        public decimal UriageSotoZeiUriage { get; set; }
        public decimal UriageUchiZeiUriage { get; set; }
        public decimal UriageHiKazeiUriage { get; set; }

        public decimal UriageGokei { get; set; }
        public decimal HenpinMenZeiUriage { get; set; }
        public decimal HenpinSotoZeiUriage { get; set; }
        public decimal HenpinUchiZeiUriage { get; set; }
        public decimal HenpinHiKazeiUriage { get; set; }

        public decimal HenpinGokei { get; set; }
        public decimal NebikiMenZeiUriage { get; set; }
        public decimal NebikiSotoZeiUriage { get; set; }
        public decimal NebikiUchiZeiUriage { get; set; }
        public decimal NebikiHiKazeiUriage { get; set; }

        public decimal NebikiGokei { get; set; }
        public decimal ZatsuUriageMenZeiUriage { get; set; }
        public decimal ZatsuUriageSotoZeiUriage { get; set; }
        public decimal ZatsuUriageUchiZeiUriage { get; set; }
        public decimal ZatsuUriageHiKazeiUriage { get; set; }

        public decimal ZatsuUriageGokei { get; set; }
        public decimal SyozapiMenZeiUriage { get; set; }
        public decimal SyozapiSotoZeiUriage { get; set; }
        public decimal SyozapiUchiZeiUriage { get; set; }
        public decimal SyozapiHiKazeiUriage { get; set; }

        public decimal SyozapiGokei { get; set; }

        /// <summary>
        /// 印字行の種別
        /// </summary>
        public string RowType { get; set; }

        #endregion

        #region IPelrinixBookMarkOutputEntity メンバ

        public string BookMarkCode
        {
            // All three bookmark values come straight from the Key1 fields.
            get { return this.Key1Code; }
        }

        public string BookMarkMei1
        {
            get { return this.Key1Mei1; }
        }

        public string BookMarkMei2
        {
            get { return this.Key1Mei2; }
        }

        #endregion
    }
}
