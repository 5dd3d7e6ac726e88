/*
 * Builds an ISO 20022 pain.001 customer credit transfer initiation object from one
 * TransferDataMaterial, and does all of its work inside constructors. Each nested class sets the
 * fields of one base element and then builds its child elements, so a single `new
 * BEPain001_Pelrinix(material)` fills the whole tree. The debtor side is read from BankAccountInfo
 * and SysInfo. Each entry of RequestForms becomes one transaction. An empty date, or an enum value
 * with no mapping, throws ArgumentException during construction, so the caller never receives a
 * half-built message.
 */
namespace TORMETO.Pelrinix.Client.Report.S6700.TransferData.XML
{
    using TORMETO.BaseFramework;
    using TORMETO.EBTool;
    using TORMETO.Acc.BusinessEntity;
    using TORMETO.Pelrinix.BusinessEntity;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Root of the message; its only job is to build the customer credit transfer initiation
    /// element from the material.
    /// </summary>
    internal class BEPain001_Pelrinix : BEPain001
    {
        /// <summary>
        /// Every field of the message is computed here, so the material must be complete before
        /// this call; nothing is read from it later.
        /// </summary>
        public BEPain001_Pelrinix(TransferDataMaterial material)
        {
            this.CstmrCdtTrfInitn = new BECstmrCdtTrfInitn_Pelrinix(material);
        }

        /// <summary>
        /// Creates the group header first and then exactly one payment block, so every transfer in
        /// the material ends up under that single block.
        /// </summary>
        private class BECstmrCdtTrfInitn_Pelrinix : BECstmrCdtTrfInitn
        {
            public BECstmrCdtTrfInitn_Pelrinix(TransferDataMaterial material)
            {
                // The creation date is checked before any element is built, so an empty value
                // fails here rather than inside the header.
                if (material.CreationDateTime.IsEmpty())
                {
                    throw new ArgumentException("空の日時です。", "CreationDateTime");
                }

                // The header constructor only receives the date; it cannot see the request forms,
                // so the transaction count is filled in on the next line.
                this.GrpHdr = new BEGrpHdr_Pelrinix(material.CreationDateTime);

                // Replaces the header's starting count with the real one. For example, three
                // request forms give 3. An empty list gives 0 and is not rejected here.
                this.GrpHdr.NbOfTxs = material.RequestForms.Count;

                // The list holds one payment block, and that block's own NbOfTxs is also
                // RequestForms.Count, so the header and block counts always match.
                this.PmtInf = new List<BEPmtInf>
                              {
                                  new BEPmtInf_Pelrinix(material),
                              };
            }

            /// <summary>
            /// Group header with fixed identifiers; only the creation time varies between messages.
            /// </summary>
            private class BEGrpHdr_Pelrinix : BEGrpHdr
            {
                public BEGrpHdr_Pelrinix(DateTime creationDateTime)
                {
                    // Every message built by this class carries the same message id.
                    this.MsgId = "1";

                    this.CreDtTm = creationDateTime;

                    // The count of 1 is only a starting value; the enclosing constructor sets the
                    // number of transactions in the whole message, which matches the payment
                    // block's count.
                    this.NbOfTxs = 1;
                }
            }

            /// <summary>
            /// The single payment block carries the debtor's bank data and the list of
            /// transactions. It also holds the enum-to-code converters used by the account type
            /// elements nested under it.
            /// </summary>
            private class BEPmtInf_Pelrinix : BEPmtInf
            {
                public BEPmtInf_Pelrinix(TransferDataMaterial material)
                {
                    // This runs after the creation date check in the enclosing constructor, so a
                    // material with both dates empty reports CreationDateTime.
                    if (material.PaymentDateTime.IsEmpty())
                    {
                        throw new ArgumentException("日時が空です。", "PaymentDateTime");
                    }

                    // Fixed payment information id; there is only one block per message, so it is
                    // not numbered.
                    this.PmtInfId = "1";

                    this.PmtMtd = "TRF";

                    // Same source as the header count, so both stay equal for any material.
                    this.NbOfTxs = material.RequestForms.Count;

                    // The control sum is copied from TotalMoney as given; it is not added up from
                    // the FurikomiKingaku of the forms.
                    this.CtrlSum = material.TotalMoney;

                    this.PmtTpInf = new BEPmtTpInf_Pelrinix();

                    // The requested execution date is wrapped in FinancialEdiDate rather than
                    // assigned as a raw DateTime.
                    this.ReqdExctnDt = new FinancialEdiDate(material.PaymentDateTime);

                    // The debtor, debtor account, debtor agent and ultimate debtor are all built
                    // from the same material, so they describe one bank account.
                    this.Dbtr = new BEDbtr_Pelrinix(material);

                    this.DbtrAcct = new BEDbtrAcct_Pelrinix(material.BankAccountInfo);

                    this.DbtrAgt = new BEDbtrAgt_Pelrinix(material.BankAccountInfo);

                    this.UltmtDbtr = new BEUltmtDbtr_Pelrinix(material);

                    // One transaction per request form, in list order. SysInfo is passed to each,
                    // and ToList runs the projection now, so a converter exception surfaces in
                    // this constructor. Cast is needed because CdtTrfTxInf is a list of the base
                    // type.
                    this.CdtTrfTxInf = material.RequestForms
                        .Select(target => new BECdtTrfTxInf_Pelrinix(
                            target, 
                            material.SysInfo))
                        .Cast<BECdtTrfTxInf>()
                        .ToList();
                }

