/*
 * Turns camt.052 XML text into a BECamt052 tree. It parses the text, takes the first
 * BkToCstmrAcctRpt element at any depth and walks Rpt, then Acct and Ntry, then NtryDtls and
 * TxDtls, copying element text into the pre-built objects. Elements are matched by local name, so
 * the namespace and message version do not matter. The helpers Children, Child and Text all accept
 * a null parent, so a missing element at any level gives null, an empty list or a default value
 * instead of an exception. XML syntax errors and number or date format errors are rethrown as
 * TormetoFinancialEdiException with the cause attached.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace TORMETO.EBTool
{
    /// <summary>
    /// 入出金取引明細の XML 電文（camt.052）を読み、<see cref="BECamt052"/> にします。要素は名前空間を問わずタグ名で探します。
    /// </summary>
    public class Camt052Reader
    {
        /// <summary>XML の文字列から取引明細を読みます。</summary>
        /// <exception cref="TormetoFinancialEdiException">XML でないか、口座報告（BkToCstmrAcctRpt）がないとき</exception>
        public BECamt052 Retrieve(string xmlText)
        {
            XDocument document;
            try
            {
                // Parses the whole text into memory.
                document = XDocument.Parse(xmlText);
            }
            catch (XmlException ex)
            {
                throw new TormetoFinancialEdiException("入出金取引明細の XML を読めません。", ex);
            }

            // Searches every element in document order, the root included, so wrapper elements
            // such as Document are skipped; only the first report is read.
            XElement report = document.Descendants().FirstOrDefault(element => element.Name.LocalName == "BkToCstmrAcctRpt");
            if (report == null)
            {
                throw new TormetoFinancialEdiException("入出金取引明細（BkToCstmrAcctRpt）がありません。", null);
            }

            var result = new BECamt052();
            try
            {
                // Rpt is matched only among the report's direct children.
                foreach (XElement rpt in Children(report, "Rpt"))
                {
                    result.BkToCstmrAcctRpt.Rpt.Add(ReadRpt(rpt));
                }
            }
            catch (FormatException ex)
            {
                // Raised by decimal.Parse or DateTime.Parse in ReadRpt; the partly filled result
                // is discarded.
                throw new TormetoFinancialEdiException("入出金取引明細の値が正しくありません。", ex);
            }
            return result;
        }

        private static BECamt052.BEBkToCstmrAcctRpt.BERpt ReadRpt(XElement rpt)
        {
            var result = new BECamt052.BEBkToCstmrAcctRpt.BERpt();
            // A missing Acct gives null here, and the Text calls below then leave every account
            // field null.
            XElement acct = Child(rpt, "Acct");
            result.Acct.Id.Othr.Id = Text(acct, "Id", "Othr", "Id");
            result.Acct.Tp.Prtry = Text(acct, "Tp", "Prtry");
            result.Acct.Svcr.FinInstnId.ClrSysMmbId.MmbId = Text(acct, "Svcr", "FinInstnId", "ClrSysMmbId", "MmbId");
            result.Acct.Svcr.FinInstnId.Nm = Text(acct, "Svcr", "FinInstnId", "Nm");
            result.Acct.Svcr.BrnchId.Id = Text(acct, "Svcr", "BrnchId", "Id");
            result.Acct.Svcr.BrnchId.Nm = Text(acct, "Svcr", "BrnchId", "Nm");

            foreach (XElement ntry in Children(rpt, "Ntry"))
            {
                var entry = new BECamt052.BEBkToCstmrAcctRpt.BERpt.BENtry();
                // A missing Amt becomes 0. NumberStyles.Number with the invariant culture accepts
                // a sign, a decimal point and comma grouping, so "1,234.5" becomes 1234.5. The
                // amount carries no sign of its own; CdtDbtInd gives the direction.
                entry.Amt = decimal.Parse(Text(ntry, "Amt") ?? "0", NumberStyles.Number, CultureInfo.InvariantCulture);
                entry.CdtDbtInd = Text(ntry, "CdtDbtInd");
                // Dt is preferred and DtTm is the fallback; with neither, BookgDt.Dt keeps its
                // default value.
                string date = Text(ntry, "BookgDt", "Dt") ?? Text(ntry, "BookgDt", "DtTm");
                if (date != null)
                {
                    entry.BookgDt.Dt = DateTime.Parse(date, CultureInfo.InvariantCulture);
                }
                entry.BkTxCd.Prtry.Cd = Text(ntry, "BkTxCd", "Prtry", "Cd");
                entry.AddtlNtryInf = Text(ntry, "AddtlNtryInf");
                // Each NtryDtls becomes one BENtryDtls_Rcdt, whatever the entry's CdtDbtInd.
                foreach (XElement ntryDtls in Children(ntry, "NtryDtls"))
                {
                    var details = new BECamt052.BEBkToCstmrAcctRpt.BERpt.BENtry.BENtryDtls_Rcdt();
                    foreach (XElement txDtls in Children(ntryDtls, "TxDtls"))
                    {
                        var transaction = new BECamt052.BEBkToCstmrAcctRpt.BERpt.BENtry.BETxDtls();
                        transaction.RltdPties.Dbtr.Nm = Text(txDtls, "RltdPties", "Dbtr", "Nm");
                        transaction.RltdRmtInf.RmtId = Text(txDtls, "RltdRmtInf", "RmtId");
                        XElement rmtInf = Child(txDtls, "RmtInf");
                        // Keeps the Ustrd texts in document order; a missing RmtInf gives an empty
                        // list.
                        transaction.RmtInf.Ustrd = Children(rmtInf, "Ustrd").Select(ustrd => ustrd.Value).ToList();
                        details.TxDtls.Add(transaction);
                    }
                    entry.NtryDtls_Rcdt.Add(details);
                }
                result.Ntry.Add(entry);
            }
            return result;
        }

        private static IEnumerable<XElement> Children(XElement parent, string name)
        {
            // Looks only at direct children, never at deeper descendants.
            return parent == null ? Enumerable.Empty<XElement>() : parent.Elements().Where(element => element.Name.LocalName == name);
        }

        private static XElement Child(XElement parent, string name)
        {
            return Children(parent, name).FirstOrDefault();
        }

        /// <summary>
        /// Follows the path one level at a time, taking the first match at each level; once a level
        /// is missing the element stays null. For example, Text(acct, "Id", "Othr", "Id") returns
        /// "" for an empty element but null when any level is absent.
        /// </summary>
        private static string Text(XElement parent, params string[] path)
        {
            XElement element = parent;
            foreach (string name in path)
            {
                element = Child(element, name);
            }
            return element == null ? null : element.Value;
        }
    }
}
