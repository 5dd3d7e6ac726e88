/*
 * Holds the message texts for this journal code: one constant, and three methods that build a
 * message by filling a template with string.Format.
 */
using System;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.Client.Journal.N310
{
    static class MessageDefine
    {
        #region メッセージ定義
        /// <summary>
        /// 借方、貸方ともに明細指定時のメッセージを取得します。
        /// </summary>
        public const string NotBothDetailLineSet = "借方科目、貸方科目ともに明細行で指定することはできません。";

        /// <summary>
        /// 科目指定なし時のメッセージを返します。
        /// </summary>
        /// <param name="drCrMode">仕訳モード</param>
        /// <returns>メッセージ</returns>
        public static string NotKmkSelected(DrCrMode drCrMode)
        {
            // The side's label from GetEnumFieldText fills {0}, so one template serves both modes.
            return string.Format("{0}科目を指定してください。", drCrMode.GetEnumFieldText());
        }

        /// <summary>
        /// 中科目指定なし時のメッセージを返します。
        /// </summary>
        /// <param name="drCrMode">仕訳モード</param>
        /// <returns>メッセージ</returns>
        public static string NotCyuSelected(DrCrMode drCrMode)
        {
            // Same pattern as NotKmkSelected, with the mode's label placed before the 中科目 wording.
            return string.Format("{0}中科目を指定してください。", drCrMode.GetEnumFieldText());
        }

        /// <summary>
        /// 中科目に小科目設定済時のメッセージを返します。
        /// </summary>
        /// <param name="row">行番号</param>
        /// <returns>メッセージ</returns>
        public static string NotSetCyuContainSho(int row)
        {
            // The row number goes first and Environment.NewLine splits the text onto a second
            // line; for row 3 the message begins 3行目の.
            return string.Format("{0}行目の中科目には小科目が登録されています。{1}明細行で入力することはできません。", row, Environment.NewLine);
        }
        #endregion
    }
}
