/*
 * ErrCheckItem checks every row in order. A row is skipped if it has no item chosen or if either
 * bound is empty; otherwise its bounds are compared as text. At the first row whose start sorts
 * after its end, it can show that row's message, then focuses the row and returns false, so later
 * rows are not checked. Example: From "100" and To "020" fail. The comparison is ordinal, so From
 * "9" and To "10" also fail, because '9' sorts after '1'.
 */
using System;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.UIParts.OutputCondition
{
    public partial class PelrinixMultiOutputRange
    {
        /// <summary>部品の見出し（メッセージの見出しに使います）</summary>
        public string ControlText { get; set; }

        /// <summary>１段目の範囲が正しくないときのメッセージ（空なら既定のメッセージ）</summary>
        public string ErrMsgCmb1 { get; set; }

        /// <summary>２段目の範囲が正しくないときのメッセージ</summary>
        public string ErrMsgCmb2 { get; set; }

        /// <summary>３段目の範囲が正しくないときのメッセージ</summary>
        public string ErrMsgCmb3 { get; set; }

        /// <summary>４段目の範囲が正しくないときのメッセージ</summary>
        public string ErrMsgCmb4 { get; set; }

        /// <summary>５段目の範囲が正しくないときのメッセージ</summary>
        public string ErrMsgCmb5 { get; set; }

        /// <summary>
        /// 項目を選んだ段の範囲を調べます。開始と終了の両方があって開始が終了より後なら正しくありません
        /// （メッセージを出すなら出して、その段の開始の欄に移ります）。
        /// </summary>
        /// <param name="showMessage">メッセージを出すなら true</param>
        /// <returns>すべての段が正しければ true</returns>
        public bool ErrCheckItem(bool showMessage)
        {
            // Messages are matched to rows by position; rows after the fifth always get the
            // default text.
            string[] messages = { this.ErrMsgCmb1, this.ErrMsgCmb2, this.ErrMsgCmb3, this.ErrMsgCmb4, this.ErrMsgCmb5 };
            for (int index = 0; index < this.Rows.Count; index++)
            {
                PelrinixMultiOutputRangeRow row = this.Rows[index];
                if (row.SelectID == KomokuID.None || string.IsNullOrEmpty(row.FromCodeText) || string.IsNullOrEmpty(row.ToCodeText))
                {
                    continue;
                }
                if (string.CompareOrdinal(row.FromCodeText, row.ToCodeText) > 0)
                {
                    if (showMessage)
                    {
                        string message = index < messages.Length && !string.IsNullOrEmpty(messages[index]) ? messages[index] : "出力範囲の開始が終了より後になっています。";
                        // The dialog is owned by the containing form, and a null ControlText is
                        // shown as an empty caption.
                        TormetoMessageBox.ShowExclamation(this.FindForm(), message, this.ControlText ?? string.Empty);
                    }
                    // Focus moves to the failing row so the user can correct it.
                    row.Focus();
                    return false;
                }
            }
            return true;
        }
    }
}
