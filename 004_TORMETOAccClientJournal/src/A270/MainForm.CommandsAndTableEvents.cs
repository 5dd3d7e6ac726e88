/*
 * Drives the slip journal entry form: command handlers, the refresh of command enabled and checked
 * states from the Controller, and the shared event handlers of the four journal tables. Every
 * table carries its JournalTabPageName in Tag, and GetTable and GetDisplayEntityList map that
 * value to the table and to the display entity list holding its rows. Table_ValidatingCell records
 * a jump row, a next cell and the validating cause in fields. Table_LostCellFocus then reads those
 * fields to move focus, so the two events must fire in that order for each edit.
 * Table_DemandCellData draws cell text from the same display lists that the money and tax handlers
 * update.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.UIParts;
using TORMETO.Acc.UIParts.CalculateInfo;
using TORMETO.BaseFramework;
using TORMETO.BusinessEntity;
using TORMETO.Controls;
using TORMETO.EDocIntegration;
using TORMETO.EBTool;
using TORMETO.OutputTools;
using TORMETO.UITools;
using TORMETO.Services;
using TORMETO.ClientProxy;
using UIParts = TORMETO.Acc.UIParts;

namespace TORMETO.Acc.Client.Journal.A270
{
	/// <summary>
	/// 伝票仕訳入力の管理クラスです。
	/// </summary>
	public partial class MainForm : JournalCommonClientBase
	{
		#region コマンド･イベントハンドラ

		/// <summary>
		/// 再表示
		/// </summary>
		private void OnReload()
		{
			// Does nothing until a Controller exists. Otherwise it syncs the masters, loads them,
			// reloads the reference dialog settings and refreshes, in that order, under a wait
			// cursor.
			if (this.Controller != null)
			 {
				// The return statements below leave only this lambda, so a master error stops the
				// remaining reload steps after the form has been closed.
				this.WaitCursorScope(() =>
				 {
					if (this.Controller.State == JournalClientState.NewMode ||
						this.Controller.State == JournalClientState.InputMode)
					 {
						// Focus is saved only in NewMode and InputMode, matching the restore at
						// the end; in other states focus is left where the refresh puts it.
						this.BackupLastFocus();
					}

					// マスタの同期化 
					this.Controller.SyncCacheMaster(false);
					if (this.Controller.SyncMasterResult != null &&
						this.Controller.SyncMasterResult.Status == BusinessStatus.Error)
					 {
						// A sync error is fatal to the form, so the masters are never loaded from
						// an unsynchronised cache.
						TormetoBusinessErrorBox.Show(this, this.Controller.SyncMasterResult, this.ProgramName);
						this.Close();
						return;
					}

					// マスタのロード 
					this.Controller.LoadMaster(false);
					// A null load result counts as success; only an Error status closes the form.
					if (this.Controller.LoadMasterResult != null &&
						this.Controller.LoadMasterResult.Status == BusinessStatus.Error)
					 {
						TormetoBusinessErrorBox.Show(this, this.Controller.LoadMasterResult, this.ProgramName);
						this.Close();
						return;
					}

					// 予算オンラインであれば所属部署を表示
					if (Acc.BusinessEntity.ApplicationConfig.AppId == "Ssc20")
					 {
						// Find yields null when no manager's Id equals the logged-on user's MgrId,
						// and that value is passed on as is. The text goes into slot 0 of
						// CalculateInfo.
						var mgr = this.Controller.MgrList.Find(m => m.Id == this.Controller.LogOnUser.MgrId);
						this.CalculateInfo.SetText(0,
							JournalCommonTools.GetAttachedBuGroupText(mgr, this.Controller.BuGroup));
					}

					// 参照ダイアログ機能の設定を再ロード
					this.InitRefDialogItem();
					// マスタの再取込 
					this.Controller.Refresh();
					// 画面状態により、直前にフォーカスのあったコントロールを再度フォーカスが取得できるようにする
					if (this.Controller.State == JournalClientState.NewMode ||
						this.Controller.State == JournalClientState.InputMode)
					 {
						// Pairs with BackupLastFocus above under the same state test.
						this.RestoreLastFocus();
					}
				});
			}
		}

		/// <summary>
		/// 伝票仕訳削除
		/// </summary>
		private void OnJournalDelete()
		{
			if (this.Controller != null)
			 {
				// Deleting is gated on the "save" permission for this program; on refusal the
				// delete is skipped without further action here.
				if (!this.Controller.VerifyPermission("save",
					this.ProgramId, true))
				 {
					return;
				}

				this.Controller.Delete();
			}
		}

		/// <summary>
		/// 入力補助設定
		/// </summary>
		private void OnInputSetting()
		{
			if (this.Controller != null)
			 {
				this.Controller.ShowRefAndInputSetting();
			}
		}

		/// <summary>
		/// 部門設定
		/// <para>ﾌﾟﾗｸﾞｲﾝ共通 IClientCommand コマンドイベントハンドラ</para>
		/// </summary>
		private void OnBuGroupChange()
		{
			// 部門設定を行う
			this.Controller.ShowBuGroupSettingDialog();
		}
		#endregion コマンド･イベントハンドラ


		#region ボタンのクリック・コマンドのクリック時の処理
		/// <summary>
		/// 収支・C/F仕訳への読み替え
		/// </summary>
		private void OnCalculateOutputSyushiAndCashFlow()
		{
			// Commits any edit still pending in the focused table, so the emptiness checks and the
			// conversion see the typed value.
			this.ValidateInputCellValue();

			// Stops when the user declines to overwrite tabs that already hold amounts.
			if (!this.ConfirmCalculateShikin())
			 {
				return;
			}

			// 製品がCFPlus・収支入力の場合はPriorityCFを表示
			CfPaperType cfPaperType = CfPaperType.DontIntegrate;
			// The product type is read from Comp here, while the switch below reads
			// Controller.ProductType.
			if (this.Controller.Comp.ProductType == NpcProductType.Npc)
			 {
				bool yesButton = true;
				// A false return means the dialog was cancelled; yesButton receives which of the
				// other two buttons was chosen.
				if (!TormetoMessageBox.ShowConfirm(this, MessageDefine.PriorityCfKmk,
					this.Controller.ClientInfo.Caption, ref yesButton))
				 {
					return;
				}
				// "Yes" chooses income/expense as the priority CF paper; "No" chooses the
				// financial CF paper. Cancelling aborts the conversion. Products other than Npc
				// keep DontIntegrate.
				cfPaperType = (yesButton) ? CfPaperType.Syushi : CfPaperType.CfZaimu;
			}

			// The conversion reads the main journal rows and the current tax calculation mode, and
			// a null result leaves every tab untouched.
			var recordList = this.Controller.CalculateOutput(this.m_DisplayEntityList, this.m_TaxCalcMode, cfPaperType);

			// 計算結果がnullだったら処理しない
			if (recordList == null)
			 {
				return;
			}
			else
			 {
				// If the form cannot enter the changed state, the lists are not modified.
				if (!this.Controller.BeginChanged())
				 {
					return;
				}

				// The records are wrapped in one slip entity, which is reused for every tab that
				// gets updated.
				var entity = new BEInputSlip();
				entity.DataList.AddRange(recordList);

				// Npc fills all three conversion tabs. NpcKyodan fills only the income/expense
				// tab. Any other product has no conversion tabs, so it throws.
				switch (this.Controller.ProductType)
				 {
					case NpcProductType.Npc:
						// For each tab the list is replaced first, then the table redraws from it
						// through DemandCellData, then that tab's totals are recalculated.
						this.UpdateDisplayEntity(entity, this.m_SyushiDisplayEntityList);
						this.TableSyushi.RefreshCellValues();
						this.CalcMoney(JournalTabPageName.JournalSyushi);

						this.UpdateDisplayEntity(entity, this.m_CfDirectDisplayEntityList);
						this.TableCfDirect.RefreshCellValues();
						this.CalcMoney(JournalTabPageName.JournalCfDirect);

						this.UpdateDisplayEntity(entity, this.m_CfIndirectDisplayEntityList);
						this.TableCfIndirect.RefreshCellValues();
						this.CalcMoney(JournalTabPageName.JournalCfIndirect);
						break;
					case NpcProductType.NpcKyodan:
						this.UpdateDisplayEntity(entity, this.m_SyushiDisplayEntityList);
						this.TableSyushi.RefreshCellValues();
						this.CalcMoney(JournalTabPageName.JournalSyushi);
						break;
					default:
						// Reached for any product type other than Npc or NpcKyodan, after
						// BeginChanged has already succeeded.
						throw new TormetoException("想定していない製品種別が渡されました。");
				}
			}
		}

		/// <summary>
		/// 入力済みの仕訳を読み替えた仕訳に置き換えてよいかを確認する
		/// </summary>
		/// <returns></returns>
		private bool ConfirmCalculateShikin()
		{
			// A row counts as data only when one of its four amounts is non-zero. For example, a
			// row holding only an account code with all amounts at 0 does not trigger the prompt.
			bool syushiHasData = this.m_SyushiDisplayEntityList.Exists(displayEntity =>
				displayEntity.DrMoney != decimal.Zero || displayEntity.DrTaxMoney != decimal.Zero ||
				displayEntity.CrMoney != decimal.Zero || displayEntity.CrTaxMoney != decimal.Zero);

			bool cfDirectHasData = this.m_CfDirectDisplayEntityList.Exists(displayEntity =>
				displayEntity.DrMoney != decimal.Zero || displayEntity.DrTaxMoney != decimal.Zero ||
				displayEntity.CrMoney != decimal.Zero || displayEntity.CrTaxMoney != decimal.Zero);

			bool cfIndirectHasData = this.m_CfIndirectDisplayEntityList.Exists(displayEntity =>
				displayEntity.DrMoney != decimal.Zero || displayEntity.DrTaxMoney != decimal.Zero ||
				displayEntity.CrMoney != decimal.Zero || displayEntity.CrTaxMoney != decimal.Zero);

			// With all three conversion tabs empty, the conversion proceeds without asking.
			if (!syushiHasData && !cfDirectHasData && !cfIndirectHasData)
			 {
				return true;
			}

			// The question lists one bullet per tab that has data. If only the Syushi and
			// CfIndirect tabs have amounts, two bullet lines follow the two header lines.
			var builder = new StringBuilder();
			builder.AppendLine("以下のタブに仕訳が入力されています。");
			builder.AppendLine("入力内容をクリアし、読み替えた仕訳に置き換えてもよろしいですか？");
			if (syushiHasData)
			 {
				builder.AppendLine();
				builder.AppendFormat("・{0}",
					TermTool.GetEnumFieldText(JournalTabPageName.JournalSyushi));
			}
			if (cfDirectHasData)
			 {
				builder.AppendLine();
				builder.AppendFormat("・{0}",
					TermTool.GetEnumFieldText(JournalTabPageName.JournalCfDirect));
			}
			if (cfIndirectHasData)
			 {
				builder.AppendLine();
				builder.AppendFormat("・{0}",
					TermTool.GetEnumFieldText(JournalTabPageName.JournalCfIndirect));
			}

			// The user's answer becomes the result, and true lets the conversion replace the tab
			// contents.
			return TormetoMessageBox.ShowQuestion(this, builder.ToString(), this.ProgramName, false);
		}

		/// <summary>
		/// 現在フォーカスがある表のバリデートを実行する
		/// </summary>
		private void ValidateInputCellValue()
		{
			// Only the first focused table found is validated. The Syushi table is considered only
			// for Npc and NpcKyodan, and the CF tables only for Npc. When no table has focus,
			// nothing happens.
			if (this.Table.ContainsFocus)
			 {
				this.Table.ValidateInputCellValue();
				return;
			}
			if ((this.Controller.ProductType == NpcProductType.Npc ||
				this.Controller.ProductType == NpcProductType.NpcKyodan) &&
				this.TableSyushi.ContainsFocus)
			 {
				this.TableSyushi.ValidateInputCellValue();
				return;
			}
			if (this.Controller.ProductType == NpcProductType.Npc &&
				this.TableCfDirect.ContainsFocus)
			 {
				this.TableCfDirect.ValidateInputCellValue();
				return;
			}
			if (this.Controller.ProductType == NpcProductType.Npc &&
				this.TableCfIndirect.ContainsFocus)
			 {
				this.TableCfIndirect.ValidateInputCellValue();
				return;
			}
		}

		/// <summary>
		/// 「ﾒｲﾝﾒﾆｭｰへ」ボタンクリック時の処理
		/// </summary>
		private void OnMainMenu()
		{
			this.Controller.ClientInfo.CallReceiver.ActivateLauncherMenu();
		}
		#endregion ボタンのクリック・コマンドのクリック時の処理

		#region コマンド更新時の処理

		/// <summary>
		/// 保存の状態を更新します
		/// </summary>
		private void UpdateSave(TormetoCommandItem item)
		{
			// When Controller is null, the item keeps its previous Enabled value.
			if (this.Controller != null)
			 {
				item.Enabled = this.Controller.SaveState;
			}
		}

		/// <summary>
		/// 次の伝票/次回処理の状態を更新します
		/// </summary>
		private void UpdateNew(TormetoCommandItem item)
		{
			if (this.Controller != null)
			 {
				// Launching from another client always disables this command. Otherwise search
				// mode must be on and the state must be DisplayMode or InputMode.
				if (this.Controller.IsLaunchedByClient)
				 {
					item.Enabled = false;
				}
				else
				 {
					item.Enabled = (this.Controller.IsSearchModeOn &&
						(this.Controller.State == JournalClientState.DisplayMode ||
						this.Controller.State == JournalClientState.InputMode));
				}
			}
		}

		/// <summary>
		/// 修正の状態を更新します
		/// </summary>
		private void UpdateModify(TormetoCommandItem item)
		{
			if (this.Controller != null)
			 {
				// Modify is offered only in DisplayMode, only for a modifiable entity and only
				// with search mode on.
				item.Enabled = (this.Controller.IsSearchModeOn &&
					this.Controller.ModifiableEntity &&
					this.Controller.State == JournalClientState.DisplayMode);
			}
		}

		/// <summary>
		/// 「戻る」の実行可否状態を更新します
		/// </summary>
		private void UpdateUndo(TormetoCommandItem item)
		{
			if (this.Controller != null)
			 {
				item.Enabled = this.Controller.UndoState;
			}
		}

		/// <summary>
		/// 参照設定変更の状態を更新します
		/// </summary>
		private void UpdateSearch(TormetoCommandItem item)
		{
			// With no Controller this command is disabled, unlike Save and Undo, which are left
			// unchanged.
			if (this.Controller == null)
			 {
				item.Enabled = false;
				return;
			}
			item.Enabled = !this.Controller.IsLaunchedByClient;
		}

		/// <summary>
		/// 伝票削除の状態を更新します
		/// </summary>
		private void UpdateJournalDelete(TormetoCommandItem item)
		{
			if (this.Controller != null)
			 {
				// Delete needs a modifiable entity and DisplayMode or InputMode, so NewMode and
				// ReferenceMode disable it.
				item.Enabled = this.Controller.ModifiableEntity && (this.Controller.State == JournalClientState.DisplayMode ||
					this.Controller.State == JournalClientState.InputMode);
			}
			else
			 {
				item.Enabled = false;
			}
		}

		/// <summary>
		/// 消費税計算モードの状態を更新します
		/// </summary>
		private void UpdateTaxBoth(TormetoCommandItem item)
		{
			if (this.Controller != null)
			 {
				// Every state except ReferenceMode allows a change of tax mode, provided the
				// entity is modifiable.
				item.Enabled = (this.Controller.ModifiableEntity && !(this.Controller.State == JournalClientState.ReferenceMode));
			}
			else
			 {
				item.Enabled = false;
			}
		}

		/// <summary>
		/// 仕訳確定後に自動更新の状態を更新します
		/// </summary>
		private void UpdateUpdateByConfirming(TormetoCommandItem item)
		{
			// The check mark is cleared while there is no Controller.
			item.Checked = this.Controller != null && this.Controller.IsUpdateByConfirming;
		}
		#endregion コマンド更新時の処理

		// =================================
		// スプレッドイベント
		// =================================

		/// <summary>
		/// 税区分IDに対応する税区分コードを返します。
		/// </summary>
		/// <param name="taxClassId">税区分ID</param>
		/// <returns>税区分コードを返します。税区分が見つからないときは空文字列を返します。</returns>
		private string GetTaxClassCode(int taxClassId)
		{
			// Returns an empty string for an unknown id, so DemandCellData shows a blank cell
			// rather than failing.
			var taxClass = this.Controller.JournalMasters.GetTaxClass(taxClassId);
			return taxClass == null ? string.Empty : taxClass.Code;
		}

		/// <summary>
		/// 指定された仕訳帳のタブに対応する表を取得する
		/// </summary>
		/// <returns>表を返します</returns>
		private TormetoTable GetTable(JournalTabPageName journalTabPageName)
		{
			// The four tab names map one to one onto the four tables; any other value throws.
			switch (journalTabPageName)
			{
				case JournalTabPageName.Journal:
					return this.Table;
				case JournalTabPageName.JournalSyushi:
					return this.TableSyushi;
				case JournalTabPageName.JournalCfDirect:
					return this.TableCfDirect;
				case JournalTabPageName.JournalCfIndirect:
					return this.TableCfIndirect;
				default:
					throw new TormetoArgumentException("想定していない仕訳タブの名称が渡されました。");
			}
		}

		/// <summary>
		/// 指定されたタブに対応する<see cref="A270DisplayEntity"/>のリストを返します
		/// </summary>
		/// <param name="journalTabPageName"></param>
		/// <returns></returns>
		private List<A270DisplayEntity> GetDisplayEntityList(JournalTabPageName journalTabPageName)
		{
			// Uses the same mapping as GetTable, so a table's Tag selects the rows that back it.
			switch (journalTabPageName)
			{
				case JournalTabPageName.Journal:
					return this.m_DisplayEntityList;
				case JournalTabPageName.JournalSyushi:
					return this.m_SyushiDisplayEntityList;
				case JournalTabPageName.JournalCfDirect:
					return this.m_CfDirectDisplayEntityList;
				case JournalTabPageName.JournalCfIndirect:
					return this.m_CfIndirectDisplayEntityList;
				default:
					throw new TormetoArgumentException("想定していない仕訳タブの名称が渡されました。");
			}
		}

		// -----------------展開前のイベント-----------------
		/// <summary>
		/// セルの参照ボタンが押された時
		/// </summary>
		private void Table_ClickRefButton(object sender, CellEventArgs args)
		{
			// Only the two tax class cells react to the reference button; Point.Y is the row
			// index.
			if (args.CellName == "DrTaxClassCode" ||
				args.CellName == "CrTaxClassCode")
			 {
				// After the dialog, the handler acts on the main Table and the Journal tab,
				// whatever table raised the event.
				var result = this.ShowTaxClassRefDialog(args.Point.Y, args.CellName);
				// OK advances input as if the code had been typed, then updates whether that row's
				// tax money cells are enabled. Any other result puts focus back on the same cell.
				if (result == DialogResult.OK)
				 {
					// 入力判定の為に呼び出し
					this.Table.NextInputCell(args.CellName);
					this.SetTaxMoneyCellEnabled(args.Point.Y, JournalTabPageName.Journal);
				}
				else
				 {
					// 参照が閉じられた場合は元のセルにフォーカスを戻す
					this.Table.SetCellFocus(args.Point.Y, args.CellName);
				}
			}
		}

		/// <summary>
		/// セルの入力値チェック
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void Table_ValidatingCell(object sender, CancelCellEventArgs args)
		{
			// イベント実行開始時に初期化
			this.m_NextInputRow = -1;
			// Clearing these fields keeps Table_LostCellFocus from reusing a target left over from
			// an earlier validation.
			this.m_NextCellName = string.Empty;

			// コントロールキーを取得する
			var keyCode = args.KeyData & Keys.KeyCode;
			var modifierKeys = args.KeyData & Keys.Modifiers;

			// 値が変更されているかどうか
			string newValue = args.NewValue == null ? string.Empty : args.NewValue.ToString();
			string currValue = args.CurValue == null ? string.Empty : args.CurValue.ToString();
			bool isValueChanged = false;
			// Null and empty count as equal. For example, current "" with new null is unchanged,
			// and current "100" with new "100" is unchanged, but current "100" with new "" is
			// changed.
			if ((!string.IsNullOrEmpty(newValue) && string.IsNullOrEmpty(currValue)) ||
				(string.IsNullOrEmpty(newValue) && !string.IsNullOrEmpty(currValue)) ||
				(!string.IsNullOrEmpty(newValue) && !string.IsNullOrEmpty(currValue) && !newValue.Equals(currValue)))
			 {
				isValueChanged = true;
			}

			// バリデートが実行された原因の取得
			this.m_ValidatingCause = args.Cause;

			// 現在選択している仕訳帳のタブ
			JournalTabPageName journalTabPageName =
				(JournalTabPageName)((TormetoTable)sender).Tag;
			// The sender's Tag selects which tab's rows this validation edits.
			var displayEntityList =
				this.GetDisplayEntityList(journalTabPageName);

			if (!isValueChanged)	// 入力とが変更されていない場合
			 {
				// Setting the jump row to the current row makes Table_LostCellFocus skip its jump
				// branch.
				this.m_JumpToRow = args.Point.Y;
			}
			else
			 {	// 入力値が変更されている場合
				// 科目コード入力時の処理
				if (args.CellName == "KmkCode")
				 {
					// Clearing an account code is refused by cancelling validation.
					if (string.IsNullOrEmpty(newValue))
					 {
						args.Cancel = true;
					}
					else
					 {
						// 入力された科目コードに該当する行を取得
						this.m_JumpToRow = this.GetJumpRowIndex(newValue, displayEntityList);
						// 強制的に次のセルに移さない
						args.Cancel = true;
						// 次回にイベントが飛ばないために、MoveForCancel = True を行う
						args.MoveForCancel = true;
					}
					// Returning here skips the next-focus planning, so after an account code edit
					// focus moves only through m_JumpToRow in Table_LostCellFocus.
					return;
				}
				// 税区分コードの処理
				else if (args.CellName == "DrTaxClassCode" ||
						args.CellName == "CrTaxClassCode")
				 {
					// An invalid tax class cancels validation without moving. The return also
					// skips next-focus planning.
					if (!this.ValidateTaxClass(args.Point.Y, args.CellName, newValue))
					 {
						args.Cancel = true;
						args.MoveForCancel = false;
						return;
					}
				}
				// 借方金額または貸方金額の処理
				else if (args.CellName == "DrMoney" ||
						args.CellName == "CrMoney")
				 {
					// Text that fails to parse becomes 0, so "abc" counts as 0. The amount is
					// applied when the parsed values differ. It is also applied when the Journal
					// tab's new value is 0, and when another tab's empty cell gets any text. For
					// example, typing "0" into a blank Syushi cell still applies. The amount is
					// set first, then the tax is recalculated from it, then the tax cell
					// enablement follows.
					decimal dmCurValue = 0;
					decimal dmNewValue = 0;
					if (!string.IsNullOrEmpty(currValue))
					 {
						decimal.TryParse(currValue, out dmCurValue);
					}
					if (!string.IsNullOrEmpty(newValue))
					 {
						decimal.TryParse(newValue, out dmNewValue);
					}

					// 値が違う場合はデータをセットしなおす
					if ((journalTabPageName == JournalTabPageName.Journal && dmNewValue == 0) ||
						(journalTabPageName != JournalTabPageName.Journal &&
						!string.IsNullOrEmpty(newValue) && string.IsNullOrEmpty(currValue)) ||
						(dmNewValue != dmCurValue))
					 {
						// 借方金額、貸方金額セット処理
						this.SetMoney(args.Point.Y,
							args.CellName == "DrMoney" ? DrCrMode.Dr : DrCrMode.Cr,
							dmNewValue, journalTabPageName);
						// 消費税再計算処理
						this.CalcTax(args.Point.Y,
							args.CellName == "DrMoney" ? DrCrMode.Dr : DrCrMode.Cr,
							journalTabPageName);
						// 消費税額セル状態変更処理
						this.SetTaxMoneyCellEnabled(args.Point.Y, journalTabPageName);
					}
				}
				// 借方消費税額または貸方消費税額の処理
				else if (args.CellName == "DrTaxMoney" ||
						args.CellName == "CrTaxMoney")
				 {
					// An empty or unparsable tax amount is applied as 0 whenever the text changed.
					decimal dm = 0;
					if (!string.IsNullOrEmpty(newValue))
					 {
						decimal.TryParse(newValue, out dm);
					}

					// 消費税再計算処理
					this.SetTaxMoney(
						args.Point.Y,
						args.CellName == "DrTaxMoney" ? DrCrMode.Dr : DrCrMode.Cr,
						dm, journalTabPageName);
				}
			}

			// 現在どんなキーで下のイベントが動作したか確認
			if (args.Cause == ValidatingCause.ExitInputMode)
			 {
				// Next-focus planning happens only when the edit ends by leaving input mode. Up
				// and Down keep the table's own vertical movement.
				if (keyCode == Keys.Up || keyCode == Keys.Down)
				 {	// 上下キーの場合は次のセルへの移動を行わない
					this.m_NextCellName = string.Empty;
					return;
				}

				// 次の入力フォーカスの作成処理
				bool shiftRight =
					(modifierKeys != Keys.Shift &&
					(keyCode == Keys.Tab || keyCode == Keys.Return)) ||
					keyCode == Keys.Right;
				// Forward means Tab or Enter without the Shift modifier alone, or the Right arrow.
				// Shift+Tab plans a backward move, while Ctrl+Tab still counts as forward.
				this.DefineNextFocus(args.Point.Y, args.CellName, shiftRight,
					journalTabPageName);
			}
		}

		/// <summary>
		/// セルのフォーカスが外れた時のイベント
		/// </summary>
		private void Table_LostCellFocus(object sender, CellEventArgs args)
		{
			// セル以外だったらスキップ
			if (args.ElementType != ViewElementType.Cell)
			 {
				// Only cell elements carry a meaningful row and cell name here.
				return;
			}

			// The jump branch needs a finished account code edit whose target row differs from the
			// row being left. A target outside the table, negative or too large, goes to the last
			// data row.
			var table = (TormetoTable)sender;

			// 科目コードが正確に入力された場合
			if (this.m_JumpToRow != args.Point.Y &&
				this.m_ValidatingCause == ValidatingCause.ExitInputMode &&
				args.CellName == "KmkCode")
			 {
				// 指定された入力行が行数を超えたかどうかを確認
				if (0 <= this.m_JumpToRow &&
					this.m_JumpToRow < table.DataRowCount)
				 {
					table.SetCellFocus(this.m_JumpToRow, "KmkCode");
				}
				else
				 {
					// 行数を超えてしまう場合は最終行に飛ばす
					table.SetCellFocus(
						table.DataRowCount - 1, "KmkCode");
				}
			}
			// 強制的に次のセルに移す場合
			else
			 {
				// A planned next cell is used only when its row is inside the table, and it is
				// cleared after use so it is applied at most once.
				if (!string.IsNullOrEmpty(this.m_NextCellName) &&
					0 <= this.m_NextInputRow &&
					this.m_NextInputRow < table.DataRowCount)
				 {
					// 次のフォーカス設定
					table.SetCellFocus(
						this.m_NextInputRow, this.m_NextCellName);
					this.m_NextCellName = string.Empty;
				}
			}
		}

		/// <summary>
		/// 仕訳帳入力行へ移動 (エラー判定)
		/// </summary>
		/// <remarks>行を移動する前に呼ばれる。
		/// e.cancel で移動をキャンセルできる。
		/// ここで、エラーの判定がよい。
		/// </remarks>
		private void Table_EnterInputRow(object sender, InputRowEventArgs args)
		{
			// 編集できない場合は処理しない
			if (!this.Controller.ModifiableEntity)
			 {
				// For a non-modifiable entity, row entry is neither cancelled nor changes any
				// cell's enabled state.
				return;
			}

			// 入力行の確定
			bool ret = true;
			if (this.Controller != null)
			 {
				// A false result from confirming the current input blocks entry into the new row.
				ret = this.Controller.EnterInput();
			}

			var table = (TormetoTable)sender;
			// 現在選択している仕訳帳のタブ
			JournalTabPageName journalTabPageName =
				(JournalTabPageName)table.Tag;
			var displayEntityList =
				this.GetDisplayEntityList(journalTabPageName);

			// エラーでなく、ロックされているレコードでない場合
			if (ret && !displayEntityList[args.RowIndex].LockedKmk)
			 {
				// 各科目列をロック解除
				table.BodyColumns.GetCell("KmkCode").Enabled = true;
				// These columns are re-enabled because entering a locked row disables every cell.
				// The tax class cells exist only on the Journal tab and follow the row's
				// TaxClassCellEnabled flag.
				table.BodyColumns.GetCell("DrMoney").Enabled = true;
				table.BodyColumns.GetCell("CrMoney").Enabled = true;
				if (journalTabPageName == JournalTabPageName.Journal)
				 {
					var taxEnabled = displayEntityList[args.RowIndex].TaxClassCellEnabled;
					table.BodyColumns.GetCell("DrTaxClassCode").Enabled = taxEnabled;
					table.BodyColumns.GetCell("CrTaxClassCode").Enabled = taxEnabled;
				}
				// 消費税額セル状態変更処理
				this.SetTaxMoneyCellEnabled(args.RowIndex, journalTabPageName);
			}
			else
			 {
				// ロックされている場合は以下のセル移動を中止
				args.Cancel = true;

				// セルのロック
				foreach (TormetoColumn col in table.BodyColumns)
				 {
					// When the row is locked or confirming failed, every body cell is disabled,
					// and the next allowed entry re-enables only the cells named above.
					foreach (TormetoCell cell in col.Cells)
					 {
						cell.Enabled = false;
					}
				}
			}
		}

		/// <summary>
		/// セルに表示する値を要求されたときに、表示する値を設定します。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void Table_DemandCellData(object sender, DemandCellEventArgs args)
		{
			var table = (TormetoTable)sender;

			// Defaulting to empty means rows past the data and names not matched below show blank.
			args.NewValue = string.Empty;

			if (table.DataRowCount - 1 < args.RowIndex)
			 {
				return;
			}

			// 現在選択している仕訳帳のタブ
			JournalTabPageName journalTabPageName =
				(JournalTabPageName)table.Tag;
			var displayEntityList =
				this.GetDisplayEntityList(journalTabPageName);

			if (args.Name == "KmkCode")
			 {
				args.NewValue = displayEntityList[args.RowIndex].KmkCode;
				return;
			}
			if (args.Name == "KmkText")
			 {
				args.NewValue = displayEntityList[args.RowIndex].KmkName;
				return;
			}
			if (args.Name == "HojoCode")
			 {
				args.NewValue = displayEntityList[args.RowIndex].HojoCode;
				return;
			}
			if (args.Name == "HojoText")
			 {
				args.NewValue = displayEntityList[args.RowIndex].HojoName;
				return;
			}
			if (args.Name == "ShoCode")
			 {
				args.NewValue = displayEntityList[args.RowIndex].ShoCode;
				return;
			}
			if (args.Name == "ShoText")
			 {
				args.NewValue = displayEntityList[args.RowIndex].ShoName;
				return;
			}
			if (args.Name == "DrTaxClassCode")
			 {
				// The row stores ids, so the visible code is looked up each time the cell is
				// drawn.
				args.NewValue = this.GetTaxClassCode(displayEntityList[args.RowIndex].DrTaxClassId);
				return;
			}
			if (args.Name == "CrTaxClassCode")
			 {
				args.NewValue = this.GetTaxClassCode(displayEntityList[args.RowIndex].CrTaxClassId);
				return;
			}
			if (args.Name == "DrMoney")
			 {
				// Zero amounts fall through to the empty default. A DrMoney of 0 shows blank, and
				// 1500 shows 1500.
				if (displayEntityList[args.RowIndex].DrMoney != 0)
				 {
					args.NewValue = displayEntityList[args.RowIndex].DrMoney;
					return;
				}
			}
			else if (args.Name == "CrMoney")
			 {
				if (displayEntityList[args.RowIndex].CrMoney != 0)
				 {
					args.NewValue = displayEntityList[args.RowIndex].CrMoney;
					return;
				}
			}
			else if (args.Name == "DrTaxMoney")
			 {
				if (displayEntityList[args.RowIndex].DrTaxMoney != 0)
				 {
					args.NewValue = displayEntityList[args.RowIndex].DrTaxMoney;
					return;
				}
			}
			else if (args.Name == "CrTaxMoney")
			 {
				if (displayEntityList[args.RowIndex].CrTaxMoney != 0)
				 {
					args.NewValue = displayEntityList[args.RowIndex].CrTaxMoney;
					return;
				}
			}
			else if (args.Name == "DrTaxCalcMode")
			 {
				// The marker appears only when the row has a tax amount. It is "(" for
				// CalcModeParenthesis and ">" for CalcModeRightAngleBrackets, and any other mode
				// leaves it blank. One mode applies to every row.
				if (displayEntityList[args.RowIndex].DrTaxMoney != 0)
				 {
					if (this.m_TaxCalcMode == TaxCalcMode.CalcModeParenthesis)
					 {
						args.NewValue = "(";
						return;
					}
					else if (this.m_TaxCalcMode == TaxCalcMode.CalcModeRightAngleBrackets)
					 {
						args.NewValue = ">";
						return;
					}
				}
			}
			else if (args.Name == "CrTaxCalcMode")
			 {
				if (displayEntityList[args.RowIndex].CrTaxMoney != 0)
				 {
					if (this.m_TaxCalcMode == TaxCalcMode.CalcModeParenthesis)
					 {
						args.NewValue = "(";
						return;
					}
					else if (this.m_TaxCalcMode == TaxCalcMode.CalcModeRightAngleBrackets)
					 {
						args.NewValue = ">";
						return;
					}
				}
			}
			else
			 {
				args.NewValue = string.Empty;
			}
		}

		/// <summary>
		/// 各セルで検証する
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void Table_ValidatedCell(object sender, CellEventArgs args)
		{
			// Totals for the sender's tab are recalculated after any amount or tax amount cell is
			// validated.
			if (args.CellName == "DrMoney"
				|| args.CellName == "CrMoney"
				|| args.CellName == "DrTaxMoney"
				|| args.CellName == "CrTaxMoney")
			 {
				var table = (TormetoTable)sender;

				this.CalcMoney((JournalTabPageName)table.Tag);
			}
		}

		/// <summary>
		/// セルがフォーカスを得たときイベント
		/// </summary>
		private void Table_GotCellFocus(object sender, CellEventArgs args)
		{
			// Moving to a cell other than the two amount cells while continuous money input is on
			// toggles the mode through ChangeInputMode.
			var table = (TormetoTable)sender;

			// 金額セル以外に移動した場合は金額入力モードを切り替える
			if (args.CellName != "DrMoney" &&
				args.CellName != "CrMoney" &&
				this.m_ContinuousMoneyInp)
			 {
				this.ChangeInputMode();
			}

			// 税区分参照ボタンの自動表示
			if (args.CellName == "DrTaxClassCode" ||
				args.CellName == "CrTaxClassCode")
			 {
				// With automatic display configured, focusing a tax class cell performs a click on
				// its reference button.
				if (this.Controller.RefAndInputSetting.IsTaxClassRefDialogShowAuto)
				 {
					table.PerformRefClick();
				}
			}
		}

		/// <summary>
		/// セルの値が変更されたとき発生します。
		/// </summary>
		private void Table_CellValueChanged(object sender, EditingCellEventArgs args)
		{
			if (this.Controller != null)
			 {
				// Any cell edit asks to enter the changed state, and the result is ignored here.
				this.Controller.BeginChanged();
			}
		}

		/// <summary>
		/// ヘッダ部を左クリックしたとき発生。
		/// 仕訳帳の借方金額または貸方金額列をクリックした場合、
		/// 金額入力モードを切り替える。
		/// 入力行がない場合は何もしない。
		/// </summary>
		private void Table_MouseDownHeadColumn(object sender, ViewRectEventArgs e)
		{
			var table = (TormetoTable)sender;

			// A header click only matters when a row is being edited.
			if (table.InputRow < 0)
			 {
				return;
			}

			// Clicking the debit or credit money header toggles the input mode, then focuses that
			// amount cell in the current input row.
			if (e.Point.X == this.m_DrMoneyColumnIndex || e.Point.X == this.m_CrMoneyColumnIndex)
			 {
				// 金額入力モードの切替及びレイアウトの更新処理
				this.ChangeInputMode();
				// 貸借の金額セルにフォーカスを設定
				string name = ((e.Point.X == this.m_DrMoneyColumnIndex)
								? "DrMoney"
								: "CrMoney");
				table.SetCellFocus(table.InputRow, name);
			}
		}

		/// <summary>
		/// 仕訳帳の入力行を離れたとき
		/// </summary>
		/// <remarks>入力行の最後のセルから右方向に移動しようとした場合、
		/// 貸方金額のセルである場合は移動しない制御</remarks>
		private void Table_LeaveInputRow(object sender, InputRowEventArgs args)
		{
			// The forward-move rule matches Table_ValidatingCell. On the last data row, moving
			// forward from CrMoney or CrTaxMoney is cancelled so focus stays in that row.
			var table = (TormetoTable)sender;

			// 右方向に移動するか調べる
			var keyCode = args.KeyData & Keys.KeyCode;
			var modifierKeys = args.KeyData & Keys.Modifiers;
			bool shiftRight =
				(modifierKeys != Keys.Shift &&
				(keyCode == Keys.Tab || keyCode == Keys.Return)) ||
				keyCode == Keys.Right;

			// 行の最終入力セルで右方向に移動しようとしているかどうか
			if (shiftRight &&
				args.RowIndex == table.DataRowCount - 1)
			 {
				// 貸方金額のセルであるかどうか
				if (table.InputName == "CrMoney" ||
					table.InputName == "CrTaxMoney")
				 {
					// 行を移動させない
					args.Cancel = true;
				}
			}
		}

		/// <summary>
		/// 表のビューの指定された索引の（フルテキストを持つ）ツールヒントを表示しようとしたときに発生します。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Table_PopupTipHelp(object sender, TipHelpEventArgs e)
		{
			// The hovered row is looked up in the list selected by the table's Tag, and only the
			// two tax class cells set tip text.
			var table = sender as TormetoTable;
			var entity = this.GetDisplayEntityList(
				(JournalTabPageName)table.Tag)[e.Point.Y];

			// 借方
			if (e.CellName == "DrTaxClassCode")
			 {
				e.TipText = JournalCommonTools.GetTaxClassPopupText(
					entity.DrTaxClassId, this.Controller.TaxClassList);
			}
			// 貸方
			else if (e.CellName == "CrTaxClassCode")
			 {
				e.TipText = JournalCommonTools.GetTaxClassPopupText(
					entity.CrTaxClassId, this.Controller.TaxClassList);
			}

			// 空文字列の場合はツールヒントを表示しない
			if (string.IsNullOrEmpty(e.TipText))
			 {
				// An empty tip is suppressed instead of shown as a blank popup.
				e.Cancel = true;
			}
		}
	}
}
