/*
 * Tags the kind of each slip detail line. Values 0 to 42 form one gapless run, and separate blocks
 * sit at 6000–6003, 7800, 9931–9936, 12100, 12200–12202, 13300–13301 and 23000. Every other name
 * is an alias of one of these values. Aliases of one value compare equal but cannot both be case
 * labels in one switch, and ToString may return any of them.
 */
namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 伝票明細の商品のマスター区分（明細行の種類）です。呼び出し側が使う名前ごとに別名を持ちます。
    /// </summary>
    public enum MasterType
    {
        /// <summary>なし</summary>
        None = 0,
        /// <summary>
        /// NON, Undefined, Empty, Nothing and _0 are all 0, the same as default(MasterType).
        /// </summary>
        NON = None,
        /// <summary>商品（在庫を持つ通常の商品）</summary>
        Shohin = 1,
        Ippan = Shohin, // 一般商品（在庫の照会での呼び名）
        Master = Shohin, Item = Shohin, Material = Shohin,
        /// <summary>雑商品（マスターにない商品）</summary>
        Zatsu = 2,
        NonMaster = Zatsu, BatchInput = Zatsu, INPUT_ONLY = Zatsu,
        /// <summary>諸口・サービス</summary>
        Service = 3,
        /// <summary>分類（見出し）</summary>
        Bunrui = 4,
        /// <summary>分類計</summary>
        BunruiKei = 5,
        /// <summary>個数計</summary>
        Kosu = 6,
        /// <summary>セット商品</summary>
        Set = 7,
        /// <summary>差額</summary>
        Sagaku = 8,
        /// <summary>俵（複数単位の商品）</summary>
        Tawara = 9,
        /// <summary>未確定</summary>
        Mikakutei = 10,
        /// <summary>項目見出し（補助項目の見出し行）</summary>
        Komokuryokyu = 11,
        List = Komokuryokyu,
        /// <summary>情報行</summary>
        Joho = 12,
        /// <summary>取引名（記事行）</summary>
        Torihikimei = 13,

        // 取引価格表（C4300）での呼び名（商品、名称（雑）、セット）
        Syohin = Shohin,
        /// <summary>
        /// Name is an enum member equal to Zatsu (2), not a property.
        /// </summary>
        Name = Zatsu,
        SET = Set,
        SimpleSake = Set,

        // 売上順位表（H4C00）での呼び名（未設定、通常の商品、経由の商品・経由の割引）
        Undefined = None,
        Normal = Shohin,
        /// <summary>経由の商品（粗利益 0 は空けて出します）</summary>
        KeiyuSyohin = 14,
        /// <summary>
        /// Hinban equals KeiyuSyohin (14) and Hinmei equals WaribikiKeiyu (15); go by these values,
        /// not by the names.
        /// </summary>
        Hinban = KeiyuSyohin,
        /// <summary>経由の割引（粗利益 0 は空けて出します）</summary>
        WaribikiKeiyu = 15,
        Hinmei = WaribikiKeiyu,

        // 売上行列表（H4D00、取引先→品名）での合計の種類（名称の計、計画の計、新規推移の計、実績の計）
        NameKei = 16,
        KeikakuKei = 17,
        ShingenSuiseiKei = 18,
        JissekiKei = 19,

        // 受注集計表（H3300）での呼び名（空き、一般の商品、記事、値引、消費税の行）
        Empty = None,
        Kiji = Joho,
        /// <summary>
        /// Nebiki is its own value, 20. Waribiki, Discount, SyohinWari, WaribikiKubun, Biko, 値引,
        /// Warobiki, Wari and 歩引き all resolve to it.
        /// </summary>
        Nebiki = 20,
        Syohizei = 21,
        Rui = Bunrui,
        RuiKei = BunruiKei,
        TanKei = 22,

        // 見積明細表（H2500）・売上明細表（H4A00）での呼び名
        GeneralCommodity = Shohin,
        Kibo = Zatsu,
        Keisan = 23,
        Total = 24,
        Waribiki = Nebiki, Discount = Nebiki,
        PettyCharge = 25,
        /// <summary>
        /// CoarseCommerce equals Sagaku (8). RoughCommerce, and Coarse, which chains through
        /// CoarseCommerce, are 8 as well.
        /// </summary>
        CoarseCommerce = Sagaku,
        Daibunrui = Bunrui,
        Shobunrui = BunruiKei,
        /// <summary>
        /// Joho (12) also answers to Kiji, SethinKubun, Other, 金額手入力, Sesho, NothingValue,
        /// IMobile入力, Comment and Shohinmei_Table.
        /// </summary>
        Article = Joho, Setsumei = Joho, Text = Joho,

        // 売上明細表（H4A00）での呼び名（画面の通常の商品の行、一般の商品、雑、値引、消費税の行）と、ほかの版の区分（新しい値）
        Null = Shohin,
        /// <summary>
        /// Null is a member equal to Shohin (1), not a null reference and not 0.
        /// </summary>
        SyohinHinko = Shohin,
        SyohinZappi = Zatsu,
        SyohinWari = Nebiki,
        TaxKubun = Syohizei,
        Annai = 26,
        Chogo = 27,
        Kazei = 28,
        LotFurikae = 29,
        LotZandaka = 30,
        SyohinSeihin = 31,
        SyohinChosei = 32,
        TorikaiChuimono = 33,

        // 売上集計表（H4B00）での呼び名（未設定、商品（画面は SYOHIN、印刷は SyohinBunrui））と、キーの行の区分（新しい値）
        Nothing = None,
        SYOHIN = Shohin,
        SyohinBunrui = Shohin,
        /// <summary>
        /// UNKNOWN is its own value, 34, not None; the names after it continue up to 42.
        /// </summary>
        UNKNOWN = 34,
        TorihikisakiMaster = 35,
        YusyouSyurui = 36,
        BUNRUI_GROUP_DUMMY = 37,
        BUMON_GROUP_DUMMY = 38,
        TANTO_BUMON = 39,
        Asshuku = 40,
        MOrder = 41,
        Sonota = 42,

        // S4C00 の名前（別名・別の版の値）：未設定、未登録（マスターにない商品）
        _0 = None,
        MI_TOROKU = Zatsu,
        // S4D00 の名前（別名・別の版の値）：在庫を持つ通常の商品
        SyuShohin = Shohin,
        // S4B00 の名前（別名・別の版の値）：直接入力の商品（マスターにない商品）
        Direct = Zatsu,
        // H3200 の名前（別名・別の版の値）：受注明細表での呼び名（一般の商品、雑、諸口、値引、記事）と、ほかの版の区分（新しい値）
        Default = Shohin,
        /// <summary>
        /// Default, just above, is Shohin (1), whereas default(MasterType) is None (0).
        /// </summary>
        SyohinKubun = Shohin,
        Sep_Normal = Shohin,
        ZatsuKubun = Zatsu,
        KoguchiKubun = Service,
        WaribikiKubun = Nebiki,
        SethinKubun = Joho,
        /// <summary>
        /// Garally to aft_Print take 6000 to 6003, apart from the 0 to 42 run.
        /// </summary>
        Garally = 6000,
        Hikazei = 6001,
        bef_Print = 6002,
        aft_Print = 6003,
        // S6C00 の名前（別名・別の版の値）：一般の商品、定型・決まりの品、オープン価格の品、伝票、スポット、SCM、入金の行
        General = Shohin,
        Teikei = Shohin, // 画面・印刷の「通常」の商品
        /// <summary>
        /// Kimari to Nyukin take 9931 to 9936, while General and Teikei stay 1.
        /// </summary>
        Kimari = 9931,
        Open = 9932,
        Slip = 9933,
        Sp = 9934,
        Scm = 9935,
        Nyukin = 9936,
        // H6C00 の名前（別名・別の版の値）：未入金売上明細表での呼び名（商品、諸口、消費税、値引（備考）の行）と、受注の行（新しい値）
        商品 = Shohin,
        諸口 = Service,
        /// <summary>
        /// Komi, 諸口, KoguchiKubun, YobiKomokuShiresaki, Tekiyo and マスター割引 all equal Service (3).
        /// </summary>
        Komi = Service,
        消費税 = Syohizei,
        Biko = Nebiki,
        Jyutyu = 12100,
        // S4A00 の名前（別名・別の版の値）：仕入の明細の区分（一般の商品・雑・諸口・差額・値引・小口）と、この版にない区分（新しい値）
        Shiresaki = Shohin,
        Commodity = Shohin,
        Meisai = Shohin,
        Nyuryoku = Zatsu,
        YobiKomokuShiresaki = Service,
        RoughCommerce = Sagaku,
        値引 = Nebiki,
        Warobiki = Nebiki,
        Kosaki = PettyCharge,
        /// <summary>予備項目の商品</summary>
        YobiKomokuShohin = 12200,
        /// <summary>明細のスポット（税のない行）</summary>
        明細スポット = 12201,
        /// <summary>材料（個別の品）</summary>
        Zairyo = 12202,
        // C4200 の名前（別名・別の版の値）：得意先・部門・担当者（社員）のマスターの行
        Tokuisaki = TorihikisakiMaster,
        /// <summary>
        /// Tokuisaki, just above, equals TorihikisakiMaster (35). Bumon and Tantousha take 13300
        /// and 13301, and Shain equals Tantousha.
        /// </summary>
        Bumon = 13300,
        Tantousha = 13301,
        Shain = Tantousha,
        // S7600 の名前（別名・別の版の値）：仕入帳の明細の区分（雑、諸口（諸雑費）、値引、記事）
        Kokyaku = Zatsu,
        Tekiyo = Service,
        Wari = Nebiki,
        Other = Joho,
        // H7600 の名前（別名・別の版の値）：売上帳の明細の区分（品名、雑（総額手入力）、諸口（マスター割引）、値引（歩引き）、記事（金額手入力））
        通常 = WaribikiKeiyu,
        /// <summary>
        /// 通常, just above, equals WaribikiKeiyu (15), not Shohin; 総額手入力 is Zatsu (2).
        /// </summary>
        総額手入力 = Zatsu,
        マスター割引 = Service,
        歩引き = Nebiki,
        金額手入力 = Joho,
        // S3200 の名前（別名・別の版の値）：発注一覧表での呼び名（差額、小口、記事）と、在庫マスターの商品（新しい値）
        Coarse = CoarseCommerce,
        Petty = PettyCharge,
        Sesho = Joho,
        /// <summary>在庫マスターの商品（単位の欄に「％ﾚｽ」を出します）</summary>
        ZaikoMaster = 7800,
        // S5100 の名前（別名・別の版の値）
        なし = Shohin,
        /// <summary>
        /// なし above equals Shohin (1), and NothingValue equals Joho (12), not None.
        /// </summary>
        NothingValue = Joho,
        IMobile入力 = Joho,
        // H5100 の名前（別名・別の版の値）：基本の商品（数量のある行）、記事（金額のない行）、見本の行
        Kihon = Shohin, Nashi = Shohin,
        /// <summary>
        /// Kihon and Nashi are 1, and TugouMaster below chains through なし to the same value, 1.
        /// </summary>
        Comment = Joho, Shohinmei_Table = Joho,
        /// <summary>見本の行（識別印を付けません）</summary>
        Sample = 23000,
        // S5200 の名前（別名・別の版の値）
        TugouMaster = なし,
    }
}
