/*
 * Holds the report rows for the list and the print preview in AllResult. ConvertView appends
 * queued batches to it, and ReportController.ReflectedViewDocument clears and refills it and
 * searches it in FindDisplayEntity. Failure passes an error result on to FailedWithConstraint
 * subscribers.
 */
using System;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using System.Collections.Generic;

namespace TORMETO.Pelrinix.Client.Report.S2500
{
    /// <summary>
    /// 加工品勘定元帳一覧・印刷プレビューで使用するドキュメントクラスです。
    /// </summary>
    internal class ViewDocument : PelrinixReportViewDocumentBase<List<BES2500>>
    {
        /// <summary>
        /// 制約エラー発生時に通知されます。
        /// </summary>
        public event EventHandler FailedWithConstraint;

        /// <summary>
        /// 全集計結果
        /// </summary>
        private readonly List<BES2500> m_AllResult = new List<BES2500>();

        /// <summary>
        /// 全集計結果を取得します。
        /// </summary>
        public List<BES2500> AllResult
        {
            get { return this.m_AllResult; }
        }

        /// <summary>
        /// 帳票一覧・印刷プレビュー画面の構成を初期化します。
        /// </summary>
        public override void InitializeView()
        {
            base.InitializeView();
        }

        /// <summary>
        /// これ迄（Endすると）に処理したレポートの結果、
        /// 一度に1レコード毎、任意の数だけ
        /// ドキュメントビューに対する表示変換時に行う処理です。
        /// </summary>
        /// <param name="queuedEntities">追加するレポート文書明細の
        /// 要素を１つ取り出しドキュメントデータに追加します。</param>
        protected override void ConvertView(Queue<List<BES2500>> queuedEntities)
        {
            // Only one batch is taken per call, and an empty queue leaves everything unchanged.
            // AddedRecordCount grows by the batch size, for example 5 for a five-row batch.
            if (queuedEntities.Count > 0)
            {
                List<BES2500> records = queuedEntities.Dequeue();
                base.AddedRecordCount += records.Count;

                AllResult.AddRange(records);
            }
        }

        /// <summary>
        /// 制約エラーハンドラ
        /// </summary>
        /// <param name="result">BusinessResult エンテティ</param>
        public void Failure(BusinessEntityResult<List<BES2500>> result)
        {
            // With no subscribers, the error result is dropped and nothing is raised.
            if (FailedWithConstraint != null)
            {
                // イベント にデリゲートがあるはずなのでシンプルに発行する
                FailedWithConstraint(this, new PelrinixReportEventArgs()
                {
                    Result = result
                });
            }
        }
    }
}
