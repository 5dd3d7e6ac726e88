/*
 * Shows one AccDate entry box under a labeled line and passes almost everything through to that
 * inner Date control. The binding entity, data binding, caption, program name, display and
 * calendar styles, era selection and completion all read or write Date directly, so this control
 * keeps no date state of its own. When Date reports a change, Date_DateChanged raises it again as
 * DateChanged, with Date.IntDate as the value and this control as the sender. DateChangedEventArgs
 * is declared in AccDenpDateSetting.cs, and SelectedIndexChangedEventArgs only carries an index
 * and a text as read-only values.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using TORMETO.BaseFramework;
using System.ComponentModel;

namespace TORMETO.Acc.UIParts.CondSetting
{
    /// <summary>
    /// SelectedIndexChangedEventArgsクラス
    /// </summary>
    public class SelectedIndexChangedEventArgs : EventArgs
    {
        /// <summary>コンボボックスの選択位置</summary>
        private int m_SelectIndex = 0;
        /// <summary>コンボボックスの選択テキスト</summary>
        private string m_SelectText = string.Empty;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="selectIndex">コンボボックスの選択位置</param>
        /// <param name="selectText">コンボボックスの選択テキスト</param>
        internal SelectedIndexChangedEventArgs(int selectIndex, string selectText)
        {
            // The constructor is internal, so only code in this assembly can create these
            // arguments, and both values stay fixed once they are set.
            this.m_SelectIndex = selectIndex;
            this.m_SelectText = selectText;
        }

        /// <summary>
        /// コンボボックスの選択位置
        /// </summary>
        public int SelectIndex
        {
            get { return this.m_SelectIndex; }
        }

        /// <summary>
        /// コンボボックスの選択テキスト
        /// </summary>
        public string SelectText
        {
            get { return this.m_SelectText; }
        }
    }


    /// <summary>
    /// 見出し線付きの日付入力コントロール。
    /// 日付が変更されるとDateChangedイベントを発生させます。
    /// </summary>
    [ToolboxBitmap(@"..\..\Image\ComponentBitmap\Cond.bmp")]
    public partial class AccDateSetting : UserControlBase, TORMETO.Acc.ClCommon.IAccDataBinding
    {
        #region メンバ定義


        #endregion

        #region IAccBindingEntity メンバ

        /// <summary>
        /// バインディングする基となるEntityの参照
        /// </summary>
        [Browsable(false)]
        [DefaultValue(typeof(object), "null")]
        public object BindingEntity
        {
            // The entity reference is stored on the inner Date control only, so reading it back
            // always returns what Date holds.
            get { return this.Date.BindingEntity; }
            set { this.Date.BindingEntity = value; }
        }

        /// <summary>
        /// AccDateのデータバインド
        /// </summary>
        /// <param name="direction"></param>
        public void BindData(TORMETO.Controls.DataBindingDirection direction)
        {
            // Both directions go straight to Date with no null check here, so a missing entity is
            // left to AccDate.BindData to handle.
            this.Date.BindData(direction);
        }

        #endregion

        /// <summary>
        /// MessageCaption()
        /// Message の表示でコントロールが表示されるメイン画面のタイトル表示ある
        /// </summary>
        [Browsable(false)]
        public string MessageCaption
        {
            // The caption lives on Date, and the constructor clears it after InitializeComponent.
            get { return this.Date.MessageCaption; }
            set { this.Date.MessageCaption = value; }
        }


        /// <summary>
        /// 日付が変更された場合に発生するイベントです。
        /// </summary>
        [Description("日付が変更されたときに発生するイベントです。")]
        public event EventHandler<DateChangedEventArgs> DateChanged;


        
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AccDateSetting()
        {
            // InitializeComponent has to run first, because it creates Date and Line, which the
            // property setters below dereference.
            InitializeComponent();

            // ProgramName and MessageCaption write through to Date, so these two lines reset the
            // inner control's values to empty strings.
            this.ProgramName = string.Empty;
            this.MessageCaption = string.Empty;
        }

        /// <summary>
        /// ControlText プロパティ
        /// </summary>
        [Category("ACC")]
        [Description("コントロールのテキストを設定します。")]
        [DefaultValue(typeof(string), "")]
        public string ControlText
        {
            // The heading text is Line's text, so setting this replaces the designer's default
            // label.
            get { return this.Line.Text; }
            set { this.Line.Text = value; }
        }

        /// <summary>
        /// 日付の表示形式を設定・取得する
        /// </summary>
        [Category("ACC")]
        [DefaultValue(typeof(TORMETO.Controls.DateDisplayStyle), "YearMonthDay")]
        [Description("日付コントロールの表示形式")]
        public TORMETO.Controls.DateDisplayStyle DisplayStyle
        {
            // The display style is read and written on Date and no copy is kept here, so a change
            // made on Date shows up here too.
            get { return this.Date.DisplayStyle; }
            set { this.Date.DisplayStyle = value; }
        }

        /// <summary>
        /// 表示する暦（西暦、和暦）を設定・取得する
        /// </summary>
        [Category("ACC")]
        [DefaultValue(typeof(TORMETO.Controls.CalendarStyle), "Seireki")]
        [Description("暦（西暦、和暦）の表示形式")]
        public TORMETO.Controls.CalendarStyle CalendarStyle
        {
            get { return this.Date.CalendarStyle; }
            set { this.Date.CalendarStyle = value; }
        }

        /// <summary>
        /// 元号選択の有効・無効を設定・取得する
        /// </summary>
        [Category("ACC")]
        [DefaultValue(typeof(bool), "true")]
        [Description("元号の選択を行うかどうか")]
        public bool GengoEnabled
        {
            get { return this.Date.GengoEnabled; }
            set { this.Date.GengoEnabled = value; }
        }

        /// <summary>
        /// ProgramName プロパティ
        /// </summary>
        [Browsable(false)]
        public string ProgramName
        {
            // This property is hidden from the property grid and only forwards to Date.
            get { return this.Date.ProgramName; }
            set { this.Date.ProgramName = value; }
        }

        /// <summary>
        /// 日付入力コントロールに対し、完了処理を行います。
        /// </summary>
        public void Complete()
        {
            // Completion is handed to Date entirely.
            this.Date.Complete();
        }

        /// <summary>
        /// 日付が変更された時に呼ばれるイベント
        /// 変更後の日付でDateChangedイベントを発生させる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Date_DateChanged(object sender, System.EventArgs e)
        {
            // The argument is built from Date.IntDate as it reads when the inner event fires.
            DateChangedEventArgs ne = new DateChangedEventArgs(this.Date.IntDate);
            // When there are no subscribers, the inner change is absorbed and nothing is raised.
            if (DateChanged != null)
            {
                // The sender is this wrapper rather than the inner Date, so handlers see the
                // setting control.
                DateChanged(this, ne);
            }
        }
    }
}
