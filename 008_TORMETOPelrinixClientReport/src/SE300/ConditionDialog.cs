/*
 * Dialog where the user sets the report's conditions: a date range, the two classification-item
 * selections, a custom reference lookup, output items and display digits. OnCreateControl fills
 * the classification lists and picks the date-range label. InitializeFormItemValues copies the
 * controller's CurrentCondition into the controls, and RetrieveFormItemValues copies the edited
 * values back. The output-item and display-digit handlers read from or write to that shared
 * controller state.
 */
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts.Dialogs;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TORMETO.Pelrinix.Client.Report.SE300
{
	class ConditionDialog : PelrinixReportConditionDialogBase
	{
      private System.ComponentModel.IContainer components = null;
      private TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
      private TormetoLabeledLine tormetoLabeledLine1;
      private TormetoRangeDate RangeDate;
      private TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems PelrinixBunruiItems;
      private TormetoPanel tormetoPanel1;
      private TORMETO.Controls.TormetoButton ButtonOutputItem;

      /// <summary>
      /// Hides the base property with a typed view of the same controller, so this report's members
      /// can be used; the cast throws if the base holds a controller of another type.
      /// </summary>
      protected new ReportController ReportController
      {
          get { return (ReportController)base.ReportController; }
      }

      public ConditionDialog(ReportController controller)
          : base(controller)
      {
          this.InitializeComponent();
      }

      /// <summary>
      /// コントロール作成時の処理
      /// </summary>
      protected override void OnCreateControl()
      {
          //分類項目チェックリストの設定
          this.PelrinixBunruiItems.AddItemGoto(this.ReportController.Key1IDList, this.ReportController.SysInfo);
          this.PelrinixBunruiItems.AddItemBetu(this.ReportController.Key2IDList, this.ReportController.SysInfo);
          this.PelrinixBunruiItems.ProgramID = this.ReportController.ProgramId;
          this.PelrinixBunruiItems.ProgramName = this.ReportController.Caption;

          // For TorihikisakiUketori the date range is labelled with custody and return dates; for
          // any other value it keeps the shipping and return label, which is also the designer
          // default.
          if (this.ReportController.Torihikisaki == TORMETO.Pelrinix.BusinessEntity.KomokuID.TorihikisakiUketori)
          {
              this.RangeDate.RangeGroupBoxText = "預り日・戻し日";
          }
          else
          {
              this.RangeDate.RangeGroupBoxText = "出荷日・戻り日";
          }

          // Runs only after both lists, the program ID/name and the group box text have been set.
          base.OnCreateControl();
      }

      /// <summary>
      /// 画面表示データを初期化します。
      /// </summary>
      protected override void InitializeFormItemValues()
      {
          // The base runs first, then this dialog's own controls are loaded from CurrentCondition.
          base.InitializeFormItemValues();

          // The calendar style follows the system's Nengo setting.
          this.RangeDate.CalendarStyle = base.SysInfo.Nengo;
          this.RangeDate.FirstFocusItem = base.InputDateSetting.FirstFocusCondition;

          this.RangeDate.FromIntDate = this.ReportController.CurrentCondition.CalcDateFrom;
          this.RangeDate.ToIntDate = this.ReportController.CurrentCondition.CalcDateTo;

          this.PelrinixBunruiItems.SelectIDGoto = this.ReportController.CurrentCondition.Key1;
          this.PelrinixBunruiItems.SelectIDBetu = this.ReportController.CurrentCondition.Key2;
      }

      /// <summary>
      /// 画面入力データを収集・コントローラデータを更新する
      /// </summary>
      protected override void RetrieveFormItemValues()
      {

          base.RetrieveFormItemValues();

          // The pending edit is completed and Exchange runs before FromIntDate/ToIntDate are read,
          // so the stored range reflects the control's final state.
          this.RangeDate.CompleteCurrent();
          this.RangeDate.Exchange();

          this.ReportController.CurrentCondition.CalcDateFrom = this.RangeDate.FromIntDate;
          this.ReportController.CurrentCondition.CalcDateTo = this.RangeDate.ToIntDate;

          // Key1 and Key2 mirror SelectIDGoto and SelectIDBetu, the same pairing
          // InitializeFormItemValues uses in the other direction.
          this.ReportController.CurrentCondition.Key1 = this.PelrinixBunruiItems.SelectIDGoto;
          this.ReportController.CurrentCondition.Key2 = this.PelrinixBunruiItems.SelectIDBetu;

      }

      /// <summary>
      /// 範囲指定の参照ボタンが押された時の処理
      /// </summary>
      /// <param name="pelrinixRefDialog">共通参照コントローラ</param>
      /// <param name="e">イベント発生時イベントデータ</param>
      protected override void OnRangeCodeSetClickReferButton(TORMETO.Pelrinix.Common.PelrinixRefController pelrinixRefDialog, TORMETO.Pelrinix.UIParts.OutputCondition.RefDataEventArgs e)
      {
          // Only FurikomiGroup uses the custom lookup here; every other item goes to the base
          // handler.
          if (e.KomokuID == KomokuID.FurikomiGroup)
          {
              //振込グループ参照
              var ret = pelrinixRefDialog.ShowSms(this.BaseMultiOutputRange, e.ReferButton, SakuinSystemType.Kanri, SakuinMasterTypeSms.Furikomi, OnOffType.Off, "", e.InitializeCode);
              // The lookup's status is always passed back through e, but the code text is written
              // only when a target was returned.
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
      /// 出力項目ボタンの処理
      /// </summary>
      protected override void ClickOutputItemButton()
      {
          // RetrieveFormItemValues below also calls CompleteCurrent and Exchange, so these run
          // twice on this path.
          this.RangeDate.CompleteCurrent();
          this.RangeDate.Exchange();

          this.RetrieveFormItemValues();
          // The item selection dialog opens after CurrentCondition has been updated, with this
          // dialog as its owner.
          this.ReportController.ShowItemSelectDialog(this);
      }

      /// <summary>
      /// 表示桁設定ボタンが押されたとき
      /// </summary>
      protected override void OnClickButtonOutputDigit()
      {
          // LINQ First throws InvalidOperationException on an empty collection. The digits dialog
          // edits a controller built from this first condition only.
          BESE300Condition firstCondition = this.ReportController.ConditionCollection.First();

          var controller = new OutputDigitsDialogController(firstCondition, this.ReportController.SysInfo);
          using (var dialog = new PelrinixOutputDigitsDialog(controller))
          {
              // On anything but OK the method returns and no condition is changed. The using block
              // disposes the dialog before the values are copied.
              if (dialog.ShowDialog(this) != DialogResult.OK)  // [F5:キャンセル]
              {
                  return;
              }
          }

          // ConditionCollectionは複数なし
          this.ReportController.ConditionCollection.ForEach(delegate(BESE300Condition condition)
          {
              condition.TorihikisakiDisplayDigits = controller.Condition.TorihikisakiDisplayDigits;
              condition.TorihikisakiWidthDigits = controller.Condition.TorihikisakiWidthDigits;
              condition.SyohinMeiDisplayDigits = controller.Condition.SyohinMeiDisplayDigits;
              condition.SyohinInfoWidthDigits = controller.Condition.SyohinInfoWidthDigits;
              condition.SyohinMei2DisplayDigits = controller.Condition.SyohinMei2DisplayDigits;
              condition.KikakuKatabanDisplayDigits = controller.Condition.KikakuKatabanDisplayDigits;
          });

      }


      private void ButtonOutputItem_Click(object sender, EventArgs e)
      {
          // Wired to ButtonOutputItem.Click in InitializeComponent.
          this.ClickOutputItemButton();
      }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose( bool disposing )
        {
            // Only the designer container is disposed here; base.Dispose runs in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.tormetoFlowLayoutPanel2 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.tormetoLabeledLine1 = new TORMETO.Controls.TormetoLabeledLine();
            this.RangeDate = new TORMETO.Controls.TormetoRangeDate();
            this.PelrinixBunruiItems = new TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems();
            this.tormetoPanel1 = new TORMETO.Controls.TormetoPanel();
            this.ButtonOutputItem = new TORMETO.Controls.TormetoButton();
            this.tormetoFlowLayoutPanel2.SuspendLayout();
            this.tormetoPanel1.SuspendLayout();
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
            this.BaseMultiOutputRange.Location = new System.Drawing.Point(12, 180);
            this.BaseMultiOutputRange.Size = new System.Drawing.Size(552, 92);
            // 
            // RadioOutputType
            // 
            this.RadioOutputType.Size = new System.Drawing.Size(552, 39);
            this.RadioOutputType.YMargin = 6;
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(318, 284);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(414, 284);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(492, 284);
            // 
            // tormetoFlowLayoutPanel2
            // 
            this.tormetoFlowLayoutPanel2.AutoSize = true;
            this.tormetoFlowLayoutPanel2.Controls.Add(this.tormetoLabeledLine1);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.RangeDate);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.PelrinixBunruiItems);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.tormetoPanel1);
            this.tormetoFlowLayoutPanel2.Location = new System.Drawing.Point(12, 59);
            this.tormetoFlowLayoutPanel2.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            this.tormetoFlowLayoutPanel2.Size = new System.Drawing.Size(555, 115);
            this.tormetoFlowLayoutPanel2.TabIndex = 0;
            // 
            // tormetoLabeledLine1
            // 
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.tormetoLabeledLine1, true);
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
            this.RangeDate.ClientProcess = null;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.RangeDate, true);
            this.RangeDate.Holidays = null;
            this.RangeDate.Location = new System.Drawing.Point(6, 21);
            this.RangeDate.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.RangeDate.MaxLabelLength = 16;
            this.RangeDate.Name = "RangeDate";
            this.RangeDate.RangeGroupBoxText = "出荷日・戻り日";
            this.RangeDate.RangeGroupBoxVisible = false;
            this.RangeDate.Size = new System.Drawing.Size(402, 20);
            this.RangeDate.TabIndex = 1;
            // 
            // PelrinixBunruiItems
            // 
            this.PelrinixBunruiItems.ControlProp.TitleText1 = "毎";
            this.PelrinixBunruiItems.ControlProp.TitleText2 = "別明細";
            this.PelrinixBunruiItems.ControlProp.TitleText3 = "";
            this.PelrinixBunruiItems.ControlProp.TitleText4 = "";
            this.PelrinixBunruiItems.ControlText = "分類項目(&E)";
            this.PelrinixBunruiItems.Location = new System.Drawing.Point(0, 49);
            this.PelrinixBunruiItems.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.PelrinixBunruiItems.Name = "PelrinixBunruiItems";
            this.PelrinixBunruiItems.ProgramID = null;
            this.PelrinixBunruiItems.ProgramName = "預り品一覧表";
            this.PelrinixBunruiItems.Size = new System.Drawing.Size(439, 63);
            this.PelrinixBunruiItems.TabIndex = 2;
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Controls.Add(this.ButtonOutputItem);
            this.tormetoPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tormetoPanel1.Location = new System.Drawing.Point(441, 43);
            this.tormetoPanel1.Name = "tormetoPanel1";
            this.tormetoPanel1.Size = new System.Drawing.Size(111, 69);
            this.tormetoPanel1.TabIndex = 3;
            // 
            // ButtonOutputItem
            // 
            this.ButtonOutputItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonOutputItem.Location = new System.Drawing.Point(10, 47);
            this.ButtonOutputItem.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.ButtonOutputItem.MaxTextLength = 16;
            this.ButtonOutputItem.Name = "ButtonOutputItem";
            this.ButtonOutputItem.Size = new System.Drawing.Size(96, 22);
            this.ButtonOutputItem.TabIndex = 0;
            this.ButtonOutputItem.TabStop = false;
            this.ButtonOutputItem.Text = "出力項目(&Y)...";
            this.ButtonOutputItem.UseVisualStyleBackColor = true;
            this.ButtonOutputItem.Click += new System.EventHandler(this.ButtonOutputItem_Click);
            // 
            // ConditionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(576, 340);
            this.Controls.Add(this.tormetoFlowLayoutPanel2);
            this.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LoadOnInit = false;
            this.LoadOnInitVisible = true;
            this.Name = "ConditionDialog";
            this.OutputDigitButtonVisible = true;
            this.Controls.SetChildIndex(this.BaseMultiOutputRange, 0);
            this.Controls.SetChildIndex(this.tormetoFlowLayoutPanel2, 0);
            this.Controls.SetChildIndex(this.RadioOutputType, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.tormetoFlowLayoutPanel2.ResumeLayout(false);
            this.tormetoPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
