/*
 * Keeps the slip list grid (TableView) in step with CashInputSlipList and builds the entry grid
 * (TableInput) on the form. RefreshViewTable rebuilds every list row, while AddViewTableItem,
 * UpdateViewTableItem and RemoveViewTableItem change single rows. Each list row stores the slip's
 * UniqueId in its Tag, and SetDataToInputTable casts that Tag to an int index into
 * CashInputSlipList to load the selected slip into the Controller. InitTableInput sets up the
 * entry grid in a fixed order: text height, cell images, header, body, then the final height.
 * InitializeInputHeader chooses its columns and widths from the display style and the company's
 * code-length and department settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts;
using TORMETO.Controls;

namespace TORMETO.Acc.Client.Journal.A260
{
    public partial class MainForm
    {
        /// <summary>
        /// 表示されているListViewの全データを再描画します。
        /// </summary>
        public void RefreshViewTable(bool showFindResult)
        {
            // Counts the rows added in the loop below; the count is not read after the loop.
            int i = 0;

            // Cell values are refreshed before the row count is reset to zero, and every row is
            // then rebuilt from the slip list.
            TableView.RefreshCellValues();
            TableView.DataRowCount = 0;

            this.CashInputSlipList.ForEach(
              delegate(CashInputSlip cashData)
              {
                 
                // In find-result mode, slips the search did not hit get no row, so row positions
                // no longer match list positions and rows can only be matched to slips through
                // their Tag.
                if (showFindResult == true && cashData.HitItemByFind == false)
                      return;

                  // The row count grows first, so the new row is written at index DataRowCount -
                  // 1, the next free slot.
                  this.TableView.DataRowCount++;
                  // Only unregistered slips give an enabled row; registered slips stay visible but
                  // greyed out.
                  this.TableView.Rows[this.TableView.DataRowCount - 1] =
                      new TormetoRow { Tag = cashData.UniqueId, Enabled = ((cashData.SlipRegisterState == RegisterState.UnRegistered)) };
                  i++;
              });

            // An empty grid is disabled, for example when a search hits no slip.
            this.TableView.Enabled = (this.TableView.DataRowCount > 0);

            // The status bar shows the selected row as a one-based position over the total, for
            // example SelectedArea.Y = 2 with 10 rows gives "3 / 10". It is only updated while the
            // grid holds the focus.
            if (this.TableView.ContainsFocus)
                this.StatusLabelSelectRow.Text = string.Format("{0} / {1}", this.TableView.SelectedArea.Y + 1,
                    this.TableView.DataRowCount);
        }
        /// <summary>
        /// 表示しているListViewにデータを追加します。
        /// </summary>
        /// <param name="beInputSlipEx"></param>
        public void AddViewTableItem(CashInputSlip beInputSlipEx)
        {
            // Appends one row at the end, in the same way as the refresh loop, but leaves the
            // row's Enabled flag unset.
            this.TableView.DataRowCount++;
            this.TableView.Rows[this.TableView.DataRowCount - 1] =
                new TormetoRow { Tag = beInputSlipEx.UniqueId };
            // Adding a row turns the grid back on if it was disabled while empty.
            this.TableView.Enabled = (this.TableView.DataRowCount > 0);
        }
        /// <summary>
        /// 表示しているListViewのデータを置き換えます。
        /// </summary>
        /// <param name="row"></param>
        /// <param name="beInputSlipEx"></param>
        public void UpdateViewTableItem(int row, CashInputSlip beInputSlipEx)
        {
            // Writes a new row object into the given slot, then refreshes the cell values so the
            // grid shows the new slip's data.
            this.TableView.Rows[row] = new TormetoRow { Tag = beInputSlipEx.UniqueId };
            this.TableView.RefreshCellValues();
        }
        /// <summary>
        /// 表示しているListViewのデータをrow指定で削除します。
        /// </summary>
        /// <param name="row"></param>
        public void RemoveViewTableItem(int row)
        {
            // The grid removes the row and lowers DataRowCount itself, so Enabled is computed
            // after the removal and turns the grid off when its last row goes.
            this.TableView.RemoveRow(row);
            this.TableView.Enabled = (this.TableView.DataRowCount > 0);
        }
        private void SetDataToInputTable(int row)
        {
            // Rejects a negative row, or a row not below the slip list's count; in either case the
            // Controller is left unchanged.
            if (row >= 0 && this.CashInputSlipList.Count > row)
            {
                // The row's Tag holds the slip's UniqueId, which is used here as an index into
                // CashInputSlipList.
                CashInputSlip currentData = this.CashInputSlipList[(int)this.TableView.Rows[row].Tag];
                // PreviousMgr is set first and Mgr second, each from the Mgr id in the slip's
                // header.
                this.Controller.PreviousMgr =
                    this.Controller.JournalMasters.GetMgr(this.CashInputSlipList[(int)this.TableView.Rows[row].Tag].InputSlip.Header.MgrId, false);
                this.Controller.Mgr = this.Controller.JournalMasters.GetMgr(currentData.InputSlip.Header.MgrId, false);
                // Makes the slip the Controller's active entity together with its current slip
                // state.
                this.Controller.UpdateActiveEntity(
                    currentData.InputSlip,
                    currentData.InputSlip.SlipState);
            }
        }
        /// <summary>
        /// 選択行を再設定します。
        /// </summary>
        /// <param name="row"></param>
        public void SetSelectViewData(int row)
        {
            // Moves the input frame to column 0 of the given row, which selects that row.
            this.TableView.InputFrame = new Point(0, row);
        }

        private void InitTableInput()
        {
            // One-slip-per-row style shows three text lines per body row. One-journal-per-row
            // style shows three when BuManageMode is 0 and four otherwise, leaving room for the
            // department line.
            DisplaySlipStyle slipStyle = Controller.DisplaySlipStyle;

            switch (slipStyle)
            {
                case DisplaySlipStyle.BySlip:
                    this.TableInput.BodyTextHeight = 3;
                    break;

                case DisplaySlipStyle.ByLine:
                    this.TableInput.BodyTextHeight = (Controller.XComp.Comp.BuManageMode == 0) ? 3 : 4;
                    break;
            }

            // Label bitmaps are added before the in-transit bitmaps, so the in-transit images
            // start at an index equal to the number of label images.
            this.TableInput.CellIamgeList = new ImageList();
            this.TableInput.CellIamgeList.ImageSize = new Size(20, 20);
            // TORMETO = 4 / ACC2 = 32  左記値フラグで描画される色数が変わります。
            this.TableInput.CellIamgeList.ColorDepth = ColorDepth.Depth32Bit;
            this.TableInput.CellIamgeList.Images.AddRange(ResourceManager.GetLabelBitmapList(Controller.LabelList).ToArray());
            this.TableInput.CellIamgeList.Images.AddRange(Acc.ClCommon.ResourceManager.GetInTranBitmapList().ToArray());

            // The header and body columns must exist before UpdateTable lays them out, and the
            // grid height is read from them afterwards.
            this.InitializeInputHeader();
            this.InitializeInputBody();

            this.TableInput.UpdateTable();
            // The height is exactly the header plus body column heights plus one horizontal scroll
            // bar, so the grid shows one record with no vertical scrolling.
            this.TableInput.Height = this.TableInput.BodyColumns.Height + this.TableInput.HeadColumns.Height + SystemInformation.HorizontalScrollBarHeight;
        }
        /// <summary>
        /// 入力表のヘッダを設定します。
        /// </summary>
        private void InitializeInputHeader()
        {
            int kmkLength = 0;     // 科目データ幅
            int hjiLen = 0;        // 補助科目コードの桁数
            int kasLen = 0;        // 課税タイプデータ幅

            float projWidth = 0;
            int colWidth = 0;

            // The account column is sized for the longest of four code lengths, for example 4, 6,
            // 3 and 5 give 6.
            kmkLength = Math.Max(Controller.XComp.Comp.KmkCodeLength, kmkLength);
            kmkLength = Math.Max(Controller.XComp.Comp.HojoCodeLength, kmkLength);
            kmkLength = Math.Max(Controller.XComp.Comp.CyuCodeLength, kmkLength);
            kmkLength = Math.Max(Controller.XComp.Comp.ShoCodeLength, kmkLength);

            // Both of these widths always come out as 14, because each starts at 0.
            hjiLen = Math.Max(14, hjiLen);
            kasLen = Math.Max(14, kasLen);

            TableInput.HeadColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableTitleForeColor;
            TableInput.HeadColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableTitleBackColor;

            TableInput.HeadColumns.Clear();
            switch (Controller.DisplaySlipStyle)
            {
                case DisplaySlipStyle.BySlip:    // １取引一行表示

                    // The account column holds the code and the tax text plus 5, for example 6 +
                    // 14 + 5 = 25.
                    colWidth = kmkLength + kasLen + 5;

                    projWidth = 0;
                    // In AllKmk mode the tax column also holds the department code, with two extra
                    // and at least 8. A department code length of 4 gives 8, and 10 gives 12.
                    // Otherwise the column is 4 wide.
                    if (Controller.XComp.Comp.BuManageMode == BuManageMode.AllKmk)
                    {
                        projWidth = Math.Max(Controller.XComp.Comp.BuCodeLength + 2, 8);
                    }
                    else
                        projWidth = 4;

                    // The date column is a fixed 19 wide in this style. Its title includes the
                    // number only when journal numbering is in use.
                    TormetoColumn tormetoCol = new TormetoColumn("Date", 19f);

                    TormetoCell tormetoCell = null;
                    if (Controller.XComp.Comp.JournalNumberMode == JournalNumberMode.NotUse)
                    {
                        tormetoCell = new TormetoCell(AccCommonTableDefine.HeaderString.MgrDateText);
                    }
                    else
                    {
                        tormetoCell = new TormetoCell(AccCommonTableDefine.HeaderString.MgrDateNumberText);
                    }
                    tormetoCell.TextHeight = 1;
                    tormetoCell.CellStyle.Border = BorderStyle.None;
                    tormetoCell.CellStyle.Alignment = StringAlignment.Center;
                    tormetoCell.CellStyle.LineAlignment = StringAlignment.Center;
                    tormetoCol.Cells.Add(tormetoCell);

                    TableInput.HeadColumns.Add(tormetoCol);

                    tormetoCol = new TormetoColumn("DrKmk", colWidth);
                    tormetoCell = new TormetoCell("借方科目");
                    tormetoCell.TextHeight = 1;
                    tormetoCell.CellStyle.Border = BorderStyle.None;
                    tormetoCell.CellStyle.LineAlignment = StringAlignment.Center;
                    tormetoCell.CellStyle.Alignment = StringAlignment.Center;

                    tormetoCol.Cells.Add(tormetoCell);

                    TableInput.HeadColumns.Add(tormetoCol);

                    // The debit and credit tax columns share projWidth and use the same title
                    // rule, so they always match in width and text.
                    tormetoCol = new TormetoColumn("DrTax", projWidth);
                    if (Controller.XComp.Comp.BuManageMode == BuManageMode.AllKmk)
                    {
                        tormetoCell = new TormetoCell(AccCommonTableDefine.HeaderString.TaxAndBuShortText);
                        tormetoCell.TextHeight = 1;
                        tormetoCell.CellStyle.Alignment = StringAlignment.Center;
                        tormetoCell.CellStyle.LineAlignment = StringAlignment.Center;
                        tormetoCell.CellStyle.Border = BorderStyle.None;
                        tormetoCell.CellStyle.LineAlignment = StringAlignment.Center;
                        tormetoCol.Cells.Add(tormetoCell);
                    }
                    else
                    {
                        tormetoCell = new TormetoCell("税");
                        tormetoCell.CellStyle.Alignment = StringAlignment.Center;
                        tormetoCell.CellStyle.Border = BorderStyle.None;
                        tormetoCell.CellStyle.LineAlignment = StringAlignment.Center;
                        tormetoCol.Cells.Add(tormetoCell);
                    }

                    TableInput.HeadColumns.Add(tormetoCol);

                    tormetoCol = new TormetoColumn("CrKmk", colWidth);
                    tormetoCell = new TormetoCell("貸方科目");
                    tormetoCell.TextHeight = 1;
                    tormetoCell.CellStyle.Border = BorderStyle.None;
                    tormetoCell.CellStyle.LineAlignment = StringAlignment.Center;
                    tormetoCell.CellStyle.Alignment = StringAlignment.Center;
                    tormetoCol.Cells.Add(tormetoCell);

                    TableInput.HeadColumns.Add(tormetoCol);


                    tormetoCol = new TormetoColumn("CrTax", projWidth);
                    if (Controller.XComp.Comp.BuManageMode == BuManageMode.AllKmk)
                    {
                        tormetoCell = new TormetoCell(AccCommonTableDefine.HeaderString.TaxAndBuShortText);
                        tormetoCell.TextHeight = 1;
                        tormetoCell.CellStyle.Alignment = StringAlignment.Center;
                        tormetoCell.CellStyle.LineAlignment = StringAlignment.Center;
                        tormetoCell.CellStyle.Border = BorderStyle.None;
                        tormetoCell.CellStyle.LineAlignment = StringAlignment.Center;
                        tormetoCol.Cells.Add(tormetoCell);
                    }
                    else
                    {
                        tormetoCell = new TormetoCell("税");
                        tormetoCell.CellStyle.Alignment = StringAlignment.Center;
                        tormetoCell.CellStyle.Border = BorderStyle.None;
                        tormetoCell.CellStyle.LineAlignment = StringAlignment.Center;
                        tormetoCol.Cells.Add(tormetoCell);
                    }

                    TableInput.HeadColumns.Add(tormetoCol);


                    // The amount (17) and remarks (18) columns have the same widths in both
                    // styles, and only remarks can be resized.
                    tormetoCol = new TormetoColumn("Money", 17);
                    tormetoCell = new TormetoCell("金　　額");
                    tormetoCell.CellStyle.Alignment = StringAlignment.Center;
                    tormetoCell.CellStyle.LineAlignment = StringAlignment.Center;
                    tormetoCol.Cells.Add(tormetoCell);

                    TableInput.HeadColumns.Add(tormetoCol);



                    tormetoCol = new TormetoColumn("Rem", 18f)
                    {
                        CanResize = true
                    };

                    tormetoCell = new TormetoCell("摘　　　　　要");
                    tormetoCell.CellStyle.Alignment = StringAlignment.Center;
                    tormetoCell.CellStyle.LineAlignment = StringAlignment.Center;
                    tormetoCol.Cells.Add(tormetoCell);

                    TableInput.HeadColumns.Add(tormetoCol);


                    break;

                case DisplaySlipStyle.ByLine:    // １仕訳一行表示

                    // In AllKmk mode the width base also covers the department code. The second
                    // term always wins, since kmkLength + 14 + 14 + 4 is 12 less than kmkLength +
                    // 44, so a length of 6 gives 50.
                    if (Controller.XComp.Comp.BuManageMode == BuManageMode.AllKmk)
                    {
                        kmkLength = Math.Max(Controller.XComp.Comp.BuCodeLength, kmkLength);
                        colWidth = Math.Max(kmkLength + hjiLen + 14 + 4, kmkLength + 40 + 4);
                    }
                    else
                        colWidth = kmkLength + hjiLen + 14 + 6;


                    // In this style the date width comes from Controller.DateColumnWidth and the
                    // user may resize it, unlike the fixed 19 above.
                    tormetoCol = new TormetoColumn("Date", Controller.DateColumnWidth)
                    {
                        AllowUserResize = true
                    };

                    if (Controller.XComp.Comp.JournalNumberMode == JournalNumberMode.NotUse)
                    {
                        tormetoCell = new TormetoCell(AccCommonTableDefine.HeaderString.MgrDateText);
                    }
                    else
                    {
                        tormetoCell = new TormetoCell(AccCommonTableDefine.HeaderString.MgrDateNumberText);
                    }
                    tormetoCell.TextHeight = 1;
                    tormetoCell.CellStyle.Border = BorderStyle.None;
                    tormetoCell.CellStyle.Alignment = StringAlignment.Center;
                    tormetoCell.CellStyle.LineAlignment = StringAlignment.Center;
                    tormetoCol.Cells.Add(tormetoCell);

                    TableInput.HeadColumns.Add(tormetoCol);

                    // Each side is one wide column that takes account, tax and, in AllKmk mode,
                    // department, with no separate tax columns.
                    tormetoCol = new TormetoColumn("DrKmk", colWidth);
                    if (Controller.XComp.Comp.BuManageMode == BuManageMode.AllKmk)
                    {
                        tormetoCell = new TormetoCell(AccCommonTableDefine.HeaderString.DrKmkAndTaxAndBuText);
                    }
                    else
                    {
                        tormetoCell = new TormetoCell("借方科目／税区分");
                    }

                    tormetoCell.CellStyle.Border = BorderStyle.None;
                    tormetoCell.CellStyle.Alignment = StringAlignment.Center;
                    tormetoCell.CellStyle.LineAlignment = StringAlignment.Center;
                    tormetoCol.Cells.Add(tormetoCell);

                    TableInput.HeadColumns.Add(tormetoCol);

                    tormetoCol = new TormetoColumn("CrKmk", colWidth);
                    if (Controller.XComp.Comp.BuManageMode == BuManageMode.AllKmk)
                    {
                        tormetoCell = new TormetoCell(AccCommonTableDefine.HeaderString.CrKmkAndTaxAndBuText);
                    }
                    else
                    {
                        tormetoCell = new TormetoCell("貸方科目／税区分");
                    }

                    tormetoCell.CellStyle.Border = BorderStyle.None;
                    tormetoCell.CellStyle.Alignment = StringAlignment.Center;
                    tormetoCell.CellStyle.LineAlignment = StringAlignment.Center;
                    tormetoCol.Cells.Add(tormetoCell);

                    TableInput.HeadColumns.Add(tormetoCol);

                    tormetoCol = new TormetoColumn("Money", 17);
                    tormetoCell = new TormetoCell("金　　額");
                    tormetoCell.CellStyle.Alignment = StringAlignment.Center;
                    tormetoCell.CellStyle.LineAlignment = StringAlignment.Center;
                    tormetoCol.Cells.Add(tormetoCell);

                    TableInput.HeadColumns.Add(tormetoCol);

                    tormetoCol = new TormetoColumn("Rem", 18f)
                    {
                        CanResize = true
                    };

                    tormetoCell = new TormetoCell("摘　　　　　要");
                    tormetoCell.CellStyle.Alignment = StringAlignment.Center;
                    tormetoCell.CellStyle.LineAlignment = StringAlignment.Center;
                    tormetoCol.Cells.Add(tormetoCell);

                    TableInput.HeadColumns.Add(tormetoCol);


                    break;
            }
        }
    }
}
