/*
 * Represents each row of the billing list in one serializable class: a customer's billing detail,
 * a Key2 heading, Key2, Key1 and period totals, and a tax-rate breakdown row under each detail or
 * total. DataKubun picks the kind, and IsZeiUchiwake tells breakdown rows apart by checking four
 * of the nine values. The string properties have no initializer, so they are null on a new row,
 * and DataKubun starts at 0, the detail row. ZeiRitsu, UriageZeiSyubetsu and the Uchiwake amounts
 * are the fields meant for breakdown rows.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 請求一覧表の１行（得意先の請求、税率別の内訳、キー・期間の合計）です。
    /// </summary>
    [Serializable]
    public class BEH5200 : BusinessEntityBase
    {
        /// <summary>行の種類。画面・印刷・テキストがそれぞれの名前で呼ぶ別名を持ちます。</summary>
        public enum DataKubunType
        {
            /// <summary>明細（得意先の請求）</summary>
            MeisaiRow = 0,
            /// <summary>
            /// Data, Detail and Default all equal MeisaiRow (0), so they compare equal and only one
            /// of them can be a case label in a switch.
            /// </summary>
            Data = MeisaiRow, Detail = MeisaiRow, Default = MeisaiRow,
            /// <summary>明細の税率別内訳</summary>
            MeisaiUchiwakeRow = 1,
            /// <summary>
            /// The values run 0 to 8 without gaps, with the detail and each total followed by its
            /// breakdown at the next number. An added kind needs a fresh number, and a breakdown
            /// kind must also be added to IsZeiUchiwake.
            /// </summary>
            DataZeiritsuUchiwake = MeisaiUchiwakeRow,
            /// <summary>キー２の見出し</summary>
            Key2Row = 2,
            Key2 = Key2Row,
            /// <summary>キー２の計</summary>
            Key2GokeiRow = 3,
            /// <summary>
            /// TotalKey2 and Key2Total are both 3.
            /// </summary>
            TotalKey2 = Key2GokeiRow, Key2Total = Key2GokeiRow,
            /// <summary>キー２の計の税率別内訳</summary>
            Key2UchiwakeRow = 4,
            /// <summary>
            /// TotalKey2ZeiritsuUchiwake and Key2Total2 are both 4. Although Key2Total2 reads like
            /// a total name, IsZeiUchiwake returns true for it.
            /// </summary>
            TotalKey2ZeiritsuUchiwake = Key2UchiwakeRow, Key2Total2 = Key2UchiwakeRow,
            /// <summary>キー１の計</summary>
            Key1GokeiRow = 5,
            /// <summary>
            /// TotalKey1 and Key1Total both equal 5.
            /// </summary>
            TotalKey1 = Key1GokeiRow, Key1Total = Key1GokeiRow,
            /// <summary>キー１の計の税率別内訳</summary>
            Key1UchiwakeRow = 6,
            /// <summary>
            /// Key1Total2 is value 6, a breakdown kind like Key2Total2, so IsZeiUchiwake returns
            /// true for it.
            /// </summary>
            TotalKey1ZeiritsuUchiwake = Key1UchiwakeRow, Key1Total2 = Key1UchiwakeRow,
            /// <summary>請求期間計</summary>
            KikanGokeiRow = 7,
            /// <summary>
            /// TotalKikan and PeriodTotal both equal 7.
            /// </summary>
            TotalKikan = KikanGokeiRow, PeriodTotal = KikanGokeiRow,
            /// <summary>請求期間計の税率別内訳</summary>
            KikanUchiwakeRow = 8,
            /// <summary>
            /// TotalKikanZeiritsuUchiwake equals 8, the highest value in the enum.
            /// </summary>
            TotalKikanZeiritsuUchiwake = KikanUchiwakeRow,
        }

        /// <summary>行の種類</summary>
        public DataKubunType DataKubun { get; set; }

        /// <summary>得意先コード</summary>
        public string TokuisakiCode { get; set; }

        /// <summary>得意先名１</summary>
        public string TokuisakiMei1 { get; set; }

        /// <summary>得意先名２</summary>
        public string TokuisakiMei2 { get; set; }

        /// <summary>ズームのキー（得意先コード）</summary>
        public string ZoomKeyCode { get; set; }

        /// <summary>キー１のコード</summary>
        public string Key1Code { get; set; }

        /// <summary>キー１の名称</summary>
        public string Key1Mei1 { get; set; }

        /// <summary>キー２のコード</summary>
        public string Key2Code { get; set; }

        /// <summary>キー２の名称</summary>
        public string Key2Mei1 { get; set; }

        /// <summary>請求締日</summary>
        public int SeikyuShimebi { get; set; }

        /// <summary>請求期間（開始）</summary>
        public IntDate SeikyuKikanKaishi { get; set; }

        /// <summary>請求期間（終了、請求日）</summary>
        public IntDate SeikyuKikanSyuryo { get; set; }

        /// <summary>前回請求額</summary>
        public decimal ZenkaiSeikyugaku { get; set; }

        /// <summary>入金額</summary>
        public decimal Nyukingaku { get; set; }

        /// <summary>入金額（調整額を含む）</summary>
        public decimal Nyukingaku2 { get; set; }

        /// <summary>入金調整額</summary>
        public decimal NyukinChoseigaku { get; set; }

        /// <summary>繰越金額</summary>
        public decimal KurikoshiKingaku { get; set; }

        /// <summary>税抜売上高</summary>
        public decimal Uriagedaka { get; set; }

        /// <summary>消費税等</summary>
        public decimal SyohizeiTo { get; set; }

        /// <summary>税込売上高</summary>
        public decimal ZeikomiUriagedaka { get; set; }

        /// <summary>内消費税等</summary>
        public decimal UchiSyohizeiTo { get; set; }

        /// <summary>今回請求額</summary>
        public decimal SeikyuZandaka { get; set; }

        /// <summary>残高調整</summary>
        public decimal ZandakaChosei { get; set; }

        /// <summary>消費税調整額</summary>
        public decimal SyohizeiChoseigaku { get; set; }

        /// <summary>伝票枚数</summary>
        public int DenpyoMaisu { get; set; }

        /// <summary>回収予定日</summary>
        public IntDate KaisyuYoteibi { get; set; }

        /// <summary>回収方法</summary>
        public PaymentMethod KaisyuHoho { get; set; }

        /// <summary>回収種別</summary>
        public PaymentType KaisyuSyubetsu { get; set; }

        /// <summary>請求書を印刷済みなら On</summary>
        public OnOffType InsatsuFlg { get; set; }

        /// <summary>税率（税率別内訳の行）</summary>
        public decimal ZeiRitsu { get; set; }

        /// <summary>売上の税の種別（税率別内訳の行）</summary>
        public TaxKind UriageZeiSyubetsu { get; set; }

        /// <summary>税抜売上高（税率別内訳）</summary>
        public decimal UriagedakaUchiwake { get; set; }

        /// <summary>消費税等（税率別内訳）</summary>
        public decimal SyohizeiToUchiwake { get; set; }

        /// <summary>税込売上高（税率別内訳）</summary>
        public decimal ZeikomiUriagedakaUchiwake { get; set; }

        /// <summary>内消費税等（税率別内訳）</summary>
        public decimal UchiZeigakuUchiwake { get; set; }

        /// <summary>税率別内訳の行（明細・キー２計・キー１計・期間計の内訳）なら true を返します。</summary>
        public bool IsZeiUchiwake()
        {
            // The test names the four breakdown values 1, 4, 6 and 8 one by one, and aliases match
            // because they share those numbers. For example, Key2Total2 (4) gives true,
            // Key2GokeiRow (3) gives false, and a number outside 0 to 8 cast into the enum gives
            // false.
            return this.DataKubun == DataKubunType.MeisaiUchiwakeRow || this.DataKubun == DataKubunType.Key2UchiwakeRow
                || this.DataKubun == DataKubunType.Key1UchiwakeRow || this.DataKubun == DataKubunType.KikanUchiwakeRow;
        }

        /// <summary>複製を返します。</summary>
        public new BEH5200 Clone()
        {
            // Declared with new, so a call through a BusinessEntityBase reference runs the base
            // Clone. The cast throws InvalidCastException if base.Clone returns anything but a
            // BEH5200.
            return (BEH5200)base.Clone();
        }
    }
}
