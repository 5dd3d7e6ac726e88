/*
 * Defines seven slip types, 0 to 6, plus -1 for rows that have no slip type. Every other member
 * aliases one of these, so code comparing Denku values sees only eight distinct numbers, whichever
 * name the caller uses. Purchase-side groups reuse 5 for in-house production, so 5 means a
 * provisional delivery on sales slips and in-house production on purchase slips.
 */
namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 売上伝票の伝区（条件画面・一覧の伝区のラジオボタンの並び順）です。呼び出し側が使う名前ごとに別名を持ちます。
    /// </summary>
    public enum Denku
    {
        /// <summary>掛売上</summary>
        Kakeuriage = 0,
        Kake = Kakeuriage,
        Kesiuri = Kakeuriage,

        /// <summary>現収（現金集金）</summary>
        Genshu = 1,
        Gensyu = Genshu,
        GenkinShukin = Genshu,

        /// <summary>カード</summary>
        Card = 2,

        /// <summary>その他</summary>
        Other = 3,
        /// <summary>その他（売上行列表の画面での呼び名）</summary>
        Electron = Other,

        /// <summary>クレジット</summary>
        Credit = 4,

        /// <summary>仮納品（仮請求書）</summary>
        KariSeikyusho = 5,
        KariNouhin = KariSeikyusho,
        /// <summary>仮納品（売上行列表での呼び名）</summary>
        Karinoh = KariSeikyusho,
        /// <summary>仮納品（売上行列表の印刷での呼び名）</summary>
        Karinou = KariSeikyusho,

        /// <summary>契約</summary>
        Keiyaku = 6,

        // 売上集計表（H4B00）での呼び名
        KAKEURIAGE = Kakeuriage, GENSYU = Genshu, CARD = Card, HOKA = Other, Sonota = Other, CRD = Credit,
        /// <summary>
        /// Kari is another name for 5, the same value as KariSeikyusho.
        /// </summary>
        KARINOHIN = KariSeikyusho, Kari = KariSeikyusho, KEIYAKU = Keiyaku,

        // 伝区のない行（計の行、売上明細表 H4A00）
        Null = -1,

        // S4C00 の名前（別名・別の版の値）：仕入伝票の伝区（5 は仕入では内製）
        _0掛 = Kakeuriage, KAKE = Kakeuriage,
        _1現金 = Genshu, CASH = Genshu,
        _2カード = Card,
        _3その他 = Other, OTHERS = Other,
        /// <summary>
        /// The value 5 is shared with KariSeikyusho; only the calling screen knows whether the slip
        /// is a sale or a purchase.
        /// </summary>
        _5内製 = KariSeikyusho, NAISEI = KariSeikyusho,
        _6契約 = Keiyaku,

        // S4D00 の名前（別名・別の版の値）：仕入伝票の伝区（5 は仕入では内製）
        KakeKai = Kakeuriage, Kakai = Kakeuriage,
        Genkin = Genshu, Cash = Genshu,
        Naisei = KariSeikyusho, Self = KariSeikyusho,
        Contract = Keiyaku,

        // S4B00 の名前（別名・別の版の値）：仕入伝票の伝区（5 は仕入では内製）
        KakeKau = Kakeuriage, Kakeuri = Kakeuriage,
        /// <summary>
        /// NaiZouhin is also the value 5.
        /// </summary>
        NaiZouhin = KariSeikyusho,
        // S4A00 の名前（別名・別の版の値）：伝区のない行
        Empty = Null,

        // H7300 の名前（別名・別の版の値）：伝区の見出し（掛売は空白、現収・カード・その他・クレジット・仮伝・契約）
        Ayamari = Kakeuriage, HenkinChuushi = Kakeuriage,
        GenJun = Genshu,
        CredDenpyo = Card,
        SonotaDenpyo = Other,
        Credjunrenshu = Credit,
        /// <summary>
        /// Both of these names are the provisional value 5.
        /// </summary>
        KingakuUnknown = KariSeikyusho, Karaden = KariSeikyusho,
        KeiyakuPart = Keiyaku,
        // S7600 の名前（別名・別の版の値）：仕入帳の伝区（掛買（来勘）・現金・カード・その他）
        Kakekai = Kakeuriage, Raikan = Kakeuriage, KakekinK = Kakeuriage,
        GenkinG = Genshu,
        KrhkinC = Card,
        SonotaS = Other,
        // H7600 の名前（別名・別の版の値）：売上帳の伝区（掛売（請求の締めが後の来勘）・現収・クレジット（決済））
        KakeUri = Kakeuriage, Yotei = Kakeuriage, Denpyou = Kakeuriage, Debit = Kakeuriage,
        Kessai = Credit,
        // H4400 の名前（別名・別の版の値）：仮伝（仮納品）・契約
        DenpyoKari = KariSeikyusho,
        DenpyoKeiyaku = Keiyaku,
        // S7300 の名前（別名・別の版の値）：掛（伝区の欄は空白）
        None = Kakeuriage,
        Blank = Kakeuriage,
    }
}
