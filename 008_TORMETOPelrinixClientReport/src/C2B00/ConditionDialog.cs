/*
 * A Windows Forms dialog that edits the barcode report's current condition for four output types:
 * a barcode book and labels for products, sales or purchases. The constructor moves the four
 * per-type panels out of the hidden tab control into the main flow panel. OnCreateControl fills
 * combos and labels from SysInfo and the controller's lists. It also builds one dictionary of
 * search items that the Book and Syohin search-condition collections share.
 * InitializeFormItemValues copies ReportController.CurrentCondition into the controls, and
 * InitializeHakkoJoken shows and fills only the panel for the selected output type. On OK,
 * CheckErr validates, then RetrieveFormItemValues writes the controls back and passes the
 * condition with the chosen layout to BarcodeFormCondition.
 */
namespace TORMETO.Pelrinix.Client.Report.C2B00
{
    using System;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.ComponentModel;
    using System.Windows.Forms;
    using TORMETO.BaseFramework;
    using TORMETO.Controls;
    using TORMETO.Pelrinix.Barcode;
    using TORMETO.Pelrinix.BusinessEntity;
    using TORMETO.Pelrinix.ClTools;
    using TORMETO.Pelrinix.Common;
    using TORMETO.Pelrinix.UIParts.ListBox;
    using TORMETO.Pelrinix.UIParts.OutputCondition;
    using SearchItemNone = TORMETO.Pelrinix.Client.Report.H4500.SearchItemNone;
    using System.Linq;
    using System.Collections.Generic;
    using TORMETO.Pelrinix.UIParts.PelrinixNumberBox;

    /// <summary>
    /// All reads and writes go through ReportController.CurrentCondition, so the helpers below read
    /// and write that one object rather than a copy.
    /// </summary>
    public class ConditionDialog : PelrinixReportConditionDialogBase
    {
        /// <summary>
        /// Parameterless constructor: it does not call InitializeComponent, so every control field
        /// stays null and no controller is passed to the base; only the overload below builds the
        /// form.
        /// </summary>
        public ConditionDialog() {
        }

        // 検索設定ダイアログ
        internal ConditionDialog(ReportController controller) : base(controller) {
            // InitializeComponent must run first, because the lines after it use the panels and
            // the tab control it creates.
            InitializeComponent();
            this.tabControl1.Controls.Remove(FlowLayoutPanelBook);
            this.tabControl1.Controls.Remove(FlowLayoutPanelShire);
            this.tabControl1.Controls.Remove(FlowLayoutPanelSyohin);
            this.tabControl1.Controls.Remove(FlowLayoutPanelUriage);
            // The tab control is hidden but stays on the form, and OnCreateControl still uses its
            // Top and Height to size the dialog.
            this.tabControl1.Visible = false;

            // All four panels start hidden; InitializeHakkoJoken later makes the one matching the
            // selected output type visible.
            this.FlowLayoutPanelBook.Visible = false;
            this.FlowLayoutPanelShire.Visible = false;
            this.FlowLayoutPanelSyohin.Visible = false;
            this.FlowLayoutPanelUriage.Visible = false;

            // Adding a panel to FlowLayoutPanelMain re-parents it, since a control has one parent;
            // the panels follow the designer's five children, so the visible one appears below the
            // label count, spacing and start-position rows.
            this.FlowLayoutPanelMain.Controls.Add(FlowLayoutPanelBook);
            this.FlowLayoutPanelMain.Controls.Add(FlowLayoutPanelShire);
            this.FlowLayoutPanelMain.Controls.Add(FlowLayoutPanelSyohin);
            this.FlowLayoutPanelMain.Controls.Add(FlowLayoutPanelUriage);
        }

        /// <summary>
        /// Hides the base property and casts the base controller to this module's ReportController,
        /// so every member below can reach CurrentCondition, SysInfo, UserList and the other
        /// module-specific members.
        /// </summary>
        internal new ReportController ReportController { get { return (ReportController)base.ReportController; } }

        /// <summary>商品設定帳票の商品帳票-商品項目優先入力モードフラグ</summary>
        public KomokuItemImeMode KomokuItemImeMode { get { return ReportController.KomokuItemImeMode; } }

        /// <summary>売上・仕入の既定値を定義したシステム情報クラス。</summary>
        public BESysInfo SysInfo { get { return ReportController.SysInfo; } }

        /// <summary>
        /// Uses an "as" cast, so this returns null when nothing is selected; RetrieveFormItemValues
        /// and the layout-combo handler both check for null.
        /// </summary>
        public FFLayout SelectedFFLayout {
            get { return this.LabeledComboBoxLabelYosiki.SelectedItem as FFLayout; }
        }

        /// <summary>
        /// 選択された発行区分
        /// </summary>
        private BEC2B00Condition.OutputType SelectedOutputType {
            // With no selection this falls back to Book. Otherwise SelectedValue is the OutputType
            // member of the anonymous item, because InitializeHakkoKubun sets ValueMember to
            // "OutputType"; for example, picking the Uriage row yields OutputType.Uriage whatever
            // its position in the filtered list.
            get {
                if(this.LabeledComboBoxHakkoKubun.SelectedIndex == -1) return BEC2B00Condition.OutputType.Book;

                var value = this.LabeledComboBoxHakkoKubun.SelectedValue;
                return (BEC2B00Condition.OutputType)value;
            }
        }

        /// <summary>一般商品　条件指定値 フィールド検索設定配列</summary>
        private Dictionary<KomokuID_Cond, SearchConditionItem> m_SearchConditionItemsSyohin;




        /// <summary>
        /// 選択したターゲットを表示する
        /// </summary>
        public void ShowCondition() {
        }

        /// <summary>
        /// 画面初期化処理
        /// </summary>
        private void InitializeControls() {
            // The caption depends on UseMainForm; ClickOkButton also sets it to 閉じる after a
            // successful OK when UseMainForm is false.
            this.ButtonCancel.Text = ReportController.UseMainForm ? "キャンセル" : "閉じる";

            // These base flags are set at control creation; LoadOnInitVisible overrides the true
            // value the designer code assigns.
            base.LoadOnInit = true;
            base.LoadOnInitVisible = false;

            // 発行区分
            InitializeHakkoKubun();

            // Relabels the five 発行対象 checkboxes with the unit names from SysInfo; the designer
            // captions are replaced here.
            InitializeHakkoTaisyo();

            // The 箱数 radio caption comes from SysInfo.HakosuMei, so the designer text is only a
            // placeholder until creation.
            this.RadioButtonHakkoBusuHako.Text = SysInfo.HakosuMei;

            // ラベル様式
            InitializeYoshikiComboBox(this.LabeledComboBoxLabelYosiki);

            // 商品のコンボボックスをビルド 範囲で検索
            this.m_SearchConditionItemsSyohin = CreateSyohnConditionDict();

            // フィールドコンディションコレクション
            var searchConditionItems = this.m_SearchConditionItemsSyohin.Values.ToList();
            // ブック側初期化
            this.pelrinixSearchConditionCollectionBook.InitializeSearchConditionCollection(searchConditionItems);

            // 商品側初期化
            this.pelrinixSearchConditionCollectionSyohin.InitializeSearchConditionCollection(searchConditionItems);

            // Hooks the status-line hint onto both collections; each call creates its own pair of
            // handlers.
            SetStatusMessage(this.pelrinixSearchConditionCollectionBook);
            SetStatusMessage(this.pelrinixSearchConditionCollectionSyohin);

            // 分類区分コンボ
            InitializeBunruiKubun();

            // The calendar style, digit count and limit are worked out once and applied to
            // whichever of the sales and purchase panels the setup state enables.
            var setupState = this.ReportController.SysInfo.SetupState;
            var calendarStyle = this.SysInfo.Nengo == KoyomiMode.Seireki ? CalendarStyle.SeirekiOnly : CalendarStyle.WarekiOnly;
            // Normal slip numbers allow 6 digits, the other setting 8; MaxLength and MaxLimit
            // agree: 6 digits gives at most 999999, 8 digits at most 99999999.
            int denpyoNoKeta = this.ReportController.SysInfo.DenpyoNoKeta == DenpyoNoKetaType.Normal ? 6 : 8;
            int denpyoNoMaxLimit = this.ReportController.SysInfo.DenpyoNoKeta == DenpyoNoKetaType.Normal ? 999999 : 99999999;

            // Sales controls are configured only when the setup includes sales input; otherwise
            // the matching 用途 radio items are disabled instead.
            if(setupState == SetupState.売上と仕入を入力する || setupState == SetupState.売上だけを入力する) {
                // 売上・仕入
                this.InitializeTantoComboBox(this.ComboBoxTantoUriage);

                // 登録変更期間From - To
                this.RangeDateInputUriage.CalendarStyle = this.RangeDateUriagebi.CalendarStyle = calendarStyle;
                // Chained assignment gives the input-period range and the sales-date range the
                // same first-focus item from the controller's date setting.
                this.RangeDateInputUriage.FirstFocusItem = this.RangeDateUriagebi.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;

                // 伝票No
                this.RangeNumberBoxUriageNo.MaxLength = denpyoNoKeta;
                // MaxLimit caps the value; MaxLength above caps the typed digits.
                this.RangeNumberBoxUriageNo.MaxLimit = denpyoNoMaxLimit;
            } else {
                //売上と仕入を入力する、売上だけを入力するの場合は「売上」「締後確定分以外の売上」を選択できる。
                this.MultiRadioButtonYoto.SetEnabled(0, false);
                // The 用途 items are 0 売上用, 1 仕入用 and 2 売上・仕入 in designer order. With 仕入だけを入力する,
                // this branch disables 0 and 2 and the purchase branch leaves 1 enabled; with
                // 入力しない, both else branches run and all three are disabled.
                this.MultiRadioButtonYoto.SetEnabled(2, false);
            }

            // Purchase controls are configured only when the setup includes purchase input,
            // mirroring the sales block above.
            if(setupState == SetupState.売上と仕入を入力する || setupState == SetupState.仕入だけを入力する) {

                // 仕入
                this.InitializeTantoComboBox(this.ComboBoxTantoShire);

                //登録変更期間From - To
                this.RangeDateInputShire.CalendarStyle = this.RangeDateShirebi.CalendarStyle = calendarStyle;
                // Same first-focus setting as the sales ranges, applied to the purchase
                // input-period and purchase-date ranges.
                this.RangeDateInputShire.FirstFocusItem = this.RangeDateShirebi.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;

                // 伝票No
                this.RangeNumberBoxShireNo.MaxLength = denpyoNoKeta;
                this.RangeNumberBoxShireNo.MaxLimit = denpyoNoMaxLimit;
            } else {
                //売上と仕入を入力する、仕入だけを入力するの場合は「仕入」「締後確定分以外の仕入」を選択できる
                this.MultiRadioButtonYoto.SetEnabled(1, false);
                // Index 2 may already be disabled by the sales branch; disabling it again is
                // harmless.
                this.MultiRadioButtonYoto.SetEnabled(2, false);
            }
        }

        /// <summary>
        /// Attaches enter and leave handlers to one collection. Enter shows the length hint only
        /// when the focused row's selected item is the product-name key or key 298; leave always
        /// clears the status line, so hints from an earlier row do not linger.
        /// </summary>
        private void SetStatusMessage(PelrinixSearchConditionCollection searchConditionCollection) {
            EventHandler<EventArgs> enter = (sender, e) => {
                var searchCondition = sender as PelrinixSearchCondition;
                if(searchCondition == null) return;

                // A direct cast: the selected combo item must be a SearchConditionItem or null,
                // which holds because the collections are filled from the dictionary's values.
                var item = (SearchConditionItem)searchCondition.LabeledComboSelectedItem;
                if(item == null) return;

                var komokuIDCond = item.KomokuID_Cond;
                // Key 298 has no named enum member here, so it is compared as an int; it is the
                // same key used in CreateSyohnConditionDict.
                if(komokuIDCond == KomokuID_Cond.ShiyoSyohinMeisho || (int)komokuIDCond == 298) {
                    this.StatusMessage = "全角8文字(半角16文字)以内で入力してください。(部分一致)";
                }
            };

            EventHandler<EventArgs> leave = (sender, e) => {
                this.StatusMessage = string.Empty;
            };

            // The handlers are wrapped in new delegates and never detached, so they live as long
            // as the collection.
            searchConditionCollection.TextBoxEnter += new EventHandler<EventArgs>(enter);
            searchConditionCollection.TextBoxLeave += new EventHandler<EventArgs>(leave);
        }

        /// <summary>
        /// Builds the output-type list from four fixed entries and drops those the setup state
        /// forbids. With 売上だけを入力する, the list is Book, Syohin and Uriage. Positions therefore differ
        /// between setups, which is why the rest of the dialog works with SelectedValue and not
        /// SelectedIndex.
        /// </summary>
        private void InitializeHakkoKubun() {
            var setupState = ReportController.SysInfo.SetupState;

            var hakkoKubunItems =
                new[] {
                    new { OutputType = BEC2B00Condition.OutputType.Book, Name = "バーコードブック", Visible = true },
                    new { OutputType = BEC2B00Condition.OutputType.Syohin, Name = "バーコードラベル（商品）", Visible = true },
                    //売上と仕入を入力する、売上だけを入力するの場合は「バーコードラベル（売上）」が印刷できる
                    new { OutputType = BEC2B00Condition.OutputType.Uriage, Name = "バーコードラベル（売上）", Visible = (setupState == SetupState.売上と仕入を入力する || setupState == SetupState.売上だけを入力する) },
                    //売上と仕入を入力する、仕入だけを入力するの場合は「バーコードラベル（仕入）」が印刷できる
                    new { OutputType = BEC2B00Condition.OutputType.Shire, Name = "バーコードラベル（仕入）", Visible = (setupState == SetupState.売上と仕入を入力する || setupState == SetupState.仕入だけを入力する) },
                }
                .Where(target => target.Visible)
                .Select(target => new { target.OutputType, target.Name })
                .ToList()
            ;

            // 発行区分
            this.LabeledComboBoxHakkoKubun.DataSource = hakkoKubunItems;
            // DisplayMember and ValueMember name the anonymous type's properties, so renaming Name
            // or OutputType above breaks the binding.
            this.LabeledComboBoxHakkoKubun.DisplayMember = "Name";
            this.LabeledComboBoxHakkoKubun.ValueMember = "OutputType";
        }

        /// <summary>
        /// Assumes MultiCheckBoxTaisyoSyohin has at least five items; the designer adds exactly
        /// five, in unit order 1 to 5.
        /// </summary>
        private void InitializeHakkoTaisyo() {
            int i = 0;
            this.MultiCheckBoxTaisyoSyohin.ItemList[i++].Text = SysInfo.TaniKubun1Mei;
            this.MultiCheckBoxTaisyoSyohin.ItemList[i++].Text = SysInfo.TaniKubun2Mei;
            this.MultiCheckBoxTaisyoSyohin.ItemList[i++].Text = SysInfo.TaniKubun3Mei;
            this.MultiCheckBoxTaisyoSyohin.ItemList[i++].Text = SysInfo.TaniKubun4Mei;
            this.MultiCheckBoxTaisyoSyohin.ItemList[i++].Text = SysInfo.TaniKubun5Mei;
        }

        /// <summary>
        /// Binds to the controller's FFLayoutList by the Name and Id properties;
        /// RetrieveFormItemValues reads the selected FFLayout object, and InitializeFormItemValues
        /// selects by Id through LayoutNo.
        /// </summary>
        private void InitializeYoshikiComboBox(TormetoLabeledComboBox tormetoComboBox) {
            tormetoComboBox.DataSource = this.ReportController.FFLayoutList;
            tormetoComboBox.DisplayMember = "Name";
            tormetoComboBox.ValueMember = "Id";
        }

        // 1.3.1.16 分類区分
        private void InitializeBunruiKubun() {
            // Index 0 is "※指定なし" and indexes 1 to 5 are the five product category names.
            // InitializeBookPanel and RetrieveFormItemValues convert between this index and
            // BunruiType by a plain int cast, so the enum values must line up with these
            // positions.
            this.LabeledComboBoxBunruiKubun.Items.Clear();
            this.LabeledComboBoxBunruiKubun.Items.AddRange(new object[] { "※指定なし",
                SysInfo.SyohinKubun1Mei,
                SysInfo.SyohinKubun2Mei,
                SysInfo.SyohinKubun3Mei,
                SysInfo.SyohinKubun4Mei,
                SysInfo.SyohinKubun5Mei });
        }

        /// <summary>
        /// Each call binds a freshly built list, so the sales and purchase combos do not share a
        /// data source.
        /// </summary>
        private void InitializeTantoComboBox(TormetoComboBox comboBox) {
            comboBox.DataSource = GetInputTantoComboItems();
            comboBox.DisplayMember = "Name";
            comboBox.ValueMember = "Id";
        }

        private List<ComboItemTanto> GetInputTantoComboItems() {
            // The first row carries Id -1. RetrieveFormItemValues turns any negative value into
            // InputUser 0, and the panel initializers map InputUser 0 back to index 0. For
            // example, choosing ※指定なし stores 0, and reopening selects this row again.
            var list = new List<ComboItemTanto>() { new ComboItemTanto() { Id = -1, Name = "※指定なし" } };
            // ConvertAll keeps UserList order and shows NameCache as the caption.
            var list2 = this.ReportController.UserList.ConvertAll<ComboItemTanto>(beUser => new ComboItemTanto() { Id = beUser.Id, Name = beUser.NameCache });
            list.AddRange(list2);
            return list;
        }

        /// <summary>
        /// The property names must stay Id and Name, because InitializeTantoComboBox binds to them
        /// by string.
        /// </summary>
        private class ComboItemTanto {
            public int Id { get; set; }
            public string Name { get; set; }
        }

