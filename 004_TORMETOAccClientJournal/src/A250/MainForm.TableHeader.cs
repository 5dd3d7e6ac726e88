/*
 * Prepares the journal book screen's table: confirmation checks run before a slip is saved,
 * deleted rows are recoloured, and the header columns are built. CheckInputDateAndTaxClass runs
 * four confirmations in turn on a BEInputSlip. Each one can stop the save and send focus back to
 * the Date cell. InitializeTable runs the header setup in order: DefHeader fills
 * m_HeadCellName_Left, m_HeadCellName_Right and m_HeaderColor, and InitializeHeader then reads
 * those fields to label and colour its columns. Header layout depends on the slip display style,
 * the department management mode and the journal number mode of the current company.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.UITools;
using TORMETO.ClientProxy;
using TORMETO.Controls;
using TORMETO.Acc.UIParts;

namespace TORMETO.Acc.Client.Journal.A250
{
    public partial class MainForm : TORMETO.Acc.ClTools.JournalCommonClientBase
    {
        #region "XPComponentのオーバーライド"
        /// <summary>
        /// Runs up to four confirmations in a fixed order: the first tax-rate boundary, the
        /// reverse-charge boundary, the consumption tax revision message, and the invoice revision
        /// message. It returns false as soon as the user declines one, so later checks are skipped.
        /// It returns true when every check either has nothing to ask or is accepted.
        /// </summary>
        public override bool CheckInputDateAndTaxClass<T>(T entity, ref bool isShowMessage)
        {
            BEInputSlip saveEntity = entity as BEInputSlip;

            // Any entity that is not a BEInputSlip, including null, is rejected without showing a
            // dialog.
            if (saveEntity == null)
            {
                return false;
            }

            // The calendar mode is only passed on to the message builders so they can format the
            // date label.
            KoyomiMode koyomi = Controller.XComp.Comp.KoyomiMode;
            string updating5PercentTaxClassErrorMessage = string.Empty;
            bool show5PercentMessage = false;

            // This check runs only when the company's period straddles the first fixed IntDate
            // boundary, starting before it and ending on or after it. A period that lies wholly on
            // one side skips the check.
            if (Controller.XComp.Comp.StartDate < (IntDate)20140401 && Controller.XComp.Comp.EndDate >= (IntDate)20140401)
            {
                // Exists stops at the first entry the lambda accepts. The message text captured by
                // the closure therefore comes from that entry, and it stays empty when nothing
                // matches.
                show5PercentMessage =
                    saveEntity.DataList.Exists(
                        entry =>
                        {
                            // A slip dated before the boundary is flagged if either side of any
                            // entry already uses an eight-percent tax class.
                            if (saveEntity.Header.Date < (IntDate)20140401)
                            {
                                if (JournalCommonTools.IsEightPercentTaxClass(Controller.JournalMasters.GetTaxClass(entry.DrTaxClassId))
                                        || JournalCommonTools.IsEightPercentTaxClass(Controller.JournalMasters.GetTaxClass(entry.CrTaxClassId)))
                                {
                                    updating5PercentTaxClassErrorMessage = JournalCommonMessage.Question.ConfirmCheckInputDateAndTax("伝票日付", koyomi, false, true);
                                    return true;
                                }
                            }
                            else
                            {
                                // A slip dated on or after the boundary is flagged when a debit
                                // side still uses a five-percent class while its related master's
                                // default debit class is eight-percent.
                                if (JournalCommonTools.IsFivePercentTaxClass(Controller.JournalMasters.GetTaxClass(entry.DrTaxClassId)))
                                {
                                    // The related master is chosen in priority order: the master
                                    // fetched through GetHojo with a nonzero DrShoId, then with a
                                    // nonzero DrHojoId, and otherwise the account from GetKmk.
                                    if (entry.DrShoId != 0)
                                    {
                                        var hojoPartner = Controller.JournalMasters.GetHojo(entry.DrShoId);

                                        // If the master is not found, the debit side is treated as
                                        // unflagged and the credit side is still examined.
                                        if (hojoPartner != null && JournalCommonTools.IsEightPercentTaxClass(Controller.JournalMasters.GetTaxClass(hojoPartner.DrTaxClassId)))
                                        {
                                            updating5PercentTaxClassErrorMessage = JournalCommonMessage.Question.ConfirmCheckInputDateAndTax("伝票日付", koyomi, true, false);
                                            return true;
                                        }
                                    }
                                    else if (entry.DrHojoId != 0)
                                    {
                                        var hojoPartner = Controller.JournalMasters.GetHojo(entry.DrHojoId);

                                        if (hojoPartner != null && JournalCommonTools.IsEightPercentTaxClass(Controller.JournalMasters.GetTaxClass(hojoPartner.DrTaxClassId)))
                                        {
                                            updating5PercentTaxClassErrorMessage = JournalCommonMessage.Question.ConfirmCheckInputDateAndTax("伝票日付", koyomi, true, false);
                                            return true;
                                        }
                                    }
                                    else
                                    {
                                        var kmkPartner = Controller.JournalMasters.GetKmk(entry.DrKmkId, false);

                                        if (kmkPartner != null && JournalCommonTools.IsEightPercentTaxClass(Controller.JournalMasters.GetTaxClass(kmkPartner.DrTaxClassId)))
                                        {
                                            updating5PercentTaxClassErrorMessage = JournalCommonMessage.Question.ConfirmCheckInputDateAndTax("伝票日付", koyomi, true, false);
                                            return true;
                                        }
                                    }

                                }
                                // The credit side repeats the debit logic using the Cr ids and the
                                // master's CrTaxClassId. The debit side is checked first, so its
                                // match wins when both sides would match.
                                if (JournalCommonTools.IsFivePercentTaxClass(Controller.JournalMasters.GetTaxClass(entry.CrTaxClassId)))
                                {
                                    if (entry.CrShoId != 0)
                                    {
                                        var hojoPartner = Controller.JournalMasters.GetHojo(entry.CrShoId);

                                        if (hojoPartner != null && JournalCommonTools.IsEightPercentTaxClass(Controller.JournalMasters.GetTaxClass(hojoPartner.CrTaxClassId)))
                                        {
                                            updating5PercentTaxClassErrorMessage = JournalCommonMessage.Question.ConfirmCheckInputDateAndTax("伝票日付", koyomi, true, false);
                                            return true;
                                        }
                                    }
                                    else if (entry.CrHojoId != 0)
                                    {
                                        var hojoPartner = Controller.JournalMasters.GetHojo(entry.CrHojoId);

                                        if (hojoPartner != null && JournalCommonTools.IsEightPercentTaxClass(Controller.JournalMasters.GetTaxClass(hojoPartner.CrTaxClassId)))
                                        {
                                            updating5PercentTaxClassErrorMessage = JournalCommonMessage.Question.ConfirmCheckInputDateAndTax("伝票日付", koyomi, true, false);
                                            return true;
                                        }
                                    }
                                    else
                                    {
                                        var kmkPartner = Controller.JournalMasters.GetKmk(entry.CrKmkId, false);

                                        if (kmkPartner != null && JournalCommonTools.IsEightPercentTaxClass(Controller.JournalMasters.GetTaxClass(kmkPartner.CrTaxClassId)))
                                        {
                                            updating5PercentTaxClassErrorMessage = JournalCommonMessage.Question.ConfirmCheckInputDateAndTax("伝票日付", koyomi, true, false);
                                            return true;
                                        }
                                    }
                                }
                            }
                            // Entries that match neither rule return false so that Exists moves on
                            // to the next entry.
                            return false;
                        });
            }

            if (show5PercentMessage)
            {
                // Declining puts focus back on the input row's Date cell and aborts the save. This
                // lets the user correct the slip date first.
                if (TormetoMessageBox.ShowQuestion(this, updating5PercentTaxClassErrorMessage, ProgramName, false) == false)
                {
                    SetCellFocus(Table.InputRow, "Date");
                    return false;
                }

                // Once the user has accepted this question, isShowMessage is cleared. The method
                // only ever sets it to false, so if no dialog appears the caller's value is left
                // unchanged.
                isShowMessage = false;
            }

            string applyReverseChargeTaxClassErrorMessage = string.Empty;
            bool showReverseChargeMessage = false;

            // The reverse-charge check uses a second fixed IntDate boundary and the same
            // straddling-period condition.
            if (Controller.XComp.Comp.StartDate < (IntDate)20151001 && Controller.XComp.Comp.EndDate >= (IntDate)20151001)
            {
                showReverseChargeMessage =
                    saveEntity.DataList.Exists(
                        entry =>
                        {
                            // Only slips dated before this boundary are checked. The debit class
                            // is tested before the credit class, and the message flag comes from
                            // TaxClassTool.Is特定課税仕入 applied to whichever class matched.
                            if (saveEntity.Header.Date < (IntDate)20151001)
                            {
                                if (JournalCommonTools.IsReverseChargeTaxClass(Controller.JournalMasters.GetTaxClass(entry.DrTaxClassId)))
                                {
                                    applyReverseChargeTaxClassErrorMessage = JournalCommonMessage.Question.ConfirmCheckInputDateAndTaxForReverseCharge("伝票日付", koyomi, TaxClassTool.Is特定課税仕入(Controller.JournalMasters.GetTaxClass(entry.DrTaxClassId)));
                                    return true;
                                }
                                else if (JournalCommonTools.IsReverseChargeTaxClass(Controller.JournalMasters.GetTaxClass(entry.CrTaxClassId)))
                                {
                                    applyReverseChargeTaxClassErrorMessage = JournalCommonMessage.Question.ConfirmCheckInputDateAndTaxForReverseCharge("伝票日付", koyomi, TaxClassTool.Is特定課税仕入(Controller.JournalMasters.GetTaxClass(entry.CrTaxClassId)));
                                    return true;
                                }
                            }
                            return false;
                        });
            }

            if (showReverseChargeMessage)
            {
                // Uses the same decline handling as the first check: focus goes to the Date cell,
                // the method returns false, and the remaining checks do not run.
                if (TormetoMessageBox.ShowQuestion(this, applyReverseChargeTaxClassErrorMessage, ProgramName, false) == false)
                {
                    SetCellFocus(Table.InputRow, "Date");
                    return false;
                }

                isShowMessage = false;
            }

            // The message builder decides on its own whether there is anything to report. A null
            // or empty result means no question is asked.
            string consumptionTaxChangeMessage = JournalCommonTools.CreateConsumptionTaxRevisionMessage(saveEntity, Controller.JournalMasters);

            if (string.IsNullOrEmpty(consumptionTaxChangeMessage) == false)
            {
                // This question and the invoice one go through ShowQuestionMessage rather than
                // calling TormetoMessageBox directly.
                if (ShowQuestionMessage(consumptionTaxChangeMessage, false) == false)
                {
                    SetCellFocus(Table.InputRow, "Date");
                    return false;
                }

                isShowMessage = false;
            }

            // Checked last, so it is reached only after every earlier confirmation has passed or
            // been accepted.
            string invoiceTaxChangeMessage = JournalCommonTools.CreateInvoiceTaxRevisionMessage(saveEntity, Controller.JournalMasters);

            if (string.IsNullOrEmpty(invoiceTaxChangeMessage) == false)
            {
                if (ShowQuestionMessage(invoiceTaxChangeMessage, false) == false)
                {
                    SetCellFocus(Table.InputRow, "Date");
                    return false;
                }

                isShowMessage = false;

            }
            // Reached when no question was declined.
            return true;
        }

        #endregion

        #region "出納帳特有のヘッダ作成"
        /// <summary>削除データ色制御</summary>
        private void AdjustBackColorForDelete()
        {
            // If there are no rows or no slips, there is nothing to recolour.
            if (Table.DataRowCount == 0 || Controller.InputSlipList.Count == 0)
            {
                return;
            }

            // The loop walks from the bottom row upwards. For example, with 5 rows and 3 slips,
            // indices 4 and 3 are skipped and 2 down to 0 are examined.
            for (int index = Table.DataRowCount - 1; index >= 0; index--)
            {

                // Rows that have no matching slip in InputSlipList are skipped.
                if (index >= Controller.InputSlipList.Count)
                {
                    continue;
                }

                if (Controller.InputSlipList[index] == null)
                {
                    // A null slip ends the whole pass, so rows above it are not examined.
                    break;
                }

                // Rows whose slip is not deleted are left alone, and the loop carries on upward.
                if (Controller.InputSlipList[index].SlipState == SlipState.Deleted)
                {

                    // The back colour follows the band by row parity. For example, index 2 takes
                    // the default style colour and index 3 takes the alternate colour.
                    Color backColor = (index % 2 == 0) ? Table.BodyColumns.DefaultStyle.BackColor : Table.BodyColumns.DefaultAltStyle.BackColor;

                    // The pass stops at the first deleted row that already has its band colour, so
                    // rows above that point are not restyled.
                    if (Table.Rows[index].Style.BackColor == backColor)
                    {
                        break;
                    }

                    // The deleted row keeps its band background but gets TotalRowForeColor1 as its
                    // text colour.
                    Table.Rows[index].Style = new TormetoColumnStyle(DefaultLabelStyle.TotalRowForeColor1, backColor);
                }

            }
        }

        /// <summary>
        /// Sets the two money-column captions and the header background colour according to
        /// BookType, for InitializeHeader to use. Account and Reserve swap which caption goes on
        /// the left and which on the right.
        /// </summary>
        private void DefHeader()
        {
            switch (BookType)
            {
                case JournalBookType.Account:
                    m_HeadCellName_Left = "入　　金";
                    m_HeadCellName_Right = "出　　金";
                    m_HeaderColor = DefaultLabelStyle.TitleAltBackColor1;
                    break;
                case JournalBookType.Reserve:
                    m_HeadCellName_Left = "引き出し";
                    m_HeadCellName_Right = "預け入れ";
                    m_HeaderColor = DefaultLabelStyle.TitleAltBackColor2;
                    break;
                default:
                    // Book types other than Account and Reserve are rejected, so the header fields
                    // are never left unset.
                    throw new TormetoArgumentException("想定していない帳簿タイプが渡されました。");
            }
        }

        #endregion

        #region "Table 設定"

        /// <summary>
        /// Rebuilds the header, and when onlyHeader is false the body as well, then refreshes the
        /// table. Passing true keeps the existing body columns untouched.
        /// </summary>
        private void InitializeTable(bool onlyHeader)
        {

            // Must run before InitializeHeader, which reads the captions and colour this call
            // sets.
            this.DefHeader();

            //---行の高さ設定
            switch (Controller.DisplaySlipStyle)
            {
                // Single-line slips always get a body text height of 3. Double-line slips get 4
                // when departments are managed, because the extra line holds the department. Any
                // other style keeps the current height.
                case DisplaySlipStyle.Single:
                    Table.BodyTextHeight = 3;
                    break;
                case DisplaySlipStyle.Double:
                    Table.BodyTextHeight = (Controller.XComp.Comp.BuManageMode == BuManageMode.NotManage) ? 3 : 4;
                    break;
            }
            //---ヘッダの初期化
            if (Table.HeadColumns != null)
            {
                // The columns are cleared first so that a repeated call does not append a second
                // set.
                Table.HeadColumns.Clear();
            }
            this.InitializeHeader();

            if (onlyHeader == false)
            {
                //---明細の初期化
                if (Table.BodyColumns != null)
                {
                    Table.BodyColumns.Clear();
                }
                // InitializeBody fills the body columns that the loop below then walks.
                this.InitializeBody();
                //---入力不可領域
                foreach (TormetoColumn column in Table.BodyColumns)
                {
                    foreach (TormetoCell cell in column.Cells)
                    {
                        // Every body cell is disabled, which makes the detail area display-only.
                        cell.Enabled = false;
                    }
                }
                // Turns off the table's last-row insert mode.
                Table.LastRowInsertMode = false;
            }

            //明細表では左右方向一切キー移動しないため
            Table.TabStop = false;

            // Applies the rebuilt columns and settings to the table in one step at the end.
            Table.UpdateTable();

        }

        /// <summary>
        /// Adds header columns left to right. Single style adds Date, MainTax, Kmk and Tax, while
        /// Double style adds Date and Kmk. Both then add Rem, LeftMoney, RightMoney and Zan. Each
        /// column gets a caption cell above an empty separator cell.
        /// </summary>
        private void InitializeHeader()
        {

            int length = 0;
            int nameLength = 0;

            // length ends up as the longest of the account, sub-account, Cyu and Sho code lengths.
            // For example, lengths 3, 4, 2 and 6 give 6.
            length = Math.Max((int)Controller.XComp.Comp.KmkCodeLength, length);
            length = Math.Max((int)Controller.XComp.Comp.HojoCodeLength, length);
            length = Math.Max((int)Controller.XComp.Comp.CyuCodeLength, length);
            length = Math.Max((int)Controller.XComp.Comp.ShoCodeLength, length);

            // nameLength always comes out as 14, since it starts at 0 and both Max calls use 14.
            nameLength = Math.Max(14, nameLength);
            nameLength = Math.Max(14, nameLength);

            //---ヘッダ行
            Table.HeadRow = new TormetoRow();
            //---ヘッダスタイル
            Table.HeadColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableTitleForeColor;
            // The header background comes from the colour DefHeader picked for the book type.
            Table.HeadColumns.DefaultStyle.BackColor = m_HeaderColor;

            switch (Controller.DisplaySlipStyle)
            {
                case DisplaySlipStyle.Single:
                    {
                        TormetoCell cell;
                        float width = 0;
                        float widthTaxTable = 0;

                        // The account column width is the code length plus the name length plus 5.
                        // For example, a code length of 6 gives 6 + 14 + 5 = 25.
                        width = length + nameLength + 5;

                        if (Controller.XComp.Comp.BuManageMode != BuManageMode.NotManage)
                        {
                            // With departments managed, the tax column widens to fit the
                            // department code plus 2, but is never narrower than 8. For example, a
                            // code length of 4 gives 8 and a code length of 7 gives 9. Without
                            // departments it stays at 4.
                            widthTaxTable = Math.Max(Controller.XComp.Comp.BuCodeLength + 2, 8f);
                        }
                        else
                        {
                            widthTaxTable = 4;
                        }

                        //---日付
                        var columnDateSingle = new TormetoColumn("Date", 17);
                        // The date caption also mentions the slip number unless JournalNumberMode
                        // is DateIncrementMode.
                        if (Controller.XComp.Comp.JournalNumberMode == JournalNumberMode.DateIncrementMode)
                        {
                            cell = new TormetoCell("日付", CellType.Text);
                        }
                        else
                        {
                            cell = new TormetoCell("日付／伝票番号", CellType.Text);
                        }
                        cell.TextHeight = 1;
                        cell.CellStyle.Border = BorderStyle.None;
                        cell.CellStyle.Alignment = StringAlignment.Center;
                        cell.CellStyle.LineAlignment = StringAlignment.Center;
                        columnDateSingle.Cells.Add(cell);

                        //セパレーター
                        cell = new TormetoCell("", CellType.Text, 0, 1);
                        // The separator cell uses the row colours instead of the header colours
                        // and has a Fixed3D border, unlike the borderless caption above it.
                        cell.Style = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColor, DefaultLabelStyle.TableRowBackColor);
                        cell.TextHeight = 1;
                        cell.CellStyle.Border = BorderStyle.Fixed3D;
                        columnDateSingle.Cells.Add(cell);

                        Table.HeadColumns.Add(columnDateSingle);



                        //---部門／税区分
                        var columnMainTaxSingle = new TormetoColumn("MainTax", widthTaxTable);
                        // Without department management the caption is the single tax mark.
                        // Otherwise it is the shared tax-and-department short text.
                        if (Controller.XComp.Comp.BuManageMode == BuManageMode.NotManage)
                        {
                            cell = new TormetoCell("税", CellType.Text);
                            cell.TextHeight = 1;
                            cell.CellStyle.Alignment = StringAlignment.Center;
                            cell.CellStyle.Border = BorderStyle.None;
                            cell.CellStyle.LineAlignment = StringAlignment.Center;
                            columnMainTaxSingle.Cells.Add(cell);
                        }
                        else
                        {
                            cell = new TormetoCell(AccCommonTableDefine.HeaderString.TaxAndBuShortText, CellType.Text);
                            cell.CellStyle.Alignment = StringAlignment.Center;
                            cell.CellStyle.LineAlignment = StringAlignment.Center;
                            cell.TextHeight = 1;
                            cell.CellStyle.Border = BorderStyle.None;
                            cell.CellStyle.LineAlignment = StringAlignment.Center;
                            columnMainTaxSingle.Cells.Add(cell);
                        }

                        //セパレーター
                        cell = new TormetoCell("", CellType.Text, 0, 1);
                        cell.Style = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColor, DefaultLabelStyle.TableRowBackColor);
                        cell.TextHeight = 1;
                        cell.CellStyle.Border = BorderStyle.Fixed3D;
                        columnMainTaxSingle.Cells.Add(cell);

                        Table.HeadColumns.Add(columnMainTaxSingle);

                        //---科目
                        var columnKmkSingle = new TormetoColumn("Kmk", width);
                        // The account column's width is the width computed above from the code
                        // lengths.
                        cell = new TormetoCell("科目", CellType.Text);
                        cell.TextHeight = 1;
                        cell.CellStyle.Border = BorderStyle.None;
                        cell.CellStyle.Alignment = StringAlignment.Center;
                        cell.CellStyle.LineAlignment = StringAlignment.Center;
                        columnKmkSingle.Cells.Add(cell);

                        //セパレーター
                        cell = new TormetoCell("", CellType.Text, 0, 1);
                        cell.Style = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColor, DefaultLabelStyle.TableRowBackColor);
                        cell.TextHeight = 1;
                        cell.CellStyle.Border = BorderStyle.Fixed3D;

                        columnKmkSingle.Cells.Add(cell);
                        Table.HeadColumns.Add(columnKmkSingle);

                        //税込み区分
                        var columnTaxSingle = new TormetoColumn("Tax", widthTaxTable);
                        // The Tax column repeats MainTax's caption rules and uses the same
                        // widthTaxTable width.
                        if (Controller.XComp.Comp.BuManageMode == BuManageMode.NotManage)
                        {
                            cell = new TormetoCell("税", CellType.Text);
                            cell.TextHeight = 1;
                            cell.CellStyle.Alignment = StringAlignment.Center;
                            cell.CellStyle.Border = BorderStyle.None;
                            cell.CellStyle.LineAlignment = StringAlignment.Center;
                            columnTaxSingle.Cells.Add(cell);
                        }
                        else
                        {
                            cell = new TormetoCell(AccCommonTableDefine.HeaderString.TaxAndBuShortText, CellType.Text);
                            cell.CellStyle.Alignment = StringAlignment.Center;
                            cell.CellStyle.LineAlignment = StringAlignment.Center;
                            cell.TextHeight = 1;
                            cell.CellStyle.Border = BorderStyle.None;
                            cell.CellStyle.LineAlignment = StringAlignment.Center;
                            columnTaxSingle.Cells.Add(cell);
                        }
                        //セパレーター
                        cell = new TormetoCell("", CellType.Text, 0, 1);
                        cell.Style = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColor, DefaultLabelStyle.TableRowBackColor);
                        cell.TextHeight = 1;
                        cell.CellStyle.Border = BorderStyle.Fixed3D;

                        columnTaxSingle.Cells.Add(cell);
                        Table.HeadColumns.Add(columnTaxSingle);
                        break;
                    }
                // Double style puts the date and the account in two full-width columns, each
                // caption listing the extra fields shown on that line.
                case DisplaySlipStyle.Double:
                    {
                        float width;

                        if (Controller.XComp.Comp.BuManageMode != BuManageMode.NotManage)
                        {
                            // With departments managed, the department code length also counts
                            // toward length. Because nameLength is 14, the second operand of Max,
                            // length + 44, always wins. For example, a length of 6 gives max(38,
                            // 50) = 50.
                            length = Math.Max((int)Controller.XComp.Comp.BuCodeLength, length);
                            width = Math.Max(length + nameLength + 14 + 4, (length + 40) + 4);
                        }
                        else
                        {
                            // Without departments the width is length + 34. For example, a length
                            // of 6 gives 40.
                            width = length + nameLength + 14 + 6;
                        }

                        //---日付行
                        TormetoColumn columnDateDouble = new TormetoColumn("Date", width);
                        TormetoCell cell;
                        // The caption is picked from four variants according to whether
                        // departments are managed and whether the slip number is shown.
                        if (Controller.XComp.Comp.BuManageMode == BuManageMode.NotManage)
                        {
                            if (Controller.XComp.Comp.JournalNumberMode == JournalNumberMode.DateIncrementMode)
                            {
                                cell = new TormetoCell("日付／税区分", CellType.Text);
                            }
                            else
                            {
                                cell = new TormetoCell("日付／伝票番号／税区分", CellType.Text);
                            }
                        }
                        else
                        {
                            if (Controller.XComp.Comp.JournalNumberMode == JournalNumberMode.DateIncrementMode)
                            {
                                cell = new TormetoCell(AccCommonTableDefine.HeaderString.DateTaxBuText, CellType.Text);
                            }
                            else
                            {
                                cell = new TormetoCell(AccCommonTableDefine.HeaderString.DateNumberTaxBuText, CellType.Text);
                            }
                        }
                        cell.TextHeight = 1;
                        cell.CellStyle.Border = BorderStyle.None;
                        cell.CellStyle.Alignment = StringAlignment.Center;
                        cell.CellStyle.LineAlignment = StringAlignment.Center;
                        columnDateDouble.Cells.Add(cell);

                        //セパレーター
                        cell = new TormetoCell("", CellType.Text, 0, 1);
                        cell.Style = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColor, DefaultLabelStyle.TableRowBackColor);
                        cell.TextHeight = 1;
                        cell.CellStyle.Border = BorderStyle.Fixed3D;
                        columnDateDouble.Cells.Add(cell);

                        Table.HeadColumns.Add(columnDateDouble);

                        //---科目行
                        TormetoColumn columnKmkDouble = new TormetoColumn("Kmk", width);
                        // The account caption adds the department only when departments are
                        // managed. The slip number never appears here.
                        if (Controller.XComp.Comp.BuManageMode == BuManageMode.NotManage)
                        {
                            cell = new TormetoCell("科目／税区分", CellType.Text);
                        }
                        else
                        {
                            cell = new TormetoCell(AccCommonTableDefine.HeaderString.KmkTaxBuText, CellType.Text);
                        }
                        cell.TextHeight = 1;
                        cell.CellStyle.Border = BorderStyle.None;
                        cell.CellStyle.Alignment = StringAlignment.Center;
                        cell.CellStyle.LineAlignment = StringAlignment.Center;
                        columnKmkDouble.Cells.Add(cell);

                        //セパレーター
                        cell = new TormetoCell("", CellType.Text, 0, 1);
                        cell.Style = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColor, DefaultLabelStyle.TableRowBackColor);
                        cell.TextHeight = 1;
                        cell.CellStyle.Border = BorderStyle.Fixed3D;
                        columnKmkDouble.Cells.Add(cell);

                        Table.HeadColumns.Add(columnKmkDouble);
                        break;
                    }
            }

            //---摘要行(Singleと分けて記述するのは、摘要位置を微調整しているため)
            TormetoColumn columnRemDouble = new TormetoColumn("Rem", 9);
            // The remarks column is the only resizable header column. It starts at width 9 in both
            // styles.
            columnRemDouble.CanResize = true;
            TormetoCell cell3;
            cell3 = new TormetoCell("摘要", CellType.Text);
            cell3.TextHeight = 1;
            cell3.CellStyle.Alignment = StringAlignment.Center;
            cell3.CellStyle.LineAlignment = StringAlignment.Center;
            columnRemDouble.Cells.Add(cell3);

            //セパレータ
            cell3 = new TormetoCell("", CellType.Text, 0, 1);
            cell3.TextHeight = 1;
            cell3.CellStyle.Border = BorderStyle.Fixed3D;
            cell3.Style = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColor, DefaultLabelStyle.TableRowBackColor);
            cell3.CellStyle.Alignment = StringAlignment.Center;
            cell3.CellStyle.LineAlignment = StringAlignment.Center;
            columnRemDouble.Cells.Add(cell3);

            Table.HeadColumns.Add(columnRemDouble);
            //---左側金額(幅は固定値)
            TormetoColumn columnLeftMoney = new TormetoColumn("LeftMoney", 17);
            // The left money caption, which is the deposit or withdrawal label for the book type,
            // comes from DefHeader.
            cell3 = new TormetoCell(m_HeadCellName_Left, CellType.Text);
            cell3.TextHeight = 1;
            cell3.CellStyle.Border = BorderStyle.Fixed3D;
            cell3.CellStyle.Alignment = StringAlignment.Center;
            cell3.CellStyle.LineAlignment = StringAlignment.Center;
            columnLeftMoney.Cells.Add(cell3);

            //セパレータ
            cell3 = new TormetoCell("", CellType.Text, 0, 1);
            cell3.TextHeight = 1;
            cell3.CellStyle.Border = BorderStyle.Fixed3D;
            cell3.Style = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColor, DefaultLabelStyle.TableRowBackColor);
            cell3.CellStyle.Alignment = StringAlignment.Center;
            cell3.CellStyle.LineAlignment = StringAlignment.Center;
            columnLeftMoney.Cells.Add(cell3);

            Table.HeadColumns.Add(columnLeftMoney);

            //---右側金額(幅は固定値)
            TormetoColumn columnRightMoney = new TormetoColumn("RightMoney", 17);
            // The right money caption is the counterpart label set by DefHeader. Like the left
            // money column it has a fixed width of 17.
            cell3 = new TormetoCell(m_HeadCellName_Right, CellType.Text);
            cell3.TextHeight = 1;
            cell3.CellStyle.Border = BorderStyle.Fixed3D;
            cell3.CellStyle.Alignment = StringAlignment.Center;
            cell3.CellStyle.LineAlignment = StringAlignment.Center;
            columnRightMoney.Cells.Add(cell3);

            //セパレータ
            cell3 = new TormetoCell("", CellType.Text, 0, 1);
            cell3.CellStyle.Border = BorderStyle.Fixed3D;
            cell3.TextHeight = 1;
            cell3.Style = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColor, DefaultLabelStyle.TableRowBackColor);
            cell3.CellStyle.Alignment = StringAlignment.Center;
            cell3.CellStyle.LineAlignment = StringAlignment.Center;
            columnRightMoney.Cells.Add(cell3);

            Table.HeadColumns.Add(columnRightMoney);

            //---残高
            TormetoColumn columnZan = new TormetoColumn("Zan", 17);
            // The balance caption cell comes first. The cell below it is not a plain separator but
            // a total-money cell.
            cell3 = new TormetoCell("残　　高", CellType.Text);
            cell3.TextHeight = 1;
            cell3.CellStyle.Border = BorderStyle.Fixed3D;
            cell3.CellStyle.Alignment = StringAlignment.Center;
            cell3.CellStyle.LineAlignment = StringAlignment.Center;
            columnZan.Cells.Add(cell3);

            // The cell is named HeaderZan, and the header row created below refers to it by that
            // name.
            cell3 = JournalCommonTools.CreateBodyCell_TotalMoney("HeaderZan", 0f, 1f);
            cell3.CellStyle.Border = BorderStyle.Fixed3D;
            cell3.Style = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColor, DefaultLabelStyle.TableRowBackColor);
            // The balance total in the header is display-only.
            cell3.EditMode = false;
            columnZan.Cells.Add(cell3);

            Table.HeadColumns.Add(columnZan);

            //ヘッダ行
            TormetoRowColumn headerRow = new TormetoRowColumn("H7");
            // The header row H7 holds a single row cell pointing at the HeaderZan cell of the
            // balance column.
            headerRow.Cells.Add(new TormetoRowCell("HeaderZan"));
            Table.HeadRow.Columns.Add(headerRow);
        }

        #endregion

    }
}
