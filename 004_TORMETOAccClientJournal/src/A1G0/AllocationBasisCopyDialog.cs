/*
 * Collects a code, name and kana index in three labeled text boxes and, when OK is pressed,
 * validates them and copies them into the BEAllocationBasis property. The typed values go into a
 * temporary entity first, so the property's entity is changed only after validation passes. On
 * failure the dialog stays open with focus on the offending box. The caller must assign
 * BEAllocationBasis before OK is pressed, since ClickOkButton writes into it.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.Controls;
using TORMETO.UITools;
using System.ComponentModel;
using System.Windows.Forms;

namespace TORMETO.Acc.Client.Journal.A1G0
{
    /// <summary>
    /// 配賦基準登録ダイアログクラスです。
    /// </summary>
    public class AllocationBasisCopyDialog : TormetoDialog
    {
        /// <summary>
        /// 配賦基準ビジネスエンティティを取得/設定します。
        /// </summary>
        public BEAllocationBasis BEAllocationBasis { get; set; }

        private IContainer components = null;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanel;
        /// <summary>
        /// Code box: MaxLength is 4, and both the half-width and full-width space are listed in
        /// DenyChars.
        /// </summary>
        private TormetoLabeledTextBox LabeledTextBoxCode;
        /// <summary>
        /// Name box: its KanaPartner is the Kana box below it.
        /// </summary>
        private TormetoLabeledTextBox LabeledTextBoxName;
        private TormetoLabeledTextBox LabeledTextBoxKana;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AllocationBasisCopyDialog()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// ＯＫボタン押下時処理を行います。
        /// </summary>
        protected override void ClickOkButton()
        {
            // 項目取得
            BEAllocationBasis be = new BEAllocationBasis();
            // Copying into a new entity keeps the caller's entity unchanged when validation fails.
            be.Code = this.LabeledTextBoxCode.Text;
            be.Name = this.LabeledTextBoxName.Text;
            be.Kana = this.LabeledTextBoxKana.Text;

            // 項目チェック
            if ( !ValidateAllocationBasis( be ) )
            {
                // Setting DialogResult back to None keeps the form from closing, so the user can
                // correct the input.
                this.DialogResult = DialogResult.None;
                return;
            }

            // ビジネスエンティティに反映
            BEAllocationBasis.Code = be.Code;
            BEAllocationBasis.Name = be.Name;
            BEAllocationBasis.Kana = be.Kana;

            // ＯＫボタン押下時の基本動作を行います。 
            base.ClickOkButton();
        }

        /// <summary>
        /// 配賦基準を検証します。
        /// </summary>
        /// <param name="allocationBasis">配賦基準ビジネスエンティティ</param>
        private bool ValidateAllocationBasis( BEAllocationBasis allocationBasis )
        {
            // Only the first missing required field is reported: Code is checked before Name, and
            // Kana is never required.
            bool ret = true;
            string msg = string.Empty;
            Control ctrl = null;

            // 必須チェック
            if ( string.IsNullOrEmpty( allocationBasis.Code ) )
            {
                msg = string.Format( "{0}を入力してください。", "コード" );
                ctrl = this.LabeledTextBoxCode;
                ret = false;
            }
            else if( string.IsNullOrEmpty( allocationBasis.Name ) )
            {
                msg = string.Format( "{0}を入力してください。", "配賦基準名" );
                ctrl = this.LabeledTextBoxName;
                ret = false;
            }

            // 必須チェックを通過した時
            if ( ret )
            {
                // These entity checks run only when both Code and Name are non-empty; they do not
                // change ret.
                BEAllocationBasis.ValidateCode( allocationBasis.Code, true, allocationBasis.Code );
                BEAllocationBasis.ValidateName( allocationBasis.Name, true, allocationBasis.Name );
                BEAllocationBasis.ValidateKana( allocationBasis.Kana, true, allocationBasis.Kana );
            }
            
            if ( !ret )
            {
                if ( !string.IsNullOrEmpty( msg ) )
                {
                    TormetoMessageBox.ShowExclamation( this, msg, this.Text );
                }

                // メッセージ表示してからフォーカスを移動
                if ( ctrl != null )
                {
                    ctrl.Focus();
                }
            }

            return ret;
        }

        /// <summary>
        /// 使用されているすべてのリソースを解放します。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true。 マネージ リソースを破棄しない場合は false。</param>
        protected override void Dispose( bool disposing )
        {
            // components is disposed only when disposing is true and it is not null.
            if ( disposing && ( this.components != null ) )
            {
                this.components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// 初期化
        /// </summary>
        private void InitializeComponent()
        {
            this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabeledTextBoxCode = new TormetoLabeledTextBox();
            this.LabeledTextBoxName = new TormetoLabeledTextBox();
            this.LabeledTextBoxKana = new TormetoLabeledTextBox();
            this.FlowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point( 222, 82 );
            this.ButtonOK.Text = "実行(F5)";
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point( 300, 82 );
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point( 300, 82 );
            // 
            // FlowLayoutPanel
            // 
            this.FlowLayoutPanel.AutoSize = true; //1単語あたりの文字数が増加するとき、レイアウトをキレイに表示させる
            this.FlowLayoutPanel.Controls.Add( this.LabeledTextBoxCode );
            this.FlowLayoutPanel.Controls.Add( this.LabeledTextBoxName );
            this.FlowLayoutPanel.Controls.Add( this.LabeledTextBoxKana );
            this.FlowLayoutPanel.Location = new System.Drawing.Point( 12, 12 );
            this.FlowLayoutPanel.Margin = new System.Windows.Forms.Padding( 3 );
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size = new System.Drawing.Size( 360, 58 ); 
            this.FlowLayoutPanel.TabIndex = 1;
            // 
            // LabeledTextBoxCode
            // 
            this.LabeledTextBoxCode.AllowTextFlags = TORMETO.Controls.AllowTextFlags.AlphabetChar;
            this.LabeledTextBoxCode.ClientProcess = null;
            this.LabeledTextBoxCode.DenyChars = new char[] { ' ', '　' };
            this.FlowLayoutPanel.SetFlowBreak( this.LabeledTextBoxCode, true );
            this.LabeledTextBoxCode.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.LabeledTextBoxCode.LabelText = "コード(&C)"; 
            this.LabeledTextBoxCode.Location = new System.Drawing.Point( 0, 0 );
            this.LabeledTextBoxCode.MaxLabelLength = 18;
            this.LabeledTextBoxCode.MaxLength = 4;
            this.LabeledTextBoxCode.MaxTextLength = 7;
            this.LabeledTextBoxCode.Name = "LabeledTextBoxCode";
            this.LabeledTextBoxCode.Size = new System.Drawing.Size( 150, 20 );
            this.LabeledTextBoxCode.TabIndex = 0;
            // 
            // LabeledTextBoxName
            // 
            this.LabeledTextBoxName.ClientProcess = null;
            this.FlowLayoutPanel.SetFlowBreak( this.LabeledTextBoxName, true );
            this.LabeledTextBoxName.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.LabeledTextBoxName.KanaPartner = this.LabeledTextBoxKana;
            this.LabeledTextBoxName.LabelText = "配賦基準名(&N)"; 
            this.LabeledTextBoxName.LimitLength = 40;
            this.LabeledTextBoxName.Location = new System.Drawing.Point( 0, 19 );
            this.LabeledTextBoxName.MaxLabelLength = 18;
            this.LabeledTextBoxName.MaxTextLength = 42;
            this.LabeledTextBoxName.Name = "LabeledTextBoxName";
            this.LabeledTextBoxName.Size = new System.Drawing.Size( 360, 20 );
            this.LabeledTextBoxName.TabIndex = 0;
            // 
            // LabeledTextBoxKana
            // 
            this.LabeledTextBoxKana.ClientProcess = null;
            this.LabeledTextBoxKana.FilterTextFlags = TORMETO.Controls.AllowTextFlags.AlphabetChar;
            this.FlowLayoutPanel.SetFlowBreak( this.LabeledTextBoxKana, true );
            this.LabeledTextBoxKana.ImeMode = System.Windows.Forms.ImeMode.KatakanaHalf;
            this.LabeledTextBoxKana.LabelText = "ｶﾅ索引(&K)"; 
            this.LabeledTextBoxKana.LimitLength = 5;
            this.LabeledTextBoxKana.Location = new System.Drawing.Point( 0, 38 );
            this.LabeledTextBoxKana.MaxLabelLength = 18;
            this.LabeledTextBoxKana.MaxTextLength = 7;
            this.LabeledTextBoxKana.Name = "LabeledTextBoxKana";
            this.LabeledTextBoxKana.Size = new System.Drawing.Size( 150, 20 );
            this.LabeledTextBoxKana.TabIndex = 1;
            // 
            // AllocationBasisCopyDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 384, 139 );
            this.Controls.Add( this.FlowLayoutPanel );
            this.HelpVisible = false;
            this.Name = "AllocationBasisCopyDialog";
            this.OkText = "実行";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "配賦基準の登録";
            this.Controls.SetChildIndex( this.FlowLayoutPanel, 0 );
            this.Controls.SetChildIndex( this.ButtonOK, 0 );
            this.Controls.SetChildIndex( this.ButtonCancel, 0 );
            this.Controls.SetChildIndex( this.ButtonHelp, 0 );
            this.FlowLayoutPanel.ResumeLayout( false );
            this.ResumeLayout( false );
            this.PerformLayout();

        }
    }

}
