namespace TORMETO.Pelrinix.Client.Report.S7600
{
    /// <summary>
    /// 設計書コードの定数定義クラス
    /// </summary>
    static class DesignItemFormat
    {
       /// <summary>消費税額の書式</summary>
       public const string Tax = "Z.9";
       
       /// <summary>
       /// 課税区分が「対象外」もしくは「非課税」の時の書式．符号無し
       /// </summary>
       public const string SotoZei = "<S,SSS,SSS,SS9>";

       /// <summary>
       /// 課税区分が「課税」で、且つ「内税」の場合の書式．括弧（符号無し）
       /// </summary>
       public const string UchiZei = "(S,SSS,SSS,SS9)";

       /// <summary>
       /// 調整額の書式．符号つき出力
       /// </summary>
       public const string Choseigaku = "{S,SSS,SSS,SS9}";

       /// <summary>
       /// 税額用の書式．符号つき出力
       /// </summary>
       public const string KikanGaiChoseigaku = "[S,SSS,SSS,SS9]";

       /// <summary>
       /// 調整額用書式．符号つき出力かつ印刷時半角スペース埋め
       /// </summary>
       public const string ChoseigakuSpace = "{S,SSS,SSS,SS9}&nbsp";

       /// <summary>
       /// 税額用書式．符号つき出力かつ印刷時半角スペース埋め
       /// </summary>
       public const string KikanGaiChoseigakuSpace = "[S,SSS,SSS,SS9]&nbsp";

       /// <summary>
       /// 課税区分が「対象外」もしくは「非課税」の時、且つ伝票調整額の場合の書式．符号なし入金マーク付き
       /// </summary>
       public const string SotoZeigakuChoseigakuIn = "ZZZ,ZZ9*";

       /// <summary>
       /// 課税区分が「対象外」もしくは「非課税」の時の書式．符号なし、印刷時半角スペース埋め
       /// </summary>
       public const string SotoZeigakuSpace = "ZZZ,ZZ9&nbsp";

       /// <summary>
       /// 課税区分が「課税」で、且つ「内税」の場合、且つ伝票調整額の場合の書式．符号なし入金マーク付き
       /// </summary>
       public const string UchiZeigakuChoseigakuIn = "(S,SSS,SSS,SS9)*";

       /// <summary>
       /// 課税区分が「課税」で、且つ「内税税込」の時の書式．印刷時半角スペース埋め
       /// </summary>
       public const string UchiZeigakuSpace = "(S,SSS,SSS,SS9)&nbsp";
    }
}
