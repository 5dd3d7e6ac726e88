/*
 * Builds the body layout of the journal table: it derives code and text widths from the company's
 * configured code lengths, clears TableView.BodyColumns, then adds columns of cells in a fixed
 * order for the current DisplaySlipStyle. In Plain style the columns are Date, DrKmk, DrTax,
 * CrKmk, CrTax, Money and Rem, and the tax class and Bu codes sit in their own Tax columns. In
 * WithBu style there is no Tax column: the tax class shares row 0 of each Kmk column, and the Bu
 * code takes a fourth row there. Many cells carry a Partner string that holds the name of another
 * cell built here, so cell names and Partner strings have to be changed together. Every blank
 * filler cell takes its name from the m_BlankNum counter, which this method advances but never
 * resets, and all settings are read from Controller.XComp.Comp, which must be available before the
 * call.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Controls;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.BsCommon;
using TORMETO.ADO;
using TORMETO.BaseClient;
using TORMETO.OutputTools;
using TORMETO.ClientTemplates;
using TORMETO.Acc.ClTools;

namespace TORMETO.Acc.Client.Journal.A260
{
    public partial class MainForm : TORMETO.Acc.ClTools.JournalCommonClientBase
    {
        /// <summary>
        /// Rebuilds the body columns from scratch on each call, because Clear runs before any
        /// column is added. The switch below has no default branch, so a DisplaySlipStyle other
        /// than Plain or WithBu leaves the table with no body columns at all.
        /// </summary>
        private void InitializeViewBody()
        {
            // KmkCodeWidth becomes the longest of the Kmk, Hojo, Cyu and Sho code lengths, and the
            // Bu length counts too in WithBu style when Bu is managed. Because it starts at 0, a
            // company whose lengths are all 0 gets a code width of 0.
            int KmkCodeWidth = 0;
            int AuxiCodeWidth = 0;
            float KmkWidth = 0;

            // For example, lengths Kmk 3, Hojo 5, Cyu 2 and Sho 4 leave KmkCodeWidth at 5 after
            // these four steps, and that value feeds every KmkWidth formula below.
            KmkCodeWidth = Math.Max(Controller.XComp.Comp.KmkCodeLength, KmkCodeWidth);
            KmkCodeWidth = Math.Max(Controller.XComp.Comp.HojoCodeLength, KmkCodeWidth);
            KmkCodeWidth = Math.Max(Controller.XComp.Comp.CyuCodeLength, KmkCodeWidth);
            KmkCodeWidth = Math.Max(Controller.XComp.Comp.ShoCodeLength, KmkCodeWidth);

            // Taking Max against a starting value of 0 makes AuxiCodeWidth always 14; no company
            // setting changes it, so it adds a fixed 14 to the Kmk column widths.
            AuxiCodeWidth = Math.Max(14, AuxiCodeWidth);
            AuxiCodeWidth = Math.Max(14, AuxiCodeWidth);

            // The Bu code shares the Kmk columns only in WithBu style, so only then can its length
            // widen the code part. In Plain style the Bu code sits in the Tax columns and is sized
            // through TaxWidth instead.
            if (Controller.DisplaySlipStyle == DisplaySlipStyle.WithBu && Controller.XComp.Comp.BuManageMode != BuManageMode.NotManage)
            {
                KmkCodeWidth = Math.Max(Controller.XComp.Comp.BuCodeLength, KmkCodeWidth);
            }
            // KmkTextWidth is the offset passed to every name cell (KmkText, HojoText, ShoText
            // and, in WithBu, BuText): the longest code length plus 2. With the example lengths it
            // is 5 + 2 = 7, so widening any code length also moves every name cell to the right.
            float KmkTextWidth = 0;

            KmkTextWidth = Math.Max(Controller.XComp.Comp.KmkCodeLength + 2, KmkTextWidth);
            KmkTextWidth = Math.Max(Controller.XComp.Comp.HojoCodeLength + 2, KmkTextWidth);
            KmkTextWidth = Math.Max(Controller.XComp.Comp.CyuCodeLength + 2, KmkTextWidth);
            KmkTextWidth = Math.Max(Controller.XComp.Comp.ShoCodeLength + 2, KmkTextWidth);

            // This follows the same Bu rule as KmkCodeWidth, so a Bu code of length 8 in a managed
            // WithBu layout raises the text offset to 10.
            if (Controller.DisplaySlipStyle == DisplaySlipStyle.WithBu && Controller.XComp.Comp.BuManageMode != BuManageMode.NotManage)
            {
                KmkTextWidth = Math.Max(Controller.XComp.Comp.BuCodeLength + 2, KmkTextWidth);
            }

            TormetoColumn pcColumn;
            TormetoCell pcCell;

            // The normal and alternate row colours are copied from DefaultLabelStyle on every
            // call, before the old columns are removed.
            TableView.BodyColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableRowForeColor;
            TableView.BodyColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableRowBackColor;
            TableView.BodyColumns.DefaultAltStyle.ForeColor = DefaultLabelStyle.TableRowAltForeColor;
            TableView.BodyColumns.DefaultAltStyle.BackColor = DefaultLabelStyle.TableRowAltBackColor;
            // Without this Clear, a second call would append a second set of columns that reuse
            // cell names such as Date and Money.
            TableView.BodyColumns.Clear();

            switch (Controller.DisplaySlipStyle)
            {
                case DisplaySlipStyle.Plain:
                    // In Plain style both Kmk columns are the code width plus the fixed 14 plus 5;
                    // with the example lengths that is 5 + 14 + 5 = 24.
                    KmkWidth = KmkCodeWidth + AuxiCodeWidth + 5;

                    //税
                    float TaxWidth = 0;
                    // With Bu managed, the Tax column holds both the tax class code and the Bu
                    // code, so it is the Bu length plus 2 but never less than 8 (length 3 gives 8,
                    // length 10 gives 12). Otherwise it holds only the tax class code and gets a
                    // fixed width of 4.
                    if (Controller.XComp.Comp.BuManageMode != BuManageMode.NotManage)
                    {
                        TaxWidth = Math.Max(Controller.XComp.Comp.BuCodeLength + 2, 8);
                    }
                    else
                    {
                        TaxWidth = 4;
                    }

                    // The Date column has a fixed width of 19: MgrCode on row 0, Date on row 1,
                    // and Icon and JournalNum sharing row 2, with JournalNum passed offset 3 on
                    // that row.
                    pcColumn = new TormetoColumn("Date", 19);
                    // Each blank is named Blank plus the current counter, and the counter is
                    // advanced straight after, so blanks built here never share a name; every new
                    // blank needs the same increment. This one is partnered with MgrCode and has
                    // height 1 and width 19, the full width of the column.
                    pcCell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 0);
                    m_BlankNum++;
                    pcCell.Partner = "MgrCode";
                    pcCell.TextHeight = 1;
                    pcCell.TextWidth = 19;
                    pcColumn.Cells.Add(pcCell);

                    pcCell = JournalCommonTools.CreateBodyCell_MgrCode("MgrCode", 0, 0);
                    pcCell.ToolTipVisible = true;
                    pcColumn.Cells.Add(pcCell);

                    // EditMode false keeps Date read-only in this table, even though the factory
                    // receives the company's StartDate, EndDate and KoyomiMode.
                    pcCell = JournalCommonTools.CreateBodyCell_Date("Date", 0, 1, Controller.XComp.Comp.StartDate, Controller.XComp.Comp.EndDate, Controller.XComp.Comp.KoyomiMode, false);
                    pcCell.EditMode = false;
                    pcColumn.Cells.Add(pcCell);

                    pcCell = JournalCommonTools.CreateBodyCell_Icon("Icon", 0, 2);
                    pcCell.Partner = "Date";
                    pcColumn.Cells.Add(pcCell);

                    // JournalNum is read-only, left-aligned and 16 wide. Like Icon, it names Date
                    // as its Partner.
                    pcCell = JournalCommonTools.CreateBodyCell_JournalNumber("JournalNum", 3, 2, Controller.XComp.Comp.JournalNumberMode);
                    pcCell.EditMode = false;
                    pcCell.Partner = "Date";
                    pcCell.TextWidth = 16;
                    pcCell.CellStyle.Alignment = StringAlignment.Near;
                    pcColumn.Cells.Add(pcCell);
                    TableView.BodyColumns.Add(pcColumn);

                    // This column for the Dr side uses KmkWidth and has three rows: Kmk on row 0,
                    // Hojo and Cyu sharing row 1, and Sho on row 2. A blank of height 1 is added
                    // first for each row and is partnered with that row's code cell.
                    pcColumn = new TormetoColumn("DrKmk", KmkWidth);
                    pcCell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 0);
                    m_BlankNum++;
                    pcCell.Partner = "DrKmkCode";
                    pcCell.TextHeight = 1;
                    pcColumn.Cells.Add(pcCell);

                    pcCell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 1);
                    m_BlankNum++;
                    pcCell.Partner = "DrHojoCode";
                    pcCell.TextHeight = 1;
                    pcColumn.Cells.Add(pcCell);

                    pcCell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 2);
                    m_BlankNum++;
                    pcCell.Partner = "DrShoCode";
                    pcCell.TextHeight = 1;
                    pcColumn.Cells.Add(pcCell);

                    // Code cells are passed offset 0 together with the company's code length and
                    // zero-fill flag. The matching text cells are passed KmkTextWidth, which is 2
                    // more than the longest code length.
                    pcCell = JournalCommonTools.CreateBodyCell_KmkCode("DrKmkCode", 0, 0,
                            Controller.XComp.Comp.KmkCodeLength, Controller.XComp.Comp.KmkCodeFillZero);
                    pcColumn.Cells.Add(pcCell);

                    pcCell = JournalCommonTools.CreateBodyCell_KmkText("DrKmkText", KmkTextWidth, 0);
                    pcCell.Partner = "DrKmkCode";
                    pcColumn.Cells.Add(pcCell);

                    // Hojo and Cyu are both passed offset 0 on row 1. Their Partner strings form
                    // the chain DrShoCode to DrHojoCode to DrCyuCode to DrKmkCode, and DrKmkCode
                    // has no Partner set here.
                    pcCell = JournalCommonTools.CreateBodyCell_HojoCode("DrHojoCode", 0, 1,
                        Controller.XComp.Comp.HojoCodeLength, Controller.XComp.Comp.HojoCodeFillZero);
                    pcCell.Partner = "DrCyuCode";
                    pcColumn.Cells.Add(pcCell);

                    pcCell = JournalCommonTools.CreateBodyCell_CyuCode("DrCyuCode", 0, 1,
                        Controller.XComp.Comp.CyuCodeLength, Controller.XComp.Comp.CyuCodeFillZero);
                    pcCell.Partner = "DrKmkCode";
                    pcColumn.Cells.Add(pcCell);

                    pcCell = JournalCommonTools.CreateBodyCell_HojoText("DrHojoText", KmkTextWidth, 1);
                    pcCell.Partner = "DrHojoCode";
                    pcColumn.Cells.Add(pcCell);

                    pcCell = JournalCommonTools.CreateBodyCell_ShoCode("DrShoCode", 0, 2,
                            Controller.XComp.Comp.ShoCodeLength, Controller.XComp.Comp.ShoCodeFillZero);
                    pcCell.Partner = "DrHojoCode";
                    pcColumn.Cells.Add(pcCell);

                    pcCell = JournalCommonTools.CreateBodyCell_ShoText("DrShoText", KmkTextWidth, 2);
                    pcCell.Partner = "DrShoCode";
                    pcColumn.Cells.Add(pcCell);

                    TableView.BodyColumns.Add(pcColumn);

                    // Without Bu management, the DrTax column has a single row holding a
                    // borderless blank and the tax class code. With Bu management it has two rows:
                    // the tax class code, left-aligned on row 0, and the Bu code on row 1, each
                    // over a blank of height 1.
                    pcColumn = new TormetoColumn("DrTax", TaxWidth);
                    if (Controller.XComp.Comp.BuManageMode == BuManageMode.NotManage)
                    {
                        pcCell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 0);
                        m_BlankNum++;
                        pcCell.Partner = "DrTaxClassCode";
                        pcCell.CellStyle.BorderSide = CellBorderSide.None;
                        pcColumn.Cells.Add(pcCell);

                        pcCell = JournalCommonTools.CreateBodyCell_TaxClassCode("DrTaxClassCode", 0, 0);
                        // The Partner here is DrShoText, a cell in the DrKmk column added just
                        // before, not a cell in this Tax column.
                        pcCell.Partner = "DrShoText";
                        pcCell.ToolTipVisible = true;
                        pcColumn.Cells.Add(pcCell);
                    }
                    else
                    {
                        pcCell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 0);
                        m_BlankNum++;
                        pcCell.Partner = "DrTaxClassCode";
                        pcCell.TextHeight = 1;
                        pcColumn.Cells.Add(pcCell);

                        pcCell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 1);
                        m_BlankNum++;
                        pcCell.Partner = "DrBuCode";
                        pcCell.TextHeight = 1;
                        pcColumn.Cells.Add(pcCell);

                        pcCell = JournalCommonTools.CreateBodyCell_TaxClassCode("DrTaxClassCode", 0, 0);
                        pcCell.Partner = "DrShoText";
                        pcCell.CellStyle.Alignment = StringAlignment.Near;
                        pcCell.ToolTipVisible = true;
                        pcColumn.Cells.Add(pcCell);

                        pcCell = JournalCommonTools.CreateBodyCell_BuCode("DrBuCode", 0, 1, Controller.XComp.Comp.BuCodeLength);
                        pcCell.Partner = "DrTaxClassCode";
                        pcCell.ToolTipVisible = true;
                        pcColumn.Cells.Add(pcCell);
                    }
                    TableView.BodyColumns.Add(pcColumn);

                    // The Cr side repeats the DrKmk column cell for cell with Cr names, so any
                    // change to the Dr column must be copied here to keep both sides alike.
                    pcColumn = new TormetoColumn("CrKmk", KmkWidth);
                    pcCell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 0);
                    m_BlankNum++;
                    pcCell.Partner = "CrKmkCode";
                    pcCell.TextHeight = 1;
                    pcColumn.Cells.Add(pcCell);

                    pcCell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 1);
                    m_BlankNum++;
                    pcCell.Partner = "CrHojoCode";
                    pcCell.TextHeight = 1;
                    pcColumn.Cells.Add(pcCell);

                    pcCell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 2);
                    m_BlankNum++;
                    pcCell.Partner = "CrShoCode";
                    pcCell.TextHeight = 1;
                    pcColumn.Cells.Add(pcCell);

                    pcCell = JournalCommonTools.CreateBodyCell_KmkCode("CrKmkCode", 0, 0,
                        Controller.XComp.Comp.KmkCodeLength, Controller.XComp.Comp.KmkCodeFillZero);
                    pcColumn.Cells.Add(pcCell);

                    pcCell = JournalCommonTools.CreateBodyCell_KmkText("CrKmkText", KmkTextWidth, 0);
                    pcCell.Partner = "CrKmkCode";
                    pcColumn.Cells.Add(pcCell);

                    pcCell = JournalCommonTools.CreateBodyCell_HojoCode("CrHojoCode", 0, 1,
                        Controller.XComp.Comp.HojoCodeLength, Controller.XComp.Comp.HojoCodeFillZero);
                    pcCell.Partner = "CrCyuCode";
                    pcColumn.Cells.Add(pcCell);

                    pcCell = JournalCommonTools.CreateBodyCell_CyuCode("CrCyuCode", 0, 1,
                        Controller.XComp.Comp.CyuCodeLength, Controller.XComp.Comp.CyuCodeFillZero);
                    pcCell.Partner = "CrKmkCode";
                    pcColumn.Cells.Add(pcCell);

                    pcCell = JournalCommonTools.CreateBodyCell_HojoText("CrHojoText", KmkTextWidth, 1);
                    pcCell.Partner = "CrHojoCode";
                    pcColumn.Cells.Add(pcCell);

                    pcCell = JournalCommonTools.CreateBodyCell_ShoCode("CrShoCode", 0, 2,
                            Controller.XComp.Comp.ShoCodeLength, Controller.XComp.Comp.ShoCodeFillZero);
                    pcCell.Partner = "CrHojoCode";
                    pcColumn.Cells.Add(pcCell);

                    pcCell = JournalCommonTools.CreateBodyCell_ShoText("CrShoText", KmkTextWidth, 2);
                    pcCell.Partner = "CrShoCode";
                    pcColumn.Cells.Add(pcCell);

                    TableView.BodyColumns.Add(pcColumn);

                    // This mirrors the DrTax column for the Cr side; CrTaxClassCode is partnered
                    // with CrShoText in the CrKmk column just added.
                    pcColumn = new TormetoColumn("CrTax", TaxWidth);
                    if (Controller.XComp.Comp.BuManageMode == BuManageMode.NotManage)
                    {
                        pcCell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 0);
                        m_BlankNum++;
                        pcCell.Partner = "CrTaxClassCode";
                        pcCell.CellStyle.BorderSide = CellBorderSide.None;
                        pcColumn.Cells.Add(pcCell);

                        pcCell = JournalCommonTools.CreateBodyCell_TaxClassCode("CrTaxClassCode", 0, 0);
                        pcCell.Partner = "CrShoText";
                        pcCell.ToolTipVisible = true;
                        pcColumn.Cells.Add(pcCell);
                    }
                    else
                    {
                        pcCell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 0);
                        m_BlankNum++;
                        pcCell.Partner = "CrTaxClassCode";
                        pcCell.TextHeight = 1;
                        pcColumn.Cells.Add(pcCell);

                        pcCell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 1);
                        m_BlankNum++;
                        pcCell.Partner = "CrBuCode";
                        pcCell.TextHeight = 1;
                        pcColumn.Cells.Add(pcCell);

                        pcCell = JournalCommonTools.CreateBodyCell_TaxClassCode("CrTaxClassCode", 0, 0);
                        pcCell.Partner = "CrShoText";
                        pcCell.CellStyle.Alignment = StringAlignment.Near;
                        pcCell.ToolTipVisible = true;
                        pcColumn.Cells.Add(pcCell);

                        pcCell = JournalCommonTools.CreateBodyCell_BuCode("CrBuCode", 0, 1, Controller.XComp.Comp.BuCodeLength);
                        pcCell.Partner = "CrTaxClassCode";
                        pcCell.ToolTipVisible = true;
                        pcColumn.Cells.Add(pcCell);
                    }
                    TableView.BodyColumns.Add(pcColumn);

                    // The amount column has a fixed width of 17: Money on row 0, with TaxCalcMode
                    // and TaxMoney sharing row 1 and TaxMoney passed offset 2. All three cells are
                    // read-only in this table.
                    pcColumn = new TormetoColumn("Money", 17);
                    pcCell = JournalCommonTools.CreateBodyCell_Money("Money", 0, 0, false);
                    pcCell.EditMode = false;
                    pcColumn.Cells.Add(pcCell);

                    pcCell = JournalCommonTools.CreateBodyCell_TaxCalcMode("TaxCalcMode", 0, 1);
                    pcCell.EditMode = false;
                    pcColumn.Cells.Add(pcCell);

                    pcCell = JournalCommonTools.CreateBodyCell_TaxMoney("TaxMoney", 2, 1);
                    pcCell.EditMode = false;
                    pcColumn.Cells.Add(pcCell);

                    TableView.BodyColumns.Add(pcColumn);

                    // The Rem column starts at width 18 and may be resized. RemText is placed at
                    // the top, and the code, label, number and filler cells are all placed on row
                    // 2.
                    pcColumn = new TormetoColumn("Rem", 18);
                    pcColumn.CanResize = true;

                    // RemCode is given a width of 6.4, exactly where Number1 starts once x reaches
                    // 3.3 + 3.1 = 6.4.
                    pcCell = JournalCommonTools.CreateBodyCell_RemCode("RemCode", 0f, 2f);
                    pcCell.TextWidth = 6.4f;
                    pcColumn.Cells.Add(pcCell);

                    pcCell = JournalCommonTools.CreateBodyCell_Label("Label", 0.3f, 2f);
                    pcColumn.Cells.Add(pcCell);

                    // x tracks the horizontal position along row 2: InTranName is passed 3.2,
                    // Number1 6.4, Number2 14.4 and the closing blank 39.4.
                    float x = 3.3f;
                    pcCell = JournalCommonTools.CreateBodyCell_InTran("InTranName", x - 0.1f, 2f);
                    pcColumn.Cells.Add(pcCell);

                    x += 3.1f;
                    // RemText is placed at 0,0 with wrapping on. It is passed 1 as its last
                    // argument, but TextHeight is then set to 2, the two rows above the row-2
                    // cells.
                    pcCell = JournalCommonTools.CreateBodyCell_RemText("RemText", 0f, 0f, 1f);
                    pcCell.TextWrap = true;
                    pcCell.TextWrapLength = 0;
                    pcCell.TextHeight = 2f;
                    pcColumn.Cells.Add(pcCell);

                    pcCell = JournalCommonTools.CreateBodyCell_Number1("Number1", x, 2f);
                    pcColumn.Cells.Add(pcCell);

                    x += 8f;
                    pcCell = JournalCommonTools.CreateBodyCell_Number2("Number2", x, 2f);
                    pcColumn.Cells.Add(pcCell);

                    // The blank after Number2 is the only cell here with CanResize set, in a
                    // column that is itself resizable.
                    x += 25f;
                    pcCell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), x, 2f);
                    m_BlankNum++;
                    pcCell.CanResize = true;
                    pcColumn.Cells.Add(pcCell);

                    TableView.BodyColumns.Add(pcColumn);
                    break;
                case DisplaySlipStyle.WithBu:
                    // In WithBu style with Bu managed, the Kmk columns take the larger of code +
                    // 14 + 14 + 4 and code + 40 + 4. With code width 5 that is max(37, 49) = 49;
                    // without Bu management it is 5 + 14 + 14 + 6 = 39.
                    if (Controller.XComp.Comp.BuManageMode != BuManageMode.NotManage)
                    {
                        KmkWidth = Math.Max((KmkCodeWidth + AuxiCodeWidth + 14 + 4),
                            (KmkCodeWidth + 40 + 4));
                    }
                    else
                    {
                        KmkWidth = KmkCodeWidth + AuxiCodeWidth + 14 + 6;
                    }

                    // Here the Date column width comes from Controller.DateColumnWidth instead of
                    // the fixed 19. The column also shows MgrName beside MgrCode and adds a blank
                    // on row 1 partnered with JournalNum.
                    pcColumn = new TormetoColumn("Date", Controller.DateColumnWidth);
                    pcCell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 0);
                    m_BlankNum++;
                    pcCell.Partner = "MgrCode";
                    pcCell.TextHeight = 1;
                    // Unlike the Plain layout, this first blank is resizable and gets no fixed
                    // TextWidth.
                    pcCell.CanResize = true;
                    pcColumn.Cells.Add(pcCell);

                    pcCell = JournalCommonTools.CreateBodyCell_MgrCode("MgrCode", 0, 0);
                    pcColumn.Cells.Add(pcCell);

                    pcCell = JournalCommonTools.CreateBodyCell_MgrText("MgrName", 5, 0);
                    pcCell.Partner = "MgrCode";
                    // MgrName is passed offset 5 and gets the rest of the column width, capped at
                    // 42. A DateColumnWidth of 30 gives 25, and 60 gives 42.
                    pcCell.TextWidth = Math.Min(Controller.DateColumnWidth - 5, 42);
                    pcColumn.Cells.Add(pcCell);

                    pcCell = JournalCommonTools.CreateBodyCell_Date("Date", 0, 1, Controller.XComp.Comp.StartDate, Controller.XComp.Comp.EndDate, Controller.XComp.Comp.KoyomiMode, false);
                    pcCell.EditMode = false;
                    // The Date cell is kept at 19, the Plain width, however wide the column is.
                    pcCell.TextWidth = 19;
                    pcColumn.Cells.Add(pcCell);

                    pcCell = JournalCommonTools.CreateBodyCell_Icon("Icon", 0, 2);
                    pcCell.Partner = "Date";
                    pcColumn.Cells.Add(pcCell);

                    pcCell = JournalCommonTools.CreateBodyCell_JournalNumber("JournalNum", 3, 2, Controller.XComp.Comp.JournalNumberMode);
                    pcCell.EditMode = false;
                    pcCell.Partner = "Date";
                    pcCell.TextWidth = 16;
                    pcCell.CellStyle.Alignment = StringAlignment.Near;
                    pcColumn.Cells.Add(pcCell);

                    pcCell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 1);
                    m_BlankNum++;
                    pcCell.Partner = "JournalNum";
                    pcColumn.Cells.Add(pcCell);
                    TableView.BodyColumns.Add(pcColumn);

                    // In this style each Kmk column also carries the tax class on row 0 and, with
                    // Bu managed, Bu on row 3, which is why KmkWidth is larger here than in Plain
                    // style.
                    pcColumn = new TormetoColumn("DrKmk", KmkWidth);

                    // Row 0 is split in two. The first blank covers 0 to KmkTextWidth + 16 for the
                    // Kmk code and name, and the second starts there and fills the rest of
                    // KmkWidth. With KmkTextWidth 7 and KmkWidth 49, the split is at 23 and the
                    // tax part is 26 wide.
                    pcCell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 0);
                    m_BlankNum++;
                    pcCell.Partner = "DrKmkCode";
                    pcCell.TextHeight = 1;
                    pcCell.TextWidth = KmkTextWidth + 16;
                    pcColumn.Cells.Add(pcCell);

                    pcCell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), KmkTextWidth + 16, 0);
                    m_BlankNum++;
                    pcCell.Partner = "DrTaxClassCode";
                    pcCell.TextHeight = 1;
                    pcCell.TextWidth = KmkWidth - KmkTextWidth - 16;
                    pcColumn.Cells.Add(pcCell);

                    pcCell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 1);
                    m_BlankNum++;
                    pcCell.Partner = "DrHojoCode";
                    pcCell.TextHeight = 1;
                    pcColumn.Cells.Add(pcCell);

                    pcCell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 2);
                    m_BlankNum++;
                    pcCell.Partner = "DrShoCode";
                    pcCell.TextHeight = 1;
                    pcColumn.Cells.Add(pcCell);

                    pcCell = JournalCommonTools.CreateBodyCell_KmkCode("DrKmkCode", 0, 0,
                            Controller.XComp.Comp.KmkCodeLength, Controller.XComp.Comp.KmkCodeFillZero);
                    pcColumn.Cells.Add(pcCell);

                    pcCell = JournalCommonTools.CreateBodyCell_KmkText("DrKmkText", KmkTextWidth, 0);
                    pcCell.Partner = "DrKmkCode";
                    pcColumn.Cells.Add(pcCell);

                    // The tax class code and name are both passed offset KmkTextWidth + 16.
                    // LockText on the code cell is two spaces, and the name cell takes the
                    // remaining KmkWidth - KmkTextWidth - 16.
                    pcCell = JournalCommonTools.CreateBodyCell_TaxClassCode("DrTaxClassCode", KmkTextWidth + 16, 0);
                    pcCell.CellStyle.LockText = "  ";
                    // This cell is partnered with DrKmkText on the same row, not with DrShoText as
                    // in Plain style.
                    pcCell.Partner = "DrKmkText";
                    pcColumn.Cells.Add(pcCell);

                    pcCell = JournalCommonTools.CreateBodyCell_TaxClassText("DrTaxClassName", KmkTextWidth + 16, 0);
                    pcCell.TextWidth = KmkWidth - KmkTextWidth - 16;
                    pcCell.Partner = "DrTaxClassCode";
                    pcColumn.Cells.Add(pcCell);

                    pcCell = JournalCommonTools.CreateBodyCell_HojoCode("DrHojoCode", 0, 1,
                     Controller.XComp.Comp.HojoCodeLength, Controller.XComp.Comp.HojoCodeFillZero);
                    pcCell.Partner = "DrCyuCode";
                    pcColumn.Cells.Add(pcCell);

                    pcCell = JournalCommonTools.CreateBodyCell_CyuCode("DrCyuCode", 0, 1,
                        Controller.XComp.Comp.CyuCodeLength, Controller.XComp.Comp.CyuCodeFillZero);
                    pcCell.Partner = "DrKmkCode";
                    pcColumn.Cells.Add(pcCell);

                    pcCell = JournalCommonTools.CreateBodyCell_HojoText("DrHojoText", KmkTextWidth, 1);
                    pcCell.Partner = "DrHojoCode";
                    pcColumn.Cells.Add(pcCell);

                    pcCell = JournalCommonTools.CreateBodyCell_ShoCode("DrShoCode", 0, 2,
                             Controller.XComp.Comp.ShoCodeLength, Controller.XComp.Comp.ShoCodeFillZero);
                    pcCell.Partner = "DrHojoCode";
                    pcColumn.Cells.Add(pcCell);

                    pcCell = JournalCommonTools.CreateBodyCell_ShoText("DrShoText", KmkTextWidth, 2);
                    pcCell.Partner = "DrShoCode";
                    pcColumn.Cells.Add(pcCell);

                    // The fourth row for Bu exists only when Bu is managed: a blank, the Bu code
                    // at 0, and BuText at KmkTextWidth, following the same code-then-name pattern
                    // as the rows above.
                    if (Controller.XComp.Comp.BuManageMode != BuManageMode.NotManage)
                    {
                        pcCell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 3);
                        m_BlankNum++;
                        pcCell.Partner = "DrBuCode";
                        pcCell.TextHeight = 1;
                        pcColumn.Cells.Add(pcCell);

                        pcCell = JournalCommonTools.CreateBodyCell_BuCode("DrBuCode", 0, 3,
                                Controller.XComp.Comp.BuCodeLength);
                        // The Bu code names DrShoCode as its Partner, the code cell on the row
                        // directly above.
                        pcCell.Partner = "DrShoCode";
                        pcColumn.Cells.Add(pcCell);

                        pcCell = JournalCommonTools.CreateBodyCell_BuText("DrBuText", KmkTextWidth, 3);
                        pcCell.Partner = "DrBuCode";
                        pcColumn.Cells.Add(pcCell);
                    }

                    TableView.BodyColumns.Add(pcColumn);

                    // The Cr side repeats the WithBu Dr column cell for cell, including the split
                    // of row 0 at KmkTextWidth + 16.
                    pcColumn = new TormetoColumn("CrKmk", KmkWidth);

                    pcCell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 0);
                    m_BlankNum++;
                    pcCell.Partner = "CrKmkCode";
                    pcCell.TextHeight = 1;
                    pcCell.TextWidth = KmkTextWidth + 16;
                    pcColumn.Cells.Add(pcCell);

                    pcCell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), KmkTextWidth + 16, 0);
                    m_BlankNum++;
                    pcCell.Partner = "CrTaxClassCode";
                    pcCell.TextHeight = 1;
                    pcCell.TextWidth = KmkWidth - KmkTextWidth - 16;
                    pcColumn.Cells.Add(pcCell);

                    pcCell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 1);
                    m_BlankNum++;
                    pcCell.Partner = "CrHojoCode";
                    pcCell.TextHeight = 1;
                    pcColumn.Cells.Add(pcCell);

                    pcCell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 2);
                    m_BlankNum++;
                    pcCell.Partner = "CrShoCode";
                    pcCell.TextHeight = 1;
                    pcColumn.Cells.Add(pcCell);

                    pcCell = JournalCommonTools.CreateBodyCell_KmkCode("CrKmkCode", 0, 0,
                            Controller.XComp.Comp.KmkCodeLength, Controller.XComp.Comp.KmkCodeFillZero);
                    pcColumn.Cells.Add(pcCell);

                    pcCell = JournalCommonTools.CreateBodyCell_KmkText("CrKmkText", KmkTextWidth, 0);
                    pcCell.Partner = "CrKmkCode";
                    pcColumn.Cells.Add(pcCell);

                    // This cell has the same two-space LockText and the same offset as
                    // DrTaxClassCode, and it is partnered with CrKmkText.
                    pcCell = JournalCommonTools.CreateBodyCell_TaxClassCode("CrTaxClassCode", KmkTextWidth + 16, 0);
                    pcCell.CellStyle.LockText = "  ";
                    pcCell.Partner = "CrKmkText";
                    pcColumn.Cells.Add(pcCell);

                    pcCell = JournalCommonTools.CreateBodyCell_TaxClassText("CrTaxClassName", KmkTextWidth + 16, 0);
                    pcCell.TextWidth = KmkWidth - KmkTextWidth - 16;
                    pcCell.Partner = "CrTaxClassCode";
                    pcColumn.Cells.Add(pcCell);

                    pcCell = JournalCommonTools.CreateBodyCell_HojoCode("CrHojoCode", 0, 1,
                        Controller.XComp.Comp.HojoCodeLength, Controller.XComp.Comp.HojoCodeFillZero);
                    pcCell.Partner = "CrCyuCode";
                    pcColumn.Cells.Add(pcCell);

                    pcCell = JournalCommonTools.CreateBodyCell_CyuCode("CrCyuCode", 0, 1,
                        Controller.XComp.Comp.CyuCodeLength, Controller.XComp.Comp.CyuCodeFillZero);
                    pcCell.Partner = "CrKmkCode";
                    pcColumn.Cells.Add(pcCell);

                    pcCell = JournalCommonTools.CreateBodyCell_HojoText("CrHojoText", KmkTextWidth, 1);
                    pcCell.Partner = "CrHojoCode";
                    pcColumn.Cells.Add(pcCell);

                    pcCell = JournalCommonTools.CreateBodyCell_ShoCode("CrShoCode", 0, 2,
                             Controller.XComp.Comp.ShoCodeLength, Controller.XComp.Comp.ShoCodeFillZero);
                    pcCell.Partner = "CrHojoCode";
                    pcColumn.Cells.Add(pcCell);

                    pcCell = JournalCommonTools.CreateBodyCell_ShoText("CrShoText", KmkTextWidth, 2);
                    pcCell.Partner = "CrShoCode";
                    pcColumn.Cells.Add(pcCell);

                    // This Bu row appears under the same condition as on the Dr side and uses the
                    // same layout.
                    if (Controller.XComp.Comp.BuManageMode != BuManageMode.NotManage)
                    {
                        pcCell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 3);
                        m_BlankNum++;
                        pcCell.Partner = "CrBuCode";
                        pcCell.TextHeight = 1;
                        pcColumn.Cells.Add(pcCell);

                        pcCell = JournalCommonTools.CreateBodyCell_BuCode("CrBuCode", 0, 3,
                                Controller.XComp.Comp.BuCodeLength);
                        pcCell.Partner = "CrShoCode";
                        pcColumn.Cells.Add(pcCell);

                        pcCell = JournalCommonTools.CreateBodyCell_BuText("CrBuText", KmkTextWidth, 3);
                        pcCell.Partner = "CrBuCode";
                        pcColumn.Cells.Add(pcCell);
                    }
                    TableView.BodyColumns.Add(pcColumn);

                    // This Money column matches the Plain one except for a final blank on row 0
                    // partnered with Money.
                    pcColumn = new TormetoColumn("Money", 17);
                    pcCell = JournalCommonTools.CreateBodyCell_Money("Money", 0, 0, false);
                    pcCell.EditMode = false;
                    pcColumn.Cells.Add(pcCell);

                    pcCell = JournalCommonTools.CreateBodyCell_TaxCalcMode("TaxCalcMode", 0, 1);
                    pcCell.EditMode = false;
                    pcColumn.Cells.Add(pcCell);

                    pcCell = JournalCommonTools.CreateBodyCell_TaxMoney("TaxMoney", 2, 1);
                    pcCell.EditMode = false;
                    pcColumn.Cells.Add(pcCell);

                    pcCell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 0);
                    m_BlankNum++;
                    pcCell.Partner = "Money";
                    pcColumn.Cells.Add(pcCell);
                    TableView.BodyColumns.Add(pcColumn);

                    // In the Rem column, the row for the code, label, number and filler cells is
                    // TableView.BodyTextHeight - 1 instead of a fixed 2, so those cells sit on the
                    // table's last row; for example, a BodyTextHeight of 4 places them on row 3.
                    pcColumn = new TormetoColumn("Rem", 18);
                    pcColumn.CanResize = true;

                    float remX = 0;
                    pcCell = JournalCommonTools.CreateBodyCell_RemCode("RemCode", 0f, TableView.BodyTextHeight - 1);
                    pcCell.TextWidth = 6.4f;
                    pcColumn.Cells.Add(pcCell);

                    pcCell = JournalCommonTools.CreateBodyCell_Label("Label", 0.3f, TableView.BodyTextHeight - 1);
                    pcColumn.Cells.Add(pcCell);

                    // remX advances exactly as x does in the Plain layout, giving the same
                    // positions of 3.2, 6.4, 14.4 and 39.4.
                    remX = 3.3f;
                    pcCell = JournalCommonTools.CreateBodyCell_InTran("InTranName", remX - 0.1f, TableView.BodyTextHeight - 1);
                    pcColumn.Cells.Add(pcCell);

                    remX += 3.1f;
                    // RemText is passed BodyTextHeight - 1 as its last argument, where Plain
                    // passes 1, and its TextHeight is not changed afterwards.
                    pcCell = JournalCommonTools.CreateBodyCell_RemText("RemText", 0f, 0f, TableView.BodyTextHeight - 1);
                    pcCell.TextWrap = true;
                    pcCell.TextWrapLength = 0;
                    pcColumn.Cells.Add(pcCell);

                    pcCell = JournalCommonTools.CreateBodyCell_Number1("Number1", remX, TableView.BodyTextHeight - 1);
                    pcColumn.Cells.Add(pcCell);

                    remX += 8f;
                    pcCell = JournalCommonTools.CreateBodyCell_Number2("Number2", remX, TableView.BodyTextHeight - 1);
                    pcColumn.Cells.Add(pcCell);

                    remX += 25f;
                    // As in Plain style, the resizable blank after Number2 closes the row.
                    pcCell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), remX, TableView.BodyTextHeight - 1);
                    m_BlankNum++;
                    pcCell.CanResize = true;
                    pcColumn.Cells.Add(pcCell);

                    TableView.BodyColumns.Add(pcColumn);
                    break;
            }

        }
    }
}
