/*
 * Holds the print conditions of the purchase order list. It keeps the date and number ranges, the
 * department group settings, which order data kinds to include, many column switches, and the
 * digit widths for product and supplier names. The constructor turns on all four data kinds and
 * makes the supplier key 2, so InjiTypeSyohin stays false until Key2 becomes the product.
 * IsCalcDateEmpty and IsNokiDateEmpty are computed from their ranges on every read.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 発注一覧表の印刷条件です。
    /// </summary>
    [Serializable]
    public class BES3200Condition : BEPelrinixConditionBase, IKikakuColorSizeCondition
    {
        /// <summary>
        /// 新しい印刷条件：キー１なし、キー２は仕入先、出力伝票は発注データの種類すべて（個別・一括・引当・在庫補充）です。
        /// </summary>
        public BES3200Condition()
        {
            this.Key1 = KomokuID.NoNashi;
            this.Key2 = KomokuID.Shiiresaki;
            this.IsDataKobetuHachu = true;
            this.IsDataIkatsuHachu = true;
            this.IsDataHikiateHachu = true;
            this.IsDataZaikoHojyu = true;
        }

        /// <summary>商品別（キー２が商品）で出すなら true（仕入先別なら false）</summary>
        public override bool InjiTypeSyohin
        {
            // Only Key2 decides the layout and Key1 is ignored, so Key1 set to Syohin with Key2
            // still Shiiresaki gives the supplier layout.
            get { return this.Key2 == KomokuID.Syohin; }
        }

        public string BumonGroup { get; set; }

        public BumonGroupCalcType BumonGroupCalc { get; set; }

        public int BumonGroupId { get; set; }

        public IntDate CalcDateFrom { get; set; }

        public IntDate CalcDateTo { get; set; }

        public int CalcNoFrom { get; set; }

        public int CalcNoTo { get; set; }

        public bool CanUseDenkei { get; set; }

        /// <summary>発注日の指定がなければ true</summary>
        public bool IsCalcDateEmpty
        {
            // True only when both ends are empty. A range with only a start date, or only an end
            // date, counts as specified.
            get { return this.CalcDateFrom.IsEmpty() && this.CalcDateTo.IsEmpty(); }
        }

        public IntDate NokiDateFrom { get; set; }

        public IntDate NokiDateTo { get; set; }

        /// <summary>納期の指定がなければ true</summary>
        public bool IsNokiDateEmpty
        {
            // Same rule as IsCalcDateEmpty, applied to the delivery-date range.
            get { return this.NokiDateFrom.IsEmpty() && this.NokiDateTo.IsEmpty(); }
        }

        public AcceptOrderType OutputOrderType { get; set; }

        public bool IsDataKobetuHachu { get; set; }

        public bool IsDataIkatsuHachu { get; set; }

        public bool IsDataHikiateHachu { get; set; }

        public bool IsDataZaikoHojyu { get; set; }

        public bool IsBiko { get; set; }

        public bool IsBmnTan { get; set; }

        public bool IsChumonNo2 { get; set; }

        public bool IsColor { get; set; }

        public bool IsGokei { get; set; }

        /// <summary>
        /// Of the Is switches after the four data kinds, only IsHacKingaku, IsZei and IsZeiRitsu
        /// start true; every other one starts false.
        /// </summary>
        public bool IsHacKingaku { get; set; } = true;

        public bool IsHacZandaka { get; set; }

        public bool IsHacZansu { get; set; }

        public bool IsIriHako { get; set; }

        public bool IsKikaku { get; set; }

        public bool IsNyukaMark { get; set; }

        public bool IsProject { get; set; }

        public bool IsRKomoku1 { get; set; }

        public bool IsRKomoku2 { get; set; }

        public bool IsRKomoku3 { get; set; }

        public bool IsSKomoku1 { get; set; }

        public bool IsSKomoku2 { get; set; }

        public bool IsSKomoku3 { get; set; }

        public bool IsScd { get; set; }

        public bool IsSize { get; set; }

        public bool IsSoko { get; set; }

        public bool IsSyohinMei2 { get; set; }

        public bool IsTani { get; set; }

        public bool IsTaniKubun { get; set; }

        public bool IsTaniKubun1HacZansu { get; set; }

        public bool IsTaniKubun1HachusuTani { get; set; }

        public bool IsTekiyo { get; set; }

        public bool IsYms { get; set; }

        public bool IsZei { get; set; } = true;

        public bool IsZeiRitsu { get; set; } = true;

        public bool IsZeiRitsuBetsuUchiwake { get; set; }

        public bool IsZeikomiKingakuMark { get; set; }

        /// <summary>
        /// The digit defaults are 20 for spec and model, and 30 for the product name, second
        /// product name and supplier name, in both display and frame width where both exist.
        /// </summary>
        public int KikakuKatabanDisplayDigits { get; set; } = 20;

        public int SyohinMei2DisplayDigits { get; set; } = 30;

        public int SyohinMeiDisplayDigits { get; set; } = 30;

        public int SyohinMeiWidthDigits { get; set; } = 30;

        public int TorihikisakiDisplayDigits { get; set; } = 30;

        public int TorihikisakiWidthDigits { get; set; } = 30;

        /// <summary>複製を返します。</summary>
        public new BES3200Condition Clone()
        {
            // Hides the base Clone for callers typed as BES3200Condition and casts the base copy
            // to this type.
            return (BES3200Condition)base.Clone();
        }
    }
}
