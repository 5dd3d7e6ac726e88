/*
 * Handles the input form's events for the manager code selector and its reference dialogs. A
 * reference dialog can be shown modally or modelessly, so two handlers react to its closing:
 * VisibleChanged covers a modeless dialog being hidden, and FormClosed covers a modal one closing.
 * Each finds the matching dialog field by reference and passes that dialog's DialogResult to its
 * own closed handler. Choosing a manager stores its id in Controller.MgrId. It then relocks the
 * entity dialog for that manager, clears business-unit entries in some states, and refills the
 * business-unit choices.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TORMETO.Acc;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.UIParts.Dialogs;

namespace TORMETO.Acc.Client.Journal.A190
{
    /// <summary>
    /// 整形伝票入力Form
    /// </summary>
    public partial class InputForm : TORMETO.UITools.EntityInputForm
    {
        #region eventhandlers

        private void CodeSetMasterList_CodeTextValidated(object sender, EventArgs e)
        {
            // The guide label is refreshed only while the form shows the Modified state.
            if (LabelState == TORMETO.Controls.LabelStateType.Modified)
            {
                SetGuideLabel(CodeSetMasterList.CodeText);
            }
        }
        private void RefDialog_VisibleChanged(object sender, EventArgs e)
        {
            var form = sender as Form;
            // Modal dialogs are left to FormClosed, so each closing reaches its closed handler
            // only once; a dialog still visible has not closed.
            if (form.Modal || form.Visible)
            {
                return;
            }

            if (sender as AccRefDialog<BERefEntityEx> == m_RefDialogEx)
            {
                RefDialogEntityExClosed(m_RefDialogEx.DialogResult);
            }
            else if (sender as AccRefDialog<BETaxClass> == m_RefDialogTax)
            {
                RefDialogTaxClassClosed(m_RefDialogTax.DialogResult);
            }
            else if (sender as AccRefDialog<BEBuEx> == m_RefDialogBu)
            {
                RefDialogBuClosed(m_RefDialogBu.DialogResult);
            }
            else if (sender as AccRefDialog<BERem> == m_RefDialogRem)
            {
                RefDialogRemClosed(m_RefDialogRem.DialogResult);
            }
        }
        private void RefDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Modeless dialogs only hide rather than close, and VisibleChanged already handles
            // them.
            if (!(sender as Form).Modal)
            {
                return;
            }

            if (sender as AccRefDialog<BERefEntityEx> == m_RefDialogEx)
            {
                RefDialogEntityExClosed(m_RefDialogEx.DialogResult);
            }
            else if (sender as AccRefDialog<BETaxClass> == m_RefDialogTax)
            {
                RefDialogTaxClassClosed(m_RefDialogTax.DialogResult);
            }
            else if (sender as AccRefDialog<BEBuEx> == m_RefDialogBu)
            {
                RefDialogBuClosed(m_RefDialogBu.DialogResult);
            }
            else if (sender as AccRefDialog<BERem> == m_RefDialogRem)
            {
                RefDialogRemClosed(m_RefDialogRem.DialogResult);
            }
        }
        private void CodeSetMgr_Enter(object sender, EventArgs e)
        {
            var mgrEx = CodeSetMgr.SelectedData as BEMgrEx;
            if (mgrEx != null && Controller != null)
            {
                var mgr = mgrEx.Target as BEMgr;
                // A selection whose Target is not a BEMgr is stored as id 0.
                Controller.MgrId = mgr == null ? 0 : mgr.Id;
            }

            if (Controller != null)
            {
                // Input is entered whenever a controller exists, even with no manager selected.
                Controller.EnterInput();
            }
        }
        private void CodeSetMgr_SelectedDataChanged(object sender, EventArgs e)
        {
            // Id 0 stands for no selection or a selection without a BEMgr target.
            var beMgrId = 0;
            var mgrEx = CodeSetMgr.SelectedData as BEMgrEx;
            if (mgrEx != null)
            {
                var mgr = mgrEx.Target as BEMgr;
                beMgrId = mgr == null ? 0 : mgr.Id;
            }

            // Picking the same manager again changes nothing, so no change is begun and no units
            // are cleared.
            if (beMgrId == Controller.MgrId)
            {
                return;
            }

            // A change is begun only outside undo, so restoring a value is not recorded as a new
            // edit.
            if (!base.InputUndoState)
            {
                Controller.BeginChanged();
            }
            Controller.MgrId = beMgrId;

            m_RefDialogEx.UpdateKmkWindLock(Controller.MgrId);

            // Entries set while the form is initializing are kept; units are cleared only for
            // Modified or Loaded data.
            if (!m_IsInitializing)
            {
                if (StateLabel.State == TORMETO.Controls.LabelStateType.Modified
                    || StateLabel.State == TORMETO.Controls.LabelStateType.Loaded)
                {
                    ClearBuAll();
                }
            }

            // The initial unit is recomputed for the new manager even when the business-unit
            // dialog does not exist.
            if (Controller.Comp.BuManageMode != BuManageMode.NotManage)
            {
                if (m_RefDialogBu != null)
                {
                    m_RefDialogBu.Items.Clear();
                    m_RefDialogBu.Items.AddRange(Controller.JournalMasters.GetFilteredBuExList(Controller.MgrId));
                }

                Controller.InitialBu = Controller.JournalMasters.GetInitialBu(Controller.MgrId, false);
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
