/*
 * Lets the user pick label entries from a checkable combo box and type a note, and moves that
 * choice between the control and a bound entity by reflection. BindData with EntityToControl reads
 * the entity's ConditionData and LabelSetting properties, builds one combo item per label in
 * ConditionData.LabelList and checks those whose Id is in LabelSetting.IdList. BindData with
 * ControlToEntity and the LabelSettingChanged event both read the control's state through
 * RetrieveCondition. m_ConditionData is set only during entity-to-control binding, so
 * BindingEntity must be assigned before BindData is called.
 */
namespace TORMETO.Acc.UIParts.CondSetting
{
    using TORMETO.Acc.BusinessEntity;
    using TORMETO.Acc.ClCommon;
    using TORMETO.BaseFramework;
    using TORMETO.Controls;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;

    /// <summary>
    /// フセン絞込み設定コントロールを表すクラスです。
    /// </summary>
    [ToolboxBitmap(@"..\..\Image\ComponentBitmap\Cond.bmp")]
    public partial class AccLabelSetting : UserControlBase, IAccDataBinding
    {
        /// <summary>
        /// 条件データを保持します。
        /// </summary>
        private ConditionData m_ConditionData;

        /// <summary>
        /// ラベルの長さの最大値を取得・設定します。
        /// </summary>
        private int m_MaxLabelLength = 12;

        /// <summary>
        /// フセン絞込み設定の状態が変わったときに発生します。
        /// </summary>
        [Category("TORMETO")]
        [Browsable(true)]
        [Description("フセンの条件が変更されたときに発生します。")]
        public event EventHandler<LabelSettingChangedEventArgs> LabelSettingChanged;

        /// <summary>
        /// バインドするデータを取得・設定します。
        /// </summary>
        [DefaultValue(typeof(object), "null")]
        [Browsable(false)]
        public object BindingEntity { get; set; }

