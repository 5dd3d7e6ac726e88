/*
 * User-facing message texts for the N150 screens, kept as constants and read-only strings. The
 * first four embed "\r\n" directly. The last two are static readonly because their text joins
 * Environment.NewLine, which is not a compile-time constant and uses the platform line break.
 */
using System;

namespace TORMETO.Acc.Client.Journal.N150
{
    internal static class DefMessage
    {
        internal const string MismatchingPeriod = "月度範囲が会計期間と一致していません。";
        internal const string CheckMonthPeriod = "月度範囲が正しく設定されていません。\r\n月度範囲を確認してください。";
        internal const string AutoAdjust = "会計期間が変更されました。\r\n月度範囲を自動設定してもよろしいですか？";
        internal const string NotExistSafeCompTerm = "有効な決算期数が存在しません。\r\n過年度会計期間の設定を行なってください。";

        internal static readonly string DeleteAllStart = "表示されている過年度実績データをすべて削除しますか？"
            + Environment.NewLine + Environment.NewLine + "はい      ：すべてを削除します。" + Environment.NewLine + "いいえ    ：処理を中止します。";

        internal static readonly string CalculateFromDataAreaInTax = "過年度実績データを再集計する際の消費税の更新方法は税抜更新でよろしいですか？" + Environment.NewLine + "税抜更新の場合は [はい] を、税込更新の場合は [いいえ] を押してください。";
    }
}
