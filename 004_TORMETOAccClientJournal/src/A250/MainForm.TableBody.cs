/*
 * Builds the detail-row layout of the journal table. InitializeBody reads code lengths and Bu
 * management mode from the controller's company settings and derives column widths from them. It
 * then adds a fixed sequence of columns to Table.BodyColumns, each filled with cells made by
 * JournalCommonTools: date, tax class, account, tax/breakdown, remark, debit, credit and balance.
 * Normal style builds eight columns. Wide style builds six, folding tax class into the date and
 * account columns, and adds a fourth row for Bu codes when Bu management is on. Blank cells take
 * their names from the m_BlankNum counter, and any other DisplaySlipStyle adds no body columns.
 */
namespace TORMETO.Acc.Client.Journal.A250
{
  #region 宣言／定義
  using System;
  using System.Drawing;
  using System.Windows.Forms;
  using TORMETO.WindowsForms;
  using TORMETO.Controls;
  using TORMETO.Acc.ClCommon;
  using TORMETO.Acc.ClTools;
  using TORMETO.Acc.BusinessEntity;
  #endregion

  public partial class MainForm : JournalCommonClientBase
  {
    #region -- private methods --
    #region 初期化
    /// <summary>
    /// 画面部品初期化関数 部分 
    /// </summary>
    private void InitializeBody()
    {
      TormetoColumn column;//列
      TormetoCell cell;//置
      int iMaxCommonLength = 0;//勘定サブ、内訳、工事の最大桁数
      int iMaxHojoLength = 0;//科目名、補助名工事名最大桁数
      float fDate = 0;//日付列幅

      #region 最大コード計算
      // Every Controller access in this method casts to JournalControllerCore, so Controller must
      // be that type or the cast throws. iMaxCommonLength becomes the longest of the Kmk, Hojo,
      // Cyu and Sho code lengths; for example, lengths 4, 6, 3 and 5 give 6.
      iMaxCommonLength = Math.Max(((JournalControllerCore)Controller).XComp.Comp.KmkCodeLength, iMaxCommonLength);
      iMaxCommonLength = Math.Max(((JournalControllerCore)Controller).XComp.Comp.HojoCodeLength, iMaxCommonLength);
      iMaxCommonLength = Math.Max(((JournalControllerCore)Controller).XComp.Comp.CyuCodeLength, iMaxCommonLength);
      iMaxCommonLength = Math.Max(((JournalControllerCore)Controller).XComp.Comp.ShoCodeLength, iMaxCommonLength);
      // iMaxHojoLength starts at 0, so it ends as 14 here, and the width formulas below therefore
      // add a fixed 14 for the name part.
      iMaxHojoLength = Math.Max(14, iMaxHojoLength);

      iMaxHojoLength = Math.Max(14, iMaxHojoLength);

      // Bu code length counts toward the common width only in Wide style with Bu management on.
      // Normal style instead sizes its two tax/Bu columns separately through buWidth.
      if(((JournalControllerCore)Controller).DisplaySlipStyle == DisplaySlipStyle.Wide)
      {
        if(((JournalControllerCore)Controller).XComp.Comp.BuManageMode != BuManageMode.NotManage)
        {
          iMaxCommonLength = Math.Max(((JournalControllerCore)Controller).XComp.Comp.BuCodeLength, iMaxCommonLength);
        }
      }
      #endregion
      #region コード最大桁数 ﾃﾞｰﾀﾍﾞｰｽ依存
      // fMaxCommonLen is the longest code length plus 2. It is passed below as the horizontal
      // offset of the name text cells (KmkText, HojoText, ShoText, BuText), so names start just
      // past the widest code; with the lengths above it is 8.
      float fMaxCommonLen = 0;
      fMaxCommonLen = Math.Max(((JournalControllerCore)Controller).XComp.Comp.KmkCodeLength + 2, fMaxCommonLen);
      fMaxCommonLen = Math.Max(((JournalControllerCore)Controller).XComp.Comp.HojoCodeLength+2, fMaxCommonLen);
      fMaxCommonLen = Math.Max(((JournalControllerCore)Controller).XComp.Comp.CyuCodeLength + 2, fMaxCommonLen);
      fMaxCommonLen = Math.Max(((JournalControllerCore)Controller).XComp.Comp.ShoCodeLength + 2, fMaxCommonLen);
      // Same Wide and Bu condition as for iMaxCommonLength, so both maxima are taken over the same
      // set of codes.
      if(((JournalControllerCore)Controller).DisplaySlipStyle == DisplaySlipStyle.Wide)
      {
        if(((JournalControllerCore)Controller).XComp.Comp.BuManageMode != BuManageMode.NotManage)
        {
          fMaxCommonLen = Math.Max(((JournalControllerCore)Controller).XComp.Comp.BuCodeLength + 2, fMaxCommonLen);
        }
      }
      #endregion

      #region データ幅等設定
      // Sets the default body colours: the plain style takes the TableRow colours and the Alt
      // style takes the TableRowAlt colours.
      Table.BodyColumns.DefaultStyle.ForeColor = TORMETO.Controls.DefaultLabelStyle.TableRowForeColor;
      Table.BodyColumns.DefaultStyle.BackColor = TORMETO.Controls.DefaultLabelStyle.TableRowBackColor;
      Table.BodyColumns.DefaultAltStyle.ForeColor = TORMETO.Controls.DefaultLabelStyle.TableRowAltForeColor;
      Table.BodyColumns.DefaultAltStyle.BackColor = TORMETO.Controls.DefaultLabelStyle.TableRowAltBackColor;
      // tmpWidth is the running horizontal offset inside the remark column; each case resets it to
      // 3.3 before use.
      float tmpWidth = 0;



      #endregion
      #region セル設定
      // Each case adds its own complete set of columns, and the order of the BodyColumns.Add calls
      // fixes the order of the columns in the collection.
      switch (((JournalControllerCore)Controller).DisplaySlipStyle)
      {
        case DisplaySlipStyle.Normal:
          float buWidth = 0;

          // Normal width of the account column. With iMaxCommonLength 6 this is 6 + 14 + 5 = 25.
          fDate = iMaxCommonLength + iMaxHojoLength + 5;

          // buWidth sizes both tax columns in Normal style. With Bu management it is at least 8,
          // or BuCodeLength + 2 if that is larger (length 4 gives 8, length 8 gives 10). Without
          // Bu management the column holds only a tax class code cell and gets width 4.
          if (((JournalControllerCore)Controller).XComp.Comp.BuManageMode != BuManageMode.NotManage)
          {
            buWidth = Math.Max(((JournalControllerCore)Controller).XComp.Comp.BuCodeLength + 2, 8);
          }
          else
          {
            buWidth = 4;
          }

          #region 明細 - 日付,雲黶もばI
          // Normal date column with a fixed width of 17. Three borderless blanks for rows 0 to 2
          // are added first, then the date on row 0 and the journal number on row 1.
          column = new TormetoColumn("Date", 17);

          // Each blank is named "Blank" plus the current m_BlankNum, and the counter is bumped
          // right after. This gives every blank a distinct name; leaving out an increment would
          // give two cells the same name.
          cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 0);
          m_BlankNum++;
          // Partner values are names of cells created in this method, such as Date, KmkCode and
          // RemCode, so renaming a cell leaves those strings pointing at nothing here.
          cell.Partner = "Date";
          cell.TextHeight = 1;
          cell.CellStyle.BorderSide = CellBorderSide.None;
          column.Cells.Add(cell);

          cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 1);
          m_BlankNum++;
          cell.Partner = "JournalNum";
          cell.TextHeight = 1;
          cell.CellStyle.BorderSide = CellBorderSide.None;
          column.Cells.Add(cell);
          cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 2);
          m_BlankNum++;
          cell.Partner = "MainBuCode";
          cell.TextHeight = 1;
          cell.CellStyle.BorderSide = CellBorderSide.None;
          column.Cells.Add(cell);