        // 1.3.1.20 商品指定優先項目 商品パネルは複数のコンボボックスを制御する必要があるので
        // フィールドの検索情報を作成してコンボボックスのバインドとフィールドの動的構築を行っている
        private Dictionary<KomokuID_Cond, SearchConditionItem> CreateSyohnConditionDict() {
            // One SearchConditionItem per key, shared by the Book and Syohin collections. A
            // duplicate key in this initializer would make Dictionary.Add throw at construction.
            // Name fields allow 16 characters and the two keys 40 and 41 allow 20 with
            // FillZeroFlag off. Code and category widths come from SysInfo.
            return new Dictionary<KomokuID_Cond, SearchConditionItem>() {
                { KomokuID_Cond.Nashi, new SearchItemNone() },
                { KomokuID_Cond.ShiyoSyohinCode, new SearchItemRangeCodeSet("商品コード",KomokuID_Cond.ShiyoSyohinCode, KomokuItemImeMode.SyohinCode, AllowTextFlags.EisuuKigou, SysInfo.SyohinKeta) },
                { KomokuID_Cond.ShiyoSyohinMeisho, new SearchItemTextBox("商品名",KomokuID_Cond.ShiyoSyohinMeisho,KomokuItemImeMode.SyohinMei,AllowTextFlags.すべて, 16) },
                { (KomokuID_Cond)298, new SearchItemTextBox(SysInfo.SyohinMei2Mei,(KomokuID_Cond)298,KomokuItemImeMode.SyohinMei2,AllowTextFlags.すべて, 16) },
                { (KomokuID_Cond)40, new SearchItemRangeTextBox(SysInfo.SyohinCode2Mei, (KomokuID_Cond)40, KomokuItemImeMode.SyohinCode2, AllowTextFlags.EisuuKigou, 20){FillZeroFlag = false} },
                { (KomokuID_Cond)41, new SearchItemRangeTextBox(SysInfo.SyohinCode3Mei, (KomokuID_Cond)41, KomokuItemImeMode.SyohinCode3, AllowTextFlags.EisuuKigou, 20){FillZeroFlag = false} },
                { KomokuID_Cond.ShiyoSyohinKubun1, new SearchItemRangeCodeSet(SysInfo.SyohinKubun1Mei, KomokuID_Cond.ShiyoSyohinKubun1, KomokuItemImeMode.SyohinKubunCode, AllowTextFlags.EisuuKigou, SysInfo.SyohinKubunKeta) },
                { KomokuID_Cond.ShiyoSyohinKubun2, new SearchItemRangeCodeSet(SysInfo.SyohinKubun2Mei, KomokuID_Cond.ShiyoSyohinKubun2, KomokuItemImeMode.SyohinKubunCode, AllowTextFlags.EisuuKigou, SysInfo.SyohinKubunKeta) },
                { KomokuID_Cond.ShiyoSyohinKubun3, new SearchItemRangeCodeSet(SysInfo.SyohinKubun3Mei, KomokuID_Cond.ShiyoSyohinKubun3, KomokuItemImeMode.SyohinKubunCode, AllowTextFlags.EisuuKigou, SysInfo.SyohinKubunKeta) },
                { KomokuID_Cond.ShiyoSyohinKubun4, new SearchItemRangeCodeSet(SysInfo.SyohinKubun4Mei, KomokuID_Cond.ShiyoSyohinKubun4, KomokuItemImeMode.SyohinKubunCode, AllowTextFlags.EisuuKigou, SysInfo.SyohinKubunKeta) },
                { KomokuID_Cond.ShiyoSyohinKubun5, new SearchItemRangeCodeSet(SysInfo.SyohinKubun5Mei, KomokuID_Cond.ShiyoSyohinKubun5, KomokuItemImeMode.SyohinKubunCode, AllowTextFlags.EisuuKigou, SysInfo.SyohinKubunKeta) },
                { KomokuID_Cond.ShiyoKoshinbi, new SearchItemRangeDate("登録変更期間",KomokuID_Cond.ShiyoKoshinbi, SysInfo.Nengo, ReportController.InputDateSetting.FirstFocusCondition) },
            };
        }


        /// <summary>
        /// 発行条件を初期化する
        /// </summary>
        private void InitializeHakkoJoken() {
            // Reads the output type from the combo, not from the condition, so it reflects the
            // user's current choice when called from the change handler.
            var condition = this.ReportController.CurrentCondition;
            var selectOutputDataType = this.SelectedOutputType;

            // isLabel is true only for Uriage and Shire; Syohin is neither book nor label.
            bool isBook = selectOutputDataType == BEC2B00Condition.OutputType.Book;
            bool isLabel = selectOutputDataType == BEC2B00Condition.OutputType.Uriage || selectOutputDataType == BEC2B00Condition.OutputType.Shire;

            this.RadioButtonHakkoBusuHako.Enabled = isLabel;
            this.RadioButtonHakkoBusuSuryo.Enabled = isLabel;
            this.RadioButtonHakkoBusu.Enabled = !isBook;
            // Resulting states: Book disables all three count radios and the number box. Syohin
            // enables only 部数 and checks it, which raises CheckedChanged and re-runs
            // InitializeNumberBoxBusuEnabled. Uriage and Shire enable all three.
            InitializeNumberBoxBusuEnabled(); // 箱数、数量の有効無効判定

            // 商品のときは必ず部数発行に
            if(selectOutputDataType == BEC2B00Condition.OutputType.Syohin) this.RadioButtonHakkoBusu.Checked = true;

            // ブックのラベル発行数項目を有効無効に
            this.LabeledNumericUpDownItiTate.Enabled = !isBook;
            // Start position and label count are fixed for Book, while label spacing is always
            // editable.
            this.LabeledNumericUpDownItiYoko.Enabled = !isBook;
            this.LabeledNumericUpDownKankakuTate.Enabled = true;
            this.LabeledNumericUpDownKankakuYoko.Enabled = true;
            this.LabeledNumericUpDownMaisuTate.Enabled = !isBook;
            this.LabeledNumericUpDownMaisuYoko.Enabled = !isBook;

            // ブック
            FlowLayoutPanelBook.Visible = (selectOutputDataType == BEC2B00Condition.OutputType.Book);

            // 商品
            FlowLayoutPanelSyohin.Visible = (selectOutputDataType == BEC2B00Condition.OutputType.Syohin);

            // 売上
            FlowLayoutPanelUriage.Visible = (selectOutputDataType == BEC2B00Condition.OutputType.Uriage);

            // 仕入
            FlowLayoutPanelShire.Visible = (selectOutputDataType == BEC2B00Condition.OutputType.Shire);

            // 発行タイプに応じて各値を再バインドする
            if(selectOutputDataType == BEC2B00Condition.OutputType.Book) {
                // Only the panel for the selected type is refilled from the condition; hidden
                // panels keep whatever values they held before.
                InitializeBookPanel(condition);
            }
            if(selectOutputDataType == BEC2B00Condition.OutputType.Shire) {
                InitializeShirePanel(condition);
            }
            if(selectOutputDataType == BEC2B00Condition.OutputType.Syohin) {
                InitializeSyohinPanel(condition);
            }
            if(selectOutputDataType == BEC2B00Condition.OutputType.Uriage) {
                InitializeUriagePanel(condition);
            }
        }

        /// <summary>
        /// ブック一般商品のコントロールに値をセットする
        /// </summary>
        /// <param name="condition"></param>
        private void InitializeBookPanel(BEC2B00Condition condition) {
            // The saved BunruiType is used directly as the combo index, matching the item order
            // set in InitializeBunruiKubun.
            this.LabeledComboBoxBunruiKubun.SelectedIndex = (int)condition.BunruiKubun;
            this.CheckBoxGotoKaiPage.Checked = condition.KubunPageBreak;
            // The saved 用途 is replaced by the only one the setup allows. For example, a saved Both
            // with 売上だけを入力する selects UriageYou; the enum's numeric value serves as the radio
            // index.
            int yoto = (int)condition.Yoto;
            if(SysInfo.SetupState == SetupState.売上だけを入力する) {
                yoto = (int)BEC2B00Condition.YotoType.UriageYou;
            } else if(SysInfo.SetupState == SetupState.仕入だけを入力する) {
                yoto = (int)BEC2B00Condition.YotoType.ShireYou;
            }
            this.MultiRadioButtonYoto.SelectedIndex = yoto;

            // Master-category and search values come from CurrentCondition, so the Book panel
            // shows what was last stored for any output type.
            this.SetMasterKubun(this.MultiCheckBoxMasterKubunBook);
            // Puts the saved items into the six rows first and then writes their values; see
            // ConditionHelper.
            ConditionHelper.InitializeSelectedCondtion(this.pelrinixSearchConditionCollectionBook, condition, this.m_SearchConditionItemsSyohin);
        }


        /// <summary>
        /// 商品のコントロールに値をセットする
        /// </summary>
        /// <param name="condition"></param>
        private void InitializeSyohinPanel(BEC2B00Condition condition) {
            // The Syohin panel also restores the five unit flags, which only it shows.
            this.SetMasterKubun(this.MultiCheckBoxMasterKubunSyohin);
            this.SetHakkoTaisyo(this.MultiCheckBoxTaisyoSyohin);
            ConditionHelper.InitializeSelectedCondtion(this.pelrinixSearchConditionCollectionSyohin, condition, this.m_SearchConditionItemsSyohin);
        }


        /// <summary>
        /// 売上のコントロールに値をセットする
        /// </summary>
        /// <param name="condition"></param>
        private void InitializeUriagePanel(BEC2B00Condition condition) {
            // A stored 0 date is shown as IntDate.Empty, while slip numbers are converted with
            // ToString, so a stored 0 appears as the text "0".
            this.SetMasterKubun(this.MultiCheckBoxMasterKubunUriage);

            this.RangeDateUriagebi.FromIntDate = (condition.UriagebiFrom == 0) ? IntDate.Empty : condition.UriagebiFrom;
            this.RangeDateUriagebi.ToIntDate = (condition.UriagebiTo == 0) ? IntDate.Empty : condition.UriagebiTo;

            this.RangeNumberBoxUriageNo.TextFrom = condition.UriageNoFrom.ToString();
            this.RangeNumberBoxUriageNo.TextTo = condition.UriageNoTo.ToString();

            this.RangeDateInputUriage.FromIntDate = (condition.InputTermFrom == 0) ? IntDate.Empty : condition.InputTermFrom;
            this.RangeDateInputUriage.ToIntDate = (condition.InputTermTo == 0) ? IntDate.Empty : condition.InputTermTo;
            // InputUser 0 selects the ※指定なし row; any other value is matched against the Id values
            // bound as ValueMember.
            if(condition.InputUser == 0) {
                this.ComboBoxTantoUriage.SelectedIndex = 0;
            } else {
                this.ComboBoxTantoUriage.SelectedValue = condition.InputUser;
            }

        }

        /// <summary>
        /// 仕入のコントロールに値をセットする
        /// </summary>
        private void InitializeShirePanel(BEC2B00Condition condition) {
            // Same steps as the sales panel. InputTermFrom, InputTermTo and InputUser are single
            // fields shared by the sales and purchase panels, so both show the last stored values.
            this.SetMasterKubun(this.MultiCheckBoxMasterKubunShire);
            this.RangeDateShirebi.FromIntDate = (condition.ShirebiFrom == 0) ? IntDate.Empty : condition.ShirebiFrom;
            this.RangeDateShirebi.ToIntDate = (condition.ShirebiTo == 0) ? IntDate.Empty : condition.ShirebiTo;

            this.RangeNumberBoxShireNo.TextFrom = condition.ShireNoFrom.ToString();
            this.RangeNumberBoxShireNo.TextTo = condition.ShireNoTo.ToString();

            this.RangeDateInputShire.FromIntDate = (condition.InputTermFrom == 0) ? IntDate.Empty : condition.InputTermFrom;
            this.RangeDateInputShire.ToIntDate = (condition.InputTermTo == 0) ? IntDate.Empty : condition.InputTermTo;
            if(condition.InputUser == 0) {
                this.ComboBoxTantoShire.SelectedIndex = 0;
            } else {
                this.ComboBoxTantoShire.SelectedValue = condition.InputUser;
            }

        }

        /// <summary>
        /// Index order 0 to 4 is 一般商品, 雑商品, 諸雑費, 値引 and 記事, as in the designer items; CheckErr and
        /// RetrieveMasterKubun use the same order.
        /// </summary>
        private void SetMasterKubun(TormetoMultiCheckBox control) {
            int idx = 0;
            control.SetSelected(idx++, this.ReportController.CurrentCondition.IsGeneralCommodity);
            control.SetSelected(idx++, this.ReportController.CurrentCondition.IsCoarseCommerce);
            control.SetSelected(idx++, this.ReportController.CurrentCondition.IsPettyCharge);
            control.SetSelected(idx++, this.ReportController.CurrentCondition.IsDiscount);
            control.SetSelected(idx++, this.ReportController.CurrentCondition.IsArticle);
        }

        /// <summary>
        /// Writes the five unit flags into positions 0 to 4, the same order InitializeHakkoTaisyo
        /// labels and RetrieveHakkoTaisyo reads.
        /// </summary>
        private void SetHakkoTaisyo(TormetoMultiCheckBox control) {
            int i = 0;
            control.SetSelected(i++, this.ReportController.CurrentCondition.IsTaniKubun1);
            control.SetSelected(i++, this.ReportController.CurrentCondition.IsTaniKubun2);
            control.SetSelected(i++, this.ReportController.CurrentCondition.IsTaniKubun3);
            control.SetSelected(i++, this.ReportController.CurrentCondition.IsTaniKubun4);
            control.SetSelected(i++, this.ReportController.CurrentCondition.IsTaniKubun5);
        }


        /// <summary>
        /// 部数・箱数の有無を判定する
        /// </summary>
        private void InitializeNumberBoxBusuEnabled() {
            // For Book the count is fixed at 1 and the box is disabled; RetrieveFormItemValues
            // stores 1 whenever the box is disabled.
            if(this.SelectedOutputType == BEC2B00Condition.OutputType.Book) {
                this.NumberBoxBusu.Text = "1";
                this.NumberBoxBusu.Enabled = false;
                return;
            }
            // For the other types the box is editable only while 部数 is checked, so 箱数 or 数量 leaves
            // it greyed out.
            this.NumberBoxBusu.Enabled = this.RadioButtonHakkoBusu.Checked;
        }

        // 印字開始位置（横）NumericUpDown
        private void InitializeItiYokoNumeric() {
            // The start column may not exceed the number of columns, and its digit limit follows
            // that count; for example, 12 columns gives a maximum of 12 and a length of 2.
            int valueMaisuYoko = (int)this.LabeledNumericUpDownMaisuYoko.Value;
            this.LabeledNumericUpDownItiYoko.Maximum = valueMaisuYoko;
            this.LabeledNumericUpDownItiYoko.LimitLength = valueMaisuYoko.ToString().Length;
        }

        // 印字開始位置（縦）NumericUpDown
        private void InitializeItiTateNumeric() {
            // Same rule for rows: with 5 rows the start row is capped at 5 with one digit.
            int valueMaisuTate = (int)this.LabeledNumericUpDownMaisuTate.Value;
            this.LabeledNumericUpDownItiTate.Maximum = valueMaisuTate;
            this.LabeledNumericUpDownItiTate.LimitLength = valueMaisuTate.ToString().Length;
        }

        //OK ボタンを押した際のエラーチェック。
        // エラー時はメッセージを出力し return false する。
        // 出力対象がチェックされてない or 発行対象にチェックがない場合にエラーとする
        private bool CheckErr(BEC2B00Condition beCondition) {
            // 選択された発行区分の発行区分コントロール
            TormetoMultiCheckBox multiControl = null;
            // Picks the 発行区分 checkbox group of the panel for the selected output type; the four
            // cases cover every type offered by the output-type combo.
            switch(this.SelectedOutputType) {
                case BEC2B00Condition.OutputType.Book:
                    multiControl = MultiCheckBoxMasterKubunBook;
                    break;
                case BEC2B00Condition.OutputType.Shire:
                    multiControl = MultiCheckBoxMasterKubunShire;
                    break;
                case BEC2B00Condition.OutputType.Syohin:
                    multiControl = MultiCheckBoxMasterKubunSyohin;
                    break;
                case BEC2B00Condition.OutputType.Uriage:
                    multiControl = MultiCheckBoxMasterKubunUriage;
                    break;
            }

            // Indexes follow the designer item order shared by all four master-category groups.
            bool generalCommodity = multiControl.GetSelected(0);     // 1:一般商品
            bool coarseCommerce = multiControl.GetSelected(1);       // 2:雑商品
            bool pettyCharge = multiControl.GetSelected(2);          // 3:諸雑費
            bool discount = multiControl.GetSelected(3);             // 4:値引
            bool article = multiControl.GetSelected(4);              // 5:記事

            // 発行区分が1つも選択されてなければエラー
            bool[] list = { generalCommodity, coarseCommerce, pettyCharge, discount, article };
            // At least one of the five categories must be checked for every output type.
            var result = list.Any(isTrue => isTrue);
            if(result == false) {
                this.ReportController.ShowExclamation("発行区分の指定が正しくありません。");
                // Returning false makes ClickOkButton keep the dialog open.
                return false;
            }

            // The unit check applies only to product labels with 一般商品 checked, matching the
            // handler that enables the unit checkboxes only in that case.
            if(this.SelectedOutputType == BEC2B00Condition.OutputType.Syohin) {
                //  商品設定の場合、一般商品を選択していて、その上で単位区分1~5が1つも選択されていなかったらエラー
                if(generalCommodity) {
                    multiControl = MultiCheckBoxTaisyoSyohin;
                    bool unit1 = multiControl.GetSelected(0);     // 単位区分1
                    bool unit2 = multiControl.GetSelected(1);     // 単位区分2
                    bool unit3 = multiControl.GetSelected(2);     // 単位区分3
                    bool unit4 = multiControl.GetSelected(3);     // 単位区分4
                    bool unit5 = multiControl.GetSelected(4);     // 単位区分5

                    bool[] list2 = { unit1, unit2, unit3, unit4, unit5 };
                    // For example, 一般商品 checked with no unit ticked fails here; with 一般商品
                    // unchecked, the unit ticks are not examined.
                    if(list2.Any(isTrue => isTrue) == false) {
                        this.ReportController.ShowExclamation("発行対象の指定が正しくありません。");
                        return false;
                    }
                }
            }

            return true;
        }


