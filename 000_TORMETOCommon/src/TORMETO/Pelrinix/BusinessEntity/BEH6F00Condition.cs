/*
 * Holds the print conditions for the unsettled list: the department group, whether customers are
 * totalled by sales or by billing customer, the sales-date and settlement-date ranges, which
 * amounts to output, and the name widths. The constructor sets only the key-3 order. The property
 * initializers give both date ranges IntDate.None, set every output switch to true and set both
 * widths to 30.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 未決済一覧表の印刷条件です。
    /// </summary>
    [Serializable]
    public class BEH6F00Condition : BEPelrinixConditionBase
    {
        /// <summary>
        /// 得意先を売上先・請求先のどちらで集計するかです。
        /// </summary>
        public enum SelectedTokuisaki
        {
            /// <summary>売上先</summary>
            UriagesakiKanzanFlag,
            /// <summary>請求先</summary>
            SeikyusakiKanzanFlag,

            // H6F00 の名前（別名・別の版の値）：画面・表形式の印刷での呼び名（スポット得意先は売上先で集計したときの行）
            NoData = UriagesakiKanzanFlag,
            /// <summary>
            /// Both names alias UriagesakiKanzanFlag (0), which is also the default of
            /// CalculateTokuisaki; SeikyusakiKanzanFlag (1) has no alias.
            /// </summary>
            Tokuisaki = UriagesakiKanzanFlag,
        }

        /// <summary>
        /// 新しい印刷条件を作ります。並び順（キー３）は決済日順です。
        /// </summary>
        public BEH6F00Condition()
        {
            // Only Key3 is set here; Key1 and Key2 keep whatever the base class gives them.
            this.Key3 = KomokuID.PelrinixKesaiSyain;
        }

        /// <summary>部門グループのコード</summary>
        public string BumonGroup { get; set; } = string.Empty;

        /// <summary>部門グループのID（0 なら全部門）</summary>
        public int BumonGroupId { get; set; }

        /// <summary>得意先を売上先・請求先のどちらで集計するか</summary>
        public SelectedTokuisaki CalculateTokuisaki { get; set; } = SelectedTokuisaki.UriagesakiKanzanFlag;

        /// <summary>売上日（開始）</summary>
        public IntDate UriagebiFrom { get; set; } = IntDate.None;

        /// <summary>売上日（終了）</summary>
        public IntDate UriagebiTo { get; set; } = IntDate.None;

        /// <summary>決済日（開始）</summary>
        public IntDate KessaibiFrom { get; set; } = IntDate.None;

        /// <summary>決済日（終了）</summary>
        public IntDate KessaibiTo { get; set; } = IntDate.None;

        /// <summary>売上額を出力するなら true</summary>
        public bool IsOutputUriagegaku { get; set; } = true;

        /// <summary>手数料を出力するなら true</summary>
        public bool IsOutputFee { get; set; } = true;

        /// <summary>手数料消費税を出力するなら true</summary>
        public bool IsOutputZeigaku { get; set; } = true;

        /// <summary>決済摘要を出力するなら true</summary>
        public bool IsOutputTekiyo { get; set; } = true;

        /// <summary>取引先（得意先・決済会社）の名称の印字桁数（半角の桁数）</summary>
        public int TorihikisakiDisplayDigits { get; set; } = 30;

        /// <summary>取引先（得意先・決済会社）の名称の枠の桁数（半角の桁数）</summary>
        public int TorihikisakiWidthDigits { get; set; } = 30;

        /// <summary>複製を返します。</summary>
        public new BEH6F00Condition Clone()
        {
            // Hides the base Clone with a BEH6F00Condition result; the cast throws if the base
            // returns an object of another type.
            return (BEH6F00Condition)base.Clone();
        }
    }
}
