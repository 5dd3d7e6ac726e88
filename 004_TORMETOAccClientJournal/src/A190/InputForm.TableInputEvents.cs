/*
 * Handles the journal entry grid's events for the input form: reference-button clicks open the
 * matching lookup dialog, cell validation routes each edited cell to its master lookup or amount
 * setter, validated cells recalculate totals, lost focus carries out deferred focus moves, and
 * Space or Shift+minus clear or copy entries. Table_ValidatingCell records m_NextCellName and the
 * up/down key flags, and Table_LostCellFocus then reads them to choose the next cell and clears
 * m_NextCellName, so the two must run in that order. Row data lives in m_BEAuto.DataList, indexed
 * by grid row, and is kept in step with the cell text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.UIParts;
using TORMETO.BaseFramework;
using TORMETO.BusinessEntity;
using TORMETO.UITools;
using TORMETO.Controls;

namespace TORMETO.Acc.Client.Journal.A190
{
	/// <summary>
	/// 入力画面のイベント処理。
	/// </summary>
	public partial class InputForm : EntityInputForm
	{
		#region 部門ごと設定系の処理

		/// <summary>
		/// 登録行の部門をクリア
		/// </summary>
		void ClearBuAll()
		{
			// The counter pairs each list entry with its grid row, since ForEach supplies no
			// position; entry 0 maps to row 0, entry 1 to row 1, and so on.
			var index = 0;
			m_BEAuto.DataList.ForEach((data) =>
			{
				// The IDs are zeroed on every row whatever the mode; only the visible cells depend
				// on the department management mode below.
				data.DrBuId = 0;
				data.CrBuId = 0;

				// When departments are not managed, the department cells are left untouched and
				// only the stored IDs change.
				if (this.Controller.Comp.BuManageMode != BuManageMode.NotManage)
				{
					this.Table.SetCellValue(index, "DrBuCode", string.Empty);
					this.Table.SetCellValue(index, "DrBuText", string.Empty);
					this.Table.SetCellValue(index, "CrBuCode", string.Empty);
					this.Table.SetCellValue(index, "CrBuText", string.Empty);
				}

				index++;
			});
		}

		#endregion

		#region 入力・参照ボタン押下処理

		/// <summary>
		/// コードセル右側にある参照ボタンが押下された際の処理です
		/// </summary>
		private void Table_ClickRefButton(object sender, CellEventArgs args)
		{
			// Each dialog gets args.Point.Y as the row and the cell name, so it can tell the debit
			// side from the credit side; cells not listed here do nothing.
			if (args.CellName == "DrKmkCode" || args.CellName == "CrKmkCode")
			{//科目
				this.ShowKmkRefDialog(args.Point.Y, args.CellName);
			}
			else if (args.CellName == "DrHojoCode" || args.CellName == "CrHojoCode")
			{//補助
				this.ShowHojoRefDialog(args.Point.Y, args.CellName);
			}
			else if (args.CellName == "DrCyuCode" || args.CellName == "CrCyuCode")
			{//中分類
				this.ShowCyuRefDialog(args.Point.Y, args.CellName);
			}
			else if (args.CellName == "DrShoCode" || args.CellName == "CrShoCode")
			{//小分類
				this.ShowShoRefDialog(args.Point.Y, args.CellName);
			}
			else if (args.CellName == "DrTaxClassCode" || args.CellName == "CrTaxClassCode")
			{//税区分
				this.ShowTaxClassRefDialog(args.Point.Y, args.CellName);
			}
			else if (args.CellName == "DrBuCode" || args.CellName == "CrBuCode")
			{//部門
				this.ShowBuRefDialog(args.Point.Y, args.CellName);
			}
			else if (args.CellName == "RemCode" || args.CellName == "RemText")
			{//摘要
				// Both summary cells open the same dialog, which takes no row or cell name.
				this.ShowRemRefDialog();
			}
		}

		#endregion

		#region バリデート処理

		/// <summary>
		/// グリッドセルバリデート
		/// </summary>
		private void Table_ValidatingCell(object sender, CancelCellEventArgs args)
		{
			// The pending target and the up/down flags are reset first, so that LostCellFocus acts
			// only on what this validation decides.
			this.m_NextCellName = string.Empty;

			//初期化
			this.m_IsUpKeyByFocusChanged = false;
			this.m_IsDownKeyByFocusChanged = false;

			#region セルの値を取得

			//押下キー
			Keys key = args.KeyData & Keys.KeyCode;
			// Only the modifier bits are kept, so Shift+Tab gives Tab in key and Shift in camma,
			// while Ctrl+Shift gives a value that is not equal to Shift.
			Keys camma = args.KeyData & Keys.Modifiers;
			//バリデート値
			string enterValue = args.NewValue == null ? string.Empty : args.NewValue.ToString();

			//値が同じ場合はチェックを行わない
			bool enterDiff = false;
			// enterDiff becomes true when exactly one value is null, or when both are set and
			// differ by Equals; two nulls count as unchanged.
			if (args.NewValue != null && args.CurValue == null ||
				args.NewValue == null && args.CurValue != null ||
				args.NewValue != null && args.CurValue != null && !args.NewValue.Equals(args.CurValue))
			{
				enterDiff = true;
			}

			//入力オート(入力可能な場合のみTrue)
			bool inputReadOnly = true;

			// Forward moves (Tab, Enter or Right without Shift) keep inputReadOnly true and
			// backward moves (Left, Shift+Tab, Shift+Enter) set it false; any other key, such as
			// Up or Down, keeps the initial true.
			if ((key == Keys.Tab && camma != Keys.Shift) ||
				(key == Keys.Return && camma != Keys.Shift) ||
				key == Keys.Right)
			{//Tabキーを押してタブを移動、リターンキーを押す、右へカーソルを動かす、場合Trueつまり1番目の下段税区分くる
				inputReadOnly = true;
			}
			else if (key == Keys.Left ||
				(key == Keys.Tab && camma == Keys.Shift) ||
				(key == Keys.Return && camma == Keys.Shift))
			{//左へカーソルを動かす、Tabキーを押してタブを戻る、リターンキーを押す場合、Falseつまり入力オートが動かない
				inputReadOnly = false;
			}

			//処理タイミング
			m_ValidatingCause = args.Cause;
			// focusChanged stays true unless a Validate call below returns false, and false later
			// cancels the commit.
			bool focusChanged = true;

			// For a forward commit of an empty cell (other than the summary text and department
			// cells), the row's value from GetOnLineValue is compared with the current value. If
			// it differs it replaces enterValue; otherwise the validation is cancelled.
			if (args.Cause == ValidatingCause.GridCommit &&
				camma != Keys.Shift && (key == Keys.Tab || key == Keys.Return || key == Keys.Right))
			{
				//入力オートクリアがチェックされている場合
				if (string.IsNullOrEmpty(enterValue) &&
					args.CellName != "RemText" && args.CellName != "DrBuCode" && args.CellName != "CrBuCode")
				{
					object v = this.GetOnLineValue(args.Point.Y, args.CellName, args.NewValue);

					if (v != null && args.CurValue == null ||
						v == null && args.CurValue != null ||
						v != null && args.CurValue != null && !v.Equals(args.CurValue))
					{
						enterDiff = true;
						enterValue = v == null ? string.Empty : v.ToString();
					}
					else
					{
						//処理をとばす
						args.Cancel = true;
						// Setting MoveForCancel here also lets the movement step below work out
						// the next cell.
						args.MoveForCancel = true;
					}
				}
			}

			#endregion

			// Unchanged values skip the per-cell validators; this branch only fills in dependent
			// fields that may still be missing, such as a sole sub-account.
			if (!enterDiff)
			{
				#region 補助入力 直接、切り取り&貼り付けで入力したとき場合

				//直接、切り取り&貼り付けで入力したとき場合
				if (string.IsNullOrEmpty(enterValue) &&
					args.Cause == ValidatingCause.GridCommit && inputReadOnly)
				{
					//補助コードの場合
					if (args.CellName == "DrHojoCode" || args.CellName == "CrHojoCode")
					{
						// An empty sub-account code committed by a forward move still goes through
						// ValidateHojo, whose result can cancel the commit.
						focusChanged = ValidateHojo(args.Point.Y, args.CellName, enterValue);
					}
				}

				#endregion

				#region 部門コード

				//部門コード
				if (string.IsNullOrEmpty(enterValue))
				{
					if (args.Cause == ValidatingCause.GridCommit ||   //グリッド保存
						args.Cause == ValidatingCause.LostFocus)      //フォーカスが外れた時
					{
						//部門コードの場合
						if (args.CellName == "DrBuCode" || args.CellName == "CrBuCode")
						{
							// An empty department cell that is committed or left sends null to
							// SetMasterBu for the side named by the cell.
							this.SetMasterBu(args.Point.Y, this.GetDrCrMode(args.CellName), null, true, true);
						}
					}
				}

				#endregion

				#region 直接、切り取り&貼り付けで入力したとき場合

				//科目、補助
				if ((args.CellName == "DrKmkCode" || args.CellName == "CrKmkCode") && m_BEAuto.DataList.Count > args.Point.Y)
				{
					// kmk holds the row's debit account and bu its credit account; both are read
					// because the closing check compares them together.
					int drKmkId = m_BEAuto.DataList[args.Point.Y].DrKmkId;
					int crKmkId = m_BEAuto.DataList[args.Point.Y].CrKmkId;
					BEKmk kmk = this.Controller.JournalMasters.GetKmk(drKmkId, false);
					BEKmk bu = this.Controller.JournalMasters.GetKmk(crKmkId, false);
					if (args.CellName == "DrKmkCode" && kmk != null)
					{
						// When the debit account has a single sub-account or middle
						// classification, the first list entry is set if the row has none yet. If
						// that entry has a single subclass, the first subclass is set the same
						// way. Existing IDs are not overwritten.
						if (kmk.HojoCount == 1 || kmk.CyuCount == 1)
						{
							List<BEHojoSimple> list = this.Controller.JournalMasters.GetHojoSimpleListByKmkId(kmk.Id);
							BEHojoSimple hojo = list[0];

							if (m_BEAuto.DataList[args.Point.Y].DrHojoId == 0)
							{
								this.SetMasterHojo(args.Point.Y, DrCrMode.Dr, hojo, true);
							}

							if (hojo != null && hojo.ShoCount == 1)
							{
								if (m_BEAuto.DataList[args.Point.Y].DrShoId == 0)
								{
									List<BEHojoSimple> shoList = this.Controller.JournalMasters.GetHojoSimpleShoListByCyuId(hojo.Id);
									this.SetMasterSho(args.Point.Y, DrCrMode.Dr, shoList[0]);
								}
							}
						}
					}
					else if (args.CellName == "CrKmkCode" && bu != null)
					{
						// Same auto-fill as the debit branch, applied to the credit side.
						if (bu.HojoCount == 1 || bu.CyuCount == 1)
						{
							List<BEHojoSimple> list = this.Controller.JournalMasters.GetHojoSimpleListByKmkId(bu.Id);
							BEHojoSimple hojo = list[0];
							if (m_BEAuto.DataList[args.Point.Y].CrHojoId == 0)
							{
								this.SetMasterHojo(args.Point.Y, DrCrMode.Cr, hojo, true);
							}
							if (hojo != null && hojo.ShoCount == 1)
							{
								if (m_BEAuto.DataList[args.Point.Y].CrShoId == 0)
								{
									List<BEHojoSimple> shoList = this.Controller.JournalMasters.GetHojoSimpleShoListByCyuId(hojo.Id);
									this.SetMasterSho(args.Point.Y, DrCrMode.Cr, shoList[0]);
								}
							}
						}
					}

					//科目が２つ設定されていたら、警告を出す
					if (args.Cause == ValidatingCause.GridCommit && inputReadOnly)
					{
						// A failed CheckInputJournal only shows an information message and leaves
						// the commit in place.
						if (m_BEAuto.DataList.Count > args.Point.Y)
						{
							if (!JournalCommonTools.CheckInputJournal(kmk, bu))
							{
								TormetoMessageBox.ShowInformation(this, @"仕訳を確認してください。", this.Controller.ProgramName);
							}
						}
					}
				}
				else if (!string.IsNullOrEmpty(enterValue) && (args.CellName == "DrCyuCode" || args.CellName == "CrCyuCode"))
				{
					// For a non-empty middle classification cell, the row's sub-account on that
					// side decides whether a single subclass is filled in, again only when no
					// subclass is set.
					DrCrMode mode = this.GetDrCrMode(args.CellName);
					BEHojoSimple hojo = this.Controller.JournalMasters.GetHojoSimple(GetHojoId(args.Point.Y, mode));

					if (hojo != null && hojo.ShoCount == 1)
					{
						if (this.GetShoId(args.Point.Y, mode) == 0)
						{
							List<BEHojoSimple> shoList = this.Controller.JournalMasters.GetHojoSimpleShoListByCyuId(hojo.Id);
							this.SetMasterSho(args.Point.Y, mode, shoList[0]);
						}
					}
				}

				#endregion
			}
			else if (args.CellName == "DrKmkCode" || args.CellName == "CrKmkCode")
			{
				#region 科目検証時処理

				//科目検証時処理
				focusChanged = ValidateKmk(args.Point.Y, args.CellName, enterValue);

				//直接、切り取り&貼り付けで入力したとき場合
				if (args.Cause == ValidatingCause.GridCommit && inputReadOnly)
				{
					//科目が２つ設定されていたら、警告を出す
					if (m_BEAuto.DataList.Count > args.Point.Y)
					{
						// The account IDs are read again after ValidateKmk, so the check sees the
						// account just entered.
						int drKmkId = m_BEAuto.DataList[args.Point.Y].DrKmkId;
						int crKmkId = m_BEAuto.DataList[args.Point.Y].CrKmkId;
						BEKmk kmk = this.Controller.JournalMasters.GetKmk(drKmkId, false);
						BEKmk bu = this.Controller.JournalMasters.GetKmk(crKmkId, false);

						if (!JournalCommonTools.CheckInputJournal(kmk, bu))
						{
							TormetoMessageBox.ShowInformation(this, @"仕訳を確認してください。", this.Controller.ProgramName);
						}
					}
				}

				#endregion
			}
			else if (args.CellName == "DrHojoCode" || args.CellName == "CrHojoCode")
			{
				#region 補助検証時処理

				//補助検証時処理
				focusChanged = ValidateHojo(args.Point.Y, args.CellName, enterValue);

				#endregion
			}
			else if (args.CellName == "DrCyuCode" || args.CellName == "CrCyuCode")
			{
				#region 中分類検証時処理

				//中分類検証時処理
				focusChanged = ValidateCyu(args.Point.Y, args.CellName, enterValue);

				#endregion
			}
			else if (args.CellName == "DrShoCode" || args.CellName == "CrShoCode")
			{
				#region 小分類検証時処理

				//小分類検証時処理
				focusChanged = ValidateSho(args.Point.Y, args.CellName, enterValue);

				#endregion
			}
			else if (args.CellName == "DrTaxClassCode" || args.CellName == "CrTaxClassCode")
			{
				#region 税区分検証時処理

				//税区分検証時処理
				focusChanged = ValidateTaxClass(args.Point.Y, args.CellName, enterValue);

				#endregion
			}
			else if (args.CellName == "DrBuCode" || args.CellName == "CrBuCode")
			{
				#region 部門検証時処理

				//部門検証時処理
				focusChanged = ValidateBu(args.Point.Y, args.CellName, enterValue);

				#endregion
			}
			else if (args.CellName == "RemCode")
			{
				#region 摘要コード検証時処理

				//摘要コード検証時処理
				ValidateRem(args.Point.Y, enterValue);
				// The summary code cell always cancels its own commit after ValidateRem runs. With
				// plain Tab the cell text is blanked and the method returns before the movement
				// and enabling steps; other keys let the grid move on.
				args.Cancel = true;
				if (args.KeyData == Keys.Tab)
				{
					args.MoveForCancel = false;
					this.Table.SetCellValue(args.Point.Y, args.CellName, string.Empty);
					return;
				}
				else
				{
					args.MoveForCancel = true;
				}

				#endregion
			}
			else if (args.CellName == "RemText")
			{
				#region 摘要検証時処理

				//摘要検証時処理
				SetMasterRem(args.Point.Y, enterValue, false);

				#endregion
			}
			else if (args.CellName == "DrMoney")
			{
				#region 借方金額検証時処理

				// An empty or unparseable amount becomes 0, because TryParse leaves val at 0 on
				// failure; for example "abc" sets the debit amount to 0.
				decimal val;
				val = 0M;
				if (!string.IsNullOrEmpty(enterValue))
				{
					decimal.TryParse(enterValue, out val);
				}
				this.SetMoney(args.Point.Y, DrCrMode.Dr, val);

				#endregion
			}
			else if (args.CellName == "CrMoney")
			{
				#region 貸方金額検証時処理

				// Same parsing as the debit amount, applied to the credit side.
				decimal val;
				val = 0M;
				if (!string.IsNullOrEmpty(enterValue))
				{
					decimal.TryParse(enterValue, out val);
				}
				this.SetMoney(args.Point.Y, DrCrMode.Cr, val);

				#endregion
			}
			else if (args.CellName == "Number1")
			{
				#region 数量検証時処理

				// Quantity and unit price are passed on as raw text, and SetNumber1 and SetNumber2
				// do the parsing.
				this.SetNumber1(args.Point.Y, enterValue);

				#endregion
			}
			else if (args.CellName == "Number2")
			{
				#region 単価検証時処理

				this.SetNumber2(args.Point.Y, enterValue);

				#endregion
			}

			if (!focusChanged)
			{
				// A failed validator cancels the commit. On a forward grid commit the cursor stays
				// in the cell; otherwise MoveForCancel is set so the movement step below still
				// runs.
				args.Cancel = true;
				if (args.Cause == TORMETO.Controls.ValidatingCause.GridCommit && inputReadOnly)
				{
					args.MoveForCancel = false;
				}
				else
				{
					args.MoveForCancel = true;
				}
			}

			//移動
			if (focusChanged || args.MoveForCancel)
			{
				//直接入力したとき場合だけはここで移動処理を行う
				if (args.Cause == ValidatingCause.GridCommit)
				{
					// Up and Down moves are left to the grid and only flagged, so LostCellFocus
					// can redirect a move out of a middle classification cell. Other keys choose
					// the next cell now, and LostCellFocus applies that choice.
					if (key == Keys.Up || key == Keys.Down)
					{
						//フォーカス移動をValidatedCellで行う
						m_NextCellName = string.Empty;

						m_IsUpKeyByFocusChanged = key == Keys.Up;
						m_IsDownKeyByFocusChanged = key == Keys.Down;
					}
					else
					{
						//Validated後にフォーカス移動
						m_NextCellName = this.GetNextFocusCellName(args.Point.Y, args.CellName, inputReadOnly);
					}
				}
			}

			// Cell enabling for the row is refreshed on every path except the early return for the
			// summary code with Tab.
			ControlCellsEnabled(args.Point.Y);
		}

		#endregion

		#region バリデート後処理

		/// <summary>
		/// グリッドセルバリデート後処理
		/// </summary>
		private void Table_ValidatedCell(object sender, CellEventArgs args)
		{
			// Totals are recalculated after the amount commit, once SetMoney has stored the value
			// during validation.
			if (args.CellName == "DrMoney" || args.CellName == "CrMoney")
			{
				CalcMoney();
			}
			else if (args.CellName == "DrTaxClassCode" || args.CellName == "CrTaxClassCode")
			{
				//2行表示の場合は税区分初期化
				if (this.DisplayRowCountType == DisplaySlipStyle.TwoRowsDisplay)
				{
					// In two-row display the tax class code cell is blanked after validation;
					// other display styles keep the entered code.
					this.Table.SetCellValue(args.Point.Y, args.CellName, string.Empty);
				}
			}
		}

		#endregion

		#region セルフォーカスが外れた時の処理

		/// <summary>
		/// グリッドセルのフォーカスが外れた時の処理
		/// </summary>
		void Table_LostCellFocus(object sender, CellEventArgs args)
		{
			// mode is the side (debit or credit) named by the cell being left, and every lookup
			// below uses it.
			DrCrMode mode = this.GetDrCrMode(args.CellName);

			//Validatedにフォーカス移動がなかった場合
			if (args.ElementType != ViewElementType.DataCell ||
				string.IsNullOrEmpty(m_NextCellName))
			{
				//中分類から上下キーで移動した場合、補助のある科目なら補助コードへ
				if (args.CellName == "DrCyuCode" || args.CellName == "CrCyuCode")
				{
					// row stays -1 when neither flag or both flags are set, or when the edge row
					// is reached, so no redirect happens. For example, Down from row 3 tries row 4
					// and moves to its sub-account code only if that row's account has
					// sub-accounts.
					int row = -1;
					if (m_IsUpKeyByFocusChanged && !m_IsDownKeyByFocusChanged)
					{
						//初行の場合は、移動しない
						if (args.Point.Y != 0)
						{
							row = args.Point.Y - 1;
						}
					}
					else if (!m_IsUpKeyByFocusChanged && m_IsDownKeyByFocusChanged)
					{
						//最終行の場合は、移動しない
						if (args.Point.Y != 998)
						{
							row = args.Point.Y + 1;
						}
					}

					if (row != -1)
					{
						BEKmk kmk = this.Controller.JournalMasters.GetKmk(this.GetKmkId(row, mode), false, false);
						if (kmk != null && kmk.HojoCount > 0)
						{
							this.SetCellFocus(row, this.GetDrCrDefine(mode).BodyHojoCodeName);
						}
					}
				}

				return;
			}

			//コード系セルから部門へのフォーカスの移動
			if ((args.CellName == "DrKmkCode" || args.CellName == "CrKmkCode" ||
				args.CellName == "DrHojoCode" || args.CellName == "CrHojoCode" ||
				args.CellName == "DrCyuCode" || args.CellName == "CrCyuCode" ||
				args.CellName == "DrShoCode" || args.CellName == "CrShoCode" ||
				args.CellName == "DrTaxClassCode" || args.CellName == "CrTaxClassCode") &&
				(m_NextCellName == "DrBuCode" || m_NextCellName == "CrBuCode"))
			{
				// When department copy is on, the department already set on the opposite side of
				// the row is tried first. Otherwise, or if none is found, the account's initial
				// department for this side is used.
				BEBu bu = null;
				if (m_RefAndInputSetting.IsMatchBuCopy)
				{
					//貸方（借方）部門は、貸方（借方）科目部門コピーにチェックがあれば最終登録部門を取得する
					bu = this.Controller.JournalMasters.GetBu(this.GetBuId(args.Point.Y, mode == DrCrMode.Dr ? DrCrMode.Cr : DrCrMode.Dr), true);
				}

				if (bu == null)
				{
					//部門起動設定
					bu = this.Controller.JournalMasters.GetBu(this.Controller.GetInitialBuId(this.GetKmkId(args.Point.Y, mode)), true);
				}

				// The department is written only when this side has none, but the next cell is
				// updated whenever a department was found. Debit continues through
				// GetNextFocusCellName from the debit department cell, and credit goes straight to
				// this side's money cell.
				if (bu != null)
				{
					//部門コードがなかったらInitialBuから部門を取得して入れる
					if (this.GetBuId(args.Point.Y, mode) == 0)
					{
						this.SetMasterBu(args.Point.Y, mode, bu, false, true);
					}

					if (mode == DrCrMode.Dr)
					{
						//通常（２行表示の場合のみ有効）
						m_NextCellName = this.GetNextFocusCellName(args.Point.Y, "DrBuCode", true);
					}
					else
					{
						//クイックモードの場合
						m_NextCellName = this.GetDrCrDefine(mode).BodyMoneyName;
					}
				}

				//フォーカスを設定する
				this.SetCellFocus(args.Point.Y, m_NextCellName);
			}
			else if (args.CellName == "CrMoney" &&
				(m_NextCellName == "RemCode" || m_NextCellName == "RemText"))
			{
				//最終行の場合は、移動しない
				if (args.Point.Y != 998)
				{
					// Moving from the credit amount to a summary cell lands on the next row,
					// except from row 998.
					this.SetCellFocus(args.Point.Y + 1, m_NextCellName);
				}
			}
			else if (((m_RefAndInputSetting.IsSkipNumbers && args.CellName == "RemText") || //摘要セルから
				args.CellName == "Number2") &&                                                //単価セルから
				m_NextCellName == "DrMoney")
			{
				//最終行の場合は、移動しない
				if (args.Point.Y != 998)
				{
					// Leaving the summary text (when numbers are skipped) or the unit price for
					// the debit amount also continues on the next row.
					this.SetCellFocus(args.Point.Y + 1, m_NextCellName);
				}
			}
			//貸方金額セルから、借方金額に移る場合
			else if (args.CellName == "CrMoney" && m_NextCellName == "DrMoney")
			{
				//最終行の場合は、移動しない
				if (args.Point.Y != 998)
				{
					this.SetCellFocus(args.Point.Y + 1, m_NextCellName);
				}
			}
			else if (args.CellName == "DrMoney" && m_NextCellName == "CrTaxMoney")
			{
				//初行の場合は、移動しない
				if (args.Point.Y != 0)
				{
					// Leaving the debit amount for the credit tax amount goes back one row, except
					// from row 0.
					this.SetCellFocus(args.Point.Y - 1, m_NextCellName);
				}
			}
			else
			{
				//フォーカスを設定する
				this.SetCellFocus(args.Point.Y, m_NextCellName);
			}

			// The pending target is consumed here, so a later focus loss without a new validation
			// takes the early-return path.
			m_NextCellName = string.Empty;
		}

		#endregion

		#region キー押下処理

		/// <summary>
		/// グリッドセルのキー押下処理
		/// </summary>
		private void Table_SpecialKeyDown(object sender, SpecialKeyEventArgs args)
		{
			//データ行以外はdisableとする
			if (args.ElementType != ViewElementType.DataCell)
			{
				return;
			}

			// The key is split from its Shift, Control and Alt bits; for Shift+OemMinus, paramKey
			// is OemMinus and paramModifiers is Shift.
			Keys paramKey = args.KeyData & ~(Keys.Shift | Keys.Control | Keys.Alt);
			Keys paramModifiers = args.KeyData & (Keys.Shift | Keys.Control | Keys.Alt);

			if (paramKey == Keys.Space)
			{
				#region 【SPACE】片方入力禁止の場合

				if (args.CellName == "DrKmkCode" || args.CellName == "CrKmkCode")
				{
					//科目
					if (args.CellName == "DrKmkCode")
					{
						// Space on an account code clears the account and then its dependent
						// sub-account, subclass, department and tax class for that side.
						SetMasterKmk(args.Point.Y, DrCrMode.Dr, null, false);
						SetMasterHojo(args.Point.Y, DrCrMode.Dr, null, false);
						SetMasterSho(args.Point.Y, DrCrMode.Dr, null);
						SetMasterBu(args.Point.Y, DrCrMode.Dr, null, false, false);
						SetMasterTaxClass(args.Point.Y, DrCrMode.Dr, null);

						//次セルへ移動
						MoveFocusNextCell(args.Point.Y, args.CellName);
					}
					else
					{
						// The credit side is cleared the same way, but focus goes straight to the
						// credit amount.
						SetMasterKmk(args.Point.Y, DrCrMode.Cr, null, false);
						SetMasterHojo(args.Point.Y, DrCrMode.Cr, null, false);
						SetMasterSho(args.Point.Y, DrCrMode.Cr, null);
						SetMasterBu(args.Point.Y, DrCrMode.Cr, null, false, false);
						SetMasterTaxClass(args.Point.Y, DrCrMode.Cr, null);

						//貸方科目コードの場合、貸方金額へセルポイント
						SetCellFocus(args.Point.Y, "CrMoney");
					}
				}
				else if (args.CellName == "DrHojoCode" || args.CellName == "CrHojoCode" ||
						 args.CellName == "DrCyuCode" || args.CellName == "CrCyuCode")
				{
					//補助
					if (args.CellName == "DrHojoCode" || args.CellName == "DrCyuCode")
					{
						SetMasterHojo(args.Point.Y, DrCrMode.Dr, null, false);
					}
					else
					{
						SetMasterHojo(args.Point.Y, DrCrMode.Cr, null, false);
					}

					SetCellFocus(args.Point.Y, this.GetNextFocusCellName(args.Point.Y, args.CellName, true));
				}
				else if (args.CellName == "DrShoCode" || args.CellName == "CrShoCode")
				{
					//小分類
					if (args.CellName == "DrShoCode")
					{
						SetMasterSho(args.Point.Y, DrCrMode.Dr, null);
					}
					else
					{
						SetMasterSho(args.Point.Y, DrCrMode.Cr, null);
					}

					SetCellFocus(args.Point.Y, this.GetNextFocusCellName(args.Point.Y, args.CellName, true));
				}
				else if (args.CellName == "DrTaxClassCode" || args.CellName == "CrTaxClassCode")
				{
					//税区分
					if (args.CellName == "DrTaxClassCode")
					{
						SetMasterTaxClass(args.Point.Y, DrCrMode.Dr, null);
					}
					else
					{
						SetMasterTaxClass(args.Point.Y, DrCrMode.Cr, null);
					}

					SetCellFocus(args.Point.Y, this.GetNextFocusCellName(args.Point.Y, args.CellName, true));
				}
				else if (args.CellName == "DrBuCode" || args.CellName == "CrBuCode")
				{
					//部門
					//入力されたコード桁数以下の場合
					if ((args.TextSelectionStart == 0 && args.TextSelectionLength == 0)
						|| args.TextSelectionLength == Controller.Comp.BuCodeLength)
					{
						// The clear happens only when no text is selected at position 0, or when
						// the selection is exactly the company's department code length. Any other
						// selection returns without setting Handled, so the grid handles Space
						// itself.
						SetMasterBu(args.Point.Y, this.GetDrCrMode(args.CellName), null, false, false);
						//部門の場合、次セルへ移動
						MoveFocusNextCell(args.Point.Y, args.CellName);
					}
					else
					{
						return;
					}
				}
				else if (args.CellName == "RemCode")
				{
					//摘要
					SetMasterRem(args.Point.Y, (BERem)null);
					// Clearing the summary code moves focus to the credit account code of the same
					// row.
					SetCellFocus(args.Point.Y, "CrKmkCode");
				}
				else if (args.CellName == "DrMoney" || args.CellName == "CrMoney")
				{
					//金額は消込のみ
					this.Table.SetCellValue(Table.InputRow, args.CellName, string.Empty);

					//金額はマスタデータに対しても消込
					if (args.CellName == "DrMoney")
					{
						SetMoney(args.Point.Y, DrCrMode.Dr, 0M);

						//借方行のクリアだった場合の遷移
						//借方科目にフォーカス
						SetCellFocus(args.Point.Y, "DrKmkCode");
					}
					else
					{
						SetMoney(args.Point.Y, DrCrMode.Cr, 0M);

						// Focus goes to the next row when one exists and otherwise stays on the
						// same row; for example, with 5 rows, clearing on row 4 keeps row 4.
						int row = (args.Point.Y + 1 < this.Table.DataRowCount) ? args.Point.Y + 1 : args.Point.Y;
						//貸方行のクリアの場合
						//次行の借方金額にフォーカスを移動する
						SetCellFocus(row, "DrMoney");
					}

					// Totals are recalculated after clearing either amount.
					CalcMoney();
				}
				else
				{
					return;
				}

				#endregion
			}
			else if (paramModifiers == Keys.Shift && paramKey == Keys.OemMinus)
			{
				#region 【SHIFT + "-"】合計値入力の場合

				if (args.CellName == "DrMoney")
				{
					// Shift+minus copies the opposite side's amount from the row data, so the
					// debit cell takes CrMoney and the two sides become equal.
					this.SetMoney(args.Point.Y, DrCrMode.Dr, m_BEAuto.DataList[args.Point.Y].CrMoney);
				}
				else if (args.CellName == "CrMoney")
				{
					this.SetMoney(args.Point.Y, DrCrMode.Cr, m_BEAuto.DataList[args.Point.Y].DrMoney);
				}
				else
				{
					return;
				}

				#endregion
			}
			else
			{
				// Any other key returns before Handled is set, which leaves the grid's default
				// handling in place.
				return;
			}

			//以下のキー入力の場合は、SpecialKeyのデフォルトの処理を行わない
			args.Handled = true;
		}

		#endregion
	}
}
