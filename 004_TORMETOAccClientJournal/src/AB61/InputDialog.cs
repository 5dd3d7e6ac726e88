/*
 * A modal WinForms dialog for editing one received-journal record. It works on a copy of the
 * record and never edits the original. On load it finds every nested control that implements the
 * journal-control interfaces, initializes each one, stacks the controls vertically, sizes the
 * dialog to fit, and pushes the working copy into them. Closing with OK first checks each control
 * for errors and then checks the fee fields of the edited values. With continuous input checked,
 * or with the previous and next buttons, the dialog stays open and raises MoveNeighborRequired so
 * the owner can swap in another record through ReInitialize. The window position is read from and
 * written to the roaming user profile under this program's id.
 */
#nullable enable
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal;
using TORMETO.Acc.ClCommon;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using ReceivedJournal = TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal;

namespace TORMETO.Acc.Client.Journal.AB61
{
    public class InputDialog : ClientBase
    {
        /// <summary>
        /// Key names used in the profile section for this program.
        /// </summary>
        private static class ProfileKey
        {
            public const string Location = "InputDialogLocation";
        }

        private readonly IClientProcess m_ClientInfo;
        private readonly IRelationalMaster m_RelationalMaster;
        /// <summary>
        /// Passed unchanged to each journal control's Initialize during OnLoad.
        /// </summary>
        private readonly ReceivedJournal.SourceDetailType m_SourceDetailType;

        private IContainer? components = null;
        private InputKeyView KeyView;
        private InputJournalElementsPanel JournalElementsPanel;
        private TormetoPanel PanelMain;
        private TormetoButton ButtonOK;
        private TormetoButton ButtonCancel;
        private InputJournalPreview InputJournalPreview;
        private TormetoButton ButtonNext;
        private TormetoButton ButtonPrevious;
        private TormetoCheckBox CheckBoxContinuousInput;
        private TormetoLabel LabelJournalPreview;
        private TormetoLabel LabelJournalElement;
        private TormetoLabel LabelKeyView;
        private TableLayoutPanel TableLayoutPanel;
        private TormetoPanel PanelButton;

        public InputDialog(IClientProcess clientInfo, IRelationalMaster relationalMaster, BEReceivedJournal target, ReceivedJournal.SourceDetailType sourceDetailType, NeighborMovable neighborMovable)
        {
            // Throws before any control is built if the client, master or target is null. The
            // sourceDetailType enum and neighborMovable are not checked.
            ObjectNullValidator.ExecuteThrowException(NullExceptionType.ArgumentNull, clientInfo, relationalMaster, target);

            // Must run before SetMoveNeighborControlEnabled below, which reads the two navigation
            // buttons.
            InitializeComponent();

            m_ClientInfo = clientInfo;
            m_RelationalMaster = relationalMaster;
            m_SourceDetailType = sourceDetailType;
            SourceEntity = target;
            // Edits happen on this serializer clone, so SourceEntity keeps the values it arrived
            // with and can later be compared against the input.
            ModifiedEntity = target.CloneBySerializer();

            // A manager id of 0 means none is set. The logged-on user's initial manager is filled
            // in when the master can resolve it, and otherwise the id stays 0.
            if (ModifiedEntity.MgrId == 0)
            {
                var mgr = m_RelationalMaster.GetMgr(m_RelationalMaster.LogOnUser.InitMgrId, false);
                if (mgr is not null)
                {
                    ModifiedEntity.InputMgr(mgr);
                }
            }

            SetMoveNeighborControlEnabled(neighborMovable);
        }

        /// <summary>入力対象の受領文書</summary>
        public BEReceivedJournal SourceEntity { get; private set; }

        /// <summary>編集後の受領文書。OKボタン押下以降有効</summary>
        public BEReceivedJournal ModifiedEntity { get; private set; }

        /// <summary>連続入力</summary>
        public bool IsContinuousInput 
        {
            get => CheckBoxContinuousInput.Checked;
            set => CheckBoxContinuousInput.Checked = value;
        }

