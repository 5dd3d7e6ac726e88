using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 支払手形・電子記録債務の期日別（支払先別）明細表の１行です。
    /// </summary>
    [Serializable]
    public class BES6500 : BusinessEntityBase
    {
        /// <summary>行の種類（画面と印刷で呼び名が違うものは別名です）</summary>
        public enum DataKubunType
        {
            /// <summary>明細</summary>
            Detail,
            /// <summary>明細（印刷での呼び名）</summary>
            DetailRowName = Detail,
            /// <summary>キー２の見出し（■ の行）</summary>
            Key2Header,
            /// <summary>キー２の見出し（印刷での呼び名）</summary>
            SummaryKey3RowName = Key2Header,
            /// <summary>キー３（期日・支払先）の計</summary>
            SubTotal,
            /// <summary>キー３の計（印刷での呼び名）</summary>
            SummaryKey3Name = SubTotal,
            /// <summary>キー３の計（表形式では出さない支払額計）</summary>
            ShiharaiGakuKei = SubTotal,
            /// <summary>キー２の計</summary>
            SubSubTotal,
            /// <summary>キー２の計（印刷での呼び名）</summary>
            SummaryKey2Name = SubSubTotal,
            /// <summary>キー１の計</summary>
            Key1SubTotal,
            /// <summary>キー１の計（印刷での呼び名）</summary>
            SummaryKey1Name = Key1SubTotal,
            /// <summary>期間の合計</summary>
            Total,
            /// <summary>期間の合計（印刷での呼び名）</summary>
            SummaryKikanName = Total,
        }

        /// <summary>行の種類</summary>
        public DataKubunType DataKubun { get; set; }

        /// <summary>キー１のコード</summary>
        public string Key1Code { get; set; }

        /// <summary>キー１の名称</summary>
        public string Key1Mei1 { get; set; }

        /// <summary>キー２のコード</summary>
        public string Key2Code { get; set; }

        /// <summary>キー２の名称</summary>
        public string Key2Mei1 { get; set; }

        /// <summary>キー３の組の最初の明細なら true</summary>
        public bool IsKey3TopRow { get; set; }

        /// <summary>種別（手形・電子記録債務）</summary>
        public PaymentType Syubetsu { get; set; }

        /// <summary>期日</summary>
        public IntDate Kijitsu { get; set; }

        /// <summary>支払日</summary>
        public IntDate Shiharaibi { get; set; }

        /// <summary>伝票番号</summary>
        public int DenpyoNo { get; set; }

        /// <summary>支払先コード</summary>
        public string ShiharaisakiCode { get; set; }

        /// <summary>支払先名１</summary>
        public string ShiharaisakiMei1 { get; set; }

        /// <summary>支払先名２</summary>
        public string ShiharaisakiMei2 { get; set; }

        /// <summary>支払額</summary>
        public decimal Shiharaigaku { get; set; }

        /// <summary>手形番号（記録番号）</summary>
        public string Number { get; set; }

        /// <summary>摘要</summary>
        public string Tekiyo { get; set; }

        /// <summary>件数（計の行）</summary>
        public int Kensu { get; set; }
    }
}