                /// <summary>
                /// Maps a creditor deposit type to its code: Ordinary to "1", Checking to "2",
                /// Other to "9". Any other value throws.
                /// </summary>
                private static string ConvertDepositTypeToString(DepositType depositType)
                {
                    switch (depositType)
                    {
                        case DepositType.DepositType_Ordinary:
                            return "1";

                        case DepositType.DepositType_Checking:
                            return "2";

                        case DepositType.DepositType_Other:
                            return "9";

                        default:
                            throw new ArgumentException("未定義の値です。", "depositType");
                    }
                }

                /// <summary>
                /// Same codes as ConvertDepositTypeToString, but for the AccountKind enum used on
                /// the debtor account. The two enums are separate types, so each needs its own
                /// switch.
                /// </summary>
                private static string ConvertAccountKindToString(AccountKind accountKind)
                {
                    switch (accountKind)
                    {
                        case AccountKind.Ordinary:
                            return "1";

                        case AccountKind.Checking:
                            return "2";

                        case AccountKind.Other:
                            return "9";

                        default:
                            throw new ArgumentException("未定義の値です。", "accountKind");
                    }
                }

                /// <summary>
                /// Only two transfer modes have codes; any other RemittanceType value, including a
                /// default or unset one, throws.
                /// </summary>
                private static string ConvertTransferModeToString(RemittanceType transferMode)
                {
                    switch (transferMode)
                    {
                        case RemittanceType.RemittanceType_There:
                            return "7";

                        case RemittanceType.RemittanceType_Instead:
                            return "8";

                        default:
                            throw new ArgumentException("未定義の値です。", "transferMode");
                    }
                }

                /// <summary>
                /// Payment type information holds only a category purpose with a fixed code.
                /// </summary>
                private class BEPmtTpInf_Pelrinix : BEPmtTpInf
                {
                    public BEPmtTpInf_Pelrinix()
                    {
                        this.CtgyPurp = new BECtgyPurp_Pelrinix();
                    }

                    private class BECtgyPurp_Pelrinix : BECtgyPurp
                    {
                        public BECtgyPurp_Pelrinix()
                        {
                            this.Cd = "OTHR";
                        }
                    }
                }

                /// <summary>
                /// The debtor is identified only through organisation ids. No name is set here; the
                /// payer name is carried by the ultimate debtor element.
                /// </summary>
                private class BEDbtr_Pelrinix : BEDbtr
                {
                    public BEDbtr_Pelrinix(TransferDataMaterial material)
                    {
                        this.Id = new BEId_Pelrinix(material);
                    }

                    private class BEId_Pelrinix : BEId
                    {
                        public BEId_Pelrinix(TransferDataMaterial material)
                        {
                            this.OrgId = new BEOrgId_Pelrinix(material);
                        }

                        private class BEOrgId_Pelrinix : BEOrgId
                        {
                            /// <summary>
                            /// Two "other" ids are attached to the debtor organisation: the
                            /// consignment number under the BANK scheme and the corporate number
                            /// under the TXID scheme.
                            /// </summary>
                            public BEOrgId_Pelrinix(TransferDataMaterial material)
                            {
                                this.Othr_Bank = new BEOthr_Bank_Pelrinix(material.BankAccountInfo);

                                this.Othr_Txid = new BEOthr_Txid_Pelrinix(material.SysInfo);
                            }

