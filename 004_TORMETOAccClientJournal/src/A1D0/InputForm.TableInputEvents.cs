/*
 * Handles the cell events of the voucher entry table: validating an edited cell, follow-up after
 * validation, focus moves when a cell loses focus, Space and Shift+minus shortcuts, entering an
 * input row, and change notification. Table_ValidatingCell works out whether the value changed and
 * sends it to the validator or setter for its column. It then predicts the next focus target in
 * m_NextCellName and the two up/down flags. Table_LostCellFocus reads that state to place focus,
 * fills a default Bu on the way, and clears m_NextCellName. Row data is read from
 * m_BEReserve.DataList, indexed by the table row args.Point.Y.
 */
#region using

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using TORMETO;
using TORMETO.Controls;
using TORMETO.BaseUtil;
using TORMETO.UITools;
using TORMETO.Utility;
using TORMETO.TransactionClient;
using TORMETO.BaseFramework;
using TORMETO.BusinessEntity;
using TORMETO.ApplicationIntegration;

using TORMETO.Acc;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.UIParts;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClientProxy;

#endregion

namespace TORMETO.Acc.Client.Journal.A1D0
{
	/// <summary>
	/// 【A1D0】振替伝票入力フォーム
	/// </summary>
	public partial class InputForm : EntityInputForm
	{
		#region ■テーブルのイベント制御

