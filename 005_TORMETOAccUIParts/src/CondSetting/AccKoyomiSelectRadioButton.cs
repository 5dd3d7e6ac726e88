/*
 * Lets the user choose between two calendar modes on radio buttons, with an optional check box for
 * showing 「1年」 as 「元年」, and copies both to and from an entity by reflection. The two radio items
 * are added when the control is created, not in the constructor. BindData maps the entity's
 * KoyomiModeSetting and DisplayGannen properties to the selection and the check box. A selection
 * change re-raises SelectedIndexChanged and enables the check box only while Wareki is chosen.
 */
using System;
using System.ComponentModel;
using TORMETO.Acc.ClCommon;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using System.Reflection;

namespace TORMETO.Acc.UIParts.CondSetting
{
    /// <summary>
    /// 暦の選択用ラジオボタンコントロールです
    /// </summary>
    [System.Drawing.ToolboxBitmap("..\\..\\Image\\ComponentBitmap\\Cond.bmp")]
    public partial class AccKoyomiSelectRadioButton : UserControlBase, IAccDataBinding
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AccKoyomiSelectRadioButton()
        {
            this.InitializeComponent();

            // 公開プロパティの初期化
            this.ProgramName = string.Empty;
            // Set here so both properties start equal to their DefaultValue attributes rather than
            // null.
            this.MessageCaption = string.Empty;
        }

        #region InitializeRadioButton
        /// <summary>
        /// コントロール作成時にラジオボタンを初期化します。
        /// </summary>
        protected override void OnCreateControl()
        {
            // Items are filled only once the control is created, so a BindData EntityToControl
            // call before then sets SelectedValue on an empty item list.
            base.OnCreateControl();

            // 情報設定
            this.InitializeRadioButton();
        }

        /// <summary>
        /// ラジオボタンの項目を設定します。
        /// </summary>
        private void InitializeRadioButton()
        {
            // データ初期化
            this.MultiRadioButtonKoyomi.ItemList.Clear();
            // Clearing first keeps a repeat call from doubling the list. The add order puts
            // Seireki at index 0 and Wareki at index 1, which are the indexes SelectedIndexChanged
            // reports.
            this.MultiRadioButtonKoyomi.ItemList.Add(
                new TormetoMultiRadioButton.Item(KoyomiMode.Seireki, "西暦"));
            this.MultiRadioButtonKoyomi.ItemList.Add(
                new TormetoMultiRadioButton.Item(KoyomiMode.Wareki, "和暦"));
        }

        /// <summary>
        /// 「元年」チェックボックスの表示状態を設定します
        /// </summary>
        /// <param name="visible">Trueで表示。</param>
        public void SetCheckBoxVIsible(bool visible)
        {
            // The designer starts the check box hidden, so it appears only after a call with true.
            this.CheckBoxUseGannen.Visible = visible;
        }

        #endregion

        #region IAccDataBinding Members
        /// <summary>
        /// データバインドを行う際のエンティティを指定します。
        /// </summary>
        [DefaultValue(null), Browsable(false)]
        public object BindingEntity { get; set; }

        /// <summary>
        /// BindingEntityプロパティに対して、
        /// ControlToEntityならコントロールの値をEntityに代入
        /// EntityToControlならEntityの値をコントロールに代入
        /// </summary>
        /// <param name="direction">データバインドの方向</param>
        public void BindData(DataBindingDirection direction)
        {
            // BindingEntity must be set first, because a null entity throws at its GetType call.
            // Any other direction value does nothing.
            switch (direction)
            {
                case DataBindingDirection.ControlToEntity: //コントロール→Entity
                    this.DataBindControlToEntity();

                    break;
                case DataBindingDirection.EntityToControl: //Entity→コントロール
                    this.DataBindEntityToControl();

                    break;
            }
        }

        /// <summary>
        /// メッセージ番号取得用のCaption
        /// </summary>
        [Browsable(false), DefaultValue("")]
        public string MessageCaption { get; set; }
        #endregion

        #region プロパティ
        /// <summary>
        /// ほかのデータバインドコントロールが参照するプロパティを指定します。
        /// </summary>
        [DefaultValue(""), Browsable(false)]
        public string ProgramName { get; set; }
        #endregion

        #region データバインド
        /// <summary>
        /// Entityからのデータバインドを行います。
        /// </summary>
        private void DataBindEntityToControl()
        {
            // KoyomiModeSetting must hold a KoyomiMode and DisplayGannen a bool, or the casts
            // throw. Without KoyomiModeSetting the method returns before DisplayGannen is read.
            PropertyInfo prop = this.BindingEntity.GetType().GetProperty("KoyomiModeSetting");
            if (prop == null) return;

            this.MultiRadioButtonKoyomi.SelectedValue = (KoyomiMode)prop.GetValue(this.BindingEntity, null);

            prop = null;
            prop = this.BindingEntity.GetType().GetProperty("DisplayGannen");
            if (prop == null) return;

            this.CheckBoxUseGannen.Checked = (bool)prop.GetValue(this.BindingEntity, null);
        }

        /// <summary>
        /// Entityへのデータバインドを行います。
        /// </summary>
        private void DataBindControlToEntity()
        {
            PropertyInfo prop = this.BindingEntity.GetType().GetProperty("KoyomiModeSetting");
            if (prop == null) return;

            // With no radio button selected, neither property is written, so DisplayGannen also
            // keeps its old value.
            if (this.MultiRadioButtonKoyomi.SelectedValue == null)
            {
                return;
            }

            prop.SetValue(this.BindingEntity, (KoyomiMode)this.MultiRadioButtonKoyomi.SelectedValue, null);

            prop = this.BindingEntity.GetType().GetProperty("DisplayGannen");
            if (prop == null) return;
            prop.SetValue(this.BindingEntity, this.CheckBoxUseGannen.Checked, null);
        }
        #endregion

        #region SelectedIndexChanged
        /// <summary>
        /// 選択されたアイテムのインデックスが変更されたときに発生します。 
        /// </summary>
        [System.ComponentModel.Category("ACC")]
        [System.ComponentModel.Description("選択されたアイテムのインデックスが変更されたときに発生します。 ")]
        public event EventHandler<AccMultiRadioButtonSelectedIndexChangedEventArgs> SelectedIndexChanged;

        /// <summary>
        /// ラジオボタンの状態が変更された場合イベントハンドラ
        /// </summary>
        private void MultiRadioButtonKoyomi_SelectedValueChanged(object sender, EventArgs e)
        {
            // Subscribers get the inner control's SelectedIndex and run before the check box state
            // is updated. After that, the check box is enabled only when SelectedValue equals
            // Wareki. A null selection compares unequal, so it disables the check box.
            if (SelectedIndexChanged != null)
            {
                AccMultiRadioButtonSelectedIndexChangedEventArgs args = new AccMultiRadioButtonSelectedIndexChangedEventArgs();
                args.SelectedIndex = this.MultiRadioButtonKoyomi.SelectedIndex;
                this.SelectedIndexChanged(this, args);
            }

            // 和暦が選択時、「元年」チェックボックスを有効にする
            this.CheckBoxUseGannen.Enabled = KoyomiMode.Wareki.Equals(this.MultiRadioButtonKoyomi.SelectedValue);
        }
        #endregion

    }
}
