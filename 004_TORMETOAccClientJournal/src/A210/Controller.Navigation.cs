/*
 * Finds, steps through and edits journal input slips. Search collects criteria in a dialog and
 * copies them into the shared SearchCondition. NextJournal and PreviousJournal then reuse that
 * SearchCondition, adding a step from m_PrevSearchJournalHeaderId, the header id of the slip last
 * shown. All three call FindNeighbor, release any previous lock through UnLockCore, set the form's
 * enabled state from the slip's state and term, and only then store the new header id as the next
 * anchor. The two list helpers keep the slip's line list at a constant length by pairing each
 * insertion with a removal.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.UITools;
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.Acc.Client.Journal.Common;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts.TermInput;
using System.Windows.Forms;
using TORMETO.Acc.UIParts.AppCommon.Controllers;

namespace TORMETO.Acc.Client.Journal.A210 {
	public partial class Controller : JournalControllerBase<BEInputSlip> {

		/// <summary>
		/// 次の仕訳を検索して表示します。（ジャンプ）
		/// </summary>
		public override void NextJournal() {
			// With update-time ordering the step is a range on the header id past the last shown
			// slip. Other orderings pass the last id as an anchor and set the direction instead;
			// true here means forward.
			if (SearchCondition.OrderBy == BEInputSlipCondition.OrderByType.Id) {
				SearchCondition.HeaderId = m_PrevSearchJournalHeaderId;
				SearchCondition.HeaderIdOperator = WhereQueryOperator.IsGreaterThanOrEqual;
			} else {
				SearchCondition.PreJournalHeaderId = m_PrevSearchJournalHeaderId;
				SearchCondition.OrderByDirection = true;
			}
			//４年度以前は加工仕訳も対象になる。
			SearchCondition.JournalClassCollection.Clear();
			// Rebuilt on every jump from the program id. For A210/A220 only normal journals match;
			// for A710/A720 both normal and input-only journals match through the collection. Any
			// other id leaves the collection empty and JournalClass as it was.
			switch (ClientInfo.ProgramId) {
				case "A210":
				case "A220":
					SearchCondition.JournalClass = JournalClass.Normal;
					this.SearchCondition.JournalClassOperator = WhereQueryOperator.IsEqualTo;
					break;
				case "A710":
				case "A720":
					SearchCondition.JournalClassCollection.Add(JournalClass.Normal);
					SearchCondition.JournalClassCollection.Add(JournalClass.InputOnly);
					SearchCondition.JournalClassOperator = WhereQueryOperator.IsContainedInCollection;
					break;
			}

			// After a dialog search, m_SearchFromConditionDlg is true and the dialog's user and
			// date filters are kept. Otherwise the input user filter is reset, where 0 means no
			// user filter. The input date range is also widened to the full span so it cannot hide
			// neighbours.
			if (!m_SearchFromConditionDlg) {
				SearchCondition.InputAreaUserId = m_SelectedInputAreaUser;
				SearchCondition.InputAreaUserIdOperator = (SearchCondition.InputAreaUserId == 0) ? WhereQueryOperator.None : WhereQueryOperator.IsEqualTo;
				SearchCondition.InputDateTimeCollection[0] = IntDate.MinDate;
				SearchCondition.InputDateTimeCollection[1] = IntDate.MaxDate;
			}

			// On a warning, no result or a failed unlock, the method returns before
			// m_PrevSearchJournalHeaderId is updated. The next jump therefore starts again from
			// the same anchor.
			BusinessEntityResult<BEInputSlip> result = FindNeighbor(CurrentTermEntitySelected);
			if (result.Status == BusinessStatus.Warning) {
				TormetoBusinessErrorBox.Show(MainForm, result, MainForm.ProgramName);
				return;
			}
			// A missing target has two meanings, chosen by State. In search state nothing matched
			// the criteria; otherwise the end of the sequence in this direction was reached.
			if (result.Target == null) {
				//条件が外れて主題番号が存在しないため、はじかれた場合もこちらに通ってくる。
				if (State == JournalClientState.Search) {
					TormetoMessageBox.ShowInformation(MainForm, "条件にあったデータはありません。", MainForm.ProgramName);
					return;
				} else {
					TormetoMessageBox.ShowInformation(MainForm, "これ以上先には進めません。", MainForm.ProgramName);
					return;
				}
			}

			//前の保存途中のデータがあったらアンロック
			if (!UnLockCore()) {
				return;
			}
			//一致するデータ件数に関係なく必ず検索結果表示します。
			DataCount = result.Target.DataList.Count;

			SetBudgetBalanceSelectedLine(0);

			MainForm.ChangeReferState();
			if (!this.IsSearchModeOn) {
				this.IsSearchModeOn = true;
			}

			// A slip from a term other than the selected current one is forced out of the None
			// state, so it takes the read-only branch below.
			if (result.Target.SlipState == SlipState.None && !CurrentTermEntitySelected) {
				result.Target.SlipState = SlipState.Error;
			}
			if (result.Target.SlipState != SlipState.None) {
				SetHeaderLabelText(result.Target.SlipState);
				// Editing stays possible only when the header lock type is not Reference and the
				// slip belongs to the current term. For example, a current-term slip with a
				// Reference lock still gets isEnable false.
				bool isEnable = (result.Target.Header.LockType != MasterLockType.Reference) && CurrentTermEntitySelected;
				MainForm.ChangeControlsEnabled(false, isEnable);
			} else {
				MainForm.ChangeControlsEnabled(true, true);
			}
			if (!CurrentTermEntitySelected) {
				MainForm.SetHeaderLabelInfoMessage("前年度の伝票のため編集・削除できません。");
			}

			UpdateActiveEntity(result.Target, result.Target.SlipState);

			//ジャンプ用ID格納
			m_PrevSearchJournalHeaderId = result.Target.Header.Id;

		}

		/// <summary>
		/// 前の仕訳を検索して表示します。（ジャンプ）
		/// </summary>
		public override void PreviousJournal() {
			// Same as NextJournal, but with a bound below the last shown slip and direction false, which
			// steps backward.
			if (SearchCondition.OrderBy == BEInputSlipCondition.OrderByType.Id) {
				SearchCondition.HeaderId = m_PrevSearchJournalHeaderId;
				SearchCondition.HeaderIdOperator = WhereQueryOperator.IsLessThanOrEqual;
			} else {
				SearchCondition.PreJournalHeaderId = m_PrevSearchJournalHeaderId;
				SearchCondition.OrderByDirection = false;
			}
			//４年度以前は加工仕訳も対象になる。
			SearchCondition.JournalClassCollection.Clear();
			switch (ClientInfo.ProgramId) {
				case "A210":
				case "A220":
					SearchCondition.JournalClass = JournalClass.Normal;
					this.SearchCondition.JournalClassOperator = WhereQueryOperator.IsEqualTo;
					break;
				case "A710":
				case "A720":
					SearchCondition.JournalClassCollection.Add(JournalClass.Normal);
					SearchCondition.JournalClassCollection.Add(JournalClass.InputOnly);
					SearchCondition.JournalClassOperator = WhereQueryOperator.IsContainedInCollection;
					break;
			}

			if (!m_SearchFromConditionDlg) {
				SearchCondition.InputAreaUserId = m_SelectedInputAreaUser;
				SearchCondition.InputAreaUserIdOperator = (SearchCondition.InputAreaUserId == 0) ? WhereQueryOperator.None : WhereQueryOperator.IsEqualTo;
				SearchCondition.InputDateTimeCollection[0] = IntDate.MinDate;
				SearchCondition.InputDateTimeCollection[1] = IntDate.MaxDate;
			}

			// PreviousJournal follows the same sequence as NextJournal: warning, then empty
			// result, then unlock, then display. The two must be kept in step when either is
			// changed.
			BusinessEntityResult<BEInputSlip> result = FindNeighbor(CurrentTermEntitySelected);
			if (result.Status == BusinessStatus.Warning) {
				TormetoBusinessErrorBox.Show(MainForm, result, MainForm.ProgramName);
				return;
			}
			if (result.Target == null) {
				//条件が外れて主題番号が存在しないため、はじかれた場合もこちらに通ってくる。
				if (State == JournalClientState.Search) {
					TormetoMessageBox.ShowInformation(MainForm, "条件にあったデータはありません。", MainForm.ProgramName);
				} else {
					TormetoMessageBox.ShowInformation(MainForm, "これ以上先には進めません。", MainForm.ProgramName);
				}
				return;
			}

			//前の保存途中のデータがあったらアンロック
			if (!UnLockCore()) {
				return;
			}
			//一致するデータ件数に関係なく必ず検索結果表示します。
			DataCount = result.Target.DataList.Count;

			SetBudgetBalanceSelectedLine(0);

			MainForm.ChangeReferState();
			if (!this.IsSearchModeOn) {
				this.IsSearchModeOn = true;
			}
			if (result.Target.SlipState == SlipState.None && !CurrentTermEntitySelected) {
				result.Target.SlipState = SlipState.Error;
			}
			if (result.Target.SlipState != SlipState.None) {
				SetHeaderLabelText(result.Target.SlipState);
				bool isEnable = (result.Target.Header.LockType != MasterLockType.Reference) && CurrentTermEntitySelected;
				MainForm.ChangeControlsEnabled(false, isEnable);
			} else {
				MainForm.ChangeControlsEnabled(true, true);
			}
			if (!CurrentTermEntitySelected) {
				MainForm.SetHeaderLabelInfoMessage("前年度の伝票のため編集・削除できません。");
			}

			UpdateActiveEntity(result.Target, result.Target.SlipState);

			//ジャンプ用ID格納
			m_PrevSearchJournalHeaderId = result.Target.Header.Id;
		}


		public void InsertInputSlipData(int rowIndex) {
			ModifiedEntity.DataList.RemoveAt(998);
			// A new line takes the company's tax calculation mode for both the debit and credit
			// sides.
			ModifiedEntity.DataList.Insert(rowIndex,
				new BEInputSlipData() { DrTaxCalcMode = XComp.Comp.TaxCalcMode, CrTaxCalcMode = XComp.Comp.TaxCalcMode });
			// Called after every change to the list, so the line numbers match the new positions.
			ModifiedEntity.SetDataLineNumber();
		}
		public void RemoveInputSlipData(int startIndex, int count) {
			ModifiedEntity.DataList.RemoveRange(startIndex, count);
			ModifiedEntity.DataList.AddRange(Enumerable.Range(0, count)
				.Select(index => new BEInputSlipData() { DrTaxCalcMode = XComp.Comp.TaxCalcMode, CrTaxCalcMode = XComp.Comp.TaxCalcMode }));
			ModifiedEntity.SetDataLineNumber();
		}


		#region 検索条件
		/// <summary>
		/// Returns true only when the dialog was confirmed, a slip was found and the previous lock
		/// was released. A cancelled dialog returns false and changes only the journal-class part
		/// of SearchCondition.
		/// </summary>
		public override bool Search() {

			ConditionData conditionData = new ConditionData();
			conditionData.Comp = XComp.Comp;
			// Manager, department and account lists offered in the dialog leave out entries whose
			// lock type is Reference. The other master lists are passed whole.
			conditionData.MgrList.AddRange(base.MgrList.FindAll(new Predicate<BEMgr>(delegate(BEMgr mgr) {
					return mgr.MgrLockType != MasterLockType.Reference;
			})));
			conditionData.BuList.AddRange(base.BuList.FindAll(new Predicate<BEBu>(delegate(BEBu bu) {
					return bu.BuLockType != MasterLockType.Reference;
			})));
			conditionData.KmkAttributeGroupList.AddRange(base.KmkAttributeGroupList);//選択科目グループのフィルタはできないため
			conditionData.KmkList.AddRange(base.KmkList.FindAll(new Predicate<BEKmk>(delegate(BEKmk kmk) {
				return kmk.KmkLockType != MasterLockType.Reference;
			})));
			conditionData.HojoList.AddRange(base.HojoList);
			conditionData.MonthRangeList.AddRange(XComp.MonthRanges);
			conditionData.AreaUserList.AddRange(base.AreaUserList);
			conditionData.InputUserIdList.AddRange(m_InputUserList);
			conditionData.LabelList.AddRange(base.LabelList);
			conditionData.InTranNameList.AddRange(base.InTranNameList);
			conditionData.RemList.AddRange(base.RemList);
			// Previous-term data is copied only when it has been loaded, so the dialog's
			// previous-term lists stay empty otherwise.
			if (PreviousXComp != null) {
				conditionData.PreviousXComp = PreviousXComp;
			}
			if (PreviousInTranNameList != null) {
				conditionData.PreviousInTranNameList.AddRange(PreviousInTranNameList);
			}
			if (PreviousLabelList != null) {
				conditionData.PreviousLabelList.AddRange(PreviousLabelList);
			}
			if (PreviousAreaUsers != null) {
				conditionData.PreviousAreaUserList.AddRange(PreviousAreaUsers);
			}
			if (PreviousInputUsers != null) {
				conditionData.PreviousInputUserIdList.AddRange(PreviousInputUsers);
			}

			// The dialog's binding entity is seeded from the current SearchCondition, so it
			// reopens with the criteria of the last search.
			FindConditionEx findCondition = new FindConditionEx();
			//前年度データ用のパラメータを設定
			findCondition.ConditionData = conditionData;
			findCondition.MgrCondition.MgrId = SearchCondition.MgrId;
			// A condition with no manager falls back to the controller's own MgrId.
			if (findCondition.MgrCondition.MgrId == 0) {
				findCondition.MgrCondition.MgrId = MgrId;
			}
			// The dialog starts on the current term. Its final value later picks the input user
			// field and is passed to FindNeighbor.
			findCondition.IsCurrentTerm = true;
			findCondition.Bu1 = new BuCondition() { BuId = SearchCondition.BuId, IsGroup = false };
			findCondition.Kmk1 = SearchCondition.KmkId;
			findCondition.Hojo1 = SearchCondition.HojoId;
			findCondition.Sho1 = SearchCondition.ShoId;
			findCondition.CalcDateFrom = SearchCondition.DateCollection[0];
			findCondition.CalcDateTo = SearchCondition.DateCollection[1];
			findCondition.JournalNumFrom = SearchCondition.NumberCollection[0];
			findCondition.JournalNumTo = SearchCondition.NumberCollection[1];
			findCondition.InputDateFrom = SearchCondition.InputDateTimeCollection[0];
			findCondition.InputDateTo = SearchCondition.InputDateTimeCollection[1];
			findCondition.LabelSetting = new LabelSetting() {
				IdList = SearchCondition.LabelIdCollection,
				Text = SearchCondition.LabelString,
				IncludeNoLabel = SearchCondition.IncludeNoLabel
			};
			findCondition.InputUser = SearchCondition.InputAreaUserId;
			//入力区分の追加
			SearchCondition.InTranTypeCollection.ForEach(target => {
				switch (target) {
					case InTranType.None:
						findCondition.InTranType |= InTranTypeFlags.NoSetting;
						break;
					case InTranType.Monthly:
						findCondition.InTranType |= InTranTypeFlags.Monthly;
						break;
					case InTranType.Settlement:
						findCondition.InTranType |= InTranTypeFlags.Settlement;
						break;
					case InTranType.Pay:
						findCondition.InTranType |= InTranTypeFlags.Pay;
						break;
				}
			});
			findCondition.Number1 = SearchCondition.Number1;
			findCondition.Number2 = SearchCondition.Number2;
			findCondition.Rem = SearchCondition.Summary;
			findCondition.MoneyFrom = SearchCondition.MoneyCollection[0];
			findCondition.MoneyTo = SearchCondition.MoneyCollection[1];
			findCondition.InputSlipOrder = SearchCondition.OrderBy;

			//検索条件
			SearchCondition.JournalClassCollection.Clear();
			// Set before the dialog opens, with the same program-id rule as in the jump methods.
			switch (ClientInfo.ProgramId) {
				case "A210":
				case "A220":
					SearchCondition.JournalClass = JournalClass.Normal;
					this.SearchCondition.JournalClassOperator = WhereQueryOperator.IsEqualTo;
					break;
				case "A710":
				case "A720":
					SearchCondition.JournalClassCollection.Add(JournalClass.Normal);
					SearchCondition.JournalClassCollection.Add(JournalClass.InputOnly);
					SearchCondition.JournalClassOperator = WhereQueryOperator.IsContainedInCollection;
					break;
			}

			//検索条件ダイアログ表示
			using (SearchDialog dialog = CreateSearchDialog()) {
				dialog.BindingEntity = findCondition;
				if (dialog.ShowDialog(MainForm) != DialogResult.OK) {
					return false;
				}
			}

			// The cursor is restored in finally, so it comes back on every return path and on
			// exceptions.
			Cursor saveCursor = MainForm.Cursor;
			try {
				MainForm.Cursor = Cursors.WaitCursor;

				// Marks the criteria as coming from the dialog, so later jumps keep its user and
				// date filters.
				m_SearchFromConditionDlg = true;

				SearchCondition.MgrId = findCondition.MgrCondition.MgrId;
				// A zero id switches that filter's operator to None; for a non-zero id the
				// operator is left as it was.
				if (SearchCondition.MgrId == 0) {
					SearchCondition.MgrIdOperator = WhereQueryOperator.None;
				}
				SearchCondition.BuId = findCondition.Bu1 == null ? 0 : findCondition.Bu1.BuId;
				if (SearchCondition.BuId == 0) {
					SearchCondition.BuIdOperator = WhereQueryOperator.None;
				}
				SearchCondition.KmkId = findCondition.Kmk1;
				if (SearchCondition.KmkId == 0) {
					SearchCondition.KmkIdOperator = WhereQueryOperator.None;
				}
				SearchCondition.HojoId = findCondition.Hojo1;
				if (SearchCondition.HojoId == 0) {
					SearchCondition.HojoIdOperator = WhereQueryOperator.None;
				}
				SearchCondition.ShoId = findCondition.Sho1;
				if (SearchCondition.ShoId == 0) {
					SearchCondition.ShoIdOperator = WhereQueryOperator.None;
				}
				SearchCondition.DateCollection[0] = findCondition.CalcDateFrom;
				SearchCondition.DateCollection[1] = findCondition.CalcDateTo;
				SearchCondition.NumberCollection[0] = findCondition.JournalNumFrom;
				SearchCondition.NumberCollection[1] = findCondition.JournalNumTo;
				SearchCondition.InputDateTimeCollection[0] = findCondition.InputDateFrom;
				SearchCondition.InputDateTimeCollection[1] = findCondition.InputDateTo;
				// Moves the end of the input-date range to the last millisecond of that day, so
				// slips entered at any time on the end date still match.
				SearchCondition.InputDateTimeCollection[1] = SearchCondition.InputDateTimeCollection[1].AddDays(1).AddMilliseconds(-1);//当日一杯まで
				// The user id is read from the current-term or previous-term field, whichever term
				// the dialog ended on.
				SearchCondition.InputAreaUserId = findCondition.IsCurrentTerm ? findCondition.InputUser : findCondition.PreviousInputUser;
				SearchCondition.InputAreaUserIdOperator = (SearchCondition.InputAreaUserId == 0) ? WhereQueryOperator.None : WhereQueryOperator.IsEqualTo;
				SearchCondition.MoneyCollection[0] = findCondition.MoneyFrom;
				SearchCondition.MoneyCollection[1] = findCondition.MoneyTo;
				// Header id 0 with less-or-equal is the starting state for the jump anchor, which
				// is replaced once a slip is shown.
				SearchCondition.HeaderId = 0; //ジャンプ用
				SearchCondition.HeaderIdOperator = WhereQueryOperator.IsLessThanOrEqual;//ジャンプ用
				// The label id filter is replaced only when ids were chosen or unlabeled slips
				// were included; otherwise the earlier label settings stay.
				if (findCondition.LabelSetting.IdList.Count > 0 || findCondition.LabelSetting.IncludeNoLabel) {
					SearchCondition.IncludeNoLabel = findCondition.LabelSetting.IncludeNoLabel;
					SearchCondition.LabelIdCollection = findCondition.LabelSetting.IdList;
					SearchCondition.LabelIdOperator = WhereQueryOperator.IsContainedIn;
				}
				SearchCondition.LabelString = findCondition.LabelSetting.Text;
				SearchCondition.LabelStringOperator = string.IsNullOrEmpty(SearchCondition.LabelString) ? WhereQueryOperator.None : WhereQueryOperator.Contains;
				SearchCondition.InTranTypeCollection.Clear();
				// x == (x | flag) is true only when flag is already set in x. Example: for
				// Monthly|Pay the collection becomes Pay and Monthly, and the operator is
				// IsContainedIn. With no flags set, the operator is None.
				if (findCondition.InTranType == (findCondition.InTranType | InTranTypeFlags.NoSetting)) {
					SearchCondition.InTranTypeCollection.Add(InTranType.None);
				}
				if (findCondition.InTranType == (findCondition.InTranType | InTranTypeFlags.Pay)) {
					SearchCondition.InTranTypeCollection.Add(InTranType.Pay);
				}
				if (findCondition.InTranType == (findCondition.InTranType | InTranTypeFlags.Settlement)) {
					SearchCondition.InTranTypeCollection.Add(InTranType.Settlement);
				}
				if (findCondition.InTranType == (findCondition.InTranType | InTranTypeFlags.Monthly)) {
					SearchCondition.InTranTypeCollection.Add(InTranType.Monthly);
				}
				if (SearchCondition.InTranTypeCollection.Count > 0) {
					SearchCondition.InTranTypeOperator = WhereQueryOperator.IsContainedIn;
				} else {
					SearchCondition.InTranTypeOperator = WhereQueryOperator.None;
				}
				SearchCondition.Number1 = findCondition.Number1;
				SearchCondition.Number1Operator = string.IsNullOrEmpty(SearchCondition.Number1) ? WhereQueryOperator.None : WhereQueryOperator.Contains;
				SearchCondition.Number2 = findCondition.Number2;
				SearchCondition.Number2Operator = string.IsNullOrEmpty(SearchCondition.Number2) ? WhereQueryOperator.None : WhereQueryOperator.Contains;
				SearchCondition.Summary = findCondition.Rem;
				SearchCondition.SummaryOperator = string.IsNullOrEmpty(SearchCondition.Summary) ? WhereQueryOperator.None : WhereQueryOperator.Contains;
				SearchCondition.OrderBy = findCondition.InputSlipOrder;
				// New searches always start with direction false.
				SearchCondition.OrderByDirection = false;

				// 区分用
				m_SelectedInputAreaUser = findCondition.InputUser;

				// 検索結果ダイアログ表示
				BusinessEntityResult<BEInputSlip> result = FindNeighbor(findCondition.IsCurrentTerm);
				// When the warning's error code maps to a previous-area message, that text
				// replaces the error message. The previous-term company is then cleared and the
				// search ended before the error box is shown.
				if (result.Status == BusinessStatus.Warning) {
					PreviousAreaErrorMessage = ClTool.GetPreviousAreaErrorMessage(result.ErrorCode, XComp.Comp.PreviousAreaName);
					if (!string.IsNullOrEmpty(PreviousAreaErrorMessage)) {
						result.ErrorMessage = PreviousAreaErrorMessage;
						PreviousXComp = null;
						this.EndSearch();
					}
					TormetoBusinessErrorBox.Show(MainForm, result, MainForm.ProgramName);
					return false;
				}
				// With no match, the criteria are reset through InitSearchCondition rather than
				// kept for jumping.
				if (result.Target == null) {
					TormetoMessageBox.ShowInformation(MainForm, "条件にあったデータはありません。", MainForm.ProgramName);
					InitSearchCondition();
					return false;
				}

				if (!UnLockCore()) {
					return false;
				}

				// Unlike the jump methods, search mode is switched on before ChangeReferState. A
				// cell-enable change is also raised after the new slip becomes active.
				DataCount = result.Target.DataList.Count;
				this.IsSearchModeOn = true;
				MainForm.ChangeReferState();
				if (result.Target.SlipState == SlipState.None && !CurrentTermEntitySelected) {
					result.Target.SlipState = SlipState.Error;
				}
				if (result.Target.SlipState != SlipState.None) {
					SetHeaderLabelText(result.Target.SlipState);
					bool isEnable = (result.Target.Header.LockType != MasterLockType.Reference) && CurrentTermEntitySelected;
					MainForm.ChangeControlsEnabled(false, isEnable);
				} else {
					MainForm.ChangeControlsEnabled(true, true);
				}
				UpdateActiveEntity(result.Target, result.Target.SlipState);
				OnCellsEnableChangeRequired(new EventArgs());
				if (!CurrentTermEntitySelected) {
					MainForm.SetHeaderLabelInfoMessage("前年度の伝票のため編集・削除できません。");
				}
				//ジャンプ用ID格納
				m_PrevSearchJournalHeaderId = result.Target.Header.Id;
				return true;
			} finally {
				MainForm.Cursor = saveCursor;
			}
		}
		#endregion
	}
}