        // 受領文書コントロール
        private IEnumerable<IReceivedJournalControl> ReceivedJournalControls
        {
            get
            {
                // Walks the control tree one depth level at a time. Matches at the current level
                // are yielded first, then the same search runs on all their children, and it stops
                // when a level has no controls. The query is lazy, so every enumeration walks the
                // tree again. The form itself is the root, so the journal controls are reached
                // below TableLayoutPanel and PanelMain.
                static IEnumerable<IReceivedJournalControl> FindReceivedJournalControls(IEnumerable<Control> controls)
                {
                    return controls.Any() 
                        ? controls.OfType<IReceivedJournalControl>().Concat(FindReceivedJournalControls(controls.SelectMany(control => control.Controls.OfType<Control>()))) 
                        : Enumerable.Empty<IReceivedJournalControl>();
                }
                return FindReceivedJournalControls(this.Controls.OfType<Control>());
            }
        }

        /// <summary>受領文書コントロールの内、受領文書をセットできるコントロール群</summary>
        private IEnumerable<ISetTargetValue<BEReceivedJournal>> SetterControls => ReceivedJournalControls.OfType<ISetTargetValue<BEReceivedJournal>>();

        /// <summary>受領文書コントロールの内、受領文書を取得できるコントロール群</summary>
        private IEnumerable<IGetSetTargetValue<BEReceivedJournal>> GetterControls => ReceivedJournalControls.OfType<IGetSetTargetValue<BEReceivedJournal>>();

        /// <summary>
        /// 前明細・次明細ボタンの活性状態を設定します。
        /// </summary>
        /// <param name="neighborMovable">活性状態の定義</param>
        private void SetMoveNeighborControlEnabled(NeighborMovable neighborMovable)
        {
            ButtonPrevious.Enabled = neighborMovable.Previous;
            ButtonNext.Enabled = neighborMovable.Next;
        }

        /// <summary>
        /// The order matters. Controls are initialized before layout and before they receive the
        /// entity, layout runs before base.OnLoad, and the saved location is applied after
        /// base.OnLoad and then corrected to fit on screen.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // 初期化
            foreach (var receivedJournalControl in ReceivedJournalControls)
            {
                receivedJournalControl.Initialize(m_ClientInfo, m_RelationalMaster, m_SourceDetailType);
            }

            AdjustControlPosition();

            // 連動処理
            foreach (var setterControl in SetterControls)
            {
                setterControl.SetTargetValues(ModifiedEntity);
            }

            // 初期フォーカス設定
            JournalElementsPanel.FocusFirstCell();

            base.OnLoad(e);

            LoadSettings();

            // 大きすぎず小さすぎず画面内に表示
            this.AjustInScreen();

            // 画面サイズを画面の作業領域にクリップする
            Size = new Size(Math.Min(Size.Width, DpiAdjustTool.WorkingAreaWidth), Math.Min(Size.Height, DpiAdjustTool.WorkingAreaHeight));
        }

        /// <summary>
        /// 入力内容プレビューやステータスバーが折り返るのを防止できるように調整する。
        /// </summary>
        private void AdjustControlPosition()
        {
            // Positions are relative to PanelMain. Each block is a caption label followed by its
            // control, and the labels for the journal input and the preview add their top margin
            // as a gap (12 in the designer).
            int left = PanelMain.Padding.Left;
            int top = PanelMain.Padding.Top;

            // キー切替コントロール
            LabelKeyView.Location = new Point(left, top);
            top += LabelKeyView.Height;
            KeyView.Location = new Point(left, top);
            top += KeyView.Height;

            // 仕訳入力
            top += LabelJournalElement.Margin.Top;
            LabelJournalElement.Location = new Point(left, top);
            top += LabelJournalElement.Height;
            JournalElementsPanel.Location = new Point(left, top);
            top += JournalElementsPanel.Height;

            // 仕訳プレビュー
            top += LabelJournalPreview.Margin.Top;
            LabelJournalPreview.Location = new Point(left, top);
            top += LabelJournalPreview.Height;
            InputJournalPreview.Location = new Point(left, top);
            top += InputJournalPreview.Height;

            // 最大幅に合わせる
            int width = new[]{ KeyView.Width, JournalElementsPanel.Width, InputJournalPreview.Width }.Max();
            // TableLayoutPanel's extra size over its cells is added on top. With the designer
            // sizes that is 1252 - 1246 = 6 wide and 641 - (592 + 37) = 12 high.
            int panelWidth = left + width + PanelMain.Padding.Right + (TableLayoutPanel.Width - PanelMain.Width);
            int panelHeight = top + PanelButton.Height + (TableLayoutPanel.Height - (PanelMain.Height + PanelButton.Height));
            // PanelMain scrolls automatically, so content wider than the working area produces a
            // horizontal scroll bar, and the height is raised by that bar so nothing is hidden
            // beneath it.
            if (panelWidth > DpiAdjustTool.WorkingAreaWidth)
            {
                // ステータスバーが折り返る可能性がある場合スクロールバーを考慮する
                panelHeight += DpiAdjustTool.ScrollBarHeight;
            }
            ClientSize = new Size(panelWidth, panelHeight);
            JournalElementsPanel.Width = width;
            InputJournalPreview.Width = width;
        }

