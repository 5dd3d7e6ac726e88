/*
 * Serves the cell-level events of the allocation-destination table, which is backed by m_DataList.
 * DemandCellData supplies each cell's display value from the row data and from master lookups on
 * Controller.JournalMasters. EnterInputRow adds a data row when a new input row starts.
 * GotCellFocus fills in values on entry and can open reference dialogs automatically.
 * LostCellFocus updates the journal number and ratios, handles insert-row commits and moves focus
 * to m_NextCellName, and LeaveInputRow commits a pending new row.
 */
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Acc.ClientProxy;

namespace TORMETO.Acc.Client.Journal.N210
{
	/// <summary>
	/// 配賦仕訳入力画面
	/// </summary>
	public partial class MainForm : JournalCommonClientBase
	{
		/// <summary>
		/// テーブルをデマンド
		/// </summary>
		private void TableAllocationDestination_DemandCellData(object sender, DemandCellEventArgs args)
		{
			// With no data rows there is nothing to display, so args.NewValue is left untouched.
			if (m_DataList == null || !m_DataList.Any())
			{
				return;
			}
			string colName = args.Name;
			int rowIndex = args.RowIndex;
			// A negative InsertRowIndex means no row is being inserted and needs no shift.
			// Example: with InsertRowIndex 3, visual rows 0–2 read m_DataList[0–2], while visual
			// row 5 reads m_DataList[6].
			if (TableAllocationDestination.InsertRowIndex >= 0 && rowIndex >= TableAllocationDestination.InsertRowIndex)
			{
				// 見た目と論理位置の調整（挿入行より下行は1行下にデータを参照する）
				rowIndex++;
			}

			if (colName == BodyCellName.MgrCode)
			{
				// A null master result, for example when MgrId matches no manager, shows as an
				// empty cell rather than failing.
				BEMgr mgr = Controller.JournalMasters.GetMgr(m_DataList[rowIndex].MgrId, false);
                args.NewValue = (mgr != null) ? mgr.Code : string.Empty;
			}
			else if (colName == BodyCellName.MgrName)
			{
				BEMgr mgr = Controller.JournalMasters.GetMgr(m_DataList[rowIndex].MgrId, false);
				args.NewValue = (mgr != null) ? mgr.Name : string.Empty;
			}
			else if (colName == BodyCellName.JournalNum)
			{
				int journalNumber = m_DataList[rowIndex].JournalNumber;
				// The number is shown as editable text only when numbering is not Monthly and the
				// row already has a number. Otherwise, in auto-number mode, the cell becomes a
				// button labelled with the auto marker. If neither case applies, NewValue is not
				// set.
				if (Controller.Comp.JournalNumberMode != JournalNumberMode.Monthly &&
					journalNumber != 0)
				{
					// 伝票番号：手動入力
					SetJournalNumberCellType(CellType.TextBox);
					args.NewValue = journalNumber;
				}
                else if (Controller.AutoNumberMode)
                {
                    // 伝票番号：自動採番
					SetJournalNumberCellType(CellType.Button);
					args.NewValue = "自動";
                }
			}
			else if (colName == BodyCellName.RatioBu)
			{
				decimal buRatio = m_DataList[rowIndex].BuRatio;
				// A zero ratio is not assigned, so the cell stays blank instead of showing 0.
				if (buRatio != 0)
				{
					args.NewValue = buRatio;
				}
			}
			else if (colName == BodyCellName.RatioKmk)
			{
				decimal kmkRatio = m_DataList[rowIndex].KmkRatio;
				if (kmkRatio != 0)
				{
					args.NewValue = kmkRatio;
					// 科目割合に値があれば菱括弧を常に表示する
					SetCellValue(rowIndex, BodyCellName.BracketRight, AccCommonTableDefine.StringDefine.GetStringBracket(MoneyColumnBracket.DiamondSquare, false));
					SetCellValue(rowIndex, BodyCellName.BracketLeft, AccCommonTableDefine.StringDefine.GetStringBracket(MoneyColumnBracket.DiamondSquare, true));
				}
				else
				{
					// With no subject ratio, both bracket cells are cleared so that no stale
					// brackets from an earlier value remain.
					SetCellValue(rowIndex, BodyCellName.BracketRight, string.Empty);
					SetCellValue(rowIndex, BodyCellName.BracketLeft, string.Empty);
				}
			}
			else if (colName == BodyCellName.DrKmkCode || colName == BodyCellName.CrKmkCode)
			{
				// GetDrCrMode derives the debit or credit side from the column name, so one branch
				// serves both the Dr and Cr columns.
				BEKmk kmk = Controller.JournalMasters.GetKmk(GetKmkId(rowIndex, GetDrCrMode(colName)), false);
                string code = (kmk != null) ? kmk.Code : string.Empty;
				args.NewValue = code;
			}
			else if (colName == BodyCellName.DrKmkText || colName == BodyCellName.CrKmkText)
			{
				BEKmk kmk = Controller.JournalMasters.GetKmk(GetKmkId(rowIndex, GetDrCrMode(colName)), false);
				string name = (kmk != null) ? kmk.Name : string.Empty;
				args.NewValue = name;
			}
			else if (colName == BodyCellName.DrHojoCode || colName == BodyCellName.CrHojoCode)
			{
				BEHojo hojo = Controller.JournalMasters.GetHojo(GetHojoId(rowIndex, GetDrCrMode(colName)));
				// The Hojo code column and the Cyu code column (below) read the same GetHojoId
				// value. An id therefore shows its code in only one of the two, depending on
				// HojoType, while the Hojo text column shows the name for either type.
				args.NewValue = (hojo != null && hojo.HojoType == HojoType.Hojo) ? hojo.Code : string.Empty;
			}
			else if (colName == BodyCellName.DrHojoText || colName == BodyCellName.CrHojoText)
			{
				BEHojo hojo = Controller.JournalMasters.GetHojo(GetHojoId(rowIndex, GetDrCrMode(colName)));
				args.NewValue = (hojo != null) ? hojo.Name : string.Empty;
			}
			else if (colName == BodyCellName.DrCyuCode || colName == BodyCellName.CrCyuCode)
			{
				BEHojo cyuKmk = Controller.JournalMasters.GetHojo(GetHojoId(rowIndex, GetDrCrMode(colName)));
				args.NewValue = (cyuKmk != null && cyuKmk.HojoType == HojoType.Cyu) ? cyuKmk.Code : string.Empty;
			}
			else if (colName == BodyCellName.DrShoCode || colName == BodyCellName.CrShoCode)
			{
				BEHojo sho = Controller.JournalMasters.GetHojo(GetShoId(rowIndex, GetDrCrMode(colName)));
				args.NewValue = (sho != null) ? sho.Code : string.Empty;
			}
			else if (colName == BodyCellName.DrShoText || colName == BodyCellName.CrShoText)
			{
				BEHojo sho = Controller.JournalMasters.GetHojo(GetShoId(rowIndex, GetDrCrMode(colName)));
				args.NewValue = (sho != null) ? sho.Name : string.Empty;
			}
			else if (colName == BodyCellName.MainBuCode || colName == BodyCellName.MatchBuCode)
			{
				// IsMainBu picks the main or the matching department id from the column name.
				BEBu bu = Controller.JournalMasters.GetBu(GetBuId(rowIndex, IsMainBu(colName)), false);
                string code = (bu != null) ? bu.Code : string.Empty;
                args.NewValue = code;
			}
			else if (colName == BodyCellName.MainBuText || colName == BodyCellName.MatchBuText)
			{
				BEBu bu = Controller.JournalMasters.GetBu(
					GetBuId(rowIndex, IsMainBu(colName)), false);
				args.NewValue = (bu != null) ? bu.Name : string.Empty;
			}
			else if (colName == BodyCellName.DrTaxClassName || args.Name == BodyCellName.CrTaxClassName)
			{
				BETaxClass taxClass = Controller.JournalMasters.GetTaxClass(GetTaxClassId(rowIndex, GetDrCrMode(colName)));
                args.NewValue = (taxClass != null) ? taxClass.Name : string.Empty;
			}
			else if (colName == BodyCellName.DrMoney || colName == BodyCellName.CrMoney)
			{
				decimal money = GetMoney(rowIndex, GetDrCrMode(colName));
				if (money != 0)
				{
					args.NewValue = money;
				}
			}
			else if (colName == BodyCellName.DrTaxMoney || colName == BodyCellName.CrTaxMoney)
			{
				decimal taxMoney = GetTaxMoney(rowIndex, GetDrCrMode(colName));
				if (taxMoney != 0)
				{
					args.NewValue = taxMoney;
				}
			}
			else if (colName == BodyCellName.DrTaxCalcMode || colName == BodyCellName.CrTaxCalcMode)
			{
				// A tax mode marker appears only when the side has a non-zero tax amount. The mode
				// comes from the allocation source, not from the row: "(" means TaxIn, ">" means
				// TaxOut, and any other mode shows nothing.
				if (GetTaxMoney(rowIndex, GetDrCrMode(colName)) != 0)
				{
					TaxCalcMode calcMode = Controller.GetAllocationSourceTaxCalcMode(GetDrCrMode(colName));
					if (calcMode == TaxCalcMode.TaxIn)
					{
						args.NewValue = "(";
					}
					else if (calcMode == TaxCalcMode.TaxOut)
					{
						args.NewValue = ">";
					}
				}
			}
			else if (args.Name == BodyCellName.Label)
			{
				if (m_DataList[rowIndex].LabelId == 0)
				{
					args.NewValue = -1;              // ラベルなし
				}
				else
				{
					args.NewValue = m_DataList[rowIndex].LabelId - 1;      // リストのインデックスは0スタートなのでラベルIDを-1する
				}
			}
			else if (args.Name == BodyCellName.InTranName)
			{
				// The InTranType is converted to an image index for display, not shown as text.
				args.NewValue = JournalCommonTools.GetInTranImageIndex(m_DataList[rowIndex].InTranType);
			}
			else if (colName == BodyCellName.RemText)
			{
				args.NewValue = m_DataList[rowIndex].Summary;
			}
			else
			{
				// Any column not handled above is shown as empty.
				args.NewValue = string.Empty;
			}
		}

