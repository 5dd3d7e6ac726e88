/*
 * Reads and writes invoice registration records through EInvoiceRegistrationGateway. Update stamps
 * UpdateTime with local time, wraps the entity in EInvoiceRegistration for the gateway, and passes
 * back the gateway's update count through the out parameter. Select starts from the gateway's
 * select phrase, can append update-lock hints for SQL Server and PostgreSQL, and turns each row
 * into an entity with CreateFromReader, which reads columns by position. Exception, logging,
 * session and transaction behaviour is declared through attributes on the class and its methods
 * and is carried out by the framework.
 */
using System;
using Newtonsoft.Json;
using nps = Newtonsoft.Json.Serialization;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.OutputTools;
using System.Net.Http.Headers;
using System.Net.Http;
using System.Linq;
using System.Data;
using System.Web;
using System.Web.Configuration;

namespace TORMETO.EITool
{
    /// <summary>デジタルインボイス登録情報のビジネスロジック</summary>
    [ExceptionContext("デジタルインボイス登録情報", "DAReg", ServerLayerType.BusinessComponent)]
    [LoggingContext]
    [SessionContext(SessionMode.FullAuto)]
    internal class DAEInvoiceRegistration
    {
        #region private  constant
        /// <summary>処理名</summary>
        internal const string Info = "デジタルインボイス登録情報";

        /// <summary>エラーコードのヘッダー部</summary>
        internal const string ErrCode = "DAReg";
        #endregion private  constant

        #region public method
        /// <summary>コンストラクタ</summary>
        public DAEInvoiceRegistration() {  }

        /// <summary>デジタルインボイス登録情報を更新する</summary>
        /// <param name="target">デジタルインボイス登録情報</param>
        /// <param name="updatedCount">更新件数</param>
        /// <returns><paramref name="target"/>に対して，キー情報以外の更新されたフィールド</returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEEInvoiceRegistration Update(BEEInvoiceRegistration target, out int updatedCount)
        {
            // The timestamp is set on target before it is wrapped, and that same instance, now
            // carrying the new time, is returned to the caller.
            target.UpdateTime = DateTime.Now;
            // updatedCount is whatever the gateway's Update returns; a count of 0 still lets this
            // method return target without throwing.
            updatedCount = new EInvoiceRegistrationGateway(new EInvoiceRegistration(target)).Update();
            return target;
        }
        #endregion public method

        #region public method
        /// <summary>デジタルインボイス登録情報を取得する</summary>
        /// <param name="withUpdlock">楽観的排他用の同期キー取得を行う場合は<see langword="true"/></param>
        /// <returns>デジタルインボイス登録情報</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEEInvoiceRegistration> Select(bool withUpdlock)
        {
            var result = new List<BEEInvoiceRegistration>();
            var gateway = new EInvoiceRegistrationGateway(new EInvoiceRegistration());
            var sb = new System.Text.StringBuilder();
            // No conditions are appended through qb, so the query is exactly the gateway's select
            // phrase plus any lock hints, and qb.Parameters is passed on with nothing added here.
            var qb = new TORMETO.BaseFramework.DB.WhereQueryBuilder(sb);
            sb.Append(gateway.SelectPhrase);
            if (withUpdlock)
            {
                // Hints for both SQL Server and PostgreSQL are appended in that order, each
                // preceded by a space; what each contributes depends on the text DatabaseFactory
                // returns.
                sb.AppendFormat(" {0}", TORMETO.BaseFramework.DB.DatabaseFactory.GetLockHintForSqlServer(TORMETO.BaseFramework.DB.QueryLockHint.ForUpdate));
                sb.AppendFormat(" {0}", TORMETO.BaseFramework.DB.DatabaseFactory.GetLockHintForPostgeSql(TORMETO.BaseFramework.DB.QueryLockHint.ForUpdate));
            }
            // Every row is mapped into result before the reader is disposed; when no rows match,
            // an empty list is returned, not null.
            using (var reader = gateway.ExecuteReader(sb, qb.Parameters))
            {
                while (reader.Read())
                {
                    result.Add(CreateFromReader(reader));
                }
            }
            return result;
        }

        /// <summary>リーダから情報を取得する</summary>
        /// <param name="reader">データリーダ</param>
        /// <returns>取得できたデータ</returns>
        protected static BEEInvoiceRegistration CreateFromReader(IDataReader reader)
        {
            var item = new BEEInvoiceRegistration();
            // Columns are read strictly by position through i++, so this sequence must match the
            // column order of the gateway's select phrase: 17 columns, from state at index 0 to
            // UpdateTime at index 16.
            var i = 0;
            // GetInt16 requires a smallint-compatible column, and the value is cast to State
            // without any range check.
            item.RegistrationState = (BEEInvoiceRegistration.State)reader.GetInt16(i++);
            item.PeppolAccessInfo = TORMETO.BaseFramework.DB.TableGateway.FromDBString(reader, i++);
            item.OneTimeKey = TORMETO.BaseFramework.DB.TableGateway.FromDBString(reader, i++);
            // Binary column at index 3; a null value leaves OneTimeKeyId at its default, and new
            // Guid(byte[]) accepts only a 16-byte array.
            var regId = TORMETO.BaseFramework.DB.TableGateway.FromDBBytes(reader, i++);
            if(regId != null) { item.OneTimeKeyId = new Guid(regId); }
            item.CompanyName = TORMETO.BaseFramework.DB.TableGateway.FromDBString(reader, i++);
            item.EnglishCompanyName = TORMETO.BaseFramework.DB.TableGateway.FromDBString(reader, i++);
            item.Department = TORMETO.BaseFramework.DB.TableGateway.FromDBString(reader, i++);
            item.Name = TORMETO.BaseFramework.DB.TableGateway.FromDBString(reader, i++);
            item.EnglishName = TORMETO.BaseFramework.DB.TableGateway.FromDBString(reader, i++);
            item.Tel = TORMETO.BaseFramework.DB.TableGateway.FromDBString(reader, i++);
            item.MailAddress = TORMETO.BaseFramework.DB.TableGateway.FromDBString(reader, i++);
            item.LegalNumber = TORMETO.BaseFramework.DB.TableGateway.FromDBString(reader, i++);
            item.RegistrationNumber = TORMETO.BaseFramework.DB.TableGateway.FromDBString(reader, i++);
            // ManagementId follows the same null-or-16-byte rule, reading index 13.
            var id = TORMETO.BaseFramework.DB.TableGateway.FromDBBytes(reader, i++);
            if(id != null) { item.ManagementId = new Guid(id); }
            item.ActivationCode = TORMETO.BaseFramework.DB.TableGateway.FromDBString(reader, i++);
            // TryCount is read as a string from index 15.
            item.TryCount = TORMETO.BaseFramework.DB.TableGateway.FromDBString(reader, i++);
            item.UpdateTime = TORMETO.BaseFramework.DB.TableGateway.FromDBDateTime(reader, i++);
            return item;
        }
        #endregion public method

    }
}
