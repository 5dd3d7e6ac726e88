/*
 * Names the items written to a text file, each value taken from nameof so it equals its
 * identifier. The key codes and names, the DataKubun subtotal flag, and the Tokuisaki code and
 * names come first, then the amounts. From KurikoshiZandaka to the end, the strings are the same
 * as those in FormatCellNames.
 */
namespace TORMETO.Pelrinix.Client.Report.H7400
{
    /// <summary>
    /// テキスト出力項目名を保持します。
    /// </summary>
    internal static class TextFileItemNames
    {
        // 書式情報定義の帳票明細の列の名称

        // Key1コード
        internal const string Key1Code = nameof(Key1Code);

        // Key1名
        internal const string Key1Mei1 = nameof(Key1Mei1);

        // Key2コード
        internal const string Key2Code = nameof(Key2Code);

        // Key2名
        internal const string Key2Mei1 = nameof(Key2Mei1);

        // 小計区分
        internal const string DataKubun = nameof(DataKubun);

        // 得意先
        internal const string TokuisakiCode = nameof(TokuisakiCode);

        /// <summary>
        /// The Tokuisaki name is carried in two parts, TokuisakiMei1 and TokuisakiMei2, after the
        /// code.
        /// </summary>
        internal const string TokuisakiMei1 = nameof(TokuisakiMei1);

        internal const string TokuisakiMei2 = nameof(TokuisakiMei2);

        // 繰越残高、各種明細
        internal const string KurikoshiZandaka = nameof(KurikoshiZandaka);

        /// <summary>
        /// Eight numbered breakdown items, NyukinUchiwake1 to NyukinUchiwake8, are followed by
        /// their total NyukinGokei.
        /// </summary>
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

        // 売掛金残高計算名
        internal const string Uriagedaka = nameof(Uriagedaka);

        /// <summary>
        /// Unlike ColumnNames.ZeinukiUriagedaka, the amount before SyohizeiTo is named plainly
        /// Uriagedaka here.
        /// </summary>
        internal const string SyohizeiTo = nameof(SyohizeiTo);

        internal const string ZeikomiUriage = nameof(ZeikomiUriage);

        internal const string UchiSyohizeiTo = nameof(UchiSyohizeiTo);

        internal const string SashihikiZandaka = nameof(SashihikiZandaka);

        internal const string TegataZandaka = nameof(TegataZandaka);

        /// <summary>
        /// UriageSaiken closes the list, as it closes ColumnNames.
        /// </summary>
        internal const string UriageSaiken = nameof(UriageSaiken);
    }
}
