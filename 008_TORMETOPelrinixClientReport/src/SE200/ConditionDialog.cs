/*
 * Dialog where the user sets a report's print conditions: a date range, two classification keys
 * and a product-code range lookup. The date control and classification control are copied from
 * ReportController.CurrentCondition by InitializeFormItemValues and written back by
 * RetrieveFormItemValues. Each method calls its base first and then handles only these
 * report-specific controls. OnCreateControl gives the classification control its program ID, item
 * lists and program name before the base creation handling runs. Reference-button clicks for
 * product codes open a product lookup here, and every other item is passed to the base handler.
 */
using System;
using System.Windows.Forms;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.UITools;
using TORMETO.Pelrinix.UIParts.OutputCondition;

namespace TORMETO.Pelrinix.Client.Report.SE200
{
    using TORMETO.Pelrinix.UIParts.Label;

    /// <summary>
    /// 出荷差異分析表の条件設定ダイアログクラスの実装
    /// </summary>
    class ConditionDialog : PelrinixReportConditionDialogBase
    {
        /// <summary>
        /// 出荷差異分析表のコントローラオブジェクトの取得
        /// </summary>
        protected new ReportController ReportController
        {
            // Re-types the base controller as this report's ReportController; the cast throws
            // InvalidCastException if the base holds any other controller type.
            get { return (ReportController)base.ReportController; }
        }

        /// <summary>
        /// 出荷差異分析表の条件設定ダイアログクラスのコンストラクタ
        /// </summary>
        /// <param name="controller">出荷差異分析表のコントローラオブジェクト</param>
        public ConditionDialog(ReportController controller)
            : base(controller)
        {
            InitializeComponent();
        }

        /// <summary>
        /// 印刷条件設定画面生成時の処理
        /// </summary>
        protected override void OnCreateControl()
        {
            RangeDate.RangeGroupBoxText = "出荷日・戻り日";

            // 帳票単位にプログラムID、プログラム名を再設定
            this.PelrinixBunruiItems.ProgramID = "SE200"/*プログラムID*/;

            // マイ項目 コントロールにコードを設定する。
            PelrinixBunruiItems.AddItemGoto(ReportController.Key1IDList, ReportController.SysInfo);
            // Key1IDList feeds the Goto side and Key2IDList the Betu side; the same pairing (Key1
            // to SelectIDGoto, Key2 to SelectIDBetu) is kept in the load and save methods below,
            // so they must be changed together.
            PelrinixBunruiItems.AddItemBetu(ReportController.Key2IDList, ReportController.SysInfo);

            // Program ID, item lists and name are all set before base.OnCreateControl, so they are
            // already in place when the base creation handling runs.
            PelrinixBunruiItems.ProgramName = ReportController.Caption;
            base.OnCreateControl();
        }

        /// <summary>
        /// 印刷条件設定クラスから画面コントロールの初期化
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            base.InitializeFormItemValues();
            // The date control's calendar style comes from the system settings at load, replacing
            // the JapaneseAD value set in InitializeComponent.
            RangeDate.CalendarStyle = ReportController.SysInfo.Nengo;
            RangeDate.FirstFocusItem = ReportController.InputDateSetting.FirstFocusCondition;

            RangeDate.FromIntDate = ReportController.CurrentCondition.CalcDateFrom;
            RangeDate.ToIntDate = ReportController.CurrentCondition.CalcDateTo;

            PelrinixBunruiItems.SelectIDGoto = ReportController.CurrentCondition.Key1;
            PelrinixBunruiItems.SelectIDBetu = ReportController.CurrentCondition.Key2;
        }

        /// <summary>
        /// 画面コントロールから印刷条件設定クラスに設定
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            base.RetrieveFormItemValues();
            // Both calls run before FromIntDate and ToIntDate are read, so the condition receives
            // whatever values these calls leave in the control.
            RangeDate.CompleteCurrent();
            RangeDate.Exchange();

            ReportController.CurrentCondition.CalcDateFrom = RangeDate.FromIntDate;
            ReportController.CurrentCondition.CalcDateTo = RangeDate.ToIntDate;

