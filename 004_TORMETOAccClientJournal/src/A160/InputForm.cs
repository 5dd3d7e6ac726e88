/*
 * Lays out and drives the edit form for one BEAllocationPattern: header boxes for code, name and
 * kana, an allocation-mode radio, a tab control whose pages each carry a KmkHojoShoUniqueKey, and
 * a three-line-per-row TormetoTable of allocation destinations. The typed InputController supplies
 * company settings (code lengths, BuManageMode) and the cached focus position. Data enters through
 * InitializeFormItemValues and leaves through RetrieveFormItemValues, and ValidateFormItemValues
 * runs its checks against a fresh entity filled from the screen. m_BEAllocationPattern and the
 * selected allocation source decide which table cells exist and whether they are editable, so
 * InitializeTable must run again after either one changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.Client.Journal.Common;
using TORMETO.Acc.UIParts.CodeSet;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;
using DefaultLabelStyle = TORMETO.Controls.DefaultLabelStyle;
using TORMETO.Acc.UIParts.CondSetting;
using KmkHojoShoUniqueKey = TORMETO.Acc.ClTools.KmkHojoShoUniqueKey;
using StringDefine = TORMETO.Acc.ClCommon.AccCommonTableDefine.StringDefine;

namespace TORMETO.Acc.Client.Journal.A160
{
    /// <summary>
    /// 入力フォーム2（補助科目設定）
    /// </summary>
    public partial class InputForm : EntityInputForm
    {
        /// <summary>
        /// 会社別設定情報
        /// </summary>
        private RefAndInputSetting m_RefAndInputSetting;

        /// <summary>
        /// 入力フォーム1で選択された按分パターン情報
        /// </summary>
        private BEAllocationPattern m_BEAllocationPattern;

        /// <summary>
        /// TabControlの値設定中のスイッチ
        /// <remarks>TabControlの値設定中は、aTabControl_Selectingをスルーするため。</remarks>
        /// </summary>
        private bool m_IsSettingTabControlValue;

        /// <summary>
        /// 現在選択されている按分情報
        /// </summary>
        private AllocationInfomation m_SelectedAllocationInfomation;

        /// <summary>
        /// セルのチェンジフォーカスの次のセル名
        /// <remarks>セルのチェンジフォーカスの処理中に、次へフォーカスを移動しないようにするため用であり、
        /// 通常はstring.Emptyです。</remarks>
        /// </summary>
        private string m_NextCellName = string.Empty;

        /// <summary>
        /// 科目按分結果参照ダイアログ
        /// </summary>
        private ResultRefDialog m_RefDialogResult = new ResultRefDialog();

        #region 科目按分
        /// <summary>
        /// 補助科目コード情報
        /// </summary>
        private Dictionary<KmkHojoShoUniqueKey, AllocationInfomation> m_AllocationInfoDict = new Dictionary<KmkHojoShoUniqueKey, AllocationInfomation>();
        #endregion

        #region 選択分を抽出
        /// <summary>
        /// 全選択のコマンドアイテム
        /// </summary>
        private TormetoCommandItem m_CommandItemSelectAll;

        /// <summary>
        /// Counter appended to "Blank" to give each filler cell its own name. It is never reset in
        /// this code, so names keep growing across rebuilds: a first Manual-source
        /// InitializeTableBody creates Blank0 to Blank6 and leaves the counter at 7, and the next
        /// rebuild starts at Blank7.
        /// </summary>
        private int m_BlankNum = 0;
        #endregion

        #region 行コピー
        /// <summary>
        /// 行コピーのコマンドアイテム
        /// </summary>
        private TormetoCommandItem m_CommandItemLineCopy;
        #endregion

        #region 行挿入
        /// <summary>
        /// 行挿入のコマンドアイテム
        /// </summary>
        private TormetoCommandItem m_CommandItemLineInsert;
        #endregion

        #region 行削除
        /// <summary>
        /// 行削除のコマンドアイテム
        /// </summary>
        private TormetoCommandItem m_CommandItemLineDelete;
        #endregion

        #region ボタン（一括設定）
        /// <summary>
        /// 明細部一括設定のコマンドアイテム
        /// </summary>
        private TormetoCommandItem m_CommandItemAllocationBatchSetting;
        #endregion

        #region ボタン（明細コピー）
        /// <summary>
        /// Command item for the detail-copy button, kept next to the other command items.
        /// </summary>
        private TormetoCommandItem m_CommandItemAllocationPatternCopy;
        #endregion

        #region ステータスバー
        /// <summary>
        /// 選択行のステータスラベル
        /// </summary>
        private ToolStripStatusLabel m_SelectedRowIndexLabel;
        #endregion

        /// <summary>
        /// 会社マスタ参照ダイアログ　
        /// （科目按分　補助科目備考　計算結果の編集で使用）
        /// </summary>
        private AccRefDialog<BERefEntityEx> m_RefDialogExKmkHojoCyuSho;

        /// <summary>
        /// 会社マスタ参照ダイアログ　
        /// （出力明細　管理情報の編集で使用）
        /// </summary>
        private AccRefDialog<BERefEntityEx> m_RefDialogExMgr;

        /// <summary>
        /// 会社マスタ参照ダイアログ　
        /// （出力明細　部門情報の編集で使用）
        /// </summary>
        private AccRefDialog<BERefEntityEx> m_RefDialogExBu;

        /// <summary>
        /// 按分パターン参照ダイアログ
        /// </summary>
        private AccRefDialog<BEAllocationPattern> m_RefDialogAllocationPattern;

        /// <summary>
        /// コントロールのフォーカス制御用パラメータ
        /// <remarks>
        /// シングルトン。
        /// フォーカスを復帰したい場合は、このプロパティを変更する。
        /// </remarks>
        /// </summary>
        private FocusInfo m_FocusInfo;

        /// <summary>
        /// 入力不可時のダミーラベル。
        /// フォーカスを制御するために使用する。
        /// </summary>
        private Label m_DummyLabel;

        /// <summary>
        /// 初期化中か。
        /// <remarks>
        /// スイッチONの時は、セルのフォーカス移動イベント処理は、スルーする。
        /// </remarks>
        /// </summary>
        private bool m_IsInitializing = false;

        /// <summary>
        /// フォーカスの非同期制御結果
        /// </summary>
        private IAsyncResult m_AsyncResultFocus;

        /// <summary>
        /// アップキーを押下（＝前のOBJECTへフォーカスを移す）ことが原因でFocusedイベントが上がったか。
        /// </summary>
        private bool m_IsUpKeyByFocusChanged;

        /// <summary>
        /// ダウンキーを押下（＝次のOBJECTへフォーカスを移す）ことが原因でFocusedイベントが上がったか。
        /// </summary>
        private bool m_IsDownKeyByFocusChanged;

        #region コントロール
        /// <summary>
        /// Designer-managed components and controls, created by InitializeComponent in the
        /// constructor before InitializeControls runs.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TormetoPanel Panel;
        private TormetoFlowLayoutPanel FlowLayoutPanel;
        private TormetoLabeledTextBox LabeledTextBoxCode;
        private TormetoLabeledTextBox LabeledTextBoxName;
        private TormetoLabeledTextBox LabeledTextBoxKana;
        /// <summary>
        /// Its SelectedValue is cast to UseAllocationBasis by IsUseAllocationBasis, so the values
        /// it holds must convert to that enum.
        /// </summary>
        private TormetoMultiRadioButton MultiRadioButtonAllocationMode;
        private TormetoMultiRadioButton MultiRadioButtonAllocationBasis;
        /// <summary>
        /// Each page's Tag is read back as a KmkHojoShoUniqueKey by SelectedKmkHojoShoUniqueKey, so
        /// every page added here must carry such a key.
        /// </summary>
        private TormetoTabControl TabControl;
        private TabPage tabPage1;
        private TormetoPanel PanelTabPage;
        private TormetoTable Table;
        private TabPage tabPage2;
        private AllocationBaseKmkSetting AllocationBaseKmkSetting;
        private ContextMenuStrip ContextMenuStripInput;
        private ToolStripMenuItem ContextMenuItemReload;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem ContextMenuItemLineInsert;
        private ToolStripMenuItem ContextMenuItemLineDel;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem ContextMenuItemLineCopy;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem ContextMenuItemBefore;
        private ToolStripMenuItem ContextMenuItemSelectAll;
        private AllocationResultSetting AllocationResultSetting;
        private TormetoGuideLabel GuideLabelCode;
        private TormetoFlowLayoutPanel FlowLayoutPanelCode;
        private TormetoCodeSet CodeSetMasterList;
        private TormetoFlowLayoutPanel FlowLayoutPanelOriginalAllocation;
        private TormetoFlowLayoutPanel FlowLayoutPanelAllocationBasis;
        private AccRemCodeSet CodeSetRem;
        private TormetoFlowLayoutPanel FlowLayoutPanelInput;
        private AccLabeledCodeSetting LabeledCodeSettingAllocationDestinationKmk;
        private AccLabeledCodeSetting LabeledCodeSettingAllocationSourceBu;
        private TormetoFlowLayoutPanel FlowLayoutPanelAllocationKmk;
        private TormetoFlowLayoutPanel FlowLayoutPanelAllocationSource;
        private TormetoLabeledTextBox LabeledTextBoxAllocationSourceKmk;
        private AccCodeSet CodeSetAllocationBasis;
        private TormetoFlowLayoutPanel FlowLayoutPanelAllocationBasisInfo;
        private TormetoFlowLayoutPanel FlowLayoutPanelDestinationKmk;
        private TormetoGuideLabel GuideLabelSpecificKmk;
        /// <summary>
        /// SelectedPriorKmk casts its SelectedValue to PriorKmk, and OnLoad hands it the
        /// controller's ClientInfo as its ClientProcess.
        /// </summary>
        private TormetoMultiRadioButton MultiRadioButtonPriorKmk;
        #endregion

        /// <summary>
        /// 使用するか
        /// </summary>
        enum UseAllocationBasis
        {
            /// <summary>
            /// IsUseAllocationBasis compares against Use only, so 1 means the basis is used and 2,
            /// or any other value, reads as not used.
            /// </summary>
            Use = 1,
            NotUse = 2
        }

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public InputForm()
        {
            // この呼び出しは、デザイナで必要です。
            this.InitializeComponent();

            // 初期化処理を行います。
            this.InitializeControls();

            // 各コントロールの入力制限をセットする。
            this.LabeledTextBoxCode.LimitLength = 4;
            this.CodeSetMasterList.LimitLength = 4;
            this.LabeledTextBoxName.LimitLength = 40;
            this.LabeledTextBoxKana.LimitLength = 5;

            //最長で7桁入力させる。
            int codeLength = Math.Max(6, 7);
            // Math.Max(6, 7) is always 7, so the code box, the code set and the kana box accept at
            // most 7 characters, while the name box allows 42. The LimitLength values set above
            // are separate: 4, 4, 40 and 5.
            this.LabeledTextBoxCode.MaxTextLength = codeLength;
            this.CodeSetMasterList.MaxCodeLength = codeLength;
            this.LabeledTextBoxName.MaxTextLength = 42;
            this.LabeledTextBoxKana.MaxTextLength = codeLength;
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// Hides the base property with a typed view, so a base controller of another type throws
        /// InvalidCastException on every read, while a null base controller comes back as null.
        /// </summary>
        public new InputController Controller
        {
            get
            {
                return (InputController)base.Controller;
            }
        }

        #region 現在選択されている補助科目コードUKEY
        /// <summary>
        /// The key is the Tag of the selected tab page. The cast means any page whose Tag is not a
        /// KmkHojoShoUniqueKey makes this getter throw.
        /// </summary>
        private KmkHojoShoUniqueKey SelectedKmkHojoShoUniqueKey
        {
            get
            {
                // When no tab is selected, an empty key built from null stands in for the current
                // kmk/hojo/sho, so callers such as IsShowBu still receive a key object. Without a
                // controller no key can be built, and null is returned.
                if (this.TabControl.SelectedTab == null)
                    return this.Controller == null ? null : this.Controller.CreateKmkHojoShoUniqueKey(null);
                return (KmkHojoShoUniqueKey)this.TabControl.SelectedTab.Tag;
            }
        }
        #endregion

        #region 現在選択されている按分元情報
        private SourceInfomation SelectedSourceInfomation
        {
            get
            {
                // Follows the chain from the selected allocation info to its selected source and
                // yields null as soon as no allocation info is selected, so callers can compare
                // against null instead of catching exceptions.
                if (this.m_SelectedAllocationInfomation == null)
                    return null;
                return this.m_SelectedAllocationInfomation.SelectedSourceInfomation;
            }
        }
        #endregion

        #region 現在選択されている按分元
        /// <summary>
        /// 現在選択されている按分元
        /// </summary>
        private BEAllocationSource SelectedSource
        {
            get
            {
                // Null whenever no source info is selected. InitializeTableBody treats this case
                // like a Manual source when it builds the RatioBu cells.
                if (this.SelectedSourceInfomation == null) return null;
                return this.SelectedSourceInfomation.AllocationSource;
            }
        }
        #endregion

        #region プロパティ：現在選択されている按分基準
        /// <summary>
        /// 現在の按分基準
        /// </summary>
        private BEAllocationBasis SelectedAllocationBasis
        {
            get
            {
                // Yields a basis only while a pattern is loaded and it is in basis mode. The "as"
                // cast turns any other kind of selected data into null instead of throwing.
                if (this.m_BEAllocationPattern == null || !this.m_BEAllocationPattern.UseAllocationBasisMode)
                    return null;
                return this.CodeSetAllocationBasis.SelectedData as BEAllocationBasis;
            }
        }
        #endregion

        #region プロパティ：編集権限あり
        /// <summary>
        /// 科目按分が書込可能か
        /// </summary>
        private bool CanInput
        {
            get
            {
                // Editing is allowed only when a pattern exists and basis mode is off. The value
                // is copied into each cell's EditMode when InitializeTableBody builds the columns,
                // so a change of mode reaches the table only after the table is rebuilt.
                if (this.m_BEAllocationPattern == null) return false;
                return !this.m_BEAllocationPattern.UseAllocationBasisMode;
            }
        }
        #endregion

        #region プロパティ：部門管理区分による設定表示
        /// <summary>
        /// 部門を表示する必要があるのか
        /// </summary>
        private bool IsShowBu
        {
            get
            {
                // Passes the KmkId of the selected tab's key to the controller. With no tab
                // selected, the key built from null supplies the KmkId instead.
                return this.Controller.IsShowBu(this.SelectedKmkHojoShoUniqueKey.KmkId);
            }
        }
        #endregion

        #region プロパティ：科目按分の按分基準を使用するか
        /// <summary>
        /// 科目按分の按分基準を使用するか
        /// </summary>
        private bool IsUseAllocationBasis
        {
            get
            {
                // True only when the allocation-mode radio holds UseAllocationBasis.Use.
                return (UseAllocationBasis)this.MultiRadioButtonAllocationMode.SelectedValue
                    == UseAllocationBasis.Use;
            }
        }
        #endregion

        #region プロパティ：按分する科目の優先度
        private PriorKmk SelectedPriorKmk
        {
            get
            {
                // Unboxes the radio's SelectedValue straight to PriorKmk, so the radio must hold
                // PriorKmk values.
                return (PriorKmk)this.MultiRadioButtonPriorKmk.SelectedValue;
            }
        }
        #endregion
        #endregion

        #region OnLoad
        /// <summary>
        /// OnLoad
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(System.EventArgs e)
        {
            // Exactly one of the two code controls is shown: the CodeSetMasterList picker when the
            // form is launched by a client, and the plain code text box otherwise.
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
            this.ChangeControlState(true);

            UpdateTabPabeLayout();

            // イベントハンドラにクライアントプロセスをセットする。
            this.MultiRadioButtonPriorKmk.ClientProcess = (IClientProcess)this.Controller.ClientInfo;

            // Called after the visibility and state set-up, so Load event handlers see the
            // controls already configured.
            base.OnLoad(e);
        }
        #endregion

        #region FocusFirst
        /// <summary>
        /// 初期フォーカス移動：
        /// </summary>
        public override void FocusFirst()
        {
            base.FocusFirst();

            // A pending asynchronous focus call is waited on with EndInvoke and then cleared, so
            // it cannot finish after this method and move focus away again. SetCurrentFocus opens
            // with the same wait.
            if (this.m_AsyncResultFocus != null)
            {
                this.EndInvoke(this.m_AsyncResultFocus);
                this.m_AsyncResultFocus = null;
            }

            //キー項目にフォーカスを設定する
            if (this.LabelState == LabelStateType.Insert)
            {
                // In insert mode the key code is focused. In update mode the code is left and the
                // cursor starts at the name.
                Control ctrlCode = this.GetCodeEditControl();
                // Focuses whichever code control GetCodeEditControl returns, which matters because
                // OnLoad shows only one of them.
                ctrlCode.Focus();
                this.ActiveControl = ctrlCode;
            }
            else if (this.LabelState == LabelStateType.Update)
            {
                this.LabeledTextBoxName.Focus();
                this.ActiveControl = this.LabeledTextBoxName;
            }
        }
        #endregion

        #region SetCurrentFocus
        /// <summary>
        /// 指定された個所へフォーカスを移動する
        /// <list type="">
        /// <item>フォーカス情報が無い場合は、初期フォーカスへ移動する。</item>
        /// <item>ユーザが<c>最後に操作した場所</c>に移動する。</item>
        /// <item>最後に操作した場所が<c>不正な行</c>の場合は、最初の行の部門コードに移動する。</item>
        /// <item>フォーカスを移動できるコントロールでない場合は、初期フォーカスへ移動する。</item>
        /// </list>
        /// </summary>
        public override void SetCurrentFocus()
        {
            if (this.m_AsyncResultFocus != null)
            {
                this.EndInvoke(this.m_AsyncResultFocus);
                this.m_AsyncResultFocus = null;
            }

            // The focus position is cached on the controller. If it is missing or has no control,
            // focus falls back to FocusFirst. After a successful restore the cache is set to null,
            // so it is used once.
            FocusInfo focusInfo = ((InputController)base.Controller).FocusInfoCache;

            if (focusInfo == null || focusInfo.FocusedControl == null)
            {
                this.FocusFirst();
                return;
            }

            // TableRow is compared as a zero-based index. With DataRowCount 3, TableRow 2 restores
            // the saved cell, while TableRow 3 has no row and sends focus to BuCode of row 0.
            if (focusInfo.IsTable)
            {
                //一覧ならば、指定された行へ
                //指定された行が存在しない場合は、先頭行の部門コードセルへ
                if (this.Table.DataRowCount > focusInfo.TableRow)
                {
                    this.RestoreLastFocus(true, focusInfo);
                }
                else
                {
                    // Falls back to the BuCode cell of the first row, which InitializeTableBody
                    // always creates.
                    this.Table.SetCellFocus(0, "BuCode");
                }
            }
            else
            {
                //一覧でない場合
                //フォーカスを充てたコントロールがフォーカスを受け取れない場合は、初期フォーカスへ
                if (focusInfo.FocusedControl.CanFocus && focusInfo.FocusedControl.CanSelect)
                {
                    // Non-table controls are restored only when they can both take focus and be
                    // selected. A hidden or disabled control leads to FocusFirst instead.
                    this.RestoreLastFocus(true, focusInfo);
                }
                else
                {
                    this.FocusFirst();
                }
            }

            ((InputController)base.Controller).FocusInfoCache = null;
        }
        #endregion

        #region コード項目の入力可否
        /// <summary>
        /// コード項目の入力可否
        /// </summary>
        public override bool CodeEnabled
        {
            get
            {
                return this.GetCodeEditControl().Enabled;
            }
            set
            {
                // Enabled and TabStop are kept equal, so a disabled code control is also skipped
                // by the Tab key. The getter reads Enabled from the same control.
                Control ctrl = this.GetCodeEditControl();
                ctrl.Enabled = value;
                ctrl.TabStop = value;
            }
        }
        #endregion

        #region フォーム初期化設定
        /// <summary>
        /// フォームアイテム初期化
        /// </summary>
        /// <typeparam name="T">VOタイプ（or BasedMasterEntity）</typeparam>
        /// <param name="initEntity">VO</param>
        public override void InitializeFormItemValues<T>(T initEntity)
        {
            // The base class handles the common fields first. Only a BEAllocationPattern goes on
            // to the core routine, which here is called with false; any other entity type stops
            // after the base step.
            base.InitializeFormItemValues<T>(initEntity);
            BEAllocationPattern entityInput = initEntity as BEAllocationPattern;
            if (entityInput == null)
            {
                return;
            }
            this.InitializeFormItemValuesCore(entityInput, false);
        }

        /// <summary>
        /// フォームアイテム取得
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="inputEntity"></param>
        public override void RetrieveFormItemValues<T>(T inputEntity)
        {
            base.RetrieveFormItemValues<T>(inputEntity);
            BEAllocationPattern entityInput = inputEntity as BEAllocationPattern;
            if (entityInput == null)
            {
                return;
            }
            // Retrieval runs the same core routine as validation, but here with true after the
            // base class has filled its fields.
            this.RetrieveFormItemValuesCore(entityInput, true);
        }

        /// <summary>
        /// フォームアイテムを検証する。
        /// </summary>
        public override bool ValidateFormItemValues()
        {
            // Validation works on a throwaway entity filled from the screen. The checks run in a
            // fixed order (pattern, source, destination, then an optional confirmation dialog),
            // and the first failure returns false, so the dialog appears only when every check has
            // passed.
            BEAllocationPattern entity = new BEAllocationPattern();

            // 画面アイテムの内容をエンティティへ設定。
            this.RetrieveFormItemValuesCore(entity, false);
            
            // 按分パターン
            if (!this.ValidatePattern(entity))
                return false;

            // 按分元
            if (!this.ValidateSource())
                return false;

            // 按分先
            if (!this.ValidateDestination(entity))
                return false;

            // 確認（任意ダイアログ表示）
            if (!this.ConfirmSaveIndividual())
                return false;

            return true;
        }
        #endregion

        #region フォームアイテム初期化
        /// <summary>
        /// フォームアイテム初期化
        /// </summary>
        public override void ClearFormItemValues()
        {
            base.ClearFormItemValues();

            //従来入力画面に存在した科目按分用画面アイテム
            this.InitializeTabControl(null);

            // IsDisposed is tested first because reading Handle on a disposed control throws. The
            // scroll back to the top-left cell runs only when the table has body columns and at
            // least one row.
            if (!this.Table.IsDisposed
                && this.Table.Handle != IntPtr.Zero
                && this.Table.BodyColumns.Count > 0
                && this.Table.DataRowCount > 0)
            {
                this.Table.EnsureColumnVisible(new System.Drawing.Point(0, 0));
            }

            // A fresh empty pattern replaces the previous one, so m_BEAllocationPattern is no
            // longer null after clearing, and InitializeTable no longer returns early.
            this.m_BEAllocationPattern = new BEAllocationPattern();

            this.LabeledTextBoxCode.Clear();
            this.CodeSetMasterList.CodeText = string.Empty;
            this.LabeledTextBoxName.Clear();
            this.LabeledTextBoxKana.Clear();
            // The guide label is hidden so that no message from the previous record stays visible.
            this.GuideLabelCode.Visible = false;

            return;
        }
        #endregion

        #region OnShown
        /// <summary>
        /// OnShown
        /// </summary>
        /// <param name="e"></param>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            //処理結果をユーザに見えるようにする
            if (this.Controller.IsLaunchedByClient)
            {
                TORMETO.BaseFramework.FormExtension.WakeupAndForeground(this);
            }
        }
        #endregion

        #region OnUpdateCommandUI
        /// <summary>
        /// メニュー/ツールバー/ショートカットキーの状態を変更するのに使用します.
        /// このメソッドを使用する前にMenuCommandController.UpdateCommandUIメソッドを
        /// コールする必要があります。
        /// </summary>
        /// <param name="commandItem">TormetoCommandItem</param>
        protected override void OnUpdateCommandUI(TormetoCommandItem commandItem)
        {
            base.OnUpdateCommandUI(commandItem);
            //クライアントから起動された場合は、トップメニューのファンクションキーを押下されると、ダイアログが消えないので制限する。
            if (this.Controller.IsLaunchedByClient)
            {
                // Runs after the base update, so for a client-launched form it overrides whatever
                // state the base gave to these three commands.
                if (commandItem.CommandName == "Previous" || commandItem.CommandName == "Next" || commandItem.CommandName == "ActivateList")
                {
                    commandItem.Enabled = false;
                }
            }
        }
        #endregion

        #region RefreshRelationalFormItems
        /// <summary>
        /// 関連するフォームアイテムのリフレッシュ処理
        /// </summary>
        public override void RefreshRelationalFormItems()
        {
            base.RefreshRelationalFormItems();

            // The base refresh runs first, then the controller applies its own refresh.
            this.Controller.ReflectRefresh();
        }
        #endregion

        /// <summary>
        /// 画面を閉じるとき
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);

            // CancelEventArgs.Cancel is true only when the close was cancelled. In that case every
            // allocation info in m_AllocationInfoDict has SwitchSelectedSource(false) called on
            // it; a normal close skips the loop.
            if (!e.Cancel)
            {
                return;
            }

            //閉じる処理がキャンセルされた場合
            foreach (AllocationInfomation allocationInfomation in this.m_AllocationInfoDict.Values)
            {
                allocationInfomation.SwitchSelectedSource(false);
            }
        }

        #region 一覧の初期化
        /// <summary>
        /// 一覧の初期化
        /// </summary>
        internal void InitializeTable()
        {
            // Without a loaded pattern the table is left untouched, because CanInput and the
            // column layout both read m_BEAllocationPattern.
            if (this.m_BEAllocationPattern == null)
                return;

            this.Table.BodyTextHeight = 3f;
            this.Table.FootTextHeight = 1f;

            if (this.Table.HeadColumns != null)
                this.Table.HeadColumns.Clear();
            this.InitializeTableHeader();

            if (this.Table.BodyColumns != null)
                this.Table.BodyColumns.Clear();
            this.InitializeTableBody();

            if (this.Table.FootColumns != null)
                this.Table.FootColumns.Clear();
            this.InitializeTableFooter();

            // Rows are dropped along with the old columns, so data has to be loaded again after
            // every rebuild.
            this.Table.Rows.Clear();
            this.Table.UpdateTable();
        }

        /// <summary>
        /// 一覧のヘッダの初期化
        /// </summary>
        private void InitializeTableHeader()
        {
            bool isBuManage = this.Controller.Comp.BuManageMode != 0;
            int buCodeLength = ColumnWidthDefine.GetMaxAllocationBuCodeLength(this.Controller.Comp, isBuManage);
            int buNameLength = ColumnWidthDefine.GetMaxAllocationBuNameLength(isBuManage);
            int kmkCodeLength = ColumnWidthDefine.GetMaxAllocationKmkCodeLength(this.Controller.Comp);
            int kmkNameLength = ColumnWidthDefine.GetMaxAllocationKmkNameLength();
            // The same widths are computed in InitializeTableBody and must stay identical so
            // header and body columns line up. For example, a Bu code of 6 and a Bu name of 10
            // give max(26, 6+10+4) = 26, and a Kmk code of 5 with a Kmk name of 20 gives 5+2+20+2
            // = 29.
            float destinationWidth = Math.Max(26f, (float)(buCodeLength + buNameLength + 4));
            float destinationKmkWidth = kmkCodeLength + 2 + kmkNameLength + 2;

            this.Table.HeadColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableTitleForeColor;
            this.Table.HeadColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableTitleBackColor;

            // The four header columns use the same names and widths as the four body columns. Only
            // AllocationDestinationKmk can be resized, matching the body.
            this.Table.HeadColumns.Add(this.CreateColumnHeader("RowNumber", 5f, string.Empty, false));
            this.Table.HeadColumns.Add(this.CreateColumnHeader("AllocationDestination", destinationWidth, ControlTextDefine.GetAllocationDestinationBu(isBuManage, false), false));
            this.Table.HeadColumns.Add(this.CreateColumnHeader("AllocationDestinationKmk", destinationKmkWidth, ControlTextDefine.GetAllocationDestinationKmk(false), true));
            this.Table.HeadColumns.Add(this.CreateColumnHeader("Ratio", 17f, "比率", false));
        }

        /// <summary>
        /// ヘッダのカラムを作成する
        /// </summary>
        /// <param name="columnName">カラム名</param>
        /// <param name="columnWidth">カラム幅</param>
        /// <param name="cellText">表示文字列</param>
        /// <param name="canResize">幅を変更できるか</param>
        /// <returns>カラム</returns>
        private TormetoColumn CreateColumnHeader(string columnName, float columnWidth, string cellText, bool canResize)
        {
            TormetoColumn column = new TormetoColumn(columnName, columnWidth);
            // Each header column holds a single text cell centred both across and down.
            column.CanResize = canResize;

            TormetoCell cell = new TormetoCell(cellText, CellType.Text);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            column.Cells.Add(cell);

            return column;
        }

        /// <summary>
        /// 一覧の明細の初期化
        /// </summary>
        private void InitializeTableBody()
        {
            // A new ImageList with one 20x20, 32-bit image at index 0 replaces the old one on
            // every rebuild.
            this.Table.CellIamgeList = new ImageList();
            this.Table.CellIamgeList.ImageSize = new Size(20, 20);
            this.Table.CellIamgeList.ColorDepth = ColorDepth.Depth32Bit;
            this.Table.CellIamgeList.Images.Add(Properties.Resources.List_失敗);

            TormetoColumn column;
            TormetoCell cell;

            bool isBuManage = this.Controller.Comp.BuManageMode != 0;
            int buCodeLength = ColumnWidthDefine.GetMaxAllocationBuCodeLength(this.Controller.Comp, isBuManage);
            int buNameLength = ColumnWidthDefine.GetMaxAllocationBuNameLength(isBuManage);
            int kmkCodeLength = ColumnWidthDefine.GetMaxAllocationKmkCodeLength(this.Controller.Comp);
            int kmkNameLength = ColumnWidthDefine.GetMaxAllocationKmkNameLength();
            float buTextLeft = buCodeLength + 2;
            float kmkTextLeft = kmkCodeLength + 2;
            float destinationWidth = Math.Max(26f, (float)(buCodeLength + buNameLength + 4));
            float destinationKmkWidth = kmkCodeLength + 2 + kmkNameLength + 2;

            this.Table.BodyColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableRowForeColor;
            this.Table.BodyColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableRowBackColor;
            this.Table.BodyColumns.DefaultAltStyle.ForeColor = DefaultLabelStyle.TableRowAltForeColor;
            this.Table.BodyColumns.DefaultAltStyle.BackColor = DefaultLabelStyle.TableRowAltBackColor;

            // 行番号
            column = new TormetoColumn("RowNumber", 5f);

            // Each blank cell takes the current counter value as its name suffix and then bumps
            // the counter, so two blanks never share a name within one rebuild.
            cell = this.CreateBlankDotCell("Blank" + this.m_BlankNum.ToString(), 0f, 0f);
            this.m_BlankNum++;
            cell.Partner = "MgrCode";
            cell.CellStyle.BorderSide = CellBorderSide.None;
            cell.CellStyle.BorderColor = Color.White;
            column.Cells.Add(cell);

            cell = this.CreateBodyCell_RowNumber("Number", 5f, 0f, 1f);
            cell.Partner = "MgrCode";
            column.Cells.Add(cell);

            // The icon cell sits on the third line of the row-number column and is 5 wide.
            cell = JournalCommonTools.CreateBodyCell_Icon("Icon", 0f, 2f);
            cell.TextWidth = 5f;
            cell.Partner = "MgrCode";
            column.Cells.Add(cell);

            this.Table.BodyColumns.Add(column);

            // 按分先（管理・部門）
            column = new TormetoColumn("AllocationDestination", destinationWidth);

            cell = this.CreateBlankDotCell("Blank" + this.m_BlankNum.ToString(), 0f, 0f);
            this.m_BlankNum++;
            cell.Partner = "MgrCode";
            cell.CellStyle.BorderSide = CellBorderSide.Top;
            column.Cells.Add(cell);

            cell = this.CreateBlankDotCell("Blank" + this.m_BlankNum.ToString(), 0f, 1f);
            cell.CellStyle.BorderSide = CellBorderSide.None;
            this.m_BlankNum++;
            cell.Partner = "BuCode";
            column.Cells.Add(cell);

            cell = JournalCommonTools.CreateBodyCell_MgrCode("MgrCode", 0f, 0f);
            // Editable cells take EditMode from CanInput at build time, so in basis mode the
            // MgrCode, BuCode, KmkCode, HojoCode, CyuCode, ShoCode and both ratio cells are
            // read-only.
            cell.EditMode = this.CanInput;
            column.Cells.Add(cell);

            cell = JournalCommonTools.CreateBodyCell_MgrText("MgrName", buTextLeft, 0f);
            cell.TextWidth = 0f;
            column.Cells.Add(cell);

            cell = JournalCommonTools.CreateBodyCell_BuCode("BuCode", 0f, 1f, this.Controller.Comp.BuCodeLength);
            cell.EditMode = this.CanInput;
            cell.Partner = "MgrCode";
            column.Cells.Add(cell);

            cell = JournalCommonTools.CreateBodyCell_BuText("BuName", buTextLeft, 1f);
            cell.Partner = "BuCode";
            cell.TextWidth = 0f;
            column.Cells.Add(cell);

            if (this.SelectedSource == null || this.SelectedSource.AllocationBasis == AllocationBasis.Manual)
            {
                cell = this.CreateBodyCell_RateChangedCellStyle(ControlTextDefine.GetRateCellBuText(isBuManage), destinationKmkWidth, 0f, 2f);
                column.Cells.Add(cell);

                cell = JournalCommonTools.CreateBodyCell_Rate("RatioBu", destinationKmkWidth, 2f);
                cell.EditMode = this.CanInput;
                cell.AllowMinus = true;
                cell.MinusLimitLength = 11;
                cell.CellStyle.Border = BorderStyle.FixedSingle;
                cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Bottom;
                // RatioBu starts at destinationKmkWidth and runs to the column's right edge. With
                // widths 34 and 21 it spans 21 to 34, so it is 13 wide.
                cell.TextWidth = destinationWidth - destinationKmkWidth;
                column.Cells.Add(cell);
            }
            else
            {
                cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + this.m_BlankNum.ToString(), 0f, 2f);
                this.m_BlankNum++;
                cell.CellStyle.Border = BorderStyle.FixedSingle;
                cell.TextHeight = 1f;
                column.Cells.Add(cell);
            }

            this.Table.BodyColumns.Add(column);

            // 按分先（科目・補助・細目）
            column = new TormetoColumn("AllocationDestinationKmk", destinationKmkWidth);
            // Matches the resizable header column of the same name.
            column.CanResize = true;

            cell = this.CreateBlankDotCell("Blank" + this.m_BlankNum.ToString(), 0f, 0f);
            this.m_BlankNum++;
            cell.Partner = "KmkCode";
            cell.CellStyle.BorderSide = CellBorderSide.Top;
            column.Cells.Add(cell);

            cell = this.CreateBlankDotCell("Blank" + this.m_BlankNum.ToString(), 0f, 1f);
            this.m_BlankNum++;
            cell.Partner = "HojoCode";
            cell.CellStyle.BorderSide = CellBorderSide.Top;
            column.Cells.Add(cell);

            cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + this.m_BlankNum.ToString(), 0f, 2f);
            this.m_BlankNum++;
            cell.Partner = "ShoCode";
            cell.CellStyle.BorderSide = CellBorderSide.Top;
            column.Cells.Add(cell);

            cell = JournalCommonTools.CreateBodyCell_KmkCode("KmkCode", 0f, 0f, this.Controller.Comp.KmkCodeLength, this.Controller.Comp.KmkCodeFillZero);
            cell.EditMode = this.CanInput;
            // The Partner chosen here uses the same test that decided whether RatioBu was created,
            // so KmkCode always names a cell that exists: RatioBu when it was built, BuCode
            // otherwise.
            if (this.SelectedSource == null || this.SelectedSource.AllocationBasis == AllocationBasis.Manual)
            {
                cell.Partner = "RatioBu";
            }
            else
            {
                cell.Partner = "BuCode";
            }
            column.Cells.Add(cell);

            cell = JournalCommonTools.CreateBodyCell_KmkText("KmkText", kmkTextLeft, 0f);
            cell.Partner = "KmkCode";
            column.Cells.Add(cell);

            cell = JournalCommonTools.CreateBodyCell_HojoCode("HojoCode", 0f, 1f, this.Controller.Comp.HojoCodeLength, this.Controller.Comp.HojoCodeFillZero);
            cell.EditMode = this.CanInput;
            cell.Partner = "CyuCode";
            column.Cells.Add(cell);

            cell = JournalCommonTools.CreateBodyCell_CyuCode("CyuCode", 0f, 1f, this.Controller.Comp.CyuCodeLength, this.Controller.Comp.CyuCodeFillZero);
            cell.EditMode = this.CanInput;
            cell.Partner = "KmkCode";
            column.Cells.Add(cell);

            cell = JournalCommonTools.CreateBodyCell_HojoText("HojoText", kmkTextLeft, 1f);
            cell.Partner = "HojoCode";
            column.Cells.Add(cell);

            cell = JournalCommonTools.CreateBodyCell_ShoCode("ShoCode", 0f, 2f, this.Controller.Comp.ShoCodeLength, this.Controller.Comp.ShoCodeFillZero);
            cell.EditMode = this.CanInput;
            cell.Partner = "HojoCode";
            column.Cells.Add(cell);

            cell = JournalCommonTools.CreateBodyCell_ShoText("ShoText", kmkTextLeft, 2f);
            cell.Partner = "ShoCode";
            column.Cells.Add(cell);

            this.Table.BodyColumns.Add(column);

            // 比率
            float ratioWidth = 17f;
            column = new TormetoColumn("Ratio", ratioWidth);

            cell = JournalCommonTools.CreateBodyCell_Rate("RatioKmk", 0f, 0f);
            cell.EditMode = this.CanInput;
            cell.AllowMinus = true;
            cell.LimitLength = 4;
            cell.MinusLimitLength = 3;
            cell.Partner = "ShoCode";
            column.Cells.Add(cell);

            // This test is narrower than the RatioBu test: a null source still gets RatioBu, but
            // the bracket, percent mark and Percent cells appear only for a non-null Manual
            // source.
            if (this.SelectedSource != null && this.SelectedSource.AllocationBasis == AllocationBasis.Manual)
            {
                float left = ratioWidth - 2f;
                cell = this.CreateBodyCell_Bracket("BracketRight", StringDefine.GetStringBracket(MoneyColumnBracket.Parenthesis, false), left, 1f);
                cell.Partner = "RatioKmk";
                column.Cells.Add(cell);

                left -= CellWidthDefine.ParcentText;
                cell = new TormetoCell("PercentMark", CellType.Text, left, 1f);
                cell.CellStyle.Alignment = StringAlignment.Center;
                cell.CellStyle.LineAlignment = StringAlignment.Center;
                cell.CellStyle.FixText = "%";
                cell.TextWidth = CellWidthDefine.ParcentText;
                cell.TextHeight = 1f;
                cell.Partner = "RatioKmk";
                column.Cells.Add(cell);

                left -= 6f;
                cell = JournalCommonTools.CreateBodyCell_Percent("Percent", left, 1f);
                cell.AllowMinus = true;
                cell.MinusLimitLength = 2;
                cell.Partner = "RatioKmk";
                column.Cells.Add(cell);

                left -= 2f;
                cell = this.CreateBodyCell_Bracket("BracketLeft", StringDefine.GetStringBracket(MoneyColumnBracket.Parenthesis, true), left, 1f);
                cell.Partner = "RatioKmk";
                column.Cells.Add(cell);
            }

            // A trailing blank is added to the Ratio column in every case, and it also advances
            // the blank counter.
            cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + this.m_BlankNum.ToString(), 0f, 0f);
            this.m_BlankNum++;
            cell.Partner = "RatioKmk";
            column.Cells.Add(cell);

            this.Table.BodyColumns.Add(column);
        }
        #endregion
    }
}
