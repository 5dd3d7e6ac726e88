/*
 * A WinForms user control that shows a list of ILine items in a TormetoView grid. The view holds
 * only a row count and asks for each cell's value through DemandCellData, which reads from the
 * stored list. Initialize must run first to attach the caller's selection and mouse handlers,
 * apply table colours and build the columns; SetValues then loads the lines and resizes the view.
 * Copying joins a fixed tab-separated header with each selected line's CopyData. Clicking the
 * product detail cell of an invoice line opens a modal viewer owned by the form given to
 * Initialize.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.BusinessComponent;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.EITool
{
    public class LineTable : UserControl
    {
        /// <summary>
        /// Row index in the view equals index in this list. It is null until SetValues runs, so
        /// cell requests and copying depend on SetValues having been called.
        /// </summary>
        private List<ILine> m_ViewTargets;

        private Form Owner;
        private ClientProcessInfo ClientInfo;

        private IContainer components;
        private TormetoView MainView;

        public bool RowCopyEnabled
        {
            get
            {
                // Copy is offered only when at least one row is selected and the mouse pointer is
                // over the grid.
                return this.MainView.SelectedArea.Height > 0 && ContainsCursor;
            }
        }
        public bool SelectAllEnabled
        {
            get
            {
                return this.MainView.DataRowCount > 0 && ContainsCursor;
            }
        }
        private bool ContainsCursor
        {
            get
            {
                // MousePosition is in screen coordinates, so it is converted to the view's client
                // coordinates before the hit test.
                return MainView.ClientRectangle.Contains(MainView.PointToClient(MousePosition));
            }
        }

        public LineTable()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Meant to run once after construction; each call adds the passed handlers to the view
        /// again with +=.
        /// </summary>
        public void Initialize(Form owner, ClientProcessInfo clientInfo, EventHandler mainView_SelectedAreaChanged, MouseEventHandler mainView_MouseMove)
        {
            Owner = owner;
            ClientInfo = clientInfo;

            MainView.SelectedAreaChanged += mainView_SelectedAreaChanged;
            MainView.MouseMove += mainView_MouseMove;

            this.MainView.BackColor = SystemColors.Control;

            this.MainView.BackColor = System.Drawing.SystemColors.Control;
            this.MainView.HeadColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableTitleForeColor;
            this.MainView.HeadColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableTitleBackColor;
            this.MainView.BodyColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableRowForeColor;
            this.MainView.BodyColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableRowBackColor;
            this.MainView.BodyColumns.DefaultAltStyle.ForeColor = DefaultLabelStyle.TableRowAltForeColor;
            this.MainView.BodyColumns.DefaultAltStyle.BackColor = DefaultLabelStyle.TableRowAltBackColor;

            // Clearing first leaves exactly the columns that LineTableDesigner supplies.
            this.MainView.HeadColumns.Clear();
            this.MainView.BodyColumns.Clear();

            foreach (TormetoColumn column in LineTableDesigner.CreateHeaderColumns())
            {
                this.MainView.HeadColumns.Add(column);
            }
            foreach (TormetoColumn column in LineTableDesigner.CreateBodyColumns())
            {
                this.MainView.BodyColumns.Add(column);
            }
            MainView.UpdateView();
        }
        internal void SetValues(List<ILine> targets)
        {
            // The list is copied, so later changes to the caller's list do not change the rows
            // shown until SetValues is called again.
            m_ViewTargets = new List<ILine>(targets);
            MainView.DataRowCount = m_ViewTargets.Count;
            MainView.UpdateView();
        }
        public string GetRowCopyData()
        {
            if (!RowCopyEnabled)
            {
                return null;
            }
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(CreateHeaderCopyData());
            CreateBodyCopyData(m_ViewTargets.GetRange(MainView.SelectedArea.Y, MainView.SelectedArea.Height)).ForEach(target =>
            {
                sb.AppendLine(target);
            });
            return sb.ToString();
        }
        private string CreateHeaderCopyData()
        {
            // Tab separators let the pasted text split into spreadsheet columns.
            return string.Join("\t", new string[] { "商品名", "数量", "単価", "調整前金額", "調整額", "明細金額", "税率" });
        }
        private List<string> CreateBodyCopyData(List<ILine> targets)
        {
            return targets.ConvertAll(target => target.CopyData);
        }

        public void SelectAll()
        {
            // Starts at cell (0,0), spans every header column and every data row, then scrolls
            // back to the top-left cell.
            this.MainView.SelectedArea = new Rectangle(0, 0, this.MainView.HeadColumns.Count, this.MainView.DataRowCount);
            this.MainView.EnsureColumnVisible(new Point(0, 0));
        }

        private void MainView_ClickCell(object sender, CellEventArgs args)
        {
            // Empty grids, clicks outside body cells, other cells, and lines that are not invoice
            // lines or do not implement IProductDetailInfo all return without opening anything.
            if (this.MainView.DataRowCount < 1) { return; }
            if (args.ElementType != ViewElementType.BodyCell) { return; }
            if (args.CellName != "ProductDetailInfoBodyCell") { return; }
            if (!m_ViewTargets[args.Point.Y].IsInvoiceLine) { return; }
            if (!(m_ViewTargets[args.Point.Y] is IProductDetailInfo)) { return; }
            // The using block disposes the viewer once its modal dialog closes.
            using (ProductDetailInfoViewer viewer = new ProductDetailInfoViewer((IProductDetailInfo)m_ViewTargets[args.Point.Y], this.ClientInfo))
            {
                viewer.ShowDialog(Owner);
            }
        }
        private void MainView_DemandCellData(object sender, DemandCellEventArgs args)
        {
            var displayTarget = m_ViewTargets[args.RowIndex];
            // Non-invoice lines get their product detail cell disabled, matching the IsInvoiceLine
            // check in MainView_ClickCell.
            if (!displayTarget.IsInvoiceLine) { SetProductDetailInfoRowCell(args.RowIndex); }
            // Quantity and net price get a per-row cell whose number format depends on the value;
            // the decimal cast follows NeedSpecificFormat's type check.
            if (NeedSpecificFormat(args.Name, displayTarget)) { args.RowCell = CreateFormatRowCell(args.Name, (decimal)GetCellValue(displayTarget, args.Name)); }
            args.NewValue = GetCellValue(displayTarget, args.Name);
        }
        private TormetoRow GetBodyRow(int rowIndex)
        {
            // Rows are created on first request and reused afterwards.
            if (MainView.Rows[rowIndex] == null) { MainView.Rows[rowIndex] = new TormetoRow(); }
            return MainView.Rows[rowIndex];
        }
        private TormetoRowColumn GetBodyRowColumn(int rowIndex, string columnName)
        {
            TormetoRow row = this.GetBodyRow(rowIndex);
            if (row.FindColumn(columnName) == null) { row.Columns.Add(new TormetoRowColumn(columnName)); }
            return row.FindColumn(columnName);
        }
        /// <summary>
        /// Each level is find-or-add, so repeated requests for the same row, column and cell return
        /// one shared instance.
        /// </summary>
        private TormetoRowCell GetBodyRowCell(int rowIndex, string columnName, string cellName)
        {
            TormetoRowColumn column = this.GetBodyRowColumn(rowIndex, columnName);
            if (column.FindCell(cellName) == null) { column.Cells.Add(new TormetoRowCell(cellName)); }
            return column.FindCell(cellName);
        }
        private void SetProductDetailInfoRowCell(int rowIndex)
        {
            TormetoRowCell cell = this.GetBodyRowCell(rowIndex, "ProductNameBodyColumn", "ProductDetailInfoBodyCell");
            // Writes only when the cell is still enabled, so repeated redraws do not reset it.
            if (cell.Enabled) { cell.Enabled = false; }
        }
        private TormetoRowCell CreateFormatRowCell(string cellName, decimal displayValue)
        {
            return new TormetoRowCell(cellName) { CellStyle = { FormatStyle = OutputTextTool.GetTableNumberFormetWithDecimal(displayValue) } };
        }

        /// <summary>
        /// Maps a cell name to an ILine property, e.g. "TaxRateBodyCell" returns TaxRate; unknown
        /// names give an empty string, so those cells show blank.
        /// </summary>
        private object GetCellValue(ILine source, string cellName)
        {
            switch (cellName)
            {
                case "ProductNameBodyCell":
                    return source.ProductName;
                case "QuantityBodyCell":
                    return source.Quantity;
                case "NetPriceBodyCell":
                    return source.NetPrice;
                case "BeforeAdjustmentMoneyBodyCell":
                    return source.BeforeAdjustmentMoney;
                case "AdjustmentMoneyBodyCell":
                    return source.AdjustmentMoney;
                case "NetAmountBodyCell":
                    return source.NetAmount;
                case "TaxRateBodyCell":
                    return source.TaxRate;
                default:
                    return string.Empty;
            }
        }
        private bool NeedSpecificFormat(string cellName, ILine displayTarget)
        {
            // Both the cell name and the boxed value's runtime type must match; any other type
            // keeps the column's default format.
            return (cellName == "QuantityBodyCell" ||
                   cellName == "NetPriceBodyCell") &&
                   GetCellValue(displayTarget, cellName) is decimal;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the container only when it exists, then the base class disposes the control
            // and its children.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the grid that fills the control and attaches the cell data and click handlers,
        /// with layout suspended while properties are set.
        /// </summary>
        private void InitializeComponent()
        {
            this.MainView = new TormetoView();
            this.SuspendLayout();
            //
            // MainView
            //
            this.MainView.ContextMenu = null;
            this.MainView.Dock = DockStyle.Fill;
            this.MainView.HeadContextMenu = null;
            this.MainView.ImeMode = ImeMode.Disable;
            this.MainView.Location = new Point(0, 0);
            this.MainView.Name = "MainView";
            this.MainView.SelectColumnsMode = true;
            this.MainView.SelectedMultiArea = new Rectangle[0];
            this.MainView.Size = new Size(602, 282);
            this.MainView.TabIndex = 0;
            this.MainView.DemandCellData += new DemandCellDataEventHandler(this.MainView_DemandCellData);
            this.MainView.ClickCell += new CellEventHandler(this.MainView_ClickCell);
            //
            // LineTable
            //
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            this.Controls.Add(this.MainView);
            this.Name = "LineTable";
            this.Size = new Size(602, 282);
            this.ResumeLayout(false);
        }
    }
}
