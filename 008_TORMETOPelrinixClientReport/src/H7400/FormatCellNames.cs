/*
 * Lists format cell names for this report, each string produced by nameof so it always equals its
 * identifier. The first group holds titles and captions and the second holds the value cells.
 * Renaming an identifier changes the emitted string as well. The value names read the same as
 * those in TextFileItemNames, while CellNames and ColumnNames spell several differently, for
 * example MisyuZandaka.
 */
namespace TORMETO.Pelrinix.Client.Report.H7400
{
    /// <summary>
    /// 書式セルの名称を保持します。
    /// </summary>
    internal static class FormatCellNames
    {
        /// <summary>キャプション</summary>
        private const string Caption = "Caption";

        /// <summary>
        /// Header-side names come first: the report title, the Key1Title and TitleOther labels,
        /// then the caption cells. Three of these captions end in 2, and eight number the breakdown
        /// columns 1 to 8.
        /// </summary>
        internal const string Title = nameof(Title);
        internal const string Key1Title = nameof(Key1Title);
        internal const string TitleOther = nameof(TitleOther);
        internal const string UriagedakaCaption2 = nameof(UriagedakaCaption2);
        internal const string SyohizeiToCaption2 = nameof(SyohizeiToCaption2);
        internal const string SashihikiZandakaCaption2 = nameof(SashihikiZandakaCaption2);
        internal const string NyukinUchiwake1Caption = nameof(NyukinUchiwake1Caption);
        internal const string NyukinUchiwake2Caption = nameof(NyukinUchiwake2Caption);
        internal const string NyukinUchiwake3Caption = nameof(NyukinUchiwake3Caption);
        internal const string NyukinUchiwake4Caption = nameof(NyukinUchiwake4Caption);
        internal const string NyukinUchiwake5Caption = nameof(NyukinUchiwake5Caption);
        internal const string NyukinUchiwake6Caption = nameof(NyukinUchiwake6Caption);
        internal const string NyukinUchiwake7Caption = nameof(NyukinUchiwake7Caption);
        internal const string NyukinUchiwake8Caption = nameof(NyukinUchiwake8Caption);
        internal const string TegataZandakaCaption = nameof(TegataZandakaCaption);

        /// <summary>
        /// Value-side names follow, one per amount in the row. ZeiUchiwakeCaption is a caption
        /// placed among them, and ZeikomiUriage is shorter than the ColumnNames form
        /// ColZeikomiUriagedaka.
        /// </summary>
        internal const string KurikoshiZandaka = nameof(KurikoshiZandaka);
        internal const string NyukinUchiwake1 = nameof(NyukinUchiwake1);
        internal const string NyukinUchiwake2 = nameof(NyukinUchiwake2);
        internal const string NyukinUchiwake3 = nameof(NyukinUchiwake3);
        internal const string NyukinUchiwake4 = nameof(NyukinUchiwake4);
        internal const string NyukinUchiwake5 = nameof(NyukinUchiwake5);
        internal const string NyukinUchiwake6 = nameof(NyukinUchiwake6);
        internal const string NyukinUchiwake7 = nameof(NyukinUchiwake7);
        internal const string NyukinUchiwake8 = nameof(NyukinUchiwake8);
        internal const string NyukinGokei = nameof(NyukinGokei);
        internal const string MikaisyuZandaka = nameof(MikaisyuZandaka);
        internal const string Uriagedaka = nameof(Uriagedaka);
        internal const string ZeiUchiwakeCaption = nameof(ZeiUchiwakeCaption);
        internal const string SyohizeiTo = nameof(SyohizeiTo);
        internal const string ZeikomiUriage = nameof(ZeikomiUriage);
        internal const string UchiSyohizeiTo = nameof(UchiSyohizeiTo);
        internal const string SashihikiZandaka = nameof(SashihikiZandaka);
        internal const string TegataZandaka = nameof(TegataZandaka);
        internal const string UriageSaiken = nameof(UriageSaiken);
    }
}