        /// <summary>
        /// 表示内容を再設定します。
        /// </summary>
        /// <param name="target">入力結果</param>
        /// <param name="neighborMovable">前明細・次明細ボタンの活性状態の定義</param>
        public void ReInitialize(BEReceivedJournal target, NeighborMovable neighborMovable)
        {
            if (target == null)
            {
                throw AccExceptionFactory.CreateArgumentNullException("target");
            }

            SourceEntity = target;
            ModifiedEntity = target.CloneBySerializer();

            SetMoveNeighborControlEnabled(neighborMovable);

            foreach (var setterControl in SetterControls)
            {
                setterControl.SetTargetValues(ModifiedEntity);
            }

            // 初期フォーカス設定
            JournalElementsPanel.FocusFirstCell();
        }

        private void JournalElementsPanel_InputDataChanged(object sender, InputDataChangedEventArgs e)
        {
            // Keeps the preview in step with every change reported by the journal element panel.
            InputJournalPreview.SetTargetValues(e.ReceivedJournal);
        }

        /// <summary>
        /// 取得可能なコントロールが保持する値を結果として返します。
        /// </summary>
        private BEReceivedJournal RetrieveInputValue()
        {
            // Each getter control receives the result built so far and returns the next one. The
            // fold runs in tree-walk order, so a later control can overwrite fields set by an
            // earlier one.
            var result = ModifiedEntity.Clone();
            foreach (var setterControl in GetterControls)
            {
                result = setterControl.GetTargetValues(result);
            }
            return result;
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // OK arrives through ButtonOK's DialogResult or through F5. Each rejection below sets
            // e.Cancel and resets DialogResult to None, which keeps the dialog open for
            // correction.
            if (DialogResult == DialogResult.OK)
            {
                var errorTarget = ReceivedJournalControls.FirstOrDefault(target => target.HasError);
                if (errorTarget != null)
                {
                    TormetoMessageBox.ShowExclamation(this, errorTarget.ErrorMessage, Text);
                    e.Cancel = true;
                    DialogResult = DialogResult.None;
                    errorTarget.FocusError();
                    return;
                }

                // This checks the values taken from the controls, not ModifiedEntity as it stands.
                string message = ValidateEntity(RetrieveInputValue());
                if (!string.IsNullOrEmpty(message))
                {
                    TormetoMessageBox.ShowExclamation(this, message, Text);
                    e.Cancel = true;
                    DialogResult = DialogResult.None;
                    return;
                }

                // In continuous mode the valid input is handed on as a next-record request, and
                // the dialog stays open instead of closing.
                if (CheckBoxContinuousInput.Checked)
                {
                    e.Cancel = true;
                    DialogResult = DialogResult.None;
                    MoveNeighborRequired?.Invoke(this, new MoveNeighborEventArgs(true, RetrieveInputValue()));
                    return;
                }
            }
            else
            {
                // Any other close, such as Cancel, Esc or the title-bar button, asks for
                // confirmation only when the current input differs from the original record.
                var retrieveValue = RetrieveInputValue();
                if (SourceEntity.Equals(retrieveValue))
                {
                    // 変更が無い場合は何もしない
                    return;
                }
                if (!TormetoMessageBox.ShowQuestion(this, "編集中の内容を破棄してよろしいですか？", Text, false))
                {
                    e.Cancel = true;
                    DialogResult = DialogResult.None;
                    return;
                }
            }

            base.OnClosing(e);
        }

