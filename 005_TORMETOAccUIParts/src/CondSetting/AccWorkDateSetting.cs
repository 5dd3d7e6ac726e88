/*
 * Presents a single work-date input under a heading line and keeps it in step with an entity's
 * IsOutputWorkDate flag and WorkDate value. The inner AccDate control holds the bound entity
 * itself, so BindingEntity here is only a pass-through. Loading shows the stored date when the
 * flag is true and an empty date otherwise; saving turns an empty date into flag false with an
 * empty WorkDate, and any other date into flag true with that date. Date edits in AccDate are
 * re-raised as this control's DateChanged event carrying the new date.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;

namespace TORMETO.Acc.UIParts.CondSetting
{
    /// <summary>
    /// 取組年月日の設定ができるユーザーコントロールです。
    /// </summary>
    [System.Drawing.ToolboxBitmap("..\\..\\Image\\ComponentBitmap\\Cond.bmp")]
    public partial class AccWorkDateSetting :  UserControlBase, Acc.ClCommon.IAccDataBinding
    {
        #region データ参照

        /// <summary>
        /// 対象となる業務エンティティを取得または設定します。
        /// </summary>
        [System.ComponentModel.DefaultValueAttribute(typeof(object), "null")]
        [System.ComponentModel.Browsable(false)]
        public object BindingEntity
        {
            get
            {
                // No field of its own: reading and writing go straight to AccDate, so both
                // controls always see the same entity.
                return AccDate.BindingEntity;
            }
            set
            {
                AccDate.BindingEntity = value;
            }
        }

        /// <summary>
        /// コントロールと業務エンティティ間のバインド処理を行います。
        /// </summary>
        /// <param name="direction"></param>
        public void BindData(TORMETO.Controls.DataBindingDirection direction)
        {
            // With no entity bound, both directions return without touching control or entity.
            if (this.BindingEntity == null)
                return;

            switch (direction)
            {
                case DataBindingDirection.ControlToEntity:
                    DataBindControlToEntity();
                    break;
                case DataBindingDirection.EntityToControl:
                    DataBindEntityToControl();
                    break;
            }
        }

        #endregion

        #region プロパティ
        /// <summary>
        /// メッセージのキャプションを取得または設定します。
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public string MessageCaption { get; set; }

        #endregion

        #region 日付変更通知イベント定義

        /// <summary>
        /// 任意日付範囲の期間を変更したときに発生するイベントハンドラです。
        /// </summary>
        [System.ComponentModel.Description("日付が変更されたときに発生するイベントです。")]
        public event EventHandler<DateChangedEventArgs> DateChanged;

        #endregion 

        /// <summary>
        /// AccWorkDateSettingクラスのインスタンスを初期化します。
        /// </summary>
        public AccWorkDateSetting()
        {
            // このメソッドはデザイナで必要です。
            InitializeComponent();
            // Starts both strings empty so readers never get null.
            this.ProgramName = string.Empty;
            this.MessageCaption = string.Empty;
        }

        /// <summary>
        /// ユーザーコントロールのテキストを取得または設定します。
        /// </summary>
        [System.ComponentModel.DefaultValue("取組年月日(&U)")]
        [System.ComponentModel.Category("ACC")]
        [System.ComponentModel.Description("コントロールのテキストを設定します。")]
        public string ControlText
        {
            // Passes through to the heading line; the DefaultValue matches the designer's text, so
            // an unchanged heading is not written into designer code.
            get { return this.Line.Text; }
            set { this.Line.Text = value; }
        }

        /// <summary>
        /// プログラム名を取得または設定します。
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public string ProgramName { get; set; }

        /// <summary>
        /// ハンドルが作成されたときに発生します。
        /// </summary>
        protected override void OnCreateControl()
        {
            // Before the base call, replaces the term bounds the designer set with the supported
            // minimum and maximum dates; skipped when no handle exists yet or the control is
            // disposed.
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                //初期表示で全期間を取得
                this.AccDate.AccTermFrom = (DateTime)TORMETO.Controls.TormetoDate.SupportMinDate;
                this.AccDate.AccTermTo = (DateTime)TORMETO.Controls.TormetoDate.SupportMaxDate;
            }
            base.OnCreateControl();
        }
        
        /// <summary>
        /// 現在入力しているデータを確定します。
        /// </summary>
        public void CompleteCurrent()
        {
            // Only forwards to AccDate.Complete; BindData never calls it, so it runs only when a
            // caller invokes it, for example before saving.
            this.AccDate.Complete();
        }

        /// <summary>
        /// エンティティからコントロールにデータをバインドします。
        /// </summary>
        private void DataBindEntityToControl()
        {
            System.Reflection.PropertyInfo prop;

            prop = this.BindingEntity.GetType().GetProperty("IsOutputWorkDate");   
            if (prop == null)
                return;
            // The property must be a bool or the cast throws InvalidCastException; when it is
            // false the control is cleared and WorkDate is not read at all.
            bool isWorkDate = (bool)(prop.GetValue(this.BindingEntity, null));
            if (isWorkDate)
            {
                prop = this.BindingEntity.GetType().GetProperty("WorkDate");
                // If WorkDate is missing while the flag is true, the control keeps whatever date
                // it showed before.
                if (prop == null)
                    return;
                this.AccDate.IntDate = (TORMETO.BaseFramework.IntDate)prop.GetValue(this.BindingEntity, null);
            }
            else
                this.AccDate.IntDate = TORMETO.BaseFramework.IntDate.Empty;
        }

        /// <summary>
        /// コントロールからエンティティにデータをバインドします。
        /// </summary>
        private void DataBindControlToEntity()
        {
            System.Reflection.PropertyInfo prop;

            // 未入力状態のまま印刷した場合は、取組日付条件のみ解除
            if (this.AccDate.IntDate == IntDate.Empty)
            {
                // An empty date clears the condition: the flag becomes false and WorkDate is reset
                // to IntDate.Empty rather than left at an old date.
                prop = this.BindingEntity.GetType().GetProperty("IsOutputWorkDate");
                if (prop == null)
                    return;
                prop.SetValue(this.BindingEntity, false, null);
                
                // The flag has already been written, so an entity lacking WorkDate still ends up
                // with flag false.
                prop = this.BindingEntity.GetType().GetProperty("WorkDate");
                if (prop == null)
                    return;
                prop.SetValue(this.BindingEntity, IntDate.Empty, null);

                // Stops here so the non-empty path below cannot set the flag back to true.
                return;
            }

            prop = this.BindingEntity.GetType().GetProperty("IsOutputWorkDate");
            if (prop == null)
                return;
            // Flag first, then the date; an entity without WorkDate gets flag true with its old
            // WorkDate unchanged.
            prop.SetValue(this.BindingEntity, true, null);

            prop = this.BindingEntity.GetType().GetProperty("WorkDate");
            if (prop == null)
                return;
            prop.SetValue(this.BindingEntity, this.AccDate.IntDate, null);
        }

        /// <summary>
        /// AccDateの日付が変更された時発生します。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AccDate_DateChanged(object sender, EventArgs e)
        {
            // With no subscribers nothing is raised and no event data is built.
            if (DateChanged != null)
            {
                // Carries AccDate's date at the moment of the change, and the sender passed on is
                // this control rather than AccDate.
                DateChangedEventArgs args = new DateChangedEventArgs(this.AccDate.IntDate);
                DateChanged(this, args);
            }
        }
    }
}
