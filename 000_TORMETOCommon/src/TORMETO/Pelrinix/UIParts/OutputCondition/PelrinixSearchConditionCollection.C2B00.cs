/*
 * Relays focus entering and leaving each row's text input as this collection's TextBoxEnter and
 * TextBoxLeave events, so subscribers get the row as sender instead of the inner text box.
 */
using System;

namespace TORMETO.Pelrinix.UIParts.OutputCondition
{
    public partial class PelrinixSearchConditionCollection
    {
        /// <summary>行の文字列の入力欄にフォーカスが入ったときに起きます（sender はその行）。</summary>
        public event EventHandler<EventArgs> TextBoxEnter;

        /// <summary>行の文字列の入力欄からフォーカスが出たときに起きます（sender はその行）。</summary>
        public event EventHandler<EventArgs> TextBoxLeave;

        /// <summary>行の文字列の入力欄の出入りを、行を sender にしてこのコレクションのイベントで知らせます。</summary>
        private void HookTextBox(PelrinixSearchCondition condition)
        {
            // The lambdas capture condition, which is what lets handlers tell which row fired;
            // with no subscriber the null-conditional call does nothing.
            condition.TextBoxControl.Enter += (sender, e) => this.TextBoxEnter?.Invoke(condition, e);
            condition.TextBoxControl.Leave += (sender, e) => this.TextBoxLeave?.Invoke(condition, e);
        }
    }
}
