/*
 * Dialog for editing an allocation target amount and its consumption tax amount. The caller sets
 * Money and TaxMoney before showing it. OnLoad copies both into money boxes, blanking any value
 * outside a box's range, and locks the tax box for voucher-unit calculation or tax class "00".
 * Each time the amount box is validated, the tax is recalculated from it and kept in TaxOrgMoney.
 * On OK, a zero amount keeps the dialog open; otherwise both box values are written back to Money
 * and TaxMoney for the caller to read.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.Common
{
	/// <summary>
	/// 配賦対象金額変更ダイアログクラス
	/// </summary>
	public class AllocationMoneyChangeDialog : TormetoDialog
	{
        #region メンバ

        /// <summary>
        /// 配賦元税区分
        /// </summary>
        private BETaxClass m_TaxClass;

        /// <summary>
        /// 税計算区分
        /// </summary>
        private TaxCalcMode m_TaxCalcMode;

        /// <summary>
        /// 税端数処理区分 
        /// </summary>
        private TaxRoundType m_TaxRoundType;

        /// <summary>
        /// クライアント初期化情報
        /// </summary>
        private ClientProcessInfo m_ClientInfo;

        /// <summary>
        /// 会社情報
        /// </summary>
        private BEComp m_BEComp;
	
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private IContainer components = null;

        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanelMoneyInfo;
        private TORMETO.Controls.TormetoLabeledMoneyBox LabeledMoneyBoxAllocationMoney;
        private TORMETO.Controls.TormetoLabeledMoneyBox LabeledMoneyBoxAllocationTaxMoney;

        #endregion

        #region プロパティ

        /// <summary>
        /// 金額
        /// </summary>
        public decimal Money { get; set; }

        /// <summary>
        /// 消費税額
        /// </summary>
        public decimal TaxMoney { get; set; }

        /// <summary>
        /// 計算前消費税額
        /// </summary>
        public decimal TaxOrgMoney { get; set; }

        /// <summary>
        /// 税計算区分が伝票単位、または配賦元税区分が「00」のとき、消費税額をReadOnlyにします。
        /// </summary>
        private Boolean IsReadOnlyTaxMoneyText
        {
            get
            {
                if (m_TaxClass == null || m_ClientInfo == null)
                {
                    return false;
                }

                // 税計算区分が（伝票単位）または税区分が「00」の場合
                return (m_TaxCalcMode == TaxCalcMode.Voucher || StringTool.Equals(m_TaxClass.Code, "00", m_ClientInfo.Collation));
            }
        }
        #endregion


        #region 初期化
        /// <summary>
		/// コンストラクタです。
		/// </summary>
		public AllocationMoneyChangeDialog(BETaxClass beTaxClass, TaxCalcMode taxCalcMode, TaxRoundType taxRoundType, ClientProcessInfo clientInfo, BEComp beComp)
		{
			InitializeComponent();

            // beComp is not checked and may be null; it is only passed on to CalcTaxMoney.
            if (beTaxClass == null || clientInfo == null)
            {
                throw new TormetoArgumentException("引数に配賦元税区分またはクライアント情報がありません。");
            }

            this.m_TaxClass = beTaxClass;
            this.m_TaxCalcMode = taxCalcMode;
            this.m_TaxRoundType = taxRoundType;
            this.m_ClientInfo = clientInfo;
            this.m_BEComp = beComp;
		}

		/// <summary>
		/// <see cref="E:System.Windows.Forms.Form.Load"></see>イベントを発生させます。
		/// </summary>
		/// <param name="e">イベント データを格納している<see cref="T:System.EventArgs"></see>。</param>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

            // Runs after base.OnLoad, so the displayed values are the ones the caller set on Money
            // and TaxMoney before showing the dialog.
            this.InitializeFormItemValues();
		}
		#endregion

		#region イベントハンドラ

		/// <summary>
		/// OKボタンが押下された時の処理を行います。
		/// </summary>
		protected override void ClickOkButton()
		{
			if (!this.ValidateFormItemValues())
			{
				// Setting DialogResult to None keeps the modal dialog open after a failed check.
				this.DialogResult = DialogResult.None;
				return;
			}

			// Values are copied back only after validation has passed.
			this.RetrieveFormItemValues();

			base.ClickOkButton();
		}

		/// <summary>
        /// 金額入力エリアのフォーマット処理を行います。
		/// </summary>
		private void InitializeFormItemValues()
		{
            // The range matches the amount box's Digit 12 and MinusDigit 11. For example,
            // 1,000,000,000,000 (13 digits) is out of range, so the box is left blank.
            if (this.Money >= -99999999999 && this.Money <= 999999999999)
            {
                this.LabeledMoneyBoxAllocationMoney.Money = this.Money;
            }
            else
            {
                this.LabeledMoneyBoxAllocationMoney.Text = string.Empty;
            }

            // The range follows the tax box's Digit 11 and MinusDigit 10. For example,
            // -10,000,000,000 is out of range and is shown blank.
            if (this.TaxMoney >= -9999999999 && this.TaxMoney <= 99999999999)
            {
                this.LabeledMoneyBoxAllocationTaxMoney.Money = this.TaxMoney;
            }
            else
            {
                this.LabeledMoneyBoxAllocationTaxMoney.Text = string.Empty;
            }

            // 条件に該当する場合は消費税額を変更不可にする
            if (this.IsReadOnlyTaxMoneyText)
            {
                // ReadOnly is only ever set to true in this dialog; it is never reset.
                this.LabeledMoneyBoxAllocationTaxMoney.ReadOnly = true;
            }
		}

		/// <summary>
		/// 金額入力エリアのバリデート処理を行います。
		/// </summary>
		/// <returns>すべてのバリデートが正常に行われたかどうか</returns>
		private Boolean ValidateFormItemValues()
		{
            // Only zero is rejected; negative amounts pass because the box allows minus.
            if (LabeledMoneyBoxAllocationMoney.Money == decimal.Zero)
			{
				TormetoMessageBox.ShowExclamation(this, "配賦対象金額を入力してください。", this.m_ClientInfo.Caption);
                LabeledMoneyBoxAllocationMoney.Focus();
				return false;
			}

			return true;
		}

		/// <summary>
		/// 画面の値を取得します。
		/// </summary>
		private void RetrieveFormItemValues()
		{
            // Both boxes are read, including a read-only tax box, so TaxMoney may be a
            // recalculated value rather than one the user typed.
            this.Money = LabeledMoneyBoxAllocationMoney.Money;
            this.TaxMoney = LabeledMoneyBoxAllocationTaxMoney.Money;
		}

		#endregion

        /// <summary>
        /// メイン金額を変更した場合、配賦対象金額と比例した消費税額を算出します。
        /// </summary>
        private void LabeledMoneyBoxAllocationMoney_Validated(object sender, EventArgs e)
        {
            if (this.m_TaxClass == null)
            {
                return;
            }

            // 配賦対象金額から消費税額を算出
            this.LabeledMoneyBoxAllocationTaxMoney.Money = TORMETO.Acc.ClTools.JournalCommonTools.CalcTaxMoney(
                this.LabeledMoneyBoxAllocationMoney.Money,
                this.m_TaxClass,
                this.m_TaxCalcMode,
                this.m_TaxRoundType,
                this.m_BEComp);

            // 消費税額を再計算した際に、計算前消費税額保持用変数にセットする
            this.TaxOrgMoney = LabeledMoneyBoxAllocationTaxMoney.Money;

        }

        #region アプリケーション生成コード

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(Boolean disposing)
		{
			// The designer container is disposed only on an explicit dispose; the base class then
			// releases its own resources.
			if (disposing && components != null)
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
            this.FlowLayoutPanelMoneyInfo = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabeledMoneyBoxAllocationMoney = new TORMETO.Controls.TormetoLabeledMoneyBox();
            this.LabeledMoneyBoxAllocationTaxMoney = new TORMETO.Controls.TormetoLabeledMoneyBox();
            this.FlowLayoutPanelMoneyInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(114, 63);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(192, 63);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(192, 63);
            // 
            // FlowLayoutPanelMoneyInfo
            // 
            this.FlowLayoutPanelMoneyInfo.AutoSize = true;
            this.FlowLayoutPanelMoneyInfo.Controls.Add(this.LabeledMoneyBoxAllocationMoney);
            this.FlowLayoutPanelMoneyInfo.Controls.Add(this.LabeledMoneyBoxAllocationTaxMoney);
            this.FlowLayoutPanelMoneyInfo.Location = new System.Drawing.Point(12, 12);
            this.FlowLayoutPanelMoneyInfo.Margin = new System.Windows.Forms.Padding(3);
            this.FlowLayoutPanelMoneyInfo.Name = "FlowLayoutPanelMoneyInfo";
            this.FlowLayoutPanelMoneyInfo.Size = new System.Drawing.Size(252, 39);
            this.FlowLayoutPanelMoneyInfo.TabIndex = 105;
            // 
            // LabeledMoneyBoxAllocationMoney
            // 
            this.LabeledMoneyBoxAllocationMoney.AllowMinus = true;
            this.LabeledMoneyBoxAllocationMoney.ClientProcess = null;
            this.LabeledMoneyBoxAllocationMoney.Digit = 12;
            this.FlowLayoutPanelMoneyInfo.SetFlowBreak(this.LabeledMoneyBoxAllocationMoney, true);
            this.LabeledMoneyBoxAllocationMoney.LabelText = "配賦対象金額(&M)";
            this.LabeledMoneyBoxAllocationMoney.Location = new System.Drawing.Point(0, 0);
            this.LabeledMoneyBoxAllocationMoney.MaxTextLength = 22;
            this.LabeledMoneyBoxAllocationMoney.MinusDigit = 11;
            this.LabeledMoneyBoxAllocationMoney.Name = "LabeledMoneyBoxAllocationMoney";
            this.LabeledMoneyBoxAllocationMoney.SelectionStart = 1;
            this.LabeledMoneyBoxAllocationMoney.Size = new System.Drawing.Size(252, 20);
            this.LabeledMoneyBoxAllocationMoney.TabIndex = 0;
            this.LabeledMoneyBoxAllocationMoney.Validated += new System.EventHandler(this.LabeledMoneyBoxAllocationMoney_Validated);
            // 
            // LabeledMoneyBoxAllocationTaxMoney
            // 
            this.LabeledMoneyBoxAllocationTaxMoney.AllowMinus = true;
            this.LabeledMoneyBoxAllocationTaxMoney.ClientProcess = null;
            this.LabeledMoneyBoxAllocationTaxMoney.Digit = 11;
            this.FlowLayoutPanelMoneyInfo.SetFlowBreak(this.LabeledMoneyBoxAllocationTaxMoney, true);
            this.LabeledMoneyBoxAllocationTaxMoney.LabelText = "消費税額(&T)";
            this.LabeledMoneyBoxAllocationTaxMoney.Location = new System.Drawing.Point(0, 19);
            this.LabeledMoneyBoxAllocationTaxMoney.MaxTextLength = 22;
            this.LabeledMoneyBoxAllocationTaxMoney.MinusDigit = 10;
            this.LabeledMoneyBoxAllocationTaxMoney.Name = "LabeledMoneyBoxAllocationTaxMoney";
            this.LabeledMoneyBoxAllocationTaxMoney.SelectionStart = 1;
            this.LabeledMoneyBoxAllocationTaxMoney.Size = new System.Drawing.Size(252, 20);
            this.LabeledMoneyBoxAllocationTaxMoney.TabIndex = 1;
            // 
            // AllocationMoneyChangeDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(276, 97);
            this.Controls.Add(this.FlowLayoutPanelMoneyInfo);
            this.HelpVisible = false;
            this.Name = "AllocationMoneyChangeDialog";
            this.StatusBarVisible = false;
            this.Text = "配賦対象金額の変更";
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.FlowLayoutPanelMoneyInfo, 0);
            this.FlowLayoutPanelMoneyInfo.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

    }
}
