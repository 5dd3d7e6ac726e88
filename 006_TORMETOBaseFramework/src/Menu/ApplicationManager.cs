/*
 * Base class for a product plugged into the launcher. The launcher calls Startup, then routes
 * closing, client requests, data-area changes and client starts into protected virtual hooks
 * through the internal Raise methods. Startup creates both Host.ClientManager and
 * SubscriptionFacade, so it must run before anything uses them, and Host must be set before
 * Startup runs. The class also builds per-user profile folder paths, falling back to folders of
 * earlier application IDs, and runs actions on the launcher's UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Subscription;

namespace TORMETO.BaseFramework.Menu
{
    /// <summary>
    /// ランチャーに組み込む製品（アプリケーション）の基底クラスです。ランチャー（Host）は
    /// 起動、データ領域の選択、メニューの評価、クライアントの起動と終了、終了の各時点でこのクラスを呼びます。
    /// </summary>
    public partial class ApplicationManager
    {
        /// <summary>ランチャー</summary>
        public LauncherHost Host { get; internal set; }

        /// <summary>アプリケーションの表示名</summary>
        public string AppName { get; private set; }

        /// <summary>呼び出し元 ID（ログオン後に設定されます）</summary>
        public string CallerId { get; internal set; }

        /// <summary>ランチャーが強制的に終了しようとしているとき true</summary>
        public bool ForceAppClosing { get; internal set; }

        /// <summary>サブスクリプション（ライセンス管理）の窓口</summary>
        public SubscriptionFacade SubscriptionFacade { get; private set; }

        /// <summary>試用版のとき true</summary>
        public bool Trial
        {
            // SubscriptionFacade is created in Startup, so Trial can only be read after Startup.
            get { return this.SubscriptionFacade.IsTrial; }
        }

        /// <summary>
        /// アプリケーション情報とメニュー設定を読み込み、ライセンス管理サーバーに接続します。
        /// </summary>
        public virtual bool Startup(out string errorMessage)
        {
            errorMessage = null;
            // ApplicationInfo must be loaded first, because the menu config path, the ID and the
            // alias all come from it.
            ApplicationInfo.Load();
            if (!File.Exists(ApplicationInfo.MenuConfigPath))
            {
                errorMessage = string.Format("メニュー設定ファイル {0} が見つかりません。", ApplicationInfo.MenuConfigPath);
                return false;
            }

            MenuConfig menuConfig = new MenuConfigReader(ApplicationInfo.MenuConfigPath).LoadApplicationInfo();
            menuConfig.ApplicationAliasName = ApplicationInfo.AppAlias;
            // When the menu config has no application name, the application ID is shown instead.
            this.AppName = menuConfig.ApplicationName ?? ApplicationInfo.AppId;
            this.Host.ClientManager = new ClientManager(menuConfig);
            this.SubscriptionFacade = new SubscriptionFacade(new LicenseManagerServer(), ApplicationInfo.AppId, ApplicationInfo.AppAlias);
            return true;
        }

        /// <summary>
        /// ランチャーを閉じる前に呼ばれます。実行中のクライアントを閉じ、閉じられないものが残れば終了を取り消します。
        /// </summary>
        protected virtual void OnClosing(CancelEventArgs e)
        {
            // MainForms returns a copied list, so clients removed while their forms close do not
            // disturb this loop.
            foreach (Form mainForm in this.Host.ClientManager.MainForms)
            {
                mainForm.Close();
            }
            // If any client is still registered after the close attempts, for example one whose
            // form refused to close, the shutdown is cancelled.
            if (this.Host.ClientManager.ExistsActiveClients())
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// クライアントからの要求を処理します。クライアントが応答を返して閉じたとき（CloseProcess）は
        /// ランチャーのアクティブ化、通知の確定（NOTIFY_SUBMIT）は終了の要求として、同じ応答を添えて改めて通知します。
        /// </summary>
        protected virtual void OnClientRequestPosted(ClientRequestEventArgs e)
        {
            switch (e.RequestType)
            {
            case ClientRequestType.CloseProcess:
                // The request is re-posted through the virtual method, so an override sees an
                // ApplicationActivate carrying the original request state.
                this.OnClientRequestPosted(new ClientRequestEventArgs(e.ClientGuid, ClientRequestType.ApplicationActivate, e.RequestState));
                break;
            case ClientRequestType.NOTIFY_SUBMIT:
                // The base switch has no case for ApplicationExit, so this re-post does nothing
                // unless an override handles it.
                this.OnClientRequestPosted(new ClientRequestEventArgs(e.ClientGuid, ClientRequestType.ApplicationExit, e.RequestState));
                break;
            case ClientRequestType.ApplicationActivate:
                this.Host.Activate();
                break;
            }
        }

        /// <summary>データ領域を選択（切り替え）したときに呼ばれます。e.Cancel でメニューを表示しません。</summary>
        protected virtual void OnDataAreaChanged(CancelEventArgs e)
        {
        }

        /// <summary>データ領域のメニューを表示した後に呼ばれます。</summary>
        protected virtual void OnDataAreaReady(EventArgs e)
        {
        }

        /// <summary>クライアントを起動する前に呼ばれます。</summary>
        protected virtual void OnClientStartChecking(ClientStartingEventArgs e)
        {
        }

        /// <summary>以前のアプリケーション ID（新しい順）。プロファイルの引き継ぎに使います。</summary>
        protected virtual IEnumerable<string> EnumerateLegacyAppIds()
        {
            yield break;
        }

        /// <summary>メニューとウィンドウに表示する処理名を返します。</summary>
        protected virtual string GetAdhocProgramName(IMenuNode menuNode)
        {
            return menuNode.Caption;
        }

        /// <summary>
        /// ユーザーのプロファイル フォルダーのパスを返します。現在のアプリケーション ID のフォルダーがなく create が
        /// false のときは、以前のアプリケーション ID のフォルダーのうち最初に見つかったものを返します。
        /// </summary>
        public string MakeProfileFolderPath(string userId, bool create)
        {
            string root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "TORMETO");
            string path = Path.Combine(root, ApplicationInfo.AppId, "Profile", userId);
            if (create)
            {
                // CreateDirectory does nothing when the folder already exists, so with create set
                // the current ID's path is always returned.
                Directory.CreateDirectory(path);
                return path;
            }
            if (!Directory.Exists(path))
            {
                string legacy = this.EnumerateLegacyAppIds()
                    .Select(appId => Path.Combine(root, appId, "Profile", userId))
                    .FirstOrDefault(Directory.Exists);
                if (legacy != null)
                {
                    return legacy;
                }
            }
            // When no folder exists at all, the current ID's path is returned even though it does
            // not exist.
            return path;
        }

        /// <summary>ランチャーの UI スレッドで実行します。</summary>
        public void SafeUI(Action action)
        {
            // Control.Invoke blocks until the action has run on the UI thread.
            if (this.Host.InvokeRequired)
            {
                this.Host.Invoke(action);
            }
            else
            {
                action();
            }
        }

        #region ランチャーからの呼び出し
        /// <summary>
        /// These internal entry points let the launcher reach the protected hooks, and each one
        /// only forwards to its virtual method.
        /// </summary>
        internal void RaiseClosing(CancelEventArgs e) { this.OnClosing(e); }

        internal void RaiseClientRequestPosted(ClientRequestEventArgs e) { this.OnClientRequestPosted(e); }

        internal void RaiseDataAreaChanged(CancelEventArgs e) { this.OnDataAreaChanged(e); }

        internal void RaiseDataAreaReady(EventArgs e) { this.OnDataAreaReady(e); }

        internal void RaiseClientStartChecking(ClientStartingEventArgs e) { this.OnClientStartChecking(e); }

        internal string GetProgramName(IMenuNode menuNode) { return this.GetAdhocProgramName(menuNode); }

        #endregion
    }
}
