/*
 * Combines a label and an owner-drawn colour combo box into one control. UpdateComboBoxItems turns
 * LabelList into ItemInfo entries. A shared "none" entry may come first and an "all colours" entry
 * last. The entries are bound with Type as the value member, so SelectedLabel and
 * SeletectedLabelItemType read back through that binding. UpdateLayout places the label beside or
 * above the combo box and resizes the whole control. It moves nothing until m_SizeUnit reports a
 * non-zero base size and AutoTextSize is on, and it is re-run from the constructor, handle
 * creation, font and size changes and the layout-related setters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.Controls;

namespace TORMETO.Acc.UIParts.ComboBox
{
    /// <summary>
    /// □■ コンボボックスコントロールクラス（ラベル付） ■□
    /// </summary>
    [System.Drawing.ToolboxBitmap(@"..\..\Image\ComponentBitmap\Main.bmp")]
    public partial class AccLabelComboBox : UserControlBase
    {
        /// <summary>
        /// Kind of combo entry; it is the bound value member, so SeletectedLabelItemType reads it
        /// back from SelectedValue.
        /// </summary>
        internal enum LabelItemType : int
        {
            /// <summary>
            /// The "no specification" entry; also reported when nothing is selected, because a null
            /// SelectedValue maps to None.
            /// </summary>
            None = 0,

            /// <summary>
            /// An entry built from one BELabel in LabelList; only this kind yields a non-null
            /// SelectedLabel.
            /// </summary>
            Single = 1,

            /// <summary>
            /// The "all colours" entry, added last when AllColorEnable is set.
            /// </summary>
            All = 2,
        }

        /// <summary>
        /// Static, so every instance of the control shares these two entries. They carry no Label.
        /// DrawItem paints the All entry's white swatch with its frame, while the None entry gets
        /// neither.
        /// </summary>
        private static ItemInfo s_NoSpecificationColInf = new ItemInfo() { Type = LabelItemType.None, Name = "※指定なし", Color = Color.White };
        private static ItemInfo s_AllColorInf = new ItemInfo() { Type = LabelItemType.All, Name = "すべての色", Color = Color.White };

        // コントロールサイズ計算用クラス
        private ControlSizeUnit m_SizeUnit = null;

        // ラベルをコントロール上部に表示するかどうか
        private bool m_LabelTopAlign = false;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AccLabelComboBox()
        {
            // The child controls must exist before the style and layout code below touches
            // TormetoLabel and ComboBoxColor.
            InitializeComponent();

            LabelList = new List<BELabel>();
            ItemInfoList = new List<ItemInfo>();
            m_LabelTopAlign = false;

            // ラベルの既定スタイルを適用
            TormetoLabel.BackColor = DefaultLabelStyle.BackColor;
            TormetoLabel.ForeColor = DefaultLabelStyle.ForeColor;
            TormetoLabel.BorderStyle = DefaultLabelStyle.BorderStyle;
            TormetoLabel.GradientMode = DefaultLabelStyle.GradientMode;
            TormetoLabel.TopAlign = false;

            // The size unit is already created here, so OnHandleCreated finds it non-null and only
            // re-runs the layout.
            if (m_SizeUnit == null)
            {
                m_SizeUnit = new ControlSizeUnit(this);
            }
            // While the size unit still reports zero base width and height, this call returns
            // without moving anything.
            UpdateLayout();
        }

        //--------------------
        // その他
        //--------------------

        /// <summary>
        /// 選択アイテムインフォのリストを取得または設定します。
        /// </summary>
        private List<ItemInfo> ItemInfoList { get; set; }

        /// <summary>
        /// コンボボックスで選択されているラベル情報を取得または設定します。
        /// </summary>
        [Browsable(false)]
        public BELabel SelectedLabel
        {
            // Returns a label only when a Single entry is selected; the None and All entries and
            // no selection all give null.
            get
            {
                if (SeletectedLabelItemType != LabelItemType.Single)
                {
                    return null;
                }

                ItemInfo itemInfo = ComboBoxColor.SelectedItem as ItemInfo;

                if (itemInfo != null)
                {
                    return itemInfo.Label;
                }

                return null;
            }
            set
            {
                if (value == null)
                {
                    ComboBoxColor.SelectedItem = null;
                    return;
                }

                // Matches by value.Equals on each entry's Label and takes the first hit; None and
                // All entries have a null Label. If no entry matches, FirstOrDefault yields null
                // and the selection is cleared rather than left as it was.
                ComboBoxColor.SelectedItem = ComboBoxColor.Items.Cast<ItemInfo>().FirstOrDefault((target) => { return value.Equals(target.Label); });
            }
        }

        //--------------------
        // プロパティ
        //--------------------

        #region "ラベル情報プロパティ"

        /// <summary>
        /// ラベルに関連付けられる文字列を返却します。
        /// </summary>
        [Category("ACC")]
        [DefaultValue(typeof(string), "")]
        [Description("ラベルに関連付けられたテキストです。")]
        public string LabelText
        {
            get { return TormetoLabel.Text; }
            // Null throws TormetoArgumentException, so an empty string is the way to clear the
            // caption.
            set
            {
                // nullセット禁止
                if (value == null) { throw new TormetoArgumentException(); }
                if (TormetoLabel.Text != value) { TormetoLabel.Text = value; }
            }
        }

        /// <summary>
        /// ラベルで表示可能なテキスト文字数を取得または設定します。
        /// 半角と全角の数え方が異なります。全角文字1文字は半角文字2文字分と数えられます。
        /// </summary>
        /// <example>
        /// 最大表示文字数を20とすると、
        /// 半角「ｱｲｳｴｵｶｷｸｹｺｻｼｽｾｿﾀﾁﾂ」では全角Space分
        /// つまり「ｱｲｳｴｵｶｷｸｹｺｻｼｽｾｿﾀﾁﾂ__」までラベル文字列として表示されます。
        /// 全角では最大表示文字数が10のため「あいうえおかきくけこさしすせそ」までしか表示されません。
        /// </example>
        [Category("ACC")]
        [DefaultValue(typeof(int), "20")]
        [Description("ラベルに表示可能なテキスト文字数（半角ベース）")]
        public int MaxLabelLength
        {
            get { return TormetoLabel.MaxTextLength; }
            set
            {
                // While the label sits on top, its length mirrors MaxTextLength (see that setter
                // and LabelTopAlign), so changes made here are silently ignored.
                if (m_LabelTopAlign)
                {
                    // 自動フィッティング中は最大表示文字数の変更不能
                    return;
                }

                if (TormetoLabel.MaxTextLength != value)
                {
                    TormetoLabel.MaxTextLength = value;
                    // Relayout depends on the label's own AutoTextSize flag; when that flag is
                    // off, the new length is stored without resizing.
                    if (TormetoLabel.AutoTextSize)
                    {
                        UpdateLayout();
                    }
                }
            }
        }

        /// <summary>
        /// ラベルのテキストの配置を取得または設定します。
        /// </summary>
        [Category("ACC")]
        [DefaultValue(typeof(System.Drawing.ContentAlignment), "MiddleLeft")]
        [Description("ラベルのテキストの配置を取得または設定します。")]
        public System.Drawing.ContentAlignment TextAlign
        {
            get { return TormetoLabel.TextAlign; }
            set
            {
                TormetoLabel.TextAlign = value;
            }
        }

        #endregion

        #region "ComboBox専用プロパティ"

        /// <summary>
        /// ComboBoxで表示可能なテキスト文字数を取得または設定します。
        /// 半角と全角の数え方が異なります。全角文字1文字は半角文字2文字分と数えられます。
        /// </summary>
        /// <example>
        /// 最大表示文字数を20とすると、
        /// 半角「ｱｲｳｴｵｶｷｸｹｺｻｼｽｾｿﾀﾁﾂ」では全角Space分
        /// つまり「ｱｲｳｴｵｶｷｸｹｺｻｼｽｾｿﾀﾁﾂ__」までComboBoxテキストとして表示されます。
        /// 全角では最大表示文字数が10のため「あいうえおかきくけこさしすせそ」までしか表示されません。
        /// </example>
        [Category("ACC")]
        [DefaultValue(typeof(int), "20")]
        [Description("ComboBoxに表示可能なテキスト文字数（半角ベース）")]
        public int MaxTextLength
        {
            get { return ComboBoxColor.MaxTextLength; }
            set
            {
                if (ComboBoxColor.MaxTextLength != value)
                {
                    ComboBoxColor.MaxTextLength = value;

                    // In top-aligned mode the label is kept at the combo box's length, which is
                    // also why MaxLabelLength refuses changes then.
                    if (m_LabelTopAlign)
                    {
                        // ラベルが上の場合は同値
                        TormetoLabel.MaxTextLength = value;
                    }

                    // Checks the combo box's flag; AutoTextSize sets both flags together, so they
                    // normally agree.
                    if (ComboBoxColor.AutoTextSize)
                    {
                        UpdateLayout();
                    }
                }
            }
        }

        /// <summary>
        /// 現在のコンボボックス内で選択されているテキストを取得します。
        /// </summary>
        [Category("ACC")]
        [DefaultValue(typeof(string), "")]
        [Browsable(false)]
        [Description("ComboBox内で現在選択しているTextを取得します。")]
        public string SelectedText
        {
            get
            {
                ItemInfo info = ComboBoxColor.SelectedItem as ItemInfo;
                // Returns the displayed Name of any selected entry, including the None and All
                // entries, or an empty string when nothing is selected.
                return info != null ? info.Name : string.Empty;
            }
        }

        /// <summary>
        /// 方向キーやリターンキーの入力により、コントロールの
        /// フォーカスを自動的に移動するかどうかを取得または設定します。
        /// </summary>
        [Category("ACC")]
        [DefaultValue(typeof(bool), "true")]
        [Description("方向キーやリターンキーの入力により自動的にフォーカスを移動するかどうか")]
        public bool AutoMoveFocus
        {
            get { return ComboBoxColor.AutoMoveFocus; }
            set
            {
                if (ComboBoxColor.AutoMoveFocus != value)
                {
                    ComboBoxColor.AutoMoveFocus = value;
                }
            }
        }

        /// <summary>
        /// 自動リサイズを行うかどうかを取得または設定します。
        /// ラベルとコンボボックスの両方に設定されます。
        /// </summary>
        [Category("ACC")]
        [DefaultValue(typeof(bool), "true")]
        [Description("このコントロールのサイズを自動的に調整するかどうか")]
        public bool AutoTextSize
        {
            get { return TormetoLabel.AutoTextSize; }
            set
            {
                if (TormetoLabel.AutoTextSize != value)
               {
                    // Both children get the same flag, but the getter reads only the label's, so
                    // the two stay in step only through this setter.
                    TormetoLabel.AutoTextSize = value;
                    ComboBoxColor.AutoTextSize = value;

                    // Turning the flag off keeps the current positions; UpdateLayout would return
                    // early anyway.
                    if (value)
                    {
                        UpdateLayout();
                    }
                }
            }
        }
        #endregion

        // カスタムオリジナルプロパティ

        #region "オリジナルプロパティ"

        /// <summary>
        /// ラベルをコントロール上段に配置するかどうか
        /// </summary>
        [Category("ACC")]
        [DefaultValue(typeof(bool), "false")]
        [Description("ラベルをコントロール上部に配置するかどうか")]
        public bool LabelTopAlign
        {
            get { return m_LabelTopAlign; }
            set
            {
                if (m_LabelTopAlign != value)
                {
                    // Entering top-aligned mode copies the combo box length to the label; leaving
                    // it does not restore the earlier label length.
                    if (value)
                    {
                        TormetoLabel.MaxTextLength = ComboBoxColor.MaxTextLength;
                    }
                    m_LabelTopAlign = value;
                    // Runs after the field is updated because UpdateLayout branches on
                    // m_LabelTopAlign.
                    UpdateLayout();
                }
            }
        }

        /// <summary>
        /// ドロップダウンの幅を取得または設定します。
        /// </summary>
        [Category("ACC")]
        [DefaultValue(typeof(int), "132")]
        [Description("ピクセルの数で表す、コンボボックスのドロップダウンの幅です。")]
        public int DropDownWidth
        {
            get { return ComboBoxColor.DropDownWidth; }
            set
            {
                // Ignored while AutoTextSize is on, since UpdateLayout then forces the drop-down
                // width to the combo box width.
                if (!AutoTextSize)
                {
                    ComboBoxColor.DropDownWidth = value;
                }
            }
        }

        /// <summary>
        /// ドロップダウンリストに表示する項目の最大数を取得または設定します。
        /// </summary>
        [Category("ACC")]
        [Description("ドロップダウンリストに表示する項目の最大数です。")]
        [DefaultValue(typeof(int), "8")]
        public int MaxDropDownItems
        {
            get { return this.ComboBoxColor.MaxDropDownItems; }
            set { this.ComboBoxColor.MaxDropDownItems = value; }
        }

        /// <summary>
        /// 「指定なし」の項目を追加するかどうか
        /// </summary>
        [Category("ACC")]
        [DefaultValue(typeof(bool), "false")]
        [Description("コンボボックスのアイテムで「指定なし」を有効にするかどうかを設定します。")]
        public bool NoSpecificationEnable { get; set; }

        /// <summary>
        /// 「すべての色」の項目を追加するかどうか
        /// </summary>
        [Category("ACC")]
        [DefaultValue(typeof(bool), "false")]
        [Description("コンボボックスのアイテムで「すべての色」を有効にするかどうかを設定します。")]
        public bool AllColorEnable { get; set; }
        #endregion

        /// <summary>
        /// コンボボックスのアイテムで選択している項目の種類
        /// </summary>
        [Browsable(false)]
        internal LabelItemType SeletectedLabelItemType
        {
            get
            {
                // SelectedValue is the Type of the selected entry because ValueMember is "Type".
                // With no selection it is null and None is returned, so here "nothing selected"
                // and the None entry look the same.
                return ComboBoxColor.SelectedValue == null ? LabelItemType.None : (LabelItemType)ComboBoxColor.SelectedValue;
            }
            set
            {
                // Selects by Type, so passing Single picks an entry whose Type is Single without
                // naming a particular label.
                ComboBoxColor.SelectedValue = value;
            }
        }

        /// <summary>
        /// ラベルの一覧を取得します。
        /// </summary>
        public List<BELabel> LabelList { get; private set; }

        /// <summary>
        /// 一覧を更新します。
        /// </summary>
        public void UpdateComboBoxItems()
        {
            ItemInfo info = null;

            ItemInfoList.Clear();
            // 既存のアイテムの参照を外しておく。
            ComboBoxColor.DataSource = null;
            ComboBoxColor.Items.Clear();

            // The order is fixed: the None entry first, then one entry per label in LabelList
            // order, then the All entry. With both flags on and three labels, the list holds five
            // entries at indices 0 to 4.
            if (NoSpecificationEnable)
            {
                ItemInfoList.Add(s_NoSpecificationColInf);
            }

            LabelList.ForEach((label) => 
                {
                    // Name and Color are copied from the label at this point, so later changes to
                    // a BELabel's Name or Color show only after another call to this method.
                    info = new ItemInfo() { Type = LabelItemType.Single, Label = label, Name = label.Name, Color = label.Color };
                    ItemInfoList.Add(info);
                });

            if (AllColorEnable)
            {
                ItemInfoList.Add(s_AllColorInf);
            }

            ComboBoxColor.Items.AddRange(ItemInfoList.ToArray());

            // The entries come from ItemInfoList. DisplayMember and ValueMember make the combo box
            // show Name and report Type as SelectedValue.
            ComboBoxColor.DataSource = this.ItemInfoList;
            ComboBoxColor.DisplayMember = "Name";
            ComboBoxColor.ValueMember = "Type";
        }

        #region "ComboBox操作イベント"

        /// <summary>
        /// ComboBox.DrawItemイベント
        /// </summary>
        private void ComboBoxColor_DrawItem(object sender, DrawItemEventArgs e)
        {
            // 表示不要
            if (e.Index < 0) return;
            
            // Drawing waits for a usable size unit because its BaseWidth is the gap between the
            // swatch and the text.
            if (m_SizeUnit == null) return;
            if (m_SizeUnit.BaseHeight == 0 && m_SizeUnit.BaseWidth == 0) return;

            // The Enabled state of this whole control decides the look: when disabled, no
            // background is painted and the text is drawn greyed.
            bool baseEnabled = Enabled;

            if (baseEnabled)
            {
                e.DrawBackground();
            }

            ItemInfo info = ComboBoxColor.Items[e.Index] as ItemInfo;

            // ItemInfoでなかったら再描画する意味がない
            if (info == null) return;

            // A square swatch four pixels from the left edge and one pixel below the item top,
            // with side Height-3. For a 16-pixel item it is 13 by 13 at (4, Y+1).
            Rectangle ret = new Rectangle(4, e.Bounds.Y + 1, e.Bounds.Height - 3, e.Bounds.Height - 3);

            // 色ブロック縁取り処理
            if (info.Type != LabelItemType.None)
            {
                // The None entry gets neither frame nor fill. Its swatch area stays blank, so its
                // text still lines up with the other entries.
                using (Pen pen = new Pen(Color.Black))
                {
                    e.Graphics.DrawRectangle(pen, ret);
                }
            }

            // 角が綺麗に出るように補正
            ret.Offset(1, 1);
            // DrawRectangle outlines Width+1 pixels, so the frame in the 13-pixel example sits at
            // x 4 and 17. After the offset and shrink, the fill covers x 5 to 16, just inside the
            // frame.
            ret.Width -= 1;
            ret.Height -= 1;

            // 色ブロック描画処理
            if (info.Type != LabelItemType.None)
            {
                using (Brush blBrush = new SolidBrush(info.Color))
                {
                    e.Graphics.FillRectangle(blBrush, ret);
                }
            }

            // テキスト描画処理
            if (baseEnabled)
            {
                // Text starts BaseWidth pixels right of the swatch: X = Bounds.X + ret.Right +
                // BaseWidth, where ret.Right is 17 in the 16-pixel example. NoPrefix keeps an
                // ampersand in a name from becoming a mnemonic.
                TextRenderer.DrawText(
                    e.Graphics,
                    info.Name,
                    e.Font,
                    new Rectangle(e.Bounds.X + ret.Right + m_SizeUnit.BaseWidth, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height),
                    e.ForeColor,
                    TextFormatFlags.NoPrefix | TextFormatFlags.VerticalCenter);
            }
            else
            {
                // Paints the greyed text against the item's BackColor; SingleLine is set here as
                // well.
                ControlPaint.DrawStringDisabled(
                    e.Graphics,
                    info.Name,
                    e.Font,
                    e.BackColor,
                    new Rectangle(e.Bounds.X + ret.Right + m_SizeUnit.BaseWidth, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height),
                    TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter);
            }

            // The focus rectangle is drawn in both the enabled and disabled states.
            e.DrawFocusRectangle();
        }

        #endregion

        #region Private

        /// <summary>
        /// 配置情報を更新します。
        /// </summary>
        private void UpdateLayout()
        {
            // HandleCreated前に実行してもエラー！ 
            //（this.Parentを参照できないため、ControlSizeUnitが誤った数値を返す）
            if (m_SizeUnit == null) { return; }

            if (m_SizeUnit.BaseHeight == 0 && m_SizeUnit.BaseWidth == 0)
            {
                // フォントなどの初期化が間に合っていない。
                // 配置情報の更新は不要と判断し次の汎用更新処理はスキップします。
                return;
            }

            // With AutoTextSize off, the children keep the positions and sizes given from outside.
            if(!AutoTextSize)
            {
                return; 
            }

            //-----------------------
            // 配置現在値を更新
            //-----------------------

            int left = 0;

            if (m_LabelTopAlign)
            {
                //--------------
                // 上寄せ
                //--------------

                // コンボボックスの高さを配置高さとして取得
                int baseHeight = this.ComboBoxColor.Height;

                // ラベル
                this.TormetoLabel.Left = left;
                this.TormetoLabel.Top = 0;
                // The label takes the combo box height, so the label row and the combo box row are
                // equally tall.
                this.TormetoLabel.Height = baseHeight;
                
                // ComboBox
                ComboBoxColor.Top = this.TormetoLabel.Top + this.TormetoLabel.Height;
                // Top-aligned, the combo box starts one row lower at the same left edge. With a
                // 20-pixel combo box the control becomes 40 high and as wide as the combo box,
                // whatever the label's width.
                ComboBoxColor.Left = this.TormetoLabel.Left;

                // コントロールの配置
                Height = ComboBoxColor.Top + baseHeight;
                Width = ComboBoxColor.Left + ComboBoxColor.Width;
                
                // Both branches force the drop-down to the combo box width, overriding any
                // DropDownWidth set earlier.
                ComboBoxColor.DropDownWidth = ComboBoxColor.Width;
            }
            else
            {
                //--------------
                // 横寄せ
                //--------------

                // コンボボックスの高さを配置高さとして取得
                int baseHeight = this.ComboBoxColor.Height;

                // ラベル
                this.TormetoLabel.Left = left;
                this.TormetoLabel.Top = 0;
                this.TormetoLabel.Height = baseHeight;
                
                // ComboBox
                ComboBoxColor.Top = 0;
                // Side by side, the combo box starts where the label ends. With a 120-pixel label
                // and a 120-pixel combo box, it sits at x 120 and the control becomes 240 wide and
                // one combo box tall.
                ComboBoxColor.Left = this.TormetoLabel.Left + this.TormetoLabel.Width;

                // コントロールの配置
                Height = baseHeight;
                // Resizing the control raises OnSizeChanged, which runs this method again. That
                // pass assigns the same values, so the size stops changing and the re-entry ends.
                Width = ComboBoxColor.Left + ComboBoxColor.Width;
                
                ComboBoxColor.DropDownWidth = ComboBoxColor.Width;
            }
        }

        #endregion

        #region Public

        /// <summary>
        /// 現在のコンボボックスのインデックスを取得または設定します。
        /// </summary>
        public int SelectedIndex
        {
            get { return ComboBoxColor.SelectedIndex; }
            set { ComboBoxColor.SelectedIndex = value; }
        }

        /// <summary>
        /// ノーマル状態時のコンボボックスの高さ取得
        /// </summary>
        public int PreferredHeight
        {
            // Passes through the combo box's own preferred height, not this control's height,
            // which is doubled in top-aligned mode.
            get { return ComboBoxColor.PreferredHeight; }
        }

        /// <summary>
        /// フォーカスを持っているかどうかを示す値を取得します。
        /// </summary>
        public bool Focused
        {
            // Hides the inherited Focused, so a caller that holds this control as a Control gets
            // the base result. This version reports true when any direct child, the label or the
            // combo box, has focus.
            get
            {
                foreach (Control control in Controls)
                {
                    if (control.Focused)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        #endregion

        //------------------------------
        // ハンドラオーバー
        //------------------------------

        /// <summary>
        /// ハンドル作成時のイベント
        /// </summary>
        /// <param name="e"></param>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            // Parent取れるようになったので最新の配置情報取得
            if (m_SizeUnit == null)
            {
                // Normally skipped because the constructor already made the size unit; the layout
                // is then redone with the handle in place.
                m_SizeUnit = new ControlSizeUnit(this);
            }
            UpdateLayout();
        }

        /// <summary>
        /// Fontプロパティが変更されたときに発生します。
        /// Parentにフォントが変更されたとき＋サイズを指定して配置変更したとき。
        /// </summary>
        /// <param name="e">イベント引数クラスのインスタンス。</param>
        protected override void OnFontChanged(EventArgs e)
        {
            // Unlike OnSizeChanged, there is no handle check here; UpdateLayout's own guards
            // decide whether anything moves.
            base.OnFontChanged(e);
            // 配置情報を更新
            UpdateLayout();
        }

        /// <summary>
        /// WM_SIZEイベント受信処理
        /// </summary>
        /// <param name="e">イベント引数クラスのインスタンス。</param>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            // 配置情報を更新
            if (IsHandleCreated && !IsDisposed)
            {
                // The guard stops resize notifications that arrive before the handle exists or
                // after disposal from rearranging the children.
                UpdateLayout();
            }
        }

        #region "ラベル操作イベント"

        /// <summary>
        /// ラベルがクリックされた時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TormetoLabel_Click(object sender, EventArgs e)
        {
            // Clicking the label hands focus to the combo box, unless the combo box is disabled.
            if (ComboBoxColor.Enabled)
            {
                ComboBoxColor.Focus();
            }
        }

        /// <summary>
        /// ラベルのマウスダウンイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TormetoLabel_MouseDown(object sender, MouseEventArgs e)
        {
            // Does the same as the click handler, so focus moves on the press as well as on the
            // click.
            if (ComboBoxColor.Enabled)
            {
                ComboBoxColor.Focus();
            }
        }

        #endregion

        #region "内部クラス"

        /// <summary>
        /// One combo entry: Name is the display member, Type is the value member, Label is null for
        /// the None and All entries, and Color fills the swatch.
        /// </summary>
        private class ItemInfo
        {
            public LabelItemType Type
            {
                get;
                set;
            }

            public BELabel Label
            {
                get;
                set;
            }

            public string Name
            {
                get;
                set;
            }

            public Color Color
            {
                get;
                set;
            }
        }

        #endregion
    }
}
