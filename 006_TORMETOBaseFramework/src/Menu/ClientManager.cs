/*
 * Tracks the clients started from the launcher, each kept with its process info, menu node, main
 * form, invocation state, source program ID and chain source. Lookups by client GUID return null
 * when the client is not registered, and lookups by name use the menu node's Name. A separate map
 * holds the notification targets attached to each client GUID. Remove clears a client from both
 * structures.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Subscription;

namespace TORMETO.BaseFramework.Menu
{
    /// <summary>
    /// ランチャーから起動したクライアントを管理します。
    /// </summary>
    public class ClientManager
    {
        private readonly List<RunningClient> m_Clients = new List<RunningClient>();
        /// <summary>
        /// Notification targets for each client GUID, filled by Attach and read by Notify.
        /// </summary>
        private readonly Dictionary<Guid, List<ClientProcessInfo>> m_Attached = new Dictionary<Guid, List<ClientProcessInfo>>();

        public ClientManager(MenuConfig menuConfig)
        {
            this.MenuConfig = menuConfig;
        }

        /// <summary>メニュー設定</summary>
        public MenuConfig MenuConfig { get; }

        /// <summary>ログオンユーザーに割り当てられたライセンス管理のライセンス（ないときは null）</summary>
        public LMLicense SubscriptionLicense { get; internal set; }

        /// <summary>項目名が name のクライアントが実行中なら true</summary>
        public bool ExistsActiveClient(string name)
        {
            // Matches on the menu node's Name, the item's exclusive unit, not on its program ID.
            return m_Clients.Any(client => client.MenuNode.Name == name);
        }

        /// <summary>実行中のクライアントがあれば true</summary>
        public bool ExistsActiveClients()
        {
            return m_Clients.Count > 0;
        }

        /// <summary>項目名が name のクライアントを前面に出します。</summary>
        public void ActivateClient(string name)
        {
            // Only the first matching client is activated, and nothing happens when no client
            // matches.
            m_Clients.FirstOrDefault(client => client.MenuNode.Name == name)?.MainForm.Activate();
        }

        internal IEnumerable<ClientProcessInfo> ActiveClients
        {
            // Returns a copied list, so callers may hold on to it while clients start and end.
            get { return m_Clients.Select(client => client.Info).ToList(); }
        }

        internal void Add(ClientProcessInfo info, IMenuNode menuNode, Form mainForm, ClientLaunchInfo launchInfo)
        {
            // SourceProgramId is recorded whenever there is a source, but Chain only when the
            // launch was chained; both are null for launches from the launcher.
            m_Clients.Add(new RunningClient
            {
                Info = info,
                MenuNode = menuNode,
                MainForm = mainForm,
                InvocationState = launchInfo.InvocationState,
                SourceProgramId = launchInfo.Source?.ProgramId,
                Chain = launchInfo.Chained ? launchInfo.Source : null,
            });
        }

        internal void Remove(Guid clientGuid)
        {
            // Removes every entry with that GUID together with its attached targets; an unknown
            // GUID changes nothing.
            m_Clients.RemoveAll(client => client.Info.ClientGuid == clientGuid);
            m_Attached.Remove(clientGuid);
        }

        internal IMenuNode FindNode(Guid clientGuid)
        {
            return this.Find(clientGuid)?.MenuNode;
        }

        internal Form FindMainForm(Guid clientGuid)
        {
            return this.Find(clientGuid)?.MainForm;
        }

        internal object GetInvocationState(Guid clientGuid)
        {
            return this.Find(clientGuid)?.InvocationState;
        }

        internal ClientProcessInfo GetInvocationChain(Guid clientGuid)
        {
            return this.Find(clientGuid)?.Chain;
        }

        internal string GetSourceProgramId(Guid clientGuid)
        {
            return this.Find(clientGuid)?.SourceProgramId;
        }

        /// <summary>クライアントの情報を通知の宛先として登録します。</summary>
        internal void Attach(ClientProcessInfo clientInfo)
        {
            List<ClientProcessInfo> infos;
            if (!m_Attached.TryGetValue(clientInfo.ClientGuid, out infos))
            {
                m_Attached[clientInfo.ClientGuid] = infos = new List<ClientProcessInfo>();
            }
            // Attaching the same info twice keeps a single entry, as decided by Contains.
            if (!infos.Contains(clientInfo))
            {
                infos.Add(clientInfo);
            }
        }

        /// <summary>クライアントに登録された情報すべてに通知します。</summary>
        internal void Notify(Guid clientGuid, ClientNotifyEventArgs e)
        {
            List<ClientProcessInfo> infos;
            if (m_Attached.TryGetValue(clientGuid, out infos))
            {
                // A copy is iterated, so a handler that changes the attached list does not break
                // the loop; an unregistered GUID notifies no one.
                infos.ToList().ForEach(info => info.RaiseNotifyUpdate(e));
            }
        }

        /// <summary>プログラム ID が programIds のいずれかの実行中のクライアント</summary>
        internal List<Guid> FindByProgramIds(string[] programIds)
        {
            // When several running clients share one program, all of them appear in the result.
            return m_Clients.Where(client => programIds.Contains(client.Info.ProgramId)).Select(client => client.Info.ClientGuid).ToList();
        }

        private RunningClient Find(Guid clientGuid)
        {
            return m_Clients.FirstOrDefault(client => client.Info.ClientGuid == clientGuid);
        }

        internal List<Form> MainForms
        {
            get { return m_Clients.Select(client => client.MainForm).ToList(); }
        }

        /// <summary>
        /// Private record of one running client, created by Add and read by the GUID lookups.
        /// </summary>
        private class RunningClient
        {
            public ClientProcessInfo Info;
            public IMenuNode MenuNode;
            public Form MainForm;
            public object InvocationState;
            public string SourceProgramId;
            public ClientProcessInfo Chain;
        }
    }
}