		/// <summary>
		/// テーブルにのCell入力終了イベントを処理します
		/// </summary>
		/// <param name="sender">引数＝TormetoCell, TormetoRow, TormetoTable</param>
		/// <param name="args">イベント引数</param>
		private void Table_ValidatingCell(Object sender, TORMETO.Controls.CancelCellEventArgs args)
		{
			// Resets the focus prediction on every validation so Table_LostCellFocus never acts on
			// a target left over from an earlier cell.
			m_NextCellName = string.Empty;
			m_IsUpKeyByFocusChanged = false;
			m_IsDownKeyByFocusChanged = false;

			// Splits KeyData into key and modifier parts; for example Shift+Tab gives keyCode Tab
			// and modifiers Shift.
			Keys keyCode = args.KeyData & Keys.KeyCode;
			Keys modifiers = args.KeyData & Keys.Modifiers;

			String newValue = (args.NewValue == null) ? string.Empty : args.NewValue.ToString();

			// A value counts as changed when exactly one of NewValue and CurValue is null, or both
			// are non-null and not Equal. Two nulls count as unchanged.
			Boolean isChanged = false;
			if (((args.NewValue != null) && (args.CurValue == null)) ||
				((args.NewValue == null) && (args.CurValue != null)) ||
				((args.NewValue != null) && (args.CurValue != null) && (args.NewValue.Equals(args.CurValue) == false)))
			{
				isChanged = true;
			}

			// isForward starts true, so Up, Down or any other key counts as forward. Shift+Tab,
			// Shift+Return or Left set it false, and Left does so with any modifier because &&
			// binds tighter than ||.
			bool isForward = true;
			if (((modifiers != Keys.Shift) &&
				 ((keyCode == Keys.Tab) ||
				  (keyCode == Keys.Return))) ||
				(keyCode == Keys.Right))
			{
				isForward = true;
			}
			else if ((modifiers == Keys.Shift) &&
					 ((keyCode == Keys.Tab) ||
					  (keyCode == Keys.Return)) ||
					 (keyCode == Keys.Left))
			{
				isForward = false;
			}

			m_ValidatingCause = args.Cause;

			// Stays true unless a column validator returns false; false cancels the edit further
			// down.
			Boolean result = true;

			// The blank-entry handling applies only when a ContentChanging commit is made with
			// unshifted Tab or Return, or with Right; Rem text and Bu cells are excluded.
			if ((args.Cause == ValidatingCause.ContentChanging) &&
				(modifiers != Keys.Shift) &&
				((keyCode == Keys.Tab) ||
				 (keyCode == Keys.Return) ||
				 (keyCode == Keys.Right)))
			{

				// 入力が何もなかったらカーソル移動コントロールに移動する
				if ((String.IsNullOrEmpty(newValue) == true) &&
					(args.CellName != "RemText") &&
					(args.CellName != "DrBuCode") &&
					(args.CellName != "CrBuCode"))
				{
					// For a blank entry, GetOnLineValue supplies a value for the row. If it
					// differs from CurValue, it becomes the new value. Otherwise the edit is
					// cancelled, with MoveForCancel set so focus still moves on.
					Object value = GetOnLineValue(args.Point.Y, args.CellName, args.NewValue);
					if (((value != null) && (args.CurValue == null)) ||
						((value == null) && (args.CurValue != null)) ||
						((value != null) && (args.CurValue != null) && (value.Equals(args.CurValue) == false)))
					{
						isChanged = true;
						newValue = (value == null) ? string.Empty : value.ToString();
					}
					else
					{
						args.Cancel = true;
						args.MoveForCancel = true;
					}
				}
			}

			// 値が変更されなかった場合
			if (isChanged == false)
			{
				// An unchanged empty Bu cell, on commit or on losing focus with no change, clears
				// that side's Bu through SetMasterBu with null.
				if (String.IsNullOrEmpty(newValue) == true)
				{
					// 値をクリアした場合
					if (args.Cause == ValidatingCause.ContentChanging ||
						args.Cause == ValidatingCause.LostingFocusOnceValuesUnchanged)
					{
						if (args.CellName == "DrBuCode" || args.CellName == "CrBuCode")
						{
							this.SetMasterBu(args.Point.Y, this.GetDrCrMode(args.CellName), null, true, true);
						}
					}
				}

				// When the Kmk code is unchanged, only the single Hojo and Sho are restored. When
				// the Kmk has exactly one Hojo or one Cyu, that entry is set again if the row's
				// Hojo id is 0, and so is its single Sho. The [0] index relies on the list being
				// non-empty whenever a count is 1.
				if (args.CellName == "DrKmkCode" || args.CellName == "CrKmkCode")
				{
					// 科目列の値が変更されなかったので補助と部門の復元のみを行う

					int drKmkId = m_BEReserve.DataList[args.Point.Y].DrKmkId;
					int crKmkId = m_BEReserve.DataList[args.Point.Y].CrKmkId;
					BEKmk drKmk = Controller.JournalMasters.GetKmk(drKmkId);
					BEKmk crKmk = Controller.JournalMasters.GetKmk(crKmkId);

					// 借方科目の補助の復元
					if (args.CellName == "DrKmkCode" && drKmk != null)
					{
						if (drKmk.HojoCount == 1 || drKmk.CyuCount == 1)
						{
							// The Sho check below runs even when the Hojo was not reset, so a row
							// with a Hojo but no Sho still gets its single Sho.
							BEHojoSimple drSimpleHojo = Controller.JournalMasters.GetHojoSimpleListByKmkId(drKmk.Id)[0];
							if (m_BEReserve.DataList[args.Point.Y].DrHojoId == 0)
							{
								this.SetMasterHojo(args.Point.Y, DrCrMode.Dr, drSimpleHojo, true);
							}
							// 借方科目の細目の復元
							if (drSimpleHojo != null && drSimpleHojo.ShoCount == 1 && m_BEReserve.DataList[args.Point.Y].DrShoId == 0)
							{
								List<BEHojoSimple> drSimpleShoList = Controller.JournalMasters.GetHojoSimpleShoListByCyuId(drSimpleHojo.Id);
								this.SetMasterSho(args.Point.Y, DrCrMode.Dr, drSimpleShoList[0]);
							}
						}
					}
					// 貸方科目の補助の復元
					if (args.CellName == "CrKmkCode" && crKmk != null)
					{
						if (crKmk.HojoCount == 1 || crKmk.CyuCount == 1)
						{
							BEHojoSimple crSimpleHojo = Controller.JournalMasters.GetHojoSimpleListByKmkId(crKmk.Id)[0];
							if (m_BEReserve.DataList[args.Point.Y].CrHojoId == 0)
							{
								this.SetMasterHojo(args.Point.Y, DrCrMode.Cr, crSimpleHojo, true);
							}
							// 貸方科目の細目の復元
							if (crSimpleHojo != null && crSimpleHojo.ShoCount == 1)
							{
								if (m_BEReserve.DataList[args.Point.Y].CrShoId == 0)
								{
									List<BEHojoSimple> crSimpleShoList = Controller.JournalMasters.GetHojoSimpleShoListByCyuId(crSimpleHojo.Id);
									this.SetMasterSho(args.Point.Y, DrCrMode.Cr, crSimpleShoList[0]);
								}
							}
						}
					}

					// 入力済仕訳チェック
					if (args.Cause == ValidatingCause.ContentChanging && isForward)
					{
						// The CheckInputJournal check runs only when DataList has an entry for
						// this row. A false result only shows an information message; it does not
						// cancel the edit.
						if (m_BEReserve.DataList.Count > args.Point.Y)
						{
							if (JournalCommonTools.CheckInputJournal(drKmk, crKmk) == false)
							{
								TormetoMessageBox.ShowInformation(this, "仕訳を確認してください。", Controller.ProgramName);
							}
						}
					}
				}
				else if (String.IsNullOrEmpty(newValue) == false)
				{
					// An unchanged, non-empty Cyu code refills the Sho when that Hojo has exactly
					// one Sho and the row's Sho id is 0.
					if (args.CellName == "DrCyuCode" || args.CellName == "CrCyuCode")
					{
						// 中項目列の値が変更されなかったので中項目配下が１つしかない場合は細目の変更を行う

						DrCrMode drCrMode = GetDrCrMode(args.CellName);
						BEHojoSimple cyuACHojoSimple = Controller.JournalMasters.GetHojoSimple(GetHojoId(args.Point.Y, drCrMode));
						if (cyuACHojoSimple != null && cyuACHojoSimple.ShoCount == 1)
						{
							if (GetShoId(args.Point.Y, drCrMode) == 0)
							{
								List<BEHojoSimple> cyuCodeShoList = Controller.JournalMasters.GetHojoSimpleShoListByCyuId(cyuACHojoSimple.Id);
								this.SetMasterSho(args.Point.Y, drCrMode, cyuCodeShoList[0]);
							}
						}
					}
				}
			}
			else
			{
				// 値が変更された場合
				if (args.CellName == "DrKmkCode" || args.CellName == "CrKmkCode")
				{
					// 科目
					result = this.ValidateKmk(args.Point.Y, args.CellName, newValue);

					// 入力済仕訳チェック
					if (args.Cause == ValidatingCause.ContentChanging && isForward)
					{
						// The Kmk ids are read after ValidateKmk has run, so the journal check
						// sees the Kmk just entered.
						if (m_BEReserve.DataList.Count > args.Point.Y)
						{
							int drKmkId = m_BEReserve.DataList[args.Point.Y].DrKmkId;
							int crKmkId = m_BEReserve.DataList[args.Point.Y].CrKmkId;
							BEKmk drKmk = Controller.JournalMasters.GetKmk(drKmkId);
							BEKmk crKmk = Controller.JournalMasters.GetKmk(crKmkId);
							if (JournalCommonTools.CheckInputJournal(drKmk, crKmk) == false)
							{
								TormetoMessageBox.ShowInformation(this, "仕訳を確認してください。", Controller.ProgramName);
							}
						}
					}
				}
				else if (args.CellName == "DrHojoCode" || args.CellName == "CrHojoCode")
				{
					// 補助
					result = this.ValidateHojo(args.Point.Y, args.CellName, newValue);
				}
				else if (args.CellName == "DrCyuCode" || args.CellName == "CrCyuCode")
				{
					// 中項目
					result = this.ValidateCyu(args.Point.Y, args.CellName, newValue);
				}
				else if (args.CellName == "DrShoCode" || args.CellName == "CrShoCode")
				{
					// 細目
					result = this.ValidateSho(args.Point.Y, args.CellName, newValue);
				}
				else if (args.CellName == "DrTaxClassCode" || args.CellName == "CrTaxClassCode")
				{
					// 税区分
					result = this.ValidateTaxClass(args.Point.Y, args.CellName, newValue);
				}
				else if (args.CellName == "DrBuCode" || args.CellName == "CrBuCode")
				{
					// 部門
					result = this.ValidateBu(args.Point.Y, args.CellName, newValue);
				}
				else if (args.CellName == "RemCode")
				{
					// 定型摘要
					this.ValidateRem(args.Point.Y, newValue);
					// A Rem code edit is always cancelled after ValidateRem has applied it. With
					// plain Tab, MoveForCancel is false and the cell text is cleared, so the
					// entered text is not validated again. The method then returns early, skipping
					// result handling, focus prediction and ControlCellsEnabled.
					args.Cancel = true;
					if (args.KeyData == Keys.Tab)
					{
						// ValidateRem内でSaveRecoveryDataBeginChange()を行っているため、ここで
						// CancelをtrueにしてしまうとSaveState.CancelingErrorValueが設定されるが値は"abc"のままのため、
						// 再度IntputRecordからBeginChangeが呼ばれてしまう（定型摘要でNG定義）
						// そのため、tabキーの場合のみMoveForCancelを調整
						args.MoveForCancel = false;
						Table.SetCellValue(args.Point.Y, args.CellName, string.Empty);
						return;
					}
					else
					{
						args.MoveForCancel = true;
					}
				}
				else if (args.CellName == "RemText")
				{
					// 摘要
					this.SetMasterRem(args.Point.Y, newValue);
				}
				else if (args.CellName == "DrMoney")
				{
					// 借方金額
					Decimal drMoney = new Decimal();
					// An empty or unparsable amount gives 0, because TryParse leaves drMoney at
					// zero on failure; for example "abc" gives 0. Parsing uses the current
					// culture.
					if (String.IsNullOrEmpty(newValue) == false)
					{
						Decimal.TryParse(newValue, out drMoney);
					}
					this.SetMoney(args.Point.Y, DrCrMode.Dr, drMoney);
				}
				else if (args.CellName == "CrMoney")
				{
					// 貸方金額
					Decimal crMoney = new Decimal();
					if (String.IsNullOrEmpty(newValue) == false)
					{
						Decimal.TryParse(newValue, out crMoney);
					}
					this.SetMoney(args.Point.Y, DrCrMode.Cr, crMoney);
				}
				else if (args.CellName == "Number1")
				{
					// 数量
					this.SetNumber1(args.Point.Y, newValue);
				}
				else if (args.CellName == "Number2")
				{
					// 単価
					this.SetNumber2(args.Point.Y, newValue);
				}
			}

			// 検証結果がNGだったらキャンセル
			if (result == false)
			{
				// On a failed validation during a forward ContentChanging commit, MoveForCancel is
				// false and focus stays in the cell. Any other cause or direction cancels the edit
				// but still lets focus move.
				args.Cancel = true;
				// DataSource内のバリュー操作で検証
				if (args.Cause == ValidatingCause.ContentChanging && isForward)
				{
					//DataSourceで値の正誤は調整しています。
					args.MoveForCancel = false;
				}
				else
				{
					args.MoveForCancel = true;
				}
			}

			// The next focus target is predicted only when validation passed or the cancel still
			// allows moving, and only for ContentChanging.
			if (result == true || args.MoveForCancel == true)
			{
				// 遷移先のフォーカスセルを予測する
				if (args.Cause == ValidatingCause.ContentChanging)
				{
					// For Up or Down, m_NextCellName stays empty and a direction flag is set
					// instead. Table_LostCellFocus uses the flag to jump to the Hojo cell on the
					// adjacent row.
					if (keyCode == Keys.Up || keyCode == Keys.Down)
					{
						// 上下カーソルキーを押してセルから移動した場合

						m_NextCellName = String.Empty;
						m_IsUpKeyByFocusChanged = (keyCode == Keys.Up);
						m_IsDownKeyByFocusChanged = (keyCode == Keys.Down);
					}
					else
					{
						// それ以外
						m_NextCellName = this.GetNextFocusCellName(args.Point.Y, args.CellName, isForward);
					}
				}
			}

			// Runs after every validation, including cancelled ones, so the enabled state of the
			// row's cells follows the values just set.
			ControlCellsEnabled(args.Point.Y);
		}


