/*
 * Loads bank or card transaction details through a ClientDataSource, shows them as received
 * journal rows in MainViewPanel, and lets the user edit them and register them as slips. OnLoad
 * must finish its steps in order: refresh the data source, check the usable banks and cards, log
 * in through FinTechLogInSupport, initialize the nested IReceivedJournalControl controls, restore
 * the profile, then adjust the layout. Menus, toolbar buttons, function keys and the context menu
 * share the same command items. CommandManager_Command dispatches them, and
 * CommandManager_UpdateCommandUI enables them. Every edit goes into m_DataSource first, and the
 * view is then redrawn from m_DataSource.ReceivedJournals. Search settings and options are saved
 * to a per-user, per-company profile when the form closes.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TORMETO.Acc.Client.Journal.AB61
{
    /// <summary>
    /// 受入日記帳（ファイル）処理のメイン画面。
    /// </summary>
    public partial class MainForm : ClientBase, IClientProcess
    {
        /// <summary>
        /// データソース。
        /// </summary>
        private ClientDataSource m_DataSource;

        /// <summary>
        /// 連続入力するかどうか。
        /// </summary>
        private bool m_IsContinuousInput;

        /// <summary>
        /// ログイン支援。
        /// </summary>
        private FinTechLogInSupport m_FinTechLogInSupport;

        /// <summary>
        /// The single process context shared by the data source, the dialogs, the login support and
        /// the profile. The IClientProcess setters write into it, so it must exist before any
        /// caller sets them, which is why it is created at field initialization.
        /// </summary>
        private readonly ClientProcessInfo m_ClientProcessInfo = new ClientProcessInfo();

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public MainForm()
        {
            // Builds the designer layout and attaches the condition panel, main view and command
            // manager events to the handlers below.
            InitializeComponent();
        }

        #region IClientProcess メンバ

        /// <summary>
        /// 呼び出し元のプログラムＩＤを取得または設定する。
        /// </summary>
        public String CallerId
        {
            // Like the other IClientProcess properties, this passes straight through to
            // m_ClientProcessInfo, so a value set before the form loads is what OnLoad hands to
            // the data source.
            get
            {
                return m_ClientProcessInfo.CallerId;
            }
            set
            {
                m_ClientProcessInfo.CallerId = value;
            }
        }

        /// <summary>
        /// 処理を起動クライアントから受け取るコールバックを設定または取得する。
        /// </summary>
        public IClientCallReceiver CallReceiver
        {
            get
            {
                return m_ClientProcessInfo.CallReceiver;
            }
            set
            {
                m_ClientProcessInfo.CallReceiver = value;
            }
        }

        /// <summary>
        /// このOCXを使用するプロセスに割り当てられたGUIDを取得または設定する。
        /// </summary>
        public Guid ClientGuid
        {
            get
            {
                return m_ClientProcessInfo.ClientGuid;
            }
            set
            {
                m_ClientProcessInfo.ClientGuid = value;
            }
        }

        /// <summary>
        /// プログラムのIDを取得または設定する。
        /// </summary>
        public String ProgramId
        {
            get
            {
                return m_ClientProcessInfo.ProgramId;
            }
            set
            {
                m_ClientProcessInfo.ProgramId = value;
            }
        }

        #endregion

        /// <summary>
        /// Walks the control tree one level at a time: it yields the matching controls at the
        /// current level, then recurses into the children of every control at that level. The
        /// result is lazy, so each enumeration walks the current tree again.
        /// </summary>
        private IEnumerable<IReceivedJournalControl> ReceivedJournalControls
        {
            get
            {
                // Declared as null first so the lambda can call itself through this variable.
                Func<IEnumerable<Control>, IEnumerable<IReceivedJournalControl>> findReceivedJournalControls = null;
                findReceivedJournalControls = controls =>
                {
                    // An empty level ends the recursion; without this check the walk would never
                    // terminate.
                    if (!controls.Any())
                        return Enumerable.Empty<IReceivedJournalControl>();
                    return controls.OfType<IReceivedJournalControl>()
                        .Concat(findReceivedJournalControls(controls.SelectMany(control => control.Controls.OfType<Control>())));
                };
                // The walk starts from the form's direct children, so the form itself is never
                // tested.
                return findReceivedJournalControls(this.Controls.OfType<Control>());
            }
        }

        #region イベントハンドラ

        /// <summary>
        /// 画面表示時に発生する。
        /// </summary>
        /// <param name="e">Event引数</param>
        protected override void OnLoad(EventArgs e)
        {
            // Created here rather than in the constructor, so the data source sees the process
            // info values already set through the IClientProcess properties.
            m_DataSource = new ClientDataSource(m_ClientProcessInfo);

            var result = m_DataSource.Refresh();
            // Each failure below closes the form and returns before base.OnLoad, so the Load event
            // is not raised for a form that cannot start.
            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this, result, m_ClientProcessInfo.Caption);
                this.Close();
                return;
            }

            // Without any usable bank account or credit card the screen has nothing to receive, so
            // it refuses to start.
            if (!m_DataSource.ExistsUsableBanksAndCards)
            {
                TormetoMessageBox.ShowExclamation(this, "使用できる銀行口座・クレジットカードが登録されていないため、処理を起動できません。", m_ClientProcessInfo.Caption);
                this.Close();
                return;
            }

            // The callback lets the login support set the auto-login menu check from its own
            // setting.
            m_FinTechLogInSupport = new FinTechLogInSupport(
                m_ClientProcessInfo, check => this.CommandIsAutoLogIn.Checked = check);
            // A failed login closes the form. A message is shown only when HasError is set, so a
            // failure without an error reason closes silently.
            if (!m_FinTechLogInSupport.Execute(this))
            {
                if (m_FinTechLogInSupport.HasError)
                {
                    TormetoMessageBox.ShowExclamation(this, m_FinTechLogInSupport.ErrorReason + "、処理を起動できません。", m_ClientProcessInfo.Caption);
                }
                this.Close();
                return;
            }

            foreach (var control in this.ReceivedJournalControls)
            {
                // Every control starts on BankHistory; LoadProfile may switch the condition panel
                // to cards afterwards.
                control.Initialize(m_ClientProcessInfo, m_DataSource, SourceDetailType.BankHistory);
            }

            // LoadProfile needs m_DataSource (company period, banks, cards), so it must run after
            // the refresh. AdjustControls then runs on the final condition panel content.
            this.LoadProfile();
            this.AdjustControls();

            base.OnLoad(e);
        }

        /// <summary>
        /// コントロールを調整する。
        /// </summary>
        private void AdjustControls()
        {
            // Measures how much AdjustHeight changed the condition panel and shifts the controls
            // below by the same amount. For example, if the panel grows from 78 to 100, the delta
            // is 22: the line and the view move down 22 and the view becomes 22 shorter, so its
            // bottom edge stays put. A negative delta moves them up and enlarges the view.
            int height = this.ConditionPanel.Height;
            this.ConditionPanel.AdjustHeight();
            int modifiedHeight = this.ConditionPanel.Height - height;

            this.LabeledLine.Top += modifiedHeight;
            this.MainViewPanel.Top += modifiedHeight;
            this.MainViewPanel.Height -= modifiedHeight;
        }

        /// <summary>
        /// フォームが閉じようとしているときに発生する。
        /// </summary>
        /// <param name="e">Event引数</param>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Saving is skipped when the base class does not report the form as loaded; the early
            // Close calls in OnLoad happen before base.OnLoad.
            if (this.IsLoaded)
            {
                this.SaveProfile();
            }

            base.OnFormClosing(e);
        }

        /// <summary>
        /// プロファイルから設定を読み込む。
        /// </summary>
        private void LoadProfile()
        {
            // The profile is scoped to the logged-in user and company. All entries live in the
            // section named by ProgramId, so every program keeps separate values.
            using (var profile = ProfileSettings.CreateRoamingUserProfile(m_ClientProcessInfo, ProfileStorageUnit.LoginUserCompany))
            {
                // The stored source type defaults to BankHistory and is then corrected by
                // AdjustDefaultSourceDetailType when only one kind of source exists.
                var entity = this.AdjustDefaultSourceDetailType(profile.Sections[this.ProgramId].Entries["AccountType"]
                    .GetEnum(SourceDetailType.BankHistory));
                this.ConditionPanel.ChangeSourceDetailType(entity);

                // The "later than processed journal" mode builds a condition with no period. Any
                // other stored mode restores a date range. The template's settings type (bank or
                // card) follows the chosen source type.
                if (profile.Sections[this.ProgramId].Entries["FindTarget"].GetEnum(FindTargetType.LaterThanProcessedJournal) == FindTargetType.LaterThanProcessedJournal)
                {
                    if (entity == SourceDetailType.BankHistory)
                    {
                        this.ConditionPanel.SetTargetValues(new BETransactionDetailsCondition(Enumerable.Empty<BEMLBankSetting>()));
                    }
                    else
                    {
                        this.ConditionPanel.SetTargetValues(new BETransactionDetailsCondition(Enumerable.Empty<BEMLCardSetting>()));
                    }
                }
                else
                {
                    // Missing dates default to the company's start and end dates. Each stored date
                    // outside that range is reset on its own: a From before StartDate becomes
                    // StartDate, while a valid To is kept.
                    var dateFrom = profile.Sections[this.ProgramId].Entries["FindDateFrom"].GetInt(m_DataSource.Comp.StartDate);
                    var dateTo = profile.Sections[this.ProgramId].Entries["FindDateTo"].GetInt(m_DataSource.Comp.EndDate);
                    if (dateFrom < m_DataSource.Comp.StartDate || m_DataSource.Comp.EndDate < dateFrom)
                    {
                        dateFrom = m_DataSource.Comp.StartDate;
                    }
                    if (dateTo < m_DataSource.Comp.StartDate || m_DataSource.Comp.EndDate < dateTo)
                    {
                        dateTo = m_DataSource.Comp.EndDate;
                    }

                    if (entity == SourceDetailType.BankHistory)
                    {
                        this.ConditionPanel.SetTargetValues(new BETransactionDetailsCondition(
                            Enumerable.Empty<BEMLBankSetting>(), new PeriodDate { DateFrom = dateFrom, DateTo = dateTo }));
                    }
                    else
                    {
                        this.ConditionPanel.SetTargetValues(new BETransactionDetailsCondition(
                            Enumerable.Empty<BEMLCardSetting>(), new PeriodDate { DateFrom = dateFrom, DateTo = dateTo }));
                    }
                }
                // Slip checking defaults to on and continuous input to off when the entries are
                // missing.
                this.CommandIsCheckCreatedSlip.Checked = profile.Sections[this.ProgramId].Entries["IsCheckCreatedSlip"].GetBool(true);
                m_IsContinuousInput = profile.Sections[this.ProgramId].Entries["IsContinuousInput"].GetBool(false);
            }
        }

        /// <summary>
        /// 使用できる銀行口座・クレジットカードの状態に基づいて初期表示取引明細区分を調整する。
        /// </summary>
        /// <param name="sourceDetailType">取引明細区分</param>
        /// <returns>調整結果</returns>
        private SourceDetailType AdjustDefaultSourceDetailType(SourceDetailType sourceDetailType)
        {
            // With no banks, this returns CardHistory even if the stored type was banks, and it
            // does so even when cards are also empty. With no cards it returns BankHistory. Only
            // when both exist is the stored type kept.
            if (!m_DataSource.Banks.Any())
            {
                return SourceDetailType.CardHistory;
            }

            if (!m_DataSource.Cards.Any())
            {
                return SourceDetailType.BankHistory;
            }

            return sourceDetailType;
        }

        /// <summary>
        /// プロファイルに設定を保存する。
        /// </summary>
        private void SaveProfile()
        {
            using (var profile = ProfileSettings.CreateRoamingUserProfile(m_ClientProcessInfo, ProfileStorageUnit.LoginUserCompany))
            {
                profile.Sections[this.ProgramId].Entries["AccountType"].SetEnum(this.ConditionPanel.SourceDetailType);
                // The bank-typed template is used here only to read the period. A null period
                // means no date range was chosen, and it is stored as the "later than processed
                // journal" mode.
                var conditionDate = this.ConditionPanel.GetTargetValues(new BETransactionDetailsCondition(Enumerable.Empty<BEMLBankSetting>())).PeriodDate;
                profile.Sections[this.ProgramId].Entries["FindTarget"].SetEnum(conditionDate != null ? FindTargetType.TargetPeriod : FindTargetType.LaterThanProcessedJournal);
                // When no period is set, the company's start and end dates are stored, so the next
                // LoadProfile always finds in-range defaults.
                profile.Sections[this.ProgramId].Entries["FindDateFrom"].SetInt(conditionDate?.DateFrom ?? m_DataSource.Comp.StartDate);
                profile.Sections[this.ProgramId].Entries["FindDateTo"].SetInt(conditionDate?.DateTo ?? m_DataSource.Comp.EndDate);
                profile.Sections[this.ProgramId].Entries["IsCheckCreatedSlip"].SetBool(this.CommandIsCheckCreatedSlip.Checked);
                profile.Sections[this.ProgramId].Entries["IsContinuousInput"].SetBool(m_IsContinuousInput);
                // The entry setters alone do not persist anything; this Save call writes them out.
                profile.Save();
            }
        }

        /// <summary>
        /// 各メニュー及びツールバーが押下された時に発生する。
        /// </summary>
        /// <param name="sender">イベントの送信元。</param>
        /// <param name="e">CommandItemEventArgs引数</param>
        private void CommandManager_Command(object sender, CommandItemEventArgs e)
        {
            // Dispatch is by reference to the shared command item, so a menu entry, a toolbar
            // button and a function key mapped to the same item all end up here. Commands not
            // listed here, such as the help and reference items, reach no branch of this method.
            if (e.CommandItem == this.CommandExecute)
            {
                this.ExecuteRegister();
            }
            else if (e.CommandItem == this.CommandClose)
            {
                this.Close();
            }
            else if (e.CommandItem == this.CommandReload)
            {
                this.RefreshData();
            }
            else if (e.CommandItem == this.CommandInput)
            {
                // Both Input and the journal pattern command act on the view's current selection;
                // UpdateCommandUI enables them only while a row is selected.
                this.Input(this.MainViewPanel.SelectedEntity);
            }
            else if (e.CommandItem == this.CommandPrevious)
            {
                this.DisplayPreviousAccount();
            }
            else if (e.CommandItem == this.CommandNext)
            {
                this.DisplayNextAccount();
            }
            else if (e.CommandItem == this.CommandJournalPattern)
            {
                this.ModifyJournalPattern(this.MainViewPanel.SelectedEntity);
            }
            else if (e.CommandItem == this.CommandFeeClass)
            {
                this.ModifyFeeClass();
            }
            else if (e.CommandItem == this.CommandIsCheckCreatedSlip)
            {
                // Only the check state changes here. ExecuteRegister reads it after registration,
                // and SaveProfile stores it.
                e.CommandItem.Checked = !e.CommandItem.Checked;
            }
            else if (e.CommandItem == this.CommandIsAutoLogIn)
            {
                // The item's check is not flipped here. ChangeSettingIsAutoLogIn passes the
                // inverted current value to the login support, and that object's constructor
                // callback is the only code here that writes CommandIsAutoLogIn.Checked.
                this.ChangeSettingIsAutoLogIn(e.CommandItem);
            }
            else if (e.CommandItem == this.CommandCallLauncher)
            {
                m_ClientProcessInfo.ActivateLauncherMenu();
            }
            else if (e.CommandItem == this.CommandBuGroupChange)
            {
                // This command is shown and enabled only when ApplicationConfig.AppId equals
                // "Ssc20"; see UpdateCommandUI.
                this.MainViewPanel.ChangeBuGroup(m_ClientProcessInfo, m_DataSource);
            }
            else if (e.CommandItem == this.CommandTransactionDetailReceivedSetting)
            {
                this.ModifyTransactionDetailReceivedSetting();
            }
        }

        /// <summary>
        /// コマンドアイテムのステータスが更新の必要が生じたときに発生する。
        /// </summary>
        /// <param name="sender">イベントの送信元。</param>
        /// <param name="e">CommandItemEventArgs引数</param>
        private void CommandManager_UpdateCommandUI(object sender, CommandItemEventArgs e)
        {
            // Items not handled below keep whatever Enabled and Visible state they already have.
            if (e.CommandItem == this.CommandExecute)
            {
                // Execute is enabled only when journals are loaded and at least one of them is
                // marked IsJournalCreate. A null list and a list with no marked rows both disable
                // it.
                e.CommandItem.Enabled = m_DataSource.ReceivedJournals != null
                    && m_DataSource.ReceivedJournals.Any(target => target.IsJournalCreate);
            }
            else if (e.CommandItem == this.CommandInput)
            {
                e.CommandItem.Enabled = this.MainViewPanel.SelectedEntity != null;
            }
            else if (e.CommandItem == this.CommandNext)
            {
                e.CommandItem.Enabled = this.MainViewPanel.CanDisplayNextAccountJournal;
            }
            else if (e.CommandItem == this.CommandPrevious)
            {
                e.CommandItem.Enabled = this.MainViewPanel.CanDisplayPreviousAccountJournal;
            }
            else if (e.CommandItem == this.CommandJournalPattern)
            {
                e.CommandItem.Enabled = this.MainViewPanel.SelectedEntity != null;
            }
            else if (e.CommandItem == this.CommandBuGroupChange)
            {
                // Visibility and enablement follow the same application check, so on other
                // applications this menu entry and its separator are hidden.
                e.CommandItem.Visible = ApplicationConfig.AppId == "Ssc20";
                e.CommandItem.Enabled = ApplicationConfig.AppId == "Ssc20";
            }
        }

        /// <summary>
        /// 受入の実行を行う。
        /// </summary>
        private void ExecuteRegister()
        {
            // Validation errors in the view block registration before any confirmation is shown.
            if (this.MainViewPanel.HasError)
            {
                TormetoMessageBox.ShowExclamation(this, this.MainViewPanel.ErrorMessage, m_ClientProcessInfo.Caption);
                return;
            }
            // When an out-of-period tax class is used, its warning becomes the confirmation prompt
            // in place of the generic one. Answering no in either prompt stops the registration.
            if (this.MainViewPanel.ExistsUseOutOfPeriodTaxClass)
            {
                if (!TormetoMessageBox.ShowQuestion(this,
                    this.MainViewPanel.UseOutOfPeriodTaxClassMessage + Environment.NewLine
                    + Environment.NewLine + "受入を実行してよろしいですか？", m_ClientProcessInfo.Caption, false))
                {
                    return;
                }
            }
            else if (!TormetoMessageBox.ShowQuestion(this,
                "設定された内容で受入を実行します。" + Environment.NewLine + "よろしいですか？", m_ClientProcessInfo.Caption, false))
            {
                return;
            }

            // On failure the view is left as it was and nothing more is shown.
            var registResult = m_DataSource.RegisterSlips();
            if (registResult.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this, registResult, m_ClientProcessInfo.Caption);
                return;
            }

            // The view is redrawn from the data source's journals after registration, so it
            // reflects the registered state.
            this.MainViewPanel.SetTargetValues(m_DataSource.ReceivedJournals);

            TormetoMessageBox.ShowInformation(this, "受入が完了しました。", m_ClientProcessInfo.Caption);

            // The follow-up question is asked only while the slip-check option is on.
            if (this.CommandIsCheckCreatedSlip.Checked && TormetoMessageBox.ShowQuestion(this, "転送した伝票を確認しますか？", m_ClientProcessInfo.Caption, true))
            {
                this.ShowCreatedSlip();
            }
        }

        /// <summary>
        /// 転送した伝票を確認する。
        /// </summary>
        private void ShowCreatedSlip()
        {
            // The search condition covers the company's full period, every journal class from Zan
            // to Close3, input dates limited to today, journal numbers 1 to 99999 and all approval
            // ranks. It applies no user filter (0) and restricts the input program class to
            // TorihikiMeisai.
            var condition = new ConditionEx
            {
                IsMonthly = false,

                CalcDateFrom = m_DataSource.Comp.StartDate,
                CalcDateTo = m_DataSource.Comp.EndDate,

                JournalClassFrom = JournalClass.Zan,
                JournalClassTo = JournalClass.Close3,

                InputPeriodFrom = true,
                InputDateFrom = IntDate.Today,
                InputPeriodTo = true,
                InputDateTo = IntDate.Today,

                JournalNumFrom = 1,
                JournalNumTo = 99999,

                ApprovedRank = ApprovalClass.AllRank,
                UnapprovedRank = ApprovalClass.AllRank,

                ApproveUser = 0,
                InputUser = 0,

                InputModule = string.Empty,
                InputProgramClass = InputProgramClass.TorihikiMeisai,

                OtherCondition =
                {
                    IsDelLine = false
                },

                MgrBu = new MgrBuCondition
                {
                    Id = 0,
                    Type = MgrBuConditionType.Mgr
                },
            };
            var result = m_ClientProcessInfo.LaunchClient("A310", condition, true);
            // Any launch result other than Succeeded is reported to the user.
            if (result != ClientLaunchResult.Succeeded)
            {
                TormetoMessageBox.ShowLaunchResult(this, result, m_ClientProcessInfo.Caption);
                return;
            }
        }

        /// <summary>
        /// データソースを更新する。
        /// </summary>
        private void RefreshData()
        {
            // The result is assigned inside the callback; the check below relies on
            // WaitCursorScope running that callback before it returns.
            BusinessResult businessResult = null;
            this.WaitCursorScope(() =>
            {
                businessResult = m_DataSource.Refresh();
            });
            if (businessResult.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this, businessResult, m_ClientProcessInfo.Caption);
                return;
            }

            // The controls reload their master data only after a successful refresh.
            foreach (var control in this.ReceivedJournalControls)
            {
                control.RefreshRelationalMaster(m_DataSource);
            }
        }

        /// <summary>
        /// 受入日記帳から連携する入力を行う。
        /// </summary>
        /// <param name="inputEntity">入力のもとになる口座情報</param>
        private void Input(BEReceivedJournal inputEntity)
        {
            // The dialog receives the view's neighbor-movability state so it can offer moving to
            // adjacent rows. Moves are handled through MoveNeighborRequired while the dialog stays
            // open.
            using (var dialog = new InputDialog(m_ClientProcessInfo, m_DataSource, inputEntity, this.ConditionPanel.SourceDetailType, this.MainViewPanel.NeighborDetailMovable))
            {
                dialog.Font = this.Font;
                dialog.IsContinuousInput = m_IsContinuousInput;
                dialog.MoveNeighborRequired += this.Dialog_MoveNeighborRequired;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Only an OK result writes the edited entity back and redraws the view.
                    m_DataSource.UpdateInputReceivedJournal(dialog.ModifiedEntity);
                    this.MainViewPanel.SetTargetValues(m_DataSource.ReceivedJournals);
                }

                // The continuous-input choice is copied back whatever the dialog result, so it
                // carries over to the next dialog and to SaveProfile.
                m_IsContinuousInput = dialog.IsContinuousInput;
            }
        }

        /// <summary>
        /// ダイアログで隣の明細へ移動を要求された時の処理を行う。
        /// </summary>
        /// <param name="sender">イベントの送信元</param>
        /// <param name="e">MoveNeighborEventArgs引数</param>
        private void Dialog_MoveNeighborRequired(object sender, MoveNeighborEventArgs e)
        {
            // Pending edits are stored and the view is redrawn before moving, so the neighbor is
            // selected from the updated list.
            if (e.ModifiedEntity != null)
            {
                m_DataSource.UpdateInputReceivedJournal(e.ModifiedEntity);
                this.MainViewPanel.SetTargetValues(m_DataSource.ReceivedJournals);
            }

            // When there is no neighbor in the requested direction, the dialog is reinitialized
            // with the entity it already had.
            var entity = this.MainViewPanel.SelectNeighborJournal(e.RequiredNext);
            if (entity == null)
            {
                entity = e.ModifiedEntity;
            }

            // This handler is attached only in Input, so the sender is always an InputDialog.
            var dialog = (InputDialog)sender;
            dialog.ReInitialize(entity, this.MainViewPanel.NeighborDetailMovable);
        }

        /// <summary>
        /// 前口座を表示する。
        /// </summary>
        private void DisplayPreviousAccount()
        {
            this.MainViewPanel.DisplayPreviousAccountJournal();
        }

        /// <summary>
        /// 次口座を表示する。
        /// </summary>
        private void DisplayNextAccount()
        {
            this.MainViewPanel.DisplayNextAccountJournal();
        }

        /// <summary>
        /// 受入日記帳（ファイル）の仕訳設定を行う。
        /// </summary>
        /// <param name="inputEntity">入力のもとになる口座情報</param>
        private void ModifyJournalPattern(BEReceivedJournal inputEntity)
        {
            // The settings to edit are derived from the selected row and the current source type.
            var modifyingDataSet = m_DataSource.GetSettingPattern(inputEntity, this.ConditionPanel.SourceDetailType);
            using (var dialog = new PatternSettingDialog(m_ClientProcessInfo, m_DataSource, modifyingDataSet, this.ConditionPanel.SourceDetailType))
            {
                dialog.Icon = this.Icon;
                dialog.Font = this.Font;
                dialog.ShowDialog(this);

                // The dialog result is ignored. Journals are recomputed only when the dialog
                // reports a changed pattern.
                if (dialog.ExistChangedPattern)
                {
                    m_DataSource.UpdateReceivedJournal();
                    this.MainViewPanel.SetTargetValues(m_DataSource.ReceivedJournals);
                }
            }
        }

        /// <summary>
        /// 手数料区分を編集する。
        /// </summary>
        private void ModifyFeeClass()
        {
            using (var dialog = new EditFeeClassController(m_ClientProcessInfo, m_DataSource.FeeClasses))
            {
                dialog.ShowDialog(this);
                // The fee class list is written back however the dialog was closed.
                m_DataSource.SetFeeClasses(dialog.BEFeeClassList);
            }
        }

        /// <summary>
        /// 取引明細受入設定を編集する。
        /// </summary>
        private void ModifyTransactionDetailReceivedSetting()
        {
            // The data source decides when to show the dialog and calls the supplied method to
            // show it.
            var result = m_DataSource.ModifyTransactionDetailReceivedSetting(this.ShowTransactionDetailReceivedSettingDialog);
            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this, result);
                return;
            }

            // Journals are recomputed only if some are already loaded, so a change made before any
            // search triggers no recalculation.
            if (m_DataSource.ReceivedJournals != null && m_DataSource.ReceivedJournals.Any())
            {
                m_DataSource.UpdateReceivedJournal();
                this.MainViewPanel.SetTargetValues(m_DataSource.ReceivedJournals);
            }
        }

        /// <summary>
        /// 編集対象の設定を指定して、取引明細受入設定設定のダイアログを表示する。
        /// </summary>
        /// <param name="transactionDetailReceivedSetting">編集対象の設定</param>
        /// <returns>編集結果</returns>
        private ModifyCondition<BETransactionDetailReceivedSetting> ShowTransactionDetailReceivedSettingDialog(BETransactionDetailReceivedSetting transactionDetailReceivedSetting)
        {
            using (var dialog = new TransactionDetailReceivedSettingDialog(transactionDetailReceivedSetting))
            {
                // The first argument is true when the dialog was not closed with OK. The edited
                // setting is read before the using block disposes the dialog.
                return new ModifyCondition<BETransactionDetailReceivedSetting>(dialog.ShowDialog(this) != DialogResult.OK, dialog.TransactionDetailReceivedSetting);
            }
        }

        /// <summary>
        /// 「次回起動時に自動でログインする」設定を変更する。
        /// </summary>
        /// <param name="commandItem">メニュー</param>
        private void ChangeSettingIsAutoLogIn(TormetoCommandItem commandItem)
        {
            // The inverted check state becomes the new auto-login setting.
            m_FinTechLogInSupport.ChangeSettingIsAutoLogIn(!commandItem.Checked);
        }

        /// <summary>
        /// 取引明細を検索する。
        /// </summary>
        /// <param name="condition">検索条件</param>
        private void Find(BETransactionDetailsCondition condition)
        {
            // The view switches to the panel's source type before loading, so the data is shown
            // with the matching layout.
            this.MainViewPanel.ChangeSourceDetailType(this.ConditionPanel.SourceDetailType);

            BusinessResult result = null;
            this.WaitCursorScope(() =>
            {
                // The load uses the login accessor obtained in OnLoad.
                result = m_DataSource.LoadCalculateData(
                    this.ConditionPanel.SourceDetailType, condition, m_FinTechLogInSupport.Accessor);
            });
            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this, result, m_ClientProcessInfo.Caption);
                return;
            }

            // An empty result shows a message and leaves the view without the new list.
            if (!m_DataSource.ReceivedJournals.Any())
            {
                TormetoMessageBox.ShowExclamation(this, "受入可能なデータがありませんでした。", m_ClientProcessInfo.Caption);
                return;
            }

            this.MainViewPanel.SetTargetValues(m_DataSource.ReceivedJournals);
            this.MainViewPanel.FocusAccountComboBox();
        }

        /// <summary>
        /// 条件パネルの条件が変更されたときに発生する。
        /// </summary>
        /// <param name="sender">イベントの送信元。</param>
        /// <param name="e">Event引数</param>
        private void ConditionPanel_ConditionChanged(object sender, ConditionChangedEventArgs e)
        {
            // Calculated data loaded for the earlier condition is dropped before the view switches
            // to the new source type.
            m_DataSource.ClearCalculateData();
            this.MainViewPanel.ChangeSourceDetailType(e.SourceDetailType);
        }

        /// <summary>
        /// 条件パネルから検索要求を受け取ったとき発生する。
        /// </summary>
        /// <param name="sender">イベントの送信元。</param>
        /// <param name="e">Event引数</param>
        private void ConditionPanel_Find(object sender, FindTransactionDetailsEventArgs e)
        {
            this.Find(e.Condition);
        }

        /// <summary>
        /// テーブルがクリックされたときに発生する。
        /// </summary>
        /// <param name="sender">イベントの送信元。</param>
        /// <param name="e">Event引数</param>
        private void MainViewPanel_ClickTable(object sender, EventArgs e)
        {
            // The condition is read into a bank-typed template whatever source type is selected,
            // and then the search runs the same way as a search started from the condition panel.
            this.Find(this.ConditionPanel.GetTargetValues(new BETransactionDetailsCondition(Enumerable.Empty<BEMLBankSetting>())));
        }

        /// <summary>
        /// 指定したマスタに連携する入力画面を呼び出したときに発生する。
        /// </summary>
        /// <param name="sender">イベントの送信元。</param>
        /// <param name="e">Event引数</param>
        private void MainViewPanel_DoubleClickRow(object sender, RequestInputEventArgs e)
        {
            // Uses the row carried by the event rather than the view's current selection.
            this.Input(e.ReceivedJournal);
        }

        /// <summary>
        /// メインビューで選ばれている明細行が変更されたときに発生する。
        /// </summary>
        /// <param name="sender">イベントの送信元。</param>
        /// <param name="e">Event引数</param>
        private void MainViewPanel_SelectedRowChanged(object sender, SelectedRowChangedEventArgs e)
        {
            // The row index is zero-based. For example, index 0 of 12 rows shows "1 / 12".
            this.StatusLabelSelectRow.Text = $"{e.SelectedRowIndex + 1} / {e.DataRowCount}";
        }

        #endregion

        /// <summary>
        /// Entry names of the per-program profile section; they match the names that LoadProfile
        /// and SaveProfile read and write.
        /// </summary>
        private static class ProfileKey
        {
            public const string AccountType = "AccountType";
            public const string FindTarget = "FindTarget";
            public const string FindDateFrom = "FindDateFrom";
            public const string FindDateTo = "FindDateTo";
            public const string IsCheckCreatedSlip = "IsCheckCreatedSlip";
            public const string IsContinuousInput = "IsContinuousInput";
        }
    }
}
