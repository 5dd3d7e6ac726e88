using System;

namespace TORMETO.Acc.Client.Journal.NH30
{
    /// <summary>
    /// メッセージ集
    /// </summary>
    static class DefMessage
    {
        /// <summary>
        /// メッセージ 月度範囲が会計期間と一致していません。
        /// </summary>
        internal const string MismatchingPeriod = "月度範囲が会計期間と一致していません。";
        /// <summary>
        /// メッセージ 月度範囲が正しく設定されていません。
        /// </summary>
        internal const string CheckMonthPeriod = "月度範囲が正しく設定されていません。\r\n月度範囲を確認してください。";
        /// <summary>
        /// メッセージ 会計期間が変更されました。
        /// </summary>
        internal const string AutoAdjust = "会計期間が変更されました。\r\n月度範囲を自動設定してもよろしいですか？";
        /// <summary>
        /// メッセージ 会計期間が存在しません
        /// </summary>
        internal const string NotExistSafeCompTerm = "有効な決算期数が存在しません。\r\n過年度会計期間の設定を行なってください。";
        /// <summary>
        /// 「すべて削除」の場合のメッセージ
        /// </summary>
        internal static readonly string DeleteAllStart = "表示されている内部取引消去調整入力データをすべて削除しますか？" + Environment.NewLine + Environment.NewLine +
                                                       "はい      ：すべてを削除します。" + Environment.NewLine +
                                                       "いいえ    ：処理を中止します。";

    }
}
