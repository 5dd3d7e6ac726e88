/*
 * Gathers C2B00 report rows from queued batches into one list, adds each batch's row count to
 * AddedRecordCount, and passes a failed result to subscribers of FailedWithConstraint.
 */
using TORMETO.Pelrinix.Common;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.Client.Report.C2B00
{
  class ViewDocument : PelrinixReportViewDocumentBase<List<BEC2B00>>
    {
      public event EventHandler FailedWithConstraint;

      public override void InitializeView()
      {
          base.InitializeView();
      }

      /// <summary>
      /// Starts empty and is never cleared here, so rows from every ConvertView call accumulate.
      /// </summary>
      private List< BEC2B00 > m_C2B00Result = new List< BEC2B00 >();

      public List< BEC2B00 > C2B00Result
      {
          get { return m_C2B00Result; }
          set { m_C2B00Result = value; }
      }

      /// <summary>
      /// Dequeues at most one batch per call, and an empty queue changes nothing; two calls with
      /// batches of 3 and 5 rows add 8 to the count and to the list.
      /// </summary>
      protected override void ConvertView(Queue<List< BEC2B00 >> queuedEntities)
      {
          if (0 < queuedEntities.Count)
          {
              // ■キューから取り出す
              List< BEC2B00 > view = queuedEntities.Dequeue();

              // ■実際何行出力したかを保存 ※メイン画面で｢処理件数｣表示するため
              this.AddedRecordCount += view.Count;

              // ■ そのままListReportに向けて、追加
              C2B00Result.AddRange(view);
          }
      }

      /// <summary>
      /// With no handler attached, the result is dropped silently.
      /// </summary>
      public void Failure(BusinessEntityResult<List<BEC2B00>> result)
      {
          if (FailedWithConstraint != null)
          {
              FailedWithConstraint(this, new C2B00ReportEventArgs()
              {
                  Result = result
              });
          }
      }
    }

    class C2B00ReportEventArgs : EventArgs
      {
        public BusinessEntityResult<List< BEC2B00 >> Result
        {
            get;
            set;
        }
      }
}
