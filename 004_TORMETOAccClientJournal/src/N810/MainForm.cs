/*
 * Runs a journal entry screen that edits one BECashFlowAdjustedSlip in a grid of up to 999 rows,
 * along with a header date, a journal number and a book code set. OnLoad asks the Controller to
 * initialize. When loading is synchronous it finishes setup at once; when it is asynchronous it
 * disables commands until InitializeForm_AsyncLoadCallbackCore sets the date, locks, error display
 * and department list. The Controller moves data through these overrides: InitializeFormItemValues
 * pushes a slip into the controls and sets row locks from its state, RetrieveFormItemValues reads
 * the header back and copies rows from m_BECashFlowAdjustedSlip, and UpdateLocalEntity replaces
 * that internal slip with a padded clone. That internal slip is the row data shared by every
 * method here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Security;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.ClTools.ModeControl;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.UIParts.Validator;
using TORMETO.Acc.ClientProxy.ModeControlProxy;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;
using TORMETO.OutputTools;
using TORMETO.ControlCommon.Components;
using TORMETO.Acc.UIParts;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.TransSlip;
using TORMETO.Acc.ClientProxy.RSTmpTransClientProxy;
using TORMETO.TSOperator.TSOperator;
using TORMETO.EBTool;
using TORMETO.Acc.Client.Slip;
using TORMETO.CommandTools;
using TORMETO.Acc.UIParts.CodeSet;
using TORMETO.Acc.UIParts.Date;
using TORMETO.Acc.UIParts.CalculateInfo;
using TORMETO.Acc.UIParts.Label;
using TORMETO.ClientTemplates;
namespace TORMETO.Acc.Client.Journal.N810
{
	/// <summary>
	/// 出納帳画面クラスです。
	/// </summary>
	public partial class MainForm : JournalCommonClientBase
	{
	    // ----------------------------------------
		// 定義変数・定数の宣言
		// ----------------------------------------
        #region フィールド
        
        /// <summary>現金出納帳(内部保持データ)</summary>
		private BECashFlowAdjustedSlip m_BECashFlowAdjustedSlip;

		/// <summary>テーブルコントローラ</summary>
		private N810TableController m_TableController;

	    /// <summary>画面表示で音声ガイダンスを省略する</summary>
	    private bool m_NotShowAuto = false;

	    /// <summary>多重イベント防止のフラグ</summary>
	    private bool m_IsStateChanging;

		private string m_NextCellName = string.Empty;
        private ValidatingCause m_ValidatingCause = ValidatingCause.ValueChanged;
        
        /// <summary>借方定義</summary>
		private readonly IDrCrDefine m_DrDefine;
		/// <summary>貸方定義</summary>
		private readonly IDrCrDefine m_CrDefine;
		#endregion

		#region コントロール
		private IContainer components;
		private TormetoCommandManager CommandManager;
		private TormetoCommandItem CommandItemSave;
		private TormetoCommandItem CommandItemBefore;
		private TormetoCommandItem CommandItemClose;
		private TormetoCommandItem CommandItemReload;
		private TormetoCommandItem CommandItemSeach;
		private TormetoCommandItem CommandItemInsert;
		private TormetoCommandItem CommandItemLineDelete;
		private TormetoCommandItem CommandItemJournalDelete;
		private TormetoCommandItem CommandItemJournalCopy;
		private TormetoCommandItem CommandItemCut;
		private TormetoCommandItem CommandItemCopy;
		private TormetoCommandItem CommandItemPaste;
		private TormetoCommandItem CommandItemLineCopy;
		private TormetoCommandItem CommandItemLinePaste;
		private TormetoCommandItem CommandItemSelectAll;
		private TormetoCommandItem CommandItemPrevious;
		private TormetoCommandItem CommandItemNext;
		private TormetoCommandItem CommandItemNumber;
		private TormetoCommandItem CommandItemRef;
		private TormetoCommandItem CommandItemInputSetting;
		private TormetoCommandItem CommandItemInitBuSetting;
		private TormetoCommandItem CommandItemLabel;
		private TormetoCommandItem CommandItemMainMenu;
		private TormetoCommandItem CommandItemHelpIndex;
		private TormetoCommandItem CommandItemHelpSearch;
		private TormetoCommandItem CommandItemHelpKeyWord;
		private TormetoCommandItem CommandItemNew;
		private TormetoCommandItem CommandItemUpdateByConfirming;
		private TormetoCommandItem CommandItemModify;
		private TormetoCommandItem CommandItemInputDifference;
		private TormetoCommandItem CommandItemLineDeleteByConfirming;
		private TormetoPanel Panel;
		private TormetoTable Table;
		private TormetoPanel PanelCondition;
		private TormetoFlowLayoutPanel FlowLayoutPanel;
		private AccCodeSet CodeSetMgr;
		private TormetoFlowLayoutPanel FlowLayoutPanelJournal;
		private AccLabeledDate LabeledDate;
		private TormetoLabeledTextBox LabeledTextBoxDenpNum;
		private AccCalculateInfo CalculateInfo;
		private TormetoFunctionBar FunctionBar;
		private StatusStrip StatusStrip;
		private ToolStripStatusLabel StripStatusLabelInformation;
		private ToolStripStatusLabel StatusLabelSelectRow;
		private AccHeaderLabel HeaderLabel;
		private ToolStrip ToolStrip;
		private ToolStripButton ToolStripButtonClose;
		private ToolStripSeparator ToolStripSeparatorSave;
		private ToolStripButton ToolStripButtonSave;
		private ToolStripSeparator toolStripSeparatorReload;
		private ToolStripButton ToolStripButtonReload;
		private ToolStripSeparator ToolStripSeparatorNew;
		private ToolStripButton ToolStripButtonNew;
		private ToolStripButton ToolStripButtonModify;
		private ToolStripButton ToolStripButtonBefore;
		private ToolStripSeparator ToolStripSeparatorPrevious;
		private ToolStripButton ToolStripButtonPrevious;
		private ToolStripButton ToolStripButtonNext;
		private ToolStripSeparator ToolStripSeparatorSearch;
		private ToolStripButton ToolStripButtonSerch;
		private ToolStripSeparator ToolStripSeparatorInsert;
		private ToolStripButton ToolStripButtonInsert;
		private ToolStripButton ToolStripButtonLineDelete;
		private ToolStripButton ToolStripButtonJournalDelete;
		private ToolStripButton ToolStripButtonJournalCopy;
		private ToolStripSeparator ToolStripSeparatorReferenceKmk;
		private ToolStripSeparator ToolStripSeparatorLabel;
		private ToolStripButton ToolStripButtonLabel;
		private ToolStripSeparator ToolStripSeparatorHelp;
		private ToolStripButton ToolStripButtonHelp;
		private MenuStrip MenuStrip;
		private ToolStripMenuItem FileMenu;
		private ToolStripMenuItem FileMenuItemSave;
		private ToolStripSeparator FileMenuSeparatorClose;
		private ToolStripMenuItem FileMenuItemClose;
		private ToolStripMenuItem EditMenu;
		private ToolStripMenuItem EditMenuItemReload;
		private ToolStripSeparator EditMenuSeparatorNew;
		private ToolStripMenuItem EditMenuItemNew;
		private ToolStripMenuItem EditMenuItemModify;
		private ToolStripMenuItem EditMenuItemBefore;
		private ToolStripSeparator EditMenuSeparatorPrevious;
		private ToolStripMenuItem EditMenuItemPrevious;
		private ToolStripMenuItem EditMenuItemNext;
		private ToolStripSeparator EditMenuSeparatorSearch;
		private ToolStripMenuItem EditMenuItemSerch;
		private ToolStripSeparator EditMenuSeparatorInsert;
		private ToolStripMenuItem EditMenuItemInsert;
		private ToolStripMenuItem EditMenuItemLineDelete;
		private ToolStripMenuItem EditMenuItemJournalDelete;
		private ToolStripMenuItem EditMenuItemJournalCopy;
		private ToolStripSeparator EditMenuSeparatorCut;
		private ToolStripMenuItem EditMenuItemCut;
		private ToolStripMenuItem EditMenuItemCopy;
		private ToolStripMenuItem EditMenuItemPaste;
		private ToolStripSeparator EditMenuSeparatorLineCopy;
		private ToolStripMenuItem EditMenuItemLineCopy;
		private ToolStripMenuItem EditMenuItemLinePaste;
		private ToolStripMenuItem EditMenuItemSelectAll;
		private ToolStripSeparator EditMenuSeparatorNumber;
		private ToolStripMenuItem EditMenuItemNumber;
		private ToolStripMenuItem EditMenuItemInputDifference;
		private ToolStripSeparator EditMenuSeparatorRef;
		private ToolStripMenuItem EditMenuItemRef;
		private ToolStripMenuItem SettingMenu;
		private ToolStripMenuItem SettingMenuItemInputSetting;
		private ToolStripMenuItem SettingMenuItemIniBuSetting;
		private ToolStripSeparator SettingMenuSeparatorLabel;
		private ToolStripMenuItem SettingMenuItemLabel;
		private ToolStripSeparator SettingMenuSeparatorReferenceKmk;
		private ToolStripMenuItem SettingMenuItemReferenceKmk;
		private ToolStripSeparator SettingMenuSeparatorIsUpdateByConfirming;
		private ToolStripMenuItem SettingMenuItemIsUpdateByConfirming;
		private ToolStripMenuItem SettingMenuItemLineDeleteByConfirming;
		private ToolStripMenuItem ViewMenu;
		private ToolStripMenuItem ViewMenuItemMainMenu;
		private ToolStripMenuItem HelpMenu;
		private ToolStripMenuItem HelpMenuItemIndex;
		private ToolStripMenuItem HelpMenuItemSerch;
		private ToolStripMenuItem HelpMenuItemKeyWord;
		private ToolStripMenuItem SettingMenuDirectKmk;
		private ToolStripMenuItem SettingMenuIndirectKmk;
		private ToolStripDropDownButton ToolStripDropDownButtonReferenceKmk;
		private ToolStripMenuItem ToolStripDropDownButtonDirectKmk;
		private ToolStripMenuItem ToolStripDropDownButtonIndirectKmk;
		private ToolStripMenuItem ToolStripDropDownButton;
		private ToolStripMenuItem ToolStripDropDownButtonJournalClassItemBegin;
		private TormetoFunctionCommand FunctionCommandHelp;
		private TormetoFunctionCommand FunctionCommandPrevious;
		private TormetoFunctionCommand FunctionCommandNext;
		private TormetoFunctionCommand FunctionCommandNumber;
		private TormetoFunctionCommand FunctionCommandInputDifference;
		private TormetoFunctionCommand FunctionCommandMainMenu;
		private TormetoFunctionCommand FunctionCommandReload;
		private TormetoFunctionCommand FunctionCommandSearch;
		private TormetoFunctionCommand FunctionCommandModify;
		private TormetoFunctionCommand FunctionCommandBefore;
		private TormetoFunctionCommand FunctionCommandRef;
		private TormetoFunctionCommand FunctionCommandJournalCopy;
		private TormetoFunctionCommand FunctionCommandClose;
		private TormetoFunctionCommand FunctionCommandSave;
		private TormetoCommandItem CommandItemDirectKmk;
		private TormetoCommandItem CommandItemIndirectKmk;
		private ContextMenuStrip ContextMenuStripMain;
		private ToolStripMenuItem ContextMenuItemSave;
		private ToolStripSeparator ContextMenuSeparatorSearch;
		private ToolStripMenuItem ContextMenuItemSerch;
		private ToolStripSeparator ContextMenuSeparatorBefore;
		private ToolStripMenuItem ContextMenuItemBefore;
		private ToolStripSeparator ContextMenuSeparatorInsert;
		private ToolStripMenuItem ContextMenuItemInsert;
		private ToolStripMenuItem ContextMenuItemLineDelete;
		private ToolStripSeparator ContextMenuSeparatorLineCopy;
		private ToolStripMenuItem ContextMenuItemLineCopy;
		private ToolStripMenuItem ContextMenuItemLinePaste;
		private ToolStripMenuItem ContextMenuItemSelectAll;
		private ToolStripSeparator ContextMenuSeparatorLabel;
		private ToolStripMenuItem ContextMenuItemLabel;
		#endregion

		#region コンストラクタ
		/// <summary>
		/// MainFormクラスのインスタンスを生成します。
		/// </summary>
		public MainForm()
		{
			// InitializeComponent has to run first because the lines after it set properties on
			// Table and LabeledDate.
			InitializeComponent();
			// 初期化
            this.FirstFocusControl = this.LabeledDate;
            // The grid starts with no data rows but a 999-row buffer. Once loading finishes,
            // DataRowCount is raised to 999 (synchronously in OnLoad, asynchronously in the
            // callback), which matches the 999 rows UpdateLocalEntity pads the internal slip to.
            this.Table.DataRowCount = 0;
            this.Table.BufferRowCount = 999;

            // コントローラクラス
			base.Controller = new Controller(this);

			// 貸借保持生成
			m_DrDefine = new DrDefineClass();
			// Both definitions are readonly, so the constructor is the only place they can be
			// assigned.
			m_CrDefine = new CrDefineClass();
		}
		#endregion

        #region プロパティ
        /// <summary>
        /// コントローラ
        /// </summary>
        public new Controller Controller
        {
            // Hides the base property with a typed view. The cast holds because the constructor
            // stores a Controller instance in base.Controller.
            get { return (Controller)base.Controller; }
        }
        #endregion

        // ----------------------------------------
        // オーバーライド関数
        // ----------------------------------------
		#region OnLoad
		/// <summary>
		/// OnLoad
		/// </summary>
		/// <param name="e">イベントデータを格納しているEventArgs</param>
		protected override void OnLoad(EventArgs e)
		{
			// ビジー状態表示ラベルを作成、追加する
			base.BusyStatusLabel = base.CreateBusyStatusLabel( "BusyStatusLabel", ToolStripItemDisplayStyle.ImageAndText );
			//ステータスバーのビジーラベルは、ここでは表示しない
			this.BusyStatusLabel.Visible = false;
			// Inserting at Count - 1 puts the busy label just before the last existing status item
			// instead of at the end.
			this.StatusBar.Items.Insert( this.StatusBar.Items.Count - 1, this.BusyStatusLabel );

			// データの取得を行う（同期/非同期の取得の判定は各Controllerで行っている）
		    if ( !this.Controller.Initialize() )
		    {
		        // When Controller.Initialize fails, the form closes and returns before
		        // base.OnLoad, so none of the setup below runs.
		        OnClose();
		        return;
		    }

			// 非同期読込時は読込完了まで操作を止める
			if ( this.Controller.CanAsyncLoad && this.Controller.IsAsyncLoad )
			{
			    // コマンドマネージャの無効化
			    this.CommandManager.Enabled = false;

			    // スタートアップ状態
                this.UseStartupStatus = true;

				// In the asynchronous case the grid is given its 999 rows right away, even though
				// commands stay disabled until the load callback turns them back on.
				this.Table.DataRowCount = 999;
			}

            // Search conditions are initialized before base.OnLoad, and base.OnLoad runs before
            // the synchronous-only block below.
            this.Controller.InitSearchCondition();
			base.OnLoad( e );

			// 同期読込時のみここで処理する（非同期読込時はコールバックで行う）
			if ( !this.Controller.CanAsyncLoad || !this.Controller.IsAsyncLoad )
			{
				// 帳票から起動された場合、アクティブセルを起動行に移動
				if ( this.Controller.IsLaunchedByReport )
				{
					// Point(0, LaunchedLine) puts the input frame on column 0 of the row the
					// report was launched from.
					this.Table.InputFrame = new Point( 0, Controller.LaunchedLine );
				}

				// 合計金額を求める
				CalcMoney();

                // 他から確定後呼ばれた時
                if (this.Controller.IsLaunchedByClient && !this.Controller.ModifiableEntity)
				{
                    // ヘッダーの入力項目をロックする
                    ChangeControlsEnabled(false);

                    // Pre-confirmation locks every cell of the footer. The footer row is created
                    // first if it is null so the loops have a row to walk.
                    if (this.Controller.SlipState == SlipState.PreConfirmation)
                    {
                        // 仮確定時はフッターをロックする
                        if (this.Table.FootRow == null)
                        {
                            this.Table.FootRow = new TormetoRow();
                        }
                        foreach (TormetoRowColumn c in this.Table.FootRow.Columns)
                        {
                            foreach (TormetoRowCell r in c.Cells)
                            {
                                r.Locked = true;
                            }
                        }
                    }
				}
                // Only the synchronous path gets here, and it gives the grid all 999 rows after
                // the lock settings above.
                this.Table.DataRowCount = 999;

			    // On the synchronous path ChangeNewState runs for every launch. The asynchronous
			    // callback calls it only when the form was not launched by another client.
			    ChangeNewState();
			}

			//合計テーブル初期化
			CalculateInfo.DataRowCount = 1;

			// InitializeTable runs on both loading paths, after base.OnLoad.
			InitializeTable();

            // Sets the accounting term bounds and the calendar style on the date control.
            // KoyomiMode.SEIREKI selects CalendarStyle.Default; any other mode selects Boushi.
            // InitializeFormItemValues repeats the same three settings.
            LabeledDate.AccTermTo = this.Controller.Comp.EndDate;
            LabeledDate.AccTermFrom = this.Controller.Comp.StartDate;
            LabeledDate.CalendarStyle = (this.Controller.Comp.KoyomiMode == KoyomiMode.SEIREKI) ?
                CalendarStyle.Default : CalendarStyle.Boushi;
		}
		#endregion

		#region InitializeForm_AsyncLoadCallbackCore
		/// <summary>
		/// InitializeForm_AsyncLoadCallbackCore
		/// </summary>
		protected override void InitializeForm_AsyncLoadCallbackCore()
		{
            // コマンドマネージャの有効化
		    this.CommandManager.Enabled = true;

            // スタートアップ状態解除
            this.UseStartupStatus = false;

            // Undoes what OnLoad did for asynchronous loading: commands were disabled and the
            // startup status was set there.
            this.Table.DataRowCount = 999;

            // Reads the header date of m_BECashFlowAdjustedSlip, so that slip must already be set
            // when this callback runs. An empty date falls back to Controller.DefaultDate.
            if (m_BECashFlowAdjustedSlip.Header.Date == IntDate.Empty)
            {
                LabeledDate.IntDate = this.Controller.DefaultDate;
            }
            else
			{
				LabeledDate.IntDate = m_BECashFlowAdjustedSlip.Header.Date;
			}

			// A form launched by another client keeps its state here instead of being switched to
			// the new state.
			if ( !this.Controller.IsLaunchedByClient ) ChangeNewState();

			// 帳票から起動された場合、アクティブセルを起動行に移動
			if ( this.Controller.IsLaunchedByReport )
			{
				this.Table.InputFrame = new Point( 0, Controller.LaunchedLine );
			}

            // 他から確定後呼ばれた時
            if (this.Controller.IsLaunchedByClient && !this.Controller.ModifiableEntity)
            {
                // ヘッダーの入力項目をロックする
                ChangeControlsEnabled(false);

                // Same footer lock as the synchronous path in OnLoad: a pre-confirmed slip opened
                // by another client gets every footer cell locked.
                if (this.Controller.SlipState == SlipState.PreConfirmation)
                {
                    // 仮確定時はフッターをロックする
                    if (this.Table.FootRow == null)
                    {
                        this.Table.FootRow = new TormetoRow();
                    }
                    foreach (TormetoRowColumn c in this.Table.FootRow.Columns)
                    {
                        foreach (TormetoRowCell r in c.Cells)
                        {
                            r.Locked = true;
                        }
                    }
                }
            }

			// The base callback runs after the locks are set and before the totals are calculated.
			base.InitializeForm_AsyncLoadCallbackCore();

			// 合計金額を求める
			CalcMoney();

			//入力エラー遷移
			if(this.Controller.IsLaunchedByErrorJournal)
			{
				// 帳簿区分の設定により、帳簿入力起動時に伝票番号が表示されない場合を考慮 
				if ((this.Controller.Comp.JournalNumberMode != JournalNumberMode.NotUse) &&
                    (this.Controller.JournalNumber != 0))
				{
					// IsInitializing is forced to true only while the journal number text is set.
					// The previous value is saved here and restored in finally, even if setting
					// Text throws.
					bool initState = this.Controller.IsInitializing;
					try
					{
						this.Controller.IsInitializing = true;
						LabeledTextBoxDenpNum.Text = this.Controller.JournalNumber.ToString();
					}
					finally
					{
						this.Controller.IsInitializing = initState;
					}
				}
				// On the asynchronous path the error is shown here. OnShown shows it only on the
				// synchronous path, so each launch shows it once.
				this.Controller.ShowKickError();
			}
			// DI部門リストの設定
			if (null != Controller.Mgr && Controller.Comp.BuManageMode != BuManageMode.NotManage)
			{
				// The department reference list is rebuilt only when a book is selected and
				// department management is on. It is filled with the filtered list for the current
				// book ID, and the initial department comes from the same book.
				this.RefDialogBu.Items.Clear();
				this.RefDialogBu.Items.AddRange(this.Controller.JournalMasters.GetFilteredBuExList(this.Controller.MgrId));
                this.Controller.InitialBu = this.Controller.JournalMasters.GetInitialBu(this.Controller.MgrId, false);
			}

			// The table's image list is built from the controller's label list as the last step of
			// the asynchronous load.
			m_TableController.InitializeTableImageList( this.Controller.LabelList );
		}
		#endregion

		#region OnCreateControl
		/// <summary>
		/// OnCreateControl
		/// </summary>
		protected override void OnCreateControl()
		{
			// ベースクラスを実行
			base.OnCreateControl();

			// ハンドルが生成されている場合のみ設定する
			if (this.IsHandleCreated && !this.IsDisposed)
			{
				// グリッドに相対した基準サイズを取得
				ControlSizeUnit cs = new ControlSizeUnit( this.HeaderLabel );

				// エラー時Widthの設定
				this.HeaderLabel.ErrorDisplayTextLength = cs.BaseWidth * 24;

                // 部門管理を行わない場合は、部門設定のメニューを非表示とする。
                if (this.Controller.Comp.BuManageMode == BuManageMode.NotManage)
                {
                    // When departments are not managed, the initial-department setting command is
                    // both hidden and disabled. Otherwise both are turned back on, so the command
                    // follows the company mode each time a control is created.
                    this.CommandItemInitBuSetting.Visible = false;
                    this.CommandItemInitBuSetting.Enabled = false;
                }
                else
                {
                    this.CommandItemInitBuSetting.Visible = true;
                    this.CommandItemInitBuSetting.Enabled = true;
                }
			}
		}
		#endregion  OnCreateControl

		#region OnShown
		/// <summary>
		/// OnShown
		/// </summary>
		/// <param name="e">イベントデータを格納しているEventArgs</param>
		protected override void OnShown( EventArgs e )
		{
			//スタンバイ解除
			this.WakeupAndForeground();

			// ベースクラスを実行
			base.OnShown( e );

			// コントローラのロード完了後処理
			if ( !DesignMode && this.Controller != null )
			{
				// Only the synchronous path shows the error here. The asynchronous path shows it
				// in InitializeForm_AsyncLoadCallbackCore.
				if ( !this.Controller.CanAsyncLoad || !this.Controller.IsAsyncLoad )
				{
					// 入力エラー遷移
					if ( this.Controller.IsLaunchedByErrorJournal )
					{
						this.Controller.ShowKickError();
					}
				}
			}
		}
		#endregion

        // ----------------------------------------
        // インターフェイス関数
        // ----------------------------------------
		#region InitializeFormItemValues
		/// <summary>
		/// InitializeFormItemValues
		/// </summary>
		/// <typeparam name="T">エンティティタイプ名</typeparam>
		/// <param name="entity">エンティティの参照を格納しているメンバ変数</param>
		public override void InitializeFormItemValues<T>( T entity )
		{
			// The base call, the confirmation check mark and the account reference setting run for
			// any entity type, before the slip type check below.
			base.InitializeFormItemValues( entity );
			//登録前更新処理のチェック状態表示
			SettingMenuItemIsUpdateByConfirming.Checked = this.Controller.IsUpdateByConfirming;
			//科目参照設定
			OnReferenceKmk(this.Controller.ReferenceKmkType);

			BECashFlowAdjustedSlip slip = entity as BECashFlowAdjustedSlip;
			// Anything that is not a BECashFlowAdjustedSlip returns here, leaving the header, grid
			// locks and error text as they were.
			if ( slip == null ) return;

			// Book items are initialized before the code set selects the slip's book ID, without
			// raising an event (false).
			InitializeMgrItems();
			// 帳簿コードセット初期化
            CodeSetMgr.SetSelectedData(slip.Header.MgrId, false);

			LabeledDate.AccTermTo = this.Controller.Comp.EndDate;
			LabeledDate.AccTermFrom = this.Controller.Comp.StartDate;
			LabeledDate.CalendarStyle = (this.Controller.Comp.KoyomiMode == KoyomiMode.SEIREKI) ?
				CalendarStyle.Default : CalendarStyle.Boushi;


			// 日付・伝票番号
			if (slip.Header.Date == IntDate.Empty)
			{
                // Date fallback: the slip date is used if it is set, else Controller.DefaultDate,
                // else the company start date. For example, an empty slip date with an empty
                // default shows Comp.StartDate.
                if (this.Controller.DefaultDate == IntDate.Empty)
                {
                    LabeledDate.IntDate = this.Controller.Comp.StartDate;
                }
                else
                {
                    LabeledDate.IntDate = this.Controller.DefaultDate;
                }
			}
			else
			{
				LabeledDate.IntDate = slip.Header.Date;
			}

			// When journal numbers are not used, the number box is hidden and the controller's
			// JournalNumber is left alone.
			if (this.Controller.Comp.JournalNumberMode == JournalNumberMode.NotUse)
			{
				LabeledTextBoxDenpNum.Visible = false;
			}
			else
			{
				// A slip number of 0 leaves both the box text and Controller.JournalNumber
				// unchanged.
				if (slip.Header.Number != 0)
				{
					LabeledTextBoxDenpNum.Text = slip.Header.Number.ToString();
					this.Controller.JournalNumber = slip.Header.Number;
				}
			}

			// 金額欄、設定
			if ( slip.SlipState == SlipState.PreConfirmation )
			{
                // A pre-confirmed slip locks the book selector and the first DataCount rows and
                // leaves later rows open. For example, DataCount 3 locks rows 0 to 2 and leaves
                // rows 3 to 998 editable. The footer is locked as well.
                CodeSetMgr.Locked = true;

				for ( int i = 0; i < this.Table.DataRowCount; i++ )
				{
					if ( this.Table.Rows[i] == null )
					{
						this.Table.Rows[i] = new TormetoRow();
					}

					if ( i < this.Controller.DataCount )
					{
						this.Table.Rows[i].Locked = true;
					}
					else
					{
						this.Table.Rows[i].Locked = false;
					}
				}

				if ( this.Table.FootRow == null )
				{
					this.Table.FootRow = new TormetoRow();
				}
				foreach ( TormetoRowColumn c in this.Table.FootRow.Columns )
				{
					foreach ( TormetoRowCell r in c.Cells )
					{
						r.Locked = true;
					}
				}
			}
			else
			{
                // Any other slip state unlocks the book selector, every data row and every footer
                // cell, creating rows that are null.
                CodeSetMgr.Locked = false;

				for ( int i = 0; i < this.Table.DataRowCount; i++ )
				{
					if ( this.Table.Rows[i] == null )
					{
						this.Table.Rows[i] = new TormetoRow { Locked = false };
					}
					else
					{
						this.Table.Rows[i].Locked = false;
					}
				}

				if ( this.Table.FootRow == null )
				{
					this.Table.FootRow = new TormetoRow();
				}
				foreach ( TormetoRowColumn c in this.Table.FootRow.Columns )
				{
					foreach ( TormetoRowCell r in c.Cells )
					{
						r.Locked = false;
					}
				}
			}
			// Cell values are refreshed after the lock changes, and the totals are recalculated
			// after that.
			this.Table.RefreshCellValues();

			// 合計金額を求める
			CalcMoney();

			//伝票エラー時遷移
			if (this.Controller.IsLaunchedByErrorJournal)
			{
				//通常表示、新規入力表示
				if (this.Controller.State == JournalClientState.Display ||
					this.Controller.State == JournalClientState.New)
				{
					// The error banner shows only for an error-journal launch in the Display or
					// New state. Every other path clears it below.
					this.HeaderLabel.ErrorDisplayText = "前回登録失敗伝票表示中";
					return;
				}
			}
			this.HeaderLabel.ErrorDisplayText = string.Empty;
		}
		#endregion

        #region ClearFormItemValues
        /// <summary>
        /// ClearFormItemValues
        /// </summary>
        public override void ClearFormItemValues()
        {
			// Clears the grid cell values (with false) and the number text. The date and book
			// selection are not touched.
			this.Table.ClearCellValues( false );
			LabeledTextBoxDenpNum.Text = string.Empty;
		}
		#endregion

		#region RetrieveFormItemValues
		/// <summary>
		/// RetrieveFormItemValues
		/// </summary>
		/// <typeparam name="T">エンティティタイプ名</typeparam>
		/// <param name="entity">エンティティの参照を格納しているメンバ変数</param>
		public override void RetrieveFormItemValues<T>( T entity )
		{
			BECashFlowAdjustedSlip slip = entity as BECashFlowAdjustedSlip;
			if ( slip == null ) return;

			// The focused control finishes its pending input first, so a value still being typed
			// is included in what is read below.
			if ( this.Table.ContainsFocus )
			{
				this.Table.ValidateInputCellValue();
			}
			else if ( this.LabeledDate.ContainsFocus )
			{
				this.LabeledDate.Complete();
			}
            else if (LabeledTextBoxDenpNum.ContainsFocus)
            {
                LabeledTextBoxDenpNum.Validate();
            }

			// 帳簿ＩＤ
			if ( this.Controller.Mgr != null )
			{
				// With no book selected, the slip's book ID is set to 0.
				slip.Header.MgrId = this.Controller.Mgr.Id;
			}
			else
			{
				slip.Header.MgrId = 0;
			}

			// 日付・伝票番号
			slip.Header.Date = LabeledDate.IntDate;
			if (this.Controller.Comp.JournalNumberMode != JournalNumberMode.NotUse)
			{
				// The number defaults to 0, and TryParse also gives 0 when the text does not parse
				// (for example "12a"). That value is written to both Controller.JournalNumber and
				// the slip header.
				int num = 0;
				if (!string.IsNullOrEmpty(LabeledTextBoxDenpNum.Text))
				{
					int.TryParse(LabeledTextBoxDenpNum.Text, out num);
				}
                this.Controller.JournalNumber = num;
				slip.Header.Number = this.Controller.JournalNumber;
			}
			// Rows are not read from the grid. The slip's DataList is replaced with the DataList
			// of a Clone of m_BECashFlowAdjustedSlip, which includes any blank rows
			// UpdateLocalEntity added.
			slip.DataList.Clear();
			slip.DataList.AddRange(m_BECashFlowAdjustedSlip.Clone().DataList);
		}
		#endregion

		#region ValidateFormItemValues
		/// <summary>
		/// ValidateFormItemValues
		/// </summary>
		/// <typeparam name="T">エンティティタイプ名</typeparam>
		/// <param name="entity">エンティティの参照を格納しているメンバ変数</param>
		/// <returns>処理結果を返す</returns>
		public override bool ValidateFormItemValues<T>( T entity )
		{
			// A non-slip entity fails validation. Data is checked only after the header passes, so
			// a header error stops before any row check.
			BECashFlowAdjustedSlip slip = entity as BECashFlowAdjustedSlip;
			if ( slip == null ) return false;

			if ( !ValidateHeader( slip ) ) return false;
			if ( !ValidateData( slip ) ) return false;

			return true;
		}
		#endregion

        #region UpdateLocalLabel
        /// <summary>
        /// ＯＣＲラベル情報をローカルに反映する
        /// </summary>
        /// <param name="beJournalLabel">ＯＣＲラベル情報</param>
        /// <param name="row">行</param>
        public override void UpdateLocalLabel(BEJournalLabel beJournalLabel, int row)
        {
            // Row must be a valid index into the internal DataList, which UpdateLocalEntity pads
            // to 999 entries. The header update time is taken from the label result along with the
            // row's label ID and text, and then the row icon is redrawn.
            m_BECashFlowAdjustedSlip.Header.UpdateTime = beJournalLabel.UpdateTime;
            m_BECashFlowAdjustedSlip.DataList[row].LabelId = beJournalLabel.LabelId;
            m_BECashFlowAdjustedSlip.DataList[row].LabelString = beJournalLabel.LabelString;
            UpdateLabelIcon(row);
        }
        #endregion

		#region UpdateLocalEntity
		/// <summary>
		/// UpdateLocalEntity
		/// </summary>
		/// <typeparam name="T">エンティティタイプ名</typeparam>
		/// <param name="entity">エンティティの参照を格納しているメンバ変数</param>
		public override void UpdateLocalEntity<T>( T entity )
		{
			BECashFlowAdjustedSlip slip = entity as BECashFlowAdjustedSlip;
			if ( slip == null ) return;

			// A Clone of the slip is stored, not the passed reference, and the padding below is
			// added only to that clone.
			m_BECashFlowAdjustedSlip = slip.Clone();

            // Pads the internal list to 999 rows. For example, 5 rows give cnt = 994 blank
            // entries, 999 in total. At 999 or more rows, cnt is zero or negative and nothing is
            // added.
            for ( int cnt = 999 - slip.DataList.Count, i = 0; i < cnt; i++ )
            {
                m_BECashFlowAdjustedSlip.DataList.Add(new BECashFlowAdjustedSlipData());
            }

			// Line numbers are set after padding, so this call sees the full padded list.
			m_BECashFlowAdjustedSlip.SetDataLineNumber();
        }
		#endregion
    }
}
