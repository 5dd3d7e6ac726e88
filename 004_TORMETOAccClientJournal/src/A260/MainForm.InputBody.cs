/*
 * Builds the column and cell layout of the journal entry grid TableInput, and records at the same
 * time the order in which its editable cells take focus. InitializeInputBody first derives widths
 * from the company's code lengths in Controller.XComp.Comp. It then clears the grid's body columns
 * and m_InputFocusOrderDic and rebuilds both in the layout chosen by Controller.DisplaySlipStyle.
 * Traditional gives tax and department their own columns. Staggered places tax and department
 * inside the debit and credit columns. Every blank spacer cell is named from the m_BlankNum field,
 * which is incremented after each use and never reset here, so spacer names keep rising across
 * repeated calls.
 */
using System;
using System.Drawing;

using TORMETO.Services;

using TORMETO.Acc.ClTools;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClientProxy;

using TORMETO.Acc.Client.Journal;

using TORMETO.ClientTemplates;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.OutputTools;
using TORMETO.UITools;

using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.Client.Journal.A260
{
    public partial class MainForm : JournalCommonClientBase
	{
        // 入力表体格子作成
        private void InitializeInputBody()
        {
            // focusIndex is the next focus position. Each editable cell is registered in
            // m_InputFocusOrderDic with focusIndex++, so focus order follows the order of the Add
            // calls below, not the column or row layout of the cells. Moving or removing one of
            // those Add calls shifts the index of every cell registered after it.
            int focusIndex = 0;

            //// 各コードの最大桁数
            // プリセット用
            int subjCodeMaxLength = 0;

            // 各コードの最大桁数
            subjCodeMaxLength = Math.Max((int)this.Controller.XComp.Comp.KmkCodeLength, subjCodeMaxLength);
            // With the KmkCodeLength line above, subjCodeMaxLength becomes the longest of the
            // account, Hojo, Cyu and Sho code lengths. Because it starts at 0, all lengths at 0
            // give 0. For example, Kmk 4, Hojo 3, Cyu 3 and Sho 5 give 5.
            subjCodeMaxLength = Math.Max((int)this.Controller.XComp.Comp.HojoCodeLength, subjCodeMaxLength);
            subjCodeMaxLength = Math.Max((int)this.Controller.XComp.Comp.CyuCodeLength, subjCodeMaxLength);
            subjCodeMaxLength = Math.Max((int)this.Controller.XComp.Comp.ShoCodeLength, subjCodeMaxLength);
            // The department code length counts only in the Staggered layout with department
            // management, where the department code is placed inside the debit and credit columns.
            // In Traditional it is sized separately through kamokuCellWidth.
            if (this.Controller.DisplaySlipStyle == DisplaySlipStyle.Staggered &&
                this.Controller.XComp.Comp.BuManageMode != BuManageMode.NotManage)
            {
                subjCodeMaxLength = Math.Max((int)this.Controller.XComp.Comp.BuCodeLength, subjCodeMaxLength);
            }

            // 新入力コードの最大桁数
            float subjCodeLength = 0;
            // hatChuCodeLength always ends as 14, whatever the company settings, because the only
            // values it is compared with are the two constants 14. It adds a fixed 14 to the debit
            // and credit column widths in both layouts.
            int hatChuCodeLength = 0;
            
            // 連絡システム用
            int HatuCodeLength = 14;
            int ChuCodeLength = 14;
            hatChuCodeLength = Math.Max(HatuCodeLength, hatChuCodeLength);
            hatChuCodeLength = Math.Max(ChuCodeLength, hatChuCodeLength);
            
            // subjCodeLength is the same maximum plus 2, kept as a float. It is passed as the
            // position argument of every name cell (KmkText, HojoText, ShoText and, in Staggered,
            // BuText), so the names start after the widest code. It is also the base of the
            // staggered tax cell offset. With a longest code of 5 it is 7.
            subjCodeLength = Math.Max((int)this.Controller.XComp.Comp.KmkCodeLength + 2,
                                   subjCodeLength);
            
            subjCodeLength = Math.Max((int)this.Controller.XComp.Comp.HojoCodeLength + 2,
                                   subjCodeLength);
            
            subjCodeLength = Math.Max((int)this.Controller.XComp.Comp.CyuCodeLength + 2,
                                   subjCodeLength);
            
            subjCodeLength = Math.Max((int)this.Controller.XComp.Comp.ShoCodeLength + 2,
                                   subjCodeLength);
          
            if (this.Controller.DisplaySlipStyle == DisplaySlipStyle.Staggered &&
                this.Controller.XComp.Comp.BuManageMode != BuManageMode.NotManage)
            {
                // This mirrors the department rule used for subjCodeMaxLength. In Staggered with
                // department management, a long BuCodeLength pushes every name cell in the debit
                // and credit columns to the right, not only BuText.
                subjCodeLength = Math.Max((int)this.Controller.XComp.Comp.BuCodeLength + 2,
                                   subjCodeLength);
            }


            // 表体案内
            this.TableInput.BodyColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableRowForeColor;
            // Normal and alternating body rows take their fore and back colours from
            // DefaultLabelStyle through the column collection's default styles. None of the cells
            // built below set these colours themselves.
            this.TableInput.BodyColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableRowBackColor;

            this.TableInput.BodyColumns.DefaultAltStyle.ForeColor = DefaultLabelStyle.TableRowAltForeColor;
            this.TableInput.BodyColumns.DefaultAltStyle.BackColor = DefaultLabelStyle.TableRowAltBackColor;

            // Both collections are emptied before rebuilding. A second call therefore replaces the
            // layout instead of appending to it, and focus indices restart at 0. m_BlankNum is not
            // reset, so spacer names continue from the previous call.
            this.m_InputFocusOrderDic.Clear();
            this.TableInput.BodyColumns.Clear();

            // Only Traditional and Staggered have sections. Any other DisplaySlipStyle value
            // leaves the grid with no body columns and an empty focus order, because the clearing
            // above has already run. drcrCellWidth, col, cell and next are declared in the
            // Traditional section. C# scopes them to the whole switch block, so the Staggered
            // section reuses them and assigns each one before reading it.
            switch (this.Controller.DisplaySlipStyle)
            {
                case DisplaySlipStyle.Traditional:

                    // 借方＆貸方セル幅
                    float drcrCellWidth = subjCodeMaxLength + hatChuCodeLength + 5;
                    // drcrCellWidth is the width of both the DrKmk and CrKmk columns: longest code
                    // plus 14 plus 5. A longest code of 5 gives 5 + 14 + 5 = 24. kamokuCellWidth
                    // sizes the DrTax and CrTax columns. With department management it is the
                    // department code length plus 2, but at least 8; otherwise it is a fixed 4.
                    float kamokuCellWidth = 0;
                    if (this.Controller.XComp.Comp.BuManageMode != BuManageMode.NotManage)
                    {
                        // For example, BuCodeLength 4 gives max(6, 8) = 8, and BuCodeLength 8
                        // gives 10. The minimum of 8 applies even when the department code is
                        // short.
                        kamokuCellWidth = Math.Max((float)this.Controller.XComp.Comp.BuCodeLength + 2, 8);
                    }
                    else
                    {
                        kamokuCellWidth = 4;
                    }

                    #region 列設定

                    // 伝票日付1
                    TormetoColumn col = new TormetoColumn("Date", 19);
                    // The Date column is 19 wide. It holds a one-row blank partnered with MgrCode,
                    // named Blank plus the current counter, then MgrCode and Date as the first two
                    // focus stops, index 0 and 1. The counter is advanced right after the name is
                    // built so the next spacer gets a distinct name.
                    TormetoCell cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 0);
                    m_BlankNum++;
                    cell.Partner = "MgrCode";
                    cell.TextHeight = 1;
                    cell.TextWidth = 19;
                    col.Cells.Add(cell);
                    cell = JournalCommonTools.CreateBodyCell_MgrCode("MgrCode", 0, 0);
                    cell.ToolTipVisible = true;
                    col.Cells.Add(cell);
                    m_InputFocusOrderDic.Add("MgrCode", focusIndex++);

                    // Date goes in row 1 and receives the company's StartDate, EndDate and
                    // KoyomiMode from Controller.XComp.Comp. Unlike MgrCode, it has no tooltip
                    // switched on here.
                    cell = JournalCommonTools.CreateBodyCell_Date("Date", 0, 1, Controller.XComp.Comp.StartDate, Controller.XComp.Comp.EndDate,
                                                                  Controller.XComp.Comp.KoyomiMode, true);
                    col.Cells.Add(cell);
                    m_InputFocusOrderDic.Add("Date", focusIndex++);

                    // 伝票番号
                    cell = JournalCommonTools.CreateBodyCell_JournalNumber("JournalNum", 3, 2,
                                                                           this.Controller.XComp.Comp.JournalNumberMode);
                    cell.CellStyle.Alignment = StringAlignment.Near;
                    // The journal number cell is always added to the column. It is enabled and
                    // given a focus index only when numbering is Manually. In any other mode it is
                    // present but is not a focus stop, and its Enabled value is whatever the
                    // helper set. In Manually mode every later stop's index moves up by one.
                    if (Controller.XComp.Comp.JournalNumberMode == JournalNumberMode.Manually)
                    {
                        m_InputFocusOrderDic.Add("JournalNum", focusIndex++);
                        cell.Enabled = true;
                    }
                    col.Cells.Add(cell);
                    this.TableInput.BodyColumns.Add(col);

                    //////////////////////////////////////////////////////////////
                    // 借方
                    col = new TormetoColumn("DrKmk", drcrCellWidth);

                    // 科目 行１
                    cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 0);
                    // These are three one-row blanks for rows 0, 1 and 2 of the debit account
                    // column. Each is partnered with the code cell of its row: DrKmkCode,
                    // DrHojoCode and DrShoCode. Each blank takes the next Blank name, so the
                    // counter is incremented after every creation.
                    m_BlankNum++;
                    cell.Partner = "DrKmkCode";
                    cell.TextHeight = 1;
                    col.Cells.Add(cell);

                    // 科目 行２
                    cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 1);
                    m_BlankNum++;
                    cell.Partner = "DrHojoCode";
                    cell.TextHeight = 1;
                    col.Cells.Add(cell);

                    // 科目 行３
                    cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 2);
                    m_BlankNum++;
                    cell.Partner = "DrShoCode";
                    cell.TextHeight = 1;
                    col.Cells.Add(cell);

                    // 科目コード
                    cell = JournalCommonTools.CreateBodyCell_KmkCode("DrKmkCode", 0, 0,
                        this.Controller.XComp.Comp.KmkCodeLength,
                        this.Controller.XComp.Comp.KmkCodeFillZero);

                    col.Cells.Add(cell);
                    // The debit focus stops run DrKmkCode, DrHojoCode, DrCyuCode, DrShoCode, in
                    // that order, following these Add calls. The name cells between them are only
                    // partnered to their codes and never get a focus index.
                    m_InputFocusOrderDic.Add("DrKmkCode", focusIndex++);

                    // 科目名称
                    cell = JournalCommonTools.CreateBodyCell_KmkText("DrKmkText", subjCodeLength, 0);
                    // Every name cell in this column starts at subjCodeLength, so account, Hojo
                    // and Sho names line up vertically after the widest code plus 2.
                    cell.Partner = "DrKmkCode";
                    col.Cells.Add(cell);

                    // 補助コード
                    cell = JournalCommonTools.CreateBodyCell_HojoCode("DrHojoCode", 0, 1,
                        this.Controller.XComp.Comp.HojoCodeLength,
                        this.Controller.XComp.Comp.HojoCodeFillZero);
                    // The partner links form a chain. DrHojoCode points at DrCyuCode, DrCyuCode
                    // points at DrKmkCode, and DrShoCode points back at DrHojoCode. The name cells
                    // each point at their own code.
                    cell.Partner = "DrCyuCode";
                    col.Cells.Add(cell);
                    m_InputFocusOrderDic.Add("DrHojoCode", focusIndex++);

                    // 中項目コード
                    cell = JournalCommonTools.CreateBodyCell_CyuCode("DrCyuCode", 0, 1,
                        this.Controller.XComp.Comp.CyuCodeLength,
                        this.Controller.XComp.Comp.CyuCodeFillZero);
                    cell.Partner = "DrKmkCode";
                    col.Cells.Add(cell);
                    m_InputFocusOrderDic.Add("DrCyuCode", focusIndex++);

                    // 補助名称
                    cell = JournalCommonTools.CreateBodyCell_HojoText("DrHojoText", subjCodeLength, 1);
                    cell.Partner = "DrHojoCode";
                    col.Cells.Add(cell);

                    // 諸口コード
                    cell = JournalCommonTools.CreateBodyCell_ShoCode("DrShoCode", 0, 2,
                        this.Controller.XComp.Comp.ShoCodeLength,
                        this.Controller.XComp.Comp.ShoCodeFillZero);
                    cell.Partner = "DrHojoCode";
                    col.Cells.Add(cell);
                    m_InputFocusOrderDic.Add("DrShoCode", focusIndex++);

                    // 諸口名称
                    cell = JournalCommonTools.CreateBodyCell_ShoText("DrShoText", subjCodeLength, 2);
                    cell.Partner = "DrShoCode";
                    col.Cells.Add(cell);
                    // The debit account column is complete with three code rows. The credit column
                    // below is built the same way with every Dr name replaced by Cr.
                    this.TableInput.BodyColumns.Add(col);

                    //////////////////////////////////////////////////////////////
                    // 借方終

                    //////////////////////////////////////////////////////////////
                    // 借方税区分/部門
                    col = new TormetoColumn("DrTax", kamokuCellWidth);

                    // Without department management, the tax column has a single row: a blank with
                    // a left border, then the tax class code. With department management, blanks
                    // for rows 0 and 1 come first, then the tax code in row 0 and the department
                    // code in row 1. The department code becomes a focus stop right after the tax
                    // code. In both branches the tax code's partner is DrShoText.
                    if (this.Controller.XComp.Comp.BuManageMode == BuManageMode.NotManage)
                    {
                        // 税区分（ 呼名）コード
                        cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 0);
                        m_BlankNum++;
                        cell.Partner = "DrTaxClassCode";
                        cell.CellStyle.BorderSide = CellBorderSide.Left;
                        col.Cells.Add(cell);

                        cell = JournalCommonTools.CreateBodyCell_TaxClassCode("DrTaxClassCode", 0, 0);
                        cell.Partner = "DrShoText";
                        cell.ToolTipVisible = true;
                        col.Cells.Add(cell);
                        m_InputFocusOrderDic.Add("DrTaxClassCode", focusIndex++);
                    }
                    else
                    {
                        // 税区分（ 呼名）コード
                        cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 0);
                        m_BlankNum++;
                        cell.Partner = "DrTaxClassCode";
                        cell.TextHeight = 1;
                        col.Cells.Add(cell);

                        // 部門コード
                        cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 1);
                        m_BlankNum++;
                        cell.Partner = "DrBuCode";
                        cell.TextHeight = 1;
                        col.Cells.Add(cell);

                        
                        cell = JournalCommonTools.CreateBodyCell_TaxClassCode("DrTaxClassCode", 0, 0);
                        cell.Partner = "DrShoText";
                        // Near alignment of the tax code is set only in the department branch,
                        // where kamokuCellWidth is at least 8, not the fixed 4 of the other
                        // branch.
                        cell.CellStyle.Alignment = StringAlignment.Near;
                        cell.ToolTipVisible = true;
                        col.Cells.Add(cell);
                        m_InputFocusOrderDic.Add("DrTaxClassCode", focusIndex++);

                        // 部門コード
                        cell = JournalCommonTools.CreateBodyCell_BuCode("DrBuCode", 0, 1,
                            this.Controller.XComp.Comp.BuCodeLength);
                        // The department code receives BuCodeLength but no fill-zero flag, unlike
                        // the account, Hojo, Cyu and Sho code helpers. Its partner is the tax code
                        // above it in the same column.
                        cell.Partner = "DrTaxClassCode";
                        cell.ToolTipVisible = true;
                        col.Cells.Add(cell);
                        m_InputFocusOrderDic.Add("DrBuCode", focusIndex++);
                    }
                    this.TableInput.BodyColumns.Add(col);

                    //////////////////////////////////////////////////////////////
                    // 貸方
                    col = new TormetoColumn("CrKmk", drcrCellWidth);

                    // 科目 行１
                    cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 0);
                    // The credit account column has the same width, drcrCellWidth, and the same
                    // three blank rows as the debit one. Its focus stops come after all debit
                    // stops, including DrTaxClassCode and, when present, DrBuCode.
                    m_BlankNum++;
                    cell.Partner = "CrKmkCode";
                    cell.TextHeight = 1;
                    col.Cells.Add(cell);

                    // 科目 行２
                    cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 1);
                    m_BlankNum++;
                    cell.Partner = "CrHojoCode";
                    cell.TextHeight = 1;
                    col.Cells.Add(cell);

                    // 科目 行３
                    cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 2);
                    m_BlankNum++;
                    cell.Partner = "CrShoCode";
                    cell.TextHeight = 1;
                    col.Cells.Add(cell);

                    // 科目コード
                    cell = JournalCommonTools.CreateBodyCell_KmkCode("CrKmkCode", 0, 0,
                        this.Controller.XComp.Comp.KmkCodeLength,
                        this.Controller.XComp.Comp.KmkCodeFillZero);
                    col.Cells.Add(cell);
                    m_InputFocusOrderDic.Add("CrKmkCode", focusIndex++);

                    // 科目名称
                    cell = JournalCommonTools.CreateBodyCell_KmkText("CrKmkText", subjCodeLength, 0);
                    cell.Partner = "CrKmkCode";
                    col.Cells.Add(cell);

                    // 補助コード
                    cell = JournalCommonTools.CreateBodyCell_HojoCode("CrHojoCode", 0, 1,
                        this.Controller.XComp.Comp.HojoCodeLength,
                        this.Controller.XComp.Comp.HojoCodeFillZero);
                    // The credit partner chain matches the debit one: CrHojoCode points at
                    // CrCyuCode, CrCyuCode at CrKmkCode, and CrShoCode at CrHojoCode.
                    cell.Partner = "CrCyuCode";
                    col.Cells.Add(cell);
                    m_InputFocusOrderDic.Add("CrHojoCode", focusIndex++);

                    // 中項目コード
                    cell = JournalCommonTools.CreateBodyCell_CyuCode("CrCyuCode", 0, 1,
                        this.Controller.XComp.Comp.CyuCodeLength,
                        this.Controller.XComp.Comp.CyuCodeFillZero);
                    cell.Partner = "CrKmkCode";
                    col.Cells.Add(cell);
                    m_InputFocusOrderDic.Add("CrCyuCode", focusIndex++);

                    // 補助名称
                    cell = JournalCommonTools.CreateBodyCell_HojoText("CrHojoText", subjCodeLength, 1);
                    cell.Partner = "CrHojoCode";
                    col.Cells.Add(cell);

                    // 諸口コード
                    cell = JournalCommonTools.CreateBodyCell_ShoCode("CrShoCode", 0, 2,
                        this.Controller.XComp.Comp.ShoCodeLength,
                        this.Controller.XComp.Comp.ShoCodeFillZero);
                    cell.Partner = "CrHojoCode";
                    col.Cells.Add(cell);
                    m_InputFocusOrderDic.Add("CrShoCode", focusIndex++);

                    // 諸口名称
                    cell = JournalCommonTools.CreateBodyCell_ShoText("CrShoText", subjCodeLength, 2);
                    cell.Partner = "CrShoCode";
                    col.Cells.Add(cell);
                    this.TableInput.BodyColumns.Add(col);

                    //////////////////////////////////////////////////////////////
                    // 貸方終

                    //////////////////////////////////////////////////////////////
                    // 貸方税区分/部門
                    col = new TormetoColumn("CrTax", kamokuCellWidth); 

                    // This makes the same single-row or two-row choice as the debit tax column,
                    // decided again by BuManageMode. The debit and credit tax columns therefore
                    // always share a shape, and CrTaxClassCode is partnered with CrShoText.
                    if (this.Controller.XComp.Comp.BuManageMode == BuManageMode.NotManage)
                    {
                        // 税区分（ 呼名）コード
                        cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 0);
                        m_BlankNum++;
                        cell.Partner = "CrTaxClassCode";
                        cell.CellStyle.BorderSide = CellBorderSide.Left;
                        col.Cells.Add(cell);

                        cell = JournalCommonTools.CreateBodyCell_TaxClassCode("CrTaxClassCode", 0, 0);
                        cell.Partner = "CrShoText";
                        cell.ToolTipVisible = true;
                        col.Cells.Add(cell);
                        m_InputFocusOrderDic.Add("CrTaxClassCode", focusIndex++);
                    }
                    else
                    {
                        // 税区分（ 呼名）コード
                        cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 0);
                        m_BlankNum++;
                        cell.Partner = "CrTaxClassCode";
                        cell.TextHeight = 1;
                        col.Cells.Add(cell);

                        // 部門コード
                        cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 1);
                        m_BlankNum++;
                        cell.Partner = "CrBuCode";
                        cell.TextHeight = 1;
                        col.Cells.Add(cell);

                        cell = JournalCommonTools.CreateBodyCell_TaxClassCode("CrTaxClassCode", 0, 0);
                        cell.Partner = "CrShoText";
                        cell.CellStyle.Alignment = StringAlignment.Near;
                        cell.ToolTipVisible = true;
                        col.Cells.Add(cell);
                        m_InputFocusOrderDic.Add("CrTaxClassCode", focusIndex++);

                        // 部門コード
                        cell = JournalCommonTools.CreateBodyCell_BuCode("CrBuCode", 0, 1,
                            this.Controller.XComp.Comp.BuCodeLength);
                        cell.Partner = "CrTaxClassCode";
                        cell.ToolTipVisible = true;
                        col.Cells.Add(cell);
                        m_InputFocusOrderDic.Add("CrBuCode", focusIndex++);
                    }
                    this.TableInput.BodyColumns.Add(col);

                    //////////////////////////////////////////////////////////////
                    // 金額＆消費税額
                    col = new TormetoColumn("Money", 17);
                    // The Money column is 17 wide. The amount in row 0 is its only focus stop.
                    // TaxCalcMode in row 1 and TaxMoney at offset 2 of row 1 are added without a
                    // focus index. TaxMoney has EditMode set to false.
                    cell = JournalCommonTools.CreateBodyCell_Money("Money", 0, 0, false);
                    col.Cells.Add(cell);
                    m_InputFocusOrderDic.Add("Money", focusIndex++);

                    // 集計方法 - 常時表示
                    cell = JournalCommonTools.CreateBodyCell_TaxCalcMode("TaxCalcMode", 0, 1);
                    col.Cells.Add(cell);

                    // 消費税額
                    cell = JournalCommonTools.CreateBodyCell_TaxMoney("TaxMoney", 2, 1);
                    cell.EditMode = false;
                    col.Cells.Add(cell);
                    this.TableInput.BodyColumns.Add(col);
                    #endregion
                    //////////////////////////////////////////////////////////////
                    // 摘要
                    col = new TormetoColumn("Rem", 18);
                    // The remark column starts 18 wide and is marked CanResize. All its cells are
                    // placed in row 2, the last of the three rows used by the account columns.
                    col.CanResize = true;
                    cell = JournalCommonTools.CreateBodyCell_RemCode("RemCode", 0, 2);
                    // RemCode is narrowed to 6.4, which equals the offset where Number1 starts
                    // after next has been advanced twice below.
                    cell.TextWidth = 6.4f;
                    col.Cells.Add(cell);
                    m_InputFocusOrderDic.Add("RemCode", focusIndex++);

                    // ラベル
                    cell = JournalCommonTools.CreateBodyCell_Label("Label", 0.3f, 2);
                    col.Cells.Add(cell);

                    // next is a running horizontal offset in float. It starts at 3.3, so
                    // InTranName sits at 3.2. Then 3.3 + 3.1 gives about 6.4 for Number1, plus 8
                    // gives about 14.4 for Number2, and plus 25 gives about 39.4 for the trailing
                    // blank. Float sums are not exact, so these are close to, not equal to, those
                    // decimals.
                    float next = 3.3f;
                    cell = JournalCommonTools.CreateBodyCell_InTran("InTranName", next - 0.1f, 2);
                    col.Cells.Add(cell);

                    next += 3.1f;
                    // RemText is created with one more argument than the cells around it. It is
                    // then set to wrap with TextWrapLength 0 and TextHeight 2. It is the focus
                    // stop between RemCode and Number1.
                    cell = JournalCommonTools.CreateBodyCell_RemText("RemText", 0, 0, 2);
                    cell.TextWrap = true;
                    cell.TextWrapLength = 0;
                    cell.TextHeight = 2;
                    col.Cells.Add(cell);
                    m_InputFocusOrderDic.Add("RemText", focusIndex++);

                    cell = JournalCommonTools.CreateBodyCell_Number1("Number1", next, 2);
                    col.Cells.Add(cell);
                    next += 8;
                    m_InputFocusOrderDic.Add("Number1", focusIndex++);

                    // Number2 is the last focus stop in Traditional. With manual numbering and
                    // department management there are 20 stops, index 0 to 19. With neither there
                    // are 17 stops, index 0 to 16.
                    cell = JournalCommonTools.CreateBodyCell_Number2("Number2", next, 2);
                    col.Cells.Add(cell);
                    next += 25;
                    m_InputFocusOrderDic.Add("Number2", focusIndex++);

                    cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), next, 2);
                    m_BlankNum++;
                    // The trailing blank at about 39.4 is the only cell here marked CanResize. It
                    // is not partnered with any cell and not registered for focus.
                    cell.CanResize = true;
                    col.Cells.Add(cell);

                    this.TableInput.BodyColumns.Add(col);
                    //////////////////////////////////////////////////////////////
                    break;

                // With department management, the staggered column width is max(M + 14 + 18, M +
                // 44). Because hatChuCodeLength is always 14, the first term is M + 32, so the
                // result is M + 44; for example M = 5 gives 49. Without department management the
                // width is M + 14 + 6 = M + 20, so M = 5 gives 25. Here M already includes
                // BuCodeLength when departments are managed.
                case DisplaySlipStyle.Staggered:

                    // 借方＆貸方セル幅
                    if (this.Controller.XComp.Comp.BuManageMode != BuManageMode.NotManage)
                    {
                        // 部門仕様有
                        drcrCellWidth = Math.Max(subjCodeMaxLength + hatChuCodeLength + 14 + 4,
                                           subjCodeMaxLength + 40 + 4);
                    }
                    else
                    {
                        // 部門仕様無
                        drcrCellWidth = subjCodeMaxLength + hatChuCodeLength + 14 + 6;
                    }

                    //////////////////////////////////////////////////////////////
                    // 伝票日付
                    col = new TormetoColumn("Date", this.Controller.DateColumnWidth);
                    // The staggered date column width comes from Controller.DateColumnWidth. Both
                    // the column and its leading blank allow user resizing, which Traditional does
                    // not set. MgrCode gets a name cell, MgrName, beside it but no tooltip.
                    col.AllowUserResize = true;
                    cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 0);
                    m_BlankNum++;
                    cell.Partner = "MgrCode";
                    cell.TextHeight = 1;
                    cell.AllowUserResize = true;

                    col.Cells.Add(cell);
                    cell = JournalCommonTools.CreateBodyCell_MgrCode("MgrCode", 0, 0);

                    col.Cells.Add(cell);

                    m_InputFocusOrderDic.Add("MgrCode", focusIndex++);

                    cell = JournalCommonTools.CreateBodyCell_MgrText("MgrName", 5, 0);
                    cell.Partner = "MgrCode";
                    // MgrName starts at offset 5 and fills the rest of the date column, but is
                    // never wider than 42. A DateColumnWidth of 30 gives 25, and 60 gives 42.
                    cell.TextWidth = Math.Min(this.Controller.DateColumnWidth - 5f, 42f);

                    col.Cells.Add(cell);

                    cell = JournalCommonTools.CreateBodyCell_Date("Date", 0, 1, Controller.XComp.Comp.StartDate, Controller.XComp.Comp.EndDate,
                                                                             Controller.XComp.Comp.KoyomiMode, true);
                    // Date and JournalNum get explicit widths of 19 and 16 here, so their size
                    // does not follow DateColumnWidth.
                    cell.TextWidth = 19;
                    col.Cells.Add(cell);
                    m_InputFocusOrderDic.Add("Date", focusIndex++);

                    cell = JournalCommonTools.CreateBodyCell_JournalNumber("JournalNum", 3, 2,
                                                                           this.Controller.XComp.Comp.JournalNumberMode);
                    cell.TextWidth = 16;
                    cell.CellStyle.Alignment = StringAlignment.Near;
                    // The same rule as Traditional applies. Only Manually numbering enables
                    // JournalNum and makes it focus stop 2, shifting every later index by one.
                    if (Controller.XComp.Comp.JournalNumberMode == JournalNumberMode.Manually)
                    {
                        m_InputFocusOrderDic.Add("JournalNum", focusIndex++);
                        cell.Enabled = true;
                    }
                    col.Cells.Add(cell);

                    // An extra blank in row 1, partnered with JournalNum, closes the date column.
                    // Unlike the leading blank, it has no TextHeight or resize setting.
                    cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 1);
                    m_BlankNum++;
                    cell.Partner = "JournalNum";

                    col.Cells.Add(cell);
                    this.TableInput.BodyColumns.Add(col);

                    //////////////////////////////////////////////////////////////
                    // 借方

                    col = new TormetoColumn("DrKmk", drcrCellWidth);

                    // 科目 行１
                    cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 0);
                    // Row 0 of the staggered debit column is split into two blanks. The first
                    // covers the account code and name, width subjCodeLength + 16. The second
                    // starts there and covers the rest, drcrCellWidth - subjCodeLength - 16, and
                    // is partnered with the tax class code placed in that space. With M 5 and no
                    // departments, subjCodeLength is 7 and drcrCellWidth is 25, so the split is at
                    // 23, leaving 2.
                    m_BlankNum++;
                    cell.Partner = "DrKmkCode";
                    cell.TextHeight = 1;
                    cell.TextWidth = subjCodeLength + 16f;

                    // 科目テキストの幅もセル幅に入れる
                    col.Cells.Add(cell);

                    // 科目テキストの分のブランクを挿入する
                    cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(),
                                                                   subjCodeLength + 16f, 0);
                    m_BlankNum++;
                    cell.Partner = "DrTaxClassCode";
                    cell.TextHeight = 1;
                    cell.TextWidth = drcrCellWidth - subjCodeLength - 16f;

                    col.Cells.Add(cell);

                    // 科目 行２
                    cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 1);
                    m_BlankNum++;
                    cell.Partner = "DrHojoCode";
                    cell.TextHeight = 1;

                    col.Cells.Add(cell);

                    // 科目 行３
                    cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 2);
                    m_BlankNum++;
                    cell.Partner = "DrShoCode";
                    cell.TextHeight = 1;

                    col.Cells.Add(cell);

                    // 科目コード
                    cell = JournalCommonTools.CreateBodyCell_KmkCode("DrKmkCode", 0, 0,
                        this.Controller.XComp.Comp.KmkCodeLength,
                        this.Controller.XComp.Comp.KmkCodeFillZero);

                    col.Cells.Add(cell);
                    // Focus order in the staggered debit column is DrKmkCode, DrHojoCode,
                    // DrCyuCode, DrShoCode, then DrTaxClassCode and, with department management,
                    // DrBuCode. This is the same sequence as Traditional, so both layouts give the
                    // same stop order for the same settings.
                    m_InputFocusOrderDic.Add("DrKmkCode", focusIndex++);

                    // 科目名称
                    cell = JournalCommonTools.CreateBodyCell_KmkText("DrKmkText", subjCodeLength, 0);
                    cell.Partner = "DrKmkCode";

                    col.Cells.Add(cell);

                    // 補助コード
                    cell = JournalCommonTools.CreateBodyCell_HojoCode("DrHojoCode", 0, 1,
                        this.Controller.XComp.Comp.HojoCodeLength,
                        this.Controller.XComp.Comp.HojoCodeFillZero);
                    cell.Partner = "DrCyuCode";

                    col.Cells.Add(cell);
                    m_InputFocusOrderDic.Add("DrHojoCode", focusIndex++);

                    // 中項目コード
                    cell = JournalCommonTools.CreateBodyCell_CyuCode("DrCyuCode", 0, 1,
                        this.Controller.XComp.Comp.CyuCodeLength,
                        this.Controller.XComp.Comp.CyuCodeFillZero);
                    cell.Partner = "DrKmkCode";

                    col.Cells.Add(cell);
                    m_InputFocusOrderDic.Add("DrCyuCode", focusIndex++);

                    // 補助名称
                    cell = JournalCommonTools.CreateBodyCell_HojoText("DrHojoText", subjCodeLength, 1);
                    cell.Partner = "DrHojoCode";

                    col.Cells.Add(cell);

                    // 諸口コード
                    cell = JournalCommonTools.CreateBodyCell_ShoCode("DrShoCode", 0, 2,
                        this.Controller.XComp.Comp.ShoCodeLength,
                        this.Controller.XComp.Comp.ShoCodeFillZero);
                    cell.Partner = "DrHojoCode";

                    col.Cells.Add(cell);
                    m_InputFocusOrderDic.Add("DrShoCode", focusIndex++);

                    // 諸口名称
                    cell = JournalCommonTools.CreateBodyCell_ShoText("DrShoText", subjCodeLength, 2);
                    cell.Partner = "DrShoCode";

                    col.Cells.Add(cell);

                    // 税区分
                    cell = JournalCommonTools.CreateBodyCell_TaxClassCode("DrTaxClassCode",
                                                                          subjCodeLength + 16f, 0);
                    // DrTaxClassCode sits in row 0 at subjCodeLength + 16, right of the account
                    // name, with a LockText of two spaces. Its partner is DrKmkText, not DrShoText
                    // as in Traditional.
                    cell.CellStyle.LockText = "  ";
                    cell.Partner = "DrKmkText";

                    col.Cells.Add(cell);

                    // 税区分テキスト
                    cell = JournalCommonTools.CreateBodyCell_TaxClassText("DrTaxClassName",
                                                                          subjCodeLength + 16f,
                                                                          0);
                    // DrTaxClassName shares the tax code's start offset and takes the same
                    // remaining width as the second row-0 blank.
                    cell.TextWidth = drcrCellWidth - subjCodeLength - 16f;
                    cell.Partner = "DrTaxClassCode";
                    col.Cells.Add(cell);
                    // The tax code is registered for focus only after its name cell is added.
                    // Focus order depends only on the Add calls to m_InputFocusOrderDic, so it
                    // still follows DrShoCode.
                    m_InputFocusOrderDic.Add("DrTaxClassCode", focusIndex++);

                    // 部門コード
                    if (this.Controller.XComp.Comp.BuManageMode != BuManageMode.NotManage)
                    {
                        // With department management, a fourth row, row 3, holds a blank, DrBuCode
                        // and DrBuText. DrBuText starts at subjCodeLength, which in this layout
                        // already includes BuCodeLength. DrBuCode is partnered with DrShoCode
                        // here, not with the tax code as in Traditional.
                        cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 3);
                        m_BlankNum++;
                        cell.Partner = "DrBuCode";
                        cell.TextHeight = 1;

                        col.Cells.Add(cell);

                        cell = JournalCommonTools.CreateBodyCell_BuCode("DrBuCode", 0, 3,
                            this.Controller.XComp.Comp.BuCodeLength);
                        cell.Partner = "DrShoCode";
                        col.Cells.Add(cell);
                        m_InputFocusOrderDic.Add("DrBuCode", focusIndex++);
                        cell = JournalCommonTools.CreateBodyCell_BuText("DrBuText", subjCodeLength, 3);
                        cell.Partner = "DrBuCode";
                        col.Cells.Add(cell);
                    }

                    this.TableInput.BodyColumns.Add(col);

                    //////////////////////////////////////////////////////////////
                    col = new TormetoColumn("CrKmk", drcrCellWidth);

                    // 科目 行１
                    cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 0);
                    // The staggered credit column repeats the debit column cell for cell, with Cr
                    // names and the same width, split point and offsets. Its stops follow every
                    // debit stop.
                    m_BlankNum++;
                    cell.Partner = "CrKmkCode";
                    cell.TextHeight = 1;
                    cell.TextWidth = subjCodeLength + 16f;

                    // 科目テキストの幅もセル幅に入れる
                    col.Cells.Add(cell);

                    // 科目テキストの分のブランクを挿入する
                    cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(),
                                                                   subjCodeLength + 16f, 0);
                    m_BlankNum++;
                    cell.Partner = "CrTaxClassCode";
                    cell.TextHeight = 1;
                    cell.TextWidth = drcrCellWidth - subjCodeLength - 16f;

                    col.Cells.Add(cell);

                    // 科目 行２
                    cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 1);
                    m_BlankNum++;
                    cell.Partner = "CrHojoCode";
                    cell.TextHeight = 1;

                    col.Cells.Add(cell);

                    // 科目 行３
                    cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 2);
                    m_BlankNum++;
                    cell.Partner = "CrShoCode";
                    cell.TextHeight = 1;

                    col.Cells.Add(cell);


                    // 科目コード
                    cell = JournalCommonTools.CreateBodyCell_KmkCode("CrKmkCode", 0, 0,
                        this.Controller.XComp.Comp.KmkCodeLength,
                        this.Controller.XComp.Comp.KmkCodeFillZero);

                    col.Cells.Add(cell);
                    m_InputFocusOrderDic.Add("CrKmkCode", focusIndex++);

                    // 科目名称
                    cell = JournalCommonTools.CreateBodyCell_KmkText("CrKmkText", subjCodeLength, 0);
                    cell.Partner = "CrKmkCode";

                    col.Cells.Add(cell);

                    // 補助コード
                    cell = JournalCommonTools.CreateBodyCell_HojoCode("CrHojoCode", 0, 1,
                        this.Controller.XComp.Comp.HojoCodeLength,
                        this.Controller.XComp.Comp.HojoCodeFillZero);
                    cell.Partner = "CrCyuCode";

                    col.Cells.Add(cell);
                    m_InputFocusOrderDic.Add("CrHojoCode", focusIndex++);

                    // 中項目コード
                    cell = JournalCommonTools.CreateBodyCell_CyuCode("CrCyuCode", 0, 1,
                        this.Controller.XComp.Comp.CyuCodeLength,
                        this.Controller.XComp.Comp.CyuCodeFillZero);
                    cell.Partner = "CrKmkCode";

                    col.Cells.Add(cell);
                    m_InputFocusOrderDic.Add("CrCyuCode", focusIndex++);

                    // 補助名称
                    cell = JournalCommonTools.CreateBodyCell_HojoText("CrHojoText", subjCodeLength, 1);
                    cell.Partner = "CrHojoCode";

                    col.Cells.Add(cell);

                    // 諸口コード
                    cell = JournalCommonTools.CreateBodyCell_ShoCode("CrShoCode", 0, 2,
                        this.Controller.XComp.Comp.ShoCodeLength,
                        this.Controller.XComp.Comp.ShoCodeFillZero);
                    cell.Partner = "CrHojoCode";

                    col.Cells.Add(cell);
                    m_InputFocusOrderDic.Add("CrShoCode", focusIndex++);

                    // 諸口名称
                    cell = JournalCommonTools.CreateBodyCell_ShoText("CrShoText", subjCodeLength, 2);
                    cell.Partner = "CrShoCode";

                    col.Cells.Add(cell);

                    // 税区分（コードおよび名称）コード
                    cell = JournalCommonTools.CreateBodyCell_TaxClassCode("CrTaxClassCode",
                                                                          subjCodeLength + 16f, 0);
                    // As on the debit side, the credit tax code is placed right of the account
                    // name with a two-space LockText and is partnered with CrKmkText.
                    cell.CellStyle.LockText = "  ";

                    cell.Partner = "CrKmkText";
                    col.Cells.Add(cell);

                    // 税区分テキスト
                    cell = JournalCommonTools.CreateBodyCell_TaxClassText("CrTaxClassName",
                                                                          subjCodeLength + 16f,
                                                                          0);
                    cell.TextWidth = drcrCellWidth - subjCodeLength - 16f;
                    cell.Partner = "CrTaxClassCode";

                    col.Cells.Add(cell);


                    // This is registered after CrTaxClassName is added, as on the debit side. Its
                    // focus position still comes right after CrShoCode.
                    m_InputFocusOrderDic.Add("CrTaxClassCode", focusIndex++);

                    // 部門コード
                    if (this.Controller.XComp.Comp.BuManageMode != BuManageMode.NotManage)
                    {
                        // Row 3 for the credit department code appears only with department
                        // management. CrBuCode is partnered with CrShoCode, and CrBuText starts at
                        // subjCodeLength.
                        cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 3);
                        m_BlankNum++;
                        cell.Partner = "CrBuCode";
                        cell.TextHeight = 1;

                        col.Cells.Add(cell);

                        cell = JournalCommonTools.CreateBodyCell_BuCode("CrBuCode", 0, 3,
                            this.Controller.XComp.Comp.BuCodeLength);
                        cell.Partner = "CrShoCode";
                        col.Cells.Add(cell);
                        m_InputFocusOrderDic.Add("CrBuCode", focusIndex++);
                        cell = JournalCommonTools.CreateBodyCell_BuText("CrBuText", subjCodeLength, 3);
                        cell.Partner = "CrBuCode";
                        col.Cells.Add(cell);
                    }

                    this.TableInput.BodyColumns.Add(col);

                    //////////////////////////////////////////////////////////////
                    // 金額＆消費税額
                    col = new TormetoColumn("Money", 17);
                    // The Money column matches Traditional except for one extra blank at offset 0
                    // of row 0, partnered with Money and added after TaxMoney.
                    cell = JournalCommonTools.CreateBodyCell_Money("Money", 0, 0, false);

                    col.Cells.Add(cell);
                    m_InputFocusOrderDic.Add("Money", focusIndex++);

                    // 集計方法 - 常時表示
                    cell = JournalCommonTools.CreateBodyCell_TaxCalcMode("TaxCalcMode", 0, 1);
                    col.Cells.Add(cell);

                    // 消費税額
                    cell = JournalCommonTools.CreateBodyCell_TaxMoney("TaxMoney", 2, 1);
                    cell.EditMode = false;
                    col.Cells.Add(cell);
                    cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 0);
                    m_BlankNum++;
                    cell.Partner = "Money";

                    col.Cells.Add(cell);


                    this.TableInput.BodyColumns.Add(col);

                    //////////////////////////////////////////////////////////////
                    // 摘要
                    col = new TormetoColumn("Rem", 18);
                    // Staggered remark cells use TableView.BodyTextHeight - 1 as their row instead
                    // of the fixed row 2 used in Traditional.
                    col.CanResize = true;

                    // next is reset to 0 and then set to 3.3, so the offsets that follow are the
                    // same as in Traditional: 3.2 for InTranName, then about 6.4, 14.4 and 39.4.
                    next = 0;
                    cell = JournalCommonTools.CreateBodyCell_RemCode("RemCode", 0, TableView.BodyTextHeight - 1);
                    cell.TextWidth = 6.4f;
                    col.Cells.Add(cell);
                    m_InputFocusOrderDic.Add("RemCode", focusIndex++);

                    // ラベル
                    cell = JournalCommonTools.CreateBodyCell_Label("Label", 0.3f, TableView.BodyTextHeight - 1);
                    col.Cells.Add(cell);

                    next = 3.3f;
                    cell = JournalCommonTools.CreateBodyCell_InTran("InTranName", next - 0.1f, TableView.BodyTextHeight - 1);
                    col.Cells.Add(cell);

                    next += 3.1f;
                    // Only the wrap settings are changed on RemText here. Unlike Traditional,
                    // TextHeight is not set to 2, so it keeps whatever the helper gave it.
                    cell = JournalCommonTools.CreateBodyCell_RemText("RemText", 0, 0, TableView.BodyTextHeight - 1);
                    cell.TextWrap = true;
                    cell.TextWrapLength = 0;
                    col.Cells.Add(cell);
                    m_InputFocusOrderDic.Add("RemText", focusIndex++);

                    cell = JournalCommonTools.CreateBodyCell_Number1("Number1", next, TableView.BodyTextHeight - 1);
                    col.Cells.Add(cell);
                    m_InputFocusOrderDic.Add("Number1", focusIndex++);

                    // next is advanced after Number1 is registered rather than before, but only
                    // the moment next is read matters, so Number2 gets the same offset as in
                    // Traditional.
                    next += 8;
                    cell = JournalCommonTools.CreateBodyCell_Number2("Number2", next, TableView.BodyTextHeight - 1);
                    col.Cells.Add(cell);

                    m_InputFocusOrderDic.Add("Number2", focusIndex++);

                    next += 25;
                    // The trailing blank at about 39.4 in the remark row is the only resizable
                    // cell in this column. Like the Traditional one, it is neither partnered nor a
                    // focus stop.
                    cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), next, TableView.BodyTextHeight - 1);
                    m_BlankNum++;
                    cell.CanResize = true;
                    col.Cells.Add(cell);
                    this.TableInput.BodyColumns.Add(col);

                    break;
            }
        }
	}
}
