/*
 * Holds the state the journal screen keeps about slips: the search condition, the number of the
 * slip shown before editing, and the date of the last saved slip. A new search condition starts
 * with widest-range Between filters on input time, date, number and amount. ShowMainFormException
 * shows an exception from a worker thread on the main form's thread.
 */
using System;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.UITools;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 仕訳の画面のコントローラの、伝票の検索条件・伝票番号・登録した日付と、別スレッドの例外の表示です。
    /// </summary>
    public abstract partial class JournalControllerCore
    {
        /// <summary>伝票の検索条件（InitSearchCondition で初期化します）</summary>
        public BEInputSlipCondition SearchCondition { get; protected set; } = CreateSearchCondition();

        /// <summary>表示した伝票の（変更前の）伝票番号</summary>
        public int JournalNumberOriginal { get; protected set; }

        /// <summary>最後に登録した伝票の日付</summary>
        public IntDate LastJournalDate { get; set; }

        /// <summary>伝票の検索条件を初期化します（入力日時はすべて）。</summary>
        public virtual void InitSearchCondition()
        {
            // A fresh condition replaces the old one, so any ranges the dialogs narrowed are
            // dropped.
            this.SearchCondition = CreateSearchCondition();
        }

        /// <summary>
        /// This is static so the property initializer can call it before any instance state exists.
        /// </summary>
        private static BEInputSlipCondition CreateSearchCondition()
        {
            var condition = new BEInputSlipCondition();
            // The IntDate bounds are cast to DateTime because the input-time collection holds
            // DateTime values. Every timestamp then lies between them.
            condition.InputDateTimeCollection.Add((DateTime)IntDate.MinDate);
            condition.InputDateTimeCollection.Add((DateTime)IntDate.MaxDate);
            condition.DateCollection.Add(IntDate.MinDate);
            condition.DateCollection.Add(IntDate.MaxDate);
            // The search dialogs read and write the slip number and amount ranges at [0] and [1] too (amounts within their box).
            condition.NumberCollection.AddRange(new[] { 1, 99999 });
            condition.MoneyCollection.AddRange(new[] { -9999999999m, 99999999999m });
            // The ranges narrow the search once the dialogs put their own bounds at [0] and [1].
            condition.InputDateTimeOperator = WhereQueryOperator.Between;
            condition.DateOperator = WhereQueryOperator.Between;
            condition.NumberOperator = WhereQueryOperator.Between;
            condition.MoneyOperator = WhereQueryOperator.Between;
            return condition;
        }

        /// <summary>固定マスタを（会社・ユーザーは読み直さずに）読み込みます。</summary>
        public void LoadMaster(bool loadFixMaster)
        {
            // Passing false reloads masters without rereading the company and area users.
            this.LoadMaster(loadFixMaster, false);
        }

        /// <summary>別スレッド（登録のワーカー）で起きた例外を画面で知らせます。</summary>
        protected void ShowMainFormException(Exception exception)
        {
            if (exception == null)
            {
                return;
            }
            // The lambda captures the exception so the same message can run on whichever thread
            // owns the form.
            Action show = () => TormetoMessageBox.ShowExclamation(m_MainForm, exception.Message, m_MainForm.ProgramName);
            if (m_MainForm.InvokeRequired)
            {
                // Control.Invoke is synchronous, so the worker waits until the message box is
                // closed.
                m_MainForm.Invoke(show);
            }
            else
            {
                show();
            }
        }
    }
}
