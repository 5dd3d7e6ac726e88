/*
 * Shows the convenience-report options dialog and copies values both ways between the report
 * controller's delivery condition and the form's controls. On load, UpdateItems fills the
 * inherited multi-check box, number boxes and font combo from m_Controller.DeliveryCondition
 * before the base load runs. It also enables the account-number, phone-number and billing-code
 * checks and the font combo only when the controller's selected report is Conveni. When OK is
 * clicked, the base handling runs first and then SetOutputItemValue writes the control values back
 * into that condition. The form adds a copies number box whose focus shows a test-print status
 * note.
 */
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.PelrinixNumberBox;
using System;
using System.Windows.Forms;

namespace TORMETO.Pelrinix.Client.Report.H4400
{
    /// <summary>
    /// 便利帳票オプションの開き口ダイアログ
    /// </summary>
    internal class ConvenienceDialogEx : PelrinixConvenienceDialog
    {
        //-- フィールド ------------------------------
        // コンポーネントコントローラ
        private readonly ReportController m_Controller;

		//-------------------------------------------
		/// <summary>	コンストラクタ </summary>
		/// <param name="controller">コンポーネントコントローラ</param>
		//-------------------------------------------
		public ConvenienceDialogEx(
            ReportController controller
            ) : base()
        {
            // デザイナーで初期化されたコンポーネントを初期化
            InitializeComponent();
            // コントローラーをセット
            m_Controller = controller;
		}

        //-------------------------------------------
        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="e">イベント引数</param>
        //-------------------------------------------
        protected override void OnLoad(EventArgs e)
        {
            // 出力条件一覧項目を更新
            this.UpdateItems();

            // 継承先のOnLoadを実行
            base.OnLoad(e);
        }

        //-------------------------------------------
        /// <summary>
        /// [OK]ボタンクリック時
        /// </summary>
        //-------------------------------------------
        override protected void ClickOkButton()
        {
            base.ClickOkButton();

            // Runs after the base OK handling and writes the control values into whatever
            // m_Controller.DeliveryCondition returns at this moment.
            this.SetOutputItemValue(m_Controller.DeliveryCondition);
        }

        //-------------------------------------------
        /// <summary>
        /// 出力条件一覧項目の更新
        /// </summary>
        //-------------------------------------------
        private void UpdateItems()
        {
            // Called from OnLoad before base.OnLoad, so a null condition throws here and the base
            // load never runs.
            this.UpdateItemCollection(
                        m_Controller.DeliveryCondition  // 各帳票固有の設定
                    );
        }

        //-------------------------------------------
        /// <summary>
        /// 出力条件一覧項目の設定
        /// </summary>
        /// <param name="targetCondition">帳票別の条件指示</param>
        //-------------------------------------------
        private void UpdateItemCollection(BEDeliveryCondition targetCondition)
        {
            // ※必須：条件指定は必要
            if (targetCondition == null)
            {
                // Loading without a condition is an error here, unlike SetOutputItemValue, which
                // quietly skips a null condition.
                throw new TormetoArgumentException("帳票の条件指示がnullです。");
            }

            // ***************************************
            // 選択中帳票によって有効/無効を切り替え
            // ***************************************
            this.pelrinixMultiCheckBox1.SetEnabled(0, m_Controller.SelectedConveni == ReportController.IsConveni.Conveni);   // 口座番号表示
            // Check indices 0, 3 and 4 are account number, phone number and billing code. They are
            // only disabled, so their values below are still set from the condition and read back
            // on OK.
            this.pelrinixMultiCheckBox1.SetEnabled(3, m_Controller.SelectedConveni == ReportController.IsConveni.Conveni);   // 電話番号表示
            // The font combo follows the same rule. Its SelectedIndex is set straight from the
            // ClientFontSize enum value, so enum value 2 selects the third item, and the enum
            // order must match the item order.
            this.ComboBoxFont.Enabled = m_Controller.SelectedConveni == ReportController.IsConveni.Conveni;
            this.pelrinixMultiCheckBox1.SetEnabled(4, m_Controller.SelectedConveni == ReportController.IsConveni.Conveni);   // 請求先代号表示
            // ***************************************

            // *******
            // 値設定
            // *******
            // 口座番号表示
            this.pelrinixMultiCheckBox1.SetSelected(0, targetCondition.KozaNoRight);
            // 各括弧表示
            this.pelrinixMultiCheckBox1.SetSelected(1, targetCondition.IsDenpyoNo);
            // 住所印字
            this.pelrinixMultiCheckBox1.SetSelected(2, targetCondition.IsJyusyo);
            // 電話番号印字
            this.pelrinixMultiCheckBox1.SetSelected(3, targetCondition.IsTel);
            // 請求先代号印字
            this.pelrinixMultiCheckBox1.SetSelected(4, targetCondition.MarkDaiGo);
            // お客様郵便バーコード幅微調整
            this.LabeledNumberBoxModuleWidthControl.NumberText = ((int)targetCondition.AdjustModuleWidth).ToString();
            // ラベル印字修正値
            this.LabeledNumberBoxModuleWidth.NumberText = targetCondition.ModuleWidth.ToString();
            // フォントサイズ
            this.ComboBoxFont.SelectedIndex = (short)targetCondition.ClientFontSize;
            // 出力部数
            this.LabeledNumberBoxNumber.NumberText = targetCondition.OutputCount.ToString();
        }


