/*
 * Represents one row of the sales summary report. DataKubun tells whether the row is a key-3
 * aggregate, an unmanaged (code-less) aggregate, a key-2 heading or total, a key-1 or period
 * total, a product-name-2 or spec/colour/size continuation line, or a print-only detail, backup or
 * tax-rate row. The distinct values are DATA 0, KANRIGAI 1, BUMON_HEAD 2, MIDASHI 3, SYOGOKEI 4,
 * TOTALKEI 5, SYOHIN_MEI_2 6, KIKAKU_COLOR_SIZE 7, Syousai 8, BackUp 9 and Zeritsu 10, and each
 * alias equals the last unaliased member before it. Names repeat across the two report rows:
 * KeyTotal here is 0, but BEH4A00.DataKubunType.KeyTotal is 2, so always qualify the enum.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 売上集計表の１行です。
    /// </summary>
    [Serializable]
    public class BEH4B00 : BusinessEntityBase
    {
        /// <summary>行の種類（画面・印刷・表・テキストで呼び名が違うものは別名です。switch で分けるものは値が別です）</summary>
        public enum DataKubunType
        {
            /// <summary>キー３で集計した行</summary>
            DATA,
            /// <summary>キー３で集計した行（印刷での呼び名）</summary>
            KeyTotal = DATA,
            /// <summary>キー３で集計した行（表での呼び名）</summary>
            DataRow = DATA,
            /// <summary>管理外（コードのない明細の計）</summary>
            KANRIGAI,
            /// <summary>管理外（印刷での呼び名）</summary>
            KeyKanrigai = KANRIGAI,
            /// <summary>管理外（表での呼び名）</summary>
            MRow = KANRIGAI,
            /// <summary>キー２の見出し（■）</summary>
            BUMON_HEAD,
            /// <summary>キー２の見出し（印刷での呼び名）</summary>
            SubTotal = BUMON_HEAD,
            /// <summary>キー２の見出し（表での呼び名）</summary>
            ForceRow = BUMON_HEAD,
            /// <summary>キー２の計（【…計】）</summary>
            MIDASHI,
            /// <summary>キー２の計（表での呼び名）</summary>
            Key2Row = MIDASHI,
            /// <summary>キー１の計</summary>
            SYOGOKEI,
            /// <summary>キー１の計（印刷での呼び名）</summary>
            Key1Total = SYOGOKEI,
            /// <summary>キー１の計（印刷の改ページでの呼び名）</summary>
            LegendTotal = SYOGOKEI,
            /// <summary>キー１の計（表での呼び名）</summary>
            Key1Row = SYOGOKEI,
            /// <summary>期間の合計</summary>
            TOTALKEI,
            /// <summary>期間の合計（印刷での呼び名）</summary>
            Kikan = TOTALKEI,
            /// <summary>期間の合計（印刷の改ページでの呼び名）</summary>
            PeriodTotal = TOTALKEI,
            /// <summary>期間の合計（表・テキストでの呼び名）</summary>
            All = TOTALKEI,
            /// <summary>商品名２の行</summary>
            SYOHIN_MEI_2,
            /// <summary>商品名２の行（印刷での呼び名）</summary>
            SyohinMei2 = SYOHIN_MEI_2,
            /// <summary>規格・色・サイズの行</summary>
            KIKAKU_COLOR_SIZE,
            /// <summary>規格・色・サイズの行（印刷での呼び名）</summary>
            KikakuKataban = KIKAKU_COLOR_SIZE,
            /// <summary>明細（印刷だけ）</summary>
            Syousai,
            /// <summary>明細（印刷での呼び名）</summary>
            Detail = Syousai,
            /// <summary>明細の控え（印刷）</summary>
            BackUp,
            /// <summary>税率別の行（印刷）</summary>
            Zeritsu,
        }

        /// <summary>行の種類</summary>
        public DataKubunType DataKubun { get; set; }

        /// <summary>粗利益</summary>
        public decimal Ararieki { get; set; }

        /// <summary>色</summary>
        public string Color { get; set; }

        /// <summary>原価</summary>
        public decimal Genka { get; set; }

        /// <summary>平均売価（税込）</summary>
        public decimal HeikinBaikaZeikomi { get; set; }

        /// <summary>平均売価（税抜）</summary>
        public decimal HeikinBaikaZeinuki { get; set; }

        /// <summary>返品（税込）</summary>
        public decimal HenpinZeikomi { get; set; }

        /// <summary>返品（税抜）</summary>
        public decimal HenpinZeinuki { get; set; }

        /// <summary>返品数</summary>
        public decimal Henpinsu { get; set; }

        /// <summary>純売上（税込）</summary>
        public decimal JunUriageZeikomi { get; set; }

        /// <summary>純売上（税抜）</summary>
        public decimal JunUriageZeinuki { get; set; }

        /// <summary>純売上数</summary>
        public decimal JunUriagesu { get; set; }

        /// <summary>管理外の行なら 1</summary>
        public int KanrigaiFlag { get; set; }

        /// <summary>仮納品数</summary>
        public decimal KariNohinsu { get; set; }

        /// <summary>伝区（伝区毎のとき）</summary>
        public Denku Key0Denku { get; set; }

        /// <summary>キー１のコード</summary>
        public string Key1Code { get; set; }

        /// <summary>キー１の名称１</summary>
        public string Key1Mei1 { get; set; }

        /// <summary>キー１の名称２</summary>
        public string Key1Mei2 { get; set; }

        /// <summary>キー２のコード</summary>
        public string Key2Code { get; set; }

        /// <summary>キー２の名称１</summary>
        public string Key2Mei1 { get; set; }

        /// <summary>キー２の名称２</summary>
        public string Key2Mei2 { get; set; }

        /// <summary>キー３のコード</summary>
        public string Key3Code { get; set; }

        /// <summary>キー３の名称１</summary>
        public string Key3Mei1 { get; set; }

        /// <summary>キー３の名称２</summary>
        public string Key3Mei2 { get; set; }

        /// <summary>規格・型番</summary>
        public string KikakuKataban { get; set; }

        /// <summary>ロットの有効期限</summary>
        public IntDate LotLimit { get; set; }

        /// <summary>マスター区分</summary>
        public MasterType MasterKubun { get; set; }

        /// <summary>数量の小数桁（最大）</summary>
        public int MaxSuryoKeta { get; set; }

        /// <summary>単価の小数桁（最大）</summary>
        public int MaxTankaKeta { get; set; }

        /// <summary>利益率</summary>
        public decimal RiekiRitsu { get; set; }

        /// <summary>サイズ</summary>
        public string Size { get; set; }

        /// <summary>数量の小数桁</summary>
        public int SuryoKeta { get; set; }

        /// <summary>商品コード</summary>
        public string SyohinCode { get; set; }

        /// <summary>商品項目１</summary>
        public decimal SyohinKomoku1 { get; set; }

        /// <summary>商品項目２</summary>
        public decimal SyohinKomoku2 { get; set; }

        /// <summary>商品項目３</summary>
        public decimal SyohinKomoku3 { get; set; }

        /// <summary>商品名２</summary>
        public string SyohinMei2 { get; set; }

        /// <summary>消費税</summary>
        public decimal SyohizeiTo { get; set; }

        /// <summary>諸雑費（税込）</summary>
        public decimal SyozapiZeikomi { get; set; }

        /// <summary>諸雑費（税抜）</summary>
        public decimal SyozapiZeinuki { get; set; }

        /// <summary>出荷数（売上数）</summary>
        public decimal Syukasu { get; set; }

        /// <summary>訂正・値引（税込）</summary>
        public decimal TeiseiNebikiZeikomi { get; set; }

        /// <summary>訂正・値引（税抜）</summary>
        public decimal TeiseiNebikiZeinuki { get; set; }

        /// <summary>取引合計（税込）</summary>
        public decimal TorihikiGokeiZeikomi { get; set; }

        /// <summary>取引合計（税抜）</summary>
        public decimal TorihikiGokeiZeinuki { get; set; }

        /// <summary>取引回数</summary>
        public decimal TorihikisakiKaisu { get; set; }

        /// <summary>売上項目１</summary>
        public decimal UriageKomoku1 { get; set; }

        /// <summary>売上項目２</summary>
        public decimal UriageKomoku2 { get; set; }

        /// <summary>売上項目３</summary>
        public decimal UriageKomoku3 { get; set; }

        /// <summary>商品の売上（税込）</summary>
        public decimal UriageSyohinZeikomi { get; set; }

        /// <summary>商品の売上（税抜）</summary>
        public decimal UriageSyohinZeinuki { get; set; }

        /// <summary>得意先の売上（税込）</summary>
        public decimal UriageTokuisakiZeikomi { get; set; }

        /// <summary>得意先の売上（税抜）</summary>
        public decimal UriageTokuisakiZeinuki { get; set; }

        /// <summary>雑売上（税込）</summary>
        public decimal ZatsuUriageZeikomi { get; set; }

        /// <summary>雑売上（税抜）</summary>
        public decimal ZatsuUriageZeinuki { get; set; }

        /// <summary>税抜金額</summary>
        public decimal ZeinukiKingaku { get; set; }

        /// <summary>複製します。</summary>
        public new BEH4B00 Clone()
        {
            // This method hides the base Clone with new, so a BusinessEntityBase reference still
            // reaches the base method, and the cast throws InvalidCastException if base.Clone
            // returns another type. Nine amounts come as separate Zeikomi/Zeinuki properties, so
            // changing one side of a pair never updates its partner. KanrigaiFlag is likewise its
            // own int and is not derived from DataKubun in this class.
            return (BEH4B00)base.Clone();
        }
    }
}
