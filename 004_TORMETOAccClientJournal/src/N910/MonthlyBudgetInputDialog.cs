/*
 * Edits one budget line's monthly amounts and its itemized breakdown, using two linked tables and
 * an annual total box. OnLoad builds the working lists, lays out both tables and fills them. After
 * that, breakdown edits update m_BudgetItemizeItemList row by row. Monthly-cell edits update
 * m_BudgetMonthlyItemList directly, while total-box edits redistribute through
 * ReDistributionMoney. The reflection button pushes breakdown totals into the box and the months.
 * OK requires the box to equal the monthly sum, then writes the lists back into the working clone;
 * ReadOnly turns the dialog into a combined, summed view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.N910
{
    /// <summary>
    /// 月次予算画面。
    /// </summary>
    public partial class MonthlyBudgetInputDialog : TormetoDialog
    {
        #region フィールド

        /// <summary>クライアントインターフェース</summary>
        private IClientProcess m_ClientProcess;

        /// <summary>条件</summary>
        private ConditionEx m_ConditionEx;

        /// <summary>登録するデータの有無</summary>
        /// <remarks>true:編集した/false:編集してない</remarks>
        private bool m_UpdateData = false;

        /// <summary>行単位登録をしたかどうか</summary>
        private bool m_InTranUpdate = false;

        /// <summary>月次予算情報</summary>
        private BEBudget m_Budget;

        /// <summary>DialogReturnのお願書データの保持</summary>
        private BEBudget m_BudgetClone;

        /// <summary>参照ダイアログの摘要</summary>
        private AccRefDialog<BERem> m_RefDialogRem;

        /// <summary>月度コンボの登録有無を判別するフラグ</summary>
        private Boolean m_MonthUpdate = false;
        #endregion

        #region プロパティ

        /// <summary>内訳(積算)の備考欄への反映チェック</summary>
        public bool ItemizeCopyRem
        {
            // Exposes the designer check box state directly, so a caller can read after the dialog
            // closes whether breakdown text should be copied to the remarks; nothing in this class
            // reads the value itself.
            get { return CheckBoxReflection.Checked; }
            set { CheckBoxReflection.Checked = value; }
        }

        /// <summary>表示モード</summary>
        public bool ReadOnly { get; set; }

        /// <summary>月次予算</summary>
        public BEBudget Budget
        {
            // Returns the working clone edited by the dialog, not the object passed to the
            // constructor; SetBudgetData writes the lists into it on OK, and in edit mode its
            // first BudgetData already shares its lists with the tables' backing lists.
            get { return m_Budget; }
        }

        /// <summary> 月次予算のコントローラー </summary>
        private MonthlyBudgetInputController Controller { get; set; }

        /// <summary> 月範囲のリスト</summary>
        private List<BEMonthRange> MonthRangeList
        {
            // Computed again on every access. For the two-years-back actuals format the ranges
            // come from MonthRangeTool for the budget date, otherwise from the condition data;
            // column layout, combos, the Left-key jump and redistribution all read it through
            // here.
            get
            {
                // 『前々年度実績』の場合
                if (NpcBudgetType == NpcBudgetType.ZennenzenkiJisseki)
                {
                    // 翌月予算（無視するものを除く）
                    return MonthRangeTool.GetNextMonthRange(m_ConditionEx.BudgetDate);
                }
                else
                {
                    return m_ConditionEx.ConditionData.MonthRangeList;
                }
            }
        }

        /// <summary> 会社情報 </summary>
        private BEComp Comp
        {
            get
            {
                return m_ConditionEx.ConditionData.Comp;
            }
        }

        /// <summary> 予算のフォーマット </summary>
        private NpcBudgetType NpcBudgetType
        {
            get
            {
                // Casts the condition to BEAccCondition, so every ConditionEx given to the dialog
                // is expected to be of that type; SetMgrBuCondition makes the same cast.
                return ((BEAccCondition)m_ConditionEx).NpcBudgetType;
            }
        }

        /// <summary> 内部取引情報 </summary>
        private List<BEInTranName> InTranName { get; set; }

        /// <summary> 予算配分 </summary>
        private DistributionMode DistributionMode
        {
            get
            {
                // Read-only mode reports None, which makes InitializeControlItem select combo
                // index 0. Otherwise the mode stored on the first BudgetData is used. The enum
                // value serves as the combo index here and is cast back in
                // ComboBoxBudget_SelectedIndexChange, so the designer item order must line up with
                // the DistributionMode values.
                if (ReadOnly) return DistributionMode.None;
                return m_Budget.BudgetDataList.First().DistributionMode;
            }
            set
            {
                // Writes only to the first BudgetData; other entries of BudgetDataList keep their
                // own mode.
                m_Budget.BudgetDataList.First().DistributionMode = value;
            }
        }

        #endregion

        #region フィールド

        /// <summary> 月次予算リスト </summary>
        private List<BEBudgetMonthlyItem> m_BudgetMonthlyItemList = new List<BEBudgetMonthlyItem>();

        /// <summary> 内訳リスト </summary>
        private List<BEBudgetItemizeItem> m_BudgetItemizeItemList = new List<BEBudgetItemizeItem>();

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 月次予算入力ダイアログの作成
        /// </summary>
        /// <param name="budget"></param>
        /// <param name="conditionEx"></param>
        /// <param name="labelAndInTran"></param>
        /// <param name="clientInfo"></param>
        public MonthlyBudgetInputDialog(BEBudget budget, ConditionEx conditionEx, BELabelAndInTranName labelAndInTran, IClientProcess clientInfo)
        {
            // Builds the designer controls first. ReadOnly is not a constructor argument, so
            // callers set it after construction and before the dialog loads, since OnLoad and most
            // initializers branch on it.
            InitializeComponent();

            //  予算のデータ生成
            this.m_Budget = budget.Clone();
            // Two separate clones: m_Budget is the working copy that the tables and SetBudgetData
            // change, while m_BudgetClone keeps the figures as loaded, which
            // VisibleLabeledBeforeChangeBudget compares against to show the pre-change total.
            this.m_BudgetClone = budget.Clone();

            // The internal transaction name list starts with a None entry named by TermTool,
            // followed by the names passed in. ConvertToInTranName and ConvertToInTranType look up
            // both directions in this list, and new breakdown rows default to the None text.
            BEInTranName initData = new BEInTranName();
            InTranName = new List<BEInTranName>();

            // 未設定
            initData.InTranType = InTranType.None;
            initData.Name = TermTool.GetEnumFieldText(typeof(InTranType), InTranType.None);
            InTranName.Add(initData);
            
            InTranName.AddRange(labelAndInTran.InTranNames);

            this.m_ConditionEx = conditionEx;
            this.m_ClientProcess = clientInfo;
            // Supplies the cell factories, the number conversions and the overflow clamping used
            // throughout the dialog.
            this.Controller = new MonthlyBudgetInputController();
        }

        #endregion

        #region イベントメソッド

        #region ダイアログ

        /// <summary>
        /// 各コントロールの文字列設定
        /// </summary>
        internal void InitializeControlItem()
        {
            // Title and labels depend on NpcBudgetType through SettingSentence. The title uses the
            // full Title sentence, while both total-box labels share the Header text, which is
            // plain 予算 for formats other than the two next-term ones.
            this.Text = string.Format("{0}", SettingSentence(SentenceType.Title, NpcBudgetType));
            string strHeader = SettingSentence(SentenceType.Header, NpcBudgetType);

            this.LabeledMoneyBoxCorrection.LabelText = string.Format("{0}額(年間)(&Y)", strHeader);
            this.LabeledTextBox.LabelText = string.Format("{0}額(年間)(&Y)", strHeader);

            strHeader = SettingSentence(SentenceType.Reflection, NpcBudgetType);
            this.ButtonReflection.Text = string.Format("{0}額へ反映", strHeader);

            this.LabelBeforeChange.Text = string.Empty;
            this.LabelBeforeChangeBudget.Text = string.Empty;

            //コンボボックスは数と本データと違わないようにもっとく
            ComboBoxDistribution.SelectedIndex = (int)DistributionMode;

            // Only one of the two total boxes is visible: the read-only text box shows the
            // formatted sum in ReadOnly mode, and the money box is the editable total otherwise.
            // The combo assignment just above can raise SelectedIndexChanged; any edit flag it
            // sets is cleared at the end of OnLoad.
            this.LabeledTextBox.Visible = ReadOnly;
            this.LabeledMoneyBoxCorrection.Visible = !ReadOnly;
            this.ButtonCancel.Text = ReadOnly ? "閉じる" : "キャンセル";
        }

        /// <summary>
        /// 各supportMasterRegistrationの性質に合わせて設定を行う
        /// </summary>
        private void InitializeMasterSetting()
        {
            // Sizes the code and name labels to the longest code and name the company can have,
            // then fills them. When units are not managed, the unit labels are hidden and the
            // heading shows only the accounting division term.
            int maxCodeLength = this.MaxCodeLength();

            if (this.Comp.BuManageMode == BuManageMode.NotManage)
            {
                this.LabelBuCode.Visible = false;
                this.LabelBuName.Visible = false;
                this.LabelMgrBu.Text = TermTool.会計区分;
            }
            else
            {
                this.LabelMgrBu.Text = string.Format("{0}／{1}", TermTool.会計区分, TermTool.事業_区分抜き);
                this.LabelBuCode.MaxTextLength = maxCodeLength;
            }

            this.LabelMgrCode.MaxTextLength = maxCodeLength;
            this.LabelKmkCode.MaxTextLength = maxCodeLength;
            this.LabelHojoCode.MaxTextLength = maxCodeLength;
            this.LabelShoCode.MaxTextLength = maxCodeLength;

            // Name width is the largest of 40, the subject formal name length and the auxiliary
            // formal name length, with 40 added twice more when units are managed, then plus 2;
            // for example a subject name limit of 60 gives 62 for every name label.
            List<int> nameLengthList = new List<int>() { 
                40, 40, BEKmk.FormalNameLength, BEHojo.GetFormalNameLength(false)};

            if (this.Comp.BuManageMode != BuManageMode.NotManage)
            {
                nameLengthList.Add(40);
                nameLengthList.Add(40);
            }

            int maxNameLength = nameLengthList.Max() + 2;

            this.LabelMgrName.MaxTextLength = maxNameLength;
            this.LabelBuName.MaxTextLength = maxNameLength;
            this.LabelKmkName.MaxTextLength = maxNameLength;
            this.LabelHojoName.MaxTextLength = maxNameLength;
            this.LabelShoName.MaxTextLength = maxNameLength;

            // Heading labels are stretched to the height of the auto-sized flow panels beside
            // them, so each heading lines up with its two or three rows of code and name labels.
            LabelMgrBu.Height = FlowLayoutPanelMgrBuCodeName.Height;
            LabelKmkHojo.Height = FlowLayoutPanelKmkHojoCode.Height;

            SetMgrBuCondition();
            SetKmkHojoCondition();
        }

        /// <summary>
        /// Takes the largest of 3 and the company's subject, auxiliary and sub-auxiliary code
        /// lengths. When units are managed it also weighs 4, the unit code length and the unit
        /// group code length plus one. It then adds 2. For example lengths 5, 4, 3 with units
        /// unmanaged give a maximum of 5 and a result of 7; with units managed and a group length
        /// of 6, the group term 7 wins and the result is 9.
        /// </summary>
        private int MaxCodeLength()
        {
            List<int> codeLengthList = new List<int>() { 
                3, (int)this.Comp.KmkCodeLength, (int)this.Comp.CyuCodeLength, (int)this.Comp.ShoCodeLength};

            if (this.Comp.BuManageMode != BuManageMode.NotManage)
            {
                codeLengthList.Add(4); // NPOの場合は、事業は「0009」のように「00」が付くので、プラス 2 になります。
                codeLengthList.Add((int)this.Comp.BuCodeLength);
                codeLengthList.Add(this.Comp.BuGroupCodeLength+1); // 最大４桁としているが、事業はリテラルが付くので、１桁プラスにします。
            }

            return codeLengthList.Max() + 2; // 会計区分登録に準じてなぜか＋２します。
        }

        /// <summary>
        /// 　会計区分情報の設定を行う
        /// </summary>
        private void SetMgrBuCondition()
        {
            // Nothing is shown when no accounting division condition is set. Each condition type
            // is looked up by Id in its own master list; for a unit or unit group the owning
            // division is found through MgrId, so both rows are filled. A label stays blank when
            // its lookup finds nothing.
            if (((BEAccCondition)m_ConditionEx).MgrBu != null)
            {
                if (((BEAccCondition)m_ConditionEx).MgrBu.Type == MgrBuConditionType.Mgr)
                {
                    // Id 0 for a division condition stands for the whole organization and is shown
                    // with a fixed name and no code.
                    if (((BEAccCondition)m_ConditionEx).MgrBu.Id == 0)
                    {
                        LabelMgrName.Text = "法人全体";
                    }
                    else
                    {
                        BEMgr tmpBEMgr = m_ConditionEx.ConditionData.MgrList.Find(target => target.Id == ((BEAccCondition)m_ConditionEx).MgrBu.Id);

                        if (tmpBEMgr != null)
                        {
                            LabelMgrCode.Text = tmpBEMgr.Code;
                            LabelMgrName.Text = tmpBEMgr.Name;
                        }
                    }
                }
                else if (((BEAccCondition)m_ConditionEx).MgrBu.Type == MgrBuConditionType.MgrGroup)
                {
                    BEMgrGroup tmpBEMgrGroup = m_ConditionEx.ConditionData.MgrGroupList.Find(target => target.Id == ((BEAccCondition)m_ConditionEx).MgrBu.Id);

                    if (tmpBEMgrGroup != null)
                    {
                        LabelMgrCode.Text = tmpBEMgrGroup.Code;
                        LabelMgrName.Text = tmpBEMgrGroup.Name;
                    }
                }
                else if (((BEAccCondition)m_ConditionEx).MgrBu.Type == MgrBuConditionType.Bu)
                {
                    BEBu tmpBEBu = m_ConditionEx.ConditionData.BuList.Find(target => target.Id == ((BEAccCondition)m_ConditionEx).MgrBu.Id);
                    BEMgr tmpBEMgr = m_ConditionEx.ConditionData.MgrList.Find(target => target.Id == tmpBEBu.MgrId);

                    if (tmpBEMgr != null)
                    {
                        LabelMgrCode.Text = tmpBEMgr.Code;
                        LabelMgrName.Text = tmpBEMgr.Name;
                    }

                    if (tmpBEBu != null)
                    {
                        LabelBuCode.Text = tmpBEBu.Code;
                        LabelBuName.Text = tmpBEBu.Name;
                    }
                }
                else if (((BEAccCondition)m_ConditionEx).MgrBu.Type == MgrBuConditionType.BuGroup)
                {
                    BEBuGroup tmpBEBuGroup = m_ConditionEx.ConditionData.BuGroupList.Find(target => target.Id == ((BEAccCondition)m_ConditionEx).MgrBu.Id);
                    BEMgr tmpBEMgr = m_ConditionEx.ConditionData.MgrList.Find(target => target.Id == tmpBEBuGroup.MgrId);

                    if (tmpBEMgr != null)
                    {
                        LabelMgrCode.Text = tmpBEMgr.Code;
                        LabelMgrName.Text = tmpBEMgr.Name;
                    }

                    if (tmpBEBuGroup != null)
                    {
                        LabelBuCode.Text = tmpBEBuGroup.Code;
                        LabelBuName.Text = tmpBEBuGroup.Name;
                    }
                }
            }
        }

        /// <summary>
        /// 　科目内訳情報の設定を行う
        /// </summary>
        private void SetKmkHojoCondition()
        {
            // Shows the subject of the first BudgetData and, when set, its auxiliary and
            // sub-auxiliary; an Id of 0 means none. Both kinds live in the same HojoList, so the
            // auxiliary lookup excludes sub-auxiliary entries and the sub-auxiliary lookup
            // requires them. Each non-zero Id is expected to exist in the lists.
            BEBudgetData budgetData = m_Budget.BudgetDataList.First();

            BEKmk tmpBEKmk = m_ConditionEx.ConditionData.KmkList.Find(target => target.Id == budgetData.KmkId);
            LabelKmkCode.Text = tmpBEKmk.Code;
            LabelKmkName.Text = tmpBEKmk.FormalName;

            if (budgetData.CyuId != 0)
            {
                BEHojoSimple tmpBEHojo = m_ConditionEx.ConditionData.HojoList.Find(target => target.Id == budgetData.CyuId && target.HojoType != HojoType.Sho);
                LabelHojoCode.Text = tmpBEHojo.Code;
                LabelHojoName.Text = tmpBEHojo.FormalName;

                if (budgetData.ShoId != 0)
                {
                    BEHojoSimple tmpBEShoForm = m_ConditionEx.ConditionData.HojoList.Find(target => target.Id == budgetData.ShoId && target.HojoType == HojoType.Sho);
                    LabelShoCode.Text = tmpBEShoForm.Code;
                    LabelShoName.Text = tmpBEShoForm.FormalName;
                }
            }
        }

        /// <summary>
        /// onload イベント
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // Order matters. CreateData fills the backing lists before the tables are built, and
            // the tables must exist before the SetExistData methods fill their cells.
            // ChangeEnableControl runs last because it walks the cells those initializers created.
            // Setting the total box text during setup raises TextChanged, so m_UpdateData is reset
            // at the end and the dialog starts as unchanged.
            base.OnLoad(e);

            this.InitializeControlItem();

            this.CreateData();
            this.InitializeMasterSetting();
            this.InitializeTableBudget();
            this.InitializeTableIntegration();
            this.InitializeRefDialog();
            this.SetExistDataTableBudget();
            this.SetExistDataTableIntegration();
            this.ChangeEnableControl();

            if (!ReadOnly)
            {
                // In edit mode the total box text is selected so typing replaces it; in read-only
                // mode focus goes to the cancel button, which InitializeControlItem has relabelled
                // as close.
                LabeledMoneyBoxCorrection.SelectAll();
            }
            else
            {
                this.ButtonCancel.Focus();
                this.ButtonCancel.Select();
            }

            this.m_UpdateData = false;
        }

        /// <summary>
        /// onkeydown イベント
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyDown( KeyEventArgs e )
        {
            base.OnKeyDown(e);

            Keys key = (e.KeyData & Keys.KeyCode);
            Keys modifierKey = (e.KeyData & Keys.Modifiers);

            // Row insert and delete keys work only while the breakdown table has an input cell.
            // Plain F6 inserts a row at the current one. F6 with exactly Shift deletes it, and any
            // other modifier combination falls through to insert.
            if (TableIntegration.InputName == null)
            {
                return;
            }

            if (key == Keys.F6)
            {
                //Shiftを押しているか。
                if (modifierKey == Keys.Shift)
                { 
                    EraseRow();
                    return;
                }
                //　行挿入
                InsertRow();
            }
        }

        /// <summary>
        /// OKボタンが押下されたら
        /// </summary>
        protected override void ClickOkButton()
        {
            //合計値の入力
            decimal tmpDecimal = 0;

            //空判定
            if (Decimal.TryParse(LabeledMoneyBoxCorrection.Text, out tmpDecimal))
            {
                // When the total box parses, it must equal the sum of monthly Money values. For
                // example 1200000 against months summing to 1199999 blocks OK, and DialogResult is
                // reset to None so the dialog stays open. When the text does not parse, the check
                // is skipped.
                if (!(tmpDecimal.Equals(m_BudgetMonthlyItemList.Sum(target => target.Money))))
                {
                    TormetoMessageBox.ShowExclamation(this, SettingSentence(SentenceType.Header, NpcBudgetType) + "額(年間)と月次予算の合計が不一致です。", "月次予算入力");
                    this.DialogResult = DialogResult.None;
                    return;
                }
            }
            // Flushes the breakdown row under the cursor into the list and writes both lists back
            // into the working budget before the base class closes the dialog.
            SetBudgetData();
            base.ClickOkButton();
        }

        /// <summary>
        /// キャンセルボタンが押下されたら
        /// </summary>
        protected override void ClickCancelButton()
        {
            // Asks for confirmation only when something was edited; on No, CancelFormClosing
            // resets DialogResult so the dialog stays open.
            if (CancelFormClosing())
            {
                base.ClickCancelButton();
            }
        }

        /// <summary>
        /// フォームを閉じる際の処理
        /// </summary>
        /// <param name="e"></param>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // データの変更/ダイアログタイトルボタンのいずれかで表示
            // Mono reports the close that the OK and cancel buttons start by setting DialogResult as
            // UserClosing too; those buttons have asked already.
            if (e.CloseReason != CloseReason.UserClosing || DialogResult != DialogResult.None) return;

            // Reached only for title-bar style closes with no DialogResult set; declining the
            // prompt cancels the close.
            if (!CancelFormClosing())
            {
                e.Cancel = true;
                return;
            }

            base.OnFormClosing(e);
        }

        #endregion

        #region 月次予算欄

        /// <summary>
        /// 　TableBudgetの初期化を行う
        /// </summary>
        internal void InitializeTableBudget()
        {
            InitializeHeaderBudget();
            InitializeBodyBudget();
        }

        /// <summary>
        /// 　テーブル見出し設定
        /// </summary>
        private void InitializeHeaderBudget()
        {
            // 見出しカラー
            TableBudgetMonthly.HeadColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableTitleForeColor;
            TableBudgetMonthly.HeadColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableTitleBackColor;

            // Six header columns form two side-by-side blocks of month, comparison amount and
            // budget amount. One body row of six text lines therefore shows the months in two
            // halves. Names and widths 15, 17 and 17 match the body columns built in
            // InitializeBodyBudget.
            TormetoColumn column = new TormetoColumn("Monthly", 15);
            TormetoCell cell = Controller.CreateHeaderCell(@"月度");
            column.Cells.Add(cell);
            this.TableBudgetMonthly.HeadColumns.Add(column);

            column = new TormetoColumn("MoneyResult", 17);
            cell = Controller.CreateHeaderCell(
                SettingSentence(SentenceType.Monthly1,NpcBudgetType));
            column.Cells.Add(cell);
            this.TableBudgetMonthly.HeadColumns.Add(column);

            column = new TormetoColumn("Money", 17);
            cell = Controller.CreateHeaderCell(
                string.Format("{0}額",SettingSentence(SentenceType.Monthly2,NpcBudgetType)));
            column.Cells.Add(cell);
            this.TableBudgetMonthly.HeadColumns.Add(column);

            column = new TormetoColumn("Monthly2", 15);
            cell = Controller.CreateHeaderCell(@"月度");
            column.Cells.Add(cell);
            this.TableBudgetMonthly.HeadColumns.Add(column);

            column = new TormetoColumn("MoneyResult2", 17);
            cell = Controller.CreateHeaderCell(
                SettingSentence(SentenceType.Monthly1, NpcBudgetType));
            column.Cells.Add(cell);
            this.TableBudgetMonthly.HeadColumns.Add(column);

            column = new TormetoColumn("Money2", 17);
            cell = Controller.CreateHeaderCell(
                string.Format("{0}額", SettingSentence(SentenceType.Monthly2, NpcBudgetType)));
            column.Cells.Add(cell);
            this.TableBudgetMonthly.HeadColumns.Add(column);
        }

        /// <summary>
        /// 　テーブルbody部分初期化
        /// </summary>
        private void InitializeBodyBudget()
        {
            // The two month columns get title colours. The comparison columns get a transparent
            // background and are created not editable, and the Money columns accept input. The
            // second-half columns reuse the MoneyResult and Money cell prefixes, so every amount
            // cell is named by prefix plus month number and can be found without knowing its
            // column.
            TormetoColumn monthlyColumn = new TormetoColumn("Monthly", 15);
            monthlyColumn.Style = new TormetoColumnStyle(DefaultLabelStyle.TableTitleForeColor,
                DefaultLabelStyle.TableTitleBackColor);
            monthlyColumn.AltStyle = new TormetoColumnStyle(DefaultLabelStyle.TableTitleForeColor,
                DefaultLabelStyle.TableTitleBackColor);
            monthlyColumn = CreateBodyMonthly(monthlyColumn);
            this.TableBudgetMonthly.BodyColumns.Add(monthlyColumn);

            monthlyColumn = new TormetoColumn("MoneyResult", 17);
            monthlyColumn.Style = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColor,
               Color.Transparent);
            monthlyColumn.AltStyle = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColor,
                Color.Transparent);
            // false makes the comparison cells read-only; true on the Money columns lets the user
            // type monthly amounts.
            monthlyColumn = CreateBodyMoney("MoneyResult", monthlyColumn,false);
            this.TableBudgetMonthly.BodyColumns.Add(monthlyColumn);

            //予算額
            monthlyColumn = new TormetoColumn("Money", 17);
            monthlyColumn.Style = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColor,
                DefaultLabelStyle.TableRowBackColor);
            monthlyColumn.AltStyle = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColor,
                DefaultLabelStyle.TableRowBackColor);
            monthlyColumn = CreateBodyMoney("Money", monthlyColumn, true);
            this.TableBudgetMonthly.BodyColumns.Add(monthlyColumn);

            //2行目
            monthlyColumn = new TormetoColumn("Monthly2", 15);
            monthlyColumn.Style = new TormetoColumnStyle(DefaultLabelStyle.TableTitleForeColor,
                DefaultLabelStyle.TableTitleBackColor);
            monthlyColumn.AltStyle = new TormetoColumnStyle(DefaultLabelStyle.TableTitleForeColor,
                DefaultLabelStyle.TableTitleBackColor);
            monthlyColumn = CreateBodyMonthly(monthlyColumn);
            this.TableBudgetMonthly.BodyColumns.Add(monthlyColumn);

            monthlyColumn = new TormetoColumn("MoneyResult2", 17);
            monthlyColumn.Style = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColor,
               Color.Transparent);
            monthlyColumn.AltStyle = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColor,
                Color.Transparent);
            monthlyColumn = CreateBodyMoney("MoneyResult", monthlyColumn,false);
            this.TableBudgetMonthly.BodyColumns.Add(monthlyColumn);

            monthlyColumn = new TormetoColumn("Money2", 17);
            monthlyColumn.Style = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColor,
                DefaultLabelStyle.TableRowBackColor);
            monthlyColumn.AltStyle = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColor,
                DefaultLabelStyle.TableRowBackColor);
            monthlyColumn = CreateBodyMoney("Money", monthlyColumn, true);
            this.TableBudgetMonthly.BodyColumns.Add(monthlyColumn);

            //ヘッダーも含めないと反映されないのでここで反映
            this.TableBudgetMonthly.UpdateView();
        }

        /// <summary>
        /// 月度
        /// </summary>
        /// <param name="column"></param>
        /// <returns></returns>
        private TormetoColumn CreateBodyMonthly(TormetoColumn column)
        {
            // Column Monthly lists active months whose range Id is 1 to 6, and the other column
            // lists those with an Id above 6, each in OrderNumber order, one text line per month.
            // The column is then padded with blank cells up to the body text height, six lines in
            // the designer. For example, if the range with Id 3 is inactive, the first column
            // shows five months and one blank.
            TormetoCell cell = null;
            int Count = 0;
            //6月度で一旦ビューをセット
            IEnumerable<int> MonthFor;
            if (MonthRangeList != null)
            {
                if (column.Name.Equals("Monthly"))
                {
                    MonthFor = MonthRangeList.Where(target => target.Id <= 6 && target.State).OrderBy(target => target.OrderNumber).Select(target => target.Month);
                }
                else
                {
                    MonthFor = MonthRangeList.Where(target => target.Id > 6 && target.State).OrderBy(target => target.OrderNumber).Select(target => target.Month);
                }

                foreach (int sMonth in MonthFor)
                {
                    cell = Controller.CreateBodyTitleCell(string.Format("{0}月度", sMonth), 0, Count);
                    column.Cells.Add(cell);
                    Count++;
                }
            }

            // 空白のセルを空行分追加
            while (Count < TableBudgetMonthly.BodyColumns.TextHeight)
            {
                cell = Controller.CreateBodyBlankCell("", 0, Count);
                column.Cells.Add(cell);
                Count++;
            }
            return column;
        }

        /// <summary>
        /// 予算額
        /// </summary>
        /// <param name="column"></param>
        /// <returns></returns>
        private TormetoColumn CreateBodyMoney(string cellName,TormetoColumn column,bool enable)
        {
            TormetoCell cell = null;
            int Count = 0;
            IEnumerable<BEMonthRange> MonthFor;

            if (MonthRangeList != null)
            {
                // Cells are named prefix plus month number, such as Money4 or MoneyResult10, not
                // by position; SetExistDataTableBudget, LostCellFocus and the Left-key jump find
                // them that way. Months whose range ended before the budget date are greyed and
                // disabled, so only current and later months accept input. Padding cells are grey
                // as well.
                if (column.Name.Equals("Money") || column.Name.Equals("MoneyResult"))
                {
                    MonthFor = MonthRangeList.Where(target => target.Id <= 6 && target.State).OrderBy(target => target.OrderNumber);
                }
                else
                {
                    MonthFor = MonthRangeList.Where(target => target.Id > 6 && target.State).OrderBy(target => target.OrderNumber);
                }

                foreach (BEMonthRange item in MonthFor)
                {
                    cell = Controller.CreateBodyMoneyCell("" + cellName + "" + item.Month, 0, Count, enable, false);
                    cell.Partner = "Monthly";
                    if (item.ToDate < m_ConditionEx.BudgetDate)
                    {
                        // 背景color
                        cell.Style = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColor, Color.WhiteSmoke);
                        cell.Enabled = false;
                    }
                    column.Cells.Add(cell);
                    Count++;
                }
            }

            while (Count < TableBudgetMonthly.BodyColumns.TextHeight)
            {
                cell = Controller.CreateBodyBlankCell("", 0, Count);
                cell.Style = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColor, Color.WhiteSmoke);
                column.Cells.Add(cell);
                Count++;
            }
            return column;
        }

        /// <summary>
        /// 　テーブルによる月度のセル検証処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void TableBudgetMonthly_ValidatingCell(object sender, CancelCellEventArgs args)
        {
            // m_MonthUpdate records whether the value actually changed; LostCellFocus uses it to
            // decide whether to update the list. When the user clears a cell, the old value is
            // checked against the allowed range. If clamping would change it, the edit is
            // cancelled and the cursor moved back. Otherwise the cell is set to 0 rather than left
            // empty, so clearing 50000 stores 0.
            TormetoTable table = sender as TormetoTable;
            var newvalue = args.NewValue;
            var oldvalue = args.CurValue;
            m_MonthUpdate = oldvalue.Equals(newvalue) ? false : true;
            // 空白のValidate処理
            if (newvalue == null && oldvalue != null)
            {
                decimal tmpMonth = Controller.ConvertToDecimal(oldvalue);
                decimal money = Controller.ChangeOverflowMoney(tmpMonth, false);

                //入力可能範囲を超えるなら
                if (!(money.Equals(tmpMonth)))
                {
                    args.Cancel = true;
                    args.MoveForCancel = true;
                    return;
                }
                else // 「月度」に何も入力が無い場合 or 何も変更されていない場合
                {
                    SetCellValue(table, args.Point.Y, table.InputName, Decimal.Zero);
                }
            }
        }

        /// <summary>
        /// 　テーブルによる月度のフォーカスを失った場合に発生するイベント
        ///   更新メソッド
        /// </summary>
        /// <param name="sender">TormetoTable</param>
        /// <param name="args">セルのイベント</param>
        private void TableBudgetMonthly_LostCellFocus(object sender, CellEventArgs args)
        {
            // Acts only after a real change. The month number is derived from the input cell name
            // with ConvertCharToNum, and that month's Money in the list is replaced. The total box
            // and before-change label are then refreshed, with an overflow warning if needed.
            TormetoTable table = sender as TormetoTable;

            if (m_MonthUpdate)
            {
                //データを月次予算リストに反映
                int month = Controller.ConvertCharToNum(table.InputName);
                UpdateBudgetMonthlyItem(month, GetCellValue(table, args.Point.Y, table.InputName));
                CalcTotalBudgetMonthlyItemMoney(true, true);
                m_MonthUpdate = false;
            }
        }

        /// <summary>
        /// 　テーブルのセルの値が変更された場合に発生するイベント
        ///   月次予算が編集されたか編集されなかったかの判別を行う
        /// </summary>
        /// <param name="sender">TormetoTable</param>
        /// <param name="args">セルのイベント</param>
        private void TableBudgetMonthly_CellValueChanged(object sender, EditingCellEventArgs args)
        {
            // Overwrites m_UpdateData in both directions on each edit in the monthly table: true
            // when the edited value differs from the current one, false when they are equal.
            this.m_UpdateData = !((args.CurValue == args.EditingValue) ? true : false);
        }

        /// <summary>
        /// 　テーブルに既存の値を入れる
        /// </summary>
        private void SetExistDataTableBudget()
        {
            // In read-only mode the list holds items from every BudgetData, so each active month's
            // cells show the sum of all items for that month. In edit mode there is one item per
            // month, and each is written to its cells by name.
            if (m_BudgetMonthlyItemList == null)
            {
                return;
            }

            if (ReadOnly == true)
            {
                
                MonthRangeList.Where(target => target.State).ToList().ForEach(month =>
                    {
                        
                        //1行目
                        decimal tmpMoneyResult1 = m_BudgetMonthlyItemList.Where(item => item.Month == month.Month).Sum(taget => taget.MoneyResult);
                        this.SetCellValue(this.TableBudgetMonthly, 0, "MoneyResult" + month.Month, tmpMoneyResult1);

                        decimal tmpMoney1 = m_BudgetMonthlyItemList.Where(item => item.Month == month.Month).Sum(taget => taget.Money);
                        this.SetCellValue(this.TableBudgetMonthly, 0, "Money" + month.Month, tmpMoney1);
                    });
            }
            else  // 確定予算とか前年予算とかの画面はbodyColumnのCellによって、MonthRangeListの要素の数が固定のため、こういう書き方
            {
                m_BudgetMonthlyItemList.ForEach(item =>
                {
                    this.SetCellValue(this.TableBudgetMonthly, 0, "MoneyResult" + item.Month, item.MoneyResult);
                    this.SetCellValue(this.TableBudgetMonthly, 0, "Money" + item.Month, item.Money);
                });
            }
        }

        /// <summary>
        /// 月次予算リストのMoneyの更新を行う
        /// </summary>
        /// <param name="month"></param>
        /// <param name="value"></param>
        private void UpdateBudgetMonthlyItem(int month, object value)
        {
            // Plain replacement of a month's Money, used by the monthly table after an edit.
            this.UpdateBudgetMonthlyItem(month, value, false);
        }

        /// <summary>
        /// 月次予算リストのMoneyの更新を行う
        /// </summary>
        /// <param name="month">月</param>
        /// <param name="value">金額</param>
        /// <param name="ReflectionMode">積算反映モード</param>
        private void UpdateBudgetMonthlyItem(int month, object value, bool ReflectionMode)
        {
            // The month is expected to exist in the list. In reflection mode the value is added to
            // the existing Money and the sum is clamped by ChangeOverflowMoney, so 30000 plus 5000
            // gives 35000. Otherwise the value replaces Money as converted.
            int index = -1;
            index = m_BudgetMonthlyItemList.FindIndex(0, target => target.Month == month);

            // 積算反映モードの時はMoneyに足しこみを実施し、パフォーマンス向上のために一度で足しこむのでアンダーフローはしない。
            if (ReflectionMode)
            {
                decimal tempMoney = m_BudgetMonthlyItemList[index].Money;
                tempMoney += Controller.ConvertToDecimal(value);
                m_BudgetMonthlyItemList[index].Money = Controller.ChangeOverflowMoney(tempMoney, true);
            }
            else if (!ReflectionMode)
            {
                m_BudgetMonthlyItemList[index].Money = Controller.ConvertToDecimal(value);
            }
        }

        /// <summary>
        /// 月次予算リストのMoneyの合計値算出
        /// </summary>
        private void CalcTotalBudgetMonthlyItemMoney(bool message, bool limit)
        {
            // Sums the monthly Money values and clamps them; a difference between the clamped and
            // the raw sum means overflow. limit is passed through to ChangeOverflowMoney, while
            // message only decides whether the warning appears.
            decimal inittotal = m_BudgetMonthlyItemList.Sum(target => target.Money);
            decimal total = Controller.ChangeOverflowMoney(
                m_BudgetMonthlyItemList.Sum(target => target.Money),limit);
            bool isOverFlow = !total.Equals(inittotal);

            // In edit mode the total goes into the money box without grouping, such as 1234567.
            // This raises its TextChanged handler, which refreshes the breakdown footer.
            string monthStr = total.ToString("F0");
            if (!ReadOnly)
            {
                if (isOverFlow && message)
                { 
                        TormetoMessageBox.ShowExclamation(this, "計算結果が入力可能範囲を超えました。", "月次予算入力");
                }
                this.LabeledMoneyBoxCorrection.Text = monthStr;
            }
            else // ReadOnly
            {
                // The read-only box shows fifteen # marks when GetOverFlowType reports a nonzero
                // type, otherwise a grouped figure such as 1,234,567; the box is then disabled.
                if (Controller.GetOverFlowType(total) != 0)
                {
                    monthStr = new string('#', 15);
                }
                else
                {
                    monthStr = string.Format("{0:#,##0}", total);
                }                    
                LabeledTextBox.Text = monthStr;
                LabeledTextBox.Enabled = false;

            }

            // Runs in both modes, so the before-change label can also appear in the read-only
            // view.
            VisibleLabeledBeforeChangeBudget();
        }

        #endregion

        #region 内訳欄

        #region 内訳欄の構成にかかわるもの

        /// <summary>
        /// 　TableIntergrationの初期化を行う
        /// </summary>
        internal void InitializeTableIntegration()
        {
            // Builds header, body and footer, then redraws the table once.
            InitializeHeaderIntegration();
            InitializeBodyIntegration();
            InitializeFooterIntegration();
            this.TableIntegration.UpdateView();
        }

        /// <summary>
        /// 　テーブル見出し設定
        /// </summary>
        private void InitializeHeaderIntegration()
        {
            // 見出しカラー
            TableIntegration.HeadColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableTitleForeColor;
            TableIntegration.HeadColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableTitleBackColor;

            // Seven columns: month, content, unit price A, quantity 1 B, quantity 2 C, the
            // computed amount A×B×C and the internal transaction type. Their names and widths
            // match the body columns so each header sits over its cells.
            TormetoColumn column = new TormetoColumn("Monthly", 15);
            TormetoCell cell = Controller.CreateHeaderCell("月度");
            column.Cells.Add(cell);
            this.TableIntegration.HeadColumns.Add(column);

            column = new TormetoColumn("RemText", 25);
            column.CanResize = true;
            cell = Controller.CreateHeaderCell("内容");
            column.Cells.Add(cell);
            this.TableIntegration.HeadColumns.Add(column);

            column = new TormetoColumn("Price", 17);
            cell = Controller.CreateHeaderCell("単価(A)");
            column.Cells.Add(cell);
            this.TableIntegration.HeadColumns.Add(column);

            column = new TormetoColumn("Quantity1", 17);
            cell = Controller.CreateHeaderCell("数量１(B)");
            column.Cells.Add(cell);
            this.TableIntegration.HeadColumns.Add(column);

            column = new TormetoColumn("Quantity2", 17);
            cell = Controller.CreateHeaderCell("数量２(C)");
            column.Cells.Add(cell);
            this.TableIntegration.HeadColumns.Add(column);

            column = new TormetoColumn("BudgetMoney", 17);
            cell = Controller.CreateHeaderCell(SettingSentence(SentenceType.InTran, NpcBudgetType) + "額(A×B×C)");
            column.Cells.Add(cell);
            this.TableIntegration.HeadColumns.Add(column);

            
            column = new TormetoColumn("InTran", 28);
            cell = Controller.CreateHeaderCell("内部取引区分");
            column.Cells.Add(cell);
            this.TableIntegration.HeadColumns.Add(column);
        }

        /// <summary>
        /// 　テーブルbody部分初期化
        /// </summary>
        private void InitializeBodyIntegration()
        {
            TableIntegration.BodyColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableRowForeColor;
            TableIntegration.BodyColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableRowBackColor;
            TableIntegration.BodyColumns.DefaultAltStyle.ForeColor = DefaultLabelStyle.TableRowAltForeColor;
            TableIntegration.BodyColumns.DefaultAltStyle.BackColor = DefaultLabelStyle.TableRowAltBackColor;

            TormetoColumn column = new TormetoColumn("Monthly", 15);
            // The month combo offers (年間) plus the months still open at the budget date; position
            // 0 is the annual entry, which GotCellFocus and GetSelectIndexMonthlyCombo use as the
            // fallback.
            TormetoCell cell = Controller.CreateBodyComboCell("Monthly", 1.0F, 15);
            cell.SelectItems = SetBodyMonthlyElement();
            column.Cells.Add(cell);
            this.TableIntegration.BodyColumns.Add(column);

            column = new TormetoColumn("RemText", 25);
            // 摘要欄幅の動的調整対応
            column.CanResize = true;
            // Content cells are left-anchored and the column can be resized. SetBERem fills them
            // from the remarks dialog, and the insert-row validation treats an empty one as not
            // yet committed.
            cell = Controller.CreateBodyRemCell("RemText");
            cell.CellStyle.Anchor = CellAnchorStyles.Left;
            column.Cells.Add(cell);
            this.TableIntegration.BodyColumns.Add(column);

            column = new TormetoColumn("Price", 17);
            cell = Controller.CreateBodyMoneyCell("Price", 0, 0, true, false);//金額で
            column.Cells.Add(cell);
            this.TableIntegration.BodyColumns.Add(column);

            column = new TormetoColumn("Quantity1", 17);
            // Each quantity column holds two cells, the quantity and its unit, so
            // UpdateBudgetItemizeItem and TableIntegration_ChangeEnableControl address Unit1 and
            // Unit2 as separate cells.
            cell = Controller.CreateBodySuryoCell("Quantity1", 0, 0);
            column.Cells.Add(cell);
            cell = Controller.CreateTaniCell("Unit1", 10, 0);
            column.Cells.Add(cell);
            this.TableIntegration.BodyColumns.Add(column);

            column = new TormetoColumn("Quantity2", 17);
            cell = Controller.CreateBodySuryoCell("Quantity2", 0, 0);
            column.Cells.Add(cell);
            cell = Controller.CreateTaniCell("Unit2", 10, 0);
            column.Cells.Add(cell);
            this.TableIntegration.BodyColumns.Add(column);

            //予算額は入力不可
            column = new TormetoColumn("BudgetMoney", 17);
            // The amount cell is created not editable because CalcBudgetMoney computes it;
            // EditMode is still switched on for it just below.
            cell = Controller.CreateBodyMoneyCell("BudgetMoney", 0, 0, false, false);
            column.Cells.Add(cell);
            this.TableIntegration.BodyColumns.Add(column);
            this.TableIntegration.BodyColumns.GetCell("BudgetMoney").EditMode = true;

            column = new TormetoColumn("InTran", 28);
            cell = Controller.CreateBodyComboCell("InTran", 1.0F, 28);
            cell.SelectItems = SetBodyInTranTypeElement();
            column.Cells.Add(cell);
            this.TableIntegration.BodyColumns.Add(column);
            this.TableIntegration.UpdateView();
        }

        /// <summary>
        /// 　参照ダイアログの設定を行う
        /// </summary>
        private void InitializeRefDialog()
        {
            // One remarks reference dialog is reused for every row. Its position is set manually
            // before each show. Both VisibleChanged and FormClosed are hooked because it may close
            // as a modeless or a modal dialog, and each handler skips the other's case.
            this.m_RefDialogRem = new AccRefDialog<BERem>(this.m_ClientProcess);
            this.m_RefDialogRem.Items.AddRange(this.m_ConditionEx.ConditionData.RemList);
            this.m_RefDialogRem.SortColumnType = RefColumnType.Name;
            this.m_RefDialogRem.StartPosition = FormStartPosition.Manual;
            this.m_RefDialogRem.AutoStartPosition = false;
            this.m_RefDialogRem.VisibleChanged += new EventHandler(RefDialog_VisibleChanged);
            this.m_RefDialogRem.FormClosed += new FormClosedEventHandler(RefDialog_FormClosed);
        }

        /// <summary>
        /// 　InitializeFooter design
        /// </summary>
        private void InitializeFooterIntegration()
        {
            // The footer has a left message area, a title column with two lines for total and
            // difference, and a value column whose TotalSettingValue and Diff cells
            // CalcFooterTotalDifference fills. The key hint is left empty in read-only mode.
            TormetoColumn column = new TormetoColumn("Brank", 57);
            column.Style = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColor,
                Color.Transparent, BorderStyle.None);
            column.Gradient = GradientEnabled.Vertical;
            column.CanResize = true;
            string sFootMessage = ReadOnly ? string.Empty : "F6：行挿入 Shift+F6：行削除";
            TormetoCell cell = Controller.CreateFooterTitleCell(sFootMessage, 0, 0, StringAlignment.Near, false);
            column.Cells.Add(cell);
            this.TableIntegration.FootColumns.Add(column);

            column = new TormetoColumn("FootTitle", 34);
            column.Style = new TormetoColumnStyle(DefaultLabelStyle.TableTitleForeColor,
                DefaultLabelStyle.TableTitleBackColor);
            column.Gradient = GradientEnabled.Horizontal;
            cell = Controller.CreateFooterTitleCell("合     計", 0, 0, StringAlignment.Center, true);
            column.Cells.Add(cell);
            cell = Controller.CreateFooterTitleCell(string.Format("{0}({1}額―内訳合計)","差額",
                SettingSentence(SentenceType.InTranDifference,NpcBudgetType)), 0, 1, StringAlignment.Center, true);
            column.Cells.Add(cell);
            this.TableIntegration.FootColumns.Add(column);

            column = new TormetoColumn("TotalSettingValue", 17);
            column.Style = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColor, DefaultLabelStyle.TableRowBackColor);
            cell = JournalCommonTools.CreateFooterCell_Money("TotalSettingValue", 0, 0 );
            cell.TextWidth = 17;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.CellStyle.BorderSide = CellBorderSide.Top | CellBorderSide.Bottom | CellBorderSide.Left | CellBorderSide.Right;//上下左右
            column.Cells.Add(cell);
            cell = JournalCommonTools.CreateFooterCell_Money("Diff", 0, 1 );
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.CellStyle.BorderSide = CellBorderSide.Top | CellBorderSide.Bottom | CellBorderSide.Left | CellBorderSide.Right;//上下左右
            column.Cells.Add(cell);

            this.TableIntegration.FootColumns.Add(column); 
        }

        /// <summary>
        /// 内訳の月度コンボのElementを取得
        /// </summary>
        /// <returns>月度コンボのElement</returns>
        private string[] SetBodyMonthlyElement()
        {
            int index = 0;
            string[] stringMonth = null;
            if (this.MonthRangeList != null)
            {
                // Months are the active ranges whose end date is on or after the budget date, in
                // list order, placed after the leading (年間). So when the first three ranges ended
                // before the budget date, the combo lists (年間) and then the remaining months.
                // Returns null when there is no month range list.
                List<int> monthList = MonthRangeList.Where(target => m_ConditionEx.BudgetDate <= target.ToDate && target.State).Select(target => target.Month).ToList();

                stringMonth = new string[monthList.Count() + 1];

                stringMonth[index++] = "(年間)";
                monthList.ForEach(month => stringMonth[index++] = month.ToString() + "月度");
            }

            return stringMonth;
        }

        /// <summary>
        /// 内訳の内部取引区分コンボのElementを取得
        /// </summary>
        /// <returns>内部取引区分コンボのElement</returns>
        private string[] SetBodyInTranTypeElement()
        {
            IEnumerable<string> inTran = null;
            int index = 0;
            // Without unit management only the None and Normal names are offered, and the array is
            // sized 2 for them. With unit management every name is listed in Id order, including
            // the None entry the constructor added.
            if (Comp.BuManageMode == BuManageMode.NotManage)
            {
                inTran = from target
                           in InTranName
                         where target.InTranType == InTranType.None
                               || target.InTranType == InTranType.Normal
                         select target.Name;
            }
            else
            {
                inTran = from target
                           in InTranName.OrderBy(target => target.Id)
                         select target.Name;
            }

            string[] stringTrader = new string[Comp.BuManageMode == BuManageMode.NotManage ? 2 : inTran.Count()];

            foreach (string trader in inTran)
            {
                stringTrader[index++] = trader;
            }

            return stringTrader;
        }

        /// <summary>
        /// データテーブル反映→参照ボタンで反映
        /// </summary>
        /// <param name="row">行目</param>
        /// <param name="rem">摘要</param>
        private void SetBERem(int row, BERem rem)
        {
            // A null remark writes empty content. Otherwise the name is passed through
            // ClTool.AdjastRemText with the table's input cell state before it is written, to the
            // insert row when one is pending.
            string remName = string.Empty;

            if (rem != null)
            {
                remName = ClTool.AdjastRemText(TableIntegration.GetInputCellState(), rem.Name);
            }

            SetCellValue(TableIntegration, row, "RemText", remName);
        }

        #endregion

        #region 内訳欄のイベント

        /// <summary>
        /// 参照ボタンを押した際に発生するイベント
        /// </summary>
        /// <param name="sender">TormetoTable</param>
        /// <param name="args">セルのイベント</param>
        private void TableIntergration_ClickRefButton(object sender, CellEventArgs args)
        {
            // Reports when the reference list has nothing to display. Otherwise it positions the
            // dialog at the table's reference button and shows it through BeginInvoke with this
            // form as owner, so the show happens after the current cell event has finished.
            if (this.m_RefDialogRem != null)
            {
                if (!this.m_RefDialogRem.HasDisplayItems)
                {
                    TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", "月次予算入力");
                    return;
                }

                this.m_RefDialogRem.Location = ClTool.GetPopupLocation(this.TableIntegration.RefButton);
                this.BeginInvoke(new Action<IWin32Window>(m_RefDialogRem.Show), this);
            }
        }

        /// <summary>
        /// 非表示
        /// </summary>
        /// <param name="sender">Form</param>
        /// <param name="e">イベント</param>
        private void RefDialog_VisibleChanged(object sender, EventArgs e)
        {
            Form dlg = sender as Form;

            // Handles only a modeless dialog being hidden; becoming visible or any modal close is
            // left alone here.
            if (dlg.Modal == true || dlg.Visible == true)
            {
                return;
            }

            if (sender as AccRefDialog<BERem> == this.m_RefDialogRem)
            {
                this.RefDialogRemClosed(this.m_RefDialogRem.DialogResult);
            }
        }

        /// <summary>
        /// 閉じた際に発生するイベント
        /// </summary>
        /// <param name="sender">Form</param>
        /// <param name="e">イベント</param>
        private void RefDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            var dlg = sender as Form;
            // Handles only modal closes, the counterpart of RefDialog_VisibleChanged, so each kind
            // of close is processed by one handler.
            if (dlg.Modal == false)
            {
                return;
            }

            if (sender as AccRefDialog<BERem> == this.m_RefDialogRem)
            {
                this.RefDialogRemClosed(this.m_RefDialogRem.DialogResult);
            }
        }

        /// <summary>
        /// テーブル内の値のバリデーション終了時
        /// 行単位登録チェック
        /// </summary>
        /// <param name="sender">TormetoTable</param>
        /// <param name="args">セルのイベント</param>
        private void TableIntegration_CellValueChanged(object sender, EditingCellEventArgs args)
        {
            var table = sender as TormetoTable;
            // m_InTranUpdate is reset on each change and set only for Price and the two quantity
            // cells, which tells ValidatedCell to recompute the amount; any change in this table
            // marks the dialog as edited.
            this.m_InTranUpdate = false;

            if (table.InputName.Equals("Price") ||
                table.InputName.Equals("Quantity1") ||
                table.InputName.Equals("Quantity2"))
            {
                this.m_InTranUpdate = true;
            }
            this.m_UpdateData = true;
        }

        /// <summary>
        /// 行単位入力状態であるかどうかを切り替えるイベント
        /// </summary>
        /// <param name="sender">TormetoTable</param>
        /// <param name="args">行選択のイベント</param>
        private void TableIntegration_EnterInputRow(object sender, InputRowEventArgs args)
        {
            // On the pending insert row the price, quantity, unit and internal transaction cells
            // are disabled until the content cell commits the row; on existing rows they are
            // enabled.
            TableIntegration_ChangeEnableControl(args.RowState != TableRowState.Insert);
        }
        /// <summary>
        /// テーブル内の値のバリデーション開始時
        /// </summary>
        /// <param name="sender">TormetoTable</param>
        /// <param name="args">セルのイベント</param>
        private void TableIntegration_ValidatingCell(object sender, CancelCellEventArgs args)
        {
            // The new value is trimmed of trailing white space before the checks.
            // TableIntegrationInputDirection handles navigation first and returns false when it
            // has already dealt with the key, which ends validation here.
            string value = Convert.ToString(args.NewValue).TrimEnd(null);
            Keys key = args.KeyData & Keys.KeyCode;
            Keys modifierKey = args.KeyData & Keys.Modifiers;

            TormetoTable table = sender as TormetoTable;

            if (!this.TableIntegrationInputDirection(table, args))
            {
                return;
            }

            switch (args.CellName)
            {
                case "RemText":
                    // On the insert row, empty content from user input lets Shift+Tab,
                    // Shift+Return and Left move back out; any other key is cancelled without
                    // moving, so a new row cannot be passed going forward without content.
                    // Non-empty content commits the row: SetDefaultRowValue fills defaults and
                    // inserts the matching list item while the row is still pending, then the row
                    // is committed and its cells enabled.
                    if (TableIntegration.IsInsertingRow)
                    {
                        if (String.IsNullOrEmpty(value))//空の場合
                        {
                            if (args.Cause == ValidatingCause.UserInput)
                            {
                                //TabKeyが押下された場合
                                if (((modifierKey == Keys.Shift) && (key == Keys.Tab ||
                                    key == Keys.Return)) || key == Keys.Left)
                                {
                                    return;
                                }
                                //次にカーソルがremの股下にある場合
                                if (table.InputName.Equals("RemText") &&
                                    string.IsNullOrEmpty(value) &&
                                    args.Cause != ValidatingCause.InputDirection &&
                                    args.Cause != ValidatingCause.InputMove)
                                {
                                    args.Cancel = true;
                                    args.MoveForCancel = false;
                                }
                            }
                        }
                        else
                        {
                            this.SetDefaultRowValue(sender);
                            TableIntegration.CommitInsertRow();//挿入行を確定する 
                            this.TableIntegration_ChangeEnableControl(true);

                            // After the commit, reaching TableDefine.MaxDataCount rows stops the
                            // table offering a further empty last row.
                            if (this.TableIntegration.DataRowCount >= TableDefine.MaxDataCount)
                            {
                                TableIntegration.LastRowInsertMode = false;
                            }
                        }
                    }
                    else
                    {
                        // Existing rows may not have their content cleared; a non-empty value is
                        // written back in its trimmed form.
                        if (String.IsNullOrEmpty(value))
                        {
                            args.Cancel = true;
                        }
                        else 
                        {
                            this.SetCellValue(table, args.Point.Y, args.CellName, value);
                        }
                    }
                    break;
                // 入力された値が0なら空白にする
                case "Price":
                case "Quantity1":
                case "Quantity2":
                    // A typed zero in price or quantity is shown as a blank cell instead, so 0 and
                    // 0.00 both end up empty.
                    if (!String.IsNullOrEmpty(value) && Convert.ToDecimal(args.NewValue) == 0)
                    {
                        this.SetCellValue(table, args.Point.Y, args.CellName, String.Empty);
                    }
                    break;
            }
        }

        /// <summary>
        /// バリデーション終了後、発生イベント
        /// </summary>
        /// <param name="sender">TormetoTable</param>
        /// <param name="args">セルのイベント</param>
        private void TableIntegration_ValidatedCell(object sender, CellEventArgs args)
        {
            TormetoTable table = sender as TormetoTable;
            
            //予算額(再)計算を行う
            if ((args.CellName.Equals("Price") ||
                args.CellName.Equals("Quantity1") ||
                args.CellName.Equals("Quantity2")) && this.m_InTranUpdate)
            {
                // Recomputes only when CellValueChanged flagged a price or quantity edit. The
                // amount is written to the input row, and its colour is reset to normal because
                // the figure now matches its inputs. The footer total and difference are then
                // refreshed, and the flag is cleared.
                decimal budget = this.CalcBudgetMoney(args.Point.Y, false, true);
                this.SetCellValue(this.TableIntegration, table.InputRow, "BudgetMoney",budget);

                //予算額の文字色を通常に戻す
                this.TableIntegration.Rows[table.InputRow] = CreateTormetoRow(true);

                //内訳合計更新を行う
                CalcFooterTotalDifference(false);

                this.m_InTranUpdate = false;
            }
        }


        /// <summary>
        /// フォーカスを得た際に発生するイベント
        /// </summary>
        /// <param name="sender">TormetoTable</param>
        /// <param name="args">セルのイベント</param>
        private void TableIntegration_GotCellFocus(object sender, CellEventArgs args)
        {
            TormetoTable table = sender as TormetoTable;

            int Row = args.Point.Y;
            // When the pending insert row has no month yet, it inherits the month of the row
            // above, or (年間) at the top. The month is set both as the combo's default index and as
            // the cell value; the row index passed to SetCellValue does not matter because the
            // insert row is targeted.
            if (args.CellName.Equals("Monthly") || args.CellName.Equals("RemText"))
            {
                if (table.IsInsertingRow)
                {
                    object Gattu = table.GetInsertCellValue("Monthly");
                    if (Gattu == null || string.IsNullOrEmpty(Gattu.ToString()))
                    {
                        object preGatuValue;
                        if (Row > 0)
                        {
                            preGatuValue = table.GetCellValue(Row - 1, "Monthly");

                            int index = GetSelectIndexMonthlyCombo(preGatuValue);
                            table.BodyColumns["Monthly"].Cells["Monthly"].DefaultItemIndex = index;//前の行の月にする
                        }
                        else
                        {
                            preGatuValue = "(年間)";
                            table.BodyColumns["Monthly"].Cells["Monthly"].DefaultItemIndex = 0;//年間にする

                        }
                        SetCellValue(table, 0, "Monthly", preGatuValue);

                    }
                }
            }
        }

        /// <summary>
        /// フォーカスが移った際に発生するイベント
        /// </summary>
        /// <param name="sender">TormetoTable</param>
        /// <param name="e">セルのイベント</param>
        private void TableIntegration_Leave(object sender, EventArgs e)
        {
            TormetoTable table = (TormetoTable)sender;
            // Clears the input frame and selection when focus leaves the table, so no cell stays
            // highlighted as active.
            table.InputFrame = new Point(-1, -1);
            table.SelectedArea = new Rectangle(-1, -1, 0, 0);
        }

        /// <summary>
        /// テーブル内の値のバリデーション終了時
        /// </summary>
        /// <param name="sender">TormetoTable</param>
        /// <param name="args">セルのイベント</param>
        private void TableIntegration_LeaveInputRow(object sender, InputRowEventArgs args)
        {
            TormetoTable table = sender as TormetoTable;
            int rowIndex = args.RowIndex;

            // Pending insert rows are skipped because their list item is created only when the
            // content commits. For committed rows every cell name is passed to
            // UpdateBudgetItemizeItem, which copies month, content, units and transaction type;
            // CalcBudgetMoney keeps price, quantities and amount in step instead.
            if (args.RowState == TableRowState.Insert)
            {
                return;
            }

            if (0 <= rowIndex && rowIndex < table.DataRowCount)
            {
                foreach (TormetoColumn column in table.BodyColumns)
                {
                    foreach (TormetoCell cell in column.Cells)
                    {
                        UpdateBudgetItemizeItem(rowIndex, cell.Name);
                    }
                }
            }
        }

        /// <summary>
        /// 内訳(積算)の合計を予算額へ反映する
        /// </summary>
        /// <param name="sender">Button</param>
        /// <param name="e">イベント</param>
        private void OnClickButton_Reflection(object sender, EventArgs e)
        {
            // First puts the clamped sum of all breakdown amounts into the total box, warning on
            // overflow. CalcBudgetItemizeItemYear then replaces it with the annual rows' sum only
            // and redistributes that, and CalcBudgetItemizeItemMonth adds each month's rows on
            // top. For annual rows of 120000 and month-4 rows of 5000, the box shows 125000, then
            // 120000, and after month 4 gets its extra 5000 the monthly total is written back to
            // the box.
            decimal initialTotal = m_BudgetItemizeItemList.Sum(target => target.BudgetMoney);
            decimal total = Controller.ChangeOverflowMoney(
                m_BudgetItemizeItemList.Sum(target => target.BudgetMoney), true);

            bool isOverFlow = !total.Equals(initialTotal);

            string monthStr = total.ToString("F0");
            if (isOverFlow)
            {
                TormetoMessageBox.ShowExclamation(this, "計算結果が入力可能範囲を超えました。", "月次予算入力");
            }

            this.LabeledMoneyBoxCorrection.Text = monthStr;

            CalcBudgetItemizeItemYear();
            CalcBudgetItemizeItemMonth();
            // Footer refreshed last so its difference uses the final box value, with an overflow
            // warning allowed.
            CalcFooterTotalDifference(true);
        }

        /// <summary>
        /// 摘要の参照ボタンが閉じられた時
        /// </summary>
        /// <param name="dialogResult">DialogResult</param>
        private void RefDialogRemClosed(DialogResult dialogResult)
        {
            // Uses the table's current input row and cell. A dialog closed without OK only returns
            // focus to that cell; OK with a selected remark writes its name into that row's
            // content.
            string inputCell = this.TableIntegration.InputName;
            int inputRow = this.TableIntegration.InputRow;

            if (dialogResult != DialogResult.OK)
            {
                this.TableIntegration.SetCellFocus(inputRow, inputCell);
                return;
            }

            BERem rem = this.m_RefDialogRem.SelectedItem;

            if (rem != null)
            {
                this.SetBERem(inputRow, rem);
            }
        }


        #endregion

        #region 内訳欄のテーブル設定

        /// <summary>
        /// 　月度コンボボックスItemの取得
        /// </summary>
        /// <param name="value">設定値</param>
        /// <returns>月度コンボのインデックス</returns>
        private int GetSelectIndexMonthlyCombo(Object value)
        {
            // Returns the range Id of the active range with that month number, or 0 when the value
            // is null or no active range matches, 0 being the (年間) entry. The Id is used directly
            // as the combo index.
            int index = 0;

            if (value != null)
            {
                int month = this.Controller.ConvertCharToNum(value.ToString());
                index = MonthRangeList.Where(target => target.Month == month && target.State).Select(target => target.Id).FirstOrDefault();
            }
            return index;
        }

        /// <summary>
        /// テーブルの入力方向を変上する際に処理を行います。
        /// </summary>
        /// <param name="table"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        private bool TableIntegrationInputDirection(TormetoTable table, CancelCellEventArgs args)
        {
            // Only user keystrokes are handled; other causes pass through with true. Shift+Tab and
            // Shift+Return are treated as Left. Up on the first row is cancelled, and on other
            // rows it sets the direction; both cases return false so the caller skips its own
            // checks. Left from the month cell of the first row moves focus into the monthly
            // table.
            Keys key = args.KeyData & Keys.KeyCode;
            Keys ModifierKey = args.KeyData & Keys.Modifiers;

            //Shiftを押しているか。
            if (args.Cause == ValidatingCause.UserInput)
            {
                //shift＋tabは左に寄る
                if (ModifierKey == Keys.Shift)
                {
                    if (key == Keys.Tab || key == Keys.Return)
                    {
                        key = Keys.Left;
                    }
                }
                switch (key)
                {
                    case Keys.Up:
                        if (table.InputRow == 0)
                        {
                            args.Cancel = true;
                        }
                        else
                        {
                            table.InputDirection = InputDirection.Up;
                        }
                        return false;

                    case Keys.Down:
                        table.InputDirection = InputDirection.Up;
                        break;

                    case Keys.Left:
                        //Leftが押下された時に月度に来る→月次予算に移動
                        if (table.InputRow == 0 && args.CellName.Equals("Monthly"))
                        {
                            // The target cell name is Money plus the month number of the last
                            // active range, matching CreateBodyMoney; a last active month of 3
                            // gives Money3.
                            int monthIndex = MonthRangeList.Where(target => target.State).Last().Month;
                            TableBudgetMonthly.SetCellFocus(0, "Money" + monthIndex);
                            return false;
                        }
                        table.InputDirection = InputDirection.Left;
                        break;
 
                    default:
                        table.InputDirection = InputDirection.Left;
                        break;
                }
            }
            return true;
        }

        /// <summary>
        /// 挿入行の既定値を設定する
        /// </summary>
        /// <param name="obj"></param>
        private void SetDefaultRowValue(object obj)
        {
            // Writes defaults into the pending row only: price 0, blank quantities, amount zero
            // and the None transaction name. It then inserts an empty BEBudgetItemizeItem at the
            // insert index, so the list keeps one item per table row at the same position.
            TormetoTable table = (TormetoTable)obj;
            if (table.IsInsertingRow)
            {
                this.SetCellValue(table, 0, "Price", 0);
                this.SetCellValue(table, 0, "Quantity1", "");
                this.SetCellValue(table, 0, "Quantity2", "");
                this.SetCellValue(table, 0, "BudgetMoney", Decimal.Zero);
                this.SetCellValue(table, 0, "InTran", TermTool.GetEnumFieldText(typeof(InTranType), InTranType.None)); 

                this.InsertBudgetItemizeItem(table.InsertRowIndex);
            }
        }

        /// <summary>
        /// 行挿入処理
        /// </summary>
        private void InsertRow()
        {
            TormetoTable table = this.TableIntegration;

            // Starts inserting at the current data row. The key is ignored when no data row is
            // current or the table already holds MaxDataCount rows; once the count reaches the
            // limit, the empty last row is turned off.
            int index = table.InputFrame.Y;
            // F6キーが利きすぎないようにはじく。
            if (index < 0 || table.DataRowCount <= index || TableDefine.MaxDataCount <= this.TableIntegration.DataRowCount)
            {
                return;
            }

            //挿入サイン
            table.BeginInsertRow(index);
            //行の最大行処理
            if (TableDefine.MaxDataCount <= this.TableIntegration.DataRowCount)
            {
                this.TableIntegration.LastRowInsertMode = false;
            }
        }

        /// <summary>
        /// 行削除処理
        /// </summary>
        private void EraseRow()
        {
            TormetoTable table = this.TableIntegration;
            // A pending insert row is rolled back instead of deleting data. Otherwise the row and
            // its list item at the same index are removed together and the footer is recalculated.
            // Insertion at the end is re-enabled below the limit, and focus lands on the month
            // cell of the row that now holds that index.
            int index = table.InputFrame.Y;

            // Shift+F6キーが利きすぎないようにはじく。
            if (index < 0 || table.DataRowCount <= index)
            {
                return;
            }

            //挿入中の場合は挿入行をロールバックする
            if (RollBackInsertRow(this.TableIntegration.InsertRowIndex))
            {
                return;
            }

            table.RemoveRow(index);
            this.RemoveBudgetItemizeItem(index);

            //内訳合計値を再計算
            CalcFooterTotalDifference(false);

            //最大９９データだから、行挿入利用可能
            if (this.TableIntegration.DataRowCount < TableDefine.MaxDataCount)
            {
                TableIntegration.LastRowInsertMode = true;
            }

            //消したあと消えた行へ フォーカスをセットする
            this.TableIntegration.SetCellFocus(index, "Monthly");
        }

        /// <summary>
        /// 行を戻すときに利用
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <returns></returns>
        private bool RollBackInsertRow(int rowIndex)
        {
            // Returns true when an insert was pending and has been undone, so the caller stops; no
            // list item exists for such a row, since items are added only when content commits.
            if (TableIntegration.IsInsertingRow)
            {
                this.TableIntegration.RollbackInsertRow();
                //行挿入ロールバックのあと消えた行へ フォーカスをセットする
                this.TableIntegration.SetCellFocus(rowIndex, "Monthly");
                return true;
            }
            return false;
        }

        /// <summary>
        /// ボディの値で３つ縛りをする
        /// </summary>
        /// <param name="enable"></param>
        private void TableIntegration_ChangeEnableControl(Boolean enable)
        {
            TormetoTable table = this.TableIntegration;
            // Only these body template cells are switched; the month, content and amount cells
            // keep their state.
            table.BodyColumns["Price"].Cells["Price"].Enabled = enable;
            table.BodyColumns["Quantity1"].Cells["Quantity1"].Enabled = enable;
            table.BodyColumns["Quantity1"].Cells["Unit1"].Enabled = enable;
            table.BodyColumns["Quantity2"].Cells["Quantity2"].Enabled = enable;
            table.BodyColumns["Quantity2"].Cells["Unit2"].Enabled = enable;
            table.BodyColumns["InTran"].Cells["InTran"].Enabled = enable;
        }

        /// <summary>
        /// 予算金額計算してTableIntegrationのBudgetMoneyにセット
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <returns></returns>
        private decimal CalcBudgetMoney(int rowIndex, Boolean initialize, Boolean message)
        {
            TormetoTable table = this.TableIntegration;
            // The amount is price times each nonzero quantity. A zero quantity is skipped rather
            // than zeroing the product, and a zero price gives 0. For example 1500 × 3 with
            // quantity 2 blank gives 4500, and 99 × 1.25 gives 123.75 before rounding to zero
            // decimals.
            decimal price = this.Controller.ConvertToDecimal(GetCellValue(table, rowIndex, "Price"));
            decimal quantity1 = this.Controller.ConvertToDecimal(GetCellValue(table, rowIndex, "Quantity1"));
            decimal quantity2 = this.Controller.ConvertToDecimal(GetCellValue(table, rowIndex, "Quantity2"));

            decimal budgetMoney = default(decimal);

            if (price != 0)
            {
                budgetMoney = price;
                if (quantity1 != 0)
                {
                    budgetMoney *= quantity1;
                }
                if (quantity2 != 0)
                {
                    budgetMoney *= quantity2;
                }
            }

            //四捨五入端数処理を行う
            budgetMoney = Tool.Round(budgetMoney, 0, FractionRoundType.Rounding);

            //入力可能範囲を超えたら上限値にする
            decimal checkedbudgetMoney = Controller.ChangeOverflowMoney(budgetMoney, true);
            //メッセージ表示
            if (!(checkedbudgetMoney.Equals(budgetMoney)))
            {
                // A clamped amount replaces the computed one, and the warning appears only when
                // message is set.
                budgetMoney = checkedbudgetMoney;
                if (message)
                {
                    TormetoMessageBox.ShowExclamation(this, "計算結果が入力可能範囲を超えました。", "月次予算入力");
                }
            }
            // Price and quantities read from the row are stored back into the list item at the
            // same index, so the item holds the values the amount was last computed from.
            if(!m_BudgetItemizeItemList[rowIndex].Price.Equals(price))
            {
                m_BudgetItemizeItemList[rowIndex].Price = price;
            }
            if(!m_BudgetItemizeItemList[rowIndex].Quantity1.Equals(quantity1))
            {
                m_BudgetItemizeItemList[rowIndex].Quantity1 = quantity1;
            }
            if(!m_BudgetItemizeItemList[rowIndex].Quantity2.Equals(quantity2))
            {
                m_BudgetItemizeItemList[rowIndex].Quantity2 = quantity2;
            }

            // During initial load the stored amount is kept so SetExistDataTableIntegration can
            // compare it with the recomputed one; otherwise the clamped amount is stored.
            if (!initialize)
            {
                if (!m_BudgetItemizeItemList[rowIndex].BudgetMoney.Equals(checkedbudgetMoney))
                {
                    m_BudgetItemizeItemList[rowIndex].BudgetMoney = checkedbudgetMoney;
                }
            }
            return budgetMoney;
        }

        /// <summary>
        /// A stored zero matches anything; otherwise the signs must agree. Old -500 with new 300
        /// does not match, and 500 with 0 does not match either, because Math.Sign(0) is 0.
        /// </summary>
        private bool IsMatchMoneySign(decimal oldMoney, decimal newMoney)
        {
            if(oldMoney == 0)
            {
                return true;
            }
            return Math.Sign(oldMoney) == Math.Sign(newMoney);
        }
        /// <summary>
        /// 予算額の文字色を設定した行を作成する
        /// </summary>
        /// <param name="isNormal"></param>
        /// <returns></returns>
        private TormetoRow CreateTormetoRow(bool isNormal)
        {
            // Builds a row style override for the amount cell only. It uses the normal row colour,
            // or TotalRowForeColor3 to mark an amount whose sign differs from what its price and
            // quantities give.
            TormetoRow tormetoRow = new TormetoRow();
            TormetoRowColumn tormetoRowColumn = new TormetoRowColumn("BudgetMoney");
            TormetoRowCell tormetoRowCell = new TormetoRowCell("BudgetMoney");
            tormetoRowColumn.Cells.Add(tormetoRowCell);
            tormetoRow.Columns.Add(tormetoRowColumn);

            tormetoRowCell.Style = TormetoColumnStyle.NewRowStyle();

            if (isNormal)
            {
                tormetoRowCell.Style.ForeColor = DefaultLabelStyle.TableRowForeColor;
            }
            else
            {
                tormetoRowCell.Style.ForeColor = DefaultLabelStyle.TotalRowForeColor3;
            }

            return tormetoRow;
        }

        /// <summary>
        /// 内訳合計と差額を更新する
        /// </summary>
        /// <param name="message"></param>
        private void CalcFooterTotalDifference(bool message)
        {
            TormetoTable table = this.TableIntegration;
            // With rows, the footer total is the sum of list amounts clamped without the upper
            // limit flag. The difference is the total box value minus that total, with 0 used when
            // the box does not parse. A box of 100000 with amounts of 30000 and 50000 gives 80000
            // and 20000. With no rows both cells are blanked.
            if (table.DataRowCount > 0)
            {
                decimal total = this.m_BudgetItemizeItemList.Sum(target => target.BudgetMoney);
                decimal total2 = Controller.ChangeOverflowMoney(total, false);
                if (message && !total2.Equals(total))
                {
                    TormetoMessageBox.ShowExclamation(this, "計算結果が入力可能範囲を超えました。", "月次予算入力");
                }
                //合計テキスト内訳合計値から数引く
                decimal diff = default(decimal);
                if (decimal.TryParse(this.LabeledMoneyBoxCorrection.Text, out diff))
                {
                    diff = decimal.Parse(this.LabeledMoneyBoxCorrection.Text);
                }
                diff -= total2;

                table.SetFootCellValue("TotalSettingValue", total2);
                table.SetFootCellValue("Diff", diff);
            }
            else
            {
                table.SetFootCellValue("TotalSettingValue", "");
                table.SetFootCellValue("Diff", "");

            }
            table.Update();
        }

        #endregion

        #region 内訳（積算）からの反映処理

        /// <summary>
        /// 内訳合計欄の年間の金額を算出する
        /// </summary>
        private void CalcBudgetItemizeItemYear()
        {
            // 内訳合計の金額を金額登録箇所に反映
            decimal total = Controller.ChangeOverflowMoney(
                               m_BudgetItemizeItemList.Where(target => target.Month == 0).Sum(target => target.BudgetMoney), true);

            // Only annual rows with Month 0 are summed and clamped into the total box.
            // Month-specific rows are added afterwards by CalcBudgetItemizeItemMonth, so the
            // redistribution below spreads only the annual part.
            this.LabeledMoneyBoxCorrection.Text = total.ToString();

            //配分の再配分を行う
            ReDistributionMoney();
            /*「変更前：　予算」を可視して内訳から当初の月次予算に戻せるように*/
            VisibleLabeledBeforeChangeBudget();
        }

        /// <summary>
        /// 内訳合計欄の月次合計を算出する
        /// </summary>
        private void CalcBudgetItemizeItemMonth()
        {
            // Groups month-specific rows by month and adds each group's clamped sum to that
            // month's Money after the redistribution; two month-7 rows of 2000 and 3000 add 5000
            // to month 7. The total box is then set from the new monthly sum without a message,
            // and the monthly table is redrawn.
            m_BudgetItemizeItemList.Where(target => target.Month > 0).GroupBy(target => target.Month).ToList().ForEach(itemizeItem =>
                {
                    // 内訳合計の金額を月次金額登録箇所に反映
                    decimal total = Controller.ChangeOverflowMoney(
                                        itemizeItem.Sum(target => target.BudgetMoney), true);

                    BEBudgetItemizeItem itemizeItemData = itemizeItem.First();

                    this.UpdateBudgetMonthlyItem(itemizeItemData.Month, total, true);
                }
            );

            // 月次予算の合計値を算出する。
            // この場合は、総合計を算出してはならない上限調査は行う。
            CalcTotalBudgetMonthlyItemMoney(false, true);

            // テーブルに反映する。
            SetExistDataTableBudget();
        }

        #endregion

        #region 内訳情報

        /// <summary>
        /// 　テーブルに既存の値を入れる
        /// </summary>
        private void SetExistDataTableIntegration()
        {
            // Sizes the table to the list and fills row i from item i, keeping the row-to-item
            // pairing that the other handlers rely on. Zero price or quantities are shown blank,
            // and quantities are rounded to two decimals away from zero, so 1.005 shows as 1.01.
            if (m_BudgetItemizeItemList == null)
            {
                return;
            }

            int index = 0;
            decimal quantity = default(decimal);
            this.TableIntegration.DataRowCount = this.m_BudgetItemizeItemList.Count;
            m_BudgetItemizeItemList.ForEach(item =>
                {
                    int monthIndex = this.GetSelectIndexMonthlyCombo(item.Month);
                    // The month combo default index is set from that month's range Id before each
                    // row's month text is written.
                    this.TableIntegration.BodyColumns["Monthly"].Cells["Monthly"].DefaultItemIndex = monthIndex;

                    if (item.Month == 0)
                    {
                        this.SetCellValue(this.TableIntegration, index, "Monthly", "(年間)");
                    }
                    else
                    {
                        this.SetCellValue(this.TableIntegration, index, "Monthly", string.Format("{0}月度", item.Month));
                    }

                    this.SetCellValue(this.TableIntegration, index, "RemText", item.Summary);
                    if (item.Price == 0)
                    {
                        this.SetCellValue(this.TableIntegration, index, "Price", string.Empty);
                    }
                    else
                    {
                        this.SetCellValue(this.TableIntegration, index, "Price", item.Price);
                    }

                    if (item.Quantity1 == 0)
                    {
                        this.SetCellValue(this.TableIntegration, index, "Quantity1", string.Empty);
                    }
                    else
                    {
                        quantity = Math.Round(item.Quantity1, 2, MidpointRounding.AwayFromZero);
                        this.SetCellValue(this.TableIntegration, index, "Quantity1", quantity);
                    }

                    this.SetCellValue(this.TableIntegration, index, "Unit1", item.Unit1);
                    if (item.Quantity2 == 0)
                    {
                        this.SetCellValue(this.TableIntegration, index, "Quantity2", string.Empty);
                    }
                    else
                    {
                        quantity = Math.Round(item.Quantity2, 2, MidpointRounding.AwayFromZero);
                        this.SetCellValue(this.TableIntegration, index, "Quantity2", quantity);
                    }

                    this.SetCellValue(this.TableIntegration, index, "Unit2", item.Unit2);
                    this.SetCellValue(this.TableIntegration, index, "InTran", this.ConvertToInTranName(item.InTranType));
                    this.SetCellValue(this.TableIntegration, index, "BudgetMoney", item.BudgetMoney);

                    // 計算結果の結果が違った場合は、予算額の色を変更する。
                    if (!IsMatchMoneySign(item.BudgetMoney, CalcBudgetMoney(index, true, false)))
                    {
                        // CalcBudgetMoney here recomputes from the displayed cells without
                        // replacing the stored amount. It does store back the displayed price and
                        // quantities, so a quantity of 1.005 becomes 1.01 in the item. A sign
                        // mismatch between the stored and recomputed amount colours the amount
                        // cell.
                        TableIntegration.Rows[index] = CreateTormetoRow(false);
                    }

                    index++;
                });
            // The footer is filled once after all rows, and last-row insertion is switched off
            // when the list already holds the maximum.
            this.CalcFooterTotalDifference(false);
            this.TableIntegration.Invalidate();
            //最大行数に達している場合は最終行挿入モードを解除する
            if (this.TableIntegration.DataRowCount >= TableDefine.MaxDataCount)
            {
                this.TableIntegration.LastRowInsertMode = false;
            }
        }
        #endregion

        #region テーブルデータ更新

        /// <summary>
        /// 内訳リストのItemの更新を行う
        /// </summary>
        /// <param name="rowIndex">行</param>
        /// <param name="cellName">セル名</param>
        private void UpdateBudgetItemizeItem(int rowIndex, string cellName)
        {
            TormetoTable table = this.TableIntegration;
            // The month number is parsed from the row's month cell on every call. Month, content,
            // units and transaction type are copied to the item at the same index; other cell
            // names such as Price fall through unchanged.
            int month = Controller.ConvertCharToNum(GetCellValue(table,rowIndex,"Monthly").ToString());
            switch (cellName)
            {
                //月度のとき
                case "Monthly":
                    m_BudgetItemizeItemList[rowIndex].Month = month;
                    break;

                //内容のとき
                case "RemText":
                    m_BudgetItemizeItemList[rowIndex].Month = month;
                    m_BudgetItemizeItemList[rowIndex].Summary = GetCellValue(table, rowIndex, cellName).ToString();
                    break;
                case "Unit1":
                    m_BudgetItemizeItemList[rowIndex].Unit1 = GetCellValue(table, rowIndex, cellName).ToString();
                    break;
                case "Unit2":
                    m_BudgetItemizeItemList[rowIndex].Unit2 = GetCellValue(table, rowIndex, cellName).ToString();
                    break;

                case "InTran":
                    m_BudgetItemizeItemList[rowIndex].InTranType = this.ConvertToInTranType(GetCellValue(table, rowIndex, cellName));
                    break;
            }
        }

        /// <summary>
        /// 　内訳リストの削除
        /// </summary>
        /// <param name="rowIndex">行</param>
        private void RemoveBudgetItemizeItem(int rowIndex)
        {
            // The reflection button is enabled only while at least one breakdown item remains.
            if (m_BudgetItemizeItemList.Count > 0)
            {
                // 内訳のデータを反映
                this.m_BudgetItemizeItemList.RemoveAt(rowIndex);
            }

            this.ButtonReflection.Enabled = this.m_BudgetItemizeItemList.Count > 0 ? true : false;
        }

        /// <summary>
        /// 　内訳リストの新規追加
        /// </summary>
        /// <param name="rowIndex">行</param>
        private void InsertBudgetItemizeItem(int rowIndex)
        {
            // 内訳のデータを反映
            this.m_BudgetItemizeItemList.Insert(rowIndex, new BEBudgetItemizeItem());

            // Inserting at the table's insert index shifts later items down in step with the rows;
            // the reflection button follows the item count.
            this.ButtonReflection.Enabled = this.m_BudgetItemizeItemList.Count > 0 ? true : false;
        }
        #endregion

        #region コンバート処理

        /// <summary>
        /// 内部取引区分の呼び名をインいインTranTypeに変換
        /// </summary>
        /// <param name="value"></param>
        /// <returns>内部取引区分列挙</returns>
        private InTranType ConvertToInTranType(object value)
        {
            // Matches by display name in InTranName, so the first entry with that name decides the
            // type.
            string stringName = value.ToString();

            return InTranName.Find(target => target.Name == stringName).InTranType;
        }

        /// <summary>
        /// インTranTypeを内部取引区分の名称に変換
        /// </summary>
        /// <param name="intranType"></param>
        /// <returns></returns>
        private string ConvertToInTranName(object intranType)
        {
            // Reverse lookup: the first entry with the given type supplies the name shown in the
            // combo.
            InTranType getType = (InTranType)intranType;

            return InTranName.Find(target => target.InTranType == getType).Name;
        }
        #endregion

        #region 合計値更新イベント

        /// <summary>
        /// LabeledMoneyCorrectionControlのテキストチャンジイベント
        /// 月次予算修正額欄にを月次予算の合計を入力時に内訳合計と差額を再計算する。
        /// </summary>
        /// <param name="sender">TormetoLabeledMoneyBox</param>
        /// <param name="e">イベント</param>
        private void LabeledMoneyBoxCorrection_TextChanged(object sender, EventArgs e)
        {
            // A text that does not parse counts as 0. The comparison total comes from the first
            // BudgetData of m_Budget, whose monthly list in edit mode is the same list object as
            // m_BudgetMonthlyItemList. Any mismatch with the current monthly sum therefore marks
            // the dialog edited, and the footer difference follows the box on every change.
            decimal tmpTotal = default(decimal);
            if (decimal.TryParse(this.LabeledMoneyBoxCorrection.Text, out tmpTotal))
            {
                tmpTotal = decimal.Parse(this.LabeledMoneyBoxCorrection.Text);
            }

            decimal tmpInitTotal = m_Budget.BudgetDataList.First().BudgetMonthlyItemList.Sum(target => target.Money);

            if (!ReadOnly)
            {
                if (!(tmpTotal.Equals(tmpInitTotal)))
                {
                    this.m_UpdateData = true;
                }
                CalcFooterTotalDifference(false);
            }


        }

        /// <summary>
        /// Validating イベント
        /// </summary>
        /// <param name="sender">LabeledMoneyBox</param>
        /// <param name="e">イベント</param>
        private void LabeledMoneyBoxCorrection_Validating(object sender, CancelEventArgs e)
        {
            // An empty box becomes 0 instead of staying blank.
            if (string.IsNullOrEmpty(LabeledMoneyBoxCorrection.Text))
            {
                LabeledMoneyBoxCorrection.Text = 0.ToString();
            }
        }

        /// <summary>
        /// When the box differs from the monthly sum, the box total is redistributed over the
        /// months by the current mode and the before-change label refreshed; the footer is
        /// refreshed either way. Typing 1200000 over a monthly sum of 1000000 redistributes
        /// 1200000.
        /// </summary>
        private void LabeledMoneyBoxCorrection_Leave(object sender, EventArgs e)
        {
            decimal tmpTotal = m_BudgetMonthlyItemList.Sum(target => target.Money);
            if (!(LabeledMoneyBoxCorrection.Money.Equals(tmpTotal)))
            {
                ReDistributionMoney();
                VisibleLabeledBeforeChangeBudget();
            }

            CalcFooterTotalDifference(false);
        }

        #endregion

        #region 配分処理
        /// <summary>
        /// 配分処理、処理が切り分け難かったのでここに宣言
        /// </summary>
        /// <param name="sender">LabeledComboBox</param>
        /// <param name="e">イベント</param>
        private void ComboBoxBudget_SelectedIndexChange(object sender, EventArgs e)
        {
            // Ignored in read-only mode, where ChangeEnableControl also empties and disables the
            // combo. Otherwise the selected index is taken as the DistributionMode value and
            // stored on the first BudgetData, and the current box total is redistributed.
            if (this.ReadOnly) return;

            TormetoLabeledComboBox combo = (TormetoLabeledComboBox)sender;
            this.m_UpdateData = true;
            this.DistributionMode = (DistributionMode)combo.SelectedIndex;
            ReDistributionMoney();
        }

        /// <summary>
        /// 金額修正額が月次予算の合計から変更がなされた時
        /// </summary>
        private void VisibleLabeledBeforeChangeBudget()
        {
            // Shows the loaded total only when it was positive and differs from the current
            // monthly sum, as 変更前：( beside a figure such as 1,000,000); this also marks the dialog
            // edited. This method does not clear the labels again.
            decimal tmpTotal = m_BudgetMonthlyItemList.Sum(target => target.Money);
            decimal initTotal = m_BudgetClone.BudgetDataList.First().BudgetMonthlyItemList.Sum(target => target.Money);

            if (initTotal > 0 && !(initTotal.Equals(tmpTotal)))
            {
                this.LabelBeforeChange.Text = @"変更前：(";
                this.LabelBeforeChangeBudget.Text = string.Format("{0:#,##0})", initTotal);

                this.m_UpdateData = true;
            }
        }

        private void ChangeEnableControl()
        {
            // Editing is switched through EditMode on the two Money columns of the monthly table
            // and on every breakdown cell. In edit mode only tab stops change afterwards. In
            // read-only mode the total box, combo, reflection controls and OK button are disabled
            // or hidden, leaving the relabelled cancel button as the way to close.
            bool enable = ReadOnly ? false : true;

            foreach (TormetoColumn column in this.TableBudgetMonthly.BodyColumns)
            {
                if (column.Name.Equals("Money") || column.Name.Equals("Money2")) // 値が2列ある対応
                {
                    foreach (TormetoCell cell in column.Cells)
                    {
                        cell.EditMode = enable;
                    }
                }
            }

            foreach (TormetoColumn column in this.TableIntegration.BodyColumns)
            {
                foreach (TormetoCell cell in column.Cells)
                {
                    cell.EditMode = enable;
                }
            }

            this.LabeledTextBox.TabStop = false;
            this.LabeledMoneyBoxCorrection.TabStop = !ReadOnly;

            if (!ReadOnly)
            {
                return;
            }

            this.LabeledMoneyBoxCorrection.Enabled = enable;
            this.ComboBoxDistribution.Items.Clear();
            this.ComboBoxDistribution.Enabled = enable;

            this.CheckBoxReflection.Visible = enable;
            this.ButtonReflection.Visible = enable;

            this.ButtonOK.Visible = enable;
            this.ButtonOK.Text = "閉じる";
        }

        /// <summary>
        /// 表示するデータの作成
        /// </summary>
        private void CreateData()
        {
            // In edit mode the backing lists are the first BudgetData's own lists, so changes land
            // in m_Budget directly and only that BudgetData is edited. In read-only mode the items
            // of every BudgetData are appended to the separate lists created with the fields,
            // giving a combined view. The total box is then filled without a message or upper
            // limit.
            if (ReadOnly == false)
            {
                //明細を登録する画面
                BEBudgetData firstBudgetData = m_Budget.BudgetDataList.First();
                m_BudgetMonthlyItemList = firstBudgetData.BudgetMonthlyItemList;
                m_BudgetItemizeItemList = firstBudgetData.BudgetItemizeItemList;
                // Reflection is offered only when breakdown items exist.
                this.ButtonReflection.Enabled = this.m_BudgetItemizeItemList.Count > 0 ? true : false;
            }
            else
            {
                 m_Budget.BudgetDataList.ForEach(data =>
                {
                    int getCount = data.BudgetMonthlyItemList.Count;
                    m_BudgetMonthlyItemList.AddRange(data.BudgetMonthlyItemList.GetRange(0, getCount));
                    getCount = data.BudgetItemizeItemList.Count;
                    m_BudgetItemizeItemList.AddRange(data.BudgetItemizeItemList.GetRange(0, getCount));
                });
            }
            CalcTotalBudgetMonthlyItemMoney(false, false);
        }

        private void ReDistributionMoney()
        {
            // The current month is the active range containing the budget date, and such a range
            // is expected to exist. BEBudgetReport.DistributionMoney receives that month, the box
            // total, the monthly list, the mode and the ranges, and the monthly table is redrawn
            // from the updated list.
            decimal tmpTotal = default(decimal);
            
            // 予算日付を含む月範囲を取得
            BEMonthRange currentMonthRange = MonthRangeList.Find(target => target.FromDate <= this.m_ConditionEx.BudgetDate && this.m_ConditionEx.BudgetDate <= target.ToDate && target.State);

            tmpTotal = this.Controller.ConvertToDecimal(LabeledMoneyBoxCorrection.Text);

            BEBudgetReport.DistributionMoney(currentMonthRange.Month, tmpTotal, m_BudgetMonthlyItemList, this.DistributionMode, this.MonthRangeList);

            SetExistDataTableBudget();
        }

        /// <summary>
        /// テーブルに値を設定する
        /// </summary>
        /// <param name="table">TormetoTable</param>
        /// <param name="row">行</param>
        /// <param name="cellName">セルの名前</param>
        /// <param name="value">設定する値</param>
        private void SetCellValue(TormetoTable table, int row, string cellName, object value)
        {
            // While an insert row is pending every write goes to it and the row argument is
            // ignored, which is why callers pass 0 in that case.
            if (table.IsInsertingRow)
            {
                table.SetInsertCellValue(cellName, value);
            }
            else
            {
                table.SetCellValue(row, cellName, value);
            }
        }

        /// <summary>
        /// テーブルから値を取得する
        /// </summary>
        /// <param name="table">TormetoTable</param>
        /// <param name="row">行</param>
        /// <param name="cellName">名前</param>
        /// <returns>値</returns>
        private string GetCellValue(TormetoTable table, int row, string cellName)
        {
            // Uses the same routing as SetCellValue; a null cell value reads as an empty string,
            // so callers can call ToString without a null check.
            string value = string.Empty;

            if (table.IsInsertingRow)
            {
                if (table.GetInsertCellValue(cellName) != null)
                {
                    value = table.GetInsertCellValue(cellName).ToString();
                }
            }
            else
            {
                if (table.GetCellValue(row, cellName) != null)
                {
                    value = table.GetCellValue(row, cellName).ToString();
                }
            }

            return value;
        }

        /// <summary>
        /// 文章の形成を行う
        /// </summary>
        /// <param name="sType">文章のタイプ</param>
        /// <param name="npcType">予算のフォーマット</param>
        /// <returns>組み立てたそぶん</returns>
        private string SettingSentence(SentenceType sType, NpcBudgetType npcType)
        {
            // Builds texts that vary with the budget format. For the two next-term formats, Title
            // is 月次予算－, the format text, then （第 with the budget number, 次 for Jikitoshokisan or 回
            // otherwise, the format text again, ：, the date and ）. Other formats get only the
            // format text and the date. The date is written in Western or Japanese era style by
            // the company calendar mode.
            StringBuilder sb = new StringBuilder();
            string retSentence = string.Empty;

            switch (sType)
            {
                //ダイアログのタイトル作り
                case SentenceType.Title:
                    string memo = string.Empty;

                    if (Comp.KoyomiMode == KoyomiMode.Seireki)
                    {
                        memo = m_ConditionEx.BudgetDate.ToSeirekiString("{0:yyyy}年{0,2:%M}月{0,2:%d}日");
                    }
                    else
                    {
                        memo = m_ConditionEx.BudgetDate.ToWarekiString("{0:%g}{0,2:%y}年{0,2:%M}月{0,2:%d}日");
                    }

                    //「月次予算－次期当初予算（第１次当初予算：XXXX年XX月XX日）」
                    //「月次予算－次期補正予算（第１次補正予算：XXXX年XX月XX日）」
                    //「月次予算－次期修正予算（第１次修正予算：XXXX年XX月XX日）」

                    //「月次予算－次期当初予算（第２次当初予算：XXXX年XX月XX日）」
                    //「月次予算－次期補正予算（第２次補正予算：XXXX年XX月XX日）」
                    //「月次予算－次期修正予算（第２次修正予算：XXXX年XX月XX日）」

                    if (npcType == NpcBudgetType.Jikitoshokisan ||
                        npcType == NpcBudgetType.Jikitousokusansyusei)
                    {
                        sb.Append(@"月次予算－");
                        sb.Append(string.Format("{0}", 
                            TermTool.GetEnumFieldText(typeof(NpcBudgetType),npcType)));

                        sb.Append(@"（");
                        sb.Append(string.Format("第{0}", this.m_ConditionEx.BudgetNumber));
                        sb.Append(string.Format("{0}",
                            npcType == NpcBudgetType.Jikitoshokisan ? @"次" : @"回"));
                        sb.Append(string.Format("{0}",
                            TermTool.GetEnumFieldText(typeof(NpcBudgetType), npcType)));
                        sb.Append(string.Format("：{0}", memo));
                        sb.Append(@"）");
                        retSentence = sb.ToString();
                    }
                    else
                    {
                        sb.Append(@"月次予算－");
                        sb.Append(string.Format("{0}",
                            TermTool.GetEnumFieldText(typeof(NpcBudgetType), npcType)));
                        sb.Append(string.Format("（{0}",memo));
                        sb.Append(@"）");
                        retSentence = sb.ToString();
                    }
                    break;
                //配分欄：ラベル1
                case SentenceType.Monthly1:
                    // Monthly1 names the comparison column: previous-year actuals for Jissekisan,
                    // the format text without 予算 plus 前予算額 for the next-term formats, and
                    // previous-year budget otherwise.
                    if (npcType == NpcBudgetType.Jissekisan)
                    {
                        retSentence = "前年度実績";
                    }
                    else if (npcType == NpcBudgetType.Jikitoshokisan ||
                        npcType == NpcBudgetType.Jikitousokusansyusei)
                    {
                        retSentence = string.Format("{0}前予算額",
                            TermTool.GetEnumFieldText(typeof(NpcBudgetType), npcType).Replace("予算", string.Empty));
                    }
                    else
                    {
                        retSentence = "前年度予算額";
                    }

                    break;
                case SentenceType.Header:
                    if (npcType == NpcBudgetType.Jikitoshokisan ||
                        npcType == NpcBudgetType.Jikitousokusansyusei)
                    {
                        retSentence = TermTool.GetEnumFieldText(typeof(NpcBudgetType),npcType);
                    }
                    else
                    {
                        retSentence = "予算";
                    }
                    break;
                case SentenceType.Monthly2:
                case SentenceType.InTran:
                case SentenceType.InTranDifference:
                case SentenceType.Reflection:
                    // Monthly2, InTran, InTranDifference and Reflection share one rule: the format
                    // text with 予算 removed for the next-term formats, plain 予算 otherwise. Header
                    // differs only in keeping 予算 in the format text.
                    if (npcType == NpcBudgetType.Jikitoshokisan ||
                        npcType == NpcBudgetType.Jikitousokusansyusei)
                    {
                        retSentence = TermTool.GetEnumFieldText(typeof(NpcBudgetType), npcType).Replace("予算", string.Empty);
                    }
                    else
                    {
                        retSentence = "予算";
                    }
                    break;
            }
            return retSentence;
        }

        /// <summary>
        /// 予算情報の設定を行います。
        /// </summary>
        private void SetBudgetData()
        {
            //合計値を反映
            //これを内訳の入力状態で入力されたデータを反映する
            if (!this.TableIntegration.IsInsertingRow &&
                0 <= this.TableIntegration.InputRow &&
                this.TableIntegration.InputRow < this.TableIntegration.DataRowCount)
            {
                // The committed row under the cursor may not have raised LeaveInputRow yet, so its
                // cells are copied into the list before saving; a pending insert row is not saved.
                foreach (TormetoColumn column in this.TableIntegration.BodyColumns)
                {
                    foreach (TormetoCell cell in column.Cells)
                    {
                        UpdateBudgetItemizeItem(this.TableIntegration.InputRow, cell.Name);
                    }
                }
            }
            // The first BudgetData receives the backing lists, which in edit mode are the lists it
            // already held.
            m_Budget.BudgetDataList.First().BudgetMonthlyItemList = m_BudgetMonthlyItemList;
            m_Budget.BudgetDataList.First().BudgetItemizeItemList = m_BudgetItemizeItemList;
        }

        /// <summary>
        /// 閉じますかのやつ
        /// </summary>
        /// <returns></returns>
        private bool CancelFormClosing()
        {
            // Without edits the dialog closes at once. With edits, declining the question resets
            // DialogResult to None and returns false, which stops both the cancel button and a
            // title-bar close.
            if (m_UpdateData)
            {
                if (!TormetoMessageBox.ShowQuestion(this,
                        "未登録の内容は破棄されます。\nよろしいですか。",
                        "月次予算入力", true))
                {
                    this.DialogResult = DialogResult.None;
                    return false;
                }
            }

            return true;
        }

        #endregion

        #endregion

        #endregion
    }
}
