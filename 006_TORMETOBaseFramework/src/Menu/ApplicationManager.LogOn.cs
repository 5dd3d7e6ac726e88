/*
 * Keeps the state that a system logon and a data-area selection leave behind, and derives from it
 * what the launcher needs. The log-on ID becomes the caller ID sent to servers and clients, and a
 * client's caller ID also carries its program ID. The area user and launch permissions set by
 * SelectDataArea decide which menu items EvaluateMenu keeps. The company state comes from an
 * overridable hook that hides it by default.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORMETO.BaseFramework.Menu
{
    /// <summary>
    /// ログオンの状態と、それで決まるメニュー、会社の状態、呼び出し元 ID。
    /// </summary>
    public partial class ApplicationManager
    {
        /// <summary>
        /// Set by LogOnSystem, and MakeCallerId writes it into every caller ID.
        /// </summary>
        private Guid m_LogOnId;
        private List<BECommonDataArea> m_AvailableDataAreas = new List<BECommonDataArea>();
        /// <summary>
        /// Launch permissions of the area user, replaced on each data-area selection; while it is
        /// null, EvaluateMenuItem hides nothing.
        /// </summary>
        private BECommonProgramLevel m_LaunchPerms;

        /// <summary>ログオンしているユーザー</summary>
        public BECommonSystemUser LogOnUser { get; private set; }

        /// <summary>ログオンしたときの認証の方式</summary>
        public ApplicationCertifyType LogOnCertifyType { get; private set; }

        /// <summary>選択しているデータ領域の領域ユーザー</summary>
        public BECommonAreaUser LogOnAreaUser { get; private set; }

        /// <summary>選択しているデータ領域（未選択のときは null）</summary>
        public BECommonDataArea LogOnDataArea { get; private set; }

        /// <summary>お客様契約</summary>
        public List<BECommonCustomerContract> CustomerContracts { get; private set; } = new List<BECommonCustomerContract>();

        /// <summary>ログオンしたユーザーが選択できるデータ領域</summary>
        public IList<BECommonDataArea> AvailableDataAreas
        {
            get { return m_AvailableDataAreas; }
        }

        /// <summary>起動するクライアントに渡す呼び出し元 ID を作成します。</summary>
        internal string CreateClientCallerId(string programId)
        {
            return this.MakeCallerId(programId);
        }

        private string MakeCallerId(string programId)
        {
            var settings = new CallerIdSettings();
            // With programId null, as after system logon, only LogOnId goes into the settings;
            // CreateClientCallerId adds the client's program ID.
            settings["LogOnId"] = m_LogOnId.ToString();
            if (programId != null)
            {
                settings["ProgramId"] = programId;
            }
            return settings.ToString();
        }

        /// <summary>
        /// メニュー項目を表示するかどうかを返します。領域管理者でない領域ユーザーには、起動権限のある処理だけを表示します。
        /// </summary>
        protected virtual bool EvaluateMenuItem(MenuItemNode menuItem, bool cancelled)
        {
            if (cancelled)
            {
                return false;
            }
            if (this.LogOnAreaUser == null || this.LogOnAreaUser.IsAreaAdmin || m_LaunchPerms == null)
            {
                return true;
            }
            // For example, with a permission only for program A01, an item with ProgramId A02 is
            // hidden and an item with A01 stays.
            return m_LaunchPerms.Perms.Exists(perm => perm.ProgramId == menuItem.ProgramId);
        }

        /// <summary>ランチャーに表示する会社の状態を作成します。</summary>
        protected virtual CompanyStateItem CreateCompanyStateItem(BECommonDataArea logOnDataArea)
        {
            return new CompanyStateItem { Visible = false };
        }

        internal CompanyStateItem CreateCompanyState(BECommonDataArea logOnDataArea) { return this.CreateCompanyStateItem(logOnDataArea); }

        /// <summary>メニュー設定の項目を評価し、表示する項目を返します。</summary>
        internal List<IMenuNode> EvaluateMenu()
        {
            // Passes cancelled as false, so an item is dropped only when the override or the
            // permission check rejects it.
            return this.Host.ClientManager.MenuConfig.MenuItems
                .Where(node => this.EvaluateMenuItem(node, false))
                .Cast<IMenuNode>()
                .ToList();
        }
    }
}
