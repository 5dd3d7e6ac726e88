/*
 * Supplies cell values on demand for two grids on the journal main form: ViewList, whose rows come
 * from ViewDocument headers, and TableDenp, whose rows are the BEDealReceivedJournal entries in
 * ViewDocument.InputSlipDataList. It also handles TableDenp's reference-button, cell-focus and row
 * enter/leave events. Both value handlers look up their row in ViewDocument and switch on the
 * requested cell name, and leave args.NewValue untouched for names they do not know. TableDenp
 * values are resolved through ViewDocument's per-term master dictionaries for the Main and Match
 * sides. Row entry is refused until a Mgr is set, and cells stay editable only in modify mode.
 */
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.UIParts;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.UITools;
using TORMETO.Controls;
using TORMETO.ClientProxy;
using TORMETO.EDocIntegration;
using TORMETO.EBTool;

namespace TORMETO.Acc.Client.Journal.AI40
{
    public sealed partial class MainForm : ReportOutputMainFormBase, ICursorOwner
    {
        #region イベント
        /// <summary>
        /// Maps the enum to the label shown in the CellIncomeExpenditureType column. None and any
        /// value outside the two named members give an empty string, so unknown values show a blank
        /// cell rather than throwing.
        /// </summary>
        public string GetIncomeExpenditureType(IncomeExpenditureType value)
        {
            string text = string.Empty;
            switch (value)
            {
                case IncomeExpenditureType.None:
                    text = string.Empty;
                    break;
                case IncomeExpenditureType.Income:
                    text = "収入";
                    break;
                case IncomeExpenditureType.Expenditure:
                    text = "支出";
                    break;
                default:
                    break;
            }
            return text;
        }
        /// <summary>
        /// 値要求イベントにて要求された明細行に登録されている値で返します
        /// </summary>
        /// <param name="args">明細データ</param>
        private void ViewList_DemandCellData(object sender, TORMETO.Controls.DemandCellEventArgs args)
        {
            // 一覧データがない場合
            if (ViewList.DataRowCount <= 0)
            {
                // An empty list returns without setting NewValue, so the grid keeps whatever
                // default it uses for the cell.
                return;
            }
            // 一覧から指定された行を取得
            BEDealData item = ViewDocument.GetSelectedHeaderOrNull(args.RowIndex);
            // The row may have no header, and then every cell of that row is left unset.
            if (item == null)
            {
                return;
            }

            switch (args.Name)
            {
                case "CellCheckBox":
                    // In DuplicateData mode, rows whose TransferImplementHeaderList entry has
                    // IsExistFlag false always show unchecked, whatever GetChecked holds. That
                    // list is indexed by the same RowIndex, so in this mode it must line up with
                    // the grid rows.
                    if (ListMode == ListMode.DuplicateData && (!ViewDocument.TransferImplementHeaderList[args.RowIndex].IsExistFlag))
                    {
                        args.NewValue = false;
                    }
                    else
                    {
                        args.NewValue = ViewDocument.GetChecked(args.RowIndex);
                    }
                    break;
                case "CellRepeat":
                    // The duplicate stamp image appears only in DataList mode when Duplicate is
                    // nonzero. Otherwise an empty string clears the image cell.
                    if ((item.Duplicate != 0) && ListMode == ListMode.DataList)
                    {
                        args.NewValue = m_DuplicateStampIndex;
                    }
                    else
                    {
                        args.NewValue = string.Empty;
                    }
                    break;
                case "CellVouncher":
                    // The received e-invoice id takes precedence over the URL check, so a row with
                    // both shows the invoice stamp and never the e-document link stamp.
                    if (item.ReceivedEInvoiceId != 0)
                    {
                        args.NewValue = m_InvoiceStampIndex;
                    }
                    else if (Controller.IsEdocURL(item.URL))
                    {
                        args.NewValue = m_EDocLinkStampIndex;
                    }
                    else
                    {
                        args.NewValue = string.Empty;
                    }
                    break;
                case "CellState":
                    args.NewValue = Transfer.ModeName(item.State);
                    break;
                case "CellDate":
                    TORMETO.BaseFramework.IntDate date = item.Date;
                    args.NewValue = date;
                    break;
                case "CellImportDateTime":
                    // ImportDateTime is wrapped in an IntDate, so this cell carries the same value
                    // type as CellDate.
                    TORMETO.BaseFramework.IntDate createDate = new BaseFramework.IntDate(item.ImportDateTime);
                    args.NewValue = createDate;
                    break;
                case "CellCustomer":
                    args.NewValue = item.Customer;
                    break;
                case "CellMulti":
                    args.NewValue = GetMultiMark(item);
                    break;
                case "CellMoney":
                    args.NewValue = item.Money;
                    break;
                case "CellIncomeExpenditureType":
                    args.NewValue = GetIncomeExpenditureType(item.IncomeExpenditureType);
                    break;
                case "CellBu":
                    args.NewValue = item.Bu;
                    break;
                case "CellItem":
                    args.NewValue = item.Item;
                    break;
                case "CellNumber":
                    args.NewValue = item.Number;
                    break;
                case "CellSummary":
                    // Free-text columns are cut with GetSubString from position 0 with length 40,
                    // so a long summary shows only its leading part in the list.
                    args.NewValue = BaseFramework.StringTool.GetSubString(item.Summary, 0, 40);
                    break;
                case "CellURL":
                    args.NewValue = BaseFramework.StringTool.GetSubString(item.URL, 0, 40);
                    break;
                case "CellText1":
                    args.NewValue = BaseFramework.StringTool.GetSubString(item.Text1, 0, 40);
                    break;
                case "CellText2":
                    args.NewValue = BaseFramework.StringTool.GetSubString(item.Text2, 0, 40);
                    break;
                case "CellText3":
                    args.NewValue = BaseFramework.StringTool.GetSubString(item.Text3, 0, 40);
                    break;
                case "CellText4":
                    args.NewValue = BaseFramework.StringTool.GetSubString(item.Text4, 0, 40);
                    break;
                case "CellText5":
                    args.NewValue = BaseFramework.StringTool.GetSubString(item.Text5, 0, 40);
                    break;
                case "CellNumber1":
                    // The "0.####" format gives up to four decimals and drops trailing zeros, so
                    // 12.50 becomes "12.5", 3 becomes "3" and 1.23456 becomes "1.2346". The cell
                    // receives a string, not a number.
                    args.NewValue = item.Number1.ToString("0.####");
                    break;
                case "CellNumber2":
                    args.NewValue = item.Number2.ToString("0.####");
                    break;
                case "CellNumber3":
                    args.NewValue = item.Number3.ToString("0.####");
                    break;
                case "CellNumber4":
                    args.NewValue = item.Number4.ToString("0.####");
                    break;
                case "CellNumber5":
                    args.NewValue = item.Number5.ToString("0.####");
                    break;
                case "CellRegistrationNumber":
                    args.NewValue = item.RegistrationNumber;
                    break;
                case "CellSource":
                    args.NewValue = item.Source.GetDisplayText();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 値要求イベントにて要求された明細行に登録されている値で返します
        /// </summary>
        /// <param name="args">明細データ</param>
        private void TableDenp_DemandCellData(object sender, TORMETO.Controls.DemandCellEventArgs args)
        {
            // 一覧データがない場合
            if (!(IsSingleLineSelect && TableDenp.DataRowCount > 0) ||
                ViewDocument.InputSlipDataList.Count <= 0 || ViewDocument.InputSlipDataList.Count <= args.RowIndex || SelectedViewWorker.IsBusy)
            {
                // The row is left unset unless single-line selection is active and the table has
                // rows. The row index must also lie inside InputSlipDataList, and
                // SelectedViewWorker must not be busy. The index check keeps the list access below
                // from going out of range.
                return;
            }
            BEDealReceivedJournal entity = ViewDocument.InputSlipDataList[args.RowIndex];

            BEKmk kmkMain;
            // Every master is looked up once before the switch. An id that is missing from the
            // selected term's dictionary, such as 0, leaves the local null, and the cases below
            // then leave the cell unset.
            ViewDocument.SelectedTermKmkDict.TryGetValue(entity.MainElements.KmkId, out kmkMain);
            BEKmk kmkMatch;
            ViewDocument.SelectedTermKmkDict.TryGetValue(entity.MatchElements.KmkId, out kmkMatch);
            BEHojoSimple hojoMain;
            ViewDocument.SelectedTermHojoDict.TryGetValue(entity.MainElements.HojoId, out hojoMain);
            BEHojoSimple hojoMatch;
            ViewDocument.SelectedTermHojoDict.TryGetValue(entity.MatchElements.HojoId, out hojoMatch);
            BEHojoSimple shoMain;
            ViewDocument.SelectedTermShoDict.TryGetValue(entity.MainElements.ShoId, out shoMain);
            BEHojoSimple shoMatch;
            ViewDocument.SelectedTermShoDict.TryGetValue(entity.MatchElements.ShoId, out shoMatch);
            BEBu buMain;
            ViewDocument.SelectedTermBuDict.TryGetValue(entity.MainElements.BuId, out buMain);
            BEBu buMatch;
            ViewDocument.SelectedTermBuDict.TryGetValue(entity.MatchElements.BuId, out buMatch);

            switch (args.Name)
            {
                case "KmkCodeMain":
                    if (kmkMain != null)
                    {
                        args.NewValue = kmkMain.Code;
                    }
                    break;
                case "KmkTextMain":
                    if (kmkMain != null)
                    {
                        args.NewValue = kmkMain.Name;
                    }
                    break;
                case "HojoCodeMain":
                    if (hojoMain != null)
                    {
                        args.NewValue = hojoMain.Code;
                    }
                    break;
                case "HojoTextMain":
                    if (hojoMain != null)
                    {
                        args.NewValue = hojoMain.Name;
                    }
                    break;
                // Cyu code cells read from hojoMain, the same object as the Hojo code cell, so
                // both show the Hojo code.
                case "CyuCodeMain":
                    if (hojoMain != null)
                    {
                        args.NewValue = hojoMain.Code;
                    }
                    break;
                case "ShoCodeMain":
                    if (shoMain != null)
                    {
                        args.NewValue = shoMain.Code;
                    }
                    break;
                case "ShoTextMain":
                    if (shoMain != null)
                    {
                        args.NewValue = shoMain.Name;
                    }
                    break;
                case "TaxClassTextMain":
                    // The tax class is found by a linear search of ConditionData.TaxClassList on
                    // Id. No match leaves the cell unset.
                    var taxClassMain = Controller.ConditionData.TaxClassList.Find(target => target.Id == entity.MainElements.TaxClassId);
                    if (taxClassMain != null)
                    {
                        args.NewValue = taxClassMain.Name;
                    }
                    break;
                case "BuCodeMain":
                    // The Bu code and name appear only when both the Bu and the Main account
                    // resolve and RequiredInputBu accepts that account. Otherwise the cell stays
                    // blank even if a BuId is stored.
                    if (buMain != null && kmkMain != null && RequiredInputBu(kmkMain))
                    {
                        args.NewValue = buMain.Code;
                    }
                    break;
                case "BuTextMain":
                    if (buMain != null && kmkMain != null && RequiredInputBu(kmkMain))
                    {
                        args.NewValue = buMain.Name;
                    }
                    break;
                case "TaxCalcModeMarkTextMain":
                    // The tax mark and the tax amount appear only when TaxMoney is nonzero, so a
                    // zero tax shows as a blank cell rather than 0.
                    if (entity.MainElements.TaxMoney != 0)
                    {
                        args.NewValue = GetTaxMark(entity.MainElements.TaxCalcMode);
                    }
                    break;
                case "ConsumptionTaxTextMain":
                    if (entity.MainElements.TaxMoney != 0)
                    {
                        args.NewValue = entity.MainElements.TaxMoney;
                    }
                    break;
                case "MoneyTextMain":
                    // A zero amount is likewise left unset instead of showing 0.
                    if (entity.MainElements.Money != 0)
                    {
                        args.NewValue = entity.MainElements.Money;
                    }
                    break;
                case "KmkCodeMatch":
                    if (kmkMatch != null)
                    {
                        args.NewValue = kmkMatch.Code;
                    }
                    break;
                case "KmkTextMatch":
                    if (kmkMatch != null)
                    {
                        args.NewValue = kmkMatch.Name;
                    }
                    break;
                case "HojoCodeMatch":
                    if (hojoMatch != null)
                    {
                        args.NewValue = hojoMatch.Code;
                    }
                    break;
                case "HojoTextMatch":
                    if (hojoMatch != null)
                    {
                        args.NewValue = hojoMatch.Name;
                    }
                    break;
                case "CyuCodeMatch":
                    if (hojoMatch != null)
                    {
                        args.NewValue = hojoMatch.Code;
                    }
                    break;
                case "ShoCodeMatch":
                    if (shoMatch != null)
                    {
                        args.NewValue = shoMatch.Code;
                    }
                    break;
                case "ShoTextMatch":
                    if (shoMatch != null)
                    {
                        args.NewValue = shoMatch.Name;
                    }
                    break;
                case "TaxClassTextMatch":
                    var taxClassMatch = Controller.ConditionData.TaxClassList.Find(target => target.Id == entity.MatchElements.TaxClassId);
                    if (taxClassMatch != null)
                    {
                        args.NewValue = taxClassMatch.Name;
                    }
                    break;
                case "BuCodeMatch":
                    // The Match side repeats the Main-side rules with its own account, so
                    // RequiredInputBu is checked against kmkMatch, not kmkMain.
                    if (buMatch != null && kmkMatch != null && RequiredInputBu(kmkMatch))
                    {
                        args.NewValue = buMatch.Code;
                    }
                    break;
                case "BuTextMatch":
                    if (buMatch != null && kmkMatch != null && RequiredInputBu(kmkMatch))
                    {
                        args.NewValue = buMatch.Name;
                    }
                    break;
                case "TaxCalcModeMarkTextMatch":
                    if (entity.MatchElements.TaxMoney != 0)
                    {
                        args.NewValue = GetTaxMark(entity.MatchElements.TaxCalcMode);
                    }
                    break;
                case "ConsumptionTaxTextMatch":
                    if (entity.MatchElements.TaxMoney != 0)
                    {
                        args.NewValue = entity.MatchElements.TaxMoney;
                    }
                    break;
                case "MoneyTextMatch":
                    if (entity.MatchElements.Money != 0)
                    {
                        args.NewValue = entity.MatchElements.Money;
                    }
                    break;
                case "Label":
                    // LabelId is stored 1-based with 0 meaning no label, while the cell takes a
                    // 0-based index. For example, LabelId 3 gives index 2, and LabelId 0 gives
                    // null.
                    if (entity.LabelId != 0)
                    {
                        args.NewValue = entity.LabelId - 1;
                    }
                    else
                    {
                        args.NewValue = null;
                    }
                    break;
                case "InTran":
                    // The in-transaction column gets an image index computed from InTranType, not
                    // text.
                    args.NewValue = JournalCommonTools.GetInTranImageIndex(entity.InTranType);
                    break;
                case "Summary":
                    args.NewValue = entity.JournalSummary.SummaryText;
                    break;
                case "Number1":
                    args.NewValue = entity.JournalSummary.Number1;
                    break;
                case "Number2":
                    args.NewValue = entity.JournalSummary.Number2;
                    break;
                default:
                    break;
            }

            // ロック中のマスタが存在し、値が未設定の場合は空文字にする
            if ((args.NewValue == null) && ViewDocument.ExistsLockMaster)
            {
                // When a locked master exists, any cell still null becomes an empty string. This
                // includes a Label cell with LabelId 0 and any cell whose master did not resolve.
                args.NewValue = string.Empty;
            }

            // Totals and transfer info are recomputed on every cell request, not once per row, so
            // their cost grows with the number of cells the grid asks for.
            DisplayTotalMoney();
            ShowTableDenpTransferInfo();

            // The tax class cell colour for this row is adjusted after the value is chosen, using
            // the same entity.
            AdjustTaxClassCellForeColor(args.RowIndex, entity);
        }

        /// <summary>
        /// 参照ボタンがクリックされたイベントをハンドラします
        /// </summary>
        /// <param name="args">ビューで開始されたイベントに関する情報を格納するオブジェクト</param>
        private void TableDenp_ClickRefButton(object sender, TORMETO.Controls.CellEventArgs args)
        {
            // Each reference dialog receives the row (Point.Y) and the cell name, so one dialog
            // serves both the Main and Match cells. RemCode and Summary open the remark dialog
            // without a row.
            if (args.CellName == "KmkCodeMain" || args.CellName == "KmkCodeMatch")
            {
                ShowKmkRefDialog(args.Point.Y, args.CellName);
            }
            else if (args.CellName == "HojoCodeMain" || args.CellName == "HojoCodeMatch")
            {
                ShowHojoRefDialog(args.Point.Y, args.CellName);
            }
            else if (args.CellName == "CyuCodeMain" || args.CellName == "CyuCodeMatch")
            {
                ShowCyuRefDialog(args.Point.Y, args.CellName);
            }
            else if (args.CellName == "ShoCodeMain" || args.CellName == "ShoCodeMatch")
            {
                ShowShoRefDialog(args.Point.Y, args.CellName);
            }
            else if (args.CellName == "TaxClassCodeMain" || args.CellName == "TaxClassCodeMatch")
            {
                ShowTaxClassRefDialog(args.Point.Y, args.CellName);
            }
            else if (args.CellName == "BuCodeMain" || args.CellName == "BuCodeMatch")
            {
                ShowBuRefDialog(args.Point.Y, args.CellName);
            }
            else if (args.CellName == "RemCode" || args.CellName == "Summary")
            {
                ShowRemRefDialog();
            }
        }

        /// <summary>
        /// セルにフォーカスがあたった際のイベントをハンドラします
        /// </summary>
        /// <param name="args">ビューで開始されたイベントに関する情報を格納するオブジェクト</param>
        private void TableDenp_GotCellFocus(object sender, TORMETO.Controls.CellEventArgs args)
        {
            // Point.Y is used as the row index here, as in the other TableDenp handlers.
            BEDealReceivedJournal entity = GetDenpEntity(args.Point.Y);

            // マッチングの場合
            if (args.CellName == "MoneyTextMatch" && entity.MatchElements.KmkId != 0 && entity.MainElements.Money != 0 && entity.MatchElements.Money == 0)
            {
                ViewDocument.InputSlipDataList[args.Point.Y].AdjustCrMoneyForMatchMoney(Controller.DataSource.CreateMasterContainer());
                TableDenp.SetCellValue(args.Point.Y, args.CellName, ViewDocument.InputSlipDataList[args.Point.Y].MatchElements.Money.ToString());
                ReflectTaxMoney(entity.MatchElements.TaxMoney, entity.MatchElements.Money, Controller.JournalMasters.GetTaxClass(entity.MatchElements.TaxClassId), entity.MatchElements.TaxCalcMode, DrCrMode.Cr, args.Point.Y);
                ControlCellsEnabled(args.Point.Y);
                return;
            }

            // On focus, the tax class code cell is overwritten with the code of the stored
            // TaxClassId. An id with no tax class leaves the cell unchanged.
            if (args.CellName == "TaxClassCodeMain")
            {
                int taxClassId = entity.MainElements.TaxClassId;
                var taxClassEntity = Controller.JournalMasters.GetTaxClass(taxClassId);
                if (taxClassEntity != null)
                {
                    // m_IsInitializing is true only while SetCellValue runs, so code that reads
                    // the flag during this write sees it as initialization and not as user input.
                    m_IsInitializing = true;
                    TableDenp.SetCellValue(args.Point.Y, args.CellName, taxClassEntity.Code);
                    m_IsInitializing = false;
                }
            }
            else if (args.CellName == "TaxClassCodeMatch")
            {
                int taxClassId = entity.MatchElements.TaxClassId;
                var taxClassEntity = Controller.JournalMasters.GetTaxClass(taxClassId);
                if (taxClassEntity != null)
                {
                    m_IsInitializing = true;
                    TableDenp.SetCellValue(args.Point.Y, args.CellName, taxClassEntity.Code);
                    m_IsInitializing = false;
                }
            }
        }

        /// <summary>
        /// 指定のセルに入力ロジック運営中のイベント
        /// </summary>
        /// <param name="args">入力要求イベントの内容</param>
        private void TableDenp_EnterInputRow(object sender, TORMETO.Controls.InputRowEventArgs args)
        {
            // 管理の未設定チェック
            if (Controller.DataSource.MgrId == 0)
            {
                // Without a Mgr (MgrId 0) the row cannot be entered. A warning names the Mgr
                // master, and focus moves to CodeSetMgr with its code text selected so it can be
                // set at once.
                args.Cancel = true;
                TormetoMessageBox.ShowExclamation(this, JournalCommonMessage.Exclamation.GetNotSettingItemMessage(BEMgr.MasterName), Controller.ClientInfo.Caption);
                CodeSetMgr.Select();
                CodeSetMgr.Focus();
                CodeSetMgr.SelectAllCodeText();
            }
            else
            {
                // In modify mode, ControlCellsEnabled decides per row which cells can be edited.
                if (IsTableStatusModify() == true) // 修正モード
                {
                    ControlCellsEnabled(args.RowIndex);
                }
                else // 修正モード以外
                {
                    // 明細表全体のセルの入力制御停止
                    foreach (TORMETO.Controls.TormetoColumn sColumn in TableDenp.BodyColumns)
                    {
                        // Outside modify mode every body cell of every column is disabled. This
                        // handler does not re-enable them; that happens only through
                        // ControlCellsEnabled on a later entry in modify mode.
                        foreach (TORMETO.Controls.TormetoCell sTmpCell in sColumn.Cells)
                        {
                            sTmpCell.Enabled = false; // 明細セルの入力制御を停止する
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 表の最終行で次へ進むキーが押された場合は行の移動を取り消します
        /// </summary>
        private void TableDenp_LeaveInputRow(object sender, TORMETO.Controls.InputRowEventArgs args)
        {
            // A forward move is Tab or Return whose modifiers are not exactly Shift, or Right with
            // any modifiers. Shift+Tab is therefore backward, but Ctrl+Shift+Tab still counts as
            // forward, because its modifiers differ from Shift alone.
            if ((((args.KeyData & Keys.KeyCode) == Keys.Tab || (args.KeyData & Keys.KeyCode) == Keys.Return) && (args.KeyData & Keys.Modifiers) != Keys.Shift)
                || (args.KeyData & Keys.KeyCode) == Keys.Right)
            {
                if (TableDenp.InputName == "Summary" || TableDenp.InputName == "Number2")
                {
                    // Row index 998 is treated as the final row. A forward key from its Summary or
                    // Number2 cell cancels the move, and other rows and cells move normally.
                    if (args.RowIndex == 998)
                    {
                        args.Cancel = true;
                        return;
                    }
                }
            }
        }

        #endregion
    }
}