                            private class BEOthr_Bank_Pelrinix : BEOthr_Bank
                            {
                                public BEOthr_Bank_Pelrinix(BEBankAccountInformation bankAccountInformation)
                                {
                                    // The consignment number is formatted to a fixed width of 10
                                    // as a numeric item with left zero padding, matching the other
                                    // fixed-width fields in this file.
                                    this.Id = bankAccountInformation.BankAccount.ConsignmentNumber.ToZenginkyoChar(10, ZenginkyoItemType.Numeric, ZenginkyoPaddingType.LeftZero);

                                    this.SchmeNm = new BESchmeNm_Pelrinix();
                                }

                                private class BESchmeNm_Pelrinix : BESchmeNm
                                {
                                    public BESchmeNm_Pelrinix()
                                    {
                                        this.Cd = "BANK";
                                    }
                                }
                            }

                            private class BEOthr_Txid_Pelrinix : BEOthr_Txid
                            {
                                public BEOthr_Txid_Pelrinix(BESysInfo sysInfo)
                                {
                                    // HojinBango is used as is, without the empty check that the
                                    // remittance information element applies to the same value.
                                    this.Id = sysInfo.HojinBango;

                                    this.SchmeNm = new BESchmeNm_Pelrinix();
                                }

                                private class BESchmeNm_Pelrinix : BESchmeNm
                                {
                                    public BESchmeNm_Pelrinix()
                                    {
                                        this.Cd = "TXID";
                                    }
                                }
                            }
                        }
                    }
                }

                /// <summary>
                /// Debtor account built from the company's own bank account: the account number
                /// plus a type code from AccountKind.
                /// </summary>
                private class BEDbtrAcct_Pelrinix : BEDbtrAcct
                {
                    public BEDbtrAcct_Pelrinix(BEBankAccountInformation bankAccountInformation)
                    {
                        this.Id = new BEId_Pelrinix(bankAccountInformation);

                        this.Tp = new BETp_Pelrinix(bankAccountInformation);
                    }

                    private class BEId_Pelrinix : BEId
                    {
                        public BEId_Pelrinix(BEBankAccountInformation bankAccountInformation)
                        {
                            this.Othr = new BEOthr_Pelrinix(bankAccountInformation);
                        }

                        private class BEOthr_Pelrinix : BEOthr
                        {
                            public BEOthr_Pelrinix(BEBankAccountInformation bankAccountInformation)
                            {
                                // The account number goes through ToAccountNumberChar, the same
                                // formatter used for the creditor account number.
                                this.Id = bankAccountInformation.BankAccount.AccountNumber.ToAccountNumberChar();
                            }
                        }
                    }

                    private class BETp_Pelrinix : BETp
                    {
                        public BETp_Pelrinix(BEBankAccountInformation bankAccountInformation)
                        {
                            // Uses the AccountKind converter; the creditor account uses the
                            // DepositType one instead, so an unmapped kind here fails the whole
                            // message.
                            this.Prtry = ConvertAccountKindToString(bankAccountInformation.BankAccount.AccountKind);
                        }
                    }
                }

                /// <summary>
                /// Debtor agent: the bank identified by clearing system member id and name, plus
                /// the branch.
                /// </summary>
                private class BEDbtrAgt_Pelrinix : BEDbtrAgt
                {
                    public BEDbtrAgt_Pelrinix(BEBankAccountInformation bankAccountInformation)
                    {
                        this.FinInstnId = new BEFinInstnId_Pelrinix(bankAccountInformation);

                        this.BrnchId = new BEBrnchId_Pelrinix(bankAccountInformation);
                    }

                    private class BEFinInstnId_Pelrinix : BEFinInstnId
                    {
                        public BEFinInstnId_Pelrinix(BEBankAccountInformation bankAccountInformation)
                        {
                            this.ClrSysMmbId = new BEClrSysMmbId_Pelrinix(bankAccountInformation);

                            // The bank name is written 15 characters wide as an Alphabet item,
                            // while the branch name below uses Katakana; the same choice is made
                            // for the creditor agent.
                            this.Nm = bankAccountInformation.BankInformation.Bank.Kana.ToZenginkyoChar(15, ZenginkyoItemType.Alphabet, ZenginkyoPaddingType.RightSpace);
                        }

                        private class BEClrSysMmbId_Pelrinix : BEClrSysMmbId
                        {
                            public BEClrSysMmbId_Pelrinix(BEBankAccountInformation bankAccountInformation)
                            {
                                this.ClrSysId = new BEClrSysId_Pelrinix();

                                // The bank code is passed through unformatted as the clearing
                                // member id.
                                this.MmbId = bankAccountInformation.BankInformation.Bank.Code;
                            }

