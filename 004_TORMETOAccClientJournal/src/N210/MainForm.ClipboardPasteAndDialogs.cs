/*
 * Turns tab-separated clipboard text into allocation input rows, and runs the label and input-type
 * dialogs that edit rows of m_DataList. GetClipboardInputSlipAllocationDataList splits the text
 * into lines and cells. It skips a first line that matches the header names, then reads each row
 * column by column and looks up each code in the Controller's JournalMasters, keeping only values
 * that pass validation. It then resets tax amounts so they fit the row's tax class, account and
 * tax mode. The two dialog methods change m_DataList rows and refresh the grid cells through
 * UpdateLabelIcon and UpdateInTranIcon. They then either call Controller.BeginChanged or, for
 * labels on saved rows, hand the change to Controller.ModifyLabel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using TORMETO.BaseFramework;
using TORMETO.UITools;
using TORMETO.Controls;

using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.Services;
 
namespace TORMETO.Acc.Client.Journal.N210
{
    public partial class MainForm : JournalCommonClientBase
    {
        #region - プライベートメソッド -- クリップボード関係 -
        /// <summary>
        /// クリップボードの内容から入力行情報一覧を作成します。
        /// </summary>
        /// <param name="calcTaxMoneyInfoList">
        /// 消費税再計算情報一覧
        /// 
        /// 出力パラメータ
        /// </param>
        /// <returns>入力行情報一覧</returns>
        private List<BEInputSlipAllocationData> GetClipboardInputSlipAllocationDataList(out List<PastDataCalcTaxMoneyInfo> calcTaxMoneyInfoList)
        {
            // Starts empty and is returned as is when the clipboard holds no text.
            List<BEInputSlipAllocationData> result = new List<BEInputSlipAllocationData>();

            // The out list is assigned before any return. Each entry is added together with a row
            // in result, so index i of one list matches index i of the other.
            calcTaxMoneyInfoList = new List<PastDataCalcTaxMoneyInfo>();

            ClipboardViewer clipboardViewer = this.CommandManager.ClipboardViewer;

            if (!clipboardViewer.HasText)
            {
                return result;
            }

            string clipboardText = clipboardViewer.Text;

            // The header line is the header names joined by tabs, for example names A, B and C
            // give "A\tB\tC". Only an exact match of the first line is treated as a header.
            StringBuilder itemNameLine = new StringBuilder();


            List<string> itemNameList = GetClipboardHeaderItemNameList();

            itemNameList.ForEach(item =>
            {
                if (itemNameList.IndexOf(item) < itemNameList.Count - 1)
                {
                    itemNameLine.Append(item + "\t");
                }
                else
                {
                    itemNameLine.Append(item);
                }
            });

            int row = 0;
            // Lines are split on CRLF only, and each line is keyed by its zero-based position. A
            // trailing CRLF leaves an empty last line, which has one cell and is dropped by the
            // column count check whenever there is more than one header name.
            Dictionary<int, string> lineDictionary = clipboardText.Split(new string[] { "\r\n" }, StringSplitOptions.None).ToDictionary((string line) =>
            {
                return row++;
            });

            // The allocation source side and both tax calculation modes are read once and applied
            // to every pasted row.
            DrCrMode drCrMode = this.Controller.AllocationSourceDrCrMode;
            TaxCalcMode drTaxCalcMode = this.Controller.GetAllocationSourceTaxCalcMode(DrCrMode.Dr);
            TaxCalcMode crTaxCalcMode = this.Controller.GetAllocationSourceTaxCalcMode(DrCrMode.Cr);

            foreach (var key in lineDictionary.Keys)
            {
                if (0 == key && lineDictionary[key].Equals(itemNameLine.ToString()))
                {
                    //同じ列であれば無視
                    continue;
                }

                int itemIndex = 0;
                // After this split, itemIndex equals the number of cells in the line, which the
                // next check compares with the header count.
                Dictionary<int, string> itemValueDictionary = lineDictionary[key].Split(new string[] { "\t" }, StringSplitOptions.None).ToDictionary((string data) =>
                {
                    return itemIndex++;
                });

                // 「列名」一覧と、ペーストしようとしている行の行数が一致してなければ無視
                if (itemIndex != itemNameList.Count)
                {
                    continue;
                }

                // itemIndex now walks the cells from column 0. Steps of 2 pass over the cell after
                // a code, which is never read.
                itemIndex = 0;
                BEInputSlipAllocationData inputSlipAllocationData = new BEInputSlipAllocationData();

                decimal tempDecimal = 0.0M;
                int tempInt = 0;

                BEKmk drKmk = null;
                BEKmk crKmk = null;
                BEHojo drHojo = null;
                BEHojo crHojo = null;
                BEHojo drSho = null;
                BEHojo crSho = null;
                BETaxClass drTaxClass = null;
                BETaxClass crTaxClass = null;
                BEBu matchBu = null;

                bool drCalcTaxMoney = false;
                bool crCalcTaxMoney = false;

                PastDataCalcTaxMoneyInfo calcTaxMoneyInfo = new PastDataCalcTaxMoneyInfo();

                // Column 0 holds the mgr code. When it is not found, the row is dropped entirely
                // and added to neither list.
                BEMgr mgr = this.Controller.JournalMasters.GetMgr(itemValueDictionary[itemIndex], false);

                if (mgr == null)
                {
                    continue;
                }

                inputSlipAllocationData.MgrId = mgr.Id;
                // Columns 0 and 1 are used, so the bu code is read from column 2.
                itemIndex += 2;

                if (IsBuManage)
                {
                    // With bu management, an unknown bu code still adds the row, with only MgrId
                    // set and an empty tax info entry. This keeps the two output lists aligned.
                    matchBu = this.Controller.JournalMasters.GetBu(itemValueDictionary[itemIndex], false, inputSlipAllocationData.MgrId);
                    if (matchBu == null)
                    {
                        result.Add(inputSlipAllocationData);
                        calcTaxMoneyInfoList.Add(calcTaxMoneyInfo);
                        continue;
                    }

                    inputSlipAllocationData.BuId = matchBu.Id;
                }
                // Column 4 is passed over; the journal number is set to 0 instead of being read.
                itemIndex += 2;

                // 伝票番号は常に 0 として登録する。
                inputSlipAllocationData.JournalNumber = 0;
                itemIndex += 1;

                // Column 5 is the bu ratio. If it fails to parse or fails either validation,
                // BuRatio keeps the value it was created with.
                if (decimal.TryParse(itemValueDictionary[itemIndex++], out tempDecimal)
                    && BEInputSlipAllocationData.ValidateBuRatio(tempDecimal, false, tempDecimal)
                    && RatioDefine.ValidatePasteRatio(tempDecimal, true))
                {
                    inputSlipAllocationData.BuRatio = RatioDefine.ConvertDecimalPoint(tempDecimal);
                }

                // Column 6, the kmk ratio, is read only when a non-zero bu ratio was accepted.
                if (inputSlipAllocationData.BuRatio != 0.0M
                    && decimal.TryParse(itemValueDictionary[itemIndex], out tempDecimal)
                    && BEInputSlipAllocationData.ValidateKmkRatio(tempDecimal, false, tempDecimal)
                    && RatioDefine.ValidatePasteRatio(tempDecimal, false))
                {
                    inputSlipAllocationData.KmkRatio = RatioDefine.ConvertDecimalPoint(tempDecimal);
                }
                itemIndex += 1;

                // Column 7 is the debit money. The next two cells, tax money and original tax
                // money, are read only when this amount is non-zero.
                if (decimal.TryParse(itemValueDictionary[itemIndex++], out tempDecimal)
                    && BEInputSlipData.ValidateDrMoney(tempDecimal, false, tempDecimal)
                    && ValidatePasteMoney(tempDecimal))
                {
                    inputSlipAllocationData.DrMoney = tempDecimal;
                }


                if (inputSlipAllocationData.DrMoney != 0)
                {
                    // An empty tax money cell at column 8 marks the debit side as a candidate for
                    // tax recalculation.
                    if (string.IsNullOrEmpty(itemValueDictionary[itemIndex]))
                    {
                        drCalcTaxMoney = true;
                    }
                    else if (decimal.TryParse(itemValueDictionary[itemIndex], out tempDecimal)
                        && BEInputSlipData.ValidateDrTaxMoney(tempDecimal, false, tempDecimal)
                        && ValidatePasteTaxMoney(tempDecimal))
                    {
                        inputSlipAllocationData.DrTaxMoney = tempDecimal;
                    }
                }

                itemIndex += 1;

                if (inputSlipAllocationData.DrMoney != 0)
                {
                    // When both tax cells (columns 8 and 9) are empty, DrCalc is set for the
                    // caller. For example, money 1000 with two empty tax cells gives DrCalc true
                    // and leaves both tax amounts unset here.
                    if (drCalcTaxMoney && string.IsNullOrEmpty(itemValueDictionary[itemIndex]))
                    {
                        // コピーしただけ
                        calcTaxMoneyInfo.DrCalc = true;
                    }
                    else if (decimal.TryParse(itemValueDictionary[itemIndex], out tempDecimal)
                        && BEInputSlipData.ValidateDrTaxOrgMoney(tempDecimal, false, tempDecimal)
                        && ValidatePasteTaxMoney(tempDecimal))
                    {
                        inputSlipAllocationData.DrTaxOrgMoney = tempDecimal;
                    }
                }

                itemIndex += 1;

                // Column 10 is the debit account code. Accounts whose KmkGroupLevel is not None
                // are rejected, as if the code were unknown.
                drKmk = this.Controller.JournalMasters.GetKmk(itemValueDictionary[itemIndex], true);
                if (drKmk != null && drKmk.KmkGroupLevel != KmkGroupLevel.None)
                {
                    drKmk = null;
                }
                if (drKmk != null)
                {
                    inputSlipAllocationData.DrKmkId = drKmk.Id;
                }
                itemIndex += 2;

                if (drKmk != null)
                {
                    // The sub-account at column 12 is looked up only when the accepted account has
                    // hojo or cyu entries.
                    if (drKmk.HojoCount > 0 || drKmk.CyuCount > 0)
                    {
                        drHojo = this.Controller.JournalMasters.GetHojo(itemValueDictionary[itemIndex], drKmk.Id);
                        if (drHojo != null)
                        {
                            inputSlipAllocationData.DrHojoId = drHojo.Id;
                        }
                    }
                }
                itemIndex += 2;

                if (drHojo != null)
                {
                    // The sub-item at column 14 is looked up only when the accepted sub-account
                    // has sho entries.
                    if (drHojo.ShoCount > 0)
                    {
                        drSho = this.Controller.JournalMasters.GetSho(itemValueDictionary[itemIndex], drHojo.Id);
                        if (drSho != null)
                        {
                            inputSlipAllocationData.DrShoId = drSho.Id;
                        }
                    }
                }
                itemIndex += 2;

                drTaxClass = null;
                if (drKmk != null)
                {
                    // When the allocation source is the debit side, the tax class cell at column
                    // 16 is ignored and the source's tax class is used. In both cases the class is
                    // kept only if it passes ValidateKmkTaxClassCombination for the account.
                    if (drCrMode == DrCrMode.Dr)
                    {
                        drTaxClass = this.Controller.JournalMasters.GetTaxClass(this.Controller.GetAllocationSourceTaxClassId(DrCrMode.Dr));
                    }
                    else
                    {
                        drTaxClass = this.Controller.JournalMasters.GetTaxClass(itemValueDictionary[itemIndex]);
                    }

                    if (drTaxClass != null && JournalCommonTools.ValidateKmkTaxClassCombination(drKmk, drTaxClass, this.Controller.ClientInfo.Collation))
                    {
                        inputSlipAllocationData.DrTaxClassId = drTaxClass.Id;
                    }
                }
                itemIndex += 2;

                // The credit side mirrors the debit side. Money is in column 18, tax in 19,
                // original tax in 20, account in 21, sub-account in 23, sub-item in 25 and tax
                // class in 27.
                if (decimal.TryParse(itemValueDictionary[itemIndex++], out tempDecimal)
                    && BEInputSlipData.ValidateCrMoney(tempDecimal, false, tempDecimal)
                    && ValidatePasteMoney(tempDecimal))
                {
                    inputSlipAllocationData.CrMoney = tempDecimal;
                }

                if (inputSlipAllocationData.CrMoney != 0)
                {
                    if (string.IsNullOrEmpty(itemValueDictionary[itemIndex]))
                    {
                        crCalcTaxMoney = true;
                    }
                    else if (decimal.TryParse(itemValueDictionary[itemIndex], out tempDecimal)
                        && BEInputSlipData.ValidateCrTaxMoney(tempDecimal, false, tempDecimal)
                        && ValidatePasteTaxMoney(tempDecimal))
                    {
                        inputSlipAllocationData.CrTaxMoney = tempDecimal;
                    }
                }

                itemIndex += 1;

                if (inputSlipAllocationData.CrMoney != 0)
                {
                    if (crCalcTaxMoney && string.IsNullOrEmpty(itemValueDictionary[itemIndex]))
                    {
                        // コピーしただけ
                        calcTaxMoneyInfo.CrCalc = true;
                    }
                    else if (decimal.TryParse(itemValueDictionary[itemIndex], out tempDecimal)
                        && BEInputSlipData.ValidateCrTaxOrgMoney(tempDecimal, false, tempDecimal)
                        && ValidatePasteTaxMoney(tempDecimal))
                    {
                        inputSlipAllocationData.CrTaxOrgMoney = tempDecimal;
                    }
                }
                itemIndex += 1;

                crKmk = this.Controller.JournalMasters.GetKmk(itemValueDictionary[itemIndex], true);
                if (crKmk != null && crKmk.KmkGroupLevel != KmkGroupLevel.None)
                {
                    crKmk = null;
                }
                if (crKmk != null)
                {
                    inputSlipAllocationData.CrKmkId = crKmk.Id;
                }
                itemIndex += 2;

                if (crKmk != null)
                {
                    if (crKmk.HojoCount > 0 || crKmk.CyuCount > 0)
                    {
                        crHojo = this.Controller.JournalMasters.GetHojo(itemValueDictionary[itemIndex], crKmk.Id);
                        if (crHojo != null)
                        {
                            inputSlipAllocationData.CrHojoId = crHojo.Id;
                        }
                    }
                }
                itemIndex += 2;

                if (crHojo != null)
                {
                    if (crHojo.ShoCount > 0)
                    {
                        crSho = this.Controller.JournalMasters.GetSho(itemValueDictionary[itemIndex], crHojo.Id); ;
                        if (crSho != null)
                        {
                            inputSlipAllocationData.CrShoId = crSho.Id;
                        }
                    }
                }
                itemIndex += 2;

                crTaxClass = null;
                if (crKmk != null)
                {
                    // When the allocation source is the credit side, the credit tax class comes
                    // from the source instead of column 27.
                    if (drCrMode == DrCrMode.Cr)
                    {
                        crTaxClass = this.Controller.JournalMasters.GetTaxClass(this.Controller.GetAllocationSourceTaxClassId(DrCrMode.Cr));
                    }
                    else
                    {
                        crTaxClass = this.Controller.JournalMasters.GetTaxClass(itemValueDictionary[itemIndex]);
                    }

                    if (crTaxClass != null && JournalCommonTools.ValidateKmkTaxClassCombination(crKmk, crTaxClass, this.Controller.ClientInfo.Collation))
                    {
                        inputSlipAllocationData.CrTaxClassId = crTaxClass.Id;
                    }
                }
                itemIndex += 2;

                // Column 29 is the summary, copied only when it passes ValidateSummary.
                if (BEInputSlipData.ValidateSummary(itemValueDictionary[itemIndex], false, itemValueDictionary[itemIndex]))
                {
                    inputSlipAllocationData.Summary = itemValueDictionary[itemIndex];
                }
                itemIndex += 1;

                // Column 30 is the matching bu code. Unlike column 2, an unknown code here leaves
                // MatchBuId unset but keeps the row.
                if (IsBuManage)
                {
                    matchBu = this.Controller.JournalMasters.GetBu(itemValueDictionary[itemIndex], true, inputSlipAllocationData.MgrId);
                    if (matchBu != null)
                    {
                        inputSlipAllocationData.MatchBuId = matchBu.Id;
                    }
                }
                itemIndex += 2;

                // Column 32 must be a label id present in Controller.LabelList. The label text in
                // column 33 is read only when that id is accepted.
                if (int.TryParse(itemValueDictionary[itemIndex++], out tempInt)
                    && this.Controller.LabelList.Exists((BELabel label) => { return label.Id == tempInt; }))
                {
                    inputSlipAllocationData.LabelId = tempInt;

                    if (BEInputSlipData.ValidateLabelString(itemValueDictionary[itemIndex], false, itemValueDictionary[itemIndex]))
                    {
                        inputSlipAllocationData.LabelString = itemValueDictionary[itemIndex];
                    }
                }
                itemIndex += 1;

                // Column 34 is cast to InTranType and used only when ValidateInTranType accepts
                // it.
                if (int.TryParse(itemValueDictionary[itemIndex++], out tempInt)
                    && BEInputSlipData.ValidateInTranType((InTranType)tempInt, false, (InTranType)tempInt))
                {
                    inputSlipAllocationData.InTranType = (InTranType)tempInt;
                }

                // Both sides take the source's tax calculation modes whatever the pasted cells
                // say.
                inputSlipAllocationData.DrTaxCalcMode = drTaxCalcMode;
                inputSlipAllocationData.CrTaxCalcMode = crTaxCalcMode;

                // A side with no accepted tax class loses its account, sub-account, sub-item and
                // tax amounts, but keeps its money.
                if (inputSlipAllocationData.DrTaxClassId == 0)
                {
                    inputSlipAllocationData.DrKmkId = 0;
                    inputSlipAllocationData.DrHojoId = 0;
                    inputSlipAllocationData.DrShoId = 0;
                    inputSlipAllocationData.DrTaxMoney = 0.0M;
                    inputSlipAllocationData.DrTaxOrgMoney = 0.0M;
                }

                if (inputSlipAllocationData.CrTaxClassId == 0)
                {
                    inputSlipAllocationData.CrKmkId = 0;
                    inputSlipAllocationData.CrHojoId = 0;
                    inputSlipAllocationData.CrShoId = 0;
                    inputSlipAllocationData.CrTaxMoney = 0.0M;
                    inputSlipAllocationData.CrTaxOrgMoney = 0.0M;
                }

                // 「税計算無し」の場合は、シート情報を引き継がない
                if (drTaxCalcMode == TaxCalcMode.Nocalc
                    && inputSlipAllocationData.DrTaxMoney != 0.0M)
                {
                    // In no-tax-calculation mode a side that pasted a non-zero tax loses its money
                    // too. For example, money 1000 with tax 80 becomes all zero.
                    inputSlipAllocationData.DrMoney = 0.0M;
                    inputSlipAllocationData.DrTaxMoney = 0.0M;
                    inputSlipAllocationData.DrTaxOrgMoney = 0.0M;
                }

                if (crTaxCalcMode == TaxCalcMode.Nocalc
                    && inputSlipAllocationData.CrTaxMoney != 0.0M)
                {
                    inputSlipAllocationData.CrMoney = 0.0M;
                    inputSlipAllocationData.CrTaxMoney = 0.0M;
                    inputSlipAllocationData.CrTaxOrgMoney = 0.0M;
                }

                // 借方の場合
                BETaxClass drCheckTaxClass = this.Controller.JournalMasters.GetTaxClass(inputSlipAllocationData.DrTaxClassId);

                if (JournalCommonTools.IsZeroPercentTaxClass(drCheckTaxClass) // 「非課対」or「対象外」
                    || drTaxCalcMode == TaxCalcMode.Nocalc)
                {
                    // 貸借の消費税区分が非課対または税計算無しの場合税額情報をクリアする
                    if (inputSlipAllocationData.DrTaxMoney != 0.0M || inputSlipAllocationData.DrTaxOrgMoney != 0.0M)
                    {
                        inputSlipAllocationData.DrMoney = 0.0M;
                        inputSlipAllocationData.DrTaxMoney = 0.0M;
                        inputSlipAllocationData.DrTaxOrgMoney = 0.0M;
                    }
                }

                // 貸方の場合
                BETaxClass crCheckTaxClass = this.Controller.JournalMasters.GetTaxClass(inputSlipAllocationData.CrTaxClassId);

                if (JournalCommonTools.IsZeroPercentTaxClass(crCheckTaxClass) // 「非課対」or「対象外」
                    || crTaxCalcMode == TaxCalcMode.Nocalc)
                {
                    // 貸借の消費税区分が非課対または税計算無しの場合税額情報をクリアする
                    if (inputSlipAllocationData.CrTaxMoney != 0.0M || inputSlipAllocationData.CrTaxOrgMoney != 0.0M)
                    {
                        inputSlipAllocationData.CrMoney = 0.0M;
                        inputSlipAllocationData.CrTaxMoney = 0.0M;
                        inputSlipAllocationData.CrTaxOrgMoney = 0.0M;
                    }
                }

                // 貸方・借方が消費税科目の場合は、消費税を入力所得金額では計算しない
                BEKmk crCheckKmk = this.Controller.JournalMasters.GetKmk(inputSlipAllocationData.CrKmkId, false);
                if (JournalCommonTools.IsConsumptionTaxKmk(crCheckKmk))
                {
                    inputSlipAllocationData.CrTaxMoney = 0.0M;
                    inputSlipAllocationData.CrTaxOrgMoney = 0.0M;
                }
                else if ((crCheckKmk != null && inputSlipAllocationData.CrMoney != 0.0M)
                    && crTaxCalcMode != TaxCalcMode.Nocalc
                    )
                {
                    // The tax is recalculated from CrMoney using a rounding type taken from the
                    // account, sub-account and company. Only when it differs from the original tax
                    // are both amounts replaced. For example, money 1100 with original tax 100 and
                    // a computed 100 leaves the pasted CrTaxMoney as it was.
                    BEHojo hojo = this.Controller.JournalMasters.GetHojo(inputSlipAllocationData.CrHojoId);
                    TaxRoundType crTaxRoundType = JournalCommonTools.GetTaxRoundMode(crCheckKmk, hojo, this.Controller.Comp.TaxRoundMode);
                    decimal calcTax = JournalCommonTools.CalcTaxMoney(inputSlipAllocationData.CrMoney, crCheckTaxClass, crTaxCalcMode, crTaxRoundType, this.Controller.Comp);

                    if (inputSlipAllocationData.CrTaxOrgMoney != calcTax)
                    {
                        inputSlipAllocationData.CrTaxOrgMoney = calcTax;
                        inputSlipAllocationData.CrTaxMoney = inputSlipAllocationData.CrTaxOrgMoney;
                    }
                }

                // 貸方・借方が消費税科目の場合は、消費税を入力所得金額では計算しない
                BEKmk drCheckKmk = this.Controller.JournalMasters.GetKmk(inputSlipAllocationData.DrKmkId, false);
                // The debit side follows the same rules as the credit side: a consumption tax
                // account has its tax zeroed, and otherwise the tax is recalculated when money is
                // non-zero and calculation is enabled.
                if (JournalCommonTools.IsConsumptionTaxKmk(drCheckKmk))
                {
                    inputSlipAllocationData.DrTaxMoney = 0.0M;
                    inputSlipAllocationData.DrTaxOrgMoney = 0.0M;
                }
                else if ((drCheckKmk != null && inputSlipAllocationData.DrMoney != 0.0M)
                    && drTaxCalcMode != TaxCalcMode.Nocalc
                    )
                {
                    BEHojo hojo = this.Controller.JournalMasters.GetHojo(inputSlipAllocationData.DrHojoId);
                    TaxRoundType drTaxRoundType = JournalCommonTools.GetTaxRoundMode(drCheckKmk, hojo, this.Controller.Comp.TaxRoundMode);
                    decimal calcTax2 = JournalCommonTools.CalcTaxMoney(inputSlipAllocationData.DrMoney, drCheckTaxClass, drTaxCalcMode, drTaxRoundType, this.Controller.Comp);

                    if (inputSlipAllocationData.DrTaxOrgMoney != calcTax2)
                    {
                        inputSlipAllocationData.DrTaxOrgMoney = calcTax2;
                        inputSlipAllocationData.DrTaxMoney = inputSlipAllocationData.DrTaxOrgMoney;
                    }
                }

                // Every fully parsed row is added with its tax info entry at the same index.
                result.Add(inputSlipAllocationData);
                calcTaxMoneyInfoList.Add(calcTaxMoneyInfo);
            }

            return result;
        }
        #endregion

        #region - プライベートメソッド -- ラベル、区分関係 -
        /// <summary>
        /// ラベル入力ダイアログを表示します。
        /// </summary>
        /// <param name="row">入力行ordinalIndex</param>
        private void ShowLabelDialog(int row)
        {
            // 現在の値を表示するためのラベル
            BELabel currentLabel = this.Controller.LabelList.Find(label => label.Id == m_DataList[row].LabelId);
            // When the row's LabelId matches no label, the dialog starts from the initial label
            // setting. This can still be null when that id is not in the list either.
            if (currentLabel == null)
            {
                int initLabelId = this.Controller.RefAndInputSetting.InitLabel;
                currentLabel = this.Controller.LabelList.Find(label => label.Id == initLabelId);
            }

            using (AccLabelDialog form = new AccLabelDialog())
            {
                form.LabelList.AddRange(this.Controller.LabelList);

                form.LabelText = m_DataList[row].LabelString;
                form.SelectedLabel = currentLabel;
                // Delete is offered only when a current label exists according to
                // BELabel.IsNullOrEmpty.
                form.DeleteEnabled = !BELabel.IsNullOrEmpty(currentLabel);

                form.ShowDialog(this);

                BEJournalLabel updateLabel = null;

                // Results other than Update and Delete change nothing.
                switch (form.LabelDialogResult)
                {
                    case LabelDialogResult.Update:
                        // On a new slip the row is edited in memory, its cell refreshed and the
                        // slip marked as changed.
                        if (this.Controller.State == JournalClientState.New)
                        {
                            m_DataList[row].LabelId = form.SelectedLabel.Id;
                            m_DataList[row].LabelString = form.LabelText;

                            UpdateLabelIcon(row);
                            this.Controller.BeginChanged();
                        }
                        else if (this.Controller.State == JournalClientState.View
                            || this.Controller.State == JournalClientState.Remove)
                        {
                            // Rows already saved (HeaderId not 0) are updated through ModifyLabel,
                            // which receives RemId and UpdateTime. Unsaved rows are edited in
                            // memory as on a new slip. In any other state nothing happens.
                            if (m_DataList[row].HeaderId != 0)
                            {
                                updateLabel = new BEJournalLabel()
                                {
                                    Id = m_DataList[row].RemId,
                                    JournalHeaderId = m_DataList[row].HeaderId,
                                    LabelId = form.SelectedLabel.Id,
                                    LabelString = form.LabelText,
                                    UpdateTime = m_DataList[row].UpdateTime
                                };

                                this.Controller.ModifyLabel(updateLabel, row);
                            }
                            else
                            {
                                m_DataList[row].LabelId = form.SelectedLabel.Id;
                                m_DataList[row].LabelString = form.LabelText;

                                UpdateLabelIcon(row);
                                this.Controller.BeginChanged();
                            }
                        }
                        break;

                    case LabelDialogResult.Delete:
                        // Delete on a new slip calls BeginChanged, like the other local
                        // edits.
                        if (this.Controller.State == JournalClientState.New)
                        {
                            // LabelId 0 with an empty string means no label, which UpdateLabelIcon
                            // shows as cell value -1.
                            m_DataList[row].LabelId = 0;
                            m_DataList[row].LabelString = string.Empty;

                            UpdateLabelIcon(row);
                            this.Controller.BeginChanged();
                        }
                        else if (this.Controller.State == JournalClientState.View
                            || this.Controller.State == JournalClientState.Remove)
                        {
                            // As with Update, saved rows send a cleared label through ModifyLabel,
                            // while unsaved rows are cleared in memory.
                            if (m_DataList[row].HeaderId != 0)
                            {
                                updateLabel = new BEJournalLabel()
                                {
                                    Id = m_DataList[row].RemId,
                                    JournalHeaderId = m_DataList[row].HeaderId,
                                    LabelId = 0,
                                    LabelString = string.Empty,
                                    UpdateTime = m_DataList[row].UpdateTime
                                };

                                this.Controller.ModifyLabel(updateLabel, row);
                            }
                            else
                            {
                                m_DataList[row].LabelId = 0;
                                m_DataList[row].LabelString = string.Empty;

                                UpdateLabelIcon(row);
                                this.Controller.BeginChanged();
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// 入力区分ダイアログを表示します。
        /// </summary>
        /// <param name="row">入力行</param>
        private void ShowInTranDialog(int row)
        {
            // The dialog is built with the input type names, the row's current type and the
            // company's bu management mode.
            using (AccInTranSettingsDialog form = new AccInTranSettingsDialog(this.Controller.InTranNameList, m_DataList[row].InTranType, this.Controller.Comp.BuManageMode))
            {
                form.VisibleCheckBox = true;
                // Any result other than OK leaves every row and the changed state untouched.
                if (form.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                if (form.ReflectAll)
                {
                    for (int i = 0; i < m_DataList.Count; i++)
                    {
                        BEInputSlipAllocationData slipAllocationData = m_DataList[i];

                        // 会社が部門管理なしの場合 …部課コードが入ってない行 は更新しない
                        bool isNoManageAndNull = !IsBuManage && slipAllocationData.MgrId != 0;

                        // 会社が部門管理ありの場合 …行に部課コードと部門コードが入っている場合 or カーソル行 は更新する
                        bool isLinkedAndCursor = IsBuManage && slipAllocationData.MgrId != 0 && slipAllocationData.BuId != 0 || row == i;

                        // Because && binds tighter than ||, the cursor row is always updated.
                        // Otherwise, with bu management a row needs both MgrId and BuId set, and
                        // without it MgrId set. For example, with bu management, a non-cursor row
                        // with MgrId 5 and BuId 0 is skipped.
                        if (isNoManageAndNull || isLinkedAndCursor)
                        {
                            slipAllocationData.InTranType = form.SelectedInTranType;
                            UpdateInTranIcon(i);
                        }
                    }
                }
                else
                {
                    m_DataList[row].InTranType = form.SelectedInTranType;
                    UpdateInTranIcon(row);
                }

                // Reached on either branch after OK, so the slip is marked as changed even when
                // the chosen type equals the old one.
                this.Controller.BeginChanged();
            }
        }

        /// <summary>
        /// ラベル行のアイコンを現在の値で更新します。
        /// </summary>
        /// <param name="row">入力行ordinalIndex</param>
        private void UpdateLabelIcon(int row)
        {
            // LabelId 0 gives cell value -1; any other id gives LabelId - 1, so LabelId 3 gives 2.
            if (m_DataList[row].LabelId == 0)
            {
                this.SetCellValue(row, "Label", -1);
            }
            else
            {
                this.SetCellValue(row, "Label", m_DataList[row].LabelId - 1);
            }
        }

        /// <summary>
        /// 入力区分行のアイコンを現在の値で更新します。
        /// </summary>
        /// <param name="row">入力行ordinalIndex</param>
        private void UpdateInTranIcon(int row)
        {
            // The cell value is whatever GetInTranImageIndex returns for the row's current
            // InTranType.
            this.SetCellValue(row, "InTranName", JournalCommonTools.GetInTranImageIndex(m_DataList[row].InTranType));
        }
        #endregion
    }
}