        /// <summary>
        /// InitializeControls runs before the base OnCreateControl, so the combos, labels and
        /// shared dictionary are ready before the base continues creating the form.
        /// </summary>
        protected override void OnCreateControl() {
            this.InitializeControls();

            this.TitleNameSet(this.PelrinixLabeledListBox);

            base.OnCreateControl();

            // タブコントロールに合わせてダイアログの高さを調整
            var height = this.tabControl1.Top + this.tabControl1.Height + ControlTool.GetPixelByDpi(43) + this.ButtonOK.Height + this.ButtonOK.Margin.Bottom + this.StatusBar.Height;
            this.ClientSize = new Size(this.ClientSize.Width, height);
        }

        /// <summary>
        /// Validation reads the controls directly; the condition argument passed to CheckErr does
        /// not take part in the checks.
        /// </summary>
        protected override void ClickOkButton() {
            // 入力エラーの場合は処理しない
            if(this.CheckErr(this.ReportController.CurrentCondition) == false) {
                // DialogResult.None stops the OK click from closing a modal dialog, so the user
                // can correct the input.
                this.DialogResult = DialogResult.None;
                return;
            }

            // The base handles the OK processing; the caption change below runs only after
            // CheckErr passes.
            base.ClickOkButton();

            //検索条件ダイアログを閉じずに、[Ｃａｎｃｅｌ]ボタンを[閉じる]に変更する。
            if(!this.ReportController.UseMainForm) {
                this.ButtonCancel.Text = "閉じる";
            }
        }

        /// <summary>
        /// Order matters here: the output type must be selected before InitializeHakkoJoken, which
        /// reads it, shows the matching panel and sets the count radios' enabled state.
        /// </summary>
        protected override void InitializeFormItemValues() {
            BEC2B00Condition condition = this.ReportController.CurrentCondition;

            this.RadioOutputType.SelectedIndex = (int)condition.OutputCategoryType;
            this.LabeledComboBoxHakkoKubun.SelectedValue = condition.OutputDataType;
            // A stored type that the setup filtered out leaves no selection, so the first row is
            // used; Book is always present and always first.
            if(this.LabeledComboBoxHakkoKubun.SelectedIndex == -1) this.LabeledComboBoxHakkoKubun.SelectedIndex = 0;

            this.CheckBoxIgnoreCheckDigit.Checked = condition.IgnoreCheckDigit;

            this.InitializeHakkoJoken();

            this.LabeledComboBoxLabelYosiki.SelectedValue = condition.LayoutNo;
            // A LayoutNo missing from FFLayoutList likewise falls back to the first layout.
            if(this.LabeledComboBoxLabelYosiki.SelectedIndex == -1) this.LabeledComboBoxLabelYosiki.SelectedIndex = 0;

            // The saved count mode is applied after InitializeHakkoJoken; a value outside the
            // three cases leaves the radios as they were.
            switch(condition.HakkoBusu) {
                case(BEC2B00Condition.HakkoBusuType.Hako):
                    this.RadioButtonHakkoBusuHako.Checked = true;
                    break;
                case(BEC2B00Condition.HakkoBusuType.Busu):
                    this.RadioButtonHakkoBusu.Checked = true;
                    break;
                case(BEC2B00Condition.HakkoBusuType.Suryo):
                    this.RadioButtonHakkoBusuSuryo.Checked = true;
                    break;
            }


            // For Book this replaces the "1" that InitializeNumberBoxBusuEnabled wrote, but
            // RetrieveFormItemValues ignores the box while it is disabled and stores 1.
            this.NumberBoxBusu.Text = condition.BasePrintCount.ToString();

            int defaultMaisu = 1;
            // A zero count is shown as 1. Setting these before the start positions raises
            // ValueChanged, which raises the start-position maximums first; for example, 4 rows
            // lets a saved start row of 3 fit.
            this.LabeledNumericUpDownMaisuTate.Value = condition.MaisuTate == 0 ? defaultMaisu : condition.MaisuTate;
            this.LabeledNumericUpDownMaisuYoko.Value = condition.MaisuYoko == 0 ? defaultMaisu : condition.MaisuYoko;

            // Spacing is stored in tenths of a millimetre, so a stored 25 shows as 2.5; the
            // designer allows 0.1 steps up to 999.9.
            this.LabeledNumericUpDownKankakuTate.Value = (decimal)condition.KankakuTate / 10;
            this.LabeledNumericUpDownKankakuYoko.Value = (decimal)condition.KankakuYoko / 10;

            // Zero start positions are shown as 1, since the designer minimum is 1.
            this.LabeledNumericUpDownItiYoko.Value = condition.PrintStartColumn == 0 ? defaultMaisu : condition.PrintStartColumn;
            this.LabeledNumericUpDownItiTate.Value = condition.PrintStartRow == 0 ? defaultMaisu : condition.PrintStartRow;
        }


        /// <summary>
        /// Copies the controls back into CurrentCondition. Shared settings come first, then only
        /// the selected output type's fields, then SetCondition hands the result to
        /// BarcodeFormCondition.
        /// </summary>
        protected override void RetrieveFormItemValues() {
            var condition = this.ReportController.CurrentCondition;

            // The radio index is cast straight to OutputCategoryType, so the radio order must
            // match the enum values.
            condition.OutputCategoryType = (OutputCategoryType)this.RadioOutputType.SelectedIndex;
            condition.OutputDataType = this.SelectedOutputType;

            condition.IgnoreCheckDigit = this.CheckBoxIgnoreCheckDigit.Checked;

            // ラベル様式
            FFLayout selectLayout = this.SelectedFFLayout;
            // Without a layout this returns after the message: the three fields above stay
            // updated, while the rest of the condition and SetCondition are skipped.
            if(selectLayout == null) {
                this.ReportController.ShowExclamation("ラベル様式を選択してください。");
                return;
            }
            condition.LayoutNo = selectLayout.Id;

            // 箱数・部数・数量
            if(this.RadioButtonHakkoBusuHako.Checked) {
                condition.HakkoBusu = BEC2B00Condition.HakkoBusuType.Hako;
            } else if(this.RadioButtonHakkoBusuSuryo.Checked) {
                condition.HakkoBusu = BEC2B00Condition.HakkoBusuType.Suryo;
            } else if(this.RadioButtonHakkoBusu.Checked) {
                condition.HakkoBusu = BEC2B00Condition.HakkoBusuType.Busu;
            }

            // The box accepts 1 to 999 in 3 digits, so the text fits in a short; for example, "12"
            // stores 12, and a disabled or empty box stores 1.
            if(this.NumberBoxBusu.Enabled && !string.IsNullOrEmpty(this.NumberBoxBusu.Text)) {
                condition.BasePrintCount = short.Parse(this.NumberBoxBusu.Text);
            } else {
                condition.BasePrintCount = 1;
            }

            condition.MaisuTate = (short)this.LabeledNumericUpDownMaisuTate.Value;
            condition.MaisuYoko = (short)this.LabeledNumericUpDownMaisuYoko.Value;

            // Converts millimetres back to tenths: 2.5 becomes 25, and the maximum of 999.9
            // becomes 9999, which fits in a short.
            condition.KankakuTate = (short)(this.LabeledNumericUpDownKankakuTate.Value * 10);
            condition.KankakuYoko = (short)(this.LabeledNumericUpDownKankakuYoko.Value * 10);

            // Column and row start positions are stored as typed; their maximums already follow
            // the label counts.
            condition.PrintStartColumn = (short)this.LabeledNumericUpDownItiYoko.Value;
            condition.PrintStartRow = (short)this.LabeledNumericUpDownItiTate.Value;

            // Only the selected output type's fields are written; fields belonging to other types
            // keep their stored values.
            switch(condition.OutputDataType) {
                case BEC2B00Condition.OutputType.Book:
                    // ブック版 発行区分
                    condition.BunruiKubun = (BEC2B00Condition.BunruiType)this.LabeledComboBoxBunruiKubun.SelectedIndex;
                    condition.KubunPageBreak = this.CheckBoxGotoKaiPage.Checked;

                    this.RetrieveMasterKubun(this.MultiCheckBoxMasterKubunBook);
                    // The radio index becomes YotoType, mirroring InitializeBookPanel.
                    condition.Yoto = (BEC2B00Condition.YotoType)this.MultiRadioButtonYoto.SelectedIndex;

                    // Reads the six Book rows and their values into the condition; see
                    // ConditionHelper.
                    ConditionHelper.RetrieveSearchCondition(this.pelrinixSearchConditionCollectionBook, condition, this.m_SearchConditionItemsSyohin);

                    break;
                case BEC2B00Condition.OutputType.Shire:
                    //DateFromからDateToの大小関係の交換処理
                    this.RetrieveMasterKubun(this.MultiCheckBoxMasterKubunShire);
                    // CompleteCurrent is called before Exchange and before reading the From and To
                    // values; both date ranges in each panel follow this order.
                    this.RangeDateShirebi.CompleteCurrent();
                    this.RangeDateShirebi.Exchange();
                    condition.ShirebiFrom = this.RangeDateShirebi.FromIntDate;
                    condition.ShirebiTo = this.RangeDateShirebi.ToIntDate;

                    // An empty box stores 0; otherwise the text is parsed as an int, and the
                    // 8-digit limit (at most 99999999) fits.
                    condition.ShireNoFrom = string.IsNullOrEmpty(this.RangeNumberBoxShireNo.TextFrom) ? 0 : int.Parse(this.RangeNumberBoxShireNo.TextFrom);
                    condition.ShireNoTo = string.IsNullOrEmpty(this.RangeNumberBoxShireNo.TextTo) ? 0 : int.Parse(this.RangeNumberBoxShireNo.TextTo);

                    this.RangeDateInputShire.CompleteCurrent();
                    this.RangeDateInputShire.Exchange();
                    condition.InputTermFrom = this.RangeDateInputShire.FromIntDate;
                    condition.InputTermTo = this.RangeDateInputShire.ToIntDate;

                    //仕入の入力担当者の値は、Condition.InputUser

                    int combo_idx = this.ComboBoxTantoShire.SelectedValue == null ? 0 : (int)this.ComboBoxTantoShire.SelectedValue;
                    condition.InputUser = combo_idx < 0 ? 0 : combo_idx;

                    break;
                case BEC2B00Condition.OutputType.Syohin:
                    this.RetrieveMasterKubun(this.MultiCheckBoxMasterKubunSyohin);
                    this.RetrieveHakkoTaisyo(this.MultiCheckBoxTaisyoSyohin);

                    #region 印字範囲設定
                    // For product labels the 用途 is not taken from a control; it follows the setup
                    // state, with both uses as the default.
                    switch(this.ReportController.SysInfo.SetupState) {
                        case SetupState.売上と仕入を入力する:
                            condition.Yoto = BEC2B00Condition.YotoType.Both;
                            break;
                        case SetupState.売上だけを入力する:
                            condition.Yoto = BEC2B00Condition.YotoType.UriageYou;
                            break;
                        case SetupState.仕入だけを入力する:
                            condition.Yoto = BEC2B00Condition.YotoType.ShireYou;
                            break;
                        case SetupState.入力しない:
                        default:
                            condition.Yoto = BEC2B00Condition.YotoType.Both;
                            break;
                    }
                    #endregion

                    // The Syohin rows and their values are read with the same shared dictionary as
                    // the Book collection.
                    ConditionHelper.RetrieveSearchCondition(this.pelrinixSearchConditionCollectionSyohin, condition, this.m_SearchConditionItemsSyohin);

                    break;
                case BEC2B00Condition.OutputType.Uriage:
                    //DateFromからDateToの大小関係の交換処理
                    this.RetrieveMasterKubun(this.MultiCheckBoxMasterKubunUriage);
                    this.RangeDateUriagebi.CompleteCurrent();
                    this.RangeDateUriagebi.Exchange();
                    condition.UriagebiFrom = this.RangeDateUriagebi.FromIntDate;
                    condition.UriagebiTo = this.RangeDateUriagebi.ToIntDate;

                    // Same empty-to-zero parsing as the purchase slip numbers.
                    condition.UriageNoFrom = string.IsNullOrEmpty(this.RangeNumberBoxUriageNo.TextFrom) ? 0 : int.Parse(this.RangeNumberBoxUriageNo.TextFrom);
                    condition.UriageNoTo = string.IsNullOrEmpty(this.RangeNumberBoxUriageNo.TextTo) ? 0 : int.Parse(this.RangeNumberBoxUriageNo.TextTo);

                    this.RangeDateInputUriage.CompleteCurrent();
                    this.RangeDateInputUriage.Exchange();
                    condition.InputTermFrom = this.RangeDateInputUriage.FromIntDate;
                    condition.InputTermTo = this.RangeDateInputUriage.ToIntDate;

                    //売上の入力担当者の値は、Condition.InputUser

                    int combo_id = this.ComboBoxTantoUriage.SelectedValue == null ? 0 : (int)this.ComboBoxTantoUriage.SelectedValue;
                    // Same mapping as the purchase combo: null or negative becomes 0.
                    condition.InputUser = combo_id < 0 ? 0 : combo_id;
                    break;
            }

            // Runs only when a layout was selected, and passes the updated condition together with
            // that FFLayout.
            this.ReportController.BarcodeFormCondition.SetCondition(condition, selectLayout);
        }

        /// <summary>
        /// Reads positions 0 to 4 in the same order SetMasterKubun writes them and stores them
        /// directly on CurrentCondition.
        /// </summary>
        private void RetrieveMasterKubun(TormetoMultiCheckBox control) {
            int idx = 0;
            this.ReportController.CurrentCondition.IsGeneralCommodity = control.GetSelected(idx++);
            this.ReportController.CurrentCondition.IsCoarseCommerce = control.GetSelected(idx++);
            this.ReportController.CurrentCondition.IsPettyCharge = control.GetSelected(idx++);
            this.ReportController.CurrentCondition.IsDiscount = control.GetSelected(idx++);
            this.ReportController.CurrentCondition.IsArticle = control.GetSelected(idx++);
        }

        /// <summary>
        /// Reads the five unit flags in the order SetHakkoTaisyo writes them.
        /// </summary>
        private void RetrieveHakkoTaisyo(TormetoMultiCheckBox control) {
            int i = 0;
            this.ReportController.CurrentCondition.IsTaniKubun1 = control.GetSelected(i++);
            this.ReportController.CurrentCondition.IsTaniKubun2 = control.GetSelected(i++);
            this.ReportController.CurrentCondition.IsTaniKubun3 = control.GetSelected(i++);
            this.ReportController.CurrentCondition.IsTaniKubun4 = control.GetSelected(i++);
            this.ReportController.CurrentCondition.IsTaniKubun5 = control.GetSelected(i++);
        }

        #region Events

        private void PelrinixLabeledListBox_SelectedIndexChanged(object sender, EventArgs e) {
            // Selection changes in the title list box are handled by the base class.
            this.SelectedIndexChangedTitlesLabeledListBox(this.PelrinixLabeledListBox);
        }

        private void LabeledComboBoxHakkoKubun_SelectionChangeCommitted(object sender, EventArgs e) {
            // A user change of output type reshows the panels and refills the newly visible one
            // from CurrentCondition, not from values typed earlier.
            this.InitializeHakkoJoken();
        }

        /// <summary>
        /// Opens the controller's reference dialog for the row's item. A non-empty code fills the
        /// From box; an empty result sets Cancel, which tells the raising collection that nothing
        /// was chosen.
        /// </summary>
        private void SearchConditionCollection_RangeCodeSetClickFromReferButton2(object sender, CancelEventArgs e) {
            var dialogCondition = sender as PelrinixSearchCondition;
            var item = (SearchConditionItem)dialogCondition.LabeledComboSelectedItem;

            // The current From text and its button are passed along, presumably so the reference
            // dialog can start from them.
            var code = this.ReportController.ShowRefDialog(this, item, dialogCondition.RangeCodeFromCodeText, dialogCondition.RangeCodeFromReferButton);
            if(!string.IsNullOrEmpty(code)) {
                dialogCondition.RangeCodeFromCodeText = code;
            } else {
                e.Cancel = true;
            }
        }

