using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Controls;
using TORMETO.BaseFramework;
using TORMETO.UITools;
using TORMETO.Pelrinix.Client.Report.Properties;

namespace TORMETO.Pelrinix.Client.Report.H7300
{
	/// <summary>
	/// 得意先元帳メインフォーム
	/// </summary>
	public partial class MainForm : PelrinixReportViewFormBase
	{
        /// <summary>
        /// Rows now in the grid, in display order. Grid row index and list index are the same, so
        /// cell data, copy, zoom and Keshikomi all read it as m_DisplayEntity[row]. UpdateViewData
        /// replaces it with the H7300Result rows that have one SeikyusakiCode.
        /// </summary>
        private List<BEH7300> m_DisplayEntity = new List<BEH7300>();
		/// <summary>
		/// Name lines shown beside the code box by SetSeikyusakiMei. They are set by the reference
		/// dialog, code validation, CheckTokuisaki, or the first displayed row in Seikyusaki mode.
		/// ClearHead empties them.
		/// </summary>
		private string m_DispSeikyusakiMei1 = string.Empty;
		private string m_DispSeikyusakiMei2 = string.Empty;

        /// <summary>
        /// ProcessDialogKey sets this true for forward keys (Tab or Enter without Shift, Right,
        /// Down) and false for backward ones, and CodeSetTms_Enter clears it.
        /// CodeSetTms_CodeTextValidating2 reads it to choose between the checked lookup with
        /// messages and the quiet lookup, then resets it to false on every path.
        /// </summary>
        private bool m_IsValidate { get; set; }

        #region ショートカットプロパティ

        /// <summary>
        /// ViewDocument
        /// </summary>
		internal ViewDocument ViewDocument
		{
			get
			{
				// The direct cast throws InvalidCastException if the base holds a document of
				// another type, so every caller in this form relies on the base document being
				// this form's ViewDocument.
				return (ViewDocument)base.ViewDocument;
			}
		}

		/// <summary>
		/// 照会出力コントローラ
		/// </summary>
        /// <value>照会出力コントローラ</value>
		internal new ReportController ReportController
		{
			get
			{
				return (ReportController)base.ReportController;
			}
			set
			{
				// The value is stored through the base property as PelrinixReportControllerCore;
				// the getter casts it back, so the base must hold a ReportController for either
				// accessor to work.
				base.ReportController = (PelrinixReportControllerCore)value;
			}
		}

        /// <summary>
        /// Toolbar images that KeshikomiStart and KeshikomiEnd swap on the ToolItemKeshikomi
        /// button. It shows ImageKeshikomiEnd while the mode is on and ImageKeshikomiStart while it
        /// is off. The constructor loads them before AddCommand, because the new button starts with
        /// ImageKeshikomiStart.
        /// </summary>
        private readonly Image ImageKeshikomiEnd;
        private readonly Image ImageKeshikomiStart;
        /// <summary>
        /// Cursors.Default marks the stamp cursor as not yet created for the lazy KeshikomiCursor
        /// property. ViewMain_MouseSuspendEnd compares ViewMain's cursor with this field by
        /// reference.
        /// </summary>
        private Cursor m_KeshikomiCursor = Cursors.Default;
        private Cursor KeshikomiCursor
        {
            get
            {
                // The first read builds a Cursor from the Cursor_Stamp消 resource handle and keeps
                // it. Later reads return that same instance, which the reference comparison in
                // ViewMain_MouseSuspendEnd needs.
                if (m_KeshikomiCursor == Cursors.Default)
                {
                    m_KeshikomiCursor = new Cursor(Resources.Cursor_Stamp消.Handle);
                }
                return m_KeshikomiCursor;
            }
        }
        /// <summary>
        /// True while Keshikomi mode is on; only KeshikomiStart and KeshikomiEnd change it. While
        /// it is set, zoom is disabled, body-cell clicks go to NyukinKeshikomi, CursorMode returns
        /// the stamp cursor, and a right mouse button release ends the mode.
        /// </summary>
        private bool m_IsKeshikomi = false;
        /// <summary>
        /// Used as the NyukinSumi header caption and as the cell value for rows whose
        /// NyukinSumiFlag is On.
        /// </summary>
        private const string SumiMark = "済";

        /// <summary>
        /// Set by UpdateViewData from the first displayed row. Any SeikyusakiBumonLockType other
        /// than Open sets it, which ends Keshikomi mode if it is on and keeps the Keshikomi command
        /// disabled in OnUpdateCommandUI.
        /// </summary>
        private bool m_IsBumonLock = false;

        /// <summary>
        /// ズームオン設定
        /// </summary>
        private bool m_IsZoomOnLoad = false;

        /// <summary>
        /// Loaded from the profile in OnLoad and replaced after the Shift+F8 dialog. Its
        /// AlwaysOpenInNewWindow picks the launch path in ExecuteZoom and makes
        /// ClientInfo_NotifyUpdate ignore notifications.
        /// </summary>
        private ZoomSetting m_ZoomSetting = new ZoomSetting();

		#endregion

		#region コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public MainForm()
		{
			//Visual Designer のサポートに必要です。
			InitializeComponent();

            // Both stamp images are looked up by resource name through ComponentResourceManager.
            // They are loaded before AddCommand, which puts ImageKeshikomiStart on the new toolbar
            // button.
            ImageKeshikomiStart = (Image)new System.ComponentModel.ComponentResourceManager(typeof(TORMETO.Pelrinix.Client.Report.Properties.Resources)).GetObject("Stamp_消");
            ImageKeshikomiEnd = (Image)new System.ComponentModel.ComponentResourceManager(typeof(TORMETO.Pelrinix.Client.Report.Properties.Resources)).GetObject("Stamp_スタンプなし");

            // Must follow InitializeComponent, because the items it adds are bound to
            // CommandSelectMode and CommandKeshikomi, which InitializeComponent creates.
            AddCommand();

            //明細出力コントローラのオーナを設定します。
            if (this.components == null)
            {
                // Creates a container when the designer left none, so the ReportController
                // constructor below always receives a non-null one.
                this.components = new System.ComponentModel.Container();
            }
            // The controller must exist before the subscriptions below; the last one attaches to
            // ReportController.ClientInfo, and OnLoad and every handler read ReportController.
            this.ReportController = new ReportController(this, this.components);

			//イベントリンク
            RangeDateYMD.DateChangedFrom += new EventHandler(ReCalcValue_Changed);
            // Either end of the date range changing goes to the same handler as other condition
            // changes.
            RangeDateYMD.DateChangedTo += new EventHandler(ReCalcValue_Changed);

            // ViewMain gets the same leave and up handlers as the panels wired in the designer.
            // Its MouseMove goes to ViewMain_MouseSuspendEnd, which turns the stamp cursor off
            // over the header so column edges can still be dragged in Keshikomi mode.
            PelrinixInquiryTable.ViewMain.MouseLeave += new EventHandler(Control_MouseSuspendStart);
            PelrinixInquiryTable.ViewMain.MouseMove += new MouseEventHandler(ViewMain_MouseSuspendEnd);
            PelrinixInquiryTable.ViewMain.MouseUp += new MouseEventHandler(Control_MouseUp);

            // Notifications from other programs reach ClientInfo_NotifyUpdate, which reacts only
            // to the two programs that ExecuteZoom opens.
            ReportController.ClientInfo.NotifyUpdate += new EventHandler<ClientNotifyEventArgs>(ClientInfo_NotifyUpdate);
        }

        /// <summary>
        /// Renames the inherited previous/next items for stepping between codes, then inserts menu
        /// and toolbar items bound through CommandManager to CommandSelectMode and
        /// CommandKeshikomi. Every insert index is clamped with Math.Min to the current item count,
        /// so a shorter menu or toolbar gets the item appended instead of an
        /// ArgumentOutOfRangeException. For example, with 10 toolbar items Math.Min(17, 10) puts
        /// the separator at the end.
        /// </summary>
        private void AddCommand()
        {
            //照会切替コマンドを追加
            EditItemPrevious.Text = "前得意先(&B)";
            ToolItemPrevious.Text = "前得意先";
            FunctionPrevious.Text = "前得意先";
            ContextPrevious.Text = "前得意先(&B)";
            EditItemNext.Text = "次得意先(&F)";
            ToolItemNext.Text = "次得意先";
            FunctionNext.Text = "次得意先";
            ContextNext.Text = "次得意先(&F)";
            ToolStripMenuItem editMenu_Mode = new ToolStripMenuItem()
            {
                Name = "EditItemSelectMode",
                ShortcutKeys = Keys.F6,
                Text = "照会切替(&D)"
            };
            // Binding through SetCommandItem sends a click on this item to OnCommand with
            // CommandSelectMode, and lets OnUpdateCommandUI enable or disable it together with the
            // F6 function key command.
            CommandManager.SetCommandItem(editMenu_Mode, CommandSelectMode);
            // Position 2, or the end of the menu if it has fewer than 2 items.
            EditMenu.DropDownItems.Insert(Math.Min(2, EditMenu.DropDownItems.Count), editMenu_Mode);
            ToolStripButton toolBar_Mode = new ToolStripButton()
            {
                Image = (Image)new System.ComponentModel.ComponentResourceManager(typeof(TORMETO.Pelrinix.Client.Report.Properties.Resources)).GetObject("ToolItemSyokaiKirikae"),
                ImageTransparentColor = System.Drawing.Color.Magenta,
                Name = "ToolItemSelectMode",
                ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None,
                Text = "照会切替",
                TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText
            };
            CommandManager.SetCommandItem(toolBar_Mode, CommandSelectMode);
            // Position 7 on the toolbar, clamped to the item count the same way.
            this.ToolBar.Items.Insert(Math.Min(7, this.ToolBar.Items.Count), toolBar_Mode);

            //入金消込コマンドを追加
            ToolStripSeparator editMenu_sep = new ToolStripSeparator()
            {
                Name = "KeshikomiSeparator"
            };
            // The separator goes in at 15 and the item at 16, clamped each time, so the item
            // always ends up right after the separator. With 10 items, the separator goes to 10
            // and the item to Math.Min(16, 11) = 11.
            EditMenu.DropDownItems.Insert(Math.Min(15, EditMenu.DropDownItems.Count), editMenu_sep);
            ToolStripMenuItem editMenu_Keshikomi = new ToolStripMenuItem()
            {
                Name = "EditItemKeshikomi",
                ShortcutKeys = Keys.None,
                Text = "入金消込(&K)"
            };
            CommandManager.SetCommandItem(editMenu_Keshikomi, CommandKeshikomi);
            EditMenu.DropDownItems.Insert(Math.Min(16, EditMenu.DropDownItems.Count), editMenu_Keshikomi);
            ToolStripSeparator toolBar_sep = new ToolStripSeparator()
            {
                Name = "KeshikomiSeparator"
            };
            // Same pairing on the toolbar: the separator at 17 and the button at 18, adjacent
            // whatever the item count.
            ToolBar.Items.Insert(Math.Min(17, ToolBar.Items.Count), toolBar_sep);
            ToolStripButton toolBar_Keshikomi = new ToolStripButton()
            {
                Image = ImageKeshikomiStart,
                ImageTransparentColor = System.Drawing.Color.Magenta,
                Name = "ToolItemKeshikomi",
                ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None,
                Text = "入金消込",
                TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText
            };
            CommandManager.SetCommandItem(toolBar_Keshikomi, CommandKeshikomi);
            // KeshikomiStart and KeshikomiEnd find this button by its name ToolItemKeshikomi with
            // First(), which throws if no item has that name, so the name must stay as set here.
            ToolBar.Items.Insert(Math.Min(18, ToolBar.Items.Count), toolBar_Keshikomi);
        }

		#endregion 

        #region コマンドメソッド
       
        /// <summary>
        /// Handles the two commands added by this form and passes every other command to the base
        /// class.
        /// </summary>
        protected override void OnCommand(TormetoCommandItem commandItem)
        {
            // Toggles between Seikyusaki and Normal. UpdateGamen then clears the header code and
            // names and sets focus for the new mode, and ClearView(false) clears the view; its
            // override also ends Keshikomi mode if it is on.
            if (commandItem == CommandSelectMode)
            {
				// 照会モード
				if (ReportController.CurrentCondition.SelectMode == BEH7300.SelectModeType.Seikyusaki)
				{
					ReportController.CurrentCondition.SelectMode = BEH7300.SelectModeType.Normal;
				}
				else 
				{
					ReportController.CurrentCondition.SelectMode = BEH7300.SelectModeType.Seikyusaki;
				}
				UpdateGamen();

                ClearView(false);
            }
            else if (commandItem == CommandKeshikomi)
            {
                // One command both starts and ends Keshikomi mode. The toolbar image swapped in
                // KeshikomiStart and KeshikomiEnd shows which state is active.
                if (m_IsKeshikomi)
                {
                    KeshikomiEnd();
                }
                else
                {
                    KeshikomiStart();
                }
            }
            else
            {
                base.OnCommand(commandItem);
            }
        }

        /// <summary>
        /// Enabled state for this form's commands. The select mode can only be disabled here,
        /// Keshikomi needs displayed Hinmei data that is not locked, and zoom is blocked during
        /// Keshikomi; all other commands use the base rules.
        /// </summary>
        protected override void OnUpdateCommandUI(TormetoCommandItem commandItem)
        {
            // For CommandSelectMode the base method is not called, so on a general launch Enabled
            // keeps its existing value and only non-general launches force it off.
            if (commandItem == CommandSelectMode)
            {
                //起動／サブシステムメニューから起動時は押せない
                if (!ClTool.IsGenerallyLaunched(ReportController.ClientInfo))
                {
                    commandItem.Enabled = false;
                }
            }
            else if (commandItem == CommandKeshikomi)
            {
                // Returns before the table or controller exist, leaving Enabled unchanged.
                if (PelrinixInquiryTable == null || ReportController == null)
                {
                    return;
                }
                // Keshikomi needs rows on screen and the Hinmei layout, because SetColWidths hides
                // the NyukinSumi column in Tekiyo layout. It also needs m_IsBumonLock clear, as
                // set from the first displayed row in UpdateViewData.
                if (IsDisplayData()
                    && this.ReportController.CurrentCondition.MeisaiSyoshiki == MeisaiSyoshikiType.Hinmei
                    && m_IsBumonLock == false)
                {
                    commandItem.Enabled = true;
                }
                else
                {
                    commandItem.Enabled = false;
                }
            }
            else if (commandItem == CommandZoom)
            {
                // 入金消込モードは押せない
                if (m_IsKeshikomi)
                {
                    // Zoom is disabled while Keshikomi mode is on, matching GetZoomEnabled, which
                    // also returns false then.
                    commandItem.Enabled = false;
                    return;
                }
                base.OnUpdateCommandUI(commandItem);
            }
            else
            {
                base.OnUpdateCommandUI(commandItem);
            }
        }

        #endregion

        #region イベントハンドラ

        /// <summary>
        /// OnLoadイベント
        /// </summary>
        /// <param name="e"> イベント データ</param>
        protected override void OnLoad(EventArgs e)
        {
            // Base loading runs first, then the header controls are set from system settings, and
            // finally the method branches on how the form was launched.
            base.OnLoad(e);
            RangeDateYMD.CalendarStyle = this.ReportController.SysInfo.Nengo;
            RangeDateYMD.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;

            // The code length limit follows the configured Tokuisaki digit count. The code box and
            // name label start empty.
            CodeSetTms.LimitLength = this.ReportController.SysInfo.TokuisakiKeta;
            CodeSetTms.ImeMode = this.ReportController.KomokuItemImeMode.TokuisakiCode;
            CodeSetTms.CodeText = string.Empty;
            LabelTmsMei.Text = string.Empty;

            //起動／サブシステムメニューから起動時は受取経路を取得
            if (!ClTool.IsGenerallyLaunched(this.ReportController.ClientInfo))
            {
                // When another program launches this form, the condition arrives as
                // InvocationState. The three checks below each notify the source program through
                // UpdateMultipleClients with a null payload, then close the form.
                object invocationParam = this.ReportController.ClientInfo.InvocationState;
                // Uses an exact type comparison, so null and any type other than BEH7300Condition
                // itself, derived types included, are rejected.
                if (invocationParam == null || invocationParam.GetType() != typeof(BEH7300Condition))
                {
                    this.ReportController.ClientInfo.UpdateMultipleClients(new string[] { this.ReportController.ClientInfo.SourceProgramId ?? string.Empty }, null);
                    this.Close();
                    return;
                }

                BEH7300Condition updateParam = invocationParam as BEH7300Condition;
                // The passed condition must have a code and both dates; a zero date counts as
                // missing here.
                if (PelrinixStringTool.IsNullOrEmpty(updateParam.TokuisakiCode) || updateParam.CalcDateFrom == 0 || updateParam.CalcDateTo == 0)
                {
                    this.ReportController.ClientInfo.UpdateMultipleClients(new string[] { this.ReportController.ClientInfo.SourceProgramId ?? string.Empty }, null);
                    this.Close();
                    return;
                }

                // m_IsZoomOnLoad is true only while GetTokuisaki runs. OnShown skips all its
                // handling, including base.OnShown, whenever it finds the flag set.
                m_IsZoomOnLoad = true;
                // The second argument is the same show-message flag that CheckTokuisaki passes. A
                // null result means the code was not found, and the form closes.
                var tokuisaki = this.ReportController.GetTokuisaki(updateParam.TokuisakiCode, true);
                m_IsZoomOnLoad = false;
                if (tokuisaki == null)
                {
                    this.ReportController.ClientInfo.UpdateMultipleClients(new string[] { this.ReportController.ClientInfo.SourceProgramId ?? string.Empty }, null);
                    this.Close();
                    return;
                }

                // A zoom launch always uses Normal mode. UpdateGamen runs before the code is
                // written into CodeSetTms, because its ClearHead empties both the code box and
                // CurrentCondition.TokuisakiCode.
                this.ReportController.CurrentCondition.SelectMode = BEH7300.SelectModeType.Normal;
                UpdateGamen();
                SetHeaderTitle();
                SetColWidths();

                RangeDateYMD.FromIntDate = updateParam.CalcDateFrom; 
                RangeDateYMD.ToIntDate = updateParam.CalcDateTo;
                // Writing CodeText raises CodeTextChanged, which calls OnReCalcValueChanged in
                // Normal mode. The code box and conditions are then disabled, so the passed
                // condition stays as given.
                CodeSetTms.CodeText = updateParam.TokuisakiCode; 
                CodeSetTms.Enabled = false;
                ConditionEnabled = false;
            }
            else
            {
				// General launch: UpdateGamen applies the saved select mode. Focus then goes to
				// the date range in Seikyusaki mode, where the code box is disabled, or to the
				// code box in Normal mode.
				UpdateGamen();
                if (ReportController.CurrentCondition.SelectMode == BEH7300.SelectModeType.Seikyusaki)
                {
                    this.ActiveControl = RangeDateYMD;
                }
                else
                {
                    this.ActiveControl = CodeSetTms;
                }
            }

            // Reached on both launch paths that keep the form open. The early Close paths return
            // before this line.
            m_ZoomSetting = ClTools.ZoomSettingProfile.GetZoomSetting(this.ReportController.ClientInfo);
        }

