/*
 * Holds the settings for the per-product stock list: the sort order, how warehouses are totalled,
 * the period, which product and lot rows appear, which columns are shown or printed, and the
 * character widths used to lay out names and sections. Apart from setting the inherited Key3 when
 * it is constructed, the class only stores values. The constants in OrderType, SA200OrderType and
 * SA200_KomokuId come down to the same two values, KomokuID.Code and KomokuID.CodeMasterName. Code
 * written against any of these names therefore compares equal, and the Order default of
 * KomokuID.Code is the same value as OrderType.Shohin.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 商品別在庫一覧表の条件です（並び、倉庫の集計、期間、出す項目と桁数）。
    /// </summary>
    [Serializable]
    public class BESA200Condition : BEPelrinixConditionBase, IKikakuColorSizeCondition
    {
        /// <summary>既定の別集計（キー３）は画面の候補の先頭（商品）です（候補に「なし」はありません）。</summary>
        public BESA200Condition()
        {
            // Key3 is declared on the base class. Setting it to KomokuID.SyohinCD gives a newly
            // created condition a sub-total key straight away, because the sub-total choices offer
            // no empty entry. The display and width digit properties here have no initializer, so
            // they start at 0. IsScd and the three Inji flags start true, and every other flag
            // starts false.
            this.Key3 = KomokuID.SyohinCD;
        }

        /// <summary>並び（画面・印刷での呼び名）</summary>
        public static class OrderType
        {
            /// <summary>商品順（倉庫別・商品順）</summary>
            public const KomokuID Shohin = SA200OrderType.ShohinBetsuZaikoSyukeihyo;
            /// <summary>倉庫順（商品別・倉庫順）</summary>
            public const KomokuID Soko = SA200OrderType.BuhinBetsuZaikoSyukeihyo;
        }

        /// <summary>並び（倉庫別・商品順は KomokuID.Code、商品別・倉庫順は KomokuID.CodeMasterName）</summary>
        public SA200Order Order { get; set; } = KomokuID.Code;
        /// <summary>倉庫の集計のしかた</summary>
        public SokoCalcType CalcType { get; set; }
        /// <summary>期間の初め</summary>
        public IntDate CalcDateFrom { get; set; }
        /// <summary>期間の終わり</summary>
        public IntDate CalcDateTo { get; set; }
        /// <summary>出す商品</summary>
        public ZaikoSyohinOutputType SyohinOutput { get; set; }
        /// <summary>ロットの出し方</summary>
        public ZaikoLotOutputType LotOutput { get; set; }
        /// <summary>行間</summary>
        public short RowMargin { get; set; }

        /// <summary>商品コードを出す</summary>
        public bool IsScd { get; set; } = true;
        /// <summary>商品名２を出す</summary>
        public bool IsSyohinMei2 { get; set; }
        /// <summary>規格・型番を出す</summary>
        public bool IsKikaku { get; set; }
        /// <summary>カラーを出す</summary>
        public bool IsColor { get; set; }
        /// <summary>サイズを出す</summary>
        public bool IsSize { get; set; }
        /// <summary>ロケーションNoを出す</summary>
        public bool IsLocationNo { get; set; }
        /// <summary>仮出荷残数を出す</summary>
        public bool IsKariSyukaZansu { get; set; }
        /// <summary>受注残数を出す</summary>
        public bool IsJuchuZansu { get; set; }
        /// <summary>発注残数を出す</summary>
        public bool IsHachuZansu { get; set; }
        /// <summary>在庫単価を出す</summary>
        public bool IsZaikoTanka { get; set; }
        /// <summary>在庫金額を出す</summary>
        public bool IsZaikoKingaku { get; set; }
        /// <summary>在庫月数を出す</summary>
        public bool IsZaikoTsukisu { get; set; }
        /// <summary>ロケーションNoを印字する</summary>
        public bool InjiLocationNo { get; set; } = true;
        /// <summary>商品の項目（規格・カラー・サイズ）を印字する</summary>
        public bool InjiSyohinKomoku { get; set; } = true;
        /// <summary>在庫単価を印字する</summary>
        public bool InjiZaikoTanka { get; set; } = true;

        /// <summary>倉庫の表示桁数</summary>
        public int SokoDisplayDigits { get; set; }
        /// <summary>倉庫の幅桁数</summary>
        public int SokoWidthDigits { get; set; }
        /// <summary>商品名の表示桁数</summary>
        public int SyohinMeiDisplayDigits { get; set; }
        /// <summary>商品名２の表示桁数</summary>
        public int SyohinMei2DisplayDigits { get; set; }
        /// <summary>規格・型番の表示桁数</summary>
        public int KikakuKatabanDisplayDigits { get; set; }
        /// <summary>商品区分の表示桁数</summary>
        public int SyohinKubunDisplayDigits { get; set; }
        /// <summary>商品区分の幅桁数</summary>
        public int SyohinKubunWidthDigits { get; set; }
        /// <summary>商品情報の幅桁数</summary>
        public int SyohinInfoWidthDigits { get; set; }
        /// <summary>その他の幅桁数</summary>
        public int SonotaWidthDigits { get; set; }

        /// <summary>複製します。</summary>
        public new BESA200Condition Clone()
        {
            // Hides the base Clone with new so that callers get a BESA200Condition without
            // casting. The cast throws InvalidCastException if base.Clone returns any other type.
            // A call made through a base-class reference runs the base version instead and returns
            // the base type.
            return (BESA200Condition)base.Clone();
        }
    }

    /// <summary>
    /// 商品別在庫一覧表の並び（BESA200Condition.Order の値）です。
    /// </summary>
    public static class SA200OrderType
    {
        /// <summary>倉庫別・商品順（商品の在庫集計表）</summary>
        public const KomokuID ShohinBetsuZaikoSyukeihyo = KomokuID.Code;
        /// <summary>商品別・倉庫順（部品別の在庫集計表）</summary>
        public const KomokuID BuhinBetsuZaikoSyukeihyo = KomokuID.CodeMasterName;
    }

    /// <summary>
    /// 商品別在庫一覧表の並びの項目（BESA200Condition.Order の値の別の呼び名）です。
    /// </summary>
    public static class SA200_KomokuId
    {
        /// <summary>倉庫別・商品順</summary>
        public const KomokuID KomokuId商品在庫別保守品表 = SA200OrderType.ShohinBetsuZaikoSyukeihyo;
    }
}
