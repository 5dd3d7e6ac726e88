/*
 * Builds display rows for a detail table from one account master record, its sub-accounts and
 * their sub-items, with one row per combination. Each row carries the codes, names and ids for its
 * level, tax class ids resolved for the given date and, when an input slip is given, debit and
 * credit totals summed from the slip lines that match that row exactly. Rows are appended to the
 * caller's list depth-first: the account row, then each sub-account row followed straight away by
 * its sub-item rows. One local row variable is reassigned inside nested delegates that
 * List.ForEach runs synchronously, so each matching pass updates the row just created.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using TORMETO.Acc;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.Client.Journal.A270
{
    public partial class MainForm : JournalCommonClientBase
    {
        /// <summary>
        /// Appends rows for kmk to displayEntityList, which the caller owns; both must be non-null.
        /// beInputSlip may be null, and then rows carry no amounts. Tax classes are resolved
        /// against date using Controller.TaxClassList.
        /// </summary>
        private void SetInitInputInDetailTable(List<A270DisplayEntity> displayEntityList, BEInputSlip beInputSlip, IntDate date, BEKmk kmk)
        {
            // An account whose UseMode is false yields no rows at all, not even rows for its
            // sub-accounts.
            if (!kmk.UseMode)
            {
                return;
            }

            A270DisplayEntity tmpEntity = new A270DisplayEntity();

            // Any lock type other than the enum default marks the row as locked, and the flag is
            // later copied to every sub-account and sub-item row of this account.
            if (kmk.KmkLockType != default(MasterLockType))
            {
                tmpEntity.LockedKmk = true;
            }

            tmpEntity.KmkCode = kmk.Code;
            tmpEntity.KmkName = kmk.Name;
            tmpEntity.KmkId = kmk.Id;
            // SwitchTaxClass picks the tax class that applies on date for the configured id. When
            // it returns null, the row's id keeps its default value.
            BETaxClass beTaxClass = ClTool.SwitchTaxClass(kmk.DrTaxClassId, date, Controller.TaxClassList);
            if (beTaxClass != null)
            {
                tmpEntity.DrTaxClassId = beTaxClass.Id;
            }
            beTaxClass = ClTool.SwitchTaxClass(kmk.CrTaxClassId, date, Controller.TaxClassList);
            if (beTaxClass != null)
            {
                tmpEntity.CrTaxClassId = beTaxClass.Id;
            }
            // Tax class cells start disabled on every row built here.
            tmpEntity.TaxClassCellEnabled = false;

            if (beInputSlip != null)
            {
                // Debit pass. HojoId and ShoId are never set on this account-level row, so only
                // slip lines whose debit sub-account and sub-item ids equal a new entity's default
                // values count here. Lines posted to a sub-account are summed on that
                // sub-account's row instead and are not rolled up into this one.
                beInputSlip.DataList.ForEach(delegate(BEInputSlipData target)
                {
                    if (target.DrKmkId == tmpEntity.KmkId && target.DrHojoId == tmpEntity.HojoId && target.DrShoId == tmpEntity.ShoId)
                    {
                        // Amounts accumulate across matching lines, so two debit lines of 1000 and
                        // 500 give DrMoney 1500.
                        tmpEntity.DrMoney += target.DrMoney;
                        tmpEntity.DrTaxMoney += target.DrTaxMoney;
                        tmpEntity.DrTaxOrgMoney += target.DrTaxOrgMoney;
                        // Stamp, label, reserve fields, RemId and tax class are overwritten on
                        // each match, so the last matching line in DataList wins. The slip's tax
                        // class also replaces the one resolved from the master above.
                        tmpEntity.DrStamp = target.DrStamp;
                        tmpEntity.DrLabelId = target.LabelId;
                        tmpEntity.DrLabelString = target.LabelString;
                        tmpEntity.DrReserve1 = target.DrReserve1;
                        tmpEntity.DrReserve2 = target.DrReserve2;
                        tmpEntity.DrReserve3 = target.DrReserve3;
                        tmpEntity.DrRemId = target.RemId;
                        tmpEntity.DrTaxClassId = target.DrTaxClassId;
                    }
                });

                // Credit pass, matching on the credit-side ids with the same exact-match and
                // last-wins rules as the debit pass.
                beInputSlip.DataList.ForEach(delegate(BEInputSlipData target)
                {
                    if (target.CrKmkId == tmpEntity.KmkId && target.CrHojoId == tmpEntity.HojoId && target.CrShoId == tmpEntity.ShoId)
                    {
                        tmpEntity.CrMoney += target.CrMoney;
                        tmpEntity.CrTaxMoney += target.CrTaxMoney;
                        tmpEntity.CrTaxOrgMoney += target.CrTaxOrgMoney;
                        tmpEntity.CrStamp = target.CrStamp;
                        tmpEntity.CrLabelId = target.LabelId;
                        tmpEntity.CrLabelString = target.LabelString;
                        tmpEntity.CrReserve1 = target.CrReserve1;
                        tmpEntity.CrReserve2 = target.CrReserve2;
                        tmpEntity.CrReserve3 = target.CrReserve3;
                        tmpEntity.CrRemId = target.RemId;
                        tmpEntity.CrTaxClassId = target.CrTaxClassId;
                    }
                });
            }

            // The account row goes in before any sub-account row, so the list reads parent first.
            displayEntityList.Add(tmpEntity);


            // 　補助格納
            List<BEHojo> list = Controller.JournalMasters.GetHojoListByKmkId(kmk.Id);
            // Captured before the loop because tmpEntity is reassigned for each sub-account and
            // sub-item. Reading tmpEntity.LockedKmk inside the loops would return a freshly
            // created row's value instead of the account row's.
            bool lockedKmk = tmpEntity.LockedKmk;
            // A null or empty sub-account list leaves only the account row.
            if (list != null && list.Count > 0)
            {

                list.ForEach(delegate(BEHojo hojo)
                {
                    // Each sub-account row repeats the account's code, name and id so that it can
                    // be matched and shown on its own. Its tax classes come from the sub-account
                    // master, not from the account.
                    tmpEntity = new A270DisplayEntity();
                    tmpEntity.KmkCode = kmk.Code;
                    tmpEntity.KmkName = kmk.Name;
                    tmpEntity.KmkId = kmk.Id;
                    tmpEntity.LockedKmk = lockedKmk;
                    tmpEntity.HojoCode = hojo.Code;
                    tmpEntity.HojoName = hojo.Name;
                    tmpEntity.HojoId = hojo.Id;
                    beTaxClass = ClTool.SwitchTaxClass(hojo.DrTaxClassId, date, Controller.TaxClassList);
                    if (beTaxClass != null)
                    {
                        tmpEntity.DrTaxClassId = beTaxClass.Id;
                    }
                    beTaxClass = ClTool.SwitchTaxClass(hojo.CrTaxClassId, date, Controller.TaxClassList);
                    if (beTaxClass != null)
                    {
                        tmpEntity.CrTaxClassId = beTaxClass.Id;
                    }
                    tmpEntity.TaxClassCellEnabled = false;

                    if (beInputSlip != null)
                    {
                        beInputSlip.DataList.ForEach(delegate(BEInputSlipData target)
                        {
                            // HojoId is set here but ShoId is not, so this row collects only slip
                            // lines posted to the sub-account itself and not lines posted to one
                            // of its sub-items.
                            if (target.DrKmkId == tmpEntity.KmkId && target.DrHojoId == tmpEntity.HojoId && target.DrShoId == tmpEntity.ShoId)
                            {
                                tmpEntity.DrMoney += target.DrMoney;
                                tmpEntity.DrTaxMoney += target.DrTaxMoney;
                                tmpEntity.DrTaxOrgMoney += target.DrTaxOrgMoney;
                                tmpEntity.DrStamp = target.DrStamp;
                                tmpEntity.DrLabelId = target.LabelId;
                                tmpEntity.DrLabelString = target.LabelString;
                                tmpEntity.DrReserve1 = target.DrReserve1;
                                tmpEntity.DrReserve2 = target.DrReserve2;
                                tmpEntity.DrReserve3 = target.DrReserve3;
                                tmpEntity.DrRemId = target.RemId;
                                tmpEntity.DrTaxClassId = target.DrTaxClassId;
                            }
                        });
                        beInputSlip.DataList.ForEach(delegate(BEInputSlipData target)
                        {
                            if (target.CrKmkId == tmpEntity.KmkId && target.CrHojoId == tmpEntity.HojoId && target.CrShoId == tmpEntity.ShoId)
                            {
                                tmpEntity.CrMoney += target.CrMoney;
                                tmpEntity.CrTaxMoney += target.CrTaxMoney;
                                tmpEntity.CrTaxOrgMoney += target.CrTaxOrgMoney;
                                tmpEntity.CrStamp = target.CrStamp;
                                tmpEntity.CrLabelId = target.LabelId;
                                tmpEntity.CrLabelString = target.LabelString;
                                tmpEntity.CrReserve1 = target.CrReserve1;
                                tmpEntity.CrReserve2 = target.CrReserve2;
                                tmpEntity.CrReserve3 = target.CrReserve3;
                                tmpEntity.CrRemId = target.RemId;
                                tmpEntity.CrTaxClassId = target.CrTaxClassId;
                            }
                        });
                    }

                    // Added before its sub-items so that they follow directly beneath it.
                    displayEntityList.Add(tmpEntity);

                    // Sub-items are looked up by the sub-account id. The list must be non-null and
                    // the sub-account's ShoCount must be positive, so a ShoCount of zero hides any
                    // items the lookup returns.
                    List<BEHojo> shoList = Controller.JournalMasters.GetShoListByCyuId(hojo.Id);
                    if (shoList != null && hojo.ShoCount > 0)
                    {
                        shoList.ForEach(delegate(BEHojo sho)
                        {
                            // A sub-item row carries all three levels of ids, so slip matching
                            // requires the line's account, sub-account and sub-item ids to all
                            // agree.
                            tmpEntity = new A270DisplayEntity();
                            tmpEntity.KmkCode = kmk.Code;
                            tmpEntity.KmkName = kmk.Name;
                            tmpEntity.KmkId = kmk.Id;
                            tmpEntity.LockedKmk = lockedKmk;
                            tmpEntity.HojoCode = hojo.Code;
                            tmpEntity.HojoName = hojo.Name;
                            tmpEntity.HojoId = hojo.Id;
                            tmpEntity.ShoCode = sho.Code;
                            tmpEntity.ShoName = sho.Name;
                            tmpEntity.ShoId = sho.Id;
                            // Tax classes for this row are resolved from the sub-item master.
                            beTaxClass = ClTool.SwitchTaxClass(sho.DrTaxClassId, date, Controller.TaxClassList);
                            if (beTaxClass != null)
                            {
                                tmpEntity.DrTaxClassId = beTaxClass.Id;
                            }
                            beTaxClass = ClTool.SwitchTaxClass(sho.CrTaxClassId, date, Controller.TaxClassList);
                            if (beTaxClass != null)
                            {
                                tmpEntity.CrTaxClassId = beTaxClass.Id;
                            }
                            tmpEntity.TaxClassCellEnabled = false;

                            if (beInputSlip != null)
                            {
                                beInputSlip.DataList.ForEach(delegate(BEInputSlipData target)
                                {
                                    if (target.DrKmkId == tmpEntity.KmkId && target.DrHojoId == tmpEntity.HojoId && target.DrShoId == tmpEntity.ShoId)
                                    {
                                        tmpEntity.DrMoney += target.DrMoney;
                                        tmpEntity.DrTaxMoney += target.DrTaxMoney;
                                        tmpEntity.DrTaxOrgMoney += target.DrTaxOrgMoney;
                                        tmpEntity.DrStamp = target.DrStamp;
                                        tmpEntity.DrLabelId = target.LabelId;
                                        tmpEntity.DrLabelString = target.LabelString;
                                        tmpEntity.DrReserve1 = target.DrReserve1;
                                        tmpEntity.DrReserve2 = target.DrReserve2;
                                        tmpEntity.DrReserve3 = target.DrReserve3;
                                        tmpEntity.DrRemId = target.RemId;
                                        tmpEntity.DrTaxClassId = target.DrTaxClassId;
                                    }
                                });
                                beInputSlip.DataList.ForEach(delegate(BEInputSlipData target)
                                {
                                    if (target.CrKmkId == tmpEntity.KmkId && target.CrHojoId == tmpEntity.HojoId && target.CrShoId == tmpEntity.ShoId)
                                    {
                                        tmpEntity.CrMoney += target.CrMoney;
                                        tmpEntity.CrTaxMoney += target.CrTaxMoney;
                                        tmpEntity.CrTaxOrgMoney += target.CrTaxOrgMoney;
                                        tmpEntity.CrStamp = target.CrStamp;
                                        tmpEntity.CrLabelId = target.LabelId;
                                        tmpEntity.CrLabelString = target.LabelString;
                                        tmpEntity.CrReserve1 = target.CrReserve1;
                                        tmpEntity.CrReserve2 = target.CrReserve2;
                                        tmpEntity.CrReserve3 = target.CrReserve3;
                                        tmpEntity.CrRemId = target.RemId;
                                        tmpEntity.CrTaxClassId = target.CrTaxClassId;
                                    }
                                });
                            }

                            // Appended after its parent sub-account and before the next
                            // sub-account's row.
                            displayEntityList.Add(tmpEntity);
                        });
                    }
                });

            }
        }
    }
}
