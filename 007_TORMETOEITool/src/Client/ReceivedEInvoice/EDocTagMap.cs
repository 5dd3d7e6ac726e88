namespace TORMETO.EITool.Client.ReceivedEInvoice {
    /// <summary>
    /// ｅ文書タグ名定義マップ
    /// </summary>
    public class EDocTagMap {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EDocTagMap(){ }

        /// <summary> 証憑種類         : ２００１００３以外 : 請求書（標準項目） </summary>
        public const string Type = "証憑種類";
        /// <summary> 送信元事業者名    : はい               : 請求書（標準項目） </summary>
        public const string BusinessRegistrationName = "送信元事業者名";
        /// <summary> 送信元登録番号    : はい               : 請求書（標準項目） </summary>
        public const string BusinessRegistrationNumber = "送信元登録番号";
        /// <summary> 請求日（請求年月日）: はい            : 請求書（標準項目） </summary>
        public const string ClaimDate = "請求日";
        /// <summary> 請求金額（消費税額込み）: はい        : 請求書（標準項目）: 【2003/4/1以前のデータも記載する場合は記入不要】 ：計＝軽８％課税＋軽八消費税＋１０％課税＋１０％消費税＋非課税金額 </summary>
        public const string Amount = "請求金額";
        /// <summary> 軽８％課税金額 : 軽８％が発生する条件の時はい 請求書（標準項目）：【2003/4/1以前のデータも記載する場合は記入不要】税抜集計 </summary>
        public const string ReducedEightPercentAmount = "軽8％課税金額";
        /// <summary> 軽８％消費税  : 軽８％が発生する条件の時はい 請求書（標準項目） </summary>
        public const string ReducedEightPercentTax = "軽8％消費税";
        /// <summary> １０％課税金額: １０％が発生する条件の時はい 請求書（標準項目）：【2003/4/1以前のデータも記載する場合は記入不要】税抜集計 </summary>
        public const string StandardTenPercentAmount = "10％課税金額";
        /// <summary> １０％消費税 : １０％が発生する条件の時はい 請求書（標準項目） </summary>
        public const string StandardTenPercentTax = "10％消費税";
        /// <summary> 非課税金額  :                   : 請求書（標準項目） </summary>
        public const string TaxExemptAmount = "非課税金額";
        /// <summary> 保存区分 : ２００２０３０２の時はい : 請求書（原本） </summary>
        public const string StorageCategory = "保存区分";
    }
}