        /// <summary>
        /// Returns the first missing fee field as a message, or an empty string when the entity is
        /// null, needs no fee, or has every fee field it needs. An id of 0 counts as not entered.
        /// Main account is checked first, then the combined sub/middle check, then the small
        /// account, then the business field.
        /// </summary>
        private string ValidateEntity(BEReceivedJournal? entity)
        {
            if (entity is null) return string.Empty;

            var masterContainer = m_RelationalMaster.CreateMasterContainer();
            if (entity.NeedsFee(masterContainer))
            {
                var feeElements = entity.FeeElements;
                if (feeElements.KmkId == 0)
                {
                    return "手数料主科目を入力してください。";
                }
                if ((entity.NeedsFeeCyu(masterContainer) || entity.NeedsFeeHojo(masterContainer))
                && feeElements.HojoId == 0)
                {
                    return "手数料補助・中科目を入力してください。";
                }
                if (entity.NeedsFeeSho(masterContainer)
                && feeElements.ShoId == 0)
                {
                    return "手数料小科目を入力してください。";
                }
                if (entity.NeedsFeeBu(masterContainer)
                && feeElements.BuId == 0)
                {
                    return "手数料" + TermTool.事業 + "を入力してください。";
                }
            }
            return string.Empty;
        }

        protected override void OnClosed(EventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                // Only an OK close replaces ModifiedEntity with the entered values. After any
                // other close it keeps the copy made when the record was loaded.
                ModifiedEntity = RetrieveInputValue();
            }

            // Runs after every close, whatever the result.
            SaveSettings();

