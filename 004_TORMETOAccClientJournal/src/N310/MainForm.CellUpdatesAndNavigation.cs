/*
 * Keeps the journal entry grid in step with the slip data and drives keyboard focus between its
 * cells. The update methods copy amounts, remarks and detail-line sub-account codes from
 * BEInputSlipData rows into grid cells, using each row's LineNumber minus one as the grid row. The
 * validate methods look codes up in Controller.JournalMasters and, on a match, pass the record to
 * the SetMaster* setters for that row. Focus moves first refresh the enabled state of the tax
 * cells through UpdateTaxCellsEnabled; GetNextFocusCellName then picks the target from the current
 * cell, the detail-line kind and the input settings, and records the direction in m_Direction.
 * IsEnterInputRow fills m_ErrorMessage and m_ErrorControl, which ShowErrorMessage displays later.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TORMETO.Acc.Client.Journal.N.Properties;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClCommon.InData;
using TORMETO.Acc.ClCommon.OutData;
using TORMETO.Acc.ClTools.Cmn;
using TORMETO.Acc.UIParts.CodeSet;
using TORMETO.Acc.UIParts.CondSetting;
using TORMETO.Acc.UIParts.Journal;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.OutputTools;
using TORMETO.UITools;
using TORMETO.Acc.ClientProxy.PDFView;
using TORMETO.EBTool;
using TORMETO.Acc.UIParts;
using TORMETO.Services;
using TORMETO.Acc.UIParts.CompSwitch;
using TORMETO.Acc.Client.Journal.N.Infrastructure;

namespace TORMETO.Acc.Client.Journal.N310
{
    /// <summary>JournalN のメイン画面です。</summary>
    public partial class MainForm : JournalCommonClientBase, IOutputMainForm
    {
        //－－－－－－－－－－－－－－－－－－－
        // グリッドに表示されている金額列を更新
        //－－－－－－－－－－－－－－－－－－－
        /// <summary>グリッドに表示されている金額列を赤伝データで更新します。</summary>
        private void UpdateMoneyCell(List<BEInputSlipData> dataList)
        {
            // The row variable is shared by every iteration. Each grid index is LineNumber - 1, so
            // LineNumber 1 writes to grid row 0.
            int row = 0;
            dataList.ForEach(delegate(BEInputSlipData data)
                {
                    row = data.LineNumber - 1;
                    // Only the side that DrCrMoneyMode selects is written, and only when that
                    // side's amount is non-zero. A Dr-mode row with DrMoney 0 leaves its cells
                    // untouched, and credit amounts are never written in Dr mode.
                    if (m_TableController.DrCrMoneyMode == DrCrMode.Dr
                        && data.DrMoney != decimal.Zero)
                    {
                        Table.TableControl.SetCellValue(row, "DrMoney", data.DrMoney);
                        // The tax amount and its calc-mode marker are written only when the tax
                        // amount is non-zero. A row with tax 0 keeps whatever tax cells it already
                        // shows.
                        if (data.DrTaxMoney != decimal.Zero)
                        {
                            Table.TableControl.SetCellValue(row, "DrTaxMoney", data.DrTaxMoney);
                            // The marker cell gets "(" for Inner and ">" for Outer. Any other
                            // m_TaxCalcMode value leaves the marker cell unchanged.
                            if (m_TaxCalcMode == TaxCalcMode.Inner)
                            {
                                Table.TableControl.SetCellValue(
                                    row, "DrTaxCalcMode", "(");
                            }
                            else if (m_TaxCalcMode == TaxCalcMode.Outer)
                            {
                                Table.TableControl.SetCellValue(
                                    row, "DrTaxCalcMode", ">");
                            }
                        }
                    }
                    else if (m_TableController.DrCrMoneyMode == DrCrMode.Cr
                        && data.CrMoney != decimal.Zero)
                    {
                        // This is the credit-side counterpart of the debit branch. It writes
                        // CrMoney, CrTaxMoney and the CrTaxCalcMode marker under the same non-zero
                        // rules.
                        Table.TableControl.SetCellValue(row, "CrMoney", data.CrMoney);
                        if (data.CrTaxMoney != decimal.Zero)
                        {
                            Table.TableControl.SetCellValue(row, "CrTaxMoney", data.CrTaxMoney);
                            if (m_TaxCalcMode == TaxCalcMode.Inner)
                            {
                                Table.TableControl.SetCellValue(
                                    row, "CrTaxCalcMode", "(");
                            }
                            else if (m_TaxCalcMode == TaxCalcMode.Outer)
                            {
                                Table.TableControl.SetCellValue(
                                    row, "CrTaxCalcMode", ">");
                            }
                        }
                    }
                });
        }

        //－－－－－－－－－－－－－－－－－－－
        // 摘要列を更新
        //－－－－－－－－－－－－－－－－－－－
        #region [ UpdateRemColumn ]
        /// <summary>グリッドに表示されている摘要列を仕訳データで更新します。</summary>
        /// <param name="dataList">仕訳データ</param>
        private void UpdateRemColumn(List<BEInputSlipData> dataList)
        {
            int row = 0;
            dataList.ForEach(delegate(BEInputSlipData data)
                {
                    // Grid rows are zero-based, while LineNumber starts at 1.
                    row = data.LineNumber - 1;

                    // LabelId 0 is written as -1 rather than shifted. Other ids are shifted down
                    // by one, so LabelId 3 becomes cell value 2.
                    if (data.LabelId == 0)
                    {
                        Table.TableControl.SetCellValue(row, "Label", -1);
                    }
                    else
                    {
                        Table.TableControl.SetCellValue(row, "Label", data.LabelId - 1);
                    }
                    // The label text and the summary are written whatever the data holds, null or
                    // empty values included.
                    Table.TableControl.SetCellValue(row, "LabelString", data.LabelString);
                    Table.TableControl.SetCellValue(row, "RemText", data.Summary);
                });
        }
        #endregion

        //－－－－－－－－－－－－－－－－－－－
        // 明細行科目の補助科目・中科目・小科目をセル上にも表示させます。
        //－－－－－－－－－－－－－－－－－－－
        private void SetDetailLineCellHojoCyuSho(int row, BEInputSlipData data)
        {
            // This stays null for DetailLineKmkType.None or a failed lookup, and is passed on in
            // that state to AddBudgetBalanceHojoDict at the end.
            BEHojo hojoCyuSho = null;
            // The detail-line input style decides whether the debit or the credit side carries the
            // detail-line sub-account.
            DrCrMode drCrMode = GetDrCrMode(m_TableController.DetailLineCellInputStyle);

            // Each kind shows its code in its own column (HojoCode, CyuCode or ShoCode), but all
            // three share the HojoCyuShoText name column.
            switch (m_TableController.DetailLineCellKmkType)
            {
                case DetailLineKmkType.Hojo:
                    hojoCyuSho = GetHojoCyuSho(drCrMode, DetailLineKmkType.Hojo, data);
                    if (hojoCyuSho != null)
                    {
                        Table.TableControl.SetCellValue(row, "HojoCode", hojoCyuSho.Code);
                        Table.TableControl.SetCellValue(row, "HojoCyuShoText", hojoCyuSho.Name);

                        // The id is copied into the slip row only while that side's id is still 0,
                        // so an id already on the row is not overwritten by the looked-up record.
                        // m_BEInputSlip.DataList is indexed with the grid row, so the list and the
                        // grid must stay aligned.
                        if (drCrMode == DrCrMode.Dr && m_BEInputSlip.DataList[row].DrHojoId == 0)
                        {
                            SetHojoId(row, DrCrMode.Dr, hojoCyuSho.Id);
                        }
                        else if (drCrMode == DrCrMode.Cr && m_BEInputSlip.DataList[row].CrHojoId == 0)
                        {
                            SetHojoId(row, DrCrMode.Cr, hojoCyuSho.Id);
                        }
                    }

                    break;
                // Cyu records are stored through SetHojoId, the same id slot that Hojo records
                // use, and are guarded by the Hojo id being 0.
                case DetailLineKmkType.Cyu:
                    hojoCyuSho = GetHojoCyuSho(drCrMode, DetailLineKmkType.Cyu, data);
                    if (hojoCyuSho != null)
                    {
                        Table.TableControl.SetCellValue(row, "CyuCode", hojoCyuSho.Code);
                        Table.TableControl.SetCellValue(row, "HojoCyuShoText", hojoCyuSho.Name);

                        if (drCrMode == DrCrMode.Dr && m_BEInputSlip.DataList[row].DrHojoId == 0)
                        {
                            SetHojoId(row, DrCrMode.Dr, hojoCyuSho.Id);
                        }
                        else if (drCrMode == DrCrMode.Cr && m_BEInputSlip.DataList[row].CrHojoId == 0)
                        {
                            SetHojoId(row, DrCrMode.Cr, hojoCyuSho.Id);
                        }
                    }

                    break;
                // Sho records use the separate Sho id slot through SetShoId, guarded by the Sho id
                // being 0.
                case DetailLineKmkType.Sho:
                    hojoCyuSho = GetHojoCyuSho(drCrMode, DetailLineKmkType.Sho, data);
                    if (hojoCyuSho != null)
                    {
                        Table.TableControl.SetCellValue(row, "ShoCode", hojoCyuSho.Code);
                        Table.TableControl.SetCellValue(row, "HojoCyuShoText", hojoCyuSho.Name);

                        if (drCrMode == DrCrMode.Dr && m_BEInputSlip.DataList[row].DrShoId == 0)
                        {
                            SetShoId(row, DrCrMode.Dr, hojoCyuSho.Id);
                        }
                        else if (drCrMode == DrCrMode.Cr && m_BEInputSlip.DataList[row].CrShoId == 0)
                        {
                            SetShoId(row, DrCrMode.Cr, hojoCyuSho.Id);
                        }
                    }
                    break;
                case DetailLineKmkType.None:
                    break;

                // Any enum value outside the four handled kinds throws TormetoArgumentException.
                default:
                    throw new TormetoArgumentException("想定していない種類の科目が渡されました。");
            }

            // This runs for None and for null lookups as well, so AddBudgetBalanceHojoDict
            // receives whatever hojoCyuSho ended up as.
            Controller.AddBudgetBalanceHojoDict(hojoCyuSho, drCrMode);
        }

        //－－－－－－－－－－－－－－−
        // 科目が消費税科目だった場合に消費税を入力できないように
        // 対象セルを使用不可にする
        //－－－－－－－－－－－－－－−
        private void UpdateTaxCellsEnabled(int row)
        {
            // The debit tax cells follow the selected debit account only when the entity is
            // modifiable and a real account (id not 0) is selected; otherwise they are disabled.
            // GetCell takes only a cell name with no row, so these settings act on the body column
            // cell definitions.
            if (Controller.ModifiableEntity && CodeSettingDr != null
                && CodeSettingDr.SelectedKmk != null && CodeSettingDr.SelectedKmk.Id != 0)
            {
                // If the lookup returns null, neither debit cell is changed, and both keep their
                // previous enabled state.
                BEKmk kmk = Controller.JournalMasters.GetKmk(CodeSettingDr.SelectedKmk.Id, true);
                
                // マスタによっては消費税科目が取得できないことがある
                if (kmk != null)
                {
                    // 課税区分を使用不可にするかどうか
                    Table.TableControl.BodyColumns.GetCell("DrTaxClassCode").Enabled
                        = JournalCommonTools.GetTaxClassEnabled(kmk);

                    // The tax amount cell is touched only on the side that DrCrMoneyMode selects;
                    // in Cr mode the DrTaxMoney cell keeps its previous state. A consumption-tax
                    // account disables the cell, and any other account defers to
                    // IsTaxMoneyCellEnabled for this row.
                    if (m_TableController.DrCrMoneyMode == DrCrMode.Dr)
                    {
                        if (JournalCommonTools.IsConsumptionTaxKmk(kmk))
                        {
                            Table.TableControl.BodyColumns.GetCell("DrTaxMoney").Enabled = false;
                        }
                        else
                        {
                            Table.TableControl.BodyColumns.GetCell("DrTaxMoney").Enabled
                                = IsTaxMoneyCellEnabled(DrCrMode.Dr, row);
                        }
                    }
                }
            }
            else
            {
                // With no usable debit account, the tax class cell is disabled, and so is the tax
                // amount cell in Dr mode.
                Table.TableControl.BodyColumns.GetCell("DrTaxClassCode").Enabled = false;

                if (m_TableController.DrCrMoneyMode == DrCrMode.Dr)
                {
                    Table.TableControl.BodyColumns.GetCell("DrTaxMoney").Enabled = false;
                }
            }

            // This is the credit-side mirror of the debit block above. It acts on CrTaxClassCode
            // and, in Cr mode, on CrTaxMoney, with the same handling of a null account lookup.
            if (Controller.ModifiableEntity && CodeSettingCr != null
                && CodeSettingCr.SelectedKmk != null && CodeSettingCr.SelectedKmk.Id != 0)
            {
                BEKmk kmk = Controller.JournalMasters.GetKmk(CodeSettingCr.SelectedKmk.Id, true);
                
                // マスタによっては消費税科目が取得できないことがある
                if (kmk != null)
                {
                    // 課税区分を使用不可にするかどうか
                    Table.TableControl.BodyColumns.GetCell("CrTaxClassCode").Enabled
                        = JournalCommonTools.GetTaxClassEnabled(kmk);

                    if (m_TableController.DrCrMoneyMode == DrCrMode.Cr)
                    {
                        if (JournalCommonTools.IsConsumptionTaxKmk(kmk))
                        {
                            Table.TableControl.BodyColumns.GetCell("CrTaxMoney").Enabled = false;
                        }
                        else
                        {
                            Table.TableControl.BodyColumns.GetCell("CrTaxMoney").Enabled
                                = IsTaxMoneyCellEnabled(DrCrMode.Cr, row);
                        }
                    }
                }
            }
            else
            {
                Table.TableControl.BodyColumns.GetCell("CrTaxClassCode").Enabled = false;
                if (m_TableController.DrCrMoneyMode == DrCrMode.Cr)
                {
                    Table.TableControl.BodyColumns.GetCell("CrTaxMoney").Enabled = false;
                }
            }
        }

        //－－－－－－－－－－－－－－−
        // 遷移元画面から戻ったときの明細行の更新
        //－－－－－－－－－－－－－－−
        /// <summary>遷移元画面から戻った際に明細行の補助科目・中科目・小科目を更新します。</summary>
        /// <param name="callByProgramId">呼び出し元のプログラムID</param>
        public void UpdateCallBackData(string callByProgramId)
        {
            // Only the three listed caller program ids trigger a refresh. Any other id, null
            // included, returns at once.
            if (callByProgramId != "A130"
                && callByProgramId != "N120"
                && callByProgramId != "N121")
            {
                return;
            }

            // Nothing is refreshed when there are no slip rows or when either code-setting binding
            // entity is missing.
            if (m_BEInputSlip == null || m_BEInputSlip.DataList == null || m_BEInputSlip.DataList.Count == 0
                        || CodeSettingDr.BindingEntity == null || CodeSettingCr.BindingEntity == null)
            {
                return;
            }

            // Both sides of the first slip row must hold an account id, and both code settings
            // must have a selected account. Only the first row is checked, and the result decides
            // for all rows.
            if (m_BEInputSlip.DataList[0].DrKmkId != 0
                && CodeSettingDr.SelectedKmk != null
                && m_BEInputSlip.DataList[0].CrKmkId != 0
                && CodeSettingCr.SelectedKmk != null)
            {
                m_BEInputSlip.DataList.ForEach(delegate(BEInputSlipData data)
                    {
                        // The style is read from m_BEInputSlip.Keiri on every row. With the Normal
                        // style no row is touched.
                        if (m_BEInputSlip.Keiri.DetailInputStyle != DetailInputStyle.Normal)
                        {
                            // LineNumber - 1 maps the slip line to its zero-based grid row.
                            SetDetailLineCellHojoCyuSho(data.LineNumber - 1, data);
                        }
                    });
            }
        }

        //－－－－－－－－－－－－－－−
        // 指定されたセルにフォーカスを移動
        //－－－－－－－－－－－－－－−
        private void SetCellFocus(int row, string cellName)
        {
            // Negative rows are ignored, so a caller's -1 does nothing.
            if (row < 0) return;

            // 使用不可属性の設定を行ってからフォーカスを移動
            UpdateTaxCellsEnabled(row);

            // GetCell may return null for an unknown name, and that case is handled like a
            // disabled cell.
            TormetoCell targetCell = Table.TableControl.BodyColumns.GetCell(cellName);

            // 他のセルのPreviousInputCellによって使用不可属性などを設定した後に呼ばれる場合、
            // 次行移動後の使用不可属性の設定を信用できないためアクティブな行で切り替える
            if (targetCell == null || targetCell.Enabled == false)
            {
                // When no row is active, the grid first gets focus on the first enabled cell
                // found, so that PreviousInputCell has an active row to move from.
                if (Table.TableControl.InputRow < 0) // 先にアクティブな行を作る
                {
                    string nextCellName = string.Empty;
                    // The search stops at the first enabled cell of the first column that has one.
                    foreach (TormetoColumn column in Table.TableControl.BodyColumns)
                    {
                        foreach (TormetoCell cell in column.Cells)
                        {
                            if (cell.Enabled)
                            {
                                nextCellName = cell.Name;
                                break;
                            }
                        }
                        if (!string.IsNullOrEmpty(nextCellName))
                        {
                            break;
                        }
                    }

                    // Focus is set only when an enabled cell was found and the row lies inside the
                    // data rows. Otherwise PreviousInputCell runs without a newly activated row.
                    if (!string.IsNullOrEmpty(nextCellName)
                        && row >= 0 && row < Table.TableControl.DataRowCount)
                    {
                        // m_ShowAuto is cleared only around this focus call and set back to true
                        // right after it.
                        m_ShowAuto = false; // 選択行変更によるハイライト色の変更を抑制する
                        Table.TableControl.SetCellFocus(row, nextCellName);
                        m_ShowAuto = true;
                    }
                }
                // Movement is handed to the grid's PreviousInputCell with the target name, instead
                // of focusing the disabled or missing target directly.
                Table.TableControl.PreviousInputCell(cellName);
            }
            else // 指定したセルの使用不可属性が確実ならばそのまま行移動
            {
                // An enabled target is focused directly in the requested row.
                Table.TableControl.SetCellFocus(row, cellName);
            }
        }

        //－－－－－－－－－－－－－－−
        // 次のセルにフォーカスを移動
        //－－－－－－－－－－－－－－−
        private void MoveFocusNextCell(int row, string cellName)
        {
            // This is a forward lookup, so it also sets m_Direction to true.
            string moveCellName = GetNextFocusCellName(row, cellName, true);

            // 名称があれば、そのセルへフォーカス移動させる
            if (string.IsNullOrEmpty(moveCellName))
            {
                // An empty name means no special rule matched. The enabled states are refreshed
                // before the grid's NextInputCell picks the next cell.
                UpdateTaxCellsEnabled(row);

                // 使用不可属性を考慮しながらデフォルトの動作で次のセルへフォーカスを移動
                // 最終行から次のセルに移動したときにフォーカスを持たない行移動が発生するバグを回避するために
                // SetCellFocus呼び出しの代わりにデフォルトの動作を利用する
                Table.TableControl.NextInputCell(cellName);
            }
            else
            {
                // A named target goes through SetCellFocus. That method refreshes the enabled
                // states and falls back to PreviousInputCell if the target is disabled.
                SetCellFocus(row, moveCellName);
            }
        }

        //－－－－－－－－－－－－－－−
        // セルの名称より次に進むセルの名称を返す
        //－－－－－－－－－－－－－－−
        private string GetNextFocusCellName(int row, string focusedCellName, bool direction)
        {
            // This stays empty when no rule matches, and MoveFocusNextCell reads that as a request
            // to use the grid's default order.
            string moveCellName = string.Empty;
            // m_BEInputSlip.DataList[row] must exist; a row outside the list throws before any
            // rule is checked.
            BEKmk drKmk = Controller.JournalMasters.GetKmk(m_BEInputSlip.DataList[row].DrKmkId, true);
            BEKmk crKmk = Controller.JournalMasters.GetKmk(m_BEInputSlip.DataList[row].CrKmkId, true);
            // Whether each side's account allows a tax class decides whether the tax class cells
            // take part in the route.
            bool drTaxEnabled = JournalCommonTools.GetTaxClassEnabled(drKmk);
            bool crTaxEnabled = JournalCommonTools.GetTaxClassEnabled(crKmk);
            // Only the side set by DrCrMoneyMode is checked for the tax amount cell, and
            // drCrDefine supplies that side's money and tax money cell names.
            bool taxMoneyEnabled = IsTaxMoneyCellEnabled(m_TableController.DrCrMoneyMode, row);
            IDrCrDefine drCrDefine = GetDrCrDefine(m_TableController.DrCrMoneyMode);
            // The forward route runs RemCode, RemText, the detail-line code cell if there is one,
            // the enabled tax class cells (skipped when IsSkipTaxClass is set), then the money
            // cell. From any money or tax money cell it goes back to the remark cell chosen by
            // IsInputRemByCode.
            if (direction) // 方向：前進
            {
                if (focusedCellName == "RemCode")
                {
                    moveCellName = "RemText";
                }
                else if (focusedCellName == "RemText")
                {
                    if (m_TableController.DetailLineCellKmkType == DetailLineKmkType.Hojo)
                    {
                        moveCellName = "HojoCode";
                    }
                    else if (m_TableController.DetailLineCellKmkType == DetailLineKmkType.Cyu)
                    {
                        moveCellName = "CyuCode";
                    }
                    else if (m_TableController.DetailLineCellKmkType == DetailLineKmkType.Sho)
                    {
                        moveCellName = "ShoCode";
                    }
                    else if (Controller.RefAndInputSetting.IsSkipTaxClass)
                    {
                        moveCellName = drCrDefine.BodyNameMoney;
                    }
                    else
                    {
                        // For example, an enabled debit tax class sends RemText to DrTaxClassCode,
                        // and an enabled credit tax class alone sends it to CrTaxClassCode. With
                        // neither enabled, the name stays empty and the grid's default order takes
                        // over.
                        if (drTaxEnabled)
                        {
                            moveCellName = "DrTaxClassCode";
                        }
                        else if (crTaxEnabled)
                        {
                            moveCellName = "CrTaxClassCode";
                        }
                    }
                }
                else if (focusedCellName == "HojoCode" || focusedCellName == "CyuCode" || focusedCellName == "ShoCode")
                {
                    if (Controller.RefAndInputSetting.IsSkipTaxClass)
                    {
                        moveCellName = drCrDefine.BodyNameMoney;
                    }
                    else
                    {
                        if (drTaxEnabled)
                        {
                            moveCellName = "DrTaxClassCode";
                        }
                        else if (crTaxEnabled)
                        {
                            moveCellName = "CrTaxClassCode";
                        }
                    }
                }
                else if (focusedCellName == "DrTaxClassCode")
                {
                    // From the debit tax class, the credit tax class comes next only when it is
                    // enabled and tax classes are not skipped. Otherwise focus goes to the money
                    // cell.
                    if (crTaxEnabled == false || Controller.RefAndInputSetting.IsSkipTaxClass)
                    {
                        moveCellName = drCrDefine.BodyNameMoney;
                    }
                    else
                    {
                        moveCellName = "CrTaxClassCode";
                    }
                }
                else if (focusedCellName == "DrMoney" || focusedCellName == "CrMoney"
                    || focusedCellName == "DrTaxMoney" || focusedCellName == "CrTaxMoney")
                {
                    // From any amount cell, focus returns to the start of the remark input.
                    // CrTaxClassCode has no forward rule, so it follows the grid's default order.
                    if (Controller.RefAndInputSetting.IsInputRemByCode)
                    {
                        moveCellName = "RemCode";
                    }
                    else
                    {
                        moveCellName = "RemText";
                    }
                }
            }
            else // 方向：後退
            {
                // The backward route mirrors the forward one. OnlyForwardSkipTaxClass lets enabled
                // tax class cells be revisited when moving backwards, even when IsSkipTaxClass is
                // set.
                if (focusedCellName == "HojoCode"
                    || focusedCellName == "CyuCode"
                    || focusedCellName == "ShoCode")
                {
                    moveCellName = "RemText";
                }
                else if (focusedCellName == "DrTaxClassCode")
                {
                    // From the debit tax class, moving back goes to the detail-line code cell, or
                    // to RemText when there is none.
                    if (m_TableController.DetailLineCellKmkType == DetailLineKmkType.Hojo)
                    {
                        moveCellName = "HojoCode";
                    }
                    else if (m_TableController.DetailLineCellKmkType == DetailLineKmkType.Cyu)
                    {
                        moveCellName = "CyuCode";
                    }
                    else if (m_TableController.DetailLineCellKmkType == DetailLineKmkType.Sho)
                    {
                        moveCellName = "ShoCode";
                    }
                    else
                    {
                        moveCellName = "RemText";
                    }
                }
                else if (focusedCellName == "CrTaxClassCode")
                {
                    // Example: with the debit tax class enabled, IsSkipTaxClass true and
                    // OnlyForwardSkipTaxClass true, the result is DrTaxClassCode. With
                    // OnlyForwardSkipTaxClass false, it falls through to the detail-line code cell
                    // or RemText.
                    if (drTaxEnabled
                        && (!Controller.RefAndInputSetting.IsSkipTaxClass
                            || Controller.RefAndInputSetting.OnlyForwardSkipTaxClass))
                    {
                        moveCellName = "DrTaxClassCode";
                    }
                    else
                    {
                        if (m_TableController.DetailLineCellKmkType == DetailLineKmkType.Hojo)
                        {
                            moveCellName = "HojoCode";
                        }
                        else if (m_TableController.DetailLineCellKmkType == DetailLineKmkType.Cyu)
                        {
                            moveCellName = "CyuCode";
                        }
                        else if (m_TableController.DetailLineCellKmkType == DetailLineKmkType.Sho)
                        {
                            moveCellName = "ShoCode";
                        }
                        else
                        {
                            moveCellName = "RemText";
                        }
                    }
                }
                else if (focusedCellName == "RemCode")
                {
                    // 摘要の前は金額のセルへ
                    if (taxMoneyEnabled && Controller.RefAndInputSetting.CanEditTaxMoney)
                    {
                        // The tax amount cell is chosen only when it is enabled for this row and
                        // tax money editing is allowed; otherwise the money cell is chosen.
                        moveCellName = drCrDefine.BodyNameTaxMoney;
                    }
                    else
                    {
                        moveCellName = drCrDefine.BodyNameMoney;
                    }
                }
                else if (focusedCellName == "RemText")
                {
                    // RemText always steps back to RemCode, whatever IsInputRemByCode says.
                    moveCellName = "RemCode";
                }
                else if (focusedCellName == "DrMoney" || focusedCellName == "CrMoney")
                {
                    // The credit tax class is tried before the debit one because it comes later in
                    // the forward route. If neither qualifies, the detail-line code cell or
                    // RemText follows.
                    if (crTaxEnabled
                        && (!Controller.RefAndInputSetting.IsSkipTaxClass
                            || Controller.RefAndInputSetting.OnlyForwardSkipTaxClass))
                    {
                        moveCellName = "CrTaxClassCode";
                    }
                    else if (drTaxEnabled
                        && (!Controller.RefAndInputSetting.IsSkipTaxClass
                            || Controller.RefAndInputSetting.OnlyForwardSkipTaxClass))
                    {
                        moveCellName = "DrTaxClassCode";
                    }
                    else
                    {
                        if (m_TableController.DetailLineCellKmkType == DetailLineKmkType.Hojo)
                        {
                            moveCellName = "HojoCode";
                        }
                        else if (m_TableController.DetailLineCellKmkType == DetailLineKmkType.Cyu)
                        {
                            moveCellName = "CyuCode";
                        }
                        else if (m_TableController.DetailLineCellKmkType == DetailLineKmkType.Sho)
                        {
                            moveCellName = "ShoCode";
                        }
                        else
                        {
                            moveCellName = "RemText";
                        }
                    }
                }
            }

            // m_Direction records the last requested direction even when no name was found, as
            // happens for the tax money cells moving backwards.
            m_Direction = direction;

            return moveCellName;
        }

        //－－－－－－－－－－－－－－−
        // 補助検証
        //－－－－－－－－－－－－－－−
        #region [ ValidateHojo ]
        /// <summary>補助を検証します。</summary>
        /// <param name="row">検証対象行</param>
        /// <param name="code">補助コード</param>
        /// <returns>True：マスタに存在; False：存在しない</returns>
        private bool ValidateHojo(int row, string code)
        {
            // The side comes from the detail-line input style, and GetKmkId gives that side's
            // account. The code is looked up within that account.
            DrCrMode drCrMode = GetDrCrMode(m_TableController.DetailLineCellInputStyle);
            int kmkId = GetKmkId(drCrMode);
            BEKmk kmk = Controller.JournalMasters.GetKmk(kmkId, false);
            // A missing account makes validation fail without showing a message.
            if (kmk == null)
            {
                return false;
            }

            BEHojo hojo = Controller.JournalMasters.GetHojo(code, kmk.Id);

            // A code that resolves to a Cyu or Sho record is rejected here, because only
            // HojoType.Hojo passes.
            if (hojo == null || hojo.HojoType != HojoType.Hojo) // 指定された科目に紐付く補助が存在していない
            {
                return false;
            }

            // On success the master record is written into the row through SetMasterHojo before
            // true is returned.
            SetMasterHojo(row, drCrMode, hojo, true);
            return true;
        }
        #endregion

        //－－－－－－－－－－－－－－−
        // 中科目検証
        //－－－－－－－－－－－－－－−
        #region [ ValidateCyu ]
        /// <summary>中科目を検証します。</summary>
        /// <param name="row">検証対象行</param>
        /// <param name="code">中科目コード</param>
        /// <returns>True：マスタに存在; False：存在しない</returns>
        private bool ValidateCyu(int row, string code)
        {
            DrCrMode drCrMode = GetDrCrMode(m_TableController.DetailLineCellInputStyle);
            int kmkId = GetKmkId(drCrMode);
            BEKmk kmk = Controller.JournalMasters.GetKmk(kmkId, false);
            if (kmk == null)
            {
                return false;
            }

            // Middle accounts are found with the same GetHojo call as Hojo records and are told
            // apart by HojoType.
            BEHojo cyu = Controller.JournalMasters.GetHojo(code, kmk.Id);

            if (cyu == null || cyu.HojoType != HojoType.Cyu)
            {
                return false;
            }

            // A middle account with small accounts under it cannot be set directly. The message
            // shows the one-based row number, so grid row 0 is reported as row 1.
            if (cyu.ShoCount != 0)
            {
                base.ShowExclamationMessage(MessageDefine.NotSetCyuContainSho(row + 1));
                return false;
            }

            SetMasterHojo(row, drCrMode, cyu, true);
            return true;
        }
        #endregion

        //－－－－－－－－－－－－－－−
        // 小科目検証
        //－－－－－－－－－－－－－－−
        #region [ ValidateSho ]
        /// <summary>小科目を検証します。</summary>
        /// <param name="row">検証対象行</param>
        /// <param name="code">小科目コード</param>
        /// <returns>True：マスタに存在; False：存在しない</returns>
        private bool ValidateSho(int row, string code)
        {
            DrCrMode drCrMode = GetDrCrMode(m_TableController.DetailLineCellInputStyle);
            // The row's current Hojo id for this side must already point to a Cyu record. An id of
            // 0, or a non-Cyu record, rejects the code.
            int hojoId = GetHojoId(row, drCrMode);

            BEHojo hojo = Controller.JournalMasters.GetHojo(hojoId);
            if (hojo == null || hojo.HojoType != HojoType.Cyu)
            {
                return false;
            }

            // The small-account code is resolved within the middle account found above, not within
            // the account.
            BEHojo sho = Controller.JournalMasters.GetSho(code, hojo.Id);

            if (sho == null || sho.HojoType != HojoType.Sho)
            {
                return false;
            }

            SetMasterSho(row, drCrMode, sho, true);
            return true;
        }
        #endregion

        //－－－－－－－－－－－－－－−
        // 課税区分検証
        //－－－－－－－－－－－－－－−
        #region [ ValidateTaxClass ]
        /// <summary>課税区分を検証します。</summary>
        /// <param name="row">検証対象行</param>
        /// <param name="cellName">貸借どちらの課税区分か</param>
        /// <param name="code">課税区分コード</param>
        /// <returns>True：マスタに存在; False：存在しない</returns>
        private bool ValidateTaxClass(int row, string cellName, string code)
        {
            // Tax class codes are looked up without regard to the account or the row.
            BETaxClass taxClass = Controller.JournalMasters.GetTaxClass(code);
            if (taxClass == null) return false;

            // Any cell name other than DrTaxClassCode is treated as the credit side.
            if (cellName == "DrTaxClassCode")
            {
                SetMasterTaxClass(row, DrCrMode.Dr, taxClass, true);
            }
            else
            {
                SetMasterTaxClass(row, DrCrMode.Cr, taxClass, true);
            }

            return true;
        }
        #endregion

        //－－－－－－－－－－－－－－−
        // 摘要検証
        //－－－－－－－－－－－－－－−
        #region [ ValidateRem ]
        /// <summary>摘要を検証します。</summary>
        /// <param name="row">検証対象行</param>
        /// <param name="code">摘要コード</param>
        private void ValidateRem(int row, string code)
        {
            // An unknown code is ignored, and there is no result for callers to check.
            BERem rem = Controller.JournalMasters.GetRem(code);

            if (rem != null)
            {
                SetMasterRem(row, rem);
            }
        }
        #endregion

        //－－－－－－－－－－－－－－−
        // 消費税金額欄の使用可否を返す
        //－－－－－－－－－－－－－－−
        /// <summary>消費税金額欄の使用可否を返します。</summary>
        /// <param name="drCrMode">貸借別編集モード</param>
        /// <param name="row">消費税金額が編集されているデータ行</param>
        /// <returns>True：編集可能; False：編集不可</returns>
        private bool IsTaxMoneyCellEnabled(DrCrMode drCrMode, int row)
        {
            // The cell is editable only if four conditions hold: tax money editing is allowed, the
            // tax calculation mode is not NoCalc, the row's tax class on that side exists with a
            // non-zero rate, and the row's money on that side is non-zero. For example, a tax
            // class with rate 0 gives false even when an amount is entered.
            if (Controller.RefAndInputSetting.CanEditTaxMoney == false)
            {
                return false;
            }

            if (m_TaxCalcMode == TaxCalcMode.NoCalc)
            {
                return false;
            }

            BETaxClass taxClass = Controller.JournalMasters.GetTaxClass(GetTaxClassId(row, drCrMode));
            if (taxClass == null || taxClass.Rate == decimal.Zero)
            {
                return false;
            }

            if (GetMoney(row, drCrMode) == decimal.Zero)
            {
                return false;
            }

            return true;
        }

        //－－－－－－－－－－－－－－−
        // 行／ブロック操作ボタンの使用可否を返す
        //－－－－－－－－－－－－－－−
        /// <summary>「行貼付」ボタンの使用可否を返します。</summary>
        /// <param name="row">選択されている行</param>
        /// <returns>True：ボタン使用可能; False：ボタン使用不可</returns>
        private bool IsLinePasteEnabled(int row)
        {
            // Paste is offered only on an existing row of a modifiable entity that is fully blank:
            // both amounts zero, an empty summary and an empty HojoCyuShoText cell. Rows at or
            // beyond DataList.Count give false.
            if (row < 0) return false;

            if (Controller.ModifiableEntity == false) return false;

            if (0 <= row && row < m_BEInputSlip.DataList.Count) // 当該行が存在する場合
            {
                // 金額と摘要が空かどうか
                if (m_BEInputSlip.DataList[row].DrMoney == decimal.Zero && m_BEInputSlip.DataList[row].CrMoney == decimal.Zero
                    && string.IsNullOrEmpty(m_BEInputSlip.DataList[row].Summary))
                {
                    // 補助中小科目があるかどうか
                    if (Table.TableControl.GetCellValue(row, "HojoCyuShoText") == null
                        || string.IsNullOrEmpty(Table.TableControl.GetCellValue(row, "HojoCyuShoText").ToString()))
                        return true;
                }
            }

            return false;
        }

        //－－－－－－－－－－－−−
        // 入力行にカーソルがあるかどうか
        //－－－－－－－－－－－−−
        /// <summary>処理行が入力行であるかどうかを取得します。</summary>
        /// <returns>True：入力行; False：修正済み行</returns>
        private bool IsEnterInputRow()
        {
            // Both error fields are reset on every call, so errors from an earlier check do not
            // linger. The branches form one else-if chain, so the first failing check wins.
            m_ErrorControl = null;
            m_ErrorMessage = string.Empty;

            // The checks run in order: Controller.Mgr, then m_Bu when BuManageMode is not
            // NotManage, the debit account, the debit middle account, the credit account, the
            // credit middle account, and finally both sides needing detail-line input.
            if (Controller.Mgr == null)
            {
                m_ErrorMessage = ExclamationMessage.NoMgrSelected;
                m_ErrorControl = CodeSetMgr;
            }
            else if (Controller.XComp.Comp.BuManageMode != BuManageMode.NotManage && m_Bu == null)
            {
                m_ErrorMessage = ExclamationMessage.NoBuSelected;
                m_ErrorControl = CodeSetService;
            }
            //科目の検証
            else if (CodeSettingDr.SelectedKmk == null)
            {
                m_ErrorMessage = MessageDefine.NotKmkSelected(DrCrMode.Dr);
                m_ErrorControl = CodeSettingDr;
            }
            else if (CodeSettingDr.SelectedKmk.CyuCount > 0 && CodeSettingDr.SelectedHojo == null
                && !Controller.HojoList.Exists(delegate(BEHojo cyu)
                    {
                        return cyu.HojoType == HojoType.Cyu
                            && cyu.KmkId == CodeSettingDr.SelectedKmk.Id
                            && cyu.ShoCount == 0;
                    }))
            {
                // 科目に紐づく中科目が存在する（小科目のない中科目が存在する）場合
                // 中科目を入力すること
                m_ErrorMessage = MessageDefine.NotCyuSelected(DrCrMode.Dr);
                m_ErrorControl = CodeSettingDr;
            }
            else if (CodeSettingCr.SelectedKmk == null)
            {
                m_ErrorMessage = MessageDefine.NotKmkSelected(DrCrMode.Cr);
                m_ErrorControl = CodeSettingCr;
            }
            else if (CodeSettingCr.SelectedKmk.CyuCount > 0 && CodeSettingCr.SelectedHojo == null
                && !Controller.HojoList.Exists(delegate(BEHojo cyu)
                {
                    return cyu.HojoType == HojoType.Cyu
                        && cyu.KmkId == CodeSettingCr.SelectedKmk.Id
                        && cyu.ShoCount == 0;
                }))
            {
                // 科目に紐づく中科目が存在する（小科目のない中科目が存在する）場合
                // 中科目を入力すること
                m_ErrorMessage = MessageDefine.NotCyuSelected(DrCrMode.Cr);
                m_ErrorControl = CodeSettingCr;
            }
            else if ((CodeSettingCr.SelectedKmk.HojoCount > 0 && CodeSettingCr.SelectedHojo == null) ||
                (CodeSettingCr.SelectedKmk.CyuCount > 0 && CodeSettingCr.SelectedHojo == null) ||
                (CodeSettingCr.SelectedHojo != null && CodeSettingCr.SelectedHojo.ShoCount > 0 &&
                CodeSettingCr.SelectedSho == null))   // 科目に紐づく小科目が存在する（小科目のない中科目が存在する）場合
            {
                if ((CodeSettingDr.SelectedKmk.HojoCount > 0 && CodeSettingDr.SelectedHojo == null) ||
                (CodeSettingDr.SelectedKmk.CyuCount > 0 && CodeSettingDr.SelectedHojo == null) ||
                (CodeSettingDr.SelectedHojo != null && CodeSettingDr.SelectedHojo.ShoCount > 0 &&
                CodeSettingDr.SelectedSho == null))   // 科目に紐づく小科目が存在する（小科目のない中科目が存在する）場合
                {
                    m_ErrorMessage = "借方科目、貸方科目ともに明細行で指定することはできません。";
                    m_ErrorControl = CodeSettingCr;
                }
            }

            // This is true only when no check set an error. The fields stay filled for
            // ShowErrorMessage and for focusing m_ErrorControl.
            return m_ErrorControl == null && string.IsNullOrEmpty(m_ErrorMessage);
        }

        //－－－－－－－－－－－－－－−
        // 明細行科目が設定されているかどうか
        //－－－－－－－－－－－－－－−
        /// <summary>明細行の補助科目・中科目・小科目が設定されているかどうかを返します。</summary>
        /// <param name="row">対象行</param>
        /// <returns>True：設定済み; False：未設定または明細行入力なし</returns>
        private bool IsDetailLineKmkSet(int row)
        {
            // With the Normal input style or no detail-line kind, no detail-line account is
            // tracked, so the result is false.
            if (m_TableController.DetailLineCellInputStyle == DetailInputStyle.Normal
                || m_TableController.DetailLineCellKmkType == DetailLineKmkType.None)
            {
                return false;
            }

            bool isSet = true;
            DrCrMode drCrMode = GetDrCrMode(m_TableController.DetailLineCellInputStyle);

            // Hojo and Cyu both check the row's Hojo id slot for the chosen side, and Sho checks
            // the Sho id slot. An id of 0 counts as unset.
            if (m_TableController.DetailLineCellKmkType == DetailLineKmkType.Hojo
                || m_TableController.DetailLineCellKmkType == DetailLineKmkType.Cyu)
            {
                isSet = GetHojoId(row, drCrMode) != 0;
            }
            else if (m_TableController.DetailLineCellKmkType == DetailLineKmkType.Sho)
            {
                isSet = GetShoId(row, drCrMode) != 0;
            }

            return isSet;
        }

        //－－－－－－－－－－－－－－－
        // エラーメッセージをウインドウ表示
        //－－－－－－－－－－－－－－－
        private void ShowErrorMessage()
        {
            // An empty message means the last check passed, so nothing is shown.
            if (string.IsNullOrEmpty(m_ErrorMessage))
            {
                return;
            }

            // エラーメッセージをウインドウ表示
            base.ShowExclamationMessage(m_ErrorMessage);
        }

        //－－－－－－－－－－－－－−
        // 電子帳簿ファイル数を表示します。
        //－−－－－－－－－－－－－－−
        public void SetEDocDocumentCount(int documentCount)
        {
            Table.EDocButton.DocumentCount = documentCount;
        }

        //－－－－－－－－－－－－－－−
        // 摘要入力列の使用区分による入力順制御
        //－－－－－－－－－－－－－－−
        private void SetRemCellsTabIndex()
        {
            // The tab order is swapped so the remark cell in use comes first. Code input gives
            // RemCode 0 and RemText 1; otherwise the order is reversed.
            bool isInputRemByCode = Controller.RefAndInputSetting.IsInputRemByCode;

            Table.TableControl.BodyColumns.GetCell("RemCode").TabIndex = isInputRemByCode ? 0 : 1;
            Table.TableControl.BodyColumns.GetCell("RemText").TabIndex = isInputRemByCode ? 1 : 0;
        }
    }
}
