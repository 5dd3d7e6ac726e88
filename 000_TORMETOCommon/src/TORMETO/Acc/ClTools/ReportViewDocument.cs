/*
 * Tracks a view document's lifecycle: BeginCreateReport marks it CreateReport, Completed sets it
 * to Complete or Canceled depending on Canceled, and InitializeView returns it to None.
 * AddResultObject casts an untyped result to T and passes it to AddResult.
 */
using System;
using TORMETO.ClientTemplates.OutputClients;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 会計の集計画面（ReportOutputMainFormBase）が表示する集計結果のドキュメントの基本クラスです。
    /// 結果の受け取りと表示用への変換（ConvertView）は ViewDocument&lt;T&gt; のもので、ここでは状態と行の数を持ちます。
    /// </summary>
    /// <typeparam name="T">集計結果の型</typeparam>
    public abstract class ReportViewDocument<T> : ViewDocument<T>, IAccViewDocument
    {
        private ViewDocumentState m_State;

        protected ReportViewDocument()
        {
            // Registered in the constructor, so it runs before handlers added later, such as the
            // main form's, and they see the final State.
            this.Completed += (sender, e) => m_State = this.Canceled ? ViewDocumentState.Canceled : ViewDocumentState.Complete;
        }

        /// <summary>状態</summary>
        public ViewDocumentState State
        {
            get { return m_State; }
        }

        /// <summary>表示する行の数</summary>
        public abstract int DataRowCount { get; }

        public override void InitializeView()
        {
            m_State = ViewDocumentState.None;
            base.InitializeView();
        }

        public void BeginCreateReport()
        {
            m_State = ViewDocumentState.CreateReport;
        }

        public void AddResultObject(object entities)
        {
            // A non-null object that is not a T makes the cast throw InvalidCastException.
            this.AddResult((T)entities);
        }

        /// <summary>
        /// 入れた集計結果を表示用に変えます。集計結果をコントローラの ReflectedViewDocument で直接受け取るドキュメントは
        /// AddResult を使わないので、変えるものはありません（AddResult で受け取るドキュメントがオーバーライドします）。
        /// </summary>
        protected override void ConvertView(System.Collections.Generic.Queue<T> queuedEntities)
        {
        }
    }
}