            ReportController.CurrentCondition.Key1 = PelrinixBunruiItems.SelectIDGoto;
            ReportController.CurrentCondition.Key2 = PelrinixBunruiItems.SelectIDBetu;
        }

        /// <summary>
        /// 出力順範囲 照会ボタン押下時
        /// </summary>
        /// <param name="pelrinixRefDialog">共通照会クラス</param>
        /// <param name="e">照会イベント引数</param>
        protected override void OnRangeCodeSetClickReferButton(PelrinixRefController pelrinixRefDialog, RefDataEventArgs e)
        {
            // Only the product-code item gets the product lookup; any other item id falls through
            // to the base handler.
            if (e.KomokuID == KomokuID.SyohinCode)
            {
                //商品照会
                var ret = pelrinixRefDialog.ShowSms(this.BaseMultiOutputRange
                    , e.ReferButton
                    , SakuinSystemType.Anl
                    , SakuinMasterTypeSms.Syohin
                    , OnOffType.Off
                    , String.Empty
                    , e.InitializeCode);
                // The lookup's status is always returned through e, but the code text is written
                // only when a row was chosen, so a null Target leaves the field unchanged.
                e.DialogResult = ret.DialogStatus;
                if (ret.Target != null)
                {
                    this.SetCodeText(e.ClickControl, ret.Target.SyohinCode);
                }
            }
            else
            {
                base.OnRangeCodeSetClickReferButton(pelrinixRefDialog, e);
            }
        }

        /// <summary>
        /// ステータスバーにメッセージ表示
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        protected override void SetStatusMessage(object sender, EventArgs e)
        {
            // Only delegates; it is attached to the Enter events of RadioOutputType, RangeDate and
            // the dialog itself in InitializeComponent.
            base.SetStatusMessage(sender, e);
        }

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.tormetoFlowLayoutPanel2 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.tormetoLabeledLine1 = new TORMETO.Controls.TormetoLabeledLine();
            this.RangeDate = new TORMETO.Controls.TormetoRangeDate();
            this.PelrinixBunruiItems = new TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems();
            this.tormetoFlowLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseMultiOutputRange
            // 
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength1 = 8;
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength2 = 8;
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength3 = 8;
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength4 = 8;
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength5 = 8;
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelText1 = "項目１";
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelText2 = "項目２";
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelText3 = "項目３";
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelText4 = "項目４";
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelText5 = "項目５";
            this.BaseMultiOutputRange.ControlProp.ComboBoxSelectedIndex1 = -1;
            this.BaseMultiOutputRange.ControlProp.ComboBoxSelectedIndex2 = -1;
            this.BaseMultiOutputRange.ControlProp.ComboBoxSelectedIndex3 = -1;
            this.BaseMultiOutputRange.ControlProp.ComboBoxSelectedIndex4 = -1;
            this.BaseMultiOutputRange.ControlProp.ComboBoxSelectedIndex5 = -1;
            this.BaseMultiOutputRange.ControlProp.ComboBoxTextLength1 = 20;
            this.BaseMultiOutputRange.ControlProp.ComboBoxTextLength2 = 20;
            this.BaseMultiOutputRange.ControlProp.ComboBoxTextLength3 = 20;
            this.BaseMultiOutputRange.ControlProp.ComboBoxTextLength4 = 20;
            this.BaseMultiOutputRange.ControlProp.ComboBoxTextLength5 = 20;
            this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText1 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText2 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText3 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText4 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText5 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength1 = 8;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength2 = 8;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength3 = 8;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength4 = 8;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength5 = 8;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelText1 = "範囲";
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelText2 = "範囲";
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelText3 = "範囲";
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelText4 = "範囲";
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelText5 = "範囲";
            this.BaseMultiOutputRange.ControlProp.RangeCodeLimitLength1 = 0;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLimitLength2 = 0;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLimitLength3 = 0;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLimitLength4 = 0;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLimitLength5 = 0;
            this.BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength1 = 20;
            this.BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength2 = 20;
            this.BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength3 = 20;
            this.BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength4 = 20;
            this.BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength5 = 20;
            this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText1 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText2 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText3 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText4 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText5 = "";
            this.BaseMultiOutputRange.Location = new System.Drawing.Point(12, 177);
            this.BaseMultiOutputRange.Size = new System.Drawing.Size(552, 92);
            // 
            // RadioOutputType
            // 
            this.RadioOutputType.Size = new System.Drawing.Size(552, 39);
            this.RadioOutputType.YMargin = 6;
            this.RadioOutputType.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(318, 281);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(414, 281);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(492, 281);
            // 
            // tormetoFlowLayoutPanel2
            // 
            this.tormetoFlowLayoutPanel2.AutoSize = true;
            this.tormetoFlowLayoutPanel2.Controls.Add(this.tormetoLabeledLine1);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.RangeDate);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.PelrinixBunruiItems);
            this.tormetoFlowLayoutPanel2.Location = new System.Drawing.Point(12, 59);
            this.tormetoFlowLayoutPanel2.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            this.tormetoFlowLayoutPanel2.Size = new System.Drawing.Size(552, 116);
            this.tormetoFlowLayoutPanel2.TabIndex = 1;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.tormetoLabeledLine1, true);
            // 
            // tormetoLabeledLine1
            // 
            this.tormetoLabeledLine1.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabeledLine1.Location = new System.Drawing.Point(0, 1);
            this.tormetoLabeledLine1.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.tormetoLabeledLine1.Name = "tormetoLabeledLine1";
            this.tormetoLabeledLine1.Size = new System.Drawing.Size(552, 20);
            this.tormetoLabeledLine1.TabIndex = 0;
            this.tormetoLabeledLine1.Text = "集計条件(&A)";
            this.tormetoLabeledLine1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // RangeDate
            // 
            this.RangeDate.AllowEmpty = true;
            this.RangeDate.AutoTopMargin = false;
            this.RangeDate.CalendarStyle = TORMETO.Controls.CalendarStyle.JapaneseAD;
            this.RangeDate.ClientProcess = null;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.RangeDate, true);
            this.RangeDate.Holidays = null;
            this.RangeDate.Location = new System.Drawing.Point(6, 21);
            this.RangeDate.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.RangeDate.MaxLabelLength = 16;
            this.RangeDate.Name = "RangeDate";
            this.RangeDate.RangeGroupBoxText = "出荷日・戻り日";
            this.RangeDate.RangeGroupBoxVisible = false;
            this.RangeDate.Size = new System.Drawing.Size(434, 20);
            this.RangeDate.TabIndex = 1;
            this.RangeDate.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // PelrinixBunruiItems
            // 
            this.PelrinixBunruiItems.ControlProp.TitleText1 = "毎";
            this.PelrinixBunruiItems.ControlProp.TitleText2 = "別明細";
            this.PelrinixBunruiItems.ControlProp.TitleText3 = "";
            this.PelrinixBunruiItems.ControlProp.TitleText4 = "";
            this.PelrinixBunruiItems.ControlText = "分類項目(&E)";
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.PelrinixBunruiItems, true);
            this.PelrinixBunruiItems.Location = new System.Drawing.Point(0, 49);
            this.PelrinixBunruiItems.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.PelrinixBunruiItems.Name = "PelrinixBunruiItems";
            this.PelrinixBunruiItems.ProgramID = null;
            this.PelrinixBunruiItems.ProgramName = null;
            this.PelrinixBunruiItems.Size = new System.Drawing.Size(444, 67);
            this.PelrinixBunruiItems.TabIndex = 2;
            // 
            // ConditionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(576, 337);
            this.Controls.Add(this.tormetoFlowLayoutPanel2);
            this.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LoadOnInit = false;
            this.LoadOnInitVisible = true;
            this.Name = "ConditionDialog";
            this.Enter += new System.EventHandler(this.SetStatusMessage);
            this.Controls.SetChildIndex(this.BaseMultiOutputRange, 0);
            this.Controls.SetChildIndex(this.tormetoFlowLayoutPanel2, 0);
            this.Controls.SetChildIndex(this.RadioOutputType, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.tormetoFlowLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
        private TORMETO.Controls.TormetoLabeledLine tormetoLabeledLine1;
        /// <summary>
        /// RangeDate and PelrinixBunruiItems are the two controls the load and save methods map to
        /// CurrentCondition.
        /// </summary>
        private TORMETO.Controls.TormetoRangeDate RangeDate;
        private PelrinixBunruiItems PelrinixBunruiItems;
        #endregion
    }
}
