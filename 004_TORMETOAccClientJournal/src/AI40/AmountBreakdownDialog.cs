/*
 * Shows one deal's total amount and its breakdown per tax rate in a read-only dialog. The
 * constructor only stores the deal data; OnLoad writes the formatted total into the labeled text
 * box, then builds the view's header and body columns and sets the row count to the size of the
 * breakdown list. The view then asks for each cell's text through
 * AmountBreakdownView_DemandCellData, which the designer code wires up. That handler picks the
 * breakdown entry by row index and the value by cell name, so the names given to CreateCell must
 * match the switch cases.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Controls;
using TORMETO.BaseFramework;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.AI40
{
    /// <summary>
    /// 金額の内訳表示用のダイアログ
    /// </summary>
    public partial class AmountBreakdownDialog : TormetoDialog
    {
        #region プライベート変数

        /// <summary>
        /// Read in OnLoad and in every cell request without a null check, so it and its
        /// TaxBreakdownList must be set before the dialog loads.
        /// </summary>
        private readonly BEDealData m_DealData;

        #endregion

        #region コンストラクタ

        public AmountBreakdownDialog( BEDealData dealData )
        {
            this.InitializeComponent();

            this.m_DealData = dealData;
        }

        #endregion

        #region Protected Methods

        protected override void OnLoad( EventArgs e )
        {
            base.OnLoad(e);

            // The total is formatted with the same StringTool.FromMoney call that the per-rate
            // amount cells use.
            this.LabeledTextBoxMoney.Text = StringTool.FromMoney(this.m_DealData.Money);

            this.InitializeAmountBreakdownView();
        }

        #endregion

        #region ビューの初期化

        /// <summary>
        /// The header and body each get three columns in the same order, and each header column
        /// shares its name and width with the body column below it, so the two line up.
        /// </summary>
        private void InitializeAmountBreakdownView()
        {
            TormetoColumn rateColumn, rateMoneyColumn, rateTaxMoneyColumn;
            TormetoCell rateCell, rateMoneyCell, rateTaxMoneyCell;

            rateColumn = new TormetoColumn("RateColumn", ColumnWidths.Rate);
            // The rate header cell has no caption; only the two amount columns are labelled.
            rateCell = this.CreateFixationStringCell( StringAlignment.Near, string.Empty );
            rateColumn.Cells.Add(rateCell);
            this.AmountBreakdownView.HeadColumns.Add(rateColumn);

            rateMoneyColumn = new TormetoColumn("RateMoneyColumn", ColumnWidths.RateMoney);
            rateMoneyCell = this.CreateFixationStringCell( StringAlignment.Near, "税率ごとの金額" );
            rateMoneyColumn.Cells.Add(rateMoneyCell);
            this.AmountBreakdownView.HeadColumns.Add(rateMoneyColumn);

            rateTaxMoneyColumn = new TormetoColumn("RateTaxMoneyColumn", ColumnWidths.RateTaxMoney);
            rateTaxMoneyCell = this.CreateFixationStringCell(StringAlignment.Near, "消費税額");
            rateTaxMoneyColumn.Cells.Add(rateTaxMoneyCell);
            this.AmountBreakdownView.HeadColumns.Add(rateTaxMoneyColumn);

            this.AmountBreakdownView.BodyColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableRowForeColor;
            this.AmountBreakdownView.BodyColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableRowBackColor;

            rateColumn = new TormetoColumn("RateColumn", ColumnWidths.Rate);
            rateCell = this.CreateCell( "CellRate" );
            rateColumn.Cells.Add(rateCell);
            this.AmountBreakdownView.BodyColumns.Add(rateColumn);

            rateMoneyColumn = new TormetoColumn("RateMoneyColumn", ColumnWidths.RateMoney);
            rateMoneyCell = this.CreateCell( "CellRateMoney" );
            // The amount is right-aligned, while the rate text keeps the cell's default alignment.
            rateMoneyCell.CellStyle.Alignment = StringAlignment.Far;
            rateMoneyColumn.Cells.Add(rateMoneyCell);
            this.AmountBreakdownView.BodyColumns.Add(rateMoneyColumn);

            rateTaxMoneyColumn = new TormetoColumn("RateTaxMoneyColumn", ColumnWidths.RateTaxMoney);
            rateTaxMoneyCell = this.CreateCell("CellRateTaxMoney");
            rateTaxMoneyCell.CellStyle.Alignment = StringAlignment.Far;
            rateTaxMoneyColumn.Cells.Add(rateTaxMoneyCell);
            this.AmountBreakdownView.BodyColumns.Add(rateTaxMoneyColumn);

            // The row count is set after UpdateView; each row from 0 to Count - 1 is then filled
            // on demand. For example, two breakdown entries give rows 0 and 1.
            this.AmountBreakdownView.UpdateView();
            this.AmountBreakdownView.DataRowCount = this.m_DealData.TaxBreakdownList.Count;
        }

        /// <summary>
        /// Header cells get an empty name because the cell-data handler never looks them up; their
        /// text is fixed, vertically centred and bordered on both sides.
        /// </summary>
        private TormetoCell CreateFixationStringCell(StringAlignment alignment, string text)
        {
            TormetoCell cell = new TormetoCell(string.Empty, CellType.FixationString);
            cell.CellStyle.Alignment = alignment;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.FixText = text;
            cell.CellStyle.Border = BorderStyle.FixedSingle;
            cell.CellStyle.BorderSide = CellBorderSide.Horizontal | CellBorderSide.Vertical;
            return cell;
        }

        /// <summary>
        /// Body cells cannot be edited and show one line of text; the name is the key that
        /// AmountBreakdownView_DemandCellData switches on.
        /// </summary>
        private TormetoCell CreateCell(string cellName)
        {
            TormetoCell cell = new TormetoCell( cellName, CellType.String );
            cell.ImeMode = ImeMode.Disable;
            cell.TextHeight = 1;
            cell.EditMode = false;
            cell.CellStyle.Border = BorderStyle.FixedSingle;

            TormetoColumnStyle style = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColor, DefaultLabelStyle.TableRowBackColor, BorderStyle.FixedSingle );
            cell.Style = style;

            return cell;
        }

        private void AmountBreakdownView_DemandCellData(object sender, DemandCellEventArgs args)
        {
            // With an empty list, or a row index past the end (Count 2, RowIndex 2), no value is
            // set for the cell.
            if( this.m_DealData.TaxBreakdownList.Count <= 0 || this.m_DealData.TaxBreakdownList.Count <= args.RowIndex )
                return;

            BEDealTaxBreakdown breakdown = this.m_DealData.TaxBreakdownList[args.RowIndex];
            // A null entry in the list also leaves all three of its cells without a value.
            if (breakdown == null)
                return;

            switch (args.Name)
            {
                // 税率
                case "CellRate": args.NewValue = TaxClassificationItems.GetBreakdownText(breakdown); break;

                // 金額
                case "CellRateMoney": args.NewValue = StringTool.FromMoney(breakdown.Money); break;

                case "CellRateTaxMoney":
                    {
                        // For these three classifications the tax cell is left blank instead of
                        // showing a zero amount.
                        if (breakdown.TaxClassification == TaxClassification.NotTaxable || breakdown.TaxClassification == TaxClassification.Exempt || breakdown.TaxClassification == TaxClassification.NonTaxable)
                        {
                            args.NewValue = string.Empty;
                        }
                        else
                        {
                            args.NewValue = StringTool.FromMoney(breakdown.TaxMoney);
                        }
                    }
                    break;
            }
        }

        #endregion
    }
}
