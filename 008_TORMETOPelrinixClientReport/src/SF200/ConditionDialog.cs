/*
 * Lets the user set the conditions for a trial balance report in a WinForms dialog, sharing state
 * with the report controller's CurrentCondition. OnCreateControl fills the three classification
 * slots from the controller's ID lists and loads saved titles. InitializeFormItemValues copies the
 * current condition into the date range and classification controls, and RetrieveFormItemValues
 * copies them back. CheckErr settles the date range before the base validation runs. The dialog
 * also routes reference-button lookups by item ID and copies output-digit settings into every
 * condition in the collection.
 */
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.OutputCondition;
using TORMETO.OutputTools;
using TORMETO.UITools;
using System.Windows.Forms;
using System.ComponentModel;

namespace TORMETO.Pelrinix.Client.Report.SF200
{
    /// <summary>
    /// 合計・残高試算表(旧コード 200) 受付条件画面
    /// </summary>
	internal class ConditionDialog : PelrinixReportConditionDialogBase
    {
        /// <summary>
        /// Returns the base controller cast to this report's ReportController type. The constructor
        /// only accepts that type, so the cast holds.
        /// </summary>
        private ReportController ReportController
        {
            get
            {
                return (ReportController)base.ReportController;
            }
        }

        #region 初期化

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="controller">コントローラ</param>
        public ConditionDialog(ReportController controller)
            : base(controller)
        {
            this.InitializeComponent();
            // This must come after InitializeComponent, which sets AutoSize to false and would
            // otherwise overwrite it.
            this.tormetoFlowLayoutPanel2.AutoSize = true;
        }

        #endregion

        #region イベント

        /// <summary>
        /// 画面ロード時イベント
        /// </summary>
        /// <param name="sender">イベント起動元</param>
        /// <param name="e">イベント引数</param>
        private void ConditionDialog_Load(object sender, System.EventArgs e)
        {
        }
          
        /// <summary>
        /// タイトル名ボタンクリック
        /// </summary>
        /// <param name="sender">イベント起動元</param>
        /// <param name="e">イベント引数</param>
        private void ButtonTitle_Click(object sender, System.EventArgs e)
        {
            // Hands the saved-title list box to the base title handling, so titles chosen there
            // show up in this list.
            this.ClickTitleButton(this.PelrinixLabeledListBox);
        }

        /// <summary>
        /// 出力項目ボタンのクリックイベント
        /// </summary>
        /// <param name="sender">イベント起動元</param>
        /// <param name="e">イベント引数</param>
        private void ButtonOutputItem_Click(object sender, System.EventArgs e)
        {
            this.ClickOutputItemButton();
        }

        /// <summary>
        /// 保存済みタイトル一覧選択時イベント
        /// </summary>
        /// <param name="sender">イベント起動元</param>
        /// <param name="e">イベント引数</param>
        private void PelrinixLabeledListBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.SelectedIndexChangedTitlesLabeledListBox(this.PelrinixLabeledListBox);
        }

        /// <summary>
        /// 受付条件画面のコントロールの生成時に発生する
        /// </summary>
        protected override void OnCreateControl()
        {
            // The Goto, Betu and Bunrui3 slots map to the 毎, 別 and 順 captions set in
            // InitializeComponent, and to Key1, Key2 and Jun in the condition. This all happens
            // before base.OnCreateControl and before the title list is filled.
            PelrinixBunruiItems.AddItemGoto(this.ReportController.Key1IDList, this.ReportController.SysInfo);
            PelrinixBunruiItems.AddItemBetu(this.ReportController.Key2IDList, this.ReportController.SysInfo);
            PelrinixBunruiItems.AddItemBunrui3(this.ReportController.JunIDList, this.ReportController.SysInfo);
            // Replaces the null ProgramID that InitializeComponent assigns.
            PelrinixBunruiItems.ProgramID = this.ReportController.ClientInfo.ProgramId;

            this.TitleNameSet(this.PelrinixLabeledListBox);
            base.OnCreateControl();
        }       

        /// <summary>
        /// 受付条件画面が表示される前に発生する
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            // The base runs first, so the assignments below take precedence over anything it sets
            // on these controls.
            base.InitializeFormItemValues();
            
