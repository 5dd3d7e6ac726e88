/*
 * Wraps a checked combo box and a caption label in one user control and passes most settings and
 * item operations through to the inner combo box. UpdateLayout places the label and combo box
 * either side by side or with the label above, then resizes this control to fit them. Property
 * setters, font and size changes, and handle creation all call UpdateLayout. Layout runs only when
 * automatic sizing is on and m_SizeUnit is set up with a non-zero base size. The inner combo box's
 * CheckChanged is raised again from this control, with this control as the sender.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TORMETO.BaseFramework;
using TORMETO.Controls;

namespace TORMETO.Acc.UIParts.ComboBox
{
    /// <summary>
    /// TORMETO Accountingラベル付きチェック付きコンボボックス
    /// </summary>
    [ToolboxBitmap(typeof(System.Windows.Forms.ComboBox))]
    public partial class AccLabeledCheckedComboBox : UserControlBase
    {
        #region メンバー

        /// <summary>
        /// コントロールのサイズ変更単位
        /// </summary>
        private ControlSizeUnit m_SizeUnit;

        /// <summary>
        /// ラベルをコントロール内上部に配置するかどうか
        /// </summary>
        private Boolean m_LabelTopAlign;

        #endregion // メンバー

        #region イベント

        /// <summary>
        /// チェック状態が変更されたときに発生します。
        /// </summary>
        [Category("ACC")]
        [Description("チェック状態が変更されたときに発生します。 ")]
        public event EventHandler<EventArgs> CheckChanged;

        #endregion // イベント

        #region プロパティ

        /// <summary>
        /// ラベルに関連付けられたテキストです。
        /// </summary>
        [Category("ACC")]
	    [Description("ラベルに関連付けられたテキストです。")]
        [DefaultValue(typeof(string), "")]
        public String LabelText
        {
            set
            {
                // Null is rejected with TormetoArgumentException. An empty string is allowed and
                // shows a blank caption.
                if (value == null)
                {
                    throw new TormetoArgumentException();
                }
                if (TormetoLabel.Text != value)
                {
                    TormetoLabel.Text = value;
                }
            }
            get
            {
                return TormetoLabel.Text;
            }
        }

        /// <summary>
        /// ラベルに表示可能なテキスト文字数（半角ベース）
        /// </summary>
        [Category("ACC")]
        [Description("ラベルに表示可能なテキスト文字数（半角ベース）")]
        [DefaultValue(typeof(Int32), "20")]
        public Int32 MaxLabelLength
        {
            get
            {
                return TormetoLabel.MaxTextLength;
            }
            set
            {
                // While the label sits on top, its length follows MaxTextLength instead, so a
                // value set here is dropped without effect.
                if (!m_LabelTopAlign)
                {
                    if (TormetoLabel.MaxTextLength != value)
                    {
                        TormetoLabel.MaxTextLength = value;
                        // A new label length changes the label width only when automatic sizing is
                        // on, so layout is redone only in that case.
                        if (TormetoLabel.AutoTextSize)
                        {
                            UpdateLayout();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// ラベルのテキストの配置を取得または設定します。
        /// </summary>
        [Category("ACC")]
        [Description("ラベルのテキストの配置を取得または設定します。")]
        [DefaultValue(typeof(ContentAlignment), "MiddleLeft")]
        public new ContentAlignment TextAlign
        {
            set { TormetoLabel.TextAlign = value; }
            get { return TormetoLabel.TextAlign; }
        }

        /// <summary>
        /// ComboBoxに表示可能なテキスト文字数（半角ベース）
        /// </summary>
        [Category("ACC")]
        [Description("ComboBoxに表示可能なテキスト文字数（半角ベース）")]
        [DefaultValue(typeof(Int32), "20")]
        public Int32 MaxTextLength
        {
            get
            {
                return CheckedComboBox.MaxTextLength;
            }
            set
            {
                if (CheckedComboBox.MaxTextLength != value)
                {
                    CheckedComboBox.MaxTextLength = value;

                    // When the label is above the combo box, both share one character limit, so
                    // the label gets the same value and the two stay the same width.
                    if (m_LabelTopAlign)
                    {
                        TormetoLabel.MaxTextLength = value;
                    }

                    // Layout is redone only under automatic sizing. Otherwise, controls placed by
                    // hand keep their positions.
                    if (CheckedComboBox.AutoTextSize)
                    {
                        UpdateLayout();
                    }
                }
            }
        }

        /// <summary>
        /// 方向キーやリターンキーの入力により自動的にフォーカスを移動するかどうか
        /// </summary>
        [Category("ACC")]
	    [Description("方向キーやリターンキーの入力により自動的にフォーカスを移動するかどうか")]
        [DefaultValue(typeof(Boolean), "true")]
        public Boolean AutoMoveFocus
        {
            get
            {
                return CheckedComboBox.AutoMoveFocus;
            }
            set
            {
                if (CheckedComboBox.AutoMoveFocus != value)
                {
                    CheckedComboBox.AutoMoveFocus = value;
                }
            }
        }

        /// <summary>
        /// このコントロールのサイズを自動的に調整するかどうか
        /// </summary>
        [Category("ACC")]
	    [Description("このコントロールのサイズを自動的に調整するかどうか")]
        [DefaultValue(typeof(Boolean), "true")]
        public Boolean AutoTextSize
        {
            get
            {
                return TormetoLabel.AutoTextSize;
            }
            set
            {
                if (TormetoLabel.AutoTextSize != value)
                {
                    // Both children get the same flag, so label and combo box size themselves by
                    // the same rule.
                    TormetoLabel.AutoTextSize = value;
                    CheckedComboBox.AutoTextSize = value;

                    // Turning automatic sizing off leaves the current layout in place. Only
                    // turning it on recomputes positions.
                    if (value)
                    {
                        UpdateLayout();
                    }
                }
            }
        }

        /// <summary>
        /// ラベルをコントロール上部に配置するかどうか
        /// </summary>
        [Category("ACC")]
	    [Description("ラベルをコントロール上部に配置するかどうか")]
        [DefaultValue(typeof(Boolean), "false")]
        public Boolean LabelTopAlign
        {
            get
            {
                return m_LabelTopAlign;
            }
            set
            {
                if (m_LabelTopAlign != value)
                {
                    // Before switching to top alignment, the label takes the combo box's character
                    // limit. MaxTextLength then keeps the two in step. Switching back does not
                    // restore the earlier label limit.
                    if (value)
                    {
                        TormetoLabel.MaxTextLength = CheckedComboBox.MaxTextLength;
                    }

                    // The flag must be set before UpdateLayout, which reads it to choose the
                    // arrangement.
                    m_LabelTopAlign = value;
                    UpdateLayout();
                }
            }
        }

        /// <summary>
        /// ピクセルの数で表す、コンボボックスのドロップダウンの幅です。
        /// </summary>
        [Category("ACC")]
	    [Description("ピクセルの数で表す、コンボボックスのドロップダウンの幅です。")]
        [DefaultValue(typeof(Int32), "132")]
        public Int32 DropDownWidth
        {
            get
            {
                return CheckedComboBox.DropDownWidth;
            }

            set
            {
                // Under automatic sizing, UpdateLayout makes the drop-down as wide as the combo
                // box, so a value set here would be overwritten and is ignored.
                if (!AutoTextSize)
                {
                    CheckedComboBox.DropDownWidth = value;
                }
            }
        }

        /// <summary>
        /// ドロップダウンリストに表示する項目の最大数です。
        /// </summary>
        [Category("ACC")]
        [Description("ドロップダウンリストに表示する項目の最大数です。")]
        [DefaultValue(typeof(Int32), "8")]
        public new Int32 MaxDropDownItems
        {
            get
            {
                return CheckedComboBox.MaxDropDownItems;
            }

            set
            {
                CheckedComboBox.MaxDropDownItems = value;
            }
        }

        /// <summary>
        /// 「全て選択」を有効にするかどうか
        /// </summary>
        [Category("ACC")]
        [Description("「全て選択」を有効にするかどうか")]
        [DefaultValue(typeof(Boolean), "false")]
        public Boolean SelectAllEnabled
        {
            get
            {
                return CheckedComboBox.SelectAllEnabled;
            }

            set
            {
                CheckedComboBox.SelectAllEnabled = value;
            }
        }

        /// <summary>
        /// Collection of items contained in the combo box.
        /// </summary>
        [Browsable(false)]
        public List<CheckedComboBoxItem> Items
        {
            get
            {
                return CheckedComboBox.Items;
            }
        }

        /// <summary>
        /// Collection of indices of currently checked items in the combo box.
        /// </summary>
        [Browsable(false)]
        public CheckedListBox.CheckedIndexCollection CheckedIndices
        {
            get
            {
                return CheckedComboBox.CheckedIndices;
            }
        }

        /// <summary>
        /// Collection of currently checked items in the combo box.
        /// </summary>
        [Browsable(false)]
        public List<CheckedComboBoxItem> CheckedItems
        {
            get
            {
                return CheckedComboBox.CheckedItems;
            }
        }

        /// <summary>
        /// 項目が選択されたときに、チェックボックスを切り替えるかどうか
        /// </summary>
        [Category("ACC")]
        [Description("項目が選択されたときに、チェックボックスを切り替えるかどうか")]
        public Boolean CheckOnClick
        {
            get
            {
                return CheckedComboBox.CheckOnClick;
            }

            set
            {
                CheckedComboBox.CheckOnClick = value;
            }
        }

        /// <summary>
        /// Index of the currently selected item in the combo box.
        /// </summary>
        [Browsable(false)]
        public Int32 SelectedIndex
        {
            get
            {
                return CheckedComboBox.SelectedIndex;
            }
            set
            {
                CheckedComboBox.SelectedIndex = value;
            }
        }


        /// <summary>
        /// Text に表示される項目間のセパレータ文字
        /// </summary>
        [Category("ACC")]
        [Description("Text に表示される項目間のセパレータ文字")]
        public String Separator
        {
            get
            {
                return CheckedComboBox.Separator;
            }

            set
            {
                CheckedComboBox.Separator = value;
            }
        }

        /// <summary>
        /// CheckChangedが呼ばれていればTrue
        /// </summary>
        [Browsable(false)]
        public Boolean ValueChanged
        {
            get
            {
                return CheckedComboBox.ValueChanged;
            }
        }

        /// <summary>
        /// ツールチップを表示するかどうか
        /// </summary>
        [Category("ACC")]
        [DefaultValue(false)]
	    [Description("ツールチップを表示するかどうか")]
        public Boolean ToolTipVisible
        {
            get
            {
                return CheckedComboBox.ToolTipVisible;
            }
            set
            {
                CheckedComboBox.ToolTipVisible = value;
            }
        }

        #endregion // プロパティ

        #region パブリック関数

        /// <summary>
        /// The label's colours, border and gradient are taken from DefaultLabelStyle, replacing the
        /// border and gradient set in InitializeComponent.
        /// </summary>
        public AccLabeledCheckedComboBox()
        {
            InitializeComponent();
            this.m_LabelTopAlign = false;
            this.TormetoLabel.BackColor = DefaultLabelStyle.BackColor;
            this.TormetoLabel.ForeColor = DefaultLabelStyle.ForeColor;
            this.TormetoLabel.BorderStyle = DefaultLabelStyle.BorderStyle;
            this.TormetoLabel.GradientMode = DefaultLabelStyle.GradientMode;
            this.TormetoLabel.TopAlign = false;

            // m_SizeUnit is created here or, failing that, in OnHandleCreated. UpdateLayout does
            // nothing while it is null.
            if (m_SizeUnit == null)
            {
                m_SizeUnit = new ControlSizeUnit(this);
            }

            this.ToolTipVisible = false;
            // This first layout pass still stops early if the size unit reports a zero base width
            // and height.
            this.UpdateLayout();
        }

        /// <summary>
        /// Updates items layout depending on max textbox width
        /// </summary>
        public void UpdateItemsLayout()
        {
            CheckedComboBox.UpdateItemsLayout();
        }

        /// <summary>
        /// Gets value indicating whether the specified item is checked.
        /// </summary>
        /// <param name="index">Zero-based index of item to get check state of.</param>
        public Boolean GetItemChecked(Int32 index)
        {
            return CheckedComboBox.GetItemChecked(index);
        }

        /// <summary>
        /// Gets check state of specified item.
        /// </summary>
        /// <param name="index">Zero-based index of item to get check state of.</param>
        public CheckState GetItemCheckState(Int32 index)
        {
            return CheckedComboBox.GetItemCheckState(index);
        }

        /// <summary>
        /// Sets value indicating whether the specified item is checked.
        /// </summary>
        /// <param name="index">Zero-based index of item to set check state of.</param>
        /// <param name="isChecked">New value indicating whether item must be checked.</param>
        public void SetItemChecked(Int32 index, Boolean isChecked)
        {
            CheckedComboBox.SetItemChecked(index, isChecked);
        }

        /// <summary>
        /// Sets check state of specified item.
        /// </summary>
        /// <param name="index">Zero-based index of item to set check state of.</param>
        /// <param name="state">New check state of item.</param>
        public void SetItemCheckState(Int32 index, CheckState state)
        {
            CheckedComboBox.SetItemCheckState(index, state);
        }

        /// <summary>
        /// Sets value indicating whether the specified item is enabled.
        /// </summary>
        /// <param name="index">Zero-based index of item to set check state of.</param>
        /// <param name="enabled">New value indicating whether item must be enabled.</param>
        public void SetItemEnabled(Int32 index, Boolean enabled)
        {
            CheckedComboBox.SetItemEnabled(index, enabled);
        }

        /// <summary>
        /// Gets value indicating whether the specified item is enabled.
        /// </summary>
        /// <param name="index">Zero-based index of item to get check state of.</param>
        public Boolean GetItemEnabled(Int32 index)
        {
            return CheckedComboBox.GetItemEnabled(index);
        }

        #endregion // パブリック関数

        #region プライベート関数

        /// <summary>
        /// 配置を更新します。
        /// </summary>
        void UpdateLayout()
        {
            // Layout needs the size unit, a non-zero base size and automatic sizing. Without all
            // three, child positions are left as they are.
            if (m_SizeUnit == null)
            {
                return;
            }

            if (m_SizeUnit.BaseHeight == 0 && m_SizeUnit.BaseWidth == 0)
            {
                return;
            }

            if (!AutoTextSize)
            {
                return;
            }

            // The label always starts at the left edge and top of this control. Only the combo
            // box's place depends on the alignment.
            const Int32 INIT_LEFT = 0;

            if (m_LabelTopAlign)
            {
                // The combo box's current height also sets the label's height, so caption and
                // input line up in height.
                Int32 comboBoxOriginalHeight = CheckedComboBox.Height;

                this.TormetoLabel.Left = INIT_LEFT;
                this.TormetoLabel.Top = 0;
                this.TormetoLabel.Height = comboBoxOriginalHeight;

                // Top-aligned example: with a 120x20 label and a 120x20 combo box, the label sits
                // at (0,0), the combo box at (0,20), and this control becomes 120 wide and 40
                // high.
                CheckedComboBox.Top = TormetoLabel.Top + TormetoLabel.Height;
                CheckedComboBox.Left = TormetoLabel.Left;

                this.Height = CheckedComboBox.Top + comboBoxOriginalHeight;
                // The width here comes from the combo box alone, so a label wider than the combo
                // box extends past this control's width.
                this.Width = CheckedComboBox.Left + CheckedComboBox.Width;

                // The drop-down list is kept exactly as wide as the combo box it opens from.
                CheckedComboBox.DropDownWidth = CheckedComboBox.Width;
            }
            else
            {
                Int32 comboBoxOriginalHeight = CheckedComboBox.Height;

                TormetoLabel.Left = INIT_LEFT;
                TormetoLabel.Top = 0;
                TormetoLabel.Height = comboBoxOriginalHeight;

                CheckedComboBox.Top = 0;
                // Side-by-side example: with a 120x20 label and a 120x20 combo box, the combo box
                // sits at (120,0), and this control becomes 240 wide and 20 high.
                CheckedComboBox.Left = TormetoLabel.Left + TormetoLabel.Width;

                // Setting this control's size can raise OnSizeChanged, which calls UpdateLayout
                // again once the handle exists. The nested pass reads the same child sizes.
                this.Height = comboBoxOriginalHeight;
                this.Width = CheckedComboBox.Left + CheckedComboBox.Width;

                CheckedComboBox.DropDownWidth = CheckedComboBox.Width;
            }
        }

        #endregion // プライベート関数

        #region オーバーライド関数

        /// <summary>
        /// Layout is redone once a window handle exists, after the base class has handled creation.
        /// The size unit is also created here if it is still missing.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            if (m_SizeUnit == null)
            {
                m_SizeUnit = new ControlSizeUnit(this);
            }

            UpdateLayout();
        }

        /// <summary>
        /// A font change can change the children's sizes, so positions are recomputed after the
        /// base handling.
        /// </summary>
        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            UpdateLayout();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            // Resizes before the handle exists, or after disposal, are skipped, so layout is not
            // run during construction or teardown.
            if (IsHandleCreated && !IsDisposed)
            {
                UpdateLayout();
            }
        }

        #endregion // オーバーライド関数


        #region イベントハンドラー

        /// <summary>
        /// ラベルクリック時の処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントオブジェクト</param>
        private void TormetoLabel_Click(object sender, EventArgs e)
        {
            // Clicking the caption moves focus to the combo box, as a caption normally does. A
            // disabled combo box is left alone.
            if (CheckedComboBox.Enabled)
            {
                CheckedComboBox.Focus();
            }
        }

        /// <summary>
        /// マウスがラベルを押されたときの処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントオブジェクト</param>
        private void TormetoLabel_MouseDown(object sender, MouseEventArgs e)
        {
            // The same focus move is done on mouse-down, so focus reaches the combo box as soon as
            // the button is pressed, before Click fires.
            if (CheckedComboBox.Enabled)
            {
                CheckedComboBox.Focus();
            }
        }

        /// <summary>
        /// コンボボックスのチェック状態変更時の処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントオブジェクト</param>
        private void CheckedComboBox_CheckChanged(Object sender, EventArgs e)
        {
            // The inner combo box's event is raised again with this control as the sender and the
            // original event arguments. If nobody has subscribed, nothing happens.
            if (CheckChanged != null)
            {
                CheckChanged(this, e);
            }
        }

        #endregion // イベントハンドラー

    }
}
