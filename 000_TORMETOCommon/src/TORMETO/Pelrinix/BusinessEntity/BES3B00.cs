/*
 * Represents one row of the arrangement detail list, where DataKubun says whether the row is an
 * arrangement item, a key-2 heading, a unit-price or amount line, a key total or the period total.
 * Product fields (…Seihin) and material fields (…Shizai) sit side by side, each with its own
 * quantity decimal-digit count, and TankaKeta covers unit prices. The class only stores values and
 * offers a typed Clone.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 手配明細表の１行（製品の生産に要る資材の手配、期間合計）です。
    /// </summary>
    [Serializable]
    public class BES3B00 : BusinessEntityBase
    {
        /// <summary>行の種類</summary>
        public enum DataKubunType
        {
            /// <summary>手配の明細</summary>
            KeikakuData,
            /// <summary>
            /// Item and Keikaku share the value 0 with KeikakuData, so comparing against any of the
            /// three names is the same test. Because 0 is also the enum default, a new row counts
            /// as a detail row until DataKubun is set.
            /// </summary>
            Item = KeikakuData,
            Keikaku = KeikakuData,

            /// <summary>キー２（製品など）の見出し</summary>
            TotalDataSeihin,
            /// <summary>
            /// Implicit numbering continues from the member above: Keikaku is 0, so TotalDataSeihin
            /// and Key2 are both 1. Because they share a value, a switch cannot list both names as
            /// separate case labels.
            /// </summary>
            Key2 = TotalDataSeihin,

            /// <summary>受注単価の行</summary>
            JuchuTanka,

            /// <summary>発注残金額の行</summary>
            JuchuZanKingaku,

            /// <summary>キー２の計</summary>
            TotalKey2,
            /// <summary>
            /// JuchuTanka is 2 and JuchuZanKingaku is 3, so TotalKey2, Key2Gokei and ChuShisji are
            /// all 4.
            /// </summary>
            Key2Gokei = TotalKey2,
            ChuShisji = TotalKey2,

            /// <summary>キー１の計</summary>
            TotalKey1,
            /// <summary>
            /// Numbering resumes after ChuShisji (4), so TotalKey1, Key1Gokei and Keikaku_TotalData
            /// are all 5. Enum.ToString on a shared value returns one of its names with no defined
            /// choice.
            /// </summary>
            Key1Gokei = TotalKey1,
            Keikaku_TotalData = TotalKey1,

            /// <summary>期間合計</summary>
            TotalKikan,
            /// <summary>
            /// TotalKikan and KikanData are 6. Inserting a member higher up shifts every later
            /// implicit value, which changes the meaning of any value kept as a number.
            /// </summary>
            KikanData = TotalKikan,
        }

        /// <summary>行の種類</summary>
        public DataKubunType DataKubun { get; set; }

        /// <summary>手配のID（手配の入力を開くキー）</summary>
        public int HeaderId { get; set; }

        /// <summary>手配No</summary>
        public int TehaiNo { get; set; }

        /// <summary>枝番</summary>
        public int Edaban { get; set; }

        /// <summary>手配日</summary>
        public IntDate Tehaibi { get; set; }

        /// <summary>キー１のコード</summary>
        public string Key1Code { get; set; }

        /// <summary>キー１の名前</summary>
        public string Key1Mei1 { get; set; }

        /// <summary>キー２のコード</summary>
        public string Key2Code { get; set; }

        /// <summary>キー２の名前</summary>
        public string Key2Mei1 { get; set; }

        /// <summary>製品コード</summary>
        public string SeihinCode { get; set; }

        /// <summary>製品名</summary>
        public string SeihinMei { get; set; }

        /// <summary>製品の単位</summary>
        public string TaniSeihin { get; set; }

        /// <summary>製品の倉庫コード</summary>
        public string SokoCodeSeihin { get; set; }

        /// <summary>製品の納期</summary>
        public IntDate NokiSeihin { get; set; }

        /// <summary>製作数</summary>
        public decimal Seisakusu { get; set; }

        /// <summary>製品の数量の小数桁数</summary>
        public int SuryoKetaSeihin { get; set; }

        /// <summary>資材コード</summary>
        public string ShizaiCode { get; set; }

        /// <summary>資材名</summary>
        public string ShizaiMei { get; set; }

        /// <summary>資材の単位</summary>
        public string TaniShizai { get; set; }

        /// <summary>資材の倉庫コード</summary>
        public string SokoCodeShizai { get; set; }

        /// <summary>資材の納期</summary>
        public IntDate NokiShizai { get; set; }

        /// <summary>資材の数量の小数桁数</summary>
        public int SuryoKetaShizai { get; set; }

        /// <summary>単価の小数桁数</summary>
        public int TankaKeta { get; set; }

        /// <summary>必要数</summary>
        public decimal Hitsuyosu { get; set; }

        /// <summary>引当数</summary>
        public decimal Hikiatesu { get; set; }

        /// <summary>注文No（発注していなければ 0）</summary>
        public int ChumonNo { get; set; }

        /// <summary>発注数</summary>
        public decimal Hachusu { get; set; }

        /// <summary>発注単価</summary>
        public decimal HachuTanka { get; set; }

        /// <summary>発注金額</summary>
        public decimal HachuKingaku { get; set; }

        /// <summary>入荷数</summary>
        public decimal Nyukasu { get; set; }

        /// <summary>発注残数（発注数－入荷数）</summary>
        public decimal HachuZansu { get; set; }

        /// <summary>複製します。</summary>
        public new BES3B00 Clone()
        {
            // Hides the base Clone with new and casts its result to BES3B00. Through a base-typed
            // reference the base Clone runs and returns the base type instead.
            return (BES3B00)base.Clone();
        }
    }
}
