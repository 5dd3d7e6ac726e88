/*
 * Holds the command handlers for the journal entry form, plus a parser that turns tab-separated
 * clipboard text into journal slip rows. The parser splits the text into lines and fields and
 * resolves each code column against Controller.JournalMasters. It validates every value through
 * BEInputSlipData, then clears or recomputes tax amounts so that each side fits its tax class and
 * calculation mode. Most button handlers pass the work to Controller (Save, Search, LeaveInput,
 * EnterInput, Undo, SyncCacheMaster, LoadMaster) and then move focus, several of them checking
 * Controller.State and backing up and restoring focus around the call. Saving first assigns a
 * journal number in monthly mode and fills in missing departments, then commits the pending table
 * cell before Controller.Save runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TORMETO.ApplicationIntegration;
using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts;
using TORMETO.Acc.UIParts.SearchResult;
using TORMETO.Controls;
using TORMETO.Controls.Design;
using TORMETO.UITools;
using Target.FunctionFW;
using TORMETO.OutputTools;
using TORMETO.Acc.UIParts.QandA;
using TORMETO.ClientProxy;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.EDocIntegration;
using TORMETO.Acc.Client.Journal.A210.Output;


namespace TORMETO.Acc.Client.Journal.A210
{
    public partial class MainForm : JournalCommonClientBase, IOutputMainForm
    {

        #region クリップボードの読み込み

        /// <summary>
        /// クリップボードから読み込んだ仕訳データのリスト(消費税金額ではなく消費税マスタの金額で取得)
        /// </summary>
        /// <param name="calcTaxMoneyInfoList">消費税の再計算が必要かを判定するオブジェクトのリスト</param>
        private List<BEInputSlipData> GetClipboardInputSlipList(out List<PastDataCalcTaxMoneyInfo> calcTaxMoneyInfoList)
        {
            // Builds two parallel lists: each accepted row adds one slip to inputSlipList and one
            // PastDataCalcTaxMoneyInfo to calcTaxMoneyInfoList, so the two share indexes. The out
            // list is created before the early return, so callers get an empty list rather than
            // null.
            List<BEInputSlipData> inputSlipList = new List<BEInputSlipData>();
            calcTaxMoneyInfoList = new List<PastDataCalcTaxMoneyInfo>();

            ClipboardViewer cbv = this.CommandManager.ClipboardViewer;
            // With no text on the clipboard, both lists come back empty.
            if (!cbv.HasText)
                return inputSlipList;

            string dataText = cbv.Text;

            //項目名の行
            StringBuilder itemNameLine = new StringBuilder();
            // The expected header row is rebuilt by joining the item names with tabs, so a pasted
            // block whose first line is exactly this text has that line skipped. The number of
            // names also fixes how many tab-separated fields a data row must have before it is
            // read at all.
            List<string> itemNameList = GetClipboardHeaderItemNameList();
            itemNameList.ForEach(item =>
            {
                if (itemNameList.IndexOf(item) < itemNameList.Count - 1)
                    itemNameLine.Append(item + "\t");//最終以外の項目の後ろにタブを付ける
                else
                    itemNameLine.Append(item);//最終は付けない
            });


            // Lines are split only on Environment.NewLine and fields only on a single tab, with
            // empty entries kept, so blank cells keep their positions.
            string[] delimiter1 = new string[] { Environment.NewLine };
            string[] delimiter2 = new string[] { "\t" };
            //クリップボードのデータを行に分割
            string[] splitedList = dataText.Split(delimiter1, StringSplitOptions.None);
            // The last segment after the final line break is never read, so a data row counts only
            // when a line break follows it; text with no line break at all gives no rows.
            for (int i = 0; i < splitedList.Length - 1; i++)
            {
                //項目名と一致する場合はスルー
                if (i == 0 && splitedList[i] == itemNameLine.ToString())
                    continue;

                //各行をタブで分割
                var splitedItemList = splitedList[i].Split(delimiter2, StringSplitOptions.None);
                //各フィールドを仕訳データへセット
                if (splitedItemList.Length == itemNameList.Count)
                {
                    // Fields are read by position, with itemCount as the cursor. Traced through
                    // the code, the layout is: 0 to 2 debit amount, tax amount and taxable amount;
                    // 3 account, 5 sub-account, 7 branch, 9 tax class, 11 department (each code is
                    // followed by one column the cursor steps over); 13 calc mode; 14 to 27 the
                    // same for credit; 28 summary; 29 and 30 the two numbers; 31 and 32 label id
                    // and text; 33 in-transaction type.
                    int itemCount = 0;//セット位置
                    var bIS = new BEInputSlipData();
                    decimal inputValue = 0;
                    int intTemp = 0;

                    BEKmk kamokuData = null;
                    BEHojo hojoData = null;
                    BEHojo subData = null;
                    BETaxClass taxData = null;
                    BEBu buData = null;
                    bool needCalc = false;
                    // The DrCalc and CrCalc flags are only set in this method, never read here;
                    // they travel back to the caller through the parallel list.
                    PastDataCalcTaxMoneyInfo calcInfo = new PastDataCalcTaxMoneyInfo();

                    // TryParse leaves inputValue at 0 on failure, but the amount is assigned only
                    // when parsing and both validators succeed; otherwise DrMoney keeps whatever
                    // the new slip holds.
                    if (decimal.TryParse(splitedItemList[itemCount], out inputValue) && BEInputSlipData.ValidateDrMoney(inputValue, false, inputValue) && ValidatePasteMoney(inputValue))
                        bIS.DrMoney = inputValue;
                    itemCount++;
                    // needCalc becomes true only when the debit tax-amount field is empty, and
                    // DrCalc is then set only if the taxable-amount field is empty too. Example:
                    // amount 1000 with both tax fields blank sets DrCalc; amount 1000 with tax
                    // blank and taxable 80 stores 80 and leaves DrCalc false.
                    if ((bIS.DrMoney != 0))//金額で0を設定したら、関連する項目の検証はしない
                    {
                        if (string.IsNullOrEmpty(splitedItemList[itemCount]))//消費税額は空欄だが消費税区分は指定されているか
                            needCalc = true;
                        else if (decimal.TryParse(splitedItemList[itemCount], out inputValue) && BEInputSlipData.ValidateDrTaxMoney(inputValue, false, inputValue) && ValidatePasteTaxMoney(inputValue))
                            bIS.DrTaxMoney = inputValue;
                    }
                    itemCount++;
                    if ((bIS.DrMoney != 0))//金額で0を設定したら、関連する項目の検証はしない
                    {
                        if (needCalc && string.IsNullOrEmpty(splitedItemList[itemCount]))//消費税額、消費税区分とも空欄か
                            calcInfo.DrCalc = true;
                        else if (decimal.TryParse(splitedItemList[itemCount], out inputValue) && BEInputSlipData.ValidateDrTaxOrgMoney(inputValue, false, inputValue) && ValidatePasteTaxMoney(inputValue))
                            bIS.DrTaxOrgMoney = inputValue;
                    }
                    itemCount++;
                    //科目
                    kamokuData = null;
                    // The account is looked up by its pasted code. An unknown code leaves DrKmkId
                    // unset, which also blocks the sub-account and tax-class lookups for this
                    // side.
                    kamokuData = Controller.JournalMasters.GetKmk(splitedItemList[itemCount], true);
                    if (kamokuData != null)
                    {
                        bIS.DrKmkId = kamokuData.Id;
                    }
                    // Stepping by two passes over the column after the code without reading it.
                    itemCount += 2;
                    //補助
                    hojoData = null;
                    if (kamokuData != null)
                    {
                        // A sub-account code is resolved only for accounts whose HojoCount or
                        // CyuCount is above zero; for any other account the pasted code is
                        // ignored.
                        if (kamokuData.HojoCount > 0 || kamokuData.CyuCount > 0)
                        {
                            hojoData = Controller.JournalMasters.GetHojo(splitedItemList[itemCount], kamokuData.Id);
                            if (hojoData != null)
                            {
                                bIS.DrHojoId = hojoData.Id;
                            }
                        }
                    }
                    itemCount += 2;
                    //枝番
                    subData = null;
                    // The branch lookup needs a resolved sub-account with ShoCount above zero, so
                    // it depends on the previous step succeeding.
                    if (hojoData != null && hojoData.ShoCount > 0)
                    {
                        subData = Controller.JournalMasters.GetSho(splitedItemList[itemCount], hojoData.Id);
                        if (subData != null)
                        {
                            bIS.DrShoId = subData.Id;
                        }
                    }
                    itemCount += 2;
                    //消費税区分
                    taxData = null;
                    if (kamokuData != null)
                    {
                        // The tax class is kept only when it exists and
                        // ValidateKmkTaxClassCombination accepts it for this account under the
                        // client's collation. A rejected class leaves DrTaxClassId unset, and the
                        // reset block further down then clears the debit account and its related
                        // ids.
                        taxData = Controller.JournalMasters.GetTaxClass(splitedItemList[itemCount]);
                        if (taxData != null && JournalCommonTools.ValidateKmkTaxClassCombination(kamokuData, taxData, Controller.ClientInfo.Collation))
                        {
                            bIS.DrTaxClassId = taxData.Id;
                        }
                    }
                    itemCount += 2;
                    //部門
                    buData = null;
                    // GetBuEnabled is called even when no account was found, with kamokuData null;
                    // its result alone decides whether the department column is read.
                    if (JournalCommonTools.GetBuEnabled(kamokuData, this.Controller.XComp.Comp))
                    {
                        buData = Controller.JournalMasters.GetBu(splitedItemList[itemCount], true, this.Controller.MgrId);
                        if (buData != null)
                        {
                            bIS.DrBuId = buData.Id;
                        }
                    }
                    itemCount += 2;

                    // The pasted mode is a raw integer cast to TaxCalcMode and must pass
                    // ValidateDrTaxCalcMode; an unparsable or rejected value leaves DrTaxCalcMode
                    // untouched.
                    if (int.TryParse(splitedItemList[itemCount], out intTemp) && BEInputSlipData.ValidateDrTaxCalcMode((TaxCalcMode)intTemp, false, (TaxCalcMode)intTemp))
                    {
                        TaxCalcMode mode = (TaxCalcMode)intTemp;

                        // Default is resolved through the masters, nearest first: branch, then
                        // sub-account, then account, then company. Example: a branch on Default
                        // and a sub-account with its own mode give the sub-account's mode, even if
                        // the account has a different one.
                        if (mode == TaxCalcMode.Default)//デフォルト
                        {
                            //補助＞科目＞会社の計算区分体系
                            if (subData != null && subData.TaxCalcMode != TaxCalcMode.Default)
                                mode = subData.TaxCalcMode;
                            else if (hojoData != null && hojoData.TaxCalcMode != TaxCalcMode.Default)
                                mode = hojoData.TaxCalcMode;
                            else if (kamokuData != null && kamokuData.TaxCalcMode != TaxCalcMode.Default)
                                mode = kamokuData.TaxCalcMode;
                            else
                                mode = Controller.XComp.Comp.TaxCalcMode;
                        }

                        bIS.DrTaxCalcMode = mode;
                    }
                    itemCount++;

                    // The credit side repeats the debit steps on fields 14 to 27. needCalc is
                    // reset just below so that a blank debit tax field does not carry over into
                    // the credit check.
                    if (decimal.TryParse(splitedItemList[itemCount], out inputValue) && BEInputSlipData.ValidateCrMoney(inputValue, false, inputValue) && ValidatePasteMoney(inputValue))
                        bIS.CrMoney = inputValue;
                    itemCount++;
                    needCalc = false;
                    if ((bIS.CrMoney != 0))//金額で0を設定したら、関連する項目の検証はしない
                    {
                        if (string.IsNullOrEmpty(splitedItemList[itemCount]))//消費税額、消費税区分とも空欄か
                            needCalc = true;
                        else if (decimal.TryParse(splitedItemList[itemCount], out inputValue) && BEInputSlipData.ValidateCrTaxMoney(inputValue, false, inputValue) && ValidatePasteTaxMoney(inputValue))
                            bIS.CrTaxMoney = inputValue;

                    }
                    itemCount++;
                    if ((bIS.CrMoney != 0))//金額に0を設定したら、関連する項目の検証はしない
                    {
                        if (needCalc && string.IsNullOrEmpty(splitedItemList[itemCount]))
                            calcInfo.CrCalc = true;
                        else if (decimal.TryParse(splitedItemList[itemCount], out inputValue) && BEInputSlipData.ValidateCrTaxOrgMoney(inputValue, false, inputValue) && ValidatePasteTaxMoney(inputValue))
                            bIS.CrTaxOrgMoney = inputValue;
                    }
                    itemCount++;

                    //科目
                    kamokuData = null;
                    // kamokuData, hojoData and subData are reused from the debit side and
                    // reassigned here, so the credit calc-mode fallback reads only the credit
                    // masters.
                    kamokuData = Controller.JournalMasters.GetKmk(splitedItemList[itemCount], true);
                    if (kamokuData != null)
                    {
                        bIS.CrKmkId = kamokuData.Id;
                    }
                    itemCount += 2;
                    //補助
                    hojoData = null;
                    if (kamokuData != null)
                    {
                        if (kamokuData.HojoCount > 0 || kamokuData.CyuCount > 0)
                        {
                            hojoData = Controller.JournalMasters.GetHojo(splitedItemList[itemCount], kamokuData.Id);
                            if (hojoData != null)
                            {
                                bIS.CrHojoId = hojoData.Id;
                            }
                        }
                    }
                    itemCount += 2;
                    //枝番
                    subData = null;
                    if (hojoData != null && hojoData.ShoCount > 0)
                    {
                        subData = Controller.JournalMasters.GetSho(splitedItemList[itemCount], hojoData.Id);
                        if (subData != null)
                        {
                            bIS.CrShoId = subData.Id;
                        }
                    }
                    itemCount += 2;
                    //消費税区分
                    taxData = null;
                    if (kamokuData != null)
                    {
                        taxData = Controller.JournalMasters.GetTaxClass(splitedItemList[itemCount]);
                        if (taxData != null && JournalCommonTools.ValidateKmkTaxClassCombination(kamokuData, taxData, Controller.ClientInfo.Collation))
                        {
                            bIS.CrTaxClassId = taxData.Id;
                        }
                    }
                    itemCount += 2;
                    //部門
                    buData = null;
                    if (JournalCommonTools.GetBuEnabled(kamokuData, this.Controller.XComp.Comp))
                    {
                        buData = Controller.JournalMasters.GetBu(splitedItemList[itemCount], true, this.Controller.MgrId);
                        if (buData != null)
                        {
                            bIS.CrBuId = buData.Id;
                        }
                    }
                    itemCount += 2;
                    if (int.TryParse(splitedItemList[itemCount], out intTemp) && BEInputSlipData.ValidateCrTaxCalcMode((TaxCalcMode)intTemp, false, (TaxCalcMode)intTemp))
                    {
                        TaxCalcMode mode = (TaxCalcMode)intTemp;

                        // This uses the same nearest-first fallback as the debit side, with the
                        // credit masters resolved just above.
                        if (mode == TaxCalcMode.Default)
                        {
                            //補助＞科目＞会社の計算区分体系
                            if (subData != null && subData.TaxCalcMode != TaxCalcMode.Default)
                                mode = subData.TaxCalcMode;
                            else if (hojoData != null && hojoData.TaxCalcMode != TaxCalcMode.Default)
                                mode = hojoData.TaxCalcMode;
                            else if (kamokuData != null && kamokuData.TaxCalcMode != TaxCalcMode.Default)
                                mode = kamokuData.TaxCalcMode;
                            else
                                mode = Controller.XComp.Comp.TaxCalcMode;
                        }

                        bIS.CrTaxCalcMode = mode;
                    }
                    itemCount++;

                    //摘要
                    if (BEInputSlipData.ValidateSummary(splitedItemList[itemCount], false, splitedItemList[itemCount]))
                    {
                        // The summary and the two number fields are copied as text only when their
                        // validators accept them; otherwise they stay at the slip's defaults.
                        bIS.Summary = splitedItemList[itemCount];
                    }
                    itemCount++;
                    //付箋1
                    if (BEInputSlipData.ValidateNumber1(splitedItemList[itemCount], false, splitedItemList[itemCount]))
                    {
                        bIS.Number1 = splitedItemList[itemCount];
                    }
                    itemCount++;
                    //付箋2
                    if (BEInputSlipData.ValidateNumber2(splitedItemList[itemCount], false, splitedItemList[itemCount]))
                    {
                        bIS.Number2 = splitedItemList[itemCount];
                    }
                    itemCount++;
                    //ラベル
                    if (int.TryParse(splitedItemList[itemCount], out intTemp) && Controller.LabelList.Exists(label => label.Id == intTemp))
                    {
                        // A label id counts only if it exists in Controller.LabelList, and the
                        // label text in the next column is read only in that case. Either branch
                        // moves the cursor two places in total, so the in-transaction type is
                        // always read from field 33.
                        bIS.LabelId = intTemp;
                        itemCount++;
                        if (BEInputSlipData.ValidateLabelString(splitedItemList[itemCount], false, splitedItemList[itemCount]))
                        {
                            bIS.LabelString = splitedItemList[itemCount];
                        }
                    }
                    else
                    {
                        itemCount++;
                    }
                    itemCount++;
                    //内取区分
                    if (int.TryParse(splitedItemList[itemCount], out intTemp) && BEInputSlipData.ValidateInTranType((InTranType)intTemp, false, (InTranType)intTemp))
                    {
                        // The in-transaction type comes from a raw integer cast and is kept only
                        // if ValidateInTranType accepts it.
                        bIS.InTranType = (InTranType)intTemp;
                    }

                    //借方消費税区分を初期化の場合
                    if (bIS.DrTaxClassId == 0)
                    {
                        //借方科目補助枝番、借方消費税金額、借方課税対象金額を初期化する
                        bIS.DrKmkId = 0;
                        // A debit side whose tax class was not resolved (still 0) loses its
                        // account, sub-account, branch, department and both tax amounts, while
                        // DrMoney and DrTaxCalcMode stay as pasted.
                        bIS.DrHojoId = 0;
                        bIS.DrShoId = 0;
                        bIS.DrBuId = 0;
                        bIS.DrTaxMoney = 0;
                        bIS.DrTaxOrgMoney = 0;
                    }
                    //貸方消費税区分を初期化の場合
                    if (bIS.CrTaxClassId == 0)
                    {
                        //貸方科目補助枝番、貸方借方消費税金額、借方課税対象金額を初期化する
                        bIS.CrKmkId = 0;
                        // This is the credit counterpart of the reset above; CrMoney and
                        // CrTaxCalcMode are likewise kept.
                        bIS.CrHojoId = 0;
                        bIS.CrShoId = 0;
                        bIS.CrBuId = 0;
                        bIS.CrTaxMoney = 0;
                        bIS.CrTaxOrgMoney = 0;
                    }

                    //借方消費税区分が二重非課税場合
                    BETaxClass drTaxClass = Controller.JournalMasters.GetTaxClass(bIS.DrTaxClassId);
                    // The debit tax class is fetched again by id, which may be 0 after the reset.
                    // For a zero-percent class or Free mode, any nonzero pasted tax amount clears
                    // the debit amount and both tax amounts. Example: Free mode with amount 1000
                    // and tax 80 ends with all three at 0, while Free mode with tax 0 keeps 1000.
                    if (JournalCommonTools.IsZeroPercentTaxClass(drTaxClass) || bIS.DrTaxCalcMode == TaxCalcMode.Free)
                    {
                        if (bIS.DrTaxMoney != 0 || bIS.DrTaxOrgMoney != 0)//消費税金額が0じゃない場合
                        {
                            //借方金額、借方消費税金額、借方課税対象金額を初期化する
                            bIS.DrMoney = 0;
                            bIS.DrTaxMoney = 0;
                            bIS.DrTaxOrgMoney = 0;
                        }
                    }

                    //貸方消費税区分が二重非課税場合
                    BETaxClass crTaxClass = Controller.JournalMasters.GetTaxClass(bIS.CrTaxClassId);
                    // This is the same zero-percent and Free-mode check for the credit side, using
                    // the credit tax class fetched just above.
                    if (JournalCommonTools.IsZeroPercentTaxClass(crTaxClass) || bIS.CrTaxCalcMode == TaxCalcMode.Free)
                    {
                        if (bIS.CrTaxMoney != 0 || bIS.CrTaxOrgMoney != 0)//消費税金額が0じゃない場合
                        {
                            //貸方金額、貸方消費税金額、借方課税対象金額を初期化する
                            bIS.CrMoney = 0;
                            bIS.CrTaxMoney = 0;
                            bIS.CrTaxOrgMoney = 0;
                        }
                    }

                    //課税売上対象科目で残高試算表集計しない場合
                    BEKmk crKamoku = Controller.JournalMasters.GetKmk(bIS.CrKmkId, false);
                    // A credit account that IsConsumptionTaxKmk recognises has both tax amounts
                    // zeroed. Otherwise, for a nonzero amount outside Free mode, the tax is
                    // recomputed from CrMoney with the tax class and mode, using rounding chosen
                    // from the account, the sub-account and the company setting.
                    if (JournalCommonTools.IsConsumptionTaxKmk(crKamoku))
                    {
                        bIS.CrTaxMoney = 0;
                        bIS.CrTaxOrgMoney = 0;
                    }
                    else if (crKamoku != null && bIS.CrMoney != 0
                        && bIS.CrTaxCalcMode != TaxCalcMode.Free)
                    {
                        BEHojo hojo = Controller.JournalMasters.GetHojo(bIS.CrHojoId);
                        TaxRoundType taxRoundMode = JournalCommonTools.GetTaxRoundMode(crKamoku, hojo, Controller.XComp.Comp.TaxRoundMode);
                        decimal taxMoney = JournalCommonTools.CalcTaxMoney(bIS.CrMoney, crTaxClass, bIS.CrTaxCalcMode, taxRoundMode, Controller.Comp);

                        // Only the taxable-amount field is compared with the computed value; if it
                        // differs, both tax fields are overwritten with the computed value.
                        // Example: computed 90 with pasted taxable 80 and tax 80 gives 90 and 90,
                        // while pasted taxable 90 and tax 85 stays 90 and 85.
                        if (bIS.CrTaxOrgMoney != taxMoney)//消費税金額と課税対象金額の整合性がない場合
                        {
                            //貸方課税対象金額を上書きする
                            bIS.CrTaxOrgMoney = taxMoney;
                            bIS.CrTaxMoney = bIS.CrTaxOrgMoney;
                        }
                    }

                    //課税売上対象科目で残高試算表集計しない場合
                    BEKmk drKamoku = Controller.JournalMasters.GetKmk(bIS.DrKmkId, false);
                    // The debit side gets the same treatment after the credit side, reusing
                    // drTaxClass from the Free and zero-percent check above.
                    if (JournalCommonTools.IsConsumptionTaxKmk(drKamoku))
                    {
                        bIS.DrTaxMoney = 0;
                        bIS.DrTaxOrgMoney = 0;
                    }
                    else if (drKamoku != null && bIS.DrMoney != 0
                         && bIS.DrTaxCalcMode != TaxCalcMode.Free)
                    {
                        BEHojo hojo = Controller.JournalMasters.GetHojo(bIS.DrHojoId);
                        TaxRoundType taxRoundMode = JournalCommonTools.GetTaxRoundMode(drKamoku, hojo, Controller.XComp.Comp.TaxRoundMode);
                        decimal taxMoney = JournalCommonTools.CalcTaxMoney(bIS.DrMoney, drTaxClass, bIS.DrTaxCalcMode, taxRoundMode, Controller.Comp);

                        if (bIS.DrTaxOrgMoney != taxMoney)//課税対象金額と消費税金額の関係性がない場合
                        {
                            //借方課税対象金額を上書きする
                            bIS.DrTaxOrgMoney = taxMoney;
                            bIS.DrTaxMoney = bIS.DrTaxOrgMoney;
                        }
                    }

                    // Only rows with the right field count reach this point; other lines are
                    // dropped without notice, and the two lists always grow together.
                    inputSlipList.Add(bIS);
                    calcTaxMoneyInfoList.Add(calcInfo);
                }
            }

            // Unresolved codes raise no error; they only leave fields unset or cleared on the
            // returned slips.
            return inputSlipList;
        }

        #endregion クリップボードの読み込み

        #region 保存ボタン押下

        /// <summary>
        /// 保存ボタン押下
        /// </summary>
        /// <returns></returns>
        private bool OnSave()
        {
            //バックアップ中はブロックする
            if (!this.Controller.VerifyPermission("save", base.ProgramId, true))
            {
                // The save permission check runs only on this parameterless path; callers of the
                // two-argument overload skip it.
                return false;
            }
            return OnSave(true, true);
        }

        /// <summary>
        /// 保存ボタン押下
        /// </summary>
        /// <returns></returns>
        private bool OnSave(bool isShowMessage, bool tryAsyncResult)
        {

            //伝番自動採番
            if (this.Controller.XComp.Comp.JournalNumberMode == JournalNumberMode.Monthly)//自動の場合
            {
                // Numbering applies only in Monthly mode and only while the slip has no number
                // yet, so an existing number is never replaced here.
                if (this.Controller.JournalNumber == 0)
                {
                    // The next number is requested for the slip date. A result of -1 counts as
                    // failure: the number goes back to 0 and the save stops with false. A result
                    // of 0 is raised to 1.
                    this.Controller.JournalNumber = this.Controller.GetNextJournalNumber((IntDate)this.LabeledDate.Date);
                    if (this.Controller.JournalNumber == -1)
                    {
                        this.Controller.JournalNumber = 0;
                        return false;
                    }
                    if (this.Controller.JournalNumber == 0)
                    {
                        this.Controller.JournalNumber = 1;
                    }
                    // The new number is written both to the text box and to the slip header, so
                    // the two agree before Controller.Save runs.
                    this.LabeledTextBoxDenpNum.Text = this.Controller.JournalNumber.ToString();
                    this.m_BEInputSlip.Header.Number = this.Controller.JournalNumber;

                }
            }

            // Departments are filled only when a manager id is set. i follows each row's index in
            // m_BEInputSlip.DataList and is passed to SetMasterBuForSave together with the side
            // and the account.
            if (this.Controller.MgrId > 0)
            {
                //部門科目は部門も自動補足する（上でINPUTチェック済み）
                int i = 0;
                this.m_BEInputSlip.DataList.ForEach(beInputSlipData =>
                {
                    BEKmk drKmk = this.Controller.JournalMasters.GetKmk(beInputSlipData.DrKmkId, false);
                    BEKmk crKmk = this.Controller.JournalMasters.GetKmk(beInputSlipData.CrKmkId, false);

                    // A side is filled only when its account exists, GetBuEnabled allows
                    // departments for it and no department is set yet, so a department that is
                    // already present is not replaced.
                    if (drKmk != null && JournalCommonTools.GetBuEnabled(drKmk, Controller.XComp.Comp) && beInputSlipData.DrBuId == 0)
                    {
                        this.SetMasterBuForSave(i, DrCrMode.Dr, drKmk);
                    }

                    if (crKmk != null && JournalCommonTools.GetBuEnabled(crKmk, Controller.XComp.Comp) && beInputSlipData.CrBuId == 0)
                    {
                        this.SetMasterBuForSave(i, DrCrMode.Cr, crKmk);
                    }

                    i++;
                });
            }

            //行情報取得コントロールに残っている可能性のある行情報を適用
            this.Table.ValidateInputCellValue();

            if (this.Controller != null)
            {
                // Save receives the caller's flags for showing messages and trying the async
                // result, and the form reacts only when it returns true.
                bool isSaved = this.Controller.Save(isShowMessage, tryAsyncResult);

                // 保存できていたら
                if (isSaved)
                {
                    // If the form stays in Input state after saving, focus goes back to the first
                    // control (except when it was launched from a reservation announcement) and
                    // the table scrolls to its origin; in any other state focus is simply
                    // released.
                    if (this.Controller.State == JournalClientState.Input)
                    {
                        Controller.IsInitializing = true;
                        if (this.Controller.IsLaunchedByReserevAnnounce == false)
                        {
                            //直後の取消時にフォーカス制御をちゃんとするためにIsInitializing＆FocusFirstirst で保存時のフォーカス制御を
                            FocusFirst();
                        }
                        Controller.IsInitializing = false;

                        // 行が0の場合もあり得るので
                        if (this.Table.BodyColumns.Count > 0 && this.Table.DataRowCount > 0)
                        {
                            // Scrolling is skipped when the table has no body columns or no data
                            // rows.
                            Table.EnsureColumnVisible(Point.Empty);
                        }
                    }
                    else
                    {

                        Controller.IsInitializing = true;//貸借エラー時等を防ぐため
                        this.FocusOut();
                        Controller.IsInitializing = false;
                    }
                }
                // Returns the save result; the method ends with true only on the path where
                // Controller is null.
                return isSaved;
            }

            return true;
        }

        #endregion 保存ボタン押下

        #region 検索ボタン押下

        /// <summary>
        /// 検索条件登録
        /// </summary>
        private void OnSearch()
        {
            // Search conditions are reset on every press, before the code decides whether to start
            // or end search mode.
            Controller.InitSearchCondition();

            if (!Controller.IsSearchModeOn)
            {
                // In Input or New state, focus is backed up before leaving input so that it can be
                // put back if the search does not start.
                if (Controller.State == JournalClientState.Input || Controller.State == JournalClientState.New)
                {
                    this.BackupLastFocus();
                }

                if (Controller.State == JournalClientState.Input || Controller.State == JournalClientState.New)
                {
                    if (!Controller.LeaveInput(false, LeaveInputCause.Search))
                        return;
                }

                // When Search returns false, the saved focus is restored in Input or New state.
                if (!Controller.Search())
                {
                    if (Controller.State == JournalClientState.Input || Controller.State == JournalClientState.New)
                    {
                        this.RestoreLastFocus();
                    }
                }
            }
            else
            {
                // When search mode is already on, the same button ends it, again only after
                // LeaveInput allows leaving the current input.
                if (Controller.State == JournalClientState.Input || Controller.State == JournalClientState.New)
                {
                    if (!Controller.LeaveInput(false, LeaveInputCause.EndSearch))
                        return;
                }

                Controller.EndSearch();
            }
        }

        #endregion 検索ボタン押下

        #region 新規ボタン押下

        /// <summary>
        /// 新規
        /// </summary>
        private void OnNew()
        {
            // LeaveInput is passed true here, unlike the search path; if it refuses, nothing
            // changes. Any active search mode ends before the form switches to a new slip.
            if (!Controller.LeaveInput(true, LeaveInputCause.New))
                return;

            if (Controller.IsSearchModeOn)
            {
                Controller.EndSearch();
            }

            ChangeNewState();
            this.FocusFirst();
        }

        #endregion 新規ボタン押下

        #region 修正ボタン押下

        /// <summary>
        /// 修正
        /// </summary>
        private void OnModify()
        {
            // Nothing happens unless the current entity is modifiable, and focus moves only when
            // EnterInput succeeds.
            if (!Controller.ModifiableEntity)
                return;

            if (Controller.EnterInput() == true)
            {
                this.FocusFirst();
            }
        }

        #endregion 修正ボタン押下

        #region 取消ボタン押下

        /// <summary>
        /// 取消ボタン押下
        /// </summary>
        private void OnUndo()
        {
            // Focus returns to the first control only when Undo(true) reports success.
            if (this.Controller != null && this.Controller.Undo(true))
            {
                this.FocusFirst();
            }
        }

        #endregion 取消ボタン押下

        #region 閉じるボタン押下

        /// <summary>
        /// 閉じる
        /// </summary>
        private void OnClose()
        {
            this.Close();
        }

        #endregion 閉じるボタン押下

        #region 再表示ボタン押下

        /// <summary>
        /// 再読み込み
        /// </summary>
        private void OnReload()
        {
            if (this.Controller != null)
            {
                // Every step runs inside WaitCursorScope; the return statements leave only the
                // lambda, after which OnReload ends.
                this.WaitCursorScope(() =>
                { 
                    if (Controller.State == JournalClientState.Input || Controller.State == JournalClientState.New)
                    {
                        this.BackupLastFocus();
                    }

                    // Masters are synced first and then loaded. An error in either step shows the
                    // business result and closes the form, skipping every later step.
                    this.Controller.SyncCacheMaster(false);
                    if (this.Controller.SyncMasterResult != null && this.Controller.SyncMasterResult.Status == BusinessStatus.Error)
                    {
                        TormetoBusinessErrorBox.Show(this, this.Controller.SyncMasterResult, base.ProgramName);
                        this.Close();
                        return;
                    }

                    this.Controller.LoadMaster(false);
                    if (this.Controller.LoadMasterResult != null && this.Controller.LoadMasterResult.Status == BusinessStatus.Error)
                    {
                        TormetoBusinessErrorBox.Show(this, this.Controller.LoadMasterResult, base.ProgramName);
                        this.Close();
                        return;
                    }

                    // When a previous term is selected and the controller holds an error message
                    // for it, the message is shown and search mode ends, but the reload carries
                    // on.
                    if (!this.Controller.CurrentTermEntitySelected && !string.IsNullOrEmpty(this.Controller.PreviousAreaErrorMessage))
                    {
                        TormetoBusinessErrorBox.Show(this, new BusinessResult() { ErrorMessage = this.Controller.PreviousAreaErrorMessage }, base.ProgramName);
                        Controller.EndSearch();
                    }

                    // For this application id, the department title in CalculateInfo slot 0 is
                    // rebuilt from the logged-on user's manager. The manager is taken from the
                    // current or the previous term's list to match the selected term; Find returns
                    // null when nothing matches, and that null is passed on.
                    if (ApplicationConfig.AppId == "Ssc20")//請求書作成b-SIDから実行された場合、部門行タイトルを再設定
                    {
                        var mgr = this.Controller.CurrentTermEntitySelected
                        ? this.Controller.MgrList.Find(m => m.Id == this.Controller.LogOnUser.MgrId)
                        : this.Controller.PreviousMgrList.Find(m => m.Id == this.Controller.LogOnUser.MgrId);

                        this.CalculateInfo.SetText(0, JournalCommonTools.GetAttachedBuGroupText(mgr, this.Controller.BuGroup));
                    }

                    // Reference items are set up again before Controller.Refresh, and the focus
                    // saved at the start is restored only after both.
                    InitRefDialogItem();//伝票日付変更に伴う関連公開のリロードを含む

                    this.Controller.Refresh();

                    if (Controller.State == JournalClientState.Input || Controller.State == JournalClientState.New)
                    {
                        this.RestoreLastFocus();
                    }

                    return;
                });
            }
        }

        #endregion 再表示ボタン押下

        #region 伝票複写ボタン押下


        /// <summary>
        /// 伝票複写
        /// </summary>
        private void OnJournalCopy()
        {
            // The copy runs only when a controller exists, but the focus move below runs in every
            // case.
            if (this.Controller != null)
                this.Controller.JournalCopy();

            //フォーカスが本体画面にしかないのでここで行う
            this.FirstFocusControl.Focus();
        }

        #endregion 伝票複写ボタン押下

        #region 予約

        /// <summary>
        /// 予約ボタン押下
        /// </summary>
        public void OnReserve()
        {
            // The dialog opens on the table's current input row. When the form was launched from a
            // reservation announcement and there is no input row (below 0), row 0 is used instead.
            int row = this.Table.InputRow;

            //リマインダから呼ばれた実行された際は入力前に行を判定している。
            //(リマインダ内で最後に入力していた行を判定する。)
            //リマインダ内で入力した行数を保持するとリマインダ、予約伝票本体間の
            //受け渡しがかなりややこしくなる為このように判定してしまう。
            if (this.Controller.IsLaunchedByReserevAnnounce && row < 0)
            {
                row = 0;
            }
            this.ShowReserveRefDialog(row);

            //予約伝票本体を申請から実行した場合、再表示時に行数がおかしくなり
            //起動画面が意図しない行になるので初期化する
            if (this.Controller.IsLaunchedByReserevAnnounce && this.Controller.Mgr == null)
            {
                // After the dialog, a form launched from an announcement with no Mgr set is sent
                // back to its first control.
                this.FocusFirst();
            }

        }

        #endregion 予約

        #region 金額行ボタン押下

        /// <summary>
        /// 金額行ボタン押下
        /// </summary>
        /// <param name="drCr"></param>
        private void OnTax(DrCrMode drCr, TaxCalcMode mode, int row)
        {
            // Dispatches by side to OnTaxDr or OnTaxCr with the same mode and row; any other
            // DrCrMode value throws TormetoArgumentException.
            switch (drCr)
            {
                case DrCrMode.Dr:
                    OnTaxDr(mode, row);
                    break;
                case DrCrMode.Cr:
                    OnTaxCr(mode, row);
                    break;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        #endregion 金額行ボタン押下

    }
}
