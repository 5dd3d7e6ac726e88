/*
 * Edits one received-journal pattern in a two-tab panel. MainTable holds the Main and Match halves
 * and FeeTable holds the fee settings, and each table is built in code with a single data row.
 * SetTargetValues stores a BEReceivedJournalPattern in m_Target, and RefreshView paints every cell
 * from it by resolving stored ids through the IRelationalMaster; ChangeCellsSettings then enables
 * or greys cells from the resolved records. Cell edits come back through Table_ValidatingCell and
 * reference-dialog picks through the ClosedByItemSelecting handlers; both update ids in m_Target
 * and repaint. GetTargetValues rebuilds a result from the cell texts, and HasError, ErrorMessage
 * and FocusError check that both tax calculation modes are chosen. The constructor, then
 * Initialize, then SetTargetValues must run before any editing, because the tables, dialogs and
 * fee type list need the relational master and most handlers read m_Target.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal;

using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts.Dialogs;

using TORMETO.BaseFramework;
using TORMETO.Controls;


namespace TORMETO.Acc.Client.Journal.AB61
{
    /// <summary>
    /// Every cell value sits in row 0 of MainTable or FeeTable, and m_Target is the one piece of
    /// state shared by cell validation, the reference-dialog handlers, RefreshView and
    /// GetTargetValues. Most members read m_Target without a null check, so SetTargetValues has to
    /// run before ChangeAccountActivityType, any cell edit or any dialog pick reaches this class.
    /// </summary>
    public class PatternJournalElementsPanel : UserControlBase, IReceivedJournalControl, IGetSetTargetValue<BEReceivedJournalPattern>, ISupportStatusMessage
    {
        /// <summary>
        /// 関連マスター保持クラス
        /// </summary>
        private IRelationalMaster m_RelationalMaster;

        /// <summary>
        /// 入力値を保持するクラス
        /// </summary>
        private BEReceivedJournalPattern m_Target;

        /// <summary>
        /// 取引明細区分
        /// </summary>
        private AccountActivityType m_AccountActivityType;

        /// <summary>
        /// クライアントインフォ（手数料区分クラスの編集処理用）
        /// </summary>
        private IClientProcess m_ClientInfo;

        /// <summary>
        /// Shown in a name cell when its id resolves to no master record, so an empty code cell
        /// beside this text marks an unset Kmk, Hojo, Sho, tax class, Mgr or required Bu. The name
        /// cells of a Bu row that is not required are emptied instead and never show this text.
        /// </summary>
        private const string NotSelect = "指定なし";

        /// <summary>
        /// エラーメッセージ
        /// </summary>
        private string m_ErrorMessage;

        /// <summary>
        /// エラーが発生しているセル名
        /// </summary>
        private string m_ErrorCellName;

        /// <summary>
        /// 参照ダイアログの配列
        /// </summary>
        private IEnumerable<IRefDialog> m_RefDialogs;

        /// <summary>
        /// 参照ダイアログ選択後に遷移するセル名
        /// </summary>
        private string m_NextFocusCell;

        /// <summary>
        /// ステータスバーに表示するメッセージ
        /// </summary>
        private string m_StatusMessage = " ";

        /// <summary>
        /// The designer-built controls come first, then the container and the PreEnter wiring; the
        /// tables stay without columns until Initialize builds them, so the panel cannot be used
        /// between construction and Initialize.
        /// </summary>
        public PatternJournalElementsPanel()
        {
            InitializeComponent();

            // InitializeComponent never assigns components, so it is still null here and a
            // Container is made. Initialize adds every reference dialog to it, and Dispose
            // disposes the container and, through it, each dialog it holds.
            if (components == null)
            {
                components = new Container();
            }

            // PreEnter of both tables is wired here rather than in InitializeComponent;
            // Table_PreEnter copies the entering table's standard message into m_StatusMessage and
            // then raises this panel's own PreEnter.
            this.MainTable.PreEnter += new EventHandler(this.Table_PreEnter);
            this.FeeTable.PreEnter += new EventHandler(this.Table_PreEnter);
        }

        /// <summary>
        /// Must run once after construction and before SetTargetValues. It stores the client info
        /// and master, builds both tables inside AdjustSize, and creates the reference dialogs that
        /// Table_ClickRefButton later shows.
        /// </summary>
        public void Initialize(
            IClientProcess clientInfo,
            IRelationalMaster relationalMaster,
            SourceDetailType sourceDetailType)
        {
            // Both required arguments are passed to ObjectNullValidator.ExecuteThrowException
            // before any field is assigned.
            ObjectNullValidator.ExecuteThrowException(NullExceptionType.ArgumentNull, clientInfo, relationalMaster);

            m_ClientInfo = clientInfo;
            // The master has to be stored before AdjustSize runs: CreateMainTable and
            // CreateFeeTable read its Comp, and CreateFeeTypeBodyCell reads
            // FeeTypeSelectItemCollection, which builds its list from the master's FeeClasses on
            // first read.
            m_RelationalMaster = relationalMaster;

            // The table builders run inside AdjustSize so the tab control's margins are measured
            // against the designer-sized tables before the columns change, and the tab control is
            // resized from the finished columns afterwards.
            AdjustSize(new Action(() =>
            {
                CreateMainTable();
                CreateFeeTable();
            }));

            // Five dialogs, one per RefDialgType; Table_ClickRefButton picks among them by Type,
            // and CacheNextFocusForKmk finds the KmkHojoRefDialog among them by class.
            m_RefDialogs = CreateRefDialogs(clientInfo, relationalMaster);

            foreach (var item in m_RefDialogs)
            {
                // Each dialog is cast to IComponent so the container owns it and disposes it with
                // the panel; a dialog type that is not an IComponent would fail this cast.
                components.Add((IComponent)item);
            }
        }

        /// <summary>
        /// Measures the space the tab control uses around MainTable (tab strip, padding and
        /// MainLabel) before action rebuilds the tables, then sizes the tab control to the larger
        /// table content plus that same space.
        /// </summary>
        private void AdjustSize(Action action)
        {
            // With the designer sizes, 800 minus 786 gives a width margin of 14, and 250 minus 198
            // minus a 20-high label gives a height margin of 32. Only MainTable and MainLabel are
            // measured, and the same margins serve FeeTable's content.
            Size buttonWidth = new Size(
                MainTabControl.Width - MainTable.Width,
                MainTabControl.Height - MainTable.Height - this.MainLabel.Height);

            action();

            // Width is the larger of the two tables' body column sums; with sums of 104 and 96 the
            // tab control becomes 104 plus the width margin wide.
            int TableWidth = new int[] { GetBodyColumnWidth(this.MainTable), GetBodyColumnWidth(this.FeeTable) }.Max();
            // MainTable counts its label, head row and body, while FeeTable counts only its label
            // and body, since the designer gives FeeTable a HeadTextHeight of 0 and CreateFeeTable
            // adds no head columns.
            int TableHeight = new int[] { this.MainLabel.Height + this.MainTable.HeadColumns.Height + this.MainTable.BodyColumns.Height, this.FeeLabel.Height + this.FeeTable.BodyColumns.Height }.Max();
            // The taller table decides the height, so both tab pages get room for the larger
            // layout.
            this.MainTabControl.Size = new Size(TableWidth + buttonWidth.Width, TableHeight + buttonWidth.Height);
        }

        /// <summary>
        /// Sums the Width of every body column, truncating each to int before adding, so column
        /// widths 15.6 and 52.4 give 15 + 52 = 67.
        /// </summary>
        private int GetBodyColumnWidth(TormetoTable table)
        {
            int width = 0;

            foreach (TormetoColumn item in table.BodyColumns)
            {
                width += (int)item.Width;
            }

            return width;
        }

        /// <summary>
        ///  MEMO：管理会計画面のひな型であり、取引明細区分によって仕訳設定項目が変わったりするわけではないため未実装。
        /// </summary>
        /// <param name="sourceDetailType"></param>
        public void ChangeSourceDetailType(SourceDetailType sourceDetailType)
        {
        }

        /// <summary>
        /// Replaces the master used by all later lookups, hands it to each reference dialog through
        /// UpdateRefDialogs, then repaints. It reads m_RefDialogs and m_Target, so Initialize and
        /// SetTargetValues must have run.
        /// </summary>
        public void RefreshRelationalMaster(IRelationalMaster relationalMaster)
        {
            // A null argument throws before anything is replaced, leaving the old master in use.
            if (relationalMaster == null)
            {
                throw AccExceptionFactory.CreateArgumentNullException("relationalMaster");
            }

            m_RelationalMaster = relationalMaster;
            UpdateRefDialogs(relationalMaster);
            RefreshView();
        }

        /// <summary>
        /// Stores the new activity type and recomputes which cells accept input. It reads m_Target,
        /// so it needs SetTargetValues to have run first.
        /// </summary>
        public void ChangeAccountActivityType(AccountActivityType accountActivityType)
        {
            m_AccountActivityType = accountActivityType;

            // For PassageBankbookEtc the fee type is forced to None in m_Target and written to the
            // FeeType cell at once, so ChangeCellsSettings below reads None from the cell and
            // greys every fee input except the dropdown itself.
            if (accountActivityType == AccountActivityType.PassageBankbookEtc)
            {
                m_Target.FeeElements.SelectedFeeType = FeeType.None;
                ReflectFeeType(m_Target.FeeElements.SelectedFeeType);
            }

            // The FeeType dropdown itself is enabled only when m_AccountActivityType, just stored,
            // is AccountActivityType.Deposit.
            ChangeCellsSettings();
        }

        #region イベント

        /// <summary>
        /// Raised both when a table is entered and when it is left, after m_StatusMessage has been
        /// updated, so a subscriber can call GetStandardMessage to read the new text.
        /// </summary>
        [Browsable(false)]
        public event EventHandler PreEnter;
        #endregion イベント

        #region パブリック メソッド

        /// <summary>
        /// ステータスバーに表示するためのメッセージを取得する
        /// </summary>
        /// <returns>メッセージ</returns>
        public string GetStandardMessage()
        {
            // Holds the entering table's standard message while a table has focus, and a single
            // space after Table_Leave.
            return m_StatusMessage;
        }

        /// <summary>
        /// ユーザー操作中のコントロールに対して操作を確定する
        /// </summary>
        public void FixValues()
        {
            // Asks whichever table holds focus to validate its input cell, so a value still being
            // typed is committed; when neither table contains focus nothing is committed.
            if (MainTable.ContainsFocus)
            {
                this.MainTable.ValidateInputCellValue();
            }
            else if (FeeTable.ContainsFocus)
            {
                this.FeeTable.ValidateInputCellValue();
            }
        }
        #endregion パブリック メソッド

        #region イベント処理

        /// <summary>
        /// Handles ValidatingCell for both tables and switches on the cell name; the names carry
        /// distinct suffixes, so one switch serves both tables. For code cells, empty text clears
        /// the id to 0, a code found in the master stores its id, and any other text cancels the
        /// edit.
        /// </summary>
        private void Table_ValidatingCell(object sender, CancelCellEventArgs args)
        {
            // A null NewValue becomes an empty string, which the code cases treat as a deliberate
            // clear rather than as an unknown code.
            string strValue = args.NewValue?.ToString() ?? string.Empty;
            // KeyData is split into key and modifiers so Shift+Tab and Shift+Return can be told
            // apart from a plain Tab or Return.
            Keys moveKey = args.KeyData & Keys.KeyCode;
            Keys modifierKey = args.KeyData & Keys.Modifiers;

            bool moveForCancel;
            // For a ValueChanged validation moveForCancel is true only for Shift+Tab, Shift+Return
            // or Left: typing an unknown code and pressing Tab gives false, Shift+Tab gives true.
            // Any other validating cause always gives true. The value is copied into
            // args.MoveForCancel wherever an edit is cancelled.
            if (args.Cause == ValidatingCause.ValueChanged)
            {
                moveForCancel = ((modifierKey == Keys.Shift) && (moveKey == Keys.Tab || moveKey == Keys.Return)) || moveKey == Keys.Left;
            }
            else
            {
                moveForCancel = true;
            }

            switch (args.CellName)
            {
                // Mgr is looked up by its code; every Bu lookup below and in GetTargetValues is
                // keyed by m_Target.MgrId.
                case CellName.MainColumn.MgrCode:
                    BEMgr mgr = m_RelationalMaster.GetMgr(strValue, false);
                    if (mgr != null || string.IsNullOrEmpty(strValue))
                    {
                        int newMgrId = mgr?.Id ?? 0;

                        // Only a real change of Mgr clears MainBuId and both element BuIds,
                        // because every Bu lookup is keyed by MgrId; entering the same code again
                        // keeps the Bu ids.
                        if (m_Target.MgrId != newMgrId)
                        {
                            m_Target.MgrId = newMgrId;
                            m_Target.MainBuId = 0;
                            m_Target.MatchElements.BuId = 0;
                            m_Target.FeeElements.BuId = 0;
                        }
                    }
                    else
                    {
                        // An unknown code leaves m_Target unchanged and cancels the edit; the
                        // RefreshView call at the end still runs and repaints from the unchanged
                        // m_Target.
                        args.MoveForCancel = moveForCancel;
                        args.Cancel = true;
                    }

                    break;

                // Resolved under the current m_Target.MgrId, so a code that exists only under
                // another Mgr is cancelled.
                case CellName.MainColumn.BuCode:
                    BEBu bu = m_RelationalMaster.GetBu(m_Target.MgrId, strValue, false);
                    if (bu != null || string.IsNullOrEmpty(strValue))
                    {
                        m_Target.MainBuId = bu?.Id ?? 0;
                    }
                    else
                    {
                        args.MoveForCancel = moveForCancel;
                        args.Cancel = true;
                    }

                    break;

                // Free text is stored as typed; this case and the fee Summary case are the only
                // ones the RefreshView call at the end skips.
                case CellName.MainColumn.Summary:
                    m_Target.SummaryText = strValue;
                    break;

                // Changing the Match Kmk re-resolves the lower levels from the codes already in
                // the cells instead of clearing them, so a Hojo, Cyu or Sho survives only if it
                // also exists under the new Kmk.
                case CellName.MatchColumn.KmkCode:
                    BEKmk kmk = m_RelationalMaster.GetKmk(strValue, false);
                    if (kmk != null || string.IsNullOrEmpty(strValue))
                    {
                        m_Target.MatchElements.KmkId = kmk?.Id ?? 0;

                        string hojoCodeCellName;
                        HojoType hojoType;

                        // A Kmk whose CombineType is Hojo pairs with the Hojo code cell and
                        // HojoType.Hojo; a null Kmk or any other CombineType uses the Cyu code
                        // cell and HojoType.Cyu.
                        if (kmk != null && kmk.CombineType == KmkCombineMode.Hojo)
                        {
                            hojoCodeCellName = CellName.MatchColumn.HojoCode;
                            hojoType = HojoType.Hojo;
                        }
                        else
                        {
                            hojoCodeCellName = CellName.MatchColumn.CyuCode;
                            hojoType = HojoType.Cyu;
                        }

                        // Looks up the code already in the chosen cell under the new KmkId; for
                        // example, a Hojo code not defined under the new Kmk yields null and
                        // HojoId becomes 0.
                        BEHojoSimple hojo = m_RelationalMaster.GetHojo(
                            m_Target.MatchElements.KmkId, GetCellValue(this.MainTable, hojoCodeCellName), hojoType, false);

                        this.m_Target.MatchElements.HojoId = hojo?.Id ?? 0;

                        // The Sho code cell is then resolved under the HojoId just stored, keeping
                        // the chain Kmk, Hojo or Cyu, Sho in step with the new Kmk.
                        BEHojoSimple sho = m_RelationalMaster.GetSho(
                            m_Target.MatchElements.HojoId, GetCellValue(this.MainTable, CellName.MatchColumn.ShoCode), false);

                        m_Target.MatchElements.ShoId = sho?.Id ?? 0;

                        // Clearing the Kmk resets TaxClassId to 0 and TaxCalcMode to Incomplete; a
                        // Kmk for which JournalCommonTools.GetTaxClassEnabled is false gets
                        // TaxClassId 1, and any other Kmk keeps the current tax settings.
                        if (kmk == null)
                        {
                            m_Target.MatchElements.TaxClassId = 0;
                            m_Target.MatchElements.TaxCalcMode = TaxCalcMode.Incomplete;
                        }
                        else if (JournalCommonTools.GetTaxClassEnabled(kmk) == false)
                        {
                            m_Target.MatchElements.TaxClassId = 1;
                        }
                    }
                    else
                    {
                        args.MoveForCancel = moveForCancel;
                        args.Cancel = true;
                    }

                    break;

                // A new Hojo resets ShoId to 0 outright, unlike the Cyu case below, which
                // re-resolves the Sho code under the new Cyu.
                case CellName.MatchColumn.HojoCode:
                    BEHojoSimple hojo1 = m_RelationalMaster.GetHojo(m_Target.MatchElements.KmkId, strValue, HojoType.Hojo, false);
                    if (hojo1 != null || string.IsNullOrEmpty(strValue))
                    {
                        this.m_Target.MatchElements.HojoId = hojo1?.Id ?? 0;
                        this.m_Target.MatchElements.ShoId = 0;
                    }
                    else
                    {
                        args.MoveForCancel = moveForCancel;
                        args.Cancel = true;
                    }

                    break;

                // After the Cyu changes, the Sho code in its cell is looked up under the new Cyu
                // id; a Sho that does not belong to it resolves to null and ShoId becomes 0.
                case CellName.MatchColumn.CyuCode:
                    BEHojoSimple hojo2 = m_RelationalMaster.GetHojo(m_Target.MatchElements.KmkId, strValue, HojoType.Cyu, false);
                    if (hojo2 != null || string.IsNullOrEmpty(strValue))
                    {
                        this.m_Target.MatchElements.HojoId = hojo2?.Id ?? 0;

                        BEHojoSimple sho = m_RelationalMaster.GetSho(
                            m_Target.MatchElements.HojoId, GetCellValue(this.MainTable, CellName.MatchColumn.ShoCode), false);

                        m_Target.MatchElements.ShoId = sho?.Id ?? 0;
                    }
                    else
                    {
                        args.MoveForCancel = moveForCancel;
                        args.Cancel = true;
                    }

                    break;

                // Sho is resolved under the stored HojoId, so a Sho code is accepted only when it
                // exists under the Hojo or Cyu already chosen.
                case CellName.MatchColumn.ShoCode:
                    BEHojoSimple sho1 = m_RelationalMaster.GetSho(m_Target.MatchElements.HojoId, strValue, false);
                    if (sho1 != null || string.IsNullOrEmpty(strValue))
                    {
                        m_Target.MatchElements.ShoId = sho1?.Id ?? 0;
                    }
                    else
                    {
                        args.MoveForCancel = moveForCancel;
                        args.Cancel = true;
                    }

                    break;

                // Tax classes are looked up by code alone, without the Kmk; empty text gives
                // TaxClassId 0.
                case CellName.MatchColumn.TaxClassCode:
                    BETaxClass taxClass = m_RelationalMaster.GetTaxClass(strValue);
                    if (taxClass != null || string.IsNullOrEmpty(strValue))
                    {
                        m_Target.MatchElements.TaxClassId = taxClass?.Id ?? 0;
                    }
                    else
                    {
                        args.MoveForCancel = moveForCancel;
                        args.Cancel = true;
                    }

                    break;

                // The dropdown value is a TaxCalcModeSelectItem; null means no choice and stores
                // TaxCalcMode.Unset, which ValidateInputValues later reports as an error.
                case CellName.MatchColumn.TaxCalcMode:
                    TaxCalcMode taxCalcMode = args.NewValue == null ? TaxCalcMode.Unset : ((TaxCalcModeSelectItem)args.NewValue).Target;
                    m_Target.MatchElements.TaxCalcMode = taxCalcMode;
                    break;

                // Same MgrId-keyed lookup as the Main Bu cell, but the id goes into MatchElements.
                case CellName.MatchColumn.BuCode:
                    BEBu bu1 = m_RelationalMaster.GetBu(m_Target.MgrId, strValue, false);
                    if (bu1 != null || string.IsNullOrEmpty(strValue))
                    {
                        m_Target.MatchElements.BuId = bu1?.Id ?? 0;
                    }
                    else
                    {
                        args.MoveForCancel = moveForCancel;
                        args.Cancel = true;
                    }

                    break;

                // The selected item carries the fee type and, for a fee class entry, its
                // BEFeeClass; None and FixedFee items have no FeeClass, so FeeId becomes 0 for
                // them.
                case CellName.FeeColumn.FeeType:
                    FeeTypeSelectItem feeTypeSelectItem = (FeeTypeSelectItem)args.NewValue;
                    m_Target.FeeElements.SelectedFeeType = feeTypeSelectItem.FeeType;
                    m_Target.FeeElements.FeeId = feeTypeSelectItem.FeeClass?.Id ?? 0;
                    break;

                // Mirrors the Match Kmk case against FeeElements and the FeeTable cells: choose
                // the Hojo or Cyu cell by CombineType, re-resolve Hojo and Sho from their current
                // codes, then apply the same tax-class reset rules.
                case CellName.FeeColumn.KmkCode:
                    BEKmk kmk1 = m_RelationalMaster.GetKmk(strValue, false);
                    if (kmk1 != null || string.IsNullOrEmpty(strValue))
                    {
                        m_Target.FeeElements.KmkId = kmk1?.Id ?? 0;

                        string hojoCodeCellName;
                        HojoType hojoType;

                        if (kmk1 != null && kmk1.CombineType == KmkCombineMode.Hojo)
                        {
                            hojoCodeCellName = CellName.FeeColumn.HojoCode;
                            hojoType = HojoType.Hojo;
                        }
                        else
                        {
                            hojoCodeCellName = CellName.FeeColumn.CyuCode;
                            hojoType = HojoType.Cyu;
                        }

                        BEHojoSimple hojo = m_RelationalMaster.GetHojo(
                             m_Target.FeeElements.KmkId, GetCellValue(this.FeeTable, hojoCodeCellName), hojoType, false);

                        this.m_Target.FeeElements.HojoId = hojo?.Id ?? 0;

                        BEHojoSimple sho = m_RelationalMaster.GetSho(
                            m_Target.FeeElements.HojoId, GetCellValue(this.FeeTable, CellName.FeeColumn.ShoCode), false);

                        m_Target.FeeElements.ShoId = sho?.Id ?? 0;

                        if (kmk1 == null)
                        {
                            m_Target.FeeElements.TaxClassId = 0;
                            m_Target.FeeElements.TaxCalcMode = TaxCalcMode.Incomplete;
                        }
                        else if (JournalCommonTools.GetTaxClassEnabled(kmk1) == false)
                        {
                            m_Target.FeeElements.TaxClassId = 1;
                        }
                    }
                    else
                    {
                        args.MoveForCancel = moveForCancel;
                        args.Cancel = true;
                    }
                    break;

                // A new fee Hojo clears FeeElements.ShoId, as on the Match side.
                case CellName.FeeColumn.HojoCode:
                    BEHojoSimple hojo3 = m_RelationalMaster.GetHojo(
                        m_Target.FeeElements.KmkId, strValue, HojoType.Hojo, false);
                    if (hojo3 != null || string.IsNullOrEmpty(strValue))
                    {
                        m_Target.FeeElements.HojoId = hojo3?.Id ?? 0;
                        m_Target.FeeElements.ShoId = 0;
                    }
                    else
                    {
                        args.MoveForCancel = moveForCancel;
                        args.Cancel = true;
                    }

                    break;

                // A new fee Cyu keeps a Sho only if the code in the fee Sho cell resolves under
                // it.
                case CellName.FeeColumn.CyuCode:
                    BEHojoSimple hojo4 = m_RelationalMaster.GetHojo(
                        m_Target.FeeElements.KmkId, strValue, HojoType.Cyu, false);
                    if (hojo4 != null || string.IsNullOrEmpty(strValue))
                    {
                        m_Target.FeeElements.HojoId = hojo4?.Id ?? 0;

                        BEHojoSimple sho = m_RelationalMaster.GetSho(
                            m_Target.FeeElements.HojoId, GetCellValue(this.FeeTable, CellName.FeeColumn.ShoCode), false);

                        m_Target.FeeElements.ShoId = sho?.Id ?? 0;
                    }
                    else
                    {
                        args.MoveForCancel = moveForCancel;
                        args.Cancel = true;
                    }

                    break;

                // Accepted only when the code exists under FeeElements.HojoId.
                case CellName.FeeColumn.ShoCode:
                    BEHojoSimple sho3 = m_RelationalMaster.GetSho(m_Target.FeeElements.HojoId, strValue, false);
                    if (sho3 != null || string.IsNullOrEmpty(strValue))
                    {
                        m_Target.FeeElements.ShoId = sho3?.Id ?? 0;
                    }
                    else
                    {
                        args.MoveForCancel = moveForCancel;
                        args.Cancel = true;
                    }

                    break;

                // Fee tax class codes are resolved the same way as the Match ones, by code alone.
                case CellName.FeeColumn.TaxClassCode:
                    BETaxClass taxClass1 = m_RelationalMaster.GetTaxClass(strValue);
                    if (taxClass1 != null || string.IsNullOrEmpty(strValue))
                    {
                        m_Target.FeeElements.TaxClassId = taxClass1?.Id ?? 0;
                    }
                    else
                    {
                        args.MoveForCancel = moveForCancel;
                        args.Cancel = true;
                    }

                    break;

                // Null from the dropdown stores Unset for the fee side, which ValidateInputValues
                // checks after the Match side.
                case CellName.FeeColumn.TaxCalcMode:
                    TaxCalcMode taxCalcMode1 = args.NewValue == null ? TaxCalcMode.Unset : ((TaxCalcModeSelectItem)args.NewValue).Target;
                    m_Target.FeeElements.TaxCalcMode = taxCalcMode1;
                    break;

                // The fee Bu is keyed by the MgrId stored in m_Target, since FeeTable has no Mgr
                // cell of its own.
                case CellName.FeeColumn.BuCode:
                    BEBu bu2 = m_RelationalMaster.GetBu(m_Target.MgrId, strValue, false);
                    if (bu2 != null || string.IsNullOrEmpty(strValue))
                    {
                        m_Target.FeeElements.BuId = bu2?.Id ?? 0;
                    }
                    else
                    {
                        args.MoveForCancel = moveForCancel;
                        args.Cancel = true;
                    }

                    break;

                // Fee summary text is kept on m_Target as FeeSummaryText, not inside FeeElements.
                case CellName.FeeColumn.Summary:
                    m_Target.FeeSummaryText = strValue;
                    break;

                // A null money value stores 0; any other value is unboxed as decimal.
                case CellName.OtherColumn.FixedFeeValue:
                    decimal newFixedFeeValue = args.NewValue == null ? 0M : (decimal)args.NewValue;
                    m_Target.FeeElements.FixedFeeValue = newFixedFeeValue;
                    break;
            }

            // Every case except the two Summary cells repaints both tables from m_Target,
            // rewriting code and name cells from the master records and re-running
            // ChangeCellsSettings; this also runs after a cancelled edit.
            if (args.CellName != CellName.MainColumn.Summary && args.CellName != CellName.FeeColumn.Summary)
            {
                RefreshView();
            }
        }

        /// <summary>
        /// Only a FeeType change is handled: the new selection is committed at once through
        /// ValidateInputCellValue instead of waiting for the cell to be left, then the fee cells
        /// are enabled or greyed to match the new type.
        /// </summary>
        private void FeeTable_CellValueChanged(object sender, EditingCellEventArgs args)
        {
            if (args.CellName == CellName.FeeColumn.FeeType)
            {
                this.FeeTable.ValidateInputCellValue();

                ChangeCellsSettings();
            }
        }

        /// <summary>
        /// The sender is cast to TormetoTable; only MainTable and FeeTable subscribe to this
        /// handler.
        /// </summary>
        private void Table_PreEnter(object sender, EventArgs e)
        {
            this.m_StatusMessage = ((TormetoTable)sender).GetStandardMessage();
            PreEnter?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Leaving a table resets the message to a single space and still raises PreEnter, so a
        /// status bar that reads GetStandardMessage on that event clears its text.
        /// </summary>
        private void Table_Leave(object sender, EventArgs e)
        {
            this.m_StatusMessage = " ";
            PreEnter?.Invoke(this, EventArgs.Empty);
        }

        #endregion イベント処理

        #region テーブル作成

        /// <summary>
        /// Main columns come as header and body pairs, and each pair is added in the same step so
        /// the head and body column lists stay aligned.
        /// </summary>
        private void CreateMainTable()
        {
            Action<TormetoTable> initializeColumns = table =>
            {
                this.CreateMainTableColumnList(this.m_RelationalMaster.Comp).
                ForEach(targetColumns =>
                {
                    table.HeadColumns.Add(targetColumns.Header);
                    table.BodyColumns.Add(targetColumns.Body);
                });
            };

            // Body height is 8 rows with Bu rows shown and 7 without, matching the caption rows:
            // Kmk, Hojo, Sho, TaxClass, TaxCalcMode, Mgr, the optional Bu, and Summary.
            InitializeTable(
               this.MainTable,
               DisplaysBuRow(m_RelationalMaster.Comp) ? 8 : 7,
               initializeColumns);
        }

        /// <summary>
        /// FeeTable gets body columns only and no header columns, which AdjustSize relies on when
        /// it sums FeeTable's height.
        /// </summary>
        private void CreateFeeTable()
        {
            Action<TormetoTable> initializeColumns = table =>
            {
                this.CreateFeeTableBodyColumnList(this.m_RelationalMaster.Comp).
                ForEach(BodyColumn => table.BodyColumns.Add(BodyColumn));
            };

            // Same 8 or 7 rows as MainTable: FeeType, Kmk, Hojo, Sho, TaxClass, TaxCalcMode, the
            // optional Bu, and Summary.
            InitializeTable(
                this.FeeTable,
                 DisplaysBuRow(m_RelationalMaster.Comp) ? 8 : 7, initializeColumns);
        }

        /// <summary>
        /// Rebuilds a table from nothing, so calling it again replaces the layout instead of adding
        /// to it: values, rows and both column lists are cleared, then colours, the columns from
        /// initializeColumns and a single data row are set.
        /// </summary>
        private void InitializeTable(TormetoTable table, int bodyTextHeight, Action<TormetoTable> initializeColumns)
        {
            ObjectNullValidator.ExecuteThrowException(NullExceptionType.Other, m_RelationalMaster);

            // Values and rows are cleared before the column lists so no part of the previous
            // layout remains when the new columns arrive.
            table.ClearCellValues();
            table.DataRowCount = 0;
            table.HeadColumns.Clear();
            table.BodyColumns.Clear();
            table.Rows.Clear();

            // bodyTextHeight replaces the 6 rows set in InitializeComponent.
            table.BodyTextHeight = bodyTextHeight;

            table.HeadColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableTitleForeColor;
            table.HeadColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableTitleBackColor;
            table.BodyColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableRowForeColor;
            table.BodyColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableRowBackColor;

            // initializeColumns is the table-specific part; the rest of this method is shared by
            // both tables.
            initializeColumns.Invoke(table);

            // Exactly one data row; every read and write in this panel uses row 0, or InputRow
            // when focusing a cell after a dialog.
            table.DataRowCount = 1;
            table.UpdateTable();
            table.AdjustSize(true, true);
        }

        /// <summary>
        /// Decides whether Bu rows exist in both tables. NotManage hides them, PLKmk and AllKmk
        /// show them, and any other BuManageMode throws, which stops the table from being built.
        /// </summary>
        private static bool DisplaysBuRow(BEComp comp)
        {
            ObjectNullValidator.ExecuteThrowException(NullExceptionType.Other, comp);

            switch (comp.BuManageMode)
            {
                case BuManageMode.NotManage:
                    return false;
                case BuManageMode.PLKmk:
                case BuManageMode.AllKmk:
                    return true;
                default:
                    throw AccExceptionFactory.CreateInvalidEnumException("BuManageMode");
            }
        }

        private List<TableColumn> CreateMainTableColumnList(BEComp comp)
        {
            List<TableColumn> tableColumns = new List<TableColumn>
            {
                CreateMainCaptionColumn(comp),
                CreateMainInputColumn(comp),
            };

            return tableColumns;
        }

        /// <summary>
        /// Three body columns side by side in FeeTable: captions, inputs, and the edit button with
        /// the fixed fee.
        /// </summary>
        private List<TormetoColumn> CreateFeeTableBodyColumnList(BEComp comp)
        {
            List<TormetoColumn> tableColumns = new List<TormetoColumn>
            {
                CreateFeeCaptionColumn(comp),
                CreateFeeInputColumn(comp),
                CreateFeeOtherColumn(comp)
            };

            return tableColumns;
        }

        /// <summary>
        /// 仕訳項目の見出しカラムを生成する
        /// </summary>
        /// <param name="comp">自社情報</param>
        /// <returns>見出しカラム</returns>
        private TableColumn CreateMainCaptionColumn(BEComp comp)
        {
            return new TableColumn(CreateCaptionHeaderColumn(), CreateCaptionBodyColumn(comp));
        }

        /// <summary>
        /// Each column builder makes its own CellWidth, but the widths depend only on comp, so the
        /// header and body halves built here get the same values.
        /// </summary>
        private TableColumn CreateMainInputColumn(BEComp comp)
        {
            CellWidth cellWidth = new CellWidth(comp);

            return new TableColumn(
                CreateInputHeaderColumn(cellWidth.CodeAndTextCellWidth),
                CreateInputBodyColumn(cellWidth, comp));
        }

        /// <summary>
        /// 見出し区分の見出しカラムを生成する
        /// </summary>
        /// <returns>見出しカラム</returns>
        private TormetoColumn CreateCaptionHeaderColumn()
        {
            // Blank header cell above the caption column, as wide as the caption column itself
            // (CellWidth.Caption, 15).
            return new TormetoColumn(ColumnName.Caption, CellWidth.Caption)
            {
                Cells = { CreateFixTextHeaderCell(FixCellText.Blank, new PointF(0, 0), CellWidth.Caption) }
            };
        }

        /// <summary>
        /// 仕訳項目の見出しカラムを生成する
        /// </summary>
        /// <param name="comp">自社情報</param>
        /// <returns>見出しカラム</returns>
        private TormetoColumn CreateCaptionBodyColumn(BEComp comp)
        {
            // Rows are numbered in the order added, and they must stay level with the y positions
            // in CreateInputBodyColumn: Kmk 0, Hojo 1, Sho 2, TaxClass 3, TaxCalcMode 4, Mgr 5, Bu
            // 6 when shown, then Summary at 6 or 7.
            TormetoColumn bodyColumn = new TormetoColumn(ColumnName.Caption, CellWidth.Caption);

            int row = 0;

            bodyColumn.Cells.Add(CreateFixTextBodyCell(
                CellName.CaptionColumn.Kmk, new PointF(0, row++), CellWidth.Caption, FixCellText.Kmk, isCaptionStyle: true));

            bodyColumn.Cells.Add(CreateFixTextBodyCell(
                CellName.CaptionColumn.Hojo, new PointF(0, row++), CellWidth.Caption, FixCellText.Hojo, isCaptionStyle: true));

            bodyColumn.Cells.Add(CreateFixTextBodyCell(
                CellName.CaptionColumn.Sho, new PointF(0, row++), CellWidth.Caption, FixCellText.Sho, isCaptionStyle: true));

            bodyColumn.Cells.Add(CreateFixTextBodyCell(
                CellName.CaptionColumn.TaxClass, new PointF(0, row++), CellWidth.Caption, FixCellText.TaxClass, isCaptionStyle: true));

            bodyColumn.Cells.Add(CreateFixTextBodyCell(
                CellName.CaptionColumn.TaxCalcMode, new PointF(0, row++), CellWidth.Caption, FixCellText.TaxClacMode, isCaptionStyle: true));

            bodyColumn.Cells.Add(CreateFixTextBodyCell(
                CellName.CaptionColumn.Mgr, new PointF(0, row++), CellWidth.Caption, FixCellText.Mgr, isCaptionStyle: true));

            // Leaving out the Bu caption moves Summary up one row, and CreateInputBodyColumn moves
            // its Summary the same way.
            if (DisplaysBuRow(comp))
            {
                bodyColumn.Cells.Add(CreateFixTextBodyCell(
                    CellName.CaptionColumn.Bu, new PointF(0, row++), CellWidth.Caption, FixCellText.Bu, isCaptionStyle: true));
            }

            bodyColumn.Cells.Add(CreateFixTextBodyCell(
                CellName.CaptionColumn.Summary, new PointF(0, row++), CellWidth.Caption, FixCellText.Summary, isCaptionStyle: true));

            return bodyColumn;
        }

        /// <summary>
        /// 口座の入力項目の見出しカラムを生成する
        /// </summary>
        /// <param name="cellWidth">細かいセルの幅セットクラス</param>
        /// <returns>口座の入力項目の見出しカラム入力項目の見出しカラム</returns>
        private TormetoColumn CreateInputHeaderColumn(float cellWidth)
        {
            // The header spans both input halves: the Main label at x 0 and the Match label at x
            // equal to cellWidth, each one half wide.
            return new TormetoColumn(ColumnName.Input, cellWidth * 2)
            {
                Cells = {
                    CreateFixTextHeaderCell(FixCellText.Main, new PointF(0, 0), cellWidth),
                    CreateFixTextHeaderCell(FixCellText.Match, new PointF(cellWidth, 0), cellWidth)
                }
            };
        }

        /// <summary>
        /// 口座の入力項目の見出しカラムを生成する
        /// </summary>
        /// <param name="cellWidth">スキンごとのセルの幅セットクラス</param>
        /// <returns>口座の入力項目の見出しカラム</returns>
        private TormetoColumn CreateInputBodyColumn(CellWidth cellWidth, BEComp comp)
        {
            // Builds one column holding two halves: the Main half at x 0 and the Match half at x
            // CodeAndTextCellWidth, each CodeAndTextCellWidth wide. Separate counters, main_y and
            // match_y, track the rows of each half and must land on the caption column's row
            // numbers.
            TormetoColumn bodyColumn = new TormetoColumn(ColumnName.Input, cellWidth.CodeAndTextCellWidth * 2);
            int mainX = 0;
            int main_y = 0;

            // Main rows 0 to 4 are read-only cells showing FixCellText.RelationalSetting, so the
            // Main half takes no Kmk, Hojo, Sho or tax input.
            bodyColumn.Cells.Add(CreateFixTextBodyCell(
                CellName.MainColumn.Kmk, new PointF(mainX, main_y++), cellWidth.CodeAndTextCellWidth, FixCellText.RelationalSetting, isCaptionStyle: false, alignment: StringAlignment.Center));

            bodyColumn.Cells.Add(CreateFixTextBodyCell(
                CellName.MainColumn.Hojo, new PointF(mainX, main_y++), cellWidth.CodeAndTextCellWidth, FixCellText.RelationalSetting, isCaptionStyle: false, alignment: StringAlignment.Center));

            bodyColumn.Cells.Add(CreateFixTextBodyCell(
                CellName.MainColumn.Sho, new PointF(mainX, main_y++), cellWidth.CodeAndTextCellWidth, FixCellText.RelationalSetting, isCaptionStyle: false, alignment: StringAlignment.Center));

            bodyColumn.Cells.Add(CreateFixTextBodyCell(
                CellName.MainColumn.TaxClass, new PointF(mainX, main_y++), cellWidth.CodeAndTextCellWidth, FixCellText.RelationalSetting, isCaptionStyle: false, alignment: StringAlignment.Center));

            bodyColumn.Cells.Add(CreateFixTextBodyCell(
                CellName.MainColumn.TaxCalcMode, new PointF(mainX, main_y++), cellWidth.CodeAndTextCellWidth, FixCellText.RelationalSetting, isCaptionStyle: false, alignment: StringAlignment.Center));

            // Mgr row 5: the code cell takes the code width and the name cell fills the rest of
            // both halves, so this row has no separate Match part.
            bodyColumn.Cells.Add(CreateMgrCodeBodyCell(
                CellName.MainColumn.MgrCode, new PointF(mainX, main_y), cellWidth));

            // Example with CodeAndTextCellWidth 52 and CodeCellWidth 8: the name cell starts at x
            // 8 and is 52 * 2 - 8 = 96 wide, ending at 104, the right edge of the Match half.
            bodyColumn.Cells.Add(CreateMgrTextBodyCell(
                CellName.MainColumn.MgrText,
                new PointF(mainX + cellWidth.CodeCellWidth, main_y),
                cellWidth.CodeAndTextCellWidth * 2 - cellWidth.CodeCellWidth));

            // main_y is advanced only after both Mgr cells, because they share one row.
            main_y++;

            // When shown, the Main Bu row is row 6 and covers only the Main half.
            if (DisplaysBuRow(comp))
            {
                bodyColumn.Cells.Add(CreateBuCodeBodyCell(
                    CellName.MainColumn.BuCode, new PointF(mainX, main_y), comp, cellWidth));

                bodyColumn.Cells.Add(CreateBuTextBodyCell(
                    CellName.MainColumn.BuText, new PointF(mainX + cellWidth.CodeCellWidth, main_y), cellWidth, CellName.MainColumn.BuCode));

                main_y++;
            }

            // Summary spans both halves, at row 7 with the Bu row or row 6 without it.
            bodyColumn.Cells.Add(CreateSummaryBodyCell(
                CellName.MainColumn.Summary, new PointF(mainX, main_y), cellWidth.CodeAndTextCellWidth * 2));

            // The Match half starts one half-width to the right, at x 52 in the example above, and
            // counts its rows from 0.
            int matchX = cellWidth.CodeAndTextCellWidth;
            int match_y = 0;

            bodyColumn.Cells.Add(CreateKmkCodeBodyCell(
                CellName.MatchColumn.KmkCode, new PointF(matchX, match_y), comp, cellWidth, editMode: true));

            bodyColumn.Cells.Add(CreateTextBodyCell(
                CellName.MatchColumn.KmkText, new PointF(matchX + cellWidth.CodeCellWidth, match_y++), cellWidth.TextCellWidth, CellName.MatchColumn.KmkCode));

            // Hojo and Cyu code cells are placed on the same spot in row 1; ChangeHojoCellSettings
            // enables each by the Kmk's HojoCount and CyuCount, and ReflectHojo writes a code into
            // only one of them.
            bodyColumn.Cells.Add(CreateHojoCodeBodyCell(
                CellName.MatchColumn.HojoCode,
                new PointF(matchX, match_y), comp, cellWidth, editMode: true, partnerCellName: CellName.MatchColumn.CyuCode));

            bodyColumn.Cells.Add(CreateCyuCodeBodyCell(
                CellName.MatchColumn.CyuCode,
                new PointF(matchX, match_y), comp, cellWidth, editMode: true, partnerCellName: CellName.MatchColumn.KmkText));

            bodyColumn.Cells.Add(CreateTextBodyCell(
                CellName.MatchColumn.HojoText,
                new PointF(matchX + cellWidth.CodeCellWidth, match_y++), cellWidth.TextCellWidth, CellName.MatchColumn.HojoCode));

            bodyColumn.Cells.Add(CreateShoCodeBodyCell(
                CellName.MatchColumn.ShoCode,
                new PointF(matchX, match_y), comp, cellWidth, editMode: true, partnerCellName: CellName.MatchColumn.HojoText));

            bodyColumn.Cells.Add(CreateTextBodyCell(
                CellName.MatchColumn.ShoText, new PointF(matchX + cellWidth.CodeCellWidth, match_y++), cellWidth.TextCellWidth, CellName.MatchColumn.ShoCode));

            bodyColumn.Cells.Add(CreateTaxClassCodeBodyCell(
                CellName.MatchColumn.TaxClassCode,
                new PointF(matchX, match_y), cellWidth, editMode: true, partnerCellName: CellName.MatchColumn.KmkCode));

            bodyColumn.Cells.Add(CreateTextBodyCell(
                CellName.MatchColumn.TaxClassText,
                new PointF(matchX + cellWidth.CodeCellWidth, match_y++), cellWidth.TextCellWidth, CellName.MatchColumn.TaxClassCode));

            // TaxCalcMode sits at row 4 and the post-increment moves match_y to 5; the extra
            // increment below skips row 5, which the Mgr name cell already covers.
            bodyColumn.Cells.Add(CreateTaxCalcModeBodyCell(
                CellName.MatchColumn.TaxCalcMode, new PointF(matchX, match_y++), cellWidth, editMode: true, partnerCellName: CellName.MatchColumn.KmkCode));

            match_y++;

            // So the Match Bu cells land on row 6, level with the Main Bu cells.
            if (DisplaysBuRow(comp))
            {
                bodyColumn.Cells.Add(CreateBuCodeBodyCell(
                    CellName.MatchColumn.BuCode, new PointF(matchX, match_y), comp, cellWidth));

                bodyColumn.Cells.Add(CreateBuTextBodyCell(
                    CellName.MatchColumn.BuText, new PointF(matchX + cellWidth.CodeCellWidth, match_y++), cellWidth, CellName.MatchColumn.BuCode));
            }

            return bodyColumn;
        }

        private TormetoColumn CreateFeeCaptionColumn(BEComp comp)
        {
            // Same caption rows as the main caption column but led by FeeType, and built with the
            // default caption style.
            TormetoColumn bodyColumn = new TormetoColumn(ColumnName.Caption, CellWidth.Caption);

            int row = 0;

            bodyColumn.Cells.Add(CreateFixTextBodyCell(
                CellName.CaptionColumn.FeeType, new PointF(0, row++), CellWidth.Caption, FixCellText.FeeType));

            bodyColumn.Cells.Add(CreateFixTextBodyCell(
                CellName.CaptionColumn.Kmk, new PointF(0, row++), CellWidth.Caption, FixCellText.Kmk));

            bodyColumn.Cells.Add(CreateFixTextBodyCell(
                CellName.CaptionColumn.Hojo, new PointF(0, row++), CellWidth.Caption, FixCellText.Hojo));

            bodyColumn.Cells.Add(CreateFixTextBodyCell(
                CellName.CaptionColumn.Sho, new PointF(0, row++), CellWidth.Caption, FixCellText.Sho));

            bodyColumn.Cells.Add(CreateFixTextBodyCell(
                CellName.CaptionColumn.TaxClass, new PointF(0, row++), CellWidth.Caption, FixCellText.TaxClass));

            bodyColumn.Cells.Add(CreateFixTextBodyCell(
                CellName.CaptionColumn.TaxCalcMode, new PointF(0, row++), CellWidth.Caption, FixCellText.TaxClacMode));

            if (DisplaysBuRow(comp))
            {
                bodyColumn.Cells.Add(CreateFixTextBodyCell(
                    CellName.CaptionColumn.Bu, new PointF(0, row++), CellWidth.Caption, FixCellText.Bu));
            }

            bodyColumn.Cells.Add(CreateFixTextBodyCell(
                CellName.CaptionColumn.Summary, new PointF(0, row++), CellWidth.Caption, FixCellText.Summary));

            return bodyColumn;
        }

        /// <summary>
        /// Single input column for FeeTable: code cells at x 0 and their name cells at x
        /// CodeCellWidth, each row one step below the last.
        /// </summary>
        private TormetoColumn CreateFeeInputColumn(BEComp comp)
        {
            CellWidth cellWidth = new CellWidth(comp);

            TormetoColumn bodyColumn = new TormetoColumn(ColumnName.Input, (float)cellWidth.CodeAndTextCellWidth);

            int row = 0;

            // Row 0 is the fee type dropdown, whose value drives ChangeCellsSettings for every
            // other fee cell.
            bodyColumn.Cells.Add(CreateFeeTypeBodyCell(
                CellName.FeeColumn.FeeType, new PointF(0, row++), cellWidth, editMode: true));

            bodyColumn.Cells.Add(CreateKmkCodeBodyCell(
                CellName.FeeColumn.KmkCode, new PointF(0, row), comp, cellWidth, editMode: true));

            bodyColumn.Cells.Add(CreateTextBodyCell(
                CellName.FeeColumn.KmkText, new PointF(cellWidth.CodeCellWidth, row++), cellWidth.TextCellWidth, CellName.FeeColumn.KmkCode));

            // Fee Hojo and Cyu code cells share row 2, as on the Match side.
            bodyColumn.Cells.Add(CreateHojoCodeBodyCell(
                CellName.FeeColumn.HojoCode, new PointF(0, row), comp, cellWidth, editMode: true, partnerCellName: CellName.FeeColumn.CyuCode));

            bodyColumn.Cells.Add(CreateCyuCodeBodyCell(
                CellName.FeeColumn.CyuCode, new PointF(0, row), comp, cellWidth, editMode: true, partnerCellName: CellName.FeeColumn.KmkText));

            bodyColumn.Cells.Add(CreateTextBodyCell(
                CellName.FeeColumn.HojoText, new PointF(cellWidth.CodeCellWidth, row++), cellWidth.TextCellWidth, CellName.FeeColumn.HojoCode));

            bodyColumn.Cells.Add(CreateShoCodeBodyCell(
                CellName.FeeColumn.ShoCode,
                new PointF(0, row), comp, cellWidth, editMode: true, partnerCellName: CellName.FeeColumn.HojoText));

            bodyColumn.Cells.Add(CreateTextBodyCell(
                CellName.FeeColumn.ShoText, new PointF(cellWidth.CodeCellWidth, row++), cellWidth.TextCellWidth, CellName.FeeColumn.ShoCode));

            bodyColumn.Cells.Add(CreateTaxClassCodeBodyCell(
                CellName.FeeColumn.TaxClassCode, new PointF(0, row), cellWidth, editMode: true, partnerCellName: CellName.FeeColumn.KmkCode));

            bodyColumn.Cells.Add(CreateTextBodyCell(
                CellName.FeeColumn.TaxClassText, new PointF(cellWidth.CodeCellWidth, row++), cellWidth.TextCellWidth, CellName.FeeColumn.TaxClassCode));

            bodyColumn.Cells.Add(CreateTaxCalcModeBodyCell(
               CellName.FeeColumn.TaxCalcMode, new PointF(0, row++), cellWidth, editMode: true, partnerCellName: CellName.FeeColumn.KmkCode));

            // The fee Bu row is row 6 when shown, which puts Summary at row 7, otherwise at row 6.
            if (DisplaysBuRow(comp))
            {
                bodyColumn.Cells.Add(CreateBuCodeBodyCell(
                    CellName.FeeColumn.BuCode, new PointF(0, row), comp, cellWidth));

                bodyColumn.Cells.Add(CreateBuTextBodyCell(
                    CellName.FeeColumn.BuText, new PointF(cellWidth.CodeCellWidth, row++), cellWidth, CellName.FeeColumn.BuCode));
            }

            bodyColumn.Cells.Add(CreateSummaryBodyCell(
                CellName.FeeColumn.Summary, new PointF(0, row), cellWidth.CodeAndTextCellWidth));

            return bodyColumn;
        }

        /// <summary>
        /// Third FeeTable column: row 0 holds the edit button and a blank filler, row 1 the fixed
        /// fee caption and its money input.
        /// </summary>
        private TormetoColumn CreateFeeOtherColumn(BEComp comp)
        {
            CellWidth cellWidth = new CellWidth(comp);

            TormetoColumn bodyColumn = new TormetoColumn(ColumnName.Other, cellWidth.CodeAndTextCellWidth);

            int row = 0;

            bodyColumn.Cells.Add(CreateButtonBodyCell(
                CellName.OtherColumn.EditButton, new PointF(0, row), CellWidth.OtherCaption, FixCellText.EditButton));

            // The filler completes row 0: with CodeAndTextCellWidth 52 and OtherCaption 10 it
            // starts at x 10 and is 42 wide.
            bodyColumn.Cells.Add(CreateDummyCell(
                FixCellText.Blank, new PointF(CellWidth.OtherCaption, row++),
                cellWidth.CodeAndTextCellWidth - CellWidth.OtherCaption));

            bodyColumn.Cells.Add(CreateFixTextBodyCell(
                CellName.CaptionColumn.FixedFeeValue, new PointF(0, row), CellWidth.OtherCaption, FixCellText.FixedFeeValue));

            // The money input sits beside its caption with the same 42 width in that example;
            // Table_ValidatingCell and ReflectFixedFeeValue address it by this cell name.
            bodyColumn.Cells.Add(CreateMoneyBodyCell(
                CellName.OtherColumn.FixedFeeValue, new PointF(CellWidth.OtherCaption, row++),
                cellWidth.CodeAndTextCellWidth - CellWidth.OtherCaption));

            return bodyColumn;
        }

        /// <summary>
        /// 固定テキストセルを生成する
        /// </summary>
        /// <param name="text">文字列</param>
        /// <param name="point">座標</param>
        /// <param name="width">幅</param>
        /// <returns>固定テキストセル</returns>
        private TormetoCell CreateFixTextHeaderCell(string text, PointF point, float width)
        {
            // The text is passed as the cell's name argument and no FixText is set, unlike body
            // caption cells, which carry a separate name and put their text in FixText.
            TormetoCell cell = new TormetoCell(text, CellType.FixedText, point)
            {
                CellStyle =
                {
                    Alignment = StringAlignment.Center,
                    LineAlignment = StringAlignment.Center
                },
                TextWidth = width,
            };

            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.CellStyle.BorderSide = CellBorderSide.All;

            return cell;
        }

        /// <summary>
        /// 固定テキストセルを生成する
        /// </summary>
        /// <param name="cellName">セル名</param>
        /// <param name="point">座標</param>
        /// <param name="width">幅</param>
        /// <param name="text">文字列</param>
        /// <param name="isCaptionStyle">見出し用の色を採用するかどうか</param>
        /// <returns>固定テキストセル</returns>
        private TormetoCell CreateFixTextBodyCell(string cellName, PointF point, float width, string text, bool isCaptionStyle = true, StringAlignment alignment = StringAlignment.Near)
        {
            // cellName names the cell, and text goes into CellStyle.FixText further down.
            TormetoCell cell = new TormetoCell(cellName, CellType.FixedText, point);

            // Caption cells take the table title colours; the Main placeholder cells pass false
            // and get ForeColor on SystemColors.Control.
            if (isCaptionStyle)
            {
                cell.Style = new TormetoColumnStyle(DefaultLabelStyle.TableTitleForeColor, DefaultLabelStyle.TableTitleBackColor);

            }
            else
            {
                cell.Style = new TormetoColumnStyle(DefaultLabelStyle.ForeColor, SystemColors.Control);
            }

            // TextHeight 1 keeps each body cell one row high, which the row counters in the column
            // builders assume.
            cell.TextHeight = 1;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.CellStyle.BorderSide = CellBorderSide.All;
            cell.CellStyle.Alignment = alignment;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.TextWidth = width;
            cell.CellStyle.FixText = text;
            cell.Gradient = GradientEnabled.Front;
            cell.GradientMode = LabelGradientMode.TopToBottom;

            return cell;
        }

        /// <summary>
        /// テキストセルを生成する
        /// </summary>
        /// <param name="cellName">セル名</param>
        /// <param name="point">座標</param>
        /// <param name="textWidth">テキストの幅</param>
        /// <param name="partnerCellName">相手セル名</param>
        /// <returns>テキストセル</returns>
        private TormetoCell CreateTextBodyCell(string cellName, PointF point, float textWidth, string partnerCellName)
        {
            // The Partner name links this name cell to its code cell; text is trimmed at both
            // ends.
            TormetoCell cell = new TormetoCell(cellName, CellType.Text, point)
            {
                TextWidth = textWidth,
                TextHeight = 1,
                TrimStartMode = true,
                TrimEndMode = true,
                Partner = partnerCellName,
            };

            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.CellStyle.BorderSide = CellBorderSide.BottomRight;

            return cell;
        }

        /// <summary>
        /// 科目入力セルを生成する
        /// </summary>
        /// <param name="cellName">セル名</param>
        /// <param name="point">座標</param>
        /// <param name="comp">自社情報</param>
        /// <param name="cellWidth">セル幅</param>
        /// <param name="editMode">編集モード</param>
        /// <returns>科目入力セル</returns>
        private TormetoCell CreateKmkCodeBodyCell(string cellName, PointF point, BEComp comp, CellWidth cellWidth, bool editMode)
        {
            // Kmk code input: maximum length and zero fill come from comp, and spaces are listed
            // in FilterTextFlags rather than in AllowTextFlags.
            TormetoCell cell = new TormetoCell(cellName, CellType.Text, point)
            {
                HasRefButton = true,
                LimitLength = comp.KmkCodeLength,
                EditMode = editMode,
                TextHeight = 1,
                TextWidth = cellWidth.CodeCellWidth,
                ImeMode = ImeMode.Off,
                AllowTextFlags = AllowTextFlags.HalfChars | AllowTextFlags.Numbers | AllowTextFlags.KmkChars,
                FilterTextFlags = AllowTextFlags.Spaces,
                FillZeroFlag = comp.KmkCodeFillZero,
            };

            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.CellStyle.BorderSide = CellBorderSide.LeftBottom;

            return cell;
        }

        /// <summary>
        /// 補助科目入力欄セルを生成する
        /// </summary>
        /// <param name="cellName">セル名</param>
        /// <param name="point">座標</param>
        /// <param name="comp">自社情報</param>
        /// <param name="cellWidth">セル幅</param>
        /// <param name="editMode">編集モード</param>
        /// <param name="partnerCellName">相手セル名</param>
        /// <returns>補助科目入力欄セル</returns>
        private TormetoCell CreateHojoCodeBodyCell(string cellName, PointF point, BEComp comp, CellWidth cellWidth, bool editMode, string partnerCellName)
        {
            // The Hojo, Cyu and Sho code cells differ only in which comp length and zero-fill
            // settings they read.
            TormetoCell cell = new TormetoCell(cellName, CellType.Text, point);
            cell.HasRefButton = true;
            cell.LimitLength = comp.HojoCodeLength;
            cell.EditMode = editMode;
            cell.TextHeight = 1;
            cell.TextWidth = cellWidth.CodeCellWidth;
            cell.ImeMode = ImeMode.Off;
            cell.AllowTextFlags = AllowTextFlags.Spaces;
            cell.DenyChars = new char[] { ' ' };
            cell.FillZeroFlag = comp.HojoCodeFillZero;
            cell.Partner = partnerCellName;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.CellStyle.BorderSide = CellBorderSide.LeftBottom;

            return cell;
        }

        /// <summary>
        /// 中科目入力欄セルを生成する
        /// </summary>
        /// <param name="cellName">セル名</param>
        /// <param name="point">座標</param>
        /// <param name="comp">自社情報</param>
        /// <param name="cellWidth">セル幅</param>
        /// <param name="editMode">編集モード</param>
        /// <param name="partnerCellName">相手セル名</param>
        /// <returns>中科目入力欄セル</returns>
        private TormetoCell CreateCyuCodeBodyCell(string cellName, PointF point, BEComp comp, CellWidth cellWidth, bool editMode, string partnerCellName)
        {
            TormetoCell cell = new TormetoCell(cellName, CellType.Text, point);
            cell.HasRefButton = true;
            cell.LimitLength = comp.CyuCodeLength;
            cell.EditMode = editMode;
            cell.TextHeight = 1;
            cell.TextWidth = cellWidth.CodeCellWidth;
            cell.ImeMode = ImeMode.Off;
            cell.AllowTextFlags = AllowTextFlags.Spaces;
            cell.DenyChars = new char[] { ' ' };
            cell.FillZeroFlag = comp.CyuCodeFillZero;
            cell.Partner = partnerCellName;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.CellStyle.BorderSide = CellBorderSide.LeftBottom;

            return cell;
        }

        /// <summary>
        /// 小科目入力欄セルを生成する
        /// </summary>
        /// <param name="cellName">セル名</param>
        /// <param name="point">座標</param>
        /// <param name="comp">自社情報</param>
        /// <param name="cellWidth">セル幅</param>
        /// <param name="editMode">編集モード</param>
        /// <param name="partnerCellName">相手セル名</param>
        /// <returns>小科目入力欄セル</returns>
        private TormetoCell CreateShoCodeBodyCell(string cellName, PointF point, BEComp comp, CellWidth cellWidth, bool editMode, string partnerCellName)
        {
            TormetoCell cell = new TormetoCell(cellName, CellType.Text, point);
            cell.HasRefButton = true;
            cell.LimitLength = comp.ShoCodeLength;
            cell.EditMode = editMode;
            cell.TextHeight = 1;
            cell.TextWidth = cellWidth.CodeCellWidth;
            cell.ImeMode = ImeMode.Off;
            cell.AllowTextFlags = AllowTextFlags.Spaces;
            cell.DenyChars = new char[] { ' ' };
            cell.FillZeroFlag = comp.ShoCodeFillZero;
            cell.Partner = partnerCellName;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.CellStyle.BorderSide = CellBorderSide.LeftBottom;

            return cell;
        }

        /// <summary>
        /// 税区分入力欄セルを生成する
        /// </summary>
        /// <param name="cellName">セル名</param>
        /// <param name="point">座標</param>
        /// <param name="cellWidth">セル幅</param>
        /// <param name="editMode">編集モード</param>
        /// <param name="partnerCellName">相手セル名</param>
        /// <returns>税区分入力欄セル</returns>
        private TormetoCell CreateTaxClassCodeBodyCell(string cellName, PointF point, CellWidth cellWidth, bool editMode, string partnerCellName)
        {
            // Tax class codes are limited to 2 characters, a fixed limit rather than one taken
            // from comp.
            TormetoCell cell = new TormetoCell(cellName, CellType.Text, point)
            {
                HasRefButton = true,
                LimitLength = 2,
                EditMode = editMode,
                TextHeight = 1,
                TextWidth = cellWidth.CodeCellWidth,
                ImeMode = ImeMode.Off,
                AllowTextFlags = AllowTextFlags.HalfChars | AllowTextFlags.Numbers | AllowTextFlags.KmkChars | AllowTextFlags.AlphaNumeric,
                FilterTextFlags = AllowTextFlags.Spaces,
                Partner = partnerCellName,
            };

            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.CellStyle.BorderSide = CellBorderSide.LeftBottom;

            return cell;
        }

        /// <summary>
        /// 税計算モードセルを生成する
        /// </summary>
        /// <param name="cellName">セル名</param>
        /// <param name="point">座標</param>
        /// <param name="cellWidth">セル幅</param>
        /// <param name="editMode">編集モード</param>
        /// <param name="partnerCellName">相手セル名</param>
        /// <returns>税計算モードセル</returns>
        private TormetoCell CreateTaxCalcModeBodyCell(string cellName, PointF point, CellWidth cellWidth, bool editMode, string partnerCellName)
        {
            // Dropdown with three fixed TaxCalcModeSelectItem entries; Unset is not among them,
            // and ReflectTaxCalcMode shows it as a null value instead.
            TormetoCell cell = new TormetoCell(cellName, CellType.Table, point)
            {
                EditMode = editMode,
                TextHeight = 1,
                TextWidth = cellWidth.CodeAndTextCellWidth,
                TableType = typeof(object),
                SelectItems = new object[]
                {
                    new TaxCalcModeSelectItem(TaxCalcMode.Incomplete),
                    new TaxCalcModeSelectItem(TaxCalcMode.Excluded),
                    new TaxCalcModeSelectItem(TaxCalcMode.Included)
                },
            };

            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.Partner = partnerCellName;
            cell.CellStyle.BorderSide = CellBorderSide.BottomRight;

            return cell;
        }

        /// <summary>
        /// 会計区分入力欄セルを生成する
        /// </summary>
        /// <param name="cellName">セル名</param>
        /// <param name="point">座標</param>
        /// <param name="cellWidth">セル幅</param>
        /// <returns>会計区分入力欄セル</returns>
        private TormetoCell CreateMgrCodeBodyCell(string cellName, PointF point, CellWidth cellWidth)
        {
            // The Mgr code cell is always editable, with a fixed limit of 3 characters and zero
            // fill, regardless of comp.
            TormetoCell cell = new TormetoCell(cellName, CellType.Text, point)
            {
                HasRefButton = true,
                LimitLength = 3,
                EditMode = true,
                TextHeight = 1,
                TextWidth = cellWidth.CodeCellWidth,
                ImeMode = ImeMode.Off,
                AllowTextFlags = AllowTextFlags.HalfChars,
                FillZeroFlag = true,
            };

            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.CellStyle.BorderSide = CellBorderSide.LeftBottom;

            return cell;
        }

        /// <summary>
        /// 会計区分テキストセルを生成する
        /// </summary>
        /// <param name="cellName">セル名</param>
        /// <param name="point">座標</param>
        /// <param name="textWidth">会計区分テキストの幅</param>
        /// <returns>会計区分テキストセル</returns>
        private TormetoCell CreateMgrTextBodyCell(string cellName, PointF point, float textWidth)
        {
            // Its Partner is fixed to the Main Mgr code cell; an ellipsis tooltip shows the full
            // name when it is cut off.
            TormetoCell cell = new TormetoCell(cellName, CellType.Text, point)
            {
                TextWidth = textWidth,
                TextHeight = 1,
                Partner = CellName.MainColumn.MgrCode,
                TrimStartMode = true,
                TrimEndMode = true,
                ToolTipVisible = true,
                ToolTipBehaviour = ToolTipBehaviour.Ellipsis,
            };

            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.CellStyle.BorderSide = CellBorderSide.LeftBottom;
            return cell;
        }

        /// <summary>
        /// 事業入力欄セルを生成する
        /// </summary>
        /// <param name="cellName">セル名</param>
        /// <param name="point">座標</param>
        /// <param name="comp">自社情報</param>
        /// <param name="cellWidth">セル幅</param>
        /// <returns>事業入力欄セル</returns>
        private TormetoCell CreateBuCodeBodyCell(string cellName, PointF point, BEComp comp, CellWidth cellWidth)
        {
            // Bu code length comes from comp and zero fill is always on; unlike the other code
            // cells it also allows full-width characters.
            TormetoCell cell = new TormetoCell(cellName, CellType.Text, point)
            {
                HasRefButton = true,
                LimitLength = comp.BuCodeLength,
                EditMode = true,
                TextHeight = 1,
                TextWidth = cellWidth.CodeCellWidth,
                ImeMode = ImeMode.Off,
                AllowTextFlags = AllowTextFlags.HalfChars | AllowTextFlags.Numbers | AllowTextFlags.KmkChars | AllowTextFlags.FullChars | AllowTextFlags.AlphaNumeric,
                FilterTextFlags = AllowTextFlags.Spaces,
                TrimStartMode = true,
                TrimEndMode = true,
                FillZeroFlag = true,
            };

            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.CellStyle.BorderSide = CellBorderSide.LeftBottom;

            return cell;
        }

        /// <summary>
        /// 事業テキストセルを生成する
        /// </summary>
        /// <param name="cellName">セル名</param>
        /// <param name="point">座標</param>
        /// <param name="cellWidth">セル幅</param>
        /// <param name="partnerCellName">相手セル名</param>
        /// <returns>事業テキストセル</returns>
        private TormetoCell CreateBuTextBodyCell(string cellName, PointF point, CellWidth cellWidth, string partnerCellName)
        {
            TormetoCell cell = new TormetoCell(cellName, CellType.Text, point)
            {
                TextWidth = cellWidth.TextCellWidth,
                TextHeight = 1,
                TrimStartMode = true,
                TrimEndMode = true,
                Partner = partnerCellName,
                ToolTipVisible = true,
                ToolTipBehaviour = ToolTipBehaviour.Ellipsis,
            };

            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.Border = BorderStyle.Fixed3D;

            return cell;
        }

        /// <summary>
        /// 摘要入力欄セルを生成する
        /// </summary>
        /// <param name="cellName">セル名</param>
        /// <param name="point">座標</param>
        /// <param name="textWidth">摘要入力欄の幅</param>
        /// <returns>摘要入力欄セル</returns>
        private TormetoCell CreateSummaryBodyCell(string cellName, PointF point, float textWidth)
        {
            // Summary input takes up to 256 characters, opens the Rem dialog from a ref button
            // inside the cell, and refuses carriage return and line feed so the text stays on one
            // line.
            TormetoCell cell = new TormetoCell(cellName, CellType.Text, point)
            {
                HasRefButton = true,
                InsideRefButton = true,
                HideSelection = false,
                LimitLength = 256,
                EditMode = true,
                TextHeight = 1,
                TextWidth = textWidth,
                ImeMode = ImeMode.Hiragana,
                InputTextBounds = new RectangleF(),
                ToolTipVisible = true,
                ToolTipBehaviour = ToolTipBehaviour.Ellipsis,
                DenyChars = new char[] { '\r', '\n' }
            };

            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.Alignment = StringAlignment.Near;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.CellStyle.BorderSide = CellBorderSide.TempTop;

            return cell;
        }

        private TormetoCell CreateFeeTypeBodyCell(string cellName, PointF point, CellWidth cellWidth, bool editMode)
        {
            // SelectItems is the cached FeeTypeSelectItemCollection; FeeTable_ClickButtonCell
            // later replaces this array after the fee classes are edited.
            TormetoCell cell = new TormetoCell(cellName, CellType.Table, point)
            {
                EditMode = editMode,
                TextHeight = 1,
                TextWidth = cellWidth.CodeAndTextCellWidth,
                TableType = typeof(object),
                SelectItems = FeeTypeSelectItemCollection,
            };

            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.CellStyle.BorderSide = CellBorderSide.TempTop;

            return cell;
        }

        private TormetoCell CreateButtonBodyCell(string cellName, PointF point, float cellWidth, string text)
        {
            // The button's caption comes from FixText; FeeTable's ClickButtonCell event, wired to
            // FeeTable_ClickButtonCell, handles it.
            TormetoCell cell = new TormetoCell(cellName, CellType.Button, point)
            {
                EditMode = true,
                TextHeight = 1,
                TextWidth = cellWidth,
            };

            cell.CellStyle.FixText = text;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.CellStyle.BorderSide = CellBorderSide.TempTop;

            return cell;
        }

        private TormetoCell CreateMoneyBodyCell(string cellName, PointF point, float cellWidth)
        {
            // Right-aligned money input of at most 5 characters with a default of 0;
            // Table_ValidatingCell and GetFixedFeeValue unbox its value as decimal.
            TormetoCell cell = new TormetoCell(cellName, CellType.Money, point)
            {
                CellStyle =
                {
                    Alignment = StringAlignment.Far,
                    Anchor = CellAnchorStyles.Left | CellAnchorStyles.Right,
                    Border = BorderStyle.Fixed3D,
                    BorderSide = CellBorderSide.All,
                },
                EditMode = true,
                ImeMode = ImeMode.Disable,
                LimitLength = 5,
                DefaultValue = 0,
                TextHeight = 1,
                TextWidth = cellWidth,
                ToolTipVisible = true,
                ToolTipBehaviour = ToolTipBehaviour.Ellipsis,
            };

            return cell;
        }

        private TormetoCell CreateDummyCell(string cellName, PointF point, float cellWidth)
        {
            // Border-only filler in the table row colours; no handler refers to it.
            TormetoCell cell = new TormetoCell(cellName, CellType.FixedText, point)
            {
                Style = new TormetoColumnStyle(
                    DefaultLabelStyle.TableRowForeColor, DefaultLabelStyle.TableRowBackColor),
                CellStyle =
                {
                    Anchor = CellAnchorStyles.Left | CellAnchorStyles.Right,
                    Border = BorderStyle.FixedSingle,
                    BorderSide = CellBorderSide.All,
                },
                TextWidth = cellWidth,
                TextHeight = 1,
                ToolTipVisible = true,
                ToolTipBehaviour = ToolTipBehaviour.Ellipsis,
            };

            return cell;
        }
        #endregion テーブル作成

        #region 明細入力データ設定

        /// <summary>
        /// True once SetTargetValues has stored a pattern; the handlers read m_Target without
        /// checking this.
        /// </summary>
        public bool IsSetTargetValues => m_Target != null;

        /// <summary>
        /// Keeps a reference to the caller's pattern, so edits made in the panel change that same
        /// instance; the activity type is taken from its TransactionDetailKey and every cell is
        /// repainted. A null argument throws before anything is stored.
        /// </summary>
        public void SetTargetValues(BEReceivedJournalPattern target)
        {
            if (target == null)
            {
                throw AccExceptionFactory.CreateArgumentNullException("target");
            }

            m_Target = target;

            m_AccountActivityType = m_Target.TransactionDetailKey.AccountActivityType;

            RefreshView();
        }

        /// <summary>
        /// Paints every cell from m_Target by resolving ids through m_RelationalMaster: Mgr, Main
        /// Bu and Summary, then the Match chain, then the fee chain and fixed fee, and finally cell
        /// enabling. ChangeCellsSettings must stay last because it reads the fee type from the
        /// FeeType cell that ReflectFeeType writes earlier.
        /// </summary>
        private void RefreshView()
        {
            //会計区分
            ReflectMgr(m_RelationalMaster.GetMgr(m_Target.MgrId, false));

            //事業
            ReflectBu(
                bu: m_RelationalMaster.GetBu(m_Target.MainBuId, false),
                kmk: null,
                targetTable: this.MainTable,
                buCodeCellName: CellName.MainColumn.BuCode,
                buTextCellName: CellName.MainColumn.BuText);

            //摘要
            ReflectSummary(m_Target.SummaryText, this.MainTable, CellName.MainColumn.Summary);

            //科目
            BEKmk kmkDetail = m_RelationalMaster.GetKmk(m_Target.MatchElements.KmkId, false);
            // Hojo and Sho cells are filled only when the Match Kmk resolves; otherwise they are
            // blanked even if m_Target still holds ids for them.
            ReflectKmk(kmkDetail, this.MainTable, CellName.MatchColumn.KmkCode, CellName.MatchColumn.KmkText);

            // Sho ids are resolved with GetHojo, the same id lookup used for Hojo and Cyu.
            if (kmkDetail != null)
            {
                //科目に紐付く補助科目
                ReflectHojo(
                    m_RelationalMaster.GetHojo(m_Target.MatchElements.HojoId, false),
                    this.MainTable, CellName.MatchColumn.HojoCode, CellName.MatchColumn.CyuCode, CellName.MatchColumn.HojoText);

                //科目に紐付く小科目
                ReflectSho(
                    m_RelationalMaster.GetHojo(m_Target.MatchElements.ShoId, false),
                    this.MainTable, CellName.MatchColumn.ShoCode, CellName.MatchColumn.ShoText);
            }
            else
            {
                ReflectHojo(null, this.MainTable, CellName.MatchColumn.HojoCode, CellName.MatchColumn.CyuCode, CellName.MatchColumn.HojoText);
                ReflectSho(null, this.MainTable, CellName.MatchColumn.ShoCode, CellName.MatchColumn.ShoText);
            }

            //税区分
            ReflectTaxClass(
                m_RelationalMaster.GetTaxClass(m_Target.MatchElements.TaxClassId), this.MainTable, CellName.MatchColumn.TaxClassCode, CellName.MatchColumn.TaxClassText);

            //税計算モード
            ReflectTaxCalcMode(m_Target.MatchElements.TaxCalcMode, this.MainTable, CellName.MatchColumn.TaxCalcMode);

            //事業
            ReflectBu(
                bu: m_RelationalMaster.GetBu(m_Target.MatchElements.BuId, false),
                kmk: kmkDetail,
                targetTable: this.MainTable,
                buCodeCellName: CellName.MatchColumn.BuCode,
                buTextCellName: CellName.MatchColumn.BuText);

            //手数料区分
            ReflectFeeType(m_Target.FeeElements.SelectedFeeType);

            //科目
            BEKmk feeKmkDetail = m_RelationalMaster.GetKmk(m_Target.FeeElements.KmkId, false);
            // The fee chain follows the same rules against FeeElements and the FeeTable cells.
            ReflectKmk(feeKmkDetail, this.FeeTable, CellName.FeeColumn.KmkCode, CellName.FeeColumn.KmkText);

            if (feeKmkDetail != null)
            {
                ReflectHojo(
                    m_RelationalMaster.GetHojo(m_Target.FeeElements.HojoId, false),
                    this.FeeTable, CellName.FeeColumn.HojoCode, CellName.FeeColumn.CyuCode, CellName.FeeColumn.HojoText);

                ReflectSho(
                    m_RelationalMaster.GetHojo(m_Target.FeeElements.ShoId, false),
                    this.FeeTable, CellName.FeeColumn.ShoCode, CellName.FeeColumn.ShoText);
            }
            else
            {
                ReflectHojo(null, this.FeeTable, CellName.FeeColumn.HojoCode, CellName.FeeColumn.CyuCode, CellName.FeeColumn.HojoText);
                ReflectSho(null, this.FeeTable, CellName.FeeColumn.ShoCode, CellName.FeeColumn.ShoText);
            }

            //税区分
            ReflectTaxClass(
                m_RelationalMaster.GetTaxClass(m_Target.FeeElements.TaxClassId), this.FeeTable, CellName.FeeColumn.TaxClassCode, CellName.FeeColumn.TaxClassText);

            //税計算モード
            ReflectTaxCalcMode(m_Target.FeeElements.TaxCalcMode, this.FeeTable, CellName.FeeColumn.TaxCalcMode);

            //事業
            ReflectBu(
                bu: m_RelationalMaster.GetBu(m_Target.FeeElements.BuId, false),
                kmk: feeKmkDetail,
                targetTable: this.FeeTable,
                buCodeCellName: CellName.FeeColumn.BuCode,
                buTextCellName: CellName.FeeColumn.BuText);

            //摘要
            ReflectSummary(m_Target.FeeSummaryText, this.FeeTable, CellName.FeeColumn.Summary);

            //定額料金
            ReflectFixedFeeValue(m_Target.FeeElements.FixedFeeValue);

            //入力できるセルを設定
            ChangeCellsSettings();
        }

        /// <summary>
        /// 画面にデータがセットされた後、状態に応じて各セルの入力可否/表示/背景色を変更する
        /// </summary>
        private void ChangeCellsSettings()
        {
            // Match-side rules: each input is enabled only when the record it depends on exists,
            // so with no Kmk the Hojo, Cyu, Sho, tax class and tax calculation inputs are all
            // greyed.
            BEKmk kmk = m_RelationalMaster.GetKmk(m_Target.MatchElements.KmkId, false);
            // Sho is enabled only when the stored Hojo is of HojoType.Cyu and has ShoCount above
            // 0; a plain Hojo never enables Sho.
            BEHojoSimple kmkHojo = m_RelationalMaster.GetHojo(m_Target.MatchElements.HojoId, false);

            //補助科目
            ChangeHojoCellSettings(
                this.MainTable,
                CellName.MatchColumn.HojoCode,
                CellName.MatchColumn.CyuCode,
                CellName.MatchColumn.HojoText,
                isHojoEnabled: kmk != null && kmk.HojoCount > 0,
                isCyuEnabled: kmk != null && kmk.CyuCount > 0);

            //小科目
            ChangeCellSettings(
                this.MainTable,
                CellName.MatchColumn.ShoCode, CellName.MatchColumn.ShoText,
                kmkHojo != null && kmkHojo.HojoType == HojoType.Cyu && kmkHojo.ShoCount > 0);

            //税区分
            ChangeCellSettings(
                this.MainTable,
                CellName.MatchColumn.TaxClassCode, CellName.MatchColumn.TaxClassText,
                kmk != null && JournalCommonTools.GetTaxClassEnabled(kmk: kmk));

            //税計算モード
            ChangeCellSettings(this.MainTable, CellName.MatchColumn.TaxCalcMode, string.Empty, kmk != null);

            //事業
            if (DisplaysBuRow(m_RelationalMaster.Comp))
            {
                // The Match Bu follows RequiredInputBu, so under PLKmk a BS Kmk greys it while no
                // Kmk or a non-BS Kmk enables it.
                ChangeCellSettings(
                    this.MainTable,
                    CellName.MatchColumn.BuCode, CellName.MatchColumn.BuText,
                    RequiredInputBu(kmk));
            }

            //手数料区分
            ChangeCellSettings(
                this.FeeTable, CellName.FeeColumn.FeeType, string.Empty, m_AccountActivityType == AccountActivityType.Deposit);

            // The fee type is read back from the FeeType cell and cast to FeeTypeSelectItem, so
            // the cell has to hold one; RefreshView and FeeTable_CellValueChanged write or commit
            // it before calling here.
            FeeType feeType =
                ((FeeTypeSelectItem)this.FeeTable.GetCellValue(0, CellName.FeeColumn.FeeType)).FeeType;

            //科目
            ChangeCellSettings(
                this.FeeTable, CellName.FeeColumn.KmkCode, CellName.FeeColumn.KmkText, feeType != FeeType.None);

            // The fee rules repeat the Match rules with feeType != None added to each, so choosing
            // None greys every fee cell set below; the FeeType dropdown follows only the activity
            // type.
            BEKmk fee_kmk = m_RelationalMaster.GetKmk(m_Target.FeeElements.KmkId, false);
            BEHojoSimple fee_kmkHojo = m_RelationalMaster.GetHojo(m_Target.FeeElements.HojoId, false);

            //補助科目
            ChangeHojoCellSettings(
                this.FeeTable,
                CellName.FeeColumn.HojoCode,
                CellName.FeeColumn.CyuCode,
                CellName.FeeColumn.HojoText,
                isHojoEnabled: feeType != FeeType.None && fee_kmk != null && fee_kmk.HojoCount > 0,
                isCyuEnabled: feeType != FeeType.None && fee_kmk != null && fee_kmk.CyuCount > 0);

            //小科目
            ChangeCellSettings(
                this.FeeTable,
                CellName.FeeColumn.ShoCode, CellName.FeeColumn.ShoText,
                feeType != FeeType.None && fee_kmkHojo != null && fee_kmkHojo.HojoType == HojoType.Cyu && fee_kmkHojo.ShoCount > 0);

            //税区分
            ChangeCellSettings(
                this.FeeTable,
                CellName.FeeColumn.TaxClassCode, CellName.FeeColumn.TaxClassText,
                feeType != FeeType.None && fee_kmk != null && JournalCommonTools.GetTaxClassEnabled(kmk: fee_kmk));

            //税計算モード
            ChangeCellSettings(this.FeeTable, CellName.FeeColumn.TaxCalcMode, string.Empty, feeType != FeeType.None && fee_kmk != null);

            //事業
            if (DisplaysBuRow(m_RelationalMaster.Comp))
            {
                // The fee Bu needs a fee type in addition to RequiredInputBu.
                ChangeCellSettings(
                    this.FeeTable,
                    CellName.FeeColumn.BuCode, CellName.FeeColumn.BuText,
                    feeType != FeeType.None && RequiredInputBu(fee_kmk));
            }

            //摘要
            ChangeCellSettings(this.FeeTable, CellName.FeeColumn.Summary, string.Empty, feeType != FeeType.None);

            //定額料金
            ChangeCellSettings(this.FeeTable, CellName.OtherColumn.FixedFeeValue, string.Empty, feeType == FeeType.FixedFee);
        }

        /// <summary>
        /// Sets Enabled on the input cell only; the text cell named by textCellName only changes
        /// colour, and an empty name skips it. Enabled cells get a null Style and disabled ones a
        /// grey Style on SystemColors.Control.
        /// </summary>
        private void ChangeCellSettings(TormetoTable targetTable, string cellName, string textCellName, bool isEnabled)
        {
            TormetoCell cell = targetTable.BodyColumns.GetCell(cellName);
            cell.Enabled = isEnabled;
            cell.Style = isEnabled ? null : new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColorDisabled, SystemColors.Control);

            if (string.IsNullOrEmpty(textCellName) == false)
            {
                TormetoCell textCell = targetTable.BodyColumns.GetCell(textCellName);
                textCell.Style = isEnabled ? null : new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColorDisabled, SystemColors.Control);
            }
        }

        /// <summary>
        /// Hojo and Cyu cells are enabled independently but coloured together: if either is
        /// enabled, both code cells and the shared name cell lose their grey style; only when both
        /// are disabled are all three greyed.
        /// </summary>
        private void ChangeHojoCellSettings(TormetoTable targetTable, string hojoCellName, string cyuCellName, string hojoTextCellName, bool isHojoEnabled, bool isCyuEnabled)
        {
            TormetoCell hojoCell = targetTable.BodyColumns.GetCell(hojoCellName);
            hojoCell.Enabled = isHojoEnabled;

            TormetoCell cyuCell = targetTable.BodyColumns.GetCell(cyuCellName);
            cyuCell.Enabled = isCyuEnabled;

            if (isHojoEnabled || isCyuEnabled)
            {
                hojoCell.Style = null;
                cyuCell.Style = null;
                targetTable.BodyColumns.GetCell(hojoTextCellName).Style = null;
                return;
            }

            hojoCell.Style = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColorDisabled, SystemColors.Control);
            cyuCell.Style = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColorDisabled, SystemColors.Control);
            targetTable.BodyColumns.GetCell(hojoTextCellName).Style = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColorDisabled, SystemColors.Control);
        }

        /// <summary>
        /// A null Kmk shows an empty code and NotSelect; otherwise the master's code and name.
        /// </summary>
        private void ReflectKmk(BEKmk kmk, TormetoTable targetTable, string kmkCodeCellName, string kmkTextCellName)
        {
            if (kmk == null)
            {
                targetTable.SetCellValue(0, kmkCodeCellName, string.Empty);
                targetTable.SetCellValue(0, kmkTextCellName, NotSelect);
            }
            else
            {
                targetTable.SetCellValue(0, kmkCodeCellName, kmk.Code);
                targetTable.SetCellValue(0, kmkTextCellName, kmk.Name);
            }
        }

        /// <summary>
        /// Writes only to MainTable, because FeeTable has no Mgr cells.
        /// </summary>
        private void ReflectMgr(BEMgr mgr)
        {
            //会計区分なしの場合は空欄を表示する
            this.MainTable.SetCellValue(0, CellName.MainColumn.MgrCode, mgr?.Code ?? string.Empty);
            this.MainTable.SetCellValue(0, CellName.MainColumn.MgrText, mgr?.Name ?? NotSelect);
        }

        private void ReflectBu(BEBu bu, BEKmk kmk, TormetoTable targetTable, string buCodeCellName, string buTextCellName)
        {
            // Does nothing when BuManageMode hides the Bu rows, since those cells were never
            // built.
            if (DisplaysBuRow(m_RelationalMaster.Comp) == false)
            {
                return;
            }

            // When Bu is required for this Kmk the stored Bu is shown, or NotSelect if none;
            // otherwise both cells are emptied, so a Bu that is not needed reads as blank rather
            // than as unset.
            if (RequiredInputBu(kmk))
            {
                targetTable.SetCellValue(0, buCodeCellName, bu?.Code ?? string.Empty);
                targetTable.SetCellValue(0, buTextCellName, bu?.Name ?? NotSelect);
            }
            else
            {
                targetTable.SetCellValue(0, buCodeCellName, string.Empty);
                targetTable.SetCellValue(0, buTextCellName, string.Empty);
            }
        }

        /// <summary>
        /// <para>科目項目表示設定が外部集計位置連動の場合</para>
        /// <para>科目の外部集計位置が資金または損益、一時資金かどうか</para>
        /// <para>BS科目以外の場合は科目を入力する必要がない</para>
        /// </summary>
        /// <returns>入力の必要があるかどうか</returns>
        private bool RequiredInputBu(BEKmk kmk)
        {
            // && binds tighter than ||, so this is AllKmk || (PLKmk && (kmk == null || !IsBS)).
            // Traced: AllKmk gives true for any Kmk; PLKmk gives true for null or a non-BS Kmk and
            // false for a BS one; NotManage gives false. GetTargetValues passes null for the Main
            // Bu, which is therefore needed under both PLKmk and AllKmk.
            return
                m_RelationalMaster.Comp.BuManageMode == BuManageMode.AllKmk ||
                m_RelationalMaster.Comp.BuManageMode == BuManageMode.PLKmk &&
                (kmk == null || kmk.IsBS(m_RelationalMaster.Comp.ProductType) == false);
        }

        /// <summary>
        /// A null Hojo clears both code cells and shows NotSelect in the shared name cell.
        /// </summary>
        private void ReflectHojo(BEHojoSimple hojo, TormetoTable targetTable, string hojoCodeCellName, string cyuCodeCellName, string hojoTextCellName)
        {
            if (hojo == null)
            {
                targetTable.SetCellValue(0, hojoCodeCellName, string.Empty);
                targetTable.SetCellValue(0, cyuCodeCellName, string.Empty);
                targetTable.SetCellValue(0, hojoTextCellName, NotSelect);
                return;
            }

            // HojoType decides which of the two overlapping code cells gets the code; the other is
            // emptied so only one shows a value.
            if (hojo.HojoType == HojoType.Hojo)
            {
                targetTable.SetCellValue(0, hojoCodeCellName, hojo.Code);
                targetTable.SetCellValue(0, cyuCodeCellName, string.Empty);
            }
            else
            {
                targetTable.SetCellValue(0, hojoCodeCellName, string.Empty);
                targetTable.SetCellValue(0, cyuCodeCellName, hojo.Code);
            }

            targetTable.SetCellValue(0, hojoTextCellName, hojo.Name);
        }

        /// <summary>
        /// Sho follows the same null rule with a single code cell.
        /// </summary>
        private void ReflectSho(BEHojoSimple sho, TormetoTable targetTable, string shoCodeCellName, string shoTextCellName)
        {
            if (sho == null)
            {
                targetTable.SetCellValue(0, shoCodeCellName, string.Empty);
                targetTable.SetCellValue(0, shoTextCellName, NotSelect);
                return;
            }

            targetTable.SetCellValue(0, shoCodeCellName, sho.Code);
            targetTable.SetCellValue(0, shoTextCellName, sho.Name);
        }

        /// <summary>
        /// Tax class follows the same pattern: empty code and NotSelect for null, the master's code
        /// and name otherwise.
        /// </summary>
        private void ReflectTaxClass(BETaxClass taxClass, TormetoTable targetTable, string taxClassCodeCellName, string taxClassTextCellName)
        {
            if (taxClass == null)
            {
                targetTable.SetCellValue(0, taxClassCodeCellName, string.Empty);
                targetTable.SetCellValue(0, taxClassTextCellName, NotSelect);
                return;
            }

            targetTable.SetCellValue(0, taxClassCodeCellName, taxClass.Code);
            targetTable.SetCellValue(0, taxClassTextCellName, taxClass.Name);
        }

        private void ReflectTaxCalcMode(TaxCalcMode taxCalcMode, TormetoTable targetTable, string taxCalcModeCellName)
        {
            // Unset is written as null and never wrapped in a TaxCalcModeSelectItem;
            // GetTaxCalcModeCellValue turns null back into Unset, so the round trip keeps it.
            if (taxCalcMode == TaxCalcMode.Unset)
            {
                targetTable.SetCellValue(0, taxCalcModeCellName, cellValue: null);
                return;
            }

            targetTable.SetCellValue(0, taxCalcModeCellName, new TaxCalcModeSelectItem(taxCalcMode));
        }

        private void ReflectSummary(string summary, TormetoTable targetTable, string summaryCellName)
        {
            // Null and empty text both become an empty string.
            targetTable.SetCellValue(0, summaryCellName, (string.IsNullOrEmpty(summary) == false) ? summary : string.Empty);
        }

        private void ReflectFeeType(FeeType feeType)
        {
            // None and FixedFee are written as new items, which compare equal to the list entries
            // through FeeTypeSelectItem.Equals.
            if (feeType == FeeType.None || feeType == FeeType.FixedFee)
            {
                this.FeeTable.SetCellValue(0, CellName.FeeColumn.FeeType, new FeeTypeSelectItem(feeType));
            }
            else if (feeType == FeeType.FeeClass)
            {
                // For FeeClass the list entry is chosen by matching its FeeClass.Id against
                // FeeElements.FeeId, so FeeId 7 picks the entry whose fee class has Id 7.
                FeeTypeSelectItem initValue = this.FeeTypeSelectItemCollection
                    .Where(target => target.FeeType == FeeType.FeeClass)
                    .FirstOrDefault(target => target.FeeClass.Id == m_Target.FeeElements.FeeId);

                // When no entry matches, None is shown while m_Target still keeps FeeClass and the
                // old FeeId.
                this.FeeTable.SetCellValue(0, CellName.FeeColumn.FeeType,
                    initValue == null ? new FeeTypeSelectItem(FeeType.None) : initValue);
            }
            else
            {
                // Any other FeeType value leaves the cell empty.
                this.FeeTable.SetCellValue(0, CellName.FeeColumn.FeeType, cellValue: null);
            }
        }

        private void ReflectFixedFeeValue(decimal fixedFeeValue)
        {
            // The stored decimal goes straight into the money cell.
            this.FeeTable.SetCellValue(0, CellName.OtherColumn.FixedFeeValue, fixedFeeValue);
        }

        /// <summary>
        /// Fills target from the cells rather than from m_Target's ids: Kmk, Hojo or Cyu, Sho, tax
        /// class and Bu are looked up again from their code texts, tax modes and fee type come from
        /// the dropdowns, and summaries from the text cells. MgrId, and any Bu that is not
        /// required, are copied from m_Target. The same target object is returned; null throws.
        /// </summary>
        public BEReceivedJournalPattern GetTargetValues(BEReceivedJournalPattern target)
        {
            if (target == null)
            {
                throw AccExceptionFactory.CreateArgumentNullException("target");
            }

            // FeeTable has no Mgr cell and the Main Mgr is kept current by validation and the Mgr
            // dialog, so the stored MgrId is copied.
            target.MgrId = this.m_Target.MgrId;

            // The Main Bu uses the null-Kmk rule, so it is read from its cell under PLKmk and
            // AllKmk and copied from m_Target under NotManage, where no Bu cell exists.
            if (RequiredInputBu(kmk: null))
            {
                target.MainBuId = m_RelationalMaster.GetBu(m_Target.MgrId, GetCellValue(this.MainTable, CellName.MainColumn.BuCode), false)?.Id ?? 0;
            }
            else
            {
                target.MainBuId = m_Target.MainBuId;
            }

            // The Match Kmk comes from its code text; an empty or unknown code gives KmkId 0.
            BEKmk kmk = m_RelationalMaster.GetKmk(GetCellValue(this.MainTable, CellName.MatchColumn.KmkCode), false);
            int kmkId = kmk?.Id ?? 0;
            target.MatchElements.KmkId = kmkId;

            string hojoCodeCellName;
            HojoType hojoType;

            // Same CombineType choice between the Hojo and Cyu cell as in Table_ValidatingCell.
            if (kmk != null && kmk.CombineType == KmkCombineMode.Hojo)
            {
                hojoCodeCellName = CellName.MatchColumn.HojoCode;
                hojoType = HojoType.Hojo;
            }
            else
            {
                hojoCodeCellName = CellName.MatchColumn.CyuCode;
                hojoType = HojoType.Cyu;
            }
            // The Hojo or Cyu is looked up under the Kmk id just resolved, so a code that does not
            // belong to that Kmk gives HojoId 0.
            BEHojoSimple hojo = m_RelationalMaster.GetHojo(kmkId, GetCellValue(this.MainTable, hojoCodeCellName), hojoType, false);

            target.MatchElements.HojoId = hojo?.Id ?? 0;

            BEHojoSimple sho = m_RelationalMaster.GetSho(m_Target.MatchElements.HojoId, GetCellValue(this.MainTable, CellName.MatchColumn.ShoCode), false);

            target.MatchElements.ShoId = sho?.Id ?? 0;

            // Tax class is resolved from its code text alone; empty or unknown text gives 0.
            target.MatchElements.TaxClassId = m_RelationalMaster.GetTaxClass(GetCellValue(this.MainTable, CellName.MatchColumn.TaxClassCode))?.Id ?? 0;

            // An empty TaxCalcMode dropdown yields Unset.
            target.MatchElements.TaxCalcMode = GetTaxCalcModeCellValue(this.MainTable, CellName.MatchColumn.TaxCalcMode);

            // When the Match Kmk needs no Bu, the stored id is copied, since ReflectBu has emptied
            // that cell.
            if (RequiredInputBu(kmk))
            {
                target.MatchElements.BuId = m_RelationalMaster.GetBu(m_Target.MgrId, GetCellValue(this.MainTable, CellName.MatchColumn.BuCode), false)?.Id ?? 0;
            }
            else
            {
                target.MatchElements.BuId = m_Target.MatchElements.BuId;
            }

            // The fee side repeats the Match steps against FeeTable and FeeElements.
            BEKmk feeKmk = m_RelationalMaster.GetKmk(GetCellValue(this.FeeTable, CellName.FeeColumn.KmkCode), false);
            int feeKmkId = feeKmk?.Id ?? 0;
            target.FeeElements.KmkId = feeKmkId;

            string feeHojoCodeCellName;
            HojoType feeHojoType;

            if (feeKmk != null && feeKmk.CombineType == KmkCombineMode.Hojo)
            {
                feeHojoCodeCellName = CellName.FeeColumn.HojoCode;
                feeHojoType = HojoType.Hojo;
            }
            else
            {
                feeHojoCodeCellName = CellName.FeeColumn.CyuCode;
                feeHojoType = HojoType.Cyu;
            }

            BEHojoSimple feeHojo = m_RelationalMaster.GetHojo(feeKmkId, GetCellValue(this.FeeTable, feeHojoCodeCellName), feeHojoType, false);

            target.FeeElements.HojoId = feeHojo?.Id ?? 0;

            BEHojoSimple feeSho = m_RelationalMaster.GetSho(
                m_Target.FeeElements.HojoId, GetCellValue(this.FeeTable, CellName.FeeColumn.ShoCode), false);

            target.FeeElements.ShoId = feeSho?.Id ?? 0;

            target.FeeElements.TaxClassId = m_RelationalMaster.GetTaxClass(GetCellValue(this.FeeTable, CellName.FeeColumn.TaxClassCode))?.Id ?? 0;

            target.FeeElements.TaxCalcMode = GetTaxCalcModeCellValue(this.FeeTable, CellName.FeeColumn.TaxCalcMode);

            if (RequiredInputBu(feeKmk))
            {
                target.FeeElements.BuId = m_RelationalMaster.GetBu(m_Target.MgrId, GetCellValue(this.FeeTable, CellName.FeeColumn.BuCode), false)?.Id ?? 0;
            }
            else
            {
                target.FeeElements.BuId = m_Target.FeeElements.BuId;
            }

            // Fee type and fee class id come from the dropdown item; a None or FixedFee item gives
            // FeeId 0.
            FeeTypeSelectItem item = GetFeeTypeCellValue();

            target.FeeElements.SelectedFeeType = item.FeeType;
            target.FeeElements.FeeId = item.FeeClass?.Id ?? 0;

            target.FeeElements.FixedFeeValue = GetFixedFeeValue();

            // Summaries are taken as the cells show them, including text that a Rem dialog pick
            // wrote there through RefreshView.
            target.SummaryText = GetCellValue(this.MainTable, CellName.MainColumn.Summary);
            target.FeeSummaryText = GetCellValue(this.FeeTable, CellName.FeeColumn.Summary);

            return target;
        }

        #region 明細テーブルから値取得処理

        private string GetCellValue(TormetoTable targetTable, string cellName)
        {
            // Reads row 0 and returns ToString of the value, or an empty string when the cell
            // holds null.
            return targetTable.GetCellValue(0, cellName)?.ToString() ?? string.Empty;
        }

        private TaxCalcMode GetTaxCalcModeCellValue(TormetoTable targetTable, string cellName)
        {
            // Only the two TaxCalcMode cell names are accepted; any other name throws.
            if (cellName != CellName.MatchColumn.TaxCalcMode && cellName != CellName.FeeColumn.TaxCalcMode)
            {
                throw AccExceptionFactory.CreateInvalidOperationException("cellName");
            }

            object value = targetTable.GetCellValue(0, cellName);

            if (value == null)
            {
                return TaxCalcMode.Unset;
            }

            // A non-null value must be a TaxCalcModeSelectItem, because the cast throws for any
            // other type.
            return ((TaxCalcModeSelectItem)value).Target;
        }

        private FeeTypeSelectItem GetFeeTypeCellValue()
        {
            // as gives null when the cell holds something other than a FeeTypeSelectItem.
            return this.FeeTable.GetCellValue(0, CellName.FeeColumn.FeeType) as FeeTypeSelectItem;
        }

        private decimal GetFixedFeeValue()
        {
            object value = this.FeeTable.GetCellValue(0, CellName.OtherColumn.FixedFeeValue);

            // A null money value reads as 0.
            if (value == null)
            {
                return 0M;
            }

            return (decimal)value;
        }
        #endregion 明細テーブルから値取得処理
        #endregion 明細入力データ設定

        #region 入力チェック

        /// <summary>
        /// Returns the cached message when it is not blank and otherwise validates again and caches
        /// the result. HasError always revalidates and overwrites the cache, so ErrorMessage read
        /// right after HasError matches it.
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                if (string.IsNullOrWhiteSpace(m_ErrorMessage) == false)
                {
                    return m_ErrorMessage;
                }
                else
                {
                    return m_ErrorMessage = ValidateInputValues();
                }
            }
        }

        public bool HasError
        {
            get
            {
                // Each read re-runs ValidateInputValues, which commits the focused cell through
                // FixValues, and stores the message in m_ErrorMessage.
                return string.IsNullOrWhiteSpace(m_ErrorMessage = ValidateInputValues()) == false;
            }
        }

        /// <summary>
        /// Re-validates through HasError, then focuses this panel, switches to the tab that holds
        /// m_ErrorCellName and puts the cursor on that cell; without an error nothing moves.
        /// </summary>
        public void FocusError()
        {
            if (HasError == false)
            {
                return;
            }

            base.Focus();
            base.Select();

            // Only the two TaxCalcMode cells can be error cells, one per tab, so each branch first
            // shows the tab that contains its table.
            if (m_ErrorCellName == CellName.MatchColumn.TaxCalcMode)
            {
                if (this.MainTabControl.SelectedTab == this.TabPageFee)
                {
                    this.MainTabControl.SelectedTab = this.TabPageMain;
                }

                this.MainTable.SetCellFocus(0, m_ErrorCellName);
            }
            else if (m_ErrorCellName == CellName.FeeColumn.TaxCalcMode)
            {
                if (this.MainTabControl.SelectedTab == this.TabPageMain)
                {
                    this.MainTabControl.SelectedTab = this.TabPageFee;
                }

                this.FeeTable.SetCellFocus(0, m_ErrorCellName);
            }
        }

        /// <summary>
        /// FixValues runs first so a value still being typed is counted. The Match check runs
        /// before the fee check and the first failure wins: when both modes are Unset, only the
        /// Match message and cell are recorded. An empty string means no error.
        /// </summary>
        private string ValidateInputValues()
        {
            //現在編集中の値変更を、決定処理へ反映。
            FixValues();

            if (GetTaxCalcModeCellValue(this.MainTable, CellName.MatchColumn.TaxCalcMode) == TaxCalcMode.Unset)
            {
                m_ErrorCellName = CellName.MatchColumn.TaxCalcMode;
                return "相手税計算モードを指定してください。";
            }

            if (GetTaxCalcModeCellValue(this.FeeTable, CellName.FeeColumn.TaxCalcMode) == TaxCalcMode.Unset)
            {
                m_ErrorCellName = CellName.FeeColumn.TaxCalcMode;
                return "手数料税計算モードを指定してください。";
            }

            return string.Empty;
        }
        #endregion 入力チェック

        #region 参照ダイアログ

        /// <summary>
        /// The order of the list does not matter: lookups pick by Type or by class, and each dialog
        /// type appears once.
        /// </summary>
        private IEnumerable<IRefDialog> CreateRefDialogs(IClientProcess clientProcess, IRelationalMaster relationalMaster)
        {
            List<IRefDialog> list = new List<IRefDialog>
            {
                InitializeKmkHojoRefDialog(clientProcess, relationalMaster),
                InitializeTaxClassRefDialog(clientProcess, relationalMaster),
                InitializeMgrRefDialog(clientProcess, relationalMaster),
                InitializeBuRefDialog(clientProcess, relationalMaster),
                InitializeRemRefDialog(clientProcess, relationalMaster),
            };

            return list;
        }

        /// <summary>
        /// Passes the new master to each dialog, with null for its second argument.
        /// </summary>
        private void UpdateRefDialogs(IRelationalMaster relationalMaster)
        {
            foreach (IRefDialog item in m_RefDialogs)
            {
                item.UpdateDisplayItems(relationalMaster, null);
            }
        }

        /// <summary>
        /// Each Initialize*RefDialog method builds one dialog and subscribes its
        /// ClosedByItemSelecting handler, which writes the pick into m_Target, repaints and may
        /// cache the next focus cell.
        /// </summary>
        private KmkHojoRefDialog InitializeKmkHojoRefDialog(IClientProcess clientProcess, IRelationalMaster relationalMaster)
        {
            KmkHojoRefDialog dialog = new KmkHojoRefDialog(clientProcess, relationalMaster, true);
            dialog.ClosedByItemSelecting += new RefDialogClosedEventHandler(KmkHojoRefDialog_ClosedByItemSelecting);
            return dialog;
        }

        private TaxClassRefDialog InitializeTaxClassRefDialog(IClientProcess clientProcess, IRelationalMaster relationalMaster)
        {
            TaxClassRefDialog dialog = new TaxClassRefDialog(clientProcess, relationalMaster, true);
            dialog.ClosedByItemSelecting += new RefDialogClosedEventHandler(TaxClassRefDialog_ClosedByItemSelecting);
            return dialog;
        }

        private MgrRefDialog InitializeMgrRefDialog(IClientProcess clientProcess, IRelationalMaster relationalMaster)
        {
            MgrRefDialog dialog = new MgrRefDialog(clientProcess, relationalMaster, true);
            dialog.ClosedByItemSelecting += new RefDialogClosedEventHandler(MgrRefDialog_ClosedByItemSelecting);
            return dialog;
        }

        private BuRefDialog InitializeBuRefDialog(IClientProcess clientProcess, IRelationalMaster relationalMaster)
        {
            BuRefDialog dialog = new BuRefDialog(clientProcess, relationalMaster, true);
            dialog.ClosedByItemSelecting += new RefDialogClosedEventHandler(BuRefDialog_ClosedByItemSelecting);
            return dialog;
        }

        private RemRefDialog InitializeRemRefDialog(IClientProcess clientProcess, IRelationalMaster relationalMaster)
        {
            // The Rem dialog is built without the third constructor argument the other four
            // receive.
            RemRefDialog dialog = new RemRefDialog(clientProcess, relationalMaster);
            dialog.ClosedByItemSelecting += new RefDialogClosedEventHandler(RemRefDialog_ClosedByItemSelecting);
            return dialog;
        }

        /// <summary>
        /// Shared ref-button handler: the cell name picks the dialog type and entity type, the
        /// matching dialog is shown with a condition built from the current cells, and afterwards
        /// any cell name cached by a closing handler gets focus.
        /// </summary>
        private void Table_ClickRefButton(object sender, CellEventArgs args)
        {
            // Both conversions throw for a cell name they do not map, such as the FeeType cell.
            RefDialgType type = ConvertToRefDialgType(args.CellName);
            EntityType entityType = ConvertToEntityType(args.CellName);

            // 引数に対応したダイアログを取得し、表示する
            IRefDialog dialog = m_RefDialogs.FirstOrDefault(target => target.Type == type);

            // With no dialog of that type in m_RefDialogs the click is ignored.
            if (dialog == null)
            {
                return;
            }

            dialog.ShowRefDialog(InitializeRefDialogCondition(type, entityType, args.CellName));

            // m_NextFocusCell is set by CacheNextFocus inside the closing handlers; focusing it
            // and then clearing it keeps a later click from reusing an old target. The Rem handler
            // caches nothing, so focus stays where it was.
            if (string.IsNullOrWhiteSpace(m_NextFocusCell) == false)
            {
                TormetoTable targetTable = GetTable(m_NextFocusCell);
                targetTable.SetCellFocus(targetTable.InputRow, m_NextFocusCell);
                m_NextFocusCell = null;
            }
        }

        /// <summary>
        /// Every Kmk, Hojo, Cyu and Sho code cell on either side shares the one KmkHojo dialog;
        /// unmapped names throw.
        /// </summary>
        private RefDialgType ConvertToRefDialgType(string cellName)
        {
            switch (cellName)
            {
                // 科目
                case CellName.MatchColumn.KmkCode:
                case CellName.FeeColumn.KmkCode:
                case CellName.MatchColumn.HojoCode:
                case CellName.FeeColumn.HojoCode:
                case CellName.MatchColumn.CyuCode:
                case CellName.FeeColumn.CyuCode:
                case CellName.MatchColumn.ShoCode:
                case CellName.FeeColumn.ShoCode:
                    return RefDialgType.KmkHojo;

                // 税区分
                case CellName.MatchColumn.TaxClassCode:
                case CellName.FeeColumn.TaxClassCode:
                    return RefDialgType.TaxClass;

                // 会計区分
                case CellName.MainColumn.MgrCode:
                    return RefDialgType.Mgr;

                // 事業
                case CellName.MainColumn.BuCode:
                case CellName.MatchColumn.BuCode:
                case CellName.FeeColumn.BuCode:
                    return RefDialgType.Bu;

                // 摘要
                case CellName.MainColumn.Summary:
                case CellName.FeeColumn.Summary:
                    return RefDialgType.Rem;

                default:
                    throw AccExceptionFactory.CreateInvalidOperationException("cellName");
            }
        }

        /// <summary>
        /// Splits the KmkHojo group into entity levels, which CreateKmkHojoRefDialogCondition and
        /// KmkHojoRefDialog_ClosedByItemSelecting switch on.
        /// </summary>
        private EntityType ConvertToEntityType(string cellName)
        {
            switch (cellName)
            {
                // 科目
                case CellName.MatchColumn.KmkCode:
                case CellName.FeeColumn.KmkCode:
                    return EntityType.Kmk;

                case CellName.MatchColumn.HojoCode:
                case CellName.FeeColumn.HojoCode:
                    return EntityType.Hojo;

                case CellName.MatchColumn.CyuCode:
                case CellName.FeeColumn.CyuCode:
                    return EntityType.Cyu;

                case CellName.MatchColumn.ShoCode:
                case CellName.FeeColumn.ShoCode:
                    return EntityType.Sho;

                // 税区分
                case CellName.MatchColumn.TaxClassCode:
                case CellName.FeeColumn.TaxClassCode:
                    return EntityType.TaxClass;

                // 会計区分
                case CellName.MainColumn.MgrCode:
                    return EntityType.Mgr;

                // 事業
                case CellName.MainColumn.BuCode:
                case CellName.MatchColumn.BuCode:
                case CellName.FeeColumn.BuCode:
                    return EntityType.Bu;

                // 摘要
                case CellName.MainColumn.Summary:
                case CellName.FeeColumn.Summary:
                    return EntityType.Rem;

                default:
                    throw AccExceptionFactory.CreateInvalidOperationException("cellName");
            }
        }

        /// <summary>
        /// Maps an input cell name to its table; name cells, caption cells, the FeeType cell and
        /// the other-column cells are not listed and throw.
        /// </summary>
        private TormetoTable GetTable(string cellName)
        {
            switch (cellName)
            {
                case CellName.MainColumn.MgrCode:
                case CellName.MainColumn.BuCode:
                case CellName.MainColumn.Summary:
                case CellName.MatchColumn.KmkCode:
                case CellName.MatchColumn.HojoCode:
                case CellName.MatchColumn.CyuCode:
                case CellName.MatchColumn.ShoCode:
                case CellName.MatchColumn.TaxCalcMode:
                case CellName.MatchColumn.TaxClassCode:
                case CellName.MatchColumn.BuCode:
                    return this.MainTable;

                case CellName.FeeColumn.KmkCode:
                case CellName.FeeColumn.HojoCode:
                case CellName.FeeColumn.CyuCode:
                case CellName.FeeColumn.ShoCode:
                case CellName.FeeColumn.TaxCalcMode:
                case CellName.FeeColumn.TaxClassCode:
                case CellName.FeeColumn.BuCode:
                case CellName.FeeColumn.Summary:
                    return this.FeeTable;

                default:
                    throw AccExceptionFactory.CreateInvalidOperationException("cellName");
            }
        }

        /// <summary>
        /// Builds the dialog's starting condition from the clicked cell's current text; TaxClass
        /// and Mgr need nothing more, Bu adds an Mgr id, and KmkHojo adds the parent codes.
        /// </summary>
        private RefDialogCondition InitializeRefDialogCondition(RefDialgType type, EntityType entityType, string cellName)
        {
            TormetoTable table = GetTable(cellName);

            switch (type)
            {
                case RefDialgType.KmkHojo:
                    return CreateKmkHojoRefDialogCondition(table, entityType, cellName);

                case RefDialgType.TaxClass:
                case RefDialgType.Mgr:
                    return CreateCommonRefDialogCondition(table, cellName);

                case RefDialgType.Bu:
                    return CreateBuRefDialogCondition(table, cellName);

                case RefDialgType.Rem:
                    // Rem receives the summary cell's current text as its starting value.
                    return new RemRefDialogCondition(ParentForm, ClTool.GetPopupLocation(this.MainTable.RefButton), GetCellValue(table, cellName));

                default:
                    throw AccExceptionFactory.CreateInvalidEnumException("type");
            }
        }

        private RefDialogCondition CreateCommonRefDialogCondition(TormetoTable table, string cellName)
        {
            return new RefDialogCondition(ParentForm, ClTool.GetPopupLocation(table.RefButton), GetCellValue(table, cellName));
        }

        /// <summary>
        /// On the Main tab the Mgr id comes from the MgrCode cell text; the Fee tab has no Mgr
        /// cell, so m_Target.MgrId is used; any other tab leaves 0.
        /// </summary>
        private RefDialogCondition CreateBuRefDialogCondition(TormetoTable table, string cellName)
        {
            int mgrId = 0;

            if (this.MainTabControl.SelectedTab == this.TabPageMain)
            {
                mgrId = m_RelationalMaster.GetMgr(GetCellValue(table, CellName.MainColumn.MgrCode), false)?.Id ?? 0;
            }
            else if (this.MainTabControl.SelectedTab == this.TabPageFee)
            {
                mgrId = m_Target.MgrId;
            }

            return new BuRefDialogCondition(ParentForm, ClTool.GetPopupLocation(this.MainTable.RefButton), GetCellValue(table, cellName), mgrId);
        }

        /// <summary>
        /// Passes the parent codes of the clicked level. Hojo or Cyu: the Kmk code of the same
        /// side. Sho: the Cyu code beside it and that Cyu's Kmk code, so ShoCodeFee leads to
        /// CyuCodeFee and then KmkCodeFee. Kmk: no parents.
        /// </summary>
        private RefDialogCondition CreateKmkHojoRefDialogCondition(TormetoTable table, EntityType entityType, string cellName)
        {
            string pairKmkCode = string.Empty;
            string pairCyuCode = string.Empty;

            switch (entityType)
            {
                case EntityType.Hojo:
                case EntityType.Cyu:
                    pairKmkCode = GetCellValue(table, CellName.GetPairKmkCodeCellName(cellName));
                    break;

                case EntityType.Sho:
                    string cyuCodeCellName = CellName.GetPairCyuCodeCellName(cellName);

                    pairCyuCode = GetCellValue(table, cyuCodeCellName);
                    pairKmkCode = GetCellValue(table, CellName.GetPairKmkCodeCellName(cyuCodeCellName));
                    break;

                case EntityType.Kmk:
                    break;

                default:
                    throw AccExceptionFactory.CreateInvalidEnumException("entityType");
            }

            // The Mgr id always comes from MainTable's Mgr code cell, also when a FeeTable cell
            // was clicked.
            int id = m_RelationalMaster.GetMgr(GetCellValue(this.MainTable, CellName.MainColumn.MgrCode), false)?.Id ?? 0;
            return new KmkHojoRefDialogCondition(ParentForm, ClTool.GetPopupLocation(this.MainTable.RefButton), GetCellValue(table, cellName), entityType, id, pairKmkCode, pairCyuCode);
        }

        /// <summary>
        /// Writes a Kmk, Hojo, Cyu or Sho pick into the side of m_Target that matches the selected
        /// tab, sets the levels above and below it, applies the tax rules, repaints and caches the
        /// next focus cell.
        /// </summary>
        private void KmkHojoRefDialog_ClosedByItemSelecting(object sender, RefDialogClosedEventArgs e)
        {
            BERefEntityEx entity = e.SelectedItem as BERefEntityEx;

            // When the selection is not a BERefEntityEx, an entity with only EntityType set is
            // built from the code cell being edited, so the switch below resets that level; when
            // no such cell is being edited, the null entity is passed to
            // ObjectNullValidator.ExecuteThrowException.
            if (entity == null)
            {
                if (this.MainTable.InputName == CellName.MatchColumn.KmkCode || this.FeeTable.InputName == CellName.FeeColumn.KmkCode)
                {
                    entity = new BERefEntityEx() { EntityType = EntityType.Kmk };
                }
                else if (this.MainTable.InputName == CellName.MatchColumn.HojoCode || this.FeeTable.InputName == CellName.FeeColumn.HojoCode)
                {
                    entity = new BERefEntityEx() { EntityType = EntityType.Hojo };
                }
                else if (this.MainTable.InputName == CellName.MatchColumn.CyuCode || this.FeeTable.InputName == CellName.FeeColumn.CyuCode)
                {
                    entity = new BERefEntityEx() { EntityType = EntityType.Cyu };
                }
                else if (this.MainTable.InputName == CellName.MatchColumn.ShoCode || this.FeeTable.InputName == CellName.FeeColumn.ShoCode)
                {
                    entity = new BERefEntityEx() { EntityType = EntityType.Sho };
                }
                else
                {
                    ObjectNullValidator.ExecuteThrowException(NullExceptionType.Other, entity);
                }
            }

            // The selected tab, not the clicked table, decides which side of m_Target is written.
            if (this.MainTabControl.SelectedTab == this.TabPageMain)
            {
                switch (entity.EntityType)
                {
                    case EntityType.Kmk:
                        // Picking a Kmk clears Hojo and Sho, since those were chosen under the
                        // previous Kmk.
                        BEKmk kmkDetail = m_RelationalMaster.GetKmk(entity.Id, false);
                        m_Target.MatchElements.KmkId = kmkDetail?.Id ?? 0;
                        m_Target.MatchElements.HojoId = 0;
                        m_Target.MatchElements.ShoId = 0;
                        break;

                    case EntityType.Hojo:
                    case EntityType.Cyu:
                        // Picking a Hojo or Cyu also sets the Kmk it belongs to through
                        // hojo.KmkId, and clears Sho.
                        BEHojoSimple hojo = m_RelationalMaster.GetHojo(entity.Id, false);
                        m_Target.MatchElements.HojoId = hojo?.Id ?? 0;

                        if (hojo != null)
                        {
                            BEKmk kmk = m_RelationalMaster.GetKmk(hojo.KmkId, false);
                            m_Target.MatchElements.KmkId = kmk?.Id ?? 0;
                        }

                        m_Target.MatchElements.ShoId = 0;
                        break;

                    case EntityType.Sho:
                        // Picking a Sho fills the whole chain: the Kmk from sho.KmkId and the Cyu
                        // from sho.CyuId.
                        BEHojoSimple sho = m_RelationalMaster.GetHojo(entity.Id, false);
                        m_Target.MatchElements.ShoId = sho?.Id ?? 0;

                        if (sho != null)
                        {
                            BEKmk kmk = m_RelationalMaster.GetKmk(sho.KmkId, false);
                            m_Target.MatchElements.KmkId = kmk?.Id ?? 0;

                            BEHojoSimple cyu = m_RelationalMaster.GetHojo(sho.CyuId, false);
                            m_Target.MatchElements.HojoId = cyu?.Id ?? 0;
                        }
                        break;

                    default:
                        throw AccExceptionFactory.CreateInvalidEnumException("EntityType");
                }

                // Same tax rules as in Table_ValidatingCell: no Kmk resets TaxClassId to 0 and
                // TaxCalcMode to Incomplete, and a Kmk without tax classes gets TaxClassId 1. This
                // lookup passes true as its second argument, where the others pass false.
                BEKmk matchkmk = m_RelationalMaster.GetKmk(m_Target.MatchElements.KmkId, true);

                if (matchkmk == null)
                {
                    m_Target.MatchElements.TaxClassId = 0;
                    m_Target.MatchElements.TaxCalcMode = TaxCalcMode.Incomplete;
                }
                else if (JournalCommonTools.GetTaxClassEnabled(matchkmk) == false)
                {
                    m_Target.MatchElements.TaxClassId = 1;
                }
            }
            else if (this.MainTabControl.SelectedTab == this.TabPageFee)
            {
                // The Fee tab repeats the same steps against FeeElements.
                switch (entity.EntityType)
                {
                    case EntityType.Kmk:
                        BEKmk kmkDetail = m_RelationalMaster.GetKmk(entity.Id, false);
                        m_Target.FeeElements.KmkId = kmkDetail?.Id ?? 0;
                        m_Target.FeeElements.HojoId = 0;
                        m_Target.FeeElements.ShoId = 0;
                        break;

                    case EntityType.Hojo:
                    case EntityType.Cyu:
                        BEHojoSimple hojo = m_RelationalMaster.GetHojo(entity.Id, false);
                        m_Target.FeeElements.HojoId = hojo?.Id ?? 0;

                        if (hojo != null)
                        {
                            BEKmk kmk = m_RelationalMaster.GetKmk(hojo.KmkId, false);
                            m_Target.FeeElements.KmkId = kmk?.Id ?? 0;
                        }

                        m_Target.FeeElements.ShoId = 0;
                        break;

                    case EntityType.Sho:
                        BEHojoSimple sho = m_RelationalMaster.GetHojo(entity.Id, false);
                        m_Target.FeeElements.ShoId = sho?.Id ?? 0;

                        if (sho != null)
                        {
                            BEKmk kmk = m_RelationalMaster.GetKmk(sho.KmkId, false);
                            m_Target.FeeElements.KmkId = kmk?.Id ?? 0;

                            BEHojoSimple cyu = m_RelationalMaster.GetHojo(sho.CyuId, false);
                            m_Target.FeeElements.HojoId = cyu?.Id ?? 0;
                        }
                        break;

                    default:
                        throw AccExceptionFactory.CreateInvalidEnumException("EntityType");
                }

                BEKmk feeKmk = m_RelationalMaster.GetKmk(m_Target.FeeElements.KmkId, true);

                if (feeKmk == null)
                {
                    m_Target.FeeElements.TaxClassId = 0;
                    m_Target.FeeElements.TaxCalcMode = TaxCalcMode.Incomplete;
                }
                else if (JournalCommonTools.GetTaxClassEnabled(feeKmk) == false)
                {
                    m_Target.FeeElements.TaxClassId = 1;
                }
            }

            // Repainting comes before CacheNextFocusForKmk because CacheNextFocus checks Enabled,
            // which RefreshView recomputes for the new selection.
            RefreshView();

            CacheNextFocusForKmk(entity);
        }

        /// <summary>
        /// Chooses the cell after which focus moves: after the Sho code cell when the KmkHojo
        /// dialog is in tree mode or the entity Id is 0, otherwise after the deepest level now set
        /// on the current side, checking Sho, then Hojo or Cyu, then Kmk.
        /// </summary>
        private void CacheNextFocusForKmk(BERefEntityEx entityEx)
        {
            string nextFocusCell = string.Empty;

            if (((KmkHojoRefDialog)m_RefDialogs.First(dialog => dialog is KmkHojoRefDialog)).IsTree || entityEx.Id == 0)
            {
                nextFocusCell = this.MainTabControl.SelectedTab == this.TabPageMain ? CellName.MatchColumn.ShoCode : CellName.FeeColumn.ShoCode;
            }
            else if (this.MainTabControl.SelectedTab == this.TabPageMain)
            {
                if (m_Target.MatchElements.ShoId != 0)
                {
                    nextFocusCell = CellName.MatchColumn.ShoCode;
                }
                else if (m_Target.MatchElements.HojoId != 0)
                {
                    // For a stored Hojo, its HojoType picks the Hojo or the Cyu code cell, since
                    // both share one row.
                    nextFocusCell =
                        m_RelationalMaster.GetHojo(m_Target.MatchElements.HojoId, false).HojoType == HojoType.Hojo ?
                        CellName.MatchColumn.HojoCode :
                        CellName.MatchColumn.CyuCode;
                }
                else if (m_Target.MatchElements.KmkId != 0)
                {
                    nextFocusCell = CellName.MatchColumn.KmkCode;
                }
            }
            else if (this.MainTabControl.SelectedTab == this.TabPageFee)
            {
                if (m_Target.FeeElements.ShoId != 0)
                {
                    nextFocusCell = CellName.FeeColumn.ShoCode;
                }
                else if (m_Target.FeeElements.HojoId != 0)
                {
                    nextFocusCell =
                        m_RelationalMaster.GetHojo(m_Target.FeeElements.HojoId, false).HojoType == HojoType.Hojo ?
                        CellName.FeeColumn.HojoCode :
                        CellName.FeeColumn.CyuCode;
                }
                else if (m_Target.FeeElements.KmkId != 0)
                {
                    nextFocusCell = CellName.FeeColumn.KmkCode;
                }
            }

            // CacheNextFocus then picks the first enabled tab-stop cell after the chosen name.
            CacheNextFocus(nextFocusCell);
        }

        /// <summary>
        /// A pick that is not a BETaxClass stores 0. Focus then moves on from the cell being edited
        /// in the selected tab's table.
        /// </summary>
        private void TaxClassRefDialog_ClosedByItemSelecting(object sender, RefDialogClosedEventArgs e)
        {
            if (this.MainTabControl.SelectedTab == this.TabPageMain)
            {
                m_Target.MatchElements.TaxClassId = (e.SelectedItem as BETaxClass)?.Id ?? 0;
            }
            else if (this.MainTabControl.SelectedTab == this.TabPageFee)
            {
                m_Target.FeeElements.TaxClassId = (e.SelectedItem as BETaxClass)?.Id ?? 0;
            }

            RefreshView();

            CacheNextFocus(GetSelectedTable().InputName);
        }

        /// <summary>
        /// Only the Main tab has an Mgr cell; a pick there also clears all three Bu ids, as MgrCode
        /// validation does, because Bu lookups are keyed by MgrId.
        /// </summary>
        private void MgrRefDialog_ClosedByItemSelecting(object sender, RefDialogClosedEventArgs e)
        {
            if (this.MainTabControl.SelectedTab == this.TabPageMain)
            {
                m_Target.MgrId = (e.SelectedItem as BEMgr)?.Id ?? 0;
                m_Target.MainBuId = 0;
                m_Target.MatchElements.BuId = 0;
                m_Target.FeeElements.BuId = 0;
            }

            RefreshView();

            CacheNextFocus(this.MainTable.InputName);
        }

        /// <summary>
        /// On the Main tab the cell being edited decides between MainBuId and the Match BuId; on
        /// the Fee tab only FeeElements.BuId exists. The Bu record is taken from BEBuEx.Target.
        /// </summary>
        private void BuRefDialog_ClosedByItemSelecting(object sender, RefDialogClosedEventArgs e)
        {
            BEBuEx buEx = e.SelectedItem as BEBuEx;

            if (this.MainTabControl.SelectedTab == this.TabPageMain)
            {
                if (this.MainTable.InputName == CellName.MainColumn.BuCode)
                {
                    m_Target.MainBuId = (buEx?.Target as BEBu)?.Id ?? 0;
                }
                else if (this.MainTable.InputName == CellName.MatchColumn.BuCode)
                {
                    m_Target.MatchElements.BuId = (buEx?.Target as BEBu)?.Id ?? 0;
                }
            }
            else if (this.MainTabControl.SelectedTab == this.TabPageFee)
            {
                m_Target.FeeElements.BuId = (buEx?.Target as BEBu)?.Id ?? 0;
            }

            RefreshView();

            CacheNextFocus(GetSelectedTable().InputName);
        }

        /// <summary>
        /// The summary becomes the result of ClTool.AdjastRemText for the input cell state and the
        /// selected Rem name, or an empty name for any other selection; no next-focus cell is
        /// cached, so focus stays in the summary cell.
        /// </summary>
        private void RemRefDialog_ClosedByItemSelecting(object sender, RefDialogClosedEventArgs e)
        {
            if (this.MainTabControl.SelectedTab == this.TabPageMain)
            {
                m_Target.SummaryText =
                    ClTool.AdjastRemText(this.MainTable.GetInputCellState(), (e.SelectedItem as BERem)?.Name ?? string.Empty);
            }
            else if (this.MainTabControl.SelectedTab == this.TabPageFee)
            {
                m_Target.FeeSummaryText =
                    ClTool.AdjastRemText(this.FeeTable.GetInputCellState(), (e.SelectedItem as BERem)?.Name ?? string.Empty);
            }

            RefreshView();
        }

        /// <summary>
        /// Any tab other than TabPageMain maps to FeeTable.
        /// </summary>
        private TormetoTable GetSelectedTable()
        {
            if (this.MainTabControl.SelectedTab == this.TabPageMain)
            {
                return this.MainTable;
            }

            return this.FeeTable;
        }

        /// <summary>
        /// <para>参照ダイアログ選択後に、フォーカスを遷移させるセル名を選択する</para>
        /// <para>キャンセルした場合は、フォーカスを遷移させない（そのままにする）</para>
        /// </summary>
        private void CacheNextFocus(string curCellName)
        {
            // Walks every cell of every body column in order; the flag turns true at the cell
            // named curCellName, and the first later cell that is both TabStop and Enabled is
            // cached. The named cell itself is never chosen because the flag is tested before it
            // is set. When no such cell follows, m_NextFocusCell is left unchanged.
            TormetoTable targetTable = GetTable(curCellName);
            bool flag = false;

            foreach (TormetoColumn tormetoColumn in targetTable.BodyColumns)
            {
                foreach (TormetoCell tormetoCell in tormetoColumn.Cells)
                {
                    if (flag == false || tormetoCell.TabStop == false || tormetoCell.Enabled == false)
                    {
                        flag = flag || tormetoCell.Name == curCellName;
                    }
                    else
                    {
                        m_NextFocusCell = tormetoCell.Name;
                        return;
                    }
                }
            }
        }
        #endregion 参照ダイアログ

        #region 手数料区分

        /// <summary>
        /// Built on first read from m_RelationalMaster.FeeClasses and cached; CreateFeeTable inside
        /// Initialize triggers the first build, after the master has been stored.
        /// </summary>
        private FeeTypeSelectItem[] FeeTypeSelectItemCollection
        {
            get
            {
                if (m_FeeTypeSelectItemCollection == null)
                {
                    UpdateFeeTypeSelectItemCollection(m_RelationalMaster.FeeClasses);
                }

                return m_FeeTypeSelectItemCollection;
            }
        }

        /// <summary>
        /// Null until first read; only UpdateFeeTypeSelectItemCollection assigns it.
        /// </summary>
        private FeeTypeSelectItem[] m_FeeTypeSelectItemCollection;

        /// <summary>
        /// Opens the fee class editor with the panel's ParentForm as owner, stores its list back
        /// into the relational master, then reconciles m_Target and refreshes the dropdown.
        /// </summary>
        private void FeeTable_ClickButtonCell(object sender, CellEventArgs args)
        {
            using (var controller = new EditFeeClassController(m_ClientInfo, m_RelationalMaster.FeeClasses))
            {
                controller.ShowDialog(ParentForm);
                // The edited list is copied into the master before the using block disposes the
                // controller.
                m_RelationalMaster.SetFeeClasses(controller.BEFeeClassList);
            }

            // If the selected fee class is no longer in the master, the fee type falls back to
            // None with FeeId 0 before the repaint, so m_Target no longer refers to a class that
            // is gone.
            if (m_Target.FeeElements.SelectedFeeType == FeeType.FeeClass
                && m_RelationalMaster.FeeClasses.Any(feeClass => feeClass.Id == m_Target.FeeElements.FeeId) == false)
            {
                // 選択中の手数料区分インスタンスが削除されていたら、入力データを初期化する
                m_Target.FeeElements.SelectedFeeType = FeeType.None;
                m_Target.FeeElements.FeeId = 0;
            }

            // The list is rebuilt and handed to the FeeType cell, which otherwise would keep the
            // array it got in CreateFeeTypeBodyCell.
            UpdateFeeTypeSelectItemCollection(m_RelationalMaster.FeeClasses);
            this.FeeTable.BodyColumns.GetCell(CellName.FeeColumn.FeeType).SelectItems = FeeTypeSelectItemCollection;
            RefreshView();
        }

        /// <summary>
        /// Puts None and FixedFee first, then one entry per fee class numbered from 2 in
        /// enumeration order. With classes A and B the list shows the None and FixedFee entries as
        /// 0 and 1, then 2:A and 3:B.
        /// </summary>
        private void UpdateFeeTypeSelectItemCollection(IEnumerable<BEFeeClass> feeClasses)
        {
            List<FeeTypeSelectItem> itemList = new List<FeeTypeSelectItem>(
                new FeeTypeSelectItem[] { new FeeTypeSelectItem(FeeType.None), new FeeTypeSelectItem(FeeType.FixedFee) });

            // itemCount is captured by the lambda and post-incremented, and AddRange enumerates
            // the Select at once, so the indexes are handed out in order.
            int itemCount = itemList.Count;
            itemList.AddRange(feeClasses.Select(feeClass => new FeeTypeSelectItem(feeClass, itemCount++)));

            m_FeeTypeSelectItemCollection = itemList.ToArray();
        }
        #endregion 手数料区分

        #region コンポーネント デザイナーで生成されたコード

        /// <summary>
        /// Holds the reference dialogs that Initialize adds; it stays null until the constructor
        /// makes a Container.
        /// </summary>
        private IContainer components = null;
        private TormetoTabControl MainTabControl;
        private TabPage TabPageMain;
        private TormetoTable MainTable;
        private TabPage TabPageFee;
        private TormetoTable FeeTable;
        private TormetoLabel MainLabel;
        private TormetoLabel FeeLabel;

        /// <summary>
        /// Disposing the container disposes each reference dialog added by Initialize.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires both tables to Table_ClickRefButton, Table_ValidatingCell and Table_Leave, and
        /// FeeTable also to FeeTable_CellValueChanged and FeeTable_ClickButtonCell; PreEnter is
        /// wired in the constructor. The BodyTextHeight of 6 set here is replaced by
        /// InitializeTable, and FeeTable's HeadTextHeight of 0 is why AdjustSize adds no head
        /// height for it.
        /// </summary>
        private void InitializeComponent()
        {
            this.MainTabControl = new TormetoTabControl();
            this.TabPageMain = new TabPage();
            this.MainTable = new TormetoTable();
            this.MainLabel = new TormetoLabel();
            this.TabPageFee = new TabPage();
            this.FeeTable = new TormetoTable();
            this.FeeLabel = new TormetoLabel();
            this.MainTabControl.SuspendLayout();
            this.TabPageMain.SuspendLayout();
            this.TabPageFee.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainTabControl
            // 
            this.MainTabControl.Controls.Add(this.TabPageMain);
            this.MainTabControl.Controls.Add(this.TabPageFee);
            this.MainTabControl.Location = new Point(0, 0);
            this.MainTabControl.Name = "MainTabControl";
            this.MainTabControl.SelectedIndex = 0;
            this.MainTabControl.Size = new Size(800, 250);
            this.MainTabControl.TabIndex = 0;
            // 
            // TabPageMain
            // 
            this.TabPageMain.Controls.Add(this.MainTable);
            this.TabPageMain.Controls.Add(this.MainLabel);
            this.TabPageMain.Location = new Point(4, 22);
            this.TabPageMain.Name = "TabPageMain";
            this.TabPageMain.Padding = new Padding(3);
            this.TabPageMain.Size = new Size(792, 224);
            this.TabPageMain.TabIndex = 0;
            this.TabPageMain.Text = "取引仕訳";
            this.TabPageMain.UseVisualStyleBackColor = true;
            // 
            // MainTable
            // 
            this.MainTable.BodyRowCount = 1;
            this.MainTable.BodyTextHeight = 6F;
            this.MainTable.ContextMenu = null;
            this.MainTable.Dock = DockStyle.Fill;
            this.MainTable.HeadContextMenu = null;
            this.MainTable.ImeMode = ImeMode.Disable;
            this.MainTable.Location = new Point(3, 23);
            this.MainTable.Margin = new Padding(0, 1, 0, 0);
            this.MainTable.Name = "MainTable";
            this.MainTable.SelectedMultiArea = new Rectangle[0];
            this.MainTable.Size = new Size(786, 198);
            this.MainTable.TabIndex = 1;
            this.MainTable.ClickRefButton += new CellEventHandler(this.Table_ClickRefButton);
            this.MainTable.ValidatingCell += new CancelCellEventHandler(this.Table_ValidatingCell);
            this.MainTable.Leave += new EventHandler(this.Table_Leave);
            // 
            // MainLabel
            // 
            this.MainLabel.Dock = DockStyle.Top;
            this.MainLabel.Location = new Point(3, 3);
            this.MainLabel.Name = "MainLabel";
            this.MainLabel.Size = new Size(120, 20);
            this.MainLabel.TabIndex = 0;
            this.MainLabel.Text = "仕訳設定項目(&I):";
            // 
            // TabPageFee
            // 
            this.TabPageFee.Controls.Add(this.FeeTable);
            this.TabPageFee.Controls.Add(this.FeeLabel);
            this.TabPageFee.Location = new Point(4, 22);
            this.TabPageFee.Name = "TabPageFee";
            this.TabPageFee.Padding = new Padding(3);
            this.TabPageFee.Size = new Size(792, 224);
            this.TabPageFee.TabIndex = 1;
            this.TabPageFee.Text = "手数料仕訳";
            this.TabPageFee.UseVisualStyleBackColor = true;
            // 
            // FeeTable
            // 
            this.FeeTable.BodyRowCount = 1;
            this.FeeTable.BodyTextHeight = 6F;
            this.FeeTable.ButtonCellClickOnReturn = true;
            this.FeeTable.ContextMenu = null;
            this.FeeTable.Dock = DockStyle.Fill;
            this.FeeTable.HeadContextMenu = null;
            this.FeeTable.HeadTextHeight = 0F;
            this.FeeTable.ImeMode = ImeMode.Disable;
            this.FeeTable.Location = new Point(3, 23);
            this.FeeTable.Margin = new Padding(12);
            this.FeeTable.Name = "FeeTable";
            this.FeeTable.SelectedMultiArea = new Rectangle[0];
            this.FeeTable.Size = new Size(786, 198);
            this.FeeTable.TabIndex = 3;
            this.FeeTable.ClickRefButton += new CellEventHandler(this.Table_ClickRefButton);
            this.FeeTable.ValidatingCell += new CancelCellEventHandler(this.Table_ValidatingCell);
            this.FeeTable.CellValueChanged += new EditingCellEventHandler(this.FeeTable_CellValueChanged);
            this.FeeTable.ClickButtonCell += new CellEventHandler(this.FeeTable_ClickButtonCell);
            this.FeeTable.Leave += new EventHandler(this.Table_Leave);
            // 
            // FeeLabel
            // 
            this.FeeLabel.Dock = DockStyle.Top;
            this.FeeLabel.Location = new Point(3, 3);
            this.FeeLabel.Name = "FeeLabel";
            this.FeeLabel.Size = new Size(120, 20);
            this.FeeLabel.TabIndex = 2;
            this.FeeLabel.Text = "仕訳設定項目(&I):";
            // 
            // PatternJournalElementsPanel
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.MainTabControl);
            this.Name = "PatternJournalElementsPanel";
            this.Size = new Size(800, 250);
            this.MainTabControl.ResumeLayout(false);
            this.TabPageMain.ResumeLayout(false);
            this.TabPageFee.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion コンポーネント デザイナーで生成されたコード

        #region クラス定義
        #region FixCellText

        /// <summary>
        /// Display texts for fixed cells; Mgr and Bu are static readonly because they come from
        /// TermTool members rather than constants.
        /// </summary>
        private static class FixCellText
        {
            public const string Blank = "";
            public const string Main = "口　座";
            public const string Match = "相　手";
            public const string Kmk = "主科目";
            public const string Hojo = "補助・中科目";
            public const string Sho = "小科目";
            public const string TaxClass = "税区分";
            public const string TaxClacMode = "税計算";
            public const string Summary = "摘要";
            public const string FeeType = "手数料区分";
            public const string FixedFeeValue = "定額料金";
            public const string EditButton = "編集...";
            public const string RelationalSetting = "（口座の連携設定に従う）";
            public static readonly string Mgr = TermTool.会計区分;
            public static readonly string Bu = TermTool.事業;
        }
        #endregion FixCellText

        #region CellName

        /// <summary>
        /// Cell names grouped per column; the suffixes keep the names distinct, so
        /// Table_ValidatingCell, GetTable and the converters can switch on a name without being
        /// told its table.
        /// </summary>
        private static class CellName
        {
            /// <summary>
            /// Caption names serve both caption columns; the Main and Fee caption cells share names
            /// but live in different tables.
            /// </summary>
            public static class CaptionColumn
            {
                /// <summary>
                /// 主科目見出しセル
                /// </summary>
                public const string Kmk = "KmkCaption";

                /// <summary>
                /// 補助科目見出しセル
                /// </summary>
                public const string Hojo = "HojoCaption";

                /// <summary>
                /// 小科目見出しセル
                /// </summary>
                public const string Sho = "ShoCaption";

                /// <summary>
                /// 税区分見出しセル
                /// </summary>
                public const string TaxClass = "TaxClassCaption";

                /// <summary>
                /// 税計算見出しセル
                /// </summary>
                public const string TaxCalcMode = "TaxCalcModeCaption";

                /// <summary>
                /// 会計区分見出しセル
                /// </summary>
                public const string Mgr = "MgrCaption";

                /// <summary>
                /// 事業見出しセル
                /// </summary>
                public const string Bu = "BuCaption";

                /// <summary>
                /// 摘要見出しセル
                /// </summary>
                public const string Summary = "SummaryCaption";

                /// <summary>
                /// 手数料区分見出しセル
                /// </summary>
                public const string FeeType = "FeeTypeCaption";

                /// <summary>
                /// 定額料金見出しセル
                /// </summary>
                public const string FixedFeeValue = "FixedFeeValueCaption";
            }

            /// <summary>
            /// 手数料区分のセル
            /// </summary>
            public static class FeeColumn
            {
                /// <summary>
                /// 手数料区分セル
                /// </summary>
                public const string FeeType = "FeeTypeFee";

                /// <summary>
                /// 手数料主科目コードセル
                /// </summary>
                public const string KmkCode = "KmkCodeFee";

                /// <summary>
                /// 手数料主科目名称セル
                /// </summary>
                public const string KmkText = "KmkTextFee";

                /// <summary>
                /// 手数料補助科目コードセル
                /// </summary>
                public const string HojoCode = "HojoCodeFee";

                /// <summary>
                /// 手数料補助科目名称セル
                /// </summary>
                public const string HojoText = "HojoTextFee";

                /// <summary>
                /// 手数料中科目コードセル
                /// </summary>
                public const string CyuCode = "CyuCodeFee";

                /// <summary>
                /// 手数料小科目コードセル
                /// </summary>
                public const string ShoCode = "ShoCodeFee";

                /// <summary>
                /// 手数料小科目名称セル
                /// </summary>
                public const string ShoText = "ShoTextFee";

                /// <summary>
                /// 手数料税区分コードセル
                /// </summary>
                public const string TaxClassCode = "TaxClassCodeFee";

                /// <summary>
                /// 手数料税区分名称セル
                /// </summary>
                public const string TaxClassText = "TaxClassTextFee";

                /// <summary>
                /// 手数料税計算モードセル
                /// </summary>
                public const string TaxCalcMode = "TaxCalcModeFee";

                /// <summary>
                /// 手数料事業コードセル
                /// </summary>
                public const string BuCode = "BuCodeFee";

                /// <summary>
                /// 手数料事業名称セル
                /// </summary>
                public const string BuText = "BuTextFee";

                /// <summary>
                /// 摘要セル
                /// </summary>
                public const string Summary = "SummaryFee";
            }

            /// <summary>
            /// 口座のセル
            /// </summary>
            public static class MainColumn
            {
                /// <summary>
                /// 口座主科目コードセル
                /// </summary>
                public const string Kmk = "KmkMain";

                /// <summary>
                /// 口座補助科目コードセル
                /// </summary>
                public const string Hojo = "HojoMain";

                /// <summary>
                /// 口座小科目コードセル
                /// </summary>
                public const string Sho = "ShoMain";

                /// <summary>
                /// 口座税区分コードセル
                /// </summary>
                public const string TaxClass = "TaxClassMain";

                /// <summary>
                /// 口座税計算モードセル
                /// </summary>
                public const string TaxCalcMode = "TaxCalcModeMain";

                /// <summary>
                /// 口座会計区分コードセル
                /// </summary>
                public const string MgrCode = "MgrCodeMain";

                /// <summary>
                /// 口座会計区分名称セル
                /// </summary>
                public const string MgrText = "MgrTextMain";

                /// <summary>
                /// 口座事業コードセル
                /// </summary>
                public const string BuCode = "BuCodeMain";

                /// <summary>
                /// 口座事業名称セル
                /// </summary>
                public const string BuText = "BuTextMain";

                /// <summary>
                /// 摘要セル
                /// </summary>
                public const string Summary = "SummaryMain";
            }

            /// <summary>
            /// 相手のセル
            /// </summary>
            public static class MatchColumn
            {
                /// <summary>
                /// 相手主科目コードセル
                /// </summary>
                public const string KmkCode = "KmkCodeMatch";

                /// <summary>
                /// 相手主科目名称セル
                /// </summary>
                public const string KmkText = "KmkTextMatch";

                /// <summary>
                /// 相手補助科目コードセル
                /// </summary>
                public const string HojoCode = "HojoCodeMatch";

                /// <summary>
                /// 相手補助科目名称セル
                /// </summary>
                public const string HojoText = "HojoTextMatch";

                /// <summary>
                /// 相手中科目コードセル
                /// </summary>
                public const string CyuCode = "CyuCodeMatch";

                /// <summary>
                /// 相手小科目コードセル
                /// </summary>
                public const string ShoCode = "ShoCodeMatch";

                /// <summary>
                /// 相手小科目名称セル
                /// </summary>
                public const string ShoText = "ShoTextMatch";

                /// <summary>
                /// 相手税区分コードセル
                /// </summary>
                public const string TaxClassCode = "TaxClassCodeMatch";

                /// <summary>
                /// 相手税区分名称セル
                /// </summary>
                public const string TaxClassText = "TaxClassTextMatch";

                /// <summary>
                /// 相手税計算モードセル
                /// </summary>
                public const string TaxCalcMode = "TaxCalcModeMatch";

                /// <summary>
                /// 相手事業コードセル
                /// </summary>
                public const string BuCode = "BuCodeMatch";

                /// <summary>
                /// 相手事業名称セル
                /// </summary>
                public const string BuText = "BuTextMatch";
            }

            /// <summary>
            /// その他のセル
            /// </summary>
            public static class OtherColumn
            {
                /// <summary>
                /// 編集ボタンセル
                /// </summary>
                public const string EditButton = "EditButtonOther";

                /// <summary>
                /// 定額セル
                /// </summary>
                public const string FixedFeeValue = "FixedFeeValueOther";
            }

            /// <summary>
            /// Maps a Hojo or Cyu code cell to the Kmk code cell on the same side; any other name
            /// throws.
            /// </summary>
            public static string GetPairKmkCodeCellName(string hojoCodeCellName)
            {
                switch (hojoCodeCellName)
                {
                    case MatchColumn.HojoCode:
                    case MatchColumn.CyuCode:
                        return MatchColumn.KmkCode;

                    case FeeColumn.HojoCode:
                    case FeeColumn.CyuCode:
                        return FeeColumn.KmkCode;

                    default:
                        throw AccExceptionFactory.CreateInvalidOperationException("hojoCodeCellName");
                }
            }

            /// <summary>
            /// Maps a Sho code cell to the Cyu code cell on the same side;
            /// CreateKmkHojoRefDialogCondition chains it with GetPairKmkCodeCellName to reach the
            /// Kmk.
            /// </summary>
            public static string GetPairCyuCodeCellName(string shoCodeCellName)
            {
                switch (shoCodeCellName)
                {
                    case MatchColumn.ShoCode:
                        return MatchColumn.CyuCode;

                    case FeeColumn.ShoCode:
                        return FeeColumn.CyuCode;

                    default:
                        throw AccExceptionFactory.CreateInvalidOperationException("shoCodeCellName");
                }
            }
        }
        #endregion CellName

        #region CellWidth

        /// <summary>
        ///  口座の入力欄と相手の入力欄を作成する際に取得する
        /// </summary>
        private class CellWidth
        {
            #region 定数

            /// <summary>
            /// Margin is added to the text width and to the fee type width, CodeCellMargin to the
            /// widest code length.
            /// </summary>
            private const int Margin = 4;
            private const int CodeCellMargin = 2;

            /// <summary>
            /// 見出し欄の幅
            /// </summary>
            public const int Caption = 15;

            /// <summary>
            /// その他見出し欄の幅
            /// </summary>
            public const int OtherCaption = 10;

            /// <summary>
            /// Lower bound for CodeAndTextCellWidth before Margin, so a code-and-text cell is at
            /// least 24 + 4 = 28 wide.
            /// </summary>
            private const int FeeType = 24;
            #endregion 定数

            /// <summary>
            /// Throws for a null comp; each width is derived from it lazily on first read.
            /// </summary>
            public CellWidth(BEComp comp)
            {
                if (comp == null)
                {
                    throw AccExceptionFactory.CreateArgumentNullException("comp");
                }

                Comp = comp;
            }

            #region 自動実装プロパティ

            /// <summary>
            /// Read only by the width calculations below.
            /// </summary>
            private BEComp Comp { get; }

            /// <summary>
            /// 0 marks not yet computed; the computed width includes 3 in its maximum, so it is at
            /// least 3 + 2 = 5 and never 0 once set.
            /// </summary>
            private int m_CodeCellWidth = 0;
            #endregion 自動実装プロパティ

            #region プロパティ

            /// <summary>
            /// コードセルの幅
            /// </summary>
            public int CodeCellWidth
            {
                get
                {
                    if (m_CodeCellWidth == 0)
                    {
                        m_CodeCellWidth = GetCodeCellWidth();
                    }

                    return m_CodeCellWidth;
                }
            }

            /// <summary>
            /// テキスト部分の幅
            /// </summary>
            public int TextCellWidth
            {
                get
                {
                    // Example: CodeAndTextCellWidth 52 and CodeCellWidth 8 give a text width of
                    // 44.
                    return CodeAndTextCellWidth - CodeCellWidth;
                }
            }

            /// <summary>
            /// Same 0-means-unset cache; the computed value is at least 28 from the FeeType bound.
            /// </summary>
            private int m_CodeAndTextCellWidth = 0;

            /// <summary>
            /// コードとテキストの幅
            /// </summary>
            public int CodeAndTextCellWidth
            {
                get
                {
                    if (m_CodeAndTextCellWidth == 0)
                    {
                        m_CodeAndTextCellWidth = GetCodeAndTextCellWidth();
                    }

                    return m_CodeAndTextCellWidth;
                }
            }
            #endregion プロパティ

            #region メソッド

            /// <summary>
            /// 各コードの最大桁数にマージンを加えた幅を取得する
            /// </summary>
            /// <returns>コードセルの幅</returns>
            private int GetCodeCellWidth()
            {
                // Takes the widest of the Kmk, Hojo, Cyu and Sho code lengths, 3, and the Bu
                // length when Bu rows show, then adds 2. Example: lengths 6, 4, 4, 4, 3 and Bu 5
                // give 6 + 2 = 8.
                int[] widths = new int[]
                {
                    Comp.KmkCodeLength,
                    Comp.HojoCodeLength,
                    Comp.CyuCodeLength,
                    Comp.ShoCodeLength,
                    3,
                    PatternJournalElementsPanel.DisplaysBuRow(Comp) ? Comp.BuCodeLength : 0
                };

                return widths.Max() + CodeCellMargin;
            }

            /// <summary>
            /// 名称テキストの表示幅の最大値にマージンを加えた幅を取得する
            /// </summary>
            /// <returns>最大幅</returns>
            private int GetTempTextCellWidth()
            {
                // With Bu rows the largest entry is 40, giving 40 + 4 = 44; without them it is 14,
                // giving 18.
                int[] widths = new int[]
                {
                    14,
                    14,
                    14,
                    PatternJournalElementsPanel.DisplaysBuRow(Comp) ? 40 : 0
                };

                return widths.Max() + Margin;
            }

            /// <summary>
            /// コードとテキストを合わせたセルの幅を取得する
            /// </summary>
            private int GetCodeAndTextCellWidth()
            {
                // The larger of code plus text and FeeType plus Margin. Example: 8 + 44 = 52 beats
                // 28; with no Bu rows and a code width of 5, 5 + 18 = 23 loses to 28.
                return new int[] { CodeCellWidth + GetTempTextCellWidth(), CellWidth.FeeType + Margin }.Max();
            }
            #endregion メソッド
        }
        #endregion CellWidth

        #region TaxCalcModeSelectItem

        /// <summary>
        /// Dropdown entry wrapping one TaxCalcMode; instances compare by value, so
        /// ReflectTaxCalcMode can write a new item that matches the list entry.
        /// </summary>
        private class TaxCalcModeSelectItem
        {
            public TaxCalcModeSelectItem(TaxCalcMode taxCalcMode)
            {
                this.Target = taxCalcMode;
            }

            public TaxCalcMode Target { get; }

            /// <summary>
            /// Shows a fixed number prefix and the enum's display text from TermTool; any Target
            /// outside the three listed modes throws here.
            /// </summary>
            public override string ToString()
            {
                switch (this.Target)
                {
                    case TaxCalcMode.Incomplete:
                        return "0:" + TermTool.GetEnumFieldText(Target);
                    case TaxCalcMode.Excluded:
                        return "1:" + TermTool.GetEnumFieldText(Target);
                    case TaxCalcMode.Included:
                        return "2:" + TermTool.GetEnumFieldText(Target);
                    default:
                        throw AccExceptionFactory.CreateInvalidEnumException("Target");
                }
            }

            /// <summary>
            /// Equal when the other object is also a TaxCalcModeSelectItem with the same Target.
            /// </summary>
            public override bool Equals(object obj)
            {
                TaxCalcModeSelectItem other = obj as TaxCalcModeSelectItem;

                if (other == null)
                {
                    return false;
                }

                return this.Target == other.Target;
            }

            /// <summary>
            /// Combines the type's hash with Target's, so equal items hash alike.
            /// </summary>
            public override int GetHashCode()
            {
                return this.GetType().GetHashCode() ^ this.Target.GetHashCode();
            }
        }
        #endregion TaxCalcModeSelectItem

        #region 手数料区分

        /// <summary>
        /// Dropdown entry for a fee type; a FeeClass entry also carries its BEFeeClass and its list
        /// index.
        /// </summary>
        private class FeeTypeSelectItem
        {
            private int m_Index = 0;

            /// <summary>
            /// Only for None and FixedFee; FeeType.FeeClass throws here and must use the other
            /// constructor, which supplies the class.
            /// </summary>
            public FeeTypeSelectItem(FeeType feeType)
            {
                if (feeType == FeeType.FeeClass)
                {
                    throw AccExceptionFactory.CreateArgumentException("feeType");
                }

                this.FeeType = feeType;
            }

            /// <summary>
            /// index is the number shown before the name, given by
            /// UpdateFeeTypeSelectItemCollection from 2 upwards; a null feeClass throws.
            /// </summary>
            public FeeTypeSelectItem(BEFeeClass feeClass, int index)
            {
                if (feeClass == null)
                {
                    throw AccExceptionFactory.CreateArgumentNullException("feeClass");
                }

                this.FeeType = FeeType.FeeClass;
                this.FeeClass = feeClass;
                this.m_Index = index;
            }

            public FeeType FeeType { get; }

            public BEFeeClass FeeClass { get; }

            public override string ToString()
            {
                switch (this.FeeType)
                {
                    case FeeType.None:
                        return "0:" + TermTool.GetEnumFieldText(FeeType);
                    case FeeType.FixedFee:
                        return "1:" + TermTool.GetEnumFieldText(FeeType);
                    case FeeType.FeeClass:
                        // Fee class entries show their index and the class Name, for example 2:A.
                        return m_Index.ToString() + ":" + FeeClass.Name;
                    default:
                        throw AccExceptionFactory.CreateInvalidEnumException("FeeType");
                }
            }

            /// <summary>
            /// Two entries are equal when FeeType matches and either both lack a FeeClass or the
            /// FeeClasses are Equal; the index plays no part.
            /// </summary>
            public override bool Equals(object obj)
            {
                FeeTypeSelectItem other = obj as FeeTypeSelectItem;

                if (other == null)
                {
                    return false;
                }

                return this.FeeType == other.FeeType
                    && (this.FeeClass == null
                        ? other.FeeClass == null
                        : this.FeeClass.Equals(other.FeeClass));
            }

            /// <summary>
            /// When FeeClass is null the lifted XOR gives null and GetValueOrDefault returns 0, so
            /// every None and FixedFee entry hashes to 0 while Equals still tells them apart by
            /// FeeType.
            /// </summary>
            public override int GetHashCode()
            {
                int hashCode = this.GetType().GetHashCode() ^ this.FeeType.GetHashCode();
                int? feeClassHashCode = this.FeeClass?.GetHashCode();

                return (hashCode ^ feeClassHashCode).GetValueOrDefault();
            }
        }
        #endregion 手数料区分

        #region ColumnName

        /// <summary>
        /// Column names; Caption is used by both tables' caption columns and Input by both input
        /// columns.
        /// </summary>
        private static class ColumnName
        {
            public const string Caption = "Caption";
            public const string Input = "Input";
            public const string Other = "Other";
        }
        #endregion ColumnName
        #endregion クラス定義
    }
}
