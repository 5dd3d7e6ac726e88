using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;
using TORMETO.EBTool;
using TORMETO.OutputTools;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Part 004 (004b's programs): the pieces of AB50 (bank data receiving), AF70 (salary journal text files) that are in the build.
    /// </summary>
    public class Part004bTests
    {
        private const string ZediStatement =
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
            "<Document xmlns=\"urn:iso:std:iso:20022:tech:xsd:camt.052.001.06\"><BkToCstmrAcctRpt><Rpt>" +
            "<Acct><Id><Othr><Id>1234567</Id></Othr></Id><Tp><Prtry>1</Prtry></Tp>" +
            "<Svcr><FinInstnId><ClrSysMmbId><MmbId>0001</MmbId></ClrSysMmbId><Nm>テスト銀行004b</Nm></FinInstnId><BrnchId><Id>001</Id><Nm>本店</Nm></BrnchId></Svcr></Acct>" +
            "<Ntry><Amt Ccy=\"JPY\">15000</Amt><CdtDbtInd>CRDT</CdtDbtInd><BookgDt><Dt>2024-04-01</Dt></BookgDt>" +
            "<BkTxCd><Prtry><Cd>11</Cd></Prtry></BkTxCd><AddtlNtryInf>フリコミ:X</AddtlNtryInf>" +
            "<NtryDtls><TxDtls><RltdPties><Dbtr><Nm>カ)トリヒキサキ</Nm></Dbtr></RltdPties><RltdRmtInf><RmtId>/ZEDI/</RmtId></RltdRmtInf>" +
            "<RmtInf><Ustrd>/ZEDI/</Ustrd><Ustrd>PayerID:1234567890123</Ustrd></RmtInf></TxDtls></NtryDtls></Ntry>" +
            "</Rpt></BkToCstmrAcctRpt></Document>";

        /// <summary>AB50 reads a ZEDI statement: account, entry and the payer id in the remittance information.</summary>
        [Fact]
        public void AB50ZediStatementGivesTheEntryAndThePayerId()
        {
            BECamt052 statement = new Camt052Reader().Retrieve(ZediStatement);

            var rpt = Assert.Single(statement.BkToCstmrAcctRpt.Rpt);
            Assert.Equal("1234567", rpt.Acct.Id.Othr.Id);
            Assert.Equal("0001", rpt.Acct.Svcr.FinInstnId.ClrSysMmbId.MmbId);
            var entry = Assert.Single(rpt.Ntry);
            Assert.Equal(15000m, entry.Amt);
            Assert.Equal("CRDT", entry.CdtDbtInd);
            Assert.Equal(new DateTime(2024, 4, 1), entry.BookgDt.Dt);
            var transaction = Assert.Single(entry.NtryDtls_Rcdt[0].TxDtls);
            Assert.Equal("カ)トリヒキサキ", transaction.RltdPties.Dbtr.Nm);

            // The EDI key in the fixed EDI field is not taken as EDI information; the payer id comes from the ZEDI data.
            Assert.True(BEFinancialEdiInformation.IsEdiKeyInformation(transaction.RltdRmtInf.RmtId));
            BEFinancialEdiInformation edi = BEFinancialEdiInformation.Parse(transaction.RmtInf.Ustrd);
            Assert.Equal("1234567890123", edi.ZediModelList.Single().EDIInf.PayerID);
            Assert.Equal(transaction.RmtInf.Ustrd, edi.ToStringList());
            Assert.Null(BEFinancialEdiInformation.Parse(new List<string> { "ABC" }));

            Assert.Throws<TormetoFinancialEdiException>(() => new Camt052Reader().Retrieve("<Document><Rpt>"));
        }

        private static string WriteText(TextFileSeparator separator, IList<object> records)
        {
            string path = Path.Combine(Path.GetTempPath(), "p004b_" + Guid.NewGuid().ToString("N") + ".txt");
            var creator = new TextFileCreator
            {
                Document = new OutputDocument(),
                DocumentHeader = new OutputDocumentHeader { FilePath = path, TextFileSeparator = separator },
            };
            creator.TextFormat.Items.Add(new TextItem("Code", 4));
            creator.TextFormat.Items.Add(new TextItem("Name", "名称", 6, TextItemType.String));
            creator.TextFormat.Items.Add(new TextItem("Money", 6, TextItemType.Number));
            try
            {
                Assert.True(creator.PrepareDocument(null, null));
                creator.Document.AddRecords(records);
                creator.ExecuteCurrentDocument();
                BusinessEntityResult<BEOutput> result = creator.FinalizeDocument();
                Assert.True(result.Status != BusinessStatus.Error, result.ErrorMessage);
                Assert.True(result.Target.ExistData);
                return File.ReadAllText(path, Encoding.GetEncoding(932));
            }
            finally
            {
                creator.Close();
                File.Delete(path);
            }
        }

        /// <summary>AF70's text files: fixed length pads text by display width and numbers with zeros; CSV quotes only text.</summary>
        [Fact]
        public void AF70TextFileIsFixedLengthOrCsv()
        {
            var records = new List<object> { new { Code = "AB", Name = "現金", Money = 120m }, new { Code = "C", Name = "預金口座", Money = -5m } };

            Assert.Equal("AB  現金  000120\r\nC   預金口-00005\r\n", WriteText(TextFileSeparator.Fixed, records));
            Assert.Equal("\"AB\",\"現金\",120\r\n\"C\",\"預金口座\",-5\r\n", WriteText(TextFileSeparator.Csv, records));
        }

        /// <summary>AF70's salary journal template: saving replaces every row, and reading with the lock hands back the lock record.</summary>
        [Fact]
        public void AF70SalaryJournalTemplateIsReplacedAndReadUnderLock()
        {
            string callerId = Part006Tests.LogOn() + ";ProgramId=AF70";
            string name = "b004b" + Guid.NewGuid().ToString("N").Substring(0, 10);
            BusinessEntityResult<BECommonDataArea> created = Part006Tests.Call(callerId, () => new BCCommonDataArea().Create(new BECommonDataAreaSetup
            {
                DataArea = new BECommonDataArea { Name = name, CompanyName = "給与004b" },
                TableCatalogFile = "DataArea.catalog",
                ComputerName = Environment.MachineName,
            }));
            Assert.True(created.Status != BusinessStatus.Error, created.ErrorCode + " " + created.ErrorMessage);
            try
            {
                Part006Tests.Call(callerId, () => new BCCommonDataArea().CompleteCreation(name));
                Part006Tests.Call(callerId, () => new BCCommonSession().LogOnDataArea(name));

                Part006Tests.Call(callerId, () => new BCJournalPay().Modify(new List<BEJournalPay>
                {
                    new BEJournalPay { LineNumber = 1, DrKmkId = 10, CrKmkId = 20 },
                    new BEJournalPay { LineNumber = 2, DrKmkId = 11, CrKmkId = 21 },
                }));
                BusinessEntityResult<List<BEJournalPay>> saved = Part006Tests.Call(callerId, () => new BCJournalPay().Modify(new List<BEJournalPay>
                {
                    new BEJournalPay { LineNumber = 1, DrKmkId = 30, CrKmkId = 40 },
                }));
                Assert.True(saved.Status != BusinessStatus.Error, saved.ErrorMessage);

                BusinessEntityWithLockResult<List<BEJournalPay>> read = Part006Tests.Call(callerId, () => new BCJournalPay().Get(true));
                Assert.True(read.Status != BusinessStatus.Error, read.ErrorMessage);
                BEJournalPay row = Assert.Single(read.Target);
                Assert.Equal(30, row.DrKmkId);
                Assert.Equal(40, row.CrKmkId);
                Assert.NotNull(read.ExclusiveRecord);
                Assert.Equal(BCJournalPay.LockName, read.ExclusiveRecord.Name);
            }
            finally
            {
                Part006Tests.Call(callerId, () => new BCCommonDataArea().Erase(name));
                Part006Tests.Call(callerId, () => new BCCommonSession().LogOffSystem());
            }
        }
    }
}
