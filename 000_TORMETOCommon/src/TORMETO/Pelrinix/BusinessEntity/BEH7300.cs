/*
 * Holds one row of the customer ledger and sales statement (H7300) as a flat data carrier with no
 * logic apart from the list accessor. Kikan and Kubun say where a row sits and what it is, and the
 * other properties hold whatever that row shows: names, dates, item text, quantities, amounts,
 * balances and payment-service data. Each decimal quantity or price is paired with an int count of
 * its decimal places, for example Suryo with SuryoKeta. Several enum members are aliases that
 * share a numeric value with another member, so a row built under one name also matches its
 * aliases. Cols supplies the string column and cell names.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 得意先元帳・売上内容書（H7300）の１行です。請求先ごとに、前回繰越、売上の伝票（見出し・明細・合計）と入金の明細、
    /// 消費税、期間の計と税率ごとの内訳を、行の種類（<see cref="Kikan"/>・<see cref="Kubun"/>）で持ちます。
    /// </summary>
    [Serializable]
    public partial class BEH7300 : BusinessEntityBase
    {
        /// <summary>画面・帳票の列とセルの名前です。</summary>
        public static class Cols
        {
            /// <summary>Biko</summary>
            public const string Biko = "Biko";
            /// <summary>ColBiko</summary>
            public const string ColBiko = "ColBiko";
            /// <summary>ColColor</summary>
            public const string ColColor = "ColColor";
            /// <summary>ColHakosu</summary>
            public const string ColHakosu = "ColHakosu";
            /// <summary>ColIrisu</summary>
            public const string ColIrisu = "ColIrisu";
            /// <summary>ColKikaku</summary>
            public const string ColKikaku = "ColKikaku";
            /// <summary>ColKingaku</summary>
            public const string ColKingaku = "ColKingaku";
            /// <summary>ColNyukinGaku</summary>
            public const string ColNyukinGaku = "ColNyukinGaku";
            /// <summary>ColNyukinSumi</summary>
            public const string ColNyukinSumi = "ColNyukinSumi";
            /// <summary>ColSize</summary>
            public const string ColSize = "ColSize";
            /// <summary>ColSuryo</summary>
            public const string ColSuryo = "ColSuryo";
            /// <summary>ColSyohinMei2</summary>
            public const string ColSyohinMei2 = "ColSyohinMei2";
            /// <summary>ColSyohizei</summary>
            public const string ColSyohizei = "ColSyohizei";
            /// <summary>ColTani</summary>
            public const string ColTani = "ColTani";
            /// <summary>ColTanka</summary>
            public const string ColTanka = "ColTanka";
            /// <summary>ColUriagedaka</summary>
            public const string ColUriagedaka = "ColUriagedaka";
            /// <summary>ColZandaka</summary>
            public const string ColZandaka = "ColZandaka";
            /// <summary>ColZeiRitsuZeiSyubetsu</summary>
            public const string ColZeiRitsuZeiSyubetsu = "ColZeiRitsuZeiSyubetsu";
            /// <summary>Color</summary>
            public const string Color = "Color";
            /// <summary>DenpyoNo</summary>
            public const string DenpyoNo = "DenpyoNo";
            /// <summary>Hakosu</summary>
            public const string Hakosu = "Hakosu";
            /// <summary>HizukeRaikan</summary>
            public const string HizukeRaikan = "HizukeRaikan";
            /// <summary>Irisu</summary>
            public const string Irisu = "Irisu";
            /// <summary>Key2MeiCell_KOTEI</summary>
            public const string Key2MeiCell_KOTEI = "Key2MeiCell_KOTEI";
            /// <summary>Kikaku</summary>
            public const string Kikaku = "Kikaku";
            /// <summary>Kingaku</summary>
            public const string Kingaku = "Kingaku";
            /// <summary>KoteiColumn</summary>
            public const string KoteiColumn = "KoteiColumn";
            /// <summary>MeisyoCell</summary>
            public const string MeisyoCell = "MeisyoCell";
            /// <summary>NyukinGaku</summary>
            public const string NyukinGaku = "NyukinGaku";
            /// <summary>NyukinSumi</summary>
            public const string NyukinSumi = "NyukinSumi";
            /// <summary>Size</summary>
            public const string Size = "Size";
            /// <summary>Suryo</summary>
            public const string Suryo = "Suryo";
            /// <summary>SyohinMei</summary>
            public const string SyohinMei = "SyohinMei";
            /// <summary>SyohinMei2</summary>
            public const string SyohinMei2 = "SyohinMei2";
            /// <summary>Syohizei</summary>
            public const string Syohizei = "Syohizei";
            /// <summary>Tani</summary>
            public const string Tani = "Tani";
            /// <summary>Tanka</summary>
            public const string Tanka = "Tanka";
            /// <summary>TegataNo_KirokuNo</summary>
            public const string TegataNo_KirokuNo = "TegataNo_KirokuNo";
            /// <summary>Tekiyomei</summary>
            public const string Tekiyomei = "Tekiyomei";
            /// <summary>Uriagedaka</summary>
            public const string Uriagedaka = "Uriagedaka";
            /// <summary>Zandaka</summary>
            public const string Zandaka = "Zandaka";
            /// <summary>ZeiRitsuZeiSyubetsu</summary>
            public const string ZeiRitsuZeiSyubetsu = "ZeiRitsuZeiSyubetsu";
        }

        /// <summary>行の種類（期間の中の位置）</summary>
        public enum KikanType
        {
            /// <summary>空行</summary>
            Blank,
            /// <summary>前回繰越の見出し</summary>
            Kurikoshi,
            /// <summary>売上の納入先名の行</summary>
            UriageNonyusakiMei,
            /// <summary>売上の摘要の行</summary>
            UriageTekiyoMei,
            /// <summary>決済サービスの入金</summary>
            Kessai,
            /// <summary>決済の手数料の行</summary>
            KessaiInfo,
            /// <summary>決済の差引入金予定の行</summary>
            KessaiInfo2,
            /// <summary>差引入金額</summary>
            SashihikiNyukingaku,
            /// <summary>一括の消費税</summary>
            Ikkatsu,
            /// <summary>消費税の調整額</summary>
            Chosei,
            /// <summary>消費税の計</summary>
            SyohizeiGokei,
            /// <summary>期間後の計</summary>
            KikangoGokei,
            /// <summary>今回の請求</summary>
            Konkai,
            /// <summary>締日</summary>
            Shime,
            /// <summary>対象期間</summary>
            Taisyo,
            /// <summary>今月の件数</summary>
            KongetuKensu,
            /// <summary>前月分の件数</summary>
            ZenkinBunKensu,
            /// <summary>税率別内訳の見出し（印刷は用紙によって最初の内訳も並べます）</summary>
            ZeiritsuUchiwake,
            /// <summary>税率別内訳の続きの行（税率ごとに１行。印刷は見出しの行の続きの内訳を用紙の行の数ずつ並べます）</summary>
            ZeiritsuUchiwake2,
            /// <summary>集計（１行）</summary>
            SyuugakuSummary1Row,
            /// <summary>集計（２行）</summary>
            SyuugakuSummary2Row,
            // H7300 の名前（別名・別の版の値）：印刷（出力エンティティ・出力文書）の呼び名。計算は画面の呼び名で行を作ります
            /// <summary>前回繰越の残高（Kurikoshi の行が残高を持ちます）</summary>
            KurikoshiZandaka = Kurikoshi,
            /// <summary>期間の明細（売上・入金）</summary>
            Meisai = Konkai,
            /// <summary>期間の伝票の行</summary>
            Denpyo = Konkai,
            /// <summary>期間の計</summary>
            KikanGokei = KikangoGokei,
            /// <summary>期間の消費税の計</summary>
            GroupGokei = SyohizeiGokei,
            // H7300 の印刷（ReportController）の呼び名
            /// <summary>前回繰越（請求先の最初の行）</summary>
            KeizokuNonyusakiMei = Kurikoshi,
            /// <summary>期間の消費税の計</summary>
            NonyusakiSyukei = SyohizeiGokei,
            /// <summary>期間の計（売上に消費税を含めて印刷します）</summary>
            Uriage = KikangoGokei,
            /// <summary>税率ごとの内訳の明細（画面の呼び名）</summary>
            ZeiritsuUchiwakeMeisai = ZeiritsuUchiwake2,
            // H7300 の出力文書の呼び名
            /// <summary>税率ごとの内訳</summary>
            ZeiUchiwake = ZeiritsuUchiwake2,
            /// <summary>税率ごとの内訳の見出し</summary>
            ZeiUchiwakeMidashi = ZeiritsuUchiwake,
        }

        /// <summary>行の区分（売上・入金・伝票の見出しと合計など）</summary>
        public enum KubunType
        {
            /// <summary>売上</summary>
            Uriage,
            /// <summary>伝票の見出し（日付・伝票No）</summary>
            DenpyouNyuuka,
            /// <summary>明細</summary>
            Meisai,
            /// <summary>明細の行</summary>
            MeisaiRow,
            /// <summary>年段階の行</summary>
            NendankaiGyo,
            /// <summary>消費税</summary>
            Shohizei,
            /// <summary>合計またはラベル</summary>
            GokeiOrLabel,
            /// <summary>見出しまたは罫線</summary>
            MidashiOrKeisen,
            // H7300 の名前（別名・別の版の値）：印刷（出力文書）の呼び名。計算は画面の呼び名で行を作ります
            /// <summary>売上の明細（売上の明細の行）</summary>
            UriageMeisai = MeisaiRow,
            /// <summary>入金の明細（入金は１行の明細）</summary>
            NyukinMeisai = Meisai,
            /// <summary>納入先の計（合計の行）</summary>
            DenpyouGokei = GokeiOrLabel,
            /// <summary>金額行（売上の明細の行：品名の下の行・伝票の間の空行を付けます）</summary>
            KingakuGyo = MeisaiRow,
            /// <summary>明細行（入金の行：手形・電子記録債権の番号の行を付けます）</summary>
            MeisaiGyo = Meisai,
            // H7300 の印刷（ReportController）の呼び名：入金は Meisai、納入先の計は GokeiOrLabel の行です
            /// <summary>入金</summary>
            Nyukin = Meisai,
            /// <summary>納入先の計</summary>
            Zeishi = GokeiOrLabel,
        }

        /// <summary>入金の種別（枝番で手形・電子記録債権を見分けます）</summary>
        public enum NyukinType : short
        {
            /// <summary>手形</summary>
            Tegata = 4,
            /// <summary>電子記録債権</summary>
            Densai = 8,
        }

        /// <summary>得意先の選び方</summary>
        public enum SelectModeType
        {
            /// <summary>得意先ごと</summary>
            Normal,
            /// <summary>請求先ごと</summary>
            Seikyusaki,
            /// <summary>印刷（画面に出さず印刷する）</summary>
            Print,
        }

        /// <summary>計算のあと画面に出すか</summary>
        public enum ExecDisplayType
        {
            /// <summary>画面に出す</summary>
            Kiagari,
            /// <summary>画面に出さない</summary>
            NoDisplay,
        }

        /// <summary>
        /// Backing store for ZeiritsuUchiwakeList, holding one BEZeiritsuUchiwake per tax-rate
        /// breakdown entry. It is set to a new empty list when the object is created, so a fresh
        /// row can be appended to or iterated without a null check. The same list object is handed
        /// out by the getter, and the setter replaces it. When a row has no breakdown, the list
        /// simply stays empty. Enum defaults follow from the value 0: Kikan starts as Blank and
        /// Kubun starts as Uriage until they are assigned.
        /// </summary>
        private List<BEZeiritsuUchiwake> m_ZeiritsuUchiwakeList = new List<BEZeiritsuUchiwake>();

        /// <summary>行の種類</summary>
        public KikanType Kikan { get; set; }

        /// <summary>行の区分</summary>
        public KubunType Kubun { get; set; }

        /// <summary>請求先コード</summary>
        public string SeikyusakiCode { get; set; }

        /// <summary>請求先名１</summary>
        public string SeikyusakiMei1 { get; set; }

        /// <summary>請求先名２</summary>
        public string SeikyusakiMei2 { get; set; }

        /// <summary>請求先の部門の制限</summary>
        public BumonLockType SeikyusakiBumonLockType { get; set; }

        /// <summary>納入先（得意先）コード</summary>
        public string NonyusakiCode { get; set; }

        /// <summary>納入先名１</summary>
        public string NonyusakiMei1 { get; set; }

        /// <summary>納入先名２</summary>
        public string NonyusakiMei2 { get; set; }

        /// <summary>マスターの区分（0〜4：通常、5：諸口）</summary>
        public short MasterKubun { get; set; }

        /// <summary>日付</summary>
        public IntDate Hizuke { get; set; }

        /// <summary>日付（２行目）</summary>
        public IntDate Hizuke2 { get; set; }

        /// <summary>日付を出すなら true（伝票の最初の行）</summary>
        public bool IsOutputHizuke { get; set; }

        /// <summary>伝票No</summary>
        public string DenpyoNo { get; set; }

        /// <summary>伝票Noを出すなら true</summary>
        public bool IsOutputDenpyoNo { get; set; }

        /// <summary>伝票のID（拡大で伝票を開きます）</summary>
        public string DenpyoId { get; set; }

        /// <summary>伝区</summary>
        public short Denku { get; set; }

        /// <summary>枝番（入金は入金の種別、200 は消費税の調整額）</summary>
        public short Edaban { get; set; }

        /// <summary>来館（1 なら *）</summary>
        public short Raikan { get; set; }

        /// <summary>商品名</summary>
        public string SyohinMei { get; set; }

        /// <summary>商品名２</summary>
        public string SyohinMei2 { get; set; }

        /// <summary>規格・型番</summary>
        public string KikakuKataban { get; set; }

        /// <summary>色</summary>
        public string Color { get; set; }

        /// <summary>サイズ</summary>
        public string Size { get; set; }

        /// <summary>単位</summary>
        public string Tani { get; set; }

        /// <summary>入数</summary>
        public decimal Irisu { get; set; }

        /// <summary>入数の小数桁</summary>
        public int IrisuKeta { get; set; }

        /// <summary>箱数</summary>
        public decimal Hakosu { get; set; }

        /// <summary>箱数の小数桁</summary>
        public int HakosuKeta { get; set; }

        /// <summary>数量</summary>
        public decimal Suryo { get; set; }

        /// <summary>数量の小数桁</summary>
        public int SuryoKeta { get; set; }

        /// <summary>単価</summary>
        public decimal Tanka { get; set; }

        /// <summary>単価の小数桁</summary>
        public int TankaKeta { get; set; }

        /// <summary>売上金額</summary>
        public decimal Uriage { get; set; }

        /// <summary>消費税（外税）</summary>
        public decimal SyohiZei1 { get; set; }

        /// <summary>消費税（内税）</summary>
        public decimal SyohiZei2 { get; set; }

        /// <summary>消費税の調整額（外税）</summary>
        public decimal Hosei { get; set; }

        /// <summary>消費税の調整額（内税）</summary>
        public decimal UchiHosei { get; set; }

        /// <summary>調整額の印（1 なら調整額）</summary>
        public short HoseiMark { get; set; }

        /// <summary>税率（％）</summary>
        public decimal ZeiRitsu { get; set; }

        /// <summary>税の種類（軽減税率なら Keigen）</summary>
        public TaxKind ZeiSyubetsu { get; set; }

        /// <summary>税の区分の印（0：外税、1：内税、2：非課税）</summary>
        public short ZeiMark { get; set; }

        /// <summary>入金額</summary>
        public decimal Nyukingaku { get; set; }

        /// <summary>残高</summary>
        public decimal Zandaka { get; set; }

        /// <summary>残高の印（1 ならマイナス残高）</summary>
        public short ZandakaMark { get; set; }

        /// <summary>入金消込済みなら On</summary>
        public OnOffType NyukinSumiFlag { get; set; }

        /// <summary>手形番号</summary>
        public string TegataBango { get; set; }

        /// <summary>手形期日</summary>
        public IntDate TegataKijitsu { get; set; }

        /// <summary>電子記録債権の記録番号</summary>
        public string KirokuBango { get; set; }

        /// <summary>支払期日</summary>
        public IntDate ShiharaiKijitsu { get; set; }

        /// <summary>摘要</summary>
        public string TekiyoMei { get; set; }

        /// <summary>備考</summary>
        public string Biko { get; set; }

        /// <summary>決済日（差引入金予定日）</summary>
        public IntDate Kessaibi { get; set; }

        /// <summary>決済会社名１</summary>
        public string KessaikaisyaMei1 { get; set; }

        /// <summary>決済会社名２</summary>
        public string KessaikaisyaMei2 { get; set; }

        /// <summary>決済手数料（税込）</summary>
        public decimal KessaiZeikomiFee { get; set; }

        /// <summary>決済手数料の税率</summary>
        public decimal KessaiFeeTaxRate { get; set; }

        /// <summary>決済手数料の税の区分</summary>
        public TaxType KessaiFeeZeikomiKubun { get; set; }

        /// <summary>決済の摘要</summary>
        public string KessaiTekiyo { get; set; }

        /// <summary>差引入金予定額</summary>
        public decimal SashihikiNyukingaku { get; set; }

        /// <summary>伝票の最後の明細なら 1</summary>
        public short SaisyuMeisaiFlag { get; set; }

        /// <summary>税率ごとの内訳（税率別内訳の行）</summary>
        public List<BEZeiritsuUchiwake> ZeiritsuUchiwakeList
        {
            // Returns the stored list itself, not a copy, so adding or removing entries through
            // this getter changes this row's breakdown directly. Two rows given the same list
            // object through the setter will see each other's changes.
            get { return this.m_ZeiritsuUchiwakeList; }
            // Stores the given reference as it is, with no copy and no null check. If null is
            // assigned, the getter returns null until another list is set, because the initializer
            // on the field only runs when the object is constructed.
            set { this.m_ZeiritsuUchiwakeList = value; }
        }
    }
}
