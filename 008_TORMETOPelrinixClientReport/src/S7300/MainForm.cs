/*
 * Shows a payables and unpaid-expenses ledger for one payee at a time, and lets the user stamp
 * detail rows as paid. Condition controls feed RetrieveFormItemValues and the ReportController.
 * When a run finishes, ViewCompleted hands the first payee of the result to UpdateViewData. That
 * method keeps only that payee's rows in m_DisplayEntity. The grid then asks for each cell through
 * ViewMain_DemandCellData, which fills the fixed cells itself and passes the rest to
 * SetCellDataHinmei or SetCellDataDenpyo by layout. The flag m_IsKeshikomi drives the clearing
 * mode, its toolbar image, the cursor handlers and ShiharaiKeshikomi.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Controls;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.Client.Report.Properties;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.UITools;
using TORMETO.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.S7300
{
    /// <summary>
    /// 買掛金・未払金元帳 画面クラス
    /// </summary>
    public partial class MainForm : PelrinixReportViewFormBase
    {
        /// <summary>明細保存用</summary>
        private List<BES7300> m_DisplayEntity = new List<BES7300>();
        /// <summary>
        /// First line of the payee name shown in LabelRmsMei. It is filled from the payee lookup,
        /// from the reference dialog or from the first display row, and ClearHead empties it.
        /// SetShiharaisakiMei always reads both fields, so set them before calling it.
        /// </summary>
        private string m_DispShiharaisakiMei1 = string.Empty;
        /// <summary>
        /// Second line of the payee name. When it is null or empty, SetShiharaisakiMei shows only
        /// the first line, with no line break after it.
        /// </summary>
        private string m_DispShiharaisakiMei2 = string.Empty;
        /// <summary>スタンプ 済OFFイメージ表示</summary>
        readonly Image ImageKeshikomiEnd = null;
        /// <summary>スタンプ 済ONイメージ表示</summary>
        readonly Image ImageKeshikomiStart = null;
        /// <summary>カーソル消込</summary>
        private Cursor m_KeshikomiCursor = System.Windows.Forms.Cursors.Default;
        /// <summary>支払消込中フラグ</summary>
        private bool m_IsKeshikomi;
        /// <summary>
        /// Text written into the ShiharaiSumi cell of a row whose flag is On. Both the on-demand
        /// cell fill and UpdateKeshikomiView use this constant, so a row looks the same after a
        /// redraw as it did right after a toggle.
        /// </summary>
        private const string SumiMark = "済";
        /// <summary>部門ロックフラグ</summary>
        private bool m_IsBumonLock = false;
        /// <summary>起動時のみの拡大表示実行フラグ</summary>
        private bool m_IsZoomOnLoad = false;
        /// <summary>
        /// Starts as a default instance. OnLoad replaces it with the stored profile, and Shift+F8
        /// in ProcessDialogKey edits and saves it. ExecuteZoom and ClientInfo_NotifyUpdate read
        /// AlwaysOpenInNewWindow from it to choose how a detail program is launched and whether the
        /// form comes forward.
        /// </summary>
        private ZoomSetting m_ZoomSetting = new ZoomSetting();

        /// <summary>
        /// Validate完了の有無
        /// </summary>
        private bool m_IsValidate
        {
            // Set by ProcessDialogKey: true for forward moves (Tab, Enter, Right, Down) and false
            // for backward ones. CodeSetRms_Enter and every path through the validating handler
            // clear it. When true, CodeSetRms_CodeTextValidating2 rejects an empty or unknown code
            // and cancels. When false, it quietly restores the previous code instead.
            get;
            set;
        }

        /// <summary>
        /// Casts the base document to this report's ViewDocument type. If the base held a document
        /// of another type, the cast would throw InvalidCastException rather than return null.
        /// </summary>
        internal ViewDocument ViewDocument
        {
            get { return (ViewDocument)base.ViewDocument; }
        }

        /// <summary>
        /// 印刷コントローラ
        /// </summary>
        internal ReportController ReportController
        {
            // Casts the base controller so the report-specific members (CurrentCondition,
            // GetShiharaisaki, ShiharaiKeshikomi and so on) can be reached.
            get { return (ReportController)base.ReportController; }
            // Stores through the base property, so base-class code and this form work against the
            // same controller instance.
            set { base.ReportController = value; }
        }

        /// <summary>
        /// 消込用カーソル
        /// </summary>
        private Cursor KeshikomiCursor
        {
            get
            {
                // The first read creates the Cursor and keeps it in m_KeshikomiCursor, which
                // ViewMain_MouseSuspendEnd compares by reference.
                if (m_KeshikomiCursor == System.Windows.Forms.Cursors.Default)
                {
                    m_KeshikomiCursor = new Cursor(Resources.Cursor_Stamp消.Handle);
                }
                return m_KeshikomiCursor;
            }
        }

        /// <summary>
        /// MainForm
        /// </summary>
        public MainForm()
        {
            // Must come first. RangeDateYMD and CodeSetRms are created inside InitializeComponent,
            // and the handlers attached below would otherwise hit null references.
            InitializeComponent();

            // The readonly image fields can only be assigned in the constructor. Both are loaded
            // before AddCommand, which puts ImageKeshikomiStart on the new clearing toolbar
            // button.
            ImageKeshikomiStart = (Image)new ComponentResourceManager(typeof(Resources)).GetObject("Stamp_消");
            // Image shown on the clearing button while the mode is on. KeshikomiStart and
            // KeshikomiEnd swap between this image and the start image.
            ImageKeshikomiEnd = (Image)new ComponentResourceManager(typeof(Resources)).GetObject("Stamp_スタンプなし");
            // Inserts the extra menu and toolbar items. It has to run after the images load and
            // before any OnUpdateCommandUI pass, so that CommandSelectMode and CommandKeshikomi
            // already have items bound to them.
            AddCommand();

            // The designer part declares components as null and does not create it. The container
            // is made here so the ReportController always gets a non-null one, and the designer's
            // Dispose disposes it with the form.
            if (components == null)
            {
                components = new Container();
            }
            // Everything after this line, including the NotifyUpdate subscription, reads the
            // controller, so it must be created before those hooks.
            ReportController = new ReportController(this, components);

            // 集計時間
            this.RangeDateYMD.DateChangedFrom += new EventHandler(this.ReCalcValue_Changed);
            // Both ends of the period raise the same recalculation handler, just as a payee code
            // change does through CodeSetRms_CodeTextChanged.
            this.RangeDateYMD.DateChangedTo += new EventHandler(this.ReCalcValue_Changed);

            //カーソル消込対応
            this.PelrinixInquiryTable.ViewMain.MouseLeave += Control_MouseSuspendStart;
            // MouseMove on the grid uses a grid-specific handler instead of
            // Control_MouseSuspendEnd. It keeps the column-resize cursor and the plain cursor over
            // the header while clearing mode shows the stamp elsewhere.
            this.PelrinixInquiryTable.ViewMain.MouseMove += ViewMain_MouseSuspendEnd;
            // A right click on the grid reaches Control_MouseUp, which leaves clearing mode. This
            // is the same handler the designer attaches to the panels and condition controls.
            this.PelrinixInquiryTable.ViewMain.MouseUp += Control_MouseUp;

            // 起動したのを取得する
            ReportController.ClientInfo.NotifyUpdate += ClientInfo_NotifyUpdate;
        }

        /// <summary>
        /// コマンドアイテムに値を追加
        /// </summary>
        private void AddCommand()
        {
            // 表示名を成型
            this.EditItemPrevious.Text = "前支払先(&B)";
            // Each of the four surfaces for previous and next (edit menu, toolbar, function key
            // bar, context menu) gets a payee label. Only the menu entries carry the (&B) and (&F)
            // mnemonics.
            this.ToolItemPrevious.Text = "前支払先";
            this.FunctionPrevious.Text = "前支払先";
            this.ContextPrevious.Text = "前支払先(&B)";
            this.EditItemNext.Text = "次支払先(&F)";
            this.ToolItemNext.Text = "次支払先";
            this.FunctionNext.Text = "次支払先";
            this.ContextNext.Text = "次支払先(&F)";

            //編集メニュー
            ToolStripMenuItem editItem = new ToolStripMenuItem()
            {
                Name = "EditItemSelectMode",
                ShortcutKeys = Keys.F6,
                Text = "照会切替(&D)"
            };
            // Binding the menu item to CommandSelectMode makes it share one command with the
            // toolbar button below and with FunctionSelectMode from the designer. OnCommand and
            // OnUpdateCommandUI test that command by reference.
            CommandManager.SetCommandItem(editItem, this.CommandSelectMode);
            // Math.Min keeps the index within Count, because ToolStripItemCollection.Insert throws
            // ArgumentOutOfRangeException past the end. With only one item in the menu, the new
            // item goes in at index 1, the end.
            this.EditMenu.DropDownItems.Insert(Math.Min(2, this.EditMenu.DropDownItems.Count), editItem);

            //ツールバー
            ToolStripButton tb = new ToolStripButton()
            {
                Image = (Image)new ComponentResourceManager(typeof(Resources)).GetObject("ToolItemSyokaiKirikae"),
                ImageTransparentColor = Color.Magenta,
                Name = "ToolItemSelectMode",
                ImageScaling = ToolStripItemImageScaling.None,
                Text = "照会切替",
                TextImageRelation = TextImageRelation.ImageAboveText
            };
            // The toolbar button is bound to the same command as the F6 menu item, so both toggle
            // the select mode and are enabled or disabled together.
            CommandManager.SetCommandItem(tb, this.CommandSelectMode);
            // Same clamping as for the menu. A toolbar with four items gets the button appended at
            // index 4 instead of failing at 7.
            this.ToolBar.Items.Insert(Math.Min(7, this.ToolBar.Items.Count), tb);

            //編集メニュー
            this.EditMenu.DropDownItems.Insert(Math.Min(15, this.EditMenu.DropDownItems.Count), new ToolStripSeparator()
            {
                Name = "KeshikomiSeparator"
            });

            // Reuses the editItem variable for the clearing menu entry. It has no shortcut key, so
            // it is reached only through the menu, the toolbar or a command binding.
            editItem = new ToolStripMenuItem()
            {
                Name = "EditItemKeshikomi",
                ShortcutKeys = Keys.None,
                Text = "支払消込(&K)"
            };
            // Binds the entry to CommandKeshikomi. OnCommand then toggles clearing mode, and
            // OnUpdateCommandUI enables it only in the item layout with data shown and no
            // department lock.
            CommandManager.SetCommandItem(editItem, this.CommandKeshikomi);
            // The separator went in at min(15, Count) and this entry goes in at min(16, Count), so
            // the two stay next to each other. With 10 items, the separator lands at 10 and the
            // entry at 11.
            this.EditMenu.DropDownItems.Insert(Math.Min(16, this.EditMenu.DropDownItems.Count), editItem);

            // A separator and button pair uses the same clamping idea as the menu: separator at
            // min(17, Count), button at min(18, Count).
            this.ToolBar.Items.Insert(Math.Min(17, this.ToolBar.Items.Count), new ToolStripSeparator()
            {
                Name = "KeshikomiSeparator"
            });

            // KeshikomiStart and KeshikomiEnd look the button up by the name ToolItemKeshikomi.
            // Renaming it would make their Find(...).First() calls throw.
            tb = new ToolStripButton()
            {
                Image = ImageKeshikomiStart,
                ImageTransparentColor = Color.Magenta,
                Name = "ToolItemKeshikomi",
                ImageScaling = ToolStripItemImageScaling.None,
                Text = "支払消込",
                TextImageRelation = TextImageRelation.ImageAboveText
            };
            // Bound to CommandKeshikomi, so the toolbar button and menu entry share enabled state
            // and both toggle clearing mode.
            CommandManager.SetCommandItem(tb, this.CommandKeshikomi);

            // Inserted last, so its clamped index is worked out after the separator has already
            // raised the toolbar's Count.
            this.ToolBar.Items.Insert(Math.Min(18, this.ToolBar.Items.Count), tb);
        }

        /// <summary>
        /// コマンドが選択された場合の処理
        /// </summary>
        /// <param name="commandItem"></param>
        protected override void OnCommand(TormetoCommandItem commandItem)
        {
            // Commands are compared by reference with the designer-created items. A copied or
            // recreated item would not match and would go to base.OnCommand instead.
            if (commandItem == this.CommandSelectMode)
            {
                // The mode toggles between two values. Any value other than Hinmei, not just
                // Torihikisaki, becomes Hinmei on the next press.
                if (this.ReportController.CurrentCondition.SelectMode == BES7300.SelectModeType.Hinmei)
                {
                    this.ReportController.CurrentCondition.SelectMode = BES7300.SelectModeType.Torihikisaki;
                }
                else
                {
                    this.ReportController.CurrentCondition.SelectMode = BES7300.SelectModeType.Hinmei;
                }
                // UpdateGamen clears the payee, enables or disables the code box for the new mode,
                // moves focus and turns previous/next off. Only after that is the grid emptied.
                this.UpdateGamen();

                // 画面をクリアする
                this.ClearView(false);
                // Returning here keeps the base handler from also acting on this command.
                return;
            }

            // The clearing command is a toggle. The current m_IsKeshikomi value alone decides
            // whether the mode starts or ends.
            if (commandItem == CommandKeshikomi)
            {
                if (m_IsKeshikomi)
                {
                    KeshikomiEnd();
                }
                else
                {
                    KeshikomiStart();
                }
                return;
            }
            // Commands not handled above, including zoom and previous/next, go to the base form.
            base.OnCommand(commandItem);
        }

        /// <summary>
        /// 各コマンドアイテムの状態変更イベント
        /// </summary>
        /// <param name="commandItem">コマンドアイテム</param>
        protected override void OnUpdateCommandUI(TormetoCommandItem commandItem)
        {
            // When the form was launched generally, this branch sets nothing and does not call the
            // base, so the select-mode item keeps its current Enabled value. Only a launch from
            // another program disables it.
            if (commandItem == this.CommandSelectMode)
            {
                // 個別起動かどうか
                if (!ClTool.IsGenerallyLaunched(this.ReportController.ClientInfo))
                {
                    commandItem.Enabled = false;
                    return;
                }
            }
            else if (commandItem == this.CommandKeshikomi)
            {
                // Leaves the item's state unchanged if either the grid or the controller is not
                // there yet.
                if ((this.PelrinixInquiryTable == null) || (this.ReportController == null)) return;

                // All three must hold: rows are displayed, the layout is the item-name one, and
                // the first displayed row's payee was not locked by department (set in
                // UpdateViewData).
                if (this.IsDisplayData() && (this.ReportController.CurrentCondition.MeisaiSyoshiki == MeisaiSyoshikiType.Hinmei) && !m_IsBumonLock)
                {
                    commandItem.Enabled = true;
                }
                else
                {
                    commandItem.Enabled = false;
                }
                return;
            }
            else if (commandItem == this.CommandZoom)
            {
                // Zoom is disabled for the whole of clearing mode. GetZoomEnabled refuses it as
                // well, so the mode blocks both the command state and the action.
                if (m_IsKeshikomi)
                {
                    commandItem.Enabled = false;
                    return;
                }
                else
                {
                    base.OnUpdateCommandUI(commandItem);
                }
            }
            else
            {
                base.OnUpdateCommandUI(commandItem);
            }
        }

        /// <summary>
        /// ロード時の処理
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // The base load runs first, so the controller's SysInfo and input settings are ready
            // before they are copied into the controls below.
            base.OnLoad(e);

            //集計時間
            this.RangeDateYMD.CalendarStyle = ReportController.SysInfo.Nengo;
            // The date range takes its era style and first focused field from controller settings,
            // not from the designer.
            this.RangeDateYMD.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;

            // The code length comes from system settings at run time, on top of the designer's
            // MaxCodeLength of 15.
            this.CodeSetRms.LimitLength = this.ReportController.SysInfo.ShireKeta;
            this.CodeSetRms.ImeMode = this.ReportController.KomokuItemImeMode.ShiresakiCode;
            // The code and name are cleared before either launch path fills them. If the form
            // closes early, nothing from the designer text is left on it.
            this.CodeSetRms.CodeText = string.Empty;
            this.LabelRmsMei.Text = string.Empty;

            // A launch from another program is expected to pass a BES7300Condition in
            // InvocationState, and the ledger is shown for it without user input.
            if (!ClTool.IsGenerallyLaunched(this.ReportController.ClientInfo))
            {
                // 検索条件をもとに元帳表示を行う
                object obj = this.ReportController.ClientInfo.InvocationState;
                // The type test uses GetType equality, so a subclass of BES7300Condition is
                // rejected as well. A null or wrong state notifies the source program with a null
                // payload before the form closes.
                if ((obj == null) || obj.GetType() != typeof(BES7300Condition))
                {
                    // 該当するマスタが無いメッセージを出して終了
                    // 起動したが対象データなしの通知を出す
                    this.ReportController.ClientInfo.UpdateMultipleClients(
                        new string[] { this.ReportController.ClientInfo.SourceProgramId ?? string.Empty }, null);

                    // Closing from OnLoad ends the form. The return skips the zoom-setting load
                    // and the rest of the setup.
                    this.Close();
                    return;
                }
                BES7300Condition moveCondition = obj as BES7300Condition;
                // The payee code and both ends of the period must be set. A date of 0 on either
                // end is treated like a missing condition and closes the form the same way.
                if (moveCondition.ShiharaisakiCode.IsNullOrEmpty() || moveCondition.CalcDateFrom == 0 || moveCondition.CalcDateTo == 0)
                {
                    // 該当するマスタが無いメッセージを出して終了
                    // 起動したが対象データなしの通知を出す
                    this.ReportController.ClientInfo.UpdateMultipleClients(
                        new string[] { this.ReportController.ClientInfo.SourceProgramId ?? string.Empty }, null);

                    this.Close();
                    return;
                }

                // 指定支払先取得
                m_IsZoomOnLoad = true;
                // m_IsZoomOnLoad is true only around this lookup. OnShown skips both showing and
                // the first recalculation while it is set.
                BES7300RMSInfo shiharaisake = ReportController.GetShiharaisaki(moveCondition.ShiharaisakiCode, true);
                m_IsZoomOnLoad = false;

                // A payee code that no longer resolves closes the form after the same null-payload
                // notice to the source program.
                if (shiharaisake == null)
                {
                    // 該当するマスタが無いメッセージを出して終了
                    this.ReportController.ClientInfo.UpdateMultipleClients(
                        new string[] { this.ReportController.ClientInfo.SourceProgramId ?? string.Empty }, null);

                    this.Close();
                    return;
                }
                // Kamoku equal to FlId.IdZero picks condition 0, and any other value picks
                // condition 1. TitleNo on the next line follows the same rule.
                this.ReportController.ConditionCollection[0].SelectedIndex = moveCondition.Kamoku == FlId.IdZero ? 0 : 1;
                this.ReportController.TitleNo = (short)(moveCondition.Kamoku == FlId.IdZero ? 0 : 1);
                // The title is read after the condition index is set, so it belongs to the
                // condition just chosen.
                this.TitleString = this.ReportController.CurrentCondition.Title;

                // A launch from another program always uses payee mode, whatever mode was saved.
                // UpdateGamen below then enables the code box before it is locked again.
                this.ReportController.CurrentCondition.SelectMode = BES7300.SelectModeType.Torihikisaki;
                // 照会対象に合わせて画面の項目を変更
                this.UpdateGamen();
                // ヘッダー項目の名称を変更する
                this.SetHeaderTitle();
                // 画面の項目幅をセットする
                this.SetColWidths();

                //　移動条件から日付を取得する
                this.RangeDateYMD.FromIntDate = moveCondition.CalcDateFrom;
                // The dates are written after UpdateGamen and SetColWidths, so the passed period
                // is what stays on screen.
                this.RangeDateYMD.ToIntDate = moveCondition.CalcDateTo;
                // Writing the code raises CodeTextChanged. In payee mode that calls
                // OnReCalcValueChanged, which disables previous/next.
                this.CodeSetRms.CodeText = moveCondition.ShiharaisakiCode;
                // The code box and the condition controls are then locked, so the passed payee and
                // period cannot be changed on this form.
                this.CodeSetRms.Enabled = false;
                this.ConditionEnabled = false;
            }
            else
            {
                // In a general launch, only the mode-dependent enabling and the initial focus are
                // set. Nothing is shown until the user runs the report.
                this.UpdateGamen();

                // In item mode the code box is disabled, so focus starts on the date range.
                // Otherwise it starts on the payee code.
                if (this.ReportController.CurrentCondition.SelectMode == BES7300.SelectModeType.Hinmei)
                {
                    this.ActiveControl = this.RangeDateYMD;
                }
                else
                {
                    this.ActiveControl = this.CodeSetRms;
                }
            }

            // Reached only when the form was not closed above. Every later zoom decision reads
            // this stored setting.
            m_ZoomSetting = ZoomSettingProfile.GetZoomSetting(this.ReportController.ClientInfo);
        }


        /// <summary>
        /// フォームが表示されたときの処理
        /// </summary>
        /// <param name="e">イベント データ</param>
        protected override void OnShown(EventArgs e)
        {
            // 個別起動でなければ
            if (!ClTool.IsGenerallyLaunched(this.ReportController.ClientInfo))
            {
                // 初期の拡大表示による起動の場合は
                if (m_IsZoomOnLoad)
                {
                    // 画面を表示しない
                    return;
                }
                else
                {
                    // After a launch from another program, the form calls OnEditRecalc as soon as
                    // it appears, so the ledger for the passed condition is built without the user
                    // doing anything.
                    base.OnShown(e);
                    OnEditRecalc();
                }
            }
            else
            {
                // A general launch only shows the form and waits for the user to run the report.
                base.OnShown(e);
            }
        }

        #region 支払先

        /// <summary>
        /// 支払先検索ボタンクリック処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント発生時の状態</param>
        private void CodeSetRms_ClickReferButton2(object sender, CancelEventArgs e)
        {
            // Opens the payee reference dialog next to the reference button. The dialog starts
            // from the code now in the box and is limited to payees the user's department rights
            // allow.
            PelrinixRefResult<BESakuinRms> result = new PelrinixRefController(this.ReportController.SysInfo, this.ReportController.ClientInfo)
                .ShowRms(this, this.CodeSetRms.ReferButton, SakuinMasterTypeRms.Shiharaisaki,
                0, OnOffType.Off, CodeSetRms.CodeText, BumonOutputType.OnlyKengen);
            // A cancelled dialog or one with no selection sets e.Cancel. Choosing the payee that
            // is already current changes nothing and is not cancelled.
            if (result.DialogStatus != DialogResult.Cancel && result.Target != null)
            {
                // 変更がある場合
                if (this.ReportController.CurrentCondition.ShiharaisakiCode != result.Target.ShiharaisakiCode)
                {
                    // The condition and both name fields are updated before CodeText. The change
                    // event raised by the CodeText write then sees the new code, and
                    // SetShiharaisakiMei shows the new names.
                    this.ReportController.CurrentCondition.ShiharaisakiCode = result.Target.ShiharaisakiCode;
                    this.m_DispShiharaisakiMei1 = result.Target.ShiresakiMei1;
                    this.m_DispShiharaisakiMei2 = result.Target.ShiresakiMei2;
                    CodeSetRms.CodeText = result.Target.ShiharaisakiCode;
                    this.SetShiharaisakiMei();
                }
            }
            else
            {
                // Passes the cancel back to the code control through the event arguments.
                e.Cancel = true;
            }
        }
        /// <summary>
        /// 支払先コード入力チェック
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント発生時の状態</param>
        private void CodeSetRms_CodeTextValidating2(object sender, ValidatingEventArgs e)
        {
            // entity stays null unless a lookup below succeeds. The shared tail uses it to decide
            // whether the condition and names are replaced.
            BES7300RMSInfo entity = null;
            // The typed text is captured once. Later lines overwrite CodeSetRms.CodeText when they
            // restore or normalise the code.
            string shiharaisaki = CodeSetRms.CodeText;

            // 変更がない場合
            if (this.ReportController.CurrentCondition.ShiharaisakiCode == shiharaisaki && !string.IsNullOrEmpty(shiharaisaki))
            {
                // The same non-empty code as the condition means no lookup is done. Only the name
                // is refreshed, and the direction flag is cleared for the next check.
                m_IsValidate = false;
                // 支払先名称を取得し表示する
                this.SetShiharaisakiMei();
                return;
            }

            // 検索ボタンから入力チェックが来たとき
            if (m_IsValidate)
            {
                // Leaving forward with an empty box shows a message, cancels the focus change, and
                // restores the last valid code and its name.
                if (string.IsNullOrEmpty(shiharaisaki))
                {
                    TormetoMessageBox.ShowExclamation(this, string.Format("{0}を入力してください。", "支払先コード"), this.ReportController.Title);
                    // Cancelling keeps focus in the code box, so the user cannot move forward past
                    // an empty payee.
                    e.Cancel = true;

                    // 変更を戻す
                    CodeSetRms.CodeText = this.ReportController.CurrentCondition.ShiharaisakiCode;
                    // 支払先名称を取得し表示する
                    this.SetShiharaisakiMei();

                    //検証をリセットする
                    m_IsValidate = false;
                    // Returns before the shared tail, which would otherwise write the condition
                    // code back a second time.
                    return;
                }
                // Tabキーの移動したときにカーソルの位置がおかしくなるのでコードを検索する
                entity = this.ReportController.GetShiharaisaki(shiharaisaki, true);
                // An unknown code on a forward move cancels and restores. No message box is raised
                // here. The lookup is called with true, the same value CheckShiharaisaki passes as
                // showMessage.
                if (entity == null)
                {
                    e.Cancel = true;
                    // 変更を戻す
                    CodeSetRms.CodeText = this.ReportController.CurrentCondition.ShiharaisakiCode;
                    // 支払先名称を取得し表示する
                    this.SetShiharaisakiMei();
                    //検証をリセットする
                    m_IsValidate = false;
                    // The restored code and the cleared flag are already in place, so the shared
                    // tail is skipped.
                    return;
                }
            }
            else
            {
                // On a backward move or mouse-driven validation, the lookup is called with false
                // and the event is never cancelled. Focus can leave even when the code is unknown.
                entity = this.ReportController.GetShiharaisaki(shiharaisaki, false);
                // On a failed lookup the box is put back to the condition's code. The shared tail
                // writes the same value again and refreshes the name.
                if (entity == null)
                {
                    // 検索用のコードが切り捨てられている場合があるのでコードテキストを元に戻す
                    CodeSetRms.CodeText = this.ReportController.CurrentCondition.ShiharaisakiCode;
                }
            }
            // Only a successful lookup changes the condition. The stored code is the entity's, not
            // the typed text, so the box always ends up showing the code the lookup returned.
            if (entity != null)
            {
                // The condition code and both name lines come from the same entity, so
                // SetShiharaisakiMei below matches the code that is shown.
                this.ReportController.CurrentCondition.ShiharaisakiCode = entity.ShiharaisakiCode;
                this.m_DispShiharaisakiMei1 = entity.ShiresakiMei1;
                this.m_DispShiharaisakiMei2 = entity.ShiresakiMei2;
            }
            // コード欄には常に支払先コードを表示させる
            CodeSetRms.CodeText = this.ReportController.CurrentCondition.ShiharaisakiCode;

            // 支払先名称を取得し表示する
            this.SetShiharaisakiMei();

            //検証をリセットする
            m_IsValidate = false;
        }

        /// <summary>
        /// 支払先コードTextChange
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント発生時の状態</param>
        private void CodeSetRms_CodeTextChanged(object sender, EventArgs e)
        {
            // 支払先を指定して照会している場合のみ再計算対象とする
            if (this.ReportController.CurrentCondition.SelectMode == BES7300.SelectModeType.Torihikisaki)
            {
                // Only payee mode marks the result as stale. In item mode UpdateViewData writes
                // this box itself, and a recalculation there would clear the header and disable
                // previous/next.
                this.OnReCalcValueChanged();
            }
        }

        /// <summary>
        /// 支払先コード欄にフォーカスが来た時
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント発生時の状態</param>
        private void CodeSetRms_Enter(object sender, EventArgs e)
        {
            // Enterが来たらフラグを初期化
            m_IsValidate = false;
        }

        #endregion

        /// <summary>
        /// フォームコンポーネントに値を設定する
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            //集計期間
            this.RangeDateYMD.FromIntDate = this.ReportController.CurrentCondition.CalcDateFrom;
            // Copies the stored period into the range control, then resets the name column header
            // for the current layout.
            this.RangeDateYMD.ToIntDate = this.ReportController.CurrentCondition.CalcDateTo;

            //ヘッダータイトルセット
            this.SetHeaderTitle();

        }

        /// <summary>
        /// フォームコンポーネントから値を取得する
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            //集計期間
            this.ReportController.CurrentCondition.CalcDateFrom = this.RangeDateYMD.FromIntDate;
            // The period is read back from the range control exactly as shown.
            // RetrieveFormItemValues does no checking, so callers validate first.
            this.ReportController.CurrentCondition.CalcDateTo = this.RangeDateYMD.ToIntDate;

            //支払先コード
            this.ReportController.CurrentCondition.ShiharaisakiCode = this.CodeSetRms.CodeText;

            //補正表示
            this.ReportController.CurrentCondition.ExecDisplay = BES7300.ExecDisplayType.Hosei;
        }

        /// <summary>
        /// ビュー初期化
        /// </summary>
        protected override void InitializeView()
        {
            // レポート特有の設定をコントロールから取得する
            base.InitializeView();

            // 可変項目の幅を固定項目の幅に加える
            float hidukeWidth = 0;
            // The three widths start at 0. Any column missing from KomokuColumnList gives a
            // zero-width cell in the fixed column.
            float denpyoNoWidth = 0;
            float meisyoWidth = 0;
            // Collects the saved widths of the cells that share the fixed column. The name cell
            // takes SyohinMei in the item layout and Tekiyomei in the slip layout, so only one of
            // those two is used.
            foreach (KomokuItem item in this.ReportController.KomokuColumnList)
            {
                if (item.Name == "HizukeRaikan")
                {
                    hidukeWidth = item.ColumnWidth;
                }
                else if (item.Name == "DenpyoNo")
                {
                    denpyoNoWidth = item.ColumnWidth;
                }
                else if ((item.Name == "SyohinMei") && (this.ReportController.CurrentCondition.MeisaiSyoshiki == MeisaiSyoshikiType.Hinmei))
                {
                    meisyoWidth = item.ColumnWidth;
                }
                else if ((item.Name == "Tekiyomei") && (this.ReportController.CurrentCondition.MeisaiSyoshiki == MeisaiSyoshikiType.Denpyo))
                {
                    meisyoWidth = item.ColumnWidth;
                }
            }

            // ツリーは表示しない
            this.PelrinixInquiryTable.TreeViewVisible = false;

            #region ビュー見出し行
            // The fixed column holds date, slip number and name cells placed side by side. Each
            // cell's X position is the sum of the widths before it.
            TormetoColumn column = null;
            TormetoCell Cell = null;
            // 伝票ヘッダー部
            column = new TormetoColumn("KoteiColumn");

            // 年月日
            Cell = CreateCellFixText(
                "HizukeRaikan",
                "年月日");
            // Date, slip number and name sit at cumulative offsets. With widths 80, 60 and 200,
            // they start at X = 0, 80 and 140.
            Cell.TextLocation = new PointF(0, 0);
            Cell.TextWidth = hidukeWidth;
            column.Cells.Add(Cell);

            // 伝票No
            Cell = CreateCellFixText(
                "DenpyoNo",
                "伝票No");
            Cell.TextLocation = new PointF(hidukeWidth, 0);
            Cell.TextWidth = denpyoNoWidth;
            column.Cells.Add(Cell);

            // 名称
            Cell = CreateCellFixText(
                "MeisyoCell",
                string.Empty);
            // The name header starts empty. SetHeaderTitle later fills it with the item or summary
            // caption for the current layout.
            Cell.TextLocation = new PointF(hidukeWidth + denpyoNoWidth, 0);
            Cell.TextWidth = meisyoWidth;
            column.Cells.Add(Cell);

            // Head columns are added in the order they appear on screen. SetColWidths and
            // PutColWidths find them by name, not by position.
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            // 仕入高
            column = new TormetoColumn("ColShiredaka");
            // Each further column is named Col plus its cell name. SetColWidths hides a column by
            // setting the width of that name to 0.
            Cell = CreateCellFixText(
                "Shiredaka",
                "仕入高");
            column.Cells.Add(Cell);

            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            // 消費税等
            column = new TormetoColumn("ColSyohizei");
            Cell = CreateCellFixText(
                "Syohizei",
                "消費税等");
            column.Cells.Add(Cell);

            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            // 経過
            column = new TormetoColumn("ColDenpyoTransitionalMeasures");
            // There are two transitional-measure columns, one per layout. SetColWidths keeps at
            // most one of them visible.
            Cell = CreateCellFixText(
                "DenpyoTransitionalMeasures",
                "経過");
            column.Cells.Add(Cell);

            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            // 支払額
            column = new TormetoColumn("ColShiharaiGaku");
            Cell = CreateCellFixText(
                "ShiharaiGaku",
                "支払額");
            column.Cells.Add(Cell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            //数量
            column = new TormetoColumn("ColSuryo");
            Cell = CreateCellFixText(
                "Suryo",
                "数量");
            column.Cells.Add(Cell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            //単価
            column = new TormetoColumn("ColTanka");
            Cell = CreateCellFixText(
                "Tanka",
                "単価");
            column.Cells.Add(Cell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            //金額
            column = new TormetoColumn("ColKingaku");
            Cell = CreateCellFixText(
                "Kingaku",
                "金額");
            column.Cells.Add(Cell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            //税率
            column = new TormetoColumn("ColZeiRitsuZeiSyubetsu");
            Cell = CreateCellFixText(
                "ZeiRitsuZeiSyubetsu",
                "税率");
            column.Cells.Add(Cell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            // 経過
            column = new TormetoColumn("ColHinmeiTransitionalMeasures");
            Cell = CreateCellFixText(
                "HinmeiTransitionalMeasures",
                "経過");
            column.Cells.Add(Cell);

            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            //済
            column = new TormetoColumn("ColShiharaiSumi");
            Cell = CreateCellFixText(
                "ShiharaiSumi",
                "済");
            column.Cells.Add(Cell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            //残高
            column = new TormetoColumn("ColZandaka");
            Cell = CreateCellFixText(
                "Zandaka",
                "残高");
            column.Cells.Add(Cell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            //入数
            column = new TormetoColumn("ColIrisu");
            // These headers take their text from system settings instead of fixed literals.
            Cell = CreateCellFixText(
                "Irisu",
                this.ReportController.SysInfo.IrisuMei);
            column.Cells.Add(Cell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            //箱数
            column = new TormetoColumn("ColHakosu");
            Cell = CreateCellFixText(
                "Hakosu",
                this.ReportController.SysInfo.HakosuMei);
            column.Cells.Add(Cell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            //単位
            column = new TormetoColumn("ColTani");
            Cell = CreateCellFixText(
                "Tani",
                this.ReportController.SysInfo.TaniMei);
            column.Cells.Add(Cell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            //備考名称					
            column = new TormetoColumn("ColSyohinMei2");
            Cell = CreateCellFixText(
                "SyohinMei2",
                this.ReportController.SysInfo.SyohinMei2Mei);
            column.Cells.Add(Cell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            //規格
            column = new TormetoColumn("ColKikaku");
            Cell = CreateCellFixText(
                "Kikaku",
                this.ReportController.SysInfo.KikakuMei);
            column.Cells.Add(Cell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            //色別
            column = new TormetoColumn("ColColor");
            Cell = CreateCellFixText(
                "Color",
                this.ReportController.SysInfo.ColorMei);
            column.Cells.Add(Cell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            //サイズ
            column = new TormetoColumn("ColSize");
            Cell = CreateCellFixText(
                "Size",
                this.ReportController.SysInfo.SizeMei);
            column.Cells.Add(Cell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            //備考
            column = new TormetoColumn("ColBiko");
            Cell = CreateCellFixText(
                "Biko",
                "備考");
            column.Cells.Add(Cell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            // The header row gets its resize behaviour before the body row is built.
            this.SetUserResize(PelrinixInquiryTable.ViewMain.HeadColumns);
            #endregion

            #region ビューボディー行
            // 伝票ヘッダー部
            column = new TormetoColumn("KoteiColumn");

            // 年月日
            Cell = CreateCellText(
                "HizukeRaikan",
                StringAlignment.Far);
            // Body cells use the same X offsets and widths as the header cells. That keeps each
            // value under its caption.
            Cell.TextLocation = new PointF(0, 0);
            Cell.TextWidth = hidukeWidth;
            column.Cells.Add(Cell);

            // 伝票No
            Cell = CreateCellText(
                "DenpyoNo",
                StringAlignment.Far);
            Cell.TextLocation = new PointF(hidukeWidth, 0);
            Cell.TextWidth = denpyoNoWidth;
            column.Cells.Add(Cell);

            // 名称
            Cell = CreateCellText(
                "MeisyoCell");
            // The name cell in the body is left-aligned by default, while the date and slip number
            // are right-aligned with StringAlignment.Far.
            Cell.TextLocation = new PointF(hidukeWidth + denpyoNoWidth, 0);
            Cell.TextWidth = meisyoWidth;
            column.Cells.Add(Cell);

            // 入荷先名称固定用
            Cell = CreateCellText("Key2MeiCell_KOTEI");
            // This cell starts at X = 0 and spans the whole fixed column, on top of the three
            // cells. ViewMain_DemandCellData fills it only on receiving-point name rows, and those
            // rows leave the three cells without borders.
            Cell.TextLocation = new PointF(0, 0);
            // With widths 80, 60 and 200, the spanning cell is 340 wide.
            // ViewMain_ColumnUserResized and SetColWidths keep it equal to the fixed column's
            // total.
            Cell.TextWidth = hidukeWidth + denpyoNoWidth + meisyoWidth;
            column.Cells.Add(Cell);

            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            // 仕入高
            column = new TormetoColumn("ColShiredaka");
            // The columns of the slip layout are numeric cells. The SetCellData methods still pass
            // them formatted strings or dates.
            Cell = CreateCellNumber(
                "Shiredaka");
            column.Cells.Add(Cell);

            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            // 消費税等
            column = new TormetoColumn("ColSyohizei");
            Cell = CreateCellNumber(
                "Syohizei");
            column.Cells.Add(Cell);

            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            // 経過
            column = new TormetoColumn("ColDenpyoTransitionalMeasures");
            Cell = CreateCellText(
                "DenpyoTransitionalMeasures");
            column.Cells.Add(Cell);

            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            // 支払額
            column = new TormetoColumn("ColShiharaiGaku");
            Cell = CreateCellNumber(
                "ShiharaiGaku");
            column.Cells.Add(Cell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            //数量
            column = new TormetoColumn("ColSuryo");
            // Quantity, unit price and amount are text cells aligned right. SetCellDataHinmei may
            // place a date, a mark or a label in them instead of a number.
            Cell = CreateCellText(
                "Suryo", StringAlignment.Far);
            column.Cells.Add(Cell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            //単価
            column = new TormetoColumn("ColTanka");
            Cell = CreateCellText(
                "Tanka", StringAlignment.Far);
            column.Cells.Add(Cell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            //金額
            column = new TormetoColumn("ColKingaku");
            Cell = CreateCellText(
                "Kingaku", StringAlignment.Far);
            column.Cells.Add(Cell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            //税率
            column = new TormetoColumn("ColZeiRitsuZeiSyubetsu");
            Cell = CreateCellText(
                "ZeiRitsuZeiSyubetsu", StringAlignment.Far);
            column.Cells.Add(Cell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            // 経過
            column = new TormetoColumn("ColHinmeiTransitionalMeasures");
            Cell = CreateCellText(
                "HinmeiTransitionalMeasures");
            column.Cells.Add(Cell);

            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            //済
            column = new TormetoColumn("ColShiharaiSumi");
            // The paid-mark cell is centred and holds either SumiMark or nothing.
            Cell = CreateCellText(
                "ShiharaiSumi", StringAlignment.Center);
            column.Cells.Add(Cell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            //残高
            column = new TormetoColumn("ColZandaka");
            Cell = CreateCellText(
                "Zandaka", StringAlignment.Far);
            column.Cells.Add(Cell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            //入数
            column = new TormetoColumn("ColIrisu");
            Cell = CreateCellNumber(
                "Irisu");
            column.Cells.Add(Cell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            //箱数
            column = new TormetoColumn("ColHakosu");
            Cell = CreateCellNumber(
                "Hakosu");
            column.Cells.Add(Cell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            //単位
            column = new TormetoColumn("ColTani");
            Cell = CreateCellText(
                "Tani");
            column.Cells.Add(Cell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            //備考名称					
            column = new TormetoColumn("ColSyohinMei2");
            Cell = CreateCellText(
                "SyohinMei2");
            column.Cells.Add(Cell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            //規格
            column = new TormetoColumn("ColKikaku");
            Cell = CreateCellText(
                "Kikaku");
            column.Cells.Add(Cell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            //色別
            column = new TormetoColumn("ColColor");
            Cell = CreateCellText(
                "Color");
            column.Cells.Add(Cell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            //サイズ
            column = new TormetoColumn("ColSize");
            Cell = CreateCellText(
                "Size");
            column.Cells.Add(Cell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            //備考
            column = new TormetoColumn("ColBiko");
            Cell = CreateCellText(
                "Biko");
            column.Cells.Add(Cell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            // The body row gets the same resize behaviour as the header row.
            this.SetUserResize(PelrinixInquiryTable.ViewMain.BodyColumns);
            #endregion
        }

        // ビュー列幅の変更イベント
        protected override void ViewMain_ColumnUserResized(object sender,
            ColumnUserResizedEventArgs e)
        {
            // The base resize runs first. The lines below then adjust the cells inside the fixed
            // column that the base does not know about.
            base.ViewMain_ColumnUserResized(sender, e);

            TormetoView tormetoView1 = this.PelrinixInquiryTable.ViewMain;
            // A resize of a cell inside the fixed column is absorbed only by the name cell, in
            // both header and body. The date and slip number keep their widths.
            if ((e.ResizedTarget == ResizedTarget.Cell) && (e.TargetName == "KoteiColumn"))
            {
                TormetoColumn column = tormetoView1.HeadColumns[e.TargetName];

                // 名称が最小幅を下回る場合
                if ((((ResizableUnit)column.Cells["MeisyoCell"]).TextWidth + e.IncreasedWidth) < MinColumnWidth)
                {
                    // Clamps the change so the name cell never goes below MinColumnWidth. With
                    // width 50, minimum 20 and a change of -40, the change becomes (50 - 20) * -1
                    // = -30 and the cell ends at 20.
                    e.IncreasedWidth = ((((ResizableUnit)column.Cells["MeisyoCell"]).TextWidth - MinColumnWidth) * -1);
                }

                // 名称サイズ変更
                TormetoCell meisyoHead = column.Cells["MeisyoCell"];

                // The header and the body name cells get the same increase, so they stay aligned.
                meisyoHead.TextWidth = meisyoHead.TextWidth + e.IncreasedWidth;

                column = tormetoView1.BodyColumns[e.TargetName];

                TormetoCell meisyo = column.Cells["MeisyoCell"];
                meisyo.TextWidth = meisyo.TextWidth + e.IncreasedWidth;

                TormetoCell key2Meisyo = column.Cells["Key2MeiCell_KOTEI"];
                // The spanning cell grows by the same amount and keeps covering the fixed column.
                key2Meisyo.TextWidth = key2Meisyo.TextWidth + e.IncreasedWidth;

                return;
            }
            else if (e.ResizedTarget == ResizedTarget.Column)
            {
                // A whole-column resize is applied to the fixed column in both header and body.
                // The spanning cell is widened and put back at the left edge.
                AdjustColumnResize(tormetoView1.HeadColumns["KoteiColumn"], e);
                TormetoColumn column = tormetoView1.BodyColumns["KoteiColumn"];
                TormetoCell key2Meisyo = column.Cells["Key2MeiCell_KOTEI"];
                key2Meisyo.TextWidth = key2Meisyo.TextWidth + e.IncreasedWidth;
                AdjustColumnResize(column, e);

                // Resets the spanning cell to X = 0, so it still starts at the fixed column's left
                // edge after the column adjustment.
                key2Meisyo.TextLocation = new PointF(0, 0);
            }
        }

        /// <summary>
        /// 書式保存するためにコントロールの幅を取得する
        /// </summary>
        protected override void PutColWidths()
        {
            // Copies the on-screen widths back into KomokuColumnList so they can be saved with the
            // layout. Normal columns are looked up by column name, and the three fixed cells by
            // their cell names.
            foreach (KomokuItem item in this.ReportController.KomokuColumnList)
            {
                if (this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null)
                {
                    // A width of 0 means SetColWidths hid the column for this layout or option.
                    // Skipping it keeps the saved width for when the column is shown again.
                    if (this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth != 0)
                    {
                        item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth;
                    }
                }
                else if (item.Name == "HizukeRaikan")
                {
                    // The fixed cells have no column of their own, so their widths are read from
                    // the cells inside the header's fixed column.
                    item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns["KoteiColumn"].Cells["HizukeRaikan"].TextWidth;
                }
                else if (item.Name == "DenpyoNo")
                {
                    item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns["KoteiColumn"].Cells["DenpyoNo"].TextWidth;
                }
                else if ((item.Name == "SyohinMei") && (this.ReportController.CurrentCondition.MeisaiSyoshiki == MeisaiSyoshikiType.Hinmei))
                {
                    // Only the name source that belongs to the current layout is saved. The other
                    // one keeps its previous width.
                    item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns["KoteiColumn"].Cells["MeisyoCell"].TextWidth;
                }
                else if ((item.Name == "Tekiyomei") && (this.ReportController.CurrentCondition.MeisaiSyoshiki == MeisaiSyoshikiType.Denpyo))
                {
                    item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns["KoteiColumn"].Cells["MeisyoCell"].TextWidth;
                }
            }
        }


        /// <summary>
        /// コントロールに幅を設定する
        /// </summary>
        protected override void SetColWidths()
        {
            // Adds up the widths of the three fixed cells, so the fixed column and the spanning
            // cell can be set to the total afterwards.
            float dispWidth = 0;
            foreach (KomokuItem item in this.ReportController.KomokuColumnList)
            {
                // 通常の項目
                if (this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null)
                {
                    // Header and body get the same width so the columns stay aligned.
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                }
                else if (item.Name == "HizukeRaikan")
                {
                    // Date, slip number and the active name source each add to dispWidth. For 80,
                    // 60 and 200 the fixed column ends at 340.
                    dispWidth += item.ColumnWidth;

                    this.PelrinixInquiryTable.ViewMain.HeadColumns["KoteiColumn"].Cells["HizukeRaikan"].TextWidth =
                        item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns["KoteiColumn"].Cells["HizukeRaikan"].TextWidth =
                        item.ColumnWidth;
                }
                // 固定項目の場合
                else if (item.Name == "DenpyoNo")
                {
                    dispWidth += item.ColumnWidth;

                    this.PelrinixInquiryTable.ViewMain.HeadColumns["KoteiColumn"].Cells["DenpyoNo"].TextWidth =
                        item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns["KoteiColumn"].Cells["DenpyoNo"].TextWidth =
                        item.ColumnWidth;
                }
                else if ((item.Name == "SyohinMei") && (this.ReportController.CurrentCondition.MeisaiSyoshiki == MeisaiSyoshikiType.Hinmei))
                {
                    dispWidth += item.ColumnWidth;

                    this.PelrinixInquiryTable.ViewMain.HeadColumns["KoteiColumn"].Cells["MeisyoCell"].TextWidth =
                        item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns["KoteiColumn"].Cells["MeisyoCell"].TextWidth =
                        item.ColumnWidth;
                }
                else if ((item.Name == "Tekiyomei") && (this.ReportController.CurrentCondition.MeisaiSyoshiki == MeisaiSyoshikiType.Denpyo))
                {
                    dispWidth += item.ColumnWidth;

                    this.PelrinixInquiryTable.ViewMain.HeadColumns["KoteiColumn"].Cells["MeisyoCell"].TextWidth =
                        item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns["KoteiColumn"].Cells["MeisyoCell"].TextWidth =
                        item.ColumnWidth;
                }
            }

            // 固定項目の幅はセルごとなので列としても幅を設定する
            this.PelrinixInquiryTable.ViewMain.HeadColumns["KoteiColumn"].TextWidth = dispWidth;
            // The body's fixed column and its spanning cell get the same total, so name rows cover
            // all three cells.
            this.PelrinixInquiryTable.ViewMain.BodyColumns["KoteiColumn"].TextWidth = dispWidth;
            // The spanning cell is set to the same total each time widths are applied, so it never
            // keeps an old value after a layout change.
            this.PelrinixInquiryTable.ViewMain.BodyColumns["KoteiColumn"].Cells["Key2MeiCell_KOTEI"].TextWidth = dispWidth;

            // In the slip layout every item-only column is hidden by setting its width to 0.
            // Slip-level columns such as purchases, tax and payment stay at their saved widths.
            if (this.ReportController.CurrentCondition.MeisaiSyoshiki == MeisaiSyoshikiType.Denpyo)
            {
                // 通常表示と項目が異なるもの
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSuryo"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSuryo"].TextWidth = 0;

                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColTanka"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColTanka"].TextWidth = 0;

                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKingaku"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColKingaku"].TextWidth = 0;

                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColZeiRitsuZeiSyubetsu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColZeiRitsuZeiSyubetsu"].TextWidth = 0;

                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColHinmeiTransitionalMeasures"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColHinmeiTransitionalMeasures"].TextWidth = 0;

                // 経過を表示しない場合
                if (!this.ReportController.CurrentCondition.IsTransitionalMeasures)
                {
                    // The slip-level transitional column is shown only when the condition asks for
                    // transitional measures.
                    this.PelrinixInquiryTable.ViewMain.HeadColumns["ColDenpyoTransitionalMeasures"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns["ColDenpyoTransitionalMeasures"].TextWidth = 0;
                }

                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColShiharaiSumi"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColShiharaiSumi"].TextWidth = 0;

                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColIrisu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColIrisu"].TextWidth = 0;

                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColHakosu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColHakosu"].TextWidth = 0;

                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColTani"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColTani"].TextWidth = 0;

                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyohinMei2"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSyohinMei2"].TextWidth = 0;

                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKikaku"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColKikaku"].TextWidth = 0;

                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColColor"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColColor"].TextWidth = 0;

                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSize"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSize"].TextWidth = 0;

                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColBiko"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColBiko"].TextWidth = 0;
            }
            else
            {
                // 伝票表示と項目が異なるもの
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColShiredaka"].TextWidth = 0;
                // In the item layout the slip-level columns are hidden. Purchases, tax and payment
                // amounts then appear in the Kingaku column, filled by SetCellDataHinmei.
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColShiredaka"].TextWidth = 0;

                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyohizei"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSyohizei"].TextWidth = 0;

                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColShiharaiGaku"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColShiharaiGaku"].TextWidth = 0;

                // The rate column stays visible if either the rate or the reduced-rate mark is
                // requested. It is hidden only when both are off.
                if (!this.ReportController.CurrentCondition.IsZeiritsu && !this.ReportController.CurrentCondition.IsKeigenZeiritsuMark)
                {
                    this.PelrinixInquiryTable.ViewMain.HeadColumns["ColZeiRitsuZeiSyubetsu"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns["ColZeiRitsuZeiSyubetsu"].TextWidth = 0;
                }

                // The slip-level transitional column is always hidden in this layout. The
                // item-level one follows the transitional-measures option below.
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColDenpyoTransitionalMeasures"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColDenpyoTransitionalMeasures"].TextWidth = 0;

                // 経過を表示しない場合
                if (!this.ReportController.CurrentCondition.IsTransitionalMeasures)
                {
                    this.PelrinixInquiryTable.ViewMain.HeadColumns["ColHinmeiTransitionalMeasures"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns["ColHinmeiTransitionalMeasures"].TextWidth = 0;
                }

                // 入数・箱数を表示しない場合
                if (!this.ReportController.CurrentCondition.IsIriHako)
                {
                    //入数
                    this.PelrinixInquiryTable.ViewMain.HeadColumns["ColIrisu"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns["ColIrisu"].TextWidth = 0;

                    //箱数
                    this.PelrinixInquiryTable.ViewMain.HeadColumns["ColHakosu"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns["ColHakosu"].TextWidth = 0;
                }

                // 単位を表示しない場合
                if (!this.ReportController.CurrentCondition.IsTani)
                {
                    //単位
                    this.PelrinixInquiryTable.ViewMain.HeadColumns["ColTani"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns["ColTani"].TextWidth = 0;
                }

                // 品名２を表示しない場合
                if (!this.ReportController.CurrentCondition.IsSyohinMei2)
                {
                    //備考名称					
                    this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyohinMei2"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSyohinMei2"].TextWidth = 0;
                }

                // 規格・色別・サイズを表示しない場合
                if (!this.ReportController.CurrentCondition.IsKikakuColorSize)
                {
                    //規格
                    this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKikaku"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns["ColKikaku"].TextWidth = 0;

                    //色別
                    this.PelrinixInquiryTable.ViewMain.HeadColumns["ColColor"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns["ColColor"].TextWidth = 0;

                    //サイズ
                    this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSize"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSize"].TextWidth = 0;
                }

                // 備考を表示しない場合
                if (!this.ReportController.CurrentCondition.IsBiko)
                {
                    //備考
                    this.PelrinixInquiryTable.ViewMain.HeadColumns["ColBiko"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns["ColBiko"].TextWidth = 0;
                }
            }
        }

        /// <summary>
        /// ヘッダータイトルを再設定
        /// </summary>
        private void SetHeaderTitle()
        {
            // The name column caption follows the layout: the item caption in the item layout and
            // the summary caption in the slip layout. The header cell was created with empty text
            // in InitializeView.
            string title = string.Empty;
            if (this.ReportController.CurrentCondition.MeisaiSyoshiki == MeisaiSyoshikiType.Hinmei)
            {
                title = "品名";
            }
            else
            {
                title = "摘要";
            }
            PelrinixInquiryTable.ViewMain.HeadColumns["KoteiColumn"].Cells["MeisyoCell"].CellStyle.FixText = title;
        }


        /// <summary>
        /// ビューデータを更新する
        /// </summary>
        /// <param name="shiharaisaki">支払先コード</param>
        private void UpdateViewData(string shiharaisaki)
        {
            // コントロールを初期化
            this.PelrinixInquiryTable.ViewMain.Rows.Clear();
            // Removes existing rows before the new row count is set. With an empty code the grid
            // ends up with no rows.
            this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;

            // A null or empty code is stored as an empty string and does not change
            // m_DisplayEntity. Otherwise the full result is filtered to that payee, in its
            // original order, and the row count is set from the filtered list.
            if (string.IsNullOrEmpty(shiharaisaki))
            {
                shiharaisaki = "";
            }
            else
            {
                //　選択したものだけ再表示する
                m_DisplayEntity = (from be in this.ViewDocument.S7300Result
                                   where (be.ShiharaisakiCode == shiharaisaki)
                                   select be).ToList();

                // 行数を設定する
                this.PelrinixInquiryTable.ViewMain.DataRowCount = m_DisplayEntity.Count;
            }
            // The condition always takes the code being shown, so previous/next and the validating
            // handler start from this payee.
            this.ReportController.CurrentCondition.ShiharaisakiCode = shiharaisaki;

            //照会切り替え中は支払先情報を取得していないので補完する
            if (this.ReportController.CurrentCondition.SelectMode == BES7300.SelectModeType.Hinmei)
            {
                // In item mode the payee box is disabled and no lookup was done, so code and names
                // come from the first row. The CodeText write does not recalculate, because
                // CodeSetRms_CodeTextChanged acts only in payee mode.
                this.CodeSetRms.CodeText = m_DisplayEntity[0].ShiharaisakiCode;
                this.m_DispShiharaisakiMei1 = m_DisplayEntity[0].ShiharaisakiMei1;
                this.m_DispShiharaisakiMei2 = m_DisplayEntity[0].ShiharaisakiMei2;
                this.SetShiharaisakiMei();
            }

            //　部門ロックがかかっていたら支払消込はできない
            if (m_DisplayEntity[0].ShiharaisakiBumonLockType == BumonLockType.NotLocked)
            {
                // The lock state is taken from the first displayed row. OnUpdateCommandUI disables
                // clearing while it is set.
                m_IsBumonLock = false;
            }
            else
            {
                m_IsBumonLock = true;

                // 支払消込だった場合はそれを解除する
                if (m_IsKeshikomi)
                {
                    // A payee locked by department immediately leaves clearing mode, so no row on
                    // it can be toggled.
                    KeshikomiEnd();
                }
            }

            // フォームにヘッダ行を表示する
            UpdateMeisaisu();

            // 縦スクロールバーを初期化する
            this.PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.Value);

            // 画面に描画する
            this.PelrinixInquiryTable.ViewMain.UpdateView();

            ((Control)this.PelrinixInquiryTable.ViewMain).Focus();

        }

        /// <summary>
        /// 情報が見つかり明細行が作られるタイミングで呼ばれる　フォームに検索結果を表示するため
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        protected override void ViewMain_DemandCellData(object sender, DemandCellEventArgs args)
        {
            // 他の変数がないためBES7300の印刷用の値をそのまま使用
            BES7300 report = new BES7300();
            // One row cell object is made per request. Branches that change borders or alignment
            // assign it to args.RowCell, and the others leave the default cell.
            TormetoRowCell RowCell = new TormetoRowCell(args.Name);
            // args.RowIndex indexes m_DisplayEntity directly, so the grid's DataRowCount must
            // match that list. UpdateViewData sets both together.
            report = m_DisplayEntity[args.RowIndex];

            #region 共通項目
            // 日付
            if (args.Name == "HizukeRaikan")
            {
                // The date cell always gets its own row cell, so its border can be set per row.
                args.RowCell = RowCell;

                // Receiving-point name rows show no border and no value in the fixed cells. The
                // spanning cell carries their text.
                if (report.Kubun == BES7300.KubunType.TorihikisakiMei)
                {
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.None;
                    return;
                }
                else if (report.Kubun != BES7300.KubunType.Nyukasaki)
                {
                    // Rows other than receiving-point totals get a full border. The date is
                    // prefixed by "*" when Raikan is 1 and by a space otherwise. Rows with no date
                    // get 8 spaces, so Raikan 0 with no date gives 9 spaces.
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.All;

                    string raikanText = report.Raikan == 1 ? "*" : " ";
                    string hizuke;
                    if (report.IsOutputHizuke && report.Hizuke != (IntDate)0)
                    {
                        // The date is edited in the era style from system settings, using the same
                        // KomokuEdit.EditDate call as SetDisplayDate.
                        hizuke = KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo, 1, report.Hizuke);
                    }
                    else
                    {
                        hizuke = new string(' ', 8);
                    }

                    args.NewValue = (raikanText + hizuke);
                }
            }
            // 伝票No
            else if (args.Name == "DenpyoNo")
            {
                // Slip numbers show only when the row says so. Name rows get no border, like the
                // date cell.
                args.RowCell = RowCell;

                if (report.Kubun == BES7300.KubunType.TorihikisakiMei)
                {
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.None;
                    return;
                }
                else
                {
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.All;

                    // IsOutputDenpyoNo lets rows of one slip show the number once, leaving the
                    // other rows blank.
                    if (report.IsOutputDenpyoNo)
                    {
                        args.NewValue = (report.DenpyoNo);
                    }
                }
            }
            // 品名
            else if (args.Name == "MeisyoCell")
            {
                // The name cell's border follows the same rule as the date and slip number cells.
                // Its text then depends on the row's period type.
                args.RowCell = RowCell;

                if (report.Kubun == BES7300.KubunType.TorihikisakiMei)
                {
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.None;
                }
                else
                {
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.All;
                }

                // 先頭に空白を入れる
                string space = " ";
                // 期間の種類による出力の違い
                switch (report.Kikan)
                {
                    // 繰越
                    case BES7300.KikanType.Kurikoshi:

                        // Carry-over rows show a fixed label after one leading space. The balance
                        // goes in the Zandaka column.
                        args.NewValue = (space + "【繰 越 残 高】");

                        break;
                    // 支払期間
                    case BES7300.KikanType.Syokki:
                    // Opening-period and payment-period rows share the same text rules.
                    case BES7300.KikanType.Shiharai:
                        // 仕入処理
                        if (report.Kubun == BES7300.KubunType.Shiire)
                        {
                            // 先頭に空白と処理区分名を追加
                            args.NewValue = (space + this.ReportController.EditSknSyubetsu(report.Edaban) + report.TekiyoMei);

                            // The note or record number is appended only when the condition asks
                            // for it.
                            if (this.ReportController.CurrentCondition.IsTegataNoKirokuNo)
                            {
                                args.NewValue += this.ReportController.EditTegataNoKirokuNo(report);
                            }
                        }
                        // 経費精算
                        else if (report.Kubun == BES7300.KubunType.SaisyuMeisai)
                        {
                            // In the slip layout, detail rows with Edaban 200 show a fixed
                            // adjustment label. All other detail rows show their summary text.
                            if (this.ReportController.CurrentCondition.MeisaiSyoshiki == MeisaiSyoshikiType.Denpyo)
                            {
                                #region 伝票表示
                                // 摘要
                                if (report.Edaban == 200)
                                {
                                    args.NewValue = (space + "消費税調整額");
                                }
                                else
                                {
                                    args.NewValue = (space + report.TekiyoMei);
                                }
                                #endregion
                            }
                            else
                            {
                                #region 品目表示
                                // 伝票マスタ区分
                                switch (report.MasterKubun)
                                {
                                    // 通常明細
                                    // 途中累計行
                                    // 単価変更行
                                    // 比例配分行
                                    // 消費税行
                                    case 0:
                                    // MasterKubun values 0 to 4 show the product name. Value 5
                                    // shows a tax caption, and value 6 shows the summary only when
                                    // requested and non-empty. Any other value leaves the cell
                                    // empty.
                                    case 1:
                                    case 2:
                                    case 3:
                                    case 4:
                                        args.NewValue = (space + report.SyohinMei);
                                        break;
                                    // 消費税調整行
                                    case 5:

                                        if (report.Edaban == 200)
                                        {
                                            args.NewValue = (space + "消費税調整額");
                                        }
                                        else
                                        {
                                            args.NewValue = (space + "  消費税等");
                                        }

                                        break;
                                    // 摘要行
                                    case 6:

                                        // Summary rows stay blank unless IsShireTekiyo is on and
                                        // the text has content. The extra indent and mark set them
                                        // apart from item lines.
                                        if (this.ReportController.CurrentCondition.IsShireTekiyo && !report.TekiyoMei.IsNullOrEmpty())
                                        {
                                            args.NewValue = (space + "  ■" + report.TekiyoMei);
                                        }
                                        break;
                                }
                                #endregion
                            }
                        }
                        // 入荷先計行
                        else if (report.Kubun == BES7300.KubunType.Nyukasaki)
                        {
                            // Receiving-point total rows show a fixed label, and the amount comes
                            // from the layout-specific method.
                            args.NewValue = (space + "【入 荷 先 計】");
                        }
                        break;
                    // 消費税
                    case BES7300.KikanType.Syohizei:

                        // Tax total rows and period total rows have fixed labels. Their amounts
                        // come from the layout-specific methods.
                        args.NewValue = (space + "【消費税等 計】");

                        break;
                    // 合計
                    case BES7300.KikanType.Gokei:

                        args.NewValue = (space + "【期 間 合 計】");

                        break;

                    // 税率内訳見出し行の品名行にもタイトルが入るように
                    case BES7300.KikanType.ZeiIntSyukeiTitle:

                        // Tax-rate breakdown heading rows take one of two captions, chosen by the
                        // system's breakdown notation setting.
                        args.NewValue = ((this.ReportController.SysInfo.ZeiritsuUchiwakeHyoki == ZeiritsuUchiwakeHyokiType.Betsuhyoki) ? KomokuEdit.ZeiUchiwakeCaption : KomokuEdit.ZeiUchiwakeKomiCaption);

                        break;

                    // 税率内訳明細行
                    case BES7300.KikanType.ZeiIntSyukeiMeisai:

                        // Breakdown detail rows build their text from rate, amounts, corrections
                        // and tax kind. The separate-notation and inclusive-notation helpers take
                        // the same arguments.
                        args.NewValue = ((this.ReportController.SysInfo.ZeiritsuUchiwakeHyoki == ZeiritsuUchiwakeHyokiType.Betsuhyoki) ?
                            KomokuEdit.EditZeiUchiwakeText(report.ZeiRitsu, report.Shire, report.SyohiZei1, report.SyohiZei2, report.Hosei,
                                                     report.UchiHosei, report.ZeiSyubetsu, this.ReportController.SysInfo.KeigenZeiritsuMark) :
                                                     KomokuEdit.EditZeiUchiwakeKomiText(report.ZeiRitsu, report.Shire, report.SyohiZei1, report.SyohiZei2, report.Hosei,
                                                     report.UchiHosei, report.ZeiSyubetsu, this.ReportController.SysInfo.KeigenZeiritsuMark));

                        break;
                }
            }
            // 入荷先名称固定文字列
            else if (args.Name == "Key2MeiCell_KOTEI")
            {
                // 入荷先名称テキスト
                if ((report.Kikan == BES7300.KikanType.Shiharai) && (report.Kubun == BES7300.KubunType.TorihikisakiMei))
                {
                    // Only payment-period receiving-point name rows fill the spanning cell. The
                    // mark is followed by the name form chosen in the condition. Any other form
                    // value leaves it empty.
                    string nyukasakiMeisyoText = "■";

                    switch (this.ReportController.CurrentCondition.OutputNyukasakiMeiType)
                    {
                        case OutputTorihikisakiMeiType.Kanji:
                            // The full form joins both lines with a space and trims the result.
                            // When the second line is empty, "A" plus " " plus "" becomes "A".
                            args.NewValue = (nyukasakiMeisyoText + (report.NyukasakiMei1 + " " + report.NyukasakiMei2).Trim());
                            break;
                        case OutputTorihikisakiMeiType.Kanji1:
                            args.NewValue = (nyukasakiMeisyoText + report.NyukasakiMei1);
                            break;
                        case OutputTorihikisakiMeiType.Kanji2:
                            args.NewValue = (nyukasakiMeisyoText + report.NyukasakiMei2);
                            break;
                    }
                }
            }
            #endregion

            #region 支払先項目
            else if (report.Kubun != BES7300.KubunType.TorihikisakiMei)
            {
                // 品名表示
                if (this.ReportController.CurrentCondition.MeisaiSyoshiki == MeisaiSyoshikiType.Hinmei)
                {
                    // The four fixed cells are handled in the branches above and never reach this
                    // point. Name rows fill no other cells. The two layout methods fill the
                    // remaining columns.
                    this.SetCellDataHinmei(report, args, RowCell);
                }
                // 伝票表示
                else if (this.ReportController.CurrentCondition.MeisaiSyoshiki == MeisaiSyoshikiType.Denpyo)
                {
                    this.SetCellDataDenpyo(report, args, RowCell);
                }
            }
            #endregion
        }

        /// <summary>
        /// 品名表示
        /// </summary>
        /// <param name="report">印刷用変数</param>
        /// <param name="args">DemandCellEventArgs</param>
        /// <param name="bodyRowCell">TormetoRowCell</param>
        private void SetCellDataHinmei(BES7300 report, DemandCellEventArgs args, TormetoRowCell bodyRowCell)
        {
            // 期間の種類による出力の違い
            switch (report.Kikan)
            {
                // 繰越
                case BES7300.KikanType.Kurikoshi:
                    // Carry-over rows show only the balance.
                    if (args.Name == "Zandaka")
                    {
                        args.NewValue = (ClTool.GetDisplayString(report.Zandaka, Digit.None, NumericEditType.ZenkakuMix, false, false));
                    }
                    break;
                // 支払期間
                case BES7300.KikanType.Syokki:
                case BES7300.KikanType.Shiharai:

                    // 仕入処理
                    if (report.Kubun == BES7300.KubunType.Shiire)
                    {
                        #region 品目表示
                        // 日付
                        if (args.Name == "Suryo")
                        {
                            // 手形期日
                            if (report.Edaban == 4)
                            {
                                // On purchase rows the quantity column shows a date: the note due
                                // date when Edaban is 4, the payment due date when it is 8, and
                                // nothing for any other branch number.
                                this.SetDisplayDate(report.TegataKijitsu, args, bodyRowCell);
                            }
                            // 支払期日
                            else if (report.Edaban == 8)
                            {
                                this.SetDisplayDate(report.ShiharaiKijitsu, args, bodyRowCell);
                            }
                        }
                        // 支払額
                        else if (args.Name == "Kingaku")
                        {
                            // The payment amount gets a trailing space. It stands where item rows
                            // have the one-character mark from EditZeiKubun, so amounts end at the
                            // same position.
                            args.NewValue = (ClTool.GetDisplayString(report.Shiharaigaku, Digit.None, NumericEditType.ZenkakuMix, false, false) + " ");
                        }
                        // 残高
                        else if (args.Name == "Zandaka")
                        {
                            // The balance shows on purchase rows only when ZandakaMark is 1. Other
                            // rows of the slip leave it blank.
                            if (report.ZandakaMark == 1)
                            {
                                args.NewValue = (ClTool.GetDisplayString(report.Zandaka, Digit.None, NumericEditType.ZenkakuMix, false, false));
                            }
                        }
                        #endregion
                    }
                    else
                    {
                        // 明細行 or 摘要品名行の場合
                        if (report.Kubun == BES7300.KubunType.SaisyuMeisai)
                        {
                            // マスタ区分
                            switch (report.MasterKubun)
                            {
                                // 通常明細
                                // 途中累計行
                                // 単価変更行
                                // 比例配分行
                                case 0:
                                case 1:
                                case 2:
                                case 3:
                                case 4:
                                    #region 通常明細or途中累計行or単価変更行or比例配分行
                                    // 数量
                                    if (args.Name == "Suryo")
                                    {
                                        // Normal lines always show quantity. Proportional rows
                                        // (MasterKubun 4) show it only when it is non-zero, and
                                        // other kinds leave it blank.
                                        if (report.MasterKubun == 0)
                                        {
                                            args.NewValue = ClTool.GetDisplayString(report.Suryo, report.SuryoKeta, NumericEditType.Space, false, false);
                                        }
                                        else if ((report.MasterKubun == 4) && report.Suryo != 0)
                                        {
                                            args.NewValue = (ClTool.GetDisplayString(report.Suryo, report.SuryoKeta, NumericEditType.Space, false, false));
                                        }
                                    }
                                    // 単価
                                    else if (args.Name == "Tanka")
                                    {
                                        // Unit price shows only on normal lines with a non-zero
                                        // price.
                                        if ((report.MasterKubun == 0) && (report.Tanka != 0))
                                        {
                                            args.NewValue = (ClTool.GetDisplayString(report.Tanka, report.TankaKeta, NumericEditType.Mix, false, false));
                                        }
                                    }
                                    // 金額
                                    else if (args.Name == "Kingaku")
                                    {
                                        // Every kind except 4 shows the purchase amount with the
                                        // one-character tax mark from EditZeiKubun.
                                        if (report.MasterKubun != 4)
                                        {
                                            args.NewValue = (ClTool.GetDisplayString(report.Shire, Digit.None, NumericEditType.ZenkakuMix, false, false) + this.EditZeiKubun(report.ZeiMark));
                                        }
                                    }
                                    // 税率
                                    else if (args.Name == "ZeiRitsuZeiSyubetsu")
                                    {
                                        // No rate is shown for kind 4 or for a zero rate. With
                                        // both options on, the combined rate-and-kind text is
                                        // used. With only the rate option, the rate alone. With
                                        // only the mark option, the reduced-rate mark or nothing.
                                        if ((report.MasterKubun != 4) && (report.ZeiRitsu != 0))
                                        {
                                            if (this.ReportController.CurrentCondition.IsZeiritsu & this.ReportController.CurrentCondition.IsKeigenZeiritsuMark)
                                            {
                                                args.NewValue = (
                                                 KomokuEdit.EditZeiSyubetsu(report.ZeiRitsu,
                                                 report.ZeiSyubetsu, this.ReportController.SysInfo.KeigenZeiritsuMark));
                                            }
                                            else if (this.ReportController.CurrentCondition.IsZeiritsu)
                                            {
                                                args.NewValue = (KomokuEdit.EditZeiRitsu(report.ZeiRitsu));
                                            }
                                            else if (this.ReportController.CurrentCondition.IsKeigenZeiritsuMark)
                                            {
                                                // The mark-only path never assigned bodyRowCell, so
                                                // a row cell is created here if none exists before
                                                // its alignment is set to near.
                                                if (args.RowCell == null)
                                                {
                                                    args.RowCell = new TormetoRowCell(args.Name);
                                                    args.RowCell.Style = TormetoColumnStyle.NewRowStyle();
                                                }
                                                args.RowCell.CellStyle.Alignment = StringAlignment.Near;
                                                args.NewValue = ((report.ZeiSyubetsu == TaxKind.Keigen) ? this.ReportController.SysInfo.KeigenZeiritsuMark : string.Empty);
                                            }
                                        }
                                    }
                                    // 経過
                                    else if (args.Name == "HinmeiTransitionalMeasures")
                                    {
                                        // The transitional text appears only for the
                                        // business-person kind and dates GetTransitionalMeasures
                                        // accepts. Otherwise the cell is empty.
                                        args.NewValue = (this.GetTransitionalMeasures(report));
                                    }
                                    // 済
                                    else if (args.Name == "ShiharaiSumi")
                                    {
                                        // 済フラグがオンの場合
                                        if (report.ShiharaiSumiFlag == OnOffType.On)
                                        {
                                            // SumiMark is shown only for an On flag.
                                            // ShiharaiKeshikomi and UpdateKeshikomiView change
                                            // this flag and cell without a full redraw.
                                            args.NewValue = SumiMark;
                                        }
                                    }
                                    // 残高
                                    else if (args.Name == "Zandaka")
                                    {
                                        // EditShireZandaka decides between a balance, a slip-kind
                                        // label or nothing.
                                        args.NewValue = (this.EditShireZandaka(report));
                                    }
                                    // 入数
                                    else if (args.Name == "Irisu")
                                    {
                                        if ((report.MasterKubun == 0) && (report.Irisu != 0))
                                        {
                                            // Counts per case and case counts show only on normal
                                            // lines with non-zero values. The two use different
                                            // numeric edit types.
                                            args.NewValue = (ClTool.GetDisplayString(report.Irisu, report.IrisuKeta, NumericEditType.ZenHan, false, false));
                                        }
                                    }
                                    // 箱数
                                    else if (args.Name == "Hakosu")
                                    {
                                        if ((report.MasterKubun == 0) && (report.Hakosu != 0))
                                        {
                                            args.NewValue = (ClTool.GetDisplayString(report.Hakosu, report.HakosuKeta, NumericEditType.HanPlus, false, false));
                                        }
                                    }
                                    // 単位
                                    else if (args.Name == "Tani")
                                    {
                                        // Unit, spec, colour and size show only on normal lines.
                                        // The second product name and the remarks show on every
                                        // kind from 0 to 4.
                                        if (report.MasterKubun == 0)
                                        {
                                            args.NewValue = (report.Tani);
                                        }
                                    }
                                    // 品名２
                                    else if (args.Name == "SyohinMei2")
                                    {
                                        args.NewValue = (report.SyohinMei2);
                                    }
                                    // 規格
                                    else if (args.Name == "Kikaku")
                                    {
                                        if (report.MasterKubun == 0)
                                        {
                                            args.NewValue = (report.KikakuKataban);
                                        }
                                    }
                                    // 色別
                                    else if (args.Name == "Color")
                                    {
                                        if (report.MasterKubun == 0)
                                        {
                                            args.NewValue = (report.Color);
                                        }
                                    }
                                    // サイズ
                                    else if (args.Name == "Size")
                                    {
                                        if (report.MasterKubun == 0)
                                        {
                                            args.NewValue = (report.Size);
                                        }
                                    }
                                    // 備考
                                    else if (args.Name == "Biko")
                                    {
                                        args.NewValue = (report.Biko);
                                    }
                                    #endregion
                                    break;

                                // 消費税行
                                case 5:
                                    // 単価
                                    if (args.Name == "Tanka")
                                    {
                                        // On tax rows, a HoseiMark of 1 puts "*" in the unit price
                                        // column to flag a corrected tax amount.
                                        if (report.HoseiMark == 1)
                                        {
                                            args.NewValue = ("*");
                                        }
                                    }
                                    // 金額
                                    else if (args.Name == "Kingaku")
                                    {
                                        // Tax rows show the tax in the amount column with the same
                                        // trailing space as payment amounts.
                                        args.NewValue = (ClTool.GetDisplayString(report.SyohiZei1, Digit.None, NumericEditType.ZenkakuMix, false, false) + " ");
                                    }
                                    // 経過
                                    else if (args.Name == "DenpyoTransitionalMeasures" || args.Name == "HinmeiTransitionalMeasures")
                                    {
                                        // Both transitional cell names are filled here. In the
                                        // item layout SetColWidths hides the slip-level one.
                                        args.NewValue = (this.GetTransitionalMeasures(report));
                                    }
                                    // 残高
                                    else if (args.Name == "Zandaka")
                                    {
                                        args.NewValue = (this.EditShireZandaka(report));
                                    }
                                    break;

                                // 摘要行
                                case 6:
                                    // 数量：摘要品名表示の場合「伝票計」を中央寄せで出力
                                    if (args.Name == "Suryo")
                                    {
                                        // When slip totals are requested, the quantity cell of a
                                        // summary row shows a centred total label, and the amount
                                        // cell below shows the slip total.
                                        if (this.ReportController.CurrentCondition.IsDenpyoGokei)
                                        {
                                            args.RowCell = bodyRowCell;
                                            args.RowCell.CellStyle.Alignment = StringAlignment.Center;

                                            args.NewValue = ("伝票計");
                                        }
                                    }
                                    // 金額
                                    else if (args.Name == "Kingaku")
                                    {
                                        if (this.ReportController.CurrentCondition.IsDenpyoGokei)
                                        {
                                            // With tax shown as included in the amount, the slip
                                            // total adds tax to the purchase amount. Otherwise it
                                            // is the purchase amount alone.
                                            if (this.ReportController.CurrentCondition.OutputSyohizei == ZeiOutputType.HontaiKomi)
                                            {
                                                args.NewValue = (ClTool.GetDisplayString(report.Shire + report.SyohiZei1, Digit.None, NumericEditType.ZenkakuMix, false, false) + " ");
                                            }
                                            else
                                            {
                                                args.NewValue = (ClTool.GetDisplayString(report.Shire, Digit.None, NumericEditType.ZenkakuMix, false, false) + " ");
                                            }
                                        }
                                    }
                                    // 残高
                                    else if (args.Name == "Zandaka")
                                    {
                                        args.NewValue = (this.EditShireZandaka(report));
                                    }
                                    break;
                            }
                        }
                        // 入荷先計
                        else if (report.Kubun == BES7300.KubunType.Nyukasaki)
                        {
                            // 金額
                            if (args.Name == "Kingaku")
                            {
                                // Receiving-point totals include tax when tax is shown as
                                // included, and always on opening-period rows.
                                if ((this.ReportController.CurrentCondition.OutputSyohizei == ZeiOutputType.HontaiKomi) || (report.Kikan == BES7300.KikanType.Syokki))
                                {
                                    args.NewValue = (ClTool.GetDisplayString(report.Shire + report.SyohiZei1, Digit.None, NumericEditType.ZenkakuMix, false, false) + " ");
                                }
                                else
                                {
                                    args.NewValue = (ClTool.GetDisplayString(report.Shire, Digit.None, NumericEditType.ZenkakuMix, false, false) + " ");
                                }
                            }
                        }
                    }
                    break;
                // 消費税
                case BES7300.KikanType.Syohizei:
                    // 税率
                    if (args.Name == "Kingaku")
                    {
                        // Tax total rows put the tax in the amount column.
                        args.NewValue = (ClTool.GetDisplayString(report.SyohiZei1, Digit.None, NumericEditType.ZenkakuMix, false, false) + " ");
                    }
                    break;

                // 合計
                case (BES7300.KikanType.Gokei):

                    // 仕入高
                    if (args.Name == "Kingaku")
                    {
                        // Period total rows always show purchases plus tax, whatever the tax
                        // output setting.
                        args.NewValue = (ClTool.GetDisplayString(report.Shire + report.SyohiZei1, Digit.None, NumericEditType.ZenkakuMix, false, false) + " ");
                    }
                    // 残高
                    else if (args.Name == "Zandaka")
                    {
                        args.NewValue = (ClTool.GetDisplayString(report.Zandaka, Digit.None, NumericEditType.ZenkakuMix, false, false));
                    }
                    break;
            }
        }

        /// <summary>
        /// 伝票表示
        /// </summary>
        /// <param name="report">印刷用変数</param>
        /// <param name="args">DemandCellEventArgs</param>
        /// <param name="bodyRowCell">TormetoRowCell</param>
        private void SetCellDataDenpyo(BES7300 report, DemandCellEventArgs args, TormetoRowCell bodyRowCell)
        {
            // 期間の種類による出力の違い
            switch (report.Kikan)
            {
                // 繰越
                case (BES7300.KikanType.Kurikoshi):
                    // 残高
                    if (args.Name == "Zandaka")
                    {
                        // Carry-over rows show only the balance in the slip layout too.
                        args.NewValue = (ClTool.GetDisplayString(report.Zandaka, Digit.None, NumericEditType.ZenkakuMix, false, false));
                    }
                    break;

                // 支払期間
                case BES7300.KikanType.Syokki:
                case BES7300.KikanType.Shiharai:

                    // 仕入処理
                    if (report.Kubun == BES7300.KubunType.Shiire)
                    {
                        // 仕入れ高
                        if (args.Name == "Shiredaka")
                        {
                            // 手形期日
                            if (report.Edaban == 4)
                            {
                                // On purchase rows the purchases column shows a date instead of an
                                // amount: the note due date for branch 4 and the payment due date
                                // for branch 8.
                                this.SetDisplayDate(report.TegataKijitsu, args, bodyRowCell);
                            }
                            // 支払期日
                            else if (report.Edaban == 8)
                            {
                                this.SetDisplayDate(report.ShiharaiKijitsu, args, bodyRowCell);
                            }
                        }
                        // 支払額
                        else if (args.Name == "ShiharaiGaku")
                        {
                            // Purchase rows show the payment amount and, when ZandakaMark is 1,
                            // the balance.
                            args.NewValue = (ClTool.GetDisplayString(report.Shiharaigaku, Digit.None, NumericEditType.ZenkakuMix, false, false));
                        }
                        // 残高
                        else if (args.Name == "Zandaka")
                        {
                            if (report.ZandakaMark == 1)
                            {
                                args.NewValue = (ClTool.GetDisplayString(report.Zandaka, Digit.None, NumericEditType.ZenkakuMix, false, false));
                            }
                        }
                    }
                    // 経費処理
                    else if (report.Kubun == BES7300.KubunType.SaisyuMeisai)
                    {
                        // 仕入れ高
                        if (args.Name == "Shiredaka")
                        {
                            // Detail rows show purchases in their own column, unlike the item
                            // layout's single amount column.
                            args.NewValue = (ClTool.GetDisplayString(report.Shire, Digit.None, NumericEditType.ZenkakuMix, false, false));
                        }
                        // 消費税
                        else if (args.Name == "Syohizei")
                        {
                            // Tax is shown when it is included in the amount, or when the row's
                            // date is before the start of the period, as with carried-in rows.
                            if ((this.ReportController.CurrentCondition.OutputSyohizei == ZeiOutputType.HontaiKomi) ||
                                (report.Hizuke < this.ReportController.CurrentCondition.CalcDateFrom))
                            {
                                args.NewValue = (ClTool.GetDisplayString(report.SyohiZei1, Digit.None, NumericEditType.ZenkakuMix, false, false));
                            }
                        }
                        // 経過
                        else if (args.Name == "DenpyoTransitionalMeasures")
                        {
                            args.NewValue = (this.GetTransitionalMeasures(report));
                        }
                        // 支払額
                        else if (args.Name == "ShiharaiGaku")
                        {
                            if ((this.ReportController.CurrentCondition.OutputSyohizei == ZeiOutputType.HontaiKomi) ||
                                (report.Hizuke < this.ReportController.CurrentCondition.CalcDateFrom))
                            {
                                // Under the same condition, a corrected tax (HoseiMark 1) puts a
                                // left-aligned "*" in the payment column.
                                if (report.HoseiMark == 1)
                                {
                                    args.RowCell = bodyRowCell;
                                    args.RowCell.CellStyle.Alignment = StringAlignment.Near;
                                    args.NewValue = ("*");
                                }
                            }
                        }
                        // 残高
                        else if (args.Name == "Zandaka")
                        {
                            // The balance of a detail row uses EditShireZandaka, as in the item
                            // layout.
                            args.NewValue = (this.EditShireZandaka(report));
                        }
                    }
                    // 入荷先計
                    else if (report.Kubun == BES7300.KubunType.Nyukasaki)
                    {
                        // 仕入れ高
                        if (args.Name == "Shiredaka")
                        {
                            // Receiving-point totals show purchases. Tax shows under the same
                            // included-or-opening rule as the item layout, and the payment amount
                            // is shown as well.
                            args.NewValue = (ClTool.GetDisplayString(report.Shire, Digit.None, NumericEditType.ZenkakuMix, false, false));
                        }
                        // 消費税
                        else if (args.Name == "Syohizei")
                        {
                            if ((this.ReportController.CurrentCondition.OutputSyohizei == ZeiOutputType.HontaiKomi) ||
                                (report.Kikan == BES7300.KikanType.Syokki))
                            {
                                args.NewValue = (ClTool.GetDisplayString(report.SyohiZei1, Digit.None, NumericEditType.ZenkakuMix, false, false));
                            }
                        }
                        // 支払額
                        else if (args.Name == "ShiharaiGaku")
                        {
                            args.NewValue = (ClTool.GetDisplayString(report.Shiharaigaku, Digit.None, NumericEditType.ZenkakuMix, false, false));
                        }
                    }
                    break;

                // 合計
                case (BES7300.KikanType.Gokei):
                    // 仕入れ高
                    if (args.Name == "Shiredaka")
                    {
                        // Period totals fill purchases, tax, payment and balance, each in its own
                        // column.
                        args.NewValue = (ClTool.GetDisplayString(report.Shire, Digit.None, NumericEditType.ZenkakuMix, false, false));
                    }
                    // 消費税
                    else if (args.Name == "Syohizei")
                    {
                        args.NewValue = (ClTool.GetDisplayString(report.SyohiZei1, Digit.None, NumericEditType.ZenkakuMix, false, false));
                    }
                    // 支払額
                    else if (args.Name == "ShiharaiGaku")
                    {
                        args.NewValue = (ClTool.GetDisplayString(report.Shiharaigaku, Digit.None, NumericEditType.ZenkakuMix, false, false));
                    }
                    // 残高
                    else if (args.Name == "Zandaka")
                    {
                        args.NewValue = (ClTool.GetDisplayString(report.Zandaka, Digit.None, NumericEditType.ZenkakuMix, false, false));
                    }
                    break;
            }
        }

        /// <summary>
        /// 指定した日をセルに表示する
        /// </summary>
        /// <param name="date">表示するint型の日付</param>
        /// <param name="args"></param>
        /// <param name="bodyRowCell"></param>
        private void SetDisplayDate(IntDate date, DemandCellEventArgs args, TormetoRowCell bodyRowCell)
        {
            // A zero date leaves both the cell style and the value unchanged. A non-zero date is
            // centred and edited in the era style.
            if(date != 0)
            {
                args.RowCell = bodyRowCell;
                args.RowCell.CellStyle.Alignment = StringAlignment.Center;

                args.NewValue = (KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo, 1, date));
            }
        }

        /// <summary>
        /// 印刷用の税区分を出力する
        /// </summary>
        /// <param name="zeiMark">税区分</param>
        private string EditZeiKubun(short zeiMark)
        {
            // Returns exactly one character. Tax mark 1 gives "N", 2 gives "*", and anything else,
            // or a turned-off option, gives a space.
            string zeiKubun = string.Empty;

            if (this.ReportController.CurrentCondition.IsZeiShikibetsu)
            {
                switch (zeiMark)
                {
                    case 1:
                        zeiKubun = "N";
                        break;

                    case 2:
                        zeiKubun = "*";
                        break;

                    default:
                        zeiKubun = " ";
                        break;
                }
            }
            else
            {
                zeiKubun = " ";
            }
            return zeiKubun;
        }

        /// <summary>
        /// 印刷用の伝区を出力する
        /// </summary>
        /// <param name="denku">伝区</param>
        private string EditDenku(short denku)
        {
            // Cast to Denku and mapped to a short label. A value outside the four cases returns an
            // empty string.
            string text = string.Empty;

            switch ((Denku)denku)
            {
                case Denku.None:
                    text = new string(' ', 6);
                    break;

                case Denku.Genkin:
                    text = "現金  ";
                    break;

                case Denku.Card:
                    text = "カード";
                    break;

                case Denku.Sonota:
                    text = "その他";
                    break;
            }
            return text;
        }

        /// <summary>
        /// 印刷用の仕入残高を出力
        /// </summary>
        /// <param name="report">印刷対象</param>
        private string EditShireZandaka(BES7300 report)
        {
            // A balance or label appears only on rows whose SaisyuMeisaiFlag is 1. Slip kind 0
            // shows the balance when ZandakaMark is 1. Kinds 1, 2 and 3 show their EditDenku
            // label. Any other kind gives an empty string.
            string zandaka = string.Empty;

            if (report.SaisyuMeisaiFlag == 1)
            {
                if (report.Denku == 0)
                {
                    if (report.ZandakaMark == 1)
                    {
                        zandaka = (ClTool.GetDisplayString(report.Zandaka, Digit.None, NumericEditType.ZenkakuMix, false, false));
                    }
                }
                else
                {
                    if ((report.Denku == 1) || (report.Denku == 2) || (report.Denku == 3))
                    {
                        zandaka = this.EditDenku(report.Denku);
                    }
                }
            }
            return zandaka;
        }

        /// <summary>
        /// 印刷用の経過を出力する<br/>
        /// 支払期間中に開始している事業者の場合にのみ出力する。
        /// </summary>
        /// <param name="report">印刷対象</param>
        private string GetTransitionalMeasures(BES7300 report)
        {
            // Returns the label only when both the business-person kind matches and
            // InputTool.IsEligibleStart accepts the row's date. Otherwise it returns an empty
            // string.
            string transitionalMeasures = string.Empty;

            if ((report.JigyosyaKubun == BusinessPersonType.kan) && (InputTool.IsEligibleStart(this.ReportController.SysInfo, report.Hizuke)))
            {
                transitionalMeasures = "経過";
            }

            return transitionalMeasures;
        }

        /// <summary>
        /// 条件指定の入力チェック
        /// </summary>
        /// <returns>有効:true,無効:false</returns>
        public override bool ValidateFormItemValues()
        {
            // 自身の入力チェックを行う
            if (!this.CheckDate())
            {
                // Dates are checked first in both modes.
                return false;
            }

            // 支払先モードで印刷するときのみチェックする
            if (this.ReportController.CurrentCondition.SelectMode == BES7300.SelectModeType.Hinmei)
            {
                // Item mode shows every payee in turn, so no payee code is needed before printing.
                return true;
            }

            // 支払先の入力チェックを行う
            if (!this.CheckShiharaisaki(true))
            {
                // In payee mode the code must be present and resolve. CheckShiharaisaki with true
                // shows messages and moves focus to the box on failure.
                return false;
            }

            return true;
        }

        /// <summary>
        /// 日付入力チェック
        /// </summary>
        /// <returns>有効:true,無効:false</returns>
        private bool CheckDate()
        {
            // 入力内容をチェックする
            this.RangeDateYMD.CompleteCurrent();
            // 日付を入れ替える
            this.RangeDateYMD.Exchange();

            // 締日以前
            if (this.RangeDateYMD.FromIntDate <= this.ReportController.SysInfo.DelYMD)
            {
                // The start date must be later than the data deletion date. Equal is also
                // rejected: with a deletion date of 20200331, a start of 20200331 fails and focus
                // moves to the start field.
                TormetoMessageBox.ShowExclamation(this, "「データ削除日」以前の日付は指示できません。", this.ReportController.Title);
                RangeDateYMD.FocusFrom();
                return false;
            }
            // 締日以前
            if (this.RangeDateYMD.ToIntDate <= this.ReportController.SysInfo.DelYMD)
            {
                // The end date gets the same test and moves focus to the end field.
                TormetoMessageBox.ShowExclamation(this, "「データ削除日」以前の日付は指示できません。", this.ReportController.Title);
                RangeDateYMD.FocusTo();
                return false;
            }
            return true;
        }

        /// <summary>
        /// 支払先入力チェック
        /// </summary>
        /// <param name="showMessage">メッセージ表示の有無</param>
        /// <returns>有効:true,無効:false</returns>
        private bool CheckShiharaisaki(bool showMessage)
        {
            // 未入力の場合
            if (showMessage && CodeSetRms.CodeText.IsNullOrEmpty())
            {
                // An empty code fails only when messages are on. With showMessage false, an empty
                // box goes on to the comparison below.
                TormetoMessageBox.ShowExclamation(this, string.Format("{0}を入力してください。", "支払先"), this.ReportController.Title);
                this.CodeSetRms.Focus();
                return false;
            }

            // 以前の値を保持する
            string before = this.ReportController.CurrentCondition.ShiharaisakiCode;

            // 変わっていたら
            CodeSetRms.CompleteCodeText();

            // 表示している値が異なっていたら
            if (CodeSetRms.CodeText != before)
            {
                // A lookup happens only when the completed text differs from the condition's code.
                // An unchanged code returns true without checking it again.
                BES7300RMSInfo entity = this.ReportController.GetShiharaisaki(CodeSetRms.CodeText, showMessage);
                if (entity == null)
                {
                    // 表示を元に戻す
                    CodeSetRms.CodeText = before;
                    // A failed lookup restores the previous code, moves focus only in message
                    // mode, and returns false.
                    if (showMessage)
                    {
                        this.CodeSetRms.Focus();
                    }
                    return false;
                }
                // On success the condition, the box and both name lines all take the entity's
                // values, the same as the validating handler's success path.
                this.ReportController.CurrentCondition.ShiharaisakiCode = entity.ShiharaisakiCode;
                CodeSetRms.CodeText = entity.ShiharaisakiCode;
                this.m_DispShiharaisakiMei1 = entity.ShiresakiMei1;
                this.m_DispShiharaisakiMei2 = entity.ShiresakiMei2;
                this.SetShiharaisakiMei();
            }

            return true;
        }
        /// <summary>
        /// 印刷/プレビュー完了時の処理
        /// </summary>
        /// <param name="cancel">キャンセルした場合はtrue</param>
        /// <param name="viewDocument">ビュードキュメント</param>
        protected override void ViewCompleted(bool cancel, IViewDocument viewDocument)
        {
            // A completion for any document other than the current one is ignored, so a run that
            // has been replaced cannot overwrite the grid.
            if (viewDocument != this.ViewDocument)
            {
                return;
            }

            // The document is cast to read its cancel state and the S7300Result list.
            ViewDocument moveViewDocument = viewDocument as ViewDocument;

            // 終了処理
            base.ProgressBarVisible = false;
            // 成功したか、失敗したか、キャンセルがあったかで分岐
            this.StatusMessage.Text = moveViewDocument.Canceled ? "" : "";

            // キャンセルされた場合
            if (moveViewDocument.Canceled)
            {
                // A cancelled run leaves the grid and controls as they were.
                return;
            }

            // データを表示する
            if (moveViewDocument.S7300Result.Count == 0)
            {
                // 対象データがないことを表示する
                TormetoMessageBox.ShowInformation(this, "対象データがありません。", this.ReportController.Caption);
                // 指定していた支払先によってフォーカス位置を変える
                if (this.ReportController.CurrentCondition.SelectMode == BES7300.SelectModeType.Torihikisaki)
                {
                    // With no data, focus returns to the payee code in payee mode. In item mode
                    // previous/next is disabled and focus goes to the period.
                    this.CodeSetRms.Focus();
                }
                else
                {
                    // 前次ボタンを押せなくする
                    MovePreviousNextEnabled = false;
                    this.RangeDateYMD.Focus();
                }
                return;
            }
            // 表示用のコントロールを可視にする
            this.PelrinixInquiryTable.ViewMain.TabStop = true;
            // 前次ボタンを押せるようにする
            if (this.ReportController.CurrentCondition.SelectMode == BES7300.SelectModeType.Hinmei)
            {
                // Previous/next is enabled only in item mode. After that, UpdateViewData shows the
                // payee of the first result row.
                MovePreviousNextEnabled = true;
            }

            // 画面表示リストに値を設定
            this.UpdateViewData(moveViewDocument.S7300Result[0].ShiharaisakiCode);
        }
        /// <summary>
        /// エラーが出たときの表示
        /// </summary>
        /// <param name="obj">エラーオブジェクト</param>
        protected override void DisplayConstraintError(object obj)
        {
            // 基底呼び出し
            base.DisplayConstraintError(obj);

            // Only a failed result of the BES7300 list type gets the business error dialog. Any
            // other object stops after the base handling.
            BusinessEntityResult<List<BES7300>> result = obj as BusinessEntityResult<List<BES7300>>;
            if (result == null)
            {
                return;
            }
            // 通常のエラーメッセージ
            base.ShowBusinessError(result);
        }
        #region 各ボタン押下処理

        /// <summary>
        /// [印刷設定]実行のフックメソッド
        /// </summary>
        protected override void OnFilePrintSetting()
        {
            // 権限が無い場合は処理しない
            if (this.ReportController.HasPermission(PelrinixPermTypes.OpenKoza) == false)
            {
                // Without the permission, the print settings dialog is not opened at all.
                return;
            }

            // 帳票印刷条件を取得する
            this.ReportController.GetPrintCondition();

            // 印刷条件画面を表示
            base.OnFilePrintSetting();
        }

        /// <summary>
        /// [帳票条件]実行のフックメソッド
        /// </summary>
        protected override void OnEditCondition()
        {
            // 集計期間の入力チェックを行う
            if (!this.CheckDate())
            {
                // An invalid period stops the condition dialog before any values are read from the
                // form.
                return;
            }

            // 支払先照会時は支払先のチェックを行う
            if (this.ReportController.CurrentCondition.SelectMode == BES7300.SelectModeType.Torihikisaki)
            {
                // In payee mode the code is checked quietly, without messages or focus moves. A
                // code that fails the lookup is put back to the previous one, and the dialog opens
                // either way with the form's values and column widths.
                this.CheckShiharaisaki(false);
            }

            // 画面から値を取り出して帳票条件を取得する
            this.RetrieveFormItemValues();
            // 列幅を取得する
            this.PutColWidths();

            // 帳票条件画面を表示する
            this.ReportController.ShowConditionDialog(this);
        }
        /// <summary>
        /// 帳票条件表示
        /// </summary>
        public override void ShowCondition()
        {
            // After the base applies the condition, UpdateGamen clears the payee and resets the
            // mode-dependent controls.
            base.ShowCondition();
            this.UpdateGamen();
        }
        /// <summary>
        /// [印刷プレビュー]実行のフックメソッド
        /// </summary>
        protected override void OnFilePreview()
        {
            // 処理権限が無い場合は、印刷を中止する
            if (this.ReportController.HasPermission(PelrinixPermTypes.OpenKoza) == false)
            {
                // Previewing needs the same permission as print settings.
                return;
            }

            // Validation comes before RetrieveFormItemValues. The condition then takes only
            // checked values, followed by output and print conditions, before the preview opens.
            if (!this.ValidateFormItemValues())
            {
                return;
            }

            //フォームから値取得
            this.RetrieveFormItemValues();
            // 帳票出力条件を取得する
            this.ReportController.GetOutputCondition();
            //印刷条件
            this.ReportController.GetPrintCondition();

            // プレビュー画面を表示
            this.ReportController.ShowPreviewDialog(this);
        }

        #region 拡大機能

        // 拡大可能かどうか
        protected override bool GetZoomEnabled()
        {
            // Zoom needs the base's permission, no clearing mode, and a selected row of a purchase
            // or detail kind in an opening or payment period.
            if (!base.GetZoomEnabled())
            {
                return false;
            }

            if (m_IsKeshikomi)
            {
                return false;
            }

            // 仕入処理、経費精算は拡大可能
            BES7300 be = m_DisplayEntity[PelrinixInquiryTable.ViewMain.SelectedArea.Y];
            // The row is taken from the selection's Y. Totals, carry-overs and tax rows return
            // false through the fall-through.
            switch (be.Kikan)
            {
                case BES7300.KikanType.Syokki:
                case BES7300.KikanType.Shiharai:

                    // 仕入処理の場合
                    if (be.Kubun == BES7300.KubunType.Shiire)
                    {
                        return true;
                    }
                    // 経費処理の場合
                    else if (be.Kubun == BES7300.KubunType.SaisyuMeisai)
                    {
                        return true;
                    }
                    break;
            }

            return false;
        }

        // 拡大処理を実行する
        protected override void ExecuteZoom(int row)
        {
            // With AlwaysOpenInNewWindow, the program is launched through the controller with
            // true. Purchase rows go to one program and all other rows to the other, with the slip
            // id.
            if (m_ZoomSetting.AlwaysOpenInNewWindow)
            {
                // Purchase rows go to the first program id, and every other zoomable row goes to
                // the second.
                if (m_DisplayEntity[row].Kubun == BES7300.KubunType.Shiire)
                {
                    this.ReportController.CallLaunchClient("S6100", m_DisplayEntity[row].DenpyoId, true);
                    return;
                }
                else
                {
                    this.ReportController.CallLaunchClient("S4100", m_DisplayEntity[row].DenpyoId, true);
                    return;
                }
            }
            else
            {
                if (m_DisplayEntity[row].Kubun == BES7300.KubunType.Shiire)
                {
                    ClientLaunchResult result = this.ReportController.ClientInfo.LaunchClient("S6100",
                            new ZoomInfoEx()
                            {
                                Id = m_DisplayEntity[row].DenpyoId
                            }, false);

                    // When the program is already open with its list, that instance is updated
                    // with the slip id instead of launching again. Any other non-normal result
                    // shows a launch message.
                    if (result != ClientLaunchResult.Normal)
                    {
                        if (result == ClientLaunchResult.AlreadyOpenedList)
                        {
                            this.ReportController.ClientInfo.UpdateMultipleClients(
                                new string[] { "S6100" }, m_DisplayEntity[row].DenpyoId);
                        }
                        else
                        {
                            TormetoMessageBox.ShowLaunchResult(this.ReportController.MainForm, result, this.ReportController.ClientInfo.Caption);
                        }
                    }
                }
                else
                {
                    ClientLaunchResult result =
                        this.ReportController.ClientInfo.LaunchClient("S4100",
                            new ZoomInfoEx()
                            {
                                Id = m_DisplayEntity[row].DenpyoId
                            }, false);

                    if (result != ClientLaunchResult.Normal)
                    {
                        if (result == ClientLaunchResult.AlreadyOpenedList)
                        {
                            this.ReportController.ClientInfo.UpdateMultipleClients(
                                new string[] { "S4100" }, m_DisplayEntity[row].DenpyoId);
                        }
                        else
                        {
                            TormetoMessageBox.ShowLaunchResult(this.ReportController.MainForm, result, this.ReportController.ClientInfo.Caption);
                        }
                    }
                }
            }
        }

        private void ClientInfo_NotifyUpdate(object sender, ClientNotifyEventArgs e)
        {
            // Only notifications from the two zoom target programs matter here. All others are
            // ignored.
            if (e.SourceProgramId != "S4100" && e.SourceProgramId != "S6100")
            {
                return;
            }

            // A window opened as a new one does not bring this form forward when it updates.
            if (m_ZoomSetting.AlwaysOpenInNewWindow)
            {
                return;
            }

            // The notification can arrive off the UI thread. BeginInvoke posts the wake-up to the
            // form's thread and does not wait for it.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(() =>
                {
                    this.WakeupAndForeground();
                }));
                return;
            }

            this.WakeupAndForeground();
        }

        /// <summary>
        /// この Windows フォーム制御のダイアログ ボックス キーを処理します。
        /// </summary>
        /// <param name="keyData">処理する System.Windows.Forms.Keys</param>
        /// <returns>キーを処理した場合は true。それ以外の場合は false</returns>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Keyコードだけを取得
            Keys keyCode = keyData & Keys.KeyCode;

            // 修飾キーだけを取得
            Keys modifiers = keyData & Keys.Modifiers;
            // The key is split into its code and modifiers. Tab and Enter count as forward unless
            // the modifiers are exactly Shift, so Ctrl+Shift+Tab is still forward.
            switch (keyCode)
            {
                // Tab or Enter
                case Keys.Tab:
                case Keys.Enter:
                    // Shiftが付いている場合は逆方向
                    if (modifiers != Keys.Shift)
                    {
                        m_IsValidate = true;
                    }
                    else
                    {
                        m_IsValidate = false;
                    }
                    break;
                // 右 or 下
                case Keys.Right:
                case Keys.Down:
                    // Right and Down count as forward moves for the validating handler, and Left
                    // and Up as backward. The key is still passed on to the base afterwards.
                    m_IsValidate = true;
                    break;
                // 左 or 上
                case Keys.Left:
                case Keys.Up:
                    // 逆方向の処理
                    m_IsValidate = false;
                    break;

                case Keys.F8:
                    // Shift+F8 opens the zoom settings dialog, with other modifiers allowed. OK
                    // saves the new settings, and true is returned so the key goes no further.
                    // Plain F8 falls through to the base.
                    if ((modifiers & Keys.Shift) == Keys.Shift)
                    {
                        using (PelrinixZoomSettingDialog dialog = new PelrinixZoomSettingDialog())
                        {
                            dialog.ZoomSetting = m_ZoomSetting;
                            if (dialog.ShowDialog(this) == DialogResult.OK)
                            {
                                m_ZoomSetting = dialog.ZoomSetting;
                                ZoomSettingProfile.SetZoomSetting(this.ReportController.ClientInfo, m_ZoomSetting);
                            }
                        }
                        return true;
                    }
                    break;
            }
            // Every key reaches the base except Shift+F8, so the direction flag is set in addition
            // to normal dialog key handling.
            return base.ProcessDialogKey(keyData);
        }

        // 次へ、前のコマンドが呼ばれたときの処理

        /// <summary>
        /// 次支払先処理
        /// </summary>
        protected override void OnEditNext()
        {
            // Previous/next only moves through payees in item mode with a finished result.
            string nextShiharaisakiCode = string.Empty;

            // 支払先を指定して表示している場合は処理しない
            if (this.ReportController.CurrentCondition.SelectMode == BES7300.SelectModeType.Torihikisaki)
            {
                return;
            }

            // 描画対象のデータが無い
            if (this.ViewDocument == null)
            {
                return;
            }

            // 次の支払先を探す
            nextShiharaisakiCode = this.ReportController.FindNextShiharaisaki(this.ReportController.CurrentCondition.ShiharaisakiCode);

            // 取得した次の支払先が変わらない場合は
            if (nextShiharaisakiCode == this.ReportController.CurrentCondition.ShiharaisakiCode)
            {
                // メッセージを出して終了
                TormetoMessageBox.ShowInformation(this, string.Format("次{0}がありません。", "支払先"), this.ReportController.Caption);
                // If FindNextShiharaisaki returns the current code, there is no next payee. The
                // message is shown and the view stays as it is.
                return;
            }
            // 次のコードの元帳を表示する
            UpdateViewData(nextShiharaisakiCode);
        }

        /// <summary>
        /// 前支払先処理
        /// </summary>
        protected override void OnEditPrevious()
        {
            // Mirrors OnEditNext, moving to the previous payee.
            string prevShiharaisakiCode = string.Empty;

            // 支払先を指定して表示している場合は処理しない
            if (this.ReportController.CurrentCondition.SelectMode == BES7300.SelectModeType.Torihikisaki)
            {
                return;
            }

            // 描画対象のデータが無い
            if (this.ViewDocument == null)
            {
                return;
            }

            // 前の支払先を探す
            prevShiharaisakiCode = this.ReportController.FindPrevShiharaisaki(this.ReportController.CurrentCondition.ShiharaisakiCode);

            // 取得した前の支払先が変わらない場合は
            if (prevShiharaisakiCode == this.ReportController.CurrentCondition.ShiharaisakiCode)
            {
                // メッセージを出して終了
                TormetoMessageBox.ShowInformation(this, string.Format("前{0}がありません。", "支払先"), this.ReportController.Caption);
                // An unchanged code from FindPrevShiharaisaki means the first payee is already
                // shown.
                return;
            }
            // 前の支払先の元帳を表示する
            UpdateViewData(prevShiharaisakiCode);
        }

        /// <summary>
        /// 行コピー時に渡されるデータ取得
        /// </summary>
        /// <param name="rowIndex">コピーを行う行番号</param>
        /// <param name="targetCellNames">セル名のリスト</param>
        /// <returns>コピーを行うデータ</returns>
        protected override List<string> GetRowCopyData(int rowIndex, List<string> targetCellNames)
        {
            // The base supplies the displayed texts. This method replaces the non-empty ones with
            // raw values, so copied data carries plain numbers and ISO-like dates, not screen
            // formatting.
            List<string> copyData = base.GetRowCopyData(rowIndex, targetCellNames);

            BES7300 report = new BES7300();
            // Name rows are copied exactly as displayed.
            report = this.m_DisplayEntity[rowIndex];

            // ヘッダ行をコピーする場合
            if (report.Kubun == BES7300.KubunType.TorihikisakiMei)
            {
                return copyData;
            }

            // copyData and targetCellNames are read by the same index i, so the base must return
            // one entry per requested cell.
            for (int i = 0; i < targetCellNames.Count; ++i)
            {
                // 空白行は不要のためそのまま設定
                if (!copyData[i].Trim().IsNullOrEmpty())
                {
                    // Cells blank on screen stay blank in the copy. Cells not named in the switch
                    // keep the base text.
                    switch (targetCellNames[i])
                    {
                        // 年月日
                        case "HizukeRaikan":
                            // The date is copied as "yyyy/MM/dd" after the Raikan mark. A row with
                            // no date gets 10 spaces, so the copied value is 11 characters either
                            // way.
                            string raikanMark = report.Raikan == 1 ? "*" : " ";
                            string kijitsu = report.IsOutputHizuke && !report.Hizuke.IsEmpty() ?
                                report.Hizuke.ToString("yyyy/MM/dd") : new string(' ', 10);
                            copyData[i] = raikanMark + kijitsu;
                            break;
                        // 仕入高
                        case "Shiredaka":
                            // 日付の場合の処理
                            if (report.Kubun == BES7300.KubunType.Shiire)
                            {
                                // Purchase rows show a due date in this column, so the date is
                                // copied instead of an amount.
                                copyData[i] = GetCopyValueKijitsu(report);
                                break;
                            }
                            copyData[i] = ClTool.GetCopyValueString(report.Shire, Digit.None);
                            break;
                        // 消費税等
                        case "Syohizei":
                            copyData[i] = ClTool.GetCopyValueString(report.SyohiZei1, Digit.None);
                            break;
                        // 支払額
                        case "ShiharaiGaku":
                            // 明細行の場合は処理しない
                            if (report.Kubun == BES7300.KubunType.SaisyuMeisai)
                            {
                                // continue leaves the base text for detail rows. This matches the
                                // screen, where those rows show a "*" or nothing in the payment
                                // column.
                                continue;
                            }
                            copyData[i] = ClTool.GetCopyValueString(report.Shiharaigaku, Digit.None);
                            break;
                        // 数量
                        case "Suryo":
                            if (report.Kubun == BES7300.KubunType.Shiire)
                            {
                                copyData[i] = GetCopyValueKijitsu(report);
                            }
                            else if ((report.Kubun == BES7300.KubunType.SaisyuMeisai) &&
                                ((report.MasterKubun == 0) || (report.MasterKubun == 4)))
                            {
                                // Quantity is copied for normal lines and proportional rows.
                                // Purchase rows copy their due date here instead.
                                copyData[i] = ClTool.GetCopyValueString(report.Suryo, report.SuryoKeta);
                            }
                            break;
                        // 単価
                        case "Tanka":
                            if ((report.Kubun == BES7300.KubunType.SaisyuMeisai) && (report.MasterKubun == 0))
                            {
                                copyData[i] = ClTool.GetCopyValueString(report.Tanka, report.TankaKeta);
                            }
                            break;
                        // 金額
                        case "Kingaku":
                            switch (report.Kikan)
                            {
                                case BES7300.KikanType.Syokki:
                                case BES7300.KikanType.Shiharai:
                                    // 仕入処理の場合は支払額
                                    if (report.Kubun == BES7300.KubunType.Shiire)
                                    {
                                        copyData[i] = ClTool.GetCopyValueString(report.Shiharaigaku, Digit.None);
                                    }
                                    // 経費精算の場合の処理
                                    else if (report.Kubun == BES7300.KubunType.SaisyuMeisai)
                                    {
                                        // Kinds 0 to 3 copy the amount with its tax mark, and kind
                                        // 5 copies the tax. Kind 6 copies the slip total,
                                        // including tax when tax is shown as included. Kind 4
                                        // keeps the base text.
                                        if (report.MasterKubun >= 0 && report.MasterKubun <= 3)
                                        {
                                            copyData[i] = ClTool.GetCopyValueString(report.Shire, Digit.None) + this.EditZeiKubun(report.ZeiMark);
                                        }
                                        else if (report.MasterKubun == 5)
                                        {
                                            copyData[i] = ClTool.GetCopyValueString(report.SyohiZei1, Digit.None);
                                        }
                                        else if (report.MasterKubun == 6)
                                        {
                                            if (this.ReportController.CurrentCondition.OutputSyohizei == ZeiOutputType.HontaiKomi)
                                            {
                                                copyData[i] = ClTool.GetCopyValueString(report.Shire + report.SyohiZei1, Digit.None);
                                            }
                                            else
                                            {
                                                copyData[i] = ClTool.GetCopyValueString(report.Shire, Digit.None);
                                            }
                                        }
                                    }
                                    else if (report.Kubun == BES7300.KubunType.Nyukasaki)
                                    {
                                        if (this.ReportController.CurrentCondition.OutputSyohizei == ZeiOutputType.HontaiKomi)
                                        {
                                            copyData[i] = ClTool.GetCopyValueString(report.Shire + report.SyohiZei1, Digit.None);
                                        }
                                        else
                                        {
                                            copyData[i] = ClTool.GetCopyValueString(report.Shire, Digit.None);
                                        }
                                    }
                                    break;
                                case BES7300.KikanType.Syohizei:
                                    // Tax rows copy the tax. Period total rows copy purchases plus
                                    // tax, as displayed.
                                    copyData[i] = ClTool.GetCopyValueString(report.SyohiZei1, Digit.None);
                                    break;
                                case BES7300.KikanType.Gokei:
                                    copyData[i] = ClTool.GetCopyValueString(report.Shire + report.SyohiZei1, Digit.None);
                                    break;
                            }
                            break;
                        // 税率・税区分
                        case "ZeiRitsuZeiSyubetsu":
                            // Uses the same rate rules as the screen, trimmed of the padding
                            // KomokuEdit adds.
                            if ((report.MasterKubun != 4) && (report.ZeiRitsu != 0))
                            {
                                if (this.ReportController.CurrentCondition.IsZeiritsu & this.ReportController.CurrentCondition.IsKeigenZeiritsuMark)
                                {
                                    copyData[i] = (
                                        KomokuEdit.EditZeiSyubetsu(report.ZeiRitsu,
                                        report.ZeiSyubetsu, this.ReportController.SysInfo.KeigenZeiritsuMark)).Trim();
                                }
                                else if (this.ReportController.CurrentCondition.IsZeiritsu)
                                {
                                    copyData[i] = (KomokuEdit.EditZeiRitsu(report.ZeiRitsu)).Trim();
                                }
                                else if (this.ReportController.CurrentCondition.IsKeigenZeiritsuMark)
                                {
                                    copyData[i] = ((report.ZeiSyubetsu == TaxKind.Keigen) ? this.ReportController.SysInfo.KeigenZeiritsuMark : string.Empty);
                                }
                            }
                            break;
                        // 入数
                        case "Irisu":
                            // Counts are copied with their digit settings, without the screen's
                            // full-width or half-width editing.
                            copyData[i] = ClTool.GetCopyValueString(report.Irisu, report.IrisuKeta);
                            break;
                        // 箱数
                        case "Hakosu":
                            copyData[i] = ClTool.GetCopyValueString(report.Hakosu, report.HakosuKeta);
                            break;
                        // 経過
                        case "DenpyoTransitionalMeasures":
                        case "HinmeiTransitionalMeasures":
                            copyData[i] = this.GetTransitionalMeasures(report);
                            break;
                        // 残高
                        case "Zandaka":
                            // Detail rows of a non-zero slip kind copy the EditDenku label. Every
                            // other row copies the raw balance.
                            if ((report.Kikan == BES7300.KikanType.Shiharai) || (report.Kikan == BES7300.KikanType.Syokki))
                            {
                                if ((report.Kubun == BES7300.KubunType.SaisyuMeisai) && (report.Denku != 0))
                                {
                                    copyData[i] = this.EditDenku(report.Denku);
                                }
                                else
                                {
                                    copyData[i] = ClTool.GetCopyValueString(report.Zandaka, Digit.None);
                                }
                            }
                            else
                            {
                                copyData[i] = ClTool.GetCopyValueString(report.Zandaka, Digit.None);
                            }
                            break;
                    }
                }
            }
            return copyData;
        }

        /// <summary>
        /// Branch 4 gives the note due date and branch 8 the payment due date, both as
        /// "yyyy/MM/dd". Any other branch gives an empty string.
        /// </summary>
        private static string GetCopyValueKijitsu(BES7300 entity)
        {
            if (entity.Edaban == 4)
            {
                return entity.TegataKijitsu.ToString("yyyy/MM/dd");
            }
            else if (entity.Edaban == 8)
            {
                return entity.ShiharaiKijitsu.ToString("yyyy/MM/dd");
            }
            return string.Empty;
        }

        /// <summary>
        /// 再計算の印刷条件のアイテム値が変更された
        /// </summary>
        protected override void OnReCalcValueChanged()
        {
            // In item mode, any change to the recalculation inputs clears the payee header. In
            // both modes previous/next is disabled until a new result arrives.
            base.OnReCalcValueChanged();

            if(ReportController.CurrentCondition.SelectMode == BES7300.SelectModeType.Hinmei)
            {
                this.ClearHead();
            }

            // 前次ボタンを押させなくする
            MovePreviousNextEnabled = false;
        }
        /// <summary>
        /// 画面表示をクリアする
        /// </summary>
        /// <param name="isInitializeView">ビュー情報も初期化する場合は真</param>
        public override void ClearView(bool isInitializeView)
        {
            // Emptying the grid also leaves clearing mode, so the stamp cursor and the missing
            // context menu do not carry over to an empty view.
            base.ClearView(isInitializeView);

            // 消込を表示している場合は処理終了
            if (m_IsKeshikomi)
            {
                KeshikomiEnd();
            }
        }


        /// <summary>
        /// ビュー上でセルクリック時のイベント
        /// </summary>
        /// <param name="sender">処理を呼んだ要素</param>
        /// <param name="args">セルクリック時のイベント値</param>
        protected override void ViewMainClickCell(object sender, CellEventArgs args)
        {
            // データが無い場合
            if (!this.IsDisplayData())
            {
                // The base click handling runs only when no data is shown. With data, clicks are
                // handled only below.
                base.ViewMainClickCell(sender, args);
            }

            if (args.ElementType == ViewElementType.Cell)
            {
                // Clicks below the last data row are ignored.
                if (args.Point.Y >= this.PelrinixInquiryTable.ViewMain.DataRowCount)
                {
                    return;
                }

                // 支払消込以外の動作はしない
                if (!m_IsKeshikomi)
                {
                    // Outside clearing mode a cell click does nothing more here.
                    return;
                }

                // The selection is removed before the toggle, so the stamped rows are not left
                // highlighted.
                PelrinixInquiryTable.ViewMain.SelectedArea = Rectangle.Empty;
                ShiharaiKeshikomi(args.Point, args.CellName);
            }
        }
        #endregion

        #endregion

        #region 内部処理

        /// <summary>
        /// 照会対象に合わせて画面の項目を変更する
        /// </summary>
        private void UpdateGamen()
        {
            // 支払先を初期化
            this.ClearHead();

            // Item mode disables the payee box and starts at the period's start field. Payee mode
            // enables the box and focuses it.
            if (this.ReportController.CurrentCondition.SelectMode == BES7300.SelectModeType.Hinmei)
            {
                this.CodeSetRms.Enabled = false;
                this.RangeDateYMD.FocusFrom();
            }
            else
            {
                this.CodeSetRms.Enabled = true;
                this.CodeSetRms.Focus();
            }

            // 前次ボタンを押させなくする
            MovePreviousNextEnabled = false;
        }

        /// <summary>
        /// 画面に表示しているデータ一部項目を初期化する
        /// </summary>
        private void ClearHead()
        {
            // 支払先を初期化
            this.CodeSetRms.CodeText = string.Empty;
            // The condition code is cleared together with the box. The next validation or run
            // starts with no payee, and an empty code no longer counts as unchanged.
            this.ReportController.CurrentCondition.ShiharaisakiCode = string.Empty;
            this.LabelRmsMei.Text = string.Empty;
            this.m_DispShiharaisakiMei1 = string.Empty;
            this.m_DispShiharaisakiMei2 = string.Empty;
        }

        /// <summary>
        /// 支払先の名称を今表示している照会に合わせて設定する
        /// </summary>
        private void SetShiharaisakiMei()
        {
            // 支払先名称を設定する
            if (m_DispShiharaisakiMei2.IsNullOrEmpty())
            {
                // ２は出力しない
                LabelRmsMei.Text = this.m_DispShiharaisakiMei1;
            }
            else
            {
                // ２を出力
                LabelRmsMei.Text = this.m_DispShiharaisakiMei1 + Environment.NewLine + this.m_DispShiharaisakiMei2;
            }
        }

        /// <summary>
        /// フォームに表示するヘッダ行、明細行数を作る
        /// </summary>
        private void UpdateMeisaisu()
        {
        }

        /// <summary>
        /// 支払い消込を開始する
        /// </summary>
        private void KeshikomiStart()
        {
            // フラグ内部変数
            m_IsKeshikomi = true;

            // スタンプの消込イメージを表示する
            ToolStripItem toolItem = this.ToolBar.Items.Find("ToolItemKeshikomi", false).First();
            // Find(...).First() throws InvalidOperationException if no item named
            // ToolItemKeshikomi exists, so that name must match the one used in AddCommand.
            toolItem.Image = ImageKeshikomiEnd;

            // カーソルを変更する
            this.Cursor = this.CursorMode;
            // CursorMode reads m_IsKeshikomi, so the flag is set first and the stamp cursor is
            // returned. The grid gets the same cursor as the form.
            this.PelrinixInquiryTable.ViewMain.Cursor = this.Cursor;

            // フォーム全体のコンテキストメニューを外す
            this.PelrinixInquiryTable.ContextMenuStrip = null;

            // 行が選択されていたら無しにする
            if (PelrinixInquiryTable.ViewMain.SelectedArea.Height != 0)
            {
                // Any existing row selection is cleared when the mode starts.
                PelrinixInquiryTable.ViewMain.SelectedArea = Rectangle.Empty;
            }
        }

        /// <summary>
        /// 支払い消込を終了する
        /// </summary>
        private void KeshikomiEnd()
        {
            // フラグ初期化
            m_IsKeshikomi = false;

            // スタンプの消込イメージを初期化する
            ToolStripItem toolItem = this.ToolBar.Items.Find("ToolItemKeshikomi", false).First();
            // The button image goes back to the start image, and both cursors return to the
            // default.
            toolItem.Image = ImageKeshikomiStart;

            // カーソルを変更する
            this.Cursor = Cursors.Default;
            // The grid's cursor is reset separately, because KeshikomiStart and CursorSuspend set
            // it apart from the form's cursor.
            this.PelrinixInquiryTable.ViewMain.Cursor = Cursors.Default;

            // コンテキストメニューを戻す
            this.PelrinixInquiryTable.ContextMenuStrip = ContextMenuStripTable;

        }

        /// <summary>
        /// クリックした行とセルの情報から支払消込を行う
        /// </summary>
        /// <param name="clickPoint">クリックした座標</param>
        /// <param name="cellName">クリックしたセル名</param>
        private void ShiharaiKeshikomi(Point clickPoint, string cellName)
        {
            // 支払期間の明細行以外は対象外
            Func<BES7300, bool> isNotTargetFunc = record =>
                (record.Kikan != BES7300.KikanType.Shiharai ||
                    record.Kubun != BES7300.KubunType.SaisyuMeisai ||
                    record.Edaban > 98);

            // Row Y of the click maps straight into m_DisplayEntity.
            BES7300 entity = m_DisplayEntity[clickPoint.Y];

            // 対象行以外を処理しようとしている場合は何もしない
            if (isNotTargetFunc(entity))
            {
                // Only payment-period detail rows with a branch number of 98 or lower can be
                // toggled. Opening-period rows, totals and rows with higher branch numbers are
                // ignored.
                return;
            }

            switch (cellName)
            {
                // Clicking the date cell toggles nothing.
                case "HizukeRaikan":
                    return;
                default:
                    break;
            }

            // 消込対象のリストを作る
            List<BES7300> targetEntity = new List<BES7300>();
            // In a single-row toggle, startIndex stays on the clicked row. UpdateKeshikomiView
            // writes from there.
            int startIndex = clickPoint.Y;

            // 同じ伝票番号をキーにパラメータをセットする
            if (cellName == "DenpyoNo")
            {
                // A click on the slip number toggles the whole run of target rows around the
                // clicked row that share its DenpyoId.
                BES7300 prevRecord = new BES7300();
                // Walks upward from the clicked row while rows stay targets and share the
                // DenpyoId. startIndex ends on the first row of that run. The loop runs down to
                // row 0, so a slip starting at the first row is included.
                for (int i = clickPoint.Y; i >= 0; i--)
                {
                    prevRecord = m_DisplayEntity[i];
                    if (isNotTargetFunc(prevRecord) || prevRecord.DenpyoId != entity.DenpyoId)
                    {
                        break;
                    }
                    else
                    {
                        startIndex = i;
                    }
                }

                // 開始行から同じ伝票の行をセットしていく
                for (int j = startIndex; j < m_DisplayEntity.Count; j++)
                {
                    // Collects downward from the first row of the run until a non-target row or
                    // another slip appears. If rows 5 to 8 belong to one slip and row 7 is
                    // clicked, startIndex is 5 and rows 5 to 8 are toggled.
                    prevRecord = m_DisplayEntity[j];
                    if (isNotTargetFunc(prevRecord) || prevRecord.DenpyoId != entity.DenpyoId)
                    {
                        break;
                    }
                    else
                    {
                        targetEntity.Add(prevRecord);
                    }
                }
            }
            else
            {
                // A click on any other cell toggles only that row.
                targetEntity.Add(entity);
            }

            // 反対にする
            targetEntity.ForEach(be =>
            {
                // Subtracting the numeric flag from 1 maps 0 and 1 onto each other, flipping the
                // flag of each target row before the update is sent.
                be.ShiharaiSumiFlag = (OnOffType)(1 - (int)be.ShiharaiSumiFlag);
            });

            // 新しい値をSP実行
            if (!ReportController.ShiharaiKeshikomi(targetEntity))
            {
                // OKじゃない場合は戻す
                targetEntity.ForEach(be =>
                {
                    // If the controller reports failure, the same flip is applied again to undo
                    // it. The return leaves the grid unchanged.
                    be.ShiharaiSumiFlag = (OnOffType)(1 - (int)be.ShiharaiSumiFlag);
                });
                return;
            }

            // フォームの画面を切り替える
            this.UpdateKeshikomiView(startIndex, targetEntity);
        }

        /// <summary>
        /// 支払消込後に明細のフォームを更新します。
        /// </summary>
        /// <param name="startIndex">更新を開始する行</param>
        /// <param name="targetEntity">更新対象リスト</param>
        private void UpdateKeshikomiView(int startIndex, List<BES7300> targetEntity)
        {
            // Target rows are contiguous from startIndex, so a counter walking from startIndex
            // reaches each row in list order.
            int row = startIndex;
            targetEntity.ForEach(entity =>
            {
                string shiharaiSumiFlag = entity.ShiharaiSumiFlag == OnOffType.On ? SumiMark : string.Empty;
                // Only the paid-mark cell is rewritten. SumiMark is used for On and an empty
                // string for Off, matching what ViewMain_DemandCellData shows.
                PelrinixInquiryTable.ViewMain.SetCellValue(row, "ShiharaiSumi", shiharaiSumiFlag);
                row++;
            });
        }

        /// <summary>
        /// 現在のカーソルを消込モードによって返す
        /// </summary>
        private Cursor CursorMode
        {
            get
            {
                // Outside clearing mode the form's current cursor is returned, so assigning it
                // back changes nothing.
                if (m_IsKeshikomi)
                    return KeshikomiCursor;
                else
                    return this.Cursor;
            }
        }

        /// <summary>
        /// 消込モード中はカーソルの変更を中断して修正する。
        /// </summary>
        /// <param name="isSuspend">カーソルを作る場合はTrue</param>
        private void CursorSuspend(bool isSuspend)
        {
            // true drops to the default cursor unless the wait cursor is showing. false restores
            // the stamp cursor in clearing mode.
            if (isSuspend)
            {
                // A wait cursor is kept while something is busy.
                if (Cursor != Cursors.WaitCursor)
                {
                    this.Cursor = Cursors.Default;
                    this.PelrinixInquiryTable.ViewMain.Cursor = Cursors.Default;
                }
            }
            else
            {
                this.Cursor = this.CursorMode;
                // The grid takes the cursor just given to the form.
                this.PelrinixInquiryTable.ViewMain.Cursor = Cursor;
            }
        }

        private void Control_MouseSuspendStart(object sender, MouseEventArgs e)
        {
            // Overload for handlers that pass MouseEventArgs. Both overloads do the same thing.
            CursorSuspend(true);
        }

        private void Control_MouseSuspendEnd(object sender, MouseEventArgs e)
        {
            CursorSuspend(false);
        }

        private void ViewMain_MouseSuspendEnd(object sender, MouseEventArgs e)
        {
            // Outside clearing mode, movement over the grid leaves the cursor to the grid itself.
            if (!m_IsKeshikomi)
            {
                return;
            }

            // 列の境界線だったら
            if (PelrinixInquiryTable.ViewMain.Cursor == Cursors.SizeWE)
            {
                // When the grid shows the column-resize cursor over a border, it is kept.
                return;
            }

            // ヘッダだったら
            if (e.Y <= PelrinixInquiryTable.ViewMain.HeadHeight)
            {
                // Adds up the header column widths to find where the captions end. Pointer
                // movement inside the header and left of that edge counts as being over a caption.
                float columnWidth = 0;
                foreach (TormetoColumn column in PelrinixInquiryTable.ViewMain.HeadColumns)
                {
                    columnWidth += column.Width;
                }

                // 項目上だったら
                if (e.X <= columnWidth)
                {
                    // Over a caption, the stamp cursor drops to the default. The reference test
                    // works because KeshikomiCursor stores one instance in m_KeshikomiCursor.
                    if (PelrinixInquiryTable.ViewMain.Cursor == m_KeshikomiCursor)
                    {
                        this.CursorSuspend(true);
                    }
                    return;
                }
            }

            // Over body rows, or header space past the last column, the stamp cursor is restored.
            this.CursorSuspend(false);
        }

        /// <summary>
        /// EventHandler overload used for MouseLeave, which carries only EventArgs.
        /// </summary>
        private void Control_MouseSuspendStart(object sender, EventArgs e)
        {
            CursorSuspend(true);
        }

        /// <summary>
        /// EventHandler overload matching Control_MouseSuspendStart. It restores the mode cursor.
        /// </summary>
        private void Control_MouseSuspendEnd(object sender, EventArgs e)
        {
            CursorSuspend(false);
        }

        private void Control_MouseUp(object sender, MouseEventArgs e)
        {
            // 消込モードで右クリックされていたら
            if((e.Button == MouseButtons.Right) && m_IsKeshikomi)
            {
                // A right click anywhere these handlers are attached leaves clearing mode. Outside
                // the mode a right click is ignored here.
                this.KeshikomiEnd();
            }
        }

        #endregion

    }
}
