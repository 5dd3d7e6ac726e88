/*
 * Shows one deal record (BEDealData) read-only in labeled text boxes laid out by a flow layout
 * panel, with a tax-rate summary and a button that opens AmountBreakdownDialog for the same
 * record. The constructor formats each value once: dates follow the company's calendar mode, and
 * the income/expenditure type and state become display text. The record is kept in a readonly
 * field so the breakdown handler can reuse it. F5 acts as the OK button. When the form is created,
 * its height is trimmed by the gap between the panel and the OK area; if DpiAdjustTool reports the
 * dialog is too tall, it is cut to the working area and made scrollable when the panel would
 * overlap OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using TORMETO.BaseFramework;
using TORMETO.UITools;
using TORMETO.Controls;

using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;

namespace TORMETO.Acc.Client.Journal.AI40
{
    public class DetailConfirmDialog : TormetoDialog
    {
        #region コンストラクタ

        /// <summary>
        /// Both arguments are dereferenced without checks, so a null dealData or beXComp throws
        /// here before anything is shown.
        /// </summary>
        public DetailConfirmDialog(TORMETO.Acc.BusinessEntity.BEDealData dealData, BEXComp beXComp)
        {
            InitializeComponent();
            // 西暦・和暦を区分して設定
            if (beXComp.Comp.KoyomiMode == KoyomiMode.Seireki)
            {
                // The ",2" alignment right-pads month and day to two characters, so month 3 and
                // day 5 appear as " 3月" and " 5日", keeping dates the same width.
                this.LabeledTextBoxDate.Text = dealData.Date.ToSeirekiString("{0:yyyy}年{0,2:%M}月{0,2:%d}日");
                this.LabeledTextBoxImportDateTime.Text = dealData.ImportDateTime.ToSeirekiString("{0:yyyy}年{0,2:%M}月{0,2:%d}日");
            }
            else
            {
                // Same padding as the Seireki branch, but with the era designator (%g) and the
                // year within the era (%y) in place of the four-digit year.
                this.LabeledTextBoxDate.Text = dealData.Date.ToWarekiString("{0:%g}{0,2:%y}年{0,2:%M}月{0,2:%d}日");
                this.LabeledTextBoxImportDateTime.Text = dealData.ImportDateTime.ToWarekiString("{0:%g}{0,2:%y}年{0,2:%M}月{0,2:%d}日");
            }
            // 収支区分
            if (dealData.IncomeExpenditureType == IncomeExpenditureType.None)
            {
                // None leaves the box blank; Income shows 収入, and every other value falls through
                // to 支出.
                this.LabeledTextBoxIncomeExpenditureType.Text = string.Empty;
            }
            else if (dealData.IncomeExpenditureType == IncomeExpenditureType.Income)
            {
                this.LabeledTextBoxIncomeExpenditureType.Text = "収入";
            }
            else
            {
                this.LabeledTextBoxIncomeExpenditureType.Text = "支出";
            }
            // 部門
            this.LabeledTextBoxBu.Text = dealData.Bu;
            // 取引先
            this.LabeledTextBoxCustomer.Text = dealData.Customer;
            // 品目
            this.LabeledTextBoxItem.Text = dealData.Item;
            // 金額
            this.LabeledTextBoxMoney.Text = dealData.Money.FromMoney();
            // 表示税率
            if (dealData.TaxBreakdownList.Count > 0)
            {
                // This uses TaxClassificationItems.GetBreakdownText, not this class's own method.
                // With an empty list the rate box keeps its designer state and the breakdown
                // button is disabled, since there is nothing to list.
                this.TextBoxRate.Text = TaxClassificationItems.GetBreakdownText(dealData.TaxBreakdownList);
            }
            else
            {
                BreakDownButton.Enabled = false;
            }
            // 証憑番号
            this.LabeledTextBoxNumber.Text = dealData.Number;
            // 状態
            this.LabeledTextBoxState.Text = Transfer.ModeName(dealData.State);
            // 摘要
            this.LabeledTextBoxSummary.Text = dealData.Summary;
            // 事業者登録番号
            this.LabeledTextBoxRegistrationNumber.Text = dealData.RegistrationNumber;
            // 受入元
            this.LabeledTextBoxSource.Text = dealData.Source.GetDisplayText();
            // 画像URL
            this.LabeledTextBoxURL.Text  = dealData.URL;
            // 任意数値、文字列取得
            this.LabeledTextBoxNumber1.Text = dealData.Number1.ToString("0.####");
            // "0.####" keeps at most four decimals and drops trailing zeros: 12.50 shows "12.5", 7
            // shows "7", and 3.14159 shows "3.1416".
            this.LabeledTextBoxNumber2.Text = dealData.Number2.ToString("0.####");
            this.LabeledTextBoxNumber3.Text = dealData.Number3.ToString("0.####");
            this.LabeledTextBoxNumber4.Text = dealData.Number4.ToString("0.####");
            this.LabeledTextBoxNumber5.Text = dealData.Number5.ToString("0.####");
            this.LabeledTextBoxText1.Text = dealData.Text1;
            this.LabeledTextBoxText2.Text = dealData.Text2;
            this.LabeledTextBoxText3.Text = dealData.Text3;
            this.LabeledTextBoxText4.Text = dealData.Text4;
            this.LabeledTextBoxText5.Text = dealData.Text5;
            // Kept for ShowAmountBreakdownDialog, which passes it to the child dialog.
            m_DealData = dealData;
        }
        #endregion コンストラクタ

        #region イベントハンドラ

        /// <summary>
        /// The base handler runs first; setting DialogResult afterwards closes the modal dialog
        /// with OK.
        /// </summary>
        protected override void ClickOkButton()
        {
            base.ClickOkButton();
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// 消費税額内訳ダイアログ表示のイベントハンドラです
        /// </summary>
        private void ShowAmountBreakdownDialog(object sender, EventArgs e)
        {
            if (m_DealData != null)
            {
                // The child dialog is owned by this one and disposed by the using block once it
                // closes.
                using (AmountBreakdownDialog dialog = new AmountBreakdownDialog(m_DealData))
                {
                    dialog.ShowDialog(this);
                }
            } else { 
                return;
            }
        }

        #endregion イベントハンドラ


        #region Keyイベント
        /// <summary>
        /// プロセスタグ
        /// </summary>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Returning true marks F5 as handled so base processing never sees it; every other key
            // goes to the base class. This matches the "OK(F5)" button text.
            if (keyData == Keys.F5)
            {
                ButtonOK.Focus();
                ButtonOK.PerformClick();
                return true;
            }
            else
            {
                return base.ProcessDialogKey(keyData);
            }
        }
        #endregion Keyイベント

        #region DPI関連処理

        /// <summary>
        /// 生成時の処理
        /// </summary>
        protected override void OnCreateControl()
        {
            // Base creation runs first so the controls and their positions exist before the sizes
            // below are read.
            base.OnCreateControl();
            // 高さ調整共用化対応した分の高さを元に戻す。
            this.Height -= MarginFlowLayoutPanelBetweenOKButton;
            // Reapplies the designer's 1-pixel side margins and zero vertical margins for the
            // breakdown button after base creation.
            BreakDownButton.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            if (RequiresAdjustDialogHeight(this.Height))
            {
                AdjustDialogHeight();
            }
        }

        /// <summary>
        /// 消費税内訳のテキストを返す
        /// </summary>
        /// <param name="taxBreakdownList">仕訳データ取得</param>
        /// <returns>設定するテキスト</returns>
        public String GetBreakdownText(List<BEDealTaxBreakdown> taxBreakdownList)
        {
            // 表示する文字列を返却
            if (taxBreakdownList.Count > 1)
            {
                // Two or more entries give this fixed text whatever they contain. Callers must
                // pass at least one entry, because the single-entry path reads index 0.
                return "複数税率あり";
            }
            else
            {
                // 1つの場合は、内訳のデータを使用して表示
                switch (taxBreakdownList[0].TaxClassification)
                {
                    // The rate's own ToString output is inserted unchanged, so a rate printing as
                    // 10 gives 税率10％, and a reduced rate printing as 8 gives 税率8％(軽).
                    case TaxClassification.TaxIncluded:
                        // 税率XX.XX％
                        return "税率" + taxBreakdownList[0].TaxRate.ToString() + "％";
                    case TaxClassification.TaxIncludedReduce:
                        // 税率XX.XX％(軽)
                        return "税率" + taxBreakdownList[0].TaxRate.ToString() + "％(軽)";
                    case TaxClassification.TaxExempt:
                        return "非課税";
                    case TaxClassification.ExportTaxFree:
                        return "輸出免税";
                    case TaxClassification.NonTaxable:
                        return "課税対象外";
                    case TaxClassification.None:
                        return String.Empty;
                    default:
                        // Any classification not listed above throws rather than showing text.
                        throw AccExceptionFactory.CreateInvalidEnumException("TaxClassification");
                }
            }
        }

        private bool RequiresAdjustDialogHeight(int dialogHeight)
        {
            return DpiAdjustTool.RequiresShrinkDialog(dialogHeight);
        }

        private void AdjustDialogHeight()
        {
            // The dialog is first cut to the screen's working area. Scrolling is added only if the
            // panel then reaches into the OK area.
            this.Height = DpiAdjustTool.WorkingAreaHeight;
            if (OverlapFlowLayoutPanelAndOKButton())
            {
                SetScrollBar();
            }
        }

        private void SetScrollBar()
        {
            // The form and the panel each gain one scroll-bar width, so the vertical bar takes new
            // space instead of covering the fields.
            this.Width += DpiAdjustTool.ScrollBarWidth;
            this.AutoScroll = true;
            FlowLayoutPanel.AutoScroll = true;
            // With AutoSize left on, the panel would grow back to fit all fields and the fixed
            // height below would never force a scroll bar.
            FlowLayoutPanel.AutoSize = false;
            FlowLayoutPanel.Height = GetFlowLayoutPanelHeightShowScrollBar();
            FlowLayoutPanel.Width += DpiAdjustTool.ScrollBarWidth;
        }

        private int GetFlowLayoutPanelHeightShowScrollBar()
        {
            // This ends the panel exactly at the OK area's top: an OK area at 400 with the panel
            // at Y 12 gives a height of 388.
            return OKButtonAreaLocationY - FlowLayoutPanel.Location.Y;
        }

        /// <summary>
        /// OKボタン領域の場所（Y座標）：マージンを加味した上端のY座標
        /// </summary>
        private int OKButtonAreaLocationY
        {
            get
            {
                // Subtracting the top margin counts the button's spacing as part of the OK area.
                return this.ButtonOK.Location.Y - this.ButtonOK.Margin.Top;
            }
        }

        /// <summary>
        /// 親FlowLayoutPanelの下端のY座標
        /// </summary>
        private int FlowLayoutPanelAreaButtomY
        {
            get
            {
                return this.FlowLayoutPanel.Location.Y + this.FlowLayoutPanel.Height;
            }
        }

        /// <summary>
        /// 親のFlowLayoutPanelとOKボタン領域の間にある余白量を返します。
        /// </summary>
        private int MarginFlowLayoutPanelBetweenOKButton
        {
            get
            {
                // A positive value is free space; a negative value means the panel's bottom
                // extends below the OK area's top.
                return OKButtonAreaLocationY - FlowLayoutPanelAreaButtomY;
            }
        }

        /// <summary>
        /// 親のFlowLayoutPanelとOKボタン領域が重なるならtrueを返す。
        /// </summary>
        /// <returns></returns>
        private bool OverlapFlowLayoutPanelAndOKButton()
        {
            return MarginFlowLayoutPanelBetweenOKButton < 0;
        }

        #endregion

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose; the base class is
            // disposed in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabeledTextBoxDate = new TORMETO.Controls.TormetoLabeledTextBox();
            this.LabeledTextBoxIncomeExpenditureType = new TORMETO.Controls.TormetoLabeledTextBox();
            this.LabeledTextBoxImportDateTime = new TORMETO.Controls.TormetoLabeledTextBox();
            this.LabeledTextBoxBu = new TORMETO.Controls.TormetoLabeledTextBox();
            this.LabeledTextBoxCustomer = new TORMETO.Controls.TormetoLabeledTextBox();
            this.LabeledTextBoxRegistrationNumber = new TORMETO.Controls.TormetoLabeledTextBox();
            this.LabeledTextBoxItem = new TORMETO.Controls.TormetoLabeledTextBox();
            this.LabeledTextBoxSource = new TORMETO.Controls.TormetoLabeledTextBox();
            this.LabeledTextBoxMoney = new TORMETO.Controls.TormetoLabeledTextBox();
            this.TextBoxRate = new TORMETO.Controls.TormetoTextBox();
            this.BreakDownButton = new TORMETO.Controls.TormetoButton();
            this.LabeledTextBoxNumber = new TORMETO.Controls.TormetoLabeledTextBox();
            this.LabeledTextBoxState = new TORMETO.Controls.TormetoLabeledTextBox();
            this.LabeledTextBoxSummary = new TORMETO.Controls.TormetoLabeledTextBox();
            this.LabeledTextBoxURL = new TORMETO.Controls.TormetoLabeledTextBox();
            this.LabeledTextBoxNumber1 = new TORMETO.Controls.TormetoLabeledTextBox();
            this.LabeledTextBoxNumber2 = new TORMETO.Controls.TormetoLabeledTextBox();
            this.LabeledTextBoxNumber3 = new TORMETO.Controls.TormetoLabeledTextBox();
            this.LabeledTextBoxNumber4 = new TORMETO.Controls.TormetoLabeledTextBox();
            this.LabeledTextBoxNumber5 = new TORMETO.Controls.TormetoLabeledTextBox();
            this.LabeledTextBoxText1 = new TORMETO.Controls.TormetoLabeledTextBox();
            this.LabeledTextBoxText2 = new TORMETO.Controls.TormetoLabeledTextBox();
            this.LabeledTextBoxText3 = new TORMETO.Controls.TormetoLabeledTextBox();
            this.LabeledTextBoxText4 = new TORMETO.Controls.TormetoLabeledTextBox();
            this.LabeledTextBoxText5 = new TORMETO.Controls.TormetoLabeledTextBox();
            this.FlowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonOK
            // 
            this.ButtonOK.AutoSize = true;
            this.ButtonOK.Location = new System.Drawing.Point(636, 502);
            this.ButtonOK.TabIndex = 27;
            this.ButtonOK.Text = "OK(F5)";
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(537, 503);
            this.ButtonCancel.TabIndex = 28;
            this.ButtonCancel.Visible = false;
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(440, 503);
            this.ButtonHelp.TabIndex = 29;
            this.ButtonHelp.Visible = false;
            // 
            // FlowLayoutPanel
            // 
            this.FlowLayoutPanel.AutoScroll = true;
            this.FlowLayoutPanel.AutoSize = true;
            this.FlowLayoutPanel.Controls.Add(this.LabeledTextBoxDate);
            this.FlowLayoutPanel.Controls.Add(this.LabeledTextBoxIncomeExpenditureType);
            this.FlowLayoutPanel.Controls.Add(this.LabeledTextBoxImportDateTime);
            this.FlowLayoutPanel.Controls.Add(this.LabeledTextBoxBu);
            this.FlowLayoutPanel.Controls.Add(this.LabeledTextBoxCustomer);
            this.FlowLayoutPanel.Controls.Add(this.LabeledTextBoxRegistrationNumber);
            this.FlowLayoutPanel.Controls.Add(this.LabeledTextBoxItem);
            this.FlowLayoutPanel.Controls.Add(this.LabeledTextBoxSource);
            this.FlowLayoutPanel.Controls.Add(this.LabeledTextBoxMoney);
            this.FlowLayoutPanel.Controls.Add(this.TextBoxRate);
            this.FlowLayoutPanel.Controls.Add(this.BreakDownButton);
            this.FlowLayoutPanel.Controls.Add(this.LabeledTextBoxNumber);
            this.FlowLayoutPanel.Controls.Add(this.LabeledTextBoxState);
            this.FlowLayoutPanel.Controls.Add(this.LabeledTextBoxSummary);
            this.FlowLayoutPanel.Controls.Add(this.LabeledTextBoxURL);
            this.FlowLayoutPanel.Controls.Add(this.LabeledTextBoxNumber1);
            this.FlowLayoutPanel.Controls.Add(this.LabeledTextBoxNumber2);
            this.FlowLayoutPanel.Controls.Add(this.LabeledTextBoxNumber3);
            this.FlowLayoutPanel.Controls.Add(this.LabeledTextBoxNumber4);
            this.FlowLayoutPanel.Controls.Add(this.LabeledTextBoxNumber5);
            this.FlowLayoutPanel.Controls.Add(this.LabeledTextBoxText1);
            this.FlowLayoutPanel.Controls.Add(this.LabeledTextBoxText2);
            this.FlowLayoutPanel.Controls.Add(this.LabeledTextBoxText3);
            this.FlowLayoutPanel.Controls.Add(this.LabeledTextBoxText4);
            this.FlowLayoutPanel.Controls.Add(this.LabeledTextBoxText5);
            this.FlowLayoutPanel.Location = new System.Drawing.Point(12, 12);
            this.FlowLayoutPanel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 18);
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size = new System.Drawing.Size(696, 481);
            this.FlowLayoutPanel.TabIndex = 0;
            // 
            // LabeledTextBoxDate
            // 
            this.LabeledTextBoxDate.ClientProcess = null;
            this.LabeledTextBoxDate.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledTextBoxDate.LabelText = "発生日";
            this.LabeledTextBoxDate.Location = new System.Drawing.Point(0, 0);
            this.LabeledTextBoxDate.MaxLabelLength = 13;
            this.LabeledTextBoxDate.MaxTextLength = 44;
            this.LabeledTextBoxDate.Name = "LabeledTextBoxDate";
            this.LabeledTextBoxDate.ReadOnly = true;
            this.LabeledTextBoxDate.Size = new System.Drawing.Size(348, 20);
            this.LabeledTextBoxDate.TabIndex = 2;
            this.LabeledTextBoxDate.TextBackColor = System.Drawing.SystemColors.Control;
            // 
            // LabeledTextBoxIncomeExpenditureType
            // 
            this.LabeledTextBoxIncomeExpenditureType.ClientProcess = null;
            this.FlowLayoutPanel.SetFlowBreak(this.LabeledTextBoxIncomeExpenditureType, true);
            this.LabeledTextBoxIncomeExpenditureType.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledTextBoxIncomeExpenditureType.LabelText = "収支区分";
            this.LabeledTextBoxIncomeExpenditureType.Location = new System.Drawing.Point(347, 0);
            this.LabeledTextBoxIncomeExpenditureType.MaxLabelLength = 15;
            this.LabeledTextBoxIncomeExpenditureType.MaxTextLength = 44;
            this.LabeledTextBoxIncomeExpenditureType.Name = "LabeledTextBoxIncomeExpenditureType";
            this.LabeledTextBoxIncomeExpenditureType.ReadOnly = true;
            this.LabeledTextBoxIncomeExpenditureType.Size = new System.Drawing.Size(348, 20);
            this.LabeledTextBoxIncomeExpenditureType.TabIndex = 3;
            this.LabeledTextBoxIncomeExpenditureType.TextBackColor = System.Drawing.SystemColors.Control;
            // 
            // LabeledTextBoxImportDateTime
            // 
            this.LabeledTextBoxImportDateTime.ClientProcess = null;
            this.LabeledTextBoxImportDateTime.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledTextBoxImportDateTime.LabelText = "受入日";
            this.LabeledTextBoxImportDateTime.Location = new System.Drawing.Point(0, 19);
            this.LabeledTextBoxImportDateTime.MaxLabelLength = 13;
            this.LabeledTextBoxImportDateTime.MaxTextLength = 44;
            this.LabeledTextBoxImportDateTime.Name = "LabeledTextBoxImportDateTime";
            this.LabeledTextBoxImportDateTime.ReadOnly = true;
            this.LabeledTextBoxImportDateTime.Size = new System.Drawing.Size(348, 20);
            this.LabeledTextBoxImportDateTime.TabIndex = 4;
            this.LabeledTextBoxImportDateTime.TextBackColor = System.Drawing.SystemColors.Control;
            // 
            // LabeledTextBoxBu
            // 
            this.LabeledTextBoxBu.ClientProcess = null;
            this.FlowLayoutPanel.SetFlowBreak(this.LabeledTextBoxBu, true);
            this.LabeledTextBoxBu.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledTextBoxBu.LabelText = "部門";
            this.LabeledTextBoxBu.Location = new System.Drawing.Point(347, 19);
            this.LabeledTextBoxBu.MaxLabelLength = 15;
            this.LabeledTextBoxBu.MaxTextLength = 44;
            this.LabeledTextBoxBu.Name = "LabeledTextBoxBu";
            this.LabeledTextBoxBu.ReadOnly = true;
            this.LabeledTextBoxBu.Size = new System.Drawing.Size(348, 20);
            this.LabeledTextBoxBu.TabIndex = 5;
            this.LabeledTextBoxBu.TextBackColor = System.Drawing.SystemColors.Control;
            // 
            // LabeledTextBoxCustomer
            // 
            this.LabeledTextBoxCustomer.ClientProcess = null;
            this.LabeledTextBoxCustomer.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledTextBoxCustomer.LabelText = "取引先";
            this.LabeledTextBoxCustomer.Location = new System.Drawing.Point(0, 38);
            this.LabeledTextBoxCustomer.MaxLabelLength = 13;
            this.LabeledTextBoxCustomer.MaxTextLength = 44;
            this.LabeledTextBoxCustomer.Name = "LabeledTextBoxCustomer";
            this.LabeledTextBoxCustomer.ReadOnly = true;
            this.LabeledTextBoxCustomer.Size = new System.Drawing.Size(348, 20);
            this.LabeledTextBoxCustomer.TabIndex = 6;
            this.LabeledTextBoxCustomer.TextBackColor = System.Drawing.SystemColors.Control;
            // 
            // LabeledTextBoxRegistrationNumber
            // 
            this.LabeledTextBoxRegistrationNumber.ClientProcess = null;
            this.FlowLayoutPanel.SetFlowBreak(this.LabeledTextBoxRegistrationNumber, true);
            this.LabeledTextBoxRegistrationNumber.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledTextBoxRegistrationNumber.LabelText = "事業者登録番号";
            this.LabeledTextBoxRegistrationNumber.Location = new System.Drawing.Point(347, 38);
            this.LabeledTextBoxRegistrationNumber.MaxLabelLength = 15;
            this.LabeledTextBoxRegistrationNumber.MaxTextLength = 44;
            this.LabeledTextBoxRegistrationNumber.Name = "LabeledTextBoxRegistrationNumber";
            this.LabeledTextBoxRegistrationNumber.ReadOnly = true;
            this.LabeledTextBoxRegistrationNumber.Size = new System.Drawing.Size(348, 20);
            this.LabeledTextBoxRegistrationNumber.TabIndex = 7;
            this.LabeledTextBoxRegistrationNumber.TextBackColor = System.Drawing.SystemColors.Control;
            // 
            // LabeledTextBoxItem
            // 
            this.LabeledTextBoxItem.ClientProcess = null;
            this.LabeledTextBoxItem.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledTextBoxItem.LabelText = "品目";
            this.LabeledTextBoxItem.Location = new System.Drawing.Point(0, 57);
            this.LabeledTextBoxItem.MaxLabelLength = 13;
            this.LabeledTextBoxItem.MaxTextLength = 44;
            this.LabeledTextBoxItem.Name = "LabeledTextBoxItem";
            this.LabeledTextBoxItem.ReadOnly = true;
            this.LabeledTextBoxItem.Size = new System.Drawing.Size(348, 20);
            this.LabeledTextBoxItem.TabIndex = 8;
            this.LabeledTextBoxItem.TextBackColor = System.Drawing.SystemColors.Control;
            // 
            // LabeledTextBoxSource
            // 
            this.LabeledTextBoxSource.ClientProcess = null;
            this.FlowLayoutPanel.SetFlowBreak(this.LabeledTextBoxSource, true);
            this.LabeledTextBoxSource.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledTextBoxSource.LabelText = "受入元";
            this.LabeledTextBoxSource.Location = new System.Drawing.Point(347, 57);
            this.LabeledTextBoxSource.MaxLabelLength = 15;
            this.LabeledTextBoxSource.MaxTextLength = 44;
            this.LabeledTextBoxSource.Name = "LabeledTextBoxSource";
            this.LabeledTextBoxSource.ReadOnly = true;
            this.LabeledTextBoxSource.Size = new System.Drawing.Size(348, 20);
            this.LabeledTextBoxSource.TabIndex = 9;
            this.LabeledTextBoxSource.TextBackColor = System.Drawing.SystemColors.Control;
            // 
            // LabeledTextBoxMoney
            // 
            this.LabeledTextBoxMoney.ClientProcess = null;
            this.LabeledTextBoxMoney.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledTextBoxMoney.LabelText = "金額";
            this.LabeledTextBoxMoney.Location = new System.Drawing.Point(0, 76);
            this.LabeledTextBoxMoney.MaxLabelLength = 13;
            this.LabeledTextBoxMoney.MaxTextLength = 21;
            this.LabeledTextBoxMoney.Name = "LabeledTextBoxMoney";
            this.LabeledTextBoxMoney.ReadOnly = true;
            this.LabeledTextBoxMoney.Size = new System.Drawing.Size(210, 20);
            this.LabeledTextBoxMoney.TabIndex = 10;
            this.LabeledTextBoxMoney.TextBackColor = System.Drawing.SystemColors.Control;
            // 
            // TextBoxRate
            // 
            this.TextBoxRate.BackColor = System.Drawing.SystemColors.Control;
            this.TextBoxRate.CellValue = "";
            this.TextBoxRate.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.TextBoxRate.Location = new System.Drawing.Point(209, 76);
            this.TextBoxRate.MaxTextLength = 13;
            this.TextBoxRate.Name = "TextBoxRate";
            this.TextBoxRate.ReadOnly = true;
            this.TextBoxRate.Size = new System.Drawing.Size(78, 20);
            this.TextBoxRate.TabIndex = 11;
            this.TextBoxRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // BreakDownButton
            // 
            this.BreakDownButton.Location = new System.Drawing.Point(287, 76);
            this.BreakDownButton.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.BreakDownButton.MaxTextLength = 10;
            this.BreakDownButton.Name = "BreakDownButton";
            this.BreakDownButton.ShrinkCommonHeight = true;
            this.BreakDownButton.Size = new System.Drawing.Size(60, 20);
            this.BreakDownButton.TabIndex = 12;
            this.BreakDownButton.Text = "内訳(&D)...";
            this.BreakDownButton.UseVisualStyleBackColor = true;
            this.BreakDownButton.Click += new System.EventHandler(this.ShowAmountBreakdownDialog);
            // 
            // LabeledTextBoxNumber
            // 
            this.LabeledTextBoxNumber.ClientProcess = null;
            this.FlowLayoutPanel.SetFlowBreak(this.LabeledTextBoxNumber, true);
            this.LabeledTextBoxNumber.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledTextBoxNumber.LabelText = "証憑番号";
            this.LabeledTextBoxNumber.Location = new System.Drawing.Point(347, 76);
            this.LabeledTextBoxNumber.MaxLabelLength = 15;
            this.LabeledTextBoxNumber.MaxTextLength = 44;
            this.LabeledTextBoxNumber.Name = "LabeledTextBoxNumber";
            this.LabeledTextBoxNumber.ReadOnly = true;
            this.LabeledTextBoxNumber.Size = new System.Drawing.Size(348, 20);
            this.LabeledTextBoxNumber.TabIndex = 13;
            this.LabeledTextBoxNumber.TextBackColor = System.Drawing.SystemColors.Control;
            // 
            // LabeledTextBoxState
            // 
            this.LabeledTextBoxState.ClientProcess = null;
            this.FlowLayoutPanel.SetFlowBreak(this.LabeledTextBoxState, true);
            this.LabeledTextBoxState.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledTextBoxState.LabelText = "状態";
            this.LabeledTextBoxState.Location = new System.Drawing.Point(0, 95);
            this.LabeledTextBoxState.MaxLabelLength = 13;
            this.LabeledTextBoxState.MaxTextLength = 44;
            this.LabeledTextBoxState.Name = "LabeledTextBoxState";
            this.LabeledTextBoxState.ReadOnly = true;
            this.LabeledTextBoxState.Size = new System.Drawing.Size(348, 20);
            this.LabeledTextBoxState.TabIndex = 14;
            this.LabeledTextBoxState.TextBackColor = System.Drawing.SystemColors.Control;
            // 
            // LabeledTextBoxSummary
            // 
            this.LabeledTextBoxSummary.AutoScroll = true;
            this.LabeledTextBoxSummary.ClientProcess = null;
            this.FlowLayoutPanel.SetFlowBreak(this.LabeledTextBoxSummary, true);
            this.LabeledTextBoxSummary.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledTextBoxSummary.LabelText = "摘要";
            this.LabeledTextBoxSummary.Location = new System.Drawing.Point(0, 132);
            this.LabeledTextBoxSummary.Margin = new System.Windows.Forms.Padding(0, 18, 0, 0);
            this.LabeledTextBoxSummary.MaxLabelLength = 14;
            this.LabeledTextBoxSummary.MaxLine = 2;
            this.LabeledTextBoxSummary.MaxTextLength = 102;
            this.LabeledTextBoxSummary.Multiline = true;
            this.LabeledTextBoxSummary.Name = "LabeledTextBoxSummary";
            this.LabeledTextBoxSummary.ReadOnly = true;
            this.LabeledTextBoxSummary.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.LabeledTextBoxSummary.Size = new System.Drawing.Size(696, 32);
            this.LabeledTextBoxSummary.TabIndex = 15;
            this.LabeledTextBoxSummary.TextBackColor = System.Drawing.SystemColors.Control;
            // 
            // LabeledTextBoxURL
            // 
            this.LabeledTextBoxURL.AutoScroll = true;
            this.LabeledTextBoxURL.ClientProcess = null;
            this.FlowLayoutPanel.SetFlowBreak(this.LabeledTextBoxURL, true);
            this.LabeledTextBoxURL.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledTextBoxURL.LabelText = "画像URL";
            this.LabeledTextBoxURL.Location = new System.Drawing.Point(0, 163);
            this.LabeledTextBoxURL.MaxLabelLength = 14;
            this.LabeledTextBoxURL.MaxLine = 2;
            this.LabeledTextBoxURL.MaxTextLength = 102;
            this.LabeledTextBoxURL.Multiline = true;
            this.LabeledTextBoxURL.Name = "LabeledTextBoxURL";
            this.LabeledTextBoxURL.ReadOnly = true;
            this.LabeledTextBoxURL.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.LabeledTextBoxURL.Size = new System.Drawing.Size(696, 32);
            this.LabeledTextBoxURL.TabIndex = 16;
            this.LabeledTextBoxURL.Text = " ";
            this.LabeledTextBoxURL.TextBackColor = System.Drawing.SystemColors.Control;
            // 
            // LabeledTextBoxNumber1
            // 
            this.LabeledTextBoxNumber1.ClientProcess = null;
            this.FlowLayoutPanel.SetFlowBreak(this.LabeledTextBoxNumber1, true);
            this.LabeledTextBoxNumber1.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledTextBoxNumber1.LabelText = "任意数値１";
            this.LabeledTextBoxNumber1.Location = new System.Drawing.Point(0, 212);
            this.LabeledTextBoxNumber1.Margin = new System.Windows.Forms.Padding(0, 18, 0, 0);
            this.LabeledTextBoxNumber1.MaxLabelLength = 14;
            this.LabeledTextBoxNumber1.MaxTextLength = 102;
            this.LabeledTextBoxNumber1.Name = "LabeledTextBoxNumber1";
            this.LabeledTextBoxNumber1.ReadOnly = true;
            this.LabeledTextBoxNumber1.Size = new System.Drawing.Size(696, 20);
            this.LabeledTextBoxNumber1.TabIndex = 17;
            this.LabeledTextBoxNumber1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.LabeledTextBoxNumber1.TextBackColor = System.Drawing.SystemColors.Control;
            // 
            // LabeledTextBoxNumber2
            // 
            this.LabeledTextBoxNumber2.ClientProcess = null;
            this.FlowLayoutPanel.SetFlowBreak(this.LabeledTextBoxNumber2, true);
            this.LabeledTextBoxNumber2.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledTextBoxNumber2.LabelText = "任意数値２";
            this.LabeledTextBoxNumber2.Location = new System.Drawing.Point(0, 231);
            this.LabeledTextBoxNumber2.MaxLabelLength = 14;
            this.LabeledTextBoxNumber2.MaxTextLength = 102;
            this.LabeledTextBoxNumber2.Name = "LabeledTextBoxNumber2";
            this.LabeledTextBoxNumber2.ReadOnly = true;
            this.LabeledTextBoxNumber2.Size = new System.Drawing.Size(696, 20);
            this.LabeledTextBoxNumber2.TabIndex = 18;
            this.LabeledTextBoxNumber2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.LabeledTextBoxNumber2.TextBackColor = System.Drawing.SystemColors.Control;
            // 
            // LabeledTextBoxNumber3
            // 
            this.LabeledTextBoxNumber3.ClientProcess = null;
            this.FlowLayoutPanel.SetFlowBreak(this.LabeledTextBoxNumber3, true);
            this.LabeledTextBoxNumber3.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledTextBoxNumber3.LabelText = "任意数値３";
            this.LabeledTextBoxNumber3.Location = new System.Drawing.Point(0, 250);
            this.LabeledTextBoxNumber3.MaxLabelLength = 14;
            this.LabeledTextBoxNumber3.MaxTextLength = 102;
            this.LabeledTextBoxNumber3.Name = "LabeledTextBoxNumber3";
            this.LabeledTextBoxNumber3.ReadOnly = true;
            this.LabeledTextBoxNumber3.Size = new System.Drawing.Size(696, 20);
            this.LabeledTextBoxNumber3.TabIndex = 19;
            this.LabeledTextBoxNumber3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.LabeledTextBoxNumber3.TextBackColor = System.Drawing.SystemColors.Control;
            // 
            // LabeledTextBoxNumber4
            // 
            this.LabeledTextBoxNumber4.ClientProcess = null;
            this.FlowLayoutPanel.SetFlowBreak(this.LabeledTextBoxNumber4, true);
            this.LabeledTextBoxNumber4.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledTextBoxNumber4.LabelText = "任意数値４";
            this.LabeledTextBoxNumber4.Location = new System.Drawing.Point(0, 269);
            this.LabeledTextBoxNumber4.MaxLabelLength = 14;
            this.LabeledTextBoxNumber4.MaxTextLength = 102;
            this.LabeledTextBoxNumber4.Name = "LabeledTextBoxNumber4";
            this.LabeledTextBoxNumber4.ReadOnly = true;
            this.LabeledTextBoxNumber4.Size = new System.Drawing.Size(696, 20);
            this.LabeledTextBoxNumber4.TabIndex = 20;
            this.LabeledTextBoxNumber4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.LabeledTextBoxNumber4.TextBackColor = System.Drawing.SystemColors.Control;
            // 
            // LabeledTextBoxNumber5
            // 
            this.LabeledTextBoxNumber5.ClientProcess = null;
            this.FlowLayoutPanel.SetFlowBreak(this.LabeledTextBoxNumber5, true);
            this.LabeledTextBoxNumber5.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledTextBoxNumber5.LabelText = "任意数値５";
            this.LabeledTextBoxNumber5.Location = new System.Drawing.Point(0, 288);
            this.LabeledTextBoxNumber5.MaxLabelLength = 14;
            this.LabeledTextBoxNumber5.MaxTextLength = 102;
            this.LabeledTextBoxNumber5.Name = "LabeledTextBoxNumber5";
            this.LabeledTextBoxNumber5.ReadOnly = true;
            this.LabeledTextBoxNumber5.Size = new System.Drawing.Size(696, 20);
            this.LabeledTextBoxNumber5.TabIndex = 21;
            this.LabeledTextBoxNumber5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.LabeledTextBoxNumber5.TextBackColor = System.Drawing.SystemColors.Control;
            // 
            // LabeledTextBoxText1
            // 
            this.LabeledTextBoxText1.AutoScroll = true;
            this.LabeledTextBoxText1.ClientProcess = null;
            this.FlowLayoutPanel.SetFlowBreak(this.LabeledTextBoxText1, true);
            this.LabeledTextBoxText1.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledTextBoxText1.LabelText = "任意文字列１";
            this.LabeledTextBoxText1.Location = new System.Drawing.Point(0, 325);
            this.LabeledTextBoxText1.Margin = new System.Windows.Forms.Padding(0, 18, 0, 0);
            this.LabeledTextBoxText1.MaxLabelLength = 14;
            this.LabeledTextBoxText1.MaxLine = 2;
            this.LabeledTextBoxText1.MaxTextLength = 102;
            this.LabeledTextBoxText1.Multiline = true;
            this.LabeledTextBoxText1.Name = "LabeledTextBoxText1";
            this.LabeledTextBoxText1.ReadOnly = true;
            this.LabeledTextBoxText1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.LabeledTextBoxText1.Size = new System.Drawing.Size(696, 32);
            this.LabeledTextBoxText1.TabIndex = 22;
            this.LabeledTextBoxText1.TextBackColor = System.Drawing.SystemColors.Control;
            // 
            // LabeledTextBoxText2
            // 
            this.LabeledTextBoxText2.AutoScroll = true;
            this.LabeledTextBoxText2.ClientProcess = null;
            this.FlowLayoutPanel.SetFlowBreak(this.LabeledTextBoxText2, true);
            this.LabeledTextBoxText2.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledTextBoxText2.LabelText = "任意文字列２";
            this.LabeledTextBoxText2.Location = new System.Drawing.Point(0, 356);
            this.LabeledTextBoxText2.MaxLabelLength = 14;
            this.LabeledTextBoxText2.MaxLine = 2;
            this.LabeledTextBoxText2.MaxTextLength = 102;
            this.LabeledTextBoxText2.Multiline = true;
            this.LabeledTextBoxText2.Name = "LabeledTextBoxText2";
            this.LabeledTextBoxText2.ReadOnly = true;
            this.LabeledTextBoxText2.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.LabeledTextBoxText2.Size = new System.Drawing.Size(696, 32);
            this.LabeledTextBoxText2.TabIndex = 23;
            this.LabeledTextBoxText2.TextBackColor = System.Drawing.SystemColors.Control;
            // 
            // LabeledTextBoxText3
            // 
            this.LabeledTextBoxText3.AutoScroll = true;
            this.LabeledTextBoxText3.ClientProcess = null;
            this.FlowLayoutPanel.SetFlowBreak(this.LabeledTextBoxText3, true);
            this.LabeledTextBoxText3.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledTextBoxText3.LabelText = "任意文字列３";
            this.LabeledTextBoxText3.Location = new System.Drawing.Point(0, 387);
            this.LabeledTextBoxText3.MaxLabelLength = 14;
            this.LabeledTextBoxText3.MaxLine = 2;
            this.LabeledTextBoxText3.MaxTextLength = 102;
            this.LabeledTextBoxText3.Multiline = true;
            this.LabeledTextBoxText3.Name = "LabeledTextBoxText3";
            this.LabeledTextBoxText3.ReadOnly = true;
            this.LabeledTextBoxText3.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.LabeledTextBoxText3.Size = new System.Drawing.Size(696, 32);
            this.LabeledTextBoxText3.TabIndex = 24;
            this.LabeledTextBoxText3.TextBackColor = System.Drawing.SystemColors.Control;
            // 
            // LabeledTextBoxText4
            // 
            this.LabeledTextBoxText4.AutoScroll = true;
            this.LabeledTextBoxText4.ClientProcess = null;
            this.FlowLayoutPanel.SetFlowBreak(this.LabeledTextBoxText4, true);
            this.LabeledTextBoxText4.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledTextBoxText4.LabelText = "任意文字列４";
            this.LabeledTextBoxText4.Location = new System.Drawing.Point(0, 418);
            this.LabeledTextBoxText4.MaxLabelLength = 14;
            this.LabeledTextBoxText4.MaxLine = 2;
            this.LabeledTextBoxText4.MaxTextLength = 102;
            this.LabeledTextBoxText4.Multiline = true;
            this.LabeledTextBoxText4.Name = "LabeledTextBoxText4";
            this.LabeledTextBoxText4.ReadOnly = true;
            this.LabeledTextBoxText4.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.LabeledTextBoxText4.Size = new System.Drawing.Size(696, 32);
            this.LabeledTextBoxText4.TabIndex = 25;
            this.LabeledTextBoxText4.TextBackColor = System.Drawing.SystemColors.Control;
            // 
            // LabeledTextBoxText5
            // 
            this.LabeledTextBoxText5.AutoScroll = true;
            this.LabeledTextBoxText5.ClientProcess = null;
            this.FlowLayoutPanel.SetFlowBreak(this.LabeledTextBoxText5, true);
            this.LabeledTextBoxText5.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledTextBoxText5.LabelText = "任意文字列５";
            this.LabeledTextBoxText5.Location = new System.Drawing.Point(0, 449);
            this.LabeledTextBoxText5.MaxLabelLength = 14;
            this.LabeledTextBoxText5.MaxLine = 2;
            this.LabeledTextBoxText5.MaxTextLength = 102;
            this.LabeledTextBoxText5.Multiline = true;
            this.LabeledTextBoxText5.Name = "LabeledTextBoxText5";
            this.LabeledTextBoxText5.ReadOnly = true;
            this.LabeledTextBoxText5.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.LabeledTextBoxText5.Size = new System.Drawing.Size(696, 32);
            this.LabeledTextBoxText5.TabIndex = 26;
            this.LabeledTextBoxText5.TextBackColor = System.Drawing.SystemColors.Control;
            // 
            // DetailConfirmDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelVisible = false;
            this.ClientSize = new System.Drawing.Size(720, 540);
            this.Controls.Add(this.FlowLayoutPanel);
            this.HelpVisible = false;
            this.Name = "DetailConfirmDialog";
            this.OkText = "OK";
            this.StatusBarVisible = false;
            this.Text = "詳細確認";
            this.Controls.SetChildIndex(this.FlowLayoutPanel, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.FlowLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private TormetoFlowLayoutPanel FlowLayoutPanel;
        private TormetoLabeledTextBox LabeledTextBoxDate;
        private TormetoLabeledTextBox LabeledTextBoxIncomeExpenditureType;
        private TormetoLabeledTextBox LabeledTextBoxImportDateTime;
        private TormetoLabeledTextBox LabeledTextBoxBu;
        private TormetoLabeledTextBox LabeledTextBoxCustomer;
        private TormetoLabeledTextBox LabeledTextBoxRegistrationNumber;
        private TormetoLabeledTextBox LabeledTextBoxItem;
        private TormetoLabeledTextBox LabeledTextBoxSource;
        private TormetoLabeledTextBox LabeledTextBoxMoney;
        private TormetoLabeledTextBox LabeledTextBoxNumber;
        private TormetoLabeledTextBox LabeledTextBoxState;
        private TormetoLabeledTextBox LabeledTextBoxSummary;
        private TormetoLabeledTextBox LabeledTextBoxURL;
        private TormetoLabeledTextBox LabeledTextBoxNumber1;
        private TormetoLabeledTextBox LabeledTextBoxNumber2;
        private TormetoLabeledTextBox LabeledTextBoxNumber3;
        private TormetoLabeledTextBox LabeledTextBoxNumber4;
        private TormetoLabeledTextBox LabeledTextBoxNumber5;
        private TormetoLabeledTextBox LabeledTextBoxText1;
        private TormetoLabeledTextBox LabeledTextBoxText2;
        private TormetoLabeledTextBox LabeledTextBoxText3;
        private TormetoLabeledTextBox LabeledTextBoxText4;
        private TormetoLabeledTextBox LabeledTextBoxText5;
        private TormetoTextBox TextBoxRate;
        private TormetoButton BreakDownButton;
        /// <summary>
        /// Set only in the constructor and read only by the breakdown handler.
        /// </summary>
        private readonly BEDealData m_DealData;

        #endregion
    }
}
