/*
 * Wraps a journal-detail grid together with a footer strip of remarks, voucher and check-number
 * fields and an electronic-document link button, and presents them to the host screen as one
 * control. The grid and footer events are re-raised unchanged through same-named public events, so
 * subscribers receive the inner control as sender; PreEnter is the exception and is re-raised with
 * this control as sender. On each grid paint, the footer strip and a blind panel are repositioned
 * from the grid's cell geometry, and the blind is only toggled once InitializeTableWidth has sized
 * them. Lock and UnLock push one locked flag into the footer fields, the grid body rows and every
 * footer-row cell. The optional IsSelectControl callback is consulted on clicks, selection and
 * entry, and can veto the last two.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;

namespace TORMETO.Acc.Client.Journal.N310
{
    /// <summary>
    /// 仕訳明細テーブルの共通部品です。（電帳法スキャナ保存対応版）
    /// </summary>
    public partial class N310TormetoTable : UserControlBase, ISupportStatusMessage
    {
        #region コンストラクタ

        /// <summary>
        /// 仕訳明細テーブルを生成します。
        /// </summary>
        public N310TormetoTable()
        {
            // InitializeComponent must run first because the two wrapper properties and the stored
            // size below all read fields it creates; assigning them earlier would capture null.
            this.InitializeComponent();
            this.TableControl = this.Table;
            this.EDocButton = this.EDocLinkButton;
            // Captured once here, before InitializeTableWidth turns on AutoSize and resets the
            // height, so it holds the strip's size as InitializeComponent left it (498 by 40).
            this.OldControlSize = new System.Drawing.Size(this.FlowLayoutPanel.Width,
                this.FlowLayoutPanel.Height);
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// 仕訳明細テーブルを取得します。
        /// </summary>
        [Browsable(false)]
        public TormetoTable TableControl { get; private set; }

        /// <summary>
        /// eDocLinkボタンを取得、設定します。
        /// </summary>
        [Browsable(false)]
        public TORMETO.EDocIntegration.EDocLinkSmallButton EDocButton { get; set; }

        /// <summary>
        /// 変更前のコントロールサイズを取得、設定します。
        /// </summary>
        [Browsable(false)]
        public Size OldControlSize { get; set; }

        /// <summary>
        /// 備考欄、証ひょう等のフローレイアウトパネルの最小幅を取得、設定します。
        /// </summary>
        [Browsable(false)]
        public int TableMinimumWidth { get; set; }

        /// <summary>
        /// 備考欄、証ひょう等のフローレイアウトパネルの幅を取得します。
        /// </summary>
        [Browsable(false)]
        public int FlowLayoutPanelWidth
        {
            get { return this.FlowLayoutPanel.Width; }
        }

        /// <summary>
        /// テーブル列の幅をInitializeTableWidthで設定済かどうかを取得します。設定：true。未設定：false
        /// </summary>
        [Browsable(false)]
        public bool IsInitializedTableWidth { get; private set; }

        /// <summary>
        /// 備考欄の値を取得、設定します。
        /// </summary>
        [Browsable(false)]
        public string RemarksText
        {
            get { return this.TextBoxRemarks.Text; }
            set { this.TextBoxRemarks.Text = value; }
        }

        /// <summary>
        /// 証ひょうの値を取得、設定します。
        /// </summary>
        [Browsable(false)]
        public string VoucherText
        {
            get { return this.LabeledTextBoxVoucher.Text; }
            set { this.LabeledTextBoxVoucher.Text = value; }
        }

        /// <summary>
        /// 小切手Noの値を取得、設定します。
        /// </summary>
        [Browsable(false)]
        public string CheckNumberText
        {
            get { return this.LabeledTextBoxCheckNumber.Text; }
            set { this.LabeledTextBoxCheckNumber.Text = value; }
        }

        /// <summary>
        /// 備考欄で参照ボタンがクリック可能か判定した結果を取得します。
        /// </summary>
        public bool CanReferRemarks
        {
            // Reports the remarks box's own refer state; PerformReferRemarks drives the same box.
            get { return this.TextBoxRemarks.CanRefer; }
        }

        /// <summary>
        /// コントロール入力チェック実行前処理。
        /// true：ある。
        /// false：ない。
        /// </summary>
        public Func<bool, bool> IsSelectControl { get; set; }

        #endregion

        #region イベントラップ

        #region ==========仕訳明細テーブルイベント==========

        /// <summary>
        /// 「参照」ボタンが押された場合に発生します。
        /// </summary>
        [Category("ACC"), Description("参照ボタンが押された場合に発生します。")]
        public event CellEventHandler ClickReferButton;

        /// <summary>
        /// 入力行が変更された場合に発生します。
        /// </summary>
        [Category("ACC"), Description("入力行が変更されたことを通知するイベントです。")]
        public event EventHandler InputRowChanged;

        /// <summary>
        /// 入力可能セルの値を検証しているときに発生します。
        /// </summary>
        [Category("ACC"), Description("入力可能セルの値に対して検証していることを通知するイベントです。")]
        public event CancelCellEventHandler ValidatingCell;

        /// <summary>
        /// 入力可能セルが検証終了したときに発生します。
        /// </summary>
        [Category("ACC"), Description("入力可能セルが検証終了したことを通知するイベントです。")]
        public event CellEventHandler ValidatedCell;

        /// <summary>
        /// 入力可能セルがフォーカスを喪失したときに発生します。
        /// </summary>
        [Category("ACC"), Description("入力可能セルがフォーカスを喪失したことを通知するイベントです。")]
        public event CellEventHandler LostCellFocus;

        /// <summary>
        /// 新しい入力行への変更が始まるときに発生します。
        /// </summary>
        [Category("ACC"), Description("新しい入力行に変更されようとしていることを通知するイベントです。")]
        public event InputRowEventHandler EnterInputRow;

        /// <summary>
        /// 入力中にセルの値が変更された場合に発生します。
        /// </summary>
        [Category("ACC"), Description("セルの値が編集中に変更されたことを通知するイベントです。")]
        public event EditingCellEventHandler CellValueChanged;

        /// <summary>
        /// 入力可能セルがフォーカスを取得したときに発生します。
        /// </summary>
        [Category("ACC"), Description("入力可能セルがフォーカスを取得したことを通知するイベントです。")]
        public event CellEventHandler GotCellFocus;

        /// <summary>
        /// 入力中に特殊キーが押された場合に発生します。
        /// </summary>
        [Category("ACC"), Description("入力中に特殊キーが押されたことを通知するイベントです。")]
        public event EventHandler<SpecialKeyEventArgs> SpecialKeyDown;

        /// <summary>
        /// 選択領域カラムの位置が変更されたときに発生します。
        /// </summary>
        [Category("ACC"), Description("選択領域カラムの位置が変更されたことを通知するイベントです。")]
        public event EventHandler SelectedAreaChanged;

        /// <summary>
        /// チップヘルプが表示される直前に発生します。
        /// </summary>
        [Category("ACC"), Description("チップヘルプが表示される直前に発生します。")]
        public event EventHandler<TipHelpEventArgs> PopupTipHelp;

        /// <summary>
        /// 現在の入力行から移動しようとするときに発生します。
        /// </summary>
        [Category("ACC"), Description("現在の入力行から移動しようとしていることを通知するイベントです。")]
        public event InputRowEventHandler LeaveInputRow;

        #endregion

        #region ==========備考欄イベント==========

        /// <summary>
        /// 備考欄の参照ボタンが押された場合に発生します。
        /// </summary>
        [Category("ACC"), Description("備考欄で参照ボタンが押されたことを通知するイベントです。"), Browsable(true)]
        public event EventHandler ClickRefButtonRemarks;

        /// <summary>
        /// 備考欄のテキストが変更された場合に発生します。
        /// </summary>
        [Category("ACC"), Description("備考欄のテキストが変更されたことを通知するイベントです。")]
        public event EventHandler RemarksTextChanged;

        #endregion

        #region ==========証ひょうイベント==========

        /// <summary>
        /// 証ひょうのテキストが変更されたときに発生します。
        /// </summary>
        [Category("ACC"), Description("証ひょうのテキストが変更されたことを通知するイベントです。")]
        public event EventHandler VoucherTextChanged;

        #endregion

        #region ==========小切手Noイベント==========

        /// <summary>
        /// 小切手Noのテキストが変更されたときに発生します。
        /// </summary>
        [Category("ACC"), Description("小切手Noのテキストが変更されたことを通知するイベントです。")]
        public event EventHandler CheckNumberTextChanged;

        #endregion

        #endregion

        #region イベントハンドラ

        #region ==========画面全体==========

        /// <summary>
        /// 画面を描画するとき、備考欄、証ひょう等のフォローレイアウトパネルに位置を設定します。
        /// </summary>
        private void Table_Paint(object sender, PaintEventArgs e)
        {
            // In the designer the stored positions are left alone, so the footer strip and blind
            // stay where InitializeComponent places them.
            if (this.DesignMode)
            {
                return;
            }

            // The remarks-text and remarks-code cells of the first visible row (ViewRowStart)
            // supply the column geometry that the footer strip is aligned to.
            Rectangle tableRectRemText = this.Table.GetCellRectangle(this,
               this.Table.ViewRowStart, "RemText");
            // Only the code cell's width is used; it is added to the text cell's X so the strip
            // starts that far to the right. Example: with the text cell at (10, 30), a code width
            // of 50, BodyHeight 40 and six visible rows, the strip lands at (60, 272), that is 30
            // + 240 + 2, just below the last visible body row.
            int remCodeWidth = this.Table.GetCellRectangle(this, this.Table.ViewRowStart,
                "RemCode").Width;

            // フォローレイアウトパネルの位置、幅を設定します。
            this.FlowLayoutPanel.Location = new Point(tableRectRemText.X + remCodeWidth,
                tableRectRemText.Y + (this.Table.BodyHeight * this.Table.ViewRowCount) + 2);
            // The blind sits one scroll-bar width in from the grid's right edge, at the same Y as
            // the footer strip. Example: a 615-pixel grid and a 17-pixel scroll bar put it at X
            // 598, and InitializeTableWidth makes it exactly that wide so it reaches the edge.
            this.PanelBlind.Location = new Point(this.Table.Width - SystemInformation.VerticalScrollBarWidth,
                this.FlowLayoutPanel.Location.Y);
            // 列幅を調整済みの場合、スクロール行数に合わせて見えない部分を隠します。
            if (this.IsInitializedTableWidth)
            {
                // 表示されている行がデータを切り拓く行数（６）である場合は、該当する枠を隠します。
                this.PanelBlind.Visible = (this.Table.ViewRowCount != 6);
            }
        }

        /// <summary>
        /// 仕訳明細テーブルをクリックした時に発生するイベントです。
        /// </summary>
        private void Table_MouseClick(object sender, MouseEventArgs e)
        {
            // A grid click only notifies the callback with true; the result is not used here,
            // unlike in Select and OnEnter, where false cancels.
            if (this.IsSelectControl != null)
            {
                this.IsSelectControl(true);
                return;
            }
        }

        /// <summary>
        /// 備考欄、証ひょう、小切手Noをクリックした時に発生するイベントです。
        /// </summary>
        private void FooterControl_Click(object sender, EventArgs e)
        {
            // Shared by the remarks, voucher, check-number and link-button Click events as wired
            // in InitializeComponent, so every footer click notifies the callback the same way a
            // grid click does.
            if (this.IsSelectControl != null)
            {
                this.IsSelectControl(true);
                return;
            }
        }

        #endregion

        #region ==========仕訳明細テーブル==========

        /// <summary>
        /// 「参照」ボタンが押された場合に発生します。
        /// </summary>
        private void Table_ClickRefButton(object sender, CellEventArgs args)
        {
            // The sender passed on is the inner grid, not this control; subscribers that need the
            // wrapper must capture it themselves.
            if (this.ClickReferButton != null)
            {
                this.ClickReferButton(sender, args);
            }
        }

        /// <summary>
        /// 入力行が変更された場合に発生します。
        /// </summary>
        private void Table_InputRowChanged(object sender, EventArgs e)
        {
            if (this.InputRowChanged != null)
            {
                this.InputRowChanged(sender, e);
            }
        }

        /// <summary>
        /// 入力可能セルの値を検証しているときに発生します。
        /// </summary>
        private void Table_ValidatingCell(object sender, CancelCellEventArgs args)
        {
            // The same CancelCellEventArgs instance is handed on, so a subscriber that sets it to
            // cancel changes the object the grid raised for that cell.
            if (this.ValidatingCell != null)
            {
                this.ValidatingCell(sender, args);
            }
        }

        /// <summary>
        /// 入力可能セルが検証終了したときに発生します。
        /// </summary>
        private void Table_ValidatedCell(object sender, CellEventArgs args)
        {
            if (this.ValidatedCell != null)
            {
                this.ValidatedCell(sender, args);
            }
        }

        /// <summary>
        /// 入力可能セルがフォーカスを喪失したときに発生します。
        /// </summary>
        private void Table_LostCellFocus(object sender, CellEventArgs args)
        {
            if (this.LostCellFocus != null)
            {
                this.LostCellFocus(sender, args);
            }
        }

        /// <summary>
        /// 新しい入力行への変更が始まるときに発生します。
        /// </summary>
        private void Table_EnterInputRow(object sender, InputRowEventArgs args)
        {
            if (this.EnterInputRow != null)
            {
                this.EnterInputRow(sender, args);
            }
        }

        /// <summary>
        /// 入力中にセルの値が変更された場合に発生します。
        /// </summary>
        private void Table_CellValueChanged(object sender, EditingCellEventArgs args)
        {
            if (this.CellValueChanged != null)
            {
                this.CellValueChanged(sender, args);
            }
        }

        /// <summary>
        /// 入力可能セルがフォーカスを取得したときに発生します。
        /// </summary>
        private void Table_GotCellFocus(object sender, CellEventArgs args)
        {
            if (this.GotCellFocus != null)
            {
                this.GotCellFocus(sender, args);
            }
        }

        /// <summary>
        /// 入力中に特殊キーが押された場合に発生します。
        /// </summary>
        private void Table_SpecialKeyDown(object sender, SpecialKeyEventArgs e)
        {
            if (this.SpecialKeyDown != null)
            {
                this.SpecialKeyDown(sender, e);
            }
        }

        /// <summary>
        /// 選択領域カラムの位置が変更されたときに発生します。
        /// </summary>
        private void Table_SelectedAreaChanged(object sender, EventArgs e)
        {
            if (this.SelectedAreaChanged != null)
            {
                this.SelectedAreaChanged(sender, e);
            }
        }

        /// <summary>
        ///  チップヘルプが表示される直前に発生します。
        /// </summary>
        private void Table_PopupTipHelp(object sender, TipHelpEventArgs e)
        {
            if (this.PopupTipHelp != null)
            {
                this.PopupTipHelp(sender, e);
            }
        }

        /// <summary>
        /// 現在の入力行から移動しようとするときに発生します。
        /// </summary>
        private void Table_LeaveInputRow(object sender, InputRowEventArgs args)
        {
            if (this.LeaveInputRow != null)
            {
                this.LeaveInputRow(sender, args);
            }
        }

        #endregion

        #region ==========備考欄==========

        /// <summary>
        /// 備考欄の参照ボタンが押された場合に発生します。
        /// </summary>
        private void TextBoxRemarks_ClickRefButton(object sender, EventArgs e)
        {
            // Here the sender is the remarks box itself.
            if (this.ClickRefButtonRemarks != null)
            {
                this.ClickRefButtonRemarks(sender, e);
            }
        }

        /// <summary>
        /// 備考欄の参照処理を実行します。
        /// </summary>
        public void PerformReferRemarks()
        {
            // Runs the remarks box's refer action directly, without raising ClickRefButtonRemarks
            // from this class; CanReferRemarks reports whether that box currently allows
            // referring.
            this.TextBoxRemarks.PerformRefer();
        }

        /// <summary>
        /// 備考欄の文字列が変更されたら発生するイベントです。
        /// </summary>
        private void TextBoxRemarks_TextChanged(object sender, EventArgs e)
        {
            if (this.RemarksTextChanged != null)
            {
                this.RemarksTextChanged(sender, e);
            }
        }

        #endregion

        #region ==========証ひょう==========

        /// <summary>
        /// 証ひょうの文字列が変更されたら発生するイベントです。
        /// </summary>
        private void LabeledTextBoxVoucher_TextChanged(object sender, EventArgs e)
        {
            if (this.VoucherTextChanged != null)
            {
                this.VoucherTextChanged(sender, e);
            }
        }

        #endregion

        #region ==========小切手No==========

        /// <summary>
        /// 小切手Noの文字列が変更されたら発生するイベントです。
        /// </summary>
        private void LabeledTextBoxCheckNumber_TextChanged(object sender, EventArgs e)
        {
            if (this.CheckNumberTextChanged != null)
            {
                this.CheckNumberTextChanged(sender, e);
            }
        }

        #endregion

        #region ==========状態通知==========

        /// <summary>
        /// 自コントロールに入ることを通知するイベントを発生させます。
        /// </summary>
        public event EventHandler PreEnter;

        /// <summary>
        /// 自コントロールに入ることを通知するイベントを発生させます。
        /// </summary>
        private void OnPreEnter(object sender, EventArgs e)
        {
            // 自コントロールに入る場合、
            // 自コントロールにイベントを通知します。
            if (this.PreEnter != null)
            {
                // Unlike the other forwarders, the sender is replaced with this control, so
                // listeners cannot tell which footer field raised it; each child's PreEnter yields
                // one notification here.
                this.PreEnter(this, e);
            }
        }

        #endregion

        #endregion

        #region publicメソッド

        #region ==========初期化系メソッド==========

        /// <summary>
        /// 備考欄、証ひょう等のフローレイアウトパネルの幅を、テーブルに合わせて調整します。
        /// </summary>
        public void InitializeTableWidth()
        {
            // ご利用可能ならば、eDocLinkボタンをフローレイアウトパネルに入れます。
            if (! this.EDocLinkButton.Visible)
            {
                // Control.Visible reads false while any ancestor is hidden, so whether the button
                // lands on the grid or in the footer strip depends on the visibility of the button
                // and its parents at call time.
                this.EDocLinkButton.Parent = this.Table;
            }
            else
            {
                // When it moves back from the grid, re-parenting appends the button to the end of
                // the strip's controls, after the check-number field.
                this.EDocLinkButton.Parent = this.FlowLayoutPanel;
            }

            // 自動サイズ調整を有効にし、高さをフッターに合わせます。
            this.FlowLayoutPanel.AutoSize = true;
            // Two pixels less than the footer height pairs with the +2 Y offset in Table_Paint.
            // Example: a FootHeight of 44 gives a 42-pixel strip placed 2 pixels below the last
            // visible body row, filling the rest of that height.
            this.FlowLayoutPanel.Height = this.Table.FootHeight - 2;
            // The button gets the same height so it lines up with the text fields in the strip.
            this.EDocLinkButton.Height = this.Table.FootHeight - 2;
            // One vertical scroll bar wide, matching the offset Table_Paint subtracts from the
            // grid width, and as tall as the whole footer so it covers the footer's right end.
            this.PanelBlind.Width = SystemInformation.VerticalScrollBarWidth;
            this.PanelBlind.Height = this.Table.FootHeight;
            // Only after this flag is set does Table_Paint start toggling the blind's visibility;
            // before that the blind keeps whatever Visible value it had.
            this.IsInitializedTableWidth = true;
        }

        /// <summary> 
        /// 備考欄にフォーカスを移動します。
        /// </summary>
        public void SetFocusToRemarks()
        {
            this.TextBoxRemarks.Select();
            this.TextBoxRemarks.Focus();
        }

        #endregion

        #region ==========通常メソッド==========

        /// <summary>
        /// コントロールをロックし、編集無効にします。
        /// </summary>
        /// <param name="dataCount">仕訳明細テーブルの明細データ数。</param>
        public void Lock(int dataCount)
        {
            // Body rows with an index below dataCount become locked and the rest stay editable,
            // while the footer fields and footer-row cells are locked regardless of the count.
            SetControlLocked(true, dataCount);
        }

        /// <summary>
        /// コントロールのロックを解除し、編集可能にします。
        /// </summary>
        public void UnLock()
        {
            // Passing 0 has no effect on the outcome, because dataCount is only consulted when
            // locked is true.
            SetControlLocked(false, 0);
        }

        /// <summary>
        /// コントロールの有効／無効制御。
        /// </summary>
        public void ChangeControlsEnabled(bool enabled)
        {
            // Only the three footer text fields change; the grid and the link button keep their
            // state, and the Locked flag set by Lock is separate from Enabled.
            this.TextBoxRemarks.Enabled = enabled;
            this.LabeledTextBoxVoucher.Enabled = enabled;
            this.LabeledTextBoxCheckNumber.Enabled = enabled;

            // 無効の場合。
            if (!enabled)
            {
                this.LabeledTextBoxVoucher.BackColor = this.LabeledTextBoxVoucher.BackColor;
                this.LabeledTextBoxCheckNumber.BackColor = this.LabeledTextBoxCheckNumber.BackColor;
            }
        }

        #endregion

        #endregion

        #region プロテクトメソッド （OnLoad）

        /// <summary>
        /// コントロール読み込み時
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // The base load runs first, then the styling and PreEnter hooking, so every child
            // created in InitializeComponent exists by this point.
            base.OnLoad(e);

            // スモールボタンのスタイルを変更します。
            this.EDocLinkButton.ButtonControl.FlatStyle = FlatStyle.Flat;
            // The checked, pressed and hover colors below are all SystemColors.Control, so the
            // flat button shows no color change when the mouse interacts with it.
            this.EDocLinkButton.ButtonControl.FlatAppearance.BorderColor = SystemColors.ControlDark;
            this.EDocLinkButton.ButtonControl.FlatAppearance.CheckedBackColor = SystemColors.Control;
            this.EDocLinkButton.ButtonControl.FlatAppearance.MouseDownBackColor = SystemColors.Control;
            this.EDocLinkButton.ButtonControl.FlatAppearance.MouseOverBackColor = SystemColors.Control;
            // Hooks are added once, over the control tree as it stands at load; a field added or
            // re-parented later is not hooked.
            this.SetPreEnterEvent(base.Controls);
        }

        #endregion

        #region OverRideMethod

        /// <summary>
        /// コントロール入力チェック処理。
        /// </summary>
        protected override void Select(bool directed, bool forward)
        {
            if (this.IsSelectControl != null)
            {
                // Acts as a gate: a false result stops tabbing or programmatic selection before
                // base.Select, so focus does not move to this control. With no callback assigned,
                // selection proceeds normally.
                if (! this.IsSelectControl(true))
                {
                    return;
                }
            }

            base.Select(directed, forward);
        }

        /// <summary>
        /// コントロールが入った時。
        /// </summary>
        protected override void OnEnter(EventArgs e)
        {
            if (this.IsSelectControl != null)
            {
                // Here the callback gets false. OnEnter runs as focus is already arriving, so a
                // false result does not keep focus out; it only skips base.OnEnter, which means
                // the Enter event is not raised.
                if (! this.IsSelectControl(false))
                {
                    return;
                }
            }

            base.OnEnter(e);
        }

        #endregion

        #region プライベートメソッド （予約キー入力機能追加）

        /// <summary> 
        /// 予約キー入力機能追加
        /// </summary>
        /// <param name="controls"></param>
        private void SetPreEnterEvent( ControlCollection controls )
        {
            // The loop only descends into TormetoFlowLayoutPanel children, which reaches the
            // footer fields. Controls nested in other containers are not hooked.
            foreach( Control ctrl in controls )
            {
                // Any child that reports status messages has its PreEnter routed to OnPreEnter,
                // which re-raises it as this control's PreEnter.
                ISupportStatusMessage iStatusMessage = ctrl as ISupportStatusMessage;
                if( iStatusMessage != null )
                {
                    iStatusMessage.PreEnter += new EventHandler( this.OnPreEnter );
                }

                TormetoFlowLayoutPanel tormetoFlowLayouPanel = ctrl as TormetoFlowLayoutPanel;
                if( tormetoFlowLayouPanel != null )
                {
                    this.SetPreEnterEvent( tormetoFlowLayouPanel.Controls );
                }
            }
        }

        #endregion

        #region プライベートメソッド （通常メソッド）

        /// <summary>
        /// コントロールのロック制御。
        /// </summary>
        /// <param name="locked">ロック意。OFF（編集可）：false、ON（編集不可）：true。</param>
        /// <param name="dataCount">ロックする行</param>
        private void SetControlLocked(bool locked, int dataCount = 0)
        {
            // The footer fields always take the plain flag; dataCount only affects the grid body
            // rows.
            this.TextBoxRemarks.Locked = locked;
            this.LabeledTextBoxVoucher.Locked = locked;
            this.LabeledTextBoxCheckNumber.Locked = locked;

            // Walks every configured data row, not just the first dataCount, so rows past the data
            // are explicitly unlocked while locking. Example: with DataRowCount 6, Lock(4) locks
            // rows 0 to 3 and leaves rows 4 and 5 editable, Lock(10) locks all six, and Lock(0)
            // locks none of them.
            for (int i = 0; i < this.Table.DataRowCount; i++)
            {
                // 明細行が未生成の場合。
                if (this.Table.Rows[i] == null)
                {
                    // Creating the missing row keeps the flag for that slot; this also means
                    // UnLock fills every empty slot with an unlocked row.
                    this.Table.Rows[i] = new TormetoRow { Locked = locked ? (i < dataCount) : false };
                }
                else
                {
                    this.Table.Rows[i].Locked = locked ? (i < dataCount) : false;
                }
            }

            // The footer row is created when missing so the loop below has a row to walk.
            if (this.Table.FootRow == null)
            {
                this.Table.FootRow = new TormetoRow();
            }

            // 計行のセルを取得します。
            foreach (TormetoRowColumn column in this.Table.FootRow.Columns)
            {
                // データ列（左→右順）のセルを取得します。
                foreach (TormetoRowCell cell in column.Cells)
                {
                    // Every footer-row cell takes the flag directly and ignores dataCount, so the
                    // totals row stays locked even when no body row is.
                    cell.Locked = locked;
                }
            }
        }

        #endregion

        #region ISupportStatusMessage メンバ

        /// <summary>
        /// 標準メッセージ用の文字列を取得します。
        /// </summary>
        /// <returns>標準メッセージ用の文字列</returns>
        public string GetStandardMessage()
        {
            // Empty is the fallback when nothing inside is active or the active child does not
            // implement ISupportStatusMessage.
            string message = string.Empty;

            ISupportStatusMessage activeControl = this.ActiveControl as ISupportStatusMessage;
            if( activeControl != null )
            {
                // Delegates to the active child, so the message follows focus as it moves between
                // this control's children.
                message = activeControl.GetStandardMessage();
            }

            return message;
        }

        #endregion
    }
}