        /// <summary>
        /// 行を入力するときの処理
        /// </summary>
        /// <param name="sender">例外発生箇所</param>
        /// <param name="args">入力行イベント引数</param>
        private void TableAllocationDestination_EnterInputRow(object sender, InputRowEventArgs args)
        {
            // 伝票修正権限がない場合は修正禁止にする
	        if (!Controller.ModifiableEntity)
	        {
                // Without modify permission the method returns without setting Cancel.
                return;
	        }

            bool isModify = true;
            if (Controller != null)
            {
                // EnterInput decides whether editing may begin; a false result cancels the row
                // entry below.
                isModify = Controller.EnterInput();
            }

            if (isModify)
            {
                if (args.RowState == TableRowState.New)
                {
                    // The new data row is inserted at the table's row index so the two stay
                    // aligned. Both sides take their tax calculation mode from the allocation
                    // source. SetDataLineNumber then renumbers the rows after the insertion.
                    m_DataList.Insert(args.RowIndex, new BEInputSlipAllocationData()
                    {
                        DrTaxCalcMode = Controller.GetAllocationSourceTaxCalcMode(DrCrMode.Dr),
                        CrTaxCalcMode = Controller.GetAllocationSourceTaxCalcMode(DrCrMode.Cr)
                    });
                    SetDataLineNumber();
                }
                // Enabled states are recalculated for the entered row, whether it is new or
                // existing.
                ControlCellsEnabled(args.RowIndex);
            }
            else
            {
                args.Cancel = true;

                // キャンセルで抜けた時は全てのセルを入力不可にする
                foreach (TormetoColumn column in TableAllocationDestination.BodyColumns)
                {
                    foreach (TormetoCell cell in column.Cells)
                    {
                        cell.Enabled = false;
                    }
                }
            }
        }

