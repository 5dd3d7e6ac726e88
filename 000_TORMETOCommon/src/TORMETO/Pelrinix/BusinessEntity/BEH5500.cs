/*
 * Describes one row of the billing-balance list; the same class carries customer detail rows, the
 * second-key heading, and totals by second key, by first key and for the whole period, with
 * DataKubun telling them apart. Within one customer, Edaban numbers the rows from 0 and Kensu
 * gives how many rows there are, while SJFlg tells which kind of balance line a detail row is.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 請求残高一覧表の１行（得意先の請求の履歴・未請求・合計、または期間合計）です。
    /// </summary>
    [Serializable]
    public class BEH5500 : BESeikyuZandaka
    {
        /// <summary>行の種類。画面・印刷がそれぞれの名前で呼ぶ別名を持ちます。</summary>
        public enum DataKubunType
        {
            /// <summary>明細（請求・未請求・合計）</summary>
            Denpyo = 0,
            /// <summary>
            /// Each alias, including the Japanese identifiers, is the same integer as the name it
            /// follows, so a value set under one name equals all the others. Enum.ToString on such
            /// a value returns only one of its names, and which one is not fixed.
            /// </summary>
            Detail = Denpyo, 明細1 = Denpyo,
            /// <summary>キー２の見出し</summary>
            Torihikisaki = 1,
            Key2Title = Torihikisaki, 明細2 = Torihikisaki,
            /// <summary>キー２の計</summary>
            TorihikisakiTotal = 2,
            Key2Total = TorihikisakiTotal, 小計 = TorihikisakiTotal,
            /// <summary>キー１の計</summary>
            KeyTotal = 3,
            Key1Total = KeyTotal, 集計 = KeyTotal,
            /// <summary>期間合計</summary>
            TotalKikan = 4,
            PeriodTotal = TotalKikan, 総計 = TotalKikan,
        }

        /// <summary>行の種類</summary>
        public DataKubunType DataKubun { get; set; }

        /// <summary>請求残高の行の種類</summary>
        public SJFlgType SJFlg { get; set; }

        /// <summary>得意先の中の行の番号（0 が得意先の最初の行）</summary>
        public short Edaban { get; set; }

        /// <summary>得意先の行数</summary>
        public short Kensu { get; set; }

        /// <summary>キー１のコード</summary>
        public string Key1Code { get; set; }

        /// <summary>キー１の名称</summary>
        public string Key1Mei1 { get; set; }

        /// <summary>キー２のコード</summary>
        public string Key2Code { get; set; }

        /// <summary>キー２の名称</summary>
        public string Key2Mei1 { get; set; }

        /// <summary>得意先コード</summary>
        public string TokuisakiCode { get; set; }

        /// <summary>得意先名１</summary>
        public string TokuisakiMei1 { get; set; }

        /// <summary>得意先名２</summary>
        public string TokuisakiMei2 { get; set; }

        /// <summary>請求締切日（請求期間の終わり）</summary>
        public IntDate SeikyuKikanSyuryo { get; set; }

        /// <summary>回収予定日</summary>
        public IntDate KaisyuYoteibi { get; set; }

        /// <summary>繰越金額</summary>
        public decimal KurikoshiKingaku { get; set; }

        /// <summary>税込売上高</summary>
        public decimal ZeikomiUriage { get; set; }

        /// <summary>回収額</summary>
        public decimal Kaisyugaku { get; set; }

        /// <summary>未収残高（繰越金額＋税込売上高－回収額）</summary>
        public decimal MisyuZandaka { get; set; }

        /// <summary>複製を返します。</summary>
        public new BEH5500 Clone()
        {
            // The `new` Clone is reached only through a BEH5500 reference. The cast throws
            // InvalidCastException unless the base method returns an object of this runtime type.
            return (BEH5500)base.Clone();
        }
    }
}
