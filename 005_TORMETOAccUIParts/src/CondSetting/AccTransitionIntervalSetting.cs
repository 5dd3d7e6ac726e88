/*
 * Shows a heading line and three radio buttons (monthly, quarterly, half-year), and copies the
 * choice to and from the "IntervalType" property of whatever object is put in BindingEntity. The
 * host sets BindingEntity and then calls BindData with a direction, and BindData hands off to one
 * of two private methods. Each of those looks the property up by reflection on every call and
 * returns quietly when the entity's type lacks it. The selected index serves as the IntervalType
 * number itself, so the item order in InitializeComponent must follow the enum's numbers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.UIParts.CondSetting
{
    [ToolboxBitmap(@"..\..\Image\ComponentBitmap\Cond.bmp")]
    public class AccTransitionIntervalSetting : BaseFramework.UserControlBase, ClCommon.IAccDataBinding
    {
        #region 公開プロパティ&メソッド

        #region 配置クラスで実装

        /// <summary>
        /// Holds any object, but only a property named "IntervalType" on its runtime type is used.
        /// It must be non-null before BindData runs, because its type is read first.
        /// </summary>
        private object m_BindingEntity = null;
        /// <summary>
        /// バインド対象のビジネスエンティティ
        /// </summary>
        [Browsable(false), DefaultValue(typeof(object), "null")]
        public object BindingEntity
        {
            get { return m_BindingEntity; }
            set { m_BindingEntity = value; }
        }

        #endregion

        #region IAccDataBinding メンバ

        /// <summary>
        /// コントロールとビジネスエンティティの値の同期
        /// </summary>
        /// <param name="direction"></param>
        public void BindData(Controls.DataBindingDirection direction)
        {
            // Any direction other than the two below falls through and does nothing.
            switch (direction)
            {
                case TORMETO.Controls.DataBindingDirection.ControlToEntity:
                    DataBindControlToEntity();
                    break;

                case TORMETO.Controls.DataBindingDirection.EntityToControl:
                    DataBindEntityToControl();
                    break;
            }
        }

        [Browsable(false)]
        public string MessageCaption { get; set; }

        #endregion

        #endregion

        #region 非公開フィールド

        /// <summary>
        /// 半期が有効であるかどうか
        /// </summary>
        bool m_HalfYearEnabled = true;
        #endregion

        #region コンストラクタ

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public AccTransitionIntervalSetting()
        {
            InitializeComponent();

            //定数初期化
            this.ProgramName = string.Empty;
            this.MessageCaption = string.Empty;
        }

        #endregion

        //-----------------------------------
        // プロパティ
        //-----------------------------------

        #region ControlText
        /// <summary>
        /// コントロールのテキストを設定します。
        /// </summary>
        [Category("ACC")]
        [Description("コントロールのテキストを設定します。")]
        [DefaultValue(typeof(String),"")]
        public string ControlText
        {
            get
            {
                // Reads and writes the caption of the heading line, so changing ControlText
                // replaces the designer's label text.
                return this.Line.Text;
            }

            set
            {
                this.Line.Text = value;
            }
        }

        #endregion

        #region HalfYearEnabled
        /// <summary>
        /// 「半期」を有効にするかどうかを設定します。
        /// </summary>
        [Category("ACC")]
        [DefaultValue(true)]
        [Description("「半期」を有効にするかどうかを設定します。")]
        public bool HalfYearEnabled
        {
            get { return this.m_HalfYearEnabled; }
            set
            {
                this.m_HalfYearEnabled = value;

                //半期が無効ならば、半期のRadioButtonも無効にする。
                this.MultiRadioButton.SetVisible(2, this.m_HalfYearEnabled);
                // Index 2 is the half-year item, the third added in InitializeComponent. It is
                // both hidden and disabled, so it can be neither seen nor picked. The setter
                // itself does not touch SelectedIndex.
                this.MultiRadioButton.SetEnabled(2, this.m_HalfYearEnabled);
            }
        }
        #endregion

        #region プロパティ(UserControlBaseで実装)

        /// <summary>
        /// 本体アプリケーションのサブシステム番号を設定します
        /// </summary>
        [Browsable(false)]
        public string ProgramName { get; set; }
        #endregion


        //-----------------------------------
        // エンティティからビューへ(直接型指定)
        //-----------------------------------

        /// <summary>
        /// コントロールにデータを反映
        /// </summary>
        private void DataBindEntityToControl()
        {

            // A fresh lookup is made on every call, so any entity type that has a property of this
            // name works without sharing an interface.
            System.Reflection.PropertyInfo entProperty = this.BindingEntity.GetType().GetProperty("IntervalType");
            //プロパティが存在しない場合は、何もしない。
            if (entProperty == null)
            {
                return;
            }

            //データを取得し、コントロールにセットする
            int interval = (int)entProperty.GetValue(this.BindingEntity, null);

            //半期が無効で、バインド元のデータが半期の場合
            if (!(this.HalfYearEnabled) && interval == (int)IntervalType.HalfYear)
            {
                //月度
                this.MultiRadioButton.SelectedIndex = (int)IntervalType.Monthly;
                // Example: with HalfYearEnabled false and the entity holding HalfYear, the control
                // shows Monthly. The entity keeps HalfYear until a later ControlToEntity writes
                // Monthly back.
                return;
            }

            // Otherwise the stored number is used as the index unchanged.
            this.MultiRadioButton.SelectedIndex = interval;
        }



        //-----------------------------------
        // ビューからエンティティ(直接型指定)
        //-----------------------------------

        /// <summary>
        /// エンティティにデータを反映
        /// </summary>
        private void DataBindControlToEntity()
        {
            //対象のプロパティを取得
            System.Reflection.PropertyInfo entProperty = this.BindingEntity.GetType().GetProperty("IntervalType");

            //プロパティが存在しない場合は、何もしない。
            if (entProperty == null)
            {
                return;
            }

            // The index is cast to IntervalType so the property receives the enum type it
            // declares.
            entProperty.SetValue(this.BindingEntity, (IntervalType)this.MultiRadioButton.SelectedIndex, null);

        }
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.Line = new Controls.TormetoLabeledLine();
            this.MultiRadioButton = new Controls.TormetoMultiRadioButton();
            this.FlowLayoutPanel = new Controls.TormetoFlowLayoutPanel();
            this.FlowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // Line
            // 
            this.Line.Dock = System.Windows.Forms.DockStyle.Top;
            this.Line.ForeColor = System.Drawing.Color.Blue;
            this.Line.Location = new System.Drawing.Point(0, 0);
            this.Line.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.Line.Name = "Line";
            this.Line.Size = new System.Drawing.Size(216, 20);
            this.Line.TabIndex = 0;
            this.Line.Text = "推移間隔(&I)";
            this.Line.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MultiRadioButton
            // 
            this.MultiRadioButton.AutoTopMargin = false;
            this.MultiRadioButton.BindingEntity = null;
            this.MultiRadioButton.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.MultiRadioButton.ItemList.Add(new Controls.TormetoMultiRadioButton.Item("0", "月度", 12, ""));
            this.MultiRadioButton.ItemList.Add(new Controls.TormetoMultiRadioButton.Item("0", "四半期", 12, ""));
            this.MultiRadioButton.ItemList.Add(new Controls.TormetoMultiRadioButton.Item("0", "半期", 0, ""));
            this.MultiRadioButton.Location = new System.Drawing.Point(0, 0);
            this.MultiRadioButton.MaxLabelLength = 0;
            this.MultiRadioButton.Name = "MultiRadioButton";
            this.MultiRadioButton.RightBackColor = System.Drawing.SystemColors.Control;
            this.MultiRadioButton.Size = new System.Drawing.Size(210, 20);
            this.MultiRadioButton.TabIndex = 0;
            this.MultiRadioButton.TargetProperty = null;
            this.MultiRadioButton.Text = "tormetoMultiRadioButton1";
            // 
            // FlowLayoutPanel
            // 
            this.FlowLayoutPanel.AutoSize = true;
            this.FlowLayoutPanel.Controls.Add(this.MultiRadioButton);
            this.FlowLayoutPanel.Location = new System.Drawing.Point(6, 21);
            this.FlowLayoutPanel.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size = new System.Drawing.Size(210, 20);
            this.FlowLayoutPanel.TabIndex = 1;
            // 
            // AccTransitionIntervalSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.FlowLayoutPanel);
            this.Controls.Add(this.Line);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "AccTransitionIntervalSetting";
            this.Size = new System.Drawing.Size(216, 50);
            this.FlowLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private Controls.TormetoLabeledLine Line;
        /// <summary>
        /// Holds the three interval items; its SelectedIndex is the value exchanged with the
        /// entity.
        /// </summary>
        private Controls.TormetoMultiRadioButton MultiRadioButton;
        private Controls.TormetoFlowLayoutPanel FlowLayoutPanel;
    }
}
