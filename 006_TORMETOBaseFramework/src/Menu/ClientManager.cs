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
            m_Clients.FirstOrDefault(client => client.MenuNode.Name == name)?.MainForm.Activate();
        }

        internal IEnumerable<ClientProcessInfo> ActiveClients
        {
            get { return m_Clients.Select(client => client.Info).ToList(); }
        }

        internal void Add(ClientProcessInfo info, IMenuNode menuNode, Form mainForm)
        {
            m_Clients.Add(new RunningClient { Info = info, MenuNode = menuNode, MainForm = mainForm });
        }

        internal void Remove(Guid clientGuid)
        {
            m_Clients.RemoveAll(client => client.Info.ClientGuid == clientGuid);
        }

        internal IMenuNode FindNode(Guid clientGuid)
        {
            return m_Clients.FirstOrDefault(client => client.Info.ClientGuid == clientGuid)?.MenuNode;
        }

        internal List<Form> MainForms
        {
            get { return m_Clients.Select(client => client.MainForm).ToList(); }
        }

        private class RunningClient
        {
            public ClientProcessInfo Info;
            public IMenuNode MenuNode;
            public Form MainForm;
        }
    }
}
