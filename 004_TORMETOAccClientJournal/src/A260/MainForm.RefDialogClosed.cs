/*
 * Handles the close of each reference dialog on the journal entry grid, plus first focus, tax
 * class and Rem list filtering, and a save passthrough. On close, each handler calls its base,
 * then reads the grid's current cell name and row. A non-OK result or a null selection ends the
 * handler early. Otherwise the chosen master record is written into that row of m_BEInputSlip
 * through the SetMaster* helpers, cell enablement is recomputed with ControlCellsEnabled, and
 * focus moves to the next cell. The RefDialogEx and tax class handlers can pre-fill an empty Bu
 * cell and skip past it, and the auto dialog handler fills a whole row from a one-line template.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts.CalculateInfo;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.BaseFramework;
using TORMETO.Controls;

namespace TORMETO.Acc.Client.Journal.A260
{
    /// <summary>
    /// 仕訳部品
    /// </summary>
    public partial class MainForm : JournalCommonClientBase
    {
        /// <summary>
        /// フォーカスをセットする
        /// </summary>
        public override void FocusFirst()
        {
            // A FixMgrId of zero sends the first focus to the MgrCode cell of row 0; any other
            // value skips that cell and starts at Date.
            if (FixMgrId == 0)
            {
                SetCellFocus(0, "MgrCode");
            }
            else
            {
                SetCellFocus(0, "Date");
            }
        }

        /// <summary>
        /// 全税区分チェックボックスにチェックが入った時に呼び出すメソッド
        /// </summary>
        /// <param name="isChecked"></param>
        protected override void OnTaxClassRefDlgShowAllTaxClassCheckedChanged(bool isChecked)
        {
            // The list is cleared first, so each toggle rebuilds it from scratch instead of
            // appending to the previous contents.
            RefDialogTax.Items.Clear();
            if (isChecked)
            {
                // Checked shows every tax class in Controller.TaxClassList that passes the company
                // filter, with no narrowing by the active row.
                RefDialogTax.Items.AddRange(ClCommon.ClTool.GetFilteredTaxClassList(Controller.TaxClassList, Controller.XComp.Comp));
            }
            else
            {
                // When unchecked, the list is narrowed by the tax class stored on the active row:
                // the Dr id only when the active cell is DrTaxClassCode, the Cr id for any other
                // cell name.
                BETaxClass calcTaxClass = null;
                if (TableInput.InputName == "DrTaxClassCode")
                {
                    calcTaxClass = Controller.JournalMasters.GetTaxClass(m_BEInputSlip.DataList[TableInput.InputRow].DrTaxClassId);
                }
                else
                {
                    calcTaxClass = Controller.JournalMasters.GetTaxClass(m_BEInputSlip.DataList[TableInput.InputRow].CrTaxClassId);
                }
                // If GetTaxClass yields null for the row's id, the list falls back to the same
                // company-filtered full list as the checked case.
                if (calcTaxClass != null)
                {
                    RefDialogTax.Items.AddRange(ClCommon.ClTool.GetFilteredTaxClassList(Controller.TaxClassList, calcTaxClass.Code, Controller.XComp.Comp));
                }
                else
                {
                    RefDialogTax.Items.AddRange(ClCommon.ClTool.GetFilteredTaxClassList(Controller.TaxClassList, Controller.XComp.Comp));
                }
            }
            // The dialog's entities are refreshed on both branches, after Items has been rebuilt.
            RefDialogTax.UpdateListEntities();
        }

        /// <summary>
        /// 全摘要チェックボックスにチェックが入った時に呼び出すメソッド
        /// </summary>
        /// <param name="isChecked"></param>
        protected override void OnRemRefDlgShowAllRemCheckedChanged(bool isChecked)
        {
            RefDialogRem.Items.Clear();
            // Checked shows Controller.RemList unfiltered; unchecked asks JournalMasters for the
            // Rems that fit the active row's data.
            if (isChecked)
            {
                RefDialogRem.Items.AddRange(Controller.RemList);
            }
            else
            {
                RefDialogRem.Items.AddRange(Controller.JournalMasters.GetFilteredRemList(m_BEInputSlip.DataList[TableInput.InputRow]));

            }
            RefDialogRem.UpdateListEntities();
        }
        #region 会社計算処理
        /// <summary>
        /// 所属集計単位ボタンを反映
        /// </summary>
        public override void UpdateBuGroup()
        {
            // Only when ApplicationConfig.AppId is "Ssc20" is the CalculateInfo text at index 0
            // refreshed; for any other app id the method does nothing.
            if (ApplicationConfig.AppId == "Ssc20")
            {
                // Find returns null when no Mgr matches the logged-on user's MgrId, and that null
                // is passed on to GetAttachedBuGroupText as is.
                BEMgr mgr = Controller.MgrList.Find(m => m.Id == Controller.LogOnUser.MgrId);
                CalculateInfo.SetText(
                    0,
                    JournalCommonTools.GetAttachedBuGroupText(mgr, Controller.BuGroup));
            }
        }
        #endregion

        /// <summary>
        /// データ保存
        /// </summary>
        public override bool PerformSave()
        {
            // Saving runs through the same OnSave path, and its boolean result is returned to the
            // caller unchanged.
            return this.OnSave();
        }

        /// <summary>
        /// Maps a grid cell name to its side: the six Dr*Code names give Dr, the six Cr*Code names
        /// give Cr, and any other name, such as "Money" or "RemText", gives None; for example
        /// "CrHojoCode" gives Cr.
        /// </summary>
        private DrCrMode GetDrCrMode(string cellName)
        {
            if (cellName == "DrKmkCode"
                || cellName == "DrHojoCode"
                || cellName == "DrCyuCode"
                || cellName == "DrShoCode"
                || cellName == "DrTaxClassCode"
                || cellName == "DrBuCode")
            {
                return DrCrMode.Dr;
            }
            else if (cellName == "CrKmkCode"
                || cellName == "CrHojoCode"
                || cellName == "CrCyuCode"
                || cellName == "CrShoCode"
                || cellName == "CrTaxClassCode"
                || cellName == "CrBuCode")
            {
                return DrCrMode.Cr;
            }
            return DrCrMode.None;
        }

        /// <summary>
        /// RefDialogEx終了時の処理
        /// </summary>
        /// <param name="dialogResult">RefDialogExの終了時戻り値</param>
        protected override void RefDialogEntityExClosed(DialogResult dialogResult)
        {
            base.RefDialogEntityExClosed(dialogResult);
            //仕訳部品側の変数に保存
            string cellName = TableInput.InputName;
            // Cell name and row are captured once, right after the base handler, and those
            // captured values are used for every write below.
            int row = TableInput.InputRow;
            // Unlike the other close handlers, a cancel here refocuses the input cell whichever
            // control is active.
            if (dialogResult != DialogResult.OK)
            {
                //取り消し終了時入力セルにフォーカス
                SetCellFocus(row, cellName);
                return;
            }

            BERefEntityEx selectedData = RefDialogEx.SelectedItem;
            // An OK close with no selection ends the handler without moving focus.
            if (selectedData == null)
            {
                return;
            }
            BEKmk kmk = null;
            BEHojo hojo = null;
            BEHojo sho = null;
            JournalMasters master = Controller.JournalMasters;
            // Builds the Kmk, Hojo and Sho chain from the selected entity: Kmk gives the Kmk only;
            // Hojo or Cyu gives that Hojo and its Kmk through KmkId; Sho gives the Sho, its Kmk
            // through KmkId and its parent through CyuId. Any other EntityType throws
            // TormetoException.
            switch (selectedData.EntityType)
            {
                case EntityType.Kmk:
                    kmk = master.GetKmk(selectedData.Id, false);
                    break;
                case EntityType.Hojo:
                case EntityType.Cyu:
                    hojo = master.GetHojo(selectedData.Id);
                    kmk = master.GetKmk(hojo.KmkId, false);
                    break;
                case EntityType.Sho:
                    sho = master.GetHojo(selectedData.Id);
                    kmk = master.GetKmk(sho.KmkId, false);
                    hojo = master.GetHojo(sho.CyuId);
                    break;
                default:
                    throw new TormetoException("想定していないエンティティタイプが設定されています。");
            }
            // The side comes from the cell the dialog was opened from, and the ids are read from
            // the row before any write, so the comparisons below can tell whether the selection
            // differs from what the row held.
            DrCrMode drCr = this.GetDrCrMode(cellName);
            int kmkId = GetKmkId(drCr);
            int hojoId = GetHojoId(drCr);

            // The Kmk is written when it differs from the row's or when it is null; a null kmk
            // also goes through SetMasterKmk.
            if (kmk == null || kmk.Id != kmkId)
            {
                this.SetMasterKmk(row, drCr, kmk, true);
            }

            if (kmk != null && hojo != null)
            {
                // The Hojo is written only when it differs from the row's, and only if the Kmk has
                // more than one Hojo or Cyu or is the Kmk the row already held; for a newly chosen
                // Kmk with HojoCount 1 and CyuCount 1 this step skips SetMasterHojo.
                if (kmk.HojoCount > 1 || kmk.CyuCount > 1 || kmk.Id == kmkId)
                {
                    if (hojo.Id != hojoId)
                    {
                        this.SetMasterHojo(row, drCr, hojo, true);
                    }
                }
                // A Sho is written only under a Cyu-type Hojo, only if that Hojo has more than one
                // Sho or is the Hojo the row already held, and only when it differs from the row's
                // Sho.
                if (hojo.HojoType == HojoType.Cyu)
                {
                    if (sho != null)
                    {
                        if (hojo.ShoCount > 1 || hojo.Id == hojoId)
                        {
                            if (sho.Id != GetShoId(drCr))
                            {
                                this.SetMasterSho(row, drCr, sho);
                            }
                        }
                    }
                }
            }

            // Both sides' Kmk are re-read from the row after the writes above, so the check sees
            // the updated pair.
            BEKmk drKmk = master.GetKmk(m_BEInputSlip.DataList[row].DrKmkId, false);
            BEKmk crKmk = master.GetKmk(m_BEInputSlip.DataList[row].CrKmkId, false);
            // The message appears when the Kmk cell was the input or the Kmk changed, and
            // CheckInputJournal rejects the Dr/Cr pair; it only informs, and the writes stay in
            // place.
            if (((cellName == "DrKmkCode" || cellName == "CrKmkCode")
                || (kmk != null && kmk.Id != kmkId))
                && !JournalCommonTools.CheckInputJournal(drKmk, crKmk))
            {
                ShowInformationMessage("仕訳を確認してください。");
            }

            // Cell enablement is recomputed for the row after all writes and before the next focus
            // cell is chosen.
            ControlCellsEnabled(row);

            string nextFocusCellName = GetNextFocusCellNameForRefDialogEx(drCr);
            // When the next cell would be a Bu cell, a Bu is looked up first: with IsMatchBuCopy
            // the other side's Bu is copied, and when that gives null, the initial Bu for this
            // side's Kmk from GetInitialBuId is used.
            if (nextFocusCellName == "DrBuCode" || nextFocusCellName == "CrBuCode")
            {
                BEBu bu = null;
                if (Controller.RefAndInputSetting.IsMatchBuCopy)
                {
                    bu = Controller.JournalMasters.GetBu(GetBuId(drCr == DrCrMode.Dr ? DrCrMode.Cr : DrCrMode.Dr), true);
                }
                if (bu == null)
                {
                    bu = Controller.JournalMasters.GetBu(Controller.GetInitialBuId(this.GetKmkId(drCr)), true);
                }
                if (bu != null)
                {
                    // An existing Bu is kept, since only a zero Bu id is overwritten, but once a
                    // Bu record is found focus skips the Bu cell either way: Dr goes on to
                    // CrKmkCode, Cr to Money. If no Bu is found, focus lands on the Bu cell.
                    if (this.GetBuId(drCr) == 0)
                    {
                        this.SetMasterBu(row, drCr, bu, false, true);
                    }
                    if (drCr == DrCrMode.Dr)
                    {
                        nextFocusCellName = "CrKmkCode";
                    }
                    else
                    {
                        nextFocusCellName = "Money";
                    }
                }
            }

            // An empty next name hands the move to NextInputCell, starting from the cell the
            // dialog was opened from.
            if (!String.IsNullOrEmpty(nextFocusCellName))
            {
                SetCellFocus(row, nextFocusCellName);
            }
            else
            {
                TableInput.NextInputCell(cellName);
            }
        }

        /// <summary>
        /// Picks the deepest filled level on this side as the starting cell for
        /// GetNextFocusCellName: no Kmk or no Hojo gives the Kmk cell; a Hojo without a Sho gives
        /// the Hojo or Cyu cell by HojoType; a Sho gives the Sho cell. For example, a Kmk with a
        /// Cyu-type Hojo and no Sho starts from BodyCyuCodeName.
        /// </summary>
        private string GetNextFocusCellNameForRefDialogEx(DrCrMode drCr)
        {
            BEKmk kmk = Controller.JournalMasters.GetKmk(GetKmkId(drCr), false);
            BEHojo hojo = Controller.JournalMasters.GetHojo(GetHojoId(drCr));
            BEHojo sho = Controller.JournalMasters.GetHojo(GetShoId(drCr));
            string bodyCellName = string.Empty;
            IDrCrDefine define = GetDrCrDefine(drCr);
            if (kmk == null || hojo == null)
            {
                bodyCellName = define.BodyKmkCodeName;
            }
            else if (hojo != null && sho == null)
            {
                if (hojo.HojoType == HojoType.Hojo)
                {
                    bodyCellName = define.BodyHojoCodeName;
                }
                else
                {
                    bodyCellName = define.BodyCyuCodeName;
                }
            }
            else if (sho != null)
            {
                bodyCellName = define.BodyShoCodeName;
            }
            // The row here is read live from TableInput.InputRow, not passed in by the caller.
            return GetNextFocusCellName(TableInput.InputRow, bodyCellName, true);
        }

        /// <summary>
        /// 参照2000（部門）を閉じると実行されます
        /// </summary>
        /// <param name="dialogResult">終了時R戻り値</param>
        protected override void RefDialogMgrClosed(DialogResult dialogResult)
        {
            base.RefDialogMgrClosed(dialogResult);
            //仕訳部品側の変数に保存
            string cellName = TableInput.InputName;
            int row = TableInput.InputRow;
            if (dialogResult != DialogResult.OK)
            {
                // On cancel, focus returns to the input cell only while the grid is still the
                // active control, so closing the dialog with another control active leaves focus
                // where it is.
                if (this.ActiveControl == this.TableInput)
                {
                    //取り消し終了時入力セルにフォーカス
                    SetCellFocus(row, cellName);
                }
                return;
            }

            BEMgr result = RefDialogMgr.SelectedItem;
            // Picking the Mgr equal to Controller.MgrId ends the handler with no write and no
            // focus move.
            if (result == null || result.Id == Controller.MgrId)
            {
                return;
            }
            SetMasterMgr(row, result);

            // Enablement is recomputed after the Mgr write and before the next focus cell is
            // looked up.
            ControlCellsEnabled(row);
            string nextFocusCellName = GetNextFocusCellName(row, cellName, true);
            if (String.IsNullOrEmpty(nextFocusCellName))
            {
                TableInput.NextInputCell(cellName);
                return;
            }
            else
            {
                SetCellFocus(row, nextFocusCellName);
                return;
            }
        }
        /// <summary>
        /// 参照2100,2110（補助・仕切書（消費税））を閉じると実行されます
        /// </summary>
        /// <param name="dialogResult">終了時戻り値</param>
        protected override void RefDialogHojoExClosed(DialogResult dialogResult)
        {
            base.RefDialogHojoExClosed(dialogResult);
            //仕訳部品側の変数に保存
            string cellName = TableInput.InputName;
            int row = TableInput.InputRow;

            if (dialogResult != DialogResult.OK)
            {
                if (this.ActiveControl == this.TableInput)
                {
                    //取り消し終了時入力セルにフォーカス
                    SetCellFocus(row, cellName);
                }
                return;
            }
            // An OK close with no Hojo selected ends the handler without writing.
            BEHojo simpleHojo = RefDialogHojoEx.SelectedItem;
            if (simpleHojo == null)
            {
                return;
            }

            string addString = string.Empty;
            // SetItemType decides which field of the selected Hojo is taken: Adress joins Address1
            // and Address2 with one space; TaxSpecialCaseText uses a fixed text that does not
            // depend on the selection; Memo takes Memo.Summary only when Memo is set; any unlisted
            // type leaves addString empty.
            switch (RefDialogHojoEx.SetItemType)
            {
                case SetItemType.Adress:
                    addString = simpleHojo.Address1 + " " + simpleHojo.Address2;
                    break;
                case SetItemType.Name:
                    addString = simpleHojo.Name;
                    break;
                case SetItemType.TelephoneNumber:
                    addString = simpleHojo.Tel;
                    break;
                case SetItemType.Fax:
                    addString = simpleHojo.Fax;
                    break;
                case SetItemType.CorporationMyNumber:
                    addString = simpleHojo.CorporateMyNumber;
                    break;
                case SetItemType.RegistrationNumber:
                    addString = simpleHojo.RegistrationNumber;
                    break;
                case SetItemType.TaxSpecialCaseText:
                    addString = "免税事業者等からの仕入れ";
                    break;
                case SetItemType.Memo:
                    if (simpleHojo.Memo != null)
                    {
                        addString = simpleHojo.Memo.Summary;
                    }
                    break;
            }
            string remText = string.Empty;
            // 摘要がNullの場合取得できるように修正
            if (TableInput.InputName == "RemCode")
            {
                // From RemCode, the text is appended to the row's current RemText value with no
                // separator, for example "ABC" plus "XYZ" gives "ABCXYZ"; when that cell is null
                // the added text is used alone.
                object remCell = TableInput.GetCellValue(row, "RemText");
                remText = remCell != null ? remCell.ToString() + addString : addString;
            }
            else if (TableInput.InputName == "RemText")
            {
                // From RemText, AdjastRemText merges the added text with the cell's current
                // editing state; for any other input cell remText stays empty, and that empty
                // string is still written by SetMasterRem.
                remText = ClTool.AdjastRemText(TableInput.GetInputCellState(), addString);
            }
            SetMasterRem(row, remText);
            // When the dialog was opened from RemText, the handler stops after the write, leaving
            // focus in place and skipping ControlCellsEnabled.
            if (cellName == "RemText")
            {
                return;
            }
            string nextFocusCellName = GetNextFocusCellName(row, cellName, true);
            // In this handler, cell enablement is recomputed only on the path with no named next
            // cell.
            if (String.IsNullOrEmpty(nextFocusCellName))
            {
                ControlCellsEnabled(row);
                TableInput.NextInputCell(cellName);
                return;
            }
            else
            {
                SetCellFocus(row, nextFocusCellName);
                return;
            }
        }

        /// <summary>
        /// 参照2200（消費税）を閉じると実行されます
        /// </summary>
        /// <param name="dialogResult">終了時戻り値</param>
        protected override void RefDialogTaxClassClosed(DialogResult dialogResult)
        {
            base.RefDialogTaxClassClosed(dialogResult);
            //仕訳部品側の変数に保存
            string cellName = TableInput.InputName;
            int row = TableInput.InputRow;

            if (dialogResult != DialogResult.OK)
            {
                if (this.ActiveControl == this.TableInput)
                {
                    //取り消し終了時入力セルにフォーカス
                    SetCellFocus(row, cellName);
                }
                return;
            }

            BETaxClass simpleTaxClass = RefDialogTax.SelectedItem;
            if (simpleTaxClass == null)
            {
                return;
            }
            // The tax class is written only when its id differs from the row's for that side; if
            // the cell is neither tax class cell, nothing is written, but focus is still moved.
            if (cellName == "DrTaxClassCode")
            {
                if (simpleTaxClass.Id != m_BEInputSlip.DataList[row].DrTaxClassId)
                {
                    this.SetMasterTaxClass(row, DrCrMode.Dr, simpleTaxClass);
                }
            }
            else if (cellName == "CrTaxClassCode")
            {
                if (simpleTaxClass.Id != m_BEInputSlip.DataList[row].CrTaxClassId)
                {
                    this.SetMasterTaxClass(row, DrCrMode.Cr, simpleTaxClass);
                }
            }

            string nextFocusCellName = GetNextFocusCellName(row, cellName, true);
            // The side is taken from the cell name and used only by the Bu pre-fill below.
            DrCrMode drCr = this.GetDrCrMode(cellName);

            // Same Bu pre-fill and skip as in RefDialogEntityExClosed: copy the other side's Bu or
            // use the Kmk's initial Bu, fill only an empty Bu, then jump to CrKmkCode for Dr or to
            // Money for Cr.
            if (nextFocusCellName == "DrBuCode" || nextFocusCellName == "CrBuCode")
            {
                BEBu bu = null;
                if (Controller.RefAndInputSetting.IsMatchBuCopy)
                {
                    bu = Controller.JournalMasters.GetBu(GetBuId(drCr == DrCrMode.Dr ? DrCrMode.Cr : DrCrMode.Dr), true);
                }
                if (bu == null)
                {
                    bu = Controller.JournalMasters.GetBu(Controller.GetInitialBuId(this.GetKmkId(drCr)), true);
                }
                if (bu != null)
                {
                    if (this.GetBuId(drCr) == 0)
                    {
                        this.SetMasterBu(row, drCr, bu, false, true);
                    }
                    if (drCr == DrCrMode.Dr)
                    {
                        nextFocusCellName = "CrKmkCode";
                    }
                    else
                    {
                        nextFocusCellName = "Money";
                    }
                }
            }

            if (String.IsNullOrEmpty(nextFocusCellName))
            {
                ControlCellsEnabled(row);
                TableInput.NextInputCell(cellName);
                return;
            }
            else
            {
                SetCellFocus(row, nextFocusCellName);
                return;
            }
        }

        /// <summary>
        /// 参照2300（部門）を閉じると実行されます
        /// </summary>
        /// <param name="dialogResult">終了時戻り値</param>
        protected override void RefDialogBuClosed(DialogResult dialogResult)
        {
            base.RefDialogBuClosed(dialogResult);
            //仕訳部品側の変数に保存
            string cellName = TableInput.InputName;
            int row = TableInput.InputRow;
            if (dialogResult != DialogResult.OK)
            {
                if (this.ActiveControl == this.TableInput)
                {
                    //取り消し終了時入力セルにフォーカス
                    SetCellFocus(row, cellName);
                }
                return;
            }

            BEBuEx selectedBu = this.RefDialogBu.SelectedItem;
            if (selectedBu == null)
            {
                return;
            }
            // The selection wraps the Bu in Target; a null selection or a Target that is not a
            // BEBu ends the handler silently.
            BEBu simpleBu = selectedBu.Target as BEBu;
            if (simpleBu == null)
            {
                return;
            }

            // Only a changed Bu is written; here SetMasterBu's fourth argument is true, while the
            // pre-fill paths in the other handlers pass false.
            if (cellName == "DrBuCode")
            {
                if (simpleBu.Id != m_BEInputSlip.DataList[row].DrBuId)
                {
                    this.SetMasterBu(row, DrCrMode.Dr, simpleBu, true, true);
                }
            }
            else if (cellName == "CrBuCode")
            {
                if (simpleBu.Id != m_BEInputSlip.DataList[row].CrBuId)
                {
                    this.SetMasterBu(row, DrCrMode.Cr, simpleBu, true, true);
                }
            }

            string nextFocusCellName = GetNextFocusCellName(row, cellName, true);
            if (String.IsNullOrEmpty(nextFocusCellName))
            {
                ControlCellsEnabled(row);
                TableInput.NextInputCell(cellName);
                return;
            }
            else
            {
                SetCellFocus(row, nextFocusCellName);
                return;
            }
        }
        /// <summary>
        /// 参照3000（摘要ダイアログ）を閉じると実行されます
        /// </summary>
        /// <param name="dialogResult">終了時戻り値</param>
        protected override void RefDialogRemClosed(DialogResult dialogResult)
        {
            base.RefDialogRemClosed(dialogResult);
            //仕訳部品側の変数に保存
            string cellName = TableInput.InputName;
            int row = TableInput.InputRow;

            if (dialogResult != DialogResult.OK)
            {
                if (this.ActiveControl == this.TableInput)
                {
                    //取り消し終了時入力セルにフォーカス
                    SetCellFocus(row, cellName);
                }
                return;
            }
            BERem rem = RefDialogRem.SelectedItem;
            if (rem == null)
            {
                return;
            }

            // The BERem overload of SetMasterRem is used here, while the HojoEx handler passes
            // built text.
            SetMasterRem(row, rem);
            // As in the HojoEx handler, a pick made from RemText stops after the write, with no
            // focus move and no enablement update.
            if (cellName == "RemText")
            {
                return;
            }
            string nextFocusCellName = GetNextFocusCellName(row, cellName, true);
            if (String.IsNullOrEmpty(nextFocusCellName))
            {
                ControlCellsEnabled(row);
                TableInput.NextInputCell(cellName);
                return;
            }
            else
            {
                SetCellFocus(row, nextFocusCellName);
                return;
            }
        }

        /// <summary>
        /// 自動仕訳参照を閉じると実行されます
        /// </summary>
        /// <param name="dialogResult">終了時戻り値</param>
        protected override void RefDialogAutoClosed(DialogResult dialogResult)
        {
            base.RefDialogAutoClosed(dialogResult);
            //仕訳部品側の変数に保存
            string cellName = TableInput.InputName;
            int row = TableInput.InputRow;

            if (dialogResult != DialogResult.OK)
            {
                if (this.ActiveControl == this.TableInput)
                {
                    //取り消し終了時入力セルにフォーカス
                    SetCellFocus(row, cellName);
                }
                return;
            }

            BEAuto auto = RefDialogAuto.SelectedItem;
            if (auto == null)
            {
                return;
            }
            // Only a template with exactly one entry is applied; an empty or multi-entry template
            // returns before the row is touched, because the reset on the next line comes after
            // this check.
            if (auto.DataList.Count == 0 || auto.DataList.Count > 1)
            {
                return;
            }
            // The row's tax calc mode settings are reset before the manual Dr/Cr flags are set
            // again below.
            m_TaxCalcModeSettingInfoList.InitializeListItem(row);
            // The row's Date drives every tax class resolution below, for the template's ids and
            // for the fallbacks alike.
            IntDate date = (IntDate)TableInput.GetCellValue(row, "Date");
            BEAutoEntry entry = auto.DataList[0];

            // 自動で入る部門は「勘定科目固定モード」のときのみ上書きする（部門固定モードは保持しているはず）
            if (Controller.MgrId == 0 && auto.MgrId != 0)
            {
                // The template's Mgr is applied only when Controller.MgrId is zero and the
                // template names a Mgr; otherwise the row's Mgr stays as it is.
                SetMasterMgr(row, Controller.JournalMasters.GetMgr(auto.MgrId, false));
            }

            // 借方科目
            BEKmk drKmk = Controller.JournalMasters.GetKmk(entry.DrKmkId, false);
            // Both Kmk are written even when a lookup yields null; the Hojo, Sho, Bu and tax class
            // steps for a side then run only if that side's Kmk was found.
            SetMasterKmk(row, DrCrMode.Dr, drKmk, false);

            // 貸方科目
            BEKmk crKmk = Controller.JournalMasters.GetKmk(entry.CrKmkId, false);
            SetMasterKmk(row, DrCrMode.Cr, crKmk, false);

            // 借方の補助科目の適用
            if (drKmk != null)
            {
                BEHojo drHojo = Controller.JournalMasters.GetHojo(entry.DrHojoId);
                SetMasterHojo(row, DrCrMode.Dr, drHojo, false);
                if (drHojo != null)
                {
                    BEHojo drSho = Controller.JournalMasters.GetHojo(entry.DrShoId);
                    // The Sho is applied only when the Hojo lookup found a record.
                    SetMasterSho(row, DrCrMode.Dr, drSho);
                }

                // 借方の部門の適用
                BEBu drBu = Controller.JournalMasters.GetBu(entry.DrBuId, false);
                // The Bu cell's enabled state comes from GetBuEnabled for this Kmk and the
                // company.
                SetMasterBu(row, DrCrMode.Dr, drBu, false, JournalCommonTools.GetBuEnabled(drKmk, Controller.XComp.Comp));

                // 借方の消費税区分の適用(自動取引摘要の対象日付で判別する)
                BETaxClass drTaxClass = ClTool.SwitchTaxClass(entry.DrTaxClassId, date, Controller.TaxClassList);
                // Tax class fallback: the template's own Dr id first, then the Hojo's
                // DrTaxClassId, or the Kmk's when there is no Hojo, each resolved for the row's
                // date through SwitchTaxClass.
                if (drTaxClass == null)
                {
                    if (drHojo != null)
                    {
                        drTaxClass = ClTool.SwitchTaxClass(drHojo.DrTaxClassId, date, Controller.TaxClassList);
                    }
                    else
                    {
                        drTaxClass = ClTool.SwitchTaxClass(drKmk.DrTaxClassId, date, Controller.TaxClassList);
                    }
                }
                // 参照する補助のID
                int drHojoId = JournalCommonTools.FindReferenceHojoId(m_BEInputSlip, row, DrCrMode.Dr, Controller.JournalMasters);
                // 適格請求書対応の税区分に変換
                drTaxClass = JournalCommonTools.SwitchTaxClassForInvoice(drTaxClass.Id, date, drHojoId, Controller.JournalMasters);
                // Before the write, the resolved class goes through SwitchTaxClassForInvoice with
                // the reference Hojo id that FindReferenceHojoId reads from the row, which by then
                // holds the Hojo and Sho written above.
                SetMasterTaxClass(row, DrCrMode.Dr, drTaxClass);
            }

            // 借方手動課税方式の適用
            if (entry.DrTaxCalcMode != TaxCalcMode.None)
            {
                // TaxExSeparate is turned into TaxEx before OnTaxDr; any other mode besides None
                // passes through unchanged, and the row is flagged as set by hand on the Dr side.
                TaxCalcMode tcm = (entry.DrTaxCalcMode == TaxCalcMode.TaxExSeparate) ? TaxCalcMode.TaxEx : entry.DrTaxCalcMode;
                this.OnTaxDr(tcm, true);
                m_TaxCalcModeSettingInfoList[row].IsManualSetting_Dr = true;
            }
            // 貸方の補助科目の適用
            if (crKmk != null)
            {
                BEHojo crHojo = Controller.JournalMasters.GetHojo(entry.CrHojoId);
                SetMasterHojo(row, DrCrMode.Cr, crHojo, false);
                if (crHojo != null)
                {
                    BEHojo crSho = Controller.JournalMasters.GetHojo(entry.CrShoId);
                    SetMasterSho(row, DrCrMode.Cr, crSho);
                }

                // 貸方の部門の適用
                BEBu crBu = Controller.JournalMasters.GetBu(entry.CrBuId, false);
                SetMasterBu(row, DrCrMode.Cr, crBu, false, JournalCommonTools.GetBuEnabled(crKmk, Controller.XComp.Comp));

                // 貸方の消費税区分の適用
                BETaxClass crTaxClass = ClTool.SwitchTaxClass(entry.CrTaxClassId, date, Controller.TaxClassList);
                // Same fallback as the Dr side, using the Hojo's or Kmk's CrTaxClassId, followed
                // by the same invoice conversion.
                if (crTaxClass == null)
                {
                    if (crHojo != null)
                    {
                        crTaxClass = ClTool.SwitchTaxClass(crHojo.CrTaxClassId, date, Controller.TaxClassList);
                    }
                    else
                    {
                        crTaxClass = ClTool.SwitchTaxClass(crKmk.CrTaxClassId, date, Controller.TaxClassList);
                    }
                }
                // 参照する補助のID
                int crHojoId = JournalCommonTools.FindReferenceHojoId(m_BEInputSlip, row, DrCrMode.Cr, Controller.JournalMasters);
                // 適格請求書対応の税区分に変換
                crTaxClass = JournalCommonTools.SwitchTaxClassForInvoice(crTaxClass.Id, date, crHojoId, Controller.JournalMasters);
                SetMasterTaxClass(row, DrCrMode.Cr, crTaxClass);
            }

            // 貸方手動課税方式の適用
            if (entry.CrTaxCalcMode != TaxCalcMode.None)
            {
                // Same mapping as the Dr side: TaxExSeparate becomes TaxEx, and the Cr side is
                // flagged as set by hand.
                TaxCalcMode tcm = (entry.CrTaxCalcMode == TaxCalcMode.TaxExSeparate) ? TaxCalcMode.TaxEx : entry.CrTaxCalcMode;
                this.OnTaxCr(tcm, true);
                m_TaxCalcModeSettingInfoList[row].IsManualSetting_Cr = true;
            }

            // ラベルの適用
            m_BEInputSlip.DataList[row].LabelId = entry.LabelId;
            // Label id and text are both copied from the template, then the row's label icon is
            // refreshed.
            m_BEInputSlip.DataList[row].LabelString = entry.LabelString;
            UpdateLabelIcon(row, true);

            // 取引区分の適用
            m_BEInputSlip.DataList[row].InTranType = entry.InTranType;
            // The InTran icon is refreshed right after the type is copied.
            UpdateInTranIcon(row, true);
            // The InTran setting counts as manual whenever the applied InTranType is not None.
            m_InTranSettings[row].Manual = m_BEInputSlip.DataList[row].InTranType != InTranType.None;

            // 摘要の適用
            SetMasterRem(row, entry.Summary);

            // 番号1の適用
            SetNumber1(row, entry.Number1);

            // 番号2の適用
            SetNumber2(row, entry.Number2);

            // 金額の適用(自動取引摘要の対象日付で判別する)
            decimal money = (Math.Abs(entry.DrMoney) > Math.Abs(entry.CrMoney)) ? entry.DrMoney : entry.CrMoney;
            // The amount with the larger absolute value wins, and a tie goes to CrMoney: Dr 0 with
            // Cr -500 gives -500, and Dr 300 with Cr -300 gives -300.
            SetMoney(row, money);
            // Tax is computed for both sides only after the amount and both sides' tax classes are
            // in place.
            CalcTax(row, DrCrMode.Dr);
            CalcTax(row, DrCrMode.Cr);

            // The change notice goes out only when a Controller is present.
            if (Controller != null)
            {
                Controller.BeginChanged();
            }

            // Cell enablement is recomputed last, once every field of the row has been written.
            ControlCellsEnabled(row);
        }
    }
}
