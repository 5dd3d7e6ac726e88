/*
 * Supplies the value for one cell of the journal entry grid at a time: given a cell name, a row
 * index and an input slip, it sets args.NewValue or leaves it untouched. Values come from the slip
 * header, from the slip's first data row and from the per-row records in m_LineTotalMoneyList,
 * while ids are turned into codes and names through the controller's JournalMasters lookups.
 * MainDrCrMode picks which side each cell reads: the Main* cells and the amounts read the main
 * side, and the account detail cells read the opposite side. DefineLeftRight decides which of the
 * two money columns is filled. Company settings, auto-numbering and the display layout on the
 * controller gate several cells, so they must be in place before any cell is requested.
 */
using System;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts;
using TORMETO.BaseFramework;

using TORMETO.BusinessEntity;
using TORMETO.Controls;

namespace TORMETO.Acc.Client.Journal.A250
{
    /// <summary>
    /// 共通仕訳帳入力画面
    /// </summary>
    public partial class MainForm : JournalCommonClientBase
    {
        #region フォームイベント
        /// <summary>
        /// Fills one grid cell, chosen by args.Name, from the first row of the slip only
        /// (DataList[0]). The slip must hold at least one data row. Cells whose condition fails are
        /// left unset, so they keep whatever the grid supplies by default.
        /// </summary>
        private void SetTableForInputSlipData(DemandCellEventArgs args, BEInputSlip beInputSlip)
        {
            // isLeft decides which money column, left or right, carries the amounts. The other
            // side's money, tax-mark and tax-money cells return early and stay blank.
            Boolean isLeft = DefineLeftRight(beInputSlip.MainDrCrMode);

            // Cell names are matched with ==, an exact and case-sensitive string comparison. A
            // name that matches none of the branches falls to the final else, which writes an
            // empty string.
            if (args.Name == "Date")
            {
                #region 日付
                // The date comes from the slip header, not from DataList. It is therefore the same
                // for any row index passed with this slip.
                IntDate date = beInputSlip.Header.Date;

                // An empty date leaves the cell unset instead of showing an empty date value.
                if (date != IntDate.Empty)
                {
                    // The IntDate value is assigned as it is and is not turned into text here.
                    args.NewValue = date;
                }
                #endregion
            }
            else if (args.Name == "JournalNum")
            {
                #region 行番
                // A header number of 0 counts as "no stored number" in the check below. It then
                // falls through to the auto-numbering branch.
                int number = beInputSlip.Header.Number;

                // A stored number is shown unless the company clears all numbers. Otherwise, with
                // auto-numbering on, the cell shows the "自動" placeholder, but never on an error
                // line. RowIndex must be valid in m_LineTotalMoneyList.
                if (this.Controller.XComp.Comp.JournalNumberMode != JournalNumberMode.NotUse && number != 0)
                {
                    // Example: with JournalNumberMode not NotUse and number 125, the cell shows
                    // 125. With NotUse, the same 125 is skipped and the auto-numbering branch is
                    // tried instead.
                    args.NewValue = number;
                }
                else if (this.Controller.AutoNumberMode && m_LineTotalMoneyList[args.RowIndex].IsErrorLine == false)
                {
                    // Because && short-circuits, m_LineTotalMoneyList is indexed only when
                    // AutoNumberMode is on. If neither branch applies, for example NotUse with
                    // auto-numbering off, the cell is not assigned at all.
                    args.NewValue = "自動";
                }
                #endregion
            }
            else if (args.Name == "MainTaxClassCode" && this.Controller.DisplaySlipStyle == DisplaySlipStyle._2Line)
            {
                #region 課税区分コード

                // Only the two-line layout reaches this branch. The tax class is taken from the
                // main side, the same side that supplies the amount cells.
                if (beInputSlip.MainDrCrMode == DrCrMode.Dr)
                {
                    // A null lookup result becomes an empty string. So, unlike the department
                    // cells, this cell is always assigned once the branch is entered.
                    BETaxClass tax = this.Controller.JournalMasters.GetTaxClass(beInputSlip.DataList[0].DrTaxClassId);
                    args.NewValue = tax == null ? string.Empty : tax.Code;
                }
                else
                {
                    // With a Credit main side, the credit tax class id is used instead.
                    BETaxClass tax = this.Controller.JournalMasters.GetTaxClass(beInputSlip.DataList[0].CrTaxClassId);
                    args.NewValue = tax == null ? string.Empty : tax.Code;
                }
                #endregion
            }
            else if (args.Name == "MainTaxClassName" && this.Controller.DisplaySlipStyle == DisplaySlipStyle.VerticalLines)
            {
                #region 課税区分名称

                // This name cell is filled only in the VerticalLines layout, while the code cell
                // above is filled only in _2Line. In either layout, at most one of the two is
                // filled from the slip.
                if (beInputSlip.MainDrCrMode == DrCrMode.Dr)
                {
                    BETaxClass tax = this.Controller.JournalMasters.GetTaxClass(beInputSlip.DataList[0].DrTaxClassId);
                    args.NewValue = tax == null ? string.Empty : tax.Name;
                }
                else
                {
                    // Same side choice as the Debit branch, but read from CrTaxClassId. A null
                    // result again gives an empty string.
                    BETaxClass tax = this.Controller.JournalMasters.GetTaxClass(beInputSlip.DataList[0].CrTaxClassId);
                    args.NewValue = tax == null ? string.Empty : tax.Name;
                }
                #endregion
            }
            else if (args.Name == "MainBuCode")
            {
                #region 部門コード

                // The Main* cells read the same side as MainDrCrMode. This mirrors the
                // counter-account cells further down.
                if (beInputSlip.MainDrCrMode == DrCrMode.Dr)
                {
                    // A department is shown only when the account on that side has departments
                    // enabled for the company. If not, the cell is not assigned at all, unlike a
                    // missing department, which gives an empty string.
                    if (JournalCommonTools.GetBuEnabled(this.Controller.JournalMasters.GetKmk(beInputSlip.DataList[0].DrKmkId, false), this.Controller.XComp.Comp))
                    {
                        // Enablement is judged on the same side's account. A Debit main side
                        // therefore checks DrKmkId before DrBuId is read.
                        BEBu bu = this.Controller.JournalMasters.GetBu(beInputSlip.DataList[0].DrBuId, false);
                        args.NewValue = bu == null ? string.Empty : bu.Code;
                    }
                }
                else
                {
                    // For a Credit main side, both the enablement check and the department come
                    // from the credit fields.
                    if (JournalCommonTools.GetBuEnabled(this.Controller.JournalMasters.GetKmk(beInputSlip.DataList[0].CrKmkId, false), this.Controller.XComp.Comp))
                    {
                        BEBu bu = this.Controller.JournalMasters.GetBu(beInputSlip.DataList[0].CrBuId, false);
                        // If the credit account has departments disabled, nothing is assigned,
                        // even when CrBuId holds a value.
                        args.NewValue = bu == null ? string.Empty : bu.Code;
                    }
                }

                #endregion
            }
            else if (args.Name == "MainBuText")
            {
                #region 部門名称

                // Uses the same checks as MainBuCode but returns Name. For one slip, the code and
                // name cells are therefore either both assigned or both left unset.
                if (beInputSlip.MainDrCrMode == DrCrMode.Dr)
                {
                    if (JournalCommonTools.GetBuEnabled(this.Controller.JournalMasters.GetKmk(beInputSlip.DataList[0].DrKmkId, false), this.Controller.XComp.Comp))
                    {
                        BEBu bu = this.Controller.JournalMasters.GetBu(beInputSlip.DataList[0].DrBuId, false);
                        args.NewValue = bu == null ? string.Empty : bu.Name;
                    }
                }
                else
                {
                    // The credit-side enablement check matches the one in MainBuCode. A change to
                    // either cell's rule needs the same change in the other.
                    if (JournalCommonTools.GetBuEnabled(this.Controller.JournalMasters.GetKmk(beInputSlip.DataList[0].CrKmkId, false), this.Controller.XComp.Comp))
                    {
                        BEBu bu = this.Controller.JournalMasters.GetBu(beInputSlip.DataList[0].CrBuId, false);
                        args.NewValue = bu == null ? string.Empty : bu.Name;
                    }
                }

                #endregion
            }
            else if (args.Name == "KmkCode")
            {
                #region 科目コード

                // The counter-account cells (account, sub-account, affiliation, department, tax
                // class) read the side opposite to MainDrCrMode. With a Debit main side they show
                // the credit fields, and with a Credit main side the debit fields.
                if (beInputSlip.MainDrCrMode == DrCrMode.Dr)
                {
                    // Example: a slip that debits cash and credits sales, with a Debit main side,
                    // shows the sales account's code here.
                    BEKmk kmk = this.Controller.JournalMasters.GetKmk(beInputSlip.DataList[0].CrKmkId, false);
                    args.NewValue = kmk == null ? string.Empty : kmk.Code;
                }
                else
                {
                    // With a Credit main side, the debit account is shown as the counter account.
                    BEKmk kmk = this.Controller.JournalMasters.GetKmk(beInputSlip.DataList[0].DrKmkId, false);
                    args.NewValue = kmk == null ? string.Empty : kmk.Code;
                }

                #endregion
            }
            else if (args.Name == "KmkText")
            {
                #region 科目名称

                // Same side choice as KmkCode, but it yields the account name. A missing account
                // gives an empty string in both cells.
                if (beInputSlip.MainDrCrMode == DrCrMode.Dr)
                {
                    BEKmk kmk = this.Controller.JournalMasters.GetKmk(beInputSlip.DataList[0].CrKmkId, false);
                    args.NewValue = kmk == null ? string.Empty : kmk.Name;
                }
                else
                {
                    BEKmk kmk = this.Controller.JournalMasters.GetKmk(beInputSlip.DataList[0].DrKmkId, false);
                    args.NewValue = kmk == null ? string.Empty : kmk.Name;
                }

                #endregion
            }
            else if (args.Name == "HojoCode")
            {
                #region 補助コード

                // The sub-account and the note code share one id (CrHojoId/DrHojoId). HojoType
                // decides which of the two code cells shows it, and the other cell gets an empty
                // string.
                if (beInputSlip.MainDrCrMode == DrCrMode.Dr)
                {
                    // Example: if CrHojoId refers to a Cyu-type entry, HojoCode gets an empty
                    // string while CyuCode gets that entry's code.
                    BEHojo hojo = this.Controller.JournalMasters.GetHojo(beInputSlip.DataList[0].CrHojoId);
                    args.NewValue = hojo == null ? string.Empty : hojo.HojoType == HojoType.Hojo ? hojo.Code : string.Empty;
                }
                else
                {
                    // Same HojoType filter as above, applied to the debit-side id for a Credit
                    // main side.
                    BEHojo hojo = this.Controller.JournalMasters.GetHojo(beInputSlip.DataList[0].DrHojoId);
                    args.NewValue = hojo == null ? string.Empty : hojo.HojoType == HojoType.Hojo ? hojo.Code : string.Empty;
                }

                #endregion
            }
            else if (args.Name == "CyuCode")
            {
                #region 注コード

                // The lookup is the same as in HojoCode, but only HojoType.Cyu is accepted. Any
                // other type, including Hojo, gives an empty string.
                if (beInputSlip.MainDrCrMode == DrCrMode.Dr)
                {
                    BEHojo hojo = this.Controller.JournalMasters.GetHojo(beInputSlip.DataList[0].CrHojoId);
                    args.NewValue = hojo == null ? string.Empty : hojo.HojoType == HojoType.Cyu ? hojo.Code : string.Empty;
                }
                else
                {
                    // The debit-side id is read when the main side is Credit, mirroring the Debit
                    // branch.
                    BEHojo hojo = this.Controller.JournalMasters.GetHojo(beInputSlip.DataList[0].DrHojoId);
                    args.NewValue = hojo == null ? string.Empty : hojo.HojoType == HojoType.Cyu ? hojo.Code : string.Empty;
                }

                #endregion
            }
            else if (args.Name == "HojoText")
            {
                #region 補助名称

                // Unlike the code cells, the name is shown whatever the HojoType is. So a
                // note-type entry still fills this cell.
                if (beInputSlip.MainDrCrMode == DrCrMode.Dr)
                {
                    BEHojo hojo = this.Controller.JournalMasters.GetHojo(beInputSlip.DataList[0].CrHojoId);
                    // A null entry gives an empty string. This keeps the name cell assigned even
                    // when no sub-account is set.
                    args.NewValue = hojo == null ? string.Empty : hojo.Name;
                }
                else
                {
                    BEHojo hojo = this.Controller.JournalMasters.GetHojo(beInputSlip.DataList[0].DrHojoId);
                    args.NewValue = hojo == null ? string.Empty : hojo.Name;
                }

                #endregion
            }
            else if (args.Name == "ShoCode")
            {
                #region 所属コード

                if (beInputSlip.MainDrCrMode == DrCrMode.Dr)
                {
                    // Affiliation is also looked up through GetHojo, but by the Sho id, and no
                    // HojoType filter is applied.
                    BEHojo CC = this.Controller.JournalMasters.GetHojo(beInputSlip.DataList[0].CrShoId);
                    // A null result gives an empty string, so ShoCode is always assigned within
                    // this branch.
                    args.NewValue = CC == null ? string.Empty : CC.Code;
                }
                else
                {
                    BEHojo CC = this.Controller.JournalMasters.GetHojo(beInputSlip.DataList[0].DrShoId);
                    args.NewValue = CC == null ? string.Empty : CC.Code;
                }

                #endregion
            }
            else if (args.Name == "ShoText")
            {
                #region 所属名称

                // Mirrors ShoCode with the same ids and lookup, but returns Name.
                if (beInputSlip.MainDrCrMode == DrCrMode.Dr)
                {
                    BEHojo CC = this.Controller.JournalMasters.GetHojo(beInputSlip.DataList[0].CrShoId);
                    args.NewValue = CC == null ? string.Empty : CC.Name;
                }
                else
                {
                    // With a Credit main side, the affiliation comes from DrShoId.
                    BEHojo CC = this.Controller.JournalMasters.GetHojo(beInputSlip.DataList[0].DrShoId);
                    args.NewValue = CC == null ? string.Empty : CC.Name;
                }

                #endregion
            }
            else if (args.Name == "BuCode")
            {
                #region 部門表示用コード

                // Same rule as MainBuCode, but for the counter side. Note that the enablement
                // check uses the counter-side account (CrKmkId when the main side is Debit).
                if (beInputSlip.MainDrCrMode == DrCrMode.Dr)
                {
                    if (JournalCommonTools.GetBuEnabled(this.Controller.JournalMasters.GetKmk(beInputSlip.DataList[0].CrKmkId, false), this.Controller.XComp.Comp))
                    {
                        // If the credit account has departments disabled, this line is never
                        // reached and the cell keeps its default, even when CrBuId holds a value.
                        BEBu bu = this.Controller.JournalMasters.GetBu(beInputSlip.DataList[0].CrBuId, false);
                        args.NewValue = bu == null ? string.Empty : bu.Code;
                    }
                }
                else
                {
                    // With a Credit main side, the debit account decides enablement and DrBuId
                    // supplies the department.
                    if (JournalCommonTools.GetBuEnabled(this.Controller.JournalMasters.GetKmk(beInputSlip.DataList[0].DrKmkId, false), this.Controller.XComp.Comp))
                    {
                        BEBu bu = this.Controller.JournalMasters.GetBu(beInputSlip.DataList[0].DrBuId, false);
                        args.NewValue = bu == null ? string.Empty : bu.Code;
                    }
                }

                #endregion
            }
            else if (args.Name == "BuName")
            {
                #region 部門名称

                // Repeats BuCode's enablement check and returns the name. The two counter-side
                // department cells must keep the same rule to stay in step.
                if (beInputSlip.MainDrCrMode == DrCrMode.Dr)
                {
                    if (JournalCommonTools.GetBuEnabled(this.Controller.JournalMasters.GetKmk(beInputSlip.DataList[0].CrKmkId, false), this.Controller.XComp.Comp))
                    {
                        BEBu bu = this.Controller.JournalMasters.GetBu(beInputSlip.DataList[0].CrBuId, false);
                        args.NewValue = bu == null ? string.Empty : bu.Name;
                    }
                }
                else
                {
                    // The same debit-side check as in BuCode's Credit branch.
                    if (JournalCommonTools.GetBuEnabled(this.Controller.JournalMasters.GetKmk(beInputSlip.DataList[0].DrKmkId, false), this.Controller.XComp.Comp))
                    {
                        BEBu bu = this.Controller.JournalMasters.GetBu(beInputSlip.DataList[0].DrBuId, false);
                        args.NewValue = bu == null ? string.Empty : bu.Name;
                    }
                }

                #endregion
            }
            else if (args.Name == "TaxClassCode" && this.Controller.DisplaySlipStyle == DisplaySlipStyle._2Line)
            {
                #region 課税区分コード

                // Counter-side tax class code, reached only in the two-line layout. A Debit main
                // side reads CrTaxClassId here, while MainTaxClassCode reads DrTaxClassId.
                if (beInputSlip.MainDrCrMode == DrCrMode.Dr)
                {
                    BETaxClass tax = this.Controller.JournalMasters.GetTaxClass(beInputSlip.DataList[0].CrTaxClassId);
                    args.NewValue = tax == null ? string.Empty : tax.Code;
                }
                else
                {
                    // For a Credit main side, the debit tax class is the counter one.
                    BETaxClass tax = this.Controller.JournalMasters.GetTaxClass(beInputSlip.DataList[0].DrTaxClassId);
                    args.NewValue = tax == null ? string.Empty : tax.Code;
                }

                #endregion
            }
            else if (args.Name == "TaxClassName" && this.Controller.DisplaySlipStyle == DisplaySlipStyle.VerticalLines)
            {
                #region 課税区分名称

                // Reached only in the VerticalLines layout, with the same side choice as
                // TaxClassCode.
                if (beInputSlip.MainDrCrMode == DrCrMode.Dr)
                {
                    BETaxClass tax = this.Controller.JournalMasters.GetTaxClass(beInputSlip.DataList[0].CrTaxClassId);
                    args.NewValue = tax == null ? string.Empty : tax.Name;
                }
                else
                {
                    // A null tax class gives an empty string, so the cell is assigned once this
                    // branch is entered.
                    BETaxClass tax = this.Controller.JournalMasters.GetTaxClass(beInputSlip.DataList[0].DrTaxClassId);
                    args.NewValue = tax == null ? string.Empty : tax.Name;
                }

                #endregion
            }
            else if (args.Name == "LeftMoney")
            {
                #region 左金額

                // Returning here skips the final else. This cell is therefore not assigned at all,
                // rather than being given an empty string.
                if (isLeft == false)
                    return;

                // The amount always comes from the main side. A zero amount leaves the cell unset
                // rather than showing 0.
                if (beInputSlip.MainDrCrMode == DrCrMode.Dr)
                {
                    // Example: with a Debit main side and DrMoney 10000, the cell shows 10000.
                    // CrMoney is ignored here even when it is non-zero.
                    if (beInputSlip.DataList[0].DrMoney != 0)
                    {
                        args.NewValue = beInputSlip.DataList[0].DrMoney;
                    }
                }
                else
                {
                    // Any non-zero value, negative ones included, passes this check and is shown.
                    if (beInputSlip.DataList[0].CrMoney != 0)
                    {
                        args.NewValue = beInputSlip.DataList[0].CrMoney;
                    }
                }

                #endregion
            }
            else if (args.Name == "LeftTaxCalcMode")
            {
                #region 左消費税計算方法

                // Uses the same guard as LeftMoney, so the amount, tax mark and tax money always
                // land in the same column.
                if (isLeft == false)
                    return;

                // The mark follows the tax money that is actually shown. It checks the main side's
                // tax first and, if that is zero, the other side's. OffSide gives "(" and FlipFlop
                // gives ">". Any other mode, or zero tax on both sides, leaves the cell unset.
                if (beInputSlip.MainDrCrMode == DrCrMode.Dr)
                {
                    // Example: with a Debit main side, DrTaxMoney 0 and CrTaxMoney 80, and
                    // CrTaxCalcMode OffSide, the flow skips this block and the cell shows "(".
                    if (beInputSlip.DataList[0].DrTaxMoney != 0)
                    {
                        TaxCalcMode taxClaMode = beInputSlip.DataList[0].DrTaxCalcMode;
                        // Only OffSide and FlipFlop produce a mark. Other modes leave the cell
                        // unset even though the tax money is non-zero.
                        if (taxClaMode == TaxCalcMode.OffSide)
                        {
                            args.NewValue = "(";
                        }
                        else if (taxClaMode == TaxCalcMode.FlipFlop)
                        {
                            args.NewValue = ">";
                        }
                    }
                    else if (beInputSlip.DataList[0].CrTaxMoney != 0)
                    {
                        // Reached only when the main side's tax money is zero. This keeps the mark
                        // tied to the same side that LeftTaxMoney displays.
                        TaxCalcMode taxClaMode = beInputSlip.DataList[0].CrTaxCalcMode;
                        if (taxClaMode == TaxCalcMode.OffSide)
                        {
                            args.NewValue = "(";
                        }
                        else if (taxClaMode == TaxCalcMode.FlipFlop)
                        {
                            args.NewValue = ">";
                        }
                    }
                }
                else
                {
                    // A Credit main side reverses the order: credit tax first, then debit tax.
                    if (beInputSlip.DataList[0].CrTaxMoney != 0)
                    {
                        TaxCalcMode taxClaMode = beInputSlip.DataList[0].CrTaxCalcMode;
                        if (taxClaMode == TaxCalcMode.OffSide)
                        {
                            args.NewValue = "(";
                        }
                        else if (taxClaMode == TaxCalcMode.FlipFlop)
                        {
                            args.NewValue = ">";
                        }
                    }
                    else if (beInputSlip.DataList[0].DrTaxMoney != 0)
                    {
                        // The debit fallback is used only when the credit tax money is zero.
                        TaxCalcMode taxClaMode = beInputSlip.DataList[0].DrTaxCalcMode;
                        if (taxClaMode == TaxCalcMode.OffSide)
                        {
                            args.NewValue = "(";
                        }
                        else if (taxClaMode == TaxCalcMode.FlipFlop)
                        {
                            args.NewValue = ">";
                        }
                    }
                }
                #endregion
            }
            else if (args.Name == "LeftTaxMoney")
            {
                #region 左消費税金額

                // Same guard as the other left cells. When the amounts go on the right, this cell
                // is left unassigned.
                if (isLeft == false)
                    return;

                // Tax money prefers the main side and falls back to the other side. For example,
                // with a Debit main side, DrTaxMoney 0 and CrTaxMoney 80, the cell shows 80.
                if (beInputSlip.MainDrCrMode == DrCrMode.Dr)
                {
                    // Example: with a Debit main side, DrTaxMoney 50 and CrTaxMoney 80, the cell
                    // shows 50. The other side is read only when the main side is zero.
                    if (beInputSlip.DataList[0].DrTaxMoney != 0)
                    {
                        args.NewValue = beInputSlip.DataList[0].DrTaxMoney;
                    }
                    else if (beInputSlip.DataList[0].CrTaxMoney != 0)
                    {
                        // If both tax amounts are zero, neither branch assigns a value and the
                        // cell stays unset rather than showing 0.
                        args.NewValue = beInputSlip.DataList[0].CrTaxMoney;
                    }
                }
                else
                {
                    // A Credit main side prefers CrTaxMoney, mirroring the Debit branch.
                    if (beInputSlip.DataList[0].CrTaxMoney != 0)
                    {
                        args.NewValue = beInputSlip.DataList[0].CrTaxMoney;
                    }
                    else if (beInputSlip.DataList[0].DrTaxMoney != 0)
                    {
                        args.NewValue = beInputSlip.DataList[0].DrTaxMoney;
                    }
                }

                #endregion
            }
            else if (args.Name == "RightMoney")
            {
                #region 右金額

                // The guard is the inverse of LeftMoney's. For any slip, only one of the two money
                // cells can receive the amount.
                if (isLeft)
                    return;

                // The amount still comes from the main side. Only isLeft decides which column it
                // appears in.
                if (beInputSlip.MainDrCrMode == DrCrMode.Dr)
                {
                    if (beInputSlip.DataList[0].DrMoney != 0)
                    {
                        args.NewValue = beInputSlip.DataList[0].DrMoney;
                    }
                }
                else
                {
                    // A zero CrMoney leaves the cell unset, the same as on the left.
                    if (beInputSlip.DataList[0].CrMoney != 0)
                    {
                        args.NewValue = beInputSlip.DataList[0].CrMoney;
                    }

                }

                #endregion
            }
            else if (args.Name == "RightTaxCalcMode")
            {
                #region 右消費税計算方法

                // Mirrors LeftTaxCalcMode with the guard inverted. The mark logic and fallback
                // order are the same.
                if (isLeft)
                    return;

                if (beInputSlip.MainDrCrMode == DrCrMode.Dr)
                {
                    // The main side's tax is checked first. The credit tax is consulted only when
                    // this one is zero.
                    if (beInputSlip.DataList[0].DrTaxMoney != 0)
                    {
                        TaxCalcMode taxClaMode = beInputSlip.DataList[0].DrTaxCalcMode;
                        if (taxClaMode == TaxCalcMode.OffSide)
                        {
                            args.NewValue = "(";
                        }
                        else if (taxClaMode == TaxCalcMode.FlipFlop)
                        {
                            args.NewValue = ">";
                        }
                    }
                    else if (beInputSlip.DataList[0].CrTaxMoney != 0)
                    {
                        TaxCalcMode taxClaMode = beInputSlip.DataList[0].CrTaxCalcMode;
                        if (taxClaMode == TaxCalcMode.OffSide)
                        {
                            args.NewValue = "(";
                        }
                        else if (taxClaMode == TaxCalcMode.FlipFlop)
                        {
                            args.NewValue = ">";
                        }
                    }
                }
                else
                {
                    // A Credit main side checks the credit tax first, as on the left.
                    if (beInputSlip.DataList[0].CrTaxMoney != 0)
                    {
                        TaxCalcMode taxClaMode = beInputSlip.DataList[0].CrTaxCalcMode;
                        if (taxClaMode == TaxCalcMode.OffSide)
                        {
                            args.NewValue = "(";
                        }
                        else if (taxClaMode == TaxCalcMode.FlipFlop)
                        {
                            args.NewValue = ">";
                        }
                    }
                    else if (beInputSlip.DataList[0].DrTaxMoney != 0)
                    {
                        TaxCalcMode taxClaMode = beInputSlip.DataList[0].DrTaxCalcMode;
                        if (taxClaMode == TaxCalcMode.OffSide)
                        {
                            args.NewValue = "(";
                        }
                        else if (taxClaMode == TaxCalcMode.FlipFlop)
                        {
                            args.NewValue = ">";
                        }
                    }
                }
                #endregion
            }
            else if (args.Name == "RightTaxMoney")
            {
                #region 右消費税金額

                // Mirrors LeftTaxMoney with the guard inverted. Both sides of the preference logic
                // must change together.
                if (isLeft)
                    return;

                if (beInputSlip.MainDrCrMode == DrCrMode.Dr)
                {
                    if (beInputSlip.DataList[0].DrTaxMoney != 0)
                    {
                        args.NewValue = beInputSlip.DataList[0].DrTaxMoney;
                    }
                    else if (beInputSlip.DataList[0].CrTaxMoney != 0)
                    {
                        args.NewValue = beInputSlip.DataList[0].CrTaxMoney;
                    }
                }
                else
                {
                    // Credit tax first, with the debit tax as the fallback.
                    if (beInputSlip.DataList[0].CrTaxMoney != 0)
                    {
                        args.NewValue = beInputSlip.DataList[0].CrTaxMoney;
                    }
                    else if (beInputSlip.DataList[0].DrTaxMoney != 0)
                    {
                        args.NewValue = beInputSlip.DataList[0].DrTaxMoney;
                    }
                }

                #endregion
            }
            else if (args.Name == "RemText")
            {
                #region 摘要

                // The summary is assigned directly, with no null or empty check, unlike the master
                // lookups above.
                args.NewValue = beInputSlip.DataList[0].Summary;

                #endregion
            }
            else if (args.Name == "Number1")
            {
                #region 数値１
                // Assigned as it is, zero included. The money cells, by contrast, leave a zero
                // unset.
                args.NewValue = beInputSlip.DataList[0].Number1;
                #endregion
            }
            else if (args.Name == "Number2")
            {
                #region 数値２
                // Like Number1, this is taken straight from the first data row, with no zero
                // check.
                args.NewValue = beInputSlip.DataList[0].Number2;
                #endregion
            }
            else if (args.Name == "BodyZan")
            {
                #region 残高
                // The running balance is shown only for rows that are neither temporary nor in
                // error. Such rows get no balance at all, not zero.
                if (!(m_LineTotalMoneyList[args.RowIndex].IsTemporary) &&
                    !(m_LineTotalMoneyList[args.RowIndex].IsErrorLine))
                {
                    // The balance comes from the per-row list, not from the slip. The list needs
                    // an entry at args.RowIndex that is up to date before the grid asks for this
                    // cell.
                    args.NewValue = m_LineTotalMoneyList[args.RowIndex].TotalMoney;
                }
                #endregion
            }
            else if (args.Name == "JournalState ")
            {
                #region 入力状態
                // Temporary rows are marked "未". All other rows leave the cell unset.
                if (m_LineTotalMoneyList[args.RowIndex].IsTemporary)
                {
                    // This uses the same IsTemporary flag as the balance cell, so a temporary row
                    // shows "未" and no balance.
                    args.NewValue = "未";
                }
                #endregion
            }
            else if (args.Name == "Label")
            {
                #region ラベル
                // LabelId 0 means no label and maps to -1. Other ids are shifted to a zero-based
                // index, so LabelId 3 becomes 2.
                if (beInputSlip.DataList[0].LabelId == 0)
                    args.NewValue = -1;
                else
                    args.NewValue = beInputSlip.DataList[0].LabelId - 1;
                #endregion
            }
            else if (args.Name == "InTranName")
            {
                #region 取引区分
                // The transaction type is shown as an image index, not as text.
                args.NewValue = JournalCommonTools.GetInTranImageIndex(beInputSlip.DataList[0].InTranType);
                #endregion
            }
            else
            {
                // Any cell name not handled above, including layout-restricted cells outside their
                // layout, is cleared to an empty string.
                args.NewValue = string.Empty;
            }
        }
        #endregion
    }
}
