/*
 * Drives an input screen for BEAuto records, each holding a DataList of BEAutoEntry lines with
 * debit (Dr) and credit (Cr) ids, amounts, tax classes and a summary. Create, modify, erase, code
 * change, lock and refresh all go through a CPAutoFactory proxy. Each path shows failures with
 * TormetoBusinessErrorBox and returns false, and shows a wait cursor while it runs. Lock and
 * refresh reject records that use master-locked Kmk, Bu or Mgr data, and the refresh path blanks
 * ids that JournalMasters no longer returns. Under a binary database collation, ForBinaryAutoList
 * mirrors the saved records so code changes can warn about codes that differ only in letter case.
 * A separate path locks, edits and unlocks the logged-on user's initial Bu settings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.UITools;
using TORMETO.Acc.ClientProxy;
using TORMETO.BaseFramework;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.ClCommon;

namespace TORMETO.Acc.Client.Journal.A190
{
	/// <summary>
	/// 仕訳辞書２マスタ入力画面のコントローラクラスです。
	/// </summary>
	public class InputController : EntityInputController<BEAuto>, IComp, IInitialBuController<Masters>
	{
		/// <summary>
		/// Set from the constructor's argument by a cast, so any EntityInputForm that is not an
		/// InputForm throws InvalidCastException there.
		/// </summary>
		private InputForm m_InputForm;
		/// <summary>
		/// Exclusive record returned by LockCore and released by UnlockCore. While it is null,
		/// UnlockCore treats the entity as already unlocked.
		/// </summary>
		private BaseFramework.BEExclusiveRecord m_BEExclusiveRecord;
		/// <summary>
		/// Lock on the initial Bu data, held only for the span of ShowInitialBuDialog. It is set by
		/// LockInitialBu and cleared by UnlockInitialBu only when the unlock succeeds.
		/// </summary>
		private BaseFramework.BEExclusiveRecord m_InitBuLockInfo;


		#region ---Constructors---

		/// <summary>
		/// 仕訳辞書２マスタ入力画面コントローラークラスのインスタンスを初期化します。
		/// </summary>
		/// <param name="inputForm">入力画面</param>
		public InputController(EntityInputForm inputForm) : base(inputForm)
		{
			m_InputForm = (InputForm)inputForm;
		}
		#endregion


		#region ---Properties---

		#region IInitialBuController member

		/// <summary>
		/// Master cache used for every id lookup in LockCore and RefrectRefresh, and refilled by
		/// LockInitialBu and ModifyInitialBu.
		/// </summary>
		public Masters JournalMasters { get; set; }


		/// <summary>
		/// BuManageMode on this value decides which term names appear in the master-lock message.
		/// </summary>
		public BEComp Comp { get; internal set; }


		internal List<BEBu> BuList { get; set; }


		internal List<BEMgr> MgrList { get; set; }


		internal List<BEKmk> KmkList { get; set; }


		internal List<BEKmkAttributeGroup> KmkAttributeGroupList { get; set; }


		internal List<BEHojoSimple> HojoList { get; set; }


		internal List<BETaxClass> TaxClassList { get; set; }


		internal List<BELabel> LabelList { get; set; }


		internal List<BEInTranName> InTranNameList { get; set; }


		internal List<BERem> RemList { get; set; }


		internal List<BEJournalErrorMessage> JournalErrorMessageList { get; set; }


		/// <summary>
		/// Replaced by the entities list handed to ActiveInputFormByLaunched.
		/// </summary>
		internal List<BEAuto> AutoList { get; set; }


		/// <summary>
		/// Used only under binary collation. SetForBinaryAutoList must run first, because create,
		/// erase, modify and code change dereference this list without a null test. It feeds the
		/// letter-case check in ComfirmDifferentCaseCode.
		/// </summary>
		internal List<BEAuto> ForBinaryAutoList { get; set; }


		/// <summary>
		/// ShowInitialBuDialog returns at once while this is 0.
		/// </summary>
		public int MgrId { get; set; }


		/// <summary>
		/// Passed to the initial Bu dialog and replaced by the server's result after a successful
		/// modify.
		/// </summary>
		public BEInitialBu InitialBu { get; set; }


		/// <summary>
		/// Must be set before CreateInitialEntityCore or the initial Bu methods run, since they
		/// read its InitMgrId and Id.
		/// </summary>
		internal BEAreaUser LogOnUser { get; set; }

		#endregion


		/// <summary>
		/// 仕訳辞書２のコードを直接入力ウィザードから呼ばれたかを示す値を取得または設定します。
		/// </summary>
		public bool IsDirectCodeInput { get; set; }


		/// <summary>
		/// 明細が削除されたときに確認画面を表示するかを取得または設定します。
		/// </summary>
		public bool IsLineDeleteByConfirming { get; set; }


		/// <summary>
		/// クライアントとして起動したかを示す値を取得または設定します。
		/// </summary>
		public bool IsLaunchedByClient { get; set; }


        /// <summary>
        /// Used as the caption of every error and information box this controller shows.
        /// </summary>
        public string ProgramName { get; set; }

		/// <summary>
		/// 入力フォームを取得します。
		/// </summary>
		public InputForm InputForm
		{
			get { return m_InputForm; }
		}

		#endregion


		#region ---Events---

		#region IInitialBuController member

		/// <summary>
		/// Declared with new, so it hides the base class event. The raise in LockCore reaches only
		/// handlers attached through this class's type.
		/// </summary>
		public new event EventHandler UpdateTacitly;
		/// <summary>
		/// Raised by LockCore and RefreshCore when the record turns out to use master-locked data.
		/// </summary>
		public event EventHandler UpdateMasterLockedEntity;
		#endregion

		#region ICheckCodeUnique member
		/// <summary>入力中データとのコード重複チェックイベント</summary>
		public event EventHandler<CheckCodeUniqueEventargs> RequestCheckCodeUnique;
		#endregion
		#region ICheckCodeDifferentCase member
		/// <summary>
		/// Raised by CheckCodeDifferentCase, whose handler fills in DifferentedCase.
		/// </summary>
		public event EventHandler<CheckCodeDifferentCaseEventargs> RequestCheckCodeDifferentCase;
		#endregion

		#endregion


		#region ---Methods(Create)---

		/// <summary>
		/// 新規登録を行います。
		/// </summary>
		protected override bool CreateCore(BEAuto newEntity)
		{
			// The old cursor is captured before the try so the finally restores it on every exit,
			// including a thrown exception.
			Cursor oldCursor = InputForm.Cursor;
			try
			{
				InputForm.Cursor = Cursors.WaitCursor;

				// Blank entry lines are stripped before sending, so only filled lines are saved.
				this.AdjustData(newEntity);

				BaseFramework.BusinessEntityResult<BEAuto> result = CPAutoFactory.Create().Create(this.ClientInfo.CallerId, newEntity);
				if (result.Status == BaseFramework.BusinessStatus.Failure)
				{
					UITools.TormetoBusinessErrorBox.Show(InputForm, result, ProgramName);
					return false;
				}
				this.InputForm.FocusFirst();
				// On success the form is reset to a fresh initial entity so the next new record
				// starts blank. The saved record goes to UpdateSavedEntity, flagged true for the
				// create case.
				this.InputForm.UpdateLocalEntity(this.CreateInitialEntityCore());
				this.UpdateSavedEntity(result.Target, true);

                if (this.ClientInfo.Collation == BaseFramework.DatabaseCollationType.Binary)
                {
                    // Keeps the case-check mirror in step with the newly stored record.
                    ForBinaryAutoList.Add(result.Target);
                }

                if (IsLaunchedByClient)
				{
					// The client callback gets a clone rather than result.Target itself.
					this.ClientInfo.CallbackClient(result.Target.Clone());
				}
				return true;
			}
			finally
			{
				InputForm.Cursor = oldCursor;
			}
		}


		/// <summary>
		/// Entity比較処理
		/// </summary>
		public override bool EqualEntityKeys(BEAuto entity1, BEAuto entity2)
		{
			// Two entities count as the same key when their Ids match, whatever their codes or
			// lines.
			return entity1.Id == entity2.Id;
		}
		#endregion


		#region ---Methods(Update)---

		/// <summary>
		/// 新規入力モードに移行します。
		/// </summary>
		public override void ChangeNew()
		{
			// CanSaveCodeOnly is set before base.ChangeNew so it is already in force during the
			// switch to new mode.
			if (this.IsDirectCodeInput)
			{
				base.CanSaveCodeOnly = true;
			}
			base.ChangeNew();
			if (this.IsDirectCodeInput)
			{
				// Blanked after base.ChangeNew, so the empty caption is what remains.
				this.InputForm.DisplayText = string.Empty;
			}
		}

		#endregion


		#region ---Methods(Delete)---

		/// <summary>
		/// エンティティを削除します。
		/// </summary>
		protected override bool EraseCore(BEAuto targetEntity)
		{
			// Erase follows the same cursor, proxy and failure pattern as CreateCore.
			Cursor oldCursor = this.InputForm.Cursor;
			try
			{
				this.InputForm.Cursor = Cursors.WaitCursor;

				BaseFramework.BusinessResult result =
					 CPAutoFactory.Create().Erase(this.ClientInfo.CallerId, targetEntity);
				if (result.Status == BaseFramework.BusinessStatus.Failure)
				{
					UITools.TormetoBusinessErrorBox.Show(this.InputForm, result, ProgramName);
					return false;
				}

                if (this.ClientInfo.Collation == BaseFramework.DatabaseCollationType.Binary)
                {
                    // Drops the erased record from the case-check mirror by Id.
                    ForBinaryAutoList.Remove(ForBinaryAutoList.BEGetById(targetEntity.Id));
                }

                if (IsLaunchedByClient)
				{
					// When opened by a client, a successful erase also ends the screen.
					this.InputForm.Close();
				}

				return true;
			}
			finally
			{
				this.InputForm.Cursor = oldCursor;
			}
		}
		#endregion


		#region ---Methods(Lock, Unlock)---

		/// <summary>
		/// エンティティをロックします。
		/// </summary>
		protected override bool LockCore(BEAuto targetEntity)
		{
			// The true argument asks Get to take a lock, and any lock comes back in
			// result.ExclusiveRecord.
			BaseFramework.BusinessEntityWithLockResult<BEAuto> result =
				CPAutoFactory.Create().Get(this.ClientInfo.CallerId, targetEntity.Id, true);

			if (result.Status == BaseFramework.BusinessStatus.Failure)
			{
				UITools.TormetoBusinessErrorBox.Show(this.InputForm, result, ProgramName);

				// ロックした時に「仕訳辞書ロックエラー」なら一覧から削除する
				if (result.ErrorCode == ErrorCode.GetErrorCodeString(
					FunctionType.Get, ErrorType.Exist, "BCAUT"))
				{
					// Passing null to UpdateLockedEntity reports that no entity is locked.
					this.UpdateLockedEntity(null);
				}

				return false;
			}

			// Stored before the master-lock check so that UnlockCore, called just below on that
			// path, can release the lock just taken.
			this.m_BEExclusiveRecord = result.ExclusiveRecord;

			// 科目と会計区分のロックチェック
			if (result.Target.KmkLockType != MasterLockType.None
			 || result.Target.BuLockType != MasterLockType.None
			 || result.Target.MgrLockType != MasterLockType.None)
			{
				// With BuManageMode.NotManage only the 会計区分 term is named. Otherwise the term is
				// the two terms joined by "、", as in "会計区分、事業".
				string strBuTermName = this.Comp.BuManageMode == BuManageMode.NotManage
				  ? TermTool.会計区分
				  : string.Format("{0}、{1}", TermTool.会計区分, TermTool.事業);
				string strMessage = string.Format("{0} '{1} {2}' は利用できない" +
				  "{3}{4}が使用されているため、編集することができません。",
				  "自動仕訳", result.Target.Code, result.Target.Name, "科目または", strBuTermName);
				UITools.TormetoMessageBox.ShowInformation(this.InputForm, strMessage, ProgramName);

				// A record using locked masters is treated as not lockable. Listeners are told,
				// the server lock is released, and the form closes.
				this.UpdateLockedEntity(null);

				// マスタロック時、更新が必要
				if (this.UpdateMasterLockedEntity != null)
				{
					this.UpdateMasterLockedEntity(this, new EventArgs());
				}

				// ロック解除して画面を閉じる
				this.UnlockCore(result.Target);
				this.InputForm.Close();

				return false;
			}

			// 適用科目の存在チェック
			bool IsTransendentKmk = result.Target.DataList.Exists(delegate(BEAutoEntry entry)
			{
				if (entry.DrKmkId != 0 && this.JournalMasters.GetKmk(entry.DrKmkId, false, false) == null)
					return true;
				if (entry.DrBuId != 0 && this.JournalMasters.GetBu(entry.DrBuId, false) == null)
					return true;
				if (entry.DrHojoId != 0 && this.JournalMasters.GetHojoSimple(entry.DrHojoId) == null)
					return true;
				if (entry.DrShoId != 0 && this.JournalMasters.GetHojoSimple(entry.DrShoId) == null)
					return true;
				if (entry.CrKmkId != 0 && this.JournalMasters.GetKmk(entry.CrKmkId, false, false) == null)
					return true;
				if (entry.CrBuId != 0 && this.JournalMasters.GetBu(entry.CrBuId, false) == null)
					return true;
				if (entry.CrHojoId != 0 && this.JournalMasters.GetHojoSimple(entry.CrHojoId) == null)
					return true;
				if (entry.CrShoId != 0 && this.JournalMasters.GetHojoSimple(entry.CrShoId) == null)
					return true;

				return false;
			}
			);

			if (IsTransendentKmk)
			{
				if (this.UpdateTacitly != null)
				{
					this.UpdateTacitly(this, EventArgs.Empty);
				}
			}

			// Reached only when the lock succeeded and no master lock applies.
			this.UpdateLockedEntity(result.Target);
			return true;
		}
		#endregion


		#region ---Methods(Modify)---

		/// <summary>
		/// 修正を行います。
		/// </summary>
		protected override bool ModifyCore(BEAuto targetEntity)
		{
			// Same pattern as CreateCore, but the form keeps showing the saved record instead of
			// being reset.
			Cursor oldCursor = InputForm.Cursor;
			try
			{
				InputForm.Cursor = Cursors.WaitCursor;

				this.AdjustData(targetEntity);

				BaseFramework.BusinessEntityResult<BEAuto> result =
				  CPAutoFactory.Create().Modify(this.ClientInfo.CallerId, targetEntity);
				if (result.Status == BaseFramework.BusinessStatus.Failure)
				{
					UITools.TormetoBusinessErrorBox.Show(InputForm, result, ProgramName);
					return false;
				}
				// The form and caption take the server's returned record, not the edited copy that
				// was sent.
				this.InputForm.UpdateLocalEntity(result.Target);
				this.UpdateSavedEntity(result.Target, false);
				this.DisplayText(result.Target);

                if (this.ClientInfo.Collation == BaseFramework.DatabaseCollationType.Binary)
                {
                    // The saved record replaces the old one at the same index, so the mirror's
                    // order is kept. If the Id is absent the mirror is left unchanged.
                    int index = ForBinaryAutoList.FindIndex(delegate(BEAuto entity) { return entity.Id == targetEntity.Id; });
                    if (index >= 0)
                    {
                        ForBinaryAutoList.RemoveAt(index);
                        ForBinaryAutoList.Insert(index, result.Target);
                    }
                }

                if (IsLaunchedByClient)
				{
					// When opened by a client, the caller gets a clone and the screen closes after
					// one save.
					this.ClientInfo.CallbackClient(result.Target.Clone());
					this.InputForm.Close();
				}

				return true;
			}
			finally
			{
				InputForm.Cursor = oldCursor;
			}
		}


		/// <summary>
		/// ロックを解除します。
		/// </summary>
		protected override bool UnlockCore(BEAuto targetEntity)
		{
			// No stored record means nothing was locked here, so the unlock counts as done.
			if (this.m_BEExclusiveRecord == null)
			{
				return true;
			}

			CPAccExclusiveRecord cp = CPAccExclusiveRecordFactory.Create();
			// Unlock is sent only while the server still reports the record as locked. The stored
			// record is not cleared here, so a later call asks IsLocking again.
			if (cp.IsLocking(this.ClientInfo.CallerId, this.m_BEExclusiveRecord).BusinessValue)
			{
				BaseFramework.BusinessResult result
				   = cp.Unlock(this.ClientInfo.CallerId, this.m_BEExclusiveRecord);
				if (result.Status == BaseFramework.BusinessStatus.Failure)
				{
					UITools.TormetoBusinessErrorBox.Show(this.InputForm, result, ProgramName);
					return false;
				}
			}

			return true;
		}


		/// <summary>
		/// Builds the caption from code and name. For example, Code "A1" and Name "X" give "(A1)
		/// X", and an empty code with Name "X" gives " X" with its leading space. A null entity
		/// falls through to the base caption.
		/// </summary>
		protected override void DisplayText(BEAuto entity)
		{
			if (entity != null)
			{
				string strText = string.Empty;
				if (!string.IsNullOrEmpty(entity.Code))
				{
					strText += string.Format("({0})", entity.Code);
				}
				if (!string.IsNullOrEmpty(entity.Name))
				{
					strText += string.Format(" {0}", entity.Name);
				}
				this.InputForm.DisplayText = strText;
				return;
			}

			base.DisplayText(entity);
		}
		#endregion


		#region ---Method(Code)---

		/// <summary>
		/// The new code is limited to half-width letters and digits, at most 4 characters.
		/// Half-width and full-width spaces are refused.
		/// </summary>
		protected override UITools.CodeChangeDialog CreateCodeChangeDialog()
		{
			//変更ダイアログのインスタンスを作成し、値を設定して返します。
			CodeChangeDialog ccd = new UITools.CodeChangeDialog();
			ccd.CurrentCode = this.SelectedEntity.Code;
			ccd.AllowTextFlags = Controls.AllowTextFlags.HalfEisu;
			ccd.DenyChars = new char[] { ' ', '　' };
			ccd.LimitCodeLength = 4;
			return ccd;
		}


		/// <summary>
		/// The case confirmation runs before anything is changed. If the user declines, the entity
		/// and server stay untouched.
		/// </summary>
		protected override bool ChangeCodeCore(BEAuto targetEntity, string newCode)
		{
			string oldCode = targetEntity.Code;

			//コードを変更するかどうか
			if (!this.ComfirmDifferentCaseCode(oldCode, newCode))
			{
				return false;
			}

			// The new code is written onto the entity before the call and restored on failure, so
			// a failed change leaves the entity with its old code.
			targetEntity.Code = newCode;
			BaseFramework.BusinessEntityResult<BEAuto> result =
			  CPAutoFactory.Create().ChangeCode(this.ClientInfo.CallerId, targetEntity);

			if (result.Status == BaseFramework.BusinessStatus.Failure)
			{
				UITools.TormetoBusinessErrorBox.Show(this.InputForm, result, ProgramName);
				targetEntity.Code = oldCode;
				return false;
			}

			this.InputForm.UpdateLocalEntity(result.Target);
			this.UpdateSavedEntity(result.Target, false);
			this.DisplayText(result.Target);

			// Same in-place replacement in the mirror as in ModifyCore.
			if (this.ClientInfo.Collation == BaseFramework.DatabaseCollationType.Binary)
			{
				int index = ForBinaryAutoList.FindIndex(delegate(BEAuto entity) { return entity.Id == targetEntity.Id; });
				if (index >= 0)
				{
					ForBinaryAutoList.RemoveAt(index);
					ForBinaryAutoList.Insert(index, result.Target);
				}
			}

			return true;
		}


		/// <summary>
		/// Returns false only when the user declines the warning about a code that differs only in
		/// letter case.
		/// </summary>
		private bool ComfirmDifferentCaseCode(string oldCode, string newCode)
		{
			// 小文字・大文字混在データベースの場合は、確認不要(コードが大文字に変更されるため)
			if (this.ClientInfo.Collation != BaseFramework.DatabaseCollationType.Binary)
			{
				return true;
			}

			// 変更後のコードが明細の大文字・小文字のみ異なる文字列データと一致するかを判定
			var onlyCaseRegex = new System.Text.RegularExpressions.Regex(@"^[^a-zA-Z]*$");
			// A new code with no ASCII letters cannot differ by case alone, so the list search is
			// skipped.
			if (onlyCaseRegex.IsMatch(newCode))
			{
				return true;
			}

			// Collects records whose code equals newCode ignoring case, leaving out any whose code
			// is exactly oldCode, which is the record being renamed. For example, renaming "ab" to
			// "AB" finds only "ab", which is excluded, so there is no prompt.
			List<BEAuto> entities = ForBinaryAutoList.FindAll(delegate(BEAuto auto)
			{
				return StringTool.Equals(auto.Code, newCode, (TORMETO.BaseFramework.DatabaseCollationType.CaseInsensitive))
						 && !StringTool.Equals(auto.Code, oldCode, (TORMETO.BaseFramework.DatabaseCollationType.Binary));
			});
			// 一致した明細の中に変更後のコードと大文字・小文字が完全に一致する明細があるかを判定
			if (entities.Count > 0 && !entities.Exists(
				delegate(BEAuto auto) { return StringTool.Equals(auto.Code, newCode, (TORMETO.BaseFramework.DatabaseCollationType.Binary)); }))
			{
				// The question is asked only when some records match ignoring case and none
				// matches exactly. With "ab" stored, renaming "CD" to "AB" asks, but if "AB" also
				// exists it does not.
				if (!UITools.TormetoMessageBox.ShowQuestion(MessageBoxOwner, QuestionMessage.ExistDifferentCaseCode, this.ClientInfo.Caption, true))
				{
					return false;
				}
			}

			return true;
		}
		#endregion


		#region ---Methods(Modified)---

		/// <summary>
		/// 新規入力時にデータが変更されたかを調べます。
		/// </summary>
		protected override bool IsChangedNewEntity()
		{
			// The form values are read into ModifiedEntity and blank lines are stripped before
			// comparing. Without that, empty grid rows would make an untouched new record look
			// changed.
			this.InputForm.RetrieveFormItemValues(base.ModifiedEntity);
			this.AdjustData(base.ModifiedEntity);
			return (!this.CreateInitialEntityCore().Equals(base.ModifiedEntity));
		}


		/// <summary>
		/// 新規とき用の初期化EntityをControllerで拡張します。
		/// </summary>
		protected override BEAuto CreateInitialEntityCore()
		{
            BEAuto entity = base.CreateInitialEntityCore();
            // A new record starts under the logged-on user's initial Mgr id.
            entity.MgrId = this.LogOnUser.InitMgrId;
			return entity;
		}

		/// <summary>
		/// 訂正時にデータが変更されたかを調べます。
		/// </summary>
		protected override bool IsChangedModifiedEntity()
		{
			this.InputForm.RetrieveFormItemValues(base.ModifiedEntity);
			this.AdjustData(base.ModifiedEntity);
			// Compares the form values, after the same blank-line stripping, against the currently
			// selected entity.
			return (!this.SelectedEntity.Equals(base.ModifiedEntity));
		}

		/// <summary>
		/// Keeps only entry lines where at least one tested field is set. The tested fields are
		/// Dr/Cr Kmk, Hojo, Bu and tax class ids, nonzero Dr/Cr money, and a non-empty summary.
		/// DrShoId and CrShoId are not tested, so a line with only those set is dropped. Each kept
		/// line gets AutoId set to the parent's Id, and the list is rebuilt in place in its
		/// original order.
		/// </summary>
		private void AdjustData(BEAuto beAuto)
		{
			List<BEAutoEntry> addEntries = new List<BEAutoEntry>();
			beAuto.DataList.ForEach(delegate(BEAutoEntry beAutoEntry)
			{
				if (beAutoEntry.DrKmkId != 0 || beAutoEntry.CrKmkId != 0 || beAutoEntry.DrHojoId != 0 || beAutoEntry.CrHojoId != 0
				 || beAutoEntry.DrBuId != 0 || beAutoEntry.CrBuId != 0
				 || beAutoEntry.DrMoney != decimal.Zero || beAutoEntry.CrMoney != decimal.Zero
				 || beAutoEntry.DrTaxClassId != 0 || beAutoEntry.CrTaxClassId != 0 || !string.IsNullOrEmpty(beAutoEntry.Summary))
				{
					beAutoEntry.AutoId = beAuto.Id;
					addEntries.Add(beAutoEntry);
				}
			});
			beAuto.DataList.Clear();
			beAuto.DataList.AddRange(addEntries);
			return;
		}
		#endregion


		#region ---Methods(Refresh)---

		/// <summary>
		/// Reads SelectedEntity.Id rather than targetEntity, and the false argument asks for no
		/// lock. For this reason the master-lock path below closes the form without calling
		/// UnlockCore.
		/// </summary>
		protected override bool RefreshCore(BEAuto targetEntity)
		{
			BaseFramework.BusinessEntityWithLockResult<BEAuto> result =
				CPAutoFactory.Create().Get(this.ClientInfo.CallerId, this.SelectedEntity.Id, false);

			if (result.Status == BaseFramework.BusinessStatus.Failure)
			{
				UITools.TormetoBusinessErrorBox.Show(this.InputForm, result, ProgramName);
				this.UpdateRefreshedEntity(null);
				return false;
			}

			// 科目と会計区分のロックチェック
			if (result.Target.KmkLockType != MasterLockType.None
			 || result.Target.BuLockType != MasterLockType.None
			 || result.Target.MgrLockType != MasterLockType.None)
			{
				string strBuTermName = this.Comp.BuManageMode == BuManageMode.NotManage
				 ? TermTool.会計区分
				 : string.Format("{0}、{1}", TermTool.会計区分, TermTool.事業);
				string strMessage = string.Format("{0} '{1} {2}' は利用できない" +
				  "{3}{4}が使用されているため、編集することができません。",
				  "自動仕訳", result.Target.Code, result.Target.Name, "科目または", strBuTermName);
				UITools.TormetoMessageBox.ShowInformation(this.InputForm, strMessage, ProgramName);

				this.UpdateRefreshedEntity(null);

				// マスタロック時、更新が必要
				if (this.UpdateMasterLockedEntity != null)
				{
					this.UpdateMasterLockedEntity(this, new EventArgs());
				}

				// 画面を閉じる
				this.InputForm.Close();

				return false;
			}

			// On success the fresh record replaces the shown one.
			this.UpdateRefreshedEntity(result.Target);
			return true;
		}


		public override void Refresh()
		{
			// After the base refresh, the form's values are checked against the current masters.
			base.Refresh();
			this.RefrectRefresh();
		}


		/// <summary>
		/// 科目改訂チェックの処理
		/// </summary>
		public void RefrectRefresh()
		{
			// フォーカスを退避
			this.InputForm.BackupLastFocus();

			// 現在の情報を退避
			var entity = new BEAuto();
			// A new BEAuto is filled from the form items, and that is the only source of the
			// entries checked below.
			this.InputForm.RetrieveFormItemValues(entity);
			var clone = entity.Clone();
			clone.DataList.ForEach(
			  delegate(BEAutoEntry entry)
			  {
				  // 借方科目情報
				  if (this.JournalMasters.GetKmk(entry.DrKmkId, true) == null)	// 有効科目
				  {
					  // 科目、補助、所で利用不可のデータがあればクリア
					  entry.DrKmkId = 0;
					  // An invalid Kmk on a side clears that side's Hojo, Sho, Bu and tax class
					  // too. For example, an unknown DrKmkId leaves every Dr id at 0.
					  entry.DrHojoId = 0;
					  entry.DrShoId = 0;
					  entry.DrBuId = 0;
					  entry.DrTaxClassId = 0;
				  }

				  // 貸方科目情報
				  if (this.JournalMasters.GetKmk(entry.CrKmkId, true) == null)	// 有効科目
				  {
					  // 科目、補助、所で利用不可のデータがあればクリア
					  entry.CrKmkId = 0;
					  entry.CrHojoId = 0;
					  entry.CrShoId = 0;
					  entry.CrBuId = 0;
					  entry.CrTaxClassId = 0;
				  }

				  if (this.JournalMasters.GetHojoSimple(entry.DrHojoId) == null)	// 有効補助
				  {
					  // Sho depends on Hojo. An invalid Hojo clears Sho as well, and Sho is looked
					  // up only while Hojo is still valid.
					  entry.DrHojoId = 0;
					  entry.DrShoId = 0;

				  }
				  else
				  {
					  if (this.JournalMasters.GetHojoSimple(entry.DrShoId) == null)	// 有効所
					  {
						  entry.DrShoId = 0;
					  }
				  }

				  if (this.JournalMasters.GetHojoSimple(entry.CrHojoId) == null)	// 有効補助
				  {
					  entry.CrHojoId = 0;
					  entry.CrShoId = 0;
				  }
				  else
				  {
					  if (this.JournalMasters.GetHojoSimple(entry.CrShoId) == null)	// 有効所
					  {
						  entry.CrShoId = 0;
					  }
				  }

				  // Bu and tax class are checked on their own, after the Kmk and Hojo clearing
				  // above.
				  if (this.JournalMasters.GetBu(entry.DrBuId, true) == null)	// 有効事業
				  {
					  entry.DrBuId = 0;
				  }

				  if (this.JournalMasters.GetBu(entry.CrBuId, true) == null)	// 有効事業
				  {
					  entry.CrBuId = 0;
				  }

				  if (this.JournalMasters.GetTaxClass(entry.DrTaxClassId) == null)	// 有効課税区分
				  {
					  entry.DrTaxClassId = 0;
				  }
				  if (this.JournalMasters.GetTaxClass(entry.CrTaxClassId) == null)	// 有効課税区分
				  {
					  entry.CrTaxClassId = 0;
				  }
			  }
			);

			// 退避した情報を画面に反映
			this.InputForm.InitializeFormItemValues(clone);

			// フォーカスを復元
			this.InputForm.RestoreLastFocus();
		}
		#endregion


		#region ---Methods(Actioning)---

		/// <summary>
		/// 一覧検索画面からの起動時に画面のサイズ位置等を調整して表示します。
		/// </summary>
		public DialogResult ActiveInputFormByLaunched(BEAuto invocationEntity, List<BEAuto> entities)
		{
			if (base.Owner == null)
			{
				return DialogResult.None;
			}

			// The finally runs only after ShowDialog returns, so the owner keeps the wait cursor
			// while the modal form is open.
			Cursor oldCursor = base.Owner.Cursor;
			try
			{
				base.Owner.Cursor = Cursors.WaitCursor;

				if (base.Owner.Font != this.InputForm.Font)
				{
					this.InputForm.Font = base.Owner.Font;
				}

				this.AutoList = entities;

				// New mode is entered before LoadSettings, which builds the table, and before the
				// invocation entity is written into the form. Change tracking starts only after
				// the form is filled.
				this.ChangeNew();
				this.LoadSettings();

				this.InputForm.InitializeFormItemValues(invocationEntity);

				this.BeginChanged();

				return this.InputForm.ShowDialog(base.Owner);
			}
			finally
			{
				base.Owner.Cursor = oldCursor;
			}
		}
		#endregion


		#region ---Methods(Saving)---

		/// <summary>
		/// Opened by a client, saving goes straight through State and closes the form on success.
		/// With no State it does nothing.
		/// </summary>
		public override void Save()
		{
			if (IsLaunchedByClient)
			{
				if (this.State == null)
				{
					return;
				}

				if (this.State.Save(this))
				{
					this.InputForm.Close();
				}
			}
			else
			{
				base.Save();
			}
		}
		#endregion


		#region その他

		/// <summary>
		/// 入力の設定の読み込みを行います。
		/// </summary>
		protected override void LoadSettings()
		{
			base.LoadSettings();

			// DisplayRowCountType is set before InitializeTable so the table is built with the row
			// count from the profile.
			this.InputForm.DisplayRowCountType = ClCommonProfile.GetDisplayRowCountType(this.ClientInfo);
			this.IsLineDeleteByConfirming = JournalProfile.GetConfirmLineDelete(this.ClientInfo);

			this.m_InputForm.InitializeTable();
		}


		/// <summary>
		/// 入力の設定の書込みを行います。
		/// </summary>
		protected override void SaveSettings()
		{
			base.SaveSettings();
			// Persists the line-delete confirmation flag alongside the base settings.
			JournalProfile.SetConfirmLineDelete(this.ClientInfo, this.IsLineDeleteByConfirming);
		}


		/// <summary>
		/// 初期事業ダイアログを表示します。
		/// </summary>
		public void ShowInitialBuDialog()
		{
			// Needs a nonzero MgrId and at least one Bu. Otherwise no lock is taken and no dialog
			// appears.
			if (this.MgrId == 0 || this.BuList == null || this.BuList.Count < 1)
			{
				return;
			}

			// 初期事業情報をロックする
			if (!this.LockInitialBu())
			{
				return;
			}

			try
			{
				using (Acc.UIParts.Dialogs.AccInitInputBuSettingDialog dialog
					 = new TORMETO.Acc.UIParts.Dialogs.AccInitInputBuSettingDialog
						 (this.LogOnUser.Id, this.Comp, this.JournalMasters.GetMgr(this.MgrId, false), this.InitialBu, this.BuList, this.ClientInfo))
				{
					// Cancel, or OK with no ModifyInitialBu, leaves the data unchanged. The
					// finally still releases the lock.
					if (dialog.ShowDialog(this.InputForm) != DialogResult.OK || dialog.ModifyInitialBu == null)
					{
						return;
					}

					this.ModifyInitialBu(dialog.ModifyInitialBu);
				}
			}
			finally
			{
				this.UnlockInitialBu();
			}
		}


		/// <summary>
		/// 初期事業情報をロックします。
		/// </summary>
		private bool LockInitialBu()
		{
			// Takes the lock on the logged-on user's initial Bu data through a Get with lock set
			// to true.
			BaseFramework.BusinessEntityWithLockResult<List<BEInitialBu>> result
				 = CPInitialBuFactory.Create().Get(ClientInfo.CallerId, this.LogOnUser.Id, true);

			if (result.Status == BaseFramework.BusinessStatus.Failure)
			{
				UITools.TormetoBusinessErrorBox.Show(this.InputForm, result, ProgramName);
				// ここではロックしていないので排他レコードはNULLでOK
				return false;
			}

			// The exclusive record is kept for UnlockInitialBu.
			this.m_InitBuLockInfo = result.ExclusiveRecord;

			// 初期事業情報をマスタにセットする
			this.JournalMasters.Initialize(null, null, this.BuList, null, null, null, result.Target);

			return true;
		}


		/// <summary>
		/// 初期事業情報を修正します。
		/// </summary>
		private bool ModifyInitialBu(BEInitialBu initialBu)
		{
			// On failure, InitialBu and the masters keep their previous values.
			BaseFramework.BusinessEntityResult<BEInitialBu> result
				= CPInitialBuFactory.Create().Modify(ClientInfo.CallerId, initialBu);

			if (result.Status == BaseFramework.BusinessStatus.Failure)
			{
				UITools.TormetoBusinessErrorBox.Show(this.InputForm, result, ProgramName);
				return false;
			}

			this.InitialBu = result.Target;

			// 初期事業情報をマスタにセットする
			this.JournalMasters.UpdateInitialBu(this.InitialBu, this.InitialBu.MgrId);

			return true;
		}


		/// <summary>
		/// 初期事業情報のロックを解除します。
		/// </summary>
		private bool UnlockInitialBu()
		{
			// Nothing to release when no lock was recorded.
			if (this.m_InitBuLockInfo == null)
			{
				return true;
			}

			BaseFramework.BusinessResult result
				   = BaseFramework.ClientProxy.CPExclusiveRecordFactory.Create().Unlock(ClientInfo.CallerId, this.m_InitBuLockInfo);

			if (result.Status == BaseFramework.BusinessStatus.Failure)
			{
				UITools.TormetoBusinessErrorBox.Show(this.InputForm, result, ProgramName);
				return false;
			}

			// Cleared only after a successful unlock, so a failed unlock keeps the record.
			this.m_InitBuLockInfo = null;
			return true;
		}

		#region ICheckCodeUnique member

		/// <summary>指定されたコードが入力中データと重複していないかを判定</summary>
		/// <param name="code">チェックコード</param>
		/// <returns>true：未使用、false：使用済</returns>
		public bool CheckCodeUnique(string code)
		{
			// 必ずCheckCodeDuplicateEventargsと同じリストを使用すること
			if (this.RequestCheckCodeUnique != null)
			{
				// Without a subscriber the code counts as unused. Otherwise the result is the
				// negation of the handler's Duplicated flag.
				CheckCodeUniqueEventargs e = new CheckCodeUniqueEventargs() { Code = code };
				this.RequestCheckCodeUnique(this, e);   // 入力中コードと重複チェック
				return !e.Duplicated;
			}
			return true;
		}
		#endregion


		#region ICheckCodeDifferentCase member

		/// <summary>指定されたコードと大文字・小文字混在別物かどうか</summary>
		/// <param name="code">チェックコード</param>
		/// <returns>true：別物、false：別物でない</returns>
		public bool CheckCodeDifferentCase(string code)
		{
			if (this.RequestCheckCodeDifferentCase != null)
			{
				// Returns true with no subscriber. Otherwise it returns the negation of the
				// DifferentedCase flag set by the handler.
				CheckCodeDifferentCaseEventargs e = new CheckCodeDifferentCaseEventargs() { Code = code };
				this.RequestCheckCodeDifferentCase(this, e);   // 入力中コードと重複チェック
				return !e.DifferentedCase;
			}
			return true;
		}
		#endregion

		/// <summary>
		/// Builds the case-check mirror only under binary collation, as a new list holding the
		/// given entities. Later adds or removes on the caller's list do not affect it, and a null
		/// argument gives an empty mirror.
		/// </summary>
		public void SetForBinaryAutoList(List<BEAuto> entities)
		{
			if (this.ClientInfo.Collation != BaseFramework.DatabaseCollationType.Binary)
			{
				return;
			}
			this.ForBinaryAutoList = new List<BEAuto>();
			if (entities != null)
			{
				this.ForBinaryAutoList.AddRange(entities);
			}
		}

		/// <summary>
		/// Lets other screens drop an erased record from the mirror by Id. It does nothing under
		/// other collations.
		/// </summary>
		public void RemoveListErasedEntity(int erasedEntityId)
		{
			if (this.ClientInfo.Collation != BaseFramework.DatabaseCollationType.Binary)
			{
				return;
			}
			this.ForBinaryAutoList.Remove(this.ForBinaryAutoList.BEGetById(erasedEntityId));
		}
		#endregion
	}
}
