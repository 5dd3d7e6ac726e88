/*
 * Condition dialog for one report: the user picks a saved condition title, a date range, a
 * grouping item (Key1) and a breakdown item (Key2), plus code ranges. When the control is created,
 * the title list is filled from the controller's ConditionCollection and the grouping and
 * breakdown choices from Key1IDList and Key2IDList. InitializeFormItemValues copies
 * CurrentCondition into the controls, and RetrieveFormItemValues writes the control values back
 * into it. CheckErr commits and exchanges the date range before the base validation runs.
 * Reference buttons for Part and Item open their own lookup dialogs; every other item goes to the
 * base handler.
 */
namespace TORMETO.Pelrinix.Client.Report.S2500
{
    #region namespace
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using TORMETO.BaseFramework;
    using TORMETO.Pelrinix.BusinessEntity;
    using TORMETO.Pelrinix.Common;
    using TORMETO.Pelrinix.UIParts;
    using TORMETO.Pelrinix.UIParts.ListBox;
    using TORMETO.Pelrinix.UIParts.OutputCondition;
    using TORMETO.Controls;
    #endregion

    /// <summary>
    /// 条件指定ダイアログ
    /// </summary>
    internal class ConditionDialog : PelrinixReportConditionDialogBase
    {
        #region プロパティ
        /// <summary>
        /// レポートコントローラの派生クラスを取得します。
        /// </summary>
        protected ReportController ReportController
        {
            // The constructor only accepts a ReportController and passes it to the base. This cast
            // throws InvalidCastException if the base ever holds a controller of another type.
            get { return (ReportController)base.ReportController; }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ定義です。
        /// </summary>
        /// <param name="controller">レポートコントローラ</param>
        public ConditionDialog(ReportController controller)
            : base(controller)
        {
            // デザイナを使用して作成したコントロールの初期化
            InitializeComponent();

            // サイズ調整
            this.tormetoFlowLayoutPanel2.AutoSize = true;
        }
        #endregion

        #region イベントハンドラ

        /// <summary>
        /// タイトル設定ボタンクリック。
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベント発生時引数</param>
        private void ButtonTitle_Click(object sender, EventArgs e)
        {
            // The title list box is passed in so that the shared base handler works on this
            // dialog's list.
            this.ClickTitleButton(this.PelrinixLabeledListBox);
        }

        /// <summary>
        /// フォーマット設定ボタンクリック。
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベント発生時引数</param>
        private void ButtonOutputItem_Click(object sender, EventArgs e)
        {
            // Handling is left entirely to the base class.
            this.ClickOutputItemButton();
        }

        /// <summary>
        /// タイトルリストボックス選択インデックス変更時。
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベント発生時引数</param>
        private void PelrinixLabeledListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps the base class in step with the newly selected title.
            this.SelectedIndexChangedTitlesLabeledListBox(this.PelrinixLabeledListBox);
        }

        #endregion

        #region オーバーライドメソッド
        /// <summary>
        /// 初期化処理を行います。
        /// </summary>
        protected override void OnCreateControl()
        {

            // グルーピング
            this.PelrinixBunruiItems.AddItemGoto(this.ReportController.Key1IDList, this.ReportController.SysInfo);

            // 内訳
            this.PelrinixBunruiItems.AddItemBetu(this.ReportController.Key2IDList, this.ReportController.SysInfo);

            // プログラムＩＤおよびプログラム名を設定
            this.PelrinixBunruiItems.ProgramID = this.ReportController.ProgramId;
            // The caption is used as the program name.
            this.PelrinixBunruiItems.ProgramName = this.ReportController.Caption;

            // Clearing first leaves exactly one entry per condition, in ConditionCollection order.
            // That order is what lets TitleNo below act as a list index.
            this.PelrinixLabeledListBox.ListBoxItems.Clear();
            // Only the Title of each condition entity is shown.
            this.PelrinixLabeledListBox.ListBoxItems.AddRange(this.ReportController.ConditionCollection.Select(entity => entity.Title).ToArray());

            // TitleNo must fall inside the list. For example, with 3 conditions it must be 0, 1 or
            // 2.
            this.PelrinixLabeledListBox.SelectedIndex = (int)this.ReportController.TitleNo;

            // Replaces the designer's GengouOnly style with the era setting from SysInfo.
            this.RangeDate.CalendarStyle = this.ReportController.SysInfo.Nengo;
            // Sets the first focus item from the controller's InputDateSetting.
            this.RangeDate.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;

            // The base call runs last, after the lists and date settings are in place.
            base.OnCreateControl();
        }

