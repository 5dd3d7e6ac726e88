/*
 * Supplies display values and checks edits for three grids of the allocation screen: a read-only
 * view of the allocation source entry, an allocation table whose cells ignore the row index, and a
 * detail table whose rows come from m_DataList. The DemandCellData handlers build a cell's value
 * on request by reading ids, amounts and modes from Controller and resolving ids to codes or names
 * through Controller.JournalMasters. Table_ValidatingCell works out whether the text changed, may
 * take the on-line label value for an empty cell, runs a per-cell validator or setter, and sets
 * Cancel and MoveForCancel on the event. It leaves the next focus target in m_NextCellName or in
 * the Up/Down flags and keeps the cause in m_ValidatingCause. Table_ValidatedCell recalculates the
 * balance once a Money or TaxMoney cell is committed, and two command-update handlers set a menu
 * check mark and an enabled state from the controller.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using TORMETO.BaseFramework;
using TORMETO.UITools;
using TORMETO.Controls;
using TORMETO.Services;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.UIParts;

using AccCommonTableDefineString = TORMETO.Acc.ClCommon.AccCommonTableDefine.StringDefine;
using TORMETO.EBTool.UI.Models;
using TORMETO.ClientTemplates;
using TORMETO.Acc.ClTools;
using TORMETO.EDocIntegration.Models;
using TORMETO.Acc.BusinessEntity.Journal;

#endregion

namespace TORMETO.Acc.Client.Journal.A280
{
    /// <summary>
    /// A280 証憑付き振替伝票 のメイン画面クラスです。
    /// </summary>
    public partial class MainForm : JournalCommonClientBase
    {
        #region イベント

        #region コマンド更新イベント

        /// <summary>
        /// 確定時更新[TRUE:確定 FALSE:未確定]
        /// </summary>
        /// <param name="item">メニュー項目</param>
        private void UpdateUpdateByConfirming(TormetoCommandItem item)
        {
            // A null controller leaves the item unchecked instead of throwing, so the command can
            // be refreshed while no controller is set.
            item.Checked = Controller != null && Controller.IsUpdateByConfirming;
        }

        /// <summary>
        /// 振替元表示メニュー 更新
        /// </summary>
        /// <param name="item">メニュー項目</param>
        private void UpdateShowMaster(TormetoCommandItem item)
        {
            // 振替元の入力比率が設定されている場合
            if (Controller != null &&
                Controller.SelectedEntity != null &&
                Controller.SelectedEntity.InputAllocationList.Count > 0 &&
                !Controller.IsNullOrEmptySelectedKey() &&
                Controller.SlipState != SlipState.CanOpenBackgroundSlip &&
                Controller.SlipState != SlipState.Default)
            {
                // Showing the source entry requires allocation ratios, a selected key, and a slip
                // state other than Default or CanOpenBackgroundSlip.
                item.Enabled = true;
            }
            // 表示不可
            else
            {
                // Any failed condition disables the item, and the && chain stops at the first
                // null, so a missing controller or entity never reaches the later checks.
                item.Enabled = false;
            }
        }
        #endregion

        #region セル変換

        /// <summary>
        /// 行番号を設定する
        /// </summary>
        public void SetDataLineNumber()
        {
            // This throws if the selected key is not in DisplayEntityDictionary.
            Controller.SetDataLineNumber(DisplayEntityDictionary[Controller.SelectedAllocationKmkUniqueKey]);
        }

        /// <summary>
        /// QuickView Click
        /// </summary>
        private void ViewAllocationSource_ClickCell(object sender, TORMETO.Controls.CellEventArgs args)
        {
            // 証憑アイコンが入力可能な場合のみポップアップを表示する
            if ((args.CellName == "EDocIcon") && Controller.EDocUploadDataArea.Enabled)
            {
                // The evidence popup is not offered while a slip is being approved, even when the
                // icon cell is enabled.
                if (Controller.State != JournalClientState.Approving)
                {
                    // The popup is anchored to the lower-left corner of the clicked icon cell.
                    var rect = ViewAllocationSource.GetCellRectangle(this, ((TORMETO.Controls.ViewRectEventArgs)args).Point.Y, "EDocIcon");
                    // Only the row is taken from the click point; the column is fixed to the
                    // EDocIcon cell when the rectangle is computed.
                    Controller.ShowEDocPopUp(new Point(rect.Left, rect.Bottom));
                }
            }
        }

        /// <summary>
        /// Fills each cell of the allocation source view from the controller; ids are turned into
        /// codes or names through JournalMasters, and every lookup that returns null leaves an
        /// empty string. Example: DrKmkCode takes the Kmk id from GetAllocationSourceKmkId for the
        /// side GetDrCrMode gives for that name, and shows that Kmk record's Code.
        /// </summary>
        private void ViewAllocationSource_DemandCellData(object sender, TORMETO.Controls.DemandCellEventArgs args)
        {
            // Clearing first means any case that breaks without assigning, such as a zero amount,
            // a disabled Bu or an unmatched tax mode, ends up empty.
            args.NewValue = string.Empty;

            // Each Dr/Cr pair shares one case body, so the two cells differ only in what
            // GetDrCrMode returns for the cell name.
            switch (args.Name)
            {
                //＜借方＞＜貸方＞
                case "DrKmkCode":
                case "CrKmkCode":
                    {
                        var entity = Controller.JournalMasters.GetKmk(
                            Controller.GetAllocationSourceKmkId(GetDrCrMode(args.Name)));

                        if (entity != null)
                        {
                            args.NewValue = entity.Code;
                        }
                        else
                        {
                            args.NewValue = string.Empty;
                        }
                    }
                    break;

                case "DrKmkText":
                case "CrKmkText":
                    {
                        var entity = Controller.JournalMasters.GetKmk(
                            Controller.GetAllocationSourceKmkId(GetDrCrMode(args.Name)));

                        if (entity != null)
                        {
                            args.NewValue = entity.Name;
                        }
                        else
                        {
                            args.NewValue = string.Empty;
                        }
                    }
                    break;

                //＜借方＞＜貸方＞
                case "DrHojoCode":
                case "CrHojoCode":
                    {
                        var entity = Controller.JournalMasters.GetHojo(
                            Controller.GetAllocationSourceHojoId(GetDrCrMode(args.Name)));

                        // The Hojo and Cyu code cells read the same master record and split it by
                        // HojoType, so each code appears in only one of the two columns. The name
                        // cell shows it in either case.
                        if (entity != null && entity.HojoType == HojoType.Hojo)
                        {
                            args.NewValue = entity.Code;
                        }
                        else
                        {
                            args.NewValue = string.Empty;
                        }
                    }
                    break;
                case "DrHojoText":
                case "CrHojoText":
                    {
                        var entity = Controller.JournalMasters.GetHojo(
                            Controller.GetAllocationSourceHojoId(GetDrCrMode(args.Name)));

                        if (entity != null)
                        {
                            args.NewValue = entity.Name;
                        }
                        else
                        {
                            args.NewValue = string.Empty;
                        }
                    }
                    break;

                //＜借方＞＜貸方＞
                case "DrCyuCode":
                case "CrCyuCode":
                    {
                        var entity = Controller.JournalMasters.GetHojo(
                            Controller.GetAllocationSourceHojoId(GetDrCrMode(args.Name)));

                        if (entity != null &&
                            entity.HojoType == HojoType.Cyu)
                        {
                            args.NewValue = entity.Code;
                        }
                        else
                        {
                            args.NewValue = string.Empty;
                        }
                    }
                    break;

                //＜借方＞＜貸方＞
                case "DrShoCode":
                case "CrShoCode":
                    {
                        // Sho ids are resolved with GetHojo, the same lookup used for Hojo and
                        // Cyu, but unlike the Hojo code cell no HojoType filter is applied.
                        var entity = Controller.JournalMasters.GetHojo(
                            Controller.GetAllocationSourceShoId(GetDrCrMode(args.Name)));

                        if (entity != null)
                        {
                            args.NewValue = entity.Code;
                        }
                        else
                        {
                            args.NewValue = string.Empty;
                        }
                    }
                    break;

                case "DrShoText":
                case "CrShoText":
                    {
                        var entity = Controller.JournalMasters.GetHojo(
                            Controller.GetAllocationSourceShoId(GetDrCrMode(args.Name)));

                        if (entity != null)
                        {
                            args.NewValue = entity.Name;
                        }
                        else
                        {
                            args.NewValue = string.Empty;
                        }
                    }
                    break;

                //＜借方＞＜貸方＞
                case "DrBuCode":
                case "CrBuCode":
                    {
                        // Business-unit cells stay blank when the source account does not use
                        // business units for this company.
                        if (!JournalCommonTools.GetBuEnabled(
                                Controller.JournalMasters.GetKmk(Controller.GetAllocationSourceKmkId(GetDrCrMode(args.Name))), Controller.Comp))
                        {
                            break;
                        }

                        // GetDrCrMode is called again for the same name, so the Bu id comes from
                        // the same side as the Kmk used in the enabled check.
                        var entity = Controller.JournalMasters.GetBu(Controller.GetAllocationSourceBuId(GetDrCrMode(args.Name)));

                        if (entity != null)
                        {
                            args.NewValue = entity.Code;
                        }
                        else
                        {
                            args.NewValue = string.Empty;
                        }
                    }
                    break;

                case "DrBuText":
                case "CrBuText":
                    // Same enabled check as the code cell, so a Bu code and its name are blanked
                    // together.
                    if (!JournalCommonTools.GetBuEnabled(
                            Controller.JournalMasters.GetKmk(Controller.GetAllocationSourceKmkId(GetDrCrMode(args.Name))), Controller.Comp))
                    {
                        break;
                    }
                    {
                        var entity = Controller.JournalMasters.GetBu(Controller.GetAllocationSourceBuId(GetDrCrMode(args.Name)));

                        if (entity != null)
                        {
                            args.NewValue = entity.Name;
                        }
                        else
                        {
                            args.NewValue = string.Empty;
                        }
                    }
                    break;

                //＜借方＞＜貸方＞
                case "DrTaxClassName":
                case "CrTaxClassName":
                    {
                        var entity = Controller.JournalMasters.GetTaxClass(Controller.GetAllocationSourceTaxClassId(GetDrCrMode(args.Name)));

                        if (entity != null)
                        {
                            args.NewValue = entity.Name;
                        }
                        else
                        {
                            args.NewValue = string.Empty;
                        }
                    }
                    break;

                case "DrMoney":
                case "CrMoney":
                    {
                        // Only exactly 0 is suppressed; a negative amount is shown as it is.
                        decimal decMoney = Controller.GetAllocationSourceMoney(GetDrCrMode(args.Name));

                        // A zero amount leaves the cell empty rather than showing 0. This applies
                        // to every money and ratio cell filled here.
                        if (decMoney != 0)
                        {
                            args.NewValue = decMoney;
                        }
                    }
                    break;

                case "DrTaxMoney":
                case "CrTaxMoney":
                    {
                        // A nonzero tax amount for this side also turns on the mark in the same
                        // side's TaxCalcMode cell.
                        decimal decMoney = Controller.GetAllocationSourceTaxMoney(GetDrCrMode(args.Name));

                        if (decMoney != 0)
                        {
                            args.NewValue = decMoney;
                        }
                    }
                    break;

                case "DrTaxCalcMode":
                case "CrTaxCalcMode":
                    {
                        // The tax calculation mark is shown only when there is a tax amount. "("
                        // marks Enclosure and ">" marks Separate, and any other mode stays blank.
                        if (Controller.GetAllocationSourceTaxMoney(GetDrCrMode(args.Name)) != 0)
                        {
                            // The amount check and the mode lookup use the same side, so a Dr tax
                            // amount never decides the Cr mark.
                            TaxCalcMode drCalc = Controller.GetAllocationSourceTaxCalcMode(GetDrCrMode(args.Name));

                            switch (drCalc)
                            {
                                case TaxCalcMode.Enclosure:
                                    args.NewValue = "(";
                                    break;
                                case TaxCalcMode.Separate:
                                    args.NewValue = ">";
                                    break;
                            }
                        }
                    }
                    break;

                case "RemText":
                    // This view reads GetJournalSummary, whereas the RemText cell of
                    // TableAllocation reads GetAllocationSourceSummary.
                    args.NewValue = Controller.GetJournalSummary();
                    break;
                // Label id 0 gives (int)(0 - 1) = -1 here, the same value the detail table sets
                // explicitly when a row has no label.
                case "Label":
                    // Label IDs start at 1 while the image index starts at 0, hence the
                    // subtraction of one. Example: label ID 3 shows image 2.
                    args.NewValue = (int)(Controller.GetAllocationSourceLabelId() - 1);
                    break;
                case "InTranName":
                    // The journal-level in-transfer type is mapped to an image index through
                    // JournalCommonTools, so the cell gets an index rather than text.
                    args.NewValue = JournalCommonTools.GetInTranImageIndex(Controller.GetAllocationSourceJournalInTranType());
                    break;
                case "EDocIcon":
                    // The icon switches to the linked stamp as soon as at least one evidence
                    // document is attached.
                    args.NewValue = (Controller.EDocIntegrator.Items.Count > 0) ? m_EDocLinkStampIndex : m_EDocNoLinkStampIndex;
                    break;
                default:
                    // Unknown cell names get an empty string, the same value set on entry.
                    args.NewValue = "";
                    break;
            }
        }

        /// <summary>
        /// Fills the allocation table with the source entry's values using the getters called
        /// without a side argument; args.RowIndex is not read, so every row would show the same
        /// values. The tax mark follows the same rule as the source view: nothing unless the tax
        /// amount is nonzero, then ( for Enclosure and &gt; for Separate.
        /// </summary>
        private void TableAllocation_DemandCellData(object sender, TORMETO.Controls.DemandCellEventArgs args)
        {
            // Cleared first, as in the source view, so a zero amount or a missing mark leaves the
            // cell empty.
            args.NewValue = string.Empty;

            switch (args.Name)
            {
                case "Money":
                    {
                        decimal decMoney = Controller.GetAllocationSourceMoney();

                        if (decMoney != 0)
                        {
                            args.NewValue = decMoney;
                        }
                    }
                    break;

                case "TaxMoney":
                    {
                        decimal decMoney = Controller.GetAllocationSourceTaxMoney();

                        if (decMoney != 0)
                        {
                            args.NewValue = decMoney;
                        }
                    }
                    break;

                case "TaxCalcMode":
                    {
                        if (Controller.GetAllocationSourceTaxMoney() != 0)
                        {
                            var taxCalcMode = Controller.GetAllocationSourceTaxCalcMode();

                            switch (taxCalcMode)
                            {
                                case TaxCalcMode.Enclosure:
                                    args.NewValue = "(";
                                    break;
                                case TaxCalcMode.Separate:
                                    args.NewValue = ">";
                                    break;
                            }
                        }
                    }
                    break;

                case "RemText":
                    args.NewValue = Controller.GetAllocationSourceSummary();
                    break;

                case "InTranName":
                    // Here InTranName is text from GetTempKmkInTranText, while the source view and
                    // the detail table put an image index in cells of the same name.
                    args.NewValue = GetTempKmkInTranText(Controller.GetAllocationSourceInTranType());
                    break;

                default:
                    args.NewValue = "";
                    break;
            }
        }

        /// <summary>
        /// TormetoTable Demand
        /// </summary>
        private void Table_DemandCellData(object sender, TORMETO.Controls.DemandCellEventArgs args)
        {
            // With no detail data there is nothing to index; returning here leaves NewValue
            // untouched rather than cleared.
            if (m_DataList == null || m_DataList.Count == 0)
            {
                return;
            }

            // Unlike the other two DemandCellData handlers, NewValue is not cleared on entry, so a
            // case that assigns nothing (a zero ratio or amount, a journal number of 0 outside
            // auto-number mode, a skipped Bu cell, a source entry without tax) leaves whatever
            // value the event brought in.
            string argName = args.Name;
            int rowIndex = args.RowIndex;

            // 挿入行位置よりも下はrowIndex+1を実際の参照位置とする
            if (TableAllocationDestination.InsertRowIndex >= 0 && rowIndex >= TableAllocationDestination.InsertRowIndex)
            {
                // Example: with InsertRowIndex 2, display rows 0 and 1 read m_DataList[0] and [1],
                // and display row 2 reads m_DataList[3]; a negative InsertRowIndex leaves every
                // index unchanged.
                rowIndex++;
            }
            switch (argName)
            {
                case "MgrCode":
                    {
                        // The Mgr id is read straight from the list entry, while the Kmk, Hojo,
                        // Sho, Bu and money cells below go through row getters such as GetKmkId,
                        // all given the shifted index.
                        var entity = Controller.JournalMasters.GetMgr(m_DataList[rowIndex].MgrId);

                        if (entity != null)
                        {
                            args.NewValue = entity.Code;
                        }
                        else
                        {
                            args.NewValue = string.Empty;
                        }
                    }
                    break;

                case "MgrName":
                    {
                        var entity = Controller.JournalMasters.GetMgr(m_DataList[rowIndex].MgrId);

                        if (entity != null)
                        {
                            args.NewValue = entity.Name;
                        }
                        else
                        {
                            args.NewValue = string.Empty;
                        }
                    }
                    break;

                case "JournalNum":
                    // Under manual numbering the cell is blank. Otherwise, a number of 0 shows the
                    // label "自動" only in auto-number mode, and the cell type is switched so that
                    // the text can be displayed.
                    if (Controller.Comp.JournalNumberMode != JournalNumberMode.Manual)
                    {
                        var intNumber = m_DataList[rowIndex].JournalNumber;

                        if (intNumber != 0)
                        {
                            // Example: outside manual numbering, a row numbered 15 switches the
                            // cell to a number type and shows 15; a row numbered 0 with
                            // AutoNumberMode off gets no value assigned.
                            SetJournalNumberCellType(CellType.Number);
                            args.NewValue = intNumber;
                        }
                        else
                        {
                            if (Controller.AutoNumberMode)
                            {
                                SetJournalNumberCellType(CellType.Label);
                                args.NewValue = "自動";
                            }
                        }
                    }
                    else
                    {
                        // Manual numbering always empties the cell, whatever number the row holds.
                        args.NewValue = string.Empty;
                    }
                    break;

                case "RatioBu":
                    {
                        // Example: a BuRatio of 30 is shown as 30 and a BuRatio of 0 assigns
                        // nothing; the Kmk ratio cell behaves the same, and the bracket cells are
                        // set to empty text when KmkRatio is 0.
                        var decBuRatio = m_DataList[rowIndex].BuRatio;

                        if (decBuRatio != 0)
                        {
                            args.NewValue = decBuRatio;
                        }
                    }
                    break;

                case "RatioKmk":
                    {
                        var decKmkRatio = m_DataList[rowIndex].KmkRatio;

                        if (decKmkRatio != 0)
                        {
                            args.NewValue = decKmkRatio;
                        }
                    }
                    break;

                case "BracketRight":
                    {
                        var decKmkRatio = m_DataList[rowIndex].KmkRatio;
                        // The bracket characters around the account ratio appear only when a ratio
                        // is set.
                        args.NewValue = (decKmkRatio == 0) ? string.Empty : AccCommonTableDefineString.GetStringBracket(MoneyColumnBracket.MoneyColumnRatio, false);
                    }
                    break;

                case "BracketLeft":
                    {
                        var decKmkRatio = m_DataList[rowIndex].KmkRatio;
                        // BracketLeft passes true and BracketRight passes false to
                        // GetStringBracket, both with the ratio column style.
                        args.NewValue = (decKmkRatio == 0) ? string.Empty : AccCommonTableDefineString.GetStringBracket(MoneyColumnBracket.MoneyColumnRatio, true);
                    }
                    break;

                case "KmkCode":
                    {
                        var entity = Controller.JournalMasters.GetKmk(GetKmkId(rowIndex));
                        args.NewValue = (entity != null) ? entity.Code : string.Empty;
                    }
                    break;

                case "KmkText":
                    {
                        var entity = Controller.JournalMasters.GetKmk(GetKmkId(rowIndex));
                        args.NewValue = (entity != null) ? entity.Name : string.Empty;
                    }
                    break;

                case "HojoCode":
                    {
                        var entity = Controller.JournalMasters.GetHojo(GetHojoId(rowIndex));
                        // Hojo and Cyu code cells split one GetHojoId record by HojoType, as in
                        // the source view, while HojoText shows the name for either type.
                        args.NewValue = (entity != null && entity.HojoType == HojoType.Hojo) ? entity.Code : string.Empty;
                    }
                    break;

                case "HojoText":
                    {
                        var entity = Controller.JournalMasters.GetHojo(GetHojoId(rowIndex));
                        args.NewValue = (entity != null) ? entity.Name : string.Empty;
                    }
                    break;

                case "CyuCode":
                    {
                        var entity = Controller.JournalMasters.GetHojo(GetHojoId(rowIndex));
                        args.NewValue = (entity != null && entity.HojoType == HojoType.Cyu) ? entity.Code : string.Empty;
                    }
                    break;

                case "ShoCode":
                    {
                        var entity = Controller.JournalMasters.GetHojo(GetShoId(rowIndex));
                        args.NewValue = (entity != null) ? entity.Code : string.Empty;
                    }
                    break;

                case "ShoText":
                    {
                        var entity = Controller.JournalMasters.GetHojo(GetShoId(rowIndex));
                        args.NewValue = (entity != null) ? entity.Name : string.Empty;
                    }
                    break;

                case "MainBuCode":
                case "MatchBuCode":
                    {
                        // Both unit cells are blank when business units are not managed. The
                        // matching unit is also blank when it is disabled for the row, while the
                        // main unit always shows.
                        if (BuManageMode == BuManageMode.None ||
                            (!IsMainBu(argName) && !IsMatchBuEnabled(rowIndex)))
                        {
                            break;
                        }

                        // IsMainBu(argName) chooses whether GetBuId returns the row's main Bu id
                        // or its matching Bu id.
                        var entity = Controller.JournalMasters.GetBu(GetBuId(rowIndex, IsMainBu(argName)));
                        args.NewValue = (entity != null) ? entity.Code : string.Empty;
                    }
                    break;

                case "MainBuText":
                case "MatchBuText":
                    {
                        if (BuManageMode == BuManageMode.None ||
                            (!IsMainBu(argName) && !IsMatchBuEnabled(rowIndex)))
                        {
                            break;
                        }

                        var entity = Controller.JournalMasters.GetBu(GetBuId(rowIndex, IsMainBu(argName)));
                        args.NewValue = (entity != null) ? entity.Name : string.Empty;
                    }
                    break;

                case "Money":
                    {
                        // Amounts come from the GetMoney and GetTaxMoney row getters rather than
                        // from m_DataList fields directly.
                        decimal decMoney = GetMoney(rowIndex);

                        if (decMoney != 0)
                        {
                            args.NewValue = decMoney;
                        }
                    }
                    break;

                case "TaxMoney":
                    {
                        decimal decMoney = GetTaxMoney(rowIndex);

                        if (decMoney != 0)
                        {
                            args.NewValue = decMoney;
                        }
                    }
                    break;

                case "TaxCalcMode":
                    {
                        // Detail rows show the tax calculation mark only if the source entry
                        // itself carries tax and the row has a tax amount of its own.
                        if (Controller.GetAllocationSourceTaxMoney() == 0)
                        {
                            break;
                        }

                        if (GetTaxMoney(rowIndex) != 0)
                        {
                            // GetTaxCalcModeText takes no row, so every row that qualifies shows
                            // the same mark.
                            args.NewValue = GetTaxCalcModeText();
                        }
                    }
                    break;

                case "RemText":
                    // The stored summary is shown as it is, empty text included.
                    args.NewValue = m_DataList[rowIndex].Summary;
                    break;

                case "Label":
                    // This reads the adjusted rowIndex, so below an insert row the Label,
                    // InTranName and TempKmkInTranName cells take their values from the same
                    // list entry as the other cells of the same row.
                    if (m_DataList[rowIndex].LabelId == 0)
                    {
                        args.NewValue = -1;
                    }
                    else
                    {
                        // A LabelId of 0 means no label and maps to -1, so no image is shown.
                        // Other values are shifted to a 0-based index.
                        args.NewValue = m_DataList[rowIndex].LabelId - 1;
                    }
                    break;

                case "InTranName":
                    // In this table InTranName is an image index from the row's InTranType, and
                    // the text from GetTempKmkInTranText goes into TempKmkInTranName instead.
                    args.NewValue = JournalCommonTools.GetInTranImageIndex(m_DataList[rowIndex].InTranType);
                    break;

                case "TempKmkInTranName":
                    // The temporary-account transfer text is shown only when business units are
                    // managed and a temporary-account mode is in use.
                    if (Controller.Comp.BuManageMode == BuManageMode.None ||
                        Controller.AllocationTempKmkUseMode == AllocationTempKmkUseMode.None)
                    {
                        args.NewValue = string.Empty;
                    }
                    else
                    {
                        args.NewValue = GetTempKmkInTranText(m_DataList[rowIndex].TempKmkInTranType);
                    }
                    break;

                default:
                    args.NewValue = "";
                    break;
            }
        }

        /// <summary>
        /// TormetoTable ValidationHandler
        /// </summary>
        private void Table_ValidatingCell(object sender, TORMETO.Controls.CancelCellEventArgs args)
        {
            // Focus state from any earlier validation is reset first, so a cancelled or non-move
            // validation leaves no stale next cell or Up/Down flag.
            m_NextCellName = string.Empty;
            m_IsUpKeyByFocusChanged = false;
            m_IsDownKeyByFocusChanged = false;

            // Example: Shift+Tab splits into modifier Shift and key Tab, a backward move;
            // Ctrl+Shift+Tab gives modifier Control|Shift, which is not equal to Shift, so it is
            // handled as a forward move.
            Keys originalKey = args.KeyData & Keys.KeyCode;
            Keys modifierKey = args.KeyData & Keys.Modifiers;
            // Values are compared as text, so 1000 and 1000.0 count as a change even though the
            // amounts match; the Money case below parses both to handle that.
            string newText = args.NewValue == null ? string.Empty : args.NewValue.ToString();
            string curText = args.CurValue == null ? string.Empty : args.CurValue.ToString();

            bool isValueChanged = false;
            // The three clauses count a change only when the values differ after null has been
            // turned into an empty string, so null and empty count as equal.
            if ((!string.IsNullOrEmpty(newText) && string.IsNullOrEmpty(curText)) ||
                (string.IsNullOrEmpty(newText) && !string.IsNullOrEmpty(curText)) ||
                (!string.IsNullOrEmpty(newText) && !string.IsNullOrEmpty(curText) && !newText.Equals(curText)))
            {
                isValueChanged = true;
            }

            // 指定セルにMoveForCancelを設定
            bool isMoveForCancel = true;

            // (Tab or Enter) or →
            if ((modifierKey != Keys.Shift && (originalKey == Keys.Tab || originalKey == Keys.Enter)) ||
                originalKey == Keys.Right)
            {
                isMoveForCancel = true;
            }
            else
            {
                // Shift + (Tab or Enter) or ← or ↑
                if ((modifierKey == Keys.Shift && (originalKey == Keys.Tab || originalKey == Keys.Enter)) ||
                    originalKey == Keys.Left || originalKey == Keys.Up)
                {
                    // Only these backward keys clear the flag; any other key, Down included, keeps
                    // the initial true and is treated as a forward move.
                    isMoveForCancel = false;
                }
            }

            m_ValidatingCause = args.Cause;

            bool isValid = true;   //検証結果
            string cellName = args.CellName;    //セル名
            // Point.Y is passed to the helpers as it is; no insert-row shift is applied in this
            // method, unlike in Table_DemandCellData.
            int intRowIndex = args.Point.Y;     //対象行

            // タブの場合、オンラインラベルの内容をセルに入れて、再判定しなければならない
            // かつ、前のセルへ移動しているときのみは行われない
            if (args.Cause == ValidatingCause.Move &&
                modifierKey != Keys.Shift)
            {
                // Only Tab, Enter and Right take the on-line label value; Down and other keys skip
                // it, even though they count as forward for isMoveForCancel.
                if (originalKey == Keys.Tab ||
                    originalKey == Keys.Enter ||
                    originalKey == Keys.Right)
                {
                    // When the cell is left empty moving forward, the value shown in the on-line
                    // label is taken as the entry and validated, except in the summary cell, where
                    // an empty entry has to stay empty.
                    if (string.IsNullOrEmpty(newText) && cellName != "RemText")
                    {
                        // The three clauses below apply the same null-equals-empty comparison as
                        // at the top, now between the label value and the current value.
                        var onLineValue = GetOnLineValue(intRowIndex, cellName);

                        if ((!string.IsNullOrEmpty(onLineValue) && string.IsNullOrEmpty(curText)) ||
                            (string.IsNullOrEmpty(onLineValue) && !string.IsNullOrEmpty(curText)) ||
                            (!string.IsNullOrEmpty(onLineValue) && !string.IsNullOrEmpty(curText) && !onLineValue.Equals(curText)))
                        {
                            isValueChanged = true;
                            // Example: an empty KmkCode cell whose label shows 101 and whose
                            // current value is empty is handled as if 101 had been typed.
                            newText = onLineValue;
                        }
                        // 自動入力された内容が同じ場合、移動しない
                        else
                        {
                            // If the label value equals the current value, the move is cancelled
                            // but MoveForCancel is set, so focus still advances without validating
                            // anything again.
                            args.Cancel = true;
                            args.MoveForCancel = true;
                        }
                    }
                }
            }

            // When the cancel above fired with an empty current value, isValueChanged is still
            // false and this branch runs with empty newText, so for a forward move the empty-cell
            // checks below still run and a failure resets MoveForCancel to false.
            if (!isValueChanged)
            {
                // 未入力のまま次のセルへ移動する場合は再検証する
                if (string.IsNullOrEmpty(newText) && args.Cause == ValidatingCause.Move && isMoveForCancel)
                {
                    // 客先
                    if (cellName == "MgrCode")
                    {
                        // Only the Mgr, Bu, Hojo, Cyu and Sho cells are rechecked when left empty;
                        // KmkCode, JournalNum, ratios and amounts are not.
                        isValid = ValidateMgr(intRowIndex, newText);
                    }
                    // 事業
                    else if (cellName == "MainBuCode" ||
                             cellName == "MatchBuCode")
                    {
                        // ValidateBu gets the cell name, the only argument that differs between
                        // the main and matching Bu cells.
                        isValid = ValidateBu(intRowIndex, cellName, newText);
                    }
                    // ＜マスタ情報＞科目補助
                    else if (cellName == "HojoCode")
                    {
                        isValid = ValidateHojo(intRowIndex, newText);
                    }
                    // ＜マスタ情報＞科目補助_部門
                    else if (cellName == "CyuCode")
                    {
                        isValid = ValidateCyu(intRowIndex, newText);
                    }
                    // ＜マスタ情報＞科目補助_諸口
                    else if (cellName == "ShoCode")
                    {
                        isValid = ValidateSho(intRowIndex, newText);
                    }
                }

                // 客先に紐づく事業が1件のみの場合は事業を自動設定する
                if (!string.IsNullOrEmpty(newText) && cellName == "MgrCode" &&
                    Controller.Comp.BuManageMode != BuManageMode.None)
                {
                    // This runs on the unchanged-value path, so passing through a filled Mgr cell
                    // again can still fill a missing main Bu.
                    int mgrId = GetMgrId(intRowIndex);
                    int mainBuId = GetBuId(intRowIndex, true);
                    List<BEBu> buList = Controller.BuList.FindAll(target => target.MgrId == mgrId);

                    // The business unit is filled in only when none is set yet and exactly one
                    // unit belongs to the entered customer. With zero or several candidates
                    // nothing is changed.
                    if (mainBuId == 0 && buList.Count == 1)
                    {
                        SetMasterMainBu(intRowIndex, buList[0], true);
                    }
                }

                // 科目補助・諸口が1件のみの場合は自動設定する
                if (!string.IsNullOrEmpty(newText) && (cellName == "KmkCode" || cellName == "CyuCode"))
                {
                    // Also on the unchanged-value path, so a Hojo or Sho can be filled on a pass
                    // through an already filled KmkCode or CyuCode cell.
                    var kmk = Controller.JournalMasters.GetKmk(GetKmkId(intRowIndex));

                    if (kmk != null)
                    {
                        var hojo = Controller.JournalMasters.GetHojo(GetHojoId(intRowIndex));

                        // Index 0 is taken on the assumption that a HojoCount or CyuCount of 1
                        // means GetHojoListByKmkId returns at least one entry. If those counts and
                        // the list disagree, this throws.
                        if (hojo == null && (kmk.HojoCount == 1 || kmk.CyuCount == 1))
                        {
                            hojo = Controller.JournalMasters.GetHojoListByKmkId(kmk.Id)[0];
                            SetMasterHojo(intRowIndex, hojo, false);
                        }
                        else if (hojo != null && hojo.ShoCount == 1 && GetShoId(intRowIndex) == 0)
                        {
                            // Because this is an else-if, a Hojo filled by the branch above does
                            // not get its Sho in the same pass; index 0 here likewise rests on
                            // ShoCount being 1.
                            var shoList = Controller.JournalMasters.GetShoListByCyuId(hojo.Id);
                            SetMasterSho(intRowIndex, shoList[0]);
                        }
                    }
                }
            }
            else
            {
                // 客先の場合
                if (cellName == "MgrCode")
                {
                    // On a real change each listed cell gets its validator or setter; a changed
                    // cell not listed here leaves isValid true and goes straight to the common
                    // steps below.
                    isValid = ValidateMgr(intRowIndex, newText);
                }
                // 科目・科目補助・貸借の事業(学内用)
                else if (cellName == "MainBuCode")
                {
                    isValid = ValidateBu(intRowIndex, cellName, newText);
                }
                // 伝票番号
                else if (args.CellName == "JournalNum" &&
                         Controller.InputJournalNumber)
                {
                    // When the controller does not allow number input, a changed journal number
                    // matches no branch and is accepted without a check.
                    isValid = ValidateJournalNumber(intRowIndex, newText);
                }
                // 配分比率_事業
                else if (args.CellName == "RatioBu")
                {
                    // decimal.TryParse uses the current culture, so the accepted decimal separator
                    // follows the user's settings. Example: with a dot separator, 12.5 stores 12.5
                    // and an empty cell stores 0.
                    decimal decBuRatio = 0;
                    // An empty ratio is stored as 0, which clears it. Text that will not parse
                    // throws rather than being ignored.
                    if (!string.IsNullOrEmpty(newText) && !decimal.TryParse(newText, out decBuRatio))
                    {
                        // The throw leaves the method at once, so neither the focus setup nor
                        // ControlCellsEnabled runs for this edit.
                        throw new TormetoException("セルに設定された比率(事業)が不正です。");
                    }

                    // A ratio that parses never makes isValid false here; anything further is left
                    // to SetBuRatio.
                    SetBuRatio(intRowIndex, decBuRatio, true, false);
                }
                // 配分比率_科目
                else if (args.CellName == "RatioKmk")
                {
                    decimal decKmkRatio = 0;
                    if (!string.IsNullOrEmpty(newText) && !decimal.TryParse(newText, out decKmkRatio))
                    {
                        throw new TormetoException("セルに設定された比率(科目)が不正です。");
                    }

                    SetKmkRatio(intRowIndex, decKmkRatio);
                }
                // ＜マスタ情報＞科目
                else if (cellName == "KmkCode")
                {
                    isValid = ValidateKmk(intRowIndex, newText);
                }
                // ＜マスタ情報＞科目補助・科目補助_部門
                else if (cellName == "HojoCode")
                {
                    isValid = ValidateHojo(intRowIndex, newText);
                }
                // ＜マスタ情報＞科目補助_部門
                else if (cellName == "CyuCode")
                {
                    isValid = ValidateCyu(intRowIndex, newText);
                }
                // ＜マスタ情報＞科目補助_諸口
                else if (cellName == "ShoCode")
                {
                    isValid = ValidateSho(intRowIndex, newText);
                }
                // 科目・科目補助・貸借の事業(学外用)
                else if (cellName == "MatchBuCode")
                {
                    isValid = ValidateBu(intRowIndex, cellName, newText);
                }
                // ＜詳細情報＞摘要
                else if (cellName == "RemText")
                {
                    // The summary is stored without a check, so isValid stays true.
                    SetMasterRem(intRowIndex, newText);
                }
                // ＜詳細情報＞金額
                else if (cellName == "Money")
                {
                    decimal decOldMoney = 0;
                    decimal decNewMoney = 0;
                    // The old value is parsed as well so that re-entering the same amount does not
                    // recalculate. Entering 0 over 0 only clears the cell so that no zero is
                    // shown.
                    if (!string.IsNullOrEmpty(curText) && !decimal.TryParse(curText, out decOldMoney))
                    {
                        // Both texts are parsed before comparing, and a bad current text throws
                        // just like a bad new text.
                        throw new TormetoException("セルに設定された金額が不正です。");
                    }

                    if (!string.IsNullOrEmpty(newText) && !decimal.TryParse(newText, out decNewMoney))
                    {
                        throw new TormetoException("セルに設定された金額が不正です。");
                    }

                    // 金額が変更された場合のみ処理をする 
                    if (decNewMoney != decOldMoney)
                    {
                        // Example: changing 1000 to 1200 stores 1200 and recalculates the balance,
                        // while 1000.0 typed over 1000 is a text change with no amount change, so
                        // nothing is stored.
                        SetMoney(intRowIndex, decNewMoney);

                        // 残額の再計算
                        CalcBalanceMoney();
                    }
                    else if (decNewMoney == 0)
                    {
                        SetCellValue(intRowIndex, "Money", string.Empty);
                    }
                }
                // ＜詳細情報＞　端数
                else if (cellName == "TaxMoney")
                {
                    // Unlike Money, any text change is stored and totalled even if it parses to
                    // the same amount, and an empty entry stores 0.
                    decimal decMoney = 0;

                    if (!string.IsNullOrEmpty(newText) && !decimal.TryParse(newText, out decMoney))
                    {
                        throw new TormetoException("セルに設定された金額が不正です。");
                    }

                    // 変更されていても、されていなくても一旦設定する
                    SetTaxMoney(intRowIndex, decMoney, false);

                    // 端数算出額の再計算
                    CalcTotalTaxMoney();
                }
            }

            //共通エラー処理
            if (!isValid)
            {
                // Example: an invalid code left with Tab has Cause Move and isMoveForCancel true,
                // so MoveForCancel is false and focus stays; the same error left with Shift+Tab
                // gives true and focus moves back.
                args.Cancel = true;
                // After an error, focus may still move away unless this was a forward cell move.
                // This lets the user leave an invalid cell by clicking or by moving backward.
                args.MoveForCancel = args.Cause != ValidatingCause.Move || !isMoveForCancel;
            }
            // エラーがない時、またはエラーでも移動する時のみフォーカス移動先を設定する
            if (isValid || args.MoveForCancel)
            {
                // 指定行にフォーカス移動(セル移動の時のみセットする)
                if (args.Cause == ValidatingCause.Move)
                {
                    // 上下キーの場合は摘要の入力内容によって改行するため、ここでは何もしない
                    if (originalKey == Keys.Up || originalKey == Keys.Down)
                    {
                        m_NextCellName = string.Empty;
                        // With Up or Down the next cell name stays empty and only one direction
                        // flag is set.
                        m_IsUpKeyByFocusChanged = (originalKey == Keys.Up);
                        m_IsDownKeyByFocusChanged = (originalKey == Keys.Down);
                    }
                    else
                    {
                        // The direction flag derived from the key is passed on, so
                        // GetNextFocusCellName is told whether the move goes forward or backward.
                        m_NextCellName = GetNextFocusCellName(intRowIndex, cellName, isMoveForCancel);
                    }
                }
            }

            // Cell enabling runs on every validation, valid or not, because an entered code can
            // change which related cells accept input.
            ControlCellsEnabled(intRowIndex);
        }

        /// <summary>
        /// Handles edits in the allocation table, where only a changed RemText is acted on, through
        /// SetAllocationSummary; m_NextCellName is empty on every path, so this handler never sets
        /// a focus target, and Cancel is never set.
        /// </summary>
        private void TableAllocation_ValidatingCell(object sender, TORMETO.Controls.CancelCellEventArgs args)
        {
            m_NextCellName = string.Empty;

            string newText = args.NewValue == null ? string.Empty : args.NewValue.ToString();
            string curText = args.CurValue == null ? string.Empty : args.CurValue.ToString();

            bool isValueChanged = false;
            if ((!string.IsNullOrEmpty(newText) && string.IsNullOrEmpty(curText)) ||
                (string.IsNullOrEmpty(newText) && !string.IsNullOrEmpty(curText)) ||
                (!string.IsNullOrEmpty(newText) && !string.IsNullOrEmpty(curText) && !newText.Equals(curText)))
            {
                isValueChanged = true;
            }

            m_ValidatingCause = args.Cause;

            string cellName = args.CellName;    //セル名

            if (isValueChanged)
            {
                // 摘要の場合
                if (cellName == "RemText")
                {
                    // Only a text change reaches SetAllocationSummary; tabbing through an
                    // unchanged summary does nothing.
                    SetAllocationSummary(newText, false);
                }
            }

            // セル移動の時はフォーカス移動先を設定しない
            if (args.Cause == ValidatingCause.Move)
            {
                m_NextCellName = string.Empty;
            }
        }

        /// <summary>
        /// TormetoTable CellValidatedHandler
        /// </summary>
        private void Table_ValidatedCell(object sender, TORMETO.Controls.CellEventArgs args)
        {
            // 合計金額
            if (args.CellName == "Money" || args.CellName == "TaxMoney")
            {
                // If Table_ValidatingCell handled the same edit, a Money change has already run
                // CalcBalanceMoney once there, while a TaxMoney change only ran CalcTotalTaxMoney,
                // so this is where its balance is redone.
                CalcBalanceMoney();
            }
        }
        #endregion
        #endregion
    }
}
