/*
 * Tests AB50 (bank data receiving) and its notice, AF70 (salary journal text output and template),
 * AF80 (salary data receiving) and A1D1 (reserved-slip notice). The coverage runs from parsing and
 * component calls up to driving the launched forms. Form tests run inside InCompany, which creates
 * a data area and seeds it with SQL built by InsertRow and run by ExecuteSql. InCompany then
 * starts a LauncherHost on that area, runs the test and erases the area. While a command blocks on
 * a modal dialog, a WinForms timer polls Application.OpenForms every 100 ms and fills in or closes
 * that dialog. Private fields are reached by reflection, and AllControls walks control trees for
 * lookups.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;
using TORMETO.BaseFramework.Menu;
using TORMETO.EBTool;
using TORMETO.OutputTools;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Part 004: the pieces of AB50 (bank data receiving), AF70 (salary journal text files) that are in the build.
    /// </summary>
    public class Part004bTests
    {
        /// <summary>
        /// One camt.052 report with one account and one credit entry of 15000 JPY booked
        /// 2024-04-01. The entry carries the EDI key in RltdRmtInf and the ZEDI lines in RmtInf.
        /// Both the parser test and the folder test read it.
        /// </summary>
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
            // The entry's transaction details are read from the first NtryDtls_Rcdt element.
            var transaction = Assert.Single(entry.NtryDtls_Rcdt[0].TxDtls);
            Assert.Equal("カ)トリヒキサキ", transaction.RltdPties.Dbtr.Nm);

            // The EDI key in the fixed EDI field is not taken as EDI information; the payer id comes from the ZEDI data.
            Assert.True(BEFinancialEdiInformation.IsEdiKeyInformation(transaction.RltdRmtInf.RmtId));
            // Parse takes the unstructured remittance lines, and the assertion below checks that
            // ToStringList hands back the same lines.
            BEFinancialEdiInformation edi = BEFinancialEdiInformation.Parse(transaction.RmtInf.Ustrd);
            Assert.Equal("1234567890123", edi.ZediModelList.Single().EDIInf.PayerID);
            Assert.Equal(transaction.RmtInf.Ustrd, edi.ToStringList());
            // Text that is not EDI information parses to null rather than throwing.
            Assert.Null(BEFinancialEdiInformation.Parse(new List<string> { "ABC" }));

            // Malformed XML is reported as TormetoFinancialEdiException.
            Assert.Throws<TormetoFinancialEdiException>(() => new Camt052Reader().Retrieve("<Document><Rpt>"));
        }

        /// <summary>
        /// AB50's receive chain: the notice check (AccAppManager, AB51) counts a ZEDI file in the EBNext2DX folder only once
        /// its end-of-file marker is there, and AB50 reads the file into EB data (payer id, summary without the dummy part).
        /// </summary>
        [Fact]
        public void AB50ReadsAZediFileThatTheNoticeFindsInTheEBNextFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "p004b_eb_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // The previous value is kept so the finally block can put it back; if it was unset,
            // setting null removes the variable again.
            string saved = Environment.GetEnvironmentVariable(EBNextRegistry.ReceivePathVariable);
            Environment.SetEnvironmentVariable(EBNextRegistry.ReceivePathVariable, folder);
            try
            {
                string file = Path.Combine(folder, "ZediBkst_20240401093000.xml");
                File.WriteAllText(file, ZediStatement);
                // With only the .xml present the notice check finds nothing; the .eof with the
                // same base name is what makes the file count.
                Assert.False(TORMETO.Acc.Client.Journal.AB50.ReceiveAnnounceTool.ValidateEBDataFile());
                File.WriteAllText(Path.Combine(folder, "ZediBkst_20240401093000.eof"), string.Empty);
                Assert.True(TORMETO.Acc.Client.Journal.AB50.ReceiveAnnounceTool.ValidateEBDataFile());

                // Receive is built directly with an empty ClientProcessInfo, without opening the
                // AB50 form.
                var receive = new TORMETO.Acc.Client.Journal.AB50.Receive(new ClientProcessInfo());
                Assert.True(receive.ReadEBData(null, new TORMETO.Acc.Client.Journal.AB50.EBDataReadCondition
                {
                    ReadTargetType = TORMETO.Acc.Client.Journal.AB50.ReadTargetType.FilePath,
                    FormatType = TORMETO.Acc.Client.Journal.AB50.EBDataFormatType.ZEDI,
                    Path = file,
                }, false));
                // Exactly one dictionary entry holding exactly one EBData item is expected for the
                // single entry in the file.
                TORMETO.Acc.Client.Journal.AB50.EBData data = receive.EBDataListDictionary.Values.Single().Single();
                Assert.Equal("1234567", data.AccountNumber);
                Assert.Equal("テスト銀行004b", data.BankName);
                Assert.Equal(15000m, data.Money);
                Assert.Equal(TORMETO.Acc.Client.Journal.AB50.InputOutputType.Input, data.InputOutputType);
                // The additional entry info "フリコミ:X" yields the summary "フリコミ"; the part after the
                // colon is dropped.
                Assert.Equal("フリコミ", data.Summary);
                Assert.Equal("カ)トリヒキサキ", data.SenderName);
                Assert.Equal("1234567890123", data.PayerMyNumber);
                // The payer id comes from the ZEDI lines, and the EDI key line does not become EDI
                // information, so EDIInformation stays null.
                Assert.Null(data.EDIInformation);
            }
            finally
            {
                Environment.SetEnvironmentVariable(EBNextRegistry.ReceivePathVariable, saved);
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// Writes the records through a TextFileCreator with three items: Code (width 4), Name
        /// (caption 名称, width 6, text) and Money (width 6, number). It returns the file read back
        /// as code page 932 and always deletes the file.
        /// </summary>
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
                // The steps run in order: prepare, add records, execute, finalize.
                // FinalizeDocument's result must not be an error and must report that data was
                // written.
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
                // Close and Delete run even when an assertion above fails, so no temp file is left
                // behind.
                creator.Close();
                File.Delete(path);
            }
        }

        /// <summary>AF70's text files: fixed length pads text by display width and numbers with zeros; CSV quotes only text.</summary>
        [Fact]
        public void AF70TextFileIsFixedLengthOrCsv()
        {
            var records = new List<object> { new { Code = "AB", Name = "現金", Money = 120m }, new { Code = "C", Name = "預金口座", Money = -5m } };

            // Widths count display width. "現金" takes 4 and gets 2 pad spaces, "預金口座" would take 8
            // and is cut to "預金口", 120 becomes "000120" and -5 becomes "-00005".
            Assert.Equal("AB  現金  000120\r\nC   預金口-00005\r\n", WriteText(TextFileSeparator.Fixed, records));
            // In CSV only the text items are quoted; the amounts 120 and -5 are written bare.
            Assert.Equal("\"AB\",\"現金\",120\r\n\"C\",\"預金口座\",-5\r\n", WriteText(TextFileSeparator.Csv, records));
        }

        /// <summary>AF70's salary journal template: saving replaces every row, and reading with the lock hands back the lock record.</summary>
        [Fact]
        public void AF70SalaryJournalTemplateIsReplacedAndReadUnderLock()
        {
            // The program id AF70 is part of the caller id, so the template lock is taken for that
            // program.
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

                // Two rows are saved first and then a single row, so reading back exactly one row
                // shows that Modify replaces the whole template rather than merging.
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

                // Reading with true takes the lock; the result carries the lock record named
                // BCJournalPay.LockName.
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

        /// <summary>
        /// A row for a data-area table with every column given (0, empty text or now, as the DA readers read
        /// every column), the listed columns set; the columns come from the table's script in config/Acc20/Scripts.
        /// </summary>
        internal static string InsertRow(string table, IDictionary<string, object> values)
        {
            // The table's column list comes from the first <table> element of
            // config/Acc20/Scripts/<table>.dbcommand under the test's base directory, in script
            // order.
            var script = System.Xml.Linq.XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config", "Acc20", "Scripts", table + ".dbcommand"));
            var names = new List<string>();
            var texts = new List<string>();
            foreach (var column in script.Descendants("table").First().Elements("column"))
            {
                string name = (string)column.Attribute("name");
                string type = (string)column.Attribute("datatype");
                object value;
                // Column names are lower-cased and double-quoted to match the lower-case
                // identifiers in the database.
                names.Add("\"" + name.ToLowerInvariant() + "\"");
                if (values.TryGetValue(name, out value))
                {
                    // Given string values are put in single quotes as they are; other values are
                    // written with Convert.ToString.
                    texts.Add(value is string ? "'" + value + "'" : Convert.ToString(value));
                }
                else
                {
                    // Defaults fill every missing column: '' for String types, now() for DateTime,
                    // 16 zero bytes for Binary and 0 otherwise. For example, with columns Id
                    // (Int32) and Name (String) and only Id = 1 given, this yields VALUES (1,'').
                    texts.Add(type.StartsWith("String") ? "''" : type == "DateTime" ? "now()" : type == "Binary" ? "decode(repeat('00', 16), 'hex')" : "0");
                }
            }
            // Each statement ends in a semicolon so several rows can be concatenated and sent as
            // one batch.
            return "INSERT INTO \"" + table.ToLowerInvariant() + "\" (" + string.Join(",", names) + ") VALUES (" + string.Join(",", texts) + ");";
        }

        private static void ExecuteSql(string schema, string sql)
        {
            // Each call opens its own connection, independent of the business components'
            // connections.
            using (var connection = new Npgsql.NpgsqlConnection("Host=localhost;Username=tormeto;Password=tormeto;Database=tormeto"))
            {
                connection.Open();
                // search_path is set in the same command text as the SQL, so unqualified table
                // names resolve to the schema named after the data area.
                using (var command = new Npgsql.NpgsqlCommand("SET search_path TO \"" + schema + "\"; " + sql, connection))
                {
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Creates a company and logs on to it, fills it (the company row, the user's accounting
        /// row, <paramref name="seed"/>), starts the launcher on that company and runs the test, then erases it all.
        /// </summary>
        internal static void InCompany(string companyName, Func<int, string> seed, Action<LauncherHost, string> test)
        {
            string callerId = Part006Tests.LogOn();
            string name = "n004b" + Guid.NewGuid().ToString("N").Substring(0, 10);
            BusinessEntityResult<BECommonDataArea> created = Part006Tests.Call(callerId, () => new BCCommonDataArea().Create(new BECommonDataAreaSetup
            {
                DataArea = new BECommonDataArea { Name = name, CompanyName = companyName },
                TableCatalogFile = "DataArea.catalog",
                ComputerName = Environment.MachineName,
            }));
            Assert.True(created.Status != BusinessStatus.Error, created.ErrorCode + " " + created.ErrorMessage);
            try
            {
                Part006Tests.Call(callerId, () => new BCCommonDataArea().CompleteCreation(name));
                BICommonLogOnDataAreaResult logOn = Part006Tests.Call(callerId, () => new BCCommonSession().LogOnDataArea(name));
                // Today as a yyyymmdd integer, e.g. 20250617. Then 20250617 / 10000 * 10000 + 101
                // gives 20250101 and + 1231 gives 20251231, so the company's term is the current
                // calendar year.
                int today = (int)IntDate.Today;
                // The company row, the user's accounting row (ReserveAnnounce 3), the 管理 row and
                // the seed's SQL all go to the database as one batch; the seed gets the area user
                // id returned by the log-on.
                ExecuteSql(name,
                    InsertRow("Comp", new Dictionary<string, object> { { "Id", 1 }, { "Code", "004" }, { "Name", companyName }, { "StartDate", today / 10000 * 10000 + 101 }, { "EndDate", today / 10000 * 10000 + 1231 }, { "Number", 2 } })
                    + InsertRow("AccAreaUser", new Dictionary<string, object> { { "Id", logOn.AreaUser.Id }, { "MgrId", 1 }, { "ReserveAnnounce", 3 } })
                    + InsertRow("Mgr", new Dictionary<string, object> { { "Id", 1 }, { "Code", "001" }, { "Name", "本部004b" } })
                    + seed(logOn.AreaUser.Id));

                // The host is disposed before the finally block erases the area.
                using (var host = new LauncherHost(new ApplicationManager()))
                {
                    string error;
                    Assert.True(host.Manager.Startup(out error), error);
                    // The launcher logs on to the company as the user chooses it from its list.
                    host.Manager.CallerId = callerId;
                    // The created area is added to the launcher's list so that SelectDataArea can
                    // find it by name.
                    host.Manager.AvailableDataAreas.Add(created.Target);
                    Assert.True(host.SelectDataArea(name));
                    test(host, callerId);
                }
            }
            finally
            {
                Part006Tests.Call(callerId, () => new BCCommonDataArea().Erase(name));
                Part006Tests.Call(callerId, () => new BCCommonSession().LogOffSystem());
            }
        }

        /// <summary>
        /// A1D1 (reserved-slip notice) opens from the launcher with the reserved slips that fall due within the
        /// user's notice days.
        /// </summary>
        [Fact]
        public void A1D1NoticeListsTheReservedSlipsDueSoon()
        {
            // The monthly reserve falls due today and the one-time reserve 10 days ahead. With the
            // user's ReserveAnnounce of 3 set by InCompany, only the first should be listed. The
            // reserveuser insert links both reserves to the user by column position.
            int today = (int)IntDate.Today;
            InCompany("予約004b", areaUserId =>
                InsertRow("Reserve", new Dictionary<string, object> { { "Id", 1 }, { "Code", "0001" }, { "Name", "家賃004b" }, { "MgrId", 1 }, { "Type", (int)ReserveJournalType.Monthly }, { "ScheduledDate", today } })
                + InsertRow("Reserve", new Dictionary<string, object> { { "Id", 2 }, { "Code", "0002" }, { "Name", "賞与004b" }, { "MgrId", 1 }, { "Type", (int)ReserveJournalType.Once }, { "ScheduledDate", (int)IntDate.Today.AddDays(10) } })
                + "INSERT INTO reserveuser VALUES (1, " + areaUserId + "), (2, " + areaUserId + ");",
                (host, callerId) =>
                {
                    var notice = Part008Tests.Launch<TORMETO.Acc.Client.Journal.A1D1.MainForm>(host, "A1D1", callerId + ";ProgramId=A1D1");
                    // The notice is expected to hold exactly one ListView, found anywhere in its
                    // control tree.
                    ListView list = AllControls(notice).OfType<ListView>().Single();
                    ListViewItem item = Assert.Single(list.Items.Cast<ListViewItem>());
                    Assert.Contains(item.SubItems.Cast<ListViewItem.ListViewSubItem>(), sub => sub.Text.Contains("家賃004b"));
                    notice.Close();
                });
        }

        /// <summary>
        /// AF80 (salary data receiving) opens from the launcher and loads the company and the log-on user; the folder of
        /// the last receiving comes back from the user's profile.
        /// </summary>
        [Fact]
        public void AF80OpensWithTheCompanyAndTheUserLoaded()
        {
            InCompany("給与受入004b", areaUserId => string.Empty, (host, callerId) =>
            {
                var form = Part008Tests.Launch<TORMETO.Acc.Client.Journal.AF80.MainForm>(host, "AF80", callerId + ";ProgramId=AF80");
                Assert.False(form.IsDisposed);
                // The company name shown by the controller is the one InCompany wrote into the
                // Comp row.
                Assert.Equal("給与受入004b", form.Controller.XComp.Comp.Name);
                Assert.Equal(Part006Tests.AdminId, form.Controller.LogOnUser.UserId);

                // Receiving from a folder without salary data files registers nothing and says so.
                string folder = Path.Combine(Path.GetTempPath(), "p004b_pay_" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(folder);
                try
                {
                    // PathSet is a private field, so reflection is used to point the receive
                    // folder at an empty directory.
                    var pathSet = (TORMETO.Controls.TormetoPathSet)typeof(TORMETO.Acc.Client.Journal.AF80.MainForm)
                        .GetField("PathSet", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
                    pathSet.PathText = folder;
                    // AnswerDialogs runs the command and returns the texts of the dialogs it
                    // answered; one of them must say there is no target data.
                    List<string> dialogs = Part001Tests.AnswerDialogs(() => form.Controller.OnExecute());
                    Assert.Contains(dialogs, text => text.Contains("対象データがありません"));
                }
                finally
                {
                    Directory.Delete(folder, true);
                }
                form.Close();
            });
        }

        /// <summary>
        /// AF80 offers a salary data pair with the .pyh/.pyd extensions that its folder search takes: the user picks from
        /// the selection dialog, and closing it is no failure.
        /// </summary>
        [Fact]
        public void AF80OffersAPyhHeaderWithItsPydDetails()
        {
            InCompany("給与受入pyh", areaUserId => string.Empty, (host, callerId) =>
            {
                var form = Part008Tests.Launch<TORMETO.Acc.Client.Journal.AF80.MainForm>(host, "AF80", callerId + ";ProgramId=AF80");
                string folder = Path.Combine(Path.GetTempPath(), "p004b_pyh_" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(folder);
                try
                {
                    File.WriteAllText(Path.Combine(folder, "KYUYO.pyh"), "0001\tPAY\t\t20250425\t\t1\t\t1\r\n");
                    // A header file with an empty details file of the same base name is enough for
                    // the folder search to offer the pair.
                    File.WriteAllText(Path.Combine(folder, "KYUYO.pyd"), string.Empty);
                    var pathSet = (TORMETO.Controls.TormetoPathSet)typeof(TORMETO.Acc.Client.Journal.AF80.MainForm)
                        .GetField("PathSet", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
                    pathSet.PathText = folder;
                    // The private ToolItemRun item is clicked as the user would click it, rather
                    // than calling the controller.
                    var run = (ToolStripItem)typeof(TORMETO.Acc.Client.Journal.AF80.MainForm)
                        .GetField("ToolItemRun", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
                    List<string> dialogs = Part001Tests.AnswerDialogs(run.PerformClick);
                    // The selection dialog must be the only dialog, and closing it must show no
                    // error.
                    Assert.Equal(new[] { "給与データの選択: " }, dialogs);
                }
                finally
                {
                    Directory.Delete(folder, true);
                }
                form.Close();
            });
        }

        /// <summary>
        /// AB50 (bank data receiving) opens from the launcher and loads the company's bank accounts (it refuses to start without one).
        /// </summary>
        [Fact]
        public void AB50OpensWithTheBankAccountsLoaded()
        {
            InCompany("入出金受入004b", areaUserId => InsertRow("BankAccount", new Dictionary<string, object> { { "Id", 1 }, { "Code", "001" }, { "Name", "当座004b" }, { "AccountNumber", "1234567" } }), (host, callerId) =>
            {
                // The launcher syncs the local master cache when the data area is ready; the row was put in behind it.
                TORMETO.Acc.ClientProxy.CPXBankAccountFactory.Create().SyncCache(callerId);
                TORMETO.Acc.Client.Journal.AB50.MainForm form = null;
                // Without "read at start-up" the program asks for the read settings when it is shown; the user cancels it.
                Assert.All(Part001Tests.AnswerDialogs(() => form = Part008Tests.Launch<TORMETO.Acc.Client.Journal.AB50.MainForm>(host, "AB50", callerId + ";ProgramId=AB50")),
                    caption => Assert.StartsWith("読込先の設定", caption));
                Assert.False(form.IsDisposed);
                // The controller, its non-public MasterManager and the public BankAccountList are
                // reached by reflection; the single seeded account must be there.
                object controller = typeof(TORMETO.Acc.Client.Journal.AB50.MainForm)
                    .GetField("m_Controller", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
                object masters = controller.GetType()
                    .GetProperty("MasterManager", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(controller);
                var accounts = (IList<BEXBankAccount>)masters.GetType().GetProperty("BankAccountList").GetValue(masters);
                Assert.Equal("当座004b", accounts.Single().BankAccount.Name);
                form.Close();
            });
        }

        /// <summary>
        /// AB50 receives a 全銀協 file of two transactions through its read-setting dialog's OK; the lines are listed, the user
        /// makes their journal settings (a double-click on the first row, a click on the second and 仕訳設定追加; the
        /// dialog starts with the row's summary and the user's 会計区分, 701 is typed and 登録 pressed), a click on each row's 転送 box
        /// ticks it and 転送 hands them to A210, whose 登録 registers both slips.
        /// </summary>
        [Fact]
        public void AB50ReceivesAZenginFileAndRegistersBothLinesAsSlips()
        {
            int year = (int)IntDate.Today / 10000;
            // For year 2025 this gives (2025 - 2018) formatted as "07" plus "01", so "0701", which
            // is substituted for {0} in each record.
            string month = (year - 2018).ToString("00") + "01";
            string file = Path.Combine(Path.GetTempPath(), "p004b_zengin_" + Guid.NewGuid().ToString("N") + ".txt");
            string[] records =
            {
                "1030{0}14{0}01{0}100001TESUTO GINKO   001HONTEN            10001234567SHIYO SHOJI" + new string(' ', 29) + "0100000000100000",
                "200000001{0}03{0}031110000000500000000000000000000000000000" + new string(' ', 20) + "KABU AAA SHOJI" + new string(' ', 64) + "FURIKOMI",
                "200000002{0}08{0}082140000000123450000000000000000000000000" + new string(' ', 98) + "DENKIDAI",
                "800000100000000500000000010000000012345", "9",
            };
            // Each formatted record is right-padded to 200 characters and ends with CRLF, written
            // as ASCII, which matches the 改行あり choice made in the dialog.
            File.WriteAllText(file, string.Concat(records.Select(record => string.Format(record, month).PadRight(200) + "\r\n")), Encoding.ASCII);
            // Kmk 10 (当座004b) is tied to bank account 1 through BankAccountConnectionKmk, and Kmk
            // 11 (code 701) carries the 資金使用可 flag. The 12 month ranges cover the current year.
            // InitMgrId = 1 gives the user the 会計区分 that the slips carry.
            string seed = InsertRow("KmkAttribute", new Dictionary<string, object> { { "Id", 1 }, { "LinkNumber", 100100 }, { "Name", "現金" }, { "DrCrMode", 1 } })
                + InsertRow("KmkAttribute", new Dictionary<string, object> { { "Id", 2 }, { "LinkNumber", 700100 }, { "Name", "消耗品費" }, { "DrCrMode", 1 }, { "ExpansionParameter", (int)KmkExpansionFlags.資金使用可 } })
                + InsertRow("Kmk", new Dictionary<string, object> { { "Id", 10 }, { "KmkAttributeLinkNumber", 100100 }, { "Code", "101" }, { "ExtendedCode", "101" }, { "Name", "当座004b" }, { "DrCrMode", 1 }, { "DrTaxClassId", 1 }, { "CrTaxClassId", 1 } })
                + InsertRow("Kmk", new Dictionary<string, object> { { "Id", 11 }, { "KmkAttributeLinkNumber", 700100 }, { "Code", "701" }, { "ExtendedCode", "701" }, { "Name", "消耗品費004b" }, { "DrCrMode", 1 }, { "DrTaxClassId", 1 }, { "CrTaxClassId", 1 } })
                + InsertRow("TaxClass", new Dictionary<string, object> { { "Id", 1 }, { "Code", "0" }, { "Name", "対象外" }, { "PriorId", 1 }, { "DisplayMode", 1 } })
                + InsertRow("Bank", new Dictionary<string, object> { { "Id", 1 }, { "Code", "0001" }, { "Name", "テスト銀行" } })
                + InsertRow("BankBranch", new Dictionary<string, object> { { "Id", 1 }, { "BankId", 1 }, { "Code", "001" }, { "Name", "本店" } })
                + InsertRow("BankAccount", new Dictionary<string, object> { { "Id", 1 }, { "Code", "001" }, { "Name", "当座004b" }, { "BankId", 1 }, { "BankBranchId", 1 }, { "AccountKind", 1 }, { "AccountNumber", "1234567" } })
                + InsertRow("BankAccountConnectionKmk", new Dictionary<string, object> { { "Id", 1 }, { "BankAccountId", 1 }, { "BankAccountKmkId", 10 } })
                + "UPDATE AccAreaUser SET InitMgrId = 1;"
                + string.Concat(Enumerable.Range(1, 12).Select(m => InsertRow("MonthRange", new Dictionary<string, object> { { "Id", m }, { "Month", m }, { "FromDate", year * 10000 + m * 100 + 1 },
                    { "ToDate", (int)new IntDate(new DateTime(year, m, 1).AddMonths(1).AddDays(-1)) }, { "State", 1 }, { "OrderNumber", m } })));
            // Reads a private instance field by name from the object's runtime type.
            Func<object, string, object> field = (target, name) => target.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(target);
            try
            {
                InCompany("全銀協受入004b", areaUserId => seed, (host, callerId) =>
                {
                    TORMETO.Acc.ClientProxy.CPXBankAccountFactory.Create().SyncCache(callerId);
                    // The admin is set as the launcher's log-on user through reflection on
                    // ApplicationManager.
                    typeof(ApplicationManager).GetProperty("LogOnUser").SetValue(host.Manager, new BECommonSystemUser { UserId = Part006Tests.AdminId });
                    TORMETO.Acc.Client.Journal.AB50.MainForm form = null;
                    TORMETO.Controls.TormetoView view = null;
                    Action<string, int, string> mouse = null;
                    var unexpected = new List<string>();
                    var summaries = new List<string>();
                    // The Tick handler keeps running while Launch and the settings command block
                    // in modal loops. It handles three cases: the journal-setting dialog, the
                    // read-settings dialog and any other dialog.
                    using (var timer = new Timer { Interval = 100 })
                    {
                        // The user chooses ファイルを指定して実行する, 全銀協, 改行あり and the file in 読込先の設定, then OK.
                        timer.Tick += (sender, e) =>
                        {
                            foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList())
                            {
                                List<Control> controls = AllControls(dialog).ToList();
                                // Stopping the timer keeps Tick from re-entering while 登録 and 閉じる
                                // open their own modal questions; it is started again afterwards.
                                if (dialog.Text == "入出金仕訳の設定")
                                {
                                    ((Timer)sender).Stop();
                                    // 入出金仕訳の設定: the row's summary is there; 701 typed into 勘定科目, 登録 (its question answered はい), 閉じる.
                                    summaries.Add(((Control)field(dialog, "LabeledTextBoxRem")).Text);
                                    TextBox code = controls.OfType<TORMETO.Acc.UIParts.CodeSet.AccCodeSet>().Single(c => c.CodeSetType == TORMETO.Acc.UIParts.CodeSet.CodeSetTypeEnum.Kmk).CodeTextBox;
                                    code.Focus();
                                    code.Text = "701";
                                    // ProcessDialogKey with Tab leaves the code box the way a Tab
                                    // key would, so the dialog takes up the typed account code.
                                    typeof(Control).GetMethod("ProcessDialogKey", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(code, new object[] { Keys.Tab });
                                    var dialogCommands = (TORMETO.Controls.TormetoCommandManager)field(dialog, "CommandManager");
                                    Part004AllocTests.AnswerYes(() => dialogCommands.Execute((TORMETO.Controls.TormetoCommandItem)field(dialog, "CommandItemRegist")));
                                    Part004AllocTests.Answer("No", () => dialogCommands.Execute((TORMETO.Controls.TormetoCommandItem)field(dialog, "CommandItemClose")));
                                    ((Timer)sender).Start();
                                    continue;
                                }
                                if (!dialog.Text.StartsWith("読込先の設定"))
                                {
                                    // Any other dialog is recorded with its message text, or
                                    // nothing if it has no msgbox_text field, and closed. This way
                                    // the test fails at Assert.Empty instead of hanging.
                                    unexpected.Add(dialog.Text + ": " + dialog.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(dialog));
                                    dialog.Close();
                                    continue;
                                }
                                controls.OfType<RadioButton>().Single(r => r.Text.StartsWith("ファイルを指定して実行する")).PerformClick();
                                foreach (string choice in new[] { "全銀協", "改行あり" })
                                {
                                    // Each combo box is found by holding the wanted choice among
                                    // its items.
                                    ComboBox box = controls.OfType<ComboBox>().Single(c => c.Items.Cast<object>().Any(item => item.ToString() == choice));
                                    box.SelectedItem = box.Items.Cast<object>().Single(item => item.ToString() == choice);
                                }
                                AllControls(controls.OfType<TORMETO.Controls.TormetoPathSet>().Single()).OfType<TextBox>().Single().Text = file;
                                controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                            }
                        };
                        timer.Start();
                        // Launch returns only after the read-settings dialog has been answered by
                        // the timer and the file has been read.
                        form = Part008Tests.Launch<TORMETO.Acc.Client.Journal.AB50.MainForm>(host, "AB50", callerId + ";ProgramId=AB50");
                        // The journal settings: a double-click on the first row; a click on the second, then 仕訳設定追加.
                        view = (TORMETO.Controls.TormetoView)field(form, "ViewMain");
                        // Calls a protected mouse handler of the view by name, with a left click
                        // at the centre of the named cell.
                        mouse = (name, row, cellName) =>
                        {
                            System.Drawing.Rectangle cell = view.GetCellRectangle(row, cellName);
                            typeof(Control).GetMethod(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(view,
                                new object[] { new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0) });
                        };
                        // The mouse-down before each click selects the row. The double-click opens
                        // the settings dialog for row 0, and the click plus 仕訳設定追加 opens it for
                        // row 1.
                        mouse("OnMouseDown", 0, "CellDate");
                        mouse("OnMouseDoubleClick", 0, "CellDate");
                        mouse("OnMouseDown", 1, "CellDate");
                        mouse("OnMouseClick", 1, "CellDate");
                        ((TORMETO.Controls.TormetoCommandManager)field(form, "CommandManager")).Execute((TORMETO.Controls.TormetoCommandItem)field(form, "CommandItemEBJournalSettingAdd"));
                    }
                    Assert.Empty(unexpected);
                    Assert.False(form.IsDisposed);
                    // One summary is captured per dialog, in row order: the summary of each Zengin
                    // line.
                    Assert.Equal(new[] { "FURIKOMI", "DENKIDAI" }, summaries);
                    // Both lines are listed with the account, their dates and amounts (入金 and 出金) and the settings' account.
                    Assert.Equal(new[] { "当座004b " + year + "0103  50,000 消耗品費004b", "当座004b " + year + "0108 12,345  消耗品費004b" }, Enumerable.Range(0, 2).Select(row => string.Join(" ",
                        new[] { "CellBankAccountName", "CellDate", "CellContribute", "CellReceive", "CellKmk" }.Select(cell => view.GetFormatCellString(row, cell)))));

                    // A click on each row's 転送 box ticks it, then 転送 (F11) opens A210 with the two slips, and 登録 (F12) registers each.
                    for (int row = 0; row < 2; row++)
                    {
                        mouse("OnMouseDown", row, "CellTransferTarget");
                        mouse("OnMouseClick", row, "CellTransferTarget");
                    }
                    // Both transfer boxes must read true before 転送 is run.
                    Assert.Equal(new object[] { true, true }, Enumerable.Range(0, 2).Select(row => view.GetCellValue(row, "CellTransferTarget")));
                    var commands = (TORMETO.Controls.TormetoCommandManager)field(form, "CommandManager");
                    // 転送 opens A210 with both slips; the save command runs once per slip, and
                    // every question is answered yes.
                    List<string> dialogs = Part004AllocTests.AnswerYes(() => commands.Execute((TORMETO.Controls.TormetoCommandItem)field(form, "CommandItemTransfer")));
                    var a210 = Application.OpenForms.OfType<TORMETO.Acc.Client.Journal.A210.MainForm>().Single();
                    for (int slip = 0; slip < 2; slip++)
                    {
                        dialogs.AddRange(Part004AllocTests.AnswerYes(() => ((TORMETO.Controls.TormetoCommandManager)field(a210, "CommandManager"))
                            .Execute((TORMETO.Controls.TormetoCommandItem)field(a210, "CommandItemSave"))));
                    }
                    var lines = new List<string>();
                    using (var connection = new Npgsql.NpgsqlConnection("Host=localhost;Username=tormeto;Password=tormeto;Database=tormeto"))
                    {
                        connection.Open();
                        string area = "\"" + ((IClientCallReceiver)host).LogOnDataArea + "\"";
                        // Header and detail rows are joined in the logged-on area's schema and
                        // sorted by date and then debit/credit mode, so each slip's debit line
                        // comes first.
                        using (var command = new Npgsql.NpgsqlCommand("SELECT h.date, h.mgrid, d.kmkid, d.money, d.drcrmode FROM " + area + ".journalheader h JOIN " + area
                            + ".journaldata d ON d.headerid = h.id ORDER BY h.date, d.drcrmode", connection))
                        using (var reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // Each line reads as day-of-year part, 管理 id, account, amount and
                                // mode; a date of 20250103 gives 103.
                                lines.Add(reader.GetInt32(0) % 10000 + " " + reader.GetInt32(1) + " " + reader.GetInt32(2) + " " + reader.GetDecimal(3).ToString("0") + " " + reader.GetInt16(4));
                            }
                        }
                    }
                    // The deposit: 当座 (debit) against 消耗品費; the withdrawal: 消耗品費 (debit) against 当座.
                    Assert.True(new[] { "103 1 10 50000 1", "103 1 11 50000 2", "108 1 11 12345 1", "108 1 10 12345 2" }.SequenceEqual(lines), string.Join(" / ", lines.Concat(dialogs)));
                    // Closing AB50 may ask questions, which AnswerDialogs answers.
                    Part001Tests.AnswerDialogs(() => form.Close());
                });
            }
            finally
            {
                // The Zengin file is deleted whether or not InCompany succeeds.
                File.Delete(file);
            }
        }

        /// <summary>
        /// AB50 → 設定 → 手数料区分, two fee classes saved: the user clicks the second one's name, empties it and presses F6 (挿入).
        /// The dialog says 「名称を入力してください。」 once and keeps the cursor in the row; no line is inserted.
        /// </summary>
        [Fact]
        public void AB50FeeClassInsertOverARefusedRowKeepsTheRow()
        {
            InFeeClassDialog("手数料区分挿入004b", (dialog, table) =>
            {
                Part004AI40Tests.Click(table, 1, "CellFeeClassName");
                // The only visible TextBox in the table is the in-cell editor of the clicked name
                // cell.
                table.Controls.OfType<TextBox>().Single(box => box.Visible).Text = string.Empty;
                List<string> shown = MessageBoxes(() => Part004A1D0Tests.Press(dialog, Keys.F6));
                // One message only, no row being inserted, the cursor still on row 1 in the name
                // cell, and still 2 data rows.
                Assert.Equal(new object[] { "名称を入力してください。", false, 1, "CellFeeClassName", 2 }, new object[] { string.Join(" / ", shown), table.IsInsertingRow, table.InputRow, table.InputName, table.DataRowCount });
            });
        }

        /// <summary>
        /// AB50 → 設定 → 手数料区分: the amounts of the fee classes read from the database (30000 / 50000, 220 / 440 / 660) show as
        /// typed, in the row the user clicks as well.
        /// </summary>
        [Fact]
        public void AB50FeeClassAmountsShowAsTyped()
        {
            InFeeClassDialog("手数料区分金額004b", (dialog, table) =>
            {
                Part004AI40Tests.Click(table, 0, "CellFeeClassName");
                // Row 0 is clicked first, so its values are checked while it holds the cursor; row
                // 1 is checked as a plain row.
                Assert.Equal("30000 50000 220 440 660 / 20000 40000 110 330 550", string.Join(" / ", Enumerable.Range(0, 2).Select(row => string.Join(" ",
                    new[] { "CellMoneyRangeUpper", "CellMoneyRangeRightMiddle", "CellFeeMoneyUpper", "CellFeeMoneyMiddle", "CellFeeMoneyLower" }.Select(cell => table.GetFormatCellString(row, cell))))));
            });
        }

        /// <summary>Runs the action and closes each message box it shows (the dialog it runs in stays open); returns their texts.</summary>
        private static List<string> MessageBoxes(Action action)
        {
            var texts = new List<string>();
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    // Only forms whose type name is MessageBoxForm are closed; other modal forms,
                    // such as the dialog the action runs in, stay open.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(open => open.Modal && open.GetType().Name == "MessageBoxForm").ToList())
                    {
                        texts.Add((string)box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(box));
                        box.Close();
                    }
                };
                timer.Start();
                action();
            }
            return texts;
        }

        /// <summary>Opens AB50's 手数料区分 dialog from its command, with two fee classes saved, and runs the action in it.</summary>
        private static void InFeeClassDialog(string companyName, Action<Form, TORMETO.Controls.TormetoView> action)
        {
            Func<object, string, object> field = (target, name) => target.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(target);
            // AB50 needs a bank account to start, so one is seeded along with two fee classes,
            // each with two amount ranges and three fee amounts.
            InCompany(companyName, areaUserId => InsertRow("BankAccount", new Dictionary<string, object> { { "Id", 1 }, { "Code", "001" }, { "Name", "当座004b" }, { "AccountNumber", "1234567" } })
                + InsertRow("FeeClass", new Dictionary<string, object> { { "Id", 1 }, { "Name", "区分A" }, { "FeeRange1", 30000 }, { "FeeRange2", 50000 }, { "FeeMoney1", 220 }, { "FeeMoney2", 440 }, { "FeeMoney3", 660 } })
                + InsertRow("FeeClass", new Dictionary<string, object> { { "Id", 2 }, { "Name", "区分B" }, { "FeeRange1", 20000 }, { "FeeRange2", 40000 }, { "FeeMoney1", 110 }, { "FeeMoney2", 330 }, { "FeeMoney3", 550 } }), (host, callerId) =>
            {
                TORMETO.Acc.ClientProxy.CPXBankAccountFactory.Create().SyncCache(callerId);
                TORMETO.Acc.Client.Journal.AB50.MainForm form = null;
                // The read-settings dialog AB50 shows at start is answered during the launch.
                Part001Tests.AnswerDialogs(() => form = Part008Tests.Launch<TORMETO.Acc.Client.Journal.AB50.MainForm>(host, "AB50", callerId + ";ProgramId=AB50"));
                // An exception thrown inside Tick would escape through the message loop, so it is
                // kept here and rethrown after the forms close.
                Exception failure = null;
                using (var timer = new Timer { Interval = 100 })
                {
                    timer.Tick += (sender, e) =>
                    {
                        // The edit dialog is found by its caption; the timer stops at once so the
                        // action runs only one time.
                        Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Text == "手数料区分の編集");
                        if (dialog == null) return;
                        timer.Stop();
                        try { action(dialog, (TORMETO.Controls.TormetoView)field(dialog, "TableEditFeeClass")); }
                        catch (Exception ex) { failure = ex; }
                        // Closing the dialog ends the Execute call below, which blocks while the
                        // dialog is open.
                        Part001Tests.AnswerDialogs(() => dialog.Close());
                    };
                    timer.Start();
                    ((TORMETO.Controls.TormetoCommandManager)field(form, "CommandManager")).Execute((TORMETO.Controls.TormetoCommandItem)field(form, "CommandItemEditFeeClass"));
                }
                Part001Tests.AnswerDialogs(() => form.Close());
                // ExceptionDispatchInfo rethrows the kept exception with its original stack trace.
                if (failure != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(failure).Throw();
            });
        }

        /// <summary>AF70 (salary journal) opens from the launcher with the salary journal rows registered in the data area.</summary>
        [Fact]
        public void AF70OpensWithTheRegisteredSalaryJournal()
        {
            InCompany("給与仕訳004b", areaUserId =>
                InsertRow("JournalPay", new Dictionary<string, object> { { "LineNumber", 1 }, { "DrKmkId", 12 }, { "CrKmkId", 34 } }),
                (host, callerId) =>
                {
                    TORMETO.Acc.Client.Journal.AF70.MainForm form = null;
                    List<string> dialogs = Part001Tests.AnswerDialogs(() => form = Part008Tests.Launch<TORMETO.Acc.Client.Journal.AF70.MainForm>(host, "AF70", callerId + ";ProgramId=AF70"));
                    Assert.Empty(dialogs);
                    Assert.False(form.IsDisposed);
                    var list = (List<BEJournalPay>)typeof(TORMETO.Acc.Client.Journal.AF70.MainForm)
                        .GetField("m_BEJournalPayList", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
                    // The form holds 100 rows, with the stored row first.
                    Assert.Equal(100, list.Count);
                    Assert.Equal(12, list[0].DrKmkId);
                    Assert.Equal(34, list[0].CrKmkId);
                    form.Close();
                });
        }

        /// <summary>
        /// Walks the tree depth first and lazily, yielding each child before that child's own
        /// descendants.
        /// </summary>
        internal static IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in AllControls(child))
                {
                    yield return grandChild;
                }
            }
        }
    }
}
