/*
 * A composite input for a remark text: a label, a short code box, a reference button and a remark
 * edit box sit in one flow panel, and the control resizes itself around them. BindData with
 * EntityToControl reads a ConditionData object from the bound entity by reflection, keeps its
 * remark list and builds a fresh reference dialog from it. It also copies the chosen remark
 * property into the edit box, and ControlToEntity writes the edit text back to the same property.
 * The remark list and dialog set during EntityToControl serve two later paths: Tab in the code box
 * looks up the remark with that code and appends its name, and the reference button (or F8 in any
 * of the three inputs) opens the dialog preselected by code and inserts the chosen name.
 * EntityToControl must therefore run before either path can find anything; layout is recomputed on
 * load, font change and size changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Reflection;

using TORMETO.Acc.ClCommon;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;


using TORMETO.Acc.BusinessEntity;


namespace TORMETO.Acc.UIParts.CodeSet
{
    /// <summary>
    /// 摘要文コードセット WinForm部品です。
    /// <para>IAccDataBinding インタフェースとのデータバインド機能を持ちます。</para>
    /// <para>デフォルトキーポリシー: ReNew</para>
    /// </summary>
    [ToolboxBitmap(@"..\..\Image\ComponentBitmap\Main.bmp")]
    [DefaultEvent("ClickReferButton")]
    public partial class AccRemCodeSet : UserControlBase, IAccDataBinding, IReferableControl
    {
        /// <summary>
        /// 参照ダイアログのインスタンス
        /// </summary>
        AccRefDialog<BERem> m_RefDialog = null;

        /// <summary>
        /// コンディションデータへのリファレンス
        /// </summary>
        private ConditionData m_ConditionData = null;

        /// <summary>
        /// One tooltip instance serves the edit box; TextBoxEdit_TextChanged either gives it the
        /// full text or clears it with an empty string.
        /// </summary>
        private ToolTip m_ToolTip = new ToolTip();

        #region "コンストラクタ"

        /// <summary>
        /// AccRemCodeSet クラスのコンストラクタです。
        /// </summary>
        public AccRemCodeSet()
            : base()
        {
            // Must come first: it creates Label and the other children used on the following
            // lines, and it wires every child event handler in this class.
            InitializeComponent();

            // Both start as empty strings rather than null, so CheckItem and RefButton_Click pass
            // a defined caption to their message boxes even if the host never sets one.
            this.ProgramName = string.Empty;
            this.MessageCaption = string.Empty;

            // These style values replace those set by InitializeComponent, including its Fixed3D
            // border, so the label takes the shared default look.
            this.Label.ForeColor = DefaultLabelStyle.ForeColor;
            this.Label.BackColor = DefaultLabelStyle.BackColor;
            this.Label.BorderStyle = DefaultLabelStyle.BorderStyle;
            this.Label.GradientMode = DefaultLabelStyle.GradientMode;
            this.Label.UseDisabledColor = false;

            // Matches DefaultValue(true): CheckItem accepts an empty edit box unless the host
            // turns this off or supplies SelfCheckItemFunc.
            this.AllowNoSpecify = true;

            // With false, RefButton_Click takes the built-in dialog path instead of raising
            // ClickReferButton.
            this.SelfShowRefDialog = false;
            this.Label.TopAlign = false;

            // MainForm makes a RemString1 binding read and write the entity property "Rem" instead
            // of "RemString1".
            this.SituationType = SituationType.MainForm;

        }
        #endregion

        #region "IAccDataBinding implements"

        /// <summary>
        /// このクラスのデータバインディングのプロパティにセットされる対象オブジェクトを取得・設定します。
        /// </summary>
        /// <remarks>
        /// 対象オブジェクトはプロパティ値を保持し、データバインドメソッドの実行により
        /// コントロールの表示に反映されます。
        /// </remarks>
        [Browsable(false)]
        [DefaultValue(null)]
        public object BindingEntity { get; set; }

        /// <summary>
        /// データバインディングのやりとりを行います。
        /// </summary>
        /// <param name="direction">データバインディングの方向を表す列挙型の値</param>
        public void BindData(DataBindingDirection direction)
        {
            // BindingEntity must be set before this is called, since both paths call GetType on it
            // directly; direction values other than the two cases do nothing.
            switch (direction)
            {
                case DataBindingDirection.EntityToControl:    // エンティティ ⇒ コントロール
                    // Besides filling the edit box, this stores the remark list and rebuilds the
                    // reference dialog, which the code lookup and the reference button depend on.
                    this.DataBindEntityToControl();
                    break;

                case DataBindingDirection.ControlToEntity:     // コントロール ⇒ エンティティ
                    this.DataBindControlToEntity();
                    break;
            }   // End of switch
        }   // End of BindData

        #endregion

        #region IAccDataBinding の実装

        /// <summary>
        /// プログラム名を取得・設定します。
        /// </summary>
        [Browsable(false)]
        public string ProgramName { get; set; }

        /// <summary>
        /// メッセージのキャプションを取得・設定します。
        /// </summary>
        [Browsable(false)]
        public string MessageCaption { get; set; }


        #endregion

        #region IReferableControl の実装

        /// <summary>
        /// コントロールが「参照」を行うことができ、かつ、参照
        /// を行うことが妥当かどうかを取得します。
        /// </summary>
        public bool CanRefer
        {
            // True only while this control or one of its children holds focus.
            get { return this.ContainsFocus; }
        }

        /// <summary>
        /// 「参照」操作を行います。
        /// </summary>
        public void PerformRefer()
        {
            // Goes through the button, so it runs RefButton_Click exactly as a mouse click or F8
            // would.
            this.RefButton.PerformClick();
        }

        #endregion

        #region "<イベント>"

        /// <summary>
        /// 摘要文エディットのテキストが変更された場合に発生します。
        /// </summary>
        [Category("ACC"), Description("摘要文エディットのテキストが変更された場合に発生します。 ")]
        public event EventHandler<EventArgs> RemTextChanged;

        /// <summary>
        /// 参照ボタンが押された場合に発生します。
        /// </summary>
        [Category("ACC"), Description("参照ボタンが押された場合に発生します。 ")]
        public event CancelEventHandler ClickReferButton;

        #endregion


        #region "<プロパティ>"

        //ラベルのテキスト文字数
        /// <summary>
        /// ラベルの半角ベースで出力するテキスト文字数を取得または設定します。
        /// 表示可能な値の範囲は0～512で、デフォルトは20です。
        /// テキスト文字数の幅はこの文字数と現在のフォントから計算されます。
        /// </summary>
        [DefaultValue(20), Category("ACC"), Browsable(true), Description("ラベルの半角ベースで出力するテキスト文字数を取得または設定します。" +
            "表示可能な値の範囲は0～512で、デフォルトは20です。テキスト文字数の幅はこの文字数と現在のフォントから計算されます。")]
        public int LabelMaxTextLength
        {
            get { return this.Label.MaxTextLength; }
            set { this.Label.MaxTextLength = value; }
        }

        /// <summary>
        /// コードエディットの半角ベースで表示可能な文字数を設定します。
        /// <para>表示可能な値の範囲は1～260で、デフォルトは6です。</para>
        /// <para>テキストボックスの幅はこの文字数と現在のフォントから計算されます。</para>
        /// </summary>
        [DefaultValue(6), Category("ACC"), Browsable(true), Description("コードエディットの半角ベースで表示可能な文字数を設定します。 " +
            "表示可能な値の範囲は1～260で、デフォルトは6です。 " +
            "テキストボックスの幅はこの文字数と現在のフォントから計算されます。")]
        public int CodeMaxTextLength
        {
            // Only the display width; typing is still capped by MaxLength 4 from
            // InitializeComponent.
            get { return this.TextBoxCode.MaxTextLength; }
            set { this.TextBoxCode.MaxTextLength = value; }
        }

        /// <summary>
        /// テキストボックスの半角ベースで表示可能な文字数を設定します。
        /// <para>表示可能な値の範囲は1～260で、デフォルトは36です。</para>
        /// <para>テキストボックスの幅はこの文字数と現在のフォントから計算されます。</para>
        /// </summary>
        [DefaultValue(36), Category("ACC"), Browsable(true), Description("テキストエディットの半角ベースで表示可能な文字数を設定します。 " +
            "表示可能な値の範囲は1～260で、デフォルトは36です。 テキストボックスの幅はこの文字数と現在のフォントから計算されます。")]
        public int EditMaxTextLength
        {
            get { return this.TextBoxEdit.MaxTextLength; }
            set { this.TextBoxEdit.MaxTextLength = value; }
        }

        /// <summary>
        /// ラベルのテキストを取得・設定します。
        /// </summary>
        [DefaultValue(""), Category("ACC"), Browsable(true), Description("ラベルのテキストを設定します。")]
        public string LabelText
        {
            get { return this.Label.Text; }
            set { this.Label.Text = value; }
        }

        /// <summary>
        /// コードのテキストを取得・設定します。
        /// </summary>
        [DefaultValue(""), Category("ACC"), Browsable(true), Description("コードのテキストを設定します。")]
        public string CodeText
        {
            // TextBoxCode_Leave clears the code box whenever it loses focus, so reading this after
            // focus has moved away gives an empty string.
            get { return this.TextBoxCode.Text; }
            set { this.TextBoxCode.Text = value; }
        }

        /// <summary>
        /// エディットのテキストを取得・設定します。
        /// </summary>
        [DefaultValue(""), Category("ACC"), Browsable(true), Description("エディットのテキストを設定します。")]
        public string EditText
        {
            get { return this.TextBoxEdit.Text; }
            // A changed value raises TextBoxEdit.TextChanged, which refreshes the tooltip and
            // raises RemTextChanged.
            set { this.TextBoxEdit.Text = value; }
        }

        /// <summary>
        /// 条件指示項目上でどの摘要項目を表すかを設定します。
        /// このプロパティで設定された値は BindData メソッドによって BindingEntity の内容とコントロールの同期を取る際に
        /// ConditionEx のどのプロパティを参照するかを決定します。
        /// </summary>
        [DefaultValue(typeof(ConditionRemType), "RemString1"), Category("ACC"), Description("条件指示項目上でどの摘要項目を表すかを設定します。" +
            "このプロパティで設定された値は BindData メソッドによって BindingEntity の内容とコントロールの同期を取る際にConditionExのどのプロパティを参照するかを決定します。")]
        public ConditionRemType ConditionRemType { get; set; }

        /// <summary>
        /// 摘要文を指定しないことを許可するかどうかを設定します。
        /// </summary>
        [DefaultValue(true), Category("ACC"), Description("摘要文を指定しないことを許可するかどうかを設定します。")]
        public bool AllowNoSpecify { get; set; }

        /// <summary>
        /// 参照ウィンドウの表示をコードセットではなく自分で表示するかどうかを設定します。
        /// </summary>
        [DefaultValue(false), Category("ACC"), Description("参照ウィンドウの表示をコードセットではなく自分で表示するかどうかを設定します。")]
        public bool SelfShowRefDialog { get; set; }

        /// <summary>
        /// 入力制限バイト数
        /// </summary>
        [DefaultValue(0), Category("ACC"), Description("入力制限バイト数")]
        public int EditTextLimitLength
        {
            get { return this.TextBoxEdit.LimitLength; }
            set { this.TextBoxEdit.LimitLength = value; }
        }

        /// <summary>
        /// 摘要文エディットの幅を自動的にリサイズするかどうかを設定します。
        /// true に設定された場合には EditMaxTextLength プロパティの値に依存した幅とは異なります。
        /// </summary>
        [DefaultValue(false), Category("ACC"), Description("摘要文エディットの幅を自動的にリサイズするかどうかを設定します。\r\n" +
            "true に設定された場合には EditMaxTextLength プロパティの値に依存した幅とは異なります。")]
        public bool ResizeEditText
        {
            get { return this.m_ResizeEditText; }
            set
            {
                // The two modes split the width work: when true, UpdateLayout derives the edit
                // width from this control's width; when false, the edit box sizes itself and this
                // control's width follows the panel.
                this.m_ResizeEditText = value;
                // 自動リサイズしない場合にはエディットの幅はテキストサイズに合わせて自動リサイズする
                this.TextBoxEdit.AutoTextSize = !this.m_ResizeEditText;
            }
        }

        /// <summary>
        /// 摘要文エディットの幅を自動的にリサイズするかどうかを設定します。
        /// </summary>
        private bool m_ResizeEditText = false;

        /// <summary>
        /// コードセットコントロールがセットされるダイアログ、状態を設定します。
        /// </summary>
        [DefaultValue(SituationType.MainForm), Category("ACC"), Description("コードセットコントロールがセットされるダイアログ、状態を設定します。" +
            "CodeSetType が Tax、Auto の場合は設定が無効になります。")]
        public SituationType SituationType { get; set; }

        /// <summary>
        /// 摘要文エディットで末尾スペーストリムを行うかどうかを設定します。
        /// </summary>
        [DefaultValue(true), Category("ACC"), Description("摘要文エディットで末尾スペーストリムを行うかどうかを設定します。")]
        public bool TrimEndRemEdit
        {
            get { return this.TextBoxEdit.TrimEndMode; }
            set { this.TextBoxEdit.TrimEndMode = value; }
        }

        /// <summary>
        /// コントロールがDisableになったときのカラーを使用するかどうかを取得または設定します。
        /// true に設定された場合、Enabled = false のときラベルの文字色が Disable 時の色になります。
        /// </summary>
        [DefaultValue(false), Category("ACC"), Description("コントロールがDisableになったときのカラーを使用するかどうかを取得または設定します。" +
            "\r\ntrue に設定された場合、Enabled = false のときラベルの文字色が Disable 時の色になります。")]
        public bool UseDisabledColor
        {
            get { return this.Label.UseDisabledColor; }
            set { this.Label.UseDisabledColor = value; }
        }

        /// <summary>
        /// 自前のチェック処理用のデリゲートを取得・設定します。
        /// このプロパティに null 以外の値がセットされていた場合には、
        /// AllowNoSpecify プロパティの値に関わらず、CheckItem メソッド時にはこのデリゲートが呼び出されます。
        /// </summary>
        [Browsable(false)]
        public Func<bool> SelfCheckItemFunc { get; set; }

        /// <summary>
        /// 参照ボタンコントロールを取得します。
        /// </summary>
        [Browsable(false)]
        public TormetoRefButton ReferButton
        {
            // The same instance as the private RefButton, so a host can attach handlers to its
            // events directly.
            get { return this.RefButton; }
        }

        /// <summary>
        /// クライアントプロセスを取得・設定します。
        /// </summary>
        [Browsable(false)]
        public IClientProcess ClientProcess { get; set; }


        #endregion

        #region "publicメソッド"

        /// <summary>
        /// [参照]ボタンの Click イベントを呼出して参照ウィンドウを表示させます。
        /// </summary>
        /// <remarks>
        /// [参照]ボタンの Click がコードから呼ばれた場合、参照ウィンドウをキャンセルした場合は
        /// ReferButton.CalcelClick イベントは呼ばれず、参照ウィンドウからの要素取得に成功した場合
        /// にのみ、ReferButton.AcceptedClick イベントが呼び出される仕様となっています。
        /// </remarks>
        public void PerformClick()
        {
            // Same path as PerformRefer, but without the focus test that CanRefer offers.
            this.RefButton.PerformClick();
        }

        /// <summary>
        /// コードエディットにフォーカスをセットします。
        /// </summary>
        public void PerformSetCodeFocus()
        {
            this.TextBoxCode.Focus();
        }

        /// <summary>
        /// 摘要文エディットにフォーカスをセットします。
        /// </summary>
        public void PerformSetRemTextFocus()
        {
            this.TextBoxEdit.Focus();
        }

        #endregion

        #region "録伝のチェックを行う"

        /// <summary>
        /// 録伝のチェックを行います。。
        /// </summary>
        /// 
        /// <param name = "showMessageBox">メッセージボックスの表示を行うかどうか</param>
        /// <returns>チェック結果</returns>
        /// 
        /// <remarks>
        /// SelfCheckItemFunc に非 null の値が設定されていた場合には
        /// AllowNoSpecify の値に関わらず、このデリゲートが呼び出されます。
        /// </remarks>
        public bool CheckItem(bool showMessageBox)
        {
            // A custom check replaces the built-in one completely; showMessageBox is not passed to
            // it, so the delegate decides on its own whether to show anything.
            if (this.SelfCheckItemFunc != null)
            {
                return this.SelfCheckItemFunc();
            }

            // Only null or zero-length text fails; a text made of spaces is not empty for
            // string.IsNullOrEmpty.
            if (!this.AllowNoSpecify
                && string.IsNullOrEmpty(this.TextBoxEdit.Text))
            {
                if (showMessageBox)
                {
                    TormetoMessageBox.ShowInformation(this, "摘要文が設定されていません。", this.MessageCaption);
                }
                // The result is false whether or not the message was shown.
                return false;
            }

            return true;
        }

        #endregion

        #region "摘要文エディット反映の為に現在の状態を取得する"

        /// <summary>
        /// 摘要文エディット反映の為に現在の状態を取得します。
        /// </summary>
        /// <returns>指定情報の状態を格納するオブジェクト</returns>
        /// <remarks>
        /// <para>摘要文コードセットコントロールは摘要文エディットを持っており、</para>
        /// <para>直接的に摘要文エディットのテキストボックス部分にテキストの追加をする機能を持ちません。</para>
        /// <para>このメソッドで取得した情報を TORMETO.Acc.UIParts.AutoAppendingFillRem などの摘要文組み立て</para>
        /// <para>関数に渡すことでテキストの追加が可能になります。</para>
        /// </remarks>
        public InputControlState GetInputControlState()
        {
            // Takes a snapshot of the edit text and selection at call time; RefButton_Click takes
            // one before opening the dialog and hands it with the chosen name to
            // ClTool.AdjastRemText.
            InputControlState state = new InputControlState();
            state.Text = this.EditText;
            state.SelectionStart = this.TextBoxEdit.SelectionStart;
            state.SelectionLength = this.TextBoxEdit.SelectionLength;
            state.SelectedText = this.TextBoxEdit.SelectedText;
            return state;
        }

        #endregion

        #region "フォーム・コントロール・時分割メインウィンドウ関連イベント"

        /// <summary>
        /// コントロールのレイアウトを更新をします。
        /// </summary>
        private void UpdateLayout()
        {
            // ResizeEditText が true のときはエディットボックスをリサイズする処理を入れる
            if (this.ResizeEditText)
            {
                // エディットボックスの幅を設定
                this.TextBoxEdit.Width = this.Width - (this.Label.Width + this.TextBoxCode.Width + this.RefButton.Width);
            }
            else
            {
                // コントロールのサイズをFlowLayoutPanelのサイズに変更
                this.Width = this.FlowLayoutPanel.Width;
            }

            // Height always follows the panel. With the sizes from InitializeComponent and
            // ResizeEditText true, the edit width becomes 391 - (120 + 36 + 18) = 217; with it
            // false, the control width becomes the panel width instead.
            this.Height = this.FlowLayoutPanel.Height;

        }

        /// <summary>
        /// 参照ボタンのクリック処理
        /// </summary>
        private void RefButton_Click(object sender, EventArgs e)
        {
            // With SelfShowRefDialog true and no ClickReferButton handler attached, a click only
            // moves focus to the edit box at the end.
            if (this.SelfShowRefDialog)
            {
                // 自ら参照ウィンドウを表示する
                // 参照ボタンのクリック通知

                if (this.ClickReferButton != null)
                {
                    CancelEventArgs args = new CancelEventArgs();
                    this.ClickReferButton(this, args);

                    // A handler sets Cancel to report that nothing was chosen; focus then moves
                    // off the button only if the button itself had focus.
                    if (args.Cancel)
                    {
                        // キャンセルの場合は次のコントロールにフォーカス
                        if (this.RefButton.Focused)
                        {
                            // Passing false asks for the previous control in tab order rather than
                            // the next one.
                            Control control = this.GetNextControl(this.ReferButton, false);

                            if (control != null)
                            {
                                control.Focus();
                            }
                        }

                    }
                    else
                    {
                        // エディットテキストのフォーカスがある場合は、
                        // キャレットの位置を末尾にする（他は全部そうなっているので）
                        if (this.TextBoxEdit.Focused)
                        {
                            // Puts the caret after the last character without a selection; for a
                            // text of 12 characters SelectionStart becomes 12.
                            this.TextBoxEdit.SelectionStart = this.TextBoxEdit.Text.Length;
                            this.TextBoxEdit.SelectionLength = 0;
                        }
                    }
                }
            }
            else
            {
                // コードセットが参照ウィンドウを表示する

                // 参照ウィンドウが存在する場合はコードに一致する摘要を探し選択しておく
                string code = this.TextBoxCode.Text;
                // Captured before ShowDialog so the caret and selection from before the dialog
                // opened decide where the chosen name goes.
                InputControlState state = this.GetInputControlState();
                
                // A null dialog means EntityToControl has not run yet; both that and an empty item
                // list end in the message and return, which also skips the final focus call.
                if ((m_RefDialog != null) && (m_RefDialog.Items.Count > 0))
                {
                    // マニュアルで位置を指定する
                    m_RefDialog.StartPosition = FormStartPosition.Manual;
                    // Turns off the dialog's own placement so the location set next, next to the
                    // reference button, is used.
                    m_RefDialog.AutoStartPosition = false;
                    m_RefDialog.Location = ClTool.GetPopupLocation(this.ReferButton);

                    // ClientProcess must be set by this point; its collation decides how codes are
                    // compared.
                    DatabaseCollationType collation = this.ClientProcess.CallReceiver.Collation;

                    // コードに一致する摘要があるかを調べる
                    BERem rem = this.m_ConditionData.RemList.Find(r => StringTool.Equals(r.Code, code, collation));

                    // 照合順序が大文字小文字を区別する場合は、
                    // コードと一致する摘要が見つからないため小文字大文字を区別しないとする
                    if ((null == rem) && (DatabaseCollationType.ThenCase == collation))
                    {
                        // A second search runs only when nothing matched and the collation is
                        // ThenCase; it compares again under ThenNoCase.
                        rem = this.m_ConditionData.RemList.Find(r => StringTool.Equals(r.Code, code, DatabaseCollationType.ThenNoCase));
                    }

                    // rem may be null when the typed code matches nothing, including when the code
                    // box is empty.
                    m_RefDialog.SelectedItem = rem;
                    // Modal; the lines below run only after the dialog closes.
                    m_RefDialog.ShowDialog(this);
                }
                else
                {
                    TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", this.MessageCaption);
                    return;
                }

                // The edit box changes only when the dialog ends with a non-null SelectedItem.
                if (m_RefDialog.SelectedItem != null)
                {
                    // 選択された項目を摘要文エディットに代入する
                    string name = ClTool.AdjastRemText(state, m_RefDialog.SelectedItem.Name);
                    // This assignment raises TextChanged, so the tooltip check and RemTextChanged
                    // run for the inserted name.
                    this.TextBoxEdit.Text = name;
                    // エディットテキストのフォーカスがある場合は、
                    // キャレットの位置を末尾にする（他は全部そうなっているので）
                    if (this.TextBoxEdit.Focused)
                    {
                        this.TextBoxEdit.SelectionStart = this.TextBoxEdit.Text.Length;
                        this.TextBoxEdit.SelectionLength = 0;
                    }
                }
            }

            // 摘要文エディットにフォーカスをセットする
            this.TextBoxEdit.Focus();
        }

        /// <summary>
        /// F8ボタンが押された場合はRefButtonのクリックイベントを呼び出す
        /// </summary>
        private void RefButton_F8Press(object sender, EventArgs e)
        {
            // F8 on the button, the code box or the edit box all end up in RefButton_Click through
            // PerformClick.
            this.RefButton.PerformClick();
        }


        /// <summary>
        /// F8ボタンが押された場合はRefButtonのクリックイベントを呼び出す
        /// </summary>
        private void TextBoxCode_F8Press(object sender, EventArgs e)
        {
            this.RefButton.PerformClick();
        }

        /// <summary>
        /// F8ボタンが押された場合はRefButtonのクリックイベントを呼び出す
        /// </summary>
        private void TextBoxEdit_F8Press(object sender, EventArgs e)
        {
            this.RefButton.PerformClick();
        }

        /// <summary>
        /// コードにフォーカスがはずれたら空白にする
        /// </summary>
        private void TextBoxCode_Leave(object sender, EventArgs e)
        {
            // The code box holds only a transient lookup key: the Tab handling appends its remark
            // first, and any code left when focus moves away is dropped.
            this.TextBoxCode.Text = String.Empty;
        }

        #endregion

        #region "データバインドごとのメソッド"

        /// <summary>
        /// エンティティからコントロールにデータをバインドします。
        /// </summary>
        private void DataBindEntityToControl()
        {
            // BERemListに依存するのでコード取得の前にBERemListへのリファレンスを取得する
            PropertyInfo propInfo = this.BindingEntity.GetType().GetProperty("ConditionData");

            // バインディングエンティティにConditionDataが存在しなければ取得しない
            if (null == propInfo)
            {
                // An entity without a ConditionData property leaves everything as it was,
                // including the edit text, the stored list and the old dialog.
                return;
            }

            // The as cast turns a value of another type into null, which the next check treats
            // like a missing value.
            this.m_ConditionData = propInfo.GetValue(this.BindingEntity, null) as ConditionData;

            // コンディションデータが得られなければ終了
            if (null == m_ConditionData)
            {
                return;
            }

            // Cleared so that the check after the switch reflects only the remark property lookup,
            // not the ConditionData one.
            propInfo = null;

            // RemString1 maps to "Rem" on MainForm or GridCell and to "RemString1" otherwise, and
            // RemString2 maps to "RemString2"; any other value finds no property, so the text
            // stays but the dialog is still rebuilt.
            switch (this.ConditionRemType)
            {
                case ConditionRemType.RemString1:
                    // 画面から呼び出されているコントロールなら摘要
                    if (this.SituationType == SituationType.MainForm || this.SituationType == SituationType.GridCell)
                    {
                        propInfo = this.BindingEntity.GetType().GetProperty("Rem");
                    }
                    else
                    {
                        propInfo = this.BindingEntity.GetType().GetProperty("RemString1");
                    }
                    break;
                case ConditionRemType.RemString2:
                    propInfo = this.BindingEntity.GetType().GetProperty("RemString2");
                    break;

                default:
                    break;
            }

            if (null != propInfo)
            {
                // A null property value shows as empty text. A non-string value is
                // shown through its ToString.
                this.EditText = Convert.ToString(propInfo.GetValue(this.BindingEntity, null));
            }

            // 参照ウィンドウを設定する
            if (null != this.m_RefDialog)
            {
                // Each bind creates a new dialog, so the previous one is disposed before it is
                // replaced.
                this.m_RefDialog.Dispose();
            }
            this.m_RefDialog = new AccRefDialog<BERem>(this.ClientProcess);
            // The dialog shows the items added here, while code lookups search
            // m_ConditionData.RemList itself.
            this.m_RefDialog.Items.AddRange(this.m_ConditionData.RemList);
        }

        /// <summary>
        /// コントロールからエンティティにデータをバインドします。
        /// </summary>
        private void DataBindControlToEntity()
        {
            // バインディングエンティティに摘要文プロパティが存在しなければ纏めて1枚登録しない

            PropertyInfo propInfo = null;

            // This mapping must match the one in DataBindEntityToControl so that both directions
            // use the same entity property.
            switch (this.ConditionRemType)
            {
                case ConditionRemType.RemString1:
                    // 画面から呼び出されているコントロールなら摘要
                    if (this.SituationType == SituationType.MainForm || this.SituationType == SituationType.GridCell)
                    {
                        propInfo = this.BindingEntity.GetType().GetProperty("Rem");
                    }
                    else
                    {
                        propInfo = this.BindingEntity.GetType().GetProperty("RemString1");
                    }
                    break;
                case ConditionRemType.RemString2:
                    propInfo = this.BindingEntity.GetType().GetProperty("RemString2");
                    break;

                default:
                    break;
            }

            if (null != propInfo)
            {
                // The edit text is written as a string, so the mapped property must accept a
                // string; unlike the other direction, no ConditionData is needed here.
                propInfo.SetValue(this.BindingEntity, this.EditText, null);
            }
        }

        #endregion


        /// <summary>
        /// ダイアログキーボードコマンドを処理します。
        /// </summary>
        /// <param name="msg">ウィンドウ メッセージ</param>
        /// <param name="keyData">キー値</param>
        /// <returns>キーが処理された場合は true、それ以外の場合は false</returns>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Only a plain Tab matches; Shift+Tab carries the Shift flag, so the code is not
            // looked up and TextBoxCode_Leave then discards it.
            if (keyData == Keys.Tab)
            {
                // コードボックスにフォーカスがあったらエディットに登録しコードを消してしまう
                if (this.TextBoxCode.Focused)
                {
                    // For example, with "abc" in the edit box and a code whose remark name is
                    // "xyz", the edit box becomes "abcxyz".
                    this.AppendRemTextByCode(this.TextBoxCode.Text);

                    // コードが1文字以上入力されていたらコードを消してキーを処理済みとする
                    if (!string.IsNullOrEmpty(this.TextBoxCode.Text))
                    {
                        this.TextBoxCode.Text = string.Empty;
                        // Returning true consumes the Tab, so focus stays in the code box and
                        // another code can be typed and appended.
                        return true;
                    }

                }
            }

            // An empty code box lets Tab move focus as usual.
            return base.ProcessCmdKey(ref msg, keyData);

        }


        /// <summary>
        /// ファンクションキーを押したときに "Window" ウィンドウによって使用される機能を処理します。
        /// </summary>
        /// <param name="keyData">キー値</param>
        /// <returns>キーが処理された場合は true、それ以外の場合は false</returns>
        [System.Security.Permissions.UIPermission(System.Security.Permissions.SecurityAction.LinkDemand, Window = System.Security.Permissions.UIPermissionWindow.AllWindows)]
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // When ProcessCmdKey has already consumed the Tab, this is not reached for that key;
            // with an empty code the append below returns at once, and the code is not cleared
            // here.
            if (keyData == Keys.Tab)
            {
                // コードボックスにフォーカスがあったらエディットに登録
                if (this.TextBoxCode.Focused)
                {
                    this.AppendRemTextByCode(this.TextBoxCode.Text);
                }
            }
            return base.ProcessDialogKey(keyData);


        }

        /// <summary>
        /// 渡されたコードから摘要文を引き当ててエディットに追加する
        /// </summary>
        private void AppendRemTextByCode(string code)
        {
            // Null or empty code appends nothing.
            if (string.IsNullOrEmpty(code))
            {
                return;
            }

            // Before EntityToControl has stored a ConditionData, no lookup happens and nothing is
            // appended.
            if ((null != this.m_ConditionData) && (null != this.m_ConditionData.RemList))
            {
                // ClientProcess is needed only once a code is present and data has been bound.
                DatabaseCollationType collation = this.ClientProcess.CallReceiver.Collation;

                // 渡されたコードから摘要を探す
                BERem foundRem = this.m_ConditionData.RemList.Find(rem => StringTool.Equals(rem.Code, code, collation));

                // 照合順序が大文字小文字を区別する場合は小文字大文字を区別しないとする
                if ((null == foundRem) && (DatabaseCollationType.ThenCase == collation))
                {
                    // This is the same fallback as in RefButton_Click: when the collation is
                    // ThenCase and the first search finds nothing, the search runs again under
                    // ThenNoCase.
                    foundRem = this.m_ConditionData.RemList.Find(rem => StringTool.Equals(rem.Code, code, DatabaseCollationType.ThenNoCase));
                }

                // 摘要が見つかったらエディットに追加していく(選択文字列は考えなくて良いと思う)
                if (null != foundRem)
                {
                    // The name always goes to the end of the text, whatever the caret or
                    // selection, and this assignment raises TextChanged.
                    this.TextBoxEdit.Text += foundRem.Name;
                }
            }
        }

        #region "摘要文テキストボックス関連イベント"

        /// <summary>
        /// 摘要文テキストボックスのテキスト変更イベント
        /// </summary>
        private void TextBoxEdit_TextChanged(object sender, EventArgs e)
        {
            // ツールチップでスクロールして表示できないテキストがあるか表示チェック
            string text = TextBoxEdit.Text;
            // The width is measured with this control's Font and compared with the edit box width;
            // for example, 250 pixels of text in a 216-pixel box sets the tooltip to the full
            // text.
            Size textSize = TextRenderer.MeasureText(text, this.Font);

            if (textSize.Width > TextBoxEdit.Width)
            {
                m_ToolTip.SetToolTip(this.TextBoxEdit, text);
            }
            else
            {
                m_ToolTip.SetToolTip(this.TextBoxEdit, string.Empty);
            }

            // Raised after the tooltip update for every change, including ones made in code, with
            // this control as sender and the original EventArgs.
            if (this.RemTextChanged != null)
            {
                this.RemTextChanged(this, e);
            }
        }

        /// <summary>
        /// テキストボックスのサイズ変更イベント
        /// </summary>
        private void TextBoxEdit_SizeChanged(object sender, EventArgs e)
        {
            // SizeChanged can fire while InitializeComponent sets sizes, before a handle exists;
            // those calls are skipped, and OnLoad does the first layout.
            if (this.IsHandleCreated
                && !this.IsDisposed)
            {
                this.UpdateLayout();
            }
        }

        #endregion

        #region "ラベルのサイズ変更イベントでレイアウト更新"

        private void Label_SizeChanged(object sender, EventArgs e)
        {
            // With ResizeEditText true, a label size change does not trigger a relayout; the edit
            // width is recomputed only on other layout events.
            if (this.IsHandleCreated
                && !this.IsDisposed
                && !this.ResizeEditText)
            {
                this.UpdateLayout();
            }
        }

        #endregion

        #region "フォント変更・Load・サイズ変更 単独の時(FlowLayoutPanel内にない時)のレイアウト更新"

        /// <summary>
        /// ロード時の処理
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // First layout after the handle exists, since the SizeChanged handlers skip layout
            // until then.
            this.UpdateLayout();
        }

        /// <summary>
        /// フォントが変更した時の処理
        /// </summary>
        /// <param name="e"></param>
        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            // The children's widths are derived from character counts and the font, so a font
            // change alters the total width and height.
            this.UpdateLayout();
        }

        /// <summary>
        /// サイズが変更した時の処理
        /// </summary>
        /// <param name="e"></param>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Setting Width inside UpdateLayout raises SizeChanged again. The calls stop once the
            // computed width equals the current one, since an unchanged Width raises no event.
            // Mono は自動サイズのこのコントロールをパネルより 3 ピクセル大きく取るので、パネルの大きさに戻すと親がまた大きくし、
            // レイアウトが終わりません（.NET ではパネルの大きさのまま）。Mono では自動サイズのときは親の決めた大きさのままにします。
            if (IsHandleCreated && !IsDisposed && !(this.AutoSize && Type.GetType("Mono.Runtime") != null))
            {
                UpdateLayout();
            }
        }

        #endregion

        #region "コード・コードセットがフォーカスを取得・喪失した時のエディット移動"

        /// <summary>
        /// コードフォーカス時にエディットを見えるようにする
        /// </summary>
        private void TextBoxCode_Enter(object sender, EventArgs e)
        {
            // Selection length is cleared, then the caret is placed after the last character; with
            // a 40-character text SelectionStart becomes 40, so the tail of a long remark is what
            // shows.
            this.TextBoxEdit.SelectionLength = 0;
            this.TextBoxEdit.SelectionStart = this.TextBoxEdit.Text.Length;
        }

        /// <summary>
        /// コードセットからフォーカスが外れたときにエディットを見えるようにする
        /// </summary>
        private void AccRemCodeSet_Leave(object sender, EventArgs e)
        {
            // Same caret reset as on entering the code box, applied when focus leaves the whole
            // control.
            this.TextBoxEdit.SelectionLength = 0;
            this.TextBoxEdit.SelectionStart = this.TextBoxEdit.Text.Length;
        }

        #endregion

    }

}