		/// <summary>
		/// テーブルにのCell入力クローズイベントを処理します
		/// </summary>
		/// <param name="sender">引数＝TormetoCell, TormetoRow, TormetoTable</param>
		/// <param name="args">イベント引数</param>
		private void Table_ValidatedCell(object sender, TORMETO.Controls.CellEventArgs args)
		{
			// 合計金額表示更新
			if (args.CellName == "DrMoney" || args.CellName == "CrMoney")
			{
				// Totals are recalculated only after a money cell passes validation.
				CalcMoney();
			}
			else if (args.CellName == "DrTaxClassCode" || args.CellName == "CrTaxClassCode")
			{
				// In the Zei display style, the tax-class cell text is blanked once validation is
				// done.
				if (this.DisplayRowCountType == DisplaySlipStyle.Zei)
				{
					Table.SetCellValue(args.Point.Y, args.CellName, string.Empty);
				}
			}
		}

		/// <summary>
		/// テーブルにのCellフォーカス喪失イベントを処理します
		/// </summary>
		/// <param name="sender">引数＝TormetoCell, TormetoRow, TormetoTable</param>
		/// <param name="args">イベント引数</param>
		private void Table_LostCellFocus(object sender, TORMETO.Controls.CellEventArgs args)
		{
			DrCrMode drCrMode = GetDrCrMode(args.CellName);

			// This branch runs when focus leaves for a non-cell element or when no next cell was
			// predicted, such as after Up, Down or a non-ContentChanging cause. Only the Cyu
			// up/down case does anything here. Row 0 has no row above, and row 998 is treated as
			// having no row below.
			if (args.ElementType != ViewElementType.Cell || String.IsNullOrEmpty(m_NextCellName) == true)
			{
				if (args.CellName == "DrCyuCode" || args.CellName == "CrCyuCode")
				{
					// 上下カーソルキーで移動した場合、移動先の行の科目に補助があれば補助にフォーカスを移動する

					Int32 upDownMoveRowIndex = -1;
					if (m_IsUpKeyByFocusChanged == true && m_IsDownKeyByFocusChanged == false)
					{
						// 上カーソルキー を押してセルから移動した場合
						if (args.Point.Y != 0)
						{
							upDownMoveRowIndex = args.Point.Y - 1;
						}
					}
					else if (m_IsUpKeyByFocusChanged == false && m_IsDownKeyByFocusChanged == true)
					{
						// 下カーソルキー を押してセルから移動した場合
						if (args.Point.Y != 998)
						{
							upDownMoveRowIndex = args.Point.Y + 1;
						}
					}

					if (upDownMoveRowIndex != -1)
					{
						// Focus jumps to the adjacent row's Hojo cell only when that row's Kmk has
						// at least one Hojo. Otherwise the table's own movement stands.
						Int32 kmkId = GetKmkId(upDownMoveRowIndex, drCrMode);
						BEKmk kmk = Controller.JournalMasters.GetKmk(kmkId, false, false);

						if ((kmk != null) && (kmk.HojoCount > 0))
						{
							this.SetCellFocus(upDownMoveRowIndex, this.GetDrCrDefine(drCrMode).BodyHojoCodeName);
						}
					}
				}
				return;
			}

			// 遷移先が再入力でない場合
			if (String.Compare(args.CellName, "DrKmkCode") == 0 ||
				String.Compare(args.CellName, "CrKmkCode") == 0 ||
				String.Compare(args.CellName, "DrHojoCode") == 0 ||
				String.Compare(args.CellName, "CrHojoCode") == 0 ||
				String.Compare(args.CellName, "DrCyuCode") == 0 ||
				String.Compare(args.CellName, "CrCyuCode") == 0 ||
				String.Compare(args.CellName, "DrShoCode") == 0 ||
				String.Compare(args.CellName, "CrShoCode") == 0 ||
				String.Compare(args.CellName, "DrTaxClassCode") == 0 ||
				String.Compare(args.CellName, "CrTaxClassCode") == 0)
			{

				// Leaving a code cell toward a Bu cell fills a default Bu. With IsMatchBuCopy, the
				// Bu comes from the opposite side of the row; if that gives none, the initial Bu
				// for the row's Kmk is used. The Bu is set only if the row's Bu id on this side is
				// 0.
				if (String.Compare(m_NextCellName, "DrBuCode") == 0 ||
					String.Compare(m_NextCellName, "CrBuCode") == 0)
				{
					// 部門のデフォルト値

					// 貸借反対側の部門を複写
					BEBu bu = null;
					if (m_RefAndInputSetting.IsMatchBuCopy == true)
					{
						bu = Controller.JournalMasters.GetBu(GetBuId(args.Point.Y, (drCrMode == DrCrMode.Dr) ? DrCrMode.Cr : DrCrMode.Dr), true);
					}
					// 科目換算
					if (bu == null)
					{
						bu = Controller.JournalMasters.GetBu(((IInitialBuController<Masters>)Controller).GetInitialBuId(GetKmkId(args.Point.Y, drCrMode)), true);
					}

					// When a default Bu exists, focus skips the Bu cell: the Dr side goes to the
					// cell after DrBuCode, the Cr side to its money cell. When no default exists,
					// focus lands on the predicted Bu cell.
					if (bu != null)
					{
						if (GetBuId(args.Point.Y, drCrMode) == 0)
						{
							this.SetMasterBu(args.Point.Y, drCrMode, bu, false, true);
						}

						if (drCrMode == DrCrMode.Dr)
						{
							m_NextCellName = GetNextFocusCellName(args.Point.Y, "DrBuCode", true);
						}
						else
						{
							m_NextCellName = GetDrCrDefine(drCrMode).BodyMoneyName;
						}
					}
					this.SetCellFocus(args.Point.Y, m_NextCellName);

					m_NextCellName = String.Empty;
					return;
				}
			}

			// Moving from CrMoney to DrMoney wraps to DrMoney on the next row. Moving from DrMoney
			// to CrTaxMoney goes back to the previous row. At row 998 or row 0, no focus is set,
			// but the prediction is still cleared.
			if ((String.Compare(args.CellName, "CrMoney") == 0) && (String.Compare(m_NextCellName, "DrMoney") == 0))
			{
				// 貸方金額から借方金額に飛ぶ			

				// 次行に操作を移動する
				if (args.Point.Y != 998)
				{
					this.SetCellFocus(args.Point.Y + 1, m_NextCellName);
				}
			}
			else if ((String.Compare(args.CellName, "DrMoney") == 0) && (String.Compare(m_NextCellName, "CrTaxMoney") == 0))
			{
				// 借方金額から貸方税抜金額に飛ぶ

				// 前行に操作を移動する
				if (args.Point.Y != 0)
				{
					this.SetCellFocus(args.Point.Y - 1, m_NextCellName);
				}
			}
			else
			{
				// Every other move goes to the predicted cell on the same row.
				this.SetCellFocus(args.Point.Y, m_NextCellName);
			}

			// Clearing the prediction here keeps a later focus loss without validation from
			// reusing this target.
			m_NextCellName = String.Empty;
		}

