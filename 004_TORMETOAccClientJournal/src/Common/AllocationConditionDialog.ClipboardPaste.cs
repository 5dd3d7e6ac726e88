/*
 * Reads up to the first two tab-separated rows of clipboard text and copies their values into the
 * dialog's allocation entity m_BEInputAllocation: debit fields first, then credit fields, then
 * summary, label and in-transaction type. A value is stored only after it parses, passes a
 * BEInputSlipData validator or resolves through AllocationMasters, so a rejected cell leaves the
 * current field value in place. After a row is read, some fields are cleared for the transfer-form
 * program and any side without a tax class is reset. Tax amounts are then zeroed or recalculated
 * from the tax class, calc mode and rounding mode. The out PastDataCalcTaxMoneyInfo tells the
 * caller which sides had both tax cells left blank.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClTools;
using TORMETO.BaseFramework;
using TORMETO.OutputTools;
using TORMETO.UITools;
using TORMETO.Controls;

namespace TORMETO.Acc.Client.Journal.Common
{
    public partial class AllocationConditionDialog<T> : TormetoDialog where T : class, ICloneable, new()
    {
        /// <summary>
        /// gridPasteIDの件数分のクリップボード情報を取り込み、分訳情報に反映させる
        /// </summary>
        /// <param name="calcTaxMoneyInfo"></param>
        private void PasteClipboardInputSlipList(
            out PastDataCalcTaxMoneyInfo calcTaxMoneyInfo)
        {
            // calcTaxMoneyInfo is created before the empty-clipboard return, so the caller never
            // receives null; its DrCalc and CrCalc flags are set only when a side is pasted with
            // both tax cells blank.
            ClipboardViewer clipboard = CommandManager.ClipboardViewer;
            calcTaxMoneyInfo = new PastDataCalcTaxMoneyInfo();

            // クリップボードに値がなければ終了
            if (!clipboard.HasText)
            {
                return;
            }

            string clipText = clipboard.Text;
            System.Text.StringBuilder itemNameLine = new System.Text.StringBuilder();

            // クリップボードに記憶されているはずのカラム情報を格納。(前後の'"'を除去するため)
            List<string> itemNameList = GetClipboardHeaderItemNameList();

            // クリップボードヘッダの項目名を結合
            itemNameList.ForEach(item =>
            {
                // A tab goes after every name except the last, so names A, B, C rebuild as
                // "A\tB\tC". That string can then be compared exactly with the first clipboard
                // row.
                if (itemNameList.IndexOf(item) < itemNameList.Count - 1)
                {
                    itemNameLine.Append(item + "\t");
                }
                else
                {
                    itemNameLine.Append(item);
                }
            });

            string[] newLineSplitter = new string[1] { "\r\n" };
            string[] splitter = new string[1] { "\t" };
            // StringSplitOptions.None keeps empty segments, so a trailing CRLF adds a final empty
            // element; only elements 0 and 1 are ever read.
            string[] slipLineList = clipText.Split(newLineSplitter, StringSplitOptions.None);

            // 開始インデックス「0」、終了インデックス「2」で固定
            for (int slipLine = 0; slipLine < 2; slipLine++)
            {
                // ヘッダ行である場合は評価しない
                if (slipLine == 0 && slipLineList[slipLine] == itemNameLine.ToString())
                {
                    // With a matching header row, the data row is element 1. Without one, rows 0
                    // and 1 are both written into the same m_BEInputAllocation, and valid cells in
                    // row 1 overwrite those from row 0.
                    continue;
                }

                // 2行目が存在しない場合は終了する
                if (slipLineList.Length < 2)
                {
                    // This length test comes after the header check, so text with a single line
                    // stops here before any row is applied, whether or not that line is the
                    // header.
                    break;
                }
                string[] valueItemList = slipLineList[slipLine].Split(splitter, StringSplitOptions.None);
                if (valueItemList.Length != itemNameList.Count)
                {
                    // A row whose field count differs from the header's name count is skipped
                    // entirely rather than partly read.
                    continue;
                }

                // idx walks a fixed layout. Debit: 0 money, 1 tax, 2 tax-org money, 3 account
                // code, then codes at 5, 7, 9 and 11 (idx += 2 steps over the column after each),
                // and 13 calc mode. Credit repeats this at 14–27. Then 28 summary, 31 label id, 32
                // label string, 33 in-transaction type.
                int idx = 0; decimal decTemp = 0; Int32 intTemp = 0; BEKmk kmk = null; BEHojo hojo = null;
                BEHojo sho = null; BETaxClass taxClass = null; BEBu bu = null;
                bool calcTaxFlg = false;
                // If parsing or either check fails, DrMoney keeps its current value rather than
                // becoming zero.
                if (decimal.TryParse(valueItemList[idx], out decTemp) &&
                    BEInputSlipData.ValidateDrMoney(decTemp, false, decTemp) &&
                    ValidatePasteMoney(decTemp))
                {
                    m_BEInputAllocation.DrMoney = decTemp;
                }
                ++idx;
                // This tests the entity's DrMoney, not the parsed cell. A rejected amount still
                // lets the tax cells apply if DrMoney was already nonzero, while a zero DrMoney
                // skips both tax cells.
                if (m_BEInputAllocation.DrMoney != decimal.Zero)
                {
                    if (String.IsNullOrEmpty(valueItemList[idx]))
                    {
                        // A blank tax cell marks the side for calculation instead of being read as
                        // zero.
                        calcTaxFlg = true;
                    }
                    else if (decimal.TryParse(valueItemList[idx], out decTemp) &&
                        BEInputSlipData.ValidateDrTaxMoney(decTemp, false, decTemp) &&
                        ValidatePasteTaxMoney(decTemp))
                    {
                        m_BEInputAllocation.DrTaxMoney = decTemp;
                    }
                }
                ++idx;
                if (m_BEInputAllocation.DrMoney != decimal.Zero)
                {
                    // DrCalc is reported only when both the tax and tax-org cells are blank. A
                    // blank tax cell with a filled tax-org cell still tries to store the tax-org
                    // value.
                    if (calcTaxFlg && String.IsNullOrEmpty(valueItemList[idx]))
                    {
                        calcTaxMoneyInfo.DrCalc = true;
                    }
                    else if (decimal.TryParse(valueItemList[idx], out decTemp) &&
                        BEInputSlipData.ValidateDrTaxOrgMoney(decTemp, false, decTemp) &&
                        ValidatePasteTaxMoney(decTemp))
                    {
                        m_BEInputAllocation.DrTaxOrgMoney = decTemp;
                    }
                }
                ++idx;
                // If the account code does not resolve, DrKmkId stays unchanged and kmk becomes
                // null, which skips the sub-account, sho and tax-class steps for this side.
                kmk = AllocationMasters.GetKmk(valueItemList[idx], true);
                if (kmk != null)
                {
                    m_BEInputAllocation.DrKmkId = kmk.Id;
                }
                idx += 2;
                hojo = null;
                if (kmk != null)
                {//EBILINGで補助科目を表示しないマスタでも、補助科コードの表示チェックボックスをONにしておけば、パスワードのような文字列が登録できてしまっていたため、補助科目、補助サブがある場合にのみコードの入力を許可する
                    // Because hojo stays null when the account has no HojoCount or CyuCount, the
                    // sho step below is skipped as well.
                    if (kmk.HojoCount > 0 || kmk.CyuCount > 0)
                    {
                        hojo = AllocationMasters.GetHojo(valueItemList[idx], kmk.Id);
                        if (hojo != null)
                        {
                            m_BEInputAllocation.DrHojoId = hojo.Id;
                        }
                    }
                }
                idx += 2;
                sho = null;
                // The sho code is looked up only under a resolved hojo whose ShoCount is above
                // zero, using hojo.Id as scope.
                if (hojo != null && hojo.ShoCount > 0)
                {
                    sho = AllocationMasters.GetSho(valueItemList[idx], hojo.Id);
                    if (sho != null)
                    {
                        m_BEInputAllocation.DrShoId = sho.Id;
                    }
                }
                idx += 2;
                taxClass = null;
                if (kmk != null)
                {
                    taxClass = AllocationMasters.GetTaxClass(valueItemList[idx]);
                    // A class is stored only if ValidateKmkTaxClassCombination accepts it for this
                    // account under the client collation. Otherwise DrTaxClassId keeps its value,
                    // and a value of 0 resets the debit side further down.
                    if (taxClass != null && JournalCommonTools.ValidateKmkTaxClassCombination(
                            kmk, taxClass, m_Controller.ClientInfo.Collation))
                    {
                        m_BEInputAllocation.DrTaxClassId = taxClass.Id;
                    }
                }
                idx += 2;
                bu = null;
                // Bu is read only for the Chouseihyo program and when GetBuEnabled allows it for
                // this account and company; the code is resolved within m_BEInputAllocation.MgrId.
                if (m_InputProgramClass == InputProgramClass.Chouseihyo &&
                    JournalCommonTools.GetBuEnabled(kmk, m_Controller.XComp.Comp))
                {
                    bu = AllocationMasters.GetBu(valueItemList[idx], true, m_BEInputAllocation.MgrId);
                    if (bu != null)
                    {
                        m_BEInputAllocation.DrBuId = bu.Id;
                    }
                }
                idx += 2;
                if (Int32.TryParse(valueItemList[idx], out intTemp) &&
                    BEInputSlipData.ValidateDrTaxCalcMode((TaxCalcMode)intTemp, false, (TaxCalcMode)intTemp))
                {
                    TaxCalcMode eTaxCalcMode = (TaxCalcMode)intTemp;
                    // HojoSetting defers along sho, hojo, account and company, taking the first
                    // mode that is not HojoSetting, and falls back to Nontax if all of them defer.
                    // For example, with sho null and hojo also on HojoSetting, the account's mode
                    // is used.
                    if (eTaxCalcMode == TaxCalcMode.HojoSetting)
                    {
                        if (sho != null && sho.TaxCalcMode != TaxCalcMode.HojoSetting)
                        {
                            eTaxCalcMode = sho.TaxCalcMode;
                        }
                        else if (hojo != null && hojo.TaxCalcMode != TaxCalcMode.HojoSetting)
                        {
                            eTaxCalcMode = hojo.TaxCalcMode;
                        }
                        else if (kmk != null && kmk.TaxCalcMode != TaxCalcMode.HojoSetting)
                        {
                            eTaxCalcMode = kmk.TaxCalcMode;
                        }
                        else if (m_Controller.Comp.TaxCalcMode != TaxCalcMode.HojoSetting)
                        {
                            eTaxCalcMode = m_Controller.XComp.Comp.TaxCalcMode;
                        }
                        else
                        {
                            eTaxCalcMode = TaxCalcMode.Nontax;
                        }
                    }
                    m_BEInputAllocation.DrTaxCalcMode = eTaxCalcMode;
                }
                ++idx;
                // The credit block mirrors the debit block with its own fields and validators.
                if (decimal.TryParse(valueItemList[idx], out decTemp) &&
                    BEInputSlipData.ValidateCrMoney(decTemp, false, decTemp) &&
                    ValidatePasteMoney(decTemp))
                {
                    m_BEInputAllocation.CrMoney = decTemp;
                }
                ++idx;
                // calcTaxFlg is reset so a blank debit tax cell cannot trigger CrCalc.
                calcTaxFlg = false;
                if (m_BEInputAllocation.CrMoney != decimal.Zero)
                {
                    if (String.IsNullOrEmpty(valueItemList[idx]))
                    {
                        calcTaxFlg = true;
                    }
                    else if (decimal.TryParse(valueItemList[idx], out decTemp) &&
                        BEInputSlipData.ValidateCrTaxMoney(decTemp, false, decTemp) &&
                        ValidatePasteTaxMoney(decTemp))
                    {
                        m_BEInputAllocation.CrTaxMoney = decTemp;
                    }
                }
                ++idx;
                if (m_BEInputAllocation.CrMoney != decimal.Zero)
                {
                    if (calcTaxFlg && String.IsNullOrEmpty(valueItemList[idx]))
                    {
                        calcTaxMoneyInfo.CrCalc = true;
                    }
                    else if (decimal.TryParse(valueItemList[idx], out decTemp) &&
                        BEInputSlipData.ValidateCrTaxOrgMoney(decTemp, false, decTemp) &&
                        ValidatePasteTaxMoney(decTemp))
                    {
                        m_BEInputAllocation.CrTaxOrgMoney = decTemp;
                    }
                }
                ++idx;
                // kmk, hojo, sho, taxClass and bu are reassigned from the credit cells, so no
                // debit lookup result carries over.
                kmk = AllocationMasters.GetKmk(valueItemList[idx], true);
                if (kmk != null)
                {
                    m_BEInputAllocation.CrKmkId = kmk.Id;
                }
                idx += 2;
                hojo = null;
                if (kmk != null)
                {//EBILINGで補助科目を表示しないマスタでも、補助科コードの表示チェックボックスをONにしておけば、パスワードのような文字列が登録できてしまっていたため、補助科目、補助サブがある場合にのみコードの入力を許可する
                    if (kmk.HojoCount > 0 || kmk.CyuCount > 0)
                    {
                        hojo = AllocationMasters.GetHojo(valueItemList[idx], kmk.Id);
                        if (hojo != null)
                        {
                            m_BEInputAllocation.CrHojoId = hojo.Id;
                        }
                    }
                }
                idx += 2;
                sho = null;
                if (hojo != null && hojo.ShoCount > 0)
                {
                    sho = AllocationMasters.GetSho(valueItemList[idx], hojo.Id);
                    if (sho != null)
                    {
                        m_BEInputAllocation.CrShoId = sho.Id;
                    }
                }
                idx += 2;
                taxClass = null;
                if (kmk != null)
                {
                    taxClass = AllocationMasters.GetTaxClass(valueItemList[idx]);
                    if (taxClass != null && JournalCommonTools.ValidateKmkTaxClassCombination(
                            kmk, taxClass, m_Controller.ClientInfo.Collation))
                    {
                        m_BEInputAllocation.CrTaxClassId = taxClass.Id;
                    }
                }
                idx += 2;
                bu = null;
                if (m_InputProgramClass == InputProgramClass.Chouseihyo &&
                    JournalCommonTools.GetBuEnabled(kmk, m_Controller.XComp.Comp))
                {
                    bu = AllocationMasters.GetBu(valueItemList[idx], true, m_BEInputAllocation.MgrId);
                    if (bu != null)
                    {
                        m_BEInputAllocation.CrBuId = bu.Id;
                    }
                }
                idx += 2;
                if (Int32.TryParse(valueItemList[idx], out intTemp) &&
                    BEInputSlipData.ValidateCrTaxCalcMode((TaxCalcMode)intTemp, false, (TaxCalcMode)intTemp))
                {
                    TaxCalcMode eTaxCalcMode = (TaxCalcMode)intTemp;
                    if (eTaxCalcMode == TaxCalcMode.HojoSetting)
                    {
                        if (sho != null && sho.TaxCalcMode != TaxCalcMode.HojoSetting)
                        {
                            eTaxCalcMode = sho.TaxCalcMode;
                        }
                        else if (hojo != null && hojo.TaxCalcMode != TaxCalcMode.HojoSetting)
                        {
                            eTaxCalcMode = hojo.TaxCalcMode;
                        }
                        else if (kmk != null && kmk.TaxCalcMode != TaxCalcMode.HojoSetting)
                        {
                            eTaxCalcMode = kmk.TaxCalcMode;
                        }
                        else if (m_Controller.Comp.TaxCalcMode != TaxCalcMode.HojoSetting)
                        {
                            eTaxCalcMode = m_Controller.XComp.Comp.TaxCalcMode;
                        }
                        else
                        {
                            eTaxCalcMode = TaxCalcMode.Nontax;
                        }
                    }
                    m_BEInputAllocation.CrTaxCalcMode = eTaxCalcMode;
                }
                ++idx;
                // The summary needs no parsing; it is stored only if ValidateSummary accepts the
                // raw cell text.
                if (BEInputSlipData.ValidateSummary(valueItemList[idx], false, valueItemList[idx]))
                {
                    m_BEInputAllocation.JournalSummary = valueItemList[idx];
                }
                // Steps from the summary at 28 over two columns to the label id at 31.
                idx += 3;
                // The label id must match an entry in m_Controller.LabelList; only then is the
                // label-string column read and validated.
                if (Int32.TryParse(valueItemList[idx], out intTemp) &&
                    m_Controller.LabelList.Exists(label => { return label.Id == intTemp; }))
                {
                    m_BEInputAllocation.LabelId = intTemp;
                    ++idx;
                    if (BEInputSlipData.ValidateLabelString(valueItemList[idx], false, valueItemList[idx]))
                    {
                        m_BEInputAllocation.LabelString = valueItemList[idx];
                    }
                }
                else
                {
                    // Steps over the label-string column even when the id is rejected, so the
                    // in-transaction type is always read from column 33.
                    ++idx;
                }
                ++idx;
                if (Int32.TryParse(valueItemList[idx], out intTemp) &&
                    BEInputSlipData.ValidateInTranType((InTranType)intTemp, false, (InTranType)intTemp))
                {
                    m_BEInputAllocation.JournalInTranType = (InTranType)intTemp;
                }
                // For NyuukinTransferForm, the Bu ids, label and in-transaction type are cleared
                // after reading, whatever the row held.
                if (m_InputProgramClass == InputProgramClass.NyuukinTransferForm)
                {
                    m_BEInputAllocation.DrBuId = 0;
                    m_BEInputAllocation.CrBuId = 0;

                    m_BEInputAllocation.LabelId = 0;
                    m_BEInputAllocation.LabelString = String.Empty;

                    m_BEInputAllocation.JournalInTranType = InTranType.None;
                }
                // A side still without a tax class loses its account, sub-codes, Bu and both tax
                // amounts, keeping only its money and calc mode. The account lookups below then
                // find nothing for that side.
                if (m_BEInputAllocation.DrTaxClassId == 0)
                {
                    m_BEInputAllocation.DrKmkId = 0;
                    m_BEInputAllocation.DrHojoId = 0;
                    m_BEInputAllocation.DrShoId = 0;
                    m_BEInputAllocation.DrBuId = 0;
                    m_BEInputAllocation.DrTaxMoney = decimal.Zero;
                    m_BEInputAllocation.DrTaxOrgMoney = decimal.Zero;
                }
                if (m_BEInputAllocation.CrTaxClassId == 0)
                {
                    m_BEInputAllocation.CrKmkId = 0;
                    m_BEInputAllocation.CrHojoId = 0;
                    m_BEInputAllocation.CrShoId = 0;
                    m_BEInputAllocation.CrBuId = 0;
                    m_BEInputAllocation.CrTaxMoney = decimal.Zero;
                    m_BEInputAllocation.CrTaxOrgMoney = decimal.Zero;
                }

                BETaxClass drOldTaxClass = AllocationMasters.GetTaxClass(m_BEInputAllocation.DrTaxClassId);
                // Under a zero-percent class or Nontax mode, any nonzero tax amount clears all
                // three amounts for the side. For example, DrMoney 1000 with DrTaxMoney 100
                // becomes 0, 0, 0, while 1000 with both tax amounts 0 is kept.
                if (JournalCommonTools.IsZeroPercentTaxClass(drOldTaxClass) || m_BEInputAllocation.DrTaxCalcMode == TaxCalcMode.Nontax)
                {
                    if (m_BEInputAllocation.DrTaxMoney != decimal.Zero || m_BEInputAllocation.DrTaxOrgMoney != decimal.Zero)
                    {
                        m_BEInputAllocation.DrMoney = decimal.Zero;
                        m_BEInputAllocation.DrTaxMoney = decimal.Zero;
                        m_BEInputAllocation.DrTaxOrgMoney = decimal.Zero;
                    }
                }
                BETaxClass crOldTaxClass = AllocationMasters.GetTaxClass(m_BEInputAllocation.CrTaxClassId);
                if (JournalCommonTools.IsZeroPercentTaxClass(crOldTaxClass) || m_BEInputAllocation.CrTaxCalcMode == TaxCalcMode.Nontax)
                {
                    if (m_BEInputAllocation.CrTaxMoney != decimal.Zero || m_BEInputAllocation.CrTaxOrgMoney != decimal.Zero)
                    {
                        m_BEInputAllocation.CrMoney = decimal.Zero;
                        m_BEInputAllocation.CrTaxMoney = decimal.Zero;
                        m_BEInputAllocation.CrTaxOrgMoney = decimal.Zero;
                    }
                }
                // Credit is rechecked before debit; the two blocks read and write separate fields,
                // so this order does not change the result.
                BEKmk crOldKmk = AllocationMasters.GetKmk(m_BEInputAllocation.CrKmkId, false);
                // If IsConsumptionTaxKmk reports true for the credit account, both credit tax
                // amounts are set to zero and no recalculation happens.
                if (JournalCommonTools.IsConsumptionTaxKmk(crOldKmk))
                {
                    m_BEInputAllocation.CrTaxMoney = decimal.Zero;
                    m_BEInputAllocation.CrTaxOrgMoney = decimal.Zero;
                }
                else if (crOldKmk != null && m_BEInputAllocation.CrMoney != decimal.Zero && m_BEInputAllocation.CrTaxCalcMode != TaxCalcMode.Nontax)
                {
                    BEHojo crOldHojo = AllocationMasters.GetHojo(m_BEInputAllocation.CrHojoId);
                    TaxRoundType eOldTaxRoundMode = JournalCommonTools.GetTaxRoundMode(crOldKmk, crOldHojo, m_Controller.XComp.Comp.TaxRoundMode);
                    // Tax is recomputed from CrMoney, the class, the calc mode and a rounding mode
                    // taken from account, sub-account or company. If the result differs from
                    // CrTaxOrgMoney, both tax fields take it; if it matches, a differing pasted
                    // CrTaxMoney is kept.
                    decimal decNewCrTaxMoney = JournalCommonTools.CalcTaxMoney(m_BEInputAllocation.CrMoney, crOldTaxClass,
                        m_BEInputAllocation.CrTaxCalcMode, eOldTaxRoundMode, m_Controller.Comp);
                    if (m_BEInputAllocation.CrTaxOrgMoney != decNewCrTaxMoney)
                    {
                        m_BEInputAllocation.CrTaxOrgMoney = decNewCrTaxMoney;
                        m_BEInputAllocation.CrTaxMoney = m_BEInputAllocation.CrTaxOrgMoney;
                    }
                }
                // The debit side follows the same rules using drOldTaxClass, which was looked up
                // before the zero-percent check.
                BEKmk drOldKmk = AllocationMasters.GetKmk(m_BEInputAllocation.DrKmkId, false);
                if (JournalCommonTools.IsConsumptionTaxKmk(drOldKmk))
                {
                    m_BEInputAllocation.DrTaxMoney = decimal.Zero;
                    m_BEInputAllocation.DrTaxOrgMoney = decimal.Zero;
                }
                else if (drOldKmk != null && m_BEInputAllocation.DrMoney != decimal.Zero && m_BEInputAllocation.DrTaxCalcMode != TaxCalcMode.Nontax)
                {
                    BEHojo drOldHojo = AllocationMasters.GetHojo(m_BEInputAllocation.DrHojoId);
                    TaxRoundType eOldTaxRoundMode = JournalCommonTools.GetTaxRoundMode(drOldKmk, drOldHojo, m_Controller.XComp.Comp.TaxRoundMode);
                    decimal decNewDrTaxMoney = JournalCommonTools.CalcTaxMoney(m_BEInputAllocation.DrMoney, drOldTaxClass,
                        m_BEInputAllocation.DrTaxCalcMode, eOldTaxRoundMode, m_Controller.Comp);
                    if (m_BEInputAllocation.DrTaxOrgMoney != decNewDrTaxMoney)
                    {
                        m_BEInputAllocation.DrTaxOrgMoney = decNewDrTaxMoney;
                        m_BEInputAllocation.DrTaxMoney = m_BEInputAllocation.DrTaxOrgMoney;
                    }
                }
            }
        }
    }
}