                            private class BEClrSysId_Pelrinix : BEClrSysId
                            {
                                public BEClrSysId_Pelrinix()
                                {
                                    this.Cd = "JPZGN";
                                }
                            }
                        }
                    }

                    private class BEBrnchId_Pelrinix : BEBrnchId
                    {
                        public BEBrnchId_Pelrinix(BEBankAccountInformation bankAccountInformation)
                        {
                            this.Id = bankAccountInformation.BankInformation.BankBranch.Code;

                            this.Nm = bankAccountInformation.BankInformation.BankBranch.Kana.ToZenginkyoChar(15, ZenginkyoItemType.Katakana, ZenginkyoPaddingType.RightSpace);
                        }
                    }
                }

                /// <summary>
                /// Ultimate debtor name, 40 characters wide: the account's consignment name if set,
                /// otherwise the company name from SysInfo.
                /// </summary>
                private class BEUltmtDbtr_Pelrinix : BEUltmtDbtr
                {
                    public BEUltmtDbtr_Pelrinix(TransferDataMaterial material)
                    {
                        // Null and empty are both treated as absent. The fallback value is not
                        // checked and is passed to the formatter even if it is empty.
                        if (!string.IsNullOrEmpty(material.BankAccountInfo.BankAccount.ConsignmentKana))
                        {
                            this.Nm = material.BankAccountInfo.BankAccount.ConsignmentKana.ToZenginkyoChar(40, ZenginkyoItemType.DangerousKana, ZenginkyoPaddingType.RightSpace);
                        }
                        else
                        {
                            this.Nm = material.SysInfo.CompanyNameKana.ToZenginkyoChar(40, ZenginkyoItemType.DangerousKana, ZenginkyoPaddingType.RightSpace);
                        }
                    }
                }

                /// <summary>
                /// One credit transfer transaction built from a single request form; only the
                /// remittance information element also reads SysInfo.
                /// </summary>
                private class BECdtTrfTxInf_Pelrinix : BECdtTrfTxInf
                {
                    public BECdtTrfTxInf_Pelrinix(BES6700 bankTransferRequestForm, BESysInfo sysInfo)
                    {
                        this.PmtId = new BEPmtId_Pelrinix(bankTransferRequestForm);

                        this.Amt = new BEAmt_Pelrinix(bankTransferRequestForm);

                        this.CdtrAgt = new BECdtrAgt_Pelrinix(bankTransferRequestForm);

                        this.Cdtr = new BECdtr_Pelrinix(bankTransferRequestForm);

                        this.CdtrAcct = new BECdtrAcct_Pelrinix(bankTransferRequestForm);

                        this.InstrForCdtrAgt = new BEInstrForCdtrAgt_Pelrinix(bankTransferRequestForm);

                        // Every transaction gets the same instruction string from
                        // GetInstrForDbtrAgt; nothing in it depends on the request form.
                        this.InstrForDbtrAgt = GetInstrForDbtrAgt();

                        this.Purp = new BEPurp_Pelrinix();

                        this.RmtInf = new BERmtInf_Pelrinix(sysInfo);
                    }

                    /// <summary>
                    /// Returns a fixed, space-padded instruction text; its layout is kept exactly
                    /// as written.
                    /// </summary>
                    private static string GetInstrForDbtrAgt()
                    {
                        return "Y:       :                 ";
                    }

                    private class BEPmtId_Pelrinix : BEPmtId
                    {
                        public BEPmtId_Pelrinix(BES6700 bankTransferRequestForm)
                        {
                            // The payee code becomes the end-to-end id; it is not checked for
                            // uniqueness, so two forms for the same payee share the same id.
                            this.EndToEndId = bankTransferRequestForm.ShiharaisakiCode;
                        }
                    }

                    private class BEAmt_Pelrinix : BEAmt
                    {
                        public BEAmt_Pelrinix(BES6700 bankTransferRequestForm)
                        {
                            // The transfer amount is copied unchanged; no currency or rounding is
                            // applied here.
                            this.InstdAmt = bankTransferRequestForm.FurikomiKingaku;
                        }
                    }