        /// <summary>
        /// 汎用範囲指定の「範囲」参照ボタン押下時の処理
        /// </summary>
        /// <param name="pelrinixRefDialog">PCA共通 参照ダイアログコントローラ</param>
        /// <param name="e">参照ボタン押下イベント引数</param>
        protected override void OnRangeCodeSetClickReferButton(PelrinixRefController pelrinixRefDialog, RefDataEventArgs e)
        {
            //注番の場合
            if (e.KomokuID == KomokuID.Part)
            {
                // Part codes use the ShowPar lookup with OnOffType.Off, an empty string and the
                // code already typed as the starting value.
                var part = pelrinixRefDialog.ShowPar(this.BaseMultiOutputRange, e.ReferButton, OnOffType.Off, string.Empty, e.InitializeCode);
                // The dialog status is passed back whether or not a row was chosen.
                e.DialogResult = part.DialogStatus;
                // A null Target means nothing was picked, so the code text is left as it was.
                if (part.Target != null)
                {
                    // The product code of the chosen part is written into the field that was
                    // clicked.
                    SetCodeText(e.ClickControl, part.Target.SeihinCode);
                }
                // Returning here keeps the base handler from opening a second lookup.
                return;
            }
            // 商品の場合
            else if (e.KomokuID == KomokuID.Item)
            {
                // Item codes use the ShowSms lookup with the Syohin index system and master types.
                var sms = pelrinixRefDialog.ShowSms(this.BaseMultiOutputRange, e.ReferButton, SakuinSystemType.Syohin, SakuinMasterTypeSms.Syouhin, OnOffType.Off, string.Empty, e.InitializeCode);
                e.DialogResult = sms.DialogStatus;
                if (sms.Target != null)
                {
                    // The chosen item's code is written into the field that was clicked.
                    SetCodeText(e.ClickControl, sms.Target.SyohinCode);
                }
                return;
            }

            // 上記以外は基本処理
            base.OnRangeCodeSetClickReferButton(pelrinixRefDialog, e);
        }

        /// <summary>
        /// コードの入れ替えが必要かの判断(範囲が正しいかの判断)
        /// </summary>
        /// <returns>エラーがあった場合はTrue、無い場合はFalse。</returns>
        protected override bool CheckErr()
        {
            // Commits any date text still being typed, so that Exchange and the base check see the
            // final values.
            this.RangeDate.CompleteCurrent();
            // Exchange is called before the base check runs.
            this.RangeDate.Exchange();
            // True means an error was found, as the summary states.
            return base.CheckErr();
        }

        /// <summary>
        /// フォーム入力項目の初期化処理を行います。
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            // 基本処理
            base.InitializeFormItemValues();

            // 日付の開始
            this.RangeDate.FromIntDate = this.ReportController.CurrentCondition.CalcDateFrom;
            // 日付の終了
            this.RangeDate.ToIntDate = this.ReportController.CurrentCondition.CalcDateTo;

            // 分類項目：グルーピング項目
            this.PelrinixBunruiItems.SelectIDGoto = this.ReportController.CurrentCondition.Key1;
            // 分類項目：内訳項目
            this.PelrinixBunruiItems.SelectIDBetu = this.ReportController.CurrentCondition.Key2;
        }

        /// <summary>
        /// コントロールの入力内容を取得します。
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            // 基本処理
            base.RetrieveFormItemValues();

