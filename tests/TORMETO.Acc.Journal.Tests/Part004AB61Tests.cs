/*
 * Drives the AB61 receiving form from start to finish. A bank account setting is stored through a
 * business component, and a folder holding one XML reply with a single 3,300 withdrawal is named
 * in the TORMETO_MONEYLOOK environment variable. The form is then launched in a fresh company. Its
 * private data source and methods are reached by reflection through Member: the test finds May's
 * details, gives the withdrawal its counter account and registers it with every message answered
 * Yes. The journal tables are then read with Npgsql to check the slip's two lines, and the finally
 * block clears the variable and the folder even when an assertion fails.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal;
using TORMETO.Acc.DataAccess;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;
using TORMETO.BaseFramework.Menu;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Part 004: AB61 (受入日記帳（ファイル）) receives a bank account's transaction details from MoneyLook
    /// (its stand-in: a folder of the service's replies) and registers them as slips. Its menu entry needs a managed licence
    /// or a customer contract (Part001Tests); the test starts it as the launcher does after its checks.
    /// </summary>
    public class Part004AB61Tests
    {
        /// <summary>Stores a MoneyLook bank account setting (system id 501, ledger account 現金004b) in the data area.</summary>
        private sealed class BankSetup : BusinessComponentBase
        {
            /// <summary>
            /// Opens the data session with a transaction begun, inserts one converted setting row,
            /// closes the session and returns a new BusinessResult; the caller only checks that its
            /// status is not Error.
            /// </summary>
            public BusinessResult Create()
            {
                OpenDataSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
                // Id 501 matches the reply file name bank-501.xml, and KmkId 10 is the account
                // that ends up on the credit side of the slip (10 in the final assertion).
                var bank = new BEMLBankSetting { MLAccountId = new MLAccountId(MLIndustryType.Bank, 501), KmkId = 10, BankName = "銀行AB61", BranchName = "本店", Number = "1234567", UsingJournalReceive = true };
                // The entity's conversion to the generic external master relation row is
                // non-public, so it is invoked by reflection; that row is what
                // DAExternalMasterRelationalSetting inserts.
                var setting = (BEExternalMasterRelationalSetting)typeof(BEMLBankSetting)
                    .GetMethod("ConvertToExternalMasterRelationalSetting", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(bank, null);
                new DAExternalMasterRelationalSetting().Insert(setting);
                CloseSession();
                return new BusinessResult();
            }
        }

        /// <summary>
        /// Walks from the runtime type up through each base type and looks only at the members each
        /// level declares. At each level a non-public instance method with the given name and
        /// argument count is invoked first; otherwise a field of that name is read. Overloads are
        /// told apart only by count, so the first match wins. If no level has the member,
        /// MissingMemberException is thrown.
        /// </summary>
        private static object Member(object target, string name, params object[] args)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethods(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
                if (method != null)
                {
                    return method.Invoke(target, args);
                }
                FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (field != null)
                {
                    return field.GetValue(target);
                }
            }
            throw new MissingMemberException(target.GetType().Name, name);
        }

        /// <summary>
        /// Reuses the private static AnswerYes of Part004AllocTests by reflection; it returns the
        /// messages answered while the action ran.
        /// </summary>
        private static List<string> AnswerYes(Action action)
        {
            return (List<string>)typeof(Part004AllocTests).GetMethod("AnswerYes", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { action });
        }

        [Fact]
        public void AB61ReceivesABankDetailAndRegistersItAsASlip()
        {
            // A fresh folder on each run, so repeated runs never share reply files.
            string folder = Path.Combine(Path.GetTempPath(), "ab61-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // One reply with status 1 and one detail dated 20240510: 0 in and 3,300 out, so the
            // slip is a 3,300 withdrawal on that date.
            File.WriteAllText(Path.Combine(folder, "bank-501.xml"), "<result><status>1</status><meisai><transDate>20240510</transDate><transSid>7001</transSid>"
                + "<inAmt>0</inAmt><outAmt>3300</outAmt><summary>事務用品AB61</summary><remark></remark><transBranch>本店</transBranch></meisai></result>");
            Environment.SetEnvironmentVariable("TORMETO_MONEYLOOK", folder);
            try
            {
                // InCompany is private in Part004N310Tests; binding it as a typed delegate lets
                // the body be passed as a lambda that receives the host and the caller id.
                var inCompany = (Action<string, Action<LauncherHost, string>>)Delegate.CreateDelegate(typeof(Action<string, Action<LauncherHost, string>>),
                    typeof(Part004N310Tests).GetMethod("InCompany", BindingFlags.NonPublic | BindingFlags.Static));
                inCompany("受入日記帳004", (host, callerId) =>
                {
                    // Stored under the caller id, so the setting lands in the company's own data
                    // area before the form reads it.
                    BusinessResult stored = Part006Tests.Call(callerId, () => new BankSetup().Create());
                    Assert.NotEqual(BusinessStatus.Error, stored.Status);
                    // (the company is made without the data area's initial data; AB61 needs its receiving setting's row, and
                    // accounts it may journal: 仕訳使用可)
                    using (var connection = new Npgsql.NpgsqlConnection("Host=localhost;Username=tormeto;Password=tormeto;Database=tormeto"))
                    using (var command = new Npgsql.NpgsqlCommand("SET search_path TO \"" + ((IClientCallReceiver)host).LogOnDataArea + "\"; UPDATE kmkattribute SET expansionparameter = 16; "
                        + File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config", "Acc20", "Scripts", "TransactionDetailReceivedSetting.InitialData.sql")), connection))
                    {
                        connection.Open();
                        command.ExecuteNonQuery();
                    }
                    TORMETO.Acc.Client.Journal.AB61.MainForm form = null;
                    List<string> dialogs = Part001Tests.AnswerDialogs(() =>
                        form = Part008Tests.Launch<TORMETO.Acc.Client.Journal.AB61.MainForm>(host, "AB61", callerId + ";ProgramId=AB61"));
                    Assert.Empty(dialogs);
                    Assert.False(form.IsDisposed);
                    // The user finds the bank account's details of May (as the condition panel gives them).
                    dynamic source = Member(form, "m_DataSource");
                    // The banks the data source has loaded, here the one setting just stored, make
                    // up the search condition.
                    var banks = ((IEnumerable<BEMLBankSetting>)source.Banks).ToList();
                    // The period 20240501 to 20240531 takes in the detail dated 20240510; no
                    // message may appear.
                    dialogs = Part001Tests.AnswerDialogs(() => Member(form, "Find",
                        new BETransactionDetailsCondition(banks, new PeriodDate { DateFrom = (IntDate)20240501, DateTo = (IntDate)20240531 })));
                    Assert.Empty(dialogs);
                    // Single fails if the search returned no detail or more than one.
                    BEReceivedJournal journal = ((IEnumerable<BEReceivedJournal>)source.ReceivedJournals).Single();
                    // The user enters the counter account (消耗品費) of the withdrawal and marks it to be received.
                    BEReceivedJournal input = journal.Clone();
                    // Account 11 is given as the counter account, with the data source's master
                    // container for the lookups; the assertion requires the match to be accepted.
                    Assert.True(input.InputMatchKmk((BEKmk)source.GetKmk(11, false), (IInputSlipRefMasterContainer)source.CreateMasterContainer()));
                    input.IsJournalCreate = true;
                    // The edited clone is handed back to the data source with IsJournalCreate set
                    // before registering.
                    source.UpdateInputReceivedJournal(input);
                    dialogs = AnswerYes(() => Member(form, "ExecuteRegister"));
                    Assert.Contains(dialogs, text => text.Contains("受入が完了しました"));
                    // The detail is now received: the view shows it processed, no longer to be journaled.
                    BEReceivedJournal received = ((IEnumerable<BEReceivedJournal>)source.ReceivedJournals).Single();
                    // Read again after registering: the same single detail now reports Processed
                    // and is no longer marked.
                    Assert.Equal(BEReceivedJournalStatus.ReceivedJournalStatusType.Processed, received.Status.Status);
                    Assert.False(received.IsJournalCreate);
                    using (var connection = new Npgsql.NpgsqlConnection("Host=localhost;Username=tormeto;Password=tormeto;Database=tormeto"))
                    {
                        connection.Open();
                        string area = "\"" + ((IClientCallReceiver)host).LogOnDataArea + "\"";
                        // One slip on the trading date: 消耗品費 on the debit side, the bank's account (現金004b) on the credit side.
                        var lines = new List<string>();
                        // Lines are ordered by account id descending, so the debit 11 comes before
                        // the credit 10, the same order as the expected array.
                        using (var command = new Npgsql.NpgsqlCommand("SELECT h.date, d.kmkid, d.money, d.drcrmode FROM " + area + ".journalheader h JOIN " + area
                            + ".journaldata d ON d.headerid = h.id ORDER BY d.kmkid DESC", connection))
                        using (var reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // Each line is printed as date, account, whole-number amount and
                                // debit/credit mode as an integer, which matches the form of the
                                // expected strings.
                                lines.Add(reader.GetInt32(0) + " " + reader.GetInt32(1) + " " + reader.GetDecimal(2).ToString("0") + " " + reader.GetInt16(3));
                            }
                        }
                        Assert.Equal(new[] { "20240510 11 3300 " + (int)DrCrMode.Dr, "20240510 10 3300 " + (int)DrCrMode.Cr }, lines);
                    }
                    Part001Tests.AnswerDialogs(() => form.Close());
                });
            }
            finally
            {
                // Cleared before the folder is deleted; this runs whether or not the test body
                // failed.
                Environment.SetEnvironmentVariable("TORMETO_MONEYLOOK", null);
                Directory.Delete(folder, true);
            }
        }
    }
}
