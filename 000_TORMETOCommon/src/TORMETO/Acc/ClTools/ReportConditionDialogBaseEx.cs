/*
 * Each time the dialog loads it snapshots the controller's condition and pushes it into the
 * bind-target controls. On validation each visible, enabled target is checked and written back
 * before the whole-condition check; any close other than OK restores the snapshot. Bind targets
 * are found by reflection: any control with a public BindData(DataBindingDirection), searched
 * under BaseFlowLayoutPanel or, when that is null, under the whole dialog. Derived dialogs shape
 * this through the virtual hooks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 会計の集計画面（ReportOutputControllerBaseEx）の集計条件の画面の基本クラスです。
    /// 開いたときにコントロールを初期化し（InitializeControlsCore・InitializeControlsAfterCore）、条件設定部（BaseFlowLayoutPanel）の
    /// バインドするコントロール（IsBindTargetControl）に集計条件を出し、OK で検証して（ValidateBindingEntity）集計条件に戻します。
    /// </summary>
    public partial class ReportConditionDialogBaseEx : TormetoConditionDialog
    {
        /// <summary>
        /// Set on the first non-design load, so the initialize hooks run once even when the dialog
        /// is shown again.
        /// </summary>
        private bool m_Initialized;
        /// <summary>
        /// Replaced on every load, so Cancel restores the condition as it was when this showing
        /// opened.
        /// </summary>
        private ConditionExSnapshot m_Snapshot;

        /// <summary>デザイナ用</summary>
        public ReportConditionDialogBaseEx()
        {
        }

        /// <param name="controller">集計画面のコントローラ</param>
        public ReportConditionDialogBaseEx(ReportOutputControllerBaseEx controller)
        {
            // With the parameterless constructor Controller stays null; loading then skips the
            // snapshot and binding, and closing restores nothing.
            this.Controller = controller;
        }

        /// <summary>集計画面のコントローラ</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ReportOutputControllerBaseEx Controller { get; private set; }

        /// <summary>条件設定部（派生クラスのデザイナのもの）</summary>
        protected virtual FlowLayoutPanel BaseFlowLayoutPanel
        {
            get { return null; }
        }

        /// <summary>コントロールを初期化します（初めて開いたとき）。</summary>
        protected virtual void InitializeControlsCore()
        {
            if (this.Controller != null)
            {
                this.ClientProcess = this.Controller.ClientInfo;
                this.MessageCaption = this.Controller.Caption;
            }
        }

        /// <summary>InitializeControlsCore の後にする初期化です。</summary>
        protected virtual void InitializeControlsAfterCore()
        {
        }

        /// <summary>集計条件とバインドするコントロールか（既定は BindingEntity と BindData を持つもの）</summary>
        protected virtual bool IsBindTargetControl(Control control)
        {
            // Returning true keeps every control that Collect found. A control without
            // BindingEntity is still skipped later by Bind.
            return true;
        }

        /// <summary>条件全体の検証です。誤りのあるコントロールを返します（なければ null）。</summary>
        protected virtual Control ValidateBindingEntity()
        {
            return null;
        }

        protected override void OnLoad(EventArgs e)
        {
            // The DesignMode check keeps the initialize hooks from running inside the designer.
            if (!m_Initialized && !this.DesignMode)
            {
                m_Initialized = true;
                this.InitializeControlsCore();
                this.InitializeControlsAfterCore();
            }
            if (this.Controller != null)
            {
                // The snapshot is taken before the controls are filled from the condition.
                m_Snapshot = new ConditionExSnapshot(this.Controller.Condition);
                this.BindTargets(DataBindingDirection.EntityToControl);
            }
            base.OnLoad(e);
        }

        protected override bool ValidateSelectedOutputCategory()
        {
            foreach (Control control in this.GetBindTargets())
            {
                // Hidden or disabled targets are neither checked nor written back, so their values
                // in the condition stay as loaded.
                if (!control.Visible || !control.Enabled)
                {
                    continue;
                }
                // CheckItem(bool) is looked up by reflection, and controls without it go straight
                // to binding. The first failing control gets focus and ends the loop, so controls
                // after it are not written back.
                MethodInfo check = control.GetType().GetMethod("CheckItem", new[] { typeof(bool) });
                if (check != null && !(bool)check.Invoke(control, new object[] { true }))
                {
                    control.Focus();
                    return false;
                }
                // Values are written back before ValidateBindingEntity, so the whole-condition
                // check sees what was just entered. If that check fails the condition keeps these
                // values until a Cancel close restores the snapshot.
                Bind(control, DataBindingDirection.ControlToEntity);
            }
            Control error = this.ValidateBindingEntity();
            if (error != null)
            {
                error.Focus();
                return false;
            }
            // Base validation runs only after every target and the whole condition have passed.
            return base.ValidateSelectedOutputCategory();
        }

        protected override void OnClosed(EventArgs e)
        {
            // キャンセルしたら開いたときの条件に戻します。
            if (this.DialogResult != DialogResult.OK && m_Snapshot != null)
            {
                m_Snapshot.Restore();
            }
            base.OnClosed(e);
        }

        private void BindTargets(DataBindingDirection direction)
        {
            foreach (Control control in this.GetBindTargets())
            {
                PropertyInfo entity = control.GetType().GetProperty("BindingEntity");
                // BindingEntity is assigned only when it is writable and its type accepts the
                // controller's condition; otherwise the control keeps the entity it had.
                if (entity != null && entity.CanWrite && entity.PropertyType.IsInstanceOfType(this.Controller.Condition))
                {
                    entity.SetValue(control, this.Controller.Condition, null);
                }
                Bind(control, direction);
            }
        }

        private static void Bind(Control control, DataBindingDirection direction)
        {
            MethodInfo bind = control.GetType().GetMethod("BindData", new[] { typeof(DataBindingDirection) });
            // Needs both a public BindData(DataBindingDirection) and a BindingEntity property; a
            // control lacking either is skipped without notice.
            if (bind != null && control.GetType().GetProperty("BindingEntity") != null)
            {
                bind.Invoke(control, new object[] { direction });
            }
        }

        private List<Control> GetBindTargets()
        {
            var targets = new List<Control>();
            // Falls back to the whole dialog when the derived class supplies no panel.
            Control root = (Control)this.BaseFlowLayoutPanel ?? this;
            Collect(root.Controls, targets);
            return targets;
        }

        private void Collect(Control.ControlCollection controls, List<Control> targets)
        {
            foreach (Control control in controls)
            {
                if (control.GetType().GetMethod("BindData", new[] { typeof(DataBindingDirection) }) != null)
                {
                    if (this.IsBindTargetControl(control))
                    {
                        targets.Add(control);
                    }
                    // A control with BindData is never searched further, even when
                    // IsBindTargetControl rejects it.
                    continue;
                }
                // Containers without BindData are searched recursively, depth first, in control
                // order.
                Collect(control.Controls, targets);
            }
        }

        /// <summary>開いたときの集計条件の写しです（キャンセルで戻します）。</summary>
        private sealed class ConditionExSnapshot
        {
            private readonly TORMETO.Acc.ClCommon.ConditionEx m_Target;
            private readonly TORMETO.Acc.ClCommon.ConditionEx m_Copy;

            public ConditionExSnapshot(TORMETO.Acc.ClCommon.ConditionEx target)
            {
                m_Target = target;
                // Restore later copies this clone back into the same target object rather than
                // replacing it.
                m_Copy = target.Clone();
            }

            public void Restore()
            {
                // The target's ConditionData is saved before CopyTo and put back after, so the
                // ConditionData the target holds at restore time survives the copy.
                var data = m_Target.ConditionData;
                m_Copy.CopyTo(m_Target);
                m_Target.ConditionData = data;
            }
        }
    }
}