		/// <summary>
		/// テーブルのスペースキー イベントを処理します
		/// </summary>
		/// <param name="sender">引数＝TormetoCell, TormetoRow, TormetoTable</param>
		/// <param name="args">イベント引数</param>
		private void Table_SpecialKeyDown(Object sender, SpecialKeyEventArgs args)
		{

			// Only key presses inside a cell are handled; anything else leaves Handled false.
			if (args.ElementType != ViewElementType.Cell)
			{
				return;
			}

			// The modifier mask here is only Shift, Control and Alt, so keyCode is KeyData with
			// those three removed.
			Keys keyCode = args.KeyData & ~(Keys.Shift | Keys.Control | Keys.Alt);
			Keys modifiers = args.KeyData & (Keys.Shift | Keys.Control | Keys.Alt);

			// Space clears the current cell's master value and moves focus on. On a Kmk cell, it
			// also clears that side's Hojo, Sho, Bu and TaxClass; the Dr side then moves with
			// MoveFocusNextCell, and the Cr side goes straight to CrMoney.
			if (keyCode == Keys.Space)
			{
				// 科目のデフォルト値
				if (args.CellName == "DrKmkCode" || args.CellName == "CrKmkCode")
				{
					if (args.CellName == "DrKmkCode")
					{
						this.SetMasterKmk(args.Point.Y, DrCrMode.Dr, null, false);
						this.SetMasterHojo(args.Point.Y, DrCrMode.Dr, null, false);
						this.SetMasterSho(args.Point.Y, DrCrMode.Dr, null);
						this.SetMasterBu(args.Point.Y, DrCrMode.Dr, null, false, false);
						this.SetMasterTaxClass(args.Point.Y, DrCrMode.Dr, null);
						this.MoveFocusNextCell(args.Point.Y, args.CellName);
					}
					else
					{
						this.SetMasterKmk(args.Point.Y, DrCrMode.Cr, null, false);
						this.SetMasterHojo(args.Point.Y, DrCrMode.Cr, null, false);
						this.SetMasterSho(args.Point.Y, DrCrMode.Cr, null);
						this.SetMasterBu(args.Point.Y, DrCrMode.Cr, null, false, false);
						this.SetMasterTaxClass(args.Point.Y, DrCrMode.Cr, null);
						this.SetCellFocus(args.Point.Y, "CrMoney");
					}
				}
				else if (args.CellName == "DrHojoCode" || args.CellName == "CrHojoCode"
					|| args.CellName == "DrCyuCode" || args.CellName == "CrCyuCode")
				{
					// Space on either a Hojo or a Cyu cell clears that side's Hojo.
					if (args.CellName == "DrHojoCode" || args.CellName == "DrCyuCode")
					{
						this.SetMasterHojo(args.Point.Y, DrCrMode.Dr, null, false);
					}
					else
					{
						this.SetMasterHojo(args.Point.Y, DrCrMode.Cr, null, false);
					}
					this.SetCellFocus(args.Point.Y, GetNextFocusCellName(args.Point.Y, args.CellName, true));
				}
				else if (args.CellName == "DrShoCode" || args.CellName == "CrShoCode")
				{
					if (args.CellName == "DrShoCode")
					{
						this.SetMasterSho(args.Point.Y, DrCrMode.Dr, null);
					}
					else
					{
						this.SetMasterSho(args.Point.Y, DrCrMode.Cr, null);
					}
					this.SetCellFocus(args.Point.Y, GetNextFocusCellName(args.Point.Y, args.CellName, true));
				}
				else if (args.CellName == "DrTaxClassCode" || args.CellName == "CrTaxClassCode")
				{
					if (args.CellName == "DrTaxClassCode")
					{
						this.SetMasterTaxClass(args.Point.Y, DrCrMode.Dr, null);
					}
					else
					{
						this.SetMasterTaxClass(args.Point.Y, DrCrMode.Cr, null);
					}
					this.SetCellFocus(args.Point.Y, GetNextFocusCellName(args.Point.Y, args.CellName, true));
				}
				else if (args.CellName == "DrBuCode" || args.CellName == "CrBuCode")
				{
					// 部門コードが入力中か確認する
					if ((((args.TextSelectionStart == 0) && (args.TextSelectionLength == 0)) ||
						 (args.TextSelectionLength == this.Controller.Comp.BuCodeLength)))
					{
						// The Bu is cleared only when the caret is at the start with no selection,
						// or when exactly BuCodeLength characters are selected. Otherwise the
						// method returns without setting Handled.
						this.SetMasterBu(args.Point.Y, GetDrCrMode(args.CellName), null, false, false);
						this.MoveFocusNextCell(args.Point.Y, args.CellName);
					}
					else
					{
						return;
					}
				}
				else if (args.CellName == "RemCode")
				{
					// The null is cast to BERem to pick the SetMasterRem overload that takes a
					// BERem rather than a text value.
					this.SetMasterRem(args.Point.Y, (BERem)null);
					this.SetCellFocus(args.Point.Y, "CrKmkCode");
				}
				else if (args.CellName == "DrMoney" || args.CellName == "CrMoney")
				{
					// The cell text is cleared on Table.InputRow, while SetMoney updates the row
					// at args.Point.Y.
					Table.SetCellValue(this.Table.InputRow, args.CellName, string.Empty);

					if (args.CellName == "DrMoney")
					{
						this.SetMoney(args.Point.Y, DrCrMode.Dr, Decimal.Zero);
						this.SetCellFocus(args.Point.Y, "DrKmkCode");
					}
					else
					{
						this.SetMoney(args.Point.Y, DrCrMode.Cr, Decimal.Zero);

						// 下にセルが無かったら同じ場所
						int downRow = (args.Point.Y + 1 < Table.DataRowCount) ? args.Point.Y + 1 : args.Point.Y;
						this.SetCellFocus(downRow, "DrMoney");
					}
					this.CalcMoney();
				}
				else
				{
					return;
				}
			}
			else if ((modifiers == Keys.Shift) &&
					 (keyCode == Keys.OemMinus))
			{
				// 貸借逆
				if (args.CellName == "DrMoney")
				{
					// Shift+minus copies the opposite side's amount into this side. For example,
					// CrMoney 1000 on the row sets DrMoney to 1000.
					SetMoney(args.Point.Y, DrCrMode.Dr, m_BEReserve.DataList[args.Point.Y].CrMoney);
				}
				else if (args.CellName == "CrMoney")
				{
					SetMoney(args.Point.Y, DrCrMode.Cr, m_BEReserve.DataList[args.Point.Y].DrMoney);
				}
				else
				{
					return;
				}
			}
			else
			{
				return;
			}

			// Handled is set only for keys that were actually processed; every early return leaves
			// it false.
			args.Handled = true;
		}

