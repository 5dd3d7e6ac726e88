/*
 * Lets the user choose the print sort key (slip date, input date or slip number) and the direction
 * (oldest or newest date first), and maps both radio groups onto one SortOrderTypeFlags value on
 * the bound entity. OnCreateControl tags the items with flag values; loading splits the stored
 * flags into key and direction with bit masks, and saving ORs them back together. The entity's
 * ConditionData decides whether slip-number order is offered: in individual journal-number mode
 * that item is hidden and a stored slip-number key is shown as slip date. Choosing slip number
 * disables the direction group, and saving then adds Asc.
 */
using System;
using System.Windows.Forms;

using TORMETO.Controls;

namespace TORMETO.Acc.UIParts.CondSetting
{
    /// <summary>
    /// 印刷する並び順の設定を行うユーザ－コントロールです。
    /// </summary>
    [System.Drawing.ToolboxBitmap("..\\..\\Image\\ComponentBitmap\\Cond.bmp")]
    public partial class AccSortOrderSetting : UserControl, Acc.ClCommon.IAccDataBinding
    {
        #region データ参照

        /// <summary>
        /// The entity must expose SortOrderType, and for loading also ConditionData; both are found
        /// by name through reflection, and a null entity makes GetType throw
        /// NullReferenceException.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DefaultValueAttribute(typeof(object), "null")]
        public object BindingEntity { get; set; }

        public void BindData(TORMETO.Controls.DataBindingDirection direction)
        {
            // Only the two listed directions do anything; any other value returns without touching
            // controls or entity.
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
        /// AccSortOrderSettingクラスのインスタンスを初期化します。
        /// </summary>
        public AccSortOrderSetting()
        {
            // このメソッドはデザイナで必要です。
            InitializeComponent();
            this.ProgramName = string.Empty;
            this.MessageCaption = string.Empty;
        }

        /// <summary>
        /// ラジオボタンにタグを設定します。
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            
            // Tags are set after the base creation step; the masks in the binding methods rely on
            // these exact flag values.
            this.SetRadioButtonItemTag();
        }

        #endregion

        #region データバインド制御メソッド

        private void SetRadioButtonItemTag()
        {
            //多用ラジオボタン/並び順
            this.MultiRadioButtonOrderTarget.ItemList[0].Tag = Acc.BusinessEntity.SortOrderTypeFlags.JournalDate;
            this.MultiRadioButtonOrderTarget.ItemList[1].Tag = Acc.BusinessEntity.SortOrderTypeFlags.InpDate;
            // Indexes follow the designer's item order; index 2 is the slip-number item that
            // SetVisible hides in individual mode.
            this.MultiRadioButtonOrderTarget.ItemList[2].Tag = Acc.BusinessEntity.SortOrderTypeFlags.JournalNumber;
            //多用ラジオボタン/順番
            this.MultiRadioButtonOrderFrom.ItemList[0].Tag = Acc.BusinessEntity.SortOrderTypeFlags.Asc;
            this.MultiRadioButtonOrderFrom.ItemList[1].Tag = Acc.BusinessEntity.SortOrderTypeFlags.Desc;
        }

