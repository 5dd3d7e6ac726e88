/*
 * Holds one row of a three-key order summary: codes and names for each key, product details,
 * quantity digits and the amount columns. All of these are set from outside, since the class does
 * no calculation. DataKubun marks the row kind. An alias reuses an existing value, and the next
 * plain member continues from it, so Key2Midashi, Calced and DT_KEI1 are all 0, Data1 is 1, and so
 * on up to Data3 at 7. Print and screen names therefore compare equal. Enum.ToString on such a
 * value may return any of its names, so code should match on values, not strings.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 受注集計表の１行です。
    /// </summary>
    [Serializable]
    public class BEH3300 : BusinessEntityBase
    {
        /// <summary>行の種類（画面・出力・印刷で呼び名が違うものは別名です）</summary>
        public enum DataKubunType
        {
            /// <summary>キー２の見出し（■ の行）</summary>
            Key2Midashi,
            /// <summary>キー２の見出し（印刷での呼び名）</summary>
            Calced = Key2Midashi,
            /// <summary>キー２の見出し（画面での呼び名）</summary>
            DT_KEI1 = Key2Midashi,
            /// <summary>明細（キー３の計）</summary>
            Data1,
            /// <summary>明細（印刷での呼び名）</summary>
            MeisaiWait = Data1,
            /// <summary>明細（画面での呼び名）</summary>
            DT_MEISAI = Data1,
            /// <summary>管理外（キー３のマスターにない明細の計）</summary>
            Key3Kanrigai,
            /// <summary>管理外（印刷での呼び名）</summary>
            MeisaiReserve = Key3Kanrigai,
            /// <summary>管理外（画面での呼び名）</summary>
            DT_PERIODTOTAL = Key3Kanrigai,
            /// <summary>キー２の計</summary>
            Key2Keikai,
            /// <summary>キー２の計（印刷での呼び名）</summary>
            Key2Total = Key2Keikai,
            /// <summary>キー２の計（画面での呼び名）</summary>
            DT_KEI2 = Key2Keikai,
            /// <summary>キー１の計</summary>
            Key1Keikai,
            /// <summary>キー１の計（印刷での呼び名）</summary>
            Key1Total = Key1Keikai,
            /// <summary>キー１の計（画面での呼び名）</summary>
            DT_KEI1_SYUKEIGROUP = Key1Keikai,
            /// <summary>期間の合計</summary>
            KikanGoukei,
            /// <summary>期間の合計（印刷での呼び名）</summary>
            KikanTotal = KikanGoukei,
            /// <summary>期間の合計（画面での呼び名）</summary>
            DT_KEI3_SYUKEIALL = KikanGoukei,
            /// <summary>商品名２の行（画面だけ）</summary>
            Data2,
            /// <summary>商品名２の行（画面での呼び名）</summary>
            DT_MEISAI_SAISYU = Data2,
            /// <summary>規格・色・サイズの行（画面だけ）</summary>
            Data3,
            /// <summary>規格・色・サイズの行（画面での呼び名）</summary>
            DT_MEISAI_KIKAKU = Data3,
        }

        /// <summary>行の種類</summary>
        public DataKubunType DataKubun { get; set; }

        /// <summary>管理外の行なら 1</summary>
        public int KanrigaiFlag { get; set; }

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

        /// <summary>マスター区分</summary>
        public MasterType MasterKubun { get; set; }

        /// <summary>商品コード</summary>
        public string SyohinCode { get; set; }

        /// <summary>商品名２</summary>
        public string SyohinMei2 { get; set; }

        /// <summary>規格・型番</summary>
        public string KikakuKataban { get; set; }

        /// <summary>色</summary>
        public string Color { get; set; }

        /// <summary>サイズ</summary>
        public string Size { get; set; }

        /// <summary>ロットの有効期限</summary>
        public IntDate LotLimit { get; set; }

        /// <summary>数量の小数桁</summary>
        public int SuryoKeta { get; set; }

        /// <summary>数量の小数桁の最大（計の行）</summary>
        public int MaxSuryoKeta { get; set; }

        /// <summary>受注数</summary>
        public decimal Juchusu { get; set; }

        /// <summary>出荷数</summary>
        public decimal Syukasu { get; set; }

        /// <summary>受注残数（受注数－出荷数）</summary>
        public decimal JuchuZansu { get; set; }

        /// <summary>受注金額（税抜）</summary>
        public decimal JuchuKingakuZeinuki { get; set; }

        /// <summary>受注金額（税込）</summary>
        public decimal JuchuKingakuZeikomi { get; set; }

        /// <summary>受注残高（税抜）</summary>
        public decimal JuchuZandakaZeinuki { get; set; }

        /// <summary>受注残高（税込）</summary>
        public decimal JuchuZandakaZeikomi { get; set; }

        /// <summary>税抜金額</summary>
        public decimal ZeinukiKingaku { get; set; }

        /// <summary>消費税</summary>
        public decimal SyohizeiTo { get; set; }

        /// <summary>原価</summary>
        public decimal Genka { get; set; }

        /// <summary>粗利益</summary>
        public decimal Ararieki { get; set; }

        /// <summary>利益率（粗利益÷税抜金額の百分率、小数１桁）</summary>
        public decimal RiekiRitsu { get; set; }

        /// <summary>商品項目１</summary>
        public decimal SyohinKomoku1 { get; set; }

        /// <summary>商品項目２</summary>
        public decimal SyohinKomoku2 { get; set; }

        /// <summary>商品項目３</summary>
        public decimal SyohinKomoku3 { get; set; }

        /// <summary>売上項目１</summary>
        public decimal UriageKomoku1 { get; set; }

        /// <summary>売上項目２</summary>
        public decimal UriageKomoku2 { get; set; }

        /// <summary>売上項目３</summary>
        public decimal UriageKomoku3 { get; set; }

        /// <summary>複製を返します。</summary>
        public new BEH3300 Clone()
        {
            // Hides the base Clone with a typed result, while a base-typed reference still reaches
            // the base method. The cast relies on base.Clone returning a BEH3300 and throws
            // InvalidCastException otherwise.
            return (BEH3300)base.Clone();
        }
    }
}
