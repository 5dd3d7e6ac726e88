/*
 * Base dialog for editing an accounting condition entity. Once its handle exists it snapshots
 * BindingEntity, finds every IAccDataBinding control nested in the supported containers, and gives
 * each visible one the program name, caption, client process and entity by reflection before
 * filling it from the entity. When the selected output category is validated, each control is
 * flushed, optionally checked and written back to the entity, and a subclass hook may then reject
 * the entity as a whole. If the entity now differs from the snapshot, IsConditionChanged is set,
 * the snapshot is refreshed and the modified notification fires; closing with Cancel copies the
 * snapshot back into the entity. The dialog is also an extender provider: each control with a
 * BindData method gets a designer property IsCheckedAtOutput, which decides whether its CheckItem
 * runs for output.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using TORMETO.BaseFramework;
using TORMETO.Acc.ClCommon;
using System.Reflection;
using TORMETO.Controls;
using System.Drawing;
using TORMETO.Acc.UIParts.CondSetting;
using TORMETO.UITools;

namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// 会計条件設定ダイアログのベースクラス
    /// </summary>
    [ProvideProperty("IsCheckedAtOutput", typeof(Control))]
    public class AccConditionDialogBase : TormetoConditionDialog, IExtenderProvider
    {
        //< この画面でバインドしているコントロール
        private List<Control> m_TargetControls;
        private System.ComponentModel.IContainer components = null;
        //コントロールごとのIsCheckedAtOutput値
        private Dictionary<Control, bool> m_CheckedAtOutputDic = new Dictionary<Control, bool>();

        public AccConditionDialogBase()
        {
            InitializeComponent();
            // IsConditionChanged has a private setter, so after this reset only
            // ValidateSelectedOutputCategory changes it.
            IsConditionChanged = false;
            // Matches the designer DefaultValue of an empty string, so bound controls receive an
            // empty name rather than null unless a caller assigns null.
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
        /// 変更前の会計条件
        /// </summary>
        [Browsable(false)]
        protected ConditionEx OldConditoin
        {
            // Set from BindingEntity.Clone() in OnCreateControl and replaced with the accepted
            // values after each successful validation. Because OnClosed copies it back on Cancel,
            // Cancel restores the last validated state rather than the state at opening.
            get;
            private set;
        }

        /// <summary>
        /// クライアント処理 
        /// </summary>
        [Browsable(false)]
        public IClientProcess ClientProcess
        {
            // Read only in OnCreateControl, so assigning it after the handle exists does not reach
            // controls that were already configured.
            get;
            set;
        }
        #endregion

        #region -- メソッド --

        /// <summary>
        /// IsCheckedAtOutputを取得
        /// </summary>
        [DefaultValue(typeof(bool), "true")]
        [DisplayName("IsCheckedAtOutput")]
        [Description("印刷等を実行する時にチェックを行うか")]
        [ExtenderProvidedProperty]
        [Category("ACC")]
        public bool GetIsCheckedAtOutput(Control control)
        {
            // A control never given a value reports true, matching the designer default. Only
            // controls explicitly set to false skip CheckItem when the category is OutputEnable.
            if (!m_CheckedAtOutputDic.ContainsKey(control))
                return true;
            return m_CheckedAtOutputDic[control];
        }

        /// <summary>
        /// IsCheckedAtOutputを設定
        /// </summary>
        /// <param name="control"></param>
        /// <param name="value"></param>
        public void SetIsCheckedAtOutput(Control control, bool value)
        {
            // The indexer adds or overwrites, so setting the same control twice keeps the last
            // value. Entries are never removed.
            m_CheckedAtOutputDic[control] = value;
        }

        /// <summary>
        /// コントロールが作成された時の処理
        /// </summary>
        protected override void OnCreateControl()
        {
            // Runs only once the handle exists and BindingEntity is assigned. If the entity is set
            // later, no snapshot is taken and the controls are never filled from it.
            if (this.IsHandleCreated && !this.IsDisposed && BindingEntity != null)
            {
                // This clone is the baseline for change detection in
                // ValidateSelectedOutputCategory and for restoring on Cancel in OnClosed.
                OldConditoin = BindingEntity.Clone();
                //コントロールのLoadOnInitプロパティを取得する
                if (LoadOnInitVisible)
                {
                    // The dialog's LoadOnInit starts from the entity's value and is written back
                    // in OnClosed whenever LoadOnInitVisible is true, whatever the dialog result.
                    LoadOnInit = BindingEntity.LoadOnInit;
                }
                //この画面でバインドしているコントロールを取得する
                m_TargetControls = GetBindTargetControl(Controls);
                //各コントロールのプロパティを設定する
                m_TargetControls.ForEach(delegate(Control control)
                {
                    // Hidden controls stay in m_TargetControls but get no program name, caption,
                    // client process or entity here, so BindData never fills them from the entity.
                    if (control.Visible)
                    {
                        PropertyInfo property;
                        // Members are looked up by name, so any control exposing a public property
                        // with this name receives the value, whatever its type.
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
                        // The entity is assigned only when BindData also exists. It must be set
                        // before BindData(EntityToControl) so that the control reads from this
                        // dialog's entity.
                        if (property != null && mi != null)
                        {
                            property.SetValue(control, BindingEntity, null);
                            object[] directionArg = { DataBindingDirection.EntityToControl };
                            mi.Invoke(control, directionArg);
                        }
                    }
                });
            }
            base.OnCreateControl();
        }

        /// <summary>
        /// 「印刷・保存対象」で選択した項目を検証する
        /// </summary>
        /// <returns></returns>
        protected override bool ValidateSelectedOutputCategory()
        {
            // Covers validation that runs before OnCreateControl has built the list.
            if (m_TargetControls == null)
            {
                m_TargetControls = GetBindTargetControl(Controls);
            }
            // Find stops at the first control whose predicate returns true. Controls after a
            // failing one are then neither flushed nor written back on this pass, and the failing
            // control is not written back either.
            Control errorControl = m_TargetControls.Find(delegate(Control control)
            {
                // EditValidatingやLeaveイベントが発生していない場合、
                // 入力値がBindingEntityに正しく反映されていないため、
                // Completeメソッドの呼び出しを追加した。
                if (control.Visible == false)
                    return false;
                // Complete, CompleteCurrent and Exchange are invoked in that order with no
                // arguments, each only if the control is visible and enabled and has a public
                // method of that name.
                MethodInfo mi = control.GetType().GetMethod("Complete");
                if (control.Visible && control.Enabled && mi != null)
                {
                    mi.Invoke(control, null);
                }
                mi = null;
                mi = control.GetType().GetMethod("CompleteCurrent");
                if (control.Visible && control.Enabled && mi != null)
                {
                    mi.Invoke(control, null);
                }
                mi = null;
                mi = control.GetType().GetMethod("Exchange");
                if (control.Visible && control.Enabled && mi != null)
                {
                    mi.Invoke(control, null);
                }
                mi = null;
                // Controls absent from the dictionary count as true, as in GetIsCheckedAtOutput.
                bool isCheckedAtOutput = true;
                if (m_CheckedAtOutputDic.ContainsKey(control))
                {
                    isCheckedAtOutput = m_CheckedAtOutputDic[control];
                }
                //印刷、CSV出力、帳票設定の場合、IsCheckedAtOutput=true、外部保存の場合、指定オプションによって
                if (isCheckedAtOutput && OutputCategoryType == OutputCategoryType.OutputEnable ||
                   OutputCategoryType == OutputCategoryType.InputEnable)
                {
                    // Because && binds tighter than ||, CheckItem runs when the flag is true and
                    // the category is OutputEnable, or whenever the category is InputEnable
                    // whatever the flag. For any other category it is skipped. CheckItem(true)
                    // returning false makes this control the error control.
                    mi = control.GetType().GetMethod("CheckItem");
                    if (control.Visible && control.Enabled && mi != null)
                    {
                        bool result = (bool)mi.Invoke(control, new object[] { true });
                        if (!result)
                            return true;
                    }
                    mi = null;
                }
                // 入力値をBindingEntityに保存する。
                PropertyInfo property = control.GetType().GetProperty("BindingEntity");
                // Writes the control's values into the entity it was given in OnCreateControl. The
                // BindingEntity property is only checked for existence here, not assigned again.
                mi = control.GetType().GetMethod("BindData");
                if (property != null && mi != null)
                {
                    object[] directionArg = { DataBindingDirection.ControlToEntity };
                    mi.Invoke(control, directionArg);
                }
                
                return false;
            });
            // The subclass hook runs only when every control has passed, and the control it
            // returns is handled like a failing one.
            if (errorControl == null)
            {
                errorControl = ValidateBindingEntity();
            }
            if (errorControl != null)
            {
                // Controls with SetFocusToErrorItem move focus to their own failing item, and
                // others get plain focus. Returning false skips both the change check and the base
                // validation.
                MethodInfo methodInfo = errorControl.GetType().GetMethod("SetFocusToErrorItem");
                if (methodInfo != null)
                    methodInfo.Invoke(errorControl, null);
                else
                    errorControl.Focus();
                return false;
            }
            // This is an assignment, so IsConditionChanged is updated on every successful pass and
            // becomes false when the entity equals the snapshot. On a difference, the snapshot
            // takes the new values, so the next pass compares against them.
            if (IsConditionChanged = !OldConditoin.Equals(BindingEntity))
            {
                BindingEntity.CopyTo(OldConditoin);
                OnNotifyModified(EventArgs.Empty);
            }
            return base.ValidateSelectedOutputCategory();
        }

        /// <summary>
        /// バインドされたエンティティーのチェック
        /// </summary>
        /// <returns></returns>
        protected virtual Control ValidateBindingEntity()
        {
            // Null means no error. An override returns the control to focus when the entity as a
            // whole is invalid.
            return null;
        }

        /// <summary>
        /// ヘルプボタンのクリック処理
        /// </summary>
        /// <param name="e"></param>
        protected override void OnHelp(EventArgs e)
        {
            // Opens a fixed help topic and does not call base.OnHelp.
            ShowHelp(HelpNavigator.Topic, "/a_Common/siji.htm");
        }

        /// <summary>
        /// フォームが閉じられた時の処理
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosed(EventArgs e)
        {
            // Cancel copies the snapshot into the entity, which restores either the state at
            // opening or the state after the last successful validation. The snapshot's
            // ConditionData is then set from the entity's.
            if (DialogResult == DialogResult.Cancel)
            {
                OldConditoin.CopyTo(BindingEntity);
                OldConditoin.ConditionData = BindingEntity.ConditionData;
            }
            if (LoadOnInitVisible)
            {
                BindingEntity.LoadOnInit = LoadOnInit;
            }
            base.OnClosed(e);
        }

        /// <summary>
        /// 印刷・保存対象区分の一覧選択が変更された時の処理
        /// </summary>
        protected override void OnOutputCategoryChanged()
        {
            base.OnOutputCategoryChanged();
            // The search is repeated on every category change rather than cached, so it also finds
            // controls nested in the supported containers.
            List<AccCodeSetting> accCodeSettings = FindAccCodeSettingControls(Controls);
            accCodeSettings.ForEach(delegate(AccCodeSetting control)
            {
                // IsPrintView is true only for OutputEnable and is recomputed for each found
                // control on every change.
                control.IsPrintView = (OutputCategoryType == OutputCategoryType.OutputEnable);
            });
            List<AccStampSetting> accStampSettings = FindAccStampSettingControls(Controls);
            accStampSettings.ForEach(delegate(AccStampSetting control)
            {
                control.IsPrintView = (OutputCategoryType == OutputCategoryType.OutputEnable);
            });
        }
        #endregion

        #region -- IAccConditionDialog メンバ --

        /// <summary>
        /// 会計条件設定ダイアログで使用される条件エンティティー
        /// </summary>
        [Browsable(false)]
        public ConditionEx BindingEntity
        {
            get;
            set;
        }

        /// <summary>
        /// 会計条件にが変更されたかどうか
        /// </summary>
        public bool IsConditionChanged
        {
            get;
            private set;
        }

        /// <summary>
        /// 出力条件設定ダイアログで使用される条件エンティティー
        /// </summary>
        [Browsable(false)]
        public OutputConditionEx BindingOutputEntity
        {
            get;
            set;
        }
        #endregion

        #region -- メソッド --

        /// <summary>
        /// この画面でバインドしているコントロールを取得する
        /// </summary>
        /// <param name="controls">親のコントロール</param>
        /// <returns>この画面でバインドしているコントロール</returns>
        protected List<Control> GetBindTargetControl(Control.ControlCollection controls)
        {
            // Searches only inside TormetoFlowLayoutPanel, TormetoPanel and TabControl pages;
            // binding controls inside any other container are not found.
            List<Control> targetControls = new List<Control>();
            // The walk is depth-first in Controls order, and that order decides which control Find
            // reports first as the error. A control that is both IAccDataBinding and a supported
            // container is added and also searched.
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
                    {
                        targetControls.AddRange(GetBindTargetControl(tabPage.Controls));
                    }
                }
            }
            return targetControls;
        }

        /// <summary>
        /// AccCodeSettingの取得
        /// </summary>
        /// <param name="controls">親のコントロール</param>
        /// <returns>AccCodeSetting</returns>
        private List<AccCodeSetting> FindAccCodeSettingControls(Control.ControlCollection controls)
        {
            // Same traversal as GetBindTargetControl but collecting AccCodeSetting controls. The
            // result is an empty list when none exist.
            List<AccCodeSetting> accCodeSettings = new List<AccCodeSetting>();
            foreach (Control control in controls)
            {
                AccCodeSetting accCodeSetting = control as AccCodeSetting;
                if (accCodeSetting != null)
                {
                    accCodeSettings.Add(accCodeSetting);
                }
                TormetoFlowLayoutPanel flowLayoutPanel = control as TormetoFlowLayoutPanel;
                if (flowLayoutPanel != null)
                {
                    accCodeSettings.AddRange(FindAccCodeSettingControls(flowLayoutPanel.Controls));
                }
                TormetoPanel panel = control as TormetoPanel;
                if (panel != null)
                {
                    accCodeSettings.AddRange(FindAccCodeSettingControls(panel.Controls));
                }
                TabControl tabControl = control as TabControl;
                if (tabControl != null)
                {
                    foreach (TabPage tabPage in tabControl.TabPages)
                        accCodeSettings.AddRange(FindAccCodeSettingControls(tabPage.Controls));
                }
            }
            return accCodeSettings;
        }

        /// <summary>
        /// AccStampSettingの取得
        /// </summary>
        /// <param name="controls">親のコントロール</param>
        /// <returns>AccStampSetting</returns>
        private List<AccStampSetting> FindAccStampSettingControls(Control.ControlCollection controls)
        {
            // Same traversal again, collecting AccStampSetting controls for the IsPrintView
            // update.
            List<AccStampSetting> accStampSettings = new List<AccStampSetting>();
            foreach (Control control in controls)
            {
                AccStampSetting accStampSetting = control as AccStampSetting;
                if (accStampSetting != null)
                {
                    accStampSettings.Add(accStampSetting);
                }
                TormetoFlowLayoutPanel flowLayoutPanel = control as TormetoFlowLayoutPanel;
                if (flowLayoutPanel != null)
                {
                    accStampSettings.AddRange(FindAccStampSettingControls(flowLayoutPanel.Controls));
                }
                TormetoPanel panel = control as TormetoPanel;
                if (panel != null)
                {
                    accStampSettings.AddRange(FindAccStampSettingControls(panel.Controls));
                }
                TabControl tabControl = control as TabControl;
                if (tabControl != null)
                {
                    foreach (TabPage tabPage in tabControl.TabPages)
                        accStampSettings.AddRange(FindAccStampSettingControls(tabPage.Controls));
                }
            }
            return accStampSettings;
        }

        #region IExtenderProvider メンバ

        /// <summary>
        /// IsCheckedAtOutputを提供可能なオブジェクトかどうか判定します。
        /// </summary>
        /// <param name="extendee">判定対象のオブジェクト</param>
        /// <returns>IsCheckedAtOutputを提供可能なオブジェクトかどうか</returns>
        public bool CanExtend(object extendee)
        {
            // Any object with a public BindData method gets IsCheckedAtOutput in the designer,
            // whether or not it implements IAccDataBinding.
            MethodInfo mi = extendee.GetType().GetMethod("BindData");
            return mi != null;
        }
        #endregion
        #endregion

        #region デザイナ

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer component container only on an explicit dispose, then lets the
            // base form dispose its own resources.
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
            this.SuspendLayout();
            // 
            // RadioOutputType
            // 
            this.RadioOutputType.Size = new System.Drawing.Size(398, 39);
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(182, 332);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(260, 332);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(338, 332);
            // 
            // AccConditionDialogBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(422, 388);
            this.Name = "AccConditionDialogBase";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

    }
}
