/*
 * Holds one row of the supplier settlement list; DataKubun picks one of nine row kinds numbered 0
 * to 8. Each tax-rate breakdown kind sits just after the line it breaks down: 1 after detail 0, 4
 * after key-2 total 3, 6 after key-1 total 5, and 8 after period total 7. Key-2 heading 2 has no
 * breakdown. IsZeiUchiwake groups the four breakdown kinds, and Clone returns the copy already
 * cast to BES5200. Unlike BES5100, the string properties have no initializer, so they start as
 * null.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 仕入先精算一覧表の１行（支払先の精算、税率別の内訳、キー・期間の合計）です。
    /// </summary>
    [Serializable]
    public class BES5200 : BusinessEntityBase
    {
        /// <summary>行の種類。画面・印刷・テキストがそれぞれの名前で呼ぶ別名を持ちます。</summary>
        public enum DataKubunType
        {
            /// <summary>明細（支払先の精算）</summary>
            MeisaiRow = 0,
            /// <summary>
            /// All five extra names equal 0. Since 0 is the enum default, a row whose DataKubun was
            /// never set is a detail row.
            /// </summary>
            Data = MeisaiRow, Detail = MeisaiRow, Default = MeisaiRow, Shiharaisaki = MeisaiRow, ShiharaisakiData = MeisaiRow,
            /// <summary>明細の税率別内訳</summary>
            MeisaiUchiwakeRow = 1,
            /// <summary>
            /// There are three aliases of 1. IsZeiUchiwake is true for each of them, because it
            /// compares values, not names.
            /// </summary>
            DataUchiwake = MeisaiUchiwakeRow, ShiharaisakiUchiwake = MeisaiUchiwakeRow, ZeiUchiwakeData = MeisaiUchiwakeRow,
            /// <summary>キー２の見出し</summary>
            Key2Row = 2,
            /// <summary>
            /// Key2Row (2) can also be written as ShiharaisakiDataKey1. It is the only kind from 0
            /// to 8 without a breakdown row, and IsZeiUchiwake returns false for it.
            /// </summary>
            Key2Midashi = Key2Row, Key2Mei = Key2Row, ShiharaisakiDataKey1 = Key2Row,
            /// <summary>キー２の計</summary>
            Key2GokeiRow = 3,
            /// <summary>
            /// Key2KeiKeigen equals 3, a total line, so IsZeiUchiwake is false for it. The
            /// breakdown under it is value 4.
            /// </summary>
            Key2Kingaku = Key2GokeiRow, Key2Kei = Key2GokeiRow, Key2KeiKeigen = Key2GokeiRow, TotalShiharaisakiKey1Row = Key2GokeiRow,
            /// <summary>キー２の計の税率別内訳</summary>
            Key2UchiwakeRow = 4,
            /// <summary>
            /// All four aliases of 4 make IsZeiUchiwake return true, for example DataKubun =
            /// SummaryKey2Line.
            /// </summary>
            Key2KeiUchiwake = Key2UchiwakeRow, SummaryKey2Line = Key2UchiwakeRow, TotalShiharaisakiKey1ZeiUchiwaker = Key2UchiwakeRow,
            /// <summary>キー１の計</summary>
            Key1GokeiRow = 5,
            /// <summary>
            /// Key1TotalKeigen is 5, the same as every other name here, so IsZeiUchiwake is false
            /// for it.
            /// </summary>
            ShiharaisakiBunruiKingaku = Key1GokeiRow, Key1Kei = Key1GokeiRow, Key1TotalKeigen = Key1GokeiRow, TotalKey1Row = Key1GokeiRow,
            /// <summary>キー１の計の税率別内訳</summary>
            Key1UchiwakeRow = 6,
            /// <summary>
            /// BlankKeigen equals 6, so a row set with that name counts as a key-1 breakdown and
            /// IsZeiUchiwake returns true.
            /// </summary>
            ShiharaisakiBunruiKingakuUchiwake = Key1UchiwakeRow, Key1KeiUchiwake = Key1UchiwakeRow, BlankKeigen = Key1UchiwakeRow, TotalKey1ZeiUchiwaker = Key1UchiwakeRow,
            /// <summary>精算期間計</summary>
            KikanGokeiRow = 7,
            /// <summary>
            /// ALLTotalKeigen is 7, the period total. IsZeiUchiwake is false for every name in this
            /// group.
            /// </summary>
            GokeiKingaku = KikanGokeiRow, KikanGokei = KikanGokeiRow, ALLTotalKeigen = KikanGokeiRow, TotalKikanRow = KikanGokeiRow,
            /// <summary>精算期間計の税率別内訳</summary>
            KikanUchiwakeRow = 8,
            /// <summary>
            /// 8 is the highest value. Any breakdown kind added after it must also be added to
            /// IsZeiUchiwake.
            /// </summary>
            GokeiKingakuUchiwake = KikanUchiwakeRow, KikanGokeiUchiwake = KikanUchiwakeRow, TotalKikanZeiUchiwaker = KikanUchiwakeRow,
        }

        /// <summary>行の種類</summary>
        public DataKubunType DataKubun { get; set; }

        /// <summary>支払先コード</summary>
        public string ShiharaisakiCode { get; set; }

        /// <summary>支払先名１</summary>
        public string ShiharaisakiMei1 { get; set; }

        /// <summary>支払先名２</summary>
        public string ShiharaisakiMei2 { get; set; }

        /// <summary>ズームのキー（支払先コード）</summary>
        public string ZoomKeyCode { get; set; }

        /// <summary>キー１のコード</summary>
        public string Key1Code { get; set; }

        /// <summary>キー１の名称</summary>
        public string Key1Mei1 { get; set; }

        /// <summary>キー２のコード</summary>
        public string Key2Code { get; set; }

        /// <summary>キー２の名称</summary>
        public string Key2Mei1 { get; set; }

        /// <summary>支払締日</summary>
        public int ShiharaiShimebi { get; set; }

        /// <summary>精算期間（開始）</summary>
        public IntDate SeisanKikanKaishi { get; set; }

        /// <summary>精算期間（終了、精算日）</summary>
        public IntDate SeisanKikanSyuryo { get; set; }

        /// <summary>前月残高</summary>
        public decimal ZengetsuZandaka { get; set; }

        /// <summary>支払額</summary>
        public decimal Shiharaigaku { get; set; }

        /// <summary>支払額（調整額を含む）</summary>
        public decimal Shiharaigaku2 { get; set; }

        /// <summary>支払調整額</summary>
        public decimal ShiharaiChoseigaku { get; set; }

        /// <summary>繰越金額</summary>
        public decimal KurikoshiKingaku { get; set; }

        /// <summary>税抜仕入高</summary>
        public decimal Shiredaka { get; set; }

        /// <summary>消費税等</summary>
        public decimal SyohizeiTo { get; set; }

        /// <summary>税込仕入高</summary>
        public decimal ZeikomiShiredaka { get; set; }

        /// <summary>差引残高</summary>
        public decimal SashihikiZandaka { get; set; }

        /// <summary>残高調整</summary>
        public decimal ZandakaChosei { get; set; }

        /// <summary>消費税調整額</summary>
        public decimal Hosei { get; set; }

        /// <summary>仕入伝票枚数</summary>
        public int DenpyoMaisu { get; set; }

        /// <summary>支払予定日</summary>
        public IntDate ShiharaiYoteibi { get; set; }

        /// <summary>支払方法</summary>
        public PaymentMethod ShiharaiHoho { get; set; }

        /// <summary>支払種別</summary>
        public PaymentType ShiharaiSyubetsu { get; set; }

        /// <summary>支払明細書を印刷済みなら On</summary>
        public OnOffType InsatsuFlg { get; set; }

        /// <summary>税率（税率別内訳の行）</summary>
        public decimal ZeiRitsu { get; set; }

        /// <summary>仕入の税の種別（税率別内訳の行）</summary>
        public TaxKind ShireZeiSyubetsu { get; set; }

        /// <summary>税抜仕入高（税率別内訳）</summary>
        public decimal ShiredakaUchiwake { get; set; }

        /// <summary>消費税等（税率別内訳）</summary>
        public decimal SyohizeiToUchiwake { get; set; }

        /// <summary>税込仕入高（税率別内訳）</summary>
        public decimal ZeikomiShiredakaUchiwake { get; set; }

        /// <summary>内消費税等（税率別内訳）</summary>
        public decimal UchiZeigakuUchiwake { get; set; }

        /// <summary>税率別内訳の行（明細・キー２計・キー１計・期間計の内訳）なら true を返します。</summary>
        public bool IsZeiUchiwake()
        {
            // The value is checked against 1, 4, 6 and 8, so every alias of those counts. For
            // example, ZeiUchiwakeData (1) gives true, Key2Kei (3) gives false, and an
            // out-of-range cast value such as 9 gives false.
            return this.DataKubun == DataKubunType.MeisaiUchiwakeRow || this.DataKubun == DataKubunType.Key2UchiwakeRow
                || this.DataKubun == DataKubunType.Key1UchiwakeRow || this.DataKubun == DataKubunType.KikanUchiwakeRow;
        }

        /// <summary>複製を返します。</summary>
        public new BES5200 Clone()
        {
            // The new modifier hides the base Clone instead of overriding it, so a call through a
            // BusinessEntityBase reference runs the base method and returns the base type. The
            // cast here throws InvalidCastException if the base copy is not a BES5200.
            return (BES5200)base.Clone();
        }
    }
}
