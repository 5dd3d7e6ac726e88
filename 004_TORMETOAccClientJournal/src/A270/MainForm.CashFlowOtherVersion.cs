/*
 * Turns account masters and the current input slip into the rows of a cash flow table grid.
 * MakeAccountDisplayEntityList produces one or more A270DisplayEntity rows for an account: one row
 * per sub-account, one per sub-account item, or one row for the account alone. Amounts, labels and
 * tax classes are copied from matching slip lines. AddCashFlowDisplayEntity then sorts a finished
 * row into the direct-method and indirect-method lists. The remaining helpers read the slip: the
 * tax calculation mode of a line, and the department of the first non-cash line. The fields
 * entity, beTaxClass, beInputSlip and date are shared working state, so the slip and date must be
 * set before rows are built.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.UIParts.GridEx.Editors;
using TORMETO.Acc.UIParts.GridEx;
using TORMETO.Acc;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using ClTools = TORMETO.Acc.ClTools;
using TORMETO.UITools;
using TORMETO.EDocIntegration;

namespace TORMETO.Acc.Client.Journal.A270
{
    /// <summary>
    /// 資金繰り表
    /// </summary>
    public partial class MainForm : ClTools.JournalCommonClientBase
    {
        /// <summary>
        /// Make Account Displayy Entity List.
        /// </summary>
        /// <param name="kmk"></param>
        private void MakeAccountDisplayEntityList(BEKmk kmk)
        {
            // 利用可能の科目ではない
            if (!kmk.UseMode)
            {
                // 何もしない
                return;
            }

            // The row is created before the branches so the lock flag below, and the
            // no-sub-account branch, both work on the same instance.
            this.entity = new A270DisplayEntity();

            // Any lock type other than None marks the row as locked. Rows for sub-accounts later
            // copy this flag through the captured local lockedKmk.
            if (kmk.KmkLockType  != MasterLockType.None)
            {
                this.entity.LockedKmk = true;
            }

            // 補助も細目も無い「科目のみ」の場合
            if (kmk.HojoCount == 0 && kmk.CyuCount == 0)
            {
                this.entity.KmkCode = kmk.Code;

                this.entity.KmkName = kmk.Name;

                this.entity.KmkId = kmk.Id;

                // SwitchTaxClass resolves the master's default tax class ID against this.date and
                // the controller's tax class list. beTaxClass is scratch storage that is reused
                // for the debit and then the credit lookup. A null result leaves the row's tax
                // class ID at its default.
                this.beTaxClass = ClCommon.ClTool.SwitchTaxClass(kmk.DrTaxClassId, this.date, ((ClTools.JournalControllerCore)this.Controller).TaxClassList);

                if (this.beTaxClass != null)
                {
                    this.entity.DrTaxClassId = this.beTaxClass.Id;
                }

                this.beTaxClass = ClCommon.ClTool.SwitchTaxClass(kmk.CrTaxClassId, this.date, ((ClTools.JournalControllerCore)this.Controller).TaxClassList);

                if (this.beTaxClass != null)
                {
                    this.entity.CrTaxClassId = this.beTaxClass.Id;
                }

                // The tax class cell is editable only when the account carries the ComboTaxFlag
                // expansion flag.
                this.entity.TaxClassCellEnabled = kmk.IsExpansionType(KmkExpansionFlags.ComboTaxFlag);

            }
            // 補助か細目が有る場合
            else
            {
                // This branch is taken when HojoCount or CyuCount is non-zero. The list actually
                // fetched decides the path, so a non-zero count that yields an empty or null list
                // falls to the account-only handling further down.
                List<BEHojo> hojoList = ((ClTools.JournalControllerCore)this.Controller).JournalMasters.GetHojoListByKmkId(kmk.Id);

                // The lock flag is captured before the loop because this.entity is replaced with a
                // new row for each child.
                bool lockedKmk = this.entity.LockedKmk;

                // 補助
                if (hojoList != null && hojoList.Count > 0)
                {
                    // Each sub-account becomes either one row per item in its item list or, when
                    // it has none, a single row of its own.
                    hojoList.ForEach(delegate(BEHojo hojo)
                    {
                        List<BEHojo> shoList = ((ClTools.JournalControllerCore)this.Controller).JournalMasters.GetShoListByCyuId(hojo.Id);

                        // Both checks must pass: a non-null list and a positive ShoCount. If
                        // ShoCount is 0, the sub-account gets its own row even when a list came
                        // back.
                        if (shoList != null && hojo.ShoCount > 0)
                        {
                            shoList.ForEach(delegate(BEHojo sho)
                            {
                                // A fresh row is assigned to the field before the slip loops run,
                                // because those delegates compare against this.entity and must see
                                // this row's IDs.
                                this.entity = new A270DisplayEntity();

                                this.entity.LockedKmk = lockedKmk;

                                this.entity.KmkCode = kmk.Code;

                                this.entity.KmkName = kmk.Name;

                                this.entity.KmkId = kmk.Id;

                                this.entity.HojoCode = hojo.Code;

                                this.entity.HojoName = hojo.Name;

                                this.entity.HojoId = hojo.Id;

                                this.entity.ShoCode = sho.Code;

                                this.entity.ShoName = sho.Name;

                                this.entity.ShoId = sho.Id;

                                // Here the tax class defaults come from the item master rather
                                // than the account master. A matching slip line below can
                                // overwrite them.
                                this.beTaxClass = ClCommon.ClTool.SwitchTaxClass(sho.DrTaxClassId, this.date, ((ClTools.JournalControllerCore)this.Controller).TaxClassList);

                                if (this.beTaxClass != null)
                                {
                                    this.entity.DrTaxClassId = this.beTaxClass.Id;
                                }

                                this.beTaxClass = ClCommon.ClTool.SwitchTaxClass(sho.CrTaxClassId, this.date, ((ClTools.JournalControllerCore)this.Controller).TaxClassList);

                                if (this.beTaxClass != null)
                                {
                                    this.entity.CrTaxClassId = this.beTaxClass.Id;
                                }

                                this.entity.TaxClassCellEnabled = kmk.IsExpansionType(KmkExpansionFlags.ComboTaxFlag);

                                // Without a loaded slip, the row keeps master defaults and
                                // zero-filled amounts.
                                if (this.beInputSlip != null)
                                {
                                    // A slip line matches only if account, sub-account and item
                                    // IDs all agree. Each match overwrites the row with plain
                                    // assignment, so with two matching lines the last one's
                                    // amounts win rather than being added.
                                    this.beInputSlip.DataList.ForEach(delegate(BEInputSlipData target)
                                    {
                                        if (target.DrKmkId == this.entity.KmkId && target.DrHojoId == this.entity.HojoId && target.DrShoId == this.entity.ShoId)
                                        {
                                            this.entity.DrMoney = target.DrMoney;
                                            this.entity.DrTaxMoney = target.DrTaxMoney;
                                            this.entity.DrTaxOrgMoney = target.DrTaxOrgMoney;
                                            this.entity.DrStamp = target.DrStamp;
                                            this.entity.DrLabelId = target.LabelId;
                                            this.entity.DrLabelString = target.LabelString;
                                            this.entity.DrReserve1 = target.DrReserve1;
                                            this.entity.DrReserve2 = target.DrReserve2;
                                            this.entity.DrReserve3 = target.DrReserve3;
                                            this.entity.DrRemId = target.RemId;
                                            this.entity.DrTaxClassId = target.DrTaxClassId;
                                        }
                                    });

                                    // The credit side is matched separately against the Cr IDs.
                                    // One row can therefore carry both a debit and a credit from
                                    // different lines.
                                    this.beInputSlip.DataList.ForEach(delegate(BEInputSlipData target)
                                    {
                                        if (target.CrKmkId == this.entity.KmkId && target.CrHojoId == this.entity.HojoId && target.CrShoId == this.entity.ShoId)
                                        {
                                            this.entity.CrMoney = target.CrMoney;
                                            this.entity.CrTaxMoney = target.CrTaxMoney;
                                            this.entity.CrTaxOrgMoney = target.CrTaxOrgMoney;
                                            this.entity.CrStamp = target.CrStamp;
                                            this.entity.CrLabelId = target.LabelId;
                                            this.entity.CrLabelString = target.LabelString;
                                            this.entity.CrReserve1 = target.CrReserve1;
                                            this.entity.CrReserve2 = target.CrReserve2;
                                            this.entity.CrReserve3 = target.CrReserve3;
                                            this.entity.CrRemId = target.RemId;
                                            this.entity.CrTaxClassId = target.CrTaxClassId;
                                        }
                                    });
                                }

                                // Every item row is added as soon as it is built. The shared list
                                // ends up in master order: account, then sub-account, then item.
                                this.m_DisplayEntityList.Add(this.entity);
                            });
                        }
                        else
                        {
                            // This row is for a sub-account with no items. Its ShoId is left at
                            // the entity's default, and the slip matches below still compare
                            // DrShoId and CrShoId against that value.
                            this.entity = new A270DisplayEntity();

                            this.entity.LockedKmk = lockedKmk;

                            this.entity.KmkCode = kmk.Code;

                            this.entity.KmkName = kmk.Name;

                            this.entity.KmkId = kmk.Id;

                            this.entity.HojoCode = hojo.Code;

                            this.entity.HojoName = hojo.Name;

                            this.entity.HojoId = hojo.Id;

                            // Tax class defaults come from the sub-account master here.
                            this.beTaxClass = ClCommon.ClTool.SwitchTaxClass(hojo.DrTaxClassId, this.date, ((ClTools.JournalControllerCore)this.Controller).TaxClassList);

                            if (this.beTaxClass != null)
                            {
                                this.entity.DrTaxClassId = this.beTaxClass.Id;
                            }

                            this.beTaxClass = ClCommon.ClTool.SwitchTaxClass(hojo.CrTaxClassId, this.date, ((ClTools.JournalControllerCore)this.Controller).TaxClassList);

                            if (this.beTaxClass != null)
                            {
                                this.entity.CrTaxClassId = this.beTaxClass.Id;
                            }

                            this.entity.TaxClassCellEnabled = kmk.IsExpansionType(KmkExpansionFlags.ComboTaxFlag);

                            if (this.beInputSlip != null)
                            {
                                this.beInputSlip.DataList.ForEach(delegate(BEInputSlipData target)
                                {
                                    if (target.DrKmkId == this.entity.KmkId && target.DrHojoId == this.entity.HojoId && target.DrShoId == this.entity.ShoId)
                                    {
                                        this.entity.DrMoney = target.DrMoney;
                                        this.entity.DrTaxMoney = target.DrTaxMoney;
                                        this.entity.DrTaxOrgMoney = target.DrTaxOrgMoney;
                                        this.entity.DrStamp = target.DrStamp;
                                        this.entity.DrLabelId = target.LabelId;
                                        this.entity.DrLabelString = target.LabelString;
                                        this.entity.DrReserve1 = target.DrReserve1;
                                        this.entity.DrReserve2 = target.DrReserve2;
                                        this.entity.DrReserve3 = target.DrReserve3;
                                        this.entity.DrRemId = target.RemId;
                                        this.entity.DrTaxClassId = target.DrTaxClassId;
                                    }
                                });

                                this.beInputSlip.DataList.ForEach(delegate(BEInputSlipData target)
                                {
                                    if (target.CrKmkId == this.entity.KmkId && target.CrHojoId == this.entity.HojoId && target.CrShoId == this.entity.ShoId)
                                    {
                                        this.entity.CrMoney = target.CrMoney;
                                        this.entity.CrTaxMoney = target.CrTaxMoney;
                                        this.entity.CrTaxOrgMoney = target.CrTaxOrgMoney;
                                        this.entity.CrStamp = target.CrStamp;
                                        this.entity.CrLabelId = target.LabelId;
                                        this.entity.CrLabelString = target.LabelString;
                                        this.entity.CrReserve1 = target.CrReserve1;
                                        this.entity.CrReserve2 = target.CrReserve2;
                                        this.entity.CrReserve3 = target.CrReserve3;
                                        this.entity.CrRemId = target.RemId;
                                        this.entity.CrTaxClassId = target.CrTaxClassId;
                                    }
                                });
                            }

                            // One row is added per item-less sub-account.
                            this.m_DisplayEntityList.Add(this.entity);
                        }
                    });

                    // Returning here skips the account-level slip merge and the final Add. The
                    // rows built in the loop are the only output for this account, and the last of
                    // them is not added a second time.
                    return;
                }
                // 補助無し
                else
                {
                    // The account has no usable sub-accounts, so the row made at the top is filled
                    // from the account master alone.
                    this.entity.KmkCode = kmk.Code;

                    this.entity.KmkName = kmk.Name;

                    this.entity.KmkId = kmk.Id;

                    this.beTaxClass = ClCommon.ClTool.SwitchTaxClass(kmk.DrTaxClassId, this.date, ((ClTools.JournalControllerCore)this.Controller).TaxClassList);

                    if (this.beTaxClass != null)
                    {
                        this.entity.DrTaxClassId = this.beTaxClass.Id;
                    }

                    this.beTaxClass = ClCommon.ClTool.SwitchTaxClass(kmk.CrTaxClassId, this.date, ((ClTools.JournalControllerCore)this.Controller).TaxClassList);

                    if (this.beTaxClass != null)
                    {
                        this.entity.CrTaxClassId = this.beTaxClass.Id;
                    }

                    this.entity.TaxClassCellEnabled = kmk.IsExpansionType(KmkExpansionFlags.ComboTaxFlag);

                }

            }

            // This merge applies only to the account-only path and the no-sub-account path. It
            // matches on account and sub-account IDs and ignores item IDs.
            if (this.beInputSlip != null)
            {
                this.beInputSlip.DataList.ForEach(delegate(BEInputSlipData target)
                {
                    // Amounts are summed across all matching lines, unlike the per-row assignment
                    // above. For example, two debit lines of 1000 and 500 on this account give
                    // DrMoney 1500. Stamp, label, reserve, remark and tax class are overwritten,
                    // so they come from the last matching line.
                    if (target.DrKmkId == this.entity.KmkId && target.DrHojoId == this.entity.HojoId)
                    {
                        this.entity.DrMoney += target.DrMoney;
                        this.entity.DrTaxMoney += target.DrTaxMoney;
                        this.entity.DrTaxOrgMoney += target.DrTaxOrgMoney;
                        this.entity.DrStamp = target.DrStamp;
                        this.entity.DrLabelId = target.LabelId;
                        this.entity.DrLabelString = target.LabelString;
                        this.entity.DrReserve1 = target.DrReserve1;
                        this.entity.DrReserve2 = target.DrReserve2;
                        this.entity.DrReserve3 = target.DrReserve3;
                        this.entity.DrRemId = target.RemId;
                        this.entity.DrTaxClassId = target.DrTaxClassId;
                    }
                });

                // The credit side is summed the same way, using the Cr IDs and amounts.
                this.beInputSlip.DataList.ForEach(delegate(BEInputSlipData target)
                {
                    if (target.CrKmkId == this.entity.KmkId && target.CrHojoId == this.entity.HojoId)
                    {
                        this.entity.CrMoney += target.CrMoney;
                        this.entity.CrTaxMoney += target.CrTaxMoney;
                        this.entity.CrTaxOrgMoney += target.CrTaxOrgMoney;
                        this.entity.CrStamp = target.CrStamp;
                        this.entity.CrLabelId = target.LabelId;
                        this.entity.CrLabelString = target.LabelString;
                        this.entity.CrReserve1 = target.CrReserve1;
                        this.entity.CrReserve2 = target.CrReserve2;
                        this.entity.CrReserve3 = target.CrReserve3;
                        this.entity.CrRemId = target.RemId;
                        this.entity.CrTaxClassId = target.CrTaxClassId;
                    }
                });
            }

            // Exactly one row is added on this path, whatever the number of matching slip lines.
            this.m_DisplayEntityList.Add(this.entity);

        }

        /// <summary>
        /// 科目に応じてキャッシュフロー（直接法・間接法）の表示リストに追加
        /// </summary>
        /// <param name="displayEntity"></param>
        private void AddCashFlowDisplayEntity(A270DisplayEntity displayEntity)
        {
            // The row's account ID is used to reload the account master, because the placement
            // rules below are checked against the master and not the row.
            BEKmk kmk = ((ClTools.JournalControllerCore)this.Controller).JournalMasters.GetKmk(displayEntity.KmkId, false, false);

            // Placement depends on the company's product type. A row may go into the direct list,
            // the indirect list, both, or neither. The same instance is shared, so a change made
            // through one list shows in the other.
            if (RelationalKmkTool.CanSetReferenceCfDirectKmk(((ClTools.JournalControllerCore)this.Controller).XComp.Comp.ProductType, kmk))
            {
                this.m_CfDirectDisplayEntityList.Add(displayEntity);
            }

            if (RelationalKmkTool.CanSetReferenceCfIndirectKmk(((ClTools.JournalControllerCore)this.Controller).XComp.Comp.ProductType, kmk))
            {
                this.m_CfIndirectDisplayEntityList.Add(displayEntity);
            }
        }

        /// <summary>
        /// ログオンユーザーの管理者かどうか
        /// </summary>
        /// <param name="mgr"></param>
        /// <returns></returns>
        private bool IsLogOnUserMgr(BEMgr mgr)
        {
            // The check is true only when the manager's ID equals the MgrId of the logged-on user.
            return mgr.Id == ((ClTools.JournalControllerCore)this.Controller).LogOnUser.MgrId;
        }

        /// <summary>
        /// 科目が設定されている明細から税計算モードを取得
        /// </summary>
        /// <param name="beInputSlipData"></param>
        /// <param name="taxCalcMode"></param>
        /// <returns></returns>
        private bool TryGetTaxCalcMode(BEInputSlipData beInputSlipData, ref TaxCalcMode taxCalcMode)
        {
            // The debit side takes priority. A line with accounts on both sides reports the debit
            // tax calculation mode.
            if (beInputSlipData.DrKmkId != 0)
            {
                taxCalcMode = beInputSlipData.DrTaxCalcMode;
                return true;
            }

            // The credit side is used only when the debit account ID is 0. For example, DrKmkId 0
            // and CrKmkId 5 gives CrTaxCalcMode and returns true.
            if (beInputSlipData.CrKmkId != 0)
            {
                taxCalcMode = beInputSlipData.CrTaxCalcMode;
                return true;
            }

            // Neither side has an account, so taxCalcMode is left as the caller passed it and the
            // caller should ignore it.
            return false;
        }

        /// <summary>
        /// 資金科目以外の科目が設定された明細から部門IDを取得
        /// </summary>
        /// <param name="productType"></param>
        /// <returns></returns>
        private int SenderOrDestination(NpcProductType productType)
        {

            // The method returns 0 when no line yields a department. This also happens for a
            // product type that none of the cases below handle.
            int buId = 0;

            // The method expects beInputSlip to be set, because DataList is read without a null
            // check. The delegate returns true as soon as it has stored a department ID.
            BEInputSlipData.Check(this.beInputSlip.DataList, delegate(BEInputSlipData target)
            {
                
                // The debit account is looked up first. A null result skips the debit side and
                // goes on to the credit side.
                BEKmk kmk = ((ClTools.JournalControllerCore)this.Controller).JournalMasters.GetKmk(target.DrKmkId, true);

                if (kmk != null)
                {
                    // Each product type has its own cash-account attribute group: Accounting uses
                    // CashFlow, Business uses CashFlowB, and Payroll uses CashFlowC. A line side
                    // qualifies when its account is not in that group. Other product types match
                    // no case.
                    switch (productType)
                    {
                        case NpcProductType.Accounting:
                            if (!kmk.IsGroupType(NpcKmkAttributeGroupType.CashFlow))
                            {
                                buId = target.DrBuId;
                                return true;
                            }
                            break;
                        case NpcProductType.Business:    
                            if (!kmk.IsGroupType(NpcKmkAttributeGroupType.CashFlowB))
                            {
                                buId = target.DrBuId;
                                return true;
                            }
                            break;
                        case NpcProductType.Payroll:
                            if (!kmk.IsGroupType(NpcKmkAttributeGroupType.CashFlowC))
                            {
                                buId = target.DrBuId;
                                return true;
                            }
                            break;
                    }

                }

                // The credit side is checked only when the debit side did not qualify. For
                // example, under Accounting, a line with a debit cash account and a credit sales
                // account with CrBuId 3 skips the debit side and yields 3.
                kmk = ((ClTools.JournalControllerCore)this.Controller).JournalMasters.GetKmk(target.CrKmkId, true);

                if (kmk != null)
                {
                    switch (productType)
                    {
                        case NpcProductType.Accounting:
                            if (!kmk.IsGroupType(NpcKmkAttributeGroupType.CashFlow))
                            {
                                buId = target.CrBuId;
                                return true;
                            }
                            break;
                        case NpcProductType.Business:
                            if (!kmk.IsGroupType(NpcKmkAttributeGroupType.CashFlowB))
                            {
                                buId = target.CrBuId;
                                return true;
                            }
                            break;
                        case NpcProductType.Payroll:
                            if (!kmk.IsGroupType(NpcKmkAttributeGroupType.CashFlowC))
                            {
                                buId = target.CrBuId;
                                return true;
                            }
                            break;
                    }

                }

                // Both sides of this line are either cash accounts or unresolved, so it
                // contributes no department.
                return false;

            });

            // The value is whatever the delegate last stored, or 0 if no line qualified.
            return buId;
        }

    }
}
