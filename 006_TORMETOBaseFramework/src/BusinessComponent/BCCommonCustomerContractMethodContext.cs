/*
 * Holds the working state for customer-contract operations: a contract key (AppId, AppAlias,
 * Module), a serial number and phone number, a license key, and the stored contract in Source.
 * Reads and writes go through a data access object created per instance. Query, Parse and
 * UpdateLatest ask the license manager server and, when it returns null, set a constraint error
 * and return null. RetrieveHelper loads Source once and reuses it. UpdateLatest reads
 * SourceContract directly, so Source must be loaded before it is called.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework.DataAccess;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 共通・製品サービスライセンス（お客様契約）BCCommonCustomerContract 用のメソッドコンテキストクラスです。
    /// ライセンス情報の照会・解析・更新はライセンス管理サーバーに問い合わせます。
    /// </summary>
    internal class BCCommonCustomerContractMethodContext : BCMethodContext, ILogOnUserFinder
    {
        /// <summary>
        /// Both fields are captured when the context is constructed, so each instance keeps the
        /// call context and data access object that were current at that point.
        /// </summary>
        private readonly BPContext m_Context = CallContextAccessor.GetBPContext();

        private readonly DACommonCustomerContract m_DataAccess = DACommonFactory.Instance.CreateDACommonCustomerContract();

        public BCCommonCustomerContractMethodContext(BusinessResult result)
            : base(result)
        {
        }

        public override string EntityName
        {
            get { return BCCommonCustomerContract.Name; }
        }

        /// <summary>更新対象の製品コード。</summary>
        public string AppId { get; set; }

        /// <summary>更新対象のアプリケーション名。</summary>
        public string AppAlias { get; set; }

        /// <summary>更新対象のモジュール。</summary>
        public string Module { get; set; }

        /// <summary>照会するシリアル番号。</summary>
        public string SerialNo { get; set; }

        /// <summary>照会する電話番号。</summary>
        public string Tel { get; set; }

        /// <summary>解析するライセンス キー。</summary>
        public string LicenseKey { get; set; }

        /// <summary>格納されている契約（Source）。</summary>
        public BECommonCustomerContract SourceContract
        {
            // The as cast yields null when Source is null or is not a BECommonCustomerContract.
            get { return this.Source as BECommonCustomerContract; }
        }

        /// <summary>
        /// X系テーブル（システム ユーザーのテーブル）が揃っているとき true。
        /// 揃っているときはシステム管理者権限の確認と運用ログの記録を行います。
        /// </summary>
        public bool ExistXSeriesTables()
        {
            // The result is true only when the database manager reports that both system user
            // tables, global and app, exist.
            var tableNames = new List<string>
            {
                new Common_Global_SystemUserGateway().TableName,
                new Common_App_SystemUserGateway().TableName,
            };
            return BCCommonFactory.Instance.CreateBCDatabaseManagerInternal().ExistTables_Internal(tableNames);
        }

        /// <summary>キー（AppId, Alias, Module）で格納されている契約を Source に読み込みます。</summary>
        protected internal override bool RetrieveHelper(bool forUpdate)
        {
            // Once loaded, Source is reused, and later calls do not query again even when
            // forUpdate differs.
            if (this.Source != null)
            {
                return true;
            }

            // A contract in Target supplies the key; otherwise the AppId, AppAlias and Module
            // properties do. For example, with Target null and AppId "X", the condition's AppId is
            // "X".
            var target = this.Target as BECommonCustomerContract;
            var condition = new BECommonCustomerContractCondition
            {
                AppId = target != null ? target.AppId : this.AppId,
                Alias = target != null ? target.Alias : this.AppAlias,
                Module = target != null ? target.Module : this.Module,
            };
            List<BECommonCustomerContract> list = m_DataAccess.Select(condition, forUpdate);
            // Only the first matching row is kept. An empty list leaves Source null, and the
            // method returns false.
            this.Source = list.Count > 0 ? list[0] : null;
            return this.Source != null;
        }

        /// <summary>契約を登録し、登録した契約を返します。</summary>
        public BECommonCustomerContract Create()
        {
            // The direct cast throws InvalidCastException when Target is not a
            // BECommonCustomerContract. The same instance that was inserted is returned.
            var target = (BECommonCustomerContract)this.Target;
            m_DataAccess.Insert(target);
            return target;
        }

        /// <summary>
        /// ライセンス管理サーバーに契約の最新情報を照会して更新します。
        /// サーバーが答えないときは更新せずにエラーを設定し null を返します。
        /// </summary>
        public BECommonCustomerContract UpdateLatest()
        {
            BECommonCustomerContract source = this.SourceContract;
            BECommonCustomerContract latest = new TORMETO.Subscription.LicenseManagerServer().QueryCustomerContract(source.SerialNo, source.Tel);
            if (latest == null)
            {
                this.SetConstraintError("010", "ライセンス管理サーバーから最新のライセンス情報を取得できませんでした。");
                return null;
            }

            // Only these four fields are copied from the server's answer. LastCheckTime is set to
            // local time before the update is written.
            source.ProductNo = latest.ProductNo;
            source.LicenseKey = latest.LicenseKey;
            source.Status = latest.Status;
            source.Contract = latest.Contract;
            source.LastCheckTime = DateTime.Now;
            m_DataAccess.Update(source);
            return source;
        }

        /// <summary>契約を削除します。</summary>
        public void Delete()
        {
            // When Source is not a loaded contract, the record passed in as Target is deleted
            // instead.
            m_DataAccess.Delete(this.SourceContract ?? (BECommonCustomerContract)this.Target);
        }

        /// <summary>条件に一致する契約を返します。</summary>
        public List<BECommonCustomerContract> Find()
        {
            // A Condition of another type becomes null through the as cast and is passed to Select
            // as null.
            return m_DataAccess.Select(this.Condition as BECommonCustomerContractCondition, false);
        }

        /// <summary>シリアル番号と電話番号でライセンス管理サーバーに照会します。答えがないときはエラーを設定し null を返します。</summary>
        public BECommonCustomerContract Query()
        {
            // Each server call reports failure with its own code: "011" for a query, "012" for a
            // parse and "010" for an update.
            BECommonCustomerContract result = new TORMETO.Subscription.LicenseManagerServer().QueryCustomerContract(this.SerialNo, this.Tel);
            if (result == null)
            {
                this.SetConstraintError("011", "ライセンス管理サーバーにライセンス情報が見つかりません。");
            }
            return result;
        }

        /// <summary>ライセンス キーの解析をライセンス管理サーバーに依頼します（キーはここでは解読しません）。</summary>
        public BECommonCustomerContract Parse()
        {
            BECommonCustomerContract result = new TORMETO.Subscription.LicenseManagerServer().ParseLicenseKey(this.LicenseKey);
            if (result == null)
            {
                this.SetConstraintError("012", "ライセンス キーが正しくありません。");
            }
            return result;
        }

        /// <summary>システムの運用ログを記録します。</summary>
        public void EntrySystemOpLog(OperationLogLevel logLevel, OperationLogType logType, string summary)
        {
            // The entry is recorded for the system area rather than for a data area.
            var beOperationLog = new BEOperationLog();
            beOperationLog.Level = logLevel;
            beOperationLog.Type = logType;
            beOperationLog.Summary = summary;
            new BCOperationLog().EntryForSystem(beOperationLog);
        }

        public BECommonSystemUser LogOnUser { get; set; }

        public bool RetrieveLogOnUser()
        {
            // The log-on user is fetched at most once per context and returned from LogOnUser
            // afterwards; a null answer makes the method return false.
            if (LogOnUser != null)
            {
                return true;
            }

            LogOnUser = BCCommonFactory.Instance.CreateBCCommonSystemUser().GetLogOnUser_Internal();
            return LogOnUser != null;
        }
    }
}
