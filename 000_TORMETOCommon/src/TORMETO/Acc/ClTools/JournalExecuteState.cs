/*
 * Carries one output run: the journal IDs and output condition fixed at construction, plus the
 * output method, the engine object and the progress dialog context that are set later.
 * TargetDocument and WaitDialogStyleChange read those settable members, so they return null or do
 * nothing until Target or WaitContext is set.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using TORMETO.Acc.ClCommon;
using TORMETO.BaseFramework;
using TORMETO.OutputTools;
using TORMETO.UITools;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 伝票の出力（進捗画面の処理）の状態です。出力する伝票、出力条件、出力方法と出力エンジンを持ちます。
    /// </summary>
    public class JournalExecuteState
    {
        /// <param name="journalIdList">出力する伝票の ID</param>
        /// <param name="outputCondition">出力条件</param>
        public JournalExecuteState(List<int> journalIdList, OutputConditionEx outputCondition)
        {
            this.JournalIdList = journalIdList;
            this.OutputCondition = outputCondition;
        }

        /// <summary>出力する伝票の ID</summary>
        public List<int> JournalIdList { get; private set; }

        /// <summary>出力条件</summary>
        public OutputConditionEx OutputCondition { get; private set; }

        /// <summary>出力方法</summary>
        public OutputMethodType MethodType { get; set; }

        /// <summary>出力エンジン</summary>
        public object Target { get; set; }

        /// <summary>進捗画面（実行中のみ）</summary>
        public WaitContext WaitContext { get; set; }

        /// <summary>出力エンジンの出力ドキュメント</summary>
        public OutputDocument TargetDocument()
        {
            // Target is typed as object, so any value that is not an OutputEngine yields null.
            OutputEngine engine = this.Target as OutputEngine;
            return engine == null ? null : engine.Document;
        }

        /// <summary>進捗画面の進み具合の表示を変えます。</summary>
        public void WaitDialogStyleChange(ProgressBarStyle style)
        {
            if (this.WaitContext != null && this.WaitContext.Owner != null)
            {
                WaitDialog dialog = this.WaitContext.Owner;
                // From a worker thread, the change is queued on the dialog's UI thread with
                // BeginInvoke and applied later without waiting; otherwise, including before the
                // handle exists, it is set directly.
                if (dialog.IsHandleCreated && dialog.InvokeRequired)
                {
                    dialog.BeginInvoke((MethodInvoker)delegate { dialog.ProgressBarStyle = style; });
                }
                else
                {
                    dialog.ProgressBarStyle = style;
                }
            }
        }
    }
}
