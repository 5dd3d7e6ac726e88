/*
 * Lets the user pick a ledger output order, by balance or by code, and moves that choice to and
 * from a bound business entity. OnCreateControl tags the two radio items with DisplayOrderType
 * values, and BindData then reads or writes the entity's DisplayOrderType property by reflection,
 * so any entity type exposing a property of that name can be bound. The event data class declared
 * first carries whether the current term is meant.
 */
using System;
using System.Windows.Forms;

using TORMETO.Controls;

namespace TORMETO.Acc.UIParts.CondSetting
{
    /// <summary>
    /// SelectedTermTypeChangedEventHandlerイベントのデータを提供します。
    /// </summary>
    public class SelectedTermTypeChangedEventArgs : EventArgs
    {
        /// <summary>
        /// 当期かどうかを示す値を取得します。
        /// </summary>
        public bool IsCurrentTerm
        {
            get;
            // Only code in this assembly can set the value; handlers outside it can only read it.
            internal set;
        }
    }

    /// <summary>
    /// 帳簿を出力する並び順の設定ができるユーザーコントロールです。
    /// </summary>
    [System.Drawing.ToolboxBitmap("..\\..\\Image\\ComponentBitmap\\Cond.bmp")]
    public partial class AccDisplayOrderSetting : UserControl, Acc.ClCommon.IAccDataBinding
    {
        #region データ参照

        /// <summary>
        /// Kept as a plain object because binding finds the property by name through reflection; it
        /// must be set before BindData, since a null entity makes GetType throw
        /// NullReferenceException.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DefaultValueAttribute(typeof(object), "null")]
        public object BindingEntity { get; set; }

        public void BindData(TORMETO.Controls.DataBindingDirection direction)
        {
            // Direction values other than the two cases below are ignored and change nothing.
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

        /// <summary>
        /// プログラム名を取得または設定します。
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public string ProgramName { get; set; }

        #endregion

        #region 初期化・終了処理

        /// <summary>
        /// AccDisplayOrderSettingクラスのインスタンスを初期化します。
        /// </summary>
        public AccDisplayOrderSetting()
        {
            // このメソッドはデザイナで必要です。
            InitializeComponent();
            // Starts both strings empty so readers never get null.
            this.ProgramName = string.Empty;
            this.MessageCaption = string.Empty;            
        }

        /// <summary>ラジオボタンにタグを設定します。</summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Tags are assigned only once the control is created, after the base handling, so
            // binding earlier finds the items without these values.
            this.SetRadioButtonItemTag();
        }

        #endregion

        #region データバインド制御メソッド

        private void SetRadioButtonItemTag()
        {
            //多用ラジオボタン/並び順
            this.MultiRadioButtonOrderTarget.ItemList[0].Tag = Acc.BusinessEntity.DisplayOrderType.Zan;
            // Indexes 0 and 1 follow the order in which the designer adds the items, balance order
            // first and code order second.
            this.MultiRadioButtonOrderTarget.ItemList[1].Tag = Acc.BusinessEntity.DisplayOrderType.Code;
        }

        /// <summary>
        /// エンティティからコントロールにデータをバインドします。
        /// </summary>
        private void DataBindEntityToControl()
        {
            System.Reflection.PropertyInfo prop;

            // An entity without a DisplayOrderType property is skipped silently and the current
            // selection stays; a property of another type makes the cast below throw
            // InvalidCastException.
            prop = this.BindingEntity.GetType().GetProperty("DisplayOrderType");
            if (prop == null)
                return;
            //多用ラジオボタン/並び順
            this.MultiRadioButtonOrderTarget.SelectedValue = (Acc.BusinessEntity.DisplayOrderType)prop.GetValue(this.BindingEntity, null);
        }

        /// <summary>
        /// コントロールからエンティティにデータをバインドします。
        /// </summary>
        private void DataBindControlToEntity()
        {
            System.Reflection.PropertyInfo prop;

            prop = this.BindingEntity.GetType().GetProperty("DisplayOrderType");
            if (prop == null)
                return;
            // With no item selected the entity keeps its existing value instead of being
            // overwritten.
            if (this.MultiRadioButtonOrderTarget.SelectedValue == null)
                return;
            //多用ラジオボタン/並び順
            prop.SetValue(this.BindingEntity, (Acc.BusinessEntity.DisplayOrderType)this.MultiRadioButtonOrderTarget.SelectedValue, null);
        }

        #endregion
    }
}
