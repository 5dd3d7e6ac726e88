/*
 * Reads and writes received-journal status rows for transaction details, and joins those rows with
 * transaction details fetched from an external API. SelectMLTransactionDetail gets one access
 * token and calls the API for each account. It parses the XML reply into SourceTransactionDetail
 * records, using a separate layout for bank and for card. It then looks up the stored statuses
 * through SelectStatus and builds BETransactionDetail entities with a key.
 * SelectReceivedJournalState and the insert and update methods all work on the
 * ReceivedJournalStatus table, identified by the pair DetailType and DetailId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Xml;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.DataAccess.DA.Journal.ReceivedJournal
{
    /// <summary>
    /// DA層クラス　クラス名：取引明細クラス
    /// </summary>
    [ExceptionContext("取引明細", Code, ServerLayerType.DataAccess)]
    [LoggingContext]
    [SessionContext(SessionMode.FullAuto)]
    internal class DATransactionDetail : ContextBoundObject
    {
        /// <summary>
        /// このDAクラスのコード
        /// </summary>
        private const string Code = "DATDE";

        /// <summary>
        /// 受信仕訳ステータスの取得
        /// </summary>
        /// <param name="ids">
        /// 明細ID群
        /// </param>
        /// <returns>
        /// 受信仕訳ステータスの一覧
        /// </returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEReceivedJournalStatus> SelectReceivedJournalState(IEnumerable<MLTransactionDetailId> ids, bool withUpdlock)
        {
            // Ids are grouped by account, so each SelectStatus call works with one account's
            // IndustryType. For example, ids (A,1), (A,2), (B,5) give two calls: one for A with
            // details 1 and 2, and one for B with detail 5. The result follows group order, not
            // input order.
            return ids.GroupBy(id => id.AccountId, id => id.DetailId).SelectMany(detailIdGroup => SelectStatus(detailIdGroup.Key, detailIdGroup, withUpdlock)).ToList();
        }

        /// <summary>
        /// Returns status rows for one account. Every entity built here gets the given accountId,
        /// because the query only selects DetailId, State and UpdateTime.
        /// </summary>
        private List<BEReceivedJournalStatus> SelectStatus(MLAccountId accountId, IEnumerable<int> detailIds, bool withUpdlock)
        {
            // SplitCollection breaks the ids into blocks and runs one query per block. The ToList
            // at the end runs every block and joins the results into a single list.
            return DACommonTool.SplitCollection(detailIds).SelectMany(detailIdBlock =>
            {
                WhereQueryBuilder queryBuilder = new WhereQueryBuilder(new StringBuilder("SELECT DetailId, State, UpdateTime FROM ReceivedJournalStatus "));
                //「READ UNCOMMITTED」の指定(MSSQL対応)
                if (withUpdlock)
                {
                    //排他ロック取得後ステータスが変更される（受信仕訳情報_ステータス(ReceivedJournalStatus)テーブルのデータが削除される)と
                    //「FOR UPDATE」を指定しても排他できないこと対応
                    queryBuilder.AppendQueryFormat("{0} ", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
                }
                queryBuilder.Append<MLIndustryType>("DetailType", accountId.IndustryType);
                // Adds the DetailId condition for the values in this block. The builder collects
                // the parameter values that are later passed to ExecuteReader.
                queryBuilder.AppendCollection("DetailId", detailIdBlock);
                //「FOR UPDATE」の指定(PostgreSQL対応)
                if (withUpdlock)
                {
                    // Two lock hints are appended at different places when withUpdlock is set. The
                    // first comes right after the table name and this one after the conditions, so
                    // both the order and the position of these appends must be kept.
                    queryBuilder.AppendQueryFormat(" {0} ", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
                }
                // The reader is disposed only after CreateFromReader has read it completely into a
                // list, so nothing lazy still holds it.
                using (IDataReader reader = new Database().ExecuteReader(queryBuilder.ToString(), queryBuilder.Parameters.ToArray(), CommandBehavior.Default))
                {
                    return CreateFromReader(reader, accountId);
                }
            }).ToList();
        }

        /// <summary>
        /// Maps each row by column position: 0 is DetailId, 1 is State, 2 is UpdateTime. This must
        /// match the SELECT column order in SelectStatus. If the reader has no rows, the list is
        /// empty.
        /// </summary>
        private List<BEReceivedJournalStatus> CreateFromReader(IDataReader reader, MLAccountId accountId)
        {
            List<BEReceivedJournalStatus> statuses = new List<BEReceivedJournalStatus>();
            while (reader.Read())
            {
                // The column index starts again at zero for each row and moves forward after each
                // read.
                int serial = 0;
                BEReceivedJournalStatus entity = new BEReceivedJournalStatus(new MLTransactionDetailId(reader.GetInt32(serial++), accountId));
                // State is read as Int16 and cast to the status enum. This matches the
                // DbType.Int16 used when the batch commands write it.
                entity.Status = (BEReceivedJournalStatus.ReceivedJournalStatusType)reader.GetInt16(serial++);
                entity.UpdateTime = TableGateway.FromDBDateTime(reader, serial++);

                statuses.Add(entity);
            }

            return statuses;
        }

        /// <summary>
        /// 取引明細情報の取得
        /// </summary>
        /// <param name="condition">
        /// 取引明細情報取得条件
        /// </param>
        /// <returns>
        /// 取引明細情報の一覧
        /// </returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BETransactionDetail> SelectMLTransactionDetail(IExternalApiAccessor accessor, BETransactionDetailCondition condition)
        {
            // One token is fetched up front and reused for every account. An Error status stops
            // the method before any detail request is made.
            ExternalApiResult<AccessToken> accessTokenResult = accessor.GetAccessToken();
            if (accessTokenResult.Status == BusinessStatus.Error)
            {
                throw new TormetoDAException();
            }

            // For each account: fetch the details, look up their stored statuses, then map each
            // detail. The results are joined in account order.
            return condition.MLAccountInfos.SelectMany(accountInfo =>
            {
                var details = GetDetail(accessor, accessTokenResult.Target, accountInfo, condition.PeriodDate);

                // This read never takes locks because withUpdlock is false. ToDictionary throws if
                // two returned rows share the same TransactionDetailId.
                var statuses = SelectStatus(accountInfo.AccountId, details.Select(detail => detail.DetailId.DetailId), false).ToDictionary(status => status.TransactionDetailId);

                return details.Select(detail =>
                {
                    // A detail with Deposits of 0 counts as a withdrawal, and any other value
                    // counts as a deposit. A card amount of -500 becomes Deposits 500, so it is a
                    // deposit. A detail where both amounts are zero counts as a withdrawal.
                    var activity = detail.Deposits == 0 ? AccountActivityType.Withdrawals : AccountActivityType.Deposits;
                    // Only the Bank industry type maps to the Bank source type; every other
                    // industry type maps to Card.
                    var sourcType = detail.DetailId.AccountId.IndustryType == MLIndustryType.Bank ? SourceDetailType.Bank : SourceDetailType.Card;
                    BETransactionDetailKey key = new BETransactionDetailKey(
                        new TransactionDetailKey(new TransactionDetailKeyKind(KeyCreatorType.ApiHelpDataCreator, activity, sourcType), detail.Key1, detail.Key2, detail.Key3));
                    // If a stored status exists, it is attached to the entity; otherwise the
                    // entity is built without one.
                    if (statuses.ContainsKey(detail.DetailId))
                    {
                        return new BETransactionDetail(detail.DetailId, key, statuses[detail.DetailId]) { TradingDate = detail.TrandingDate, Deposits = detail.Deposits, Withdrawals = detail.Withdrawals };
                    }
                    else
                    {
                        return new BETransactionDetail(detail.DetailId, key) { TradingDate = detail.TrandingDate, Deposits = detail.Deposits, Withdrawals = detail.Withdrawals };
                    }
                });
            }).ToList();
        }

        /// <summary>
        /// Fetches and parses one account's details for the period. A transport Error throws. A
        /// reply whose status is not 1 gives an empty sequence when its errorCode means NotFound,
        /// and throws for any other code. A successful reply is parsed by industry type.
        /// </summary>
        private IEnumerable<SourceTransactionDetail> GetDetail(IExternalApiAccessor accessor, AccessToken accessToken, MLAccountInfo accountInfo, PeriodDate period)
        {
            var result = accessor.GetTransactionDetail(accessToken, accountInfo, period);
            if (result.Status == BusinessStatus.Error)
            {
                throw new TormetoDAException();
            }

            if (!SuccessRequest(result.Target))
            {
                if (GetErrorType(result.Target) == ErrorType.NotFound)
                {
                    return Enumerable.Empty<SourceTransactionDetail>();
                }

                throw new TormetoDAException();
            }

            if (accountInfo.AccountId.IndustryType == MLIndustryType.Bank)
            {
                return this.ParseBankDetail(result.Target, accountInfo.AccountId);
            }
            else
            {
                return this.ParseCardDetail(result.Target, accountInfo.AccountId);
            }
        }

        /// <summary>
        /// Parses a bank reply: each meisai element becomes one detail. The field tags used below
        /// must be present in every meisai, or reading InnerText on the missing item throws.
        /// Convert throws on text that is not numeric.
        /// </summary>
        private List<SourceTransactionDetail> ParseBankDetail(string xml, MLAccountId accountId)
        {
            List<SourceTransactionDetail> details = new List<SourceTransactionDetail>();

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(xml);
            foreach (XmlNode node in xmlDoc.GetElementsByTagName("meisai"))
            {
                // Each element is loaded into its own document, so
                // GetElementsByTagName(...).Item(0) finds this element's field and not the first
                // one in the whole reply.
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(node.OuterXml);

                string dateText = doc.GetElementsByTagName("transDate").Item(0).InnerText;
                // A row with an unusable date is skipped, and the rest of the reply is still
                // parsed.
                if (!this.ValidateDateText(dateText))
                {
                    continue;
                }

                int detailId = System.Convert.ToInt32(doc.GetElementsByTagName("transSid").Item(0).InnerText);
                decimal deposits = System.Convert.ToDecimal(doc.GetElementsByTagName("inAmt").Item(0).InnerText);
                decimal withdrawals = System.Convert.ToDecimal(doc.GetElementsByTagName("outAmt").Item(0).InnerText);
                // int.Parse cannot fail here, because ValidateDateText has already parsed the same
                // text.
                IntDate date = new IntDate(int.Parse(dateText));
                // Summary, remark and branch become the three key texts later used in
                // TransactionDetailKey.
                string key1 = doc.GetElementsByTagName("summary").Item(0).InnerText;
                string key2 = doc.GetElementsByTagName("remark").Item(0).InnerText;
                string key3 = doc.GetElementsByTagName("transBranch").Item(0).InnerText;

                details.Add(new SourceTransactionDetail
                {
                    DetailId = new MLTransactionDetailId(detailId, accountId),
                    TrandingDate = date,
                    Deposits = deposits,
                    Withdrawals = withdrawals,
                    Key1 = key1,
                    Key2 = key2,
                    Key3 = key3
                });
            }

            return details;
        }

        /// <summary>
        /// Parses a card reply in the same way as the bank one, but takes the date from useDate and
        /// reads one signed amount.
        /// </summary>
        private List<SourceTransactionDetail> ParseCardDetail(string xml, MLAccountId accountId)
        {
            List<SourceTransactionDetail> details = new List<SourceTransactionDetail>();

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(xml);
            foreach (XmlNode node in xmlDoc.GetElementsByTagName("meisai"))
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(node.OuterXml);

                string dateText = doc.GetElementsByTagName("useDate").Item(0).InnerText;
                if (!this.ValidateDateText(dateText))
                {
                    continue;
                }

                int detailId = System.Convert.ToInt32(doc.GetElementsByTagName("transSid").Item(0).InnerText);
                decimal amount = System.Convert.ToDecimal(doc.GetElementsByTagName("useAmt").Item(0).InnerText);
                IntDate date = new IntDate(int.Parse(dateText));
                string key1 = doc.GetElementsByTagName("useContent").Item(0).InnerText; //摘要
                string key2 = doc.GetElementsByTagName("usePerson").Item(0).InnerText; //利用者
                string key3 = string.Empty;

                details.Add(new SourceTransactionDetail
                {
                    DetailId = new MLTransactionDetailId(detailId, accountId),
                    TrandingDate = date,
                    Deposits = amount < 0 ? -amount : 0,
                    Withdrawals = amount > 0 ? amount : 0,
                    Key1 = key1,
                    Key2 = key2,
                    Key3 = key3
                });
            }

            return details;
        }

        /// <summary>
        /// A date text is accepted only if it passes three checks in order: it parses as an
        /// integer, IntDate.Validate accepts it, and both its month and day are nonzero.
        /// </summary>
        private bool ValidateDateText(string dateText)
        {
            int date;
            if (!int.TryParse(dateText, out date))
            {
                return false;
            }

            if (!IntDate.Validate(date))
            {
                return false;
            }

            IntDate intDate = new IntDate(date);
            return intDate.Month != 0 && intDate.Day != 0;
        }

        /// <summary>
        /// A reply counts as a success only when its status element holds 1. This method and
        /// GetErrorType each load their own XmlDocument from the same string.
        /// </summary>
        private bool SuccessRequest(string xml)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(xml);

            return System.Convert.ToInt32(xmlDoc.GetElementsByTagName("status").Item(0).InnerText) == 1;
        }

        /// <summary>
        /// Maps errorCode "01" to NotFound and "02" to InvalidParameter; any other code becomes
        /// SystemError. GetDetail treats only NotFound differently.
        /// </summary>
        private ErrorType GetErrorType(string xml)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(xml);
            string errorCode = xmlDoc.GetElementsByTagName("errorCode").Item(0).InnerText;
            if (errorCode == "01")
            {
                return ErrorType.NotFound;
            }
            if (errorCode == "02")
            {
                return ErrorType.InvalidParameter;
            }

            return ErrorType.SystemError;
        }

        /// <summary>
        /// A null input throws, and an empty input returns a new list without touching the
        /// database. Otherwise each target is cloned, and the cloned list is both written and
        /// returned.
        /// </summary>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEReceivedJournalStatus> InsertReceivedJournalStatus(IEnumerable<BEReceivedJournalStatus> targets)
        {
            if (null == targets)
            {
                throw AccExceptionFactory.CreateArgumentNullException(nameof(targets));
            }

            if (targets.Count() == 0)
            {
                return new List<BEReceivedJournalStatus>();
            }

            List<BEReceivedJournalStatus> items = targets.Select(target => target.Clone()).ToList();

            (new BatchInsertCommand<BEReceivedJournalStatus>("ReceivedJournalStatus", 10, this.CreateBatchInsertCommandDataList(), null, 0)).Execute(items);

            return items;
        }

        /// <summary>
        /// The four insert columns. DetailType comes from the account's IndustryType, which is the
        /// same value SelectStatus filters on and the update uses as its condition.
        /// </summary>
        private List<BatchCommandData<BEReceivedJournalStatus>> CreateBatchInsertCommandDataList()
        {
            return new List<BatchCommandData<BEReceivedJournalStatus>>
            {
                new BatchCommandData<BEReceivedJournalStatus>("DetailType", DbType.Int16, null, entity => entity.TransactionDetailId.AccountId.IndustryType),
                new BatchCommandData<BEReceivedJournalStatus>("DetailId", DbType.Int32, null, entity => entity.TransactionDetailId.DetailId),
                new BatchCommandData<BEReceivedJournalStatus>("State", DbType.Int16, null, entity => entity.Status),
                new BatchCommandData<BEReceivedJournalStatus>("UpdateTime", DbType.DateTime, null, entity => TableGateway.ToDBDateTime(entity.UpdateTime))
            };
        }

        /// <summary>
        /// Same input rules as the insert: null throws, empty returns an empty list, and otherwise
        /// the clones are written and returned.
        /// </summary>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEReceivedJournalStatus> UpdateReceivedJournalStatus(IEnumerable<BEReceivedJournalStatus> targets)
        {
            if (null == targets)
            {
                throw AccExceptionFactory.CreateArgumentNullException(nameof(targets));
            }

            if (targets.Count() == 0)
            {
                return new List<BEReceivedJournalStatus>();
            }

            List<BEReceivedJournalStatus> items = targets.Select(target => target.Clone()).ToList();

            (new BatchUpdateCommand<BEReceivedJournalStatus>(
                "ReceivedJournalStatus",
                10,
                this.CreateBatchUpdateCommandDataList(),
                null,
                this.CreateBatchUpdateConditionCommandDataList())).Execute(items);

            return items;
        }

        /// <summary>
        /// The update WHERE columns: a row is identified by DetailType and DetailId, the same pair
        /// SelectStatus filters on.
        /// </summary>
        private List<BatchCommandData<BEReceivedJournalStatus>> CreateBatchUpdateConditionCommandDataList()
        {
            return new List<BatchCommandData<BEReceivedJournalStatus>>
            {
                new BatchCommandData<BEReceivedJournalStatus>("DetailType", DbType.Int16, null, entity => entity.TransactionDetailId.AccountId.IndustryType),
                new BatchCommandData<BEReceivedJournalStatus>("DetailId", DbType.Int32, null, entity => entity.TransactionDetailId.DetailId)
            };
        }

        /// <summary>
        /// The update SET columns. Only State and UpdateTime change; the identifying pair is never
        /// rewritten.
        /// </summary>
        private List<BatchCommandData<BEReceivedJournalStatus>> CreateBatchUpdateCommandDataList()
        {
            return new List<BatchCommandData<BEReceivedJournalStatus>>
            {
                new BatchCommandData<BEReceivedJournalStatus>("State", DbType.Int16, null, entity => entity.Status),
                new BatchCommandData<BEReceivedJournalStatus>("UpdateTime", DbType.DateTime, null, entity => TableGateway.ToDBDateTime(entity.UpdateTime))
            };
        }

        /// <summary>
        /// The parsed form of one API row, used only inside SelectMLTransactionDetail. For a bank
        /// row, Key1 to Key3 are summary, remark and branch; for a card row they are content,
        /// person and an empty string.
        /// </summary>
        private class SourceTransactionDetail
        {
            public MLTransactionDetailId DetailId { get; set; }

            public IntDate TrandingDate { get; set; }

            public decimal Deposits { get; set; }

            public decimal Withdrawals { get; set; }

            public string Key1 { get; set; }

            public string Key2 { get; set; }

            public string Key3 { get; set; }
        }

        /// <summary>
        /// The result of GetErrorType, sorting the errorCode of a failed reply.
        /// </summary>
        private enum ErrorType
        {
            SystemError,
            NotFound,
            InvalidParameter
        }
    }
}
