/*
 * Defines one row of the unsettled list. DataKubun says whether the row is a key-2 heading, a
 * settlement detail, a key-3, key-2, key-1 or period total, or the fee-tax row that follows each
 * of those totals; ZeiType says how the fee is taxed. The ten real kinds run from 0 to 9, with
 * each total at an even value and its fee-tax row one above it, and every later name is an alias
 * for one of them, used by the view document, display settings, main form and controller. Unlike
 * BEH6400, BEH6500 and BEH6C00, every string here starts as an empty string and each date as
 * IntDate.Empty. IsTotal2Row is computed from DataKubun rather than stored.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 未決済一覧表の１行（キー２の見出し、決済の明細、キー３・キー２・キー１の計、期間合計と、それぞれの手数料消費税の行）です。
    /// </summary>
    [Serializable]
    public class BEH6F00 : BusinessEntityBase
    {
        /// <summary>
        /// 行の種類です。ビジネスコンポーネント（BCH6F00）がこの名前で返し、画面（ViewDocument・DisplayTarget・MainForm）と
        /// コントローラーはそれぞれの呼び名（別名）で分けます。…2 の行は計の手数料消費税の行です。
        /// </summary>
        public enum DataKubunType
        {
            /// <summary>キー２の見出し</summary>
            Kiji,
            /// <summary>決済の明細</summary>
            Tokuisaki,
            /// <summary>キー３（決済日・得意先・決済会社）の計</summary>
            Key3Total,
            /// <summary>キー３の計の手数料消費税</summary>
            Key3Total2,
            /// <summary>キー２の計</summary>
            Key2Total,
            /// <summary>キー２の計の手数料消費税</summary>
            Key2Total2,
            /// <summary>キー１の計</summary>
            Key1Total,
            /// <summary>キー１の計の手数料消費税</summary>
            Key1Total2,
            /// <summary>期間合計</summary>
            KikanTotal,
            /// <summary>期間合計の手数料消費税</summary>
            KikanTotal2,

            // H6F00 の名前（別名・別の版の値）
            // 画面の表示ドキュメント（ViewDocument）での呼び名
            Month = Kiji,
            /// <summary>
            /// Every name from here on has an initializer, so none adds a value; a new real kind
            /// placed inside this block without an initializer would take the previous alias plus
            /// one, so after Month (0) it would become 1 and equal Tokuisaki.
            /// </summary>
            Total = Tokuisaki,
            Dept = Key3Total,
            AddDept = Key3Total2,
            AddKngk = Key2Total,
            Key2 = Key2Total2,
            Key1 = Key1Total,
            AddKomoku = Key1Total2,
            AddedKikanTotal = KikanTotal,
            AddedKikanKomokuTotal = KikanTotal2,
            // 画面の表示項目（DisplayTarget）での呼び名
            KariSyoukeiKousin = Kiji,
            Shosai = Tokuisaki,
            TokuisakiSyoukei = Key3Total,
            /// <summary>
            /// Two aliases may name one kind: TokuisakiSyoukei and KessaikaisyaSyoukei are both
            /// Key3Total (2), so they cannot appear as separate cases of one switch.
            /// </summary>
            KessaikaisyaSyoukei = Key3Total,
            TokuisakiSyoukeiZeiP = Key3Total2,
            KojiNoSyoukei = Key2Total,
            KojiNoSyoukeiZeiP = Key2Total2,
            Key1Syoukei = Key1Total,
            Key1SyoukeiZeiP = Key1Total2,
            Goukei = KikanTotal,
            GoukeiZeiP = KikanTotal2,
            // 画面（MainForm）での呼び名
            KikanShokei = Key3Total,
            /// <summary>
            /// KikanShokei and Kikan1 are both Key3Total (2); of the fee-tax rows, this block has
            /// an alias only for KikanTotal2.
            /// </summary>
            Kikan1 = Key3Total,
            Gokei1 = Key2Total,
            Key1Total1 = Key1Total,
            Total1 = KikanTotal,
            Total2 = KikanTotal2,
            // コントローラー（ReportController）での呼び名
            PelrinixKingakuTotal = Key3Total,
            ConKingakuTotal = Key2Total,
            PelrinixKingakuTotalSumiHanbai = Key1Total,
            ConKingakuTotalSummary = KikanTotal,
            ConKingakuTotalKei = KikanTotal2,
        }

        /// <summary>
        /// 手数料の税の区分です。計の行は外税・内税の手数料消費税を両方持つので「不明」です。
        /// </summary>
        public enum ZeiType
        {
            /// <summary>課税：外税</summary>
            KazeiSoto,
            /// <summary>課税：内税</summary>
            KazeiUchi,
            /// <summary>非課税</summary>
            Hikazei,
            /// <summary>不明（計の行：外税と内税の消費税を両方持つ）</summary>
            Fumei,

            // H6F00 の名前（別名・別の版の値）：印刷・Excel での呼び名
            ExcludingTax = KazeiSoto,
            /// <summary>
            /// ZeiType runs KazeiSoto 0, KazeiUchi 1, Hikazei 2 and Fumei 3; these print and Excel
            /// names only alias those values, and ExemptExcludingTax and Tanpyou are both 3.
            /// </summary>
            InTax = KazeiUchi,
            NotApplicable = Hikazei,
            ExemptExcludingTax = Fumei,
            Tanpyou = Fumei,
        }

        /// <summary>行の種類</summary>
        public DataKubunType DataKubun { get; set; }

        /// <summary>キー１のコード</summary>
        public string Key1Code { get; set; } = string.Empty;

        /// <summary>キー１の名称１</summary>
        public string Key1Mei1 { get; set; } = string.Empty;

        /// <summary>キー１の名称２</summary>
        public string Key1Mei2 { get; set; } = string.Empty;

        /// <summary>キー２のコード</summary>
        public string Key2Code { get; set; } = string.Empty;

        /// <summary>キー２の名称１</summary>
        public string Key2Mei1 { get; set; } = string.Empty;

        /// <summary>キー２の名称２</summary>
        public string Key2Mei2 { get; set; } = string.Empty;

        /// <summary>決済日</summary>
        public IntDate Kessaibi { get; set; } = IntDate.Empty;

        /// <summary>売上日</summary>
        public IntDate Uriagebi { get; set; } = IntDate.Empty;

        /// <summary>伝票番号</summary>
        public int DenpyoNo { get; set; }

        /// <summary>得意先コード</summary>
        public string TokuisakiCode { get; set; } = string.Empty;

        /// <summary>得意先名１</summary>
        public string TokuisakiMei1 { get; set; } = string.Empty;

        /// <summary>得意先名２</summary>
        public string TokuisakiMei2 { get; set; } = string.Empty;

        /// <summary>決済会社コード</summary>
        public string KessaikaisyaCode { get; set; } = string.Empty;

        /// <summary>決済会社名１</summary>
        public string KessaikaisyaMei1 { get; set; } = string.Empty;

        /// <summary>決済会社名２</summary>
        public string KessaikaisyaMei2 { get; set; } = string.Empty;

        /// <summary>売上額（税込）</summary>
        public decimal Uriagegaku { get; set; }

        /// <summary>手数料（外税なら税抜、内税なら税込）</summary>
        public decimal Fee { get; set; }

        /// <summary>手数料の税の区分（計の行は「不明」）</summary>
        public ZeiType FeeZeiType { get; set; }

        /// <summary>外税の手数料の消費税</summary>
        public decimal FeeSotoZeigaku { get; set; }

        /// <summary>内税の手数料のうち消費税</summary>
        public decimal FeeUchiZeigaku { get; set; }

        /// <summary>回収額（売上額から手数料と外税の手数料消費税を引いた額）</summary>
        public decimal Kaisyugaku { get; set; }

        /// <summary>決済摘要</summary>
        public string Tekiyo { get; set; } = string.Empty;

        /// <summary>計の行の明細件数</summary>
        public int Kensu { get; set; }

        /// <summary>キー３（決済日・得意先・決済会社）が変わった最初の明細なら true</summary>
        public bool IsKey3TopRow { get; set; }

        /// <summary>計の手数料消費税（内税）の行なら true</summary>
        public bool IsTotal2Row
        {
            // Has no backing field, so it is not serialized with the row and always follows the
            // current DataKubun.
            get
            {
                // True only for the odd values 3, 5, 7 and 9. It checks by value, so a row set
                // through an alias such as GoukeiZeiP or Key2 also counts, while Kiji, Tokuisaki
                // and the even totals give false.
                return this.DataKubun == DataKubunType.Key3Total2 || this.DataKubun == DataKubunType.Key2Total2
                    || this.DataKubun == DataKubunType.Key1Total2 || this.DataKubun == DataKubunType.KikanTotal2;
            }
        }
    }
}
