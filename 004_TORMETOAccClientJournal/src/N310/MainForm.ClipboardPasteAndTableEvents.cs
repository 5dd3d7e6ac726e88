/*
 * Turns tab-separated clipboard text into journal detail lines for pasting, and handles focus,
 * row-movement and cell-change events for this form's six-row journal input table.
 * GetClipboardInputSlipList reads each clipboard line by fixed column position and checks each
 * value against the masters and validators. It then balances debit against credit with the tax
 * helpers before returning the lines. The GetDrCrMode overloads and GetCodeSetting map cell names,
 * input styles and control tags to a debit or credit side and its header code control, which
 * SetDetailLineKmkData reads to cache header subjects for counterpart lookup. The table handlers
 * share m_ValidatingRow and m_ValidatingCellName: Table_GotCellFocus reads them to decide on a
 * budget-balance recalculation, and both it and Table_LeaveInputRow reset them to -1 and empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.Acc.UIParts.CondSetting;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.Acc.UIParts.CodeSet;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Controls;

namespace TORMETO.Acc.Client.Journal.N310
{
    public partial class MainForm : JournalCommonClientBase, IOutputMainForm
    {
        #region クリップボード

        /// <summary>
        /// クリップボードから、入力差込をおこないます。
        /// </summary>
        /// <returns>差込をおこなう伝票データリスト</returns>
        private List<BEInputSlipData> GetClipboardInputSlipList()
        {
            // Every row that passes the header and column-count checks is added to this list,
            // whether balanced or adjusted; the list is returned empty when the clipboard has no
            // text or no row qualifies.
            List<BEInputSlipData> inputSlipDataList = new List<BEInputSlipData>();
            //貼付対象のデータ作成
            ClipboardViewer clipboard = this.CommandManager.ClipboardViewer;
            if (!clipboard.HasText)
            {
                return inputSlipDataList;
            }

            //貼付データの加工
            string clipboardData = clipboard.Text;
            // Rebuilds the header line by joining the header item names with tabs, with no
            // trailing tab, so a copied header row can be recognised by exact string comparison
            // and skipped.
            StringBuilder itemNameLine = new StringBuilder();
            List<string> itemNameList = GetClipboardHeaderItemNameList();
            itemNameList.ForEach
            (item =>
            {
                if (itemNameList.IndexOf(item) < itemNameList.Count - 1)
                {
                    itemNameLine.Append(item + "\t");
                }
                else
                {
                    itemNameLine.Append(item);
                }
            }
            );

            string[] sepLin = { System.Environment.NewLine };
            string[] sepItem = { "\t" };
            // Lines are split on Environment.NewLine only; with StringSplitOptions.None empty
            // lines stay in the array and are later dropped by the column-count check.
            string[] lineList = clipboardData.Split(sepLin, StringSplitOptions.None);

            // The database collation is passed to the subject/tax-class combination check for both
            // sides.
            TORMETO.BaseFramework.DatabaseCollationType dbCollation = this.Controller.ClientInfo.Collation;
           
            int itemIndex = 0;
            //行データ作成
            BEInputSlipData inputSlipData = new BEInputSlipData();

            //改行区切りループ
            decimal decTemp = decimal.Zero;
            int intTemp = 0;
            // The loop stops before the last split element, so text after the final line break is
            // never read; for clipboard text ending in a line break that element is the empty
            // string.
            for (int i = 0; i < lineList.Length - 1; i++)
            {
                //先頭行が項目名行の場合は除外する。
                if (i == 0 && lineList[i] == itemNameLine.ToString())
                {
                    continue;
                }
                // Columns are read by fixed position below: summary at 1, counterpart code at 2,
                // tax classes at 4 and 5, debit amount, tax and tax base at 6 to 8, credit ones at
                // 9 to 11, label ID at 12, label name at 13 and input type at 14; columns 0 and 3
                // are never read.
                string[] valueList = lineList[i].Split(sepItem, StringSplitOptions.None);

                //列数が項目数と一致しない行は除外する。
                if (valueList.Length != itemNameList.Count)
                {
                    // A row is used only when its column count equals the header item count;
                    // because indexes up to 14 are read, this relies on the header list having at
                    // least 15 items.
                    continue;
                }

                itemIndex = 0;
                // A new entity per row; any field whose value fails parsing or validation keeps
                // the entity's default.
                inputSlipData = new BEInputSlipData();

                //カレントテーブルの借方・貸方科目取得
                BEKmk drKmk = this.Controller.JournalMasters.GetKmk(m_BEInputSlip.DataList[0].DrKmkId, false);
                BEKmk crKmk = this.Controller.JournalMasters.GetKmk(m_BEInputSlip.DataList[0].CrKmkId, false);

                //摘要
                itemIndex++;
                // The summary is copied only when the validator accepts it.
                if (BEInputSlipData.ValidateSummary(valueList[itemIndex], false, valueList[itemIndex]) == true)
                {
                    inputSlipData.Summary = valueList[itemIndex];
                }
                // Moves to column 2, the counterpart code, resolved for the side chosen by the
                // detail-line input style: Hojo and Cyu look up a hojo under the first line's
                // subject, Sho looks up a sho under the first line's hojo. An unknown code leaves
                // the ID at its default, and Normal style or kmk type None skips this column.
                itemIndex++;

                //相手先
                if (m_TableController.DetailLineCellKmkType == DetailLineKmkType.Hojo)
                {
                    if (m_TableController.DetailLineCellInputStyle == DetailInputStyle.Dr)
                    {
                        BEHojo hojo = null;
                        hojo = this.Controller.JournalMasters.GetHojo(valueList[itemIndex], m_BEInputSlip.DataList[0].DrKmkId);
                        if (hojo != null)
                        {
                            inputSlipData.DrHojoId = hojo.Id;
                        }
                    }
                    else if (m_TableController.DetailLineCellInputStyle == DetailInputStyle.Cr)
                    {
                        BEHojo hojo = null;
                        hojo = this.Controller.JournalMasters.GetHojo(valueList[itemIndex], m_BEInputSlip.DataList[0].CrKmkId);
                        if (hojo != null)
                        {
                            inputSlipData.CrHojoId = hojo.Id;
                        }
                    }
                }
                else if (m_TableController.DetailLineCellKmkType == DetailLineKmkType.Cyu)
                {
                    if (m_TableController.DetailLineCellInputStyle == DetailInputStyle.Dr)
                    {
                        BEHojo cyu = null;
                        cyu = this.Controller.JournalMasters.GetHojo(valueList[itemIndex], m_BEInputSlip.DataList[0].DrKmkId);
                        if (cyu != null)
                        {
                            inputSlipData.DrHojoId = cyu.Id;
                        }
                    }
                    else if (m_TableController.DetailLineCellInputStyle == DetailInputStyle.Cr)
                    {
                        BEHojo cyu = null;
                        cyu = this.Controller.JournalMasters.GetHojo(valueList[itemIndex], m_BEInputSlip.DataList[0].CrKmkId);
                        if (cyu != null)
                        {
                            inputSlipData.CrHojoId = cyu.Id;
                        }
                    }
                }
                else if (m_TableController.DetailLineCellKmkType == DetailLineKmkType.Sho)
                {
                    if (m_TableController.DetailLineCellInputStyle == DetailInputStyle.Dr)
                    {
                        BEHojo sho = null;
                        sho = this.Controller.JournalMasters.GetSho(valueList[itemIndex], m_BEInputSlip.DataList[0].DrHojoId);
                        if (sho != null)
                        {
                            inputSlipData.DrShoId = sho.Id;
                        }
                    }
                    else if (m_TableController.DetailLineCellInputStyle == DetailInputStyle.Cr)
                    {
                        BEHojo sho = null;
                        sho = this.Controller.JournalMasters.GetSho(valueList[itemIndex], m_BEInputSlip.DataList[0].CrHojoId);
                        if (sho != null)
                        {
                            inputSlipData.CrShoId = sho.Id;
                        }
                    }
                }
                // Skips column 3, moving from the counterpart code at 2 to tax class 1 at 4.
                itemIndex += 2;
                //税区分１
                BETaxClass taxClass1 = null;
                // Tax class 1 goes to the debit side only when the debit subject exists, the code
                // resolves and the subject/tax-class combination passes for the database
                // collation.
                if (drKmk != null)
                {
                    taxClass1 = this.Controller.JournalMasters.GetTaxClass(valueList[itemIndex]);
                    if (taxClass1 != null)
                    {
                        if (JournalCommonTools.ValidateKmkTaxClassCombination(drKmk, taxClass1, dbCollation))
                        {
                            if (taxClass1 != null) inputSlipData.DrTaxClassId = taxClass1.Id;
                        }
                    }
                }
                //税区分２
                itemIndex++;
                BETaxClass taxClass2 = null;
                // Tax class 2 follows the same rule against the credit subject.
                if (crKmk != null)
                {
                    taxClass2 = this.Controller.JournalMasters.GetTaxClass(valueList[itemIndex]);
                    if (taxClass2 != null)
                    {
                        if (JournalCommonTools.ValidateKmkTaxClassCombination(crKmk, taxClass2, dbCollation))
                        {
                            inputSlipData.CrTaxClassId = taxClass2.Id;
                        }
                    }
                }
                
                //借方金額
                itemIndex++;
                decTemp = decimal.Zero;
                // TryParse sets decTemp to zero on failure, so an unparsable amount leaves DrMoney
                // at its default; both the entity validator and the paste limit check must pass.
                if (decimal.TryParse(valueList[itemIndex], out decTemp))
                {
                    if (BEInputSlipData.ValidateDrMoney(decTemp, false, decTemp) == true
                        && this.ValidatePasteMoney(decTemp))
                    {
                        inputSlipData.DrMoney = decTemp;
                    }
                }

                //借方税額
                itemIndex++;
                // Tax and tax base are read only when a nonzero debit amount was accepted; for
                // example a row whose debit column holds "abc" ignores its debit tax columns.
                if (inputSlipData.DrMoney != decimal.Zero)
                {
                    if (decimal.TryParse(valueList[itemIndex], out decTemp))
                    {
                        if (BEInputSlipData.ValidateDrTaxMoney(decTemp, false, decTemp) && this.ValidatePasteTaxMoney(decTemp))
                        {
                            inputSlipData.DrTaxMoney = decTemp;
                        }
                    }
                }

                //借方税額基準
                itemIndex++;
                if (inputSlipData.DrMoney != decimal.Zero)
                {
                    if (decimal.TryParse(valueList[itemIndex], out decTemp))
                    {
                        if (BEInputSlipData.ValidateDrTaxOrgMoney(decTemp, false, decTemp) && this.ValidatePasteTaxMoney(decTemp))
                        {
                            inputSlipData.DrTaxOrgMoney = decTemp;
                        }
                    }
                }
                //貸方金額
                itemIndex++;
                // Credit columns follow the same rules as the debit ones.
                if (decimal.TryParse(valueList[itemIndex], out decTemp))
                {
                    if (BEInputSlipData.ValidateCrMoney(decTemp, false, decTemp) == true
                        && this.ValidatePasteMoney(decTemp))
                    {
                        inputSlipData.CrMoney = decTemp;
                    }
                }

                //貸方税額
                itemIndex++;
                if (inputSlipData.CrMoney != decimal.Zero)
                {
                    if (decimal.TryParse(valueList[itemIndex], out decTemp))
                    {
                        if (BEInputSlipData.ValidateCrTaxMoney(decTemp, false, decTemp) && this.ValidatePasteTaxMoney(decTemp))
                        {
                            inputSlipData.CrTaxMoney = decTemp;
                        }
                    }
                }

                //貸方税額基準
                itemIndex++;
                if (inputSlipData.CrMoney != decimal.Zero)
                {
                    if (decimal.TryParse(valueList[itemIndex], out decTemp))
                    {
                        if (BEInputSlipData.ValidateCrTaxOrgMoney(decTemp, false, decTemp) && this.ValidatePasteTaxMoney(decTemp))
                        {
                            inputSlipData.CrTaxOrgMoney = decTemp;
                        }
                    }
                }

                //ラベル情報
                //ラベルＩＤ

                itemIndex++;
                // The label name at column 13 is taken only when the ID parses and matches a label
                // in Controller.LabelList. Every path, including a non-number or unknown ID,
                // advances itemIndex to 13 so the input-type column stays at 14.
                if (int.TryParse(valueList[itemIndex], out intTemp))
                {
                    if (this.Controller.LabelList.Exists(
                            delegate(BELabel label)
                            {
                                return label.Id == intTemp;
                            }
                       ))
                    {
                        inputSlipData.LabelId = intTemp;

                        //ラベル名称（一致するラベルＩＤが無い場合には上のコードを通らない）
                        itemIndex++;
                        if (BEInputSlipData.ValidateLabelString(
                                    valueList[itemIndex],
                                    false,
                                    valueList[itemIndex]
                            ))
                        {
                            inputSlipData.LabelString = valueList[itemIndex];
                        }
                    }
                    else
                    {
                        itemIndex++;
                    }
                }
                else
                {
                    //何らかの数値ではなかった場合
                    itemIndex++;
                }

                //入力形態区分
                itemIndex++;
                // The parsed integer is cast to InTranType before validation, so any integer
                // reaches ValidateInTranType; only accepted values are stored.
                if (int.TryParse(valueList[itemIndex], out intTemp)
                        && BEInputSlipData.ValidateInTranType((InTranType)intTemp, false, (InTranType)intTemp))
                {
                    inputSlipData.InTranType = (InTranType)intTemp;
                }

                //税区分なしの場合は税額をクリア
                if (inputSlipData.DrTaxClassId == 0)
                {
                    // A side without a tax class (ID 0) has its tax and tax base cleared, even if
                    // those columns held numbers.
                    inputSlipData.DrTaxMoney = decimal.Zero;
                    inputSlipData.DrTaxOrgMoney = decimal.Zero;
                }
                if (inputSlipData.CrTaxClassId == 0)
                {
                    inputSlipData.CrTaxMoney = decimal.Zero;
                    inputSlipData.CrTaxOrgMoney = decimal.Zero;
                }
                //借方合計と貸方合計を比較する。
                //外税の場合は税額を合計に含める。
               
                decimal drTotalMoney = decimal.Zero;
                decimal crTotalMoney = decimal.Zero;

                // In external tax mode the totals include tax; in other modes only the bare
                // amounts are compared. Example: debit 1000 with external tax 100 against credit
                // 1100 with no tax gives 1100 on both sides, so the row is pasted unchanged.
                if (m_TaxCalcMode == TaxCalcMode.External)
                {
                    drTotalMoney += inputSlipData.DrTaxMoney;
                    crTotalMoney += inputSlipData.CrTaxMoney;
                }
                drTotalMoney += inputSlipData.DrMoney;
                crTotalMoney += inputSlipData.CrMoney;

                //貸借一致の場合はそのまま貼付
                if (drTotalMoney == crTotalMoney)
                {
                    inputSlipDataList.Add(inputSlipData);
                }
                else
                {
                    // When the row is unbalanced, the side chosen by DrCrMoneyMode is taken as
                    // correct. The other side's amount and tax are recalculated from that total.
                    decimal taxMoney = decimal.Zero;
                    // taxMoney stays zero when the tax mode is None, so the adjusted side then
                    // gets the full total and no tax.
                    BETaxClass taxClass = null;
                    TaxRoundType roundtype = TaxRoundType.InternalInc_Up;

                    //入力側の合計から相手側の金額と税額を算出する。
                    if (m_TableController.DrCrMoneyMode == DrCrMode.Dr)
                    {
                        // Debit-driven case: the credit total is set to the debit total. The
                        // credit tax class and rounding are taken from the slip's existing line at
                        // the same index i as the clipboard line.
                        crTotalMoney = drTotalMoney;
                        taxClass = this.Controller.JournalMasters.GetTaxClass(m_BEInputSlip.DataList[i].CrTaxClassId);
                        roundtype = this.GetTaxRoundType
                                            (
                                                i,
                                                DrCrMode.Cr,
                                                this.Controller.JournalMasters.GetKmk(m_BEInputSlip.DataList[i].CrKmkId, false)
                                            );
                        // External mode: the total includes tax, so tax is extracted as if
                        // internal and subtracted. If CalcTaxMoney returns 100 for a total of
                        // 1100, CrMoney becomes 1000 and CrTaxMoney 100.
                        if (m_TaxCalcMode == TaxCalcMode.External)
                        {
                            taxMoney = JournalCommonTools.CalcTaxMoney(
                                                                        crTotalMoney,
                                                                        taxClass,
                                                                        TaxCalcMode.Internal,
                                                                        roundtype,
                                                                        this.Controller.Comp
                                                                      );
                            crTotalMoney -= taxMoney;
                        }
                        else if (m_TaxCalcMode != TaxCalcMode.None)
                        {
                            // In other non-None modes the full total stays as the amount and the
                            // tax is computed from it in that mode.
                            taxMoney = JournalCommonTools.CalcTaxMoney(crTotalMoney, taxClass, m_TaxCalcMode, roundtype, this.Controller.Comp);
                        }
                       
                        inputSlipData.CrMoney = crTotalMoney;
                        inputSlipData.CrTaxMoney = taxMoney;
                    }
                    else if (m_TableController.DrCrMoneyMode == DrCrMode.Cr)
                    {
                        // Credit-driven mirror case: the debit side takes the credit total, using
                        // the debit tax class and rounding of line i.
                        drTotalMoney = crTotalMoney;
                        taxClass = this.Controller.JournalMasters.GetTaxClass(m_BEInputSlip.DataList[i].DrTaxClassId);
                        roundtype = this.GetTaxRoundType
                                            (
                                                i,
                                                DrCrMode.Dr,
                                                this.Controller.JournalMasters.GetKmk(m_BEInputSlip.DataList[i].DrKmkId, false)
                                            );
                        if (m_TaxCalcMode == TaxCalcMode.External)
                        {
                            taxMoney = JournalCommonTools.CalcTaxMoney(drTotalMoney, taxClass, TaxCalcMode.Internal, roundtype, this.Controller.Comp);
                            drTotalMoney -= taxMoney;
                        }
                        else if (m_TaxCalcMode != TaxCalcMode.None)
                        {
                            taxMoney = JournalCommonTools.CalcTaxMoney(drTotalMoney, taxClass, m_TaxCalcMode, roundtype, this.Controller.Comp);
                        }

                        inputSlipData.DrMoney = drTotalMoney;
                        inputSlipData.DrTaxMoney = taxMoney;
                    }
                    // Adjusted rows are added as well; if DrCrMoneyMode is neither Dr nor Cr, the
                    // row is added with its totals still unequal.
                    inputSlipDataList.Add(inputSlipData);
                }
            }
            return inputSlipDataList;
        }

        #endregion

        #region テーブル入力項目(本体)追加処理

        /// <summary>
        /// コードコントロールから貸借区分を取得する。
        /// </summary>
        /// <param name="codeSetting">コードコントロール。</param>
        /// <returns>貸借区分。</returns>
        private DrCrMode GetDrCrMode(AccLabeledCodeSetting codeSetting)
        {
            // A null Tag means the control is not tied to a side. Otherwise the Tag must hold a
            // boxed DrCrMode, since an unboxing cast from any other type throws
            // InvalidCastException.
            if (codeSetting.Tag == null)
            {
                return DrCrMode.None;
            }
            return (DrCrMode)codeSetting.Tag;
        }

        /// <summary>
        /// 明細行入力形態から貸借区分を取得する。
        /// </summary>
        /// <param name="detailInputStyle">明細行入力形態。</param>
        /// <returns>貸借区分。</returns>
        private DrCrMode GetDrCrMode(DetailInputStyle detailInputStyle)
        {
            DrCrMode drCrMode = DrCrMode.None;
            // Normal style maps to None; any value outside the three known styles throws.
            switch (detailInputStyle)
            {
                case DetailInputStyle.Cr:
                    drCrMode = DrCrMode.Cr;
                    break;
                case DetailInputStyle.Dr:
                    drCrMode = DrCrMode.Dr;
                    break;
                case DetailInputStyle.Normal:
                    drCrMode = DrCrMode.None;
                    break;
                default:
                    throw new TormetoArgumentException("想定していない明細行入力形態が渡されました。");
            }
            return drCrMode;
        }

        /// <summary>
        /// セル名から対象貸借区分を取得する。
        /// </summary>
        /// <param name="cellName">セル名。</param>
        /// <returns>貸借区分。</returns>
        private DrCrMode GetDrCrMode(string cellName)
        {
            DrCrMode drCrMode = DrCrMode.None;
            // Only the two amount cell names map to a side; every other name, including the tax
            // cells, yields None.
            if (cellName == "DrMoney")
            {
                drCrMode = DrCrMode.Dr;
            }
            else if (cellName == "CrMoney")
            {
                drCrMode = DrCrMode.Cr;
            }
            return drCrMode;
        }

        /// <summary>
        /// 借貸金額入力区分から対象コードコントロールを取得する。
        /// </summary>
        /// <param name="drCrMode">借貸金額入力区分。</param>
        /// <returns>対象コードコントロール。</returns>
        private AccLabeledCodeSetting GetCodeSetting(DrCrMode drCrMode)
        {
            AccLabeledCodeSetting codeSetting = null;
            // Only Dr and Cr have a code control; None throws, so callers must resolve a side
            // first.
            switch (drCrMode)
            {
                case DrCrMode.Cr: codeSetting = this.CodeSettingCr; break;
                case DrCrMode.Dr: codeSetting = this.CodeSettingDr; break;
                default:
                    throw new TormetoArgumentException("想定していない明細行入力形態が渡されました。");
            }
            return codeSetting;
        }

        /// <summary>
        /// 部門クリアロジック
        /// </summary>
        private void ClearBuAll()
        {
            //明細行側の部門IDクリア
            int index = 0;
            // Every detail line loses its debit and credit department IDs, whatever the management
            // mode.
            m_BEInputSlip.DataList.ForEach
            (
              delegate(BEInputSlipData data)
              {
                  data.DrBuId = 0;
                  data.CrBuId = 0;
                  index++;
              }
            );

            //ヘッダーの部門クリアは部門管理モードの場合にのみ 
            if (this.Controller.Comp.BuManageMode != BuManageMode.NotManage)
            {
                // The header department control is cleared only when departments are managed.
                this.CodeSetService.SetSelectedData(null, false);
            }
        }

        /// <summary>
        /// 明細行相手先参照用のヘッダー科目データを設定する。
        /// </summary>
        /// <param name="drCrMode">対象科目の貸借。</param>
        /// <param name="kmkType">表示セルの明細行科目種別。</param>
        private void SetDetailLineKmkData(DrCrMode drCrMode, DetailLineKmkType kmkType)
        {
            // All four cached references are cleared first, so afterwards only the requested side
            // holds values; None, or a side other than Dr or Cr, leaves all four null.
            this.m_DetailLineDrKmk = null;
            this.m_DetailLineDrHojoCyuSho = null;
            this.m_DetailLineCrKmk = null;
            this.m_DetailLineCrHojoCyuSho = null;

            switch (kmkType)
            {
                // Hojo and Cyu lookups need only the header subject, while Sho also caches the
                // selected hojo as its parent.
                case DetailLineKmkType.Hojo:
                case DetailLineKmkType.Cyu:
                    if (drCrMode == DrCrMode.Dr)
                    {
                        this.m_DetailLineDrKmk = CodeSettingDr.SelectedKmk;
                    }
                    else if (drCrMode == DrCrMode.Cr)
                    {
                        this.m_DetailLineCrKmk = CodeSettingCr.SelectedKmk;
                    }
                    break;
                case DetailLineKmkType.Sho:
                    if (drCrMode == DrCrMode.Dr)
                    {
                        this.m_DetailLineDrKmk = CodeSettingDr.SelectedKmk;
                        this.m_DetailLineDrHojoCyuSho = CodeSettingDr.SelectedHojo;
                    }
                    else if (drCrMode == DrCrMode.Cr)
                    {
                        this.m_DetailLineCrKmk = CodeSettingCr.SelectedKmk;
                        this.m_DetailLineCrHojoCyuSho = CodeSettingCr.SelectedHojo;
                    }
                    break;
                case DetailLineKmkType.None:
                    break;
                default:
                    throw new TormetoArgumentException("想定していない種類の科目が渡されました。");
            }
        }

        #endregion

        #region テーブル入力項目

        /// <summary>
        /// ヘッダー部の部門・科目が選択されているかどうかを確認する。
        /// </summary>
        public bool IsHeaderControlChanged()
        {
            //AccCodeSet算出コードのチェック
            BEBu bu = null;
            // A department counts only when the code-set selection is a BEBuEx whose Target is a
            // BEBu; any other selection counts as none.
            BEBuEx buEx = this.CodeSetService.SelectedData as BEBuEx;
            if (buEx != null)
            {
                bu = buEx.Target as BEBu;
            }

            // ヘッダー部コード科目のチェック
            BEKmk drHeaderKmk = this.CodeSettingDr.SelectedKmk;
            BEKmk crHeaderKmk = this.CodeSettingCr.SelectedKmk;

            // True when at least one of department, debit subject or credit subject is selected.
            return (bu != null || drHeaderKmk != null || crHeaderKmk != null);
        }

        #endregion

        #region オート仕訳作成イベント

        /// <summary>
        /// オート仕訳作成ボタンをクリックした場合のフォームの初期値を返します（Controller上で呼び出されます）
        /// </summary>
        /// <returns>フォームの初期表示分のデータが格納されたBEAutoEntityクラス</returns>
        private BEAuto GetAutoEntity()
        {
            // 入力中セルの確定
            if (Table.ContainsFocus)
            {
                // Commits the cell being edited so the current edit is included in the lines
                // copied below.
                this.Table.TableControl.ValidateInputCellValue();
            }
            // ToDictionary builds ID lookup tables and throws if two masters share an ID.
            Dictionary<int, BEKmk> kmkDict = this.Controller.KmkList.ToDictionary(target => target.Id);
            Dictionary<int, BEHojo> hojoDict = this.Controller.HojoList.ToDictionary(target => target.Id);

            //戻り値となるオート仕訳のデータリスト
            BEAuto beAuto = new BEAuto();
            beAuto.MgrId = this.Controller.MgrId;

            //補助データチェック用
            BEHojo hojo = null;

            m_BEInputSlip.DataList.ForEach
            (
                delegate(BEInputSlipData beInputSlipData)
                {
                    // With Dr or Cr input style, a line is skipped (return leaves only this
                    // delegate call) when its counterpart hojo on that side is not found, or is a
                    // Cyu with sho entries but no sho chosen. Normal style keeps every line.
                    switch (m_BEInputSlip.Keiri.DetailInputStyle)
                    {
                        case DetailInputStyle.Cr:
                            hojo = this.Controller.JournalMasters.GetHojo(beInputSlipData.CrHojoId);
                            if ((hojo == null) || ((hojo.HojoType == HojoType.Cyu) && (hojo.ShoCount > 0) && (beInputSlipData.CrShoId == 0)))
                            {
                                return;
                            }
                            break;
                        case DetailInputStyle.Dr:
                            hojo = this.Controller.JournalMasters.GetHojo(beInputSlipData.DrHojoId);
                            if ((hojo == null) || ((hojo.HojoType == HojoType.Cyu) && (hojo.ShoCount > 0) && (beInputSlipData.DrShoId == 0)))
                            {
                                return;
                            }
                            break;
                        case DetailInputStyle.Normal:
                            break;
                        default:
                            throw new TormetoArgumentException("想定していない明細行入力形態が渡されました。");
                    }

                    // Line data is copied into an auto entry, and both sides then take the form's
                    // current tax calculation mode.
                    BEAutoEntry entry = JournalCommonTools.CreateInputSlipData<BEAutoEntry>(beInputSlipData);
                    BEKmk workKmk = null;
                    BEHojo workHojo = null;
                    BEHojo workSho = null;
                    //借方
                    kmkDict.TryGetValue(beInputSlipData.DrKmkId, out workKmk);
                    hojoDict.TryGetValue(beInputSlipData.DrHojoId, out workHojo);
                    hojoDict.TryGetValue(beInputSlipData.DrShoId, out workSho);
                    entry.DrTaxCalcMode = m_TaxCalcMode;

                    //貸方
                    workKmk = null;
                    workHojo = null;
                    workSho = null;
                    kmkDict.TryGetValue(beInputSlipData.CrKmkId, out workKmk);
                    hojoDict.TryGetValue(beInputSlipData.CrHojoId, out workHojo);
                    hojoDict.TryGetValue(beInputSlipData.CrShoId, out workSho);
                    entry.CrTaxCalcMode = m_TaxCalcMode;
                    beAuto.DataList.Add(entry);
                }
            ); return beAuto;
        }

        #endregion

        #region テーブルコントロールのイベント

        /// <summary>
        /// テーブルコントロールのセルの値が変更後に呼び出される。
        /// </summary>
        private void Table_CellValueChanged(object sender, EditingCellEventArgs args)
        {
            // Only marks the entity as changed; no validation happens here.
            if (this.Controller != null)
            {
                // 変更フラグ
                this.Controller.BeginChanged();
            }
        }

        /// <summary>
        /// 入力行に移動する直前に呼び出される処理。
        /// </summary>
        private void Table_EnterInputRow(object sender, InputRowEventArgs args)
        {
            // Entering the input row is neither checked nor cancelled when the entity cannot be
            // modified.
            if (!this.Controller.ModifiableEntity)
            {
                return;
            }

            //入力行へ移動可能かチェック
            bool isMove = true;
            // IsEnterInputRow is asked only when Controller.EnterInput allows the move, and only
            // then are the row's tax cells updated; otherwise the move is cancelled.
            if (this.Controller != null)
            {
                isMove = this.Controller.EnterInput();
            }
            if (isMove)
            {
                isMove = this.IsEnterInputRow();
            }
            if (isMove)
            {
                UpdateTaxCellsEnabled(args.RowIndex);
            }
            else
            {
                args.Cancel = true;
            }
        }

        #endregion

        #region 入力チェック制御

        /// <summary>
        /// 入力項目検査時の実処理
        /// </summary>
        private bool SelectTable(bool showErrorMessage)
        {
            // Returns true at once when the input row may be entered; every other path returns
            // false after moving focus to m_ErrorControl or the credit code control.
            if (this.IsEnterInputRow())
            {
                return true;
            }

            //セル入力検査(ヘッダー部の検査)
            if (this.CodeSettingCr == this.m_ErrorControl && !this.CodeSettingCr.CheckItem(true))
            {
                // When the error control is the credit code control and its own check fails, focus
                // goes to its failing item and the generic focus handling is skipped.
                this.CodeSettingCr.SetFocusToErrorItem();
                return false;
            }


            this.m_ErrorControl.Select();
            this.m_ErrorControl.Focus();

            //科目コードコントロールに原因がある場合、科目コードコントロールへ
            //戻る
            if (this.m_MoveFocusCanceledByCodeSettingCr)
            {
                // If the credit code control cancelled the focus move, focus returns to the
                // recorded code-set type and the flag is reset so it applies once; no message is
                // shown in that case.
                this.CodeSettingCr.SetFocus(m_CodeSettingCrErrerCodeSetType);
                this.m_MoveFocusCanceledByCodeSettingCr = false;
                return false;
            }

            if (showErrorMessage)
            {
                this.ShowErrorMessage();
            }
            // Select and Focus are queued again with BeginInvoke so they run after the current
            // event handling finishes, leaving focus on the error control.
            this.BeginInvoke(new Action(m_ErrorControl.Select));
            this.BeginInvoke(new Func<bool>(m_ErrorControl.Focus));

            return false;
        }

        /// <summary>
        /// 入力行から離れる直前に呼び出される処理。
        /// </summary>
        private void Table_LeaveInputRow(object sender, InputRowEventArgs args)
        {
            // Modifiers are masked off, so only the key code decides the direction here.
            Keys k = args.KeyData & Keys.KeyCode;

            // Right arrow, or Tab or Enter unless exactly Shift is held, counts as a move right.
            bool focusRightKey =
                k == Keys.Right;
            //Shiftなしの Tab・Enter は右方向への移動とみなす
            if ((args.KeyData & Keys.Modifiers) != Keys.Shift && (k == Keys.Tab || k == Keys.Enter))
            {
                focusRightKey = true;
            }

            bool isKishuColumn = false;
            // The amount and tax cells of the side set by DrCrMoneyMode are the guarded columns;
            // any other mode throws.
            switch (this.m_TableController.DrCrMoneyMode)
            {
                case DrCrMode.Dr:
                    if (Table.TableControl.InputName == "DrMoney"
                        || Table.TableControl.InputName == "DrTaxMoney")
                    {
                        isKishuColumn = true;
                    }
                    break;
                case DrCrMode.Cr:
                    if (Table.TableControl.InputName == "CrMoney"
                        || Table.TableControl.InputName == "CrTaxMoney")
                    {
                        isKishuColumn = true;
                    }
                    break;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
            // Row index 5 is the sixth and last row; moving right from a guarded cell there is
            // cancelled.
            if (focusRightKey && isKishuColumn && args.RowIndex == 5)
            {
                // 最終行の金額列 → 右 でフォーカス移動をキャンセル
                args.Cancel = true;
            }
            else if (!focusRightKey && args.RowIndex == 0)
            {
                // KeyData is compared whole here, so Up or Left with a modifier does not match. On
                // the first row, Up, or Left from a remark cell, cancels the move and sends focus
                // to the credit code control.
                if (args.KeyData == Keys.Up ||
                    (args.KeyData == Keys.Left && (Table.TableControl.InputName == "RemText"
                                                    || Table.TableControl.InputName == "RemCode")))
                {
                    // 1行目 → ↑はフォーカス移動をキャンセル
                    args.Cancel = true;
                    this.CodeSettingCr.Select();
                    this.CodeSettingCr.Focus();
                }
            }

            // The validation markers are reset on every leave, so Table_GotCellFocus will not
            // recalculate the budget balance for a row already left.
            m_ValidatingRow = -1;
            m_ValidatingCellName = string.Empty;
        }

        #endregion

        #region テーブルコントロールの制御用メソッド

        /// <summary>
        /// 入力行表示場所変更イベント
        /// </summary>
        private void Table_InputRowChanged(object sender, EventArgs e)
        {
            //入力行表示
            int row = Table.TableControl.InputRow + 1;
            // InputRow is zero-based; for example InputRow 2 shows "3 / 6" and passes 3 to the
            // budget balance display.
            this.StatusLabelSelectRow.Text =
                            string.Format("{0} / {1}", row.ToString(), 6.ToString());

            this.Controller.SetBudgetBalanceSelectedLine(row);
        }

        /// <summary>
        /// セルがフォーカスを得たときに呼び出される。
        /// </summary>
        private void Table_GotCellFocus(object sender, CellEventArgs args)
        {
            // Remark copy: when enabled, and no validation other than GotFocus is in progress, an
            // empty remark cell below the first row takes the previous row's remark through
            // SetMasterRem. For example, focusing an empty remark on row index 2 copies the
            // non-empty remark of row index 1.
            if (args.CellName == "RemText")
            {
                if (this.Controller.RefAndInputSetting.IsRemCopy)
                {
                    //Validated(処理が長いことに起因する再入防止)
                    if (this.m_ValidatingCause == ValidatingCause.None || this.m_ValidatingCause == ValidatingCause.GotFocus)
                    {
                        object currentRem = this.Table.TableControl.GetCellValue(args.Point.Y, args.CellName);
                        //入力値なし
                        if (currentRem == null || string.IsNullOrEmpty(currentRem.ToString()))
                        {
                            if (args.Point.Y > 0)
                            {
                                //前行コピー
                                object lastRemValue =
                                    this.Table.TableControl.GetCellValue(args.Point.Y - 1, args.CellName);
                                string lastRem = lastRemValue == null ? string.Empty : lastRemValue.ToString();

                                if (!string.IsNullOrEmpty(lastRem))
                                {
                                    this.SetMasterRem(args.Point.Y, lastRem);
                                }
                            }
                        }
                    }
                }
            }
            //参照ダイアログの自動表示
            if (m_ShowAuto)
            {
                //補助コード
                if (args.CellName == "DrHojoCode"
                    || args.CellName == "CrHojoCode")
                {
                    // When m_ShowAuto is set, focusing a hojo, cyu, sho, tax-class or remark code
                    // cell on either side opens its reference dialog, each gated by its own
                    // setting.
                    if (this.Controller.RefAndInputSetting.IsHojoRefDialogShowAuto)
                    {
                        this.Table.TableControl.PerformRefClick();
                    }
                }
                //中科目コード
                else if (args.CellName == "DrCyuCode"
                         || args.CellName == "CrCyuCode")
                {
                    if (this.Controller.RefAndInputSetting.IsCyuKmkRefDialogShowAuto)
                    {
                        this.Table.TableControl.PerformRefClick();
                    }
                }
                //小科目コード
                else if (args.CellName == "DrShoCode"
                         || args.CellName == "CrShoCode")
                {
                    if (this.Controller.RefAndInputSetting.IsShoKmkRefDialogShowAuto)
                    {
                        this.Table.TableControl.PerformRefClick();
                    }
                }
                //税区分コードの処理
                else if (args.CellName == "DrTaxClassCode"
                         || args.CellName == "CrTaxClassCode")
                {
                    if (this.Controller.RefAndInputSetting.IsTaxClassRefDialogShowAuto)
                    {
                        this.Table.TableControl.PerformRefClick();
                    }
                }
                //摘要コードの処理
                else if (args.CellName == "RemCode")
                {
                    if (this.Controller.RefAndInputSetting.IsRemRefDialogShowAuto)
                    {
                        this.Table.TableControl.PerformRefClick();
                    }
                }
            }

            // The budget balance is recalculated only when the validated cell is on the row now
            // getting focus and is not a remark or Number cell; the markers are reset either way.
            if (m_ValidatingRow != -1)
            {
                if (m_ValidatingRow == args.Point.Y &&
                    !string.IsNullOrEmpty(m_ValidatingCellName) &&
                    m_ValidatingCellName != "RemCode" &&
                    m_ValidatingCellName != "RemText" &&
                    m_ValidatingCellName != "Number1" &&
                    m_ValidatingCellName != "Number2")
                {
                    this.Controller.CalculateBudgetBalance();
                }
            }
            m_ValidatingRow = -1;
            m_ValidatingCellName = string.Empty;
        }

        /// <summary>
        /// On entering the table the controller is told input has begun when the entity can be
        /// modified; unlike Table_EnterInputRow, its result is ignored here.
        /// </summary>
        private void Table_Enter(object sender, EventArgs e)
        {
            //入力行移動確認
            if (this.Controller != null && this.Controller.ModifiableEntity)
            {
                this.Controller.EnterInput();
            }
        }
        #endregion
    }

}
