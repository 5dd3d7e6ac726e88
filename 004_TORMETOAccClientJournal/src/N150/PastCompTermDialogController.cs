/*
 * Backs a modal dialog for editing past fiscal terms of a company, keeping the term list passed in
 * by the caller in step with the server. Execute creates the dialog and links it to this
 * controller, and the dialog calls back into the public methods. Editing follows the order
 * ChangeEdittingEntity to pick a year, BeginLock to fetch and lock it, Update to save it, then
 * UnLock. Every time EdittingEntity is replaced, the form is reloaded and its modified flag is
 * cleared. After each save or locked fetch, the list entry with the same Id is swapped for the
 * server's copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.ClTools;
using TORMETO.BaseFramework;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.N150
{
	public class PastCompTermDialogController
	{
		/// <summary>
		/// Created only by Execute, so every member that touches the dialog needs Execute to have
		/// run first.
		/// </summary>
		private PastCompTermDialog PastCompTermDialog { get; set; }

		//----------------------
		// 会社情報
		public BEComp Comp
		{
			get
			{
				return XComp.Comp;
			}
		}
		private BEXComp XComp { get; set; }


		private IList<BEPastCompTerm> PastCompTermList { get; set; }

		private BEPastCompTerm m_EdittingEntity;
		/// <summary>
		/// The private setter reloads the form from the new entity and clears IsModified, so any
		/// replacement throws away unsaved input on screen.
		/// </summary>
		public BEPastCompTerm EdittingEntity
		{
			get { return m_EdittingEntity; }
			private set
			{
				m_EdittingEntity = value;
				this.PastCompTermDialog.InitializeFormItemValues();
				this.PastCompTermDialog.IsModified = false;
			}
		}

		public ClientProcessInfo ClientInfo { get; private set; }
		/// <summary>
		/// Non-null only between a successful BeginLock and the next UnLock; BeginLock uses it to
		/// skip a second lock.
		/// </summary>
		private BEExclusiveRecord ExclusiveRecord { get; set; }

		/// <summary>
		/// Set after the first successful save writes the operation log, so later saves by this
		/// controller skip the log entry.
		/// </summary>
		internal bool IsCreatedLog { get; set; }

		//---------------
		// methods
		//---------------

		public PastCompTermDialogController(ClientProcessInfo clientInfo, BEXComp beXComp, IList<BEPastCompTerm> pastCompTermList)
		{
			ClientInfo = clientInfo;
			XComp = beXComp;

			PastCompTermList = new List<BEPastCompTerm>();
			PastCompTermList = pastCompTermList;
		}
		//--------------------
		// アクション
		//--------------------

		// 過年度管理指示の生成・表示
		public void Execute(IWin32Window owner)
		{
			// A new dialog is made on each call, and Controller is set before ShowDialog so the
			// dialog's handlers can reach this controller while it is open.
			this.PastCompTermDialog = new PastCompTermDialog();
			this.PastCompTermDialog.Controller = this;

			this.PastCompTermDialog.ShowDialog(owner);
		}


		/// <summary>
		/// Sends the current EdittingEntity to the server. On an error it shows the error box and
		/// returns false, leaving the list and entity unchanged.
		/// </summary>
		private bool UpdateCore()
		{
			var proxy = CPPastCompTermFactory.Create();
			var result = proxy.Modify(ClientInfo.CallerId, this.EdittingEntity);
			if (result.Status == BusinessStatus.Error)
			{
				TormetoBusinessErrorBox.Show(this.PastCompTermDialog, result, ClientInfo.Caption);
				return false;
			}

			// First throws if the list holds no term with the returned Id.
			var sourcePcEntity = PastCompTermList.First(target => target.Id == result.Target.Id);
			PastCompTermList.Remove(sourcePcEntity);

			this.PastCompTermList.Add(result.Target);

			//List更新後にm_EdittingEntityを更新しなければ、
			//ドメインの参照元と更新対象の編集エンティティが一致してしまうため、
			//クラスフィールド内容が二重化しない。
			this.EdittingEntity = result.Target.Clone();

			// Only the first successful save writes the log entry.
			if (!IsCreatedLog)
			{
				AccOperationLog.Write(ClientInfo.CallerId,
				 new BEOperationLog
				 {
					 Type = OperationLogType.CompManage,
					 Summary = string.Format("過年度会計期間を修正")
				 });
				IsCreatedLog = true;
			}
			return true;
		}

		/// <summary>
		/// Validation comes first, so invalid input stops before the form values are copied into
		/// EdittingEntity.
		/// </summary>
		public bool Update()
		{
			if (!this.PastCompTermDialog.ValidateInputValues())
				return false;

			this.PastCompTermDialog.RetrieveFormItemValues(this.EdittingEntity);

			if (!UpdateCore())
				return false;

			return true;
		}

		/// <summary>
		/// Returns an empty result when a lock is already held. Otherwise it fetches the term with
		/// the lock flag set, and on an error it returns that result without changing any state.
		/// </summary>
		public BusinessResult BeginLock()
		{
			if (this.ExclusiveRecord != null)
				return new BusinessResult();

			var proxy = CPPastCompTermFactory.Create();
			var result = proxy.Get(ClientInfo.CallerId, this.EdittingEntity.Id, true);
			if (result.Status == BusinessStatus.Error)
				return result;
			var sourcePcEntity = PastCompTermList.First(target => target.Id == result.Target.Id);
			PastCompTermList.Remove(sourcePcEntity);

			PastCompTermList.Add(result.Target);

			// Reloads the form with the freshly locked server values.
			this.EdittingEntity = result.Target.Clone();
			ExclusiveRecord = result.ExclusiveRecord;

			return result;
		}

		/// <summary>
		/// Does nothing when no lock is held.
		/// </summary>
		public void UnLock()
		{
			if (this.ExclusiveRecord == null)
				return;

			var proxy = CPAccExclusiveRecordFactory.Create();
			proxy.Unlock(ClientInfo.CallerId, ExclusiveRecord);
			this.ExclusiveRecord = null;
		}

		/// <summary>
		/// Returns true at once when the same year is already open. If there are unsaved edits, Yes
		/// saves them and returns false if validation or the save fails, No discards them, and
		/// Cancel returns false. After that, the lock on the old term is released before the new
		/// one is loaded.
		/// </summary>
		public bool ChangeEdittingEntity(YearBefore yearBefore)
		{
			//同じ年度を編集中であれば何もしない
			if (this.EdittingEntity != null && yearBefore == EdittingEntity.YearBefore)
				return true;

			//編集中の内容があることを確認
			if (this.PastCompTermDialog.IsModified)
			{
				var result = TormetoMessageBox.Show(this.PastCompTermDialog, "編集中の内容は未登録です。登録してもよろしいですか？", ClientInfo.Caption, MessageBoxButtons.YesNoCancel,
										MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
				if (result == DialogResult.Yes)
				{
					if (!this.PastCompTermDialog.ValidateInputValues())
						return false;

					this.PastCompTermDialog.RetrieveFormItemValues(this.EdittingEntity);
					if (!UpdateCore())
						return false;
				}
				else if (result == DialogResult.Cancel)
				{
					return false;
				}
			}
			this.UnLock();

			// First throws if no term has this year. The editor gets a clone, so edits don't reach
			// the list entry until UpdateCore replaces it.
			var targetEntity = this.PastCompTermList.First(target => target.YearBefore == yearBefore).Clone();
			this.EdittingEntity = targetEntity.Clone();
			return true;
		}

		/// <summary>
		/// Recomputes the default month ranges from the term's start and end dates and copies them
		/// into the existing PastMonthRangeList by index. That list must have at least as many
		/// entries as the computed ranges.
		/// </summary>
		public void SetInitialMonthRanges()
		{
			var monthRangeList = MonthRangeTool.GetInitialMonthRanges(
												this.EdittingEntity.StartDate,
												this.EdittingEntity.EndDate);

			var pastMonthRangeList = this.EdittingEntity.PastMonthRangeList;

			for (int i = 0; i < monthRangeList.Count; i++)
			{
				var monthRange = monthRangeList[i];
				var pastMonthRange = pastMonthRangeList[i];

				pastMonthRange.Month = monthRange.Month;
				pastMonthRange.OrderNumber = monthRange.OrderNumber;
				pastMonthRange.State = monthRange.State;
				pastMonthRange.FromDate = monthRange.FromDate;
				pastMonthRange.ToDate = monthRange.ToDate;
				pastMonthRange.QuarterMode = monthRange.QuarterMode;
				pastMonthRange.HalfMode = monthRange.HalfMode;
			}
		}

		/// <summary>
		/// A null or empty chain message means the terms are consistent. Otherwise the user sees a
		/// warning whose default button is No, and true is returned only on Yes.
		/// </summary>
		public bool CheckChain()
		{
			string s = BEPastCompTerm.GetCheckChainMessage(this.XComp, this.PastCompTermList);
			if (string.IsNullOrEmpty(s))
				return true;

			s += Environment.NewLine + "正しく設定されていない場合、集計できない処理がありますがよろしいですか？";

			if (TormetoMessageBox.Show(this.PastCompTermDialog, s,
									ClientInfo.Caption, MessageBoxButtons.YesNo,
									MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				return true;
			}

			return false;
		}
	}

}
