/*
 * Builds condition error texts by putting a fixed label for single or range/individual conditions
 * before an exception's message. Each text ends with two line breaks, so several results can be
 * concatenated with a blank line between each.
 */
using System;


namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// メッセージツール
    /// </summary>
    internal static class MessageTool
    {
        #region 変数

        /// <summary>
        /// 改行
        /// </summary>
        private static readonly string DoubleBreak = Environment.NewLine + Environment.NewLine;

        #endregion

        #region エラーメッセージ作成

        /// <summary>
        /// 単一指定条件のエラーメッセージを作成します。
        /// </summary>
        /// <param name="ex">エラーメッセージの詳細</param>
        /// <returns>エラーメッセージ</returns>
        internal static string CreateConditionErrorMessageSingle(Exception ex)
        {
            // The label comes first and reads into the exception message; the result always ends
            // with two Environment.NewLine sequences.
            return ErrorMessageSingle + ex.Message + DoubleBreak;
        }

        /// <summary>
        /// 単一指定条件のエラーメッセージ
        /// </summary>
        private const string ErrorMessageSingle = "単一指定の";

        /// <summary>
        /// 個別指定条件のエラーメッセージを作成します。
        /// </summary>
        /// <param name="ex">エラーメッセージの詳細</param>
        /// <returns>エラーメッセージ</returns>
        internal static string CreateConditionErrorMessageIndividual(Exception ex)
        {
            // Same layout as the single-condition text, differing only in the leading label.
            return ErrorMessageIndividual + ex.Message + DoubleBreak;
        }

        /// <summary>
        /// 範囲・個別指定条件のエラーメッセージ
        /// </summary>
        private const string ErrorMessageIndividual = "範囲・個別指定の";

        #endregion
    }
}
