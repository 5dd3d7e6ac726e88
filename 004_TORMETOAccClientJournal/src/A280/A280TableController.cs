/*
 * Builds the column layout of a TormetoView grid for an allocation entry screen. InitializeTable
 * resets the view's styles and columns, computes ColumnWidth from the company's code lengths, and
 * then takes a JournalTableColumns bundle from each of five builders: allocation destination,
 * account, ratio, allocated amount and remarks. It appends each bundle's header, body and footer
 * columns, plus the footer-row columns, to the view in that order. Company settings (BuManageMode,
 * JournalNumberMode, code lengths) decide which cells exist, where they sit and which cell name
 * each cell's Partner holds. InitializeTableImageList separately fills the view's cell image list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Controls;
using Commons = TORMETO.Acc.ClCommon;

namespace TORMETO.Acc.Client.Journal.A280
{
	/// <summary>
	/// Holds the view and the company settings. Its builders read ColumnWidth, so UpdateColumnWidth
	/// must run before they do, as InitializeTable arranges.
	/// </summary>
	public class A280TableController
	{
		// テーブルコントローラー
		protected class JournalTableColumns
		{
			/// <summary>
			/// All four lists are created here. Builders can therefore add to them directly,
			/// including through collection-initializer syntax, which adds to the existing list
			/// despite the private setters.
			/// </summary>
			public JournalTableColumns()
			{
				HeaderColumns = new List<TormetoColumn>();
				BodyColumns = new List<TormetoColumn>();
				FooterColumns = new List<TormetoColumn>();
				RowColumns = new List<TormetoRowColumn>();
			}

			public List<TormetoColumn> HeaderColumns { get; private set; }
			public List<TormetoColumn> BodyColumns { get; private set; }
			public List<TormetoColumn> FooterColumns { get; private set; }
			public List<TormetoRowColumn> RowColumns { get; private set; }
		}

        /// <summary>
        /// Static helpers shared by every builder; their blank-name counter is shared as well.
        /// </summary>
        protected static class JournalTableTools
        {
            #region フィールド

            /// <summary>
            /// One counter feeds both blank columns and blank cells, so every generated blank name
            /// is distinct within the process. Nothing shown resets it, so the numbers keep growing
            /// across repeated InitializeTable calls.
            /// </summary>
            static int s_BlankNumber;

            #endregion

            /// <summary>
            /// 行幅を取得する
            /// </summary>
            /// <param name="maxCodeLength"></param>
            /// <param name="maxNameLength"></param>
            /// <returns></returns>
            public static int GetColumnWidth(int maxCodeLength, int maxNameLength)
            {
                // Adds 4 to the two lengths: code length 6 and name length 14 give 24 text units.
                return maxCodeLength + maxNameLength + 4;
            }

            /// <summary>
            /// 1列分の空白行を作成する
            /// </summary>
            /// <returns></returns>
            public static TormetoColumn CreateBlankColumn(float textWidth)
            {
                // The name uses the value before the increment: with the counter at 5 this column
                // is "Blank5" and the next blank gets 6.
                var name = "Blank" + s_BlankNumber.ToString();
                s_BlankNumber++;
                return new TormetoColumn(name, textWidth);
            }

            /// <summary>
            /// 空白のセルを生成する
            /// </summary>
            /// <param name="x"></param>
            /// <returns></returns>
            public static TormetoCell CreateBlankCell(float x, float y, string partner)
            {
                // Takes its name from the same counter as CreateBlankColumn, so blank cells and
                // blank columns never share a number. Every blank cell is forced to one text line
                // high.
                var cell = Acc.ClTools.JournalCommonTools.CreateBodyCell_Blank("Blank" + s_BlankNumber.ToString(),x,y);
                cell.Partner = partner;
                cell.TextHeight = 1f;
                s_BlankNumber++;
                return cell;
            }
        }

        #region プロパティ
        /// <summary>
        /// pcaviewコントール
        /// </summary>
        protected TormetoView Table
        {
            get
            {
                return m_Table;
            }
        }

        /// <summary>
        /// 会社情報
        /// </summary>
        protected BEComp Comp
        {
            get
            {
                return m_Comp;
            }
        }

        /// <summary>
        /// 振替科目の列幅
        /// </summary>
        protected float ColumnWidth { get; set; }

        /// <summary>
        /// 科目未入力のセルの名称に依存する部門コードセル名
        /// </summary>
        private string CellBuCodeName
        {
            get
            {
                // Only in managed mode does CreateAllocationDestinationColumns create a
                // "MainBuCode" cell. Otherwise "MgrCode" is returned, so cells whose Partner uses
                // this property always name a cell that exists in the table.
                if (Comp.BuManageMode == BuManageMode.NotManage)
                {
                    return "MgrCode";
                }
                else
                {
                    return "MainBuCode";
                }
            }
        }

        #endregion

        #region フィールド

        /// <summary>
        /// pcaviewコントール
        /// </summary>
        private readonly TormetoView m_Table;

        /// <summary>
        /// 会社情報
        /// </summary>
        private readonly BEComp m_Comp;
		#endregion

		/// <summary>
		///コンストラクタ
		/// </summary>
		public A280TableController(TormetoView table, BEComp comp)
        {
            // Both values are kept for the controller's lifetime. Comp is read by every builder
            // and by CellBuCodeName.
            m_Table = table;
            m_Comp = comp;
        }

        /// <summary>
        /// テーブルを初期化する
        /// </summary>
        public void InitializeTable()
        {
            // Body cells are placed on rows y = 0, 1 and 2, and footer cells on y = 0 and 1. These
            // heights match those layouts.
            Table.BodyTextHeight = 3f;
            Table.FootTextHeight = 2f;
            // Must run before the builders below, because the account columns and the
            // allocation-destination footer column take their width from ColumnWidth.
            UpdateColumnWidth();

            // Clearing first lets InitializeTable be called again without duplicating columns.
            Table.HeadColumns.Clear();
            Table.BodyColumns.Clear();

            Table.HeadColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableTitleForeColor;
            Table.HeadColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableTitleBackColor;

            Table.BodyColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableRowForeColor;
            Table.BodyColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableRowBackColor;

            Table.BodyColumns.DefaultAltStyle.ForeColor = DefaultLabelStyle.TableRowAltForeColor;
            Table.BodyColumns.DefaultAltStyle.BackColor = DefaultLabelStyle.TableRowAltBackColor;

            //フッター行初期化
            Table.FootColumns.Clear();
            // Footer columns reuse the header's title colours. The money and ratio footer columns
            // override this with their own row style.
            Table.FootColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableTitleForeColor;
            Table.FootColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableTitleBackColor;
            // The footer row is created anew each time, and its columns are appended to it
            // below.
            Table.FootRow = new TormetoRow();

            // Columns are added in this list's order, which sets their left-to-right order. Each
            // header, body and footer group therefore lines up by position.
            var columnsList = new List<JournalTableColumns>()
            {
                CreateAllocationDestinationColumns(),
                CreateKmkColumns(),
                CreateRatioColumns(),
                CreateMoneyColumns(),
                CreateRemColumns()
            };

            // カラム要素登録
            columnsList.ForEach(columns =>
            {
                // The account group has no footer column. The allocation-destination footer label
                // is sized to cover both its own width and ColumnWidth, which keeps the footer
                // columns aligned with the body.
                columns.HeaderColumns.ForEach(column => Table.HeadColumns.Add(column));
                columns.BodyColumns.ForEach(column => Table.BodyColumns.Add(column));
                columns.FooterColumns.ForEach(column => Table.FootColumns.Add(column));
                // Footer-row columns go into the FootRow created above, not into FootColumns.
                columns.RowColumns.ForEach(column => Table.FootRow.Columns.Add(column));
            });
        }

		/// <summary>
		/// Label bitmaps are added before the input-mode bitmaps, so the input-mode images start at
		/// an index equal to the number of label images.
		/// </summary>
		public virtual void InitializeTableImageList(List<BELabel> labelList)
        {
            m_Table.CellIamgeList = new ImageList();
            m_Table.CellIamgeList.ImageSize = new Size(20,20);
            m_Table.CellIamgeList.ColorDepth = ColorDepth.Depth32Bit;
            m_Table.CellIamgeList.Images.AddRange(ResourceManager.GetLabelBitmapList(labelList).ToArray());
            m_Table.CellIamgeList.Images.AddRange(ResourceManager.GetInTranBitmapList().ToArray());
        }

        /// <summary>
        /// 金額の入力欄を生成する
        /// </summary>
        /// <returns></returns>
        private JournalTableColumns CreateMoneyColumns()
        {
            // Header: one "配賦金額" label. Body: Money on row 0; tax calculation mode and tax amount
            // on row 1; percent entry, percent sign and a blank on row 2. Footer: the money total
            // and the tax total, which are linked through one footer-row column.
            var table = new JournalTableColumns();
            TormetoCell cell;

            #region 金額BODY部

            {
                var column = new TormetoColumn("Money", 17f);

                cell = new TormetoCell("配賦金額", CellType.NormalLabel);
                cell.CellStyle.Alignment = StringAlignment.Center;
                cell.CellStyle.LineAlignment = StringAlignment.Center;
                column.Cells.Add(cell);

                table.HeaderColumns.Add(column);
            }


            {
                var column = new TormetoColumn("Money", 17f);

                // 金額
                // 仕訳テーブルの金額列を再利用。
                var necessaryInput = false;
                cell = JournalCommonTools.CreateBodyCell_Money("Money", 0f, 0f, necessaryInput);
                cell.MaxLimit = 0;
                cell.MinLimit = 0;
                // Positive and negative digit limits differ: the amount allows 11 digits when
                // negative. The tax amount below allows 10.
                cell.LimitLength = A280TableDefine.LimitLengthMoney;
                cell.MinusLimitLength = 11;
                cell.Partner = CellBuCodeName;
                column.Cells.Add(cell);

                //消費税計算区分
                cell = JournalCommonTools.CreateBodyCell_TaxCalcMode("TaxCalcMode", 0f, 1f);
                // Row-1 and row-2 cells in this column are created disabled. Only the Money cell
                // is enabled at creation.
                cell.Enabled = false;
                cell.Partner = "TaxMoney";
                column.Cells.Add(cell);

                //消費税金額
                cell = JournalCommonTools.CreateBodyCell_TaxMoney("TaxMoney", cell.TextWidth, 1f);
                cell.MaxLimit = 0;
                cell.MinLimit = 0;
                cell.LimitLength = A280TableDefine.LimitLengthTaxMoney;
                cell.MinusLimitLength = 10;
                cell.Enabled = false;
                cell.Partner = "Money";
                column.Cells.Add(cell);

                // パーセント入力ダイヤログ表示
                cell = JournalCommonTools.CreateBodyCell_Percent("Percent", 9f, 2f);
                cell.MinusLimitLength = 2;
                cell.Enabled = false;
                cell.AllowMinus = true;
                cell.Partner = "TaxMoney";
                cell.CellStyle.LockText = "  ";
                column.Cells.Add(cell);

                // %ラベル
                cell = new TormetoCell("ParcentSymbol",CellType.Editz,15f,2f);
                cell.Enabled = false;
                cell.EditMode = false;
                cell.CellStyle.Alignment = StringAlignment.Center;
                cell.CellStyle.LineAlignment = StringAlignment.Center;
                cell.CellStyle.FixText = string.Empty;
                cell.TextWidth = 2f;
                cell.TextHeight = 1f;
                cell.Partner = "Percent";
                cell.CellStyle.LockText = "  ";
                column.Cells.Add(cell);

                // 空白
                cell = JournalTableTools.CreateBlankCell(0f, 2f, "Percent");
                cell.CellStyle.BorderSide = CellBorderSide.None;
                // This overrides the "Percent" partner passed to CreateBlankCell; the cell keeps
                // "TaxMoney".
                cell.Partner = "TaxMoney";
                column.Cells.Add(cell);

                table.BodyColumns.Add(column);
            }

            // 金額欄（フッター部）

            {
                var column = new TormetoColumn("TotalMoney", 17f);
                // Footer totals use the body-row colours with a gradient, unlike the title colours
                // set as the footer default.
                column.Style = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColor, DefaultLabelStyle.TableRowBackColor);
                column.Gradient = GradientEnabled.Enabled;
                cell = JournalCommonTools.CreateFooterCell_Money("Total", 0f, 0f);
                column.Cells.Add(cell);

                // The footer-row column takes the footer column's name. It lists only the Total
                // and TaxTotalName cells; the tax-mode cell between them is left out.
                var row = new TormetoRowColumn(column.Name);
                var rowCell = new TormetoRowCell(cell.Name);
                row.Cells.Add(rowCell);

                // 消費税課税区分
                cell = JournalCommonTools.CreateFooterCell_TaxCalcMode("TaxCalcModeName", 0f, 1f);
                cell.Enabled = false;
                column.Cells.Add(cell);

                // 消費税金額
                cell = JournalCommonTools.CreateFooterCell_TaxMoney("TaxTotalName", cell.TextWidth, 1f);
                cell.LimitLength = A280TableDefine.LimitLengthTaxMoney;
                cell.MinusLimitLength = 10;
                cell.Enabled = false;
                column.Cells.Add(cell);
                rowCell = new TormetoRowCell(cell.Name);
                row.Cells.Add(rowCell);

                table.FooterColumns.Add(column);
                table.RowColumns.Add(row);
            }

            #endregion

            return table;
        }

        /// <summary>
        /// 列幅を更新する
        /// </summary>
        private void UpdateColumnWidth()
        {
            // The code area must fit the longest of the four code kinds. For example, lengths 4,
            // 6, 3 and 5 give 6.
            int codeColumnWidth = Math.Max(Comp.KmkCodeLength, Comp.HojoCodeLength);
            codeColumnWidth = Math.Max(Comp.CyuCodeLength, codeColumnWidth);
            codeColumnWidth = Math.Max(Comp.ShoCodeLength, codeColumnWidth);

            // 科目名は長さ固定
            int nameColumnWidth = Math.Max(14, 14);
            // With code width 6 and name width 14, GetColumnWidth gives 24, and ColumnWidth
            // becomes 26. The extra 2 is margin beyond the text fields built in
            // CreateKmkBodyColumn.
            ColumnWidth = JournalTableTools.GetColumnWidth(codeColumnWidth, nameColumnWidth) + 2;
        }

        private JournalTableColumns CreateKmkColumns()
        {
            // These initializers add to the lists the constructor created. The footer and row
            // lists stay empty for this group.
            var columns = new JournalTableColumns
            {
                HeaderColumns = { CreateKmkHeaderColumn()},
                BodyColumns = { CreateKmkBodyColumn() },
            };

            // フッター部科目セルは空

            return columns;
        }

        private TormetoColumn CreateKmkHeaderColumn()
        {
            // The header column has the same name and width as the body column, so both line up.
            var column = new TormetoColumn("Kmk", ColumnWidth);
            TormetoCell cell;

            cell = new TormetoCell("配賦先科目", CellType.NormalLabel);
            cell.CellStyle.Border = BorderStyle.None;
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            column.Cells.Add(cell);
            return column;
        }

        private TormetoColumn CreateKmkBodyColumn()
        {
            // This repeats UpdateColumnWidth's calculation but omits its final +2. The text fields
            // are therefore 2 units narrower than ColumnWidth.
            int codeColumnWidth = Math.Max(Comp.KmkCodeLength, Comp.HojoCodeLength);
            codeColumnWidth = Math.Max(Comp.CyuCodeLength, codeColumnWidth);
            codeColumnWidth = Math.Max(Comp.ShoCodeLength, codeColumnWidth);

            // 科目名は長さ固定
            int nameColumnWidth = Math.Max(14, 14);

            // テキストフィールドの幅は科目名 + 科目名の左外
            float textWidth = JournalTableTools.GetColumnWidth(codeColumnWidth,nameColumnWidth);

            // With code width 6: textWidth is 24 and codeWidth is 8. Each name cell then starts at
            // x 8 with width 16, ending at 24 inside the 26-wide column.
            float codeWidth = codeColumnWidth + 2; //半角スペース2つ分プラス
            var column = new TormetoColumn("Kmk", ColumnWidth);
            TormetoCell cell;

            #region 科目名付近

            // One blank cell per row (0, 1, 2) is added before the code and name cells for that
            // row.
            cell = JournalTableTools.CreateBlankCell(0f, 0f, "KmkCode");
            column.Cells.Add(cell);

            cell = JournalTableTools.CreateBlankCell(0f, 1f, "HojoCode");
            column.Cells.Add(cell);

            cell = JournalTableTools.CreateBlankCell(0f, 2f, "ShoCode");
            column.Cells.Add(cell);

            cell = JournalCommonTools.CreateBodyCell_KmkCode("KmkCode", 0f, 0f,
                Comp.KmkCodeLength, Comp.KmkCodeFillZero);
            // The account code's partner follows the department mode, so it names whichever
            // department or manager code cell exists.
            cell.Partner = CellBuCodeName;
            column.Cells.Add(cell);

            cell = JournalCommonTools.CreateBodyCell_KmkText("KmkText", codeWidth, 0f);
            cell.TextWidth = textWidth - codeWidth;
            cell.Partner = "KmkCode";
            column.Cells.Add(cell);

            // HojoCode and CyuCode are both placed at (0, 1). Each takes its own length and
            // zero-fill setting from the company.
            cell = JournalCommonTools.CreateBodyCell_HojoCode("HojoCode", 0f, 1f,
                Comp.HojoCodeLength, Comp.HojoCodeFillZero);
            // Partner names form the chain HojoCode → CyuCode → KmkCode, with ShoCode → HojoCode
            // below.
            cell.Partner = "CyuCode";
            column.Cells.Add(cell);

            cell = JournalCommonTools.CreateBodyCell_CyuCode("CyuCode", 0f, 1f,
                Comp.CyuCodeLength, Comp.CyuCodeFillZero);
            cell.Partner = "KmkCode";
            column.Cells.Add(cell);

            cell = JournalCommonTools.CreateBodyCell_HojoText("HojoText", codeWidth, 1f);
            cell.TextWidth = textWidth - codeWidth;
            cell.Partner = "HojoCode";
            column.Cells.Add(cell);

            cell = JournalCommonTools.CreateBodyCell_ShoCode("ShoCode", 0f, 2f,
                Comp.ShoCodeLength, Comp.ShoCodeFillZero);
            cell.Partner = "HojoCode";
            column.Cells.Add(cell);

            cell = JournalCommonTools.CreateBodyCell_ShoText("ShoText", codeWidth, 2f);
            cell.TextWidth = textWidth - codeWidth;
            cell.Partner = "ShoCode";
            column.Cells.Add(cell);

            #endregion
            return column;
        }

        private JournalTableColumns CreateRemColumns()
        {
            var columns = new JournalTableColumns();
            TormetoColumn column;
            TormetoCell cell;

            #region 摘要
            {
                // 摘要
                column = new TormetoColumn("Rem", 18f);
                // Header and body remarks columns are both resizable, so they can change width
                // together.
                column.CanResize = true;

                // In unmanaged mode the header is the remarks label padded with ideographic
                // spaces. Otherwise a shared header string is used, because row 2 then holds the
                // matching department.
                cell = new TormetoCell(Comp.BuManageMode == BuManageMode.NotManage ? "摘\u3000\u3000\u3000\u3000\u3000要" : AccCommonTableDefine.HeaderString.RemAndMatchBuText, CellType.NormalLabel);
                cell.CellStyle.Alignment = StringAlignment.Center;
                cell.CellStyle.LineAlignment = StringAlignment.Center;
                column.Cells.Add(cell);

                columns.HeaderColumns.Add(column);
            }
            {
                // 摘要
                column = new TormetoColumn("Rem", 18f);
                column.CanResize = true;

                //文字幅取得用ダミーセル
                cell = JournalCommonTools.CreateBodyCell_Blank("BlankRem", 0f, 1f);
                cell.TextHeight = 1f;
                cell.CellStyle.BorderSide = CellBorderSide.Bottom;
                cell.Partner = "RemText";
                column.Cells.Add(cell);

                //仕訳行ラベル
                cell = JournalCommonTools.CreateBodyCell_Label("Label", 0.3f, 1f);
                cell.Partner = "RemText";
                column.Cells.Add(cell);

                //入力モード
                var x = 3.3f;
                cell = JournalCommonTools.CreateBodyCell_InTran("InTranName", x - 0.1f, 1f);
                cell.Partner = "RemText";
                column.Cells.Add(cell);

                //入力モードのラベル
                x += 3f;
                cell = JournalCommonTools.CreateBodyCell_ReadOnlyText("TempKmkInTranName", x, 1f, 0f);
                cell.Partner = "RemText";
                column.Cells.Add(cell);

                // 摘要セルは空
                cell = JournalCommonTools.CreateBodyCell_RemText("RemText", 0f, 0f, 1f);
                cell.TextWrap = true;
                cell.TextWrapLength = 0;    //サイズ変更機能では0に設定し、自動的に折り返す
                cell.MultilineText = true;
                // Like the other first-row entry cells, the remarks cell's partner follows the
                // department mode.
                cell.Partner = CellBuCodeName;
                column.Cells.Add(cell);

                // 摘要付近（部門エリア）
                #region 部門エリア

                if (Comp.BuManageMode != BuManageMode.NotManage)
                {
                    //振替先部門コード
                    cell = JournalCommonTools.CreateBodyCell_BuCode("MatchBuCode", 0f,
                        2f, Comp.BuCodeLength);
                    cell.Partner = "RemText";
                    column.Cells.Add(cell);

                    // The name cell starts where the code cell ends and fills the rest of the
                    // 18-unit column. For example, a code width of 6 gives the name x 6 and width
                    // 12.
                    float remainingTextWidth = cell.TextWidth;

                    //振替先部門名
                    cell = JournalCommonTools.CreateBodyCell_BuText("MatchBuText", remainingTextWidth, 2f);
                    cell.TextWidth = (18f - remainingTextWidth);
                    cell.Partner = "MatchBuCode";
                    cell.ToolTipBehaviour = ToolTipBehaviour.Always;
                    cell.ToolTipVisible = true;
                    cell.CanResize = true;
                    // Anchoring left and right lets the department name stretch with the resizable
                    // remarks column.
                    cell.CellStyle.Anchor = CellAnchorStyles.Left | CellAnchorStyles.Right;
                    column.Cells.Add(cell);

                    remainingTextWidth += cell.TextWidth;
                }
                else
                {
                    // 空
                    cell = JournalTableTools.CreateBlankCell(0f, 2f, "RemText");
                    cell.CellStyle.BorderSide = CellBorderSide.None;
                    column.Cells.Add(cell);
                }
                #endregion

                columns.BodyColumns.Add(column);
            }
            #endregion

            return columns;
        }

        /// <summary>
        /// Code length starts at 3 and name length at 40. In managed mode the code widens to the
        /// department code length, and the header and partner target switch to the department
        /// versions.
        /// </summary>
        private JournalTableColumns CreateAllocationDestinationColumns()
        {
            var columns = new JournalTableColumns();
            TormetoColumn column;
            TormetoCell cell;

            int maxCodeLength = 3;
            int maxNameLength = 40;

            string mgrHeaderText = AccCommonTableDefine.HeaderString.AllocationDestinationMgr;
            string nextName = "MgrCode";

            if (Comp.BuManageMode != BuManageMode.NotManage)
            {
                maxCodeLength = Math.Max(maxCodeLength, Comp.BuCodeLength);
                maxNameLength = Math.Max(maxNameLength, 40);

                mgrHeaderText = AccCommonTableDefine.HeaderString.AllocationDestinationBu;
                nextName = "MainBuCode";
            }

            // Unmanaged: 3 + 40 + 4 = 47 wide, with names at x 5. Managed with department code
            // length 6: 6 + 40 + 4 = 50 wide, with names at x 8.
            float codeNameColumnWidth = JournalTableTools.GetColumnWidth(maxCodeLength, maxNameLength);
            const int codePositionX = 0;
            float namePositionX = maxCodeLength + 2;

            #region 振替先エリア

            {
                // The header mentions the journal number unless numbering mode is Delete. The
                // number cell on row 2 is created in every mode.
                if (Comp.JournalNumberMode != JournalNumberMode.Delete)
                {
                    mgrHeaderText = string.Format("{0}／{1}", mgrHeaderText, "伝票番号");
                }

                column = new TormetoColumn("AllocationDestination", codeNameColumnWidth);
                // ヘッダー
                cell = new TormetoCell(mgrHeaderText, CellType.NormalLabel);
                cell.CellStyle.Alignment = StringAlignment.Center;
                cell.CellStyle.LineAlignment = StringAlignment.Center;
                column.Cells.Add(cell);
                columns.HeaderColumns.Add(column);
            }

            {
                column = new TormetoColumn("AllocationDestination", codeNameColumnWidth);
                //管理部門
                cell = JournalTableTools.CreateBlankCell(0f, 0f, "MgrCode");
                // Blanks on rows 0 and 1 are added first, each with only a bottom border.
                cell.CellStyle.BorderSide = CellBorderSide.Bottom;
                column.Cells.Add(cell);

                cell = JournalTableTools.CreateBlankCell(0f, 1f, nextName);
                cell.CellStyle.BorderSide = CellBorderSide.Bottom;
                cell.Partner = nextName;
                column.Cells.Add(cell);

                cell = JournalCommonTools.CreateBodyCell_MgrCode("MgrCode", 0f, 0f);
                column.Cells.Add(cell);
                // The manager name starts at maxCodeLength + 2, the same x as namePositionX.
                cell = JournalCommonTools.CreateBodyCell_MgrText("MgrName", maxCodeLength + 2, 0f);
                cell.Partner = "MgrCode";
                column.Cells.Add(cell);

                //主部門
                if (Comp.BuManageMode != BuManageMode.NotManage)
                {
                    cell = JournalCommonTools.CreateBodyCell_BuCode("MainBuCode", codePositionX, 1f, Comp.BuCodeLength);
                    cell.Partner = "MgrCode";
                    column.Cells.Add(cell);

                    cell = JournalCommonTools.CreateBodyCell_BuText("MainBuText", namePositionX, 1f);
                    cell.Partner = "MainBuCode";
                    column.Cells.Add(cell);
                }
                else
                {
                    cell = JournalTableTools.CreateBlankCell(0f, 1f, "MgrCode");
                    cell.CellStyle.BorderSide = CellBorderSide.None;
                    column.Cells.Add(cell);
                }

                // 伝票番号
                cell = JournalCommonTools.CreateBodyCell_JournalNumber("JournalNum", 0f,
                 2f, Comp.JournalNumberMode);
                // The journal number accepts 0 to 99999 in a 7-unit field. It is editable only in
                // Manually mode, even though the cell exists in every mode.
                cell.MaxLimit = 99999m;
                cell.MinLimit = 0;
                cell.TextWidth = 7f;
                cell.CellStyle.Alignment = StringAlignment.Near;
                cell.Enabled = Comp.JournalNumberMode == JournalNumberMode.Manually;
                cell.Partner = CellBuCodeName;
                column.Cells.Add(cell);

                // A borderless blank is added to row 2 after the journal number cell.
                cell = JournalTableTools.CreateBlankCell(0f, 2f, "JournalNum");
                cell.CellStyle.BorderSide = CellBorderSide.None;
                column.Cells.Add(cell);
                columns.BodyColumns.Add(column);
            }

            {
                // フッター部の合計ラベル
                column = new TormetoColumn("TotalMoney", codeNameColumnWidth + ColumnWidth);
                cell = new TormetoCell("合計 / 差額(配賦対象金額 - 配賦金額)", CellType.NormalLabel);
                cell.CellStyle.Border = BorderStyle.None;
                cell.CellStyle.Alignment = StringAlignment.Center;
                cell.CellStyle.LineAlignment = StringAlignment.Center;
                column.Cells.Add(cell);
                columns.FooterColumns.Add(column);
            }

            #endregion

            return columns;
        }

        /// <summary>
        /// 比率の入力欄を生成する
        /// </summary>
        /// <returns></returns>
        private JournalTableColumns CreateRatioColumns()
        {
            // Header: one "比率" label. Body: the department ratio on row 0; on row 1, a bracketed
            // per-account ratio laid out from the right edge leftward. Footer: the total ratio,
            // linked through a footer-row column.
            var table = new JournalTableColumns();
            TormetoCell cell;

            #region 比率BODY部

            {
                var column = new TormetoColumn("Ratio", 17f);

                cell = new TormetoCell("比率", CellType.NormalLabel);
                cell.CellStyle.Alignment = StringAlignment.Center;
                cell.CellStyle.LineAlignment = StringAlignment.Center;
                column.Cells.Add(cell);

                table.HeaderColumns.Add(column);
            }


            {
                var column = new TormetoColumn("Ratio", 17f);

                // The department ratio accepts negative values, up to 11 digits when negative.
                var rate = JournalCommonTools.CreateBodyCell_Rate("RatioBu", 0f, 0f);
                rate.AllowMinus = true;
                rate.MinusLimitLength = 11;
                rate.Partner = CellBuCodeName;
                column.Cells.Add(rate);


                // Positions are measured back from the column's right edge. If TextWidth is 17:
                // ")" at x 15, the 8-wide value at x 7 (ending at 15), and "(" at x 5 (ending at
                // 7).
                var x = column.TextWidth - 2f;
                //「）」
                cell = CreateBodyCell_Bracket("BracketRight", string.Empty, x, 1f);
                cell.Partner = "RatioKmk";
                cell.CellStyle.LockText = "  ";
                column.Cells.Add(cell);

                x -= 8f;

                //科目ごとの比率
                cell = new TormetoCell("RatioKmk", CellType.Decimal2Box, x, 1f);
                cell.TableType = typeof(decimal);
                cell.TextHeight = 1f;
                cell.TextWidth = 8f;
                cell.EditMode = true;
                cell.AllowMinus = true;
                cell.CellStyle.Border = BorderStyle.None;
                cell.CellStyle.Alignment = StringAlignment.Far;
                cell.CellStyle.LineAlignment = StringAlignment.Center;
                // Up to 4 digits, or 3 when negative, with 2 decimal places. The input method
                // editor (IME) is turned off for numeric entry.
                cell.LimitLength = 4;
                cell.MinusLimitLength = 3;
                cell.DecimalDigit = 2;
                cell.ImeMode = ImeMode.Off;
                cell.Partner = "RatioBu";
                column.Cells.Add(cell);

                x -= 2f;
                //「（」
                cell = CreateBodyCell_Bracket("BracketLeft", string.Empty, x, 1f);
                cell.Partner = "RatioKmk";
                cell.CellStyle.LockText = "  ";
                column.Cells.Add(cell);

                // 空白（消費税）
                cell = JournalTableTools.CreateBlankCell(0f, 1f, "RatioKmk");
                cell.CellStyle.BorderSide = CellBorderSide.None;
                cell.TextHeight = 2f;
                cell.Partner = "RatioKmk";
                column.Cells.Add(cell);

                table.BodyColumns.Add(column);
            }

            // 金額欄（フッター部）
            {
                var column = new TormetoColumn("TotalRatio", 17f);
                column.Style = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColor, DefaultLabelStyle.TableRowBackColor);
                column.Gradient = GradientEnabled.Enabled;
                cell = JournalCommonTools.CreateFooterCell_Rate("TotalRatio", 0f, 0f);
                column.Cells.Add(cell);

                // Only the TotalRatio cell is linked in the footer row. The blank label on footer
                // row 1 is not.
                var row = new TormetoRowColumn(column.Name);
                var rowCell = new TormetoRowCell(cell.Name);
                row.Cells.Add(rowCell);

                //空白
                cell = new TormetoCell(string.Empty, CellType.NormalLabel, 0f, 1f);
                cell.TextHeight = 1;
                cell.CellStyle.Border = BorderStyle.None;
                cell.CellStyle.Alignment = StringAlignment.Center;
                cell.CellStyle.LineAlignment = StringAlignment.Center;
                column.Cells.Add(cell);

                table.FooterColumns.Add(column);
                table.RowColumns.Add(row);
            }

            #endregion

            return table;
        }

        /// <summary>
        /// '()'の括弧を生成する
        /// </summary>
        /// <returns></returns>
        private TormetoCell CreateBodyCell_Bracket(string cellName, string fixText, float x, float y)
        {
            var cell = new TormetoCell(cellName, CellType.Editz, x, y);
            cell.TextWidth = 2f;
            cell.TextHeight = 1;
            cell.Enabled = false;
            cell.EditMode = false;
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.FixText = fixText;
            return cell;
        }
    }
}
