/*
 * A WinForms user control for choosing a sort order. The user picks a sort key from two radio
 * items in one row and a direction from two radio items in a second row. Both choices are stored
 * as one combined SortOrderTypeFlags value in the SortOrderType property of the DealDataCondition
 * held by a bound ConditionEx. BindData sends each call to the entity-to-control or
 * control-to-entity method. OnCreateControl pairs each radio item with its flag before binding
 * uses the rows.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using TORMETO.BaseFramework;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.UIParts;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BusinessEntity;
using TORMETO.Acc;
using TORMETO.Controls;

namespace TORMETO.Acc.Client.Journal.AI40
{
    [ToolboxBitmap( "..\\..\\Image\\ComponentBitmap\\Cond.bmp" )]
    public class AI40SortOrderSetting : System.Windows.Forms.UserControl, IAccDataBinding
    {

        # region プロパティ

        /// <summary>
        /// Must hold a ConditionEx with a non-null DealDataCondition, because both binding methods
        /// cast and dereference it without checks.
        /// </summary>
        [ Browsable( false ), DefaultValue( typeof( object ), "null" )]
        public object BindingEntity
        {
            get;
            set;
        }

        public void BindData( DataBindingDirection direction )
        {
            // Any other direction value matches neither case, so nothing happens.
            switch( direction )
            {
                case DataBindingDirection.ControlToEntity:
                    DataBindControlToEntity();
                    break;

                case DataBindingDirection.EntityToControl:
                    DataBindEntityToControl();
                    break;
            }
        }

        [ Browsable( false )]
        public String MessageCaption
        {
            get;
            set;
        }

        [ Browsable( false )]
        public String ProgramName
        {
            get;
            set;
        }

        [ Category( "ACC" )]
        [ Description("コントロールのテキストを設定します。" ) ]
        [ DefaultValue( typeof( string ), "並び順(&S)" ) ]
        public string ControlText
        {
            // ControlText passes straight through to the header line, so setting it in the
            // designer changes the caption shown on Line.
            get { return Line.Text; }
            set { Line.Text = value; }
        }
        
        #endregion

        #region AI40SortOrderSetting()
        // ==========================================================================
        // FUNCTION: AI40SortOrderSetting
        // 【 機能説明 】
        //      パーツ文字UserControlの新しいインスタンスを初期化します。
        // 【 パラメータ説明 】
        //      なし
        // --------------------------------------------------------------------------
        // 【 返 り 値 】
        //      なし 
        // 【 限界値／制限事項 】
        //      なし
        // ==========================================================================	
        public AI40SortOrderSetting()
        {
            //
            // デザイナ サポートに必要です。
            //
            InitializeComponent();
            
            // Starts as empty strings, not null, so readers of these properties get a string even
            // when the host never sets them.
            this.ProgramName = String.Empty;
            this.MessageCaption = String.Empty;
        }
        #endregion

        #region OnCreateControl()

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // ラジオボタンのタグ属性設定
            this.SetRadioButtonItemTag();
            // Gives the direction row the same width as the key row so the two rows line up in the
            // flow panel.
            this.MultiRadioButtonOrderFrom.Width = this.MultiRadioButtonOrderTarget.Width;
        }

        #endregion

        #region SetRadioButtonItemTag()

        /// <summary>
        /// Indexes 0 and 1 follow the ItemList.Add order in InitializeComponent: 発生日 then 受入日, and
        /// 昇順 then 降順. Reordering those items without changing these lines would swap the meanings.
        /// </summary>
        private void SetRadioButtonItemTag()
        {
            this.MultiRadioButtonOrderTarget.ItemList[0].Tag = SortOrderTypeFlags.DealDate;
            this.MultiRadioButtonOrderTarget.ItemList[1].Tag = SortOrderTypeFlags.ImportDate;
            this.MultiRadioButtonOrderFrom.ItemList[0].Tag = SortOrderTypeFlags.Asc;
            this.MultiRadioButtonOrderFrom.ItemList[1].Tag = SortOrderTypeFlags.Desc;
        }

        #endregion

        #region Entity -> Controls

        /// <summary>
        /// Splits one combined flag value across the two rows by masking. For example, a stored
        /// value of DealDate|Desc with Asc|Desc removed leaves DealDate for the key row, and with
        /// DealDate|ImportDate removed leaves Desc for the direction row.
        /// </summary>
        private void DataBindEntityToControl()
        {
            BEDealDataCondition entity = ( BindingEntity as ConditionEx ).DealDataCondition;
            
            // プロパティのリフレクションを取得
            System.Reflection.PropertyInfo targetProperty = entity.GetType().GetProperty( "SortOrderType" );
            // The property is looked up by name at run time. If the entity type has no
            // SortOrderType property, binding does nothing.
            if( targetProperty == null )
            {
                return;
            }

            // プロパティのリフレクションからプロパティの値を取得
            SortOrderTypeFlags data = ( SortOrderTypeFlags )targetProperty.GetValue( entity, null );

            // 値の関連付け
            // 抽出条件 取引先.並び順
            this.MultiRadioButtonOrderTarget.SelectedValue = ( data & ~( SortOrderTypeFlags.Asc | SortOrderTypeFlags.Desc ) );
            // 抽出条件 取引先.並び順
            this.MultiRadioButtonOrderFrom.SelectedValue = ( data & ~( SortOrderTypeFlags.DealDate | SortOrderTypeFlags.ImportDate ) );
        }

        #endregion

        #region Controls -> Entity

        private void DataBindControlToEntity()
        {
            BEDealDataCondition entity = ( BindingEntity as ConditionEx ).DealDataCondition;

            // プロパティのリフレクションを取得
            System.Reflection.PropertyInfo targetProperty = entity.GetType().GetProperty( "SortOrderType" );
            if( targetProperty == null )
            {
                return;
            }

            // If either row has no selection, the method returns early and the entity keeps its
            // earlier SortOrderType.
            if( ( this.MultiRadioButtonOrderTarget.SelectedValue == null )
                || ( this.MultiRadioButtonOrderFrom.SelectedValue == null ) )
            {
                return;
            }

            // Combines the key and the direction with OR, so choosing ImportDate and Asc stores
            // ImportDate|Asc.
            SortOrderTypeFlags input = ( SortOrderTypeFlags )this.MultiRadioButtonOrderTarget.SelectedValue;
            input |= ( SortOrderTypeFlags )this.MultiRadioButtonOrderFrom.SelectedValue;

            // 値の関連付け
            targetProperty.SetValue( entity, input, null );
        }

        #endregion

        /// <summary>
        /// Designer container. Dispose releases it only when disposing is true and it was created.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TORMETO.Controls.TormetoLabeledLine Line;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanel;
        private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonOrderTarget;
        private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonOrderFrom;

        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Designer layout: Line is docked at the top. Below it a flow panel holds the key row and
        /// the direction row, and each row sets a flow break so the rows stack vertically.
        /// </summary>
        private void InitializeComponent()
        {
            this.Line = new TORMETO.Controls.TormetoLabeledLine();
            this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.MultiRadioButtonOrderTarget = new TORMETO.Controls.TormetoMultiRadioButton();
            this.MultiRadioButtonOrderFrom = new TORMETO.Controls.TormetoMultiRadioButton();
            this.FlowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // Line
            // 
            this.Line.Dock = System.Windows.Forms.DockStyle.Top;
            this.Line.ForeColor = System.Drawing.Color.Blue;
            this.Line.Location = new System.Drawing.Point(0, 0);
            this.Line.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Line.Name = "Line";
            this.Line.Size = new System.Drawing.Size(543, 23);
            this.Line.TabIndex = 0;
            this.Line.Text = "並び順(&S)";
            this.Line.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FlowLayoutPanel
            // 
            this.FlowLayoutPanel.AutoSize = true;
            this.FlowLayoutPanel.Controls.Add( this.MultiRadioButtonOrderTarget );
            this.FlowLayoutPanel.Controls.Add( this.MultiRadioButtonOrderFrom );
            this.FlowLayoutPanel.Location = new System.Drawing.Point( 8, 26 );
            this.FlowLayoutPanel.Margin = new System.Windows.Forms.Padding( 0, 1, 0, 0 );
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size = new System.Drawing.Size( 320, 45 );
            this.FlowLayoutPanel.TabIndex = 1;
            // 
            // MultiRadioButtonOrderTarget
            // 
            this.MultiRadioButtonOrderTarget.AutoTopMargin = false;
            this.MultiRadioButtonOrderTarget.BindingEntity = null;
            this.MultiRadioButtonOrderTarget.ClientProcess = null;
            this.FlowLayoutPanel.SetFlowBreak( this.MultiRadioButtonOrderTarget, true );
            this.MultiRadioButtonOrderTarget.ItemList.Add( new TORMETO.Controls.TormetoMultiRadioButton.Item( "0", "発生日", 12, "" ) );
            this.MultiRadioButtonOrderTarget.ItemList.Add( new TORMETO.Controls.TormetoMultiRadioButton.Item( "0", "受入日", 12, "" ) );
            this.MultiRadioButtonOrderTarget.Location = new System.Drawing.Point( 0, 0 );
            this.MultiRadioButtonOrderTarget.MaxLabelLength = 10;
            this.MultiRadioButtonOrderTarget.MaxTextLength = 30;
            this.MultiRadioButtonOrderTarget.Name = "MultiRadioButtonOrderTarget";
            this.MultiRadioButtonOrderTarget.Size = new System.Drawing.Size( 320, 23 );
            this.MultiRadioButtonOrderTarget.TabIndex = 1;
            this.MultiRadioButtonOrderTarget.TargetProperty = null;
            this.MultiRadioButtonOrderTarget.Text = "項目";
            this.MultiRadioButtonOrderTarget.XOffset = 2;
            // 
            // MultiRadioButtonOrderFrom
            // 
            this.MultiRadioButtonOrderFrom.AutoTopMargin = false;
            this.MultiRadioButtonOrderFrom.BindingEntity = null;
            this.MultiRadioButtonOrderFrom.ClientProcess = null;
            this.FlowLayoutPanel.SetFlowBreak( this.MultiRadioButtonOrderFrom, true );
            this.MultiRadioButtonOrderFrom.ItemList.Add( new TORMETO.Controls.TormetoMultiRadioButton.Item( "0", "昇順", 12, "" ) );
            this.MultiRadioButtonOrderFrom.ItemList.Add( new TORMETO.Controls.TormetoMultiRadioButton.Item( "0", "降順", 12, "" ) );
            this.MultiRadioButtonOrderFrom.Location = new System.Drawing.Point( 0, 22 );
            this.MultiRadioButtonOrderFrom.MaxLabelLength = 10;
            this.MultiRadioButtonOrderFrom.MaxTextLength = 30;
            this.MultiRadioButtonOrderFrom.Name = "MultiRadioButtonOrderFrom";
            this.MultiRadioButtonOrderFrom.Size = new System.Drawing.Size( 320, 23 );
            this.MultiRadioButtonOrderFrom.TabIndex = 2;
            this.MultiRadioButtonOrderFrom.TargetProperty = null;
            this.MultiRadioButtonOrderFrom.Text = "順番";
            this.MultiRadioButtonOrderFrom.XOffset = 2;
            // 
            // AI40SortOrderSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.FlowLayoutPanel );
            this.Controls.Add( this.Line );
            this.Margin = new System.Windows.Forms.Padding( 0 );
            this.Name = "AI40SortOrderSetting";
            this.Size = new System.Drawing.Size(543, 85);
            this.FlowLayoutPanel.ResumeLayout( false );
            this.ResumeLayout( false );

        }
    }
}
