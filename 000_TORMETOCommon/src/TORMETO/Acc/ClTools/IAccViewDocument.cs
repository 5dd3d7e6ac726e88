using System;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 会計の集計画面が表示する集計結果のドキュメントです（ReportViewDocument&lt;T&gt;）。
    /// コントローラ（ReportOutputControllerBaseEx）が作業スレッドで結果を入れて終わりを知らせ、メイン画面が Completed で表示します。
    /// </summary>
    public interface IAccViewDocument
    {
        /// <summary>表示を始めからにしたとき</summary>
        event EventHandler Cleared;

        /// <summary>集計が終わった（取り消した）とき</summary>
        event EventHandler Completed;

        /// <summary>状態</summary>
        ViewDocumentState State { get; }

        /// <summary>表示する行の数</summary>
        int DataRowCount { get; }

        /// <summary>表示を始めからにします（入れた結果を捨てます）。</summary>
        void InitializeView();

        /// <summary>集計を始めたことを知らせます。</summary>
        void BeginCreateReport();

        /// <summary>集計結果を入れます（型はドキュメントの結果の型）。</summary>
        void AddResultObject(object entities);

        /// <summary>集計の終わりを知らせます。取り消しでなければ、入れた結果を表示用に変えます。</summary>
        void Complete(bool cancel);
    }
}