        /// <summary>
        /// 指定した方向へのデータのバインディングを強制的に実行するメソッドです。
        /// </summary>
        /// <param name="direction">データのバインディング方向を指定します。</param>
        public void BindData(DataBindingDirection direction)
        {
            // Any other direction value is ignored and nothing is bound.
            switch (direction)
            {
                case DataBindingDirection.ControlToEntity:
                    this.DataBindControlToEntity();
                    break;

                case DataBindingDirection.EntityToControl:
                    this.DataBindEntityToControl();
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// メッセージキャプションを取得・設定します。
        /// </summary>
        [Browsable(false)]
        public string MessageCaption { get; set; }

        /// <summary>
        /// フセン絞込み設定コントロールの新しいインスタンスを初期化します。
        /// </summary>
        public AccLabelSetting()
        {
            // InitializeComponent must run first, because the ControlText and MaxLabelLength
            // setters write to the child controls it creates.
            this.InitializeComponent();
            this.ProgramName = string.Empty;
            this.MessageCaption = string.Empty;
        }

        /// <summary>
        /// コントロールのテキストを取得・設定します。
        /// </summary>
        [Category("ACC")]
        [DefaultValue(typeof(string), "フセン(&L)")]
        [Description("コントロールのテキストを設定します。")]
        public string ControlText
        {
            get { return this.Line.Text; }
            set { this.Line.Text = value; }
        }

        /// <summary>
        /// ラベル幅を取得・設定します。
        /// </summary>
        [Category("ACC")]
        [Description("ラベル幅を設定します。")]
        [DefaultValue(typeof(int), "12")]
        public int MaxLabelLength
        {
            get { return this.m_MaxLabelLength; }
            set
            {
                // The field backs the getter, and the value is pushed to both child controls so
                // their label widths stay the same.
                this.m_MaxLabelLength = value;
                this.LabeledTextBox.MaxLabelLength = this.m_MaxLabelLength;
                this.LabeledFusenComboBox.MaxLabelLength = this.m_MaxLabelLength;
            }
        }

        /// <summary>
        /// プログラム名を取得・設定します。
        /// </summary>
        [Browsable(false)]
        public string ProgramName { get; set; }

        /// <summary>
        /// このコントロールにバインドしている業務データをコントロールにセットします。
        /// </summary>
        private void DataBindEntityToControl()
        {
            // Properties are looked up by name, so any entity type with public ConditionData and
            // LabelSetting properties works. A missing property or a value of another type returns
            // silently and leaves the combo box and text unchanged.
            var conditionDataPi = this.BindingEntity.GetType().GetProperty("ConditionData");
            if (conditionDataPi == null)
            {
                return;
            }
            // If the property exists but holds null or another type, m_ConditionData becomes null.
            // It keeps its previous value only when the property is missing.
            this.m_ConditionData = conditionDataPi.GetValue(this.BindingEntity, null) as ConditionData;
            if (this.m_ConditionData == null)
            {
                return;
            }
            var labelSettingPi = this.BindingEntity.GetType().GetProperty("LabelSetting");
            if (labelSettingPi == null)
            {
                return;
            }
            var labelSetting = labelSettingPi.GetValue(this.BindingEntity, null) as LabelSetting;
            if (labelSetting == null)
            {
                return;
            }

            // Clearing first makes a repeated bind replace the item list rather than append to it.
            this.LabeledFusenComboBox.Items.Clear();
            this.LabeledFusenComboBox.Items.AddRange(this.CreateComboBoxItems(labelSetting.IdList));
            // Both flags are reset, then at most one is set. For example, IncludeNoLabel true with
            // IdList {3} checks the no-label item and the item with Id 3. IncludeNoLabel false
            // with an empty IdList checks the no-specified item instead.
            this.LabeledFusenComboBox.NoFusenItemChecked = false;
            this.LabeledFusenComboBox.NoSpecifiedItemChecked = false;
            if (labelSetting.IncludeNoLabel)
            {
                this.LabeledFusenComboBox.NoFusenItemChecked = true;
            }
            else if (labelSetting.IdList.Count == 0)
            {
                this.LabeledFusenComboBox.NoSpecifiedItemChecked = true;
            }
            this.LabeledFusenComboBox.UpdateItemsLayout();

            // Assigning Text can raise TextChanged, which is wired to OnLabelSettingChanged, so
            // listeners may be notified while binding.
            this.LabeledTextBox.Text = labelSetting.Text;
        }

        /// <summary>
        /// コンボボックスに表示するアイテムを作成します。
        /// </summary>
        /// <param name="selectedIdList">選択状態にするラベルIDのリスト。</param>
        /// <returns>コンボボックスに表示するアイテムを返します。</returns>
        private List<FusenComboBoxItem> CreateComboBoxItems(List<int> selectedIdList)
        {
            var items = new List<FusenComboBoxItem>();
            // Items follow the order of LabelList. Tag keeps the BELabel so that RetrieveCondition
            // can map checked items back to their IDs. IDs in selectedIdList that match no label
            // are simply ignored.
            foreach (var beLabel in this.m_ConditionData.LabelList)
            {
                var item = new FusenComboBoxItem(beLabel.Name, beLabel.Color);
                item.Tag = beLabel;
                if (selectedIdList.Exists(id => id == beLabel.Id))
                {
                    item.Checked = true;
                }
                items.Add(item);
            }

            return items;
        }


        /// <summary>
        /// コントロールの内容をこのコントロールにバインドしている業務データにセットします。
        /// </summary>
        private void DataBindControlToEntity()
        {
            // Entityのプロパティを取得する。
            var brPI = this.BindingEntity.GetType().GetProperty("LabelSetting");
            // Only the LabelSetting property is needed here. The existing object is filled in
            // place rather than replaced.
            if (brPI == null)
            {
                return;
            }
            var labelSetting = brPI.GetValue(this.BindingEntity, null) as LabelSetting;
            if (labelSetting == null)
            {
                return;
            }

            this.RetrieveCondition(labelSetting);
        }

        /// <summary>
        /// フセン区分コンボボックスの選択内容が変更確定した時の処理をします。
        /// </summary>
        /// <param name="sender">イベントの発生源を格納するオブジェクトを返します。</param>
        /// <param name="e">イベントに関するデータを格納するオブジェクトを返します。</param> 
        private void LabeledFusenComboBox_SelectionChangeCommited(object sender, System.EventArgs e)
        {
            this.OnLabelSettingChanged();
        }

        /// <summary>
        /// 注意書きテキストボックスのテキストが変更された時の処理をします。
        /// </summary>
        /// <param name="sender">イベントの発生源を格納するオブジェクトを返します。</param>
        /// <param name="e">イベントに関するデータを格納するオブジェクトを返します。</param> 
        private void LabeledTextBox_TextChanged(object sender, System.EventArgs e)
        {
            this.OnLabelSettingChanged();
        }

        /// <summary>
        /// <see cref="LabelSettingChanged"/>イベントを発生させます。
        /// </summary>
        private void OnLabelSettingChanged()
        {
            // Copying the delegate to a local before the null check keeps it from changing between
            // the check and the call.
            var handler = this.LabelSettingChanged;
            if (handler != null)
            {
                // Each event gets a new LabelSetting, so listeners receive a snapshot and not the
                // bound entity's object.
                var e = new LabelSettingChangedEventArgs()
                {
                    LabelSetting = new LabelSetting()
                };
                this.RetrieveCondition(e.LabelSetting);
                handler(this, e);
            }
        }

        /// <summary>
        /// このコントロールで指定している条件を<see cref="LabelSetting"/>オブジェクトに設定します。
        /// </summary>
        /// <param name="labelSetting">フセン絞込み設定を指定します。</param>
        private void RetrieveCondition(LabelSetting labelSetting)
        {
            // After Clear, this method only adds IDs and sets IncludeNoLabel to true, never to
            // false, so it depends on Clear for every other field.
            labelSetting.Clear();

            // When the no-specified item is checked, IdList and IncludeNoLabel are left as
            // cleared, which is the reverse of the mapping in DataBindEntityToControl. Text is
            // still copied in that case.
            if (!this.LabeledFusenComboBox.NoSpecifiedItemChecked)
            {
                var items = this.LabeledFusenComboBox.CheckedItems;
                foreach (var item in items)
                {
                    // Checked items whose Tag is not a BELabel add no ID.
                    var beLabel = item.Tag as BELabel;
                    if (beLabel != null)
                    {
                        labelSetting.IdList.Add(beLabel.Id);
                    }
                }

                if (this.LabeledFusenComboBox.NoFusenItemChecked)
                {
                    labelSetting.IncludeNoLabel = true;
                }
            }

            labelSetting.Text = this.LabeledTextBox.Text;
        }
    }
}
