/*
 * Holds one camt.052 account report as a tree of nested classes that follow the XML element paths.
 * Every object-typed property starts as a new instance and every list starts empty. Camt052Reader
 * can therefore assign deep paths such as Acct.Svcr.BrnchId.Id directly, and readers can walk the
 * tree without null checks. Absent elements leave their strings null, amounts 0 and dates at
 * DateTime's default value. Only the elements that Camt052Reader reads have properties here.
 */
using System;
using System.Collections.Generic;

namespace TORMETO.EBTool
{
    /// <summary>
    /// 入出金取引明細（ISO 20022 camt.052、全銀EDIシステムの XML 電文）の内容です。要素名は電文のタグ名のままです。
    /// </summary>
    public class BECamt052
    {
        /// <summary>口座報告</summary>
        public BEBkToCstmrAcctRpt BkToCstmrAcctRpt { get; set; } = new BEBkToCstmrAcctRpt();

        /// <summary>口座報告（BkToCstmrAcctRpt）</summary>
        public class BEBkToCstmrAcctRpt
        {
            /// <summary>口座ごとの報告</summary>
            public List<BERpt> Rpt { get; set; } = new List<BERpt>();

            /// <summary>口座ごとの報告（Rpt）</summary>
            public class BERpt
            {
                /// <summary>口座</summary>
                public BEAcct Acct { get; set; } = new BEAcct();

                /// <summary>取引明細</summary>
                public List<BENtry> Ntry { get; set; } = new List<BENtry>();

                /// <summary>口座（Acct）</summary>
                public class BEAcct
                {
                    /// <summary>口座番号（Id/Othr/Id）</summary>
                    public BEId Id { get; set; } = new BEId();

                    /// <summary>預金種目（Tp/Prtry）</summary>
                    public BETp Tp { get; set; } = new BETp();

                    /// <summary>口座のある銀行・支店（Svcr）</summary>
                    public BESvcr Svcr { get; set; } = new BESvcr();

                    /// <summary>
                    /// Adds the Othr level so the account number sits at Acct/Id/Othr/Id, as in the
                    /// XML.
                    /// </summary>
                    public class BEId
                    {
                        public BEOthr Othr { get; set; } = new BEOthr();
                    }

                    /// <summary>
                    /// Holds only the account number text.
                    /// </summary>
                    public class BEOthr
                    {
                        /// <summary>
                        /// The account number exactly as written, with any leading zeros kept; null
                        /// when the element is missing.
                        /// </summary>
                        public string Id { get; set; }
                    }

                    /// <summary>
                    /// Keeps the Prtry code as raw text, with no mapping to a fixed set of values.
                    /// </summary>
                    public class BETp
                    {
                        public string Prtry { get; set; }
                    }

                    /// <summary>
                    /// Splits the account's servicer into a bank part and a branch part, matching
                    /// Svcr/FinInstnId and Svcr/BrnchId.
                    /// </summary>
                    public class BESvcr
                    {
                        /// <summary>銀行（FinInstnId）</summary>
                        public BEFinInstnId FinInstnId { get; set; } = new BEFinInstnId();

                        /// <summary>支店（BrnchId）</summary>
                        public BEBrnchId BrnchId { get; set; } = new BEBrnchId();
                    }

                    /// <summary>
                    /// Bank part of the servicer: the member code under ClrSysMmbId plus the bank
                    /// name.
                    /// </summary>
                    public class BEFinInstnId
                    {
                        /// <summary>銀行コード（ClrSysMmbId/MmbId）</summary>
                        public BEClrSysMmbId ClrSysMmbId { get; set; } = new BEClrSysMmbId();

                        /// <summary>銀行名</summary>
                        public string Nm { get; set; }
                    }

                    /// <summary>
                    /// Only MmbId is carried; a clearing system id in the message is not read.
                    /// </summary>
                    public class BEClrSysMmbId
                    {
                        /// <summary>
                        /// Bank code kept as text so leading zeros survive; null when the element
                        /// is missing.
                        /// </summary>
                        public string MmbId { get; set; }
                    }

                    /// <summary>
                    /// Branch code and name are both plain strings copied from BrnchId/Id and
                    /// BrnchId/Nm.
                    /// </summary>
                    public class BEBrnchId
                    {
                        /// <summary>支店コード</summary>
                        public string Id { get; set; }