                    /// <summary>
                    /// Creditor agent: the payee's bank and branch, built the same way as the
                    /// debtor agent but read from the request form.
                    /// </summary>
                    private class BECdtrAgt_Pelrinix : BECdtrAgt
                    {
                        public BECdtrAgt_Pelrinix(BES6700 bankTransferRequestForm)
                        {
                            this.FinInstnId = new BEFinInstnId_Pelrinix(bankTransferRequestForm);

                            this.BrnchId = new BEBrnchId_Pelrinix(bankTransferRequestForm);
                        }

                        private class BEFinInstnId_Pelrinix : BEFinInstnId
                        {
                            public BEFinInstnId_Pelrinix(BES6700 bankTransferRequestForm)
                            {
                                this.ClrSysMmbId = new BEClrSysMmbId_Pelrinix(bankTransferRequestForm);

                                // The bank name is formatted like the debtor agent's, 15 wide as
                                // an Alphabet item, right padded with spaces.
                                this.Nm = bankTransferRequestForm.KinyukikanKana.ToZenginkyoChar(15, ZenginkyoItemType.Alphabet, ZenginkyoPaddingType.RightSpace);
                            }

                            /// <summary>
                            /// Unlike the debtor agent's member id, no clearing system id is set
                            /// here; only the bank code is filled in.
                            /// </summary>
                            private class BEClrSysMmbId_Pelrinix : BEClrSysMmbId
                            {
                                public BEClrSysMmbId_Pelrinix(BES6700 bankTransferRequestForm)
                                {
                                    this.MmbId = bankTransferRequestForm.KinyukikanCode;
                                }
                            }
                        }

                        private class BEBrnchId_Pelrinix : BEBrnchId
                        {
                            public BEBrnchId_Pelrinix(BES6700 bankTransferRequestForm)
                            {
                                this.Id = bankTransferRequestForm.MiseBango;

                                // The branch name is 15 wide as Katakana, matching the debtor
                                // branch name.
                                this.Nm = bankTransferRequestForm.ShitenKana.ToZenginkyoChar(15, ZenginkyoItemType.Katakana, ZenginkyoPaddingType.RightSpace);
                            }
                        }
                    }

                    private class BECdtr_Pelrinix : BECdtr
                    {
                        public BECdtr_Pelrinix(BES6700 bankTransferRequestForm)
                        {
                            // The payee name is 30 characters wide, narrower than the 40 used for
                            // the ultimate debtor name.
                            this.Nm = bankTransferRequestForm.ShiharaisakiKana.ToZenginkyoChar(30, ZenginkyoItemType.DangerousKana, ZenginkyoPaddingType.RightSpace);

                            this.Id = new BEId_Pelrinix(bankTransferRequestForm);
                        }

                        private class BEId_Pelrinix : BEId
                        {
                            public BEId_Pelrinix(BES6700 bankTransferRequestForm)
                            {
                                this.OrgId = new BEOrgId_Pelrinix(bankTransferRequestForm);
                            }

                            private class BEOrgId_Pelrinix : BEOrgId
                            {
                                /// <summary>
                                /// The payee organisation always gets three "other" ids: the payee
                                /// corporate number under TXID and two customer code entries under
                                /// proprietary scheme names.
                                /// </summary>
                                public BEOrgId_Pelrinix(BES6700 bankTransferRequestForm)
                                {
                                    this.Othr_Txid = new BEOthr_Txid_Pelrinix(bankTransferRequestForm);

                                    this.Othr_CustomerCode1 = new BEOthr_CustomerCode1_Pelrinix(bankTransferRequestForm);

                                    this.Othr_CustomerCode2 = new BEOthr_CustomerCode2_Pelrinix(bankTransferRequestForm);
                                }

                                private class BEOthr_Txid_Pelrinix : BEOthr_Txid
                                {
                                    public BEOthr_Txid_Pelrinix(BES6700 bankTransferRequestForm)
                                    {
                                        // The payee's corporate number is copied without an empty
                                        // check.
                                        this.Id = bankTransferRequestForm.ShiharaisakiHojinBango;

                                        this.SchmeNm = new BESchmeNm_Pelrinix();
                                    }

                                    private class BESchmeNm_Pelrinix : BESchmeNm
                                    {
                                        public BESchmeNm_Pelrinix()
                                        {
                                            this.Cd = "TXID";
                                        }
                                    }
                                }

                                private class BEOthr_CustomerCode1_Pelrinix : BEOthr_CustomerCode1
                                {
                                    public BEOthr_CustomerCode1_Pelrinix(BES6700 bankTransferRequestForm)
                                    {
                                        // The Id is always empty; only the proprietary scheme name
                                        // differs between the two customer code elements.
                                        this.Id = string.Empty;

                                        this.SchmeNm = new BESchmeNm_Pelrinix();
                                    }