        //-------------------------------------------
        /// <summary>
        /// 出力条件一覧項目の値取得
        /// </summary>
        /// <param name="itemCondition">便利帳票印刷条件設定データ（帳票別）</param>
        //-------------------------------------------
        private void SetOutputItemValue(BEDeliveryCondition itemCondition)
		{
			// Reads each control back with plain casts and int.Parse/short.Parse, so number box
			// text must be a plain integer, and text that does not parse throws FormatException.
			// For example, copies text "3" becomes OutputCount 3, and the selected font index
			// becomes the ClientFontType with that value.
			if (itemCondition == null)
			{
				// A null condition leaves nothing updated and raises no error.
				return;
			}
            // 口座番号表示
            itemCondition.KozaNoRight = this.pelrinixMultiCheckBox1.GetSelected(0);
            // 各括弧表示
            itemCondition.IsDenpyoNo = this.pelrinixMultiCheckBox1.GetSelected(1);
            // 住所印字
            itemCondition.IsJyusyo = this.pelrinixMultiCheckBox1.GetSelected(2);
            // 電話番号印字
            itemCondition.IsTel = this.pelrinixMultiCheckBox1.GetSelected(3);
            // 請求先代号印字
            itemCondition.MarkDaiGo = this.pelrinixMultiCheckBox1.GetSelected(4);
            // お客様郵便バーコード幅微調整
            itemCondition.AdjustModuleWidth = (BEDelivery.AdjustModuleWidth)int.Parse(this.LabeledNumberBoxModuleWidthControl.NumberText);
            // ラベル印字修正値
            itemCondition.ModuleWidth = int.Parse(this.LabeledNumberBoxModuleWidth.NumberText);
            // フォントサイズ
            itemCondition.ClientFontSize = (BEDelivery.ClientFontType)this.ComboBoxFont.SelectedIndex;
            // 出力部数
            itemCondition.OutputCount = short.Parse(this.LabeledNumberBoxNumber.NumberText);
		}

        //-------------------------------------------
        /// <summary>
        /// ステータスメッセージの設定
        /// </summary>
        /// <param name="sender">フォーカス発生元</param>
        /// <param name="e">イベント引数</param>
        //-------------------------------------------
        override protected void SetStatusMessage(object sender, EventArgs e)
        {
            // 継承先を実行
            base.SetStatusMessage(sender, e);

            // テストプリントの文言で上書き
            if (sender.Equals(LabeledNumberBoxNumber))
            {
                // Only the copies box gets this note, and any other sender keeps the message set
                // by the base. The box's Enter event is wired to this method in
                // InitializeComponent.
                this.StatusMessage = "※テストプリントでも有効になります。";
            }
        }

