/*
 * Builds the budget input screen's controls and the tree-table layout, and extracts per-cell text
 * for row copying. InitControls does the one-time control setup: it prunes menus, prepares the
 * budget date, the number combo box and the tab pages, and builds the paper index. The date and
 * combo-box steps defer part of their work through MasterCompletedAcion so it runs only after
 * master data has loaded. The InitializeTreeTable* methods and InitializeCustomRow build the head,
 * body and foot columns from ClientInfo.ProgramId (N910, N920, N930, N940), the selected tab and
 * DetailsShow. GetNormalRowCopyData and AdjustCopyData turn one cell into copy text and apply
 * masking for GetRowCopyData in the main partial.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts.TreeTable;
using TORMETO.BaseFramework;
using TORMETO.BusinessEntity;
using TORMETO.ClientTemplates;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Controls;


namespace TORMETO.Acc.Client.Journal.N910
{
    public partial class MainForm : ReportOutputMainFormBase
    {
        /// <summary>
        /// Returns the copy text (Key) and a mask width (Value) for one cell of a row. The text
        /// starts as the formatted cell string and is rebuilt from the BEBudgetKmk for some cells.
        /// The width is the number of asterisks that AdjustCopyData substitutes for
        /// reference-locked rows. Cell names not listed get width 0, so a locked CellNotes copies
        /// as an empty string.
        /// </summary>
        private KeyValuePair<string, int> GetNormalRowCopyData(int rowIndex, string cellName, BEBudgetKmk beBudgetKmk)
        {
            string data = MainTormetoView.GetFormatCellString(rowIndex, cellName);
            int length = 0;
            switch (cellName)
            {
                // Only Kmk items get their name rebuilt. A Hojo formal name wins over the Kmk
                // formal name plus ItemName, and other display item types keep the on-screen text.
                case "CellName":
                    if (beBudgetKmk.DisplayItemType == DisplayItemType.Kmk)
                    {
                        if (beBudgetKmk.Hojo != null)
                        {
                            data = beBudgetKmk.Hojo.FormalName;
                        }
                        else
                        {
                            data = beBudgetKmk.Kmk.FormalName + beBudgetKmk.ItemName;
                        }
                        if (this.Controller.XComp.Comp.FormalNameOutputMode == FormalNameOutputMode.Squeeze)
                        {
                            // In .NET, \s also matches full-width ideographic spaces, so Squeeze
                            // mode strips every kind of whitespace from the name.
                            Regex regex = new Regex("\\s");
                            data = regex.Replace(data, string.Empty);
                        }
                        // The prefix is added after squeezing, so any spacing inside
                        // ItemNamePrefix is kept.
                        data = beBudgetKmk.ItemNamePrefix + data;
                    }
                    // The name width is the fixed formal-name length, whichever branch produced
                    // the text. It matches the asterisk count of the body cell's LockText.
                    length = BEKmk.FormalNameLength;
                    break;
                case "CellCode":
                    length = this.Controller.XComp.Comp.KmkCodeLength;
                    break;
                case "CellMoney":
                    // A total is recomputed from the monthly items only when the cell shows
                    // something, so a blank cell stays blank. F0 formats the decimal sum with no
                    // decimal places and no thousands separators.
                    if (!string.IsNullOrEmpty(data))
                    {
                        data = beBudgetKmk.BudgetMonthlyItemList.Sum(target => target.Money).ToString("F0");
                    }
                    length = 12;
                    break;
                case "CellBeforeMoney":
                    if (!string.IsNullOrEmpty(data))
                    {
                        data = beBudgetKmk.BudgetMonthlyItemList.Sum(target => target.MoneyResult).ToString("F0");
                    }
                    length = 12;
                    break;
                case "CellAfterMoney":
                    // Unlike the other money cells, this one is recomputed even when the displayed
                    // string is empty, so it always yields a number ("0" for an empty monthly
                    // list).
                    decimal prepareingMoney = beBudgetKmk.BudgetMonthlyItemList.Sum(target => target.Money);
                    decimal executeMoney = beBudgetKmk.BudgetMonthlyItemList.Sum(target => target.MoneyResult);
                    // For N940 the third column is the increase/decrease column, so it copies
                    // Money minus MoneyResult; the other programs copy the sum. For example, Money
                    // totals of 1000 and MoneyResult totals of 300 copy as "700" under N940 and
                    // "1300" otherwise.
                    if (this.Controller.ClientInfo.ProgramId == "N940")
                    {
                        data = (prepareingMoney - executeMoney).ToString("F0");
                    }
                    else
                    {
                        data = (executeMoney + prepareingMoney).ToString("F0");
                    }
                    length = 12;
                    break;
                case "CellDistributionType":
                    // Widths 6 and 8 match the six- and eight-asterisk LockText of the
                    // distribution and details body cells.
                    length = 6;
                    break;
                case "CellDetails":
                    length = 8;
                    break;
                default:
                    length = 0;
                    break;
            }
            return new KeyValuePair<string, int>(data, length);
        }

        /// <summary>
        /// Masks a cell only when the item's KmkLockType is Reference; every other lock type copies
        /// the text unchanged. With length 12 the result is twelve asterisks, and with length 0 it
        /// is an empty string.
        /// </summary>
        private string AdjustCopyData(BEBudgetKmk beBudgetKmk, string data, int length)
        {
            if (beBudgetKmk.KmkLockType != MasterLockType.Reference)
            {
                return data;
            }
            return new string('*', length);
        }

        /// <summary>
        /// Called once from InitializeControlsCore before the start-page action is queued. The date
        /// and combo-box steps each register their own deferred action, and those actions run after
        /// masters complete.
        /// </summary>
        private void InitControls()
        {
            InitializeMenuItem();

            InitializeBudgetDate();
            
            InitializeComboBox();
            
            InitializeTabControl();

            InitializePaperIndex();
        }

        /// <summary>
        /// Removes menu entries that do not apply to the current program. Budget copy stays only
        /// for N940, and auto copy stays only for the Unclear product type. Changing the budget
        /// date stays only for revision/divert programs, and in that case its function-bar key is
        /// removed as well.
        /// </summary>
        private void InitializeMenuItem()
        {
            if (this.Controller.ClientInfo.ProgramId != "N940")
            {
                // The separator is removed together with its item so no stray divider is left in
                // the Edit menu.
                EditMenu.DropDownItems.Remove(EditItemBudgetCopySeparator);
                EditMenu.DropDownItems.Remove(EditItemBudgetCopy);
            }

            if (this.Controller.GetNpcProductType != NpcProductType.Unclear)
            {
                EditMenu.DropDownItems.Remove(EditItemBudgetAutoCopySeparator);
                EditMenu.DropDownItems.Remove(EditItemBudgetAutoCopy);
            }

            if (!this.Controller.IsRevisionAndDivert)
            {
                EditMenu.DropDownItems.Remove(EditItemChangeBudgetDateSeparator);
                EditMenu.DropDownItems.Remove(EditItemChangeBudgetDate);
                FunctionBar.Commands.Remove(FunctionChangeBudgetDate);
            }
        }

        /// <summary>
        /// The number combo box is used only by revision/divert programs; for the others it keeps
        /// its designer state.
        /// </summary>
        private void InitializeComboBox()
        {
            if (!this.Controller.IsRevisionAndDivert)
            {
                return;
            }

            // Only N920 and N930 get a specific label; any other revision/divert program keeps the
            // designer text.
            if (this.Controller.ClientInfo.ProgramId == "N920")
            {
                ComboBoxNumber.LabelText = "補正次数(&C)";
            }
            else if (this.Controller.ClientInfo.ProgramId == "N930")
            {
                ComboBoxNumber.LabelText = "流用回数(&C)";
            }
            ComboBoxNumber.Visible = true;
            
            // The list is emptied here and filled later by SetBudgetNumberDate, once master data
            // is available.
            ComboBoxNumber.Items.Clear();

            Action masterCompletedAction = () =>
            {
                SetBudgetNumberDate();
            };
            this.MasterCompletedAcion(masterCompletedAction);
        }

        /// <summary>
        /// Prepares the budget date control. EmptyIfDisabled stays true until the deferred action
        /// has assigned the real date, and the date is then shown normally.
        /// </summary>
        private void InitializeBudgetDate()
        {
            DateBudget.EmptyIfDisabled = true;
            // The company's calendar mode is copied into the condition. Western (Seireki) mode
            // uses the default calendar and every other mode uses the Japanese era calendar.
            this.Controller.Condition.KoyomiModeSetting = this.Controller.XComp.Comp.KoyomiMode;
            if (this.Controller.Condition.KoyomiModeSetting == KoyomiMode.Seireki)
            {
                DateBudget.CalendarStyle = CalendarStyle.Default;
            }
            else
            {
                DateBudget.CalendarStyle = CalendarStyle.Japanese;
            }

            Action masterCompletedAction = () =>
            {
                // The selectable range is clamped to the company's accounting term only for
                // revision/divert programs.
                if (this.Controller.IsRevisionAndDivert)
                {
                    DateBudget.AccTermIntDateFrom = this.Controller.XComp.Comp.StartDate;
                    DateBudget.AccTermIntDateTo = this.Controller.XComp.Comp.EndDate;
                }
                // The condition's BudgetDate is pushed into the control only after masters have
                // loaded, so it is not overwritten during the control setup above.
                DateBudget.IntDate = this.Controller.Condition.BudgetDate;
                DateBudget.EmptyIfDisabled = false;
            };
            this.MasterCompletedAcion(masterCompletedAction);
        }

        /// <summary>
        /// For two product types the NV tab is removed, leaving only the IE tab, which is
        /// relabelled. Other product types keep both tabs.
        /// </summary>
        private void InitializeTabControl()
        {
            NpcProductType npcProductType = this.Controller.GetNpcProductType;
            if (npcProductType == NpcProductType.SirushitokanrikakuKikanYosan)
            {
                this.TabControl.TabPages.Remove(this.TabPageNV);
                this.TabPageIE.Text = "資金収支予算";
            }
            else if (npcProductType == NpcProductType.SirushitokanrikakuIedaiYosan)
            {
                this.TabControl.TabPages.Remove(this.TabPageNV);
                this.TabPageIE.Text = "収支予算";
            }
        }

        private void InitializeTreeTableBase()
        {
            // The paper type comes from the selected tab, so the title colours change with the
            // tab. InitializeMainView must therefore run again after a tab switch.
            NpcPaperType paperType = (MainTabControl.SelectedTab == TabPageIE) ? NpcPaperType.IE : NpcPaperType.NV;
            Color titleBackColor = TableColorsDefine.GetTitleBackColor(paperType);

            // 外観 - ヘッダ行
            TreeTable.HeadColumns.DefaultStyle.ForeColor = DefaultLabelStyle.ReportTitleForeColor;
            TreeTable.HeadColumns.DefaultStyle.BackColor = titleBackColor;
            // 外観 - フッタ行
            TreeTable.FootColumns.DefaultStyle.ForeColor = DefaultLabelStyle.ReportTitleForeColor;
            TreeTable.FootColumns.DefaultStyle.BackColor = titleBackColor;
            // 外観 - ボディ行
            TreeTable.BodyColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableRowForeColor;
            TreeTable.BodyColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableRowBackColor;
            TreeTable.BodyColumns.DefaultAltStyle.ForeColor = DefaultLabelStyle.TableRowAltForeColor;
            TreeTable.BodyColumns.DefaultAltStyle.BackColor = DefaultLabelStyle.TableRowAltBackColor;
            // ツリーテーブル
            if (this.Controller.ClientInfo.ProgramId == "N930")
            {
                // N930 needs a taller foot row because its IE footer stacks a caption cell above
                // each money cell.
                TreeTable.FootTextHeight = 2f;
            }

        }

        /// <summary>
        /// Builds the caption row. Column names and widths have to match the body columns built in
        /// InitializeTreeTableBody so captions sit above their data.
        /// </summary>
        private void InitializeTreeTableHeader()
        {
            // 科目列
            float kmkCodeLength = this.Controller.XComp.Comp.KmkCodeLength + 2;
            kmkCodeLength = Math.Max(kmkCodeLength, 8f);
            float nameWidth = CellWidths.Name + 18f;
            TormetoColumn columnName = new TormetoColumn("ColumnName", nameWidth);
            TormetoCell cellName = CreateCaptionCell("科        目");
            columnName.Cells.Add(cellName);
            TreeTable.HeadColumns.Add(columnName);
            // コード列
            TormetoColumn columnCode = new TormetoColumn("ColumnCode", kmkCodeLength);
            TormetoCell cellCode = CreateCaptionCell("コード");
            columnCode.Cells.Add(cellCode);
            TreeTable.HeadColumns.Add(columnCode);

            // The money caption columns are chosen per program: N910 has one, N920 and N930 have
            // before/amount/after, and N940 has amount/previous year/change. This is the same
            // order the body uses for these programs.
            if (this.Controller.ClientInfo.ProgramId == "N910")
            {
                TormetoColumn columnMoney = new TormetoColumn("ColumnMoney", 19f);
                TormetoCell cellMoneyCaption = CreateCaptionCell("予算額");
                columnMoney.Cells.Add(cellMoneyCaption);
                TreeTable.HeadColumns.Add(columnMoney);
            }
            else if (this.Controller.ClientInfo.ProgramId == "N920")
            {
                TormetoColumn columnBeforeMoney = new TormetoColumn("ColumnBeforeMoney", 19f);
                TormetoCell cellBeforeMoneyCaption = CreateCaptionCell("補正前予算額");
                columnBeforeMoney.Cells.Add(cellBeforeMoneyCaption);
                TreeTable.HeadColumns.Add(columnBeforeMoney);

                TormetoColumn columnMoney = new TormetoColumn("ColumnMoney", 19f);
                TormetoCell cellMoneyCaption = CreateCaptionCell("補正額");
                columnMoney.Cells.Add(cellMoneyCaption);
                TreeTable.HeadColumns.Add(columnMoney);

                TormetoColumn columnAfterMoney = new TormetoColumn("ColumnAfterMoney", 19f);
                TormetoCell cellAfterMoneyCaption = CreateCaptionCell("補正後予算額");
                columnAfterMoney.Cells.Add(cellAfterMoneyCaption);
                TreeTable.HeadColumns.Add(columnAfterMoney);
            }
            else if (this.Controller.ClientInfo.ProgramId == "N930")
            {
                TormetoColumn columnBeforeMoney = new TormetoColumn("ColumnBeforeMoney", 19f);
                TormetoCell cellBeforeMoneyCaption = CreateCaptionCell("流用前予算額");
                columnBeforeMoney.Cells.Add(cellBeforeMoneyCaption);
                TreeTable.HeadColumns.Add(columnBeforeMoney);

                TormetoColumn columnMoney = new TormetoColumn("ColumnMoney", 19f);
                TormetoCell cellMoneyCaption = CreateCaptionCell("流用額");
                columnMoney.Cells.Add(cellMoneyCaption);
                TreeTable.HeadColumns.Add(columnMoney);

                TormetoColumn columnAfterMoney = new TormetoColumn("ColumnAfterMoney", 19f);
                TormetoCell cellAfterMoneyCaption = CreateCaptionCell("流用後予算額");
                columnAfterMoney.Cells.Add(cellAfterMoneyCaption);
                TreeTable.HeadColumns.Add(columnAfterMoney);
            }
            else if (this.Controller.ClientInfo.ProgramId == "N940")
            {
                TormetoColumn columnMoney = new TormetoColumn("ColumnMoney", 19f);
                TormetoCell cellMoneyCaption = CreateCaptionCell("予算額");
                columnMoney.Cells.Add(cellMoneyCaption);
                TreeTable.HeadColumns.Add(columnMoney);

                TormetoColumn columnBeforeMoney = new TormetoColumn("ColumnBeforeMoney", 19f);
                TormetoCell cellBeforeMoneyCaption = CreateCaptionCell("前年度予算額");
                columnBeforeMoney.Cells.Add(cellBeforeMoneyCaption);
                TreeTable.HeadColumns.Add(columnBeforeMoney);

                TormetoColumn columnAfterMoney = new TormetoColumn("ColumnAfterMoney", 19f);
                TormetoCell cellAfterMoneyCaption = CreateCaptionCell("増  減");
                columnAfterMoney.Cells.Add(cellAfterMoneyCaption);
                TreeTable.HeadColumns.Add(columnAfterMoney);
            }

            TormetoColumn columnDistributionType = new TormetoColumn("ColumnDistributionType", 11f);
            TormetoCell cellDistributionTypeCaption = CreateCaptionCell("配分");
            columnDistributionType.Cells.Add(cellDistributionTypeCaption);
            TreeTable.HeadColumns.Add(columnDistributionType);

            // The details column exists only while DetailsShow is true, so toggling it needs a
            // rebuild through InitializeMainView to keep head and body aligned.
            if (DetailsShow)
            {
                TormetoColumn columnDetails = new TormetoColumn("ColumnDetails", 16f);
                TormetoCell cellDetailsCaption = CreateCaptionCell("内訳(内部取引)");
                columnDetails.Cells.Add(cellDetailsCaption);
                TreeTable.HeadColumns.Add(columnDetails);
            }

            // Both the notes column and its caption cell can be resized, in the same way as the
            // notes column in the body.
            TormetoColumn columnNotes = new TormetoColumn("ColumnNotes", 7f);
            columnNotes.CanResize = true;
            TormetoCell cellNotesCaption = CreateCaptionCell("備  考");
            cellNotesCaption.CanResize = true;
            columnNotes.Cells.Add(cellNotesCaption);
            TreeTable.HeadColumns.Add(columnNotes);
        }

        /// <summary>
        /// Builds the data columns. Every cell's Partner is set to CellMoney. LockText is the text
        /// a cell shows in place of its value when the row is locked, and its asterisk counts match
        /// the widths returned by GetNormalRowCopyData.
        /// </summary>
        private void InitializeTreeTableBody()
        {
            // 科目列
            float kmkCodeLength = this.Controller.XComp.Comp.KmkCodeLength + 2;
            kmkCodeLength = Math.Max(kmkCodeLength, 8f);
            float nameWidth = CellWidths.Name + 18f;
            TormetoColumn columnName = new TormetoColumn("ColumnName", nameWidth);
            // In All mode the name is split into a fixed-width name cell and a resizable suffix
            // cell that fills the extra 18 units of the column. Other modes use a single name
            // cell.
            if (this.Controller.XComp.Comp.FormalNameOutputMode == FormalNameOutputMode.All)
            {
                TormetoCell cellName = new TormetoCell("CellName", CellType.Label);
                cellName.TabStop = false;
                cellName.TextLocation = new PointF(0f, 0f);
                cellName.TextWidth = CellWidths.Name;
                cellName.CellStyle.Anchor = CellAnchorStyles.Left;
                cellName.CellStyle.Alignment = StringAlignment.Near;
                cellName.CellStyle.AlignmentEx = StringAlignmentEx.VisualLeft;
                cellName.CellStyle.LineAlignment = StringAlignment.Center;
                cellName.CellStyle.LockText = new string('*', BEKmk.FormalNameLength) + "    ";
                cellName.Partner = "CellMoney";
                columnName.Cells.Add(cellName);

                TormetoCell cellNameSuffix = new TormetoCell("CellSuffix", CellType.Label);
                cellNameSuffix.TabStop = false;
                cellNameSuffix.CanResize = true;
                cellNameSuffix.TextLocation = new PointF(CellWidths.Name, 0f);
                cellNameSuffix.TextWidth = nameWidth - CellWidths.Name;
                cellNameSuffix.CellStyle.Anchor = CellAnchorStyles.Left | CellAnchorStyles.Right;
                cellNameSuffix.CellStyle.Alignment = StringAlignment.Near;
                cellNameSuffix.CellStyle.LineAlignment = StringAlignment.Center;
                cellNameSuffix.CellStyle.LockText = "  ";
                cellNameSuffix.Partner = "CellMoney";
                columnName.Cells.Add(cellNameSuffix);
            }
            else
            {
                TormetoCell cellName = new TormetoCell("CellName", CellType.Label);
                cellName.TabStop = false;
                cellName.TextLocation = new PointF(0f, 0f);
                cellName.CellStyle.Alignment = StringAlignment.Near;
                cellName.CellStyle.LineAlignment = StringAlignment.Center;
                cellName.CellStyle.LockText = new string('*', BEKmk.FormalNameLength);
                cellName.Partner = "CellMoney";
                columnName.Cells.Add(cellName);
            }
            TreeTable.BodyColumns.Add(columnName);

            // コード列
            TormetoColumn columnCode = new TormetoColumn("ColumnCode", kmkCodeLength);
            TormetoCell cellCode = new TormetoCell("CellCode", CellType.Label);
            cellCode.TabStop = false;
            cellCode.CellStyle.Alignment = StringAlignment.Near;
            cellCode.CellStyle.LineAlignment = StringAlignment.Center;
            cellCode.CellStyle.LockText = OutputDefine.LockString_KmkCode(this.Controller.XComp.Comp.KmkCodeLength);
            cellCode.Partner = "CellMoney";
            columnCode.Cells.Add(cellCode);
            TreeTable.BodyColumns.Add(columnCode);

            // The second argument of CreateBodyMoneyCell is true only for CellMoney. Any program
            // other than N910 and N940 falls into the last branch with the before/amount/after
            // order, which matches TargetCellNames.
            if (this.Controller.ClientInfo.ProgramId == "N910")
            {
                TormetoColumn columnMoney = new TormetoColumn("ColumnMoney", 19f);
                CreateBodyMoneyCell(columnMoney, true, "CellMoney", "CellMoneyBracketLeft", "CellMoneyBracketRight");
                TreeTable.BodyColumns.Add(columnMoney);
            } 
            else if (this.Controller.ClientInfo.ProgramId == "N940")
            { 
                TormetoColumn columnMoney = new TormetoColumn("ColumnMoney", 19f);
                CreateBodyMoneyCell(columnMoney, true, "CellMoney", "CellMoneyBracketLeft", "CellMoneyBracketRight");
                TreeTable.BodyColumns.Add(columnMoney);

                TormetoColumn columnBeforeMoney = new TormetoColumn("ColumnBeforeMoney", 19f);
                CreateBodyMoneyCell(columnBeforeMoney, false, "CellBeforeMoney", "CellBeforeMoneyBracketLeft", "CellBeforeMoneyBracketRight");
                TreeTable.BodyColumns.Add(columnBeforeMoney);

                TormetoColumn columnAfterMoney = new TormetoColumn("ColumnAfterMoney", 19f);
                CreateBodyMoneyCell(columnAfterMoney, false, "CellAfterMoney", "CellAfterMoneyBracketLeft", "CellAfterMoneyBracketRight");
                TreeTable.BodyColumns.Add(columnAfterMoney);
            }
            else
            {
                TormetoColumn columnBeforeMoney = new TormetoColumn("ColumnBeforeMoney", 19f);
                CreateBodyMoneyCell(columnBeforeMoney, false, "CellBeforeMoney", "CellBeforeMoneyBracketLeft", "CellBeforeMoneyBracketRight");
                TreeTable.BodyColumns.Add(columnBeforeMoney);

                TormetoColumn columnMoney = new TormetoColumn("ColumnMoney", 19f);
                CreateBodyMoneyCell(columnMoney, true, "CellMoney", "CellMoneyBracketLeft", "CellMoneyBracketRight");
                TreeTable.BodyColumns.Add(columnMoney);

                TormetoColumn columnAfterMoney = new TormetoColumn("ColumnAfterMoney", 19f);
                CreateBodyMoneyCell(columnAfterMoney, false, "CellAfterMoney", "CellAfterMoneyBracketLeft", "CellAfterMoneyBracketRight");
                TreeTable.BodyColumns.Add(columnAfterMoney);
            }

            // 配分列
            TormetoColumn columnDistributionType = new TormetoColumn("ColumnDistributionType", 11f);
            // The distribution cell is a pulldown when the condition is a Bu with a positive Id
            // under the Prior manage mode, or when it is an AccBuId. Otherwise it is a text box
            // with empty fixed text.
            if ((this.Controller.Condition.MgrBu.Type == MgrBuConditionType.Bu && 0 < this.Controller.Condition.MgrBu.Id && this.Controller.GetBuManageMode == BuManageMode.Prior)
                || this.Controller.Condition.MgrBu.Type == MgrBuConditionType.AccBuId)
            {
                TormetoCell cellDistributionType = new TormetoCell("CellDistributionType", CellType.PulldownList);
                cellDistributionType.CellStyle.Anchor = CellAnchorStyles.Right;
                // The three selectable modes are listed in this order, and DefaultItemIndex 0
                // makes Advance the default.
                cellDistributionType.SelectItems = new object[]
                {
                    new DistributionItemInfo { DistributionMode = DistributionMode.Advance },
                    new DistributionItemInfo { DistributionMode = DistributionMode.Accounts },
                    new DistributionItemInfo { DistributionMode = DistributionMode.DealingsStart2013 }
                };
                cellDistributionType.TableType = typeof(object);
                cellDistributionType.DefaultItemIndex = 0;
                cellDistributionType.EditMode = true;
                cellDistributionType.CellStyle.Alignment = StringAlignment.Near;
                cellDistributionType.CellStyle.LineAlignment = StringAlignment.Center;
                cellDistributionType.CellStyle.LockText = new string('*', 6);
                cellDistributionType.Partner = "CellMoney";
                columnDistributionType.Cells.Add(cellDistributionType);
            }
            else
            {
                TormetoCell cellDistributionType = new TormetoCell("CellDistributionType", CellType.TextBox);
                cellDistributionType.EditMode = true;
                cellDistributionType.CellStyle.FixText = string.Empty;
                cellDistributionType.Partner = "CellMoney";
                columnDistributionType.Cells.Add(cellDistributionType);
            }
            TreeTable.BodyColumns.Add(columnDistributionType);

            if (DetailsShow)
            {
                TormetoColumn columnDetails = new TormetoColumn("ColumnDetails", 16f);
                TormetoCell cellDetails = new TormetoCell("CellDetails", CellType.Label);
                cellDetails.TabStop = false;
                cellDetails.CellStyle.Alignment = StringAlignment.Far;
                cellDetails.CellStyle.LineAlignment = StringAlignment.Center;
                cellDetails.CellStyle.LockText = new string('*', 8);
                cellDetails.Partner = "CellMoney";
                columnDetails.Cells.Add(cellDetails);
                TreeTable.BodyColumns.Add(columnDetails);
            }

            TormetoColumn columnNotes = new TormetoColumn("ColumnNotes", 7f);
            columnNotes.CanResize = true;
            TormetoCell cellNotes = new TormetoCell("CellNotes", CellType.Label);
            cellNotes.TabStop = false;
            cellNotes.CellStyle.Alignment = StringAlignment.Near;
            cellNotes.CellStyle.LineAlignment = StringAlignment.Center;
            cellNotes.CellStyle.LockText = "  ";
            cellNotes.Partner = "CellMoney";
            columnNotes.Cells.Add(cellNotes);
            TreeTable.BodyColumns.Add(columnNotes);
        }

        /// <summary>
        /// Builds the foot row. For N930 on the IE tab, a name column spanning the name and code
        /// widths is followed by three captioned money total columns. Every other case gets a
        /// single name column stretched across the full table width.
        /// </summary>
        private void InitializeTreeTableFooter()
        {
            // 科目列
            float kmkCodeLength = this.Controller.XComp.Comp.KmkCodeLength + 2;
            kmkCodeLength = Math.Max(kmkCodeLength, 8f);
            float nameWidth = CellWidths.Name + 18f;
            float columnWidth;
            Color totalRowForeColor = TableColorsDefine.GetTotalRowForeColor((MainTabControl.SelectedTab == TabPageIE) ? NpcPaperType.IE : NpcPaperType.NV);

            if (this.Controller.ClientInfo.ProgramId == "N930" && MainTabControl.SelectedTab == TabPageIE)
            {
                // The width equals the combined name and code columns, so the three money totals
                // line up under the body's money columns.
                columnWidth = nameWidth + kmkCodeLength;
                TormetoColumn columnName = new TormetoColumn("ColumnName", columnWidth);
                columnName.Style = new TormetoColumnStyle(totalRowForeColor, Color.Transparent, BorderStyle.None);
                columnName.Gradient = GradientEnabled.Horizontal;
                TormetoCell cellName = new TormetoCell("CellName", CellType.Label);
                cellName.CellStyle.Alignment = StringAlignment.Near;
                cellName.CellStyle.LineAlignment = StringAlignment.Near;
                cellName.CellStyle.Border = BorderStyle.Fixed3D;
                cellName.CellStyle.BorderSide = CellBorderSide.TopLeftBottom;
                columnName.Cells.Add(cellName);
                TreeTable.FootColumns.Add(columnName);

                TormetoColumn columnBeforeMoney = new TormetoColumn("ColumnBeforeMoney", 19f);
                TormetoCell cellBeforeMoneyCaption = CreateBaseCaptionCell(string.Empty, "収入流用額");
                cellBeforeMoneyCaption.CellStyle.Border = BorderStyle.Fixed3D;
                cellBeforeMoneyCaption.TextHeight = 1f;
                columnBeforeMoney.Cells.Add(cellBeforeMoneyCaption);
                CreateFootMoneyCell(columnBeforeMoney, "CellBeforeMoney");
                TreeTable.FootColumns.Add(columnBeforeMoney);

                TormetoColumn columnMoney = new TormetoColumn("ColumnMoney", 19f);
                TormetoCell cellMoneyCaption = CreateBaseCaptionCell(string.Empty, "支出流用額");
                cellMoneyCaption.CellStyle.Border = BorderStyle.Fixed3D;
                cellMoneyCaption.TextHeight = 1f;
                columnMoney.Cells.Add(cellMoneyCaption);
                CreateFootMoneyCell(columnMoney, "CellMoney");
                TreeTable.FootColumns.Add(columnMoney);

                TormetoColumn columnAfterMoney = new TormetoColumn("ColumnAfterMoney", 19f);
                TormetoCell cellAfterMoneyCaption = CreateBaseCaptionCell(string.Empty, "収支流用差額");
                cellAfterMoneyCaption.CellStyle.Border = BorderStyle.Fixed3D;
                cellAfterMoneyCaption.TextHeight = 1f;
                columnAfterMoney.Cells.Add(cellAfterMoneyCaption);
                CreateFootMoneyCell(columnAfterMoney, "CellAfterMoney");
                TreeTable.FootColumns.Add(columnAfterMoney);
            }
            else
            {
                if(this.Controller.ClientInfo.ProgramId == "N910")
                {
                    // The total is the sum of the body's column widths. With a code width of 8,
                    // N910 gets Name+18+8+19+11+16+7, that is Name+79. Other programs add two more
                    // 19-unit money columns, giving Name+117.
                    columnWidth = nameWidth + kmkCodeLength + 19f + 11f + 16f + 7f;
                }
                else
                {
                    columnWidth = nameWidth + kmkCodeLength + 19f * 3 + 11f + 16f + 7f;
                }

                // The width is reduced by 16 when DetailsShow is not set, because the details
                // column is only added to the body when it is set.
                if (!DetailsShow)
                {
                    columnWidth -= 16f;
                }
                TormetoColumn columnName = new TormetoColumn("ColumnName", columnWidth);
                columnName.Style = new TormetoColumnStyle(totalRowForeColor, Color.Transparent, BorderStyle.None);
                columnName.Gradient = GradientEnabled.Horizontal;
                columnName.CanResize = true;
                TormetoCell cellName = new TormetoCell("CellName", CellType.Label);
                cellName.CellStyle.Alignment = StringAlignment.Near;
                cellName.CellStyle.LineAlignment = StringAlignment.Near;
                cellName.CanResize = true;
                columnName.Cells.Add(cellName);
                TreeTable.FootColumns.Add(columnName);
            }
            
        }

        /// <summary>
        /// Clears and re-registers the custom row definitions, so repeated calls from
        /// InitializeMainView do not duplicate them. Each Create call adds one row kind in the
        /// order shown.
        /// </summary>
        private void InitializeCustomRow()
        {
            TreeTable.CustomRows.Clear();
            // 通常科目
            CreateCustomRow_FixNormal();
            // 固定科目
            CreateCustomRow_FixKmk();
            // グループ科目
            CreateCustomRow_KmkGroup();
            // 計算科目
            CreateCustomRow_Calculation();
            // 表題行
            CreateCustomRow_HeadLine();
            // 通常科目(繰越科目と前年度差引科目以外)
            CreateCustomRow_MismatchKmkNormal();
            // 補助部門対象固定科目
            CreateCustomRow_FixMismatchKmkNormal();
            // 計算科目(性格が「前年度差引」である科目)
            CreateCustomRow_FixMismatchKmk();
        }
    }
}
