/*
 * Builds the columns of the journal entry table. InitializeTable sets the body row count and
 * column width first, because the column builders read them. It then creates five groups in
 * left-to-right order: debit money, debit account, remarks, credit account and credit money. Each
 * group's header, body and, when footers are used, footer and total-row columns are appended to
 * the table. Account cells are laid out on a grid of rows and x-offsets derived from the company's
 * code lengths. The Dr/Cr define objects supply the cell names. The virtual members let derived
 * controllers change which cells appear and how groups are built.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.BaseFramework;
using TORMETO.Controls;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 仕訳入力表（TormetoTable）の列を作るコントローラです。
    /// 列グループを 借方金額・借方科目・摘要・貸方科目・貸方金額 の順に並べます。
    /// 科目の列は 科目／補助／中科目・小科目 の段と税区分（部門を管理するときは部門の段）を持ち、
    /// 幅は会社のコード桁数で決めます。派生クラスは列グループの作り方を替えます。
    /// </summary>
    public class JournalTableController
    {
        /// <summary>科目などの名称の文字数</summary>
        private const int KmkNameLength = 14;
        /// <summary>
        /// Money and remarks widths are fixed; only account columns follow the company's code
        /// lengths.
        /// </summary>
        private const float MoneyColumnWidth = 17f;
        private const float RemColumnWidth = 18f;
        /// <summary>科目の列の税区分の幅（税区分コード 3 桁 + 2）</summary>
        private const float TaxClassCellWidth = 5f;

        /// <summary>
        /// Comp is read through this reference each time, so the current company settings are used.
        /// </summary>
        private readonly IComp m_Controller;
        /// <summary>
        /// CreateKmkBodyColumn_Normal tells debit from credit by comparing the define to this exact
        /// instance.
        /// </summary>
        private readonly IDrCrDefine m_DrDefine = new DrDefineClass();
        private readonly IDrCrDefine m_CrDefine = new CrDefineClass();

        public JournalTableController(TormetoView table, InputProgramClass inputProgramClass, IComp controller)
        {
            this.Table = table;
            this.InputProgramClass = inputProgramClass;
            m_Controller = controller;
        }

        /// <summary>仕訳入力表</summary>
        protected TormetoView Table { get; private set; }

        /// <summary>入力する処理の種類</summary>
        protected InputProgramClass InputProgramClass { get; private set; }

        /// <summary>会社</summary>
        protected BEComp Comp
        {
            get { return m_Controller.Comp; }
        }

        /// <summary>科目の列の幅</summary>
        protected float ColumnWidth { get; set; }

        /// <summary>部門を管理するか</summary>
        protected virtual bool IsBuManage
        {
            get { return this.Comp.BuManageMode != BuManageMode.NotManage; }
        }

        /// <summary>摘要の列に内部取引のセルを置くか</summary>
        protected virtual bool UseInTranCell
        {
            get { return true; }
        }

        /// <summary>合計欄を置くか</summary>
        protected virtual bool UseFooter
        {
            get { return true; }
        }

        /// <summary>
        /// 入力表を作り直します。
        /// </summary>
        /// <param name="style">表示形式（標準は 3 段、V12 は部門を管理するとき 4 段）</param>
        /// <param name="isTaxCalc">消費税を計算するか（金額の列に税計算区分と消費税額を置きます）</param>
        /// <param name="hasEDocArea">摘要の列に証憑の領域を置くか</param>
        public virtual void InitializeTable(DisplaySlipStyle style, bool isTaxCalc, bool hasEDocArea)
        {
            // Four body rows only for V12 with department management; otherwise three. This must
            // precede column creation, because the remarks bottom row and the department placement
            // read BodyTextHeight.
            this.Table.BodyTextHeight = style == DisplaySlipStyle.V12 && this.IsBuManage ? 4 : 3;
            this.Table.FootTextHeight = 1;
            // Computed before the account groups are built, since they use ColumnWidth.
            this.UpdateColumnWidth(style);

            this.Table.HeadColumns.Clear();
            this.Table.BodyColumns.Clear();
            this.Table.FootColumns.Clear();
            this.Table.HeadColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableTitleForeColor;
            this.Table.HeadColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableTitleBackColor;
            this.Table.BodyColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableRowForeColor;
            this.Table.BodyColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableRowBackColor;
            this.Table.BodyColumns.DefaultAltStyle.ForeColor = DefaultLabelStyle.TableRowAltForeColor;
            this.Table.BodyColumns.DefaultAltStyle.BackColor = DefaultLabelStyle.TableRowAltBackColor;
            this.Table.FootColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableTitleForeColor;
            this.Table.FootColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableTitleBackColor;
            // The footer row is created on first use and reused afterwards.
            if (this.Table.FootRow == null)
            {
                this.Table.FootRow = new TormetoRow();
            }

            // List order is the on-screen order from left to right.
            var columnGroups = new List<JournalTableColumns>
            {
                this.CreateMoneyColumns(DrCrMode.Dr, isTaxCalc),
                this.CreateKmkColumns(style, m_DrDefine, true),
                this.CreateRemColumns(hasEDocArea),
                this.CreateKmkColumns(style, m_CrDefine, false),
                this.CreateMoneyColumns(DrCrMode.Cr, isTaxCalc),
            };
            columnGroups.ForEach(columns =>
            {
                columns.HeaderColumns.ForEach(column => this.Table.HeadColumns.Add(column));
                columns.BodyColumns.ForEach(column => this.Table.BodyColumns.Add(column));
                // When UseFooter is false, each group's footer and total-row columns are built but
                // never added.
                if (this.UseFooter)
                {
                    columns.FooterColumns.ForEach(column => this.Table.FootColumns.Add(column));
                    columns.RowColumns.ForEach(column => this.Table.FootRow.Columns.Add(column));
                }
            });
        }

        /// <summary>付箋（ラベル）と内部取引の画像を入力表に読み込みます。</summary>
        public virtual void InitializeTableImageList(List<BELabel> labelList)
        {
            // Label images go first, then in-transaction images. InTranImageOffset is set to the
            // label count, so with five labels the in-transaction images are looked up from index
            // five.
            this.Table.CellIamgeList = new ImageList();
            this.Table.CellIamgeList.ImageSize = new Size(20, 20);
            this.Table.CellIamgeList.ColorDepth = ColorDepth.Depth32Bit;
            this.Table.CellIamgeList.Images.AddRange(ResourceManager.GetLabelBitmapList(labelList).ToArray());
            JournalCommonTools.InTranImageOffset = labelList.Count;
            this.Table.CellIamgeList.Images.AddRange(ResourceManager.GetInTranBitmapList().ToArray());
        }

        /// <summary>
        /// 科目の列の幅を決めます: 科目・補助・中科目・小科目（V12 で部門を管理するときは部門も）のコードの最大桁数と名称 14 文字と、1 段目の右に並べる税区分の名称。
        /// </summary>
        protected virtual void UpdateColumnWidth(DisplaySlipStyle style)
        {
            // Takes the longest of the four code lengths. For example, lengths 5, 3, 4 and 4 give
            // 5; in V12 with a department code length of 6 it becomes 6. The column width is
            // GetColumnWidth of that length and 14 name characters, plus 5 for the tax class.
            int codeLength = new[] { this.Comp.KmkCodeLength, this.Comp.HojoCodeLength, this.Comp.CyuCodeLength, this.Comp.ShoCodeLength }
                .Select(length => (int)length).Max();
            if (style == DisplaySlipStyle.V12 && this.IsBuManage)
            {
                codeLength = Math.Max(codeLength, (int)this.Comp.BuCodeLength);
            }
            this.ColumnWidth = JournalTableTools.GetColumnWidth(codeLength, KmkNameLength) + TaxClassCellWidth;
        }

        /// <summary>F8 キーだけで部門の入力を始めないか（始めないなら true）</summary>
        protected virtual bool IsSuppressF8Key(DrCrMode drCrMode)
        {
            // By default the result depends only on department management, not on debit or credit.
            return !this.IsBuManage;
        }

        /// <summary>科目の列の見出し</summary>
        protected virtual string GetKmkColumnText(IDrCrDefine define)
        {
            return this.IsBuManage ? define.KmkAndBuText : define.KmkText;
        }

        /// <summary>科目の列グループ（見出し、明細、合計欄）</summary>
        protected virtual JournalTableColumns CreateKmkColumns(DisplaySlipStyle style, IDrCrDefine define, bool isTotalMoney)
        {
            var columns = new JournalTableColumns();

            // Header, body and footer share the define's account column name; only the header and
            // body are resizable.
            var header = new TormetoColumn(define.ColumnNameKmk, this.ColumnWidth);
            header.CanResize = true;
            var headerCell = new TormetoCell(this.GetKmkColumnText(define), CellType.Label);
            headerCell.CellStyle.Alignment = StringAlignment.Center;
            headerCell.CellStyle.LineAlignment = StringAlignment.Center;
            header.Cells.Add(headerCell);
            columns.HeaderColumns.Add(header);

            columns.BodyColumns.Add(this.CreateKmkBodyColumn_Normal(define));

            var footer = new TormetoColumn(define.ColumnNameKmk, this.ColumnWidth);
            var footerCell = new TormetoCell(string.Empty, CellType.Label);
            footerCell.CellStyle.Alignment = StringAlignment.Center;
            footerCell.CellStyle.LineAlignment = StringAlignment.Center;
            footer.Cells.Add(footerCell);
            columns.FooterColumns.Add(footer);
            return columns;
        }

        /// <summary>
        /// 科目の明細の列: 1 段目 科目と税区分、2 段目 補助（中科目）、3 段目 小科目、部門を管理するときは 4 段目（V12）または
        /// 3 段目の右に部門。コードのセルの右に名称のセルを置きます。
        /// </summary>
        protected virtual TormetoColumn CreateKmkBodyColumn_Normal(IDrCrDefine define)
        {
            var column = new TormetoColumn(define.ColumnNameKmk, this.ColumnWidth);
            column.CanResize = true;
            BEComp comp = this.Comp;
            // Name cells start two units past the longest code, so with a longest code of 5 they
            // start at x = 7 on every row.
            float nameX = new[] { comp.KmkCodeLength, comp.HojoCodeLength, comp.CyuCodeLength, comp.ShoCodeLength }.Select(length => (int)length).Max() + 2f;

            column.Cells.Add(JournalCommonTools.CreateBodyCell_KmkCode(define.BodyKmkCodeName, 0, 0, comp.KmkCodeLength, comp.KmkCodeFillZero));
            // 1 段目の右端に税区分のコードと名称を並べます（オンラインはコードを空けて名称を出します）。
            TormetoCell kmkText = JournalCommonTools.CreateBodyCell_KmkText(define.BodyKmkTextName, nameX, 0);
            kmkText.Partner = define.BodyKmkCodeName;
            // Shortening the account name leaves room in the first row for the tax class cells
            // placed after it.
            kmkText.TextWidth -= TaxClassCellWidth;
            column.Cells.Add(kmkText);

            column.Cells.Add(JournalCommonTools.CreateBodyCell_HojoCode(define.BodyHojoCodeName, 0, 1, comp.HojoCodeLength, comp.HojoCodeFillZero));
            // The sub-account (cyu) code shares row 1 and x = 0 with the hojo code and is
            // partnered to it.
            TormetoCell cyuCode = JournalCommonTools.CreateBodyCell_CyuCode(define.BodyCyuCodeName, 0, 1, comp.CyuCodeLength, comp.CyuCodeFillZero);
            cyuCode.Partner = define.BodyHojoCodeName;
            column.Cells.Add(cyuCode);
            TormetoCell hojoText = JournalCommonTools.CreateBodyCell_HojoText(define.BodyHojoTextName, nameX, 1);
            hojoText.Partner = define.BodyHojoCodeName;
            column.Cells.Add(hojoText);

            column.Cells.Add(JournalCommonTools.CreateBodyCell_ShoCode(define.BodyShoCodeName, 0, 2, comp.ShoCodeLength, comp.ShoCodeFillZero));
            TormetoCell shoText = JournalCommonTools.CreateBodyCell_ShoText(define.BodyShoTextName, nameX, 2);
            shoText.Partner = define.BodyShoCodeName;
            column.Cells.Add(shoText);

            // Tax class cells follow the shortened account name. The code sits at nameX plus that
            // width, and the name follows the code and is fixed at 5 wide.
            float taxX = nameX + kmkText.TextWidth;
            TormetoCell taxClassCode = JournalCommonTools.CreateBodyCell_TaxClassCode(define.BodyTaxClassCodeName, taxX, 0);
            taxClassCode.Partner = define.BodyKmkCodeName;
            column.Cells.Add(taxClassCode);
            TormetoCell taxClassText = JournalCommonTools.CreateBodyCell_TaxClassText(define.BodyTaxClassTextName, taxX + taxClassCode.TextWidth, 0);
            taxClassText.TextWidth = TaxClassCellWidth;
            taxClassText.Partner = define.BodyTaxClassCodeName;
            column.Cells.Add(taxClassText);

            if (this.IsBuManage)
            {
                // The department goes to row 3 at x = 0 when the table has four body rows.
                // Otherwise it goes on row 2, right after the small-account name at nameX plus its
                // width. A department name cell exists only in the four-row layout.
                float buY = this.Table.BodyTextHeight >= 4 ? 3 : 2;
                float buX = buY == 3 ? 0 : nameX + shoText.TextWidth;
                TormetoCell buCode = JournalCommonTools.CreateBodyCell_BuCode(define.BodyBuCodeName, buX, buY, comp.BuCodeLength);
                // Only the debit define instance counts as Dr; any other define is treated as Cr.
                buCode.SuppressF8Key = this.IsSuppressF8Key(define == m_DrDefine ? DrCrMode.Dr : DrCrMode.Cr);
                column.Cells.Add(buCode);
                if (buY == 3)
                {
                    column.Cells.Add(JournalCommonTools.CreateBodyCell_BuText(define.BodyBuTextName, nameX, 3));
                }
            }
            return column;
        }

        /// <summary>
        /// 金額の列グループ: 明細は金額と（消費税を計算するとき）税計算区分・消費税額、合計欄は合計金額。
        /// </summary>
        protected virtual JournalTableColumns CreateMoneyColumns(DrCrMode mode, bool isTaxCalc)
        {
            IDrCrDefine define = mode == DrCrMode.Dr ? m_DrDefine : m_CrDefine;
            var columns = new JournalTableColumns();

            var header = new TormetoColumn(define.ColumnNameMoney, MoneyColumnWidth);
            var headerCell = new TormetoCell(define.MoneyText, CellType.Label);
            headerCell.CellStyle.Alignment = StringAlignment.Center;
            headerCell.CellStyle.LineAlignment = StringAlignment.Center;
            header.Cells.Add(headerCell);
            columns.HeaderColumns.Add(header);

            var body = new TormetoColumn(define.ColumnNameMoney, MoneyColumnWidth);
            body.Cells.Add(JournalCommonTools.CreateBodyCell_Money(define.BodyMoneyName, 0, 0, false));
            if (isTaxCalc)
            {
                // Tax cells sit on row 1: the calculation mode at x = 0 and the tax amount right
                // after it, at the mode cell's width.
                TormetoCell taxCalcMode = JournalCommonTools.CreateBodyCell_TaxCalcMode(define.BodyTaxCalcModeName, 0, 1);
                taxCalcMode.Partner = define.BodyTaxMoneyName;
                body.Cells.Add(taxCalcMode);
                TormetoCell taxMoney = JournalCommonTools.CreateBodyCell_TaxMoney(define.BodyTaxMoneyName, taxCalcMode.TextWidth, 1);
                taxMoney.Partner = define.BodyMoneyName;
                body.Cells.Add(taxMoney);
            }
            columns.BodyColumns.Add(body);

            // The footer uses the total-money column name. The total row refers to that footer
            // column and its total cell by name.
            var footer = new TormetoColumn(define.ColumnNameTotalMoney, MoneyColumnWidth);
            TormetoCell total = JournalCommonTools.CreateFooterCell_Money(define.FooterTotalName, 0, 0);
            footer.Cells.Add(total);
            columns.FooterColumns.Add(footer);
            var totalRow = new TormetoRowColumn(footer.Name);
            totalRow.Cells.Add(new TormetoRowCell(total.Name));
            columns.RowColumns.Add(totalRow);
            return columns;
        }

        /// <summary>
        /// 摘要の列グループ: 明細は摘要文、最下段に付箋・内部取引・摘要コードと番号1・番号2（証憑の領域を置くときはその分空けます）。
        /// </summary>
        protected virtual JournalTableColumns CreateRemColumns(bool hasEDocArea = false)
        {
            var columns = new JournalTableColumns();

            var header = new TormetoColumn("Rem", RemColumnWidth);
            header.CanResize = true;
            var headerCell = new TormetoCell("摘\u3000\u3000\u3000\u3000\u3000要", CellType.Label);
            headerCell.CellStyle.Alignment = StringAlignment.Center;
            headerCell.CellStyle.LineAlignment = StringAlignment.Center;
            header.Cells.Add(headerCell);
            columns.HeaderColumns.Add(header);

            var body = new TormetoColumn("Rem", RemColumnWidth);
            body.CanResize = true;
            // The bottom row index is BodyTextHeight minus 1: row 2 with three rows, row 3 with
            // four.
            float bottom = this.Table.BodyTextHeight - 1;
            // 最下段: 摘要コードは付箋・内部取引の場所で入力し（幅はその分）、その右に番号1（幅 8）・番号2
            TormetoCell remCode = JournalCommonTools.CreateBodyCell_RemCode("RemCode", 0, bottom);
            remCode.Partner = "RemText";
            body.Cells.Add(remCode);
            // Offsets accumulate from the left. Without an evidence area, the label cell sits at
            // 0.3 and the in-transaction cell at 3.2, giving x = 6.3. The remarks code then spans
            // 6.3, number 1 starts at 6.3 and number 2 at 14.3. With an evidence area every offset
            // shifts right by 2.
            float x = hasEDocArea ? 2f : 0f;
            if (hasEDocArea)
            {
                // A blank cell occupies the start of the bottom row when the evidence area is
                // present.
                body.Cells.Add(JournalTableTools.CreateBlankCell(0, bottom, "RemText"));
            }
            body.Cells.Add(JournalCommonTools.CreateBodyCell_Label("Label", x + 0.3f, bottom));
            x += 3.2f;
            if (this.UseInTranCell)
            {
                body.Cells.Add(JournalCommonTools.CreateBodyCell_InTran("InTranName", x, bottom));
                x += 3.1f;
            }
            // The remarks code cell is widened to cover the label and in-transaction cells, so its
            // entry happens in their place.
            remCode.TextWidth = x;
            // The remarks text starts at the top-left and is given the bottom row index.
            body.Cells.Add(JournalCommonTools.CreateBodyCell_RemText("RemText", 0, 0, bottom));
            body.Cells.Add(JournalCommonTools.CreateBodyCell_Number1(Cells.Number1, x, bottom));
            body.Cells.Add(JournalCommonTools.CreateBodyCell_Number2(Cells.Number2, x + 8f, bottom));
            columns.BodyColumns.Add(body);

            var footer = new TormetoColumn("Rem", RemColumnWidth);
            footer.CanResize = true;
            // The remarks footer holds a single empty label.
            footer.Cells.Add(new TormetoCell(string.Empty, CellType.Label));
            columns.FooterColumns.Add(footer);
            return columns;
        }
    }
}