          // The date cell is built from the company's StartDate, EndDate and KoyomiMode and is
          // centred in Normal style.
          cell = JournalCommonTools.CreateBodyCell_Date("Date", 0, 0, ((JournalControllerCore)Controller).XComp.Comp.StartDate, ((JournalControllerCore)Controller).XComp.Comp.EndDate, ((JournalControllerCore)Controller).XComp.Comp.KoyomiMode, true);
          cell.CellStyle.Alignment = StringAlignment.Center;
          column.Cells.Add(cell);

          cell = JournalCommonTools.CreateBodyCell_JournalNumber("JournalNum", 0, 1, ((JournalControllerCore)Controller).XComp.Comp.JournalNumberMode);
          cell.Partner = "Date";
          column.Cells.Add(cell);

          
          Table.BodyColumns.Add(column);
          #endregion
          #region 明細 - 税区分
          // MainTax column with width buWidth; its cells depend on whether Bu codes are managed.
          column = new TormetoColumn("MainTax", buWidth);

          // Without Bu management: two borderless blanks on rows 0 and 1, then the tax class code
          // at row 0.5 so it sits between them. EditMode false makes it read-only.
          if (((JournalControllerCore)Controller).XComp.Comp.BuManageMode == BuManageMode.NotManage)
          {
            cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 0);
            m_BlankNum++;
            cell.Partner = "MainTaxClassCode";
            cell.CellStyle.BorderSide = CellBorderSide.None;
            column.Cells.Add(cell);

            cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 1);
            m_BlankNum++;
            cell.Partner = "MainTaxClassCode";
            cell.CellStyle.BorderSide = CellBorderSide.None;
            column.Cells.Add(cell);

            
           
            cell = JournalCommonTools.CreateBodyCell_TaxClassCode("MainTaxClassCode", 0, 0.5f);
            cell.Partner = "JournalNum";
            cell.EditMode = false;
            cell.ToolTipVisible = true;
            column.Cells.Add(cell);
          }
          else
          {
            // With Bu management: three blanks on rows 0 to 2, the tax class code on row 0 aligned
            // Near, and MainBuCode on row 1 sized by BuCodeLength.
            cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 0);
            m_BlankNum++;
            cell.Partner = "MainTaxClassCode";
            cell.TextHeight = 1;
            column.Cells.Add(cell);
            cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 1);
            m_BlankNum++;
            cell.Partner = "MainBuCode";
            cell.TextHeight = 1;
            column.Cells.Add(cell);
            cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 2);
            m_BlankNum++;
            cell.Partner = "MainBuCode";
            cell.TextHeight = 1;
            column.Cells.Add(cell);

            cell = JournalCommonTools.CreateBodyCell_TaxClassCode("MainTaxClassCode", 0, 0);
            cell.Partner = "JournalNum";
            cell.CellStyle.Alignment = StringAlignment.Near;
            cell.ToolTipVisible = true;
            column.Cells.Add(cell);

            cell = JournalCommonTools.CreateBodyCell_BuCode("MainBuCode", 0, 1, ((JournalControllerCore)Controller).XComp.Comp.BuCodeLength);
            cell.Partner = "MainTaxClassCode";
            cell.ToolTipVisible = true;
            column.Cells.Add(cell);
          }
          

          Table.BodyColumns.Add(column);
          #endregion

         
          #region 明細 - 勘定科目
          // Account column with width fDate. Blanks fill rows 0 to 2, codes sit at offset 0 and
          // their names at fMaxCommonLen. Row 0 holds Kmk, row 1 holds Hojo and Cyu, and row 2
          // holds Sho.
          column = new TormetoColumn("Kmk", fDate);

          cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 0);
          m_BlankNum++;
          cell.Partner = "KmkCode";
          cell.TextHeight = 1;
          column.Cells.Add(cell);
          cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 1);
          m_BlankNum++;
          cell.Partner = "HojoCode";
          cell.TextHeight = 1;
          column.Cells.Add(cell);
          cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 2);
          m_BlankNum++;
          cell.Partner = "ShoCode";
          cell.TextHeight = 1;
          column.Cells.Add(cell);
          // Each code cell takes its company length and fill-zero setting, so changing the company
          // code formats changes these inputs without touching this layout.
          cell = JournalCommonTools.CreateBodyCell_KmkCode("KmkCode", 0, 0, ((JournalControllerCore)Controller).XComp.Comp.KmkCodeLength, ((JournalControllerCore)Controller).XComp.Comp.KmkCodeFillZero);
          cell.Partner = "MainBuCode";
          column.Cells.Add(cell);
          cell = JournalCommonTools.CreateBodyCell_KmkText("KmkText", fMaxCommonLen, 0);
          cell.Partner = "KmkCode";
          column.Cells.Add(cell);

          cell = JournalCommonTools.CreateBodyCell_HojoCode("HojoCode", 0, 1, ((JournalControllerCore)Controller).XComp.Comp.HojoCodeLength, ((JournalControllerCore)Controller).XComp.Comp.HojoCodeFillZero);
          cell.Partner = "CyuCode";
          column.Cells.Add(cell);

          cell = JournalCommonTools.CreateBodyCell_CyuCode("CyuCode", 0, 1, ((JournalControllerCore)Controller).XComp.Comp.CyuCodeLength, ((JournalControllerCore)Controller).XComp.Comp.CyuCodeFillZero);
          cell.Partner = "KmkCode";          
          column.Cells.Add(cell);

          cell = JournalCommonTools.CreateBodyCell_HojoText("HojoText", fMaxCommonLen, 1);
          cell.Partner = "HojoCode";          
          column.Cells.Add(cell);

          

          cell = JournalCommonTools.CreateBodyCell_ShoCode("ShoCode", 0, 2, ((JournalControllerCore)Controller).XComp.Comp.ShoCodeLength, ((JournalControllerCore)Controller).XComp.Comp.ShoCodeFillZero);
          cell.Partner = "HojoCode";          
          column.Cells.Add(cell);

          cell = JournalCommonTools.CreateBodyCell_ShoText("ShoText", fMaxCommonLen, 2);
          cell.Partner = "ShoCode";
          column.Cells.Add(cell);

          Table.BodyColumns.Add(column);
          #endregion
          #region 明細-税、内訳等
          // The second tax column mirrors MainTax but holds the line's own TaxClassCode and
          // BuCode. In the no-Bu branch this tax class code is not set read-only, unlike
          // MainTaxClassCode.
          column = new TormetoColumn("Tax", buWidth);
          if (((JournalControllerCore)Controller).XComp.Comp.BuManageMode == BuManageMode.NotManage)
          {
            cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 0);
            m_BlankNum++;
            cell.Partner = "TaxClassCode";
            cell.CellStyle.BorderSide = CellBorderSide.None;
            column.Cells.Add(cell);

            cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 1);
            m_BlankNum++;
            cell.Partner = "TaxClassCode";
            cell.CellStyle.BorderSide = CellBorderSide.None;
            column.Cells.Add(cell);

            
            
            cell = JournalCommonTools.CreateBodyCell_TaxClassCode("TaxClassCode", 0, 0.5f);
            cell.Partner="HojoCode";
            cell.ToolTipVisible = true;
            column.Cells.Add(cell);
          }
          else
          {
            cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 0);
            m_BlankNum++;
            cell.Partner = "TaxClassCode";
            cell.TextHeight = 1;
            column.Cells.Add(cell);

            cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 1);
            m_BlankNum++;
            cell.Partner = "BuCode";
            cell.TextHeight = 1;
            column.Cells.Add(cell);

            cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 2);
            m_BlankNum++;
            cell.Partner = "BuCode";
            cell.TextHeight = 1;
            column.Cells.Add(cell);

            cell = JournalCommonTools.CreateBodyCell_TaxClassCode("TaxClassCode", 0, 0);
            cell.Partner="HojoCode";
            cell.CellStyle.Alignment = StringAlignment.Near;
            cell.ToolTipVisible = true;
            column.Cells.Add(cell);

            cell = JournalCommonTools.CreateBodyCell_BuCode("BuCode", 0, 1, ((JournalControllerCore)Controller).XComp.Comp.BuCodeLength);
            cell.Partner = "TaxClassCode";
            cell.ToolTipVisible = true;
            column.Cells.Add(cell);
            	
          }

          Table.BodyColumns.Add(column);
          #endregion
          #region 明細 - 摘要
          // Remark column with a starting width of 9 that can be resized; the trailing blank is
          // also resizable. Label and InTranName sit on row BodyTextHeight - 1.
          column = new TormetoColumn("Rem", 9);
          column.CanResize = true;
          cell = JournalCommonTools.CreateBodyCell_Label("Label", 0.3f, Table.BodyTextHeight - 1);
          cell.Partner = "RemCode";
          column.Cells.Add(cell);
          // The offsets work out as follows: the label at 0.3, InTranName at 3.2, then tmpWidth
          // 6.4, which is both RemCode's width and Number1's offset. Adding 8 gives 14.4 for
          // Number2, and adding 25 gives 39.4 for the trailing blank.
          tmpWidth = 3.3f;
          cell = JournalCommonTools.CreateBodyCell_InTran("InTranName", tmpWidth - 0.1f, Table.BodyTextHeight - 1);
          column.Cells.Add(cell);
          tmpWidth += 3.1f;
          //// 摘要コード  
          cell = JournalCommonTools.CreateBodyCell_RemCode("RemCode", 0, 2);
          // RemCode sits on row 2 in Normal style, while the Wide case places it on row
          // BodyTextHeight - 1.
          cell.TextWidth = tmpWidth;
          cell.Partner = "KmkCode";
          column.Cells.Add(cell);
          //摘要 
          cell = JournalCommonTools.CreateBodyCell_RemText("RemText", 0, 0, Table.BodyTextHeight - 1);
          // RemText starts at row 0 and wraps as multiline text. TextWidth 9 matches the column's
          // starting width.
          cell.TextWrap = true;
          cell.TextWrapLength = 0;
          cell.MultilineText = true;
          cell.TextWidth = 9;
          cell.Partner = "RemCode";
          column.Cells.Add(cell);
          //ユーザー管理項目１
          cell = JournalCommonTools.CreateBodyCell_Number1("Number1", tmpWidth, 2);
          cell.Partner = "RemCode";
          column.Cells.Add(cell);
          tmpWidth += 8;
          //ユーザー管理項目２
          cell = JournalCommonTools.CreateBodyCell_Number2("Number2", tmpWidth, 2);
          cell.Partner = "RemCode";
          column.Cells.Add(cell);
          tmpWidth += 25;
          cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), tmpWidth, 2);
          m_BlankNum++;
          cell.Partner = "RemCode";
          cell.CanResize = true;
          column.Cells.Add(cell);
          
          Table.BodyColumns.Add(column);
          #endregion
          #region 明細-借方金額
          // Debit column with width 17: the amount on row 0, the tax calculation mode at offset 0
          // and the tax amount at offset 2 on row 1. In Normal style a borderless blank for row 2
          // is added before them.
          column = new TormetoColumn("LeftMoney", 17);

          cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 2);
          m_BlankNum++;
          cell.Partner = "LeftTaxMoney";
          cell.CellStyle.BorderSide = CellBorderSide.None;
          column.Cells.Add(cell);

          cell = JournalCommonTools.CreateBodyCell_Money("LeftMoney", 0, 0, false);
          cell.Partner = "RemCode";
          column.Cells.Add(cell);

          cell = JournalCommonTools.CreateBodyCell_TaxCalcMode("LeftTaxCalcMode", 0, 1);
          cell.Partner = "LeftMoney";
          column.Cells.Add(cell);

          cell = JournalCommonTools.CreateBodyCell_TaxMoney("LeftTaxMoney", 2, 1);
          cell.Partner = "LeftMoney";
          column.Cells.Add(cell);

          Table.BodyColumns.Add(column);
          #endregion
          #region 明細-貸方金額
          // The credit column has the same layout as the debit column, with Right-prefixed names;
          // its amount partners LeftMoney.
          column = new TormetoColumn("RightMoney", 17);

          cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 2);
          m_BlankNum++;
          cell.Partner = "RightTaxMoney";
          cell.CellStyle.BorderSide = CellBorderSide.None;
          column.Cells.Add(cell);
          cell = JournalCommonTools.CreateBodyCell_Money("RightMoney", 0, 0, false);
          cell.Partner = "LeftMoney";
          column.Cells.Add(cell);

          cell = JournalCommonTools.CreateBodyCell_TaxCalcMode("RightTaxCalcMode", 0, 1);
          cell.Partner = "RightMoney";
          column.Cells.Add(cell);

          cell = JournalCommonTools.CreateBodyCell_TaxMoney("RightTaxMoney", 2, 1);
          cell.Partner = "RightMoney";
          column.Cells.Add(cell);
          
          Table.BodyColumns.Add(column);
          #endregion
          #region 明細残高
          // Balance column: the total and the journal state both sit on row 0. A borderless blank
          // of height 2 from row 1 covers rows 1 and 2, the rest of Normal's three rows.
          column = new TormetoColumn("Zan", 17);

          cell = JournalCommonTools.CreateBodyCell_TotalMoney("BodyZan", 0, 0);
          cell.Partner = "Date";
          



          column.Cells.Add(cell);

          cell = JournalCommonTools.CreateBodyCell_JournalState("JournalState ", 0, 0);
          cell.Partner = "Date";
          column.Cells.Add(cell);

          
          cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 1);
          cell.Partner = "Date";
          cell.TextHeight = 2;
          cell.CellStyle.Border = BorderStyle.None;
          m_BlankNum++;
          column.Cells.Add(cell);

          Table.BodyColumns.Add(column);
          #endregion
          break;

        case DisplaySlipStyle.Wide:
          // Wide width with Bu management is the larger of iMaxCommonLength + 14 + 18 and
          // iMaxCommonLength + 44. Because iMaxHojoLength is 14, this is always iMaxCommonLength +
          // 44 (6 gives 50). Without Bu management it is iMaxCommonLength + 14 + 6 (6 gives 40).
          // In Wide, iMaxCommonLength already includes BuCodeLength when Bu codes are managed.
          if (((JournalControllerCore)Controller).XComp.Comp.BuManageMode != BuManageMode.NotManage)
          {
            fDate = Math.Max(iMaxCommonLength + iMaxHojoLength + 14 + 4, iMaxCommonLength + 40 + 4);
          }
          else
          {
            fDate = iMaxCommonLength + iMaxHojoLength + 14 + 6;
          }
          #region 明細 - 日付,雲黶もばI
          // The Wide date column uses fDate, the same width as the account column. Row 0 is split
          // at fMaxCommonLen + 16: the first blank covers up to that point and the second takes
          // the rest, so their widths add up to fDate (with 8 and 50 they are 24 and 26).
          column = new TormetoColumn("Date", fDate);

          cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 0);
          m_BlankNum++;
          cell.Partner="Date";
          cell.TextHeight=1;
          cell.TextWidth = fMaxCommonLen + 16;
          cell.CellStyle.BorderSide = CellBorderSide.None;
          column.Cells.Add(cell);

          cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), fMaxCommonLen + 16, 0);
          m_BlankNum++;
          cell.Partner = "MainTaxClassCode";
          cell.TextHeight = 1;
          cell.TextWidth=fDate-fMaxCommonLen-16;
          cell.CellStyle.BorderSide = CellBorderSide.None;
          column.Cells.Add(cell);

          // A borderless blank of height 2 from row 1 covers rows 1 and 2 around the journal
          // number.
          cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 1);
          m_BlankNum++;
          cell.Partner = "JournalNum";
          cell.TextHeight = 2;
          cell.CellStyle.BorderSide = CellBorderSide.None;
          column.Cells.Add(cell);

          // Unlike in Normal style, the date here is not centred and is given TextWidth 14.
          cell = JournalCommonTools.CreateBodyCell_Date("Date", 0, 0, ((JournalControllerCore)Controller).XComp.Comp.StartDate, ((JournalControllerCore)Controller).XComp.Comp.EndDate, ((JournalControllerCore)Controller).XComp.Comp.KoyomiMode, true);
          cell.TextWidth = 14;
          column.Cells.Add(cell);

          // The main tax class code and name share offset fMaxCommonLen + 16 on row 0. The code is
          // read-only with LockText set to two spaces, and the name's width is the rest of the
          // column.
          cell = JournalCommonTools.CreateBodyCell_TaxClassCode("MainTaxClassCode", fMaxCommonLen + 16, 0);
          cell.CellStyle.LockText = "  ";          
          cell.Partner = "Date";
          cell.EditMode = false;
          column.Cells.Add(cell);

          cell = JournalCommonTools.CreateBodyCell_TaxClassText("MainTaxClassName",fMaxCommonLen+16,0);
          cell.TextWidth = fDate - fMaxCommonLen - 16;
          cell.Partner = "MainTaxClassCode";



          column.Cells.Add(cell);

          // The journal number goes on row 1 with width 10.
          cell = JournalCommonTools.CreateBodyCell_JournalNumber("JournalNum", 0, 1, ((JournalControllerCore)Controller).XComp.Comp.JournalNumberMode);
          cell.Partner = "Date";
          cell.TextWidth = 10;
          column.Cells.Add(cell);

          // Only with Bu management does this column gain row 3: a borderless blank, MainBuCode at
          // offset 0 and MainBuText at fMaxCommonLen.
          if (((JournalControllerCore)Controller).XComp.Comp.BuManageMode != BuManageMode.NotManage)
          {
            cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 3);
            m_BlankNum++;
            cell.Partner = "MainBuCode";
            cell.CellStyle.BorderSide = CellBorderSide.None;
            cell.TextHeight = 1;
            column.Cells.Add(cell);

            cell = JournalCommonTools.CreateBodyCell_BuCode("MainBuCode", 0, 3, ((JournalControllerCore)Controller).XComp.Comp.BuCodeLength);
            cell.Partner = "JournalNum";
            column.Cells.Add(cell);

            cell = JournalCommonTools.CreateBodyCell_BuText("MainBuText", fMaxCommonLen, 3);
            cell.Partner = "MainBuCode";
            column.Cells.Add(cell);
          }

          Table.BodyColumns.Add(column);
          #endregion
          #region 明細 - 勘定科目
          // Wide account column with width fDate. Row 0 blanks split at fMaxCommonLen + 16 as in
          // the date column, but the second blank gets a fixed width of 26 rather than the
          // remainder; with fMaxCommonLen 8 and fDate 50 the two agree.
          column = new TormetoColumn("Kmk", fDate);

          cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 0);
          m_BlankNum++;
          cell.Partner = "KmkCode";
          cell.TextHeight = 1;
          cell.TextWidth = fMaxCommonLen + 16;
          column.Cells.Add(cell);

          cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), fMaxCommonLen + 16, 0);
          m_BlankNum++;
          cell.Partner = "TaxClassCode";
          cell.TextHeight = 1;
          cell.TextWidth = 26;
          column.Cells.Add(cell);

          cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 1);
          m_BlankNum++;
          cell.Partner = "HojoCode";
          cell.TextHeight = 1;
          column.Cells.Add(cell);

          cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 2);
          m_BlankNum++;
          cell.Partner = "ShoCode";
          cell.TextHeight = 1;
          column.Cells.Add(cell);

          cell = JournalCommonTools.CreateBodyCell_KmkCode("KmkCode", 0, 0, ((JournalControllerCore)Controller).XComp.Comp.KmkCodeLength, ((JournalControllerCore)Controller).XComp.Comp.KmkCodeFillZero);
          cell.Partner = "MainBuCode";
          column.Cells.Add(cell);

          cell = JournalCommonTools.CreateBodyCell_KmkText("KmkText", fMaxCommonLen, 0);
          cell.Partner = "KmkCode"; 
          column.Cells.Add(cell);

          // TaxClassCode and TaxClassName sit right of the account name on row 0, mirroring the
          // main tax cells in the date column. Unlike MainTaxClassCode, EditMode is not set false
          // here.
          cell = JournalCommonTools.CreateBodyCell_TaxClassCode("TaxClassCode", fMaxCommonLen + 16, 0);
          cell.CellStyle.LockText = "  "; 
          cell.Partner = "KmkCode";
          column.Cells.Add(cell);

          cell = JournalCommonTools.CreateBodyCell_TaxClassText("TaxClassName", fMaxCommonLen + 16, 0);
          cell.TextWidth = fDate - fMaxCommonLen - 16;
          cell.Partner = "TaxClassCode";
          column.Cells.Add(cell);

          cell = JournalCommonTools.CreateBodyCell_HojoCode("HojoCode", 0, 1, ((JournalControllerCore)Controller).XComp.Comp.HojoCodeLength, ((JournalControllerCore)Controller).XComp.Comp.HojoCodeFillZero);
          cell.Partner = "CyuCode";
          column.Cells.Add(cell);

          cell = JournalCommonTools.CreateBodyCell_CyuCode("CyuCode", 0, 1, ((JournalControllerCore)Controller).XComp.Comp.CyuCodeLength, ((JournalControllerCore)Controller).XComp.Comp.CyuCodeFillZero);
          cell.Partner = "KmkCode";
          column.Cells.Add(cell);

          cell = JournalCommonTools.CreateBodyCell_HojoText("HojoText", fMaxCommonLen, 1);
          cell.Partner = "HojoCode";
          column.Cells.Add(cell); 
          
          cell = JournalCommonTools.CreateBodyCell_ShoCode("ShoCode", 0, 2, ((JournalControllerCore)Controller).XComp.Comp.ShoCodeLength, ((JournalControllerCore)Controller).XComp.Comp.ShoCodeFillZero);
          cell.Partner = "HojoCode";
          column.Cells.Add(cell);

          cell = JournalCommonTools.CreateBodyCell_ShoText("ShoText", fMaxCommonLen, 2);
          cell.Partner = "ShoCode";
          column.Cells.Add(cell);

          // The row 3 Bu cells are added only with Bu management, matching the extra row in the
          // date column.
          if (((JournalControllerCore)Controller).XComp.Comp.BuManageMode != BuManageMode.NotManage)
          {
            cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 3);
            m_BlankNum++;
            cell.Partner = "BuCode";
            cell.TextHeight = 1;
            column.Cells.Add(cell);

            cell = JournalCommonTools.CreateBodyCell_BuCode("BuCode", 0, 3, ((JournalControllerCore)Controller).XComp.Comp.BuCodeLength);
            cell.Partner = "HojoCode";
            column.Cells.Add(cell);

            cell = JournalCommonTools.CreateBodyCell_BuText("BuName", fMaxCommonLen, 3);
            cell.Partner = "BuCode";
            column.Cells.Add(cell);
          }

          Table.BodyColumns.Add(column);
          #endregion

          #region 明細 - 摘要
          // Same remark offsets as in Normal style, except that RemCode, Number1, Number2 and the
          // trailing blank use row BodyTextHeight - 1 instead of 2.
          column = new TormetoColumn("Rem", 9);
          column.CanResize = true;
          cell = JournalCommonTools.CreateBodyCell_Label("Label", 0.3f, Table.BodyTextHeight-1);
          cell.Partner = "RemCode";
          column.Cells.Add(cell);
          tmpWidth = 3.3f;
          cell = JournalCommonTools.CreateBodyCell_InTran("InTranName", tmpWidth - 0.1f, Table.BodyTextHeight-1);
          column.Cells.Add(cell);
          tmpWidth += 3.1f;
          //// 摘要コード
          cell = JournalCommonTools.CreateBodyCell_RemCode("RemCode", 0, Table.BodyTextHeight-1);
          cell.TextWidth = tmpWidth;
          cell.Partner = "KmkCode";
          column.Cells.Add(cell);
          //摘要
          cell = JournalCommonTools.CreateBodyCell_RemText("RemText", 0, 0, Table.BodyTextHeight-1);
          cell.TextWrap = true;
          cell.TextWrapLength = 0;
          cell.MultilineText = true;
          cell.TextWidth = 9;
          cell.Partner = "RemCode";
          column.Cells.Add(cell);
          //ユーザー管理項目１          
          cell = JournalCommonTools.CreateBodyCell_Number1("Number1", tmpWidth, Table.BodyTextHeight-1);
          cell.Partner = "RemCode";
          column.Cells.Add(cell);
          tmpWidth += 8;
          //ユーザー管理項目２
          cell = JournalCommonTools.CreateBodyCell_Number2("Number2", tmpWidth, Table.BodyTextHeight-1);
          cell.Partner = "RemCode";
          column.Cells.Add(cell);
          tmpWidth += 25;
          cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), tmpWidth, Table.BodyTextHeight-1);
          cell.Partner = "RemCode";
          m_BlankNum++;
          cell.CanResize = true;
          column.Cells.Add(cell);          
          Table.BodyColumns.Add(column);
          #endregion
          #region 明細-借方金額
          // Wide debit column: the same amount and tax cells as in Normal style, but its blank is
          // added last at row 0, partners LeftMoney and keeps its BorderSide unchanged.
          column = new TormetoColumn("LeftMoney", 17);

          cell = JournalCommonTools.CreateBodyCell_Money("LeftMoney", 0, 0, false);
          cell.Partner = "RemCode";
          column.Cells.Add(cell);

          cell = JournalCommonTools.CreateBodyCell_TaxCalcMode("LeftTaxCalcMode", 0, 1);
          cell.Partner = "LeftMoney";
          column.Cells.Add(cell);

          cell = JournalCommonTools.CreateBodyCell_TaxMoney("LeftTaxMoney", 2, 1);
          cell.Partner = "LeftMoney";
          column.Cells.Add(cell);

          cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 0);
          m_BlankNum++;
          cell.Partner = "LeftMoney";
          column.Cells.Add(cell);

          Table.BodyColumns.Add(column);
          #endregion
          #region 明細-貸方金額
          // The credit column mirrors the Wide debit layout with Right-prefixed names.
          column = new TormetoColumn("RightMoney", 17);

          cell = JournalCommonTools.CreateBodyCell_Money("RightMoney", 0, 0, false);
          cell.Partner = "LeftMoney";
          column.Cells.Add(cell);

          cell = JournalCommonTools.CreateBodyCell_TaxCalcMode("RightTaxCalcMode", 0, 1);
          cell.Partner = "RightMoney";
          column.Cells.Add(cell);

          cell = JournalCommonTools.CreateBodyCell_TaxMoney("RightTaxMoney", 2, 1);
          cell.Partner = "RightMoney";
          column.Cells.Add(cell);
          
          cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 0);
          m_BlankNum++;
          cell.Partner = "RightMoney";
          column.Cells.Add(cell);
          
          Table.BodyColumns.Add(column);
          #endregion
          #region 明細残高
          column = new TormetoColumn("Zan", 17);

          cell = JournalCommonTools.CreateBodyCell_TotalMoney("BodyZan", 0, 0);
          cell.Partner = "Date";
          column.Cells.Add(cell);

          cell = JournalCommonTools.CreateBodyCell_JournalState("JournalState ", 0, 0);
          cell.Partner = "Date";
          column.Cells.Add(cell);

          
          // The blank height is 3 here, covering rows 1 to 3, because Wide style can use a fourth
          // row for Bu codes.
          cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum.ToString(), 0, 1);
          cell.Partner = "Date";
          cell.TextHeight = 3;
          cell.CellStyle.Border = BorderStyle.None;
          m_BlankNum++;
          column.Cells.Add(cell);

          Table.BodyColumns.Add(column);
          #endregion
          break;

        // Any other style falls through here and this method adds no body columns.
        default:
          break;
          #endregion
      }
    }
    #endregion
    #endregion
  }
}
