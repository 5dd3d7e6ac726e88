/*
 * Turns a BEPain001 object tree into the text of a pain.001.001.03 XML message. Create opens an
 * XmlWriter over a memory buffer and walks the tree from the top: the group header, then each
 * payment block, and inside each block its debtor parts followed by each credit transfer. Shared
 * helpers write ids, accounts and agents, and the caller passes in the element name, so one helper
 * serves both the debtor and the creditor side. Every element goes into the one namespace, and
 * Text drops any element whose value is null, so absent data leaves no element behind.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

namespace TORMETO.EBTool.Agent
{
    /// <summary>
    /// 総合振込の依頼 <see cref="BEPain001"/> を ISO 20022 pain.001.001.03 の XML 電文（UTF-8）にします。
    /// 要素は電文の定義の順に書き、値のない（null の）要素は書きません。
    /// </summary>
    public class Pain001Writer
    {
        /// <summary>電文の名前空間</summary>
        public const string Namespace = "urn:iso:std:iso:20022:tech:xsd:pain.001.001.03";

        /// <summary>金額の通貨</summary>
        private const string Currency = "JPY";

        /// <summary>
        /// XML 電文の文字列にします（先頭は encoding="utf-8" の XML 宣言です）。
        /// </summary>
        public string Create(BEPain001 pain001)
        {
            // No byte order mark is written, so the returned string starts directly with the XML
            // declaration; Indent puts line breaks and indentation between elements.
            var settings = new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = true };
            using (var stream = new MemoryStream())
            {
                using (XmlWriter writer = XmlWriter.Create(stream, settings))
                {
                    writer.WriteStartDocument();
                    // The namespace is declared here once as the default xmlns, and child elements
                    // in the same namespace do not repeat it.
                    writer.WriteStartElement("Document", Namespace);
                    // pain001 itself must not be null. When it has no CstmrCdtTrfInitn, the result
                    // is just an empty Document element.
                    if (pain001.CstmrCdtTrfInitn != null)
                    {
                        writer.WriteStartElement("CstmrCdtTrfInitn", Namespace);
                        WriteGrpHdr(writer, pain001.CstmrCdtTrfInitn.GrpHdr);
                        // A null PmtInf list writes no payment blocks, the same as an empty list.
                        foreach (BEPain001.BEPmtInf pmtInf in pain001.CstmrCdtTrfInitn.PmtInf ?? new List<BEPain001.BEPmtInf>())
                        {
                            WritePmtInf(writer, pmtInf);
                        }
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                    writer.WriteEndDocument();
                }
                // This runs only after the inner using has disposed the writer, which flushes it;
                // reading the buffer any earlier could miss buffered output.
                return new UTF8Encoding(false).GetString(stream.ToArray());
            }
        }

        private static void WriteGrpHdr(XmlWriter writer, BEPain001.BEGrpHdr grpHdr)
        {
            if (grpHdr == null)
            {
                return;
            }
            writer.WriteStartElement("GrpHdr", Namespace);
            Text(writer, "MsgId", grpHdr.MsgId);
            // The timestamp has no fractional seconds and no time-zone offset. The invariant
            // culture keeps the ':' time separator fixed whatever the thread culture is.
            Text(writer, "CreDtTm", grpHdr.CreDtTm.ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture));
            Text(writer, "NbOfTxs", grpHdr.NbOfTxs.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }

        private static void WritePmtInf(XmlWriter writer, BEPain001.BEPmtInf pmtInf)
        {
            // A null entry in the PmtInf list is skipped instead of being written as an empty
            // element.
            if (pmtInf == null)
            {
                return;
            }
            writer.WriteStartElement("PmtInf", Namespace);
            Text(writer, "PmtInfId", pmtInf.PmtInfId);
            Text(writer, "PmtMtd", pmtInf.PmtMtd);
            Text(writer, "NbOfTxs", pmtInf.NbOfTxs.ToString(CultureInfo.InvariantCulture));
            // CtrlSum goes through Amount, so it is rounded to whole yen in the same way as each
            // InstdAmt.
            Text(writer, "CtrlSum", Amount(pmtInf.CtrlSum));
            if (pmtInf.PmtTpInf != null)
            {
                // PmtTpInf is written even when CtgyPurp is null, which gives an empty element.
                writer.WriteStartElement("PmtTpInf", Namespace);
                if (pmtInf.PmtTpInf.CtgyPurp != null)
                {
                    writer.WriteStartElement("CtgyPurp", Namespace);
                    Text(writer, "Cd", pmtInf.PmtTpInf.CtgyPurp.Cd);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
            Text(writer, "ReqdExctnDt", pmtInf.ReqdExctnDt.ToString());
            // The debtor parts follow in message order: Dbtr, DbtrAcct, DbtrAgt, then UltmtDbtr,
            // all before the transactions.
            if (pmtInf.Dbtr != null)
            {
                writer.WriteStartElement("Dbtr", Namespace);
                WriteId(writer, pmtInf.Dbtr.Id);
                writer.WriteEndElement();
            }
            WriteAcct(writer, "DbtrAcct", pmtInf.DbtrAcct);
            WriteAgt(writer, "DbtrAgt", pmtInf.DbtrAgt);
            if (pmtInf.UltmtDbtr != null)
            {
                writer.WriteStartElement("UltmtDbtr", Namespace);
                Text(writer, "Nm", pmtInf.UltmtDbtr.Nm);
                writer.WriteEndElement();
            }
            // Unlike payment blocks, a transaction entry must not be null, because
            // WriteCdtTrfTxInf reads tx.PmtId without checking.
            foreach (BEPain001.BECdtTrfTxInf tx in pmtInf.CdtTrfTxInf ?? new List<BEPain001.BECdtTrfTxInf>())
            {
                WriteCdtTrfTxInf(writer, tx);
            }
            writer.WriteEndElement();
        }

        private static void WriteCdtTrfTxInf(XmlWriter writer, BEPain001.BECdtTrfTxInf tx)
        {
            writer.WriteStartElement("CdtTrfTxInf", Namespace);
            if (tx.PmtId != null)
            {
                writer.WriteStartElement("PmtId", Namespace);
                Text(writer, "EndToEndId", tx.PmtId.EndToEndId);
                writer.WriteEndElement();
            }
            if (tx.Amt != null)
            {
                writer.WriteStartElement("Amt", Namespace);
                writer.WriteStartElement("InstdAmt", Namespace);
                // The currency attribute has to be written before the amount text, while the
                // writer is still inside the start tag.
                writer.WriteAttributeString("Ccy", Currency);
                // For example, an InstdAmt of 1500.4 becomes the text 1500 with Ccy="JPY".
                writer.WriteString(Amount(tx.Amt.InstdAmt));
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            // CdtrAgt comes before Cdtr and CdtrAcct, the order the message definition expects.
            WriteAgt(writer, "CdtrAgt", tx.CdtrAgt);
            if (tx.Cdtr != null)
            {
                writer.WriteStartElement("Cdtr", Namespace);
                Text(writer, "Nm", tx.Cdtr.Nm);
                WriteId(writer, tx.Cdtr.Id);
                writer.WriteEndElement();
            }
            WriteAcct(writer, "CdtrAcct", tx.CdtrAcct);
            if (tx.InstrForCdtrAgt != null)
            {
                writer.WriteStartElement("InstrForCdtrAgt", Namespace);
                Text(writer, "InstrInf", tx.InstrForCdtrAgt.InstrInf);
                writer.WriteEndElement();
            }
            if (tx.InstrForDbtrAgt != null)
            {
                // InstrForDbtrAgt is a plain string written as a single text element, whereas
                // InstrForCdtrAgt wraps its text in InstrInf.
                Text(writer, "InstrForDbtrAgt", tx.InstrForDbtrAgt);
            }
            if (tx.Purp != null)
            {
                writer.WriteStartElement("Purp", Namespace);
                Text(writer, "Prtry", tx.Purp.Prtry);
                writer.WriteEndElement();
            }
            // A null Ustrd list leaves out RmtInf. An empty list gives an empty RmtInf, and Text
            // drops any null lines inside it.
            if (tx.RmtInf != null && tx.RmtInf.Ustrd != null)
            {
                writer.WriteStartElement("RmtInf", Namespace);
                foreach (string ustrd in tx.RmtInf.Ustrd)
                {
                    Text(writer, "Ustrd", ustrd);
                }
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>識別（OrgId の各 Othr、または口座の Othr）を書きます。</summary>
        private static void WriteId(XmlWriter writer, BEPain001.BEId id)
        {
            if (id == null)
            {
                return;
            }
            // OrgId and a direct Othr can both appear under the same Id when both are set.
            writer.WriteStartElement("Id", Namespace);
            if (id.OrgId != null)
            {
                writer.WriteStartElement("OrgId", Namespace);
                // Up to four Othr entries are written in this fixed order, and any that is null is
                // skipped.
                WriteOthr(writer, id.OrgId.Othr_Bank);
                WriteOthr(writer, id.OrgId.Othr_Txid);
                WriteOthr(writer, id.OrgId.Othr_CustomerCode1);
                WriteOthr(writer, id.OrgId.Othr_CustomerCode2);
                writer.WriteEndElement();
            }
            WriteOthr(writer, id.Othr);
            writer.WriteEndElement();
        }

        private static void WriteOthr(XmlWriter writer, BEPain001.BEOthr othr)
        {
            if (othr == null)
            {
                return;
            }
            writer.WriteStartElement("Othr", Namespace);
            // Id is always written, as an empty element when it is null, so every Othr that is
            // written has an Id.
            Text(writer, "Id", othr.Id ?? string.Empty);
            if (othr.SchmeNm != null)
            {
                writer.WriteStartElement("SchmeNm", Namespace);
                // Cd wins over Prtry when both are set; when both are null, SchmeNm is written
                // empty.
                if (othr.SchmeNm.Cd != null)
                {
                    Text(writer, "Cd", othr.SchmeNm.Cd);
                }
                else
                {
                    Text(writer, "Prtry", othr.SchmeNm.Prtry);
                }
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        private static void WriteAcct(XmlWriter writer, string name, BEPain001.BEAcct acct)
        {
            if (acct == null)
            {
                return;
            }
            // The element name comes from the caller, so this code writes both DbtrAcct and
            // CdtrAcct; a null account writes nothing.
            writer.WriteStartElement(name, Namespace);
            WriteId(writer, acct.Id);
            if (acct.Tp != null)
            {
                writer.WriteStartElement("Tp", Namespace);
                Text(writer, "Prtry", acct.Tp.Prtry);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        private static void WriteAgt(XmlWriter writer, string name, BEPain001.BEAgt agt)
        {
            if (agt == null)
            {
                return;
            }
            // The element name comes from the caller, so this code writes both DbtrAgt and
            // CdtrAgt; a null agent writes nothing.
            writer.WriteStartElement(name, Namespace);
            if (agt.FinInstnId != null)
            {
                writer.WriteStartElement("FinInstnId", Namespace);
                if (agt.FinInstnId.ClrSysMmbId != null)
                {
                    writer.WriteStartElement("ClrSysMmbId", Namespace);
                    // Inside ClrSysMmbId, ClrSysId is written before MmbId, and the institution's
                    // Nm follows after the whole ClrSysMmbId.
                    if (agt.FinInstnId.ClrSysMmbId.ClrSysId != null)
                    {
                        writer.WriteStartElement("ClrSysId", Namespace);
                        Text(writer, "Cd", agt.FinInstnId.ClrSysMmbId.ClrSysId.Cd);
                        writer.WriteEndElement();
                    }
                    Text(writer, "MmbId", agt.FinInstnId.ClrSysMmbId.MmbId);
                    writer.WriteEndElement();
                }
                Text(writer, "Nm", agt.FinInstnId.Nm);
                writer.WriteEndElement();
            }
            if (agt.BrnchId != null)
            {
                writer.WriteStartElement("BrnchId", Namespace);
                Text(writer, "Id", agt.BrnchId.Id);
                Text(writer, "Nm", agt.BrnchId.Nm);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>値のある（null でない）要素を書きます。</summary>
        private static void Text(XmlWriter writer, string name, string value)
        {
            // An empty string is not null, so it still produces an empty element.
            // WriteElementString escapes characters such as & and < in the value.
            if (value != null)
            {
                writer.WriteElementString(name, Namespace, value);
            }
        }

        /// <summary>金額（円、小数なし）</summary>
        private static string Amount(decimal value)
        {
            // decimal.Round rounds halves to even: 1234.5 becomes "1234", 1235.5 becomes "1236",
            // and 99.4 becomes "99", with no separators or decimals in the text.
            return decimal.Round(value, 0).ToString("0", CultureInfo.InvariantCulture);
        }
    }
}
