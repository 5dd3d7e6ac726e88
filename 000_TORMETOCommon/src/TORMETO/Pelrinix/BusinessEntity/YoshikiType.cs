/*
 * Statement layout: 0 for no layout, 1 for the fixed form, and 23000 to 23022 for invoice layouts.
 * Every value in that range is distinct, so none of them compares equal to 0 or 1. Kakuryo is the
 * only alias, and it aliases NotSet.
 */
namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 明細書の様式（自由な設計書・帳票定型）です。
    /// </summary>
    public enum YoshikiType
    {
        /// <summary>様式の指定なし（設計書のとおり）</summary>
        NotSet = 0,

        /// <summary>帳票定型（専用用紙）</summary>
        帳票定型 = 1,
        // H5100 の名前（別名・別の版の値）：請求書の様式（画面の表し方・印刷の様式）
        /// <summary>明細（品名ごと。得意先ごとのものは Tokuisaki～）</summary>
        Detail = 23000, TokuisakiDetail = 23020,
        /// <summary>伝票の合計</summary>
        Gokei = 23001, TokuisakiGokei = 23021,
        /// <summary>売上高</summary>
        Uriage = 23002, TokuisakiUriage = 23022,
        /// <summary>請求一覧表から開く請求書</summary>
        Open = 23003,
        /// <summary>内訳書</summary>
        Utiwake = 23004,
        /// <summary>内訳書２</summary>
        Utiwake2 = 23005,
        // 以下は請求書の印刷の様式の、別の版の名前です（それぞれ別の値。この版の様式番号 SeikyuYoshiki とは別に持ちます）。
        /// <summary>品名の様式（１・２）</summary>
        Simaiwake = 23006,
        /// <summary>
        /// Each member of a commented pair has its own value. For example, Simaiwake2 is 23007, not
        /// an alias of Simaiwake at 23006.
        /// </summary>
        Simaiwake2 = 23007,
        /// <summary>伝票の様式（３・４）</summary>
        Simaiwake3 = 23008,
        Simaiwake4 = 23009,
        /// <summary>連続用紙の様式</summary>
        RENRAN = 23010,
        RENBAN = 23011,
        /// <summary>単票の明細の様式（全体・半分）</summary>
        TANMEISAI = 23012,
        TANMEISAI_HALF = 23013,
        /// <summary>項目を選ぶ様式</summary>
        YoshikiItem = 23014,
        /// <summary>
        /// This shares the summary above but is one higher, so 23014 and 23015 are different
        /// layouts.
        /// </summary>
        YoshikiSokusaihoujinOrJigyoushajigyousho = 23015,
        /// <summary>品名の様式</summary>
        YoshikiIppanHinmei = 23016,
        YoshikiKizokuuriHinmei = 23017,
        /// <summary>金額の様式</summary>
        YoshikiIppanKingaku = 23018,
        YoshikiKizokuuriKingaku = 23019,
        // S5200 の名前（別名・別の版の値）：帳票定型でない様式
        Kakuryo = NotSet,
    }
}
