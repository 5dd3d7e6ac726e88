/*
 * Lets the user pick a stamp from a labelled combo box and shows the matching bitmap in a small
 * label beside it. The list order encodes the stamp: entry i maps to StampMode i+1, and the last
 * entry maps to StampMode.None. SelectStamp and the selection handler both use this mapping. Each
 * selection change sets the label's image index and, when there is a subscriber, raises
 * SelectedStampChanged. UpdateLayout keeps the control's position, derives its height and width
 * from m_SizeUnit, and only runs once OnHandleCreated has created that unit.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.BaseFramework;
using TORMETO.Controls;

namespace TORMETO.Acc.UIParts.ComboBox
{
    /// <summary>
    /// コンボボックスコントロールにラベルの付いた会計用独自コントロールです。
    /// </summary>
    [System.Drawing.ToolboxBitmap(@"..\..\Image\ComponentBitmap\Main.bmp")]
    public partial class AccStampComboBox : UserControlBase
    {
        // コントロールサイズ計算用クラス
        private ControlSizeUnit m_SizeUnit = null;
        #region "イベント"
        /// <summary>
        /// スタンプアイテムが選択されたときに発生します。
        /// </summary>
        [Description("スタンプアイテムがクリックされたときに発生するイベントです。")]
        public event EventHandler<SelectedStampChangedEventArgs> SelectedStampChanged;

        #endregion

        #region "プロパティ"

        /// <summary>
        /// 選択されているスタンプを取得または設定します。
        /// </summary>
        [Category("ACC")]
        [DefaultValue(typeof(StampMode), "None")]
        [Description("コンボボックスで選択されているスタンプを設定します。")]
        public StampMode SelectStamp
        {
            get
            {
                // Index 0 gives StampMode 1 and index 5 gives StampMode 6; only the last index,
                // the final entry in the list, gives None.
                return (LabeledComboBox.SelectedIndex == LabeledComboBox.Items.Count - 1) ? StampMode.None : (StampMode)(LabeledComboBox.SelectedIndex + 1);
            }
            set
            {
                if (value == StampMode.None)
                {
                    LabeledComboBox.SelectedIndex = LabeledComboBox.Items.Count - 1;
                }
                else
                {
                    // Inverse mapping: StampMode 3 selects index 2.
                    LabeledComboBox.SelectedIndex = ((int)value) - 1;
                }
            }
        }

        /// <summary>
        /// ラベルのテキストを取得または設定します。
        /// </summary>
        [Category("ACC")]
        [DefaultValue(typeof(string), "accStampComboBox1")]
        [Description("ラベルのテキストを設定します。")]
        public String LabelText
        {
            get
            {
                return LabeledComboBox.LabelText;
            }
            set
            {
                LabeledComboBox.LabelText = value;
            }
        }

        /// <summary>
        /// ラベルの最大表示文字数を取得または設定します。
        /// </summary>
        [Category("ACC")]
        [DefaultValue(typeof(int), "20")]
        [Description("ラベルに表示可能なテキスト文字数（半角ベース）を設定します。")]
        public int LabelLength
        {
            get { return LabeledComboBox.MaxLabelLength; }
            set { LabeledComboBox.MaxLabelLength = value; }
        }

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AccStampComboBox()
        {
            // Selecting None next already fires the index-changed handler, which clears the label
            // image before the bitmaps are loaded. No subscriber exists yet, so no event is
            // raised.
            InitializeComponent();

            // 1.スタンプリストへ指示の「なし」を事前に設定
            this.SelectStamp = StampMode.None;

            // 2.スタンプリストへ事前にリソースファイルから
            // ラベルに表示するビットマップを読み込んで格納する。
            // イメージリストに直接動的に追加する方法。
            this.ImageList.Images.AddRange(ResourceManager.GetStampBitmapList().ToArray());
            
            // ラベルの上寄せ表示を無効にする
            Label.TopAlign = false;
        }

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

            Rectangle rect = this.Bounds;
            rect.Height = m_SizeUnit.ControlHeight;
            // The width is asked for the summed half-width lengths of the caption, the combo text
            // and the stamp label; with 20, 18 and 6 the unit is asked for 44. The location taken
            // from Bounds is kept.
            rect.Width = m_SizeUnit.GetControlWidth(LabeledComboBox.MaxLabelLength + LabeledComboBox.MaxTextLength + Label.MaxTextLength);
            // Setting Bounds can raise OnSizeChanged, which calls back here; the second pass
            // computes the same rectangle and so settles.
            this.Bounds = rect;
        }

        #region "オーバライド"

        /// <summary>
        /// ハンドル作成時のイベント
        /// </summary>
        /// <param name="e"></param>
        protected override void OnHandleCreated(EventArgs e)
        {
            // A fresh size unit is made on every handle creation, replacing any earlier one.
            // Before this point the control cannot reach its parent.
            base.OnHandleCreated(e);

            // Parent取れるようになったので最新の配置情報取得
            m_SizeUnit = new ControlSizeUnit(this);
            this.UpdateLayout();
        }

        /// <summary>
        /// 親のフォントが変更されたときの処理
        /// </summary>
        /// <param name="e"></param>
        protected override void OnParentFontChanged(EventArgs e)
        {
            base.OnParentFontChanged(e);

            // Adopting the parent's font raises OnFontChanged, which re-runs the layout.
            if (this.Font != Parent.Font)
            {
                this.Font = Parent.Font;
            }
        }

        /// <summary>
        /// Fontプロパティが変更されたときに発生します。
        /// Parentにフォントが変更されたとき＋サイズを指定して配置変更したとき。
        /// </summary>
        /// <param name="e">イベント引数クラスのインスタンス。</param>
        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            // 配置情報を更新
            this.UpdateLayout();
        }

        /// <summary>
        /// WM_SIZEイベント受信処理
        /// </summary>
        /// <param name="e">イベント引数クラスのインスタンス。</param>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            // 配置情報を更新
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                UpdateLayout();
            }
        }

        #endregion

        /// <summary>
        /// コンボボックスの値が変更されたときに、ラベルの値も変更します。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LabeledComboBox_SelectdIndexChanged(object sender, EventArgs e)
        {
            // The None entry clears the image with -1. Any other index shows the image at
            // SelectedIndex+1, the same number as its StampMode.
            if (LabeledComboBox.SelectedIndex == LabeledComboBox.Items.Count - 1)
            {
                Label.ImageIndex = -1;
            }
            else
            {
                Label.ImageIndex = LabeledComboBox.SelectedIndex + 1;
            }

            // The event args are built only when there is a subscriber; the stamp uses the same
            // mapping as SelectStamp.
            if (SelectedStampChanged != null)
            {
                SelectedStampChangedEventArgs param = new SelectedStampChangedEventArgs();

                if (LabeledComboBox.SelectedIndex == LabeledComboBox.Items.Count - 1)
                {
                    param.SelectedStamp = StampMode.None;
                }
                else
                {
                    param.SelectedStamp = (StampMode)(LabeledComboBox.SelectedIndex + 1);
                }

                SelectedStampChanged(this, param);
            }
        }
    }

    /// <summary>
    /// 選択しているスタンプを通知するイベントで使用するイベント引数
    /// </summary>
    public class SelectedStampChangedEventArgs : EventArgs
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SelectedStampChangedEventArgs()
        {
            // Defaults to None; the setter is internal, so only this assembly fills it in.
            this.SelectedStamp = StampMode.None;
        }

        /// <summary>
        /// 選択しているスタンプを取得または設定します。
        /// </summary>
        public StampMode SelectedStamp { get; internal set; }
    }
}
