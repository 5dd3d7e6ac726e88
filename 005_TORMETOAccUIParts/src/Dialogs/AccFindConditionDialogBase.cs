/*
 * Base dialog for editing a find condition entity, driven by the OK and Cancel buttons, with the
 * same reflection-based binding of nested IAccDataBinding controls. OnCreateControl snapshots
 * BindingEntity, configures every bound control and fills it from the entity, and when
 * NarrowSupport is on it copies the entity's Narrow flag into an extra bottom-left check box. OK
 * flushes, checks and writes back each control in turn, stops at the first failure with focus on
 * it, and otherwise writes the check box back to Narrow before the base OK handling. Cancel, and a
 * user close not made with OK, copy the snapshot back into the entity.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using TORMETO.Acc.ClCommon;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using System.Collections.Generic;
using System.Reflection;
using System.Drawing;
using TORMETO.Acc.UIParts.CondSetting;
using TORMETO.UITools;

namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// 会計集計条件設定ダイアログのベースクラス
    /// </summary>
    public class AccFindConditionDialogBase : TormetoDialog
    {
        //< この画面でバインドしているコントロール
        private List<Control> m_TargetControls;
        //< 変更前の条件
        private FindConditionEx m_OldConditoin;
        //< 「前回の集計結果から検索」をサポートするかどうか
        private bool m_NarrowSupport;
        private System.ComponentModel.IContainer components = null;
        //< 「前回の集計結果から検索」チェックボックス
        private TormetoCheckBox CheckBoxNarrow;

        public AccFindConditionDialogBase()
        {
            InitializeComponent();
            ProgramName = string.Empty;
        }

        #region プロパティ

        /// <summary>
        /// 処理名
        /// </summary>
        [Category("ACC")]
        [Description("処理名を設定します。")]
        [DefaultValue(typeof(string), "")]
        public string ProgramName
        {
            get;
            set;
        }

        /// <summary>
        /// 「前回の集計結果から検索」をサポートするかどうかを取得または設定します。
        /// </summary>
        /// <remarks>「前回の集計結果から検索」をサポートする場合、必ず、BindingEntityの型はNarrowに実装していなければならないので注意してください。</remarks>
        [Category("ACC")]
        [DefaultValue(typeof(bool), "false")]
        [Description("「前回の集計結果から検索」をサポートするかどうかを設定します。")]
        public bool NarrowSupport
        {
            get { return m_NarrowSupport; }
            set
            {
                // Only a real change touches the check box and reruns UpdateLayout. The box is
                // visible and enabled exactly when support is on.
                if (m_NarrowSupport != value)
                {
                    m_NarrowSupport = value;
                    CheckBoxNarrow.Visible = m_NarrowSupport;
                    CheckBoxNarrow.Enabled = m_NarrowSupport;
                    UpdateLayout();
                }
            }
        }

        /// <summary>
        /// クライアント処理 
        /// </summary>
        [Browsable(false)]
        public IClientProcess ClientProcess
        {
            // Read only in OnCreateControl, so later assignments do not reach controls already
            // configured.
            get;
            set;
        }
        #endregion

        #region -- メソッド --

        /// <summary>
        /// コントロールが作成された時の処理
        /// </summary>
        protected override void OnCreateControl()
        {
            // Requires the handle and BindingEntity. Without an entity here, no snapshot exists
            // for CancelCondition to restore from.
            if (this.IsHandleCreated && !this.IsDisposed && BindingEntity != null)
            {
                // This snapshot is never refreshed afterward, so CancelCondition always restores
                // the state at creation.
                m_OldConditoin = BindingEntity.Clone();
                //この画面でバインドしているコントロールを取得する
                m_TargetControls = GetBindTargetControl(Controls);
                //各コントロールのプロパティを設定する
                m_TargetControls.ForEach(delegate(Control control)
                {
                    // Every bound control is configured here, visible or not.
                    PropertyInfo property;
                    property = control.GetType().GetProperty("ProgramName");
                    if (property != null)
                        property.SetValue(control, ProgramName, null);

                    property = control.GetType().GetProperty("MessageCaption");
                    if (property != null)
                        property.SetValue(control, Text, null);
                    property = control.GetType().GetProperty("ClientProcess");
                    if (property != null)
                        property.SetValue(control, ClientProcess, null);

                    property = control.GetType().GetProperty("BindingEntity");
                    MethodInfo mi = control.GetType().GetMethod("BindData");
                    if (property != null && mi != null)
                    {
                        property.SetValue(control, BindingEntity, null);
                        object[] directionArg = { DataBindingDirection.EntityToControl };
                        mi.Invoke(control, directionArg);
                    }
                });
                if (NarrowSupport)
                {
                    // Narrow is read by reflection and cast to bool, so the entity needs a public
                    // bool Narrow property. Without one, the check box keeps its designer state.
                    PropertyInfo property = BindingEntity.GetType().GetProperty("Narrow");
                    if (property != null)
                        CheckBoxNarrow.Checked = (bool)property.GetValue(BindingEntity, null);
                }
            }
            base.OnCreateControl();
        }

        /// <summary>
        /// バインドされたエンティティーのチェック
        /// </summary>
        /// <returns></returns>
        protected virtual Control ValidateBindingEntity()
        {
            return null;
        }

        /// <summary>
        /// 「OK」ボタンのクリック処理
        /// </summary>
        protected override void ClickOkButton()
        {
            // Covers OK being clicked before OnCreateControl has built the list.
            if (m_TargetControls == null)
            {
                m_TargetControls = GetBindTargetControl(Controls);
            }
            // Find stops at the first control whose predicate returns true, so later controls are
            // neither flushed nor written back on that click.
            Control errorControl = m_TargetControls.Find(delegate(Control control)
            {
                // Complete, CompleteCurrent and Exchange run in that order on enabled controls,
                // visible or not.
                MethodInfo mi = control.GetType().GetMethod("Complete");
                if (control.Enabled && mi != null)
                {
                    mi.Invoke(control, null);
                }
                mi = null;
                mi = control.GetType().GetMethod("CompleteCurrent");
                if (control.Enabled && mi != null)
                {
                    mi.Invoke(control, null);
                }
                mi = null;
                mi = control.GetType().GetMethod("Exchange");
                if (control.Enabled && mi != null)
                {
                    mi.Invoke(control, null);
                }
                mi = null;
                // CheckItem(true) runs whenever the method exists, even on disabled or hidden
                // controls. A false result makes this control the error control.
                mi = control.GetType().GetMethod("CheckItem");
                if (mi != null)
                {
                    bool result = (bool)mi.Invoke(control, new object[] { true });
                    if (!result)
                        return true;
                }
                mi = null;
                // 入力値をBindingEntityに保存する。
                PropertyInfo property = control.GetType().GetProperty("BindingEntity");
                // Copies the control's values into the entity assigned in OnCreateControl. The
                // failing control and any after it skip this step.
                mi = control.GetType().GetMethod("BindData");
                if (property != null && mi != null)
                {
                    object[] directionArg = { DataBindingDirection.ControlToEntity };
                    mi.Invoke(control, directionArg);
                }
                return false;
            });
            if (errorControl != null)
            {
                // Only AccCodeSetting controls get SetFocusToErrorItem; all others get plain
                // focus.
                if (errorControl is AccCodeSetting)
                {
                    MethodInfo methodInfo = errorControl.GetType().GetMethod("SetFocusToErrorItem");
                    methodInfo.Invoke(errorControl, null);
                }
                else
                {
                    errorControl.Focus();
                }
                // DialogResult is reset to None and the method returns before Narrow is written
                // and before base.ClickOkButton runs.
                DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }
            if (NarrowSupport)
            {
                // Narrow is written only after all controls have passed, taking its value from the
                // check box.
                PropertyInfo property = BindingEntity.GetType().GetProperty("Narrow");
                if (property != null)
                    property.SetValue(BindingEntity, CheckBoxNarrow.Checked, null);
            }
            base.ClickOkButton();
        }

        /// <summary>
        /// 「キャンセル」ボタンのクリック処理
        /// </summary>
        protected override void ClickCancelButton()
        {
            // The entity is restored before the base cancel handling runs.
            CancelCondition();
            base.ClickCancelButton();
        }

        /// <summary>
        /// フォームが閉じられるときの処理
        /// </summary>
        /// <param name="e"></param>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Closing from the title bar counts as a cancel and restores the snapshot; closes for
            // other reasons, such as by code, leave the entity as edited. Mono reports the close
            // by the DialogResult that OK set as UserClosing too: that close keeps the entity.
            if (e.CloseReason == CloseReason.UserClosing && DialogResult != DialogResult.OK)
            {
                CancelCondition();
            }
            base.OnFormClosing(e);
        }

        /// <summary>
        /// 条件をキャンセル時の処理
        /// </summary>
        private void CancelCondition()
        {
            // Overwrites the entity with the snapshot from OnCreateControl, then sets the
            // snapshot's ConditionData from the entity's.
            m_OldConditoin.CopyTo(BindingEntity);
            m_OldConditoin.ConditionData = BindingEntity.ConditionData;
        }
        #endregion

        #region -- IAccConditionDialog メンバ --

        /// <summary>
        /// 会計条件設定ダイアログで使用される条件エンティティー
        /// </summary>
        [Browsable(false)]
        public FindConditionEx BindingEntity
        {
            get;
            set;
        }
        #endregion

        /// <summary>
        /// この画面でバインドしているコントロールを取得する
        /// </summary>
        /// <param name="controls">親のコントロール</param>
        /// <returns>この画面でバインドしているコントロール</returns>
        protected List<Control> GetBindTargetControl(Control.ControlCollection controls)
        {
            List<Control> targetControls = new List<Control>();
            foreach (Control control in controls)
            {
                if (control as IAccDataBinding != null)
                {
                    targetControls.Add(control);
                }
                TormetoFlowLayoutPanel flowLayoutPanel = control as TormetoFlowLayoutPanel;
                if (flowLayoutPanel != null)
                {
                    targetControls.AddRange(GetBindTargetControl(flowLayoutPanel.Controls));
                }
                TormetoPanel panel = control as TormetoPanel;
                if (panel != null)
                {
                    targetControls.AddRange(GetBindTargetControl(panel.Controls));
                }
                TabControl tabControl = control as TabControl;
                if (tabControl != null)
                {
                    foreach (TabPage tabPage in tabControl.TabPages)
                        targetControls.AddRange(GetBindTargetControl(tabPage.Controls));
                }
            }
            return targetControls;
        }

        /// <summary>
        /// レイアウトを更新します。
        /// </summary>
        protected override void UpdateLayout()
        {
            // Base layout runs first, then the check box is pinned above the bottom edge.
            base.UpdateLayout();

            var displayRect = ClientRectangle;
            int bottom = displayRect.Bottom;
            int left = ClientRectangle.Left + 9;

            if (StatusBarVisible)
            {
                bottom -= StatusBar.Height;
            }
            // With the designer sizes, a 554 by 367 client area and no status bar give bottom 367,
            // so Top = 367 - (20 + 12) = 335. A visible status bar lifts the box by its height.
            CheckBoxNarrow.Top = bottom - (CheckBoxNarrow.Height + CheckBoxNarrow.Margin.Bottom);
            // Fixed 9-pixel offset plus the left margin: 0 + 9 + 3 = 12, matching the designer
            // location.
            CheckBoxNarrow.Left = left + CheckBoxNarrow.Margin.Left;
        }
        /// <summary>
        /// ヘルプボタンのクリック処理
        /// </summary>
        /// <param name="e"></param>
        protected override void OnHelp(EventArgs e)
        {
            // Opens a fixed help topic without calling base.OnHelp.
            ShowHelp(HelpNavigator.Topic, "/a_Common/siji.htm");
        }

        #region デザイナ

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container only when disposing explicitly, then lets the base
            // dialog dispose its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.CheckBoxNarrow = new TORMETO.Controls.TormetoCheckBox();
            this.SuspendLayout();
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(314, 311);
            this.ButtonOK.TabIndex = 1;
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(392, 311);
            this.ButtonCancel.TabIndex = 2;
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(470, 311);
            this.ButtonHelp.TabIndex = 3;
            // 
            // CheckBoxNarrow
            // 
            this.CheckBoxNarrow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.CheckBoxNarrow.Enabled = false;
            this.CheckBoxNarrow.Location = new System.Drawing.Point(12, 313);
            this.CheckBoxNarrow.Margin = new System.Windows.Forms.Padding(3, 12, 3, 12);
            this.CheckBoxNarrow.MaxTextLength = 30;
            this.CheckBoxNarrow.Name = "CheckBoxNarrow";
            this.CheckBoxNarrow.Size = new System.Drawing.Size(180, 20);
            this.CheckBoxNarrow.TabIndex = 0;
            this.CheckBoxNarrow.Text = "前回の集計結果から検索";
            this.CheckBoxNarrow.UseVisualStyleBackColor = true;
            this.CheckBoxNarrow.Visible = false;
            // 
            // AccFindConditionDialogBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(554, 367);
            this.Controls.Add(this.CheckBoxNarrow);
            this.Name = "AccFindConditionDialogBase";
            this.Text = "集計条件の設定";
            this.Controls.SetChildIndex(this.CheckBoxNarrow, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
