/*
 * Sets the enabled and checked state of the journal entry form's commands and pushes slip data
 * into the form's selectors and grid. Each Update* method reads the Controller, the current slip
 * m_BEInputSlip and the grid selection in Table.TableControl, and writes Enabled or Checked on the
 * TormetoCommandItem it is given. UpdateFormItems copies a slip's first-line codes into the debit,
 * credit and service selectors, then writes tax and money values into every grid row.
 * InitializeConditionEx rebuilds the shared condition data from the controller's master lists.
 * SetMasterKmk sets one row's account, clears its sub-account and tax class first, then picks a
 * new tax class, refreshes the row's inter-transfer type and recalculates tax, in that order.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using TORMETO.Controls;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.BaseFramework;
using TORMETO.Acc.UIParts.Date;
using TORMETO.Acc.UIParts.CyuSho;
using TORMETO.Acc.UIParts.CodeSet;
using TORMETO.Acc.UIParts.CondSetting;
using TORMETO.Acc.UIParts;
using TORMETO.Acc.ClientProxy;

namespace TORMETO.Acc.Client.Journal.N310
{
    public partial class MainForm : JournalCommonClientBase, IOutputMainForm
    {

        /// <summary>
        /// 消費税計算区分の表示項目を制御します。
        /// </summary>
        private void OnCommandItemTax(TormetoCommandItem commandItem)
        {
            // Controllerのガードを呼んで消費税を再計算をしないようにしている
            if (Controller != null && !Controller.BeginChanged())
            {
                // Flipping Checked twice ends at its original value, so when BeginChanged refuses
                // the change the tax command keeps its state and OnTax is not called.
                commandItem.Checked = !commandItem.Checked;
                commandItem.Checked = !commandItem.Checked;
            }
            else
            {
                // Reached when the guard does not refuse the change; the balance is recalculated
                // after OnTax so it reflects the new tax calculation setting.
                OnTax(commandItem, true);
                // 消費税計算区分切替時の残高更新処理
                Controller.CalculateBudgetBalance();
            }
        }

        /// <summary>
        /// Picks a master id by side and kind and looks it up: for Sho on the debit side this calls
        /// GetHojo(data.DrShoId); for Hojo or Cyu on the credit side, GetHojo(data.CrHojoId).
        /// </summary>
        private BEHojo GetHojoCyuSho(DrCrMode drCrMode, DetailLineKmkType kmkType, BEInputSlipData data)
        {
            // Stays null for DetailLineKmkType.None, so callers get null when the line has no
            // sub-account kind.
            BEHojo hojo = null;

            switch (kmkType)
            {
                case DetailLineKmkType.Hojo:
                    hojo = Controller.JournalMasters.GetHojo(drCrMode == DrCrMode.Cr ? data.CrHojoId : data.DrHojoId);
                    break;
                // Cyu reads the same HojoId field as Hojo; only Sho uses the separate ShoId field.
                case DetailLineKmkType.Cyu:
                    hojo = Controller.JournalMasters.GetHojo(drCrMode == DrCrMode.Cr ? data.CrHojoId : data.DrHojoId);
                    break;
                case DetailLineKmkType.Sho:
                    hojo = Controller.JournalMasters.GetHojo(drCrMode == DrCrMode.Cr ? data.CrShoId : data.DrShoId);
                    break;
                case DetailLineKmkType.None:
                    break;
                default:
                    // Any enum value outside the four handled kinds raises an argument exception.
                    throw new TormetoArgumentException("想定していない種類の科目が渡されました。");
            }

            return hojo;
        }

        /// <summary>
        /// Insert is offered only on an editable entity with a slip, an input row and a Mgr,
        /// outside Browse, with exactly one row selected, and only while the row at index 5 is
        /// blank in grid text, both money fields and the summary.
        /// </summary>
        private void UpdateInsert(TormetoCommandItem item)
        {
            if (Controller == null || !Controller.ModifiableEntity || m_BEInputSlip == null || !IsEnterInputRow() || Controller.Mgr == null)
            {
                item.Enabled = false;
                return;
            }

            // These reads index row 5 of the grid and of DataList, so DataList must hold at least
            // six entries whenever the guard above passes.
            object sCol = Table.TableControl.GetCellValue(5, "HojoCyuShoText");
            decimal sDrMoney = m_BEInputSlip.DataList[5].DrMoney;
            decimal sCrMoney = m_BEInputSlip.DataList[5].CrMoney;
            string sSummary = m_BEInputSlip.DataList[5].Summary;
            if (Controller.State == JournalClientState.Browse
                || Table.TableControl.SelectedArea.Height > 1
                || Table.TableControl.SelectedArea.Height == 0)
            {
                // A selection height of 0 or of 2 or more disables insert; only a height of
                // exactly 1 can reach the blank-row test.
                item.Enabled = false;
            }
            else if (
                   (sCol != null && !string.IsNullOrEmpty(sCol.ToString()))
                || sDrMoney != 0 || sCrMoney != 0
                || (!string.IsNullOrEmpty(sSummary))
                )
            {
                item.Enabled = false;
            }
            else
            {
                item.Enabled = true;
            }
        }

        /// <summary>
        /// Line delete accepts a selection of any height of one or more, unlike insert and paste,
        /// which require exactly one row.
        /// </summary>
        private void UpdateLineDelete(TormetoCommandItem item)
        {
            if (Controller == null || !Controller.ModifiableEntity || !IsEnterInputRow() || Controller.Mgr == null)
            {
                item.Enabled = false;
                return;
            }

            if (Controller.State == JournalClientState.Browse
                || Table.TableControl.SelectedArea.Height < 1)
            {
                item.Enabled = false;
            }
            else
            {
                item.Enabled = true;
            }
        }

        /// <summary>
        /// Copy does not require ModifiableEntity or a Mgr, so lines can be copied in Browse state
        /// as long as the slip state is known and rows are selected.
        /// </summary>
        private void UpdateLineCopy(TormetoCommandItem item)
        {
            if ((Controller == null) || (m_BEInputSlip == null) || (m_BEInputSlip.SlipState == SlipState.Unkown) || !IsEnterInputRow())
            {
                item.Enabled = false;
            }
            else if (Table.TableControl.SelectedArea.Height > 0)
            {
                item.Enabled = true;
            }
            else
            {
                item.Enabled = false;
            }
        }

        /// <summary>
        /// Paste needs an editable entity, text on the clipboard, a state other than Browse and a
        /// selection exactly one row high.
        /// </summary>
        private void UpdateLinePaste(TormetoCommandItem item)
        {
            if (Controller == null || !Controller.ModifiableEntity || !IsEnterInputRow() || Controller.Mgr == null)
            {
                item.Enabled = false;
                return;
            }

            if (!(CommandManager.ClipboardViewer.HasText)
                || Controller.State == JournalClientState.Browse
                || Table.TableControl.SelectedArea.Height != 1)
            {
                item.Enabled = false;
            }
            else
            {
                item.Enabled = true;
            }
        }

        /// <summary>
        /// Previous and Next use the same rule as the search command: not launched by another
        /// client and not in ControllerOnly registration.
        /// </summary>
        private void UpdatePrevious(TormetoCommandItem item)
        {
            item.Enabled = Controller != null && !Controller.IsLaunchedByClient && Controller.AsyncRegistorType != AsyncRegistorType.ControllerOnly;
        }

        private void UpdateNext(TormetoCommandItem item)
        {
            item.Enabled = Controller != null && !Controller.IsLaunchedByClient && Controller.AsyncRegistorType != AsyncRegistorType.ControllerOnly;
        }

        /// <summary>
        /// The sub-account command is enabled only while the grid's current input cell is RemText
        /// or RemCode.
        /// </summary>
        private void UpdateHojo(TormetoCommandItem item)
        {
            if (Controller == null || !Controller.ModifiableEntity)
            {
                item.Enabled = false;
                return;
            }

            if (this.Table.TableControl.InputName == "RemText" || this.Table.TableControl.InputName == "RemCode")
            {
                item.Enabled = true;
            }
            else
            {
                item.Enabled = false;
            }
        }

        /// <summary>
        /// Besides the selector checks, the controller's AutoList must hold at least one entry.
        /// </summary>
        private void UpdateAuto(TormetoCommandItem item)
        {
            // Automatic journals are offered only while nothing is chosen in the service, debit or
            // credit selectors, and only while a controller is attached.
            item.Enabled = (Controller != null
                && CodeSetService.SelectedData == null
                && CodeSettingDr.SelectedKmk == null
                && CodeSettingCr.SelectedKmk == null
                && Controller.AutoList.Count > 0);
        }
        /// <summary>
        /// Labels can be set only on a slip that is not Disapprove, Unkown or Lending, with one row
        /// selected on an input row and a Mgr present.
        /// </summary>
        private void UpdateLabel(TormetoCommandItem item)
        {
            if (Controller != null)
            {
                if ((Controller.SlipState != SlipState.Disapprove)
                    && (Controller.SlipState != SlipState.Unkown)
                    && (Controller.SlipState != SlipState.Lending)
                    && (Table.TableControl.SelectedArea.Height == 1)
                    && IsEnterInputRow())
                {
                    item.Enabled = Controller.Mgr != null;
                }
                else
                {
                    item.Enabled = false;
                }
            }
            else
            {
                item.Enabled = false;
            }
        }

        /// <summary>
        /// Writes a zero-based value into the Label cell: LabelId 0 is written as -1, and LabelId 3
        /// is written as 2. Needs a loaded slip and a row inside DataList.
        /// </summary>
        private void UpdateLabelIcon(int row, string labelString)
        {
            if (m_BEInputSlip.DataList[row].LabelId == 0)
            {
                Table.TableControl.SetCellValue(row, "Label", -1);
            }
            else
            {
                Table.TableControl.SetCellValue(row, "Label",
                    m_BEInputSlip.DataList[row].LabelId - 1);
            }
            Table.TableControl.SetCellValue(row, "LabelString", labelString);
        }

        /// <summary>
        /// With no Controller the item is left as it was rather than disabled; UpdateNew,
        /// UpdateModify and UpdateUndo behave the same way.
        /// </summary>
        private void UpdateSave(TormetoCommandItem item)
        {
            if (Controller != null)
            {
                item.Enabled = Controller.SaveState;
            }
        }

        private void UpdateNew(TormetoCommandItem item)
        {
            if (Controller != null)
            {
                // A client-launched form disables New unless it was launched from an error
                // journal; otherwise New needs search mode on and the Insert or Browse state.
                if (Controller.IsLaunchedByClient && !Controller.IsLaunchedByErrorJournal)
                {
                    item.Enabled = false;
                    return;
                }
                item.Enabled = Controller.IsSearchModeOn
                                && ((Controller.State == JournalClientState.Insert)
                                    || (Controller.State == JournalClientState.Browse));
            }
        }

        private void UpdateModify(TormetoCommandItem item)
        {
            if (Controller != null)
            {
                // Modify is offered only from Browse while searching, and only on an entity that
                // can be changed.
                item.Enabled = Controller.IsSearchModeOn && Controller.ModifiableEntity
                                && (Controller.State == JournalClientState.Browse);
            }
        }

        private void UpdateUndo(TormetoCommandItem item)
        {
            if (Controller != null)
            {
                // When launched from an error journal, undo also requires a state other than None.
                item.Enabled = Controller.UndoState && (!Controller.IsLaunchedByErrorJournal || Controller.State != JournalClientState.None);
            }
        }

        private void UpdateSearch(TormetoCommandItem item)
        {
            if (Controller == null)
            {
                item.Enabled = false;
            }
            else
            {
                item.Enabled = !Controller.IsLaunchedByClient && Controller.AsyncRegistorType != AsyncRegistorType.ControllerOnly;
            }

            // The four captions and the toolbar check follow IsSearchModeOn whatever Enabled was
            // set to above; with no Controller the normal search captions are shown.
            if (Controller != null && Controller.IsSearchModeOn)
            {
                ToolStripButtonSerch.Text = "検索終了";
                EditMenuItemSerch.Text = "検索終了(&S)";
                FunctionCommandSearch.Text = "検索終了";
                ContextMenuItemSerch.Text = "検索終了(&Q)";
                ToolStripButtonSerch.Checked = true;
            }
            else
            {
                ToolStripButtonSerch.Text = "検索";
                EditMenuItemSerch.Text = "検索(&S)...";
                FunctionCommandSearch.Text = "検索";
                ContextMenuItemSerch.Text = "検索(&Q)...";
                ToolStripButtonSerch.Checked = false;
            }
        }

        private void UpdateJournalDelete(TormetoCommandItem item)
        {
            if (Controller != null)
            {
                // Journal delete needs an editable entity in the Browse or Insert state.
                item.Enabled = Controller.ModifiableEntity
                               && ((Controller.State == JournalClientState.Browse)
                                  || (Controller.State == JournalClientState.Insert));
            }
            else
            {
                item.Enabled = false;
            }
        }

        private void UpdateJournalCopy(TormetoCommandItem item)
        {
            if (m_BEInputSlip != null)
            {
                // A Cleared or Unkown slip disables copy before the controller is consulted, even
                // when a controller exists.
                if (m_BEInputSlip.SlipState == SlipState.Cleared || m_BEInputSlip.SlipState == SlipState.Unkown)
                {
                    item.Enabled = false;
                    return;
                }
            }

            if (Controller != null)
            {
                // Otherwise copy needs the Browse or Insert state and a form not launched from an
                // error journal.
                item.Enabled = ((Controller.State == JournalClientState.Browse)
                            || (Controller.State == JournalClientState.Insert))
                            && !Controller.IsLaunchedByErrorJournal;
            }
            else
            {
                item.Enabled = false;
            }
        }

        private void UpdateSelectAll(TormetoCommandItem item)
        {
            if (Controller != null)
            {
                // Select all is available in every state except Delete, on an input row.
                item.Enabled = Controller.State != JournalClientState.Delete && IsEnterInputRow();
            }
            else
            {
                item.Enabled = false;
            }
        }

        private void UpdateTax(TormetoCommandItem item)
        {
            if (Controller != null)
            {
                // The tax toggle needs an editable entity and any state except Delete.
                item.Enabled = Controller.ModifiableEntity && !(Controller.State == JournalClientState.Delete);
            }
            else
            {
                item.Enabled = false;
            }
        }

        private void UpdateInTran(TormetoCommandItem item)
        {
            if (Controller != null)
            {
                // The command stays disabled until a slip is loaded.
                if ((m_BEInputSlip != null)
                    && (m_BEInputSlip.SlipState == SlipState.RemitAdviceInput)
                    && (Table.TableControl.SelectedArea.Height == 1)
                    && IsEnterInputRow())
                {
                    item.Enabled = Controller.Mgr != null;
                }
                else
                {
                    item.Enabled = false;
                }
            }
            else
            {
                item.Enabled = false;
            }
        }

        private void UpdateInTranIcon(int row)
        {
            // Maps the row's InTranType to the value shown in the InTranName cell through
            // GetInTranImageIndex.
            Table.TableControl.SetCellValue(row, "InTranName",
                JournalCommonTools.GetInTranImageIndex(m_BEInputSlip.DataList[row].InTranType));
        }

        private void UpdateUpdateByConfirming(TormetoCommandItem item)
        {
            // These three handlers only mirror a controller flag into Checked; a missing
            // controller shows the item unchecked.
            item.Checked = Controller != null && Controller.IsUpdateByConfirming;
        }
        private void UpdateNextKickedJournal(TormetoCommandItem item)
        {
            item.Checked = Controller != null && Controller.IsNextKickJournal;
        }
        private void UpdateLineDeleteByConfirming(TormetoCommandItem item)
        {
            item.Checked = Controller != null && Controller.IsLineDeleteByConfirming;
        }

        private void UpdateZanInfo(TormetoCommandItem item)
        {
            // The balance information command is disabled for Unkown and Lending slips.
            item.Enabled = Controller != null && !(Controller.SlipState == SlipState.Unkown || Controller.SlipState == SlipState.Lending);
        }

        /// <summary>
        /// Fills the selectors from the slip's first line, then the grid from every line. An Unkown
        /// slip locks the three selectors and returns before any grid update; a known slip unlocks
        /// them and continues.
        /// </summary>
        private void UpdateFormItems(BEInputSlip inputSlip)
        {
            BEInputSlip slip = inputSlip.Clone();
            // An empty DataList or an unbound debit or credit selector leaves the form untouched.
            if (slip == null || slip.DataList == null || slip.DataList.Count == 0
                || CodeSettingDr.BindingEntity == null || CodeSettingCr.BindingEntity == null)
            {
                return;
            }

            // The early return here also skips the money, tax, remarks and header updates at the
            // end of the method.
            if (slip.SlipState == SlipState.Unkown)
            {
                CodeSetService.Locked = true;
                CodeSettingDr.Locked = true;
                CodeSettingCr.Locked = true;
                return;
            }
            else
            {
                CodeSetService.Locked = false;
                CodeSettingDr.Locked = false;
                CodeSettingCr.Locked = false;

                // Selections use the first line only; the false argument is passed the same way to
                // every SetSelectedData call in this method.
                CodeSetService.SetSelectedData(slip.DataList[0].DrBuId, false);
                CodeSettingDr.SetSelectedData(CodeSetTypeEnum.Kmk, slip.DataList[0].DrKmkId, false);
                CodeSettingCr.SetSelectedData(CodeSetTypeEnum.Kmk, slip.DataList[0].CrKmkId, false);

                // Sub-account selection runs only when both sides have an account id and both
                // selectors resolved that id to an account.
                if (slip.DataList[0].DrKmkId != 0 && CodeSettingDr.SelectedKmk != null
                    && slip.DataList[0].CrKmkId != 0 && CodeSettingCr.SelectedKmk != null)
                {
                    switch (slip.Keiri.DetailInputStyle)
                    {
                        // In Cr style the debit selector gets the first line's full sub-account
                        // and Sho, while the credit selector shows only a Cyu, and only when that
                        // Cyu has Sho entries, with Sho reset to 0.
                        case DetailInputStyle.Cr:
                            if (slip.DataList[0].DrHojoId != 0)
                            {
                                // An account with HojoCount above 0 takes the id as a Hojo;
                                // otherwise the same id is set as a Cyu.
                                CodeSettingDr.SetSelectedData(
                                      CodeSettingDr.SelectedKmk.HojoCount > 0 ? CodeSetTypeEnum.Hojo : CodeSetTypeEnum.Cyu
                                    , slip.DataList[0].DrHojoId, false);
                                if (slip.DataList[0].DrShoId != 0)
                                {
                                    CodeSettingDr.SetSelectedData(CodeSetTypeEnum.Sho, slip.DataList[0].DrShoId, false);
                                }
                            }
                            if (CodeSettingCr.SelectedKmk.CyuCount > 0)
                            {
                                // Example: a credit account with CyuCount 2 whose CrHojoId
                                // resolves to a Cyu with ShoCount 3 selects that Cyu and Sho 0; a
                                // Cyu with ShoCount 0 changes nothing.
                                BEHojo cyuData = Controller.JournalMasters.GetHojo(slip.DataList[0].CrHojoId);
                                if (cyuData != null && cyuData.ShoCount > 0)
                                {
                                    CodeSettingCr.SetSelectedData(CodeSetTypeEnum.Cyu, cyuData.Id, false);
                                    CodeSettingCr.SetSelectedData(CodeSetTypeEnum.Sho, 0, false);
                                }
                            }
                            break;
                        // Dr style mirrors Cr: the credit side gets the full codes and the debit
                        // side only the Cyu.
                        case DetailInputStyle.Dr:
                            if (slip.DataList[0].CrHojoId != 0)
                            {
                                CodeSettingCr.SetSelectedData(
                                    CodeSettingCr.SelectedKmk.HojoCount > 0 ? CodeSetTypeEnum.Hojo : CodeSetTypeEnum.Cyu
                                    , slip.DataList[0].CrHojoId, false);
                                if (slip.DataList[0].CrShoId != 0)
                                {
                                    CodeSettingCr.SetSelectedData(CodeSetTypeEnum.Sho, slip.DataList[0].CrShoId, false);
                                }
                            }
                            if (CodeSettingDr.SelectedKmk.CyuCount > 0)
                            {
                                BEHojo cyuData = Controller.JournalMasters.GetHojo(slip.DataList[0].DrHojoId);
                                if (cyuData != null && cyuData.ShoCount > 0)
                                {
                                    CodeSettingDr.SetSelectedData(CodeSetTypeEnum.Cyu, cyuData.Id, false);
                                    CodeSettingDr.SetSelectedData(CodeSetTypeEnum.Sho, 0, false);
                                }
                            }
                            break;
                        // Normal style selects the full sub-account and Sho on both sides and
                        // writes no per-line sub-account cells below.
                        case DetailInputStyle.Normal:
                            if (slip.DataList[0].DrHojoId != 0)
                            {
                                CodeSettingDr.SetSelectedData(
                                      CodeSettingDr.SelectedKmk.HojoCount > 0 ? CodeSetTypeEnum.Hojo : CodeSetTypeEnum.Cyu
                                    , slip.DataList[0].DrHojoId, false);
                                if (slip.DataList[0].DrShoId != 0)
                                {
                                    CodeSettingDr.SetSelectedData(CodeSetTypeEnum.Sho, slip.DataList[0].DrShoId, false);
                                }
                            }
                            if (slip.DataList[0].CrHojoId != 0)
                            {
                                CodeSettingCr.SetSelectedData(
                                       CodeSettingCr.SelectedKmk.HojoCount > 0 ? CodeSetTypeEnum.Hojo : CodeSetTypeEnum.Cyu
                                     , slip.DataList[0].CrHojoId, false);
                                if (slip.DataList[0].CrShoId != 0)
                                {
                                    CodeSettingCr.SetSelectedData(CodeSetTypeEnum.Sho, slip.DataList[0].CrShoId, false);
                                }
                            }
                            break;
                        default:
                            throw new TormetoArgumentException("想定していない明細行入力形態が渡されました。");
                    }

                    // For Cr and Dr styles each line writes its own sub-account cell; subtracting
                    // one from LineNumber gives the row index.
                    slip.DataList.ForEach(delegate(BEInputSlipData data)
                    {
                        if (slip.Keiri.DetailInputStyle != DetailInputStyle.Normal)
                        {
                            SetDetailLineCellHojoCyuSho(data.LineNumber - 1, data);
                        }
                    });
                }

                // 各行に税区分・金額を設定する
                int row = 0;
                // The captured row counter rises once per entry, so grid row n receives
                // DataList[n] in list order.
                slip.DataList.ForEach(delegate(BEInputSlipData data)
                {
                    SetTaxClassId(row, DrCrMode.Dr, data.DrTaxClassId);
                    SetMoney(row, DrCrMode.Dr, data.DrMoney);
                    SetTaxMoney(row, DrCrMode.Dr, data.DrTaxMoney);
                    SetTaxOrgMoney(row, DrCrMode.Dr, data.DrTaxOrgMoney);
                    SetTaxClassId(row, DrCrMode.Cr, data.CrTaxClassId);
                    SetMoney(row, DrCrMode.Cr, data.CrMoney);
                    SetTaxMoney(row, DrCrMode.Cr, data.CrTaxMoney);
                    SetTaxOrgMoney(row, DrCrMode.Cr, data.CrTaxOrgMoney);
                    row++;
                });
            }

            // These refreshes run after every row has its tax class and money, so totals and cell
            // states use the new values.
            UpdateMoneyCell(slip.DataList);
            CalcMoney();
            UpdateTaxClassAndInTranCell(slip.DataList);
            UpdateRemColumn(slip.DataList);

            Table.RemarksText = slip.Keiri.Remarks;
            // Voucher and check number come only from the first line's Number1 and Number2.
            Table.VoucherText = slip.DataList[0].Number1;
            Table.CheckNumberText = slip.DataList[0].Number2;
        }

        /// <summary>
        /// Rebuilds the condition data from the controller's master lists and hands it to the three
        /// conditions. Masters whose lock type is Reference are left out of the filtered lists.
        /// </summary>
        private void InitializeConditionEx()
        {
            // All seven lists are cleared first, so repeated calls replace the entries instead of
            // adding duplicates.
            m_ConditionData.MgrList.Clear();
            m_ConditionData.BuList.Clear();
            m_ConditionData.KmkList.Clear();
            m_ConditionData.HojoList.Clear();
            m_ConditionData.BuGroupList.Clear();
            m_ConditionData.KmkAttributeGroupList.Clear();
            m_ConditionData.AreaUserList.Clear();

            m_ConditionData.Comp = this.Controller.Comp;

            m_ConditionData.MgrList.AddRange(Controller.MgrList.FindAll(
                delegate(BEMgr mgr) { return mgr.MgrLockType != MasterLockType.Reference; }));

            // Departments are kept only for the current Mgr; with no Mgr set, the logged-on user's
            // InitMgrId is used. For example, Mgr null and InitMgrId 4 keeps departments with
            // MgrId 4.
            m_ConditionData.BuList.AddRange(Controller.BuList.FindAll(
                delegate(BEBu bu)
                { return (bu.BuLockType != MasterLockType.Reference
                    && bu.MgrId == ((this.Controller.Mgr != null) ? this.Controller.Mgr.Id : this.Controller.LogOnUser.InitMgrId)); }
                ));

            m_ConditionData.KmkList.AddRange(
                this.Controller.KmkList.FindAll(delegate(BEKmk kmk) { return kmk.KmkLockType != MasterLockType.Reference; }));

            // Sub-accounts and account attribute groups are copied without any lock filter.
            m_ConditionData.HojoList.AddRange(this.Controller.HojoList);

            m_ConditionData.KmkAttributeGroupList.AddRange(this.Controller.KmkAttributeGroupList);

            // While loading asynchronously, the department group and area user lists stay empty
            // and FilterMode is not set here.
            if (!Controller.IsAsyncLoading)
            {
                CodeSetService.FilterMode = true;
                
                m_ConditionData.BuGroupList.AddRange(this.Controller.BuGroupList.FindAll(
                    delegate(BEBuGroup buGroup)
                    {
                        return buGroup.BuLockType != MasterLockType.Reference;
                    }
                ));
                m_ConditionData.AreaUserList.AddRange(this.Controller.AreaUserList);
            }

            // コンディションに条件データを渡す
            m_ConditionEx.ConditionData = m_ConditionData;
            // All three conditions receive m_ConditionData, so later changes to it affect each of
            // them.
            m_ConditionExDr.ConditionData = m_ConditionData;
            m_ConditionExCr.ConditionData = m_ConditionData;
        }

        /// <summary>
        /// Sets one row's account on the given side. It registers the account for budget balance,
        /// clears the row's sub-account and tax class, stores the account id or 0, picks a tax
        /// class, then updates inter-transfer and tax.
        /// </summary>
        private void SetMasterKmk(int row, DrCrMode drCrMode, BEKmk kmk)
        {
            // Registration runs before the null check, so it is also called with a null account.
            Controller.AddBudgetBalanceKmkDict(kmk, drCrMode);

            BETaxClass taxClass = null;
            AccLabeledCodeSetting codeSetting = GetCodeSetting(drCrMode);

            // Clearing sub-account and tax class before the account changes keeps values from the
            // previous account off the row.
            SetMasterHojo(row, drCrMode, null, false);
            SetMasterTaxClass(row, drCrMode, null, false);

            if (kmk == null)
            {
                //科目を合わせて0に
                if (codeSetting.SelectedKmk != null)
                {
                    // The selector is reset only when it currently holds an account; the row's id
                    // is set to 0 either way.
                    codeSetting.SetSelectedData(CodeSetTypeEnum.Kmk, 0, false);
                }
                SetKmkId(row, drCrMode, 0);
            }
            else
            {
                codeSetting.SetSelectedData(CodeSetTypeEnum.Kmk, kmk.Id, false);
                SetKmkId(row, drCrMode, kmk.Id);
                // The tax class is chosen in two steps: the account's default class switched by
                // the slip date, then switched again for invoices using the row's referenced
                // sub-account. The second step reads taxClass.Id, so the first step must return a
                // class.
                taxClass = ClCommon.ClTool.SwitchTaxClass(GetTaxClassId(kmk, drCrMode), LabeledDate.IntDate,
                                                           Controller.TaxClassList);
                int hojoId = JournalCommonTools.FindReferenceHojoId(m_BEInputSlip, row, drCrMode, Controller.JournalMasters);
                taxClass = JournalCommonTools.SwitchTaxClassForInvoice(taxClass.Id, this.LabeledDate.IntDate, hojoId, Controller.JournalMasters);
                SetMasterTaxClass(row, drCrMode, taxClass, false);
            }
            // Both branches end here, so clearing an account also refreshes the row's
            // inter-transfer type and tax.
            ReflectInTran(row);
            CalcTax(row, drCrMode);
        }

        /// <summary>
        /// Derives the row's inter-transfer type from its debit and credit accounts and the
        /// department management mode, unless the row was set by hand or automatic inter-transfer
        /// is turned off.
        /// </summary>
        private void ReflectInTran(int row)
        {
            if (m_InTranSettings[row].Manual)
            {
                return;
            }

            if (!Controller.RefAndInputSetting.IsAutoInTran)
            {
                return;
            }

            InTranType inTranType = JournalCommonTools.GetInTran(Controller.Comp.BuManageMode
                , Controller.JournalMasters.GetKmk(m_BEInputSlip.DataList[row].DrKmkId, true)
                , Controller.JournalMasters.GetKmk(m_BEInputSlip.DataList[row].CrKmkId, true));

            // On a row with an existing setting, a computed None leaves the current type in place
            // instead of clearing it.
            if (m_InTranSettings[row].Existing
                && inTranType == InTranType.None)
            {
                return;
            }

            m_BEInputSlip.DataList[row].InTranType = inTranType;
        }
    }
}