                        /// <summary>支店名</summary>
                        public string Nm { get; set; }
                    }
                }

                /// <summary>取引明細（Ntry）</summary>
                public class BENtry
                {
                    /// <summary>取引金額</summary>
                    public decimal Amt { get; set; }

                    /// <summary>入払区分（CRDT：入金、DBIT：出金）</summary>
                    public string CdtDbtInd { get; set; }

                    /// <summary>勘定日（BookgDt/Dt）</summary>
                    public BEBookgDt BookgDt { get; set; } = new BEBookgDt();

                    /// <summary>取引区分（BkTxCd/Prtry/Cd）</summary>
                    public BEBkTxCd BkTxCd { get; set; } = new BEBkTxCd();

                    /// <summary>摘要</summary>
                    public string AddtlNtryInf { get; set; }

                    /// <summary>入金の明細（NtryDtls）</summary>
                    public List<BENtryDtls_Rcdt> NtryDtls_Rcdt { get; set; } = new List<BENtryDtls_Rcdt>();

                    /// <summary>
                    /// Takes the parsed value of either BookgDt/Dt or BookgDt/DtTm.
                    /// </summary>
                    public class BEBookgDt
                    {
                        /// <summary>
                        /// Stays at DateTime's default value when the entry has neither Dt nor
                        /// DtTm; keeps a time part when it was parsed from DtTm.
                        /// </summary>
                        public DateTime Dt { get; set; }
                    }

                    /// <summary>
                    /// Only the proprietary code path BkTxCd/Prtry/Cd is kept.
                    /// </summary>
                    public class BEBkTxCd
                    {
                        public BEPrtry Prtry { get; set; } = new BEPrtry();
                    }

                    /// <summary>
                    /// Holds the Prtry level of BkTxCd.
                    /// </summary>
                    public class BEPrtry
                    {
                        /// <summary>
                        /// The transaction type code as raw text; null when it is missing.
                        /// </summary>
                        public string Cd { get; set; }
                    }

                    /// <summary>入金の明細（NtryDtls）</summary>
                    public class BENtryDtls_Rcdt
                    {
                        /// <summary>振込ごとの明細</summary>
                        public List<BETxDtls> TxDtls { get; set; } = new List<BETxDtls>();
                    }

                    /// <summary>振込ごとの明細（TxDtls）</summary>
                    public class BETxDtls
                    {
                        /// <summary>関係者（RltdPties）</summary>
                        public BERltdPties RltdPties { get; set; } = new BERltdPties();

                        /// <summary>送金情報（RltdRmtInf）</summary>
                        public BERltdRmtInf RltdRmtInf { get; set; } = new BERltdRmtInf();

                        /// <summary>金融EDI情報（RmtInf）</summary>
                        public BERmtInf RmtInf { get; set; } = new BERmtInf();
                    }

                    /// <summary>
                    /// Only the debtor is carried from RltdPties.
                    /// </summary>
                    public class BERltdPties
                    {
                        /// <summary>振込依頼人（Dbtr）</summary>
                        public BEDbtr Dbtr { get; set; } = new BEDbtr();
                    }

                    /// <summary>
                    /// Holds just the debtor's name.
                    /// </summary>
                    public class BEDbtr
                    {
                        /// <summary>
                        /// Remitter name text; null when RltdPties/Dbtr/Nm is missing.
                        /// </summary>
                        public string Nm { get; set; }
                    }

                    /// <summary>
                    /// Holds the whole RmtId text as one string, without splitting it into fields.
                    /// </summary>
                    public class BERltdRmtInf
                    {
                        /// <summary>EDI情報（固定長のEDI情報欄）</summary>
                        public string RmtId { get; set; }
                    }

                    /// <summary>
                    /// Holds the Ustrd strings in document order. This list has the shape
                    /// BEFinancialEdiInformation.Parse reads.
                    /// </summary>
                    public class BERmtInf
                    {
                        /// <summary>金融EDI情報（Ustrd の並び）</summary>
                        public List<string> Ustrd { get; set; } = new List<string>();
                    }
                }
            }
        }
    }
}