            // 日付の取得
            this.RangeDate.CompleteCurrent();
            // The CompleteCurrent call above makes sure dates that are still being typed are
            // saved.
            this.ReportController.CurrentCondition.CalcDateFrom = this.RangeDate.FromIntDate;
            this.ReportController.CurrentCondition.CalcDateTo = this.RangeDate.ToIntDate;
            // Key1 and Key2 mirror the two assignments in InitializeFormItemValues, so a condition
            // makes a full round trip.
            this.ReportController.CurrentCondition.Key1 = this.PelrinixBunruiItems.SelectIDGoto;
            this.ReportController.CurrentCondition.Key2 = this.PelrinixBunruiItems.SelectIDBetu;
        }

        /// <summary>
        /// ステータスバーにメッセージを表示します。
        /// </summary>
        /// <param name="sender">イベント発行元情報</param>
        /// <param name="e">イベント時引数</param>
        protected override void SetStatusMessage(object sender, System.EventArgs e)
        {
            // Only delegates to the base; the overridden method is still wired to the Enter events
            // of several controls.
            base.SetStatusMessage(sender, e);
        }
        #endregion

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // The null check guards the case where no designer component container was created.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // The base Dispose runs in every case.
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.PelrinixLabeledListBox = new TORMETO.Pelrinix.UIParts.ListBox.PelrinixLabeledListBox();
            this.PelrinixBunruiItems = new TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems();
            this.ButtonOutputItem = new TORMETO.Controls.TormetoButton();
            this.ButtonTitle = new TORMETO.Controls.TormetoButton();
            this.tormetoFlowLayoutPanel2 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.tormetoLabeledLine1 = new TORMETO.Controls.TormetoLabeledLine();
            this.RangeDate = new TORMETO.Controls.TormetoRangeDate();
            this.tormetoPanel1 = new TORMETO.Controls.TormetoPanel();
            this.tormetoFlowLayoutPanel1 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.tormetoFlowLayoutPanel2.SuspendLayout();
            this.tormetoPanel1.SuspendLayout();
            this.tormetoFlowLayoutPanel1.SuspendLayout();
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
            this.BaseMultiOutputRange.Size = new System.Drawing.Size(599, 92);
            this.RadioOutputType.Size = new System.Drawing.Size(599, 39);
            this.RadioOutputType.YMargin = 6;
            this.RadioOutputType.Enter += new System.EventHandler(this.SetStatusMessage);
            this.ButtonOK.Location = new System.Drawing.Point(362, 281);
            this.ButtonCancel.Location = new System.Drawing.Point(458, 281);
            this.ButtonHelp.Location = new System.Drawing.Point(536, 281);
            // 
            // PelrinixLabeledListBox
            // 
            this.PelrinixLabeledListBox.DisplayHeightItemCount = 7;
            this.PelrinixLabeledListBox.LabelBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.PelrinixLabeledListBox.LabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.PelrinixLabeledListBox.ListBoxBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.PelrinixLabeledListBox.ListBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.PelrinixLabeledListBox.ListBoxHeight = 88;
            this.PelrinixLabeledListBox.Location = new System.Drawing.Point(0, 0);
            this.PelrinixLabeledListBox.Margin = new System.Windows.Forms.Padding(0);
            this.PelrinixLabeledListBox.MaxTextLength = 30;
            this.PelrinixLabeledListBox.Name = "PelrinixLabeledListBox";
            this.PelrinixLabeledListBox.Size = new System.Drawing.Size(180, 108);
            this.PelrinixLabeledListBox.TabIndex = 0;
            this.PelrinixLabeledListBox.SelectedIndexChanged += new System.EventHandler(this.PelrinixLabeledListBox_SelectedIndexChanged);
            this.PelrinixLabeledListBox.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // PelrinixBunruiItems
            // 
            this.PelrinixBunruiItems.ControlProp.TitleText1 = "毎";
            this.PelrinixBunruiItems.ControlProp.TitleText2 = "別明細";
            this.PelrinixBunruiItems.ControlProp.TitleText3 = "";
            this.PelrinixBunruiItems.ControlProp.TitleText4 = "";
            this.PelrinixBunruiItems.ControlText = "分類項目(&E)";
            this.PelrinixBunruiItems.Location = new System.Drawing.Point(0, 48);
            this.PelrinixBunruiItems.Margin = new System.Windows.Forms.Padding(0, 9, 2, 2);
            this.PelrinixBunruiItems.Name = "PelrinixBunruiItems";
            this.PelrinixBunruiItems.ProgramID = null;
            this.PelrinixBunruiItems.ProgramName = null;
            this.PelrinixBunruiItems.SelectIDBetu = TORMETO.Pelrinix.BusinessEntity.KomokuID.None;
            this.PelrinixBunruiItems.SelectIDBunrui3 = TORMETO.Pelrinix.BusinessEntity.KomokuID.None;
            this.PelrinixBunruiItems.SelectIDBunrui4 = TORMETO.Pelrinix.BusinessEntity.KomokuID.None;
            this.PelrinixBunruiItems.SelectIDGoto = TORMETO.Pelrinix.BusinessEntity.KomokuID.None;
            this.PelrinixBunruiItems.Size = new System.Drawing.Size(297, 63);
            this.PelrinixBunruiItems.TabIndex = 3;
            this.PelrinixBunruiItems.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // ButtonOutputItem
            // 
            this.ButtonOutputItem.Location = new System.Drawing.Point(14, 0);
            this.ButtonOutputItem.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.ButtonOutputItem.MaxTextLength = 16;
            this.ButtonOutputItem.Name = "ButtonOutputItem";
            this.ButtonOutputItem.Size = new System.Drawing.Size(96, 22);
            this.ButtonOutputItem.TabIndex = 0;
            this.ButtonOutputItem.TabStop = false;
            this.ButtonOutputItem.Text = "出力項目(&Y)...";
            this.ButtonOutputItem.UseVisualStyleBackColor = true;
            this.ButtonOutputItem.Click += new System.EventHandler(this.ButtonOutputItem_Click);
            // 
            // ButtonTitle
            // 
            this.ButtonTitle.Location = new System.Drawing.Point(14, 27);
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
            this.tormetoFlowLayoutPanel2.AutoSize = false;
            this.tormetoFlowLayoutPanel2.Controls.Add(this.tormetoLabeledLine1);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.RangeDate);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.PelrinixBunruiItems);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.tormetoPanel1);
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoFlowLayoutPanel2, true);
            this.tormetoFlowLayoutPanel2.Location = new System.Drawing.Point(191, 0);
            this.tormetoFlowLayoutPanel2.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            this.tormetoFlowLayoutPanel2.Size = new System.Drawing.Size(411, 113);
            this.tormetoFlowLayoutPanel2.TabIndex = 1;
            // 
            // tormetoLabeledLine1
            // 
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.tormetoLabeledLine1, true);
            this.tormetoLabeledLine1.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabeledLine1.Location = new System.Drawing.Point(3, 0);
            this.tormetoLabeledLine1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.tormetoLabeledLine1.Name = "tormetoLabeledLine1";
            this.tormetoLabeledLine1.Size = new System.Drawing.Size(405, 20);
            this.tormetoLabeledLine1.TabIndex = 0;
            this.tormetoLabeledLine1.Text = "集計条件(&A)";
            this.tormetoLabeledLine1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // RangeDate
            // 
            this.RangeDate.AllowEmpty = true;
            this.RangeDate.AutoTopMargin = false;
            this.RangeDate.CalendarStyle = TORMETO.Controls.CalendarStyle.GengouOnly;
            this.RangeDate.ClientProcess = null;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.RangeDate, true);
            this.RangeDate.Holidays = null;
            this.RangeDate.Location = new System.Drawing.Point(6, 20);
            this.RangeDate.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.RangeDate.MaxLabelLength = 8;
            this.RangeDate.Name = "RangeDate";
            this.RangeDate.RangeGroupBoxText = "出荷日";
            this.RangeDate.RangeGroupBoxVisible = false;
            this.RangeDate.Size = new System.Drawing.Size(386, 20);
            this.RangeDate.TabIndex = 1;
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tormetoPanel1.Controls.Add(this.ButtonOutputItem);
            this.tormetoPanel1.Controls.Add(this.ButtonTitle);
            this.tormetoPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.tormetoPanel1, true);
            this.tormetoPanel1.Location = new System.Drawing.Point(298, 48);
            this.tormetoPanel1.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.tormetoPanel1.Name = "tormetoPanel1";
            this.tormetoPanel1.Size = new System.Drawing.Size(110, 61);
            this.tormetoPanel1.TabIndex = 5;
            // 
            // tormetoFlowLayoutPanel1
            // 
            this.tormetoFlowLayoutPanel1.AutoSize = true;
            this.tormetoFlowLayoutPanel1.Controls.Add(this.PelrinixLabeledListBox);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoFlowLayoutPanel2);
            this.tormetoFlowLayoutPanel1.Location = new System.Drawing.Point(12, 60);
            this.tormetoFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
            this.tormetoFlowLayoutPanel1.Size = new System.Drawing.Size(602, 113);
            this.tormetoFlowLayoutPanel1.TabIndex = 1;
            // 
            // ConditionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(620, 337);
            this.Controls.Add(this.tormetoFlowLayoutPanel1);
            this.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LoadOnInit = false;
            this.LoadOnInitVisible = true;
            this.Name = "ConditionDialog";
            this.Controls.SetChildIndex(this.BaseMultiOutputRange, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.tormetoFlowLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.RadioOutputType, 0);
            this.tormetoFlowLayoutPanel2.ResumeLayout(false);
            this.tormetoPanel1.ResumeLayout(false);
            this.tormetoFlowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Title list whose selected index follows the controller's TitleNo.
        /// </summary>
        private TORMETO.Pelrinix.UIParts.ListBox.PelrinixLabeledListBox PelrinixLabeledListBox;
        /// <summary>
        /// Holds the grouping and breakdown choices that become Key1 and Key2.
        /// </summary>
        private TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems PelrinixBunruiItems;
        private TORMETO.Controls.TormetoButton ButtonOutputItem;
        private TORMETO.Controls.TormetoButton ButtonTitle;
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
        private TORMETO.Controls.TormetoPanel tormetoPanel1;
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
        private TORMETO.Controls.TormetoLabeledLine tormetoLabeledLine1;
        /// <summary>
        /// Date range that allows empty input; it maps to CalcDateFrom and CalcDateTo.
        /// </summary>
        private TORMETO.Controls.TormetoRangeDate RangeDate;
    }
}