        /// <summary>
        /// Shown イベント 
        /// </summary>
        /// <param name="e"></param>
        protected override void OnShown(EventArgs e)
        {
            // ズームから表示し得意先の取得に失敗した場合はスキップ
            if (!ClTool.IsGenerallyLaunched(this.ReportController.ClientInfo))
			{
                // After a zoom launch, base.OnShown runs and OnEditRecalc is called right away
                // with the passed condition. If m_IsZoomOnLoad is set, both are skipped.
                if (m_IsZoomOnLoad)
                {
                    return;
                }
                base.OnShown(e);
                this.OnEditRecalc();
                return;
			}

			base.OnShown(e);
        }

		/// <summary>
		/// Opens the reference dialog, seeded with the current code text. A chosen entry whose code
		/// differs from the condition updates the condition, the code box and the name label.
		/// Cancel, or no chosen entry, sets e.Cancel.
		/// </summary>
		private void CodeSetTms_ClickReferButton2(object sender, CancelEventArgs e)
		{
			var refCont = new PelrinixRefController(this.ReportController.SysInfo, this.ReportController.ClientInfo);
			var refResult = refCont.ShowTms(this, this.CodeSetTms.ReferButton, SakuinMasterTypeTms.Tokuisaki, 0, OnOffType.Off, this.CodeSetTms.CodeText, BumonOutputType.All);
			if (refResult.DialogStatus != DialogResult.Cancel && refResult.Target != null)
			{
				// Choosing the code that is already in the condition changes nothing, so the name
				// label is not refreshed either.
				if (this.ReportController.CurrentCondition.TokuisakiCode != refResult.Target.TokuisakiCode)
				{
					this.ReportController.CurrentCondition.TokuisakiCode = refResult.Target.TokuisakiCode;
					m_DispSeikyusakiMei1 = refResult.Target.TokuisakiMei1; m_DispSeikyusakiMei2 = refResult.Target.TokuisakiMei2;
					// The condition is written before CodeText. A later CodeTextValidating2
					// therefore finds text and condition equal and takes its early branch, which
					// only redisplays the name.
					this.CodeSetTms.CodeText = refResult.Target.TokuisakiCode;
					this.SetSeikyusakiMei();
				}
			}
			else
			{
				e.Cancel = true;
			}
		}

        /// <summary>
        /// Three outcomes. Text equal to a non-empty condition code only redisplays the name. After
        /// a forward key, an empty or unknown code shows a message, cancels validation and restores
        /// the previous code. Otherwise the lookup runs without messages, and an unknown code is
        /// quietly replaced by the previous one. Example: the condition holds 000123, the user
        /// types 999 and presses Tab; m_IsValidate is true, GetTokuisaki("999", true) returns null,
        /// e.Cancel is set and the box shows 000123 again.
        /// </summary>
        private void CodeSetTms_CodeTextValidating2(object sender, ValidatingEventArgs e)
        {
			BEH7300TMSInfo tokuisaki = null;
			var codeText = this.CodeSetTms.CodeText;
			// The non-empty test stops an empty box from matching an empty condition code. Empty
			// text goes on to the mandatory check or the lookup.
			if (this.ReportController.CurrentCondition.TokuisakiCode == codeText && !string.IsNullOrEmpty(codeText))
            {
				//値が一致しているばあい
				m_IsValidate = false;
				this.SetSeikyusakiMei();
				return;
			}

			// Set by ProcessDialogKey for Tab, Enter, Right or Down without Shift. These are the
			// only paths that cancel validation and keep focus in the box.
			if (m_IsValidate)
            {
				//エンターキーを実行
				//必須チェックあり
				if (string.IsNullOrEmpty(codeText))
                {
					TormetoMessageBox.ShowExclamation(this, string.Format("{0}を入力してください。", "得意先コード"), this.ReportController.Title);
					e.Cancel = true;
					this.CodeSetTms.CodeText = this.ReportController.CurrentCondition.TokuisakiCode;
					this.SetSeikyusakiMei();
					m_IsValidate = false;
					return;
                }
				// A failed lookup after a forward key restores the previous code and name and
				// cancels, so focus does not move on.
				tokuisaki = this.ReportController.GetTokuisaki(codeText, true);
				if (tokuisaki == null)
				{
					e.Cancel = true;
					this.CodeSetTms.CodeText = this.ReportController.CurrentCondition.TokuisakiCode;
					this.SetSeikyusakiMei();
					m_IsValidate = false;
					return;
				}
			}
			else
			{
				//エンター以外
				tokuisaki = this.ReportController.GetTokuisaki(codeText, false);
				// Without a forward key (Shift+Tab, a mouse click elsewhere) a failed lookup only
				// restores the text; validation is not cancelled and focus can leave.
				if (tokuisaki == null)
				{
					this.CodeSetTms.CodeText = this.ReportController.CurrentCondition.TokuisakiCode;
				}
			}
			// Only a successful lookup changes the condition, and it stores the code returned by
			// the master, not the typed text.
			if (tokuisaki != null)
			{
				//マスタからとれた場合
				this.ReportController.CurrentCondition.TokuisakiCode = tokuisaki.TokuisakiCode;
				this.m_DispSeikyusakiMei1 = tokuisaki.TokuisakiMei1;
				this.m_DispSeikyusakiMei2 = tokuisaki.TokuisakiMei2;
			}
			// Runs after both branches. On a quiet failure it writes back the previous condition
			// code, and SetSeikyusakiMei redisplays the names kept in the fields.
			this.CodeSetTms.CodeText = this.ReportController.CurrentCondition.TokuisakiCode;
			this.SetSeikyusakiMei();
			m_IsValidate = false;
		}


        /// <summary>
        /// Only Normal mode treats a code edit as a condition change. In Seikyusaki mode
        /// UpdateViewData writes the code while paging, and OnReCalcValueChanged there would call
        /// ClearHead and wipe it.
        /// </summary>
        private void CodeSetTms_CodeTextChanged(object sender, EventArgs e)
        {
            if (this.ReportController.CurrentCondition.SelectMode == BEH7300.SelectModeType.Normal)
			{
	            OnReCalcValueChanged();
			}
		}

        //CodeSetのEnterフラグ
        private void CodeSetTms_Enter(object sender, EventArgs e)
        {
            // Entering the box starts without forward-key state, so a validation with no
            // navigation key pressed after entry is the quiet kind.
            m_IsValidate = false;
        }
        #endregion

        #region PelrinixInquiryFormOverride

        /// <summary>
        /// PelrinixInquiryFormがロードされたところで、画面初期化処理を行います。
        /// </summary>
        protected override void InitializeFormItemValues()
		{
			// Copies the date range from the current condition into the range control and sets the
			// name-column caption for the layout. The code box is left as it is.
			this.RangeDateYMD.FromIntDate = this.ReportController.CurrentCondition.CalcDateFrom;
			this.RangeDateYMD.ToIntDate = this.ReportController.CurrentCondition.CalcDateTo;
			SetHeaderTitle();
		}

		/// <summary>
		/// 条件設定値を照会条件に反映し、抽出表示条件を取得します。
		/// </summary>
		protected override void RetrieveFormItemValues()
		{
            // Reverse of InitializeFormItemValues: copies both dates and the code text into
            // CurrentCondition, and always sets ExecDisplay to Kiagari.
            ReportController.CurrentCondition.CalcDateFrom = RangeDateYMD.FromIntDate;
            ReportController.CurrentCondition.CalcDateTo = RangeDateYMD.ToIntDate;
            ReportController.CurrentCondition.TokuisakiCode = CodeSetTms.CodeText;
            ReportController.CurrentCondition.ExecDisplay = BEH7300.ExecDisplayType.Kiagari;
		}
		#endregion

		#region ViewMain制御
		/// <summary>
		/// OnShownイベント時にビューメインの初期化をおこないます。
		/// </summary>
		protected override void InitializeView()
		{
			// Builds one head column and one body column for each field, with the same names, so
			// SetColWidths and ViewMain_ColumnUserResized can reach head and body with one key.
			// The first column, created as KoteiColumn and later looked up as
			// BEH7300.Cols.KoteiColumn, holds side-by-side cells whose offsets come from the saved
			// widths in KomokuColumnList.
			base.InitializeView();
            // Widths of the three fixed cells; each stays 0 if KomokuColumnList has no matching
            // entry. The third takes the SyohinMei width in Hinmei layout or the Tekiyomei width
            // in Tekiyo layout. Example: widths 80, 60 and 200 put the cells at offsets 0, 80 and
            // 140.
            float birthColumnWidth = 0;
            float nyukinColumnWidth = 0;
            float juchuColumnWidth = 0;
            foreach (var item in ReportController.KomokuColumnList)
            {
                if (item.Name == BEH7300.Cols.HizukeRaikan)
                {
                    birthColumnWidth = item.ColumnWidth;
                }
                else if (item.Name == BEH7300.Cols.DenpyoNo)
                {
                    nyukinColumnWidth = item.ColumnWidth;
                }
                else if (item.Name == BEH7300.Cols.SyohinMei)
                {
                    if (ReportController.CurrentCondition.MeisaiSyoshiki == MeisaiSyoshikiType.Hinmei)
                    {
                        juchuColumnWidth = item.ColumnWidth;
                    }
                }
                else if (item.Name == BEH7300.Cols.Tekiyomei)
                {
                    if (ReportController.CurrentCondition.MeisaiSyoshiki == MeisaiSyoshikiType.Tekiyo)
                    {
                        juchuColumnWidth = item.ColumnWidth;
                    }
                }
            }
            // The inquiry table is used as a flat grid, without its tree view.
            PelrinixInquiryTable.TreeViewVisible = false;

			#region VMヘッダー部
            //***** 固定列ヘッダー部 *****
            TormetoColumn column_Kotei = new TormetoColumn("KoteiColumn");
            // Header cells carry fixed captions. The name cell starts with an empty caption, and
            // SetHeaderTitle sets it to 品名 or 摘要 for the layout.
            TormetoCell cell_Kotei = this.CreateCellFixText(BEH7300.Cols.HizukeRaikan, "年月日");
            cell_Kotei.TextLocation = new PointF(0, 0);
            cell_Kotei.TextWidth = birthColumnWidth;
            column_Kotei.Cells.Add(cell_Kotei);

            // Each cell starts where the previous one ends: the slip number cell at the date
            // width, and the name cell at the date width plus the slip number width.
            cell_Kotei = this.CreateCellFixText(BEH7300.Cols.DenpyoNo, "伝票No");
            cell_Kotei.TextLocation = new PointF(birthColumnWidth, 0);
            cell_Kotei.TextWidth = nyukinColumnWidth;
            column_Kotei.Cells.Add(cell_Kotei);

            cell_Kotei = this.CreateCellFixText(BEH7300.Cols.MeisyoCell, string.Empty);
            cell_Kotei.TextLocation = new PointF(birthColumnWidth+nyukinColumnWidth, 0);
            cell_Kotei.TextWidth = juchuColumnWidth;
            column_Kotei.Cells.Add(cell_Kotei);

            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column_Kotei);

            //***** 売上高ヘッダー部 *****
            TormetoColumn column_Uriagedaka = new TormetoColumn(BEH7300.Cols.ColUriagedaka);
            TormetoCell cell_Uriagedaka = this.CreateCellFixText(BEH7300.Cols.Uriagedaka, "売上高");
            column_Uriagedaka.Cells.Add(cell_Uriagedaka);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column_Uriagedaka);