            //振替日
            this.RangeDate.CalendarStyle = this.ReportController.SysInfo.Nengo;
            this.RangeDate.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;
            this.RangeDate.FromIntDate = this.ReportController.CurrentCondition.CalcDateFrom;
            this.RangeDate.ToIntDate = this.ReportController.CurrentCondition.CalcDateTo;

            // 分類項目
            this.PelrinixBunruiItems.SelectIDGoto = this.ReportController.CurrentCondition.Key1;
            this.PelrinixBunruiItems.SelectIDBetu = this.ReportController.CurrentCondition.Key2;
            this.PelrinixBunruiItems.SelectIDBunrui3 = this.ReportController.CurrentCondition.Jun;
        }

        /// <summary>
        /// ユーザーが入力・選択した内容をコントローラのCurrentConditionに渡す
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            // Mirrors InitializeFormItemValues field for field. A new condition field must be
            // added in both methods, or its value will not round-trip.
            base.RetrieveFormItemValues();
            
            this.ReportController.CurrentCondition.CalcDateFrom = this.RangeDate.FromIntDate;
            this.ReportController.CurrentCondition.CalcDateTo = this.RangeDate.ToIntDate;
            this.ReportController.CurrentCondition.Key1 = this.PelrinixBunruiItems.SelectIDGoto;
            this.ReportController.CurrentCondition.Key2 = this.PelrinixBunruiItems.SelectIDBetu;
            this.ReportController.CurrentCondition.Jun = this.PelrinixBunruiItems.SelectIDBunrui3;
        }

        /// <summary>
        /// 受付条件画面の入力チェッククラスで入力チェックを行い、エラーが発生した場合にthis.HasErrorをtrueにします。
        /// <para>※ このメソッドを呼び出す前に必ず、RetrieveFormItemValues()メソッドでコントロール上の情報をコントローラクラスに送る必要があります。</para>
        /// </summary>
        protected override bool CheckErr()
        {
            // Finishes the value still being edited, then calls Exchange on the range, so the base
            // check works on the range after both adjustments.
            this.RangeDate.CompleteCurrent();
            this.RangeDate.Exchange();
            return base.CheckErr();
        }

        /// <summary>
        /// ユーザーがリファレンスボタンをクリックしたときに発生する
        /// </summary>
        /// <param name="pelrinixRefDialog">KONシステムの検索を起動するクラス</param>
        /// <param name="e">ユーザーがクリックしたときに発生するイベント</param>
        /// <remarks>
        /// 売上管理（商品コード）
        /// 売上管理（EMS区分）２種（得意先ＥＭＳ区分）
        /// 上記は標準であるので省く
        /// </remarks>
        protected override void OnRangeCodeSetClickReferButton(PelrinixRefController pelrinixRefDialog, RefDataEventArgs e)
        {
            // 商品コード
            if (e.KomokuID == KomokuID.KI0020004)
            {
                // Product-code lookup uses the SMS index search for the product master, starting
                // from the code already typed.
                PelrinixRefResult<BESakuinSms> res = pelrinixRefDialog.ShowSms(
                                                this.BaseMultiOutputRange,
                                                e.ReferButton,
                                                SakuinSystemType.URISHO,
                                                SakuinMasterTypeSms.SYOHIN,
                                                OnOffType.OFF,
                                                "",
                                                e.InitializeCode);
                // The dialog status is passed back in every case, whether or not a record was
                // chosen.
                e.DialogResult = res.DialogStatus;

                // When no record comes back, the clicked code box is left unchanged.
                if (res.Target != null)
                {
                    this.SetCodeText(e.ClickControl, res.Target.SyohinCode);
                }
            }
            // 売上管理（ＥＭＳ区分）・得意先ーＥＭＳ区分
            else if (e.KomokuID == KomokuID.KI0020047 || e.KomokuID == KomokuID.KI0020046)
            {
                // Both item IDs share one EMS lookup with ID_0070 and fill the box with the chosen
                // ems_kbn.
                PelrinixRefResult<BEEMS> res = pelrinixRefDialog.ShowEms(this.BaseMultiOutputRange,
                                                              e.ReferButton,
                                                              EmsId.ID_0070,
                                                              e.InitializeCode);
                e.DialogResult = res.DialogStatus;

                if (res.Target != null)
                {
                    this.SetCodeText(e.ClickControl, res.Target.ems_kbn);
                }
            }
            else
            {
                // Every other item ID falls through to the base lookup.
                base.OnRangeCodeSetClickReferButton(pelrinixRefDialog, e);
            }
        }

        /// <summary>
        /// ステータスバーのメッセージを設定する
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベントの引数</param>
        protected override void SetStatusMessage(object sender, System.EventArgs e)
        {
            // The base sets the message first; the branches below replace it only for the title
            // list and the date range.
            base.SetStatusMessage(sender, e);

            if (sender.Equals(this.PelrinixLabeledListBox))
            {
                this.StatusMessage = "";
            }
            else if (sender.Equals(this.RangeDate))
            {
                this.StatusMessage = "";
            }
        }

        /// <summary>
        /// 桁数ボタンクリック時処理。
        /// </summary>
        protected override void OnClickButtonOutputDigit()
        {
            // First() throws InvalidOperationException when the collection is empty, so at least
            // one condition must exist before this button is used.
            BESF200Condition firstCondition = this.ReportController.ConditionCollection.First();
            OutputDigitsDialogController controller = new OutputDigitsDialogController(firstCondition, this.ReportController.SysInfo);
            using (PelrinixOutputDigitsDialog dialog = new PelrinixOutputDigitsDialog(controller))
            {
                // Any result other than OK leaves every condition unchanged. The using block
                // disposes the dialog before the values are copied; only the controller is read
                // afterwards.
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
            }
            // Note: グループ毎の形式では1グループのみと仮定して各条件を更新する。
            this.ReportController.ConditionCollection.ForEach(delegate(BESF200Condition condition)
            {
                condition.SyohinMeiDisplayDigits = controller.Condition.SyohinMeiDisplayDigits;
                condition.SyohinMeiWidthDigits = controller.Condition.SyohinMeiWidthDigits;
                condition.SyohinMei2DisplayDigits = controller.Condition.SyohinMei2DisplayDigits;
                condition.KikakuKatabanDisplayDigits = controller.Condition.KikakuKatabanDisplayDigits;
            });
        }

        #endregion

        #region コントロールの初期化

        /// <summary>
        /// 使用しているリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // components is created in InitializeComponent, so it is non-null once construction
            // has succeeded.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// コンポーネントデザイナ サポートに必要なメソッドです。
        /// コード エディタでこのメソッドの内容を変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.PelrinixLabeledListBox = new TORMETO.Pelrinix.UIParts.ListBox.PelrinixLabeledListBox();
            this.PelrinixBunruiItems = new TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems();
            this.ButtonOutputItem = new TORMETO.Controls.TormetoButton();
            this.ButtonTitle = new TORMETO.Controls.TormetoButton();
            this.tormetoFlowLayoutPanel2 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LineAggregate = new TORMETO.Controls.TormetoLabeledLine();
            this.RangeDate = new TORMETO.Controls.TormetoRangeDate();
            this.tormetoPanel1 = new TORMETO.Controls.TormetoPanel();
            this.tormetoFlowLayoutPanel1 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.tormetoFlowLayoutPanel2.SuspendLayout();
            this.tormetoPanel1.SuspendLayout();
            this.tormetoFlowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseMultiOutputRange
            // 
            // 
            // BaseMultiOutputRange.ControlProp
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength1 = 4+4;
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength2 = 4+4;
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength3 = 4+4;
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength4 = 4+4;
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength5 = 4+4;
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
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength1 = 4+4;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength2 = 4+4;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength3 = 4+4;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength4 = 4+4;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength5 = 4+4;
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
            this.BaseMultiOutputRange.Location = new System.Drawing.Point(12, 228);
            this.BaseMultiOutputRange.Size = new System.Drawing.Size(600, 92);
            // 
            // RadioOutputType
            // 
            this.RadioOutputType.Location = new System.Drawing.Point(12, 9);
            this.RadioOutputType.Size = new System.Drawing.Size(600, 39);
            this.RadioOutputType.YMargin = 6;
            this.RadioOutputType.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(366, 328);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(462, 328);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(540, 328);
            // 
            // PelrinixLabeledListBox
            // 
            this.PelrinixLabeledListBox.DisplayHeightItemCount = 10;
            this.PelrinixLabeledListBox.LabelBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.PelrinixLabeledListBox.LabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.PelrinixLabeledListBox.ListBoxBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.PelrinixLabeledListBox.ListBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.PelrinixLabeledListBox.ListBoxHeight = 124+4;
            this.PelrinixLabeledListBox.Location = new System.Drawing.Point(0, 0);
            this.PelrinixLabeledListBox.Margin = new System.Windows.Forms.Padding(0);
            this.PelrinixLabeledListBox.MaxTextLength = 30;
            this.PelrinixLabeledListBox.Name = "PelrinixLabeledListBox";
            this.PelrinixLabeledListBox.Size = new System.Drawing.Size(180, 124+4+20);
            this.PelrinixLabeledListBox.TabIndex = 0;
            this.PelrinixLabeledListBox.SelectedIndexChanged += new System.EventHandler(this.PelrinixLabeledListBox_SelectedIndexChanged);
            this.PelrinixLabeledListBox.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // PelrinixBunruiItems
            // 
            this.PelrinixBunruiItems.ControlProp.TitleText1 = "毎";
            this.PelrinixBunruiItems.ControlProp.TitleText2 = "別";
            this.PelrinixBunruiItems.ControlProp.TitleText3 = "順";
            this.PelrinixBunruiItems.ControlProp.TitleText4 = "";
            this.PelrinixBunruiItems.ControlText = "分類項目(&E)";
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.PelrinixBunruiItems, true);
            this.PelrinixBunruiItems.KomokuItem = 3;
            this.PelrinixBunruiItems.Location = new System.Drawing.Point(0, 49);
            this.PelrinixBunruiItems.Margin = new System.Windows.Forms.Padding(0, 9, 3, 0);
            this.PelrinixBunruiItems.MaxTextLength = 14;
            this.PelrinixBunruiItems.Name = "PelrinixBunruiItems";
            this.PelrinixBunruiItems.ProgramID = null;
            this.PelrinixBunruiItems.ProgramName = null;
            this.PelrinixBunruiItems.SelectIDBetu = TORMETO.Pelrinix.BusinessEntity.KomokuID.KI0000000;
            this.PelrinixBunruiItems.SelectIDBunrui3 = TORMETO.Pelrinix.BusinessEntity.KomokuID.KI0000000;
            this.PelrinixBunruiItems.SelectIDBunrui4 = TORMETO.Pelrinix.BusinessEntity.KomokuID.KI0000000;
            this.PelrinixBunruiItems.SelectIDGoto = TORMETO.Pelrinix.BusinessEntity.KomokuID.KI0000000;
            this.PelrinixBunruiItems.Size = new System.Drawing.Size(397+12, 66);
            this.PelrinixBunruiItems.TabIndex = 3;
            this.PelrinixBunruiItems.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // ButtonOutputItem
            // 
            this.ButtonOutputItem.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.ButtonOutputItem.Location = new System.Drawing.Point(313, 4);
            this.ButtonOutputItem.Margin = new System.Windows.Forms.Padding(0, 0, 3, 6);
            this.ButtonOutputItem.MaxTextLength = 16;
            this.ButtonOutputItem.Name = "ButtonOutputItem";
            this.ButtonOutputItem.Padding = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.ButtonOutputItem.Size = new System.Drawing.Size(96, 22);
            this.ButtonOutputItem.TabIndex = 0;
            this.ButtonOutputItem.TabStop = false;
            this.ButtonOutputItem.Text = "出力項目(&Y)...";
            this.ButtonOutputItem.UseVisualStyleBackColor = true;
            this.ButtonOutputItem.Click += new System.EventHandler(this.ButtonOutputItem_Click);
            // 
            // ButtonTitle
            // 
            this.ButtonTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonTitle.Location = new System.Drawing.Point(313, 32);
            this.ButtonTitle.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.ButtonTitle.MaxTextLength = 16;
            this.ButtonTitle.Name = "ButtonTitle";
            this.ButtonTitle.Padding = new System.Windows.Forms.Padding(0, 0, 0, 6);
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
            this.tormetoFlowLayoutPanel2.Controls.Add(this.LineAggregate);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.RangeDate);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.PelrinixBunruiItems);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.tormetoPanel1);
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoFlowLayoutPanel2, true);
            this.tormetoFlowLayoutPanel2.Location = new System.Drawing.Point(191, 0);
            this.tormetoFlowLayoutPanel2.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            this.tormetoFlowLayoutPanel2.Size = new System.Drawing.Size(412, 124+4+20+16);
            this.tormetoFlowLayoutPanel2.TabIndex = 1;
            // 
            // LineAggregate
            // 
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.LineAggregate, true);
            this.LineAggregate.ForeColor = System.Drawing.Color.Blue;
            this.LineAggregate.Location = new System.Drawing.Point(0, 0);
            this.LineAggregate.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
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
            this.RangeDate.CalendarStyle = TORMETO.Controls.CalendarStyle.Normal;
            this.RangeDate.ClientProcess = null;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.RangeDate, true);
            this.RangeDate.Holidays = null;
            this.RangeDate.Location = new System.Drawing.Point(6, 21);
            this.RangeDate.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.RangeDate.MaxLabelLength = 8;
            this.RangeDate.Name = "RangeDate";
            this.RangeDate.RangeGroupBoxText = "振替日";
            this.RangeDate.RangeGroupBoxVisible = false;
            this.RangeDate.Size = new System.Drawing.Size(386+12, 20);
            this.RangeDate.TabIndex = 1;
            this.RangeDate.EnterFrom += new System.EventHandler(this.SetStatusMessage);
            this.RangeDate.EnterTo += new System.EventHandler(this.SetStatusMessage);
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Controls.Add(this.ButtonTitle);
            this.tormetoPanel1.Controls.Add(this.ButtonOutputItem);
            this.tormetoPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.tormetoPanel1, true);
            this.tormetoPanel1.Location = new System.Drawing.Point(0, 115);
            this.tormetoPanel1.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.tormetoPanel1.Name = "tormetoPanel1";
            this.tormetoPanel1.Size = new System.Drawing.Size(409, 54);
            this.tormetoPanel1.TabIndex = 5;
            // 
            // tormetoFlowLayoutPanel1
            // 
            this.tormetoFlowLayoutPanel1.AutoSize = true;
            this.tormetoFlowLayoutPanel1.Controls.Add(this.PelrinixLabeledListBox);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoFlowLayoutPanel2);
            this.tormetoFlowLayoutPanel1.Location = new System.Drawing.Point(12, 57);
            this.tormetoFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
            this.tormetoFlowLayoutPanel1.Size = new System.Drawing.Size(603, 124+4+20+16);
            this.tormetoFlowLayoutPanel1.TabIndex = 1;
            // 
            // ConditionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 168+16+200);
            this.Controls.Add(this.tormetoFlowLayoutPanel1);
            this.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LoadOnInitVisible = true;
            this.Name = "ConditionDialog";
            this.OutputDigitButtonVisible = true;
            this.Load += new System.EventHandler(this.ConditionDialog_Load);
            this.Controls.SetChildIndex(this.BaseMultiOutputRange, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.tormetoFlowLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.RadioOutputType, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.tormetoFlowLayoutPanel2.ResumeLayout(false);
            this.tormetoPanel1.ResumeLayout(false);
            this.tormetoFlowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        
        /// <summary>
        /// Holds designer-created components and is released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TORMETO.Pelrinix.UIParts.ListBox.PelrinixLabeledListBox PelrinixLabeledListBox;
        /// <summary>
        /// Its three selections round-trip with Key1, Key2 and Jun in the current condition.
        /// </summary>
        private TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems PelrinixBunruiItems;
        private TORMETO.Controls.TormetoButton ButtonOutputItem;
        private TORMETO.Controls.TormetoButton ButtonTitle;
        /// <summary>
        /// Inner flow panel holding the aggregate line, date range, classification items and the
        /// button panel. The constructor switches it to AutoSize.
        /// </summary>
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
        private TORMETO.Controls.TormetoPanel tormetoPanel1;
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
        private TORMETO.Controls.TormetoLabeledLine LineAggregate;
        /// <summary>
        /// From and to dates round-trip with CalcDateFrom and CalcDateTo. Empty input is allowed,
        /// per AllowEmpty in InitializeComponent.
        /// </summary>
        private TORMETO.Controls.TormetoRangeDate RangeDate;
		#endregion //コントロールの初期化
		
    }
}