        /// <summary>
        /// エンティティからコントロールにデータをバインドします。
        /// </summary>
        private void DataBindEntityToControl()
        {
            System.Reflection.PropertyInfo prop;
            //取組データクラスの参照を取得
            prop = this.BindingEntity.GetType().GetProperty("ConditionData");
            if (prop == null)
                return;
            // A missing or null ConditionData ends loading before the sort order is read, so
            // neither radio group is updated.
            Acc.ClCommon.ConditionData cond = (Acc.ClCommon.ConditionData)prop.GetValue(this.BindingEntity, null);
            if (cond == null)
                return;

            // 個別仕訳モードの場合「仕訳番号順」は表示しない（FB3270）
            if (cond.Comp.JournalNumberMode == Acc.BusinessEntity.JournalNumberMode.Individual)
            {
                // Hides the third item; the first item then takes the text length of the direction
                // group's first item, and the else branch restores it from the second key item, so
                // switching modes in either direction leaves a consistent length.
                this.MultiRadioButtonOrderTarget.SetVisible(2, false);
                // 表示しない分ラベルの長さを調整
                this.MultiRadioButtonOrderTarget.ItemList[0].TextLength = this.MultiRadioButtonOrderFrom.ItemList[0].TextLength;
            }
            else
            {
                this.MultiRadioButtonOrderTarget.SetVisible(2, true);
                this.MultiRadioButtonOrderTarget.ItemList[0].TextLength = this.MultiRadioButtonOrderTarget.ItemList[1].TextLength;
            }
            //並び順の参照を取得
            prop = this.BindingEntity.GetType().GetProperty("SortOrderType");
            if (prop == null)
                return;
            // The stored value packs key and direction together; for JournalDate | Desc the masks
            // below yield JournalDate for the key group and Desc for the direction group.
            Acc.BusinessEntity.SortOrderTypeFlags sortOrder = (Acc.BusinessEntity.SortOrderTypeFlags)prop.GetValue(this.BindingEntity, null);
            // None means nothing was stored, so both selections stay as they are. Otherwise a
            // stored slip-number key in individual mode is shown as slip date, because its item is
            // hidden.
            if (sortOrder == Acc.BusinessEntity.SortOrderTypeFlags.None)
                return;

            // フラグの取り出し
            // 出力順と並び順を分ける
            Acc.BusinessEntity.SortOrderTypeFlags _typeFlag =
                sortOrder & ~(Acc.BusinessEntity.SortOrderTypeFlags.Asc | Acc.BusinessEntity.SortOrderTypeFlags.Desc);

            // 個別仕訳モードの場合は「仕訳番号順」は表示しない場所になっているので「伝票日付」へ変更（FB3270）
            if (cond.Comp.JournalNumberMode == Acc.BusinessEntity.JournalNumberMode.Individual
                && _typeFlag == Acc.BusinessEntity.SortOrderTypeFlags.JournalNumber)
                _typeFlag = Acc.BusinessEntity.SortOrderTypeFlags.JournalDate;

            //多用ラジオボタン/並び順
            this.MultiRadioButtonOrderTarget.SelectedValue = _typeFlag;
            //多用ラジオボタン/順番
            this.MultiRadioButtonOrderFrom.SelectedValue =
                sortOrder & ~(Acc.BusinessEntity.SortOrderTypeFlags.JournalDate |
                                Acc.BusinessEntity.SortOrderTypeFlags.InpDate |
                                Acc.BusinessEntity.SortOrderTypeFlags.JournalNumber);
        }

        /// <summary>
        /// コントロールからエンティティにデータをバインドします。
        /// </summary>
        private void DataBindControlToEntity()
        {
            System.Reflection.PropertyInfo prop;
            prop = this.BindingEntity.GetType().GetProperty("SortOrderType");
            if (prop == null)
                return;
            // Both groups need a selection even though the direction is ignored for slip number;
            // without one the entity is left unchanged.
            if (this.MultiRadioButtonOrderTarget.SelectedValue == null || this.MultiRadioButtonOrderFrom.SelectedValue == null)
                return;
            //型フラグの取得
            Acc.BusinessEntity.SortOrderTypeFlags sortOrderTypeFlag = (Acc.BusinessEntity.SortOrderTypeFlags)this.MultiRadioButtonOrderTarget.SelectedValue;
            //伝票番号の場合は常に昇順だが、ラジオコントロールはディセーブルになっている。
            if ((Acc.BusinessEntity.SortOrderTypeFlags)this.MultiRadioButtonOrderTarget.SelectedValue == Acc.BusinessEntity.SortOrderTypeFlags.JournalNumber)
                sortOrderTypeFlag |= Acc.BusinessEntity.SortOrderTypeFlags.Asc;
            else
                sortOrderTypeFlag |= (Acc.BusinessEntity.SortOrderTypeFlags)this.MultiRadioButtonOrderFrom.SelectedValue;
            // Example: key JournalNumber with Desc selected stores JournalNumber | Asc, while key
            // InpDate with Desc stores InpDate | Desc.
            prop.SetValue(this.BindingEntity, sortOrderTypeFlag, null);
        }

        #endregion

        #region プライベートメソッド

        /// <summary>
        /// 多用ラジオボタンでエリアが変更されたときに発生します。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MultiRadioButtonOrderTarget_SelectedValueChanged(object sender, EventArgs e)
        {
            // Disables the direction group whenever slip number is the key, matching the save
            // path, which then stores Asc whatever that group shows.
            this.MultiRadioButtonOrderFrom.Enabled =
                (Acc.BusinessEntity.SortOrderTypeFlags)(this.MultiRadioButtonOrderTarget.SelectedValue) != Acc.BusinessEntity.SortOrderTypeFlags.JournalNumber;
        }
        #endregion
    }
}
