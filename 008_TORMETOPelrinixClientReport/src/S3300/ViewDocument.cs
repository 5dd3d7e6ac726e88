namespace TORMETO.Pelrinix.Client.Report.S3300
{
    using System;
    using System.Collections.Generic;

    using TORMETO.BaseFramework;
    using TORMETO.OutputTools;
    using TORMETO.Pelrinix.BusinessEntity;
    using TORMETO.Pelrinix.ClientProxy;
    using TORMETO.Pelrinix.Common;

	/// <summary>
	/// S3300ReportEventArgs クラスの概要の説明です。
	/// </summary>
	internal class S3300ReportEventArgs : EventArgs
	{
		/// <summary>
		/// S3300帳票クラスのイベントアーギュメントを制約エラー時発行します。
		/// </summary>
		public S3300ReportEventArgs() : base()
		{
		}

		/// <summary>
		/// S3300_Result の概要の説明です。
		/// </summary>
		public BusinessEntityResult<List<BES3300>> Result { get; set; }
	}

	/// <summary>
	/// ViewDocument クラスの概要の説明です。
	/// </summary>
	internal class ViewDocument : PelrinixReportViewDocumentBase<List<BES3300>>
	{
		/// <summary>
		/// 帳票処理結果保持用フィールド
		/// </summary>
		private readonly List<BES3300> m_ReportResult = new List<BES3300>();

        /// <summary>全集計用フィールド</summary>
        private List<BES3300> m_AllResult = new List<BES3300>();

        #region IReportView メンバー
        /// <summary>
        /// 画面の情報を初期化します。
        /// </summary>
        public override void InitializeView()
        {
            base.InitializeView();
        }

		//行が完成したので行データをリストに詰める処理
		protected override void ConvertView(Queue<List<BES3300>> queuedEntities)
		{
			// Takes only one batch per call. Any later batches stay queued until the next call.
			if (queuedEntities.Count > 0)
			{
				//1つのキューを取得
				List<BES3300> entities = queuedEntities.Dequeue();

				//印刷するレコード件数カウントアップ
				this.AddedRecordCount += entities.Count;

				//結果リストに設定
				AllResult.AddRange(entities);
			}
		}

		/// <summary>
		/// BusinessEntityResult を 취득 할 수 없는 경우 파라미터의 오류 내용 세팅.
		/// </summary>
		/// <param name="result">조회 결과에 결과 상태 및 오류가 세트되어있는 BusinessEntityResult</param>
		public void Failure(BusinessEntityResult<List<BES3300>> result)
		{
			// Without a subscriber, the failure result is dropped silently.
			if (this.FailedWithConstraint != null)
			{
				this.FailedWithConstraint(this, new S3300ReportEventArgs() { Result = result });
			}
		}

        /// <summary>
		/// 帳票レイアウトに依存しその処理結果を保持するプロパティを提供します。
		/// </summary>
		public List<BES3300> ReportResult
		{
			// ConvertView never fills this list. Collected rows go into AllResult.
			get { return this.m_ReportResult; }
		}

        /// <summary>全集計用プロパティ</summary>
		public List<BES3300> AllResult
		{
            get
            {
                return this.m_AllResult;
            }
            set
            {
                // Replacing the list discards rows gathered so far. A null value makes the next
                // ConvertView throw.
                this.m_AllResult = value;
            }
		}

        #endregion IReportView メンバー

		/// <summary>
		/// プロセス失敗の時に発生し、ViewDocumentからPresenterにイベントを送信する
		/// </summary>
		public event EventHandler FailedWithConstraint;
	}
}
