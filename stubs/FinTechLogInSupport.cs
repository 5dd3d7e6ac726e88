// STAND-IN: the log-in to the MoneyLook FinTech service (bank and credit-card transaction details) and the
// accessor the service's API is reached with. The service cannot be reached from this machine. The stand-in
// serves the service's replies from a folder on this machine named by the setting (environment variable)
// TORMETO_MONEYLOOK: "bank-<SystemId>.xml" / "card-<SystemId>.xml" hold an account's transaction-detail reply
// (the service's XML: status, meisai ...); an account without a file answers "not found" (errorCode 01).
// Without the setting the log-in fails, as when the service is out of reach.
using System;
using System.IO;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.Client.Journal.AB61
{
    /// <summary>MoneyLook へのログイン支援（代役: 環境変数 TORMETO_MONEYLOOK のフォルダ）。</summary>
    public class FinTechLogInSupport
    {
        /// <summary>応答のフォルダを示す環境変数の名前。</summary>
        public const string FolderVariable = "TORMETO_MONEYLOOK";

        private readonly Action<bool> m_SetAutoLogInChecked;

        public FinTechLogInSupport(ClientProcessInfo clientInfo, Action<bool> setAutoLogInChecked)
        {
            m_SetAutoLogInChecked = setAutoLogInChecked;
        }

        public bool HasError { get; private set; }
        public string ErrorReason { get; private set; } = "";
        public IExternalApiAccessor Accessor { get; private set; }

        /// <summary>ログインします。フォルダがなければ、サービスに接続できないものとして失敗します。</summary>
        public bool Execute(IWin32Window owner)
        {
            string folder = Environment.GetEnvironmentVariable(FolderVariable);
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
            {
                HasError = true;
                ErrorReason = "MoneyLook に接続できないため";
                return false;
            }
            Accessor = new FolderAccessor(folder);
            return true;
        }

        public void ChangeSettingIsAutoLogIn(bool isAutoLogIn)
        {
            m_SetAutoLogInChecked?.Invoke(isAutoLogIn);
        }

        /// <summary>フォルダのファイルを MoneyLook の応答として返すアクセサー。</summary>
        private sealed class FolderAccessor : IExternalApiAccessor
        {
            private readonly string m_Folder;

            public FolderAccessor(string folder)
            {
                m_Folder = folder;
            }

            public ExternalApiResult<AccessToken> GetAccessToken() => new ExternalApiResult<AccessToken>(new AccessToken("stand-in", "stand-in"));

            public ExternalApiResult<string> GetAccount(AccessToken accessToken, MLIndustryType industryType)
                => Read((industryType == MLIndustryType.Bank ? "bank" : "card") + "-accounts.xml");

            public ExternalApiResult<string> GetTransactionDetail(AccessToken accessToken, MLAccountInfo accountInfo, PeriodDate period)
                => Read((accountInfo.AccountId.IndustryType == MLIndustryType.Bank ? "bank-" : "card-") + accountInfo.AccountId.SystemId + ".xml");

            private ExternalApiResult<string> Read(string name)
            {
                string path = Path.Combine(m_Folder, name);
                return new ExternalApiResult<string>(File.Exists(path) ? File.ReadAllText(path)
                    : "<result><status>0</status><errorCode>01</errorCode></result>");
            }

            public object Clone() => new FolderAccessor(m_Folder);
        }
    }
}