		/// <summary>
		/// フォーカス取得時
		/// </summary>
		private void TableAllocationDestination_GotCellFocus(object sender, CellEventArgs args)
		{
			string colName = args.CellName;
			// Point.Y is used directly as the data index here, with no insert-row adjustment.
			int rowIndex = args.Point.Y;

			if (colName == BodyCellName.RemText)
			{
				// 摘要をコピーするときの処理
				// オンラインデータを参照し、摘要が未入力の場合はコピーを行う
				if (Controller.RefAndInputSetting.IsRemCopy &&
					(m_ValidatingCause == ValidatingCause.NewFocus || m_ValidatingCause == ValidatingCause.AllFocus))
				{
					// Copying happens only when the setting is on, focus arrived by NewFocus or
					// AllFocus, the current summary is empty, and the online value is non-empty.
					object remText = GetCellValue(rowIndex, colName);
					if (remText == null || string.IsNullOrEmpty(remText.ToString()))
					{
						string onlineRemText = GetOnLineValue(rowIndex, colName);
						if (!string.IsNullOrEmpty(onlineRemText))
						{
							SetMasterRem(rowIndex, onlineRemText);
						}
					}
				}
			}
			else if (colName == BodyCellName.DrTaxClassCode || colName == BodyCellName.CrTaxClassCode)
			{
                // 画面を表示した時に自動計算がされていないので、フォーカスが入った時に再計算して借方消費税計算区分を表示する
				DrCrMode drCrMode = GetDrCrMode(colName);
                BETaxClass taxClass = Controller.JournalMasters.GetTaxClass(GetTaxClassId(rowIndex, drCrMode));
				if (taxClass != null)
				{
					// IsInitializing is raised only for the duration of this write of the row's
					// existing tax class code and cleared right after.
					Controller.IsInitializing = true;
					SetCellValue(rowIndex, colName, taxClass.Code);
					Controller.IsInitializing = false;
				}
			}
			else if (colName == BodyCellName.CrMoney)
			{
                // 貸方金額のフォーカスが入った時に、借方の税額があって、借方計算区分が外税で貸方の金額が零のときは、
                // 借方の金額と税額の合計を貸方の金額にセットする。
				if (m_DataList[rowIndex].CrKmkId != 0 &&
					m_DataList[rowIndex].DrMoney != 0 &&
					m_DataList[rowIndex].CrMoney == 0)
				{
                    // Example: DrMoney 10000 with DrTaxMoney 1000 gives 11000 when the debit side
                    // is TaxOut, and 10000 otherwise.
                    decimal money = m_DataList[rowIndex].DrMoney;
				    if (m_DataList[rowIndex].DrTaxCalcMode == TaxCalcMode.TaxOut)
				    {
				        money += m_DataList[rowIndex].DrTaxMoney;
				    }

				    // An amount above 99,999,999,999 or below -9,999,999,999 abandons the
				    // auto-fill, so the credit amount stays zero and enabled states are not
				    // recalculated.
				    if (money > 99999999999m || money < -9999999999m)
				    {
				        return;
				    }

                    // 貸方がカテゴリー1の消費税処理可能な科目で、貸方が外税の場合は、税抜計算する。
					BEKmk kmk = Controller.JournalMasters.GetKmk(m_DataList[rowIndex].CrKmkId, false);
				    // In this branch the gross amount is split. Tax is computed from it as if
				    // tax-inclusive and then subtracted. Example: 11000 with a computed tax of
				    // 1000 stores 10000 as money and 1000 as tax. Without a tax class, tax stays 0
				    // and the full amount is stored.
				    if (m_DataList[rowIndex].CrTaxCalcMode == TaxCalcMode.TaxOut &&
				        !JournalCommonTools.IsConsumptionTaxKmk(kmk))
				    {
				        decimal taxMoney = 0;
						BETaxClass taxClass = Controller.JournalMasters.GetTaxClass(m_DataList[rowIndex].CrTaxClassId);
				        if (taxClass != null)
				        {
							taxMoney = JournalCommonTools.CalcTaxMoney(money, taxClass, TaxCalcMode.TaxIn, 
								GetTaxRoundType(rowIndex, DrCrMode.Cr), Controller.Comp);
							money -= taxMoney;
				        }
						SetMoney(rowIndex, DrCrMode.Cr, money, true);
						SetTaxMoney(rowIndex, DrCrMode.Cr, taxMoney, TaxCalcMode.TaxOut);
						// CrTaxOrgMoney records the same computed tax alongside the amount that
						// was set.
						m_DataList[rowIndex].CrTaxOrgMoney = taxMoney;
				    }
				    else
				    {
						// Otherwise the full amount is stored and CalcTax derives the credit-side
						// tax from it.
						SetMoney(rowIndex, DrCrMode.Cr, money, true);
                        CalcTax(rowIndex, DrCrMode.Cr);
                    }

                    // Amounts have changed, so enabled states are re-evaluated for the row.
                    ControlCellsEnabled(rowIndex);
				}
			}
			// m_NotShowAuto suppresses only the automatic reference dialogs below, not the
			// processing above.
			if (m_NotShowAuto)
			{
				return; 
			}
			// Each code column opens its reference dialog through PerformRefClick only when its
			// own auto-show setting is on. The tax class code column can both recalculate above
			// and open its dialog here.
			if (colName == BodyCellName.MgrCode &&
				Controller.RefAndInputSetting.IsMgrRefDialogShowAuto)
			{
				TableAllocationDestination.PerformRefClick();
			}
			else if (colName == BodyCellName.DrKmkCode || colName == BodyCellName.CrKmkCode)
			{
				if (Controller.RefAndInputSetting.IsKmkRefDialogShowAuto)
				{
					TableAllocationDestination.PerformRefClick();
				}
			}
			else if (colName == BodyCellName.DrHojoCode || colName == BodyCellName.CrHojoCode)
			{
				if (Controller.RefAndInputSetting.IsHojoRefDialogShowAuto)
				{
					TableAllocationDestination.PerformRefClick();
				}
			}
			else if (colName == BodyCellName.DrCyuCode || colName == BodyCellName.CrCyuCode)
			{
				if (Controller.RefAndInputSetting.IsCyuKmkRefDialogShowAuto)
				{
					TableAllocationDestination.PerformRefClick();
				}
			}
			else if (colName == BodyCellName.DrShoCode || colName == BodyCellName.CrShoCode)
			{
				if (Controller.RefAndInputSetting.IsShoKmkRefDialogShowAuto)
				{
					TableAllocationDestination.PerformRefClick();
				}
			}
            else if (colName == BodyCellName.DrTaxClassCode || colName == BodyCellName.CrTaxClassCode)
            {
				if (Controller.RefAndInputSetting.IsTaxClassRefDialogShowAuto)
                {
                    TableAllocationDestination.PerformRefClick();
                }
            }
            else if (colName == BodyCellName.MainBuCode || colName == BodyCellName.MatchBuCode)
            {
				if (Controller.RefAndInputSetting.IsBuRefDialogShowAuto)
                {
                    TableAllocationDestination.PerformRefClick();
                }
            }
			else if (colName == BodyCellName.RemCode &&
				Controller.RefAndInputSetting.IsRemRefDialogShowAuto)
			{
				TableAllocationDestination.PerformRefClick();
			}
		}

