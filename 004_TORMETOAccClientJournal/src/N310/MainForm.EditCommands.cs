/*
 * Implements the edit-menu commands of a slip entry form: tax-mode switching, inserting, deleting,
 * copying and pasting detail lines, opening lookup and master dialogs, moving between journals,
 * and swapping which side, debit or credit, the money columns show. The commands share three
 * pieces of per-row state that must stay aligned with the table rows: m_BEInputSlip.DataList,
 * m_InTranSettings and the table's cells, plus the m_TaxCalcMode field. Row-editing commands
 * follow a common order: save focus, change the table and the data list together, renumber lines,
 * refresh derived cells, restore focus, then mark the controller changed and recalculate the
 * budget balance. Totals come from CalcMoney, and tax amounts come from CalcTax.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.UIParts.CalculateInfo;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Acc.ClientProxy.Journal;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Acc.ClTools;

namespace TORMETO.Acc.Client.Journal.N310
{
	/// <summary>
	/// 出金伝票入力フォームです。
	/// </summary>
	public partial class MainForm : JournalCommonClientBase, IOutputMainForm
	{
		#region 会計計算情報

		/// <summary>
		/// 税技入力モードの表示と実際の値を変更します。
		/// </summary>
		/// <param name="item">切り替える税区分</param>
		private void OnTax(TormetoCommandItem item, bool isNeedCalc)
		{
			// All three tax-mode checks are cleared first, so at most the passed item ends up
			// checked. With a null item none is checked, the label is blanked and m_TaxCalcMode
			// keeps its previous value.
			this.CommandItemTaxNo.Checked = false;
			this.CommandItemTaxIn.Checked = false;
			this.CommandItemTaxOut.Checked = false;
			if(item != null)
			{
				item.Checked = true;
			}
			if(this.CommandItemTaxNo.Checked)
			{
				// Each branch sets the label at CalculateInfo position 1 and the matching
				// m_TaxCalcMode value together, so the displayed mode and the mode used for
				// calculation stay in step.
				this.CalculateInfo.SetText(1, string.Format("【 {0} 】", "税計算しない"));
				this.m_TaxCalcMode = TaxCalcMode.NoTax;
			}
			else if(this.CommandItemTaxIn.Checked)
			{
				this.CalculateInfo.SetText(1, string.Format("【 {0} 】", "内税自動計算"));
				this.m_TaxCalcMode = TaxCalcMode.InTax;
			}
			else if(this.CommandItemTaxOut.Checked)
			{
				this.CalculateInfo.SetText(1, string.Format("【 {0} 】", "外税自動計算"));
				this.m_TaxCalcMode = TaxCalcMode.OutTax;
			}
			else
			{
				this.CalculateInfo.SetText(1, string.Format("【 {0} 】", "\u3000\u3000\u3000\u3000\u3000\u3000"));
			}
			// When isNeedCalc is false, only the label and the field change. Otherwise
			// ChangeTaxCalcMode runs before CalcMoney, so the totals are recalculated after the
			// mode switch has been applied.
			if(isNeedCalc)
			{
				ChangeTaxCalcMode();
				CalcMoney();
			}
		}

		/// <summary>
		/// 挿入キーが押されたとき、新規行を挿入します。
		/// </summary>
		private void OnInsert()
		{
			// Focus is saved here and restored after the table has been rebuilt. m_ShowAuto is
			// false only while BeginInsertRow runs.
			BackupLastFocus();
			m_ShowAuto = false;
			Table.TableControl.BeginInsertRow(Table.TableControl.SelectedArea.Top);
			m_ShowAuto = true;

			// The data list keeps a fixed length. The entry at index 5 is taken out and reinserted
			// at the selected top row, so every entry from the insertion point down shifts one
			// place and Count is unchanged. For example, with top = 2, old entries 2..4 become
			// 3..5. SetDataLineNumber then renumbers the lines to match their new positions.
			BEInputSlipData blankData = m_BEInputSlip.DataList[5];
			m_BEInputSlip.DataList.RemoveAt(5);
			m_BEInputSlip.DataList.Insert(Table.TableControl.SelectedArea.Top, blankData);
			m_BEInputSlip.SetDataLineNumber();

			// Per-row settings get a matching insert at the same row, so they stay aligned with
			// the data list.
			m_InTranSettings.Insert(Table.TableControl.SelectedArea.Top);

			// The insert is committed only after the data list and the settings have been shifted
			// to match the new row.
			Table.TableControl.CommitInsertRow();

			//挿入によって表示行数が増えた場合はそれを削除。
			Table.TableControl.RemoveRow(6);

			RestoreLastFocus();

			// Derived cells are refreshed from the reordered list. The controller is then marked
			// changed and the budget balance recalculated, the same closing sequence that delete
			// and paste use.
			this.UpdateTaxClassAndInTranCell(m_BEInputSlip.DataList);
			if(this.Controller != null)
			{
				this.Controller.BeginChanged();
			}
			
			this.Controller.CalculateBudgetBalance();
		}

		/// <summary>
		/// 選択行を削除します。
		/// </summary>
		private void OnLineDelete()
		{
			bool confirm;
			// When the controller asks for confirmation, the dialog's out flag is written back, so
			// it decides whether later deletes ask again. A negative answer returns before
			// anything is changed.
			if(this.Controller.IsLineDeleteByConfirming)
			{
				bool result = JournalCommonTools.ShowConfirmLineDeleteMessage(this, this.ProgramName, out confirm);
				this.Controller.IsLineDeleteByConfirming = confirm;
				if(!result)
				{
					return;
				}
			}
			BackupLastFocus();

			// Every deleted row is replaced by a line appended at the end. That line copies the
			// account and department ids of the first line (index 0).
			BEInputSlipData blankData = new BEInputSlipData
			{
				DrKmkId = m_BEInputSlip.DataList[0].DrKmkId,
				CrKmkId = m_BEInputSlip.DataList[0].CrKmkId,
				DrBuId = m_BEInputSlip.DataList[0].DrBuId,
				CrBuId = m_BEInputSlip.DataList[0].CrBuId
			};

			// Which sub-ids are copied depends on the input style. Cr copies the debit sub-ids,
			// plus the credit Hojo id when the detail cell type is Sho. Dr mirrors this. Normal
			// copies all four, and any other style copies none.
			switch(m_BEInputSlip.Keiri.DetailInputStyle)
			{
				case DetailInputStyle.Cr:
					blankData.DrHojoId = m_BEInputSlip.DataList[0].DrHojoId;
					blankData.DrShoId = m_BEInputSlip.DataList[0].DrShoId;
					if(m_TableController.DetailLineCellKmkType == DetailLineKmkType.Sho)
					{
						blankData.CrHojoId = m_BEInputSlip.DataList[0].CrHojoId;
					}
					break;
				case DetailInputStyle.Dr:
					blankData.CrHojoId = m_BEInputSlip.DataList[0].CrHojoId;
					blankData.CrShoId = m_BEInputSlip.DataList[0].CrShoId;
					if(m_TableController.DetailLineCellKmkType == DetailLineKmkType.Sho)
					{
						blankData.DrHojoId = m_BEInputSlip.DataList[0].DrHojoId;
					}
					break;
				case DetailInputStyle.Normal:
					blankData.DrHojoId = m_BEInputSlip.DataList[0].DrHojoId;
					blankData.CrHojoId = m_BEInputSlip.DataList[0].CrHojoId;
					blankData.DrShoId = m_BEInputSlip.DataList[0].DrShoId;
					blankData.CrShoId = m_BEInputSlip.DataList[0].CrShoId;
					break;
			}

			// Tax class ids are looked up from the ids just copied for each side, so the appended
			// line carries the tax class its accounts resolve to.
			blankData.DrTaxClassId = this.GetTaxClassId(blankData.DrKmkId, blankData.DrHojoId, blankData.DrShoId, DrCrMode.Dr);
			blankData.CrTaxClassId = this.GetTaxClassId(blankData.CrKmkId, blankData.CrHojoId, blankData.CrShoId, DrCrMode.Cr);

			int selectedAreaTop = Table.TableControl.SelectedArea.Top;
			// Table rows are removed bottom-up, so removing one row does not shift the rows still
			// to be removed. The data list always removes at selectedAreaTop, which after each
			// removal holds the next selected entry, and the list length never changes. For
			// example, with top 1 and height 3, table rows 3, 2 and 1 are removed and list index 1
			// is removed three times.
			for(int row = selectedAreaTop + Table.TableControl.SelectedArea.Height - 1; row >= selectedAreaTop; row--)
			{
				Table.TableControl.RemoveRow(row);
				// 削除行の描画状態が中途半端に残ることがあるので、行数を再設定しなおしておく。
				Table.TableControl.DataRowCount++;
				m_BEInputSlip.DataList.RemoveAt(selectedAreaTop);
				// Each appended line is a separate Clone() of the template, never the template
				// instance itself.
				m_BEInputSlip.DataList.Add(blankData.Clone());
				m_InTranSettings.Remove(row);
			}
			// Line numbers are reassigned once after the loop. CalcMoney runs before the cell
			// refresh.
			m_BEInputSlip.SetDataLineNumber();

			CalcMoney();

			//行削除後、仕訳行に表示されている内容の更新を行います。
			this.UpdateTaxClassAndInTranCell(m_BEInputSlip.DataList);
			RestoreLastFocus();
			if(this.Controller != null)
			{
				this.Controller.BeginChanged();
			}
			this.Controller.CalculateBudgetBalance();
		}

		/// <summary>
		/// 全行を選択します。
		/// </summary>
		private void OnSelectAll()
		{
			// The selection starts at row 0, column 0, with a width equal to the head column count
			// and a height equal to all data rows. The scroll to the origin happens only when body
			// columns and data rows exist.
			this.Table.TableControl.SelectedArea = new System.Drawing.Rectangle(0, 0, this.Table.TableControl.HeadColumns.Count, this.Table.TableControl.DataRowCount);
			if(this.Table.TableControl.BodyColumns.Count > 0 && this.Table.TableControl.DataRowCount > 0)
			{
				this.Table.TableControl.EnsureColumnVisible(new System.Drawing.Point(0, 0));
			}
		}

		/// <summary>
		/// 自動起票ダイアログを開きます。
		/// </summary>
		private void OnAuto()
		{
			this.ShowAutoRefDialog(true);
		}

		/// <summary>
		/// 行参照を起動します。
		/// </summary>
		private void OnRef()
		{
			// Inside the table, the current cell's reference action runs. Otherwise the remarks
			// reference runs only if the table allows it, and if neither applies nothing happens.
			if(this.Table.TableControl.ContainsFocus)
			{
				this.Table.TableControl.PerformRefClick();
			}
			else if(this.Table.CanReferRemarks)
			{
				this.Table.PerformReferRemarks();
			}
		}

		/// <summary>
		/// 補助チェックが起動されます。
		/// </summary>
		private void OnHojo()
		{
			// The cell being edited is validated first, so the dialog works from its committed
			// value.
			Table.TableControl.ValidateInputCellValue();
			ShowHojoExRefDialog();
		}

		/// <summary>
		/// マスター共通ダイアログを開きます。
		/// </summary>
		private void OnMaster()
		{
			// The dialog first lists one IsNew = true entry per master type. The department entry
			// is added only when the company manages departments and the application alias is not
			// "Jiman".
			using(AccZoomTargetSelectDialog frm = new AccZoomTargetSelectDialog(Controller.ClientInfo))
			{
				frm.SelectType = ZoomTargetType.Master;
				frm.ZoomTargetMasterItems.Add(new ZoomTargetMasterItem { MasterType = MasterType.Kmk, IsNew = true });
				frm.ZoomTargetMasterItems.Add(new ZoomTargetMasterItem { MasterType = MasterType.Hojo, IsNew = true });
				frm.ZoomTargetMasterItems.Add(new ZoomTargetMasterItem { MasterType = MasterType.Hojo, IsNew = true });
				frm.ZoomTargetMasterItems.Add(new ZoomTargetMasterItem { MasterType = MasterType.Hojo, IsNew = true });
				// 部門管理モードが使用モードのとき
				if(Controller.XComp.Comp.BuManageMode != BuManageMode.NotManage &&
					Controller.ClientInfo.AppAlias != "Jiman")
				{
					frm.ZoomTargetMasterItems.Add(new ZoomTargetMasterItem { MasterType = MasterType.Bu, IsNew = true });
				}
				frm.ZoomTargetMasterItems.Add(new ZoomTargetMasterItem { MasterType = MasterType.Rem, IsNew = true });
				frm.ZoomTargetMasterItems.Add(new ZoomTargetMasterItem { MasterType = MasterType.Project, IsNew = true });

				// 伝票が新規状態ではない場合
				if(m_BEInputSlip.SlipState != SlipState.New)
				{
					// For a slip that is not new, the top selected row, clamped to 0 if negative,
					// supplies the existing masters that can be opened.
					int detailRow = Math.Max(Table.TableControl.SelectedArea.Y, 0);

					// 借方科目情報
					BEKmk drKmk = Controller.JournalMasters.GetKmk(m_BEInputSlip.DataList[detailRow].DrKmkId, true);
					BEHojo drHojo = Controller.JournalMasters.GetHojo(m_BEInputSlip.DataList[detailRow].DrHojoId);
					BEHojo drSho = Controller.JournalMasters.GetHojo(m_BEInputSlip.DataList[detailRow].DrShoId);
					// Debit entries nest: a second-level entry is added only if the account was
					// found, and a third-level entry only if the second level was found.
					if(drKmk != null)
					{
						frm.ZoomTargetMasterItems.Add(new ZoomTargetMasterItem { MasterType = MasterType.Kmk, IsNew = false, Id = drKmk.Id, Code = drKmk.Code, Name = drKmk.Name });
						if(drHojo != null)
						{
							frm.ZoomTargetMasterItems.Add(new ZoomTargetMasterItem { MasterType = drHojo.HojoType == HojoType.Hojo ? MasterType.Hojo : MasterType.Hojo, IsNew = false, Id = drHojo.Id, Code = drHojo.Code, Name = drHojo.Name });
							if(drSho != null)
							{
								frm.ZoomTargetMasterItems.Add(new ZoomTargetMasterItem { MasterType = MasterType.Hojo, IsNew = false, Id = drSho.Id, Code = drSho.Code, Name = drSho.Name });
							}
						}
					}

					// 貸方科目情報
					// ※借方科目と異なるマスタターゲットを追加する。
					BEKmk crKmk = Controller.JournalMasters.GetKmk(m_BEInputSlip.DataList[detailRow].CrKmkId, true);
					BEHojo crHojo = Controller.JournalMasters.GetHojo(m_BEInputSlip.DataList[detailRow].CrHojoId);
					BEHojo crSho = Controller.JournalMasters.GetHojo(m_BEInputSlip.DataList[detailRow].CrShoId);
					if(crKmk != null)
					{
						// Credit entries nest the same way, but each level is added only when its
						// Id differs from the debit one at that level or the debit one is missing.
						// Once a level matches, the deeper credit levels are skipped as well.
						if(drKmk == null || (drKmk != null
							&& crKmk.Id != drKmk.Id))
						{
							frm.ZoomTargetMasterItems.Add(new ZoomTargetMasterItem { MasterType = MasterType.Kmk, IsNew = false, Id = crKmk.Id, Code = crKmk.Code, Name = crKmk.Name });
							if(crHojo != null)
							{
								if(drHojo == null || (drHojo != null
													  && crHojo.Id != drHojo.Id))
								{
									frm.ZoomTargetMasterItems.Add(new ZoomTargetMasterItem { MasterType = crHojo.HojoType == HojoType.Hojo ? MasterType.Hojo : MasterType.Hojo, IsNew = false, Id = crHojo.Id, Code = crHojo.Code, Name = crHojo.Name });
									if(crSho != null)
									{
										if(drSho == null || (drSho != null
															 && crSho.Id != drSho.Id))
										{
											frm.ZoomTargetMasterItems.Add(new ZoomTargetMasterItem { MasterType = MasterType.Hojo, IsNew = false, Id = crSho.Id, Code = crSho.Code, Name = crSho.Name });
										}
									}
								}
							}
						}
					}
				}

				// The chosen item is launched only on OK. UpdateKmkWindLock runs after the dialog
				// closes, whatever the result.
				frm.ShowDialog(this);
				if(frm.DialogResult == DialogResult.OK)
				{
					Controller.LaunchMaster(frm.SelectedItem as ZoomTargetMasterItem);
				}
			}

			UpdateKmkWindLock();
		}

		/// <summary>
		/// ラベルが起動されます。
		/// </summary>
		private void OnLabel()
		{
			// The top selected row (SelectedArea.Y) is the target detail line.
			ShowLabelDialog(Table.TableControl.SelectedArea.Y);
		}

		/// <summary>
		/// 組込伝票が起動されます。
		/// </summary>
		private void OnInTran()
		{
			// As with the label, the target is the top selected row.
			ShowInTranDialog(Table.TableControl.SelectedArea.Y);
		}

		/// <summary>
		/// 行コピーを実行します。
		/// </summary>
		private void OnLineCopy()
		{
			List<BEInputSlipData> list = new List<BEInputSlipData>();
			// The selected entries are copied, in order, into a new list for the clipboard helper.
			// GetRange throws if the selection reaches past the end of the list.
			list.AddRange(m_BEInputSlip.DataList.GetRange(Table.TableControl.SelectedArea.Y, Table.TableControl.SelectedArea.Height));
			SetClipboardInputSlipList(list);
		}

		/// <summary>
		/// 行貼付けを実行します。
		/// </summary>
		private void OnLinePaste()
		{
			BackupLastFocus();

			// 貼り付け前に編集中の値を確定させる。DrKmkIdの確定がTotalAxMoneyを変更→CrKmkIdの確定でInvalidateUpdateされる場合があるので。
			Table.TableControl.ValidateInputCellValue();

			// ここで税入力まわりの値を確定しておく必要がある。( InvalidateUpdate()を行うと、税入力モードの状態に関わらずDrKmkIdの確定でTaxMoneyが0になる場合がある。 )
			this.FocusOut();

			// Pasting starts at the top selected row. It stops at the end of the data list, the
			// end of the clipboard list, a row where IsLinePasteEnabled is false, or a null
			// clipboard entry, whichever comes first; rows below the stop keep their values. For
			// example, with top 4, 10 data rows and 3 copied lines, rows 4..6 are overwritten.
			int row = Table.TableControl.SelectedArea.Y;
			List<BEInputSlipData> pasteDataList = GetClipboardInputSlipList();
			BEInputSlipData pasteData = null;
			// 貼り付け処理を実行
			for(int detailRow = row, pasteRow = 0; detailRow < m_BEInputSlip.DataList.Count && pasteRow < pasteDataList.Count; detailRow++, pasteRow++)
			{
				pasteData = pasteDataList[pasteRow];
				// 行貼り付け不可の場合は処理を抜ける
				if(!IsLinePasteEnabled(detailRow) || pasteData == null)
				{
					break;
				}

				// コピー前の値を取得
				m_BEInputSlip.DataList[detailRow].Summary = pasteData.Summary;
				m_BEInputSlip.DataList[detailRow].DrTaxClassId = pasteData.DrTaxClassId;
				m_BEInputSlip.DataList[detailRow].CrTaxClassId = pasteData.CrTaxClassId;
				m_BEInputSlip.DataList[detailRow].DrMoney = pasteData.DrMoney;
				m_BEInputSlip.DataList[detailRow].DrTaxMoney = pasteData.DrTaxMoney;
				m_BEInputSlip.DataList[detailRow].DrTaxOrgMoney = pasteData.DrTaxOrgMoney;
				m_BEInputSlip.DataList[detailRow].CrMoney = pasteData.CrMoney;
				m_BEInputSlip.DataList[detailRow].CrTaxMoney = pasteData.CrTaxMoney;
				m_BEInputSlip.DataList[detailRow].CrTaxOrgMoney = pasteData.CrTaxOrgMoney;
				m_BEInputSlip.DataList[detailRow].LabelId = pasteData.LabelId;
				m_BEInputSlip.DataList[detailRow].LabelString = pasteData.LabelString;
				m_BEInputSlip.DataList[detailRow].InTranType = pasteData.InTranType;

				// 補助へ値を貼り付ける
				if(m_TableController.DetailLineCellKmkType == DetailLineKmkType.Hojo)
				{
					if(m_TableController.DetailLineCellInputStyle == DetailInputStyle.Dr && pasteData.DrHojoId != 0)
					{
						SetMasterHojo(detailRow, DrCrMode.Dr, Controller.JournalMasters.GetHojo(pasteData.DrHojoId), true);
					}
					else if(m_TableController.DetailLineCellInputStyle == DetailInputStyle.Cr && pasteData.CrHojoId != 0)
					{
						SetMasterHojo(detailRow, DrCrMode.Cr, Controller.JournalMasters.GetHojo(pasteData.CrHojoId), true);
					}
				}
				// 中分類へ値を貼り付ける
				else if(m_TableController.DetailLineCellKmkType == DetailLineKmkType.Cyu)
				{
					if(m_TableController.DetailLineCellInputStyle == DetailInputStyle.Dr && pasteData.DrHojoId != 0)
					{
						SetMasterHojo(detailRow, DrCrMode.Dr, Controller.JournalMasters.GetHojo(pasteData.DrHojoId), true);
					}
					else if(m_TableController.DetailLineCellInputStyle == DetailInputStyle.Cr && pasteData.CrHojoId != 0)
					{
						SetMasterHojo(detailRow, DrCrMode.Cr, Controller.JournalMasters.GetHojo(pasteData.CrHojoId), true);
					}
				}
				// 小分類へ値を貼り付ける
				else if(m_TableController.DetailLineCellKmkType == DetailLineKmkType.Sho)
				{
					if(m_TableController.DetailLineCellInputStyle == DetailInputStyle.Dr && pasteData.DrShoId != 0)
					{
						SetMasterSho(detailRow, DrCrMode.Dr, Controller.JournalMasters.GetHojo(pasteData.DrShoId), true);
					}
					else if(m_TableController.DetailLineCellInputStyle == DetailInputStyle.Cr && pasteData.CrShoId != 0)
					{
						SetMasterSho(detailRow, DrCrMode.Cr, Controller.JournalMasters.GetHojo(pasteData.CrShoId), true);
					}
				}

				// 貸借の税計算を行う
				CalcTax(detailRow, DrCrMode.Dr);
				CalcTax(detailRow, DrCrMode.Cr);
				m_InTranSettings[detailRow].Manual = pasteData.InTranType != InTranType.Auto ? true : false;
			}

			// 各セルを最新の状態に更新する
			this.UpdateMoneyCell(m_BEInputSlip.DataList);
			this.UpdateTaxClassAndInTranCell(m_BEInputSlip.DataList);
			this.UpdateRemColumn(m_BEInputSlip.DataList);

			RestoreLastFocus();
			// 税非活性セルの更新を行う
			this.UpdateTaxCellsEnabled(row);

			CalcMoney();

			if(this.Controller != null)
			{
				this.Controller.BeginChanged();
			}
			this.Controller.CalculateBudgetBalance();
		}

		/// <summary>
		/// 出金伝票を削除します。
		/// </summary>
		private void OnJournalDelete()
		{
			// Deletion runs under a wait cursor only when a controller exists and grants the save
			// permission for this program. A null controller counts as no permission.
			if(Controller?.VerifyPermission("save", this.ProgramId, true) ?? false)
			{
				this.WaitCursorScope(() => Controller.Delete());
			}
		}

		/// <summary>
		/// 前の出金伝票伝票に移動します。
		/// </summary>
		private void OnPrevious()
		{
			if(Controller == null)
			{
				return;
			}
			// The focused input is committed before leaving. In the Edit or Changed state,
			// LeaveInput decides whether the move may go ahead, and a false result cancels it.
			this.FocusOut();
			if(Controller.State == JournalClientState.Edit || Controller.State == JournalClientState.Changed)
			{
				if(!Controller.LeaveInput(false, LeaveInputCause.JournalMove))
				{
					return;
				}
			}
			this.WaitCursorScope(() => this.Controller.PreviousJournal());
		}

		/// <summary>
		/// 次の出金伝票に移動します。
		/// </summary>
		private void OnNext()
		{
			if(Controller == null)
			{
				return;
			}
			// Same sequence as OnPrevious, moving to the next journal instead.
			this.FocusOut();
			if(Controller.State == JournalClientState.Edit || Controller.State == JournalClientState.Changed)
			{
				if(!Controller.LeaveInput(false, LeaveInputCause.JournalMove))
				{
					return;
				}
			}
			this.WaitCursorScope(() => this.Controller.NextJournal());
		}

		/// <summary>
		/// 入力伝票設定ダイアログを開きます。
		/// </summary>
		private void OnInputSetting()
		{
			if(this.Controller != null)
			{
				this.Controller.ShowRefAndInputSetting();
				// The tab indexes of the remark cells are rebuilt after the settings dialog
				// returns.
				SetRemCellsTabIndex();
			}
		}

		/// <summary>
		/// 部門グループ設定ダイアログを開きます。
		/// </summary>
		private void OnBuGroupChange()
		{
			this.Controller.ShowBuGroupSettingDialog();
		}

		/// <summary>
		/// 「メインメニューへ」ボタンがクリックされます。
		/// </summary>
		private void OnMainMenu()
		{
			Controller.ClientInfo.CallReceiver.ActivateLauncherMenu();
		}

		/// <summary>
		/// 入力画面の借方貸方を変更します。
		/// </summary>
		private void OnDrCrChange()
		{
			#region フォーカス位置を取得

			// Focus is captured in one of two ways. Inside the table, the edit is committed and
			// the input row, cell name and selection are saved; outside it, the input frame and
			// the focused control are saved. The restore block at the end uses whichever was
			// captured.
			int inputRow = -1;
			string inputKey = string.Empty;
			Control control = null;
			Rectangle selectedArea = Rectangle.Empty;
			Point inputFrame = Point.Empty;
			if(this.Table.TableControl.ContainsFocus)
			{
				this.Table.TableControl.ValidateInputCellValue();
				inputRow = this.Table.TableControl.InputRow;
				inputKey = this.Table.TableControl.InputName;
				selectedArea = Table.TableControl.SelectedArea;
			}
			else
			{
				inputFrame = Table.TableControl.InputFrame;
				control = FindFocusedControl(Controls);
			}

			#endregion

			#region 貸借の値が入っている箇所をクリア

			// The first pass blanks the money, tax, tax-mode and total cells of the side currently
			// shown, on every line. Rows are addressed by LineNumber - 1, so line numbers must be
			// current. Any mode other than Dr or Cr throws.
			int row = 0;
			m_BEInputSlip.DataList.ForEach(delegate(BEInputSlipData data)
			{
				row = data.LineNumber - 1;
				switch(m_TableController.DrCrMoneyMode)
				{
					case DrCrMode.Dr:
						Table.TableControl.SetCellValue(row, "DrMoney", null);
						Table.TableControl.SetCellValue(row, "DrTaxMoney", null);
						Table.TableControl.SetCellValue(row, "DrTaxCalcMode", null);
						Table.TableControl.SetCellValue(row, "DrTotal", string.Empty);
						break;

					case DrCrMode.Cr:
						Table.TableControl.SetCellValue(row, "CrMoney", null);
						Table.TableControl.SetCellValue(row, "CrTaxMoney", null);
						Table.TableControl.SetCellValue(row, "CrTaxCalcMode", null);
						Table.TableControl.SetCellValue(row, "CrTotal", string.Empty);
						break;

					default:
						throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
				}
			}
			);

			#endregion

			//貸借の値をコントローラーの値に入れ替える
			m_TableController.ChangeDrCrMode(m_TableController.DrCrMoneyMode == DrCrMode.Dr ? DrCrMode.Cr : DrCrMode.Dr, this.Controller.ModifiableEntity);

			#region 貸方/借方の値を詰める

			// The second pass refills the newly shown side from the data. After its detail cells
			// are set, a line with zero money on that side is skipped by returning from the
			// delegate. Tax is added to the total only under OutTax: OutTax lines of 1000+100 and
			// 500+50 give 1650, while under InTax the same lines give 1500.
			decimal totalMoney = 0;
			m_BEInputSlip.DataList.ForEach(delegate(BEInputSlipData data)
			{
				row = data.LineNumber - 1;

				//補助/中分類/小分類のセルを表示させる
				this.SetDetailLineCellHojoCyuSho(row, data);

				//貸借区分によって取得する値と格納する列を変更させる
				switch(m_TableController.DrCrMoneyMode)
				{
					case DrCrMode.Dr:
						if(data.DrMoney == 0) { return; }
						//合計値を足す
						totalMoney += data.DrMoney;
						if(m_TaxCalcMode == TaxCalcMode.OutTax)
						{
							totalMoney += data.DrTaxMoney;
						}
						//値を詰める
						Table.TableControl.SetCellValue(row, "DrMoney", data.DrMoney);
						if(data.DrTaxMoney != 0)
						{
							Table.TableControl.SetCellValue(row, "DrTaxMoney", data.DrTaxMoney);
							// The tax-mode marker is written only when the tax amount is non-zero:
							// "(" for InTax, ">" for OutTax, and empty otherwise.
							if(m_TaxCalcMode == TaxCalcMode.InTax)
							{
								Table.TableControl.SetCellValue(row, "DrTaxCalcMode", "(");
							}
							else if(m_TaxCalcMode == TaxCalcMode.OutTax)
							{
								Table.TableControl.SetCellValue(row, "DrTaxCalcMode", ">");
							}
							else
							{
								Table.TableControl.SetCellValue(row, "DrTaxCalcMode", string.Empty);
							}
						}
						break;

					case DrCrMode.Cr:
						if(data.CrMoney == 0) { return; }
						//合計値を足す
						totalMoney += data.CrMoney;
						if(m_TaxCalcMode == TaxCalcMode.OutTax)
						{
							totalMoney += data.CrTaxMoney;
						}
						//値を詰める
						Table.TableControl.SetCellValue(row, "CrMoney", data.CrMoney);
						if(data.CrTaxMoney != 0)
						{
							Table.TableControl.SetCellValue(row, "CrTaxMoney", data.CrTaxMoney);
							if(m_TaxCalcMode == TaxCalcMode.InTax)
							{
								Table.TableControl.SetCellValue(row, "CrTaxCalcMode", "(");
							}
							else if(m_TaxCalcMode == TaxCalcMode.OutTax)
							{
								Table.TableControl.SetCellValue(row, "CrTaxCalcMode", ">");
							}
							else
							{
								Table.TableControl.SetCellValue(row, "CrTaxCalcMode", string.Empty);
							}
						}
						break;

					default:
						throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
				}
			});
			//合計値を反映する
			switch(m_TableController.DrCrMoneyMode)
			{
				case DrCrMode.Dr:
					// The footer total goes to the new side. A saved focus key on the old side is
					// mapped to the matching cell on the new side. A tax cell maps to the money
					// cell instead when the new side's tax cell is disabled for that row.
					Table.TableControl.SetFootCellValue("DrTotal", totalMoney);
					if(inputKey == "CrMoney" || (inputKey == "CrTaxMoney" && !IsTaxMoneyCellEnabled(DrCrMode.Dr, inputRow)))
					{
						inputKey = "DrMoney";
					}
					else if(inputKey == "CrTaxMoney")
					{
						inputKey = "DrTaxMoney";
					}
					break;

				case DrCrMode.Cr:
					Table.TableControl.SetFootCellValue("CrTotal", totalMoney);
					if(inputKey == "DrMoney" || (inputKey == "DrTaxMoney" && !IsTaxMoneyCellEnabled(DrCrMode.Cr, inputRow)))
					{
						inputKey = "CrMoney";
					}
					else if(inputKey == "DrTaxMoney")
					{
						inputKey = "CrTaxMoney";
					}
					break;
			}

			#endregion

			#region フォーカスの復帰

			// Focus is restored from the saved cell first. Failing that, a non-empty selection not
			// located at (-1,-1) is used, and otherwise the saved input frame and control.
			if(inputRow != -1 && !string.IsNullOrEmpty(inputKey))
			{
				SetCellFocus(inputRow, inputKey);
			}
			else if(selectedArea != Rectangle.Empty && selectedArea.Size != new Size(0, 0) &&
			        selectedArea.Location != new Point(-1, -1))
			{
				Table.TableControl.SelectedArea = selectedArea;
			}
			else
			{
				Table.TableControl.InputFrame = inputFrame;
				if(control != null)
				{
					control.Focus();
				}
			}

			#endregion

			//諸口などの行はtrue,それ以外の行はfalseにロックする
			this.UpdateTaxClassAndInTranCell(m_BEInputSlip.DataList);
			UpdateRemColumn(m_BEInputSlip.DataList);
		}

		#endregion
	}
}