            //***** 消費税ヘッダー部 *****
            TormetoColumn column_Syohizei = new TormetoColumn(BEH7300.Cols.ColSyohizei);
            TormetoCell cell_Syohizei = this.CreateCellFixText(BEH7300.Cols.Syohizei, "消費税等");
            column_Syohizei.Cells.Add(cell_Syohizei);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column_Syohizei);

            //***** 入金額ヘッダー部 *****
            TormetoColumn column_NyukinGaku = new TormetoColumn(BEH7300.Cols.ColNyukinGaku);
            TormetoCell cell_NyukinGaku = this.CreateCellFixText(BEH7300.Cols.NyukinGaku, "入金額");
            column_NyukinGaku.Cells.Add(cell_NyukinGaku);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column_NyukinGaku);

            //*****数量ヘッダー部 *****
            TormetoColumn column_Suryo = new TormetoColumn(BEH7300.Cols.ColSuryo);
            TormetoCell cell_Suryo = this.CreateCellFixText(BEH7300.Cols.Suryo, "数量");
            column_Suryo.Cells.Add(cell_Suryo);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column_Suryo);

            //***** 単価ヘッダー部 *****
            TormetoColumn column_Tanka = new TormetoColumn(BEH7300.Cols.ColTanka);
            TormetoCell cell_Tanka = this.CreateCellFixText(BEH7300.Cols.Tanka, "単価");
            column_Tanka.Cells.Add(cell_Tanka);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column_Tanka);

            //***** 金額ヘッダー部 *****
            TormetoColumn column_Kingaku = new TormetoColumn(BEH7300.Cols.ColKingaku);
            TormetoCell cell_Kingaku = this.CreateCellFixText(BEH7300.Cols.Kingaku, "金額");
            column_Kingaku.Cells.Add(cell_Kingaku);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column_Kingaku);

            //***** 税率税種別ヘッダー部 *****
            //税率あり以外は非表示
            TormetoColumn column_ZeiRitsuZeiSyubetsu = new TormetoColumn(BEH7300.Cols.ColZeiRitsuZeiSyubetsu);
            // The tax rate column is always added. SetColWidths hides it with width 0 in Tekiyo
            // layout, and in Hinmei layout when both tax flags are off.
            TormetoCell cell_ZeiRitsuZeiSyubetsu = this.CreateCellFixText(BEH7300.Cols.ZeiRitsuZeiSyubetsu, "税率");
            column_ZeiRitsuZeiSyubetsu.Cells.Add(cell_ZeiRitsuZeiSyubetsu);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column_ZeiRitsuZeiSyubetsu);

            //***** 入金済ヘッダー部*****
            TormetoColumn column_NyukinSumi = new TormetoColumn(BEH7300.Cols.ColNyukinSumi);
            // SumiMark is also the header caption, so the header and the cell marks show the same
            // text.
            TormetoCell cell_NyukinSumi = this.CreateCellFixText(BEH7300.Cols.NyukinSumi, SumiMark);
            column_NyukinSumi.Cells.Add(cell_NyukinSumi);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column_NyukinSumi);

            //***** 残高ヘッダー部 *****
            TormetoColumn column_Zandaka = new TormetoColumn(BEH7300.Cols.ColZandaka);
            TormetoCell cell_Zandaka = this.CreateCellFixText(BEH7300.Cols.Zandaka, "残高");
            column_Zandaka.Cells.Add(cell_Zandaka);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column_Zandaka);

            //***** 入数ヘッダー部 *****
            TormetoColumn column_Irisu = new TormetoColumn(BEH7300.Cols.ColIrisu);
            // The captions of the optional columns come from SysInfo names, so these headers
            // follow system settings rather than fixed text.
            TormetoCell cell_Irisu = this.CreateCellFixText(BEH7300.Cols.Irisu, this.ReportController.SysInfo.IrisuMei);
            column_Irisu.Cells.Add(cell_Irisu);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column_Irisu);

            //***** 箱数ヘッダー部 *****
            TormetoColumn column_Hakosu = new TormetoColumn(BEH7300.Cols.ColHakosu);
            TormetoCell cell_Hakosu = this.CreateCellFixText(BEH7300.Cols.Hakosu, this.ReportController.SysInfo.HakosuMei);
            column_Hakosu.Cells.Add(cell_Hakosu);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column_Hakosu);

            //***** 単位ヘッダー部 *****
            TormetoColumn column_Tani = new TormetoColumn(BEH7300.Cols.ColTani);
            TormetoCell cell_Tani = this.CreateCellFixText(BEH7300.Cols.Tani, this.ReportController.SysInfo.TaniMei);
            column_Tani.Cells.Add(cell_Tani);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column_Tani);

            //***** 品名②ヘッダー部 *****
            TormetoColumn column_SyohinMei2 = new TormetoColumn(BEH7300.Cols.ColSyohinMei2);
            TormetoCell cell_SyohinMei2 = this.CreateCellFixText(BEH7300.Cols.SyohinMei2, this.ReportController.SysInfo.SyohinMei2Mei);
            column_SyohinMei2.Cells.Add(cell_SyohinMei2);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column_SyohinMei2);

            //***** 企画ヘッダー部 *****
            TormetoColumn column_Kikaku = new TormetoColumn(BEH7300.Cols.ColKikaku);
            TormetoCell cell_Kikaku = this.CreateCellFixText(BEH7300.Cols.Kikaku, this.ReportController.SysInfo.KikakuMei);
            column_Kikaku.Cells.Add(cell_Kikaku);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column_Kikaku);

            //***** カラーヘッダー部 *****
            TormetoColumn column_Color = new TormetoColumn(BEH7300.Cols.ColColor);
            TormetoCell cell_Color = this.CreateCellFixText(BEH7300.Cols.Color, this.ReportController.SysInfo.ColorMei);
            column_Color.Cells.Add(cell_Color);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column_Color);

            //***** サイズヘッダー部 *****
            TormetoColumn column_Size = new TormetoColumn(BEH7300.Cols.ColSize);
            TormetoCell cell_Size = this.CreateCellFixText(BEH7300.Cols.Size, this.ReportController.SysInfo.SizeMei);
            column_Size.Cells.Add(cell_Size);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column_Size);

            //***** 備考ヘッダー部 *****
            TormetoColumn column_Biko = new TormetoColumn(BEH7300.Cols.ColBiko);
            TormetoCell cell_Biko = this.CreateCellFixText(BEH7300.Cols.Biko, "備考");
            column_Biko.Cells.Add(cell_Biko);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column_Biko);

            // Enables user resizing on the head columns; the body columns get the same call at the
            // end of the method.
            this.SetUserResize(this.PelrinixInquiryTable.ViewMain.HeadColumns);
            #endregion
            #region VM行部
            //***** 固定列明細部 *****
            TormetoColumn body_column_Kotei = new TormetoColumn("KoteiColumn");
            // Body cells repeat the header layout with the same names, offsets and widths, so
            // values supplied by DemandCellData line up under their headers. The date and slip
            // number cells are right-aligned.
            TormetoCell body_cell_Kotei = this.CreateCellText(BEH7300.Cols.HizukeRaikan, StringAlignment.Far);
            body_cell_Kotei.TextLocation = new PointF(0, 0);
            body_cell_Kotei.TextWidth = birthColumnWidth;
            body_column_Kotei.Cells.Add(body_cell_Kotei);

            body_cell_Kotei = this.CreateCellText(BEH7300.Cols.DenpyoNo, StringAlignment.Far);
            body_cell_Kotei.TextLocation = new PointF(birthColumnWidth, 0);
            body_cell_Kotei.TextWidth = nyukinColumnWidth;
            body_column_Kotei.Cells.Add(body_cell_Kotei);

            body_cell_Kotei = this.CreateCellText(BEH7300.Cols.MeisyoCell);
            body_cell_Kotei.TextLocation = new PointF(birthColumnWidth+nyukinColumnWidth, 0);
            body_cell_Kotei.TextWidth = juchuColumnWidth;
            body_column_Kotei.Cells.Add(body_cell_Kotei);

            // A fourth body cell starts at offset 0 and spans all three fixed cells; with the
            // example widths it is 80 + 60 + 200 = 340 wide. DemandCellData fills it only on
            // Konkai heading rows, with the delivery name.
            body_cell_Kotei = this.CreateCellText(BEH7300.Cols.Key2MeiCell_KOTEI);
            body_cell_Kotei.TextLocation = new PointF(0, 0);
            body_cell_Kotei.TextWidth = birthColumnWidth+nyukinColumnWidth+juchuColumnWidth;
            body_column_Kotei.Cells.Add(body_cell_Kotei);

            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(body_column_Kotei);

            //***** 売上高明細部 *****
            TormetoColumn body_column_Uriagedaka = new TormetoColumn(BEH7300.Cols.ColUriagedaka);
            // The three Tekiyo-layout sum columns and the count columns use number cells. The
            // Hinmei amount, quantity, price and balance columns below use right-aligned text
            // cells that receive preformatted strings.
            TormetoCell body_cell_Uriagedaka = this.CreateCellNumber(BEH7300.Cols.Uriagedaka);
            body_column_Uriagedaka.Cells.Add(body_cell_Uriagedaka);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(body_column_Uriagedaka);

            //***** 消費税明細部 *****
            TormetoColumn body_column_Syohizei = new TormetoColumn(BEH7300.Cols.ColSyohizei);
            TormetoCell body_cell_Syohizei = this.CreateCellNumber(BEH7300.Cols.Syohizei);
            body_column_Syohizei.Cells.Add(body_cell_Syohizei);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(body_column_Syohizei);

            //***** 入金額明細部 *****
            TormetoColumn body_column_NyukinGaku = new TormetoColumn(BEH7300.Cols.ColNyukinGaku);
            TormetoCell body_cell_NyukinGaku = this.CreateCellNumber(BEH7300.Cols.NyukinGaku);
            body_column_NyukinGaku.Cells.Add(body_cell_NyukinGaku);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(body_column_NyukinGaku);

            //***** 数量明細部 *****
            TormetoColumn body_column_Suryo = new TormetoColumn(BEH7300.Cols.ColSuryo);
            TormetoCell body_cell_Suryo = this.CreateCellText(BEH7300.Cols.Suryo, StringAlignment.Far);
            body_column_Suryo.Cells.Add(body_cell_Suryo);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(body_column_Suryo);

            //***** 単価明細部 *****
            TormetoColumn body_column_Tanka = new TormetoColumn(BEH7300.Cols.ColTanka);
            TormetoCell body_cell_Tanka = this.CreateCellText(BEH7300.Cols.Tanka, StringAlignment.Far);
            body_column_Tanka.Cells.Add(body_cell_Tanka);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(body_column_Tanka);

            //***** 金額明細部 *****
            TormetoColumn body_column_Kingaku = new TormetoColumn(BEH7300.Cols.ColKingaku);
            TormetoCell body_cell_Kingaku = this.CreateCellText(BEH7300.Cols.Kingaku, StringAlignment.Far);
            body_column_Kingaku.Cells.Add(body_cell_Kingaku);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(body_column_Kingaku);

            //***** 税率税種別明細部 *****
            //税率あり以外は非表示
            TormetoColumn body_column_ZeiRitsuZeiSyubetsu = new TormetoColumn(BEH7300.Cols.ColZeiRitsuZeiSyubetsu);
            TormetoCell body_cell_ZeiRitsuZeiSyubetsu = this.CreateCellText(BEH7300.Cols.ZeiRitsuZeiSyubetsu, StringAlignment.Far);
            body_column_ZeiRitsuZeiSyubetsu.Cells.Add(body_cell_ZeiRitsuZeiSyubetsu);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(body_column_ZeiRitsuZeiSyubetsu);

            //***** 入金済明細部 *****
            TormetoColumn body_column_NyukinSumi = new TormetoColumn(BEH7300.Cols.ColNyukinSumi);
            // The NyukinSumi mark is centered; UpdateKeshikomiView writes into this column by
            // name.
            TormetoCell body_cell_NyukinSumi = this.CreateCellText(BEH7300.Cols.NyukinSumi, StringAlignment.Center);
            body_column_NyukinSumi.Cells.Add(body_cell_NyukinSumi);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(body_column_NyukinSumi);

            //***** 残高明細部 *****
            TormetoColumn body_column_Zandaka = new TormetoColumn(BEH7300.Cols.ColZandaka);
            TormetoCell body_cell_Zandaka = this.CreateCellText(BEH7300.Cols.Zandaka, StringAlignment.Far);
            body_column_Zandaka.Cells.Add(body_cell_Zandaka);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(body_column_Zandaka);

            //***** 入数明細部 *****
            TormetoColumn body_column_Irisu = new TormetoColumn(BEH7300.Cols.ColIrisu);
            TormetoCell body_cell_Irisu = this.CreateCellNumber(BEH7300.Cols.Irisu);
            body_column_Irisu.Cells.Add(body_cell_Irisu);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(body_column_Irisu);

            //***** 箱数明細部 *****
            TormetoColumn body_column_Hakosu = new TormetoColumn(BEH7300.Cols.ColHakosu);
            TormetoCell body_cell_Hakosu = this.CreateCellNumber(BEH7300.Cols.Hakosu);
            body_column_Hakosu.Cells.Add(body_cell_Hakosu);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(body_column_Hakosu);

            //***** 単位明細部 *****
            TormetoColumn body_column_Tani = new TormetoColumn(BEH7300.Cols.ColTani);
            TormetoCell body_cell_Tani = this.CreateCellText(BEH7300.Cols.Tani);
            body_column_Tani.Cells.Add(body_cell_Tani);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(body_column_Tani);

            //***** 品名②明細部 *****
            TormetoColumn body_column_SyohinMei2 = new TormetoColumn(BEH7300.Cols.ColSyohinMei2);
            TormetoCell body_cell_SyohinMei2 = this.CreateCellText(BEH7300.Cols.SyohinMei2);
            body_column_SyohinMei2.Cells.Add(body_cell_SyohinMei2);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(body_column_SyohinMei2);

            //***** 企画明細部 *****
            TormetoColumn body_column_Kikaku = new TormetoColumn(BEH7300.Cols.ColKikaku);
            TormetoCell body_cell_Kikaku = this.CreateCellText(BEH7300.Cols.Kikaku);
            body_column_Kikaku.Cells.Add(body_cell_Kikaku);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(body_column_Kikaku);

            //***** カラー明細部 *****
            TormetoColumn body_column_Color = new TormetoColumn(BEH7300.Cols.ColColor);
            TormetoCell body_cell_Color = this.CreateCellText(BEH7300.Cols.Color);
            body_column_Color.Cells.Add(body_cell_Color);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(body_column_Color);

            //***** サイズ明細部 *****
            TormetoColumn body_column_Size = new TormetoColumn(BEH7300.Cols.ColSize);
            TormetoCell body_cell_Size = this.CreateCellText(BEH7300.Cols.Size);
            body_column_Size.Cells.Add(body_cell_Size);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(body_column_Size);

            //***** 備考明細部 *****
            TormetoColumn body_column_Biko = new TormetoColumn(BEH7300.Cols.ColBiko);
            TormetoCell body_cell_Biko = this.CreateCellText(BEH7300.Cols.Biko);
            body_column_Biko.Cells.Add(body_cell_Biko);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(body_column_Biko);

            this.SetUserResize(this.PelrinixInquiryTable.ViewMain.BodyColumns);
			#endregion
		}

        /// <summary>
        /// Keeps the cells inside KoteiColumn consistent after a drag. A cell resize there goes
        /// only to the name cell, in head and body, and to the spanning body cell, limited so the
        /// name cell never gets narrower than MinColumnWidth. A whole-column resize goes through
        /// AdjustColumnResize for head and body, and the spanning cell grows by the same amount.
        /// </summary>
        protected override void ViewMain_ColumnUserResized(object sender, ColumnUserResizedEventArgs e)
        {
            base.ViewMain_ColumnUserResized(sender, e);

            TormetoView view = this.PelrinixInquiryTable.ViewMain;
            if (e.ResizedTarget == ResizedTarget.Cell && e.TargetName == BEH7300.Cols.KoteiColumn)
            {
                var hColumn = view.HeadColumns[e.TargetName];  // ヘッダ列
                // Example: MinColumnWidth 20, name cell 50, a drag of -40 would leave 10.
                // IncreasedWidth becomes -(50 - 20) = -30, so the cell ends at exactly 20.
                if (hColumn.Cells[BEH7300.Cols.MeisyoCell].TextWidth + e.IncreasedWidth < this.MinColumnWidth)
                {
                    // 伸び過ぎによる最小値割れは伸びを変更して最小値に収める
                    e.IncreasedWidth = -1f * (hColumn.Cells[BEH7300.Cols.MeisyoCell].TextWidth - this.MinColumnWidth);
                }
                // ヘッダは伸びバー上でドラッグすると伸びバー位置にズレるのでここで補正する
                hColumn.Cells[BEH7300.Cols.MeisyoCell].TextWidth += e.IncreasedWidth;
                // The limited increase is applied to the body name cell and the spanning cell, so
                // body and header keep the same widths.
                var column = view.BodyColumns[e.TargetName];  // 列
                column.Cells[BEH7300.Cols.MeisyoCell].TextWidth += e.IncreasedWidth;
                column.Cells[BEH7300.Cols.Key2MeiCell_KOTEI].TextWidth += e.IncreasedWidth;
            }
            else
            {
                // Resizing any whole column adjusts the fixed column's head and body through
                // AdjustColumnResize, and the spanning cell grows by the same increase so it still
                // covers the fixed cells.
                if (e.ResizedTarget == ResizedTarget.Column)
                {
                    AdjustColumnResize(view.HeadColumns[BEH7300.Cols.KoteiColumn], e);
                    var column = view.BodyColumns[BEH7300.Cols.KoteiColumn];
                    var cell = column.Cells[BEH7300.Cols.Key2MeiCell_KOTEI];
                    cell.TextWidth += e.IncreasedWidth;
                    AdjustColumnResize(column, e);
                    // The spanning cell is put back at offset 0 after AdjustColumnResize, so it
                    // keeps starting at the column's left edge.
                    cell.TextLocation = new PointF(0f, 0f);
                }
            }
        }

        /// <summary>
		/// 列幅を画面レイアウトから設定値に反映
		/// </summary>
		protected override void PutColWidths()
		{
			// Reverse of SetColWidths: copies the current widths back into KomokuColumnList.
			// Entries with their own head column take its width unless it is 0, so a column hidden
			// by SetColWidths keeps its saved width. Entries without one map to cells inside
			// KoteiColumn.
			foreach (var item in ReportController.KomokuColumnList)
			{
				if (this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null)
				{
					// Width 0 is how SetColWidths hides a column, so hidden columns are not saved
					// as 0.
					if (this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth != 0)
					{
						item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth;
					}
				}
				else
				{
                    // The name cell's width is saved to SyohinMei in Hinmei layout, and to both
                    // Tekiyomei and TegataNo_KirokuNo in Tekiyo layout. Entries for the other
                    // layout are left as they were.
                    if (item.Name == BEH7300.Cols.HizukeRaikan)
                    {
                        item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[BEH7300.Cols.KoteiColumn].Cells[BEH7300.Cols.HizukeRaikan].TextWidth;
                    }
                   else if (item.Name == BEH7300.Cols.DenpyoNo)
                    {
                        item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[BEH7300.Cols.KoteiColumn].Cells[BEH7300.Cols.DenpyoNo].TextWidth;
                    }
                    else if (item.Name == BEH7300.Cols.SyohinMei)
                    {
                        if (this.ReportController.CurrentCondition.MeisaiSyoshiki == MeisaiSyoshikiType.Hinmei)
                        {
                            item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[BEH7300.Cols.KoteiColumn].Cells[BEH7300.Cols.MeisyoCell].TextWidth;
                        }
                    }
                    else if (item.Name == BEH7300.Cols.Tekiyomei)
                    {
                        if (this.ReportController.CurrentCondition.MeisaiSyoshiki == MeisaiSyoshikiType.Tekiyo)
                        {
                            item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[BEH7300.Cols.KoteiColumn].Cells[BEH7300.Cols.MeisyoCell].TextWidth;
                        }
                    }
                    else if (item.Name == BEH7300.Cols.TegataNo_KirokuNo)
                    {
                        if (this.ReportController.CurrentCondition.MeisaiSyoshiki == MeisaiSyoshikiType.Tekiyo)
                        {
                            item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[BEH7300.Cols.KoteiColumn].Cells[BEH7300.Cols.MeisyoCell].TextWidth;
                        }
                    }
				}
			}
		}

		/// <summary>
		/// 列幅表示非表示の反映
		/// </summary>
        protected override void SetColWidths()
		{
			// x adds up the widths of the fixed cells to size KoteiColumn and the spanning cell.
			// Example in Hinmei layout: HizukeRaikan 80, DenpyoNo 60 and SyohinMei 200 give x =
			// 340, and Tekiyomei adds nothing because its branch needs Tekiyo layout.
			var x = 0f;
			foreach (var item in ReportController.KomokuColumnList)
			{
				// A null lookup means the entry has no separate column, which sends the fixed-cell
				// entries to the else branch. Entries with a column get the same saved width on
				// head and body.
				if (this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null)
				{
					this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth = item.ColumnWidth;
					this.PelrinixInquiryTable.ViewMain.BodyColumns[item.ColumnName].TextWidth = item.ColumnWidth;
				}
				else
				{
                    if (item.Name == BEH7300.Cols.HizukeRaikan)
                    {
                        x += item.ColumnWidth;
                        this.PelrinixInquiryTable.ViewMain.HeadColumns[BEH7300.Cols.KoteiColumn].Cells[BEH7300.Cols.HizukeRaikan].TextWidth = item.ColumnWidth;
                        this.PelrinixInquiryTable.ViewMain.BodyColumns[BEH7300.Cols.KoteiColumn].Cells[BEH7300.Cols.HizukeRaikan].TextWidth = item.ColumnWidth;
                    }
                    else if (item.Name == BEH7300.Cols.DenpyoNo)
                    {
                        x += item.ColumnWidth;
                        this.PelrinixInquiryTable.ViewMain.HeadColumns[BEH7300.Cols.KoteiColumn].Cells[BEH7300.Cols.DenpyoNo].TextWidth = item.ColumnWidth;
                        this.PelrinixInquiryTable.ViewMain.BodyColumns[BEH7300.Cols.KoteiColumn].Cells[BEH7300.Cols.DenpyoNo].TextWidth = item.ColumnWidth;
                    }
                    else if (item.Name == BEH7300.Cols.SyohinMei)
                    {
                        if (this.ReportController.CurrentCondition.MeisaiSyoshiki == MeisaiSyoshikiType.Hinmei)
                        {
                            x += item.ColumnWidth;
                            this.PelrinixInquiryTable.ViewMain.HeadColumns[BEH7300.Cols.KoteiColumn].Cells[BEH7300.Cols.MeisyoCell].TextWidth = item.ColumnWidth;
                            this.PelrinixInquiryTable.ViewMain.BodyColumns[BEH7300.Cols.KoteiColumn].Cells[BEH7300.Cols.MeisyoCell].TextWidth = item.ColumnWidth;
                        }
                    }
                    else if (item.Name == BEH7300.Cols.Tekiyomei)
                    {
                        if (this.ReportController.CurrentCondition.MeisaiSyoshiki == MeisaiSyoshikiType.Tekiyo)
                        {
                            x += item.ColumnWidth;
                            this.PelrinixInquiryTable.ViewMain.HeadColumns[BEH7300.Cols.KoteiColumn].Cells[BEH7300.Cols.MeisyoCell].TextWidth = item.ColumnWidth;
                            this.PelrinixInquiryTable.ViewMain.BodyColumns[BEH7300.Cols.KoteiColumn].Cells[BEH7300.Cols.MeisyoCell].TextWidth = item.ColumnWidth;
                        }
                    }
				}
			}
			this.PelrinixInquiryTable.ViewMain.HeadColumns[BEH7300.Cols.KoteiColumn].TextWidth = x;
			this.PelrinixInquiryTable.ViewMain.BodyColumns[BEH7300.Cols.KoteiColumn].TextWidth = x;
			this.PelrinixInquiryTable.ViewMain.BodyColumns[BEH7300.Cols.KoteiColumn].Cells[BEH7300.Cols.Key2MeiCell_KOTEI].TextWidth = x;

            // After the saved widths are applied, columns that do not belong to the layout are
            // hidden with width 0. Tekiyo layout keeps only the three sum columns, the balance and
            // the fixed column. Hinmei layout hides those three sum columns and any optional
            // column whose condition flag is off.
            if (this.ReportController.CurrentCondition.MeisaiSyoshiki == MeisaiSyoshikiType.Tekiyo)
            {
                //摘要の場合
                this.PelrinixInquiryTable.ViewMain.HeadColumns[BEH7300.Cols.ColSuryo].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns[BEH7300.Cols.ColSuryo].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.HeadColumns[BEH7300.Cols.ColTanka].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns[BEH7300.Cols.ColTanka].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.HeadColumns[BEH7300.Cols.ColKingaku].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns[BEH7300.Cols.ColKingaku].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.HeadColumns[BEH7300.Cols.ColZeiRitsuZeiSyubetsu].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns[BEH7300.Cols.ColZeiRitsuZeiSyubetsu].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.HeadColumns[BEH7300.Cols.ColNyukinSumi].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns[BEH7300.Cols.ColNyukinSumi].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.HeadColumns[BEH7300.Cols.ColIrisu].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns[BEH7300.Cols.ColIrisu].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.HeadColumns[BEH7300.Cols.ColHakosu].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns[BEH7300.Cols.ColHakosu].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.HeadColumns[BEH7300.Cols.ColTani].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns[BEH7300.Cols.ColTani].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.HeadColumns[BEH7300.Cols.ColSyohinMei2].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns[BEH7300.Cols.ColSyohinMei2].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.HeadColumns[BEH7300.Cols.ColKikaku].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns[BEH7300.Cols.ColKikaku].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.HeadColumns[BEH7300.Cols.ColColor].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns[BEH7300.Cols.ColColor].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.HeadColumns[BEH7300.Cols.ColSize].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns[BEH7300.Cols.ColSize].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.HeadColumns[BEH7300.Cols.ColBiko].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns[BEH7300.Cols.ColBiko].TextWidth = 0;
            }
            else
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns[BEH7300.Cols.ColUriagedaka].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns[BEH7300.Cols.ColUriagedaka].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.HeadColumns[BEH7300.Cols.ColSyohizei].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns[BEH7300.Cols.ColSyohizei].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.HeadColumns[BEH7300.Cols.ColNyukinGaku].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns[BEH7300.Cols.ColNyukinGaku].TextWidth = 0;
                // 税率：税金内訳設定、軽減税率設定、のいずれからチェック
                if (this.ReportController.CurrentCondition.IsZeiritsu == false && this.ReportController.CurrentCondition.IsKeigenZeiritsuMark == false)
                {
                    // The tax column stays visible if either IsZeiritsu or IsKeigenZeiritsuMark is
                    // on. SetCellDataHinmei then picks the text from the combination of the two
                    // flags.
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[BEH7300.Cols.ColZeiRitsuZeiSyubetsu].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns[BEH7300.Cols.ColZeiRitsuZeiSyubetsu].TextWidth = 0;
                }
                // Each optional group is hidden only when its flag is off; otherwise the width
                // written above from KomokuColumnList stays.
                if (this.ReportController.CurrentCondition.IsIriHako == false)
                {
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[BEH7300.Cols.ColIrisu].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns[BEH7300.Cols.ColIrisu].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[BEH7300.Cols.ColHakosu].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns[BEH7300.Cols.ColHakosu].TextWidth = 0;
                }
                if (this.ReportController.CurrentCondition.IsTani == false)
                {
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[BEH7300.Cols.ColTani].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns[BEH7300.Cols.ColTani].TextWidth = 0;
                }
                if (this.ReportController.CurrentCondition.IsSyohinMei2 == false)
                {
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[BEH7300.Cols.ColSyohinMei2].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns[BEH7300.Cols.ColSyohinMei2].TextWidth = 0;
                }
                if (this.ReportController.CurrentCondition.IsKikakuColorSize == false)
                {
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[BEH7300.Cols.ColKikaku].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns[BEH7300.Cols.ColKikaku].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[BEH7300.Cols.ColColor].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns[BEH7300.Cols.ColColor].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[BEH7300.Cols.ColSize].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns[BEH7300.Cols.ColSize].TextWidth = 0;
                }
                if (this.ReportController.CurrentCondition.IsBiko == false)
                {
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[BEH7300.Cols.ColBiko].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns[BEH7300.Cols.ColBiko].TextWidth = 0;
                }
            }
		}

		#endregion

		#region 画面内関数

		/// <summary>
        /// ヘッダー部のタイトルを設定
		/// </summary>
        private void SetHeaderTitle()
        {
            // Any layout other than Hinmei gets the Tekiyo caption.
            string titleKoteiColumn = string.Empty;
            if (this.ReportController.CurrentCondition.MeisaiSyoshiki == MeisaiSyoshikiType.Hinmei)
            {
                titleKoteiColumn = "品名";
            }
            else
            {
                titleKoteiColumn = "摘要";
            }
            // Changes only the header caption. Column widths are handled separately by
            // SetColWidths.
            this.PelrinixInquiryTable.ViewMain.HeadColumns[BEH7300.Cols.KoteiColumn].Cells[BEH7300.Cols.MeisyoCell].CellStyle.FixText = titleKoteiColumn;
        }

		/// <summary>
		/// ビューメイン再描画
		/// </summary>
		private void UpdateViewData(string seikyusaki)
		{
			// Shows the rows of one SeikyusakiCode. It clears the grid, filters H7300Result into
			// m_DisplayEntity, sets DataRowCount to the row count and records the code in
			// CurrentCondition. In Seikyusaki mode the header also shows that code and the first
			// row's names. The first row's lock type then sets m_IsBumonLock, and the view scrolls
			// to the top and takes focus. Callers pass codes taken from the result.
			this.PelrinixInquiryTable.ViewMain.Rows.Clear();
			this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;
			if (string.IsNullOrEmpty(seikyusaki))
			{
				//対象データなし
                seikyusaki = "";
			}
			else
			{
				//対象データあり
				m_DisplayEntity = this.ViewDocument.H7300Result.Where(be => be.SeikyusakiCode == seikyusaki).ToList();
				PelrinixInquiryTable.ViewMain.DataRowCount = m_DisplayEntity.Count;
			}
			// Keeps CurrentCondition.TokuisakiCode equal to the displayed code; OnEditNext and
			// OnEditPrevious pass it to FindNextSeikyusaki and FindPrevSeikyusaki as the starting
			// point.
			ReportController.CurrentCondition.TokuisakiCode = seikyusaki;
			// The header follows paging only in Seikyusaki mode. The CodeText write does not
			// trigger a recalculation, because CodeSetTms_CodeTextChanged reacts only in Normal
			// mode.
			if (ReportController.CurrentCondition.SelectMode == BEH7300.SelectModeType.Seikyusaki)
			{
				// 照会条件更新
				this.CodeSetTms.CodeText = m_DisplayEntity[0].SeikyusakiCode;
				this.m_DispSeikyusakiMei1 = m_DisplayEntity[0].SeikyusakiMei1;
				this.m_DispSeikyusakiMei2 = m_DisplayEntity[0].SeikyusakiMei2;
				SetSeikyusakiMei();
			}

            // 消込コンテキストメニュー制御
            if (m_DisplayEntity[0].SeikyusakiBumonLockType == BumonLockType.Open)
            {
                // An Open lock type allows Keshikomi. Any other type sets the lock and ends an
                // active Keshikomi mode, so flags cannot be changed on locked data.
                m_IsBumonLock = false;
            }
            else
            {
                m_IsBumonLock = true;
                if (m_IsKeshikomi)
                {
                    KeshikomiEnd();
                }
            }
            UpdateMeisaisu();

            // VM一番上選択
            PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.WholeRow);
            // The scroll goes to the first row before UpdateView redraws, so the newly filtered
            // rows are shown from the top.
            PelrinixInquiryTable.ViewMain.UpdateView();

            PelrinixInquiryTable.ViewMain.Focus();
        }

        /// <summary>
        /// ViewMainのデータをセットします。
        /// </summary>
		/// <param name="sender">ViewMain</param>
		/// <param name="args">ViewMainの行列と表示データを設定したイベント用引数をリマインのイベントから渡されます。</param>
		protected override void ViewMain_DemandCellData(object sender, DemandCellEventArgs args)
		{
            // Called for each visible cell; args.RowIndex indexes m_DisplayEntity, and args.Name
            // is a cell name created in InitializeView. The fixed cells are filled here. Every
            // other cell is handed to SetCellDataHinmei or SetCellDataDenpyo according to the
            // layout, except on heading rows.
            BEH7300 report = new BEH7300();
            // bodyRowCell is assigned to args.RowCell only where a cell's border or alignment
            // changes.
            TormetoRowCell bodyRowCell = new TormetoRowCell(args.Name);
            report = m_DisplayEntity[args.RowIndex];

            #region ***** 固定列項目編集 *****

            // 年月日・来
			if (args.Name == BEH7300.Cols.HizukeRaikan)
            {
                args.RowCell = bodyRowCell;
                // Heading rows get no border and no text. GokeiOrLabel rows get a row cell but no
                // border setting and no text. All other rows get full borders, then '*' or a space
                // for Raikan followed by the edited date or 8 spaces.
                if (report.Kubun == BEH7300.KubunType.MidashiOrKeisen)
                {
                    // 見出し行
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.None;
                }
                else if (report.Kubun != BEH7300.KubunType.GokeiOrLabel)
                {
                    // 納入先計行以外に表示
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.All;

                    // 来制御
                    string raikan = report.Raikan == 1 ? "*" : " ";

                    // 日付が印字対象でつオフ以外の場合、日付印字
                    string date = new string(' ', 8);
                    // Date 0, or a row whose date is not to be printed, keeps the 8-space
                    // placeholder. Example: Raikan 1 with IsOutputHizuke false shows '*' followed
                    // by 8 spaces.
                    if (report.IsOutputHizuke && report.Hizuke != 0)
                    {
                        date = KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo, 1, (int)report.Hizuke);
                    }
                    args.NewValue = raikan + date;
                }
			}
            // 伝票No
        	else if (args.Name == BEH7300.Cols.DenpyoNo)
            {
                args.RowCell = bodyRowCell;
                if (report.Kubun == BEH7300.KubunType.MidashiOrKeisen)
                {
                    // 見出し行
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.None;
                }
                else
                {
                    // 見出し行以外
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.All;

                    // The slip number is shown only when the row's IsOutputDenpyoNo flag allows
                    // it; the border is set either way.
                    if (report.IsOutputDenpyoNo)
                    {
                        args.NewValue = report.DenpyoNo;
                    }
                }
            }
            // 品名／摘要
            else if (args.Name == BEH7300.Cols.MeisyoCell)
            {
                args.RowCell = bodyRowCell;
                if (report.Kubun == BEH7300.KubunType.MidashiOrKeisen)
                {
                    // 見出し行
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.None;
                }
                else
                {
                    // 見出し行以外
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.All;
                }

                // One-space indent put before every name text except the Kessai summary texts from
                // CreateKessaiInfo1Text and CreateKessaiInfo2Text, which carry their own leading
                // space.
                string meisaiHaitiMark = " ";
                // The name text depends first on Kikan. Carry-over, tax total and period total
                // rows get fixed captions, and the Kessai and tax breakdown rows get built texts.
                switch (report.Kikan)
                {
                    case BEH7300.KikanType.Kurikoshi:
                        // 繰越残高
                        args.NewValue = meisaiHaitiMark + "【繰 越 残 高】";
                        break;

                    case BEH7300.KikanType.Ikkatsu:
                    case BEH7300.KikanType.Konkai:
                        // Meisai rows show the text from EditNknSyubetsu for the Edaban followed
                        // by TekiyoMei. When IsTegataNoKirokuNo is on, the text from
                        // EditTegataNoKirokuNo is appended.
                        if (report.Kubun == BEH7300.KubunType.Meisai)
                        {
                            args.NewValue = meisaiHaitiMark + this.ReportController.EditNknSyubetsu(report.Edaban) + report.TekiyoMei;

                            // 手形控・記録番号（設定により表示非表示を制御）
                            if (this.ReportController.CurrentCondition.IsTegataNoKirokuNo == true)
                            {
                                args.NewValue += this.ReportController.EditTegataNoKirokuNo(report);
                            }
                        }
                        else if (report.Kubun == BEH7300.KubunType.MeisaiRow)
                        {
                            if (this.ReportController.CurrentCondition.MeisaiSyoshiki == MeisaiSyoshikiType.Tekiyo)
                            {
                                // Edaban 200 marks the adjustment row in both layouts; it gets a
                                // fixed caption instead of TekiyoMei.
                                if (report.Edaban == 200)
                                {
                                        // 調整額行
                                        args.NewValue = meisaiHaitiMark + "消費税調整額";
                                }
                                else
                                {
                                    args.NewValue = meisaiHaitiMark + report.TekiyoMei;
                                }
                            }
                            else
                            {
                                // In Hinmei layout MasterKubun selects the line kind. 0 to 4 show
                                // SyohinMei; 5 is a tax line (Edaban 200 for the adjustment); 6
                                // shows '■' and TekiyoMei only when IsUriageTekiyo is on and the
                                // text is not empty; 7 and 8 show the two Kessai texts. Any other
                                // value leaves the cell empty.
                                switch (report.MasterKubun)
                                {
                                    case 0:
                                    case 1:
                                    case 2:
                                    case 3:
                                    case 4:
                                        // 品名行
                                        args.NewValue = meisaiHaitiMark + report.SyohinMei;
                                        break;

                                    case 5:
                                        // 消費税等
                                        if (report.Edaban == 200)
                                        {
                                            // 調整額行
                                            args.NewValue = meisaiHaitiMark + "消費税調整額";
                                        }
                                        else
                                        {
                                            args.NewValue = meisaiHaitiMark + "  消費税等";
                                        }
                                        break;

                                    case 6:
                                        if (this.ReportController.CurrentCondition.IsUriageTekiyo && !PelrinixStringTool.IsNullOrEmpty(report.TekiyoMei))
                                        {
                                            // 摘要
                                            // 摘要は何もなければ表示しない
                                            args.NewValue = meisaiHaitiMark + "  ■" + report.TekiyoMei;
                                        }
                                        break;

                                    case 7:
                                        // 決済手数料額と決済会社名
                                        args.NewValue = CreateKessaiInfo1Text(report);
                                        break;

                                    case 8:
                                        // 差引入金予定額と決済摘要
                                        args.NewValue = CreateKessaiInfo2Text(report);
                                        break;
                                }
                            }
                        }
                        else if (report.Kubun == BEH7300.KubunType.GokeiOrLabel)
                        {
                            // Delivery total rows get a fixed caption; their amounts come from the
                            // GokeiOrLabel branches of the layout methods.
                            args.NewValue = meisaiHaitiMark + "【納 入 先 計】";
                        }
                        break;

                    case BEH7300.KikanType.SyohizeiGokei:
                        // 消費税等計
                        args.NewValue = meisaiHaitiMark + "【消費税等 計】";
                        break;

                    case BEH7300.KikanType.KikangoGokei:
                        // 期間合計
                        args.NewValue = meisaiHaitiMark + "【期 間 合 計】";
                        break;

                    case BEH7300.KikanType.SyuugakuSummary1Row:
                        // 決済手数料額と決済会社名
                        args.NewValue = CreateKessaiInfo1Text(report);

                        break;
                    case BEH7300.KikanType.SyuugakuSummary2Row:
                        // 差引入金予定額と決済摘要
                        args.NewValue = CreateKessaiInfo2Text(report);
                        break;

                    // Tax breakdown rows: SysInfo.ZeiritsuUchiwakeHyoki chooses between the two
                    // caption and detail formats. The detail passes the rate, sales, both tax
                    // amounts, both corrections and the tax kind to KomokuEdit.
                    case BEH7300.KikanType.ZeiritsuUchiwake:
                        args.NewValue = ReportController.SysInfo.ZeiritsuUchiwakeHyoki == ZeiritsuUchiwakeHyokiType.Tukubenasi
                            ? KomokuEdit.ZeiUchiwakeCaption
                            : KomokuEdit.ZeiUchiwakeKomiCaption;
                        break;
                    case BEH7300.KikanType.ZeiritsuUchiwakeMeisai:
                        args.NewValue = (ReportController.SysInfo.ZeiritsuUchiwakeHyoki == ZeiritsuUchiwakeHyokiType.Tukubenasi) 
						    ? KomokuEdit.EditZeiUchiwakeText(report.ZeiRitsu,
                            report.Uriage, report.SyohiZei1, report.SyohiZei2, report.Hosei, report.UchiHosei,
                            report.ZeiSyubetsu, ReportController.SysInfo.KeigenZeiritsuMark) : KomokuEdit.EditZeiUchiwakeKomiText(report.ZeiRitsu,
                            report.Uriage, report.SyohiZei1, report.SyohiZei2, report.Hosei, report.UchiHosei,
                            report.ZeiSyubetsu, ReportController.SysInfo.KeigenZeiritsuMark);
                        break;
                }
			}
            // 納入先名
            else if (args.Name == BEH7300.Cols.Key2MeiCell_KOTEI)
            {
                // Filled only on Konkai heading rows, with '■' in front and the name format chosen
                // by OutputNonyusakiMeiType. Example for Mei1Mei2: names A and empty give ■A,
                // because Trim drops the joining space. No row cell is assigned, so the column
                // style applies.
                if (report.Kikan == BEH7300.KikanType.Konkai && report.Kubun == BEH7300.KubunType.MidashiOrKeisen)
                {
					string meishouHaitiMark = "■";
                    switch (this.ReportController.CurrentCondition.OutputNonyusakiMeiType)
                    {
                        case OutputTorihikisakiMeiType.Mei1Mei2:
                            args.NewValue = meishouHaitiMark + (report.NonyusakiMei1 + " " + report.NonyusakiMei2).Trim();
                            break;

                        case OutputTorihikisakiMeiType.Mei1:
                            args.NewValue = meishouHaitiMark + report.NonyusakiMei1;
                            break;

                        case OutputTorihikisakiMeiType.Mei2:
                            args.NewValue = meishouHaitiMark + report.NonyusakiMei2;
                            break;
                    }
				}
            }
            #endregion

            #region ***** 明細部 *****
            // Heading rows carry only the fixed cells; their other cells stay empty.
            if (report.Kubun != BEH7300.KubunType.MidashiOrKeisen)
            {
                // 見出し行は除外
                if (this.ReportController.CurrentCondition.MeisaiSyoshiki == MeisaiSyoshikiType.Hinmei)
                {
                    SetCellDataHinmei(report, args, bodyRowCell);
                }
                else if (this.ReportController.CurrentCondition.MeisaiSyoshiki == MeisaiSyoshikiType.Tekiyo)
                {
                    SetCellDataDenpyo(report, args, bodyRowCell);
                }
            }
			#endregion
        }

        // 決済手数料額と決済会社名
        private string CreateKessaiInfo1Text(BEH7300 target)
        {
            // The tax-included label is used only when a fee tax rate is set and the fee is
            // TaxType.Inside; otherwise the plain label. Both are followed by the two company name
            // lines joined by a space.
            return target.KessaiFeeTaxRate != 0 && target.KessaiFeeZeikomiKubun == TaxType.Inside
                ? (" ［税込決済手数料］" + target.KessaikaisyaMei1 + " " + target.KessaikaisyaMei2)
                : (" ［決済手数料　　］" + target.KessaikaisyaMei1 + " " + target.KessaikaisyaMei2);
        }

        // 差引入金予定額と決済摘要
        private string CreateKessaiInfo2Text(BEH7300 target)
        {
            // KessaiTekiyo is appended only when both IsNyukinTekiyo and IsKessaiInfo are on;
            // otherwise the label is shown alone.
            return this.ReportController.CurrentCondition.IsNyukinTekiyo && this.ReportController.CurrentCondition.IsKessaiInfo
                ? (" ［差引入金予定　］" + target.KessaiTekiyo)
                : (" ［差引入金予定　］");
        }

        /// <summary>
        /// Fills the Hinmei-layout cells for one row. The branch is chosen by Kikan, then Kubun,
        /// then MasterKubun, and any cell not named in a branch stays empty. Money cells end in one
        /// character, either a trailing space or the tax mark from EditZeiKubun, so amounts line up
        /// within the column.
        /// </summary>
        private void SetCellDataHinmei(BEH7300 report, DemandCellEventArgs args, TormetoRowCell bodyRowCell)
        {
            switch (report.Kikan)
            {
                case BEH7300.KikanType.Kurikoshi:
                        // 繰越残高
						if (args.Name == BEH7300.Cols.Zandaka)
						{
							// Carry-over rows show only the balance, with two leading spaces like
							// the other balance amounts in this layout.
							args.NewValue = "  " + ClTool.GetDisplayString(report.Zandaka, Digit.Kingaku, NumericEditType.KomokuKukakenCaption);
						}
                        break;

                case BEH7300.KikanType.Ikkatsu:
                case BEH7300.KikanType.Konkai:
                        // 一括消込と今回
						if (report.Kubun == BEH7300.KubunType.Meisai)
						{
                            // 明細行
							if (args.Name == BEH7300.Cols.Suryo)
							{
                                // On Meisai rows the Suryo column holds a due date instead of a
                                // quantity: Edaban 4 shows TegataKijitsu, Edaban 8 shows
                                // ShiharaiKijitsu, and other values show nothing.
                                if (report.Edaban == 4)
								{
                                    // 手形期日
                                    SetDisplayDate(report.TegataKijitsu, args, bodyRowCell);
								}
                                else if (report.Edaban == 8)
								{
                                    // 支払期日
                                    SetDisplayDate(report.ShiharaiKijitsu, args, bodyRowCell);
								}
							}
							else if (args.Name == BEH7300.Cols.Kingaku)
							{
								// The trailing space matches the one-character tax mark that sales
								// amounts carry in this column. EditZeiKubun always returns
								// exactly one character.
								args.NewValue = ClTool.GetDisplayString(report.Nyukingaku, Digit.Kingaku, NumericEditType.KomokuKukakenCaption) + " ";
							}
                            else if (args.Name == BEH7300.Cols.Zandaka)
							{
								// A ZandakaMark of 1 marks the rows that show a running balance;
								// other Meisai rows leave the cell empty.
								if (report.ZandakaMark == 1)
								{
									args.NewValue = "  " + ClTool.GetDisplayString(report.Zandaka, Digit.Kingaku, NumericEditType.KomokuKukakenCaption);
								}
							}
						}
						else if (report.Kubun == BEH7300.KubunType.MeisaiRow)
						{
							//通常行
                            switch (report.MasterKubun)
                            {
                                case 0:
                                case 1:
                                case 2:
                                case 3:
                                case 4:
                                    if (args.Name == BEH7300.Cols.Suryo)
                                    {
                                        // Quantity is always shown for MasterKubun 0, shown for 4
                                        // only when it is not zero, and never shown for 1 to 3.
                                        if (report.MasterKubun == 0)
                                        {
                                            args.NewValue = ClTool.GetDisplayString(report.Suryo, report.SuryoKeta, NumericEditType.Suryo);
                                        }
                                        else if (report.MasterKubun == 4)
                                        {
                                            if (report.Suryo != 0)
                                            {
                                                args.NewValue = ClTool.GetDisplayString(report.Suryo, report.SuryoKeta, NumericEditType.Suryo);
                                            }
                                        }
                                    }
                                    else if (args.Name == BEH7300.Cols.Tanka)
                                    {
                                        // Unit price appears only on kind 0 rows with a non-zero
                                        // price.
                                        if (report.MasterKubun == 0 && report.Tanka != 0)
                                        {
                                            args.NewValue = ClTool.GetDisplayString(report.Tanka, report.TankaKeta, NumericEditType.Tanka);
                                        }
                                    }
                                    else if (args.Name == BEH7300.Cols.Kingaku)
                                    {
                                        // Amount for kinds 0 to 3 is Uriage followed by the tax
                                        // mark; kind 4 shows nothing. Example: Uriage 1500 with
                                        // ZeiMark 1 and IsZeiShikibetsu on gives the display
                                        // string of 1500 followed by N.
                                        if (report.MasterKubun != 4)
                                        {
                                            args.NewValue = ClTool.GetDisplayString(report.Uriage, Digit.Kingaku, NumericEditType.KomokuKukakenCaption) + EditZeiKubun(report.ZeiMark);
                                        }
                                    }
                                    else if (args.Name == BEH7300.Cols.ZeiRitsuZeiSyubetsu)
                                    {
                                        // Blank for kind 4 or rate 0. With both flags on it shows
                                        // rate plus tax-kind mark; with only IsZeiritsu, the rate
                                        // alone; with only IsKeigenZeiritsuMark, the configured
                                        // mark on Keigen rows, left-aligned. With both flags off
                                        // nothing is written, and SetColWidths hides the column.
                                        if (report.MasterKubun != 4 && report.ZeiRitsu != 0)
                                        {
                                            // 税種別と税率両方
                                            if (this.ReportController.CurrentCondition.IsZeiritsu == true && this.ReportController.CurrentCondition.IsKeigenZeiritsuMark == true)
                                            {
                                                args.NewValue = KomokuEdit.EditZeiSyubetsu(report.ZeiRitsu, report.ZeiSyubetsu, ReportController.SysInfo.KeigenZeiritsuMark);
                                            }
                                            else if (this.ReportController.CurrentCondition.IsZeiritsu == true && this.ReportController.CurrentCondition.IsKeigenZeiritsuMark == false)
                                            {
                                                args.NewValue = KomokuEdit.EditZeiRitsu(report.ZeiRitsu);
                                            }
                                            else if (this.ReportController.CurrentCondition.IsZeiritsu == false && this.ReportController.CurrentCondition.IsKeigenZeiritsuMark == true)
                                            {
                                                // This path may still have no row cell, so one is
                                                // created with the default row style before its
                                                // alignment is changed.
                                                if (args.RowCell == null)
                                                {
                                                    args.RowCell = new TormetoRowCell(args.Name);
                                                    args.RowCell.Style = TormetoColumnStyle.NewRowStyle(); //明細行のデフォルト値を設定します。
                                                }
                                                args.RowCell.CellStyle.Alignment = StringAlignment.Near; //左寄せにします。
                                                args.NewValue = (report.ZeiSyubetsu == TaxKind.Keigen) ? ReportController.SysInfo.KeigenZeiritsuMark : string.Empty;
                                            }
                                        }
                                    }
                                    else if (args.Name == BEH7300.Cols.NyukinSumi)
                                    {
                                        if (report.NyukinSumiFlag == OnOffType.On)
                                        {
                                            args.NewValue = SumiMark;
                                        }
                                    }
                                    else if (args.Name == BEH7300.Cols.Zandaka)
                                    {
                                        // The balance cell on sales lines follows
                                        // EditUriageZandaka: it is filled only on a slip's last
                                        // line.
                                        args.NewValue = this.EditUriageZandaka(report);
                                    }
                                    else if (args.Name == BEH7300.Cols.Irisu)
                                    {
                                        if (report.MasterKubun == 0 && report.Irisu != 0)
                                        {
                                            args.NewValue = ClTool.GetDisplayString(report.Irisu, report.IrisuKeta, NumericEditType.Irisu);
                                        }
                                    }
                                    else if (args.Name == BEH7300.Cols.Hakosu)
                                    {
                                        if (report.MasterKubun == 0 && report.Hakosu != 0)
                                        {
                                            args.NewValue = ClTool.GetDisplayString(report.Hakosu, report.HakosuKeta, NumericEditType.Hakosu);
                                        }
                                    }
                                    else if (args.Name == BEH7300.Cols.Tani)
                                    {
                                        if (report.MasterKubun == 0)
                                        {
                                            args.NewValue = report.Tani;
                                        }
                                    }
                                    else if (args.Name == BEH7300.Cols.SyohinMei2)
                                    {
                                        args.NewValue = report.SyohinMei2;
                                    }
                                    else if (args.Name == BEH7300.Cols.Kikaku)
                                    {
                                        if (report.MasterKubun == 0)
                                        {
                                            args.NewValue = report.KikakuKataban;
                                        }
                                    }
                                    else if (args.Name == BEH7300.Cols.Color)
                                    {
                                        if (report.MasterKubun == 0)
                                        {
                                            args.NewValue = report.Color;
                                        }
                                    }
                                    else if (args.Name == BEH7300.Cols.Size)
                                    {
                                        if (report.MasterKubun == 0)
                                        {
                                            args.NewValue = report.Size;
                                        }
                                    }
                                    else if (args.Name == BEH7300.Cols.Biko)
                                    {
                                        args.NewValue = report.Biko;
                                    }
                                    break;
                                // Tax line: HoseiMark 1 puts '*' in the unit price column, the
                                // amount is SyohiZei1 with a trailing space, and the balance uses
                                // the same last-line rule.
                                case 5:
                                    if (args.Name == BEH7300.Cols.Tanka)
                                    {
                                        if (report.HoseiMark == 1)
                                        {
                                            args.NewValue = "*";
                                        }
                                    }
                                    else if (args.Name == BEH7300.Cols.Kingaku)
                                    {
                                        args.NewValue = ClTool.GetDisplayString(report.SyohiZei1, Digit.Kingaku, NumericEditType.KomokuKukakenCaption) + " ";
                                    }
                                    else if (args.Name == BEH7300.Cols.Zandaka)
                                    {
                                        args.NewValue = EditUriageZandaka(report);
                                    }
                                    break;
                                // Slip total line: the label and total appear only when
                                // IsDenpyoGokei is on. With Betsu tax output the total includes
                                // SyohiZei1. Example: Uriage 10000 and SyohiZei1 1000 give 11000
                                // with Betsu output and 10000 otherwise.
                                case 6:
                                    if (args.Name == BEH7300.Cols.Suryo)
                                    {
                                        if (this.ReportController.CurrentCondition.IsDenpyoGokei)
                                        {
                                            args.RowCell = bodyRowCell;
                                            args.RowCell.CellStyle.Alignment = StringAlignment.Center;
                                            args.NewValue = "伝票計";
                                        }
                                    }
                                    else if (args.Name == BEH7300.Cols.Kingaku)
                                    {
                                        if (this.ReportController.CurrentCondition.IsDenpyoGokei)
                                        {
                                            if (this.ReportController.CurrentCondition.OutputSyohizei == ZeiOutputType.Betsu)
                                            {
                                                args.NewValue = ClTool.GetDisplayString(report.Uriage + report.SyohiZei1, Digit.Kingaku, NumericEditType.KomokuKukakenCaption) + " ";
                                            }
                                            else
                                            {
                                                args.NewValue = ClTool.GetDisplayString(report.Uriage, Digit.Kingaku, NumericEditType.KomokuKukakenCaption) + " ";
                                            }
                                        }
                                    }
                                    else if (args.Name == BEH7300.Cols.Zandaka)
                                    {
                                        args.NewValue = EditUriageZandaka(report);
                                    }
                                    break;
                            }
                        }
                        else if (report.Kubun == BEH7300.KubunType.GokeiOrLabel)
                        {
                            // 納入先計
                            if (args.Name == BEH7300.Cols.Kingaku)
                            {
                                // Delivery totals include tax for Betsu output, and always for
                                // Ikkatsu rows.
                                if (this.ReportController.CurrentCondition.OutputSyohizei == ZeiOutputType.Betsu || report.Kikan == BEH7300.KikanType.Ikkatsu)
                                {
                                    args.NewValue = ClTool.GetDisplayString(report.Uriage + report.SyohiZei1, Digit.Kingaku, NumericEditType.KomokuKukakenCaption) + " ";
                                }
                                else
                                {
                                    args.NewValue = ClTool.GetDisplayString(report.Uriage, Digit.Kingaku, NumericEditType.KomokuKukakenCaption) + " ";
                                }
                            }
                        }
                        break;

                case BEH7300.KikanType.SyohizeiGokei:
						if (args.Name == BEH7300.Cols.Kingaku)
						{
							// The tax total row shows only SyohiZei1 in the amount column.
							args.NewValue = ClTool.GetDisplayString(report.SyohiZei1, Digit.Kingaku, NumericEditType.KomokuKukakenCaption) + " ";
						}
                        break;

                case BEH7300.KikanType.KikangoGokei:
						if (args.Name == BEH7300.Cols.Kingaku)
						{
							// The period total always includes tax in the amount and also shows
							// the closing balance.
							args.NewValue = ClTool.GetDisplayString(report.Uriage + report.SyohiZei1, Digit.Kingaku, NumericEditType.KomokuKukakenCaption) + " ";
						}
						if (args.Name == BEH7300.Cols.Zandaka)
						{
							args.NewValue = ClTool.GetDisplayString(report.Zandaka, Digit.Kingaku, NumericEditType.KomokuKukakenCaption);
						}
                        break;

                case BEH7300.KikanType.SyuugakuSummary1Row:
                    // 決済手数料
							if (args.Name == BEH7300.Cols.Kingaku)
							{
								// The first Kessai summary row shows the tax-included fee in the
								// amount column; its caption comes from CreateKessaiInfo1Text.
								args.NewValue = ClTool.GetDisplayString(report.KessaiZeikomiFee, Digit.Kingaku, NumericEditType.KomokuKukakenCaption) + " ";
							}
							break;

                case BEH7300.KikanType.SyuugakuSummary2Row:
							if (args.Name == BEH7300.Cols.Suryo)
							{
								// Edaban 103 marks the second summary row that carries Kessaibi in
								// the Suryo column. The net amount is shown on the second summary
								// row whatever its Edaban.
								if (report.Edaban == 103)
								{
									// 決済日
									SetDisplayDate(report.Kessaibi, args, bodyRowCell);
								}
							}
							else if (args.Name == BEH7300.Cols.Kingaku)
							{
								// 差引入金予定額
								args.NewValue = ClTool.GetDisplayString(report.SashihikiNyukingaku, Digit.Kingaku, NumericEditType.KomokuKukakenCaption) + " ";
							}
                        break;
            }
        }

        /// <summary>
        /// Tekiyo-layout counterpart of SetCellDataHinmei. Sales, tax and payment go into
        /// Uriagedaka, Syohizei and NyukinGaku, due dates go into Uriagedaka instead of Suryo, and
        /// amounts get no trailing space or tax mark.
        /// </summary>
        private void SetCellDataDenpyo(BEH7300 report, DemandCellEventArgs args, TormetoRowCell bodyRowCell)
        {
            switch (report.Kikan)
            {
                case BEH7300.KikanType.Kurikoshi:
						if (args.Name == BEH7300.Cols.Zandaka)
						{
							// Carry-over rows show only the balance, without the two-space indent
							// used in Hinmei layout.
							args.NewValue = ClTool.GetDisplayString(report.Zandaka, Digit.Kingaku, NumericEditType.KomokuKukakenCaption);
						}
                        break;

                case BEH7300.KikanType.Ikkatsu:
                case BEH7300.KikanType.Konkai:
						// 一括と今回
                        if (report.Kubun == BEH7300.KubunType.Meisai)
                        {
							if (args.Name == BEH7300.Cols.Uriagedaka)
							{
                                if (report.Edaban == 4)
								{
                                    // Same Edaban rule as the Hinmei layout: 4 for TegataKijitsu
                                    // and 8 for ShiharaiKijitsu, shown centered in the sales
                                    // column.
                                    SetDisplayDate(report.TegataKijitsu, args, bodyRowCell);
								}
                                else if (report.Edaban == 8)
								{
									SetDisplayDate(report.ShiharaiKijitsu, args, bodyRowCell);
								}
							}
							else if (args.Name == BEH7300.Cols.NyukinGaku)
							{
								args.NewValue = ClTool.GetDisplayString(report.Nyukingaku, Digit.Kingaku, NumericEditType.KomokuKukakenCaption);
							}
							else if (args.Name == BEH7300.Cols.Zandaka)
							{
								if (report.ZandakaMark == 1)
								{
									args.NewValue = ClTool.GetDisplayString(report.Zandaka, Digit.Kingaku, NumericEditType.KomokuKukakenCaption);
								}
							}
                        }
						else if (report.Kubun == BEH7300.KubunType.MeisaiRow)
						{
                            //通常行
							if (args.Name == BEH7300.Cols.Uriagedaka)
							{
								args.NewValue = ClTool.GetDisplayString(report.Uriage, Digit.Kingaku, NumericEditType.KomokuKukakenCaption);
							}
                            else if (args.Name == BEH7300.Cols.Syohizei)
							{
								// 一括の税内訳は消費税が入っていない
                                if (this.ReportController.CurrentCondition.OutputSyohizei == ZeiOutputType.Betsu || report.Hizuke < this.ReportController.CurrentCondition.CalcDateFrom)
								{
									// Reached for Betsu output, or for a row dated before
									// CalcDateFrom whatever the output type.
									args.NewValue = ClTool.GetDisplayString(report.SyohiZei1, Digit.Kingaku, NumericEditType.KomokuKukakenCaption);
								}
							}
							else if (args.Name == BEH7300.Cols.NyukinGaku)
							{
                                // The correction mark '*' goes into NyukinGaku, left-aligned. It
                                // needs the same condition as the tax cell above, plus HoseiMark
                                // 1.
                                if ((this.ReportController.CurrentCondition.OutputSyohizei == ZeiOutputType.Betsu || report.Hizuke < this.ReportController.CurrentCondition.CalcDateFrom) && report.HoseiMark == 1)
								{
									args.RowCell = bodyRowCell;
									args.RowCell.CellStyle.Alignment = StringAlignment.Near; //左寄せにします。
									args.NewValue = "*";
								}
							}
							else if (args.Name == BEH7300.Cols.Zandaka)
							{
								// The balance follows the same last-line rule as the Hinmei
								// layout.
								args.NewValue = this.EditUriageZandaka(report);
							}
                        }
						else if (report.Kubun == BEH7300.KubunType.GokeiOrLabel)
                        {
							if (args.Name == BEH7300.Cols.Uriagedaka)
							{
								args.NewValue = ClTool.GetDisplayString(report.Uriage, Digit.Kingaku, NumericEditType.KomokuKukakenCaption);
							}
							else if (args.Name == BEH7300.Cols.Syohizei)
							{
                                if (this.ReportController.CurrentCondition.OutputSyohizei == ZeiOutputType.Betsu || report.Kikan == BEH7300.KikanType.Ikkatsu)
								{
									// Tax on delivery totals is shown for Betsu output and always
									// for Ikkatsu rows.
									args.NewValue = ClTool.GetDisplayString(report.SyohiZei1, Digit.Kingaku, NumericEditType.KomokuKukakenCaption);
								}
							}
							else if (args.Name == BEH7300.Cols.NyukinGaku)
							{
								args.NewValue = ClTool.GetDisplayString(report.Nyukingaku, Digit.Kingaku, NumericEditType.KomokuKukakenCaption);
							}
                        }
                        break;

                case BEH7300.KikanType.KikangoGokei:
						if (args.Name == BEH7300.Cols.Uriagedaka)
						{
							args.NewValue = ClTool.GetDisplayString(report.Uriage, Digit.Kingaku, NumericEditType.KomokuKukakenCaption);
						}
						else if (args.Name == BEH7300.Cols.Syohizei)
						{
							args.NewValue = ClTool.GetDisplayString(report.SyohiZei1, Digit.Kingaku, NumericEditType.KomokuKukakenCaption);
						}
						else if (args.Name == BEH7300.Cols.NyukinGaku)
						{
							args.NewValue = ClTool.GetDisplayString(report.Nyukingaku, Digit.Kingaku, NumericEditType.KomokuKukakenCaption);
						}
						else if (args.Name == BEH7300.Cols.Zandaka)
						{
							// Period totals fill all three sums and the balance.
							args.NewValue = ClTool.GetDisplayString(report.Zandaka, Digit.Kingaku, NumericEditType.KomokuKukakenCaption);
						}

                        break;

                case BEH7300.KikanType.SyuugakuSummary1Row:
						if (args.Name == BEH7300.Cols.NyukinGaku)
						{
							// The fee goes into NyukinGaku in this layout and into Kingaku in the
							// Hinmei layout.
							args.NewValue = ClTool.GetDisplayString(report.KessaiZeikomiFee, Digit.Kingaku, NumericEditType.KomokuKukakenCaption);
						}
                        break;
                case BEH7300.KikanType.SyuugakuSummary2Row:
							if (args.Name == BEH7300.Cols.Uriagedaka)
							{
								// Kessaibi is shown on any second summary row in this layout; the
								// Hinmei layout also requires Edaban 103.
								SetDisplayDate(report.Kessaibi, args, bodyRowCell);
							}
							else if (args.Name == BEH7300.Cols.NyukinGaku)
							{
								// 差引入金予定額
								args.NewValue = ClTool.GetDisplayString(report.SashihikiNyukingaku, Digit.Kingaku, NumericEditType.KomokuKukakenCaption);
							}
                        break;
            }
        }
        /// <summary>
        /// Date 0 leaves the cell empty and its style untouched. Otherwise the date is edited with
        /// the system Nengo setting and centered, using bodyRowCell as the row cell.
        /// </summary>
        private void SetDisplayDate(IntDate date, DemandCellEventArgs args, TormetoRowCell bodyRowCell)
        {
            if (date != 0)
            {
                args.RowCell = bodyRowCell;
                args.RowCell.CellStyle.Alignment = StringAlignment.Center;
                args.NewValue = KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo, 1, (int)date);
            }
        }

		/// <summary>
		/// Always returns one character: N for mark 1, '*' for mark 2, and a space for anything
		/// else or when IsZeiShikibetsu is off. Amounts followed by it therefore keep a fixed
		/// width.
		/// </summary>
		private string EditZeiKubun(short zeiMark)
		{
			string strZeiKubun = string.Empty;
			if (this.ReportController.CurrentCondition.IsZeiShikibetsu == true)
			{
				switch (zeiMark)
				{
					case 1:
						strZeiKubun = "N";
						break;
					case 2:
						strZeiKubun = "*";
						break;
					default:
						strZeiKubun = " ";
						break;
				}
			}
			else
			{
				strZeiKubun = " ";
			}
			return strZeiKubun;
		}

		/// <summary>
		/// Maps a slip type code to a label six display columns wide, with full-width characters
		/// counting as two. Ayamari gives six spaces and an unlisted code gives an empty string.
		/// </summary>
		private string EditDenku(short denku)
		{
			string sDenku = string.Empty;
			switch ((Denku)denku)
			{
				case Denku.Ayamari:
					sDenku = new string(' ', 6);
					break;
				case Denku.GenJun:
					sDenku = "現収  ";
					break;
				case Denku.CredDenpyo:
					sDenku = "カード";
					break;
				case Denku.SonotaDenpyo:
					sDenku = "その他";
					break;
				case Denku.Credjunrenshu:
					sDenku = "ｸﾚｼﾞｯﾄ";
					break;
				case Denku.KingakuUnknown:
					sDenku = "仮伝  ";
					break;
				case Denku.KeiyakuPart:
					sDenku = "契約  ";
					break;
				default:
					break;
			}
			return sDenku;
		}

		/// <summary>
		/// Balance for sales lines is filled only on a slip's last line (SaisyuMeisaiFlag 1).
		/// Ayamari slips show the amount when ZandakaMark is 1. GenJun, CredDenpyo, SonotaDenpyo
		/// and Credjunrenshu show the EditDenku label instead of an amount. Other types leave the
		/// cell empty.
		/// </summary>
		private string EditUriageZandaka(BEH7300 report)
		{
			string zandaka = string.Empty;
            if (report.SaisyuMeisaiFlag == 1)
            {
				if (report.Denku == (short)Denku.Ayamari)
				{
                    if (report.ZandakaMark == 1)
					{
						//最終明細フラグ
						zandaka = ClTool.GetDisplayString(report.Zandaka, Digit.Kingaku, NumericEditType.KomokuKukakenCaption);
					}
				}
				else if ((report.Denku == (short)Denku.GenJun) || (report.Denku == (short)Denku.CredDenpyo)
					|| (report.Denku == (short)Denku.SonotaDenpyo) || (report.Denku == (short)Denku.Credjunrenshu))
				{
					//最終明細フラグ
					zandaka = EditDenku(report.Denku);
				}
			}
			return zandaka;
		}

        #endregion

		#region フッター制御

		#region チェック関数
		/// <summary>
        /// 入力データの精査を行います。
        /// </summary>
        /// <returns>true:正常/false:エラーあり</returns>
        public override bool ValidateFormItemValues()
		{
            // Dates are checked in both modes. The code is checked only in Normal mode, because in
            // Seikyusaki mode the code box is disabled and the code comes from the result.
            if (!CheckDate())
            {
                return false;
            }

            if (ReportController.CurrentCondition.SelectMode == BEH7300.SelectModeType.Seikyusaki)
            {
                return true;
            }

            if (!CheckTokuisaki(true))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Both ends of the range must be later than SysInfo.DelYMD; a date equal to it is rejected
        /// as well. The first failing end gets focus and the method returns false.
        /// </summary>
        private bool CheckDate()
        {
            // 期間のFromToチェック
            RangeDateYMD.CompleteCurrent();
            // The pending input is completed and Exchange is called before either value is
            // compared.
            RangeDateYMD.Exchange();
            if (RangeDateYMD.FromIntDate <= this.ReportController.SysInfo.DelYMD)
            {
                TormetoMessageBox.ShowExclamation(this, "「データ削除日」以前の日付は指示できません。",
                    this.ReportController.Title);
                this.RangeDateYMD.FocusFrom();
                return false;
            }
            if (RangeDateYMD.ToIntDate <= this.ReportController.SysInfo.DelYMD)
            {
                TormetoMessageBox.ShowExclamation(this, "「データ削除日」以前の日付は指示できません。",
                    this.ReportController.Title);
                this.RangeDateYMD.FocusTo();
                return false;
            }
            return true;
        }

        /// <summary>
        /// With showMessage, an empty box is reported and returns false. If the completed text
        /// differs from CurrentCondition.TokuisakiCode, the master lookup decides: a failure
        /// restores the previous code and returns false, and a success stores the master's code and
        /// names. Unchanged text returns true without a lookup.
        /// </summary>
        private bool CheckTokuisaki(bool showMessage)
        {
			if (showMessage && PelrinixStringTool.IsNullOrEmpty(CodeSetTms.CodeText))
			{
				// 必須チェック
				TormetoMessageBox.ShowExclamation(this, string.Format("{0}を入力してください。", "得意先コード"), this.ReportController.Title);
				CodeSetTms.Focus();
				return false;
			}

			var beforeCode = this.ReportController.CurrentCondition.TokuisakiCode;
            // The text is completed before the comparison, so the comparison and the lookup both
            // see the completed code.
            CodeSetTms.CompleteCodeText();
            if (CodeSetTms.CodeText != beforeCode)
			{
				var tokuisaki = this.ReportController.GetTokuisaki(CodeSetTms.CodeText, showMessage);
				if (tokuisaki == null)
				{
					CodeSetTms.CodeText = beforeCode;
                    if (showMessage)
                    {
                        CodeSetTms.Focus();
                    }
                    return false;
				}
				this.ReportController.CurrentCondition.TokuisakiCode = tokuisaki.TokuisakiCode;
				CodeSetTms.CodeText = tokuisaki.TokuisakiCode;
				this.m_DispSeikyusakiMei1 = tokuisaki.TokuisakiMei1;
				this.m_DispSeikyusakiMei2 = tokuisaki.TokuisakiMei2;
                SetSeikyusakiMei();
            }
            return true;
        }
        #endregion

		/// <summary>
		/// 照会形式出力処理が終了した後で画面の再描画を行います。
		/// </summary>
		/// <param name="cancel">キャンセルフラグ</param>
		/// <param name="viewDocument">ReportController.Print関数にて出力が完了したViewDocument</param>
		protected override void ViewCompleted(bool cancel, IViewDocument viewDocument)
		{
            // Ignores completions for any document other than the current one. After that it hides
            // the progress bar and sets the status text. A cancelled run stops there. A finished
            // run either reports no data or shows the first code's rows.
            if (viewDocument != this.ViewDocument)
            {
                return;
            }

			ViewDocument viewDoc = viewDocument as ViewDocument;

			//画面上のステータスバーを更新
			base.ProgressBarVisible = false;
            StatusMessage.Text = viewDoc.Canceled == true ? S0009 : Msgs.PelrinixMessages.データが1件表示されました;  //表示された行数(S0009)

			//キャンセルされていた場合は以下の処理を行いません。
            if (viewDoc.Canceled == true)
            {
                return;
            }

            //対象データがなかった場合(0行検索)
			if (viewDoc.H7300Result.Count == 0)
			{
                TormetoMessageBox.ShowInformation(this, "対象データがありません。", this.ReportController.Caption);
				if (this.ReportController.CurrentCondition.SelectMode == BEH7300.SelectModeType.Normal)
				{
					this.CodeSetTms.Focus();
				}
				else
				{
					// Without data there is nothing to page through, so paging stays off and focus
					// goes to the dates, since the code box is disabled in Seikyusaki mode.
					this.MovePreviousNextEnabled = false;
					this.RangeDateYMD.Focus();
				}
			}
			else
			{
				this.PelrinixInquiryTable.ViewMain.TabStop = true;
                if (this.ReportController.CurrentCondition.SelectMode == BEH7300.SelectModeType.Seikyusaki)
                {
                    this.MovePreviousNextEnabled = true;
                }
                // Only the rows of the first result row's code are shown; OnEditNext and
                // OnEditPrevious reach the other codes.
                UpdateViewData(viewDoc.H7300Result[0].SeikyusakiCode);
			}
		}

		/// <summary>
		/// ビジネスロジックで発生したビジネスエラーの表示処理を行います。
		/// </summary>
		/// <param name="obj">BusinessEntityResult</param>
		protected override void DisplayConstraintError(Object obj)
		{
			// After the base handling, only a result typed as BusinessEntityResult<List<BEH7300>>
			// goes to ShowBusinessError; any other object is left to the base call.
			base.DisplayConstraintError(obj);

            var result = obj as BusinessEntityResult<List<BEH7300>>;
            if (result == null)
            {
				return;
			} 
			base.ShowBusinessError(result);			
        }

        #endregion

		#region メニュー・ツールバーイベント
		/// <summary>
		/// 印刷設定ボタン押下
		/// </summary>
		protected override void OnFilePrintSetting()
		{
			// アクセス権無しの場合、印刷機能を使えなくします。
            if (!this.ReportController.HasPermission(PelrinixPermTypes.PrintExec))
            {
                // Without print permission the command does nothing and shows no message;
                // OnFilePreview uses the same check.
                return;
            }

			this.ReportController.GetPrintCondition();
            base.OnFilePrintSetting();
		}

        /// <summary>
        /// コンディションボタン押下
        /// </summary>
        protected override void OnEditCondition()
        {
            // Dates must pass before the condition dialog opens. In Normal mode the code is
            // checked quietly and the result is not used; on failure CheckTokuisaki has already
            // restored the old code, so RetrieveFormItemValues picks that one up. PutColWidths
            // saves the current widths before the dialog.
            if (!CheckDate())
            {
                return;
            }

            if (ReportController.CurrentCondition.SelectMode == BEH7300.SelectModeType.Normal)
            {
                // 入力欄の得意先のみチェックする
                CheckTokuisaki(false);
            }
            RetrieveFormItemValues();
            PutColWidths();
            this.ReportController.ShowConditionDialog(this);
        }

        /// <summary>
        /// After the base dialog, UpdateGamen clears the header code and names and resets the
        /// enabled state and focus for the select mode, which may have changed in the dialog.
        /// </summary>
        public override void ShowCondition()
        {
            base.ShowCondition();

            // 表示状態をコンディションに合わせる
            UpdateGamen();
        }

		/// <summary>
		/// プレビューボタン押下
		/// </summary>
		protected override void OnFilePreview()
		{
			// アクセス権無しの場合、印刷機能を使えなくします。
            if (!this.ReportController.HasPermission(PelrinixPermTypes.PrintExec))
            {
				return;
			}

            // Preview needs the same validation and condition gathering as a normal run; the
            // output and print conditions are fetched before the dialog opens.
            if (!ValidateFormItemValues())
            {
                return;
            }
            RetrieveFormItemValues();
            this.ReportController.GetOutputCondition();
            this.ReportController.GetPrintCondition();
            this.ReportController.ShowPreviewDialog(this);
		}
		#endregion

		#region ズーム制御
		/// <summary>
		/// ズームが可能かどうかを調べます。
		/// </summary>
		/// <returns>ズーム可能な行かどうか。</returns>
		protected override bool GetZoomEnabled()
		{
			// Zoom needs the base conditions, Keshikomi mode off, and a selected row of kind
			// Ikkatsu, Konkai or one of the two Syuugaku summary kinds whose Kubun is Meisai or
			// MeisaiRow. Carry-over, total, heading and tax breakdown rows return false.
			if (!base.GetZoomEnabled())
			{
				return false;
			}

            if (m_IsKeshikomi)
            {
                return false;
            }

			// The selected area's Y is a grid row, which is also the index into m_DisplayEntity.
			var target = m_DisplayEntity[PelrinixInquiryTable.ViewMain.SelectedArea.Y];
            switch (target.Kikan)
            {
                case BEH7300.KikanType.Ikkatsu:
                case BEH7300.KikanType.Konkai:
				case BEH7300.KikanType.SyuugakuSummary1Row:
				case BEH7300.KikanType.SyuugakuSummary2Row:
					if (target.Kubun == BEH7300.KubunType.Meisai)
					{
						return true;
                    }
					else if (target.Kubun == BEH7300.KubunType.MeisaiRow)
					{
						return true;
					}
                    return false;
            }
			return false;
		}

		/// <summary>
		/// ズームが選択されたら指定した伝票に関するプログラムを呼び出します。
		/// </summary>
		/// <param name="row">行数</param>
		protected override void ExecuteZoom(int row)
		{
			// Meisai rows open H6100 and every other zoomable row opens H4100, both with the row's
			// DenpyoId. With AlwaysOpenInNewWindow the call goes through
			// ReportController.CallLaunchClient with true. Otherwise LaunchClient is tried with
			// false: an already running program that was updated gets the DenpyoId through
			// UpdateMultipleClients, and any result other than Success shows a launch message.
			if (m_ZoomSetting.AlwaysOpenInNewWindow)
			{
				// 常に新しい起動モードでズームを実行します
                if (m_DisplayEntity[row].Kubun == BEH7300.KubunType.Meisai)
				{
					this.ReportController.CallLaunchClient("H6100", m_DisplayEntity[row].DenpyoId, true);
				}
				else
				{
					this.ReportController.CallLaunchClient("H4100", m_DisplayEntity[row].DenpyoId, true);
				}
			}
			else
			{
                if (m_DisplayEntity[row].Kubun == BEH7300.KubunType.Meisai)
				{
                    var id = new ZoomInfoEx() { Id = m_DisplayEntity[row].DenpyoId };
					var systemResult = this.ReportController.ClientInfo.LaunchClient(
                        "H6100", id, false);
					switch (systemResult)
					{
						case ClientLaunchResult.Success:
							break;
						case ClientLaunchResult.AlreadyRunningAndUpdated:
							//プログラムのアクティブ化＋更新
							string[] changedView = new string[] { "H6100" };
							this.ReportController.ClientInfo.UpdateMultipleClients(changedView, m_DisplayEntity[row].DenpyoId);
							break;
						default:
							//起動できなかった場合はメッセージを表示
							TormetoMessageBox.ShowLaunchResult(this.ReportController.MainForm, systemResult, ReportController.ClientInfo.Caption);
							break;
					}
				}
				else
				{
                    var id = new ZoomInfoEx() { Id = m_DisplayEntity[row].DenpyoId };
					var systemResult = this.ReportController.ClientInfo.LaunchClient(
						"H4100", id, false);
					switch (systemResult)
					{
						case ClientLaunchResult.Success:
							break;
						case ClientLaunchResult.AlreadyRunningAndUpdated:
							//プログラムのアクティブ化＋更新
							string[] changedView = new string[] { "H4100" };
							this.ReportController.ClientInfo.UpdateMultipleClients(changedView, m_DisplayEntity[row].DenpyoId);
							break;
						default:
							//起動できなかった場合はメッセージを表示
							TormetoMessageBox.ShowLaunchResult(this.ReportController.MainForm, systemResult, ReportController.ClientInfo.Caption);
							break;
					}
				}
			}
		}

        // プログラム起動情報
        private void ClientInfo_NotifyUpdate(object sender, ClientNotifyEventArgs e)
        {
            // Reacts only to H4100 and H6100, the two programs ExecuteZoom opens, and only when
            // zooms do not always open new windows.
            if (e.SourceProgramId != "H4100" && e.SourceProgramId != "H6100")
            {
                return;
            }

            // 常に新しい起動モードの場合、処理をしません
            if (m_ZoomSetting.AlwaysOpenInNewWindow)
            {
                return;
            }

            // The notification may arrive on another thread; BeginInvoke moves WakeupAndForeground
            // onto the form's thread without waiting for it.
            if (this.InvokeRequired)
            {
                BeginInvoke(new Action(() =>
                        this.WakeupAndForeground()));
                return;
            }
            // 起動プログラムからの呼び戻し処理
            this.WakeupAndForeground();
        }

        // ズーム設定ダイアログ Shift+F8
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // The key and the modifiers are separated so Shift can be tested apart from the key.
            // Example: Shift+Tab gives key Tab and modifier Shift, which clears m_IsValidate;
            // Ctrl+Tab counts as forward, because only Shift is excluded.
            var key = keyData & Keys.KeyCode;
            var modifiers = keyData & Keys.Modifiers;

            // Value状態制御
            if ((key == Keys.Tab && modifiers != Keys.Shift)
                || key == Keys.Return && modifiers != Keys.Shift
                || (key == Keys.Right || key == Keys.Down))
            {
                m_IsValidate = true;
            }
            else if ((key == Keys.Tab && modifiers == Keys.Shift)
                || (key == Keys.Return && modifiers == Keys.Shift)
                || (key == Keys.Left || key == Keys.Up))
            {
                m_IsValidate = false;
			}

            // Shift+F8, even with other modifiers, opens the zoom setting dialog. OK stores the
            // new setting in m_ZoomSetting and in the profile, and the key is consumed in either
            // case.
            if (key == Keys.F8 && (modifiers & Keys.Shift) == Keys.Shift)
            {
                using (var dialog = new PelrinixZoomSettingDialog())
                {
                    dialog.ZoomSetting = m_ZoomSetting;
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        m_ZoomSetting = dialog.ZoomSetting;
                        // プロファイルに保存
                        ClTools.ZoomSettingProfile.SetZoomSetting(this.ReportController.ClientInfo, m_ZoomSetting);
                    }
                }

				return true;
			}
            return base.ProcessDialogKey(keyData);
		}
		#endregion

		#region エディットメニュー
		/// <summary>
		/// 次データ検索
		/// </summary>
		protected override void OnEditNext()
		{
			// Paging only works in Seikyusaki mode; in Normal mode the command returns without
			// doing anything.
			string seikyusaki = string.Empty;
			if (this.ReportController.CurrentCondition.SelectMode == BEH7300.SelectModeType.Normal)
			{
				// 全体の場合は通常ボタンの挙動
				return;
			}
			if (this.ViewDocument == null)
			{
				return;
			}
			// Getting the current code back means there is no next code; that shows a message and
			// leaves the grid as it is.
			seikyusaki = this.ReportController.FindNextSeikyusaki(
            this.ReportController.CurrentCondition.TokuisakiCode);
			if (seikyusaki == this.ReportController.CurrentCondition.TokuisakiCode)
			{
				TormetoMessageBox.ShowInformation(this, string.Format("次{0}がありません。", "得意先"),
                this.ReportController.Caption);
				return;
			}
			UpdateViewData(seikyusaki);
		}


		/// <summary>
		/// 前データ検索
		/// </summary>
		protected override void OnEditPrevious()
		{
			// Mirror of OnEditNext using FindPrevSeikyusaki; getting the same code back means
			// there is no previous one.
			string seikyusaki = string.Empty;
			if (this.ReportController.CurrentCondition.SelectMode == BEH7300.SelectModeType.Normal)
			{
				// 全体の場合は通常ボタンの挙動
				return;
			}
			if (this.ViewDocument == null)
			{
				return;
			}
			seikyusaki = this.ReportController.FindPrevSeikyusaki(
            this.ReportController.CurrentCondition.TokuisakiCode);
			if (seikyusaki == this.ReportController.CurrentCondition.TokuisakiCode)
			{
				TormetoMessageBox.ShowInformation(this, string.Format("前{0}がありません。", "得意先"),
                this.ReportController.Caption);
				return;
			}
			UpdateViewData(seikyusaki);
		}

		/// <summary>
		/// 行コピーデータ取得
		/// </summary>
		/// <param name="rowIndex">コピー行</param>
		/// <param name="targetCellNames">対象セル名リスト</param>
		/// <returns>貼り付けデータ</returns>
		protected override List<string> GetRowCopyData(int rowIndex, List<string> targetCellNames)
		{
			// Starts from the base copy text and replaces each non-blank cell with a copy value
			// built from the row. Dates become yyyy/MM/dd and amounts go through
			// GetCopyValueString, keeping only the tax mark on sales amounts. Heading rows are
			// returned unchanged.
			List<string> returnedList = base.GetRowCopyData(rowIndex, targetCellNames);
			BEH7300 report = new BEH7300();
			report = m_DisplayEntity[rowIndex];

			// 見出し行はそのまま
			if (report.Kubun == BEH7300.KubunType.MidashiOrKeisen)
			{
				return returnedList;
			}

            for (var index = 0; index < targetCellNames.Count; index++)
            {
                string name = targetCellNames[index];
				// returnedList is matched by position with targetCellNames. A cell whose base text
				// is blank or whitespace keeps that text, so hidden or empty cells stay empty.
				if (string.IsNullOrEmpty(returnedList[index].Trim()))
				{
					// ""はコピーしない
					continue;
				}
                switch (name)
                {
                    case BEH7300.Cols.HizukeRaikan:
						var raikan = report.Raikan == 1 ? "*" : " ";
                        string date;
						// A blank date is 10 spaces, the width of yyyy/MM/dd. Example: Raikan 1
						// with a date gives '*' followed by the yyyy/MM/dd text.
						if (!report.IsOutputHizuke || report.Hizuke.IsEmpty())
						{
							date = new string(' ', 10); ;
						}
						else
						{
                            date = report.Hizuke.ToString("yyyy/MM/dd"); ;
						}
						returnedList[index] = raikan + date;
                        break;
                    case BEH7300.Cols.Uriagedaka:
						if (report.Kubun == BEH7300.KubunType.Meisai)
						{
							returnedList[index] = GetCopyValueKijitsu(report);
						}
						else
						{
							returnedList[index] = ClTool.GetCopyValueString(report.Uriage, Digit.Kingaku);
						}
                        break;
                    case BEH7300.Cols.Syohizei:
                        returnedList[index] = ClTool.GetCopyValueString(report.SyohiZei1, Digit.Kingaku);
                        break;
                    case BEH7300.Cols.NyukinGaku:
                        if (report.Kubun == BEH7300.KubunType.MeisaiRow)
                        {
                            // 売上行は対象外。それ以外のみにする。
                        }
                        else
                        {
                            returnedList[index] = ClTool.GetCopyValueString(report.Nyukingaku, Digit.Kingaku);
                        }
                        break;

                    case BEH7300.Cols.Suryo:
						if (report.Kubun == BEH7300.KubunType.Meisai)
						{
							returnedList[index] = GetCopyValueKijitsu(report);
						}
                        else if (report.Kubun == BEH7300.KubunType.MeisaiRow &&
                            (report.MasterKubun == 0 || report.MasterKubun == 4))
                        {
                            returnedList[index] = ClTool.GetCopyValueString(report.Suryo, report.SuryoKeta);
                        }
                        break;
                    case BEH7300.Cols.Tanka:
                        if (report.Kubun == BEH7300.KubunType.MeisaiRow && report.MasterKubun == 0)
                        {
                            returnedList[index] = ClTool.GetCopyValueString(report.Tanka, report.TankaKeta);
                        }
                        break;

                    // Follows the display rules: Meisai rows copy Nyukingaku, kinds 0 to 3 copy
                    // sales plus the tax mark, kind 5 copies tax, and kind 6 and delivery totals
                    // include tax for Betsu output or Ikkatsu totals. Kind 4 keeps its base text.
                    case BEH7300.Cols.Kingaku:
						switch (report.Kikan)
						{
							case BEH7300.KikanType.Ikkatsu:
							case BEH7300.KikanType.Konkai:
								if (report.Kubun == BEH7300.KubunType.Meisai)
								{
									returnedList[index] = ClTool.GetCopyValueString(report.Nyukingaku, Digit.Kingaku);
								}
								else if (report.Kubun == BEH7300.KubunType.MeisaiRow
									&& report.MasterKubun >= 0
									&& report.MasterKubun <= 3
								)
								{
									returnedList[index] = ClTool.GetCopyValueString(report.Uriage, Digit.Kingaku) + EditZeiKubun(report.ZeiMark);
								}
								else if (report.Kubun == BEH7300.KubunType.MeisaiRow && report.MasterKubun == 5)
								{
									returnedList[index] = ClTool.GetCopyValueString(report.SyohiZei1, Digit.Kingaku);
								}
								else if (report.Kubun == BEH7300.KubunType.MeisaiRow && report.MasterKubun == 6
                                    || report.Kubun == BEH7300.KubunType.GokeiOrLabel)
								{
                                    if (this.ReportController.CurrentCondition.OutputSyohizei == ZeiOutputType.Betsu
                                        || report.Kubun == BEH7300.KubunType.GokeiOrLabel && report.Kikan == BEH7300.KikanType.Ikkatsu)
									{
										returnedList[index] = ClTool.GetCopyValueString(report.Uriage + report.SyohiZei1, Digit.Kingaku);
									}
									else
									{
										returnedList[index] = ClTool.GetCopyValueString(report.Uriage, Digit.Kingaku);
									}
								}
                                break;
							case BEH7300.KikanType.SyohizeiGokei:
								returnedList[index] = ClTool.GetCopyValueString(report.SyohiZei1, Digit.Kingaku);
								break;

							case BEH7300.KikanType.KikangoGokei:
								returnedList[index] = ClTool.GetCopyValueString(report.Uriage + report.SyohiZei1, Digit.Kingaku);
								break;
						}
						break;
                    case BEH7300.Cols.ZeiRitsuZeiSyubetsu:
                        // 税率が税率ありの条件
                        // 数量や単価は非表示
                        if (report.MasterKubun == 4
                            || report.ZeiRitsu == 0)
                        {
                            // continue keeps the base text for kind 4 or rate-0 rows; nothing else
                            // follows the switch inside the loop.
                            continue;
                        }

                        // 税種別と税率両方
						if (this.ReportController.CurrentCondition.IsZeiritsu == true && this.ReportController.CurrentCondition.IsKeigenZeiritsuMark == true)
						{
                            returnedList[index] = KomokuEdit.EditZeiSyubetsu(report.ZeiRitsu, report.ZeiSyubetsu, ReportController.SysInfo.KeigenZeiritsuMark).Trim();
						}
						else if (this.ReportController.CurrentCondition.IsZeiritsu == true && this.ReportController.CurrentCondition.IsKeigenZeiritsuMark == false)
						{
                            returnedList[index] = KomokuEdit.EditZeiRitsu(report.ZeiRitsu).Trim();
						}
						else if (this.ReportController.CurrentCondition.IsZeiritsu == false && this.ReportController.CurrentCondition.IsKeigenZeiritsuMark == true)
						{
                            returnedList[index] = (report.ZeiSyubetsu == TaxKind.Keigen) ? ReportController.SysInfo.KeigenZeiritsuMark : string.Empty;
						}
                        break;

					case BEH7300.Cols.Irisu:
						returnedList[index] = ClTool.GetCopyValueString(report.Irisu, report.IrisuKeta);
						break;

					case BEH7300.Cols.Hakosu:
						returnedList[index] = ClTool.GetCopyValueString(report.Hakosu, report.HakosuKeta);
						break;

					// For Ikkatsu or Konkai MeisaiRow rows with a slip type other than Ayamari,
					// the EditDenku label is copied instead of an amount; all other rows copy the
					// balance amount.
					case BEH7300.Cols.Zandaka:
						switch (report.Kikan)
						{
							case BEH7300.KikanType.Ikkatsu:
							case BEH7300.KikanType.Konkai:
								if (report.Kubun == BEH7300.KubunType.MeisaiRow && report.Denku != (short)Denku.Ayamari)
								{
									returnedList[index] = EditDenku(report.Denku);
								}
								else
								{
									returnedList[index] = ClTool.GetCopyValueString(report.Zandaka, Digit.Kingaku);
								}
								break;
							default:
								returnedList[index] = ClTool.GetCopyValueString(report.Zandaka, Digit.Kingaku);
								break;
						}
						break;
					default:
						break;
				} 
			}
			return returnedList;
		}

        /// <summary>
        /// Same Edaban rule as the displayed due dates: 4 gives TegataKijitsu, 8 gives
        /// ShiharaiKijitsu, and anything else gives an empty string.
        /// </summary>
        private static string GetCopyValueKijitsu(BEH7300 entity)
        {
            if (entity.Edaban == 4)
            {
                return entity.TegataKijitsu.ToString("yyyy/MM/dd");
            }
            if (entity.Edaban == 8)
            {
                return entity.ShiharaiKijitsu.ToString("yyyy/MM/dd");
            }
            return string.Empty;
        }
		#endregion

		#region 再計算
		/// <summary>
        /// 照会条件変更時に再計算処理を行います。
        /// </summary>
		protected override void OnReCalcValueChanged()
        {
            // Any condition change turns paging off. In Seikyusaki mode it also clears the header,
            // because the code and names shown belong to the previous result.
            base.OnReCalcValueChanged();
            if (ReportController.CurrentCondition.SelectMode == BEH7300.SelectModeType.Seikyusaki)
			{
				ClearHead();
			}
            MovePreviousNextEnabled = false;
        }

		/// <summary>
		/// 画面表示をクリアします。
		/// </summary>
		/// <param name="isInitializeView">ビューメインでの表示をクリアする場合はtrue</param>
		public override void ClearView(bool isInitializeView)
		{
            // Ends Keshikomi mode whenever the view is cleared, so the mode never stays on without
            // its rows.
            base.ClearView(isInitializeView);

            if (m_IsKeshikomi)
            {
                KeshikomiEnd();
            }
        }
        #endregion

        #region AI処理

        /// <summary>
        /// セルクリック時、入金消込モードなら消込を行います。
        /// </summary>
        protected override void ViewMainClickCell(object sender, CellEventArgs args)
        {
            // Clicks go to NyukinKeshikomi only for body cells inside the data rows while
            // Keshikomi mode is on.
            if (!IsDisplayData())
            {
                base.ViewMainClickCell(sender, args);
            }
            // Returns for anything but a body cell, which covers header cells.
            if (args.ElementType != ViewElementType.Cell || args.ElementType == ViewElementType.HeadCell)
            {
                return;
            }
            if (args.Point.Y >= PelrinixInquiryTable.ViewMain.DataRowCount)
            {
                return;
            }
            if (!m_IsKeshikomi)
            {
                return;
            }
            // The selection is cleared before marking, so a click does not leave a highlighted
            // area.
            PelrinixInquiryTable.ViewMain.SelectedArea = Rectangle.Empty;
            NyukinKeshikomi(args.Point, args.CellName);
        }

        // 照会モード制御
        private void UpdateGamen()
        {
            // Clears the header, enables the code box only in Normal mode, moves focus to match,
            // and turns paging off until a result is shown.
            ClearHead();
            if (ReportController.CurrentCondition.SelectMode == BEH7300.SelectModeType.Seikyusaki)
            {
                CodeSetTms.Enabled = false;
                RangeDateYMD.FocusFrom();
            }
            else
            {
                CodeSetTms.Enabled = true;
                CodeSetTms.Focus();
            }
            MovePreviousNextEnabled = false;
        }

        private void ClearHead()
        {
            // In Normal mode, writing CodeText raises CodeTextChanged and so OnReCalcValueChanged.
            CodeSetTms.CodeText = string.Empty;
            this.ReportController.CurrentCondition.TokuisakiCode = string.Empty;
            this.LabelTmsMei.Text = string.Empty;
            this.m_DispSeikyusakiMei1 = string.Empty;
            this.m_DispSeikyusakiMei2 = string.Empty;
        }

        private void SetSeikyusakiMei()
        {
            // An empty second name shows only the first line; otherwise the two lines are joined
            // with Environment.NewLine, which fits the label's two-line limit.
            if (PelrinixStringTool.IsNullOrEmpty(m_DispSeikyusakiMei2))
            {
                LabelTmsMei.Text = m_DispSeikyusakiMei1;
            }
            else
            {
                LabelTmsMei.Text = m_DispSeikyusakiMei1 + Environment.NewLine + m_DispSeikyusakiMei2;
            }
        }

        private void UpdateMeisaisu()
        {
        }

        #region 消込
        #region メソッド
        private void KeshikomiStart()
        {
            // The flag is set before CursorMode is read, so CursorMode returns the stamp cursor.
            m_IsKeshikomi = true;
            // The button is found by the name AddCommand gave it; First() throws if it is missing.
            var toolItem = ToolBar.Items.Find("ToolItemKeshikomi", false).First();
            toolItem.Image = ImageKeshikomiEnd;
            this.Cursor = CursorMode;
            PelrinixInquiryTable.ViewMain.Cursor = this.Cursor;

            // 右クリックメニュー抑止
            PelrinixInquiryTable.ContextMenuStrip = null;

            // 全解除
            if (PelrinixInquiryTable.ViewMain.SelectedArea.Height != 0)
            {
                PelrinixInquiryTable.ViewMain.SelectedArea = Rectangle.Empty;
            }
        }
        private void KeshikomiEnd()
        {
            m_IsKeshikomi = false;
            var toolItem = ToolBar.Items.Find("ToolItemKeshikomi", false).First();
            toolItem.Image = ImageKeshikomiStart;
            this.Cursor = Cursors.Default;
            PelrinixInquiryTable.ViewMain.Cursor = Cursors.Default;

            PelrinixInquiryTable.ContextMenuStrip = ContextMenuStripTable;
        }

        #region 消込処理
        /// <summary>
        /// isNouhin is true for rows that cannot be marked; only Konkai MeisaiRow rows with Edaban
        /// 98 or less can be marked. A click on DenpyoNo marks the unbroken run of markable rows
        /// that share the clicked row's DenpyoId. A click on any other cell except the date marks
        /// only that row. Flags are flipped before the controller call and flipped back if it
        /// fails.
        /// </summary>
        private void NyukinKeshikomi(Point clickPoint, string cellName)
        {
            var entity = m_DisplayEntity[clickPoint.Y];

            // 消込対象外の行か
            Func<BEH7300, bool> isNouhin = (record) =>
            {
                return !(record.Kikan == BEH7300.KikanType.Konkai &&
                    record.Kubun == BEH7300.KubunType.MeisaiRow &&
                    record.Edaban <= 98); 
            };
            // Clicks on rows that cannot be marked do nothing.
            if (isNouhin(entity))
            {
                return;
            }

            // 年月日は処理を行わない
            if (cellName == BEH7300.Cols.HizukeRaikan)
            {
                return;
            }
            var target = new List<BEH7300>();
            // startIndex starts at the clicked row, so a single-row target is redrawn at that row.
            int startIndex = clickPoint.Y;

            // 伝票No
            if (cellName == BEH7300.Cols.DenpyoNo)
            {
				BEH7300 hikiBe = new BEH7300();
                // Walks upward to find the first row of the slip. The loop runs down to row 0, so
                // a slip starting at the first row is included.
                for (int i = clickPoint.Y; i >= 0; i--)
                {
					hikiBe = m_DisplayEntity[i];
                    if (isNouhin(hikiBe) || hikiBe.DenpyoId != entity.DenpyoId)
                    {
                        break;
                    }
                    startIndex = i;
                }
                // Collects forward from the first row of the run and stops at the first unmarkable
                // row or different DenpyoId. Example: rows 5 to 8 share a DenpyoId and row 4
                // belongs to another slip. A click on row 7 scans up to 4, startIndex becomes 5,
                // and rows 5 to 8 are the targets.
                for (int i = startIndex; i < m_DisplayEntity.Count; i++)
                {
					hikiBe = m_DisplayEntity[i];
                    if (isNouhin(hikiBe) || hikiBe.DenpyoId != entity.DenpyoId)
                    {
                        break;
                    }
                    target.Add(hikiBe);
                }
            }
            // その他
            else
            {
                // 対象 
                target.Add(entity);
            }

            // 入金済フラグ反転
            target.ForEach(new Action<BEH7300>(be => 
                { be.NyukinSumiFlag = (OnOffType)(1 - (int)be.NyukinSumiFlag); }));
            // The controller receives the rows with their flags already flipped; its boolean
            // result decides whether the change stays.
            bool result = this.ReportController.NyukinKeshikomi(target);
            // エラーは元に戻す
            if (!result)
            {
                // Applying the same flip a second time restores each flag, so a failed call leaves
                // the rows as they were and the grid is not redrawn.
                target.ForEach(new Action<BEH7300>(be =>
                    { be.NyukinSumiFlag = (OnOffType)(1 - (int)be.NyukinSumiFlag); }));
                return;
            }

            UpdateKeshikomiView(startIndex, target);
        }

        private void UpdateKeshikomiView(int startIndex, List<BEH7300> targetEntity)
        { 
            // Writes marks to consecutive grid rows from startIndex. This matches the target order
            // because the targets were collected as consecutive rows starting there.
            int i = startIndex;
            targetEntity.ForEach(new Action<BEH7300>(entity =>
            {
                string value = entity.NyukinSumiFlag == OnOffType.On ? "済" : string.Empty;
                PelrinixInquiryTable.ViewMain.SetCellValue(i, BEH7300.Cols.NyukinSumi, value);
                i++; 
            }));
        }
        #endregion

        #region マウス
        /// <summary>
        /// Marking mode returns the stamp cursor. The first read of KeshikomiCursor creates a Cursor
        /// from the resource handle and keeps it in m_KeshikomiCursor.
        /// </summary>
        private Cursor CursorMode
        {
            get
            {
                if (m_IsKeshikomi)
                {
                    return KeshikomiCursor;
                }
                // Outside Keshikomi mode it returns the form's current cursor, so assigning it
                // back changes nothing.
                return this.Cursor;
            }
        }

        // マウスイベント
        // 一時カーソル、通常カーソル切替。普段はデフォルトカーソルなど。

        // 一時カーソル OFF（通常カーソル）
        private void CursorSuspend(bool isSuspend)
        {
            // true shows the normal cursor on the form and the view unless a wait cursor is
            // active. false applies CursorMode, which is the stamp cursor only in Keshikomi mode.
            if (isSuspend)
            {
                if (this.Cursor != Cursors.WaitCursor)
                {
                    this.Cursor = Cursors.Default;
                    PelrinixInquiryTable.ViewMain.Cursor = Cursors.Default;
                }
                return;
            }
            // 一時カーソル ON
            this.Cursor = CursorMode;
            PelrinixInquiryTable.ViewMain.Cursor = this.Cursor;
        }

        private void Control_MouseSuspendStart(object sender, MouseEventArgs e)
        {
            CursorSuspend(true);
        }

        private void Control_MouseSuspendEnd(object sender, MouseEventArgs e)
        {
            CursorSuspend(false);
        }

        // ViewMain用（ヘッダーサイズ変更抑止のため）
        // ドラッグはこれに行くのでタイトル部も判定入れる
        private void ViewMain_MouseSuspendEnd(object sender, MouseEventArgs e)
        {
            // Outside Keshikomi mode the cursor is left alone.
            if (!m_IsKeshikomi)
            {
                return;
            }
            // SizeWE is the grid's own column-resize cursor; it is left in place so the drag can
            // go on.
            if (PelrinixInquiryTable.ViewMain.Cursor == Cursors.SizeWE)
            {
                return;
            }

            // ViewMainヘッダー部
            if (e.Y <= PelrinixInquiryTable.ViewMain.HeadHeight)
            {
                // Over the header, a point within the total width of the head columns turns the
                // stamp cursor off so edges can be dragged. Example: head columns 340 and 80 wide
                // give 420, so a header point at X 500 still gets the stamp cursor.
                int totalLength = 0;
                foreach (TormetoColumn column in PelrinixInquiryTable.ViewMain.HeadColumns)
                {
                    totalLength += (int)column.Width;
                }
                if (e.X <= totalLength)
                {
                    // カーソル制御終了部分
                    if (PelrinixInquiryTable.ViewMain.Cursor == m_KeshikomiCursor)
                    {
                        CursorSuspend(true);
                    }
                    return;
                }
            }
            CursorSuspend(false);
        }

        /// <summary>
        /// This EventHandler overload is the one the MouseLeave subscriptions use.
        /// </summary>
        private void Control_MouseSuspendStart(object sender, EventArgs e)
        {
            CursorSuspend(true);
        }

        private void Control_MouseSuspendEnd(object sender, EventArgs e)
        {
            CursorSuspend(false);
        }

        // 右クリックもしくはそれに準じるもの･･･処理終了
        private void Control_MouseUp(object sender, MouseEventArgs e)
        {
            // A right mouse button release ends Keshikomi mode. This handler is attached to
            // ViewMain and to most controls in the designer file, and the table's context menu is
            // removed while the mode is on.
            if (e.Button == MouseButtons.Right &&
                m_IsKeshikomi)
            {
                KeshikomiEnd();
            }
        }
        #endregion
        #endregion
        #endregion


        #endregion
    }
}
