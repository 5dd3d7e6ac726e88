namespace TORMETO.Pelrinix.Client.Report.H6F00
{
    /// <summary>
    /// Name constants for the H6F00 report; most equal their own identifier through nameof, so
    /// renaming a member also changes the string the layout and data binding look up. The row names
    /// instead carry fixed literals that differ from the member names.
    /// </summary>
    public static class OutputItemNames
    {
        // 　帳票の明細行の列であし
        /// <summary>　列：伝票No.</summary>
        public const string ColDenpyoNo = nameof(ColDenpyoNo);
        /// <summary>　列：科目コード</summary>
        public const string ColKey1Code = nameof(ColKey1Code);
        /// <summary>　列：科目名１</summary>
        public const string ColKey1Mei1 = nameof(ColKey1Mei1);
        /// <summary>　列：科目名２</summary>
        public const string ColKey1Mei2 = nameof(ColKey1Mei2);
        /// <summary>　列：補助科目コード</summary>
        public const string ColKey2Code = nameof(ColKey2Code);
        /// <summary>　列：補助科目名１</summary>
        public const string ColKey2Mei1 = nameof(ColKey2Mei1);
        /// <summary>　列：補助科目名２</summary>
        public const string ColKey2Mei2 = nameof(ColKey2Mei2);
        /// <summary>　列：計算会社</summary>
        public const string ColKessaikaisya = nameof(ColKessaikaisya);
        /// <summary>　列：相手先</summary>
        public const string ColTokuisaki = nameof(ColTokuisaki);
        /// <summary>　列：売上額</summary>
        public const string ColUriagegaku = nameof(ColUriagegaku);
        /// <summary>　列：算出手数料</summary>
        public const string ColFee = nameof(ColFee);
        /// <summary>　列：消費税区分</summary>
        public const string ColSyohizei = nameof(ColSyohizei);
        /// <summary>　列：税抜額</summary>
        public const string ColSotozeigaku = nameof(ColSotozeigaku);
        /// <summary>　列：内税額</summary>
        public const string ColUchizeigaku = nameof(ColUchizeigaku);
        /// <summary>　列：摘要名</summary>
        public const string ColTekiyo = nameof(ColTekiyo);

        // 　明細行であし
        /// <summary>　行：補助科目名</summary>
        public const string RowKey2Mei = "RowKey2";
        /// <summary>　行：明細行</summary>
        public const string RowMeisai = "RowDefault";
        /// <summary>　行：科目合計行</summary>
        public const string RowKey1Total1 = "RowKey1Total";
        /// <summary>　行：科目合計行２</summary>
        public const string RowKey1Total2 = "RowKey1Total2";
        /// <summary>　行：補助科目合計行</summary>
        public const string RowKey2Total1 = "RowKey2Total";
        /// <summary>　行：補助科目合計行２</summary>
        public const string RowKey2Total2 = "RowKey2Total2";
        /// <summary>　行：会社合計行</summary>
        public const string RowKey3Total1 = "RowKey3Total";
        /// <summary>　行：会社合計行２</summary>
        public const string RowKey3Total2 = "RowKey3Total2";
        /// <summary>　行：期間合計行</summary>
        public const string RowKikanTotal1 = "RowKikanTotal";
        /// <summary>　行：期間合計行２</summary>
        public const string RowKikanTotal2 = "RowKikanTotal2";

        // その他
        // ラベルの名前であし
        /// <summary>　ラベル：科目名タイトル</summary>
        public const string Key1Title = "Key1Title";
        /// <summary>　ラベル：補助科目名タイトル</summary>
        public const string Key2Title = "Key2Title";
        /// <summary>　ラベル：タイトル（その他）</summary>
        public const string HaniTitle = "TitleOther";
        /// <summary>　ラベル：科目計</summary>
        public const string Key1TotalCaption = "Key1TotalCaption";
        /// <summary>　ラベル：補助科目計</summary>
        public const string Key2TotalCaption = "Key2TotalCaption";
        /// <summary>　ラベル：会社計</summary>
        public const string Key3TotalCaption = "Key3TotalCaption";

        // 以下、「開始終了日付から呼び出し」の名前であし
        /// <summary>　値：決済日</summary>
        public const string Kessaibi = nameof(Kessaibi);

        /// <summary>取引日</summary>
        public const string Uriagebi = nameof(Uriagebi);

        // データベースから呼び出し
        // コードと名称をセットで呼び出す場合はクエリ名+1、+2であし
        /// <summary>　値：相手先１</summary>
        public const string Tokuisaki1 = nameof(Tokuisaki1);
        /// <summary>　値：相手先２</summary>
        public const string Tokuisaki2 = nameof(Tokuisaki2);
        /// <summary>　値：計算会社１</summary>
        public const string Kessaikaisya1 = nameof(Kessaikaisya1);
        /// <summary>　値：計算会社２</summary>
        public const string Kessaikaisya2 = nameof(Kessaikaisya2);
        /// <summary>　値：消費税１</summary>
        public const string Syohizei1 = nameof(Syohizei1);
        /// <summary>　値：消費税２</summary>
        public const string Syohizei2 = nameof(Syohizei2);

        // 算出項目であし
        /// <summary>算出手数料（税抜）</summary>
        public const string FeeSotoZeigaku = nameof(FeeSotoZeigaku);

        /// <summary>算出手数料（内税金額）</summary>
        public const string FeeUchiZeigaku = nameof(FeeUchiZeigaku);

        // 小計区分（0：明細行、1：集計行）
        public const string DataKubun = nameof(DataKubun);
        // 件数であし
        /// <summary>　値：件数</summary>
        public const string Kensu = nameof(Kensu);
    }
}