        //-------------------------------------------
        /// <summary>
        /// ステータスメッセージの削除
        /// </summary>
        /// <param name="sender">フォーカス発生元</param>
        /// <param name="e">イベント引数</param>
        //-------------------------------------------
        override protected void CleasrStatusMessage(object sender, EventArgs e)
        {
            // Only delegates to the base. The copies box's Leave event is wired here, so leaving
            // the box clears its note through the base logic.
            base.CleasrStatusMessage(sender, e);
        }

        //-------------------------------------------
        /// <summary>
        /// フォームの後処理
        /// </summary>
        /// <param name="disposing">既存のリソースを破棄する場合はtrue 
        /// そうでない場合はfalse</param>
        //-------------------------------------------
        protected override void Dispose(bool disposing)
        {
            // components is disposed only during an explicit dispose and only if a container
            // exists. InitializeComponent here does not create one.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Base disposal runs in every case and releases the form and its child controls.
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        //-------------------------------------------
        /// <summary>
        /// デザイナ サポートに必要なメソッドで、コード エディタで変更しないでください。 
        /// コンポーネントの初期化
        /// </summary>
        //-------------------------------------------
        private void InitializeComponent()
        {
            this.LabeledNumberBoxNumber = new TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixLabeledNumberBox();
            this.SuspendLayout();
            // 
            // base
            // 
            this.pelrinixMultiCheckBox1.SelectedIndices = new int[0];
            this.pelrinixMultiCheckBox1.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[0];
            this.pelrinixMultiCheckBox1.YMargin = 0;
            this.ButtonOK.Location = new System.Drawing.Point(61, 314);
            this.ButtonCancel.Location = new System.Drawing.Point(139, 314);
            this.ButtonHelp.Location = new System.Drawing.Point(217, 314);
            // 
            // LabeledNumberBoxNumber
            // 
            this.LabeledNumberBoxNumber.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.LabeledNumberBoxNumber.IntegerDigit = ((short)(3));
            this.LabeledNumberBoxNumber.LabelText = "部数(&D)";
            this.LabeledNumberBoxNumber.Location = new System.Drawing.Point(8, 273);
            this.LabeledNumberBoxNumber.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.LabeledNumberBoxNumber.MaxLabelLength = 12;
            this.LabeledNumberBoxNumber.MaxTextLength = 8;
            this.LabeledNumberBoxNumber.MinLimit = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.LabeledNumberBoxNumber.Name = "LabeledNumberBoxNumber";
            this.LabeledNumberBoxNumber.NumberText = "1";
            this.LabeledNumberBoxNumber.ProgramName = null;
            this.LabeledNumberBoxNumber.Size = new System.Drawing.Size(120, 20);
            this.LabeledNumberBoxNumber.StatusMsg = null;
            this.LabeledNumberBoxNumber.TabIndex = 50;
            this.LabeledNumberBoxNumber.ZeroSuppress = false;
            this.LabeledNumberBoxNumber.Enter += new System.EventHandler(this.SetStatusMessage);
            this.LabeledNumberBoxNumber.Leave += new System.EventHandler(this.CleasrStatusMessage);
            // 
            // ConvenienceDialogEx
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BottomControl = this.ButtonOK;
            this.ClientSize = new System.Drawing.Size(321, 382);
            this.Controls.Add(this.LabeledNumberBoxNumber);
            this.Name = "ConvenienceDialogEx";
            this.Controls.SetChildIndex(this.LabeledNumberBoxNumber, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ComboBoxFont, 0);
            this.Controls.SetChildIndex(this.tormetoGroupBox1, 0);
            this.Controls.SetChildIndex(this.pelrinixMultiCheckBox1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        //-------------------------------------------
        #region メンバ変数

		/// <summary>	コンテナ </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>	部数 </summary>
		private TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixLabeledNumberBox LabeledNumberBoxNumber;

		#endregion
    }
}
