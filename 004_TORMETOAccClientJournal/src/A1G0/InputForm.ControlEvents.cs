/*
 * Handles the control events of an allocation-basis input form. The reference button opens a trial
 * balance picker preset from m_BEAllocationBasis. On OK, it writes the chosen Kmk/Hojo/Sho IDs or
 * calculation code back into that entity and updates the displayed name. The text-changed handlers
 * call Controller.BeginChanged unless InputUndoState is true, which marks the form as edited. In
 * Create state, the code-entry handlers pass the entered code to SetGuideLabel, and the context
 * menu events keep m_IsContextMenuOpening in step with the menu.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon; using ClTool=TORMETO.Acc.ClCommon.ClTool;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;
using TORMETO.Acc.Client.Journal.Common;
using System.ComponentModel;
using TORMETO.Acc.Client.Journal.Common.DataHolder;
using TORMETO.Acc.UIParts;

namespace TORMETO.Acc.Client.Journal.A1G0
{
    public partial class InputForm : EntityInputForm
    {
        #region イベント
        /// <summary>
        /// The dialog opens showing the current basis, and selected keeps that starting item so it
        /// can be compared with the result after OK.
        /// </summary>
        private void AllocationResultSetting_ClickRefButton(object sender, EventArgs e)
        {
            BETrialBalanceItem selected = null;
            m_RefDialogResult.Location = ClTool.GetPopupLocation(AllocationResultSetting.RefButton);

            // A Kmk basis is looked up by its three IDs and a calculation basis by
            // CalculationCode. Any other basis leaves selected null, so the dialog opens with
            // nothing chosen.
            if (AllocationPatternTool.IsAllocationBasisKmk(m_BEAllocationBasis.AllocationBasis))
            {
                selected = Controller.Masters.GetTrialBalanceBase(m_BEAllocationBasis.CalcKmkId,
                                                                  m_BEAllocationBasis.CalcHojoId,
                                                                  m_BEAllocationBasis.CalcShoId);
            }
            else if (AllocationPatternTool.IsAllocationBasisCalculation(m_BEAllocationBasis.AllocationBasis))
            {
                selected = Controller.Masters.GetTrialBalanceBase(m_BEAllocationBasis.CalculationCode);
            }

            m_RefDialogResult.SelectedTrialBalanceBase = selected;
            m_RefDialogResult.SelectedAllocationBasis = m_BEAllocationBasis.AllocationBasis;
            m_RefDialogResult.DeleteButtonVisible = true;

            DialogResult dr = m_RefDialogResult.ShowDialog(this);

            if (dr == DialogResult.OK)
            {
                string resultName = string.Empty;

                // Both before and after are null, so nothing changed and the handler returns
                // without touching the entity.
                if (selected == null && m_RefDialogResult.SelectedTrialBalanceBase == null)
                {
                    return;
                }
                else if ((selected == null && m_RefDialogResult.SelectedTrialBalanceBase != null)
                   || (selected != null && m_RefDialogResult.SelectedTrialBalanceBase == null)
                   || !selected.Equals(m_RefDialogResult.SelectedTrialBalanceBase))
                {
                    // Reached when exactly one side is null or the two items are not Equal. The
                    // form is marked changed here unless InputUndoState is true.
                    if (Controller != null && !InputUndoState) { Controller.BeginChanged(); }


                    // 指定なしで保存する場合
                    if (m_RefDialogResult.SelectedTrialBalanceBase == null)
                    {
                        // Choosing no item resets every ID to 0, the code to empty and the basis
                        // to Kmk. It then shows the fixed label and returns before the
                        // item-specific code below.
                        m_BEAllocationBasis.CalcKmkId = 0;
                        m_BEAllocationBasis.CalcHojoId = 0;
                        m_BEAllocationBasis.CalcShoId = 0;
                        m_BEAllocationBasis.CalculationCode = string.Empty;
                        m_BEAllocationBasis.AllocationBasis = AllocationBasis.Kmk;

                        AllocationResultSetting.NameText = "指定なし";
                        return;
                    }
                }

                // Even when the same item comes back, a different basis chosen in the dialog still
                // marks the form changed.
                if (m_RefDialogResult.SelectedAllocationBasis != m_BEAllocationBasis.AllocationBasis)
                {
                    Controller.BeginChanged();
                }

                if (m_RefDialogResult.SelectedTrialBalanceBase.DisplayItemType == DisplayItemType.Kmk)
                {
                    m_BEAllocationBasis.CalcKmkId = m_RefDialogResult.SelectedTrialBalanceBase.KmkId;

                    // The ID layout depends on the row type. KmkGroupLine and KmkLine keep only
                    // CalcKmkId, while HojoLine and CyuLine also store HojoId as CalcHojoId.
                    // ShoLine stores its Hojo's CyuId as CalcHojoId and its own HojoId as
                    // CalcShoId, so a Sho row is saved as parent plus child. Any other type
                    // throws.
                    switch (m_RefDialogResult.SelectedTrialBalanceBase.KmkDataType)
                    {
                        case DataType.KmkGroupLine:
                        case DataType.KmkLine:
                            m_BEAllocationBasis.CalcHojoId = 0;
                            m_BEAllocationBasis.CalcShoId = 0;
                            break;
                        case DataType.HojoLine:
                        case DataType.CyuLine:
                            m_BEAllocationBasis.CalcHojoId = m_RefDialogResult.SelectedTrialBalanceBase.HojoId;
                            m_BEAllocationBasis.CalcShoId = 0;
                            break;
                        case DataType.ShoLine:
                            m_BEAllocationBasis.CalcHojoId = m_RefDialogResult.SelectedTrialBalanceBase.Hojo.CyuId;
                            m_BEAllocationBasis.CalcShoId = m_RefDialogResult.SelectedTrialBalanceBase.HojoId;
                            break;
                        default:
                            throw new TormetoException("科目行に想定していない行タイプが設定されています。");
                    }

                    // The code is cleared so that only the Kmk ID fields describe this basis.
                    m_BEAllocationBasis.CalculationCode = string.Empty;
                    resultName = Controller.Masters.GetResultKmkItemName(m_RefDialogResult.SelectedTrialBalanceBase);
                }
                else if (m_RefDialogResult.SelectedTrialBalanceBase.DisplayItemType == DisplayItemType.Calculation)
                {
                    // This mirrors the Kmk branch: the code is kept and all three IDs are zeroed.
                    // Only this branch sets NameTextLength, to 42.
                    m_BEAllocationBasis.CalculationCode = m_RefDialogResult.SelectedTrialBalanceBase.ItemCode;
                    m_BEAllocationBasis.CalcKmkId = 0;
                    m_BEAllocationBasis.CalcHojoId = 0;
                    m_BEAllocationBasis.CalcShoId = 0;

                    resultName = Controller.Masters.GetResultCalculationItemName(m_RefDialogResult.SelectedTrialBalanceBase);
                    AllocationResultSetting.NameTextLength = 42;
                }

                // The basis is written after the IDs and name lookup and takes the value chosen in
                // the dialog, not the one it opened with.
                m_BEAllocationBasis.AllocationBasis = m_RefDialogResult.SelectedAllocationBasis;
                AllocationResultSetting.NameText = resultName;           
            }
        }
        /// <summary>
        /// InputForm再表示実行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Reload_Click(object sender, EventArgs e)
        {
            this.OnEditRefresh();
        }

        private void InputSetting_Click(object sender, EventArgs e)
        {
            // The dialog is built from the current settings and disposed by using. On OK, its
            // settings replace m_RefAndInputSetting and are saved through JournalProfile for this
            // client; cancel leaves both unchanged.
            using (var frm = new AccRefAndInpSettingDialog(Controller.ClientInfo.ProgramId, m_RefAndInputSetting, Controller.Comp, Controller.ClientInfo))
            {
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    m_RefAndInputSetting = frm.RefAndInputSetting;
                    JournalProfile.SetRefAndInputSetting(Controller.ClientInfo, m_RefAndInputSetting);
                }
            }
        }

        private void LabeledTextBoxCode_Validating(object sender, CancelEventArgs e)
        {
            // The guide label is refreshed only while creating. When launched by the client, the
            // code comes from CodeSetMasterList, otherwise from LabeledTextBoxCode.
            if (LabelState == LabelStateType.Create)
            {
                string textToCheck = Controller.IsLaunchedByClient ? this.CodeSetMasterList.CodeText : this.LabeledTextBoxCode.Text;

                SetGuideLabel(textToCheck);
            }
        }

        //
        //入力されたかどうかを判断する為のもの
        //

        private void LabeledTextBoxCode_TextChanged(object sender, EventArgs e)
        {
            // Any edit here marks the controller changed, skipped while Controller is null or
            // InputUndoState is true. The Name, Kana and code-list handlers below repeat this
            // rule.
            if (Controller != null && !InputUndoState) { Controller.BeginChanged(); }
        }

        private void LabeledTextBoxName_TextChanged(object sender, EventArgs e)
        {
            if (Controller != null && !InputUndoState) { Controller.BeginChanged(); }
        }

        private void LabeledTextBoxKana_TextChanged(object sender, EventArgs e)
        {
            if (Controller != null && !InputUndoState) { Controller.BeginChanged(); }
        }

        private void InputControls_Enter(object sender, EventArgs e)
        {
            // Entering any input control notifies the controller, if one is set.
            if (Controller != null) Controller.EnterInput();
        }

        private void CodeSetMasterList_ClickReferButton(object sender, EventArgs e)
        {
            // The reference dialog is created once and then reused, so its items are copied from
            // AllocationBasisList only at that first creation. It is set up for manual positioning
            // and reference only.
            if (m_RefDialogAllocationBasis == null)
            {
                m_RefDialogAllocationBasis = new AccRefDialog<BEAllocationBasis>(Controller.ClientInfo);
                m_RefDialogAllocationBasis.SortColumnType = RefColumnType.Code;

                m_RefDialogAllocationBasis.StartPosition = FormStartPosition.Manual;
                m_RefDialogAllocationBasis.AutoStartPosition = false;
                m_RefDialogAllocationBasis.Items.AddRange(Controller.AllocationBasisList);
                m_RefDialogAllocationBasis.IsReferenceOnly = true;
            }
            // If there is nothing to show, the handler shows a message and the dialog never opens.
            if (Controller.AllocationBasisList.Count == 0 || !m_RefDialogAllocationBasis.HasDisplayItems)
            {
                ShowInformation("表示できるデータがありません。");
                return;
            }
            // The popup is placed next to the refer button because AutoStartPosition was turned
            // off at creation.
            m_RefDialogAllocationBasis.Location = ClTool.GetPopupLocation(CodeSetMasterList.ReferButton);
            m_RefDialogAllocationBasis.ShowDialog(this);
            // After the dialog closes, focus moves backward from the refer button to the previous
            // tab stop, wrapping if needed.
            SelectNextControl(CodeSetMasterList.ReferButton, false, true, true, true);
        }

        private void CodeSetMasterList_CodeTextValidated(object sender, EventArgs e)
        {
            // This matches the Validating handler for the code text box, but reads
            // CodeSetMasterList directly.
            if (LabelState == LabelStateType.Create)
            {
                SetGuideLabel(CodeSetMasterList.CodeText);
            }
        }

        private void CodeSetMasterList_CodeTextChanged(object sender, EventArgs e)
        {
            if (Controller != null && !InputUndoState) { Controller.BeginChanged(); }
        }


        private void ContextMenuStripInputKmk_Opened(object sender, EventArgs e)
        {
            // The flag stays true from Opened until Closed, so other code can tell that the menu
            // is showing.
            m_IsContextMenuOpening = true;
        }

        private void ContextMenuStripInputKmk_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            m_IsContextMenuOpening = false;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit dispose, not from a finalizer, and the
            // base form is always disposed afterwards.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
