/*
 * Exercises four framework controls as real WinForms objects: a table that pulls its cell values
 * through an event and validates edits, a code box that pads codes with zeros and restores a
 * rejected one, a command manager that runs toolbar commands and then updates their enabled state,
 * and a data-area dialog that lists areas by company. Each test builds the control, attaches
 * handlers that set values or record what happened, drives the control as a user would, and checks
 * both the resulting values and the order of events.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Controls;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    public class ControlsTests
    {
        [Fact]
        public void TableDemandsValuesAndValidatesEditedCell()
        {
            using (Form form = new Form())
            {
                // DataRowCount must not exceed the length of codes, because the DemandCellData
                // handler below indexes codes by e.RowIndex.
                TormetoTable table = new TormetoTable { Dock = DockStyle.Fill, DataRowCount = 2 };
                TormetoColumn column = new TormetoColumn("Main", 20f);
                // The Name cell's first offset (8) equals this cell's TextWidth, and the two
                // widths, 8 and 12, add up to the column's 20.
                column.Cells.Add(new TormetoCell("Code", CellType.Text, 0, 0) { TextWidth = 8 });
                column.Cells.Add(new TormetoCell("Name", CellType.String, 8, 0) { TextWidth = 12 });
                table.BodyColumns.Add(column);
                var codes = new[] { "001", "002" };
                var events = new List<string>();
                // Values are supplied only on demand: row 0 gives "001" and "name0", row 1 gives
                // "002" and "name1".
                table.DemandCellData += (s, e) => e.NewValue = e.Name == "Code" ? codes[e.RowIndex] : "name" + e.RowIndex;
                // The Y of e.Point is the row, so "got:Code0" means the Code cell of row 0 took
                // focus.
                table.GotCellFocus += (s, e) => events.Add("got:" + e.CellName + e.Point.Y);
                table.EnterInputRow += (s, e) => events.Add("enter:" + e.RowIndex);
                // Any new value that is not exactly three characters long is cancelled, so "12" is
                // refused and "123" accepted.
                table.ValidatingCell += (s, e) =>
                {
                    events.Add("validating:" + e.CurValue + ">" + e.NewValue);
                    e.Cancel = e.NewValue.ToString().Length != 3;
                };
                form.Controls.Add(table);
                form.Show();
                // The table is updated only after the form is shown; the assertions below read
                // back the values the handler supplied.
                table.UpdateTable();

                Assert.Equal("002", table.GetCellValue(1, "Code"));
                System.Drawing.Rectangle nameCell = table.GetCellRectangle(1, "Name");
                // X is 0 because the table has a single body column and Y is row 1; a point on the
                // bottom edge of the visible body lies in no row, so its Y is -1.
                Assert.Equal(new System.Drawing.Point(0, 1), table.PointToColumn(nameCell.X + 1, nameCell.Y + 1, true));
                Assert.Equal(-1, table.PointToColumn(nameCell.X + 1, table.ViewBodyRectangle.Bottom, false).Y);
                // Focusing a cell shows a TextBox editor holding the cell's value; Single fails
                // unless exactly one TextBox is visible.
                Assert.True(table.SetCellFocus(0, "Code"));
                TextBox editor = table.Controls.OfType<TextBox>().Single(t => t.Visible);
                Assert.Equal("001", editor.Text);

                editor.Text = "12";
                // Two characters fail the ValidatingCell rule, so validation returns false and row
                // 0 still holds "001".
                Assert.False(table.ValidateInputCellValue());
                Assert.Equal("001", table.GetCellValue(0, "Code"));

                editor.Text = "123";
                // Moving focus to row 1 first validates the pending "123" and commits it, then
                // raises enter and got-focus for the new row; CurValue is still "001" in both
                // validations because the first one was cancelled.
                Assert.True(table.SetCellFocus(1, "Code"));
                Assert.Equal("123", table.GetCellValue(0, "Code"));
                Assert.Equal(new[] { "enter:0", "got:Code0", "validating:001>12", "validating:001>123", "enter:1", "got:Code1" }, events);

                // Refreshing asks the handler for every value again, so the committed "123" gives
                // way to the "001" it supplies for row 0.
                table.RefreshCellValues();
                Assert.Equal("001", table.GetCellValue(0, "Code"));
            }
        }

        [Fact]
        public void CodeSetFillsZerosAndRestoresRejectedCode()
        {
            // FillZeroFlag with LimitLength 4 pads short input with leading zeros, and AutoRestore
            // puts back the last accepted code when validation is cancelled.
            using (TormetoCodeSet codeSet = new TormetoCodeSet { FillZeroFlag = true, LimitLength = 4, AutoRestore = true })
            {
                codeSet.CodeText = "0001";
                // CodeText already holds the padded candidate while this event runs: typing "9"
                // yields "0009", which is refused here.
                codeSet.CodeTextValidating2 += (s, e) => e.Cancel = codeSet.CodeText == "0009";

                codeSet.CodeTextBox.Text = "12";
                Assert.True(codeSet.CompleteCodeText());
                // "12" padded to four places gives "0012".
                Assert.Equal("0012", codeSet.CodeText);

                codeSet.CodeTextBox.Text = "9";
                Assert.False(codeSet.CompleteCodeText());
                // The rejected "0009" is undone to "0012", the last accepted code, not the initial
                // "0001".
                Assert.Equal("0012", codeSet.CodeText);
            }
        }

        [Fact]
        public void CommandManagerRunsEnabledCommandsOnly()
        {
            using (TormetoCommandManager manager = new TormetoCommandManager())
            using (ToolStrip strip = new ToolStrip())
            {
                TormetoCommandItem save = new TormetoCommandItem { CommandName = "Save" };
                ToolStripButton button = new ToolStripButton("保存");
                strip.Items.Add(button);
                manager.CommandItems.AddRange(new[] { save });
                // Binding the button to the item makes its click raise the manager's Command event
                // for that item.
                manager.SetCommandItem(button, save);
                int count = 0;
                manager.Command += (s, e) => { if (e.CommandItem == save) count++; };
                // The enabled state follows count: enabled only while no Save has run.
                manager.UpdateCommandUI += (s, e) => e.CommandItem.Enabled = count == 0;

                button.PerformClick();
                Assert.Equal(1, count);
                // After the first click the UI update disabled the button, so the second click
                // does not raise Command and count stays 1.
                button.PerformClick();
                Assert.Equal(1, count);
                Assert.False(button.Enabled);
            }
        }
    

        [Fact]
        public void DataAreaDialogListsTheSelectedCompanysAreasAndReturnsTheChosenOne()
        {
            // Two of the three areas belong to company "01", and they are not adjacent in the
            // list.
            var areas = new List<TORMETO.BaseFramework.BECommonDataArea>
            {
                new TORMETO.BaseFramework.BECommonDataArea { CompanyCode = "01", Name = "a2023" },
                new TORMETO.BaseFramework.BECommonDataArea { CompanyCode = "02", Name = "b2023" },
                new TORMETO.BaseFramework.BECommonDataArea { CompanyCode = "01", Name = "a2024" },
            };
            using (var dialog = new TORMETO.UITools.DataAreaSelectDialog())
            {
                // The code column is built with an extra true argument; the name column is built
                // without it.
                dialog.ListItems.Add(new TORMETO.UITools.DataAreaSelectListItem(new TORMETO.BaseFramework.Menu.BEDataAreaSelectListItem("コード", 100, a => a.CompanyCode, true)));
                dialog.ListItems.Add(new TORMETO.UITools.DataAreaSelectListItem(new TORMETO.BaseFramework.Menu.BEDataAreaSelectListItem("データベース", 100, a => a.Name)));
                dialog.DataAreas = areas;
                // The dialog counts as loaded only after it is shown.
                Assert.False(dialog.IsLoaded);
                dialog.Show();
                Assert.True(dialog.IsLoaded);

                ListView list = (ListView)dialog.Controls.Find("ListViewDataArea", true).Single();
                // Only the two "01" areas are listed, in their original order, with the area name
                // as each item's text.
                Assert.Equal(new[] { "a2023", "a2024" }, list.Items.Cast<ListViewItem>().Select(item => item.Text));
                list.Items[1].Selected = true;
                Assert.Equal("a2024", dialog.SelectedDataArea.Name);

                // With the company list hidden, reassigning DataAreas lists all three areas, and
                // each row then starts with the company code followed by the area name.
                dialog.CompanyListVisible = false;
                dialog.DataAreas = areas;
                Assert.Equal(3, list.Items.Count);
                Assert.Equal(new[] { "01", "a2023" }, list.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(sub => sub.Text));
            }
        }
    }
}
