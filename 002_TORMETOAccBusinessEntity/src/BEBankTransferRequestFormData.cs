/*
 * Works out, for each bank transfer request form row, the amount to transfer and the fee each side
 * bears. CalcFee first runs the extension Join, which attaches to every row its transfer, its
 * Hojo, the bank and branch named by the transfer, and the paying account with that account's bank
 * and branch. CalcFee then gives every row the same fee-group list and calls CalcSelf or
 * CalcPartner, depending on IsSelfPay. Both reach CalcFeeCore, which picks one of three fee tables
 * by comparing bank and branch ids. The chosen table method then picks a tier from amount
 * thresholds and the transfer mode.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using TORMETO.BaseFramework;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    [Serializable]
    public class BEBankTransferRequestForm : BusinessEntityBase, IBusinessEntityBase
    {
        [ToStringParameter]
        public int BankTransferId { get; set; }
        /// <summary>
        /// The gross amount before any fee is taken off; CalcSelf and CalcPartner both start from
        /// it and IsSelfPay compares it with the border.
        /// </summary>
        [ToStringParameter]
        public decimal UnadjustedMoney { get; set; }
        /// <summary>
        /// After the fee step this equals UnadjustedMoney for self-pay, and for partner-pay it is
        /// UnadjustedMoney less the deducted fee when UnadjustedMoney is positive.
        /// </summary>
        [ToStringParameter]
        public decimal Money { get; set; }
        /// <summary>
        /// CalcSelf sets this and clears PartnerPayFee to null; CalcPartner does the reverse, so
        /// after CalcFee exactly one of the two fees has a value.
        /// </summary>
        [ToStringParameter]
        public decimal? SelfPayFee { get; set; }
        [ToStringParameter]
        public decimal? PartnerPayFee { get; set; }
        [ToStringParameter]
        public BEBankTransfer BankTransfer { get; set; }
        [ToStringParameter]
        public BEBankInformation BankInformation { get; set; }
        [ToStringParameter]
        public BEBankAccountInformation BankAccountInformation { get; set; }
        [ToStringParameter]
        public BEHojo Hojo { get; set; }
        [ToStringParameter]
        public List<string> KmkCodeList { get; set; }

        /// <summary>
        /// The fee-group list that every row of one CalcFee call shares. CalcFeeCore reads it
        /// whenever the account's FeeGroupMode is on, so it has to be assigned before any fee is
        /// computed; CalcFee assigns it.
        /// </summary>
        private List<BEBankFeeGroup> m_BankFeeGroups;

        public BEBankTransferRequestForm()
        {
            // The list starts empty rather than null.
            KmkCodeList = new List<string>();
        }

        public void CopyTo(BEBankTransferRequestForm obj)
        {
            base.CopyTo(obj);
        }

        public BEBankTransferRequestForm Clone()
        {
            return (BEBankTransferRequestForm)base.Clone();
        }

        public string GetInvalidMessage()
        {
            return string.Empty;
        }

        public bool Validate()
        {
            return true;
        }

        /// <summary>
        /// Changes each row in place. The Join has to come first, because IsSelfPay and every fee
        /// method read BankTransfer, BankInformation and BankAccountInformation, and Join is what
        /// fills them. ToList builds a single list that all rows then hold. An empty targets list
        /// leaves nothing to do. The hojos list feeds only Join's Hojo lookup.
        /// </summary>
        public static void CalcFee(List<BEBankTransferRequestForm> targets, IList<BEBankTransfer> transfers, IList<BEBank> banks, IList<BEBankBranch> branchs, IList<BEBankAccount> accounts, IList<BEHojo> hojos, IList<BEBankFeeGroup> bankFeeGroups)
        {
            targets.Join(transfers, banks, branchs, accounts, hojos);

            List<BEBankFeeGroup> groups = bankFeeGroups.ToList();
            targets.ForEach(item =>
            {
                item.m_BankFeeGroups = groups;
                if (item.IsSelfPay)
                {
                    item.CalcSelf();
                }
                else
                {
                    item.CalcPartner();
                }
            });
        }

        /// <summary>
        /// Decides from the transfer's BurdenMode whether the sender bears the fee. In the border
        /// modes a value equal to the border counts as over it. With BorderMoney 30000 under
        /// SelfOverBorder, an UnadjustedMoney of 30000 gives true and 29999 gives false;
        /// PartnerOverBorder gives the opposite answers. A mode outside the four cases leaves the
        /// switch and throws TormetoArgumentException.
        /// </summary>
        internal bool IsSelfPay
        {
            get
            {
                switch (this.BankTransfer.BurdenMode)
                {
                    case BurdenMode.Self:
                        {
                            return true;
                        }
                    case BurdenMode.Partner:
                        {
                            return false;
                        }
                    case BurdenMode.SelfOverBorder:
                        {
                            if (this.BankTransfer.BorderMoney <= this.UnadjustedMoney)
                            {
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                    case BurdenMode.PartnerOverBorder:
                        {
                            if (this.BankTransfer.BorderMoney <= this.UnadjustedMoney)
                            {
                                return false;
                            }
                            else
                            {
                                return true;
                            }
                        }
                }
                throw new TormetoArgumentException();
            }
        }

        internal void CalcSelf()
        {
            // Money stays gross, because the sender pays the fee on top. A zero or negative amount
            // gets a fee of zero without any table lookup.
            this.Money = this.UnadjustedMoney;
            if (this.UnadjustedMoney <= decimal.Zero)
            {
                this.SelfPayFee = decimal.Zero;
            }
            else
            {
                this.SelfPayFee = CalcFeeCore(this.Money);
            }
            this.PartnerPayFee = null;
        }

        internal void CalcPartner()
        {
            // The fee to deduct is looked up with isLessFeesAdditionType true, which raises each
            // threshold by the fee of the tier below it. PartnerPayFee is then looked up with the
            // ordinary thresholds against the reduced Money. Example, same bank and branch, Cable,
            // FeeRange1 30000, FeeRange2 0, fees 200 and 400, UnadjustedMoney 30100: the raised
            // threshold is 30200, so 200 is deducted and Money becomes 29900. Since 29900 is below
            // 30000, PartnerPayFee is 200.
            this.Money = this.UnadjustedMoney;
            if ( this.UnadjustedMoney > decimal.Zero )
            {
                this.Money -= CalcFeeCore(this.UnadjustedMoney, true);
            }
            this.SelfPayFee = null;

            // When UnadjustedMoney is zero or negative, no deduction was made above, so Money
            // still equals UnadjustedMoney and the partner fee is recorded as zero.
            if (this.UnadjustedMoney <= decimal.Zero)
            {
                this.PartnerPayFee = decimal.Zero;
            }
            else
            {
                this.PartnerPayFee = CalcFeeCore(this.Money);
            }
        }

        /// <summary>
        /// Looks up with the ordinary, unraised thresholds.
        /// </summary>
        internal decimal CalcFeeCore(decimal target)
        {
            return CalcFeeCore(target, false);
        }

        /// <summary>
        /// Picks the fee table. BankAccountInformation describes the paying account's bank and
        /// branch, and BankInformation the bank and branch named by the transfer. With FeeGroupMode
        /// on, if both bank codes have an entry in m_BankFeeGroups (FirstOrDefault takes the first
        /// entry per code), the FeeGroupCodes match and the branch ids differ, the
        /// same-bank-other-branch table is used even when the banks are different. In any other
        /// case the bank ids, and then the branch ids, decide between the three tables.
        /// </summary>
        internal decimal CalcFeeCore(decimal target, bool isLessFeesAdditionType)
        {
            if (this.BankAccountInformation.BankAccount.FeeGroupMode)
            {
                BEBankFeeGroup USELB = m_BankFeeGroups.FirstOrDefault(fee => fee.BankCode == this.BankAccountInformation.BankInformation.Bank.Code);
                BEBankFeeGroup TARB = m_BankFeeGroups.FirstOrDefault(fee => fee.BankCode == this.BankInformation.Bank.Code);

                // If either bank has no group entry, the codes differ, or the branch ids are
                // equal, control falls through to the plain id comparison below.
                if (USELB != null && TARB != null)
                    if (USELB.FeeGroupCode == TARB.FeeGroupCode)
                    {
                        if (this.BankAccountInformation.BankInformation.BankBranch.Id != this.BankInformation.BankBranch.Id)
                        {
                            return SameBankAnotherBranch(target, isLessFeesAdditionType);
                        }
                    }
            }
            if (this.BankAccountInformation.BankInformation.Bank.Id == this.BankInformation.Bank.Id)
            {
                if (this.BankAccountInformation.BankInformation.BankBranch.Id == this.BankInformation.BankBranch.Id)
                {
                    return SameBankBranch(target, isLessFeesAdditionType);
                }
                else
                {
                    return SameBankAnotherBranch(target, isLessFeesAdditionType);
                }
            }
            else
            {
                return AnotherBank(target, isLessFeesAdditionType);
            }
        }

        /// <summary>
        /// Uses FeeRange1 and FeeRange2 with fees 1 to 3 of the transfer mode. When FeeRange2 is
        /// zero there are two tiers split at FeeRange1. Otherwise there are three: below FeeRange1,
        /// from FeeRange1 up to just below FeeRange2, and FeeRange2 and above. A boundary value
        /// goes to the higher tier. Any mode other than Cable or Mail throws.
        /// </summary>
        private decimal SameBankBranch(decimal target, bool isLessFeesAdditionType)
        {
            decimal temp = this.BankAccountInformation.BankAccount.FeeRange1;
            if (this.BankAccountInformation.BankAccount.FeeRange2 == decimal.Zero)
            {
                if (this.BankTransfer.TransferMode == TransferMode.Cable)
                {
                    if (isLessFeesAdditionType)
                    {
                        temp += this.BankAccountInformation.BankAccount.FeeCable1;
                    }
                    if (target < temp)
                    {
                        return this.BankAccountInformation.BankAccount.FeeCable1;
                    }
                    else
                    {
                        return this.BankAccountInformation.BankAccount.FeeCable2;
                    }
                }
                else if (this.BankTransfer.TransferMode == TransferMode.Mail)
                {
                    if (isLessFeesAdditionType)
                    {
                        temp += this.BankAccountInformation.BankAccount.FeeMail1;
                    }
                    if (target < temp)
                    {
                        return this.BankAccountInformation.BankAccount.FeeMail1;
                    }
                    else
                    {
                        return this.BankAccountInformation.BankAccount.FeeMail2;
                    }
                }
                else
                {
                    throw new TormetoArgumentException("TransferMode");
                }
            }
            else
            {
                // Example of the raised thresholds: FeeRange1 10000, FeeRange2 30000, Cable fees
                // 100, 300 and 500. The thresholds become 10100 and 30300, so a target of 30200
                // returns 300, and 30300 returns 500.
                decimal border = this.BankAccountInformation.BankAccount.FeeRange2;
                if (this.BankTransfer.TransferMode == TransferMode.Cable)
                {
                    if (isLessFeesAdditionType)
                    {
                        temp += this.BankAccountInformation.BankAccount.FeeCable1;
                        border += this.BankAccountInformation.BankAccount.FeeCable2;
                    }
                    if (target < temp)
                    {
                        return this.BankAccountInformation.BankAccount.FeeCable1;
                    }
                    else if (temp <= target && target < border)
                    {
                        return this.BankAccountInformation.BankAccount.FeeCable2;
                    }
                    else
                    {
                        return this.BankAccountInformation.BankAccount.FeeCable3;
                    }
                }
                else if (this.BankTransfer.TransferMode == TransferMode.Mail)
                {
                    if (isLessFeesAdditionType)
                    {
                        temp += this.BankAccountInformation.BankAccount.FeeMail1;
                        border += this.BankAccountInformation.BankAccount.FeeMail2;
                    }

                    if (target < temp)
                    {
                        return this.BankAccountInformation.BankAccount.FeeMail1;
                    }
                    else if (temp <= target && target < border)
                    {
                        return this.BankAccountInformation.BankAccount.FeeMail2;
                    }
                    else
                    {
                        return this.BankAccountInformation.BankAccount.FeeMail3;
                    }
                }
                else
                {
                    throw new TormetoArgumentException("TransferMode");
                }
            }
        }

        /// <summary>
        /// Has the same tier rules as SameBankBranch, but uses FeeRange3 and FeeRange4 with fees 4
        /// to 6; a FeeRange4 of zero gives two tiers. CalcFeeCore also routes matching fee-group
        /// banks here.
        /// </summary>
        private decimal SameBankAnotherBranch(decimal target, bool isLessFeesAdditionType)
        {
            decimal temp = this.BankAccountInformation.BankAccount.FeeRange3;
            if (this.BankAccountInformation.BankAccount.FeeRange4 == decimal.Zero)
            {
                if (this.BankTransfer.TransferMode == TransferMode.Cable)
                {
                    if (isLessFeesAdditionType)
                    {
                        temp += this.BankAccountInformation.BankAccount.FeeCable4;
                    }
                    if (target < temp)
                    {
                        return this.BankAccountInformation.BankAccount.FeeCable4;
                    }
                    else
                    {
                        return this.BankAccountInformation.BankAccount.FeeCable5;
                    }
                }
                else if (this.BankTransfer.TransferMode == TransferMode.Mail)
                {
                    if (isLessFeesAdditionType)
                    {
                        temp += this.BankAccountInformation.BankAccount.FeeMail4;
                    }
                    if (target < temp)
                    {
                        return this.BankAccountInformation.BankAccount.FeeMail4;
                    }
                    else
                    {
                        return this.BankAccountInformation.BankAccount.FeeMail5;
                    }
                }
                else
                {
                    throw new TormetoArgumentException("TransferMode");
                }
            }
            else
            {
                decimal border = this.BankAccountInformation.BankAccount.FeeRange4;
                if (this.BankTransfer.TransferMode == TransferMode.Cable)
                {
                    if (isLessFeesAdditionType)
                    {
                        temp += this.BankAccountInformation.BankAccount.FeeCable4;
                        border += this.BankAccountInformation.BankAccount.FeeCable5;
                    }
                    if (target < temp)
                    {
                        return this.BankAccountInformation.BankAccount.FeeCable4;
                    }
                    else if (temp <= target && target < border)
                    {
                        return this.BankAccountInformation.BankAccount.FeeCable5;
                    }
                    else
                    {
                        return this.BankAccountInformation.BankAccount.FeeCable6;
                    }
                }
                else if (this.BankTransfer.TransferMode == TransferMode.Mail)
                {
                    if (isLessFeesAdditionType)
                    {
                        temp += this.BankAccountInformation.BankAccount.FeeMail4;
                        border += this.BankAccountInformation.BankAccount.FeeMail5;
                    }

                    if (target < temp)
                    {
                        return this.BankAccountInformation.BankAccount.FeeMail4;
                    }
                    else if (temp <= target && target < border)
                    {
                        return this.BankAccountInformation.BankAccount.FeeMail5;
                    }
                    else
                    {
                        return this.BankAccountInformation.BankAccount.FeeMail6;
                    }
                }
                else
                {
                    throw new TormetoArgumentException("TransferMode");
                }
            }
        }

        /// <summary>
        /// Has the same tier rules as SameBankBranch, but uses FeeRange5 and FeeRange6 with fees 7
        /// to 9; a FeeRange6 of zero gives two tiers.
        /// </summary>
        private decimal AnotherBank(decimal target, bool isLessFeesAdditionType)
        {
            decimal temp = this.BankAccountInformation.BankAccount.FeeRange5;
            if (this.BankAccountInformation.BankAccount.FeeRange6 == decimal.Zero)
            {
                if (this.BankTransfer.TransferMode == TransferMode.Cable)
                {
                    if (isLessFeesAdditionType)
                    {
                        temp += this.BankAccountInformation.BankAccount.FeeCable7;
                    }
                    if (target < temp)
                    {
                        return this.BankAccountInformation.BankAccount.FeeCable7;
                    }
                    else
                    {
                        return this.BankAccountInformation.BankAccount.FeeCable8;
                    }
                }
                else if (this.BankTransfer.TransferMode == TransferMode.Mail)
                {
                    if (isLessFeesAdditionType)
                    {
                        temp += this.BankAccountInformation.BankAccount.FeeMail7;
                    }
                    if (target < temp)
                    {
                        return this.BankAccountInformation.BankAccount.FeeMail7;
                    }
                    else
                    {
                        return this.BankAccountInformation.BankAccount.FeeMail8;
                    }
                }
                else
                {
                    throw new TormetoArgumentException("TransferMode");
                }
            }
            else
            {
                decimal border = this.BankAccountInformation.BankAccount.FeeRange6;
                if (this.BankTransfer.TransferMode == TransferMode.Cable)
                {
                    if (isLessFeesAdditionType)
                    {
                        temp += this.BankAccountInformation.BankAccount.FeeCable7;
                        border += this.BankAccountInformation.BankAccount.FeeCable8;
                    }
                    if (target < temp)
                    {
                        return this.BankAccountInformation.BankAccount.FeeCable7;
                    }
                    else if (temp <= target && target < border)
                    {
                        return this.BankAccountInformation.BankAccount.FeeCable8;
                    }
                    else
                    {
                        return this.BankAccountInformation.BankAccount.FeeCable9;
                    }
                }
                else if (this.BankTransfer.TransferMode == TransferMode.Mail)
                {
                    if (isLessFeesAdditionType)
                    {
                        temp += this.BankAccountInformation.BankAccount.FeeMail7;
                        border += this.BankAccountInformation.BankAccount.FeeMail8;
                    }

                    if (target < temp)
                    {
                        return this.BankAccountInformation.BankAccount.FeeMail7;
                    }
                    else if (temp <= target && target < border)
                    {
                        return this.BankAccountInformation.BankAccount.FeeMail8;
                    }
                    else
                    {
                        return this.BankAccountInformation.BankAccount.FeeMail9;
                    }
                }
                else
                {
                    throw new TormetoArgumentException("TransferMode");
                }
            }
        }
    }

    public static class BEBankTransferRequestFormExtension
    {
        /// <summary>
        /// Sets only BankTransfer. An id with no match gets BEBankTransfer.Empty rather than null.
        /// ToDictionary throws if two transfers share an Id.
        /// </summary>
        internal static void Join(this List<BEBankTransferRequestForm> reportList, IList<BEBankTransfer> transfers)
        {
            var transfers_D = transfers.ToDictionary(k => k.Id);

            BEBankTransfer transfer = null;
            reportList.ForEach(row =>
            {
                row.BankTransfer = transfers_D.TryGetValue(row.BankTransferId, out transfer) ? transfer : BEBankTransfer.Empty;
            });
        }

        /// <summary>
        /// Lookups run in this order because each one uses ids from the result before it: the
        /// transfer gives the Hojo union id, the branch id and the account id, and the branch in
        /// turn gives the bank. A miss falls back to that type's Empty value rather than null, so
        /// later reads go on from that value. ToDictionary throws on a repeated Id in any of the
        /// four lists.
        /// </summary>
        internal static void Join(this List<BEBankTransferRequestForm> reportList, IList<BEBankTransfer> transfers, IList<BEBank> banks, IList<BEBankBranch> branchs, IList<BEBankAccount> accounts, IList<BEHojo> hojos)
        {
            var transfer_D = transfers.ToDictionary(k => k.Id);
            var bank_D = banks.ToDictionary(k => k.Id);
            var branch_D = branchs.ToDictionary(k => k.Id);
            var account_D = accounts.ToDictionary(k => k.Id);

            var hojo_D = new Dictionary<int, BEHojo>();
            // The predicate always returns false, so FirstOrDefault visits every Hojo and serves
            // only to run the side effect. It keeps the first Hojo for each HojoUnionId whose
            // BankTransferMode is BankTransfer, and skips later duplicates and other modes.
            hojos.FirstOrDefault(item =>
            {
                if ((item.BankTransferMode == BankTransferMode.BankTransfer) && !hojo_D.ContainsKey(item.HojoUnionId))
                {
                    hojo_D.Add(item.HojoUnionId, item);
                }
                return false;
            });

            // These locals take the TryGetValue output and are reused for every row; each result
            // is assigned to the row before the next lookup overwrites it.
            BEBankTransfer transfer = null;
            BEBank bank = null;
            BEBankBranch branch = null;
            BEBankAccount account = null;
            BEHojo hojo = null;
            reportList.ForEach(row =>
            {
                row.BankTransfer = transfer_D.TryGetValue(row.BankTransferId, out transfer) ? transfer : BEBankTransfer.Empty;
                row.Hojo = hojo_D.TryGetValue(row.BankTransfer.HojoUnionId, out hojo) ? hojo : BEHojo.Empty;

                row.BankInformation = new BEBankInformation();
                row.BankInformation.BankBranch = branch_D.TryGetValue(row.BankTransfer.BankBranchId, out branch) ? branch : BEBankBranch.Empty;
                // The transfer's bank is found through the branch's BankId, so an unmatched branch
                // leads to a bank lookup with the Empty branch's BankId.
                row.BankInformation.Bank = bank_D.TryGetValue(row.BankInformation.BankBranch.BankId, out bank) ? bank : BEBank.Empty;

                row.BankAccountInformation = new BEBankAccountInformation();
                row.BankAccountInformation.BankAccount = account_D.TryGetValue(row.BankTransfer.BankAccountId, out account) ? account : BEBankAccount.Empty;
                row.BankAccountInformation.BankInformation = new BEBankInformation();
                row.BankAccountInformation.BankInformation.BankBranch = branch_D.TryGetValue(row.BankAccountInformation.BankAccount.BankBranchId, out branch) ? branch : BEBankBranch.Empty;
                // The account's bank is taken from the account's own BankId, not from its branch.
                row.BankAccountInformation.BankInformation.Bank = bank_D.TryGetValue(row.BankAccountInformation.BankAccount.BankId, out bank) ? bank : BEBank.Empty;
            });
        }
    }
}
