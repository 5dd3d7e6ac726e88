/*
 * Edits one BEReserve entity, made of a code, name, kana and a list of entries, through header
 * controls and a journal table fixed at 999 rows. The constructor sizes the table and two per-row
 * lists to 999. InitializeFormItemValues clones the incoming entity, pads its entries to 999 and
 * fills the controls. RetrieveFormItemValues writes the controls back into that clone and copies
 * it to the caller's entity, and ValidateFormItemValues runs it before its checks. The clone's
 * DataList, m_TaxCalcModeSettingInfoList and m_InTranSettings are all indexed by table row, which
 * is why every path keeps them at 999 entries. Controller.IsLaunchedByClient decides whether the
 * code is read from and written to CodeSetMasterList or LabeledTextBoxCode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts.CodeSet;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.A1D0
{
    /// <summary>
    /// 伝票登録・伝票修正画面を表すクラスです。
    /// </summary>
    /// <remarks><para>【 コントローラクラス 】<see cref="InputController"/>クラス</para></remarks>
    public partial class InputForm : EntityInputForm
    {
        /// <summary>文脈上の次に遷移するコントロールの名前です。</summary>
        private string m_NextCellName = string.Empty;
        /// <summary>絞込設定情報を表すインスタンスです。</summary>
        private ConditionEx m_ConditionEx = new ConditionEx();
        /// <summary>直前のフォーカスがアップキー操作に基づいている否かを保持します。</summary>
        private bool m_IsUpKeyByFocusChanged = false;
        /// <summary>直前のフォーカスがダウンキー操作に基づいている否かを保持します。</summary>
        private bool m_IsDownKeyByFocusChanged = false;
        /// <summary>検証の原因を表す列挙体の値です。</summary>
        private ValidatingCause m_ValidatingCause = ValidatingCause.Unknown;
        /// <summary>入力画面の表示形式を取得または設定します。</summary>
        private ClCommon.DisplaySlipStyle m_DisplaySlipStyle = ClCommon.DisplaySlipStyle.Normal;
        /// <summary>科目参照ダイアログのインスタンスを表すフィールドです。</summary>
        private AccRefDialog<BEKmk> m_RefDialogKmk = null;
        /// <summary>補助参照ダイアログのインスタンスを表すフィールドです。</summary>
        private AccRefDialog<BEHojoSimple> m_RefDialogHojo = null;
        /// <summary>税区分参照ダイアログのインスタンスを表すフィールドです。</summary>
        private AccRefDialog<BETaxClass> m_RefDialogTax = null;
        /// <summary>部門参照ダイアログのインスタンスを表すフィールドです。</summary>
        private AccRefDialog<BEBuEx> m_RefDialogBu = null;
        /// <summary>外部参照ダイアログのインスタンスを表すフィールドです。</summary>
        private AccRefDialog<BERefEntityEx> m_RefDialogEx = null;
        /// <summary>メモ参照ダイアログのインスタンスを表すフィールドです。</summary>
        private AccRefDialog<BERem> m_RefDialogRem = null;
        /// <summary>自動支払参照ダイアログのインスタンスを表すフィールドです。</summary>
        private AccRefDialog<BEAuto> m_RefDialogAuto = null;
        /// <summary>振替伝票参照ダイアログのインスタンスを表すフィールドです。</summary>
        private AccRefDialog<BEReserve> m_RefDialogReserve = null;
        /// <summary>選択行位置表示用ラベルのインスタンスを表すフィールドです</summary>
        private ToolStripStatusLabel m_SelectedRowIndexLabel = null;
        /// <summary>行表示名切替表示用ラベルのインスタンスを表すフィールドです</summary>
        private TormetoCommandItem m_CommandItemLabel = null;
        /// <summary>インボイス制度対応画面使用の有無情報をセットします</summary>
        private TormetoCommandItem m_CommandItemInTran = null;
        /// <summary>表の右クリックメニューで表示形式の切替をするコマンドのインスタンスを表すフィールドです。</summary>
        private ToolStripMenuItem m_DisplayMenuItemStyle_V12 =
                new ToolStripMenuItem(string.Format("{0}(&V)", TermTool.V12形式));
        /// <summary>表の右クリックメニューで表示形式の切替をするコマンドのインスタンスを表すフィールドです。</summary>
        private ToolStripMenuItem m_DisplayMenuItemStyle_Normal =
                new ToolStripMenuItem("標準形式(&N)");
        /// <summary>全て選択を行うコマンドのインスタンスを表すフィールドです。</summary>
        private TormetoCommandItem m_CommandItemSelectAll = null;
        /// <summary>カレント行を複写を行うコマンドのインスタンスを表すフィールドです。</summary>
        private TormetoCommandItem m_CommandItemLineCopy = null;
        /// <summary>カレント行に貼付を行うコマンドのインスタンスを表すフィールドです。</summary>
        private TormetoCommandItem m_CommandItemLinePaste = null;
        /// <summary>指定した行位置の上に行挿入を行うコマンドのインスタンスを表すフィールドです。</summary>
        private TormetoCommandItem m_CommandItemLineInsert = null;
        /// <summary>カレント行を削除を行うコマンドのインスタンスを表すフィールドです。</summary>
        private TormetoCommandItem m_CommandItemLineDelete = null;
        /// <summary>自動支払画面の遷移を行うコマンドのインスタンスを表すフィールドです。</summary>
        private TormetoCommandItem m_CommandItemAuto = null;
        /// <summary>部門初期化登録設定を行うコマンドのインスタンスを表すフィールドです。</summary>
        private TormetoCommandItem m_CommandItemInitBuSetting = null;
        /// <summary>自動支払画面の遷移を行うメニュー項目のインスタンスを表すフィールドです。</summary>
        private ToolStripMenuItem m_ToolStripMenuItem_Auto = null;
        /// <summary>自動支払画面の遷移を行うボタンのインスタンスを表すフィールドです。</summary>
        private ToolStripButton m_ToolStripButton_Auto = null;
        /// <summary>自動支払画面の遷移を行うファンクションのインスタンスを表すフィールドです。</summary>
        private TormetoFunctionCommand m_TormetoFunctionItem_Auto = null;
        /// <summary>科目／相手科目／補助科目／相手補助科目／部門／相手部門を循環してフォーカスを変更する機能を提供するクラスのインスタンスを表すフィールドです。</summary>
        private FocusInfo m_FocusInfo;
        /// <summary>振替伝票エンティティの情報を表すフィールドです。</summary>
        private BEReserve m_BEReserve = null;
        /// <summary>処理中の状態を表すフラグ情報です。</summary>
        private bool m_IsInitializing = false;
        /// <summary>仕訳テーブル管理者のインスタンスを表すフィールドです。</summary>
        private JournalTableController m_JournalTableController = null;
        /// <summary>借方情報定義クラスのインスタンスを表すフィールドです。</summary>
        private readonly IDrCrDefine m_DrDefine = null;
        /// <summary>貸方情報定義クラスのインスタンスを表すフィールドです。</summary>
        private readonly IDrCrDefine m_CrDefine = null;
        /// <summary>税計算方式の設定情報を管理するリストのインスタンス。</summary>
        private ClTools.TaxCalcModeSettingInfoList m_TaxCalcModeSettingInfoList = new ClTools.TaxCalcModeSettingInfoList();
        /// <summary>インボイス制度対応画面の利用情報の管理インスタンス</summary>
        private readonly InTranSettings m_InTranSettings = new InTranSettings();
        /// <summary>科目行挿入行削除メニューの表示設定情報を表すフィールドです。</summary>
        private RefAndInputSetting m_RefAndInputSetting;

        /// <summary>
        /// The designer-created controls below are wired up in InitializeComponent, which the
        /// constructor calls before anything touches Table.
        /// </summary>
        private IContainer components;
        private TormetoPanel Panel;
        private TormetoTable Table;
        private TormetoPanel PanelCondition;
        private TormetoFlowLayoutPanel FlowLayoutPanel;
        private TormetoLabeledTextBox LabeledTextBoxCode;
        private TormetoLabeledTextBox LabeledTextBoxTitle;
        private TormetoLabeledTextBox LabeledTextBoxKana;
        private TormetoButton ButtonDetailSetting;
        private ContextMenuStrip ContextMenuStripInput;
        private ToolStripMenuItem ContextMenuItemReload;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem ContextMenuItemLineCopy;
        private ToolStripMenuItem ContextMenuItemLinePaste;
        private ToolStripMenuItem ContextMenuItemSelectAll;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem ContextMenuItemLineInsert;
        private ToolStripMenuItem ContextMenuItemLineDel;
        private TormetoLabel LabelBlank;
        private TORMETO.Acc.UIParts.Label.AccLabeledLabel LabeledLabelReserveInfo;
        private TormetoFlowLayoutPanel FlowLayoutPanelCode;
        private TormetoGuideLabel GuideLabelCode;
        /// <summary>
        /// Only one of CodeSetMasterList and LabeledTextBoxCode is visible, depending on launch
        /// mode; OnLoad, InitializeFormItemValues and RetrieveFormItemValues all make the same
        /// IsLaunchedByClient choice, so code reads and writes go to the visible control.
        /// </summary>
        private TormetoCodeSet CodeSetMasterList;
        /// <summary>
        /// Each tax calculation item, including the two NoneSpecified items declared below, is
        /// matched by reference in OnUpdateCommandUI and checked only when one row is selected and
        /// that row's mode for its side equals the item's mode.
        /// </summary>
        private TormetoCommandItem CommandItemTaxDrNo;
        private TormetoCommandItem CommandItemTaxDrIn;
        private TormetoCommandItem CommandItemTaxDrOut;
        private TormetoCommandItem CommandItemTaxCrNo;
        private TormetoCommandItem CommandItemTaxCrIn;
        private TormetoCommandItem CommandItemTaxCrOut;
        private TORMETO.Acc.UIParts.CalculateInfo.AccCalculateInfo CalculateInfo;
        private TormetoCommandItem CommandItemInputSetting;
        private TormetoCommandItem CommandItemDisplayStyleNormal;
        private TormetoCommandItem CommandItemDisplayStyleV12;
        private TormetoCommandItem CommandItemAnnounceSetting;
        private TormetoCommandItem CommandItemTaxDrNoneSpecified;
        private TormetoCommandItem CommandItemTaxCrNoneSpecified;
        private TormetoCommandItem CommandItemLineDeleteByConfirming;
        /// <summary>
        /// CodeSetMgr is bound to m_ConditionEx in InitializeFormItemValues, after its manager list
        /// and preselected MgrId are filled.
        /// </summary>
        private AccCodeSet CodeSetMgr;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem ContextMenuItemLineLabel;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem ContextMenuItemLineInTran;

        /// <summary>
        /// 伝票登録・伝票修正画面のクラスのインスタンスを初期化します。
        /// </summary>
        public InputForm() : base()
        {
            // InitializeComponent must run first, because every following step dereferences Table
            // or other designer-created controls.
            InitializeComponent();

            // 表の行数を設定する
            Table.DataRowCount = 999;
            // 999 matches the literal 999 used for entry padding and for the "n / 999" row label,
            // so a DataList index and a table row index refer to the same line.
            Table.BufferRowCount = 999;

            // コントロールの初期化を行う
            InitializeControls();

            // 税計算方式の設定情報を初期化する。
            m_TaxCalcModeSettingInfoList.InitializeListItems(999);
            // インボイス制度対応画面の利用情報の管理インスタンスを初期化する。
            m_InTranSettings.Initialize(999);

            // These definitions are readonly, so they can be assigned only here in the
            // constructor.
            m_DrDefine = new DrDefineClass();
            m_CrDefine = new CrDefineClass();

            // ConditionData is created up front so that InitializeFormItemValues can clear and
            // refill its MgrList without a null check.
            this.m_ConditionEx.ConditionData = new ConditionData();
        }

        /// <summary>
        /// 画面が新規状態を表しているか否かを取得または設定します。
        /// </summary>
        /// <value>
        /// 新規状態ならば<c>true</c>。そうでなければ<c>false</c>。
        /// </value>
        /// <remarks><para>【 コントローラクラス 】<see cref="InputController"/>クラス</para></remarks>
        public bool IsNewState { get; set; }

        /// <summary>
        /// コントローラを取得します。
        /// </summary>
        /// <value>コントローラ</value>
        /// <remarks>
        /// <para>【 コントローラクラス 】<see cref="InputController"/>クラス</para>
        /// </remarks>
        public new InputController Controller
        {
            get
            {
                // The cast requires the base controller to be an InputController; a controller of
                // any other type throws InvalidCastException here.
                return (InputController)base.Controller;
            }
        }

        /// <summary>
        /// 入力画面の表示形式を定義した値を取得または設定します。
        /// </summary>
        public ClCommon.DisplaySlipStyle DisplayRowCountType
        {
            get
            {
                // This value is passed to the journal table controller in InitializeTable, so it
                // has to be set before that method runs to affect the table style.
                return m_DisplaySlipStyle;
            }
            set
            {
                this.m_DisplaySlipStyle = value;
            }
        }

        /// <summary>
        /// フォームの初期化を処理します。
        /// </summary>
        /// <param name="e">このイベントで使用するイベント データ。</param>
        protected override void OnLoad(EventArgs e)
        {

            // A client launch shows the code set and hides the plain code text box; any other
            // launch does the reverse.
            if (this.Controller.IsLaunchedByClient)
            {
                this.LabeledTextBoxCode.Visible = false;
                this.CodeSetMasterList.Visible = true;
            }
            else
            {
                this.LabeledTextBoxCode.Visible = true;
                this.CodeSetMasterList.Visible = false;
            }

            // レイアウト調整
            this.AdjustControls();

            // Control visibility, layout adjustment and the table layout update are all settled
            // before base.OnLoad runs.
            this.Table.UpdateLayout();

            // The totals are recalculated only after base.OnLoad has finished.
            base.OnLoad(e);

            // 合計、差額を再表示する
            this.CalcMoney();
        }

        /// <summary>
        /// レイアウト調整
        /// </summary>
        private void AdjustControls()
        {
            //　集計情報用コントロールのレイアウトのチェック
            this.PanelCondition.Height = this.FlowLayoutPanel.Height;

            // １/６を確保
            int reserveWidth = this.PanelCondition.Width / 6;

            // コントロールリストの右側が集計情報用コントロールにかかる
            if (this.FlowLayoutPanel.Right > this.PanelCondition.Width - reserveWidth)
            {
                // When the flow panel's right edge reaches into the rightmost sixth of
                // PanelCondition, CalculateInfo is narrowed to that sixth minus its right margin
                // and moved to its start; for a 1200-pixel panel, reserveWidth is 200 and
                // CalculateInfo moves to X=1000.
                this.CalculateInfo.Width = reserveWidth - this.CalculateInfo.Margin.Right;
                this.CalculateInfo.Location = new Point(this.PanelCondition.Width - reserveWidth, this.CalculateInfo.Location.Y);

                // 集計情報用コントロールの位置がコントロールリストの幅以上になるまで、
                while (CalculateInfo.Location.X < this.FlowLayoutPanel.Width)
                {
                    // 補助情報用のラベルの表示に影響する文字列長を減少させる。
                    this.LabeledLabelReserveInfo.NameTextLength -= 1;
                }
            }
        }

        /// <summary>
        /// キーの処理を許可するためのメッセージを処理します。
        /// </summary>
        /// <param name="keyData">ユーザーが押したキー。</param>
        /// <returns>
        /// キー メッセージがフォームによって処理された場合は true。それ以外の場合は false
        /// </returns>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // ショートカットキーを判定する
            if (keyData == (Keys.A | Keys.Alt))
            {
                // Alt+A only moves focus to the detail setting button; the key is still passed to
                // the base class below, so other handling of it is not suppressed.
                this.ButtonDetailSetting.Focus();
            }

            // The base result is returned unchanged, including for Alt+A.
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// このコントロールが最初に登録された時のフォーカスの位置を設定します。
        /// </summary>
        public override void FocusFirst()
        {
            // 基本クラスの処理を実行します。
            base.FocusFirst();

            // LabelState picks the first focus target: the code edit control in Label state, the
            // title box in Name state; in any other state the focus set by base.FocusFirst stays.
            if (this.LabelState == LabelStateType.Label)
            {
                // コントロールの取得
                Control editControl = this.GetCodeEditControl();

                // フォーカス
                editControl.Focus();
                // Setting ActiveControl as well as calling Focus makes the form's active control
                // match the editor that was just focused.
                this.ActiveControl = editControl;
            }
            else if (this.LabelState == LabelStateType.Name)
            {
                this.LabeledTextBoxTitle.Focus();
                this.ActiveControl = this.LabeledTextBoxTitle;
            }
        }

        /// <summary>
        /// 画面遷移の際カレントのフォーカスを保持をします。
        /// </summary>
        public override void GetCurrentFocus()
        {
            // Pairs with SetCurrentFocus: call this before a screen transition, then call
            // SetCurrentFocus afterwards to restore the saved focus.
            this.BackupLastFocus();
        }

        /// <summary>
        /// 画面遷移の際保持したフォーカスをカレントに戻します。
        /// </summary>
        public override void SetCurrentFocus()
        {
            this.RestoreLastFocus();
        }

        /// <summary>
        /// フォーム要素の入力制御情報を取得または設定します。
        /// </summary>
        /// <remarks>コード入力コントロールの有効状態とタブ移動を設定します。</remarks>
        public override bool CodeEnabled
        {
            get
            {
                // The getter reports the Enabled state of the same control the setter changes, so
                // a get after a set returns the value just set.
                return this.GetCodeEditControl().Enabled;
            }
            set
            {
                // Enabled and TabStop are set together, so a disabled code control is also skipped
                // by Tab navigation.
                Control c = GetCodeEditControl();

                // 権限制御／フォーカス制御を行う
                c.Enabled = value;
                c.TabStop = value;
            }
        }

        #region "部門機能●"

        /// <summary>
        /// 参照ダイアログに影響を受けるコントロールの内容を更新します
        /// </summary>
        public override void RefreshRelationalFormItems()
        {
            // 基本の処理
            base.RefreshRelationalFormItems();

            // 部門情報を更新する
            this.Controller.ReflectRefresh();
        }
        #endregion

        /// <summary>
        /// フォームへ初期化した画面項目値を取得します。
        /// </summary>
        /// <typeparam name="T">バインディング変数のの型。</typeparam>
        /// <param name="initEntity">初期化を行うエンティティ。</param>
        public override void InitializeFormItemValues<T>(T initEntity)
        {
            // The base call runs before the try block, so m_IsInitializing is still false while
            // the base class initializes.
            base.InitializeFormItemValues(initEntity);
            // The finally block resets m_IsInitializing on every exit, including the early return
            // for a null entity and any exception.
            try
            {
                // 処理開始
                this.m_IsInitializing = true;

                // 引数のチェック
                if (initEntity == null)
                {
                    // With a null entity, the controls and m_BEReserve keep their previous
                    // contents.
                    return;
                }

                BEReserve reserve = initEntity as BEReserve;
                // The form edits a clone, so the caller's entity changes only when
                // RetrieveFormItemValues copies the clone back.
                m_BEReserve = reserve.Clone();

                // The per-row InTran settings are reset to the table's row count before the loaded
                // rows are marked.
                m_InTranSettings.Initialize(this.Table.DataRowCount);

                // インボイス制度対応で使用したかフラグを設定します。
                for (int i = 0; i < m_BEReserve.DataList.Count; i++)
                {
                    // Existing is true for each loaded row whose InTranType is not None;
                    // ReflectInTran later refuses to overwrite such a row with None.
                    m_InTranSettings[i].Existing = m_BEReserve.DataList[i].InTranType != InTranType.None;
                }

                // 仕訳テーブル（REFのグリッドと同じ行数：標準999行）に満たない行数
                int rest = 999 - m_BEReserve.DataList.Count;

                // 仕訳テーブル（REFのグリッドと同じ行数：標準999行）に満たない行数
                for (int i = 0; i < rest; i++)
                {
                    // グリッドを満たすために新しいエンティティを追加する
                    m_BEReserve.DataList.Add(new BEReserveEntry());
                }

                // Padding runs before numbering, so every entry gets a line number, blank ones
                // included; with 3 loaded entries, rest is 996 and all 999 entries are numbered. A
                // list that already has 999 or more entries gives a rest of zero or less, and
                // nothing is added.
                m_BEReserve.SetEntryLineNumber();

                // 初期表示値の設定を委譲する。
                if (Controller.IsLaunchedByClient)
                {
                    // The code is written only to the control that matches the launch mode, the
                    // same one OnLoad made visible.
                    CodeSetMasterList.CodeText = m_BEReserve.Code;
                }
                else
                {
                    LabeledTextBoxCode.Text = m_BEReserve.Code;
                }

                LabeledTextBoxTitle.Text = m_BEReserve.Name;
                LabeledTextBoxKana.Text = m_BEReserve.Kana;

                // The reserve info label is built from the padded clone, not from the caller's
                // entity.
                this.LabeledLabelReserveInfo.NameText = CreateReserveInfoText(m_BEReserve);

                // The label is 1-based: a SelectedArea.Y of 4 shows "5 / 999". A Y of 0 or less
                // shows "1 / 999".
                int selectedRow = this.Table.SelectedArea.Y;
                if (selectedRow > 0)
                {
                    this.m_SelectedRowIndexLabel.Text = string.Format("{0} / {1}", selectedRow + 1, 999.ToString());
                }
                else
                {
                    this.m_SelectedRowIndexLabel.Text = string.Format("{0} / {1}", "1", 999.ToString());
                }

                // エンティティの初期化
                this.m_ConditionEx.ConditionData.MgrList.Clear();
                // The list is cleared before refilling, so repeated initialization does not
                // duplicate managers; only managers whose MgrLockType is None are offered.
                this.m_ConditionEx.ConditionData.MgrList.AddRange(
                    this.Controller.MgrList.FindAll(
                        delegate(BEMgr mgr)
                        {
                            return mgr.MgrLockType == MasterLockType.None;
                        }));
                // The condition preselects the manager stored on the loaded entity.
                this.m_ConditionEx.MgrCondition = new MgrCondition() { MgrId = this.m_BEReserve.MgrId };
                this.CodeSetMgr.BindingEntity = this.m_ConditionEx;

                this.CodeSetMgr.ClientProcess = this.Controller.ClientInfo;
                // Binding happens only after both the manager list and the condition are in place,
                // so the code set sees the complete data.
                this.CodeSetMgr.BindData(DataBindingDirection.Local);

                // Order matters here: cell values are refreshed from the table's data first, then
                // the totals and the calculation info are computed from the refreshed cells.
                this.Table.RefreshCellValues();

                // 合計、差額を再表示する
                CalcMoney();

                // 集計情報を更新する。
                this.RefreshCalcInfo();
            }
            finally
            {
                // The flag lets other handlers tell that changes made during loading are not user
                // edits.
                m_IsInitializing = false;
            }
        }

        /// <summary>
        /// 画面表示する項目の値をクリアする
        /// </summary>
        public override void ClearFormItemValues()
        {
            // 基本クラスの処理
            base.ClearFormItemValues();

            // 仕訳テーブルの内容をクリアする。
            this.Table.ClearCellValues(false);

            // 税計算方式の管理情報を初期化する
            this.m_TaxCalcModeSettingInfoList.InitializeListItems(this.Table.DataRowCount);
            // インボイス制度対応画面の利用情報を初期化する
            this.m_InTranSettings.Initialize(this.Table.DataRowCount);

            // ディスポーズされているか、コントロールが作成されていない場合、表示位置、見出し表示位置の設定を行わない。
            if (!this.Table.IsDisposed && this.Table.Handle != IntPtr.Zero)
            {
                // Scrolling to the first cell is attempted only when the table has a live handle,
                // at least one body column and at least one data row.
                if (this.Table.BodyColumns.Count > 0 && this.Table.DataRowCount > 0)
                {
                    // 先頭位置に移動する
                    this.Table.EnsureColumnVisible(new System.Drawing.Point(0, 0));
                }
            }

            // The row label is reset to the first row, matching the scroll to the top-left cell.
            this.m_SelectedRowIndexLabel.Text = string.Format("{0} / {1}", "1", 999.ToString());

            // A fresh entity is padded to 999 entries in the same way as in
            // InitializeFormItemValues, so row-indexed lookups into DataList stay valid after a
            // clear.
            this.m_BEReserve = new BEReserve();
            int rest = 999 - this.m_BEReserve.DataList.Count;
            for (int i = 0; i < rest; i++)
            {
                // グリッドを満たすために新しいエンティティを追加する
                this.m_BEReserve.DataList.Add(new BEReserveEntry());
            }
            // Numbering runs after padding, so all 999 blank entries get line numbers.
            this.m_BEReserve.SetEntryLineNumber();

            // Layout is suspended so the four clears below cause a single layout pass at
            // PerformLayout instead of one pass per control.
            this.FlowLayoutPanel.SuspendLayout();
            // ラベルリストの内容のクリアを行う
            this.LabeledTextBoxCode.Clear();
            // Both code controls are cleared whatever the launch mode, so switching visibility
            // never shows a stale code.
            this.CodeSetMasterList.CodeText = string.Empty;
            this.LabeledTextBoxTitle.Clear();
            this.LabeledTextBoxKana.Clear();
            this.FlowLayoutPanel.ResumeLayout(false);
            this.FlowLayoutPanel.PerformLayout();

            // 合計、差額を再表示する
            this.RefreshCalcInfo();

            // コード未登録警告ラベルを非表示にします。
            this.GuideLabelCode.Visible = false;
        }

        /// <summary>
        /// フォームから画面項目値を取得します
        /// </summary>
        /// <typeparam name="T">バインディング変数のの型。</typeparam>
        /// <param name="inputEntity">値の保存を行うエンティティ</param>
        public override void RetrieveFormItemValues<T>(T inputEntity)
        {
            // 基本クラスの処理
            base.RetrieveFormItemValues(inputEntity);

            // 入力中の行を確定する
            this.Table.ValidateInputRow();
            // コードの設定を行う
            m_BEReserve.Code =
                Controller.IsLaunchedByClient ?
                this.CodeSetMasterList.CodeText :
                this.LabeledTextBoxCode.Text;
            // The name and kana are taken from the text boxes after the table's pending row has
            // been committed and the code has been chosen by launch mode.
            m_BEReserve.Name = this.LabeledTextBoxTitle.Text;
            m_BEReserve.Kana = this.LabeledTextBoxKana.Text;
            // MgrId is read from the controller, not from the entity that was loaded.
            m_BEReserve.MgrId = this.Controller.MgrId;

            // 値を委譲する。
            BEReserve reserve = inputEntity as BEReserve;
            // The caller's entity receives the updated clone; a non-BEReserve argument turns the
            // as-cast into null.
            m_BEReserve.CopyTo(reserve);
        }

        /// <summary>
        /// フォームの状態が妥当かどうかを検証する。
        /// </summary>
        /// <returns>フォームのコントロール値が妥当な場合は<c>true</c>、
        /// それ以外の場合は<c>false</c>。</returns>
        public override bool ValidateFormItemValues()
        {
            // 入力データエンティティを取得
            BEReserve inputEntity = new BEReserve();
            // Retrieving also refreshes m_BEReserve from the controls. The header, data and
            // journal message checks then run in that order, and the first failure returns false
            // without running the later checks.
            this.RetrieveFormItemValues<BEReserve>(inputEntity);

            // ヘッダをチェック
            if (!this.ValidateHeader(inputEntity))
            {
                return false;
            }

            // データをチェック
            if (!this.ValidateData(inputEntity))
            {
                return false;
            }

            // 仕訳エラーメッセージをチェック
            if (!this.CheckJournalErrorMessage(inputEntity))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// フォームが表示される直前に発生します。
        /// </summary>
        /// <param name="e">
        /// このイベントで使用するイベント データ。
        /// </param>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            if (Controller.IsLaunchedByClient)
            {
                // Only a client-launched form is brought to the foreground once it is shown.
                this.WakeupAndForeground();
            }
        }

        /// <summary>
        /// UIの状態(<see cref="TormetoCommandItem.Visible"/> プロパティ
        /// および <see cref="TormetoCommandItem.Enabled"/> プロパティ)
        /// を更新します。
        /// </summary>
        /// <param name="commandItem">更新対象のコマンドアイテム。</param>
        protected override void OnUpdateCommandUI(TormetoCommandItem commandItem)
        {
            // 基底クラスを呼ぶ
            base.OnUpdateCommandUI(commandItem);

            #region 共通コマンド

            // 連動呼出元からの呼出しの場合は前後移動・一覧表示を無効にする
            if (Controller.IsLaunchedByClient)
            {
                // For a client launch, Previous, Next and ActivateList are disabled, and the
                // method returns before the tax items are evaluated.
                if (commandItem.CommandName == "Previous" ||
                    commandItem.CommandName == "Next" ||
                    commandItem.CommandName == "ActivateList")
                {
                    commandItem.Enabled = false;
                    return;
                }
            }

            #endregion

            #region ＜右クリック＞税計算（借方）

            if (commandItem == this.CommandItemTaxDrNoneSpecified)
            {
                // Each tax item is enabled when at least one row is selected. Checked is true only
                // for a one-row selection whose DataList entry at SelectedArea.Y has the item's
                // mode; with three rows selected, the item is enabled but unchecked.
                commandItem.Enabled = this.Table.SelectedArea.Height > 0;
                // The && short-circuit reads DataList only when exactly one row is selected.
                commandItem.Checked = (this.Table.SelectedArea.Height == 1 &&
                                        this.m_BEReserve.DataList[this.Table.SelectedArea.Y].DrTaxCalcMode ==
                                        TaxCalcMode.NoneSpecified);
                // Each matched item returns at once, so at most one block runs per call.
                return;
            }

            if (commandItem == this.CommandItemTaxDrNo)
            {
                commandItem.Enabled = this.Table.SelectedArea.Height > 0;
                commandItem.Checked = (this.Table.SelectedArea.Height == 1 &&
                                        this.m_BEReserve.DataList[this.Table.SelectedArea.Y].DrTaxCalcMode ==
                                        TaxCalcMode.No);
                return;
            }

            if (commandItem == this.CommandItemTaxDrIn)
            {
                commandItem.Enabled = this.Table.SelectedArea.Height > 0;
                commandItem.Checked = (this.Table.SelectedArea.Height == 1 &&
                                        this.m_BEReserve.DataList[this.Table.SelectedArea.Y].DrTaxCalcMode ==
                                        TaxCalcMode.In);
                return;
            }

            if (commandItem == this.CommandItemTaxDrOut)
            {
                commandItem.Enabled = this.Table.SelectedArea.Height > 0;
                commandItem.Checked = (this.Table.SelectedArea.Height == 1 &&
                                        this.m_BEReserve.DataList[this.Table.SelectedArea.Y].DrTaxCalcMode ==
                                        TaxCalcMode.Out);
                return;
            }

            #endregion

            #region ＜右クリック＞税計算（貸方）

            // The Cr blocks mirror the Dr blocks but compare CrTaxCalcMode for the selected row.
            if (commandItem == this.CommandItemTaxCrNoneSpecified)
            {
                commandItem.Enabled = this.Table.SelectedArea.Height > 0;
                commandItem.Checked = (this.Table.SelectedArea.Height == 1 &&
                                        this.m_BEReserve.DataList[this.Table.SelectedArea.Y].CrTaxCalcMode ==
                                        TaxCalcMode.NoneSpecified);
                return;
            }

            if (commandItem == this.CommandItemTaxCrNo)
            {
                commandItem.Enabled = this.Table.SelectedArea.Height > 0;
                commandItem.Checked = (this.Table.SelectedArea.Height == 1 &&
                                        this.m_BEReserve.DataList[this.Table.SelectedArea.Y].CrTaxCalcMode ==
                                        TaxCalcMode.No);
                return;
            }

            if (commandItem == this.CommandItemTaxCrIn)
            {
                commandItem.Enabled = this.Table.SelectedArea.Height > 0;
                commandItem.Checked = (this.Table.SelectedArea.Height == 1 &&
                                        this.m_BEReserve.DataList[this.Table.SelectedArea.Y].CrTaxCalcMode ==
                                        TaxCalcMode.In);
                return;
            }

            if (commandItem == this.CommandItemTaxCrOut)
            {
                commandItem.Enabled = this.Table.SelectedArea.Height > 0;
                commandItem.Checked = (this.Table.SelectedArea.Height == 1 &&
                                        this.m_BEReserve.DataList[this.Table.SelectedArea.Y].CrTaxCalcMode ==
                                        TaxCalcMode.Out);
                return;
            }

            #endregion
        }

        /// <summary>
        /// コントロールの作成が完了した場合の処理を行います。
        /// </summary>
        /// <remarks>
        /// <para>下記作業を実施する。</para>
        /// <para>コマンドの表示処理。</para>
        /// 部門管理区分未使用の場合は、部門初期化登録設定コマンドを非表示・非活性にします。
        /// </remarks>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // Command visibility is set only once the handle exists and the form is not disposed.
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                // When BuManageMode is NotManage, the Bu initialization setting command is hidden
                // and disabled; any other mode shows and enables it.
                if (this.Controller.Comp.BuManageMode == BuManageMode.NotManage)
                {
                    this.m_CommandItemInitBuSetting.Visible = false;
                    this.m_CommandItemInitBuSetting.Enabled = false;
                }
                else
                {
                    this.m_CommandItemInitBuSetting.Visible = true;
                    this.m_CommandItemInitBuSetting.Enabled = true;
                }
            }
        }

        /// <summary>
        /// 貸借表コントロールの初期化
        /// </summary>
        internal void InitializeTable()
        {
            // Each call replaces the table controller; Controller must already be available
            // because it is passed in and its LabelList is read below.
            this.m_JournalTableController = new ClTools.JournalTableController(this.Table, BusinessEntity.InputProgramClass.Kokuyo, this.Controller);
            // The current DisplayRowCountType decides the table style, so the style has to be set
            // before this call.
            m_JournalTableController.InitializeTable(this.DisplayRowCountType, false, false);
            m_JournalTableController.InitializeTableImageList(Controller.LabelList);
            // The cell Enabled flags are set after UpdateTable. The Hojo code and tax class code
            // cells are disabled on both sides every time; the Bu code cells are disabled only
            // when BuManageMode is not NotManage.
            Table.UpdateTable();

            // 借方／貸方共に、補助番号は非活性
            this.Table.BodyColumns.GetCell("DrHojoCode").Enabled = false;
            this.Table.BodyColumns.GetCell("CrHojoCode").Enabled = false;

            // 借方／貸方共に、税区分は非活性
            this.Table.BodyColumns.GetCell("DrTaxClassCode").Enabled = false;
            this.Table.BodyColumns.GetCell("CrTaxClassCode").Enabled = false;

            // 部門管理を使用する場合、借方／貸方共に、部門番号は非活性
            if (this.Controller.Comp.BuManageMode != BuManageMode.NotManage)
            {
                this.Table.BodyColumns.GetCell("DrBuCode").Enabled = false;
                this.Table.BodyColumns.GetCell("CrBuCode").Enabled = false;
            }
        }

        /// <summary>
        /// 科目を入力した場合の各種処理です。
        /// </summary>
        /// <param name="row">行番号。</param>
        /// <param name="drCr">借方／貸方。</param>
        /// <param name="kmk">科目情報。</param>
        /// <param name="setAutoHojo">補助科目を自動設定する場合は<c>true</c>、
        /// それ以外の場合は<c>false</c></param>
        private void SetMasterKmk(int row, DrCrMode drCr, BEKmk kmk, bool setAutoHojo)
        {
            // This stays null unless a kmk is given, in which case it holds that kmk's tax class
            // for the chosen side.
            BETaxClass taxClass = null;

            // Each side follows the same order: clear Hojo, set Bu using the enabled state from
            // GetBuEnabled(kmk), clear the tax class, then either blank the kmk or apply it. Reset
            // happens first, so a new kmk never keeps the previous kmk's Hojo or tax class.
            if (drCr == DrCrMode.Dr)
            {
                // 補助科目を非活性化する。
                this.SetMasterHojo(row, drCr, null, false);
                //部門を非活性化する。
                this.SetMasterBu(row, drCr, null, false, this.GetBuEnabled(kmk));
                //税区分を非活性化する。
                this.SetMasterTaxClass(row, drCr, null);

                // A null kmk blanks the Dr code and text cells and sets DrKmkId to 0. The Dr tax
                // calculation mode falls back to NoneSpecified unless the user set it manually for
                // that row.
                if (kmk == null)
                {
                    this.Table.SetCellValue(row, "DrKmkCode", string.Empty);
                    this.Table.SetCellValue(row, "DrKmkText", string.Empty);

                    this.m_BEReserve.DataList[row].DrKmkId = 0;

                    //手動設定で入力された場合は、そのままにする                       
                    if (!m_TaxCalcModeSettingInfoList[row].IsManualSetting_Dr)
                    {
                        // 借方科目がない場合は、借方の税計算方式を、「税計算方式書なし」に設定する
                        ChangeTaxCalcMode(row, drCr, TaxCalcMode.NoneSpecified, false);
                    }
                }
                else
                {
                    // The cells and the entry's DrKmkId are updated together, so the grid and
                    // m_BEReserve agree on the chosen kmk.
                    this.Table.SetCellValue(row, "DrKmkCode", kmk.Code);
                    this.Table.SetCellValue(row, "DrKmkText", kmk.Name);
                    this.m_BEReserve.DataList[row].DrKmkId = kmk.Id;

                    // 借方税区分の取得
                    taxClass = Controller.JournalMasters.GetTaxClass(kmk.DrTaxClassId);

                    // 借方税区分の反映
                    this.SetMasterTaxClass(row, drCr, taxClass);

                    //自動補助科目設定の場合、自動設定する
                    if (kmk.HojoCount == 1 & setAutoHojo)
                    {
                        // Auto Hojo applies only when setAutoHojo is true. With HojoCount 1, the
                        // first Hojo of the kmk is used; otherwise, with CyuCount 1, the first
                        // entry whose HojoType is Cyu is used. For example, HojoCount 2 and
                        // CyuCount 1 selects the Cyu entry.
                        BEHojoSimple hojo = this.Controller.JournalMasters.GetHojoSimpleListByKmkId(kmk.Id)[0];
                        this.SetMasterHojo(row, drCr, hojo, true);
                    }
                    else if (kmk.CyuCount == 1 & setAutoHojo)
                    {
                        BEHojoSimple hojo = this.Controller.JournalMasters.GetHojoSimpleListByKmkId(kmk.Id).FindAll(
                            delegate(BEHojoSimple target)
                            {
                                return target.HojoType == HojoType.Cyu;
                            })[0];
                        this.SetMasterHojo(row, drCr, hojo, true);
                    }
                }
            }
            else if (drCr == DrCrMode.Cr)
            {
                // 補助科目を非活性化する。
                this.SetMasterHojo(row, drCr, null, false);
                // 部門を非活性化する。
                this.SetMasterBu(row, drCr, null, false, this.GetBuEnabled(kmk));
                // 税区分を非活性化する。
                this.SetMasterTaxClass(row, drCr, null);

                // The Cr branch mirrors the Dr branch, using the Cr cells, CrKmkId, CrTaxClassId
                // and the Cr manual-setting flag.
                if (kmk == null)
                {
                    this.Table.SetCellValue(row, "CrKmkCode", string.Empty);
                    this.Table.SetCellValue(row, "CrKmkText", string.Empty);

                    this.m_BEReserve.DataList[row].CrKmkId = 0;
                    //手動設定で入力された場合は、そのままにする                       
                    if (!m_TaxCalcModeSettingInfoList[row].IsManualSetting_Cr)
                    {
                        // 貸方科目がない場合は、貸方の税計算方式を、「税計算方式書なし」に設定する
                        ChangeTaxCalcMode(row, drCr, TaxCalcMode.NoneSpecified, false);
                    }
                }
                else
                {
                    // The kmk's Cr tax class, not its Dr one, is looked up for this side.
                    this.Table.SetCellValue(row, "CrKmkCode", kmk.Code);
                    this.Table.SetCellValue(row, "CrKmkText", kmk.Name);
                    this.m_BEReserve.DataList[row].CrKmkId = kmk.Id;

                    // 貸方税区分の取得
                    taxClass = Controller.JournalMasters.GetTaxClass(kmk.CrTaxClassId);

                    // 貸方税区分の反映
                    this.SetMasterTaxClass(row, drCr, taxClass);

                    //自動補助科目設定の場合、自動設定する
                    if (kmk.HojoCount == 1 & setAutoHojo)
                    {
                        BEHojoSimple hojo = this.Controller.JournalMasters.GetHojoSimpleListByKmkId(kmk.Id)[0];
                        this.SetMasterHojo(row, drCr, hojo, true);
                    }
                    else if (kmk.CyuCount == 1 & setAutoHojo)
                    {
                        BEHojoSimple hojo = this.Controller.JournalMasters.GetHojoSimpleListByKmkId(kmk.Id).FindAll(
                            delegate(BEHojoSimple target)
                            {
                                return target.HojoType == HojoType.Cyu;
                            })[0];
                        this.SetMasterHojo(row, drCr, hojo, true);
                    }
                }
            }

            // The InTran type is re-evaluated after every kmk change, because it depends on the Dr
            // and Cr kmk of the row together.
            this.ReflectInTran(row);
        }

        /// <summary>
        /// インボイス制度の取引を反映します。
        /// </summary>
        /// <param name="row">行番号。</param>
        private void ReflectInTran(int row)
        {
            // 手動設定時、自動設定なしにするとき、は自動設定しない。
            if (m_InTranSettings[row].Manual ||
                !m_RefAndInputSetting.IsAutoInTran)
            {
                // Rows with a manual InTran setting are left alone, and nothing changes when
                // automatic InTran setting is turned off.
                return;
            }

            // Both sides' kmk are looked up by the Id stored on the entry; a side cleared by
            // SetMasterKmk passes Id 0.
            InTranType inTran = JournalCommonTools.GetInTran(
                      this.Controller.Comp.BuManageMode,
                      this.Controller.JournalMasters.GetKmk(m_BEReserve.DataList[row].DrKmkId, true),
                      this.Controller.JournalMasters.GetKmk(m_BEReserve.DataList[row].CrKmkId, true));

            // 既存で、自動設定無し("---")の場合は、更新しない。
            if (m_InTranSettings[row].Existing &&
                inTran == InTranType.None)
            {
                // A loaded row with an existing InTran type keeps it when the computed type is
                // None, so clearing a kmk does not wipe a stored value.
                return;
            }

            // Otherwise the computed type replaces the entry's value, and the row icon is
            // refreshed to match it.
            m_BEReserve.DataList[row].InTranType = inTran;

            // 取引区分のアイコンを更新
            UpdateInTranIcon(row);
        }
    }
}
