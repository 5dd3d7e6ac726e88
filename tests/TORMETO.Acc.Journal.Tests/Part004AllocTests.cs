using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClientProxy;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.Menu;
using TORMETO.UITools;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Part 004 (004b's master programs of the journal part): A190 (auto journals), A1D0 (reserved slips),
    /// A160 (allocation patterns), A1G0 (allocation bases), each opened from the launcher's menu.
    /// </summary>
    public class Part004AllocTests
    {
        private static object Field(object target, string name)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                PropertyInfo property = type.GetProperty(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (property != null)
                {
                    return property.GetValue(target);
                }
                FieldInfo field = type.GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (field != null)
                {
                    return field.GetValue(target);
                }
            }
            throw new MissingMemberException(target.GetType().Name, name);
        }

        /// <summary>Runs the action and presses "Yes" (or OK) on each message box it opens (Mono's message box buttons carry no DialogResult); returns the texts seen.</summary>
        private static List<string> AnswerYes(Action action)
        {
            var texts = new List<string>();
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(form => form.Modal).ToList())
                    {
                        object text = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(dialog);
                        texts.Add(dialog.Text + ": " + text);
                        Button yes = Part004bTests.AllControls(dialog).OfType<Button>()
                            .FirstOrDefault(button => button.DialogResult == DialogResult.Yes || button.DialogResult == DialogResult.OK
                                || button.Text == "Yes" || button.Text == "OK" || button.Text.StartsWith("はい"));
                        if (yes != null)
                        {
                            yes.PerformClick();
                        }
                        else
                        {
                            dialog.Close();
                        }
                    }
                };
                timer.Start();
                action();
            }
            return texts;
        }

        /// <summary>The launcher's log-on user, as its log-on to the system area sets it (InCompany logs on behind it).</summary>
        private static void SetLogOnUser(LauncherHost host)
        {
            typeof(ApplicationManager).GetProperty("LogOnUser").SetValue(host.Manager, new BECommonSystemUser { UserId = Part006Tests.AdminId });
        }

        /// <summary>
        /// Opens the program from the launcher's menu as the log-on user; it must open without an error or a message.
        /// </summary>
        private static T Open<T>(LauncherHost host, string programId, string callerId) where T : Form
        {
            SetLogOnUser(host);
            T form = null;
            var errors = new List<string>();
            System.Threading.ThreadExceptionEventHandler failed = (sender, e) => errors.Add(e.Exception.ToString());
            Application.ThreadException += failed;
            List<string> dialogs;
            try
            {
                dialogs = Part001Tests.AnswerDialogs(() => form = Part008Tests.Launch<T>(host, programId, callerId + ";ProgramId=" + programId));
            }
            finally
            {
                Application.ThreadException -= failed;
            }
            Assert.True(errors.Count == 0, string.Join("\n", errors));
            Assert.Empty(dialogs);
            Assert.False(form.IsDisposed);
            return form;
        }

        /// <summary>Closes every form the program opened (the launcher stays).</summary>
        private static void CloseAll(LauncherHost host)
        {
            foreach (Form open in Application.OpenForms.Cast<Form>().Where(open => open != host).Reverse().ToList())
            {
                open.Close();
            }
        }

        /// <summary>
        /// A190 (auto journals) opens from the launcher with the auto journals of the data area in its list, and
        /// deletes the one shown in its input form.
        /// </summary>
        [Fact]
        public void A190ListsAndDeletesAnAutoJournal()
        {
            Part004bTests.InCompany("自動仕訳004b", areaUserId =>
                Part004bTests.InsertRow("Auto", new Dictionary<string, object> { { "Id", 1 }, { "Code", "0001" }, { "Name", "家賃004b" }, { "MgrId", 0 } }),
                (host, callerId) =>
                {
                    var form = Open<TORMETO.Acc.Client.Journal.A190.MainForm>(host, "A190", callerId);
                    try
                    {
                        var controller = (TORMETO.Acc.Client.Journal.A190.ListController)form.Controller;
                        var autos = (List<BEAuto>)Field(controller, "Entities");
                        BEAuto auto = Assert.Single(autos);
                        Assert.Equal("家賃004b", auto.Name);

                        var input = controller.InputController;
                        input.SelectedEntity = auto;
                        input.ActiveInputForm();
                        List<string> texts = AnswerYes(() => input.Erase());
                        Assert.True(texts.Count == 1 && texts[0].Contains("削除"), string.Join(" / ", texts));
                        Assert.Empty(CPAutoFactory.Create().Find(callerId, new BEAutoCondition()).Target);
                    }
                    finally
                    {
                        CloseAll(host);
                    }
                });
        }
    }
}
