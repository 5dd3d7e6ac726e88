/*
 * A Windows Forms dialog for maintaining received-journal patterns, with a pattern list on the
 * left and a key panel plus a journal-elements panel on the right. On load, every
 * IReceivedJournalControl in the control tree is initialized, profile settings are read, and the
 * list is filled with the unlocked patterns for the source detail type, selecting the one whose
 * key matches the target. Switching list items, closing, and the update, new and delete commands
 * all follow the same order: FixValues on the panels, then read the controls into a pattern, then
 * compare, validate and save through the client proxy selector. A successful save or delete
 * updates the shared JournalPatternSelector cache, replaces m_SelectedPattern and sets
 * ExistChangedPattern. The Pattern property yields the selected pattern, or the target when
 * nothing has been selected yet.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.Client.Journal.Properties;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.AB61
{
    public class PatternSettingDialog : ClientBase
    {
        #region クラス
        /// <summary>
        /// Entry names inside the roaming profile section keyed by ProgramId; LoadSettings reads
        /// them and SaveSettings writes them.
        /// </summary>
        private static class ProfileKey
        {
            public const string Bounds = "PatternSettingDialogBounds";
            public const string ConfirmSave = "PatternSettingDialogConfirmSave";
            public const string CloseSaved = "PatternSettingDialogCloseSaved";
        }

        /// <summary>
        /// Save maps Update to Modify and New to Create; Auto means Modify when a list pattern is
        /// selected and Create otherwise.
        /// </summary>
        private enum SaveType
        {
            Auto,   // 上書き/新規登録
            New,    // 新規
            Update  // 上書きのみ
        }
        #endregion // クラス

        #region フィールド
        /// <summary>
        /// Supplies ProgramId for the profile section and CallerId for every proxy call.
        /// </summary>
        private readonly IClientProcess m_ClientInfo;
        /// <summary>
        /// Source of master lookups (Kmk, Hojo, Mgr, Bu, fee class), the logged-on user, and the
        /// JournalPatternSelector cache that all saves and deletes update.
        /// </summary>
        private readonly IRelationalMaster m_RelationalMaster;

        /// <summary>
        /// 編集対象のパターンが入ります
        /// </summary>
        private BEReceivedJournalPattern m_Target;
        /// <summary>
        /// Null until a list item is selected or a Create succeeds; while it is null, Pattern falls
        /// back to m_Target and an Auto save creates a new record instead of modifying one.
        /// </summary>
        private BEReceivedJournalPattern m_SelectedPattern;

        /// <summary>
        /// Passed to each control's Initialize, used to filter UsePatternList, and stored in the
        /// key kind of each pattern CreateEmptyPattern builds.
        /// </summary>
        private readonly SourceDetailType m_SourceDetailType;

        /// <summary>
        /// 仕訳設定条件が既に存在しているというエラーメッセージ
        /// </summary>
        private const string ErrorMessageJournalPatternConditionExist = "指定した仕訳設定条件はすでに登録されています。";
        #endregion // フィールド

        #region コントロール
        /// <summary>
        /// Owns designer components such as the CommandManager; it is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.SplitContainer SplitContainer;
        private PatternListView PatternListView;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanel;
        private PatternKeyPanel KeyPanel;
        private PatternJournalElementsPanel JournalElementsPanel;
        private System.Windows.Forms.MenuStrip MenuStrip;
        private System.Windows.Forms.ToolStripMenuItem FileMenu;
        private System.Windows.Forms.ToolStrip ToolStrip;
        private System.Windows.Forms.StatusStrip StatusStrip;
        private TORMETO.Controls.TormetoFunctionBar FunctionBar;
        private TORMETO.Controls.TormetoCommandManager CommandManager;
        private System.Windows.Forms.ToolStripButton ToolItemClose;
        private TORMETO.Controls.TormetoCommandItem CommandNew;
        private TORMETO.Controls.TormetoCommandItem CommandUpdate;
        private TORMETO.Controls.TormetoCommandItem CommandDelete;
        private TORMETO.Controls.TormetoCommandItem CommandClose;
        private TORMETO.Controls.TormetoCommandItem CommandCut;
        private TORMETO.Controls.TormetoCommandItem CommandCopy;
        private TORMETO.Controls.TormetoCommandItem CommandPaste;
        private TORMETO.Controls.TormetoCommandItem CommandRefer;
        private TORMETO.Controls.TormetoCommandItem CommandHelpContents;
        private TORMETO.Controls.TormetoCommandItem CommandHelpSearch;
        private TORMETO.Controls.TormetoCommandItem CommandHelpKeyword;
        private System.Windows.Forms.ToolStripMenuItem FileMenuItemUpdate;
        private System.Windows.Forms.ToolStripMenuItem FileMenuItemNew;
        private System.Windows.Forms.ToolStripSeparator FileMenuItemDeleteSeparator;
        private System.Windows.Forms.ToolStripMenuItem FileMenuItemDelete;
        private System.Windows.Forms.ToolStripSeparator FileMenuItemCloseSeparator;
        private System.Windows.Forms.ToolStripMenuItem FileMenuItemClose;
        private System.Windows.Forms.ToolStripMenuItem EditMenu;
        private System.Windows.Forms.ToolStripMenuItem EditMenuItemCut;
        private System.Windows.Forms.ToolStripMenuItem EditMenuItemCopy;
        private System.Windows.Forms.ToolStripMenuItem EditMenuItemPaste;
        private System.Windows.Forms.ToolStripSeparator EditMenuItemReferSeparator;
        private System.Windows.Forms.ToolStripMenuItem EditMenuItemRefer;
        private System.Windows.Forms.ToolStripMenuItem SettingMenu;
        private System.Windows.Forms.ToolStripMenuItem SettingMenuItemConfirmSave;
        private System.Windows.Forms.ToolStripMenuItem SettingMenuItemCloseSaved;
        private System.Windows.Forms.ToolStripMenuItem HelpMenu;
        private System.Windows.Forms.ToolStripMenuItem HelpMenuItemContents;
        private System.Windows.Forms.ToolStripMenuItem HelpMenuItemSearch;
        private System.Windows.Forms.ToolStripMenuItem HelpMenuItemKeyword;
        private System.Windows.Forms.ToolStripSeparator ToolItemUpdateSeparator;
        private System.Windows.Forms.ToolStripButton ToolItemUpdate;
        private System.Windows.Forms.ToolStripButton ToolItemNew;
        private System.Windows.Forms.ToolStripSeparator ToolItemDeleteSeparator;
        private System.Windows.Forms.ToolStripButton ToolItemDelete;
        private System.Windows.Forms.ToolStripSeparator ToolItemHelpContentsSeparator;
        private System.Windows.Forms.ToolStripButton ToolItemHelpContents;
        private TORMETO.Controls.TormetoFunctionCommand FunctionCommandHelpContents;
        private TORMETO.Controls.TormetoFunctionCommand FunctionCommandDelete;
        private TORMETO.Controls.TormetoFunctionCommand FunctionCommandRefer;
        private TORMETO.Controls.TormetoFunctionCommand FunctionCommandNew;
        private TORMETO.Controls.TormetoFunctionCommand FunctionCommandUpdate;
        private TORMETO.Controls.TormetoFunctionCommand FunctionCommandClose;
        private System.Windows.Forms.ToolStripStatusLabel StripStatusLabel;
        private TORMETO.Controls.TormetoLabel LabelCondition;
        #endregion // コントロール

        #region コンストラクタ
        /// <summary>
        /// コンストラクタです
        /// </summary>
        public PatternSettingDialog(IClientProcess clientInfo, IRelationalMaster relationalMaster, BEReceivedJournalPattern target, SourceDetailType sourceDetailType)
        {
            // Throws when clientInfo, relationalMaster or target is null; sourceDetailType is an
            // enum and is not checked.
            ObjectNullValidator.ExecuteThrowException(NullExceptionType.Other, clientInfo, relationalMaster, target);

            InitializeComponent();
            // Runs after InitializeComponent, because the split container only exists once the
            // designer code has built it.
            SplitContainer.ScaleByDpi();

            m_ClientInfo = clientInfo;
            m_RelationalMaster = relationalMaster;

            m_Target = target;
            // A target without a manager takes the logged-on user's initial manager Id, but only
            // when GetMgr finds that manager; otherwise MgrId stays 0.
            if (m_Target.MgrId == 0)
            {
                var mgr = m_RelationalMaster.GetMgr(m_RelationalMaster.LogOnUser.InitMgrId, false);
                if (mgr != null)
                {
                    m_Target.MgrId = mgr.Id;
                }
            }

            m_SourceDetailType = sourceDetailType;
        }
        #endregion // コンストラクタ

        #region プロパティ
        /// <summary>
        /// パターンが変更されていれば真を返します
        /// </summary>
        public bool ExistChangedPattern { get; private set; }

        /// <summary>
        /// 編集対象パターン、もしくは選択中のパターンを返します
        /// </summary>
        private BEReceivedJournalPattern Pattern
        {
            // All comparisons, clones, saves and deletes go through this, so they act on the
            // selected pattern once one exists.
            get { return m_SelectedPattern ?? m_Target; }
        }

        /// <summary>
        /// 取引仕訳パターン選択クラスを返します
        /// </summary>
        private BEJournalPatternSelector JournalPatternSelector
        {
            get { return m_RelationalMaster.JournalPatternSelector; }
        }

        /// <summary>
        /// 選択可能な取引仕訳パターンのリストを返します
        /// </summary>
        private List<BEReceivedJournalPattern> UsePatternList
        {
            get
            {
                // Rebuilt from the cache on every read, so it reflects any SetJournalPattern or
                // DeleteJournalPattern done just before. A pattern with any of its Kmk, Bu or Mgr
                // lock types other than None is left out, so a locked target is never found in the
                // list.
                return m_RelationalMaster.JournalPatternSelector.FindJournalPatternList(m_SourceDetailType).
                    FindAll(pattern => pattern.KmkLockType == MasterLockType.None &&
                    pattern.BuLockType == MasterLockType.None &&
                    pattern.MgrLockType == MasterLockType.None);
            }
        }

        /// <summary>
        /// 取引仕訳入力用のコントロールを返します
        /// </summary>
        private IEnumerable<IReceivedJournalControl> ReceivedJournalControls
        {
            get
            {
                // Declared as null first so that the lambda assigned next can call itself.
                Func<IEnumerable<Control>, IEnumerable<IReceivedJournalControl>> findReceivedJournalControls = null;
                findReceivedJournalControls = (controls) =>
                {
                    // Recursion ends at the first level that has no controls.
                    if (!controls.Any())
                    {
                        return Enumerable.Empty<IReceivedJournalControl>();
                    }

                    // Walks the tree level by level: the matches at this level come first, then
                    // all children of this level are searched together. For example, the panels
                    // inside FlowLayoutPanel are reached at the fourth level (SplitContainer,
                    // Panel2, FlowLayoutPanel, then KeyPanel). This order decides which control
                    // reports the first error in ValidateValues.
                    return controls.OfType<IReceivedJournalControl>().
                        Concat(findReceivedJournalControls(controls.SelectMany(control => control.Controls.OfType<Control>())));
                };

                // The result is lazy, so each enumeration walks the current control tree again.
                return findReceivedJournalControls(this.Controls.OfType<Control>());
            }
        }

        /// <summary>
        /// 取引仕訳の入出力を行うコントロールを返します
        /// </summary>
        private IEnumerable<IGetSetTargetValue<BEReceivedJournalPattern>> GetSetControls
        {
            get
            {
                // Only the controls that can read and write a whole pattern; ReflectValues and
                // RetrieveValues go through these.
                return ReceivedJournalControls.OfType<IGetSetTargetValue<BEReceivedJournalPattern>>();
            }
        }
        #endregion // プロパティ

        #region イベントの実装
        /// <summary>
        /// 起動時の処理です
        /// </summary>
        private void PatternSettingDialog_Load(object sender, EventArgs e)
        {
            // Controls are initialized before LoadSettings and InitializeValues, so they are ready
            // when InitializeValues gives them values.
            foreach (var control in ReceivedJournalControls)
            {
                control.Initialize(m_ClientInfo, m_RelationalMaster, m_SourceDetailType);
            }

            LoadSettings();

            InitializeValues();
            // Runs after LoadSettings so that restored bounds are also clamped to the screen.
            AdjustFormSize();
        }

        /// <summary>
        /// 画面全体がモニター内に収まるように位置、サイズを調整します
        /// </summary>        
        private void AdjustFormSize()
        {
            this.AjustInScreen();
            // Each dimension is capped at the working area; a saved width of 2000 on a working
            // area 1920 wide becomes 1920, and the height is capped the same way.
            this.Size = new Size(Math.Min(this.Size.Width, DpiAdjustTool.WorkingAreaWidth), Math.Min(this.Size.Height, DpiAdjustTool.WorkingAreaHeight));
        }

        /// <summary>
        /// 画面を閉じようとしているときの処理です
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // The unsaved-change prompt only runs when IsLoaded is true.
            if (IsLoaded)
            {
                FixValues();
                // With nothing selected, control values are written onto a fresh empty pattern;
                // otherwise they are written onto a clone of the selected pattern.
                var retrievedPattern = RetrieveValues(m_SelectedPattern == null);

                // If the user answers no, the close continues and the edits are dropped.
                if (IsChangedPattern(retrievedPattern) &&
                    TormetoMessageBox.ShowQuestion(this, "編集中の内容は未登録です。登録してもよろしいですか？", this.Text, true))
                {
                    // A validation error (focus moves to it) or a failed save sets Cancel, so the
                    // dialog stays open with the edits intact.
                    if (!ValidateValues(true) ||
                        !Save(SaveType.Auto, retrievedPattern))
                    {
                        e.Cancel = true;
                        return;
                    }
                }
            }

            base.OnClosing(e);
        }

        /// <summary>
        /// パターンが変更されているかを判定します
        /// </summary>
        private bool IsChangedPattern(BEReceivedJournalPattern retrievedPattern)
        {
            // 未表示の勘定科目、補助、部門、借入区分のIdが0で取得されるため、
            // 検索で一致しなくてもIdが0であれば値を合わせて比較する。
            // もともと設定されていたIdが0(未設定)以外で削除されていた場合は値を合わせず比較する。
            var comparingPattern = retrievedPattern.Clone();

            // Example: original KmkId 15 and retrieved 0; if GetKmk(15, true) returns null, 15 is
            // copied back and no change is reported, but if the account still exists, 0 against 15
            // counts as a change.
            if (RequiredAdjustKmkId(comparingPattern.MatchElements.KmkId, Pattern.MatchElements.KmkId))
            {
                comparingPattern.MatchElements.KmkId = Pattern.MatchElements.KmkId;
            }
            // FeeElements is cast to BEJournalElements to reach its Kmk, Hojo, Sho and Bu ids; the
            // cast throws InvalidCastException if FeeElements has another type.
            if (RequiredAdjustKmkId(((BEJournalElements)comparingPattern.FeeElements).KmkId, ((BEJournalElements)Pattern.FeeElements).KmkId))
            {
                ((BEJournalElements)comparingPattern.FeeElements).KmkId = ((BEJournalElements)Pattern.FeeElements).KmkId;
            }

            if (RequiredAdjustHojoId(comparingPattern.MatchElements.HojoId, Pattern.MatchElements.HojoId))
            {
                comparingPattern.MatchElements.HojoId = Pattern.MatchElements.HojoId;
            }
            if (RequiredAdjustHojoId(((BEJournalElements)comparingPattern.FeeElements).HojoId, ((BEJournalElements)Pattern.FeeElements).HojoId))
            {
                ((BEJournalElements)comparingPattern.FeeElements).HojoId = ((BEJournalElements)Pattern.FeeElements).HojoId;
            }

            // ShoId is checked through RequiredAdjustHojoId, so its existence test uses GetHojo.
            if (RequiredAdjustHojoId(comparingPattern.MatchElements.ShoId, Pattern.MatchElements.ShoId))
            {
                comparingPattern.MatchElements.ShoId = Pattern.MatchElements.ShoId;
            }
            if (RequiredAdjustHojoId(((BEJournalElements)comparingPattern.FeeElements).ShoId, ((BEJournalElements)Pattern.FeeElements).ShoId))
            {
                ((BEJournalElements)comparingPattern.FeeElements).ShoId = ((BEJournalElements)Pattern.FeeElements).ShoId;
            }

            // MgrId and MainBuId belong to the pattern itself rather than to an element set.
            if (RequiredAdjustMgrId(comparingPattern.MgrId, Pattern.MgrId))
            {
                comparingPattern.MgrId = Pattern.MgrId;
            }
            if (RequiredAdjustBuId(comparingPattern.MainBuId, Pattern.MainBuId))
            {
                comparingPattern.MainBuId = Pattern.MainBuId;
            }
            if (RequiredAdjustBuId(comparingPattern.MatchElements.BuId, Pattern.MatchElements.BuId))
            {
                comparingPattern.MatchElements.BuId = Pattern.MatchElements.BuId;
            }
            if (RequiredAdjustBuId(((BEJournalElements)comparingPattern.FeeElements).BuId, ((BEJournalElements)Pattern.FeeElements).BuId))
            {
                ((BEJournalElements)comparingPattern.FeeElements).BuId = ((BEJournalElements)Pattern.FeeElements).BuId;
            }

            // The fee type and fee Id are restored together, and only when the retrieved type is
            // None while the original was FeeClass with a FeeId that GetFeeClass no longer finds.
            if (RequiredAdjustFee(comparingPattern.FeeElements.SelectedFeeType, Pattern.FeeElements.SelectedFeeType, Pattern.FeeElements.FeeId))
            {
                comparingPattern.FeeElements.SelectedFeeType = Pattern.FeeElements.SelectedFeeType;
                comparingPattern.FeeElements.FeeId = Pattern.FeeElements.FeeId;
            }
            // True means changed: the adjusted clone is compared with Pattern through Equals.
            return !(comparingPattern.Equals(Pattern));
        }

        private bool RequiredAdjustKmkId(int retrievedKmkId, int sourceKmkId)
        {
            // All four id checks use the same rule: retrieved 0, original nonzero, and the master
            // lookup for the original returns null.
            return (retrievedKmkId == 0 && sourceKmkId != 0 && m_RelationalMaster.GetKmk(sourceKmkId, true) == null);
        }

        private bool RequiredAdjustHojoId(int retrievedHojoId, int sourceHojoId)
        {
            return (retrievedHojoId == 0 && sourceHojoId != 0 && m_RelationalMaster.GetHojo(sourceHojoId, true) == null);
        }

        private bool RequiredAdjustMgrId(int retrievedMgrId, int sourceMgrId)
        {
            return (retrievedMgrId == 0 && sourceMgrId != 0 && m_RelationalMaster.GetMgr(sourceMgrId, true) == null);
        }

        private bool RequiredAdjustBuId(int retrievedBuId, int sourceBuId)
        {
            return (retrievedBuId == 0 && sourceBuId != 0 && m_RelationalMaster.GetBu(sourceBuId, true) == null);
        }

        private bool RequiredAdjustFee(FeeType retrievedFeeType, FeeType sourceFeeType, int sourceFeeId)
        {
            // Unlike the id checks, this looks only at the fee type pair, and reads FeeId from the
            // original pattern alone.
            return (retrievedFeeType == FeeType.None && sourceFeeType == FeeType.FeeClass &&
                m_RelationalMaster.GetFeeClass(sourceFeeId) == null);
        }

        /// <summary>
        /// 閉じたときの処理です
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            // The profile is written only when IsLoaded is true.
            if (IsLoaded)
            {
                SaveSettings();
            }

            base.OnClosed(e);
        }

        /// <summary>
        /// 選択パターンが変更されたときの処理です
        /// </summary>
        private void PatternListView_SelectedPatternChanged(object sender, SelectedPatternChangedEventArgs e)
        {
            // Every exit below calls ResumeLayout, including the early return after a save.
            this.SuspendLayout();

            if (IsLoaded)
            {
                FixValues();
                var retrievedPattern = RetrieveValues(m_SelectedPattern == null);

                // ValidateValues(false) shows the error without moving focus; if validation fails,
                // the code falls through and shows the new selection.
                if (IsChangedPattern(retrievedPattern) &&
                    TormetoMessageBox.ShowQuestion(this, "編集中の内容は未登録です。登録してもよろしいですか？", this.Text, true) &&
                    ValidateValues(false))
                {
                    // Computed before Save, because Save replaces m_SelectedPattern with the
                    // server result. If the user clicked the item that is already selected, the
                    // saved pattern is reselected by its new key; otherwise the clicked item is.
                    var reselect = m_SelectedPattern != null && e.Target.TransactionDetailKey.Equals(m_SelectedPattern.TransactionDetailKey);
                    if (Save(SaveType.Auto, retrievedPattern))
                    {
                        // The list is refilled from the cache so that it contains the created or
                        // renamed pattern before the index is looked up.
                        var patternList = UsePatternList;

                        this.PatternListView.SetTargetValues(patternList);

                        // FindIndex returns -1 when no list entry has the key.
                        var selectIndex = patternList.FindIndex(pattern =>
                            (reselect ? m_SelectedPattern : e.Target).TransactionDetailKey.Equals(pattern.TransactionDetailKey));
                        this.PatternListView.SetSelected(selectIndex);

                        this.ResumeLayout();
                        return;
                    }
                }
            }

            // Reached when nothing changed, the user declined, validation failed or the save
            // failed; in each case the controls are overwritten with the new selection.
            m_SelectedPattern = e.Target;
            // A clone is passed so that the cached instance is not the object handed to the
            // controls.
            ReflectValues(Pattern.Clone());
            this.ResumeLayout();
        }

        /// <summary>
        /// 借入区分が変更されたときの処理です
        /// </summary>
        private void KeyPanel_AccountActivityTypeChanged(object sender, AccountActivityTypeChangeEventArgs e)
        {
            // The activity type is forwarded only after the elements panel has received a pattern.
            if (JournalElementsPanel.IsSetTargetValues)
            {
                JournalElementsPanel.ChangeAccountActivityType(e.Type);
            }
        }

        /// <summary>
        /// コマンドの使用可状態を切り替えるときの処理です
        /// </summary>
        private void CommandManager_UpdateCommandUI(object sender, CommandItemEventArgs e)
        {
            // Update and Delete are enabled only while the list has a selection; other commands
            // are not handled here.
            if (e.CommandItem == CommandUpdate)
            {
                CommandUpdate.Enabled = this.PatternListView.IsSelectedItem;
            }
            else if (e.CommandItem == CommandDelete)
            {
                CommandDelete.Enabled = this.PatternListView.IsSelectedItem;
            }
        }

        /// <summary>
        /// コマンドが実行された時の処理です
        /// </summary>
        private void CommandManager_Command(object sender, CommandItemEventArgs e)
        {
            // Only these four commands are handled here; Cut, Copy, Paste, Refer and the help
            // commands only have a CommandItemType set in the designer.
            if (e.CommandItem == CommandClose)
            {
                ExecuteClose();
            }
            else if (e.CommandItem == CommandUpdate)
            {
                ExecuteUpdate();
            }
            else if (e.CommandItem == CommandNew)
            {
                ExecuteNew();
            }
            else if (e.CommandItem == CommandDelete)
            {
                ExecuteDelete();
            }
        }

        /// <summary>
        /// 閉じる - クリックされたときの処理です
        /// </summary>
        private void ExecuteClose()
        {
            this.Close();
        }

        /// <summary>
        /// 上書き登録 - クリックされたときの処理です
        /// </summary>
        private void ExecuteUpdate()
        {
            // The order is fix, validate with focus, confirm, then modify a clone of Pattern
            // carrying the control values; a failure at any step stops the rest.
            FixValues();

            if (!ValidateValues(true)) return;
            if (!ConfirmSave(false)) return;

            if (!Save(SaveType.Update, RetrieveValues(false))) return;
            // With close-after-save on, Close runs OnClosing, which compares again against the
            // just-saved pattern.
            if (SettingMenuItemCloseSaved.Checked)
            {
                this.Close();
            }

            // Rebuilds the list and reselects by key; m_SelectedPattern is now the server result,
            // so the saved pattern becomes the selection.
            InitializeValues();
        }

        /// <summary>
        /// 新規登録 - クリックされたときの処理です
        /// </summary>
        private void ExecuteNew()
        {
            FixValues();

            if (!ValidateValues(true)) return;
            if (!ConfirmSave(true)) return;

            // The values go onto a fresh pattern with an automatic key, so a new record is made
            // even while a pattern is selected.
            if (!Save(SaveType.New, RetrieveValues(true))) return;
            if (SettingMenuItemCloseSaved.Checked)
            {
                this.Close();
            }

            InitializeValues();
        }

        /// <summary>
        /// 削除 - クリックされたときの処理です
        /// </summary>
        private void ExecuteDelete()
        {
            FixValues();

            // No validation before deleting; only a yes/no confirmation.
            if (!ConfirmDelete()) return;

            if (!Delete()) return;
            if (SettingMenuItemCloseSaved.Checked)
            {
                this.Close();
            }

            InitializeValues();
        }
        #endregion // イベント

        #region 処理
        /// <summary>
        /// プロファイルから設定を読み込みます
        /// </summary>
        private void LoadSettings()
        {
            // The profile is opened per call and disposed once the values are read.
            using (var profile = ProfileSettings.CreateRoamingUserProfile(m_ClientInfo))
            {
                var section = profile.Sections[m_ClientInfo.ProgramId];

                // Bounds are applied only if an entry exists; missing flags default to confirm-on
                // and close-after-save off through the GetBool arguments.
                if (section.Entries.Keys.Contains(ProfileKey.Bounds))
                {
                    this.Bounds = section.Entries[ProfileKey.Bounds].GetDpiBounds();
                }

                SettingMenuItemConfirmSave.Checked = section.Entries[ProfileKey.ConfirmSave].GetBool(true);
                SettingMenuItemCloseSaved.Checked = section.Entries[ProfileKey.CloseSaved].GetBool(false);
            }
        }

        /// <summary>
        /// プロファイルに設定を保存します
        /// </summary>
        private void SaveSettings()
        {
            using (var profile = ProfileSettings.CreateRoamingUserProfile(m_ClientInfo))
            {
                var section = profile.Sections[m_ClientInfo.ProgramId];
                // RestoreBounds is stored while minimized or maximized so that the normal-window
                // rectangle is what gets restored.
                section.Entries[ProfileKey.Bounds].SetDpiBounds(WindowState == FormWindowState.Normal ? this.Bounds : this.RestoreBounds);
                section.Entries[ProfileKey.ConfirmSave].SetBool(SettingMenuItemConfirmSave.Checked);
                section.Entries[ProfileKey.CloseSaved].SetBool(SettingMenuItemCloseSaved.Checked);

                profile.Save();
            }
        }

        /// <summary>
        /// 値を初期化します
        /// </summary>
        private void InitializeValues()
        {
            var patternList = UsePatternList;

            PatternListView.SetTargetValues(patternList);

            // With no match (for example an empty list or a locked target), nothing is selected
            // and a clone of Pattern is shown directly.
            var selectIndex = patternList.FindIndex(pattern => Pattern.TransactionDetailKey.Equals(pattern.TransactionDetailKey));
            if (selectIndex >= 0)
            {
                PatternListView.SetSelected(selectIndex);
            }
            else
            {
                ReflectValues(Pattern.Clone());
            }
        }

        /// <summary>
        /// コントロールに値を反映します
        /// </summary>
        private void ReflectValues(BEReceivedJournalPattern pattern)
        {
            foreach (var control in GetSetControls)
            {
                control.SetTargetValues(pattern);
            }
        }

        /// <summary>
        /// 入力内容の整理を行います
        /// </summary>
        private void FixValues()
        {
            // Both panels must tidy their input before any retrieval, comparison or validation
            // reads it.
            KeyPanel.FixValues();
            JournalElementsPanel.FixValues();
        }

        /// <summary>
        /// 値が正しいかチェックします。正しくない場合はエラーメッセージを表示します
        /// </summary>
        private bool ValidateValues(bool moveFocusForError)
        {
            // Stops at the first control with an error in tree-walk order, so only one message is
            // shown.
            foreach (var control in ReceivedJournalControls)
            {
                if (control.HasError)
                {
                    TormetoMessageBox.ShowExclamation(this, control.ErrorMessage, this.Text);
                    if (moveFocusForError)
                    {
                        control.FocusError();
                    }
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// コントロールから値を取得します
        /// </summary>
        private BEReceivedJournalPattern RetrieveValues(bool isNew)
        {
            // The non-new path keeps the identity of the current pattern for Modify; the new path
            // starts from an empty pattern for Create.
            if (!isNew)
            {
                return RetrieveValues(Pattern.Clone());
            }
            else
            {
                return RetrieveValues(CreateEmptyPattern());
            }
        }

        /// <summary>
        /// コントロールから値を取得します
        /// </summary>
        private BEReceivedJournalPattern RetrieveValues(BEReceivedJournalPattern pattern)
        {
            // Every control writes its part into the same instance, which is then returned.
            foreach (var control in GetSetControls)
            {
                control.GetTargetValues(pattern);
            }

            return pattern;
        }

        /// <summary>
        /// 新しい仕訳パターンを作成します
        /// </summary>
        private BEReceivedJournalPattern CreateEmptyPattern(AccountActivityType type = AccountActivityType.None,
            string key1 = null, string key2 = null, string key3 = null)
        {
            // The key uses the Automatic creator type, the given activity type and this dialog's
            // source detail type; key parts default to null.
            var pattern = new BEReceivedJournalPattern(
                new TransactionDetailKey(new TransactionDetailKeyKind(KeyCreatorType.Automatic, type, m_SourceDetailType),
                                            key1, key2, key3));
            // Unlike the constructor, InitMgrId is taken without checking that GetMgr finds it.
            pattern.MgrId = m_RelationalMaster.LogOnUser.InitMgrId;
            return pattern;
        }

        /// <summary>
        /// 取引仕訳を保存します
        /// </summary>
        private bool Save(SaveType type, BEReceivedJournalPattern pattern)
        {
            // Update always modifies; Auto modifies only when a list pattern is selected; New, and
            // Auto with nothing selected, create.
            if (type == SaveType.Update || (type == SaveType.Auto && m_SelectedPattern != null))
            {
                return Modify(pattern);
            }
            else
            {
                return Create(pattern);
            }
        }

        /// <summary>
        /// 取引仕訳を登録します
        /// </summary>
        private bool Create(BEReceivedJournalPattern pattern)
        {
            var selector = CPJournalPatternSelectorFactory.Create();
            var result = selector.CreateReceivedJournalPattern(m_ClientInfo.CallerId, pattern);
            // On error, a message is shown and false is returned, leaving the cache,
            // m_SelectedPattern and ExistChangedPattern unchanged.
            if (result.Status == BusinessStatus.Error)
            {
                if (NeedToReplaceMessage(result))
                {
                    TormetoMessageBox.ShowExclamation(this, ErrorMessageJournalPatternConditionExist, this.Text);
                }
                else
                {
                    TormetoBusinessErrorBox.Show(this, result, this.Text);
                }
                return false;
            }

            // The cache receives the server-returned pattern, which also becomes the selection, so
            // later comparisons use the stored version.
            JournalPatternSelector.SetJournalPattern(result.Target);
            m_SelectedPattern = result.Target;
            ExistChangedPattern = true;

            return true;
        }

        /// <summary>
        /// 取引仕訳を更新します
        /// </summary>
        private bool Modify(BEReceivedJournalPattern pattern)
        {
            var selector = CPJournalPatternSelectorFactory.Create();
            var result = selector.ModifyReceivedJournalPattern(m_ClientInfo.CallerId, pattern);
            if (result.Status == BusinessStatus.Error)
            {
                if (NeedToReplaceMessage(result))
                {
                    TormetoMessageBox.ShowExclamation(this, ErrorMessageJournalPatternConditionExist, this.Text);
                }
                else
                {
                    TormetoBusinessErrorBox.Show(this, result, this.Text);
                }
                return false;
            }

            // If the returned key is not yet cached, the key was changed, so the old entry is
            // removed under the previous Pattern. This has to happen before m_SelectedPattern is
            // replaced.
            if (!JournalPatternSelector.ContainsJournalPatternKey(result.Target))
            {
                JournalPatternSelector.DeleteJournalPattern(Pattern);
            }

            JournalPatternSelector.SetJournalPattern(result.Target);
            m_SelectedPattern = result.Target;
            ExistChangedPattern = true;

            return true;
        }

        /// <summary>
        /// 取引仕訳を削除します
        /// </summary>
        private bool Delete()
        {
            var selector = CPJournalPatternSelectorFactory.Create();
            // Erases whatever Pattern currently is; with nothing selected that would be the
            // target, but UpdateCommandUI keeps Delete disabled then.
            var result = selector.EraseReceivedJournalPattern(m_ClientInfo.CallerId, Pattern);
            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this, result, this.Text);
                return false;
            }

            // The index is taken before the cache entry is removed, so a neighbour can be chosen
            // afterwards.
            var beforeSelectedIndex = UsePatternList.FindIndex(pattern =>
                Pattern.TransactionDetailKey.Equals(pattern.TransactionDetailKey));
            JournalPatternSelector.DeleteJournalPattern(Pattern);

            var afterPatternList = UsePatternList;
            // With no patterns left, the selection is cleared and the target becomes a fresh
            // pattern with the same activity type and key parts.
            if (afterPatternList.Count == 0)
            {
                m_SelectedPattern = null;
                m_Target = CreateEmptyPattern(m_Target.TransactionDetailKey.AccountActivityType,
                    m_Target.TransactionDetailKey.Key1, m_Target.TransactionDetailKey.Key2, m_Target.TransactionDetailKey.Key3);
            }
            else if (beforeSelectedIndex >= afterPatternList.Count)
            {
                m_SelectedPattern = afterPatternList.Last();
            }
            else
            {
                m_SelectedPattern = afterPatternList[beforeSelectedIndex];
            }
            // Only the controls are refreshed here; the list itself is rebuilt by InitializeValues
            // in ExecuteDelete.
            ReflectValues(Pattern.Clone());
            ExistChangedPattern = true;

            return true;
        }
        #endregion // 処理

        #region ヘルパー
        private bool NeedToReplaceMessage(BusinessResult result)
        {
            // Returns true only when there is an inner result, its error code starts with the
            // fixed five-character prefix, and its constraint code equals the fixed value.
            if (result.InnerResult != null)
            {
                if (result.InnerResult.ErrorCodeInfo.ErrorCode.Substring(0, 5) == "BCTDK")
                {
                    return result.InnerResult.ErrorCodeInfo.ConstraintCode == "010";
                }
            }

            return false;
        }

        /// <summary>
        /// 登録してよいか確認します
        /// </summary>
        private bool ConfirmSave(bool isNew)
        {
            // With confirmation turned off, saving continues without a prompt.
            if (!SettingMenuItemConfirmSave.Checked)
            {
                return true;
            }

            var messageBox = new TormetoMessageBox(this)
            {
                Text = string.Format("編集中の内容を{0}登録してよろしいですか？", (isNew ? "新規" : "上書き")),
                Caption = this.Text,
                OptionChecked = false,
                OptionMessage = "以後、このメッセージを表示しない。(&A)"
            };

            var result = messageBox.ShowQuestion(true);
            // Ticking the dialog's option clears the menu check; SaveSettings writes that state to
            // the profile at close.
            SettingMenuItemConfirmSave.Checked = !messageBox.OptionChecked;
            return result;
        }

        /// <summary>
        /// 削除してよいか確認します
        /// </summary>
        private bool ConfirmDelete()
        {
            return TormetoMessageBox.ShowQuestion(this, "この内容を削除してもよろしいですか？", this.Text, false);
        }
        #endregion // ヘルパー（処理）

        #region メニューのイベントハンドラ
        /// <summary>
        /// 登録確認メニューがクリックされたときの処理です
        /// </summary>
        private void SettingMenuItemConfirmSave_Click(object sender, EventArgs e)
        {
            // The check state is toggled by hand here; the designer does not set CheckOnClick.
            SettingMenuItemConfirmSave.Checked = !SettingMenuItemConfirmSave.Checked;
        }

        /// <summary>
        /// 登録・削除したら閉じるメニューがクリックされたときの処理です
        /// </summary>
        private void SettingMenuItemCloseSaved_Click(object sender, EventArgs e)
        {
            SettingMenuItemCloseSaved.Checked = !SettingMenuItemCloseSaved.Checked;
        }
        #endregion // メニューのイベントハンドラ

        #region デザイナー
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on explicit disposal, then lets the base class
            // release the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 画面のコントロールを構築します
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SplitContainer = new System.Windows.Forms.SplitContainer();
            this.PatternListView = new PatternListView();
            this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabelCondition = new TORMETO.Controls.TormetoLabel();
            this.KeyPanel = new PatternKeyPanel();
            this.JournalElementsPanel = new PatternJournalElementsPanel();
            this.MenuStrip = new System.Windows.Forms.MenuStrip();
            this.FileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.FileMenuItemUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.FileMenuItemNew = new System.Windows.Forms.ToolStripMenuItem();
            this.FileMenuItemDeleteSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.FileMenuItemDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.FileMenuItemCloseSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.FileMenuItemClose = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemCut = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemReferSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.EditMenuItemRefer = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenuItemConfirmSave = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingMenuItemCloseSaved = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpMenuItemContents = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpMenuItemSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpMenuItemKeyword = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStrip = new System.Windows.Forms.ToolStrip();
            this.ToolItemClose = new System.Windows.Forms.ToolStripButton();
            this.ToolItemUpdateSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ToolItemUpdate = new System.Windows.Forms.ToolStripButton();
            this.ToolItemNew = new System.Windows.Forms.ToolStripButton();
            this.ToolItemDeleteSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ToolItemDelete = new System.Windows.Forms.ToolStripButton();
            this.ToolItemHelpContentsSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ToolItemHelpContents = new System.Windows.Forms.ToolStripButton();
            this.StatusStrip = new System.Windows.Forms.StatusStrip();
            this.StripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.FunctionBar = new TORMETO.Controls.TormetoFunctionBar();
            this.FunctionCommandHelpContents = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandDelete = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandRefer = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandNew = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandUpdate = new TORMETO.Controls.TormetoFunctionCommand();
            this.FunctionCommandClose = new TORMETO.Controls.TormetoFunctionCommand();
            this.CommandManager = new TORMETO.Controls.TormetoCommandManager(this.components);
            this.CommandUpdate = new TORMETO.Controls.TormetoCommandItem();
            this.CommandNew = new TORMETO.Controls.TormetoCommandItem();
            this.CommandDelete = new TORMETO.Controls.TormetoCommandItem();
            this.CommandClose = new TORMETO.Controls.TormetoCommandItem();
            this.CommandCut = new TORMETO.Controls.TormetoCommandItem();
            this.CommandCopy = new TORMETO.Controls.TormetoCommandItem();
            this.CommandPaste = new TORMETO.Controls.TormetoCommandItem();
            this.CommandRefer = new TORMETO.Controls.TormetoCommandItem();
            this.CommandHelpContents = new TORMETO.Controls.TormetoCommandItem();
            this.CommandHelpSearch = new TORMETO.Controls.TormetoCommandItem();
            this.CommandHelpKeyword = new TORMETO.Controls.TormetoCommandItem();
            ((System.ComponentModel.ISupportInitialize)(this.SplitContainer)).BeginInit();
            this.SplitContainer.Panel1.SuspendLayout();
            this.SplitContainer.Panel2.SuspendLayout();
            this.SplitContainer.SuspendLayout();
            this.FlowLayoutPanel.SuspendLayout();
            this.MenuStrip.SuspendLayout();
            this.ToolStrip.SuspendLayout();
            this.StatusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // SplitContainer
            // 
            this.SplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SplitContainer.Location = new System.Drawing.Point(0, 66);
            this.SplitContainer.Name = "SplitContainer";
            this.SplitContainer.Panel1.Controls.Add(this.PatternListView);
            this.SplitContainer.Panel2.Controls.Add(this.FlowLayoutPanel);
            this.SplitContainer.Size = new System.Drawing.Size(974, 339);
            this.SplitContainer.SplitterDistance = 237;
            this.SplitContainer.TabIndex = 0;
            this.SplitContainer.TabStop = false;
            // 
            // PatternListView
            // 
            this.PatternListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PatternListView.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.PatternListView.Location = new System.Drawing.Point(0, 0);
            this.PatternListView.Name = "PatternListView";
            this.PatternListView.Size = new System.Drawing.Size(237, 339);
            this.PatternListView.TabIndex = 0;
            this.PatternListView.SelectedPatternChanged += new System.EventHandler<SelectedPatternChangedEventArgs>(this.PatternListView_SelectedPatternChanged);
            // 
            // FlowLayoutPanel
            // 
            this.FlowLayoutPanel.AutoScroll = true;
            this.FlowLayoutPanel.Controls.Add(this.LabelCondition);
            this.FlowLayoutPanel.Controls.Add(this.KeyPanel);
            this.FlowLayoutPanel.Controls.Add(this.JournalElementsPanel);
            this.FlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FlowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size = new System.Drawing.Size(733, 339);
            this.FlowLayoutPanel.TabIndex = 0;
            // 
            // LabelCondition
            // 
            this.FlowLayoutPanel.SetFlowBreak(this.LabelCondition, true);
            this.LabelCondition.Location = new System.Drawing.Point(3, 0);
            this.LabelCondition.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.LabelCondition.Name = "LabelCondition";
            this.LabelCondition.Size = new System.Drawing.Size(120, 20);
            this.LabelCondition.TabIndex = 0;
            this.LabelCondition.Text = "仕訳設定条件(&C):";
            // 
            // KeyPanel
            // 
            this.KeyPanel.AutoSize = true;
            this.KeyPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.FlowLayoutPanel.SetFlowBreak(this.KeyPanel, true);
            this.KeyPanel.Location = new System.Drawing.Point(3, 20);
            this.KeyPanel.Margin = new System.Windows.Forms.Padding(3, 1, 3, 12);
            this.KeyPanel.Name = "KeyPanel";
            this.KeyPanel.Size = new System.Drawing.Size(690, 77);
            this.KeyPanel.TabIndex = 1;
            this.KeyPanel.AccountActivityTypeChanged += new System.EventHandler<AccountActivityTypeChangeEventArgs>(this.KeyPanel_AccountActivityTypeChanged);
            // 
            // JournalElementsPanel
            // 
            this.JournalElementsPanel.AutoSize = true;
            this.JournalElementsPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.JournalElementsPanel.Location = new System.Drawing.Point(3, 108);
            this.JournalElementsPanel.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.JournalElementsPanel.Name = "JournalElementsPanel";
            this.JournalElementsPanel.Size = new System.Drawing.Size(800, 250);
            this.JournalElementsPanel.TabIndex = 2;
            // 
            // MenuStrip
            // 
            this.MenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileMenu,
            this.EditMenu,
            this.SettingMenu,
            this.HelpMenu});
            this.MenuStrip.Location = new System.Drawing.Point(0, 0);
            this.MenuStrip.Name = "MenuStrip";
            this.MenuStrip.Size = new System.Drawing.Size(974, 24);
            this.MenuStrip.TabIndex = 1;
            this.MenuStrip.Text = "menuStrip1";
            // 
            // FileMenu
            // 
            this.CommandManager.SetCommandItem(this.FileMenu, null);
            this.FileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileMenuItemUpdate,
            this.FileMenuItemNew,
            this.FileMenuItemDeleteSeparator,
            this.FileMenuItemDelete,
            this.FileMenuItemCloseSeparator,
            this.FileMenuItemClose});
            this.FileMenu.Name = "FileMenu";
            this.FileMenu.Size = new System.Drawing.Size(67, 20);
            this.FileMenu.Text = "ファイル(&F)";
            // 
            // FileMenuItemUpdate
            // 
            this.CommandManager.SetCommandItem(this.FileMenuItemUpdate, this.CommandUpdate);
            this.FileMenuItemUpdate.Name = "FileMenuItemUpdate";
            this.FileMenuItemUpdate.ShortcutKeys = System.Windows.Forms.Keys.F10;
            this.FileMenuItemUpdate.Size = new System.Drawing.Size(170, 22);
            this.FileMenuItemUpdate.Text = "上書き登録(&S)";
            // 
            // FileMenuItemNew
            // 
            this.CommandManager.SetCommandItem(this.FileMenuItemNew, this.CommandNew);
            this.FileMenuItemNew.Name = "FileMenuItemNew";
            this.FileMenuItemNew.ShortcutKeys = System.Windows.Forms.Keys.F11;
            this.FileMenuItemNew.Size = new System.Drawing.Size(170, 22);
            this.FileMenuItemNew.Text = "新規登録(&N)";
            // 
            // FileMenuItemDeleteSeparator
            // 
            this.CommandManager.SetCommandItem(this.FileMenuItemDeleteSeparator, null);
            this.FileMenuItemDeleteSeparator.Name = "FileMenuItemDeleteSeparator";
            this.FileMenuItemDeleteSeparator.Size = new System.Drawing.Size(167, 6);
            // 
            // FileMenuItemDelete
            // 
            this.CommandManager.SetCommandItem(this.FileMenuItemDelete, this.CommandDelete);
            this.FileMenuItemDelete.Name = "FileMenuItemDelete";
            this.FileMenuItemDelete.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.F6)));
            this.FileMenuItemDelete.Size = new System.Drawing.Size(170, 22);
            this.FileMenuItemDelete.Text = "削除(&D)";
            // 
            // FileMenuItemCloseSeparator
            // 
            this.CommandManager.SetCommandItem(this.FileMenuItemCloseSeparator, null);
            this.FileMenuItemCloseSeparator.Name = "FileMenuItemCloseSeparator";
            this.FileMenuItemCloseSeparator.Size = new System.Drawing.Size(167, 6);
            // 
            // FileMenuItemClose
            // 
            this.CommandManager.SetCommandItem(this.FileMenuItemClose, this.CommandClose);
            this.FileMenuItemClose.Name = "FileMenuItemClose";
            this.FileMenuItemClose.ShortcutKeys = System.Windows.Forms.Keys.F12;
            this.FileMenuItemClose.Size = new System.Drawing.Size(170, 22);
            this.FileMenuItemClose.Text = "閉じる(&X)";
            // 
            // EditMenu
            // 
            this.CommandManager.SetCommandItem(this.EditMenu, null);
            this.EditMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.EditMenuItemCut,
            this.EditMenuItemCopy,
            this.EditMenuItemPaste,
            this.EditMenuItemReferSeparator,
            this.EditMenuItemRefer});
            this.EditMenu.Name = "EditMenu";
            this.EditMenu.Size = new System.Drawing.Size(57, 20);
            this.EditMenu.Text = "編集(&E)";
            // 
            // EditMenuItemCut
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemCut, this.CommandCut);
            this.EditMenuItemCut.Name = "EditMenuItemCut";
            this.EditMenuItemCut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.EditMenuItemCut.Size = new System.Drawing.Size(170, 22);
            this.EditMenuItemCut.Text = "切り取り(&T)";
            // 
            // EditMenuItemCopy
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemCopy, this.CommandCopy);
            this.EditMenuItemCopy.Name = "EditMenuItemCopy";
            this.EditMenuItemCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.EditMenuItemCopy.Size = new System.Drawing.Size(170, 22);
            this.EditMenuItemCopy.Text = "コピー(&C)";
            // 
            // EditMenuItemPaste
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemPaste, this.CommandPaste);
            this.EditMenuItemPaste.Name = "EditMenuItemPaste";
            this.EditMenuItemPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.EditMenuItemPaste.Size = new System.Drawing.Size(170, 22);
            this.EditMenuItemPaste.Text = "貼り付け(&P)";
            // 
            // EditMenuItemReferSeparator
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemReferSeparator, null);
            this.EditMenuItemReferSeparator.Name = "EditMenuItemReferSeparator";
            this.EditMenuItemReferSeparator.Size = new System.Drawing.Size(167, 6);
            // 
            // EditMenuItemRefer
            // 
            this.CommandManager.SetCommandItem(this.EditMenuItemRefer, this.CommandRefer);
            this.EditMenuItemRefer.Name = "EditMenuItemRefer";
            this.EditMenuItemRefer.ShortcutKeys = System.Windows.Forms.Keys.F8;
            this.EditMenuItemRefer.Size = new System.Drawing.Size(170, 22);
            this.EditMenuItemRefer.Text = "参照(&U)...";
            // 
            // SettingMenu
            // 
            this.CommandManager.SetCommandItem(this.SettingMenu, null);
            this.SettingMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SettingMenuItemConfirmSave,
            this.SettingMenuItemCloseSaved});
            this.SettingMenu.Name = "SettingMenu";
            this.SettingMenu.Size = new System.Drawing.Size(57, 20);
            this.SettingMenu.Text = "設定(&S)";
            // 
            // SettingMenuItemConfirmSave
            // 
            this.SettingMenuItemConfirmSave.Checked = true;
            this.SettingMenuItemConfirmSave.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CommandManager.SetCommandItem(this.SettingMenuItemConfirmSave, null);
            this.SettingMenuItemConfirmSave.Name = "SettingMenuItemConfirmSave";
            this.SettingMenuItemConfirmSave.Size = new System.Drawing.Size(200, 22);
            this.SettingMenuItemConfirmSave.Text = "登録確認(&S)";
            this.SettingMenuItemConfirmSave.Click += new System.EventHandler(this.SettingMenuItemConfirmSave_Click);
            // 
            // SettingMenuItemCloseSaved
            // 
            this.CommandManager.SetCommandItem(this.SettingMenuItemCloseSaved, null);
            this.SettingMenuItemCloseSaved.Name = "SettingMenuItemCloseSaved";
            this.SettingMenuItemCloseSaved.Size = new System.Drawing.Size(200, 22);
            this.SettingMenuItemCloseSaved.Text = "登録・削除したら閉じる(&A)";
            this.SettingMenuItemCloseSaved.Click += new System.EventHandler(this.SettingMenuItemCloseSaved_Click);
            // 
            // HelpMenu
            // 
            this.CommandManager.SetCommandItem(this.HelpMenu, null);
            this.HelpMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.HelpMenuItemContents,
            this.HelpMenuItemSearch,
            this.HelpMenuItemKeyword});
            this.HelpMenu.Name = "HelpMenu";
            this.HelpMenu.Size = new System.Drawing.Size(65, 20);
            this.HelpMenu.Text = "ヘルプ(&H)";
            // 
            // HelpMenuItemContents
            // 
            this.CommandManager.SetCommandItem(this.HelpMenuItemContents, this.CommandHelpContents);
            this.HelpMenuItemContents.Name = "HelpMenuItemContents";
            this.HelpMenuItemContents.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.HelpMenuItemContents.Size = new System.Drawing.Size(141, 22);
            this.HelpMenuItemContents.Text = "目次(&C)...";
            // 
            // HelpMenuItemSearch
            // 
            this.CommandManager.SetCommandItem(this.HelpMenuItemSearch, this.CommandHelpSearch);
            this.HelpMenuItemSearch.Name = "HelpMenuItemSearch";
            this.HelpMenuItemSearch.Size = new System.Drawing.Size(141, 22);
            this.HelpMenuItemSearch.Text = "検索(&S)...";
            // 
            // HelpMenuItemKeyword
            // 
            this.CommandManager.SetCommandItem(this.HelpMenuItemKeyword, this.CommandHelpKeyword);
            this.HelpMenuItemKeyword.Name = "HelpMenuItemKeyword";
            this.HelpMenuItemKeyword.Size = new System.Drawing.Size(141, 22);
            this.HelpMenuItemKeyword.Text = "キーワード(&I)...";
            // 
            // ToolStrip
            // 
            this.ToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolItemClose,
            this.ToolItemUpdateSeparator,
            this.ToolItemUpdate,
            this.ToolItemNew,
            this.ToolItemDeleteSeparator,
            this.ToolItemDelete,
            this.ToolItemHelpContentsSeparator,
            this.ToolItemHelpContents});
            this.ToolStrip.Location = new System.Drawing.Point(0, 24);
            this.ToolStrip.Name = "ToolStrip";
            this.ToolStrip.Size = new System.Drawing.Size(974, 42);
            this.ToolStrip.TabIndex = 2;
            this.ToolStrip.Text = "toolStrip1";
            // 
            // ToolItemClose
            // 
            this.CommandManager.SetCommandItem(this.ToolItemClose, this.CommandClose);
            this.ToolItemClose.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.File_閉じる;
            this.ToolItemClose.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolItemClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolItemClose.Name = "ToolItemClose";
            this.ToolItemClose.Size = new System.Drawing.Size(41, 39);
            this.ToolItemClose.Text = "閉じる";
            this.ToolItemClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolItemUpdateSeparator
            // 
            this.CommandManager.SetCommandItem(this.ToolItemUpdateSeparator, null);
            this.ToolItemUpdateSeparator.Name = "ToolItemUpdateSeparator";
            this.ToolItemUpdateSeparator.Size = new System.Drawing.Size(6, 42);
            // 
            // ToolItemUpdate
            // 
            this.CommandManager.SetCommandItem(this.ToolItemUpdate, this.CommandUpdate);
            this.ToolItemUpdate.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.File_登録;
            this.ToolItemUpdate.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolItemUpdate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolItemUpdate.Name = "ToolItemUpdate";
            this.ToolItemUpdate.Size = new System.Drawing.Size(68, 39);
            this.ToolItemUpdate.Text = "上書き登録";
            this.ToolItemUpdate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolItemNew
            // 
            this.CommandManager.SetCommandItem(this.ToolItemNew, this.CommandNew);
            this.ToolItemNew.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.File_登録;
            this.ToolItemNew.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolItemNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolItemNew.Name = "ToolItemNew";
            this.ToolItemNew.Size = new System.Drawing.Size(59, 39);
            this.ToolItemNew.Text = "新規登録";
            this.ToolItemNew.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolItemDeleteSeparator
            // 
            this.CommandManager.SetCommandItem(this.ToolItemDeleteSeparator, null);
            this.ToolItemDeleteSeparator.Name = "ToolItemDeleteSeparator";
            this.ToolItemDeleteSeparator.Size = new System.Drawing.Size(6, 42);
            // 
            // ToolItemDelete
            // 
            this.CommandManager.SetCommandItem(this.ToolItemDelete, this.CommandDelete);
            this.ToolItemDelete.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.File_削除;
            this.ToolItemDelete.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolItemDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolItemDelete.Name = "ToolItemDelete";
            this.ToolItemDelete.Size = new System.Drawing.Size(35, 39);
            this.ToolItemDelete.Text = "削除";
            this.ToolItemDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolItemHelpContentsSeparator
            // 
            this.CommandManager.SetCommandItem(this.ToolItemHelpContentsSeparator, null);
            this.ToolItemHelpContentsSeparator.Name = "ToolItemHelpContentsSeparator";
            this.ToolItemHelpContentsSeparator.Size = new System.Drawing.Size(6, 42);
            // 
            // ToolItemHelpContents
            // 
            this.CommandManager.SetCommandItem(this.ToolItemHelpContents, this.CommandHelpContents);
            this.ToolItemHelpContents.Image = global::TORMETO.Acc.Client.Journal.Properties.Resources.Help_ヘルプ;
            this.ToolItemHelpContents.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ToolItemHelpContents.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolItemHelpContents.Name = "ToolItemHelpContents";
            this.ToolItemHelpContents.Size = new System.Drawing.Size(40, 39);
            this.ToolItemHelpContents.Text = "ヘルプ";
            this.ToolItemHelpContents.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // StatusStrip
            // 
            this.StatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StripStatusLabel});
            this.StatusStrip.Location = new System.Drawing.Point(0, 429);
            this.StatusStrip.Name = "StatusStrip";
            this.StatusStrip.Size = new System.Drawing.Size(974, 22);
            this.StatusStrip.TabIndex = 3;
            this.StatusStrip.Text = "statusStrip1";
            // 
            // StripStatusLabel
            // 
            this.CommandManager.SetCommandItem(this.StripStatusLabel, null);
            this.StripStatusLabel.Name = "StripStatusLabel";
            this.StripStatusLabel.Size = new System.Drawing.Size(959, 17);
            this.StripStatusLabel.Spring = true;
            this.StripStatusLabel.Text = " ";
            this.StripStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FunctionBar
            // 
            this.FunctionBar.Commands.AddRange(new TORMETO.Controls.TormetoFunctionCommand[] {
            this.FunctionCommandHelpContents,
            this.FunctionCommandDelete,
            this.FunctionCommandRefer,
            this.FunctionCommandNew,
            this.FunctionCommandUpdate,
            this.FunctionCommandClose});
            this.FunctionBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.FunctionBar.Location = new System.Drawing.Point(0, 405);
            this.FunctionBar.Name = "FunctionBar";
            this.FunctionBar.Size = new System.Drawing.Size(974, 24);
            this.FunctionBar.TabIndex = 4;
            this.FunctionBar.TabStop = false;
            // 
            // FunctionCommandHelpContents
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandHelpContents, this.CommandHelpContents);
            this.FunctionCommandHelpContents.Tag = null;
            this.FunctionCommandHelpContents.Text = "ﾍﾙﾌﾟ";
            // 
            // FunctionCommandDelete
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandDelete, this.CommandDelete);
            this.FunctionCommandDelete.FunctionKey = TORMETO.Controls.FunctionKey.F6;
            this.FunctionCommandDelete.ModifierKeys = TORMETO.Controls.FunctionModifierKeys.Shift;
            this.FunctionCommandDelete.Tag = null;
            this.FunctionCommandDelete.Text = "削除";
            // 
            // FunctionCommandRefer
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandRefer, this.CommandRefer);
            this.FunctionCommandRefer.FunctionKey = TORMETO.Controls.FunctionKey.F8;
            this.FunctionCommandRefer.Tag = null;
            this.FunctionCommandRefer.Text = "参照";
            // 
            // FunctionCommandNew
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandNew, this.CommandNew);
            this.FunctionCommandNew.FunctionKey = TORMETO.Controls.FunctionKey.F11;
            this.FunctionCommandNew.Tag = null;
            this.FunctionCommandNew.Text = "新規登録";
            // 
            // FunctionCommandUpdate
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandUpdate, this.CommandUpdate);
            this.FunctionCommandUpdate.FunctionKey = TORMETO.Controls.FunctionKey.F10;
            this.FunctionCommandUpdate.Tag = null;
            this.FunctionCommandUpdate.Text = "上書き登録";
            // 
            // FunctionCommandClose
            // 
            this.CommandManager.SetCommandItem(this.FunctionCommandClose, this.CommandClose);
            this.FunctionCommandClose.FunctionKey = TORMETO.Controls.FunctionKey.F12;
            this.FunctionCommandClose.Tag = null;
            this.FunctionCommandClose.Text = "閉じる";
            // 
            // CommandManager
            // 
            this.CommandManager.CommandItems.AddRange(new TORMETO.Controls.TormetoCommandItem[] {
            this.CommandNew,
            this.CommandUpdate,
            this.CommandDelete,
            this.CommandClose,
            this.CommandCut,
            this.CommandCopy,
            this.CommandPaste,
            this.CommandRefer,
            this.CommandHelpContents,
            this.CommandHelpSearch,
            this.CommandHelpKeyword});
            this.CommandManager.Parent = this;
            this.CommandManager.Command += new System.EventHandler<TORMETO.Controls.CommandItemEventArgs>(this.CommandManager_Command);
            this.CommandManager.UpdateCommandUI += new System.EventHandler<TORMETO.Controls.CommandItemEventArgs>(this.CommandManager_UpdateCommandUI);
            // 
            // CommandCut
            // 
            this.CommandCut.CommandItemType = TORMETO.Controls.CommandItemType.Cut;
            // 
            // CommandCopy
            // 
            this.CommandCopy.CommandItemType = TORMETO.Controls.CommandItemType.Copy;
            // 
            // CommandPaste
            // 
            this.CommandPaste.CommandItemType = TORMETO.Controls.CommandItemType.Paste;
            // 
            // CommandRefer
            // 
            this.CommandRefer.CommandItemType = TORMETO.Controls.CommandItemType.Refer;
            // 
            // CommandHelpContents
            // 
            this.CommandHelpContents.CommandItemType = TORMETO.Controls.CommandItemType.HelpContents;
            // 
            // CommandHelpSearch
            // 
            this.CommandHelpSearch.CommandItemType = TORMETO.Controls.CommandItemType.HelpSearch;
            // 
            // CommandHelpKeyword
            // 
            this.CommandHelpKeyword.CommandItemType = TORMETO.Controls.CommandItemType.HelpKeyword;
            // 
            // PatternSettingDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(974, 451);
            this.Controls.Add(this.SplitContainer);
            this.Controls.Add(this.FunctionBar);
            this.Controls.Add(this.StatusStrip);
            this.Controls.Add(this.ToolStrip);
            this.Controls.Add(this.MenuStrip);
            this.MainMenuStrip = this.MenuStrip;
            this.MinimumSize = new System.Drawing.Size(990, 490);
            this.Name = "PatternSettingDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "仕訳設定";
            this.Load += new System.EventHandler(this.PatternSettingDialog_Load);
            this.SplitContainer.Panel1.ResumeLayout(false);
            this.SplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SplitContainer)).EndInit();
            this.SplitContainer.ResumeLayout(false);
            this.FlowLayoutPanel.ResumeLayout(false);
            this.FlowLayoutPanel.PerformLayout();
            this.MenuStrip.ResumeLayout(false);
            this.MenuStrip.PerformLayout();
            this.ToolStrip.ResumeLayout(false);
            this.ToolStrip.PerformLayout();
            this.StatusStrip.ResumeLayout(false);
            this.StatusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion // デザイナー

    }
}