            base.OnClosed(e);
        }

        /// <summary>ユーザープロファイルから画面位置を読み込みます。</summary>
        private void LoadSettings()
        {
            using var profileSettings = ProfileSettings.CreateRoamingUserProfile(m_ClientInfo);
            var section = profileSettings.Sections[m_ClientInfo.ProgramId];

            this.Location = section.Entries[ProfileKey.Location].GetDpiPoint(this.Location);
        }

        /// <summary>ユーザープロファイルに画面位置を保存します。</summary>
        private void SaveSettings()
        {
            using var profileSettings = ProfileSettings.CreateRoamingUserProfile(m_ClientInfo);
            var section = profileSettings.Sections[m_ClientInfo.ProgramId];

            // When the window is minimized or maximized, RestoreBounds gives the normal-state
            // position, so that position is the one saved.
            var location = WindowState == FormWindowState.Normal ? this.Location : RestoreBounds.Location;
            section.Entries[ProfileKey.Location].SetDpiPoint(location);
            profileSettings.Save();
        }

        #region 前明細 次明細
        
        /// <summary>前明細・次明細への移動要求時のイベント</summary>
        public event EventHandler<MoveNeighborEventArgs>? MoveNeighborRequired;

        private void ButtonPrevious_Click(object sender, EventArgs e) => MoveNeighbor(false);

        private void ButtonNext_Click(object sender, EventArgs e) => MoveNeighbor(true);

        /// <summary>
        /// The event carries null when there is nothing to keep: either nothing changed or the user
        /// chose to discard. It carries the entered values when the user confirms them and no
        /// control reports an error.
        /// </summary>
        private void MoveNeighbor(bool requiredNext)
        {
            var inputValue = RetrieveInputValue();
            if (SourceEntity.Equals(inputValue))
            {
                // 変更が無い場合は何もしない
                MoveNeighborRequired?.Invoke(this, new MoveNeighborEventArgs(requiredNext, null));
                return;
            }

            var result = true;
            // ShowConfirm returns false when the prompt is dismissed without choosing, and in that
            // case nothing happens. Otherwise result holds yes (true) or no (false).
            if (!TormetoMessageBox.ShowConfirm(this, "編集中の内容は未確定です。確定してもよろしいですか？", Text, ref result))
            {
                // 確認メッセージを意図的に閉じられた場合は何もしない
                return;
            }
            if (!result)
            {
                // 破棄
                MoveNeighborRequired?.Invoke(this, new MoveNeighborEventArgs(requiredNext, null));
                return;
            }
            var errorTarget = ReceivedJournalControls.FirstOrDefault(target => target.HasError);
            if (errorTarget != null)
            {
                TormetoMessageBox.ShowExclamation(this, errorTarget.ErrorMessage, Text);
                errorTarget.FocusError();
                return;
            }
            MoveNeighborRequired?.Invoke(this, new MoveNeighborEventArgs(requiredNext, inputValue));
        }

        #endregion

        #region キー・コントロール処理

        /// <summary>
        /// キー押下
        /// </summary>
        /// <param name="keyData">キーの組み合わせ値</param>
        /// <returns>キー押下イベントを処理する場合は true。それ以外の場合は false。</returns>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // F5 moves focus to OK before clicking it, so focus leaves the control being edited
            // before the OnClosing checks read the input.
            if (keyData == Keys.F5)
            {
                ButtonOK.Focus();
                ButtonOK.PerformClick();
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The positions and sizes set here are replaced by AdjustControlPosition at load. The
        /// table's second row has a fixed height of 43 for the button strip, and PanelMain fills
        /// the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.PanelMain = new TormetoPanel();
            this.LabelJournalPreview = new TormetoLabel();
            this.LabelJournalElement = new TormetoLabel();
            this.LabelKeyView = new TormetoLabel();
            this.InputJournalPreview = new InputJournalPreview();
            this.JournalElementsPanel = new InputJournalElementsPanel();
            this.KeyView = new InputKeyView();
            this.ButtonNext = new TormetoButton();
            this.ButtonPrevious = new TormetoButton();
            this.CheckBoxContinuousInput = new TormetoCheckBox();
            this.ButtonOK = new TormetoButton();
            this.ButtonCancel = new TormetoButton();
            this.TableLayoutPanel = new TableLayoutPanel();
            this.PanelButton = new TormetoPanel();
            this.PanelMain.SuspendLayout();
            this.TableLayoutPanel.SuspendLayout();
            this.PanelButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelMain
            // 
            this.PanelMain.AutoScroll = true;
            this.PanelMain.Controls.Add(this.LabelJournalPreview);
            this.PanelMain.Controls.Add(this.LabelJournalElement);
            this.PanelMain.Controls.Add(this.LabelKeyView);
            this.PanelMain.Controls.Add(this.InputJournalPreview);
            this.PanelMain.Controls.Add(this.JournalElementsPanel);
            this.PanelMain.Controls.Add(this.KeyView);
            this.PanelMain.Dock = DockStyle.Fill;
            this.PanelMain.Location = new Point(3, 3);
            this.PanelMain.Name = "PanelMain";
            this.PanelMain.Size = new Size(1246, 592);
            this.PanelMain.TabIndex = 0;
            // 
            // LabelJournalPreview
            // 
            this.LabelJournalPreview.Location = new Point(28, 430);
            this.LabelJournalPreview.Margin = new Padding(0, 12, 0, 0);
            this.LabelJournalPreview.Name = "LabelJournalPreview";
            this.LabelJournalPreview.Size = new Size(120, 20);
            this.LabelJournalPreview.TabIndex = 4;
            this.LabelJournalPreview.Text = "仕訳プレビュー:";
            // 
            // LabelJournalElement
            // 
            this.LabelJournalElement.Location = new Point(28, 200);
            this.LabelJournalElement.Margin = new Padding(0, 12, 0, 0);
            this.LabelJournalElement.Name = "LabelJournalElement";
            this.LabelJournalElement.Size = new Size(120, 20);
            this.LabelJournalElement.TabIndex = 2;
            this.LabelJournalElement.Text = "仕訳入力(&I):";
            // 
            // LabelKeyView
            // 
            this.LabelKeyView.Location = new Point(28, 36);
            this.LabelKeyView.Name = "LabelKeyView";
            this.LabelKeyView.Size = new Size(120, 20);
            this.LabelKeyView.TabIndex = 0;
            this.LabelKeyView.Text = "取引情報:";
            // 
            // InputJournalPreview
            // 
            this.InputJournalPreview.Location = new Point(10, 99);
            this.InputJournalPreview.Name = "InputJournalPreview";
            this.InputJournalPreview.Size = new Size(874, 191);
            this.InputJournalPreview.TabIndex = 5;
            this.InputJournalPreview.TabStop = false;
            // 
            // JournalElementsPanel
            // 
            this.JournalElementsPanel.Location = new Point(10, 53);
            this.JournalElementsPanel.Name = "JournalElementsPanel";
            this.JournalElementsPanel.Size = new Size(874, 122);
            this.JournalElementsPanel.TabIndex = 3;
            this.JournalElementsPanel.InputDataChanged += new EventHandler<InputDataChangedEventArgs>(this.JournalElementsPanel_InputDataChanged);
            // 
            // KeyView
            // 
            this.KeyView.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.KeyView.AutoSize = true;
            this.KeyView.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.KeyView.Location = new Point(32, 76);
            this.KeyView.Name = "KeyView";
            this.KeyView.Size = new Size(690, 77);
            this.KeyView.TabIndex = 1;
            this.KeyView.TabStop = false;
            // 
            // ButtonNext
            // 
            this.ButtonNext.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.ButtonNext.Location = new Point(96, 5);
            this.ButtonNext.Margin = new Padding(12, 0, 0, 0);
            this.ButtonNext.Name = "ButtonNext";
            this.ButtonNext.Size = new Size(72, 22);
            this.ButtonNext.TabIndex = 3;
            this.ButtonNext.Text = "次明細(&N)";
            this.ButtonNext.UseVisualStyleBackColor = true;
            this.ButtonNext.Click += new EventHandler(this.ButtonNext_Click);
            // 
            // ButtonPrevious
            // 
            this.ButtonPrevious.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.ButtonPrevious.Location = new Point(12, 5);
            this.ButtonPrevious.Name = "ButtonPrevious";
            this.ButtonPrevious.Size = new Size(72, 22);
            this.ButtonPrevious.TabIndex = 2;
            this.ButtonPrevious.Text = "前明細(&P)";
            this.ButtonPrevious.UseVisualStyleBackColor = true;
            this.ButtonPrevious.Click += new EventHandler(this.ButtonPrevious_Click);
            // 
            // CheckBoxContinuousInput
            // 
            this.CheckBoxContinuousInput.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.CheckBoxContinuousInput.Location = new Point(922, 5);
            this.CheckBoxContinuousInput.MaxTextLength = 24;
            this.CheckBoxContinuousInput.Name = "CheckBoxContinuousInput";
            this.CheckBoxContinuousInput.Size = new Size(144, 20);
            this.CheckBoxContinuousInput.TabIndex = 4;
            this.CheckBoxContinuousInput.Text = "連続して入力する(&C)";
            this.CheckBoxContinuousInput.UseVisualStyleBackColor = true;
            // 
            // ButtonOK
            // 
            this.ButtonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.ButtonOK.DialogResult = DialogResult.OK;
            this.ButtonOK.Location = new Point(1078, 5);
            this.ButtonOK.Margin = new Padding(12, 12, 0, 0);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new Size(72, 22);
            this.ButtonOK.TabIndex = 0;
            this.ButtonOK.Text = "確定(F5)";
            this.ButtonOK.UseVisualStyleBackColor = true;
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.ButtonCancel.DialogResult = DialogResult.Cancel;
            this.ButtonCancel.Location = new Point(1162, 5);
            this.ButtonCancel.Margin = new Padding(12, 0, 0, 0);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new Size(72, 22);
            this.ButtonCancel.TabIndex = 1;
            this.ButtonCancel.Text = "キャンセル";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            // 
            // TableLayoutPanel
            // 
            this.TableLayoutPanel.ColumnCount = 1;
            this.TableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.TableLayoutPanel.Controls.Add(this.PanelButton, 0, 1);
            this.TableLayoutPanel.Controls.Add(this.PanelMain, 0, 0);
            this.TableLayoutPanel.Dock = DockStyle.Fill;
            this.TableLayoutPanel.Location = new Point(0, 0);
            this.TableLayoutPanel.Margin = new Padding(0);
            this.TableLayoutPanel.Name = "TableLayoutPanel";
            this.TableLayoutPanel.RowCount = 2;
            this.TableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.TableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 43F));
            this.TableLayoutPanel.Size = new Size(1252, 641);
            this.TableLayoutPanel.TabIndex = 1;
            // 
            // PanelButton
            // 
            this.PanelButton.Controls.Add(this.ButtonPrevious);
            this.PanelButton.Controls.Add(this.ButtonNext);
            this.PanelButton.Controls.Add(this.CheckBoxContinuousInput);
            this.PanelButton.Controls.Add(this.ButtonOK);
            this.PanelButton.Controls.Add(this.ButtonCancel);
            this.PanelButton.Dock = DockStyle.Fill;
            this.PanelButton.Location = new Point(3, 601);
            this.PanelButton.Name = "PanelButton";
            this.PanelButton.Size = new Size(1246, 37);
            this.PanelButton.TabIndex = 0;
            // 
            // InputDialog
            // 
            this.AcceptButton = this.ButtonOK;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new Size(1252, 641);
            this.Controls.Add(this.TableLayoutPanel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "InputDialog";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "仕訳入力";
            this.PanelMain.ResumeLayout(false);
            this.PanelMain.PerformLayout();
            this.TableLayoutPanel.ResumeLayout(false);
            this.PanelButton.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