		/// <summary>
		/// フォーカスを外した時
		/// </summary>
		private void TableAllocationDestination_LostCellFocus(object sender, CellEventArgs args)
		{
			string colName = args.CellName;
			int rowIndex = args.Point.Y;

			// The journal number is refreshed once the split key is complete. In Mgr split mode
			// that means leaving MgrCode with a manager set. In Bu split mode it means leaving
			// MainBuCode or MgrCode with both a manager and a main department set.
			if ((colName == BodyCellName.MgrCode && Controller.AllocationSplitMode == AllocationSplitMode.Mgr && GetMgrId(rowIndex) != 0) ||
				((colName == BodyCellName.MainBuCode || colName == BodyCellName.MgrCode) && (Controller.AllocationSplitMode == AllocationSplitMode.Bu &&
				 GetMgrId(rowIndex) != 0 &&	GetBuId(rowIndex, true) != 0)))
			{
				UpdateJournalNumber(rowIndex);
			}

			// Without department management, leaving MgrCode with a manager set triggers
			// SetSameBuRatio. With department management, it triggers on leaving MgrCode with a
			// manager, or MainBuCode with both a manager and a main department.
			if ((!IsBuManage &&
				 colName == BodyCellName.MgrCode && GetMgrId(rowIndex) != 0) ||
				( IsBuManage &&
				 ((colName == BodyCellName.MgrCode    && GetMgrId(rowIndex) != 0) ||
				  (colName == BodyCellName.MainBuCode && GetMgrId(rowIndex) != 0 && GetBuId(rowIndex, true) != 0))))
			{
				SetSameBuRatio(rowIndex);
			}

			// This path runs when focus left the cell area or no next cell is queued. Only the Cyu
			// code columns get arrow-key handling here.
			if (args.ElementType != ViewElementType.Cell || string.IsNullOrEmpty(m_NextCellName))
			{
				//任意入力のとき
				if (colName == BodyCellName.DrCyuCode ||
					colName == BodyCellName.CrCyuCode)
				{
					// -1 means no move. Up at row 0, both flags set, or neither flag set all keep
					// -1 and return. Example: Down with DataRowCount 5 and Y 4 gives movePoint 5.
					int movePoint = -1;
					if (m_IsUpKeyByFocusChanged && !m_IsDownKeyByFocusChanged)
					{
						//上矢印キーによるfocusChanged
						if (args.Point.Y != 0)
							movePoint = args.Point.Y - 1;
					}
					else if (!m_IsUpKeyByFocusChanged && m_IsDownKeyByFocusChanged)
					{
						//下矢印キーによるfocusChanged
						if (args.Point.Y <= TableAllocationDestination.DataRowCount - 1)
							movePoint = args.Point.Y + 1;
					}
					if (movePoint == -1)
						return;

					// The pending insert is committed before the target row's subject is looked
					// up.
					CommitInsertingRow(args.Point.Y);

					DrCrMode drCrMode = GetDrCrMode(colName);
					BEKmk kmk = Controller.JournalMasters.GetKmk(GetKmkId(movePoint, drCrMode), false, false);
					// Focus moves to the target row's Hojo code only when its subject has Hojo
					// entries; otherwise the default movement applies.
					if (kmk != null && kmk.HojoCount > 0)
					{
                        IDrCrDefine drCrDefine = GetDrCrDefine(drCrMode);
						SetCellFocus(movePoint, drCrDefine.BodyHojoCodeName);
					}
				}
				// This return skips the reset at the end, so m_NextCellName keeps its value on
				// this path.
				return;
			}

			// Leaving the credit amount toward MgrCode moves focus to MgrCode on the next row
			// instead of the same row.
			if (args.CellName == BodyCellName.CrMoney && m_NextCellName == BodyCellName.MgrCode)
			{
				//空行で、金額入力していいorあとは部門入力のときにチェック行変え
				//負担金額から対象へ遷移する行になったときは入力された行を修正
				if (TableAllocationDestination.IsInsertingRow && TableAllocationDestination.InsertRowIndex == rowIndex)
				{
					// 対象コードが存在し、部門管理時は部門コードも存在するか
					if (Controller.JournalMasters.GetMgr(GetMgrId(rowIndex), false) != null &&
						(!IsBuManage || Controller.JournalMasters.GetBu(GetBuId(rowIndex, true), false) != null))
					{
						//対象コード・金額の行が変わっている
						TormetoRow tmpInsetRow = TableAllocationDestination.InsertRow;
						// The insert row is captured before CommitInsertRow, then written back
						// into Rows[rowIndex] and redrawn.
						TableAllocationDestination.CommitInsertRow();
						if (tmpInsetRow != null)
						{
							TableAllocationDestination.Rows[rowIndex] = tmpInsetRow;
							TableAllocationDestination.Rows.DrawRow(rowIndex);
						}
					}
                    else
                    {
						// Without a valid manager, or without a valid main department under
						// department management, the inserted row is rolled back instead of
						// committed.
						TableAllocationDestination.RollbackInsertRow();
                    }
				}
				SetCellFocus(rowIndex + 1, m_NextCellName);
			}
			else
			{
				SetCellFocus(rowIndex, m_NextCellName);
			}
			// The queued target is cleared so that a later focus loss does not reuse it.
			m_NextCellName = string.Empty;
		}

        /// <summary>
        /// 入力から抜けるときの処理
        /// </summary>
        /// <param name="sender">例外発生箇所</param>
        /// <param name="args">入力行イベント引数</param>
        private void TableAllocationDestination_LeaveInputRow(object sender, InputRowEventArgs args)
        {
        	// Only new rows have a pending insert to commit; leaving an existing row needs nothing
        	// here.
        	if (args.RowState != TableRowState.New)
        	{
        		return;
        	}
			CommitInsertingRow(args.RowIndex);
		}
	}
}
