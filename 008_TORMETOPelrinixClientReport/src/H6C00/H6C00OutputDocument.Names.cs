namespace TORMETO.Pelrinix.Client.Report.H6C00
{
    partial class H6C00OutputDocument
    {
        /// <summary>
        /// 印刷の書式（TORMETO.Pelrinix.H6C00.OutputDesign）の行の種類の名前です。
        /// </summary>
        internal static class RowType
        {
            /// <summary>得意先の見出し</summary>
            public const string RowKey2 = FormatRowType.TokuisakiMei;
            /// <summary>納入先の見出し</summary>
            public const string RowKey3 = FormatRowType.NonyusakiMei;
            /// <summary>明細（伝票の先頭の行：日付・伝票No・部門・担当・摘要）</summary>
            public const string RowDefault = FormatRowType.Default;
            /// <summary>明細（商品の行）</summary>
            public const string RowDefault2 = FormatRowType.Default2;
            /// <summary>明細の規格・色・サイズ</summary>
            public const string RowDefault3 = FormatRowType.Default3;
            /// <summary>伝票の消費税等</summary>
            public const string RowDefault4 = FormatRowType.Default4;
            /// <summary>明細の商品名２</summary>
            public const string RowDefault_SyohinMei2 = FormatRowType.DefaultSyohinMei2;
            /// <summary>伝票の計（摘要・スポット名・合計金額）</summary>
            public const string RowDenTotal = FormatRowType.DenTotal;
            /// <summary>納入先の計</summary>
            public const string RowKey3Total = FormatRowType.NonyusakiTotal;
            /// <summary>得意先の計</summary>
            public const string RowKey2Total = FormatRowType.TokuisakiTotal;
            /// <summary>計（Excel：どの計も一つの行）</summary>
            public const string RowKeyTotal = FormatRowType.KeyTotal;
            /// <summary>キー１の計</summary>
            public const string RowKey1Total = FormatRowType.Key1Total;
            /// <summary>期間の消費税等</summary>
            public const string RowKikanZei = FormatRowType.KikanZei;
            /// <summary>期間合計</summary>
            public const string RowKikanTotal = FormatRowType.KikanTotal;
            /// <summary>計の上の罫線</summary>
            public const string RowTotalLine = FormatRowType.TotalLine;
            /// <summary>空行</summary>
            public const string RowBlank = "RowBlank";
        }

        /// <summary>
        /// 印刷の書式の見出し（ページ）の項目の名前です。
        /// </summary>
        internal static class Caption
        {
            /// <summary>キー１の見出し（分類名：コード 名称）</summary>
            public const string Key1Title = "Key1Title";
            /// <summary>売上日の範囲</summary>
            public const string TitleOther = "TitleOther";
            /// <summary>部門・担当・摘要の見出し</summary>
            public const string Bumon_Tanto_TekiyoCaption = "Bumon_Tanto_TekiyoCaption";
            /// <summary>商品の見出し</summary>
            public const string HinmeiCaption = "HinmeiCaption";
        }
    }
}