		/// <summary>
		/// テーブルのセルにFocusが移動したときのイベントを処理します
		/// </summary>
		/// <param name="sender">引数＝TormetoCell, TormetoRow, TormetoTable</param>
		/// <param name="args">イベント引数</param>
		private void Table_EnterInputRow(object sender, TORMETO.Controls.InputRowEventArgs args)
		{
			Boolean result = true;
			// EnterInput is called only when a Controller exists and the label is in the Input
			// state, and it can set result to false through ref. In that case every body cell of
			// every column is disabled.
			if ((Controller != null) && (this.LabelState == LabelStateType.Input))
			{
				Controller.EnterInput(ref result);
			}
			if (result == false)
			{
				// セルの入力禁止
				foreach (TormetoColumn column in Table.BodyColumns)
				{
					foreach (TormetoCell cell in column.Cells)
					{
						cell.Enabled = false;
					}
				}
			}
			else
			{
				// When entry is allowed, the enabled state comes from the row's own values.
				ControlCellsEnabled(args.RowIndex);
			}
		}

		/// <summary>
		/// テーブルのセルの値の変更があったときのイベントを処理します
		/// </summary>
		/// <param name="sender">引数＝TormetoCell, TormetoRow, TormetoTable</param>
		/// <param name="args">イベント引数</param>
		private void Table_CellValueChanged(object sender, TORMETO.Controls.EditingCellEventArgs args)
		{
			// Value changes made while m_IsInitializing or InputUndoState is true, or with no
			// Controller, do not call BeginChanged.
			if (m_IsInitializing == false)
			{
				if ((Controller != null) && (this.InputUndoState == false))
				{
					Controller.BeginChanged();
				}
			}
		}

		#endregion
	}

}
