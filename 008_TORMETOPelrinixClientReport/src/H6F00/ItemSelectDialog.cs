/*
 * A WinForms dialog for choosing which of four output items to include, backed by the condition
 * object held by the report controller. The constructor keeps the controller, and on Load the
 * checked list is rebuilt with four keyed items whose check states are then set from the
 * condition's flags. Clicking OK runs the base OK handling and then writes each item's check state
 * back into the same flags. The shown code writes the flags only through the OK override, so
 * closing any other way leaves them as they were.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.ListBox;

namespace TORMETO.Pelrinix.Client.Report.H6F00
{
    /// <summary>
    ///     出力項目選択画面
    /// </summary>
    public class ItemSelectDialog : PelrinixItemSelectDialog
    {
        #region フィールド
        /// <summary>
        ///     操作制御
        /// </summary>
        private readonly ReportController m_Controller;
        #endregion // フィールド

        #region プロパティ
        /// <summary>
        ///     抽出条件
        /// </summary>
        private BEH6F00Condition Condition { get { return m_Controller.CurrentCondition; } }
        #endregion // プロパティ

        #region コンストラクタ
        /// <summary>
        ///     コンストラクタ
        /// </summary>
        /// <param name="controller">操作制御</param>
        public ItemSelectDialog( ReportController controller )
        {
            // The controller is stored after the designer setup, so the condition is first read in
            // the Load handler and not here.
            InitializeComponent();

            // クラス変数保存
            this.m_Controller = controller;
        }
        #endregion // コンストラクタ


        #region イベントハンドラ
        /// <summary>
        ///     画面ロードイベント
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベントパラメータ</param>
        private void ItemSelectDialog_Load( object sender, System.EventArgs e )
        {
            // 初期化処理
            Initialize();

            // 画面反映処理
            UpdateItems();
        }
        #endregion // イベントハンドラ

        #region 出力項目生成/取得
        /// <summary>
        ///     初期化処理
        /// </summary>
        private void Initialize()
        {
            // Clearing first keeps items from being added twice if Load runs more than once.
            this.pelrinixCheckedListBox1.Items.Clear();

            this.pelrinixCheckedListBox1.AddRangeListBoxItems( CreateOutputItems() );
        }

        /// <summary>
        ///     出力項目生成
        /// </summary>
        /// <returns>出力項目</returns>
        private static IEnumerable<PelrinixListBoxItem> CreateOutputItems()
        {
            // The first string of each item is its key. UpdateItems and RetrieveOutputItems look
            // items up by the same literal keys, so renaming one here means changing it in both
            // places.
            return new List<PelrinixListBoxItem>
            {
                new PelrinixListBoxItem( "UriageKingaku", "売上額" ),
                new PelrinixListBoxItem( "Tesuryo", "手数料" ),
                new PelrinixListBoxItem( "Syohizei", "手数料消費税" ),
                new PelrinixListBoxItem( "KessaiTekiyo", "決済摘要" ),
            };
        }

        /// <summary>
        ///     画面反映処理
        /// </summary>
        private void UpdateItems()
        {
            // Each item's check state comes from its condition flag; for example, IsOutputFee true
            // leaves "Tesuryo" checked.
            UpdateItem( "UriageKingaku", this.Condition.IsOutputUriagegaku, true );
            UpdateItem( "Tesuryo", this.Condition.IsOutputFee, true );
            UpdateItem( "Syohizei", this.Condition.IsOutputZeigaku, true );
            UpdateItem( "KessaiTekiyo", this.Condition.IsOutputTekiyo, true );
        }
        #endregion // 出力項目生成/取得

        #region OKボタンクリック動作
        /// <summary>
        ///     OKボタンクリック動作
        /// </summary>
        protected override void ClickOkButton()
        {
            // The base OK handling runs before the flags are read, so the write-back follows it.
            base.ClickOkButton();

            this.RetrieveOutputItems();
        }

        /// <summary>
        ///     出力項目保存処理
        /// </summary>
        private void RetrieveOutputItems()
        {
            // Condition is a property of the controller's current condition that the compiler lets
            // us assign to, so these writes change the shared condition object in place.
            this.Condition.IsOutputUriagegaku = GetItemChecked( "UriageKingaku" );
            this.Condition.IsOutputFee = GetItemChecked( "Tesuryo" );
            this.Condition.IsOutputZeigaku = GetItemChecked( "Syohizei" );
            this.Condition.IsOutputTekiyo = GetItemChecked( "KessaiTekiyo" );
        }
        #endregion // OKボタンクリック動作

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false</param>
        protected override void Dispose( bool disposing )
        {
            // The components container may be null, because the designer code shown never creates
            // it.
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tormetoGroupBox.SuspendLayout();
            this.SuspendLayout();

            // tormetoGroupBox
            this.tormetoGroupBox.Size = new System.Drawing.Size( 254, 94 );
            this.tormetoGroupBox.Text = "出力項目(&A)";

            // pelrinixCheckedListBox1
            this.pelrinixCheckedListBox1.MaxItemCount = 4;
            this.pelrinixCheckedListBox1.Size = new System.Drawing.Size( 230, 68 );

            // ButtonOK
            this.ButtonOK.Location = new System.Drawing.Point( 38, 118 );

            // ButtonCancel
            this.ButtonCancel.Location = new System.Drawing.Point( 116, 118 );

            // ButtonHelp
            this.ButtonHelp.Location = new System.Drawing.Point( 194, 118 );

            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 278, 152 );
            this.Name = "ItemSelectDialog";
            this.Text = "出力項目の選択";
            this.Load += new System.EventHandler( this.ItemSelectDialog_Load );
            this.tormetoGroupBox.ResumeLayout( false );
            this.ResumeLayout( false );
        }

        private IContainer components;
        #endregion
    }
}
