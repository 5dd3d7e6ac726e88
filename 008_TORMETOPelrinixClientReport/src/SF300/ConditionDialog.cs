/*
 * A report condition dialog that shows the controller's CurrentCondition in a date range and a
 * classification control, then writes the edited values back to it. OnCreateControl fills the
 * classification groups from the controller's three key lists and sets up the title list.
 * InitializeFormItemValues copies condition values into the controls, and RetrieveFormItemValues
 * copies them back. CheckErr and ClickOutputItemButton both complete and exchange the date range
 * before reading it. Reference-button lookups for product and EMS items are answered here, and all
 * other items go to the base dialog. The output-digit dialog edits the first condition and then
 * copies four digit settings to every condition.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.OutputCondition;
using TORMETO.Pelrinix.UIParts.Label;
using TORMETO.Pelrinix.UIParts.ListBox;
using TORMETO.ClientTemplates.OutputClients;

namespace TORMETO.Pelrinix.Client.Report.SF300
{
	/// <summary>
    /// 商品元帳データレポート条件指定画面
	/// </summary>
    internal class ConditionDialog : PelrinixReportConditionDialogBase
	{
        /// <summary>
        /// コントローラーの実体を取得します。
        /// </summary>
        private ReportController ReportController
        {
            // The cast throws InvalidCastException if the base holds a controller of another type,
            // so this dialog must be built with the SF300 ReportController.
            get { return (ReportController)base.ReportController; }
        }

        public ConditionDialog(ReportController controller)
            : base(controller)
        {
            // Creates the child controls, so it must run before any override touches RangeDate,
            // PelrinixBunruiItems or the list box.
            InitializeComponent();
		}

        private void ButtonTitle_Click(object sender, EventArgs e)
        {
            ClickTitleButton(this.PelrinixLabeledListBox);
        }

        private void PelrinixLabeledListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            SelectedIndexChangedTitlesLabeledListBox(this.PelrinixLabeledListBox);
        }

        #region private functions

        private void ButtonOutputItem_Click(object sender, EventArgs e)
        {
            ClickOutputItemButton();
        }

        #endregion

        //コントロール初期化
        protected override void OnCreateControl()
        {
            //分類項目
            PelrinixBunruiItems.AddItemGoto(ReportController.Key1IDList, ReportController.SysInfo);
            // Each key ID list feeds its own group of the classification control, together with
            // SysInfo.
            PelrinixBunruiItems.AddItemBetu(ReportController.Key2IDList, ReportController.SysInfo);
            PelrinixBunruiItems.AddItemBunrui3(ReportController.Key3IDList, ReportController.SysInfo);

            PelrinixBunruiItems.ProgramID = ReportController.ClientInfo.ProgramId;     // Ver.2013.11 仕入の代わりにプログラムId指定

            // タイトル名の表示
            TitleNameSet(this.PelrinixLabeledListBox);
            base.OnCreateControl();
        }

        /// <summary>
        /// 表示時に各項目を設定します。
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            // The base values are set first, then the date range and the classification selections
            // are loaded from CurrentCondition.
            base.InitializeFormItemValues();

            //集計条件
            RangeDate.CalendarStyle = ReportController.SysInfo.Nengo;
            RangeDate.FirstFocusItem = ReportController.InputDateSetting.FirstFocusCondition;
            // Both ends are integer dates taken from CalcDateFrom and CalcDateTo.
            RangeDate.FromIntDate = ReportController.CurrentCondition.CalcDateFrom;
            RangeDate.ToIntDate = ReportController.CurrentCondition.CalcDateTo;

            //分類項目
            PelrinixBunruiItems.SelectIDGoto = ReportController.CurrentCondition.Key1;
            // Key1 and Key2 map to SelectIDGoto and SelectIDBetu, and RetrieveFormItemValues
            // writes the same pair back.
            PelrinixBunruiItems.SelectIDBetu = ReportController.CurrentCondition.Key2;
        }

        /// <summary>
        /// 表示データ・ファイル出力条件の入力データを取得し、各項目に設定します。
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            // The base values are read first, then this dialog's date range and classification
            // keys overwrite the matching CurrentCondition fields.
            base.RetrieveFormItemValues();

            //集計条件
            ReportController.CurrentCondition.CalcDateFrom = RangeDate.FromIntDate;
            ReportController.CurrentCondition.CalcDateTo = RangeDate.ToIntDate;

            //分類項目
            ReportController.CurrentCondition.Key1 = PelrinixBunruiItems.SelectIDGoto;
            ReportController.CurrentCondition.Key2 = PelrinixBunruiItems.SelectIDBetu;
        }

        protected override bool CheckErr()
        {
            // The date range is completed and exchanged before the base validation runs, so the
            // check sees the finished range and not a half-typed one.
            RangeDate.CompleteCurrent();
            RangeDate.Exchange();

            return base.CheckErr();
        }

        /// <summary>
        /// 入力支援画面から戻ったときの処理（対象となるコードセットボタンが押下された場合に発生）です。
        /// </summary>
        /// <param name="pelrinixRefDialog">入力支援画面</param>
        /// <param name="e"></param>
        protected override void OnRangeCodeSetClickReferButton(PelrinixRefController pelrinixRefDialog, RefDataEventArgs e)
        {
            //商品マスタ
            if (e.KomokuID == KomokuID.Syohin)
            {
                // Opens the product lookup on the clicked reference button and starts it at
                // e.InitializeCode.
                PelrinixRefResult<BESakuinSms> result = pelrinixRefDialog.ShowSms(BaseMultiOutputRange, e.ReferButton, SakuinSystemType.Pelrinix, SakuinMasterTypeSms.Syohin, OnOffType.Off, string.Empty, e.InitializeCode);
                // The lookup's status goes back through e so the caller knows how the lookup
                // closed.
                e.DialogResult = result.DialogStatus;
                // A code is written into the clicked control only when the lookup returned a
                // record.
                if (result.Target != null)
                {
                    SetCodeText(e.ClickControl, result.Target.SyohinCode);
                }
                // Returning here keeps the base handler from answering the same click a second
                // time.
                return;
            }
            //荷姿マスタ（EMS区分）
            if (e.KomokuID == KomokuID.EMSKubun || e.KomokuID == KomokuID.EMSKubunTo)
            {
                PelrinixRefResult<BEEMS> result = pelrinixRefDialog.ShowEms(BaseMultiOutputRange, e.ReferButton, EmsId.EMSSyohin, e.InitializeCode);
                e.DialogResult = result.DialogStatus;
                if (result.Target != null)
                {
                    SetCodeText(e.ClickControl, result.Target.ems_kbn);
                }
                return;
            }
            //標準共通処理に回す
            base.OnRangeCodeSetClickReferButton(pelrinixRefDialog, e);
        }

        /// <summary>
        /// メッセージフィールドのメッセージを動的に変更します。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void SetStatusMessage(object sender, EventArgs e)
        {
            // The base message is set first, and then it is cleared when focus enters the title
            // list or the date range.
            base.SetStatusMessage(sender, e);

            if (sender.Equals(this.PelrinixLabeledListBox))
            {
                this.StatusMessage = "";
            }
            else if(sender.Equals(RangeDate))
            {
                this.StatusMessage = "";
            }
        }

        /// <summary>
        /// 出力項目ボタンを押下すると出力項目ダイアログを表示します。
        /// </summary>
        protected override void ClickOutputItemButton()
        {
            // Applies the same completion and exchange as CheckErr, so the retrieved dates are the
            // finished values.
            RangeDate.CompleteCurrent();
            RangeDate.Exchange();

            RetrieveFormItemValues();//xmlに書け出す前に入力された値がnullになるため

            // The item selection dialog is shown with this form as its owner.
            ReportController.ShowItemSelectDialog(this);
        }

        /// <summary>
        /// 出力桁数ボタンが押下された場合の処理
        /// </summary>
        protected override void OnClickButtonOutputDigit()
        {
            // First throws InvalidOperationException on an empty collection, so at least one
            // condition must exist; only the first condition seeds the dialog.
            BESF300Condition outputCondition = ReportController.ConditionCollection.First();
            var controller = new OutputDigitsDialogController(outputCondition, ReportController.SysInfo);
            using (var dialog = new PelrinixOutputDigitsDialog(controller))
            {
                // On any result other than OK the method returns and no condition is changed; the
                // controller still holds the edited values after the dialog is disposed.
                if (dialog.ShowDialog(this) != DialogResult.OK) return;
            }
            (from condition in ReportController.ConditionCollection
                select condition).ToList().ForEach(condition =>
                {
                    // Every condition receives the same four values, so a collection of three
                    // conditions ends with three identical digit settings.
                    condition.SyohinMeiDisplayDigits = controller.Condition.SyohinMeiDisplayDigits;
                    condition.SyohinInfoWidthDigits = controller.Condition.SyohinInfoWidthDigits;
                    condition.SyohinMei2DisplayDigits = controller.Condition.SyohinMei2DisplayDigits;
                    condition.KikakuKatabanDisplayDigits = controller.Condition.KikakuKatabanDisplayDigits;
                });
        }

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose( bool disposing )
		{
			// components is disposed only on an explicit dispose and only when it is not null; the
			// base dispose always runs afterwards.
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
        private void InitializeComponent()
        {
            this.PelrinixLabeledListBox = new PelrinixLabeledListBox();
            this.PelrinixBunruiItems = new PelrinixBunruiItems();
            this.ButtonTitle = new TormetoButton();
            this.tormetoFlowLayoutPanel2 = new TormetoFlowLayoutPanel();
            this.LineAggregate = new TormetoLabeledLine();
            this.RangeDate = new TormetoRangeDate();
            this.tormetoPanel1 = new TormetoPanel();
            this.ButtonOutputItem = new TormetoButton();
            this.tormetoFlowLayoutPanel1 = new TormetoFlowLayoutPanel();
            this.tormetoFlowLayoutPanel2.SuspendLayout();
            this.tormetoPanel1.SuspendLayout();
            this.tormetoFlowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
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
            this.BaseMultiOutputRange.Location = new System.Drawing.Point(12, 226);
            this.BaseMultiOutputRange.Size = new System.Drawing.Size(600, 92);
            this.RadioOutputType.Location = new System.Drawing.Point(12, 9);
            this.RadioOutputType.Size = new System.Drawing.Size(603, 39);
            this.RadioOutputType.YMargin = 6;
            this.RadioOutputType.Enter += new System.EventHandler(this.SetStatusMessage);
            this.ButtonOK.Location = new System.Drawing.Point(366, 328);
            this.ButtonCancel.Location = new System.Drawing.Point(462, 328);
            this.ButtonHelp.Location = new System.Drawing.Point(540, 328);
            
            // 
            // PelrinixLabeledListBox
            // 
            this.PelrinixLabeledListBox.DisplayHeightItemCount = 10;
            this.PelrinixLabeledListBox.LabelBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.PelrinixLabeledListBox.LabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.PelrinixLabeledListBox.ListBoxBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.PelrinixLabeledListBox.ListBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.PelrinixLabeledListBox.ListBoxHeight = 124;
            this.PelrinixLabeledListBox.Location = new System.Drawing.Point(0, 0);
            this.PelrinixLabeledListBox.Margin = new System.Windows.Forms.Padding(0);
            this.PelrinixLabeledListBox.MaxTextLength = 30;
            this.PelrinixLabeledListBox.Name = "PelrinixLabeledListBox";
            this.PelrinixLabeledListBox.Size = new System.Drawing.Size(180, 144);
            this.PelrinixLabeledListBox.TabIndex = 0;
            this.PelrinixLabeledListBox.SelectedIndexChanged += new System.EventHandler(this.PelrinixLabeledListBox_SelectedIndexChanged);
            this.PelrinixLabeledListBox.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // PelrinixBunruiItems
            // 
            this.PelrinixBunruiItems.ControlProp.TitleText1 = "毎";
            this.PelrinixBunruiItems.ControlProp.TitleText2 = "別";
            this.PelrinixBunruiItems.ControlProp.TitleText3 = "別集計";
            this.PelrinixBunruiItems.ControlProp.TitleText4 = "";
            this.PelrinixBunruiItems.ControlText = "分類項目(&E)";
            this.PelrinixBunruiItems.KomokuItem = 3;
            this.PelrinixBunruiItems.Location = new System.Drawing.Point(0, 49);
            this.PelrinixBunruiItems.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.PelrinixBunruiItems.Name = "PelrinixBunruiItems";
            this.PelrinixBunruiItems.ProgramID = null;
            this.PelrinixBunruiItems.ProgramName = null;
            this.PelrinixBunruiItems.Size = new System.Drawing.Size(284, 66);
            this.PelrinixBunruiItems.TabIndex = 2;
            this.PelrinixBunruiItems.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // ButtonTitle
            // 
            this.ButtonTitle.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.ButtonTitle.Location = new System.Drawing.Point(24, 31);
            this.ButtonTitle.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.ButtonTitle.MaxTextLength = 16;
            this.ButtonTitle.Name = "ButtonTitle";
            this.ButtonTitle.Size = new System.Drawing.Size(96, 22);
            this.ButtonTitle.TabIndex = 1;
            this.ButtonTitle.TabStop = false;
            this.ButtonTitle.Text = "タイトル名(&Z)...";
            this.ButtonTitle.UseVisualStyleBackColor = true;
            this.ButtonTitle.Click += new System.EventHandler(this.ButtonTitle_Click);
            // 
            // tormetoFlowLayoutPanel2
            // 
            this.tormetoFlowLayoutPanel2.Controls.Add(this.LineAggregate);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.RangeDate);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.PelrinixBunruiItems);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.tormetoPanel1);
            this.tormetoFlowLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoFlowLayoutPanel2, true);
            this.tormetoFlowLayoutPanel2.Location = new System.Drawing.Point(191, 0);
            this.tormetoFlowLayoutPanel2.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            this.tormetoFlowLayoutPanel2.Size = new System.Drawing.Size(412, 171);
            this.tormetoFlowLayoutPanel2.TabIndex = 1;
            // 
            // LineAggregate
            // 
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.LineAggregate, true);
            this.LineAggregate.ForeColor = System.Drawing.Color.Blue;
            this.LineAggregate.Location = new System.Drawing.Point(3, 0);
            this.LineAggregate.Margin = new System.Windows.Forms.Padding(3, 0, 3, 1);
            this.LineAggregate.Name = "LineAggregate";
            this.LineAggregate.Size = new System.Drawing.Size(409, 20);
            this.LineAggregate.TabIndex = 0;
            this.LineAggregate.Text = "集計条件(&A)";
            this.LineAggregate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
            this.RangeDate.MaxLabelLength = 8;
            this.RangeDate.Name = "RangeDate";
            this.RangeDate.RangeGroupBoxText = "振替日";
            this.RangeDate.RangeGroupBoxVisible = false;
            this.RangeDate.Size = new System.Drawing.Size(354, 20);
            this.RangeDate.TabIndex = 1;
            this.RangeDate.EnterFrom += new System.EventHandler(this.SetStatusMessage);
            this.RangeDate.EnterTo += new System.EventHandler(this.SetStatusMessage);
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Controls.Add(this.ButtonOutputItem);
            this.tormetoPanel1.Controls.Add(this.ButtonTitle);
            this.tormetoPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.tormetoPanel1, true);
            this.tormetoFlowLayoutPanel2.SetTopBlank(this.tormetoPanel1, 1);
            this.tormetoPanel1.Location = new System.Drawing.Point(283, 59);
            this.tormetoPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tormetoPanel1.Name = "tormetoPanel1";
            this.tormetoPanel1.Size = new System.Drawing.Size(120, 57);
            this.tormetoPanel1.TabIndex = 3;
            // 
            // ButtonOutputItem
            // 
            this.ButtonOutputItem.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.ButtonOutputItem.Location = new System.Drawing.Point(24, 3);
            this.ButtonOutputItem.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.ButtonOutputItem.MaxTextLength = 16;
            this.ButtonOutputItem.Name = "ButtonOutputItem";
            this.ButtonOutputItem.Size = new System.Drawing.Size(96, 22);
            this.ButtonOutputItem.TabIndex = 2;
            this.ButtonOutputItem.TabStop = false;
            this.ButtonOutputItem.Text = "出力項目(&Y)...";
            this.ButtonOutputItem.UseVisualStyleBackColor = true;
            this.ButtonOutputItem.Click += new System.EventHandler(this.ButtonOutputItem_Click);
            // 
            // tormetoFlowLayoutPanel1
            // 
            this.tormetoFlowLayoutPanel1.Controls.Add(this.PelrinixLabeledListBox);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoFlowLayoutPanel2);
            this.tormetoFlowLayoutPanel1.Location = new System.Drawing.Point(12, 57);
            this.tormetoFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
            this.tormetoFlowLayoutPanel1.Size = new System.Drawing.Size(603, 171);
            this.tormetoFlowLayoutPanel1.TabIndex = 1;
            // 
            // ConditionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 384);
            this.Controls.Add(this.tormetoFlowLayoutPanel1);
            this.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LoadOnInitVisible = true;
            this.Name = "ConditionDialog";
            this.OutputDigitButtonVisible = true;
            this.Controls.SetChildIndex(this.BaseMultiOutputRange, 0);
            this.Controls.SetChildIndex(this.RadioOutputType, 0);
            this.Controls.SetChildIndex(this.tormetoFlowLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.tormetoFlowLayoutPanel2.ResumeLayout(false);
            this.tormetoPanel1.ResumeLayout(false);
            this.tormetoFlowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
        

        #region private fields
        private IContainer components;
        private PelrinixLabeledListBox PelrinixLabeledListBox;
        private PelrinixBunruiItems PelrinixBunruiItems;
        private TormetoButton ButtonTitle;
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
        private TormetoPanel tormetoPanel1;
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
        private TormetoLabeledLine LineAggregate;
        private TormetoRangeDate RangeDate;
        private TormetoButton ButtonOutputItem;
        #endregion
    }
}
