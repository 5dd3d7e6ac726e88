/*
 * Shows a stamp picker and copies the chosen StampMode to and from a bound entity's Stamp property
 * by reflection. IsPrintView decides which controls sit in the flow panel. For editing, the panel
 * holds the stamp combo box. For print view, it holds a disabled combo box with one fixed entry
 * and a label beside it. Binding always reads and writes StampComboBox, whether or not it is
 * currently in the panel.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.BaseFramework;
using TORMETO.Controls;

namespace TORMETO.Acc.UIParts.CondSetting
{
    /// <summary>
    /// スタンプセッティングを表します。
    /// </summary>
    [ToolboxBitmap(@"..\..\Image\ComponentBitmap\Cond.bmp")]
    public partial class AccStampSetting : UserControlBase, IAccDataBinding
    {
        /// <summary>
        /// Changed only through IsPrintView, whose setter rebuilds the panel.
        /// </summary>
        bool m_IsPrintView;

        [Description("コントロールのテキストを設定します。")]
        [DefaultValue(typeof(string), "スタンプ(&T)")]
        [Category("ACC")]
        public string ControlText
        {
            get { return Line.Text; }
            set { Line.Text = value; }
        }

        /// <summary>
        /// コントロールが表示されているプログラム番号を取得又は設定します。
        /// </summary>
        [Browsable(false)]
        public string ProgramName { get; set; }

        /// <summary>
        /// コンボボックスで選択されているスタンプを設定もしくは取得します。
        /// </summary>
        [DefaultValue(typeof(StampMode), "None")]
        [Description("コンボボックスで選択されているスタンプを設定します。")]
        [Category("ACC")]
        StampMode SelectStamp
        {
            // The selection lives only in StampComboBox; this private property just forwards to
            // it.
            get { return this.StampComboBox.SelectStamp; }
            set { this.StampComboBox.SelectStamp = value; }
        }

        /// <summary>
        /// 印刷時の表示にするかどうかを設定します。
        /// </summary>
        [Description("印刷時の表示にするかどうかを設定します。")]
        [DefaultValue(typeof(bool), "false")]
        [Category("ACC")]
        public bool IsPrintView
        {
            get { return m_IsPrintView; }
            set
            {
                m_IsPrintView = value;
                UpdateLayout();
            }
        }

        /// <summary>
        /// AccStampSettingクラスのコンストラクタ
        /// </summary>
        public AccStampSetting()
        {
            InitializeComponent();
            this.ProgramName = string.Empty;
            this.MessageCaption = string.Empty;

            // Starts with no stamp selected until data is bound.
            this.SelectStamp = StampMode.None;

            // Loads the stamp bitmaps into this instance's image list once, at construction.
            this.ImageList.Images.AddRange(ResourceManager.GetStampBitmapList().ToArray());

            // Selects the print-view combo box's single fixed entry so that its text is shown.
            this.ComboBoxPrintView.SelectedIndex = 0;
            // m_IsPrintView is still false here, so the panel starts with only the stamp combo
            // box.
            UpdateLayout();
        }

        /// <summary>
        /// コントロールの表示を更新します。
        /// </summary>
        private void UpdateLayout()
        {
            // Clear removes the children without disposing them. Their fields still hold them, so
            // they can be re-added each time the mode is toggled.
            this.FlowLayoutPanel.Controls.Clear();
            if (m_IsPrintView)
            {
                this.FlowLayoutPanel.Controls.Add(this.ComboBoxPrintView);
                this.FlowLayoutPanel.Controls.Add(this.LabelPrintView);
            }
            else
            {
                this.FlowLayoutPanel.Controls.Add(this.StampComboBox);
            }
        }

        #region IAccDataBindingメンバ

        [DefaultValue(typeof(object), "null")]
        [Browsable(false)]
        public object BindingEntity { get; set; }

        /// <summary>
        /// BindingEntityプロパティで設定したオブジェクトとAccStampSettingコントロールの間でデータバインドします。
        /// </summary>
        public void BindData(DataBindingDirection direction)
        {
            // Any other direction value does nothing.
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

        #region メッセージ表示用メンバ

        [Browsable(false)]
        public string MessageCaption { get; set; }

        #endregion

        #region データバインディング用メソッド

        /// <summary>
        /// バインディングエンティティのバインド対象プロパティを取得し、コントロールにバインドします。
        /// </summary>
        private void DataBindEntityToControl()
        {
            // BindingEntity must be set. If it has no Stamp property, the current selection is
            // left unchanged.
            PropertyInfo pinfo = this.BindingEntity.GetType().GetProperty("Stamp");
            if (pinfo == null)
            {
                // 取得出来ない場合は何もしない
                return;
            }

            // The property's value is unboxed as StampMode and handed to the combo box.
            this.SelectStamp = (StampMode)pinfo.GetValue(this.BindingEntity, null);
        }

        /// <summary>
        /// コントロールの受け持つ値を、バインディングエンティティのバインド対象プロパティにセットします。
        /// </summary>
        private void DataBindControlToEntity()
        {
            PropertyInfo pinfo = this.BindingEntity.GetType().GetProperty("Stamp");
            if (pinfo == null)
            {
                // 取得出来ない場合は何もしない
                return;
            }

            // The combo box's selection is written even while print view has removed it from the
            // panel.
            pinfo.SetValue(this.BindingEntity, this.SelectStamp, null);
        }
        #endregion
    }
}