        private void SearchConditionCollection_RangeCodeSetClickToReferButton2(object sender, CancelEventArgs e) {
            // Unlike the From handler, this cast throws if the sender is not a PelrinixSearchCondition.
            var dialogCondition = (PelrinixSearchCondition)sender;
            var item = (SearchConditionItem)dialogCondition.LabeledComboSelectedItem;

            // Same flow as the From handler, using the To text and button.
            var code = this.ReportController.ShowRefDialog(this, item, dialogCondition.RangeCodeToCodeText, dialogCondition.RangeCodeToReferButton);
            if(!string.IsNullOrEmpty(code)) {
                dialogCondition.RangeCodeToCodeText = code;
            } else {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Title editing is handled by the base class through the title list box.
        /// </summary>
        private void ButtonTitle_Click(object sender, EventArgs e) {
            this.ClickTitleButton(this.PelrinixLabeledListBox);
        }

        private void LabeledNumericUpDownMaisuYoko_ValueChanged(object sender, EventArgs e) {
            // Each label-count change recomputes the matching start-position limit.
            this.InitializeItiYokoNumeric();
        }

        private void LabeledNumericUpDownMaisuTate_ValueChanged(object sender, EventArgs e) {
            this.InitializeItiTateNumeric();
        }

        private void RadioButtonHakkoBusu_CheckedChanged(object sender, EventArgs e) {
            // All three count radios are wired to this handler, so the number box follows
            // whichever of them changes.
            this.InitializeNumberBoxBusuEnabled();
        }


        private void LabeledComboBoxBunruiKubun_SelectedIndexChanged(object sender, EventArgs e) {
            // 分類区分が商品以外の場合のみ区分ごとの改ページを有効にする
            var bookBunrui = BarcodeTool.GetBunruiType(this.LabeledComboBoxBunruiKubun.SelectedIndex);
            this.CheckBoxGotoKaiPage.Enabled = (bookBunrui != BEC2B00Condition.BunruiType.Syohin);
        }

        private void LabeledComboBoxLabelYosiki_SelectedIndexChanged(object sender, EventArgs e) {
            // With no layout selected the checkbox keeps its current state; otherwise it is
            // enabled only for JAN layouts.
            if(this.SelectedFFLayout != null) {
                this.CheckBoxIgnoreCheckDigit.Enabled = this.SelectedFFLayout.IsJan;
            }
        }

        private void MultiCheckBoxMasterKubunSyohin_ItemCheckedChanged(object sender, MultiCheckItemEventArgs e) {
            int idx = 0;
            // Only item 0 (一般商品) matters: its checked state enables or disables the unit
            // checkboxes that CheckErr validates.
            if(e.ItemIndex == idx) { // 1:一般商品
                bool todoke = this.MultiCheckBoxMasterKubunSyohin.GetSelected(idx);
                this.MultiCheckBoxTaisyoSyohin.Enabled = todoke;
            }

        }


        #endregion

        /// <summary>
        /// 検索条件コレクションと条件エンティティの値の受け渡しを行う
        /// </summary>
        private class ConditionHelper {
            /// <summary>
            /// Copies the condition's values into whichever rows currently hold each key; the key
            /// indexer gives null for a key that is in no row, and that key is then skipped.
            /// </summary>
            private static void SetConditionValue(PelrinixSearchConditionCollection conditionCollection, BEC2B00Condition condition) {
                // The collection's Checked state stores SelectItemLock.
                conditionCollection.Checked = condition.SelectItemLock;

                var searchCondition = conditionCollection[KomokuID_Cond.ShiyoSyohinCode];
                if(searchCondition != null) {
                    searchCondition.RangeCodeFromCodeText = condition.SyohinCodeFrom;
                    searchCondition.RangeCodeToCodeText = condition.SyohinCodeTo;
                }
                searchCondition = conditionCollection[KomokuID_Cond.ShiyoSyohinMeisho];
                if(searchCondition != null) {
                    searchCondition.TextBoxText = condition.SyohinMei;
                }
                searchCondition = conditionCollection[(KomokuID_Cond)298];
                if(searchCondition != null) {
                    searchCondition.TextBoxText = condition.SyohinMei2;
                }
                searchCondition = conditionCollection[(KomokuID_Cond)40];
                if(searchCondition != null) {
                    searchCondition.RangeTextTextFrom = condition.SyohinCode2From;
                    searchCondition.RangeTextTextTo = condition.SyohinCode2To;
                }
                searchCondition = conditionCollection[(KomokuID_Cond)41];
                if(searchCondition != null) {
                    searchCondition.RangeTextTextFrom = condition.SyohinCode3From;
                    searchCondition.RangeTextTextTo = condition.SyohinCode3To;
                }
                searchCondition = conditionCollection[KomokuID_Cond.ShiyoSyohinKubun1];
                if(searchCondition != null) {
                    searchCondition.RangeCodeFromCodeText = condition.SyohinKubun1From;
                    searchCondition.RangeCodeToCodeText = condition.SyohinKubun1To;
                }
                searchCondition = conditionCollection[KomokuID_Cond.ShiyoSyohinKubun2];
                if(searchCondition != null) {
                    searchCondition.RangeCodeFromCodeText = condition.SyohinKubun2From;
                    searchCondition.RangeCodeToCodeText = condition.SyohinKubun2To;
                }
                searchCondition = conditionCollection[KomokuID_Cond.ShiyoSyohinKubun3];
                if(searchCondition != null) {
                    searchCondition.RangeCodeFromCodeText = condition.SyohinKubun3From;
                    searchCondition.RangeCodeToCodeText = condition.SyohinKubun3To;
                }
                searchCondition = conditionCollection[KomokuID_Cond.ShiyoSyohinKubun4];
                if(searchCondition != null) {
                    searchCondition.RangeCodeFromCodeText = condition.SyohinKubun4From;
                    searchCondition.RangeCodeToCodeText = condition.SyohinKubun4To;
                }
                searchCondition = conditionCollection[KomokuID_Cond.ShiyoSyohinKubun5];
                if(searchCondition != null) {
                    searchCondition.RangeCodeFromCodeText = condition.SyohinKubun5From;
                    searchCondition.RangeCodeToCodeText = condition.SyohinKubun5To;
                }
                searchCondition = conditionCollection[KomokuID_Cond.ShiyoKoshinbi];
                if(searchCondition != null) {
                    // Dates go in as IntDate values unchanged; unlike the panel dates, no
                    // zero-to-empty mapping is applied here.
                    searchCondition.RangeDateFromIntDate = condition.KoshinbiFrom;
                    searchCondition.RangeDateToIntDate = condition.KoshinbiTo;
                }
            }

            /// <summary>
            /// Puts the saved item into each of the six rows in order 0 to 5. A saved key that is
            /// not in the dictionary leaves that row's current item. The values are written only
            /// afterwards, so the key lookups in SetConditionValue find the rows just set.
            /// </summary>
            public static void InitializeSelectedCondtion(PelrinixSearchConditionCollection conditionCollection, BEC2B00Condition condition, Dictionary<KomokuID_Cond, SearchConditionItem> dict) {
                if(dict.ContainsKey(condition.SelectItem1)) {
                    conditionCollection.InitializeSearchCondition(0, dict[condition.SelectItem1]);
                }
                if(dict.ContainsKey(condition.SelectItem2)) {
                    conditionCollection.InitializeSearchCondition(1, dict[condition.SelectItem2]);
                }
                if(dict.ContainsKey(condition.SelectItem3)) {
                    conditionCollection.InitializeSearchCondition(2, dict[condition.SelectItem3]);
                }
                if(dict.ContainsKey(condition.SelectItem4)) {
                    conditionCollection.InitializeSearchCondition(3, dict[condition.SelectItem4]);
                }
                if(dict.ContainsKey(condition.SelectItem5)) {
                    conditionCollection.InitializeSearchCondition(4, dict[condition.SelectItem5]);
                }
                if(dict.ContainsKey(condition.SelectItem6)) {
                    conditionCollection.InitializeSearchCondition(5, dict[condition.SelectItem6]);
                }
                // Values are written after all six rows have their items.
                SetConditionValue(conditionCollection, condition);
            }

            /// <summary>
            /// Each of the six rows must have a selected SearchConditionItem, otherwise the casts
            /// below fail; both collections are configured with six rows in the designer.
            /// </summary>
            public static void RetrieveSearchCondition(PelrinixSearchConditionCollection conditionCollection, BEC2B00Condition condition, Dictionary<KomokuID_Cond, SearchConditionItem> dict) {
                condition.SelectItemLock = conditionCollection.Checked;
                // Slots 1 to 6 store the key of each row's selected item, in row order.
                condition.SelectItem1 = ((SearchConditionItem)conditionCollection[0].LabeledComboSelectedItem).KomokuID_Cond;
                condition.SelectItem2 = ((SearchConditionItem)conditionCollection[1].LabeledComboSelectedItem).KomokuID_Cond;
                condition.SelectItem3 = ((SearchConditionItem)conditionCollection[2].LabeledComboSelectedItem).KomokuID_Cond;
                condition.SelectItem4 = ((SearchConditionItem)conditionCollection[3].LabeledComboSelectedItem).KomokuID_Cond;
                condition.SelectItem5 = ((SearchConditionItem)conditionCollection[4].LabeledComboSelectedItem).KomokuID_Cond;
                condition.SelectItem6 = ((SearchConditionItem)conditionCollection[5].LabeledComboSelectedItem).KomokuID_Cond;

                var searchCondition = conditionCollection[KomokuID_Cond.ShiyoSyohinCode];
                // Keys that are in no row are stored as empty text, so an item removed from every
                // row also clears its saved values.
                condition.SyohinCodeFrom = searchCondition != null ? searchCondition.RangeCodeFromCodeText : string.Empty;
                condition.SyohinCodeTo = searchCondition != null ? searchCondition.RangeCodeToCodeText : string.Empty;

                searchCondition = conditionCollection[KomokuID_Cond.ShiyoSyohinMeisho];
                condition.SyohinMei = searchCondition != null ? searchCondition.TextBoxText : string.Empty;

                searchCondition = conditionCollection[(KomokuID_Cond)298];
                condition.SyohinMei2 = searchCondition != null ? searchCondition.TextBoxText : string.Empty;

                searchCondition = conditionCollection[(KomokuID_Cond)40];
                condition.SyohinCode2From = searchCondition != null ? searchCondition.RangeTextTextFrom : string.Empty;
                condition.SyohinCode2To = searchCondition != null ? searchCondition.RangeTextTextTo : string.Empty;

                searchCondition = conditionCollection[(KomokuID_Cond)41];
                condition.SyohinCode3From = searchCondition != null ? searchCondition.RangeTextTextFrom : string.Empty;
                condition.SyohinCode3To = searchCondition != null ? searchCondition.RangeTextTextTo : string.Empty;

                searchCondition = conditionCollection[KomokuID_Cond.ShiyoSyohinKubun1];
                condition.SyohinKubun1From = searchCondition != null ? searchCondition.RangeCodeFromCodeText : string.Empty;
                condition.SyohinKubun1To = searchCondition != null ? searchCondition.RangeCodeToCodeText : string.Empty;

                searchCondition = conditionCollection[KomokuID_Cond.ShiyoSyohinKubun2];
                condition.SyohinKubun2From = searchCondition != null ? searchCondition.RangeCodeFromCodeText : string.Empty;
                condition.SyohinKubun2To = searchCondition != null ? searchCondition.RangeCodeToCodeText : string.Empty;

                searchCondition = conditionCollection[KomokuID_Cond.ShiyoSyohinKubun3];
                condition.SyohinKubun3From = searchCondition != null ? searchCondition.RangeCodeFromCodeText : string.Empty;
                condition.SyohinKubun3To = searchCondition != null ? searchCondition.RangeCodeToCodeText : string.Empty;

                searchCondition = conditionCollection[KomokuID_Cond.ShiyoSyohinKubun4];
                condition.SyohinKubun4From = searchCondition != null ? searchCondition.RangeCodeFromCodeText : string.Empty;
                condition.SyohinKubun4To = searchCondition != null ? searchCondition.RangeCodeToCodeText : string.Empty;

                searchCondition = conditionCollection[KomokuID_Cond.ShiyoSyohinKubun5];
                condition.SyohinKubun5From = searchCondition != null ? searchCondition.RangeCodeFromCodeText : string.Empty;
                condition.SyohinKubun5To = searchCondition != null ? searchCondition.RangeCodeToCodeText : string.Empty;

                searchCondition = conditionCollection[KomokuID_Cond.ShiyoKoshinbi];
                if(searchCondition != null) {
                    // The date range is completed and put in order before its dates are read, as
                    // the panel date ranges are.
                    searchCondition.RangeDateCompleteCurrent();
                    searchCondition.RangeDateExchange();
                }
                // When no row holds the update-date item, both dates are stored as IntDate.Empty.
                condition.KoshinbiFrom = searchCondition != null ? searchCondition.RangeDateFromIntDate : IntDate.Empty;
                condition.KoshinbiTo = searchCondition != null ? searchCondition.RangeDateToIntDate : IntDate.Empty;
            }
        }

        #region Designer

        private System.ComponentModel.IContainer components;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanelMain;
        private TORMETO.Pelrinix.UIParts.ListBox.PelrinixLabeledListBox PelrinixLabeledListBox;
        private TORMETO.Controls.TormetoButton ButtonTitle;
        private TORMETO.Controls.TormetoLabel tormetoLabel1;
        private TORMETO.Controls.TormetoLabel tormetoLabel2;
        /// <summary>
        /// The designer limits the count box to 1 to 999 in three digits.
        /// </summary>
        private TORMETO.Controls.TormetoNumberBox NumberBoxBusu;
        private TORMETO.Controls.TormetoGroupBox tormetoGroupBox1;
        private TORMETO.Controls.TormetoRadioButton RadioButtonHakkoBusu;
        private TORMETO.Controls.TormetoRadioButton RadioButtonHakkoBusuSuryo;
        private TORMETO.Controls.TormetoRadioButton RadioButtonHakkoBusuHako;
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
        private TORMETO.Controls.TormetoLabeledLine tormetoLabeledLine1;
        /// <summary>
        /// The label counts run from 1 to 99; their ValueChanged handlers update the start-position
        /// maximums.
        /// </summary>
        private TORMETO.Controls.TormetoLabeledNumericUpDown LabeledNumericUpDownMaisuYoko;
        private TORMETO.Controls.TormetoLabeledNumericUpDown LabeledNumericUpDownMaisuTate;
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel4;
        private TORMETO.Controls.TormetoLabeledLine tormetoLabeledLine2;
        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel5;
        private TORMETO.Controls.TormetoLabeledLine tormetoLabeledLine3;
        /// <summary>
        /// The start positions begin with a maximum of 1 and are raised by the label-count
        /// handlers.
        /// </summary>
        private TORMETO.Controls.TormetoLabeledNumericUpDown LabeledNumericUpDownItiYoko;
        private TORMETO.Controls.TormetoLabeledNumericUpDown LabeledNumericUpDownItiTate;
        /// <summary>
        /// The spacing boxes use one decimal place with a 0.1 step; the stored value is ten times
        /// the shown one.
        /// </summary>
        private TORMETO.Controls.TormetoLabeledNumericUpDown LabeledNumericUpDownKankakuYoko;
        private TORMETO.Controls.TormetoLabeledNumericUpDown LabeledNumericUpDownKankakuTate;
        private TORMETO.Controls.TormetoLabel tormetoLabel3;
        private TORMETO.Controls.TormetoLabel tormetoLabel4;
        private TORMETO.Controls.TormetoLabel tormetoLabel5;
        private TORMETO.Controls.TormetoLabel tormetoLabel6;
        private TORMETO.Controls.TormetoLabel tormetoLabel7;
        private TORMETO.Controls.TormetoLabel tormetoLabel8;
        private TORMETO.Controls.TormetoLabeledComboBox LabeledComboBoxHakkoKubun;
        private TORMETO.Controls.TormetoPanel tormetoPanel1;
        private TORMETO.Controls.TormetoLabeledComboBox LabeledComboBoxLabelYosiki;
        /// <summary>
        /// The four tab pages hold the panels only until the constructor moves the panels into
        /// FlowLayoutPanelMain.
        /// </summary>
        private System.Windows.Forms.TabPage tabPage4;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanelShire;
        private TORMETO.Controls.TormetoMultiCheckBox MultiCheckBoxMasterKubunShire;
        private TORMETO.Controls.TormetoLabeledLine tormetoLabeledLine8;
        private TORMETO.Controls.TormetoRangeDate RangeDateShirebi;
        private TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixRangeNumberBox RangeNumberBoxShireNo;
        private TORMETO.Controls.TormetoLabeledLine tormetoLabeledLine11;
        private TORMETO.Controls.TormetoRangeDate RangeDateInputShire;
        private TORMETO.Controls.TormetoLabeledLine tormetoLabeledLine12;
        private TORMETO.Controls.TormetoComboBox ComboBoxTantoShire;
        private System.Windows.Forms.TabPage tabPage3;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanelUriage;
        private TORMETO.Controls.TormetoMultiCheckBox MultiCheckBoxMasterKubunUriage;
        private TORMETO.Controls.TormetoLabeledLine tormetoLabeledLine6;
        private TORMETO.Controls.TormetoRangeDate RangeDateUriagebi;
        private TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixRangeNumberBox RangeNumberBoxUriageNo;
        private TORMETO.Controls.TormetoLabeledLine tormetoLabeledLine9;
        private TORMETO.Controls.TormetoRangeDate RangeDateInputUriage;
        private TORMETO.Controls.TormetoLabeledLine tormetoLabeledLine10;
        private TORMETO.Controls.TormetoComboBox ComboBoxTantoUriage;
        private System.Windows.Forms.TabPage tabPage2;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanelSyohin;
        private TORMETO.Controls.TormetoMultiCheckBox MultiCheckBoxMasterKubunSyohin;
        private TORMETO.Controls.TormetoLabeledLine tormetoLabeledLine7;
        /// <summary>
        /// The Syohin and Book collections each have six rows, and both use the same
        /// reference-button handlers.
        /// </summary>
        private TORMETO.Pelrinix.UIParts.OutputCondition.PelrinixSearchConditionCollection pelrinixSearchConditionCollectionSyohin;
        private System.Windows.Forms.TabPage tabPage1;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanelBook;
        private TORMETO.Controls.TormetoLabeledLine tormetoLabeledLine4;
        private TORMETO.Controls.TormetoLabeledComboBox LabeledComboBoxBunruiKubun;
        private TORMETO.Controls.TormetoCheckBox CheckBoxGotoKaiPage;
        private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonYoto;
        private TORMETO.Controls.TormetoMultiCheckBox MultiCheckBoxMasterKubunBook;
        private TORMETO.Controls.TormetoLabeledLine tormetoLabeledLine5;
        private TORMETO.Pelrinix.UIParts.OutputCondition.PelrinixSearchConditionCollection pelrinixSearchConditionCollectionBook;
        /// <summary>
        /// Hidden in the constructor, but its position and size still set the dialog height.
        /// </summary>
        private System.Windows.Forms.TabControl tabControl1;
        private TORMETO.Controls.TormetoCheckBox CheckBoxIgnoreCheckDigit;
        private TORMETO.Controls.TormetoMultiCheckBox MultiCheckBoxTaisyoSyohin;

        /// <summary>
        /// Disposes the components container only on explicit disposal, then lets the base dispose
        /// the rest.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds every control and wires the handlers for the title list, the layout and
        /// output-type combos, the three count radios, the label-count boxes, the category combo,
        /// the product master-category group and both collections' reference buttons. It ends with
        /// the ResumeLayout and PerformLayout calls that pair with the SuspendLayout calls.
        /// </summary>
        private void InitializeComponent() {
            this.FlowLayoutPanelMain = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.PelrinixLabeledListBox = new TORMETO.Pelrinix.UIParts.ListBox.PelrinixLabeledListBox();
            this.tormetoPanel1 = new TORMETO.Controls.TormetoPanel();
            this.LabeledComboBoxLabelYosiki = new TORMETO.Controls.TormetoLabeledComboBox();
            this.tormetoGroupBox1 = new TORMETO.Controls.TormetoGroupBox();
            this.RadioButtonHakkoBusu = new TORMETO.Controls.TormetoRadioButton();
            this.tormetoLabel1 = new TORMETO.Controls.TormetoLabel();
            this.tormetoLabel2 = new TORMETO.Controls.TormetoLabel();
            this.RadioButtonHakkoBusuSuryo = new TORMETO.Controls.TormetoRadioButton();
            this.NumberBoxBusu = new TORMETO.Controls.TormetoNumberBox();
            this.RadioButtonHakkoBusuHako = new TORMETO.Controls.TormetoRadioButton();
            this.LabeledComboBoxHakkoKubun = new TORMETO.Controls.TormetoLabeledComboBox();
            this.CheckBoxIgnoreCheckDigit = new TORMETO.Controls.TormetoCheckBox();
            this.tormetoFlowLayoutPanel2 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.tormetoLabeledLine1 = new TORMETO.Controls.TormetoLabeledLine();
            this.LabeledNumericUpDownMaisuYoko = new TORMETO.Controls.TormetoLabeledNumericUpDown();
            this.tormetoLabel3 = new TORMETO.Controls.TormetoLabel();
            this.LabeledNumericUpDownMaisuTate = new TORMETO.Controls.TormetoLabeledNumericUpDown();
            this.tormetoLabel4 = new TORMETO.Controls.TormetoLabel();
            this.tormetoFlowLayoutPanel4 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.tormetoLabeledLine2 = new TORMETO.Controls.TormetoLabeledLine();
            this.LabeledNumericUpDownKankakuYoko = new TORMETO.Controls.TormetoLabeledNumericUpDown();
            this.tormetoLabel5 = new TORMETO.Controls.TormetoLabel();
            this.LabeledNumericUpDownKankakuTate = new TORMETO.Controls.TormetoLabeledNumericUpDown();
            this.tormetoLabel6 = new TORMETO.Controls.TormetoLabel();
            this.tormetoFlowLayoutPanel5 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.tormetoLabeledLine3 = new TORMETO.Controls.TormetoLabeledLine();
            this.LabeledNumericUpDownItiYoko = new TORMETO.Controls.TormetoLabeledNumericUpDown();
            this.tormetoLabel7 = new TORMETO.Controls.TormetoLabel();
            this.LabeledNumericUpDownItiTate = new TORMETO.Controls.TormetoLabeledNumericUpDown();
            this.tormetoLabel8 = new TORMETO.Controls.TormetoLabel();
            this.ButtonTitle = new TORMETO.Controls.TormetoButton();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.FlowLayoutPanelShire = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.MultiCheckBoxMasterKubunShire = new TORMETO.Controls.TormetoMultiCheckBox();
            this.tormetoLabeledLine8 = new TORMETO.Controls.TormetoLabeledLine();
            this.RangeDateShirebi = new TORMETO.Controls.TormetoRangeDate();
            this.RangeNumberBoxShireNo = new TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixRangeNumberBox();
            this.tormetoLabeledLine11 = new TORMETO.Controls.TormetoLabeledLine();
            this.RangeDateInputShire = new TORMETO.Controls.TormetoRangeDate();
            this.tormetoLabeledLine12 = new TORMETO.Controls.TormetoLabeledLine();
            this.ComboBoxTantoShire = new TORMETO.Controls.TormetoComboBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.FlowLayoutPanelUriage = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.MultiCheckBoxMasterKubunUriage = new TORMETO.Controls.TormetoMultiCheckBox();
            this.tormetoLabeledLine6 = new TORMETO.Controls.TormetoLabeledLine();
            this.RangeDateUriagebi = new TORMETO.Controls.TormetoRangeDate();
            this.RangeNumberBoxUriageNo = new TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixRangeNumberBox();
            this.tormetoLabeledLine9 = new TORMETO.Controls.TormetoLabeledLine();
            this.RangeDateInputUriage = new TORMETO.Controls.TormetoRangeDate();
            this.tormetoLabeledLine10 = new TORMETO.Controls.TormetoLabeledLine();
            this.ComboBoxTantoUriage = new TORMETO.Controls.TormetoComboBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.FlowLayoutPanelSyohin = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.MultiCheckBoxMasterKubunSyohin = new TORMETO.Controls.TormetoMultiCheckBox();
            this.MultiCheckBoxTaisyoSyohin = new TORMETO.Controls.TormetoMultiCheckBox();
            this.tormetoLabeledLine7 = new TORMETO.Controls.TormetoLabeledLine();
            this.pelrinixSearchConditionCollectionSyohin = new TORMETO.Pelrinix.UIParts.OutputCondition.PelrinixSearchConditionCollection();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.FlowLayoutPanelBook = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.tormetoLabeledLine4 = new TORMETO.Controls.TormetoLabeledLine();
            this.LabeledComboBoxBunruiKubun = new TORMETO.Controls.TormetoLabeledComboBox();
            this.CheckBoxGotoKaiPage = new TORMETO.Controls.TormetoCheckBox();
            this.MultiRadioButtonYoto = new TORMETO.Controls.TormetoMultiRadioButton();
            this.MultiCheckBoxMasterKubunBook = new TORMETO.Controls.TormetoMultiCheckBox();
            this.tormetoLabeledLine5 = new TORMETO.Controls.TormetoLabeledLine();
            this.pelrinixSearchConditionCollectionBook = new TORMETO.Pelrinix.UIParts.OutputCondition.PelrinixSearchConditionCollection();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.FlowLayoutPanelMain.SuspendLayout();
            this.tormetoPanel1.SuspendLayout();
            this.tormetoGroupBox1.SuspendLayout();
            this.tormetoFlowLayoutPanel2.SuspendLayout();
            this.tormetoFlowLayoutPanel4.SuspendLayout();
            this.tormetoFlowLayoutPanel5.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.FlowLayoutPanelShire.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.FlowLayoutPanelUriage.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.FlowLayoutPanelSyohin.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.FlowLayoutPanelBook.SuspendLayout();
            this.tabControl1.SuspendLayout();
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
            this.BaseMultiOutputRange.Location = new System.Drawing.Point(12, 470);
            // 
            // RadioOutputType
            // 
            this.RadioOutputType.Size = new System.Drawing.Size(437, 39);
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(311, 574);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(407, 574);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(485, 574);
            // 
            // FlowLayoutPanelMain
            // 
            this.FlowLayoutPanelMain.AutoSize = true;
            this.FlowLayoutPanelMain.Controls.Add(this.PelrinixLabeledListBox);
            this.FlowLayoutPanelMain.Controls.Add(this.tormetoPanel1);
            this.FlowLayoutPanelMain.Controls.Add(this.tormetoFlowLayoutPanel2);
            this.FlowLayoutPanelMain.Controls.Add(this.tormetoFlowLayoutPanel4);
            this.FlowLayoutPanelMain.Controls.Add(this.tormetoFlowLayoutPanel5);
            this.FlowLayoutPanelMain.Location = new System.Drawing.Point(12, 57);
            this.FlowLayoutPanelMain.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.FlowLayoutPanelMain.Name = "FlowLayoutPanelMain";
            this.FlowLayoutPanelMain.Size = new System.Drawing.Size(538, 186);
            this.FlowLayoutPanelMain.TabIndex = 1;
            // 
            // PelrinixLabeledListBox
            // 
            this.PelrinixLabeledListBox.DisplayHeightItemCount = 7;
            this.PelrinixLabeledListBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.PelrinixLabeledListBox.LabelBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.PelrinixLabeledListBox.LabelText = "処理選択(&S)";
            this.PelrinixLabeledListBox.LabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.PelrinixLabeledListBox.ListBoxBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.PelrinixLabeledListBox.ListBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.PelrinixLabeledListBox.ListBoxHeight = 88;
            this.PelrinixLabeledListBox.ListBoxItems.AddRange(new object[] {
            "バーコードブック",
            "バーコードラベル",
            "予備１",
            "予備２",
            "予備３",
            "予備４",
            "予備５"});
            this.PelrinixLabeledListBox.Location = new System.Drawing.Point(0, 0);
            this.PelrinixLabeledListBox.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
            this.PelrinixLabeledListBox.MaxTextLength = 30;
            this.PelrinixLabeledListBox.Name = "PelrinixLabeledListBox";
            this.PelrinixLabeledListBox.Size = new System.Drawing.Size(180, 108);
            this.PelrinixLabeledListBox.TabIndex = 0;
            this.PelrinixLabeledListBox.SelectedIndexChanged += new System.EventHandler(this.PelrinixLabeledListBox_SelectedIndexChanged);
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.AutoSize = true;
            this.tormetoPanel1.Controls.Add(this.LabeledComboBoxLabelYosiki);
            this.tormetoPanel1.Controls.Add(this.tormetoGroupBox1);
            this.tormetoPanel1.Controls.Add(this.LabeledComboBoxHakkoKubun);
            this.tormetoPanel1.Controls.Add(this.CheckBoxIgnoreCheckDigit);
            this.tormetoPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FlowLayoutPanelMain.SetFlowBreak(this.tormetoPanel1, true);
            this.tormetoPanel1.Location = new System.Drawing.Point(191, 0);
            this.tormetoPanel1.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.tormetoPanel1.Name = "tormetoPanel1";
            this.tormetoPanel1.Padding = new System.Windows.Forms.Padding(0);
            this.tormetoPanel1.Size = new System.Drawing.Size(347, 118);
            this.tormetoPanel1.TabIndex = 1;
            // 
            // LabeledComboBoxLabelYosiki
            // 
            this.LabeledComboBoxLabelYosiki.ClientProcess = null;
            this.LabeledComboBoxLabelYosiki.DropDownWidth = 240;
            this.LabeledComboBoxLabelYosiki.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledComboBoxLabelYosiki.LabelText = "ラベル様式(&B)";
            this.LabeledComboBoxLabelYosiki.Location = new System.Drawing.Point(0, 26);
            this.LabeledComboBoxLabelYosiki.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.LabeledComboBoxLabelYosiki.MaxDropDownItems = 4;
            this.LabeledComboBoxLabelYosiki.MaxLabelLength = 16;
            this.LabeledComboBoxLabelYosiki.MaxTextLength = 40;
            this.LabeledComboBoxLabelYosiki.Name = "LabeledComboBoxLabelYosiki";
            this.LabeledComboBoxLabelYosiki.SelectedIndex = -1;
            this.LabeledComboBoxLabelYosiki.SelectedItem = null;
            this.LabeledComboBoxLabelYosiki.SelectedText = "";
            this.LabeledComboBoxLabelYosiki.SelectedValue = null;
            this.LabeledComboBoxLabelYosiki.Size = new System.Drawing.Size(336, 20);
            this.LabeledComboBoxLabelYosiki.TabIndex = 1;
            this.LabeledComboBoxLabelYosiki.SelectedIndexChanged += new System.EventHandler(this.LabeledComboBoxLabelYosiki_SelectedIndexChanged);
            // 
            // tormetoGroupBox1
            // 
            this.tormetoGroupBox1.BottomControl = null;
            this.tormetoGroupBox1.Controls.Add(this.RadioButtonHakkoBusu);
            this.tormetoGroupBox1.Controls.Add(this.tormetoLabel1);
            this.tormetoGroupBox1.Controls.Add(this.tormetoLabel2);
            this.tormetoGroupBox1.Controls.Add(this.RadioButtonHakkoBusuSuryo);
            this.tormetoGroupBox1.Controls.Add(this.NumberBoxBusu);
            this.tormetoGroupBox1.Controls.Add(this.RadioButtonHakkoBusuHako);
            this.tormetoGroupBox1.LabeledLineVisible = true;
            this.tormetoGroupBox1.Location = new System.Drawing.Point(0, 74);
            this.tormetoGroupBox1.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.tormetoGroupBox1.Name = "tormetoGroupBox1";
            this.tormetoGroupBox1.Padding = new System.Windows.Forms.Padding(6, 8, 0, 0);
            this.tormetoGroupBox1.Size = new System.Drawing.Size(347, 44);
            this.tormetoGroupBox1.TabIndex = 3;
            this.tormetoGroupBox1.TabStop = false;
            this.tormetoGroupBox1.Text = "発行部数(&C)";
            // 
            // RadioButtonHakkoBusu
            // 
            this.RadioButtonHakkoBusu.AutoSize = true;
            this.RadioButtonHakkoBusu.Location = new System.Drawing.Point(135, 20);
            this.RadioButtonHakkoBusu.MaxTextLength = 10;
            this.RadioButtonHakkoBusu.Name = "RadioButtonHakkoBusu";
            this.RadioButtonHakkoBusu.Size = new System.Drawing.Size(60, 20);
            this.RadioButtonHakkoBusu.TabIndex = 2;
            this.RadioButtonHakkoBusu.TabStop = true;
            this.RadioButtonHakkoBusu.Text = "部数";
            this.RadioButtonHakkoBusu.UseVisualStyleBackColor = true;
            this.RadioButtonHakkoBusu.CheckedChanged += new System.EventHandler(this.RadioButtonHakkoBusu_CheckedChanged);
            // 
            // tormetoLabel1
            // 
            this.tormetoLabel1.Location = new System.Drawing.Point(201, 20);
            this.tormetoLabel1.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.tormetoLabel1.MaxTextLength = 4;
            this.tormetoLabel1.Name = "tormetoLabel1";
            this.tormetoLabel1.Size = new System.Drawing.Size(24, 20);
            this.tormetoLabel1.TabIndex = 3;
            this.tormetoLabel1.Text = "各";
            // 
            // tormetoLabel2
            // 
            this.tormetoLabel2.Location = new System.Drawing.Point(260, 20);
            this.tormetoLabel2.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.tormetoLabel2.MaxTextLength = 4;
            this.tormetoLabel2.Name = "tormetoLabel2";
            this.tormetoLabel2.Size = new System.Drawing.Size(24, 20);
            this.tormetoLabel2.TabIndex = 4;
            this.tormetoLabel2.Text = "部";
            // 
            // RadioButtonHakkoBusuSuryo
            // 
            this.RadioButtonHakkoBusuSuryo.AutoSize = true;
            this.RadioButtonHakkoBusuSuryo.Location = new System.Drawing.Point(75, 20);
            this.RadioButtonHakkoBusuSuryo.MaxTextLength = 10;
            this.RadioButtonHakkoBusuSuryo.Name = "RadioButtonHakkoBusuSuryo";
            this.RadioButtonHakkoBusuSuryo.Size = new System.Drawing.Size(60, 20);
            this.RadioButtonHakkoBusuSuryo.TabIndex = 1;
            this.RadioButtonHakkoBusuSuryo.TabStop = true;
            this.RadioButtonHakkoBusuSuryo.Text = "数量";
            this.RadioButtonHakkoBusuSuryo.UseVisualStyleBackColor = true;
            this.RadioButtonHakkoBusuSuryo.CheckedChanged += new System.EventHandler(this.RadioButtonHakkoBusu_CheckedChanged);
            // 
            // NumberBoxBusu
            // 
            this.NumberBoxBusu.CellValue = "";
            this.NumberBoxBusu.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.NumberBoxBusu.Location = new System.Drawing.Point(225, 20);
            this.NumberBoxBusu.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.NumberBoxBusu.MaxLength = 3;
            this.NumberBoxBusu.MaxLimit = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.NumberBoxBusu.MaxTextLength = 5;
            this.NumberBoxBusu.MinLimit = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NumberBoxBusu.Name = "NumberBoxBusu";
            this.NumberBoxBusu.Size = new System.Drawing.Size(30, 20);
            this.NumberBoxBusu.TabIndex = 108;
            this.NumberBoxBusu.TableType = typeof(string);
            this.NumberBoxBusu.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // RadioButtonHakkoBusuHako
            // 
            this.RadioButtonHakkoBusuHako.AutoSize = true;
            this.RadioButtonHakkoBusuHako.Location = new System.Drawing.Point(15, 20);
            this.RadioButtonHakkoBusuHako.MaxTextLength = 10;
            this.RadioButtonHakkoBusuHako.Name = "RadioButtonHakkoBusuHako";
            this.RadioButtonHakkoBusuHako.Size = new System.Drawing.Size(60, 20);
            this.RadioButtonHakkoBusuHako.TabIndex = 0;
            this.RadioButtonHakkoBusuHako.TabStop = true;
            this.RadioButtonHakkoBusuHako.Text = "箱数";
            this.RadioButtonHakkoBusuHako.UseMnemonic = false;
            this.RadioButtonHakkoBusuHako.UseVisualStyleBackColor = true;
            this.RadioButtonHakkoBusuHako.CheckedChanged += new System.EventHandler(this.RadioButtonHakkoBusu_CheckedChanged);
            // 
            // LabeledComboBoxHakkoKubun
            // 
            this.LabeledComboBoxHakkoKubun.ClientProcess = null;
            this.LabeledComboBoxHakkoKubun.DropDownWidth = 240;
            this.LabeledComboBoxHakkoKubun.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledComboBoxHakkoKubun.LabelText = "発行様式(&A)";
            this.LabeledComboBoxHakkoKubun.Location = new System.Drawing.Point(0, 0);
            this.LabeledComboBoxHakkoKubun.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.LabeledComboBoxHakkoKubun.MaxDropDownItems = 4;
            this.LabeledComboBoxHakkoKubun.MaxLabelLength = 16;
            this.LabeledComboBoxHakkoKubun.MaxTextLength = 40;
            this.LabeledComboBoxHakkoKubun.Name = "LabeledComboBoxHakkoKubun";
            this.LabeledComboBoxHakkoKubun.SelectedIndex = -1;
            this.LabeledComboBoxHakkoKubun.SelectedItem = null;
            this.LabeledComboBoxHakkoKubun.SelectedText = "";
            this.LabeledComboBoxHakkoKubun.SelectedValue = null;
            this.LabeledComboBoxHakkoKubun.Size = new System.Drawing.Size(336, 20);
            this.LabeledComboBoxHakkoKubun.TabIndex = 0;
            this.LabeledComboBoxHakkoKubun.SelectionChangeCommitted2 += new System.EventHandler(this.LabeledComboBoxHakkoKubun_SelectionChangeCommitted);
            // 
            // CheckBoxIgnoreCheckDigit
            // 
            this.CheckBoxIgnoreCheckDigit.Location = new System.Drawing.Point(6, 53);
            this.CheckBoxIgnoreCheckDigit.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.CheckBoxIgnoreCheckDigit.MaxTextLength = 42;
            this.CheckBoxIgnoreCheckDigit.Name = "CheckBoxIgnoreCheckDigit";
            this.CheckBoxIgnoreCheckDigit.Size = new System.Drawing.Size(252, 20);
            this.CheckBoxIgnoreCheckDigit.TabIndex = 2;
            this.CheckBoxIgnoreCheckDigit.Text = "チェックデジット不整合も出力する(&M)";
            this.CheckBoxIgnoreCheckDigit.UseVisualStyleBackColor = true;
            // 
            // tormetoFlowLayoutPanel2
            // 
            this.tormetoFlowLayoutPanel2.Controls.Add(this.tormetoLabeledLine1);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.LabeledNumericUpDownMaisuYoko);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.tormetoLabel3);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.LabeledNumericUpDownMaisuTate);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.tormetoLabel4);
            this.tormetoFlowLayoutPanel2.Location = new System.Drawing.Point(0, 117);
            this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            this.tormetoFlowLayoutPanel2.Size = new System.Drawing.Size(180, 60);
            this.tormetoFlowLayoutPanel2.TabIndex = 2;
            // 
            // tormetoLabeledLine1
            // 
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.tormetoLabeledLine1, true);
            this.tormetoLabeledLine1.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabeledLine1.Location = new System.Drawing.Point(0, 0);
            this.tormetoLabeledLine1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.tormetoLabeledLine1.Name = "tormetoLabeledLine1";
            this.tormetoLabeledLine1.Size = new System.Drawing.Size(170, 20);
            this.tormetoLabeledLine1.TabIndex = 0;
            this.tormetoLabeledLine1.Text = "ラベルの枚数(&D)";
            this.tormetoLabeledLine1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabeledNumericUpDownMaisuYoko
            // 
            this.LabeledNumericUpDownMaisuYoko.ClientProcess = null;
            this.LabeledNumericUpDownMaisuYoko.HelpContentsId = "";
            this.LabeledNumericUpDownMaisuYoko.LabelText = "横";
            this.LabeledNumericUpDownMaisuYoko.LimitLength = 2;
            this.LabeledNumericUpDownMaisuYoko.Location = new System.Drawing.Point(6, 20);
            this.LabeledNumericUpDownMaisuYoko.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.LabeledNumericUpDownMaisuYoko.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.LabeledNumericUpDownMaisuYoko.MaxLabelLength = 10;
            this.LabeledNumericUpDownMaisuYoko.MaxTextLength = 10;
            this.LabeledNumericUpDownMaisuYoko.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.LabeledNumericUpDownMaisuYoko.Name = "LabeledNumericUpDownMaisuYoko";
            this.LabeledNumericUpDownMaisuYoko.Size = new System.Drawing.Size(120, 20);
            this.LabeledNumericUpDownMaisuYoko.TabIndex = 1;
            this.LabeledNumericUpDownMaisuYoko.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.LabeledNumericUpDownMaisuYoko.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.LabeledNumericUpDownMaisuYoko.ValueChanged += new System.EventHandler(this.LabeledNumericUpDownMaisuYoko_ValueChanged);
            // 
            // tormetoLabel3
            // 
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.tormetoLabel3, true);
            this.tormetoLabel3.Location = new System.Drawing.Point(131, 20);
            this.tormetoLabel3.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.tormetoLabel3.MaxTextLength = 4;
            this.tormetoLabel3.Name = "tormetoLabel3";
            this.tormetoLabel3.Size = new System.Drawing.Size(24, 20);
            this.tormetoLabel3.TabIndex = 3;
            this.tormetoLabel3.Text = "列";
            // 
            // LabeledNumericUpDownMaisuTate
            // 
            this.LabeledNumericUpDownMaisuTate.ClientProcess = null;
            this.LabeledNumericUpDownMaisuTate.HelpContentsId = "";
            this.LabeledNumericUpDownMaisuTate.LabelText = "縦";
            this.LabeledNumericUpDownMaisuTate.LimitLength = 2;
            this.LabeledNumericUpDownMaisuTate.Location = new System.Drawing.Point(6, 39);
            this.LabeledNumericUpDownMaisuTate.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.LabeledNumericUpDownMaisuTate.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.LabeledNumericUpDownMaisuTate.MaxLabelLength = 10;
            this.LabeledNumericUpDownMaisuTate.MaxTextLength = 10;
            this.LabeledNumericUpDownMaisuTate.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.LabeledNumericUpDownMaisuTate.Name = "LabeledNumericUpDownMaisuTate";
            this.LabeledNumericUpDownMaisuTate.Size = new System.Drawing.Size(120, 20);
            this.LabeledNumericUpDownMaisuTate.TabIndex = 2;
            this.LabeledNumericUpDownMaisuTate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.LabeledNumericUpDownMaisuTate.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.LabeledNumericUpDownMaisuTate.ValueChanged += new System.EventHandler(this.LabeledNumericUpDownMaisuTate_ValueChanged);
            // 
            // tormetoLabel4
            // 
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.tormetoLabel4, true);
            this.tormetoLabel4.Location = new System.Drawing.Point(131, 39);
            this.tormetoLabel4.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.tormetoLabel4.MaxTextLength = 4;
            this.tormetoLabel4.Name = "tormetoLabel4";
            this.tormetoLabel4.Size = new System.Drawing.Size(24, 20);
            this.tormetoLabel4.TabIndex = 4;
            this.tormetoLabel4.Text = "行";
            // 
            // tormetoFlowLayoutPanel4
            // 
            this.tormetoFlowLayoutPanel4.Controls.Add(this.tormetoLabeledLine2);
            this.tormetoFlowLayoutPanel4.Controls.Add(this.LabeledNumericUpDownKankakuYoko);
            this.tormetoFlowLayoutPanel4.Controls.Add(this.tormetoLabel5);
            this.tormetoFlowLayoutPanel4.Controls.Add(this.LabeledNumericUpDownKankakuTate);
            this.tormetoFlowLayoutPanel4.Controls.Add(this.tormetoLabel6);
            this.tormetoFlowLayoutPanel4.Location = new System.Drawing.Point(179, 117);
            this.tormetoFlowLayoutPanel4.Name = "tormetoFlowLayoutPanel4";
            this.tormetoFlowLayoutPanel4.Size = new System.Drawing.Size(180, 60);
            this.tormetoFlowLayoutPanel4.TabIndex = 3;
            // 
            // tormetoLabeledLine2
            // 
            this.tormetoFlowLayoutPanel4.SetFlowBreak(this.tormetoLabeledLine2, true);
            this.tormetoLabeledLine2.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabeledLine2.Location = new System.Drawing.Point(0, 0);
            this.tormetoLabeledLine2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.tormetoLabeledLine2.Name = "tormetoLabeledLine2";
            this.tormetoLabeledLine2.Size = new System.Drawing.Size(176, 20);
            this.tormetoLabeledLine2.TabIndex = 0;
            this.tormetoLabeledLine2.Text = "ラベルの間隔(&E)";
            this.tormetoLabeledLine2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabeledNumericUpDownKankakuYoko
            // 
            this.LabeledNumericUpDownKankakuYoko.ClientProcess = null;
            this.LabeledNumericUpDownKankakuYoko.DecimalPlaces = 1;
            this.LabeledNumericUpDownKankakuYoko.HelpContentsId = "";
            this.LabeledNumericUpDownKankakuYoko.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.LabeledNumericUpDownKankakuYoko.LabelText = "横";
            this.LabeledNumericUpDownKankakuYoko.LimitLength = 3;
            this.LabeledNumericUpDownKankakuYoko.Location = new System.Drawing.Point(6, 20);
            this.LabeledNumericUpDownKankakuYoko.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.LabeledNumericUpDownKankakuYoko.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            65536});
            this.LabeledNumericUpDownKankakuYoko.MaxLabelLength = 10;
            this.LabeledNumericUpDownKankakuYoko.MaxTextLength = 10;
            this.LabeledNumericUpDownKankakuYoko.Name = "LabeledNumericUpDownKankakuYoko";
            this.LabeledNumericUpDownKankakuYoko.Size = new System.Drawing.Size(120, 20);
            this.LabeledNumericUpDownKankakuYoko.TabIndex = 1;
            this.LabeledNumericUpDownKankakuYoko.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tormetoLabel5
            // 
            this.tormetoFlowLayoutPanel4.SetFlowBreak(this.tormetoLabel5, true);
            this.tormetoLabel5.Location = new System.Drawing.Point(131, 20);
            this.tormetoLabel5.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.tormetoLabel5.MaxTextLength = 6;
            this.tormetoLabel5.Name = "tormetoLabel5";
            this.tormetoLabel5.Size = new System.Drawing.Size(36, 20);
            this.tormetoLabel5.TabIndex = 3;
            this.tormetoLabel5.Text = "mm";
            // 
            // LabeledNumericUpDownKankakuTate
            // 
            this.LabeledNumericUpDownKankakuTate.ClientProcess = null;
            this.LabeledNumericUpDownKankakuTate.DecimalPlaces = 1;
            this.LabeledNumericUpDownKankakuTate.HelpContentsId = "";
            this.LabeledNumericUpDownKankakuTate.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.LabeledNumericUpDownKankakuTate.LabelText = "縦";
            this.LabeledNumericUpDownKankakuTate.LimitLength = 3;
            this.LabeledNumericUpDownKankakuTate.Location = new System.Drawing.Point(6, 39);
            this.LabeledNumericUpDownKankakuTate.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.LabeledNumericUpDownKankakuTate.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            65536});
            this.LabeledNumericUpDownKankakuTate.MaxLabelLength = 10;
            this.LabeledNumericUpDownKankakuTate.MaxTextLength = 10;
            this.LabeledNumericUpDownKankakuTate.Name = "LabeledNumericUpDownKankakuTate";
            this.LabeledNumericUpDownKankakuTate.Size = new System.Drawing.Size(120, 20);
            this.LabeledNumericUpDownKankakuTate.TabIndex = 2;
            this.LabeledNumericUpDownKankakuTate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tormetoLabel6
            // 
            this.tormetoFlowLayoutPanel4.SetFlowBreak(this.tormetoLabel6, true);
            this.tormetoLabel6.Location = new System.Drawing.Point(131, 39);
            this.tormetoLabel6.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.tormetoLabel6.MaxTextLength = 6;
            this.tormetoLabel6.Name = "tormetoLabel6";
            this.tormetoLabel6.Size = new System.Drawing.Size(36, 20);
            this.tormetoLabel6.TabIndex = 4;
            this.tormetoLabel6.Text = "mm";
            // 
            // tormetoFlowLayoutPanel5
            // 
            this.tormetoFlowLayoutPanel5.Controls.Add(this.tormetoLabeledLine3);
            this.tormetoFlowLayoutPanel5.Controls.Add(this.LabeledNumericUpDownItiYoko);
            this.tormetoFlowLayoutPanel5.Controls.Add(this.tormetoLabel7);
            this.tormetoFlowLayoutPanel5.Controls.Add(this.LabeledNumericUpDownItiTate);
            this.tormetoFlowLayoutPanel5.Controls.Add(this.tormetoLabel8);
            this.FlowLayoutPanelMain.SetFlowBreak(this.tormetoFlowLayoutPanel5, true);
            this.tormetoFlowLayoutPanel5.Location = new System.Drawing.Point(358, 117);
            this.tormetoFlowLayoutPanel5.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.tormetoFlowLayoutPanel5.Name = "tormetoFlowLayoutPanel5";
            this.tormetoFlowLayoutPanel5.Size = new System.Drawing.Size(180, 60);
            this.tormetoFlowLayoutPanel5.TabIndex = 4;
            // 
            // tormetoLabeledLine3
            // 
            this.tormetoFlowLayoutPanel5.SetFlowBreak(this.tormetoLabeledLine3, true);
            this.tormetoLabeledLine3.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabeledLine3.Location = new System.Drawing.Point(0, 0);
            this.tormetoLabeledLine3.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.tormetoLabeledLine3.Name = "tormetoLabeledLine3";
            this.tormetoLabeledLine3.Size = new System.Drawing.Size(179, 20);
            this.tormetoLabeledLine3.TabIndex = 0;
            this.tormetoLabeledLine3.Text = "印字開始シール位置(&F)";
            this.tormetoLabeledLine3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabeledNumericUpDownItiYoko
            // 
            this.LabeledNumericUpDownItiYoko.ClientProcess = null;
            this.LabeledNumericUpDownItiYoko.HelpContentsId = "";
            this.LabeledNumericUpDownItiYoko.LabelText = "横";
            this.LabeledNumericUpDownItiYoko.LimitLength = 1;
            this.LabeledNumericUpDownItiYoko.Location = new System.Drawing.Point(6, 20);
            this.LabeledNumericUpDownItiYoko.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.LabeledNumericUpDownItiYoko.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.LabeledNumericUpDownItiYoko.MaxLabelLength = 10;
            this.LabeledNumericUpDownItiYoko.MaxTextLength = 10;
            this.LabeledNumericUpDownItiYoko.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.LabeledNumericUpDownItiYoko.Name = "LabeledNumericUpDownItiYoko";
            this.LabeledNumericUpDownItiYoko.Size = new System.Drawing.Size(120, 20);
            this.LabeledNumericUpDownItiYoko.TabIndex = 1;
            this.LabeledNumericUpDownItiYoko.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.LabeledNumericUpDownItiYoko.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // tormetoLabel7
            // 
            this.tormetoFlowLayoutPanel5.SetFlowBreak(this.tormetoLabel7, true);
            this.tormetoLabel7.Location = new System.Drawing.Point(131, 20);
            this.tormetoLabel7.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.tormetoLabel7.MaxTextLength = 6;
            this.tormetoLabel7.Name = "tormetoLabel7";
            this.tormetoLabel7.Size = new System.Drawing.Size(36, 20);
            this.tormetoLabel7.TabIndex = 3;
            this.tormetoLabel7.Text = "列目";
            // 
            // LabeledNumericUpDownItiTate
            // 
            this.LabeledNumericUpDownItiTate.ClientProcess = null;
            this.LabeledNumericUpDownItiTate.HelpContentsId = "";
            this.LabeledNumericUpDownItiTate.LabelText = "縦";
            this.LabeledNumericUpDownItiTate.LimitLength = 1;
            this.LabeledNumericUpDownItiTate.Location = new System.Drawing.Point(6, 39);
            this.LabeledNumericUpDownItiTate.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.LabeledNumericUpDownItiTate.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.LabeledNumericUpDownItiTate.MaxLabelLength = 10;
            this.LabeledNumericUpDownItiTate.MaxTextLength = 10;
            this.LabeledNumericUpDownItiTate.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.LabeledNumericUpDownItiTate.Name = "LabeledNumericUpDownItiTate";
            this.LabeledNumericUpDownItiTate.Size = new System.Drawing.Size(120, 20);
            this.LabeledNumericUpDownItiTate.TabIndex = 2;
            this.LabeledNumericUpDownItiTate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.LabeledNumericUpDownItiTate.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // tormetoLabel8
            // 
            this.tormetoFlowLayoutPanel5.SetFlowBreak(this.tormetoLabel8, true);
            this.tormetoLabel8.Location = new System.Drawing.Point(131, 39);
            this.tormetoLabel8.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.tormetoLabel8.MaxTextLength = 6;
            this.tormetoLabel8.Name = "tormetoLabel8";
            this.tormetoLabel8.Size = new System.Drawing.Size(36, 20);
            this.tormetoLabel8.TabIndex = 4;
            this.tormetoLabel8.Text = "行目";
            // 
            // ButtonTitle
            // 
            this.ButtonTitle.Location = new System.Drawing.Point(458, 23);
            this.ButtonTitle.Margin = new System.Windows.Forms.Padding(9, 6, 6, 6);
            this.ButtonTitle.MaxTextLength = 16;
            this.ButtonTitle.Name = "ButtonTitle";
            this.ButtonTitle.Size = new System.Drawing.Size(96, 22);
            this.ButtonTitle.TabIndex = 4;
            this.ButtonTitle.TabStop = false;
            this.ButtonTitle.Text = "タイトル名(&Z)...";
            this.ButtonTitle.UseVisualStyleBackColor = true;
            this.ButtonTitle.Click += new System.EventHandler(this.ButtonTitle_Click);
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.FlowLayoutPanelShire);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(549, 259);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "仕入";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // FlowLayoutPanelShire
            // 
            this.FlowLayoutPanelShire.AutoSize = true;
            this.FlowLayoutPanelShire.Controls.Add(this.MultiCheckBoxMasterKubunShire);
            this.FlowLayoutPanelShire.Controls.Add(this.tormetoLabeledLine8);
            this.FlowLayoutPanelShire.Controls.Add(this.RangeDateShirebi);
            this.FlowLayoutPanelShire.Controls.Add(this.RangeNumberBoxShireNo);
            this.FlowLayoutPanelShire.Controls.Add(this.tormetoLabeledLine11);
            this.FlowLayoutPanelShire.Controls.Add(this.RangeDateInputShire);
            this.FlowLayoutPanelShire.Controls.Add(this.tormetoLabeledLine12);
            this.FlowLayoutPanelShire.Controls.Add(this.ComboBoxTantoShire);
            this.FlowLayoutPanelShire.Location = new System.Drawing.Point(0, 0);
            this.FlowLayoutPanelShire.Name = "FlowLayoutPanelShire";
            this.FlowLayoutPanelShire.Size = new System.Drawing.Size(0, 0);
            this.FlowLayoutPanelShire.TabIndex = 107;
            // 
            // MultiCheckBoxMasterKubunShire
            // 
            this.MultiCheckBoxMasterKubunShire.AutoLayout = false;
            this.MultiCheckBoxMasterKubunShire.AutoTextSize = false;
            this.MultiCheckBoxMasterKubunShire.AutoTopMargin = false;
            this.MultiCheckBoxMasterKubunShire.AutoXMargin = true;
            this.MultiCheckBoxMasterKubunShire.AutoYMargin = true;
            this.MultiCheckBoxMasterKubunShire.BackColor = System.Drawing.Color.Transparent;
            this.MultiCheckBoxMasterKubunShire.ClientProcess = null;
            this.FlowLayoutPanelShire.SetFlowBreak(this.MultiCheckBoxMasterKubunShire, true);
            this.MultiCheckBoxMasterKubunShire.GroupBoxVisible = false;
            this.MultiCheckBoxMasterKubunShire.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "一般商品", 14, ""));
            this.MultiCheckBoxMasterKubunShire.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "雑商品", 12, ""));
            this.MultiCheckBoxMasterKubunShire.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "諸雑費", 12, ""));
            this.MultiCheckBoxMasterKubunShire.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "値引", 10, ""));
            this.MultiCheckBoxMasterKubunShire.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "記事", 10, ""));
            this.MultiCheckBoxMasterKubunShire.LabeledLineVisible = true;
            this.MultiCheckBoxMasterKubunShire.Location = new System.Drawing.Point(0, 0);
            this.MultiCheckBoxMasterKubunShire.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.MultiCheckBoxMasterKubunShire.Name = "MultiCheckBoxMasterKubunShire";
            this.MultiCheckBoxMasterKubunShire.SelectedIndices = new int[0];
            this.MultiCheckBoxMasterKubunShire.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[0];
            this.MultiCheckBoxMasterKubunShire.Size = new System.Drawing.Size(546, 40);
            this.MultiCheckBoxMasterKubunShire.TabIndex = 0;
            this.MultiCheckBoxMasterKubunShire.Text = "発行区分(&K)";
            this.MultiCheckBoxMasterKubunShire.XMargin = 6;
            // 
            // tormetoLabeledLine8
            // 
            this.tormetoLabeledLine8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.FlowLayoutPanelShire.SetFlowBreak(this.tormetoLabeledLine8, true);
            this.tormetoLabeledLine8.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabeledLine8.Location = new System.Drawing.Point(0, 48);
            this.tormetoLabeledLine8.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.tormetoLabeledLine8.Name = "tormetoLabeledLine8";
            this.tormetoLabeledLine8.Size = new System.Drawing.Size(546, 20);
            this.tormetoLabeledLine8.TabIndex = 1;
            this.tormetoLabeledLine8.Text = "発行範囲(&G)";
            this.tormetoLabeledLine8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // RangeDateShirebi
            // 
            this.RangeDateShirebi.AllowEmpty = true;
            this.RangeDateShirebi.AutoTopMargin = false;
            this.RangeDateShirebi.CalendarStyle = TORMETO.Controls.CalendarStyle.WarekiOnly;
            this.RangeDateShirebi.ClientProcess = null;
            this.FlowLayoutPanelShire.SetFlowBreak(this.RangeDateShirebi, true);
            this.RangeDateShirebi.Holidays = null;
            this.RangeDateShirebi.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.RangeDateShirebi.Location = new System.Drawing.Point(6, 69);
            this.RangeDateShirebi.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.RangeDateShirebi.MaxLabelLength = 15;
            this.RangeDateShirebi.Name = "RangeDateShirebi";
            this.RangeDateShirebi.RangeGroupBoxText = "仕入日";
            this.RangeDateShirebi.RangeGroupBoxVisible = false;
            this.RangeDateShirebi.Size = new System.Drawing.Size(428, 20);
            this.RangeDateShirebi.TabIndex = 2;
            // 
            // RangeNumberBoxShireNo
            // 
            this.FlowLayoutPanelShire.SetFlowBreak(this.RangeNumberBoxShireNo, true);
            this.RangeNumberBoxShireNo.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.RangeNumberBoxShireNo.LabelText = "伝票No";
            this.RangeNumberBoxShireNo.Location = new System.Drawing.Point(6, 94);
            this.RangeNumberBoxShireNo.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.RangeNumberBoxShireNo.MaxLabelLength = 15;
            this.RangeNumberBoxShireNo.MaxLength = 8;
            this.RangeNumberBoxShireNo.MaxTextLength = 10;
            this.RangeNumberBoxShireNo.Name = "RangeNumberBoxShireNo";
            this.RangeNumberBoxShireNo.ShowCalculator = false;
            this.RangeNumberBoxShireNo.Size = new System.Drawing.Size(240, 20);
            this.RangeNumberBoxShireNo.StatusMsg = null;
            this.RangeNumberBoxShireNo.TabIndex = 3;
            this.RangeNumberBoxShireNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.RangeNumberBoxShireNo.TextFrom = "";
            this.RangeNumberBoxShireNo.TextTo = "";
            // 
            // tormetoLabeledLine11
            // 
            this.FlowLayoutPanelShire.SetFlowBreak(this.tormetoLabeledLine11, true);
            this.tormetoLabeledLine11.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabeledLine11.Location = new System.Drawing.Point(0, 122);
            this.tormetoLabeledLine11.Margin = new System.Windows.Forms.Padding(0, 9, 3, 1);
            this.tormetoLabeledLine11.Name = "tormetoLabeledLine11";
            this.tormetoLabeledLine11.Size = new System.Drawing.Size(546, 20);
            this.tormetoLabeledLine11.TabIndex = 4;
            this.tormetoLabeledLine11.Text = "入力期間(&H)";
            this.tormetoLabeledLine11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // RangeDateInputShire
            // 
            this.RangeDateInputShire.AllowEmpty = true;
            this.RangeDateInputShire.AutoTopMargin = false;
            this.RangeDateInputShire.CalendarStyle = TORMETO.Controls.CalendarStyle.WarekiOnly;
            this.RangeDateInputShire.ClientProcess = null;
            this.FlowLayoutPanelShire.SetFlowBreak(this.RangeDateInputShire, true);
            this.RangeDateInputShire.Holidays = null;
            this.RangeDateInputShire.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.RangeDateInputShire.Location = new System.Drawing.Point(6, 143);
            this.RangeDateInputShire.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.RangeDateInputShire.MaxLabelLength = 0;
            this.RangeDateInputShire.Name = "RangeDateInputShire";
            this.RangeDateInputShire.RangeGroupBoxText = "Date";
            this.RangeDateInputShire.RangeGroupBoxVisible = false;
            this.RangeDateInputShire.Size = new System.Drawing.Size(338, 20);
            this.RangeDateInputShire.TabIndex = 5;
            // 
            // tormetoLabeledLine12
            // 
            this.FlowLayoutPanelShire.SetFlowBreak(this.tormetoLabeledLine12, true);
            this.tormetoLabeledLine12.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabeledLine12.Location = new System.Drawing.Point(0, 171);
            this.tormetoLabeledLine12.Margin = new System.Windows.Forms.Padding(0, 9, 3, 1);
            this.tormetoLabeledLine12.Name = "tormetoLabeledLine12";
            this.tormetoLabeledLine12.Size = new System.Drawing.Size(546, 20);
            this.tormetoLabeledLine12.TabIndex = 6;
            this.tormetoLabeledLine12.Text = "入力担当者(&I)";
            this.tormetoLabeledLine12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ComboBoxTantoShire
            // 
            this.ComboBoxTantoShire.DropDownWidth = 324;
            this.FlowLayoutPanelShire.SetFlowBreak(this.ComboBoxTantoShire, true);
            this.ComboBoxTantoShire.FormattingEnabled = true;
            this.ComboBoxTantoShire.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.ComboBoxTantoShire.Location = new System.Drawing.Point(6, 192);
            this.ComboBoxTantoShire.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.ComboBoxTantoShire.MaxTextLength = 54;
            this.ComboBoxTantoShire.Name = "ComboBoxTantoShire";
            this.ComboBoxTantoShire.Size = new System.Drawing.Size(324, 20);
            this.ComboBoxTantoShire.TabIndex = 7;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.FlowLayoutPanelUriage);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(549, 259);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "売上";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // FlowLayoutPanelUriage
            // 
            this.FlowLayoutPanelUriage.AutoSize = true;
            this.FlowLayoutPanelUriage.Controls.Add(this.MultiCheckBoxMasterKubunUriage);
            this.FlowLayoutPanelUriage.Controls.Add(this.tormetoLabeledLine6);
            this.FlowLayoutPanelUriage.Controls.Add(this.RangeDateUriagebi);
            this.FlowLayoutPanelUriage.Controls.Add(this.RangeNumberBoxUriageNo);
            this.FlowLayoutPanelUriage.Controls.Add(this.tormetoLabeledLine9);
            this.FlowLayoutPanelUriage.Controls.Add(this.RangeDateInputUriage);
            this.FlowLayoutPanelUriage.Controls.Add(this.tormetoLabeledLine10);
            this.FlowLayoutPanelUriage.Controls.Add(this.ComboBoxTantoUriage);
            this.FlowLayoutPanelUriage.Location = new System.Drawing.Point(0, 0);
            this.FlowLayoutPanelUriage.Name = "FlowLayoutPanelUriage";
            this.FlowLayoutPanelUriage.Size = new System.Drawing.Size(0, 0);
            this.FlowLayoutPanelUriage.TabIndex = 106;
            // 
            // MultiCheckBoxMasterKubunUriage
            // 
            this.MultiCheckBoxMasterKubunUriage.AutoLayout = false;
            this.MultiCheckBoxMasterKubunUriage.AutoTextSize = false;
            this.MultiCheckBoxMasterKubunUriage.AutoTopMargin = false;
            this.MultiCheckBoxMasterKubunUriage.AutoXMargin = true;
            this.MultiCheckBoxMasterKubunUriage.AutoYMargin = true;
            this.MultiCheckBoxMasterKubunUriage.BackColor = System.Drawing.Color.Transparent;
            this.MultiCheckBoxMasterKubunUriage.ClientProcess = null;
            this.FlowLayoutPanelUriage.SetFlowBreak(this.MultiCheckBoxMasterKubunUriage, true);
            this.MultiCheckBoxMasterKubunUriage.GroupBoxVisible = false;
            this.MultiCheckBoxMasterKubunUriage.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "一般商品", 14, ""));
            this.MultiCheckBoxMasterKubunUriage.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "雑商品", 12, ""));
            this.MultiCheckBoxMasterKubunUriage.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "諸雑費", 12, ""));
            this.MultiCheckBoxMasterKubunUriage.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "値引", 10, ""));
            this.MultiCheckBoxMasterKubunUriage.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "記事", 10, ""));
            this.MultiCheckBoxMasterKubunUriage.LabeledLineVisible = true;
            this.MultiCheckBoxMasterKubunUriage.Location = new System.Drawing.Point(0, 0);
            this.MultiCheckBoxMasterKubunUriage.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.MultiCheckBoxMasterKubunUriage.Name = "MultiCheckBoxMasterKubunUriage";
            this.MultiCheckBoxMasterKubunUriage.SelectedIndices = new int[0];
            this.MultiCheckBoxMasterKubunUriage.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[0];
            this.MultiCheckBoxMasterKubunUriage.Size = new System.Drawing.Size(546, 40);
            this.MultiCheckBoxMasterKubunUriage.TabIndex = 0;
            this.MultiCheckBoxMasterKubunUriage.Text = "発行区分(&K)";
            this.MultiCheckBoxMasterKubunUriage.XMargin = 6;
            // 
            // tormetoLabeledLine6
            // 
            this.tormetoLabeledLine6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.FlowLayoutPanelUriage.SetFlowBreak(this.tormetoLabeledLine6, true);
            this.tormetoLabeledLine6.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabeledLine6.Location = new System.Drawing.Point(0, 48);
            this.tormetoLabeledLine6.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.tormetoLabeledLine6.Name = "tormetoLabeledLine6";
            this.tormetoLabeledLine6.Size = new System.Drawing.Size(546, 20);
            this.tormetoLabeledLine6.TabIndex = 1;
            this.tormetoLabeledLine6.Text = "発行範囲(&G)";
            this.tormetoLabeledLine6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // RangeDateUriagebi
            // 
            this.RangeDateUriagebi.AllowEmpty = true;
            this.RangeDateUriagebi.AutoTopMargin = false;
            this.RangeDateUriagebi.CalendarStyle = TORMETO.Controls.CalendarStyle.WarekiOnly;
            this.RangeDateUriagebi.ClientProcess = null;
            this.FlowLayoutPanelUriage.SetFlowBreak(this.RangeDateUriagebi, true);
            this.RangeDateUriagebi.Holidays = null;
            this.RangeDateUriagebi.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.RangeDateUriagebi.Location = new System.Drawing.Point(6, 69);
            this.RangeDateUriagebi.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.RangeDateUriagebi.MaxLabelLength = 15;
            this.RangeDateUriagebi.Name = "RangeDateUriagebi";
            this.RangeDateUriagebi.RangeGroupBoxText = "売上日";
            this.RangeDateUriagebi.RangeGroupBoxVisible = false;
            this.RangeDateUriagebi.Size = new System.Drawing.Size(428, 20);
            this.RangeDateUriagebi.TabIndex = 2;
            // 
            // RangeNumberBoxUriageNo
            // 
            this.FlowLayoutPanelUriage.SetFlowBreak(this.RangeNumberBoxUriageNo, true);
            this.RangeNumberBoxUriageNo.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.RangeNumberBoxUriageNo.LabelText = "伝票No";
            this.RangeNumberBoxUriageNo.Location = new System.Drawing.Point(6, 94);
            this.RangeNumberBoxUriageNo.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.RangeNumberBoxUriageNo.MaxLabelLength = 15;
            this.RangeNumberBoxUriageNo.MaxLength = 8;
            this.RangeNumberBoxUriageNo.MaxTextLength = 10;
            this.RangeNumberBoxUriageNo.Name = "RangeNumberBoxUriageNo";
            this.RangeNumberBoxUriageNo.ShowCalculator = false;
            this.RangeNumberBoxUriageNo.Size = new System.Drawing.Size(240, 20);
            this.RangeNumberBoxUriageNo.StatusMsg = null;
            this.RangeNumberBoxUriageNo.TabIndex = 3;
            this.RangeNumberBoxUriageNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.RangeNumberBoxUriageNo.TextFrom = "";
            this.RangeNumberBoxUriageNo.TextTo = "";
            // 
            // tormetoLabeledLine9
            // 
            this.FlowLayoutPanelUriage.SetFlowBreak(this.tormetoLabeledLine9, true);
            this.tormetoLabeledLine9.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabeledLine9.Location = new System.Drawing.Point(0, 122);
            this.tormetoLabeledLine9.Margin = new System.Windows.Forms.Padding(0, 9, 3, 1);
            this.tormetoLabeledLine9.Name = "tormetoLabeledLine9";
            this.tormetoLabeledLine9.Size = new System.Drawing.Size(546, 20);
            this.tormetoLabeledLine9.TabIndex = 4;
            this.tormetoLabeledLine9.Text = "入力期間(&H)";
            this.tormetoLabeledLine9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // RangeDateInputUriage
            // 
            this.RangeDateInputUriage.AllowEmpty = true;
            this.RangeDateInputUriage.AutoTopMargin = false;
            this.RangeDateInputUriage.CalendarStyle = TORMETO.Controls.CalendarStyle.WarekiOnly;
            this.RangeDateInputUriage.ClientProcess = null;
            this.FlowLayoutPanelUriage.SetFlowBreak(this.RangeDateInputUriage, true);
            this.RangeDateInputUriage.Holidays = null;
            this.RangeDateInputUriage.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.RangeDateInputUriage.Location = new System.Drawing.Point(6, 143);
            this.RangeDateInputUriage.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.RangeDateInputUriage.MaxLabelLength = 0;
            this.RangeDateInputUriage.Name = "RangeDateInputUriage";
            this.RangeDateInputUriage.RangeGroupBoxText = "Date";
            this.RangeDateInputUriage.RangeGroupBoxVisible = false;
            this.RangeDateInputUriage.Size = new System.Drawing.Size(338, 20);
            this.RangeDateInputUriage.TabIndex = 5;
            // 
            // tormetoLabeledLine10
            // 
            this.FlowLayoutPanelUriage.SetFlowBreak(this.tormetoLabeledLine10, true);
            this.tormetoLabeledLine10.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabeledLine10.Location = new System.Drawing.Point(0, 171);
            this.tormetoLabeledLine10.Margin = new System.Windows.Forms.Padding(0, 9, 3, 1);
            this.tormetoLabeledLine10.Name = "tormetoLabeledLine10";
            this.tormetoLabeledLine10.Size = new System.Drawing.Size(546, 20);
            this.tormetoLabeledLine10.TabIndex = 6;
            this.tormetoLabeledLine10.Text = "入力担当者(&I)";
            this.tormetoLabeledLine10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ComboBoxTantoUriage
            // 
            this.ComboBoxTantoUriage.DropDownWidth = 324;
            this.FlowLayoutPanelUriage.SetFlowBreak(this.ComboBoxTantoUriage, true);
            this.ComboBoxTantoUriage.FormattingEnabled = true;
            this.ComboBoxTantoUriage.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.ComboBoxTantoUriage.Location = new System.Drawing.Point(6, 192);
            this.ComboBoxTantoUriage.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.ComboBoxTantoUriage.MaxTextLength = 54;
            this.ComboBoxTantoUriage.Name = "ComboBoxTantoUriage";
            this.ComboBoxTantoUriage.Size = new System.Drawing.Size(324, 20);
            this.ComboBoxTantoUriage.TabIndex = 7;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.FlowLayoutPanelSyohin);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(549, 259);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "商品";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // FlowLayoutPanelSyohin
            // 
            this.FlowLayoutPanelSyohin.AutoSize = true;
            this.FlowLayoutPanelSyohin.Controls.Add(this.MultiCheckBoxMasterKubunSyohin);
            this.FlowLayoutPanelSyohin.Controls.Add(this.MultiCheckBoxTaisyoSyohin);
            this.FlowLayoutPanelSyohin.Controls.Add(this.tormetoLabeledLine7);
            this.FlowLayoutPanelSyohin.Controls.Add(this.pelrinixSearchConditionCollectionSyohin);
            this.FlowLayoutPanelSyohin.Location = new System.Drawing.Point(0, 0);
            this.FlowLayoutPanelSyohin.Name = "FlowLayoutPanelSyohin";
            this.FlowLayoutPanelSyohin.Size = new System.Drawing.Size(546, 137);
            this.FlowLayoutPanelSyohin.TabIndex = 105;
            // 
            // MultiCheckBoxMasterKubunSyohin
            // 
            this.MultiCheckBoxMasterKubunSyohin.AutoLayout = false;
            this.MultiCheckBoxMasterKubunSyohin.AutoTextSize = false;
            this.MultiCheckBoxMasterKubunSyohin.AutoTopMargin = false;
            this.MultiCheckBoxMasterKubunSyohin.AutoXMargin = true;
            this.MultiCheckBoxMasterKubunSyohin.AutoYMargin = true;
            this.MultiCheckBoxMasterKubunSyohin.BackColor = System.Drawing.Color.Transparent;
            this.MultiCheckBoxMasterKubunSyohin.ClientProcess = null;
            this.FlowLayoutPanelSyohin.SetFlowBreak(this.MultiCheckBoxMasterKubunSyohin, true);
            this.MultiCheckBoxMasterKubunSyohin.GroupBoxVisible = false;
            this.MultiCheckBoxMasterKubunSyohin.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "一般商品", 14, ""));
            this.MultiCheckBoxMasterKubunSyohin.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "雑商品", 12, ""));
            this.MultiCheckBoxMasterKubunSyohin.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "諸雑費", 12, ""));
            this.MultiCheckBoxMasterKubunSyohin.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "値引", 10, ""));
            this.MultiCheckBoxMasterKubunSyohin.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "記事", 10, ""));
            this.MultiCheckBoxMasterKubunSyohin.LabeledLineVisible = true;
            this.MultiCheckBoxMasterKubunSyohin.Location = new System.Drawing.Point(0, 0);
            this.MultiCheckBoxMasterKubunSyohin.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.MultiCheckBoxMasterKubunSyohin.Name = "MultiCheckBoxMasterKubunSyohin";
            this.MultiCheckBoxMasterKubunSyohin.SelectedIndices = new int[0];
            this.MultiCheckBoxMasterKubunSyohin.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[0];
            this.MultiCheckBoxMasterKubunSyohin.Size = new System.Drawing.Size(546, 40);
            this.MultiCheckBoxMasterKubunSyohin.TabIndex = 0;
            this.MultiCheckBoxMasterKubunSyohin.Text = "発行区分(&K)";
            this.MultiCheckBoxMasterKubunSyohin.XMargin = 6;
            this.MultiCheckBoxMasterKubunSyohin.ItemCheckedChanged += new System.EventHandler<TORMETO.Controls.MultiCheckItemEventArgs>(this.MultiCheckBoxMasterKubunSyohin_ItemCheckedChanged);
            // 
            // MultiCheckBoxTaisyoSyohin
            // 
            this.MultiCheckBoxTaisyoSyohin.AutoLayout = false;
            this.MultiCheckBoxTaisyoSyohin.AutoTextSize = false;
            this.MultiCheckBoxTaisyoSyohin.AutoTopMargin = false;
            this.MultiCheckBoxTaisyoSyohin.AutoXMargin = true;
            this.MultiCheckBoxTaisyoSyohin.AutoYMargin = true;
            this.MultiCheckBoxTaisyoSyohin.BackColor = System.Drawing.Color.Transparent;
            this.MultiCheckBoxTaisyoSyohin.ClientProcess = null;
            this.FlowLayoutPanelSyohin.SetFlowBreak(this.MultiCheckBoxTaisyoSyohin, true);
            this.MultiCheckBoxTaisyoSyohin.GroupBoxVisible = false;
            this.MultiCheckBoxTaisyoSyohin.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "単位区分１", 16, ""));
            this.MultiCheckBoxTaisyoSyohin.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "単位区分２", 16, ""));
            this.MultiCheckBoxTaisyoSyohin.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "単位区分３", 16, ""));
            this.MultiCheckBoxTaisyoSyohin.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "単位区分４", 16, ""));
            this.MultiCheckBoxTaisyoSyohin.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "単位区分５", 16, ""));
            this.MultiCheckBoxTaisyoSyohin.LabeledLineVisible = true;
            this.MultiCheckBoxTaisyoSyohin.Location = new System.Drawing.Point(0, 48);
            this.MultiCheckBoxTaisyoSyohin.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.MultiCheckBoxTaisyoSyohin.Name = "MultiCheckBoxTaisyoSyohin";
            this.MultiCheckBoxTaisyoSyohin.SelectedIndices = new int[0];
            this.MultiCheckBoxTaisyoSyohin.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[0];
            this.MultiCheckBoxTaisyoSyohin.Size = new System.Drawing.Size(546, 40);
            this.MultiCheckBoxTaisyoSyohin.TabIndex = 1;
            this.MultiCheckBoxTaisyoSyohin.Text = "発行対象(&N)";
            this.MultiCheckBoxTaisyoSyohin.UseMnemonic = false;
            this.MultiCheckBoxTaisyoSyohin.XMargin = 6;
            // 
            // tormetoLabeledLine7
            // 
            this.tormetoLabeledLine7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.FlowLayoutPanelSyohin.SetFlowBreak(this.tormetoLabeledLine7, true);
            this.tormetoLabeledLine7.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabeledLine7.Location = new System.Drawing.Point(0, 96);
            this.tormetoLabeledLine7.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.tormetoLabeledLine7.Name = "tormetoLabeledLine7";
            this.tormetoLabeledLine7.Size = new System.Drawing.Size(546, 20);
            this.tormetoLabeledLine7.TabIndex = 2;
            this.tormetoLabeledLine7.Text = "発行条件(&J)";
            this.tormetoLabeledLine7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pelrinixSearchConditionCollectionSyohin
            // 
            this.pelrinixSearchConditionCollectionSyohin.Location = new System.Drawing.Point(6, 116);
            this.pelrinixSearchConditionCollectionSyohin.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.pelrinixSearchConditionCollectionSyohin.MaxSearchConditionCount = 6;
            this.pelrinixSearchConditionCollectionSyohin.Name = "pelrinixSearchConditionCollectionSyohin";
            this.pelrinixSearchConditionCollectionSyohin.SearchConditionCount = 6;
            this.pelrinixSearchConditionCollectionSyohin.Size = new System.Drawing.Size(139, 21);
            this.pelrinixSearchConditionCollectionSyohin.TabIndex = 3;
            this.pelrinixSearchConditionCollectionSyohin.RangeCodeSetClickFromReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.SearchConditionCollection_RangeCodeSetClickFromReferButton2);
            this.pelrinixSearchConditionCollectionSyohin.RangeCodeSetClickToReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.SearchConditionCollection_RangeCodeSetClickToReferButton2);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.FlowLayoutPanelBook);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(549, 259);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "ブック";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // FlowLayoutPanelBook
            // 
            this.FlowLayoutPanelBook.AutoSize = true;
            this.FlowLayoutPanelBook.Controls.Add(this.tormetoLabeledLine4);
            this.FlowLayoutPanelBook.Controls.Add(this.LabeledComboBoxBunruiKubun);
            this.FlowLayoutPanelBook.Controls.Add(this.CheckBoxGotoKaiPage);
            this.FlowLayoutPanelBook.Controls.Add(this.MultiRadioButtonYoto);
            this.FlowLayoutPanelBook.Controls.Add(this.MultiCheckBoxMasterKubunBook);
            this.FlowLayoutPanelBook.Controls.Add(this.tormetoLabeledLine5);
            this.FlowLayoutPanelBook.Controls.Add(this.pelrinixSearchConditionCollectionBook);
            this.FlowLayoutPanelBook.Location = new System.Drawing.Point(0, 0);
            this.FlowLayoutPanelBook.Name = "FlowLayoutPanelBook";
            this.FlowLayoutPanelBook.Size = new System.Drawing.Size(546, 185);
            this.FlowLayoutPanelBook.TabIndex = 104;
            // 
            // tormetoLabeledLine4
            // 
            this.tormetoLabeledLine4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.FlowLayoutPanelBook.SetFlowBreak(this.tormetoLabeledLine4, true);
            this.tormetoLabeledLine4.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabeledLine4.Location = new System.Drawing.Point(0, 0);
            this.tormetoLabeledLine4.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.tormetoLabeledLine4.Name = "tormetoLabeledLine4";
            this.tormetoLabeledLine4.Size = new System.Drawing.Size(546, 20);
            this.tormetoLabeledLine4.TabIndex = 0;
            this.tormetoLabeledLine4.Text = "発行方法";
            this.tormetoLabeledLine4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabeledComboBoxBunruiKubun
            // 
            this.LabeledComboBoxBunruiKubun.ClientProcess = null;
            this.LabeledComboBoxBunruiKubun.DropDownWidth = 120;
            this.LabeledComboBoxBunruiKubun.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledComboBoxBunruiKubun.LabelText = "分類区分(&G)";
            this.LabeledComboBoxBunruiKubun.Location = new System.Drawing.Point(6, 20);
            this.LabeledComboBoxBunruiKubun.Margin = new System.Windows.Forms.Padding(6, 0, 12, 0);
            this.LabeledComboBoxBunruiKubun.MaxLabelLength = 14;
            this.LabeledComboBoxBunruiKubun.Name = "LabeledComboBoxBunruiKubun";
            this.LabeledComboBoxBunruiKubun.SelectedIndex = -1;
            this.LabeledComboBoxBunruiKubun.SelectedItem = null;
            this.LabeledComboBoxBunruiKubun.SelectedText = "";
            this.LabeledComboBoxBunruiKubun.SelectedValue = null;
            this.LabeledComboBoxBunruiKubun.Size = new System.Drawing.Size(204, 20);
            this.LabeledComboBoxBunruiKubun.TabIndex = 1;
            this.LabeledComboBoxBunruiKubun.SelectedIndexChanged += new System.EventHandler(this.LabeledComboBoxBunruiKubun_SelectedIndexChanged);
            // 
            // CheckBoxGotoKaiPage
            // 
            this.FlowLayoutPanelBook.SetFlowBreak(this.CheckBoxGotoKaiPage, true);
            this.CheckBoxGotoKaiPage.Location = new System.Drawing.Point(221, 20);
            this.CheckBoxGotoKaiPage.MaxTextLength = 32;
            this.CheckBoxGotoKaiPage.Name = "CheckBoxGotoKaiPage";
            this.CheckBoxGotoKaiPage.Size = new System.Drawing.Size(192, 20);
            this.CheckBoxGotoKaiPage.TabIndex = 2;
            this.CheckBoxGotoKaiPage.Text = "区分ごとに改ページする(&H)";
            this.CheckBoxGotoKaiPage.UseVisualStyleBackColor = true;
            // 
            // MultiRadioButtonYoto
            // 
            this.MultiRadioButtonYoto.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.MultiRadioButtonYoto.AutoTextSize = false;
            this.MultiRadioButtonYoto.BackColor = System.Drawing.Color.Transparent;
            this.MultiRadioButtonYoto.BindingEntity = null;
            this.MultiRadioButtonYoto.ClientProcess = null;
            this.FlowLayoutPanelBook.SetFlowBreak(this.MultiRadioButtonYoto, true);
            this.MultiRadioButtonYoto.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "売上用", 14, ""));
            this.MultiRadioButtonYoto.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "仕入用", 14, ""));
            this.MultiRadioButtonYoto.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "売上・仕入", 18, ""));
            this.MultiRadioButtonYoto.LabeledLineVisible = true;
            this.MultiRadioButtonYoto.Location = new System.Drawing.Point(0, 48);
            this.MultiRadioButtonYoto.Margin = new System.Windows.Forms.Padding(0, 9, 0, 9);
            this.MultiRadioButtonYoto.Name = "MultiRadioButtonYoto";
            this.MultiRadioButtonYoto.Size = new System.Drawing.Size(546, 40);
            this.MultiRadioButtonYoto.TabIndex = 3;
            this.MultiRadioButtonYoto.TargetProperty = null;
            this.MultiRadioButtonYoto.Text = "用途(&I)";
            this.MultiRadioButtonYoto.XMargin = 6;
            this.MultiRadioButtonYoto.YMargin = 6;
            // 
            // MultiCheckBoxMasterKubunBook
            // 
            this.MultiCheckBoxMasterKubunBook.AutoLayout = false;
            this.MultiCheckBoxMasterKubunBook.AutoTextSize = false;
            this.MultiCheckBoxMasterKubunBook.AutoTopMargin = false;
            this.MultiCheckBoxMasterKubunBook.AutoXMargin = true;
            this.MultiCheckBoxMasterKubunBook.AutoYMargin = true;
            this.MultiCheckBoxMasterKubunBook.BackColor = System.Drawing.Color.Transparent;
            this.MultiCheckBoxMasterKubunBook.ClientProcess = null;
            this.FlowLayoutPanelBook.SetFlowBreak(this.MultiCheckBoxMasterKubunBook, true);
            this.MultiCheckBoxMasterKubunBook.GroupBoxVisible = false;
            this.MultiCheckBoxMasterKubunBook.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "一般商品", 14, ""));
            this.MultiCheckBoxMasterKubunBook.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "雑商品", 12, ""));
            this.MultiCheckBoxMasterKubunBook.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "諸雑費", 12, ""));
            this.MultiCheckBoxMasterKubunBook.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "値引", 10, ""));
            this.MultiCheckBoxMasterKubunBook.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "記事", 10, ""));
            this.MultiCheckBoxMasterKubunBook.LabeledLineVisible = true;
            this.MultiCheckBoxMasterKubunBook.Location = new System.Drawing.Point(0, 96);
            this.MultiCheckBoxMasterKubunBook.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.MultiCheckBoxMasterKubunBook.Name = "MultiCheckBoxMasterKubunBook";
            this.MultiCheckBoxMasterKubunBook.SelectedIndices = new int[0];
            this.MultiCheckBoxMasterKubunBook.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[0];
            this.MultiCheckBoxMasterKubunBook.Size = new System.Drawing.Size(546, 40);
            this.MultiCheckBoxMasterKubunBook.TabIndex = 4;
            this.MultiCheckBoxMasterKubunBook.Text = "発行区分(&K)";
            this.MultiCheckBoxMasterKubunBook.XMargin = 6;
            // 
            // tormetoLabeledLine5
            // 
            this.tormetoLabeledLine5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.FlowLayoutPanelBook.SetFlowBreak(this.tormetoLabeledLine5, true);
            this.tormetoLabeledLine5.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabeledLine5.Location = new System.Drawing.Point(0, 144);
            this.tormetoLabeledLine5.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.tormetoLabeledLine5.Name = "tormetoLabeledLine5";
            this.tormetoLabeledLine5.Size = new System.Drawing.Size(546, 20);
            this.tormetoLabeledLine5.TabIndex = 5;
            this.tormetoLabeledLine5.Text = "発行条件(&J)";
            this.tormetoLabeledLine5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pelrinixSearchConditionCollectionBook
            // 
            this.pelrinixSearchConditionCollectionBook.Location = new System.Drawing.Point(6, 164);
            this.pelrinixSearchConditionCollectionBook.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.pelrinixSearchConditionCollectionBook.MaxSearchConditionCount = 6;
            this.pelrinixSearchConditionCollectionBook.Name = "pelrinixSearchConditionCollectionBook";
            this.pelrinixSearchConditionCollectionBook.SearchConditionCount = 6;
            this.pelrinixSearchConditionCollectionBook.Size = new System.Drawing.Size(139, 21);
            this.pelrinixSearchConditionCollectionBook.TabIndex = 6;
            this.pelrinixSearchConditionCollectionBook.RangeCodeSetClickFromReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.SearchConditionCollection_RangeCodeSetClickFromReferButton2);
            this.pelrinixSearchConditionCollectionBook.RangeCodeSetClickToReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.SearchConditionCollection_RangeCodeSetClickToReferButton2);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Location = new System.Drawing.Point(12, 246);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(557, 285);
            this.tabControl1.TabIndex = 2;
            // 
            // ConditionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(569, 630);
            this.Controls.Add(this.FlowLayoutPanelMain);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.ButtonTitle);
            this.LoadOnInitVisible = true;
            this.Name = "ConditionDialog";
            this.OutputRangeVisible = false;
            this.Text = "C2B00ConditionForm";
            this.Controls.SetChildIndex(this.ButtonTitle, 0);
            this.Controls.SetChildIndex(this.tabControl1, 0);
            this.Controls.SetChildIndex(this.FlowLayoutPanelMain, 0);
            this.Controls.SetChildIndex(this.RadioOutputType, 0);
            this.Controls.SetChildIndex(this.BaseMultiOutputRange, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.FlowLayoutPanelMain.ResumeLayout(false);
            this.FlowLayoutPanelMain.PerformLayout();
            this.tormetoPanel1.ResumeLayout(false);
            this.tormetoGroupBox1.ResumeLayout(false);
            this.tormetoGroupBox1.PerformLayout();
            this.tormetoFlowLayoutPanel2.ResumeLayout(false);
            this.tormetoFlowLayoutPanel4.ResumeLayout(false);
            this.tormetoFlowLayoutPanel5.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.FlowLayoutPanelShire.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.FlowLayoutPanelUriage.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.FlowLayoutPanelSyohin.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.FlowLayoutPanelBook.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