                                    private class BESchmeNm_Pelrinix : BESchmeNm
                                    {
                                        public BESchmeNm_Pelrinix()
                                        {
                                            this.Prtry = "Customer Code1";
                                        }
                                    }
                                }

                                private class BEOthr_CustomerCode2_Pelrinix : BEOthr_CustomerCode2
                                {
                                    public BEOthr_CustomerCode2_Pelrinix(BES6700 bankTransferRequestForm)
                                    {
                                        this.Id = string.Empty;

                                        this.SchmeNm = new BESchmeNm_Pelrinix();
                                    }

                                    private class BESchmeNm_Pelrinix : BESchmeNm
                                    {
                                        public BESchmeNm_Pelrinix()
                                        {
                                            this.Prtry = "Customer Code2";
                                        }
                                    }
                                }
                            }
                        }
                    }

                    /// <summary>
                    /// Creditor account: account number plus a type code from the form's deposit
                    /// type.
                    /// </summary>
                    private class BECdtrAcct_Pelrinix : BECdtrAcct
                    {
                        public BECdtrAcct_Pelrinix(BES6700 bankTransferRequestForm)
                        {
                            this.Id = new BEId_Pelrinix(bankTransferRequestForm);

                            this.Tp = new BETp_Pelrinix(bankTransferRequestForm);
                        }

                        private class BEId_Pelrinix : BEId
                        {
                            public BEId_Pelrinix(BES6700 bankTransferRequestForm)
                            {
                                this.Othr = new BEOthr_Pelrinix(bankTransferRequestForm);
                            }

                            private class BEOthr_Pelrinix : BEOthr
                            {
                                public BEOthr_Pelrinix(BES6700 bankTransferRequestForm)
                                {
                                    this.Id = bankTransferRequestForm.KozaBango.ToAccountNumberChar();
                                }
                            }
                        }

                        private class BETp_Pelrinix : BETp
                        {
                            public BETp_Pelrinix(BES6700 bankTransferRequestForm)
                            {
                                // Uses ConvertDepositTypeToString; a deposit type outside the
                                // three mapped values throws and stops the whole message.
                                this.Prtry = ConvertDepositTypeToString(bankTransferRequestForm.YokinSyumoku);
                            }
                        }
                    }

                    private class BEInstrForCdtrAgt_Pelrinix : BEInstrForCdtrAgt
                    {
                        public BEInstrForCdtrAgt_Pelrinix(BES6700 bankTransferRequestForm)
                        {
                            // Transfer mode is mapped to "7" or "8"; any other mode throws.
                            this.InstrInf = ConvertTransferModeToString(bankTransferRequestForm.SokinHoho);
                        }
                    }

                    private class BEPurp_Pelrinix : BEPurp
                    {
                        public BEPurp_Pelrinix()
                        {
                            // Fixed proprietary purpose code for every transaction.
                            this.Prtry = "0";
                        }
                    }

                    /// <summary>
                    /// Unstructured remittance information is only filled when the company has a
                    /// corporate number.
                    /// </summary>
                    private class BERmtInf_Pelrinix : BERmtInf
                    {
                        public BERmtInf_Pelrinix(BESysInfo sysInfo)
                        {
                            // When HojinBango is null or empty, Ustrd is left as the base class
                            // leaves it, and no EDI data is added.
                            if(string.IsNullOrEmpty(sysInfo.HojinBango))
                            {
                                return;
                            }

                            // The EDI structure is turned into strings through ToStringList before
                            // it is assigned.
                            this.Ustrd = CreateZEDIInfo(sysInfo).ToStringList();
                        }

                        /// <summary>
                        /// Builds a ZEDI-type EDI block holding a single model whose only field is
                        /// PayerID, taken from the company's corporate number.
                        /// </summary>
                        private static BEFinancialEdiInformation CreateZEDIInfo(BESysInfo sysInfo)
                        {
                            return new BEFinancialEdiInformation()
                            {
                                DataType = FinancialEdiInformationType.ZEDI,
                                ZediModelList = new List<BEZediModel>()
                                {
                                    new BEZediModel()
                                    {
                                        EDIInf = new BEZediModel.BEEDIInf()
                                        {
                                            PayerID = sysInfo.HojinBango,
                                        },
                                    },
                                },
                            };
                        }
                    }
                }
            }
        }
    }
}
