/*
 * Works on the same DealReceivedJournalLog table, but maps rows to and from the structured
 * BEDealReceivedJournal shape. The Dr columns map to MainElements, the Cr columns to
 * MatchElements, and Summary, Number1 and Number2 to JournalSummary. SelectDealDataDetail and
 * SelectDealDataDetailCount build the same SQL as Select and SelectCount in the other part of this
 * class, but CreateDealFromReader looks columns up by name, not by position. DeleteById removes
 * every line of one deal. BatchInsert copies its inputs and writes them through
 * BatchInsertCommand, using the column list from CreateBatchInsertCommandDataList.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

using DB = TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    using Acc = TORMETO.Acc.BusinessEntity;

    //取引仕訳転送ログテーブル(DealReceivedJournalLog)のデータアクセスクラス。
    [BaseFramework.ExceptionContext("取引仕訳転送ログ", "DADRJ", BaseFramework.ServerLayerType.DataAccess)]
    [BaseFramework.LoggingContext]
    [BaseFramework.SessionContext(BaseFramework.SessionMode.FullAuto)]
    internal partial class DADealReceivedJournalLog : System.ContextBoundObject
    {
        /// <summary>
        /// These two strings are the same values given to the ExceptionContext attribute on this
        /// class.
        /// </summary>
        internal const string Info = "取引仕訳転送ログ";
        internal const string ErrCode = "DADRJ";

        //リーダからBusinessEntity生成
        private Acc.BEDealReceivedJournal CreateDealFromReader(IDataReader reader)
        {
            // Each column is found with GetOrdinal by name, so this mapping does not depend on the
            // order of SelectPhrase, unlike CreateFromReader. The lookups run again for every row.
            // Date1–Date5, JournalDate and JournalNumber go through FromDBInt here, while
            // CreateFromReader uses GetInt32 for them. Number3–Number5 stay on the entity itself
            // and are not part of JournalSummary.
            return new Acc.BEDealReceivedJournal
            {
                DealDataId = reader.GetInt32(reader.GetOrdinal("DealDataId")),
                LineNumber = reader.GetInt32(reader.GetOrdinal("LineNumber")),
                MgrId = reader.GetInt32(reader.GetOrdinal("MgrId")),
                InputUserMgrId = DB.TableGateway.FromDBInt(reader, reader.GetOrdinal("InputUserMgrId")),
                InputUserBuGroupId = DB.TableGateway.FromDBInt(reader, reader.GetOrdinal("InputUserBuGroupId")),
                MainElements = new Acc.BEDealJournalElements(Acc.BEDealJournalElements.JournalElementType.Main)
                {
                    KmkId = DB.TableGateway.FromDBInt(reader, reader.GetOrdinal("DrKmkId")),
                    HojoId = DB.TableGateway.FromDBInt(reader, reader.GetOrdinal("DrHojoId")),
                    ShoId = DB.TableGateway.FromDBInt(reader, reader.GetOrdinal("DrShoId")),
                    TaxClassId = DB.TableGateway.FromDBInt(reader, reader.GetOrdinal("DrTaxClassId")),
                    TaxCalcMode = (BaseFramework.TaxCalcMode)reader.GetInt16(reader.GetOrdinal("DrTaxCalcMode")),
                    BuId = DB.TableGateway.FromDBInt(reader, reader.GetOrdinal("DrBuId")),
                    Money = reader.GetDecimal(reader.GetOrdinal("DrMoney")),
                    TaxMoney = reader.GetDecimal(reader.GetOrdinal("DrTaxMoney"))
                },
                MatchElements = new Acc.BEDealJournalElements(Acc.BEDealJournalElements.JournalElementType.Match)
                {
                    KmkId = DB.TableGateway.FromDBInt(reader, reader.GetOrdinal("CrKmkId")),
                    HojoId = DB.TableGateway.FromDBInt(reader, reader.GetOrdinal("CrHojoId")),
                    ShoId = DB.TableGateway.FromDBInt(reader, reader.GetOrdinal("CrShoId")),
                    TaxClassId = DB.TableGateway.FromDBInt(reader, reader.GetOrdinal("CrTaxClassId")),
                    TaxCalcMode = (BaseFramework.TaxCalcMode)reader.GetInt16(reader.GetOrdinal("CrTaxCalcMode")),
                    BuId = DB.TableGateway.FromDBInt(reader, reader.GetOrdinal("CrBuId")),
                    Money = reader.GetDecimal(reader.GetOrdinal("CrMoney")),
                    TaxMoney = reader.GetDecimal(reader.GetOrdinal("CrTaxMoney"))
                },
                JournalSummary = new Acc.BEDealJournalSummary
                {
                    SummaryText = DB.TableGateway.FromDBString(reader, reader.GetOrdinal("Summary")),
                    Number1 = DB.TableGateway.FromDBString(reader, reader.GetOrdinal("Number1")),
                    Number2 = DB.TableGateway.FromDBString(reader, reader.GetOrdinal("Number2"))
                },
                Number3 = DB.TableGateway.FromDBString(reader, reader.GetOrdinal("Number3")),
                Number4 = DB.TableGateway.FromDBString(reader, reader.GetOrdinal("Number4")),
                Number5 = DB.TableGateway.FromDBString(reader, reader.GetOrdinal("Number5")),
                Money1 = reader.GetDecimal(reader.GetOrdinal("Money1")),
                Money2 = reader.GetDecimal(reader.GetOrdinal("Money2")),
                Money3 = reader.GetDecimal(reader.GetOrdinal("Money3")),
                Money4 = reader.GetDecimal(reader.GetOrdinal("Money4")),
                Money5 = reader.GetDecimal(reader.GetOrdinal("Money5")),
                Text1 = DB.TableGateway.FromDBString(reader, reader.GetOrdinal("Text1")),
                Text2 = DB.TableGateway.FromDBString(reader, reader.GetOrdinal("Text2")),
                Text3 = DB.TableGateway.FromDBString(reader, reader.GetOrdinal("Text3")),
                Text4 = DB.TableGateway.FromDBString(reader, reader.GetOrdinal("Text4")),
                Text5 = DB.TableGateway.FromDBString(reader, reader.GetOrdinal("Text5")),
                Date1 = (BaseFramework.IntDate)DB.TableGateway.FromDBInt(reader, reader.GetOrdinal("Date1")),
                Date2 = (BaseFramework.IntDate)DB.TableGateway.FromDBInt(reader, reader.GetOrdinal("Date2")),
                Date3 = (BaseFramework.IntDate)DB.TableGateway.FromDBInt(reader, reader.GetOrdinal("Date3")),
                Date4 = (BaseFramework.IntDate)DB.TableGateway.FromDBInt(reader, reader.GetOrdinal("Date4")),
                Date5 = (BaseFramework.IntDate)DB.TableGateway.FromDBInt(reader, reader.GetOrdinal("Date5")),
                JournalDate = (BaseFramework.IntDate)DB.TableGateway.FromDBInt(reader, reader.GetOrdinal("JournalDate")),
                JournalNumber = DB.TableGateway.FromDBInt(reader, reader.GetOrdinal("JournalNumber")),
                InTranType = (Acc.InTranType)reader.GetInt16(reader.GetOrdinal("InTranType")),
                UpdateTime = DB.TableGateway.FromDBDateTime(reader, reader.GetOrdinal("UpdateTime"))
            };
        }

        //明細用Where句生成
        private void AppendDetailWherePhrase(DB.WhereQueryBuilder whereQuery, Acc.BEDealReceivedJournalLogCondition beCondition)
        {
            // SelectDealDataDetail and SelectDealDataDetailCount already check for null. This
            // guard repeats that check for any other caller.
            if (beCondition == null) return;

            // Only DealDataId filters the rows, which is the same filter as AppendWherePhrase, so
            // detail queries and log queries select the same rows for the same condition.
            DB.WhereQueryBuilderHelper.Append(whereQuery, beCondition.DealDataIdOperator, "DealDataId", beCondition.DealDataId, beCondition.DealDataIdCollection);
        }

        //明細テーブルSELECT
        [BaseFramework.MethodException(BaseFramework.ExceptionVerbType.Select)]
        [BaseFramework.TransactionSupport(BaseFramework.TransactionMode.Required)]
        public virtual List<BusinessEntity.BEDealReceivedJournal> SelectDealDataDetail(BusinessEntity.BEDealReceivedJournalLogCondition beCondition, bool withUpdlock)
        {
            // An empty list is returned when nothing matches, never null.
            var result = new List<BusinessEntity.BEDealReceivedJournal>();

            var gateway = new DealReceivedJournalLogGateway();
            var sb = new StringBuilder();
            // sb collects the select phrase, the lock hint, the WHERE text, ORDER BY and the
            // trailing hint, in that order, because whereQuery writes into sb.
            var whereQuery = new DB.WhereQueryBuilder(sb);

            // The select phrase comes first, as in Select. Its column names must include every
            // name CreateDealFromReader asks GetOrdinal for.
            sb.Append(gateway.SelectPhrase);

            // 排他ロック
            if (withUpdlock)
                sb.AppendFormat(" {0}", DB.DatabaseFactory.GetLockHintForSqlServer(DB.QueryLockHint.ForUpdate));

            // The WHERE text is appended after the SQL Server lock hint and before the ORDER BY
            // text.
            if (beCondition != null)
                AppendDetailWherePhrase(whereQuery, beCondition);

            // ソート
            var orderBy = new List<string>();
            // 明細テーブルデータ取得
            if (beCondition == null || beCondition.OrderBy == BusinessEntity.BEDealReceivedJournalLogCondition.OrderByType.DealReceivedJournalLog)
                orderBy.AddRange(new string[] { DealReceivedJournalLogGateway.ColumnName.DealDataId, DealReceivedJournalLogGateway.ColumnName.LineNumber });
            // orderBy is filled when the condition is null or its OrderBy is DealReceivedJournalLog
            // (the default). With OrderBy None, no ORDER BY is written.
            if (orderBy.Count > 0)
            {
                // Ascending unless a condition is given with OrderByDirection false. For example,
                // a condition with OrderByDirection true sorts DealDataId and LineNumber both
                // ascending.
                bool asc = (beCondition != null && !(beCondition.OrderByDirection)) ? false : true;
                StringBuilder orderByPhrase = new StringBuilder();
                orderByPhrase.Append(" ORDER BY ");
                // Each sort column goes through GetOrderbyColumn with the same direction, and the
                // results are joined with ", ".
                orderByPhrase.Append(string.Join(", ", orderBy.ConvertAll(s => DB.DatabaseFactory.GetOrderbyColumn(s, asc)).ToArray()));
                sb.Append(orderByPhrase.ToString());
            }
            // The PostgreSQL-style hint is placed after ORDER BY, at the end of the statement.
            if (withUpdlock)
                sb.AppendFormat(" {0}", DB.DatabaseFactory.GetLockHintForPostgeSql(DB.QueryLockHint.ForUpdate));

            // 一件ずつ読んで返す
            using (IDataReader reader = gateway.ExecuteReader(sb, whereQuery.Parameters))
            {
                while (reader.Read()) result.Add(CreateDealFromReader(reader));
            }
            // The using block has already closed the reader, so the list is fully built before it
            // is returned.
            return result;
        }
        [BaseFramework.MethodException(BaseFramework.ExceptionVerbType.Select)]
        [BaseFramework.TransactionSupport(BaseFramework.TransactionMode.Required)]
        public virtual List<BusinessEntity.BEDealReceivedJournal> SelectDealDataDetail(BusinessEntity.BEDealReceivedJournalLogCondition beCondition)
        {
            // This overload never locks rows.
            return SelectDealDataDetail(beCondition, false);
        }

        //明細テーブル件数SELECT
        [BaseFramework.MethodException(BaseFramework.ExceptionVerbType.Select)]
        [BaseFramework.TransactionSupport(BaseFramework.TransactionMode.Required)]
        public virtual int SelectDealDataDetailCount(BusinessEntity.BEDealReceivedJournalLogCondition beCondition)
        {
            //データベース依存性のある機能なのでゲートウェイを直接使用
            DealReceivedJournalLogGateway gateway = new DealReceivedJournalLogGateway();

            // This follows the same steps as SelectCount: count phrase, then the shared WHERE
            // text. There is no ORDER BY or lock.
            StringBuilder whereBuilder = new StringBuilder();
            DB.WhereQueryBuilder whereQuery = new DB.WhereQueryBuilder(whereBuilder);

            // The count uses the same DealDataId filter as SelectDealDataDetail, so for a given
            // condition the two agree on how many rows there are.
            whereBuilder.Append(gateway.SelectCountPhrase);

            // WHERE句生成
            if (beCondition != null)
                AppendDetailWherePhrase(whereQuery, beCondition);

            // The cast unboxes the scalar, so it requires a boxed Int32 from ExecuteScalar.
            return (int)gateway.ExecuteScalar(whereBuilder, whereQuery.Parameters);
        }

        //明細テーブル削除
        [BaseFramework.MethodException(BaseFramework.ExceptionVerbType.Delete)]
        [BaseFramework.TransactionSupport(BaseFramework.TransactionMode.Required)]
        public virtual int DeleteById(int id)
        {
            //データベース依存性のある機能なのでゲートウェイを直接使用
            DealReceivedJournalLogGateway gateway = new DealReceivedJournalLogGateway();

            // The builder starts empty. The DELETE text is appended next, and then the condition.
            StringBuilder whereBuilder = new StringBuilder();
            DB.WhereQueryBuilder whereQuery = new DB.WhereQueryBuilder(whereBuilder);

            // The statement names the table directly and does not go through the gateway's Delete.
            whereBuilder.Append("DELETE FROM DealReceivedJournalLog");

            // WHERE句生成
            whereQuery.Append<int>(DealReceivedJournalLogGateway.ColumnName.DealDataId, id);

            return gateway.ExecuteCommand(whereBuilder, whereQuery.Parameters); ;
        }

        //取引仕訳明細テーブル複数行登録
        [BaseFramework.MethodException(BaseFramework.ExceptionVerbType.Insert)]
        [BaseFramework.TransactionSupport(BaseFramework.TransactionMode.Required)]
        public virtual List<BusinessEntity.BEDealReceivedJournal> BatchInsert(IEnumerable<BusinessEntity.BEDealReceivedJournal> targets)
        {
            // A null sequence throws the factory's argument-null exception before any work is
            // done.
            if (targets == null) throw BusinessEntity.AccExceptionFactory.CreateArgumentNullException("targets");
            // An empty input returns a new empty list and builds no command, so nothing reaches
            // the database.
            if (!(targets.Any())) return new List<BusinessEntity.BEDealReceivedJournal>(); ;

            // バッチ登録用リストを作成。複製を作成して登録データが変更された場合のぶれを防ぐ。
            List<BusinessEntity.BEDealReceivedJournal> batchTargets =
                targets.Select(target => (BusinessEntity.BEDealReceivedJournal)target.Clone()).ToList();

            // The command targets the DealReceivedJournalLog table and takes its columns from
            // CreateBatchInsertCommandDataList. UpdateTime is not stamped here, unlike Insert, so
            // each row keeps whatever UpdateTime its entity already carries.
            var command = new BatchInsertCommand<BusinessEntity.BEDealReceivedJournal>(
                "DealReceivedJournalLog",
                10,
                CreateBatchInsertCommandDataList(),
                null,
                0);

            // バッチ登録実施
            command.Execute(batchTargets);

            // The copies are returned, not the caller's objects, so later changes to either set do
            // not affect the other.
            return batchTargets;
        }

        // バッチ登録用データ
        private List<BatchCommandData<BusinessEntity.BEDealReceivedJournal>> CreateBatchInsertCommandDataList()
        {
            // Each entry gives a column name, a DbType, an optional size and a getter for the
            // entity. The sizes are 256 for Summary and Text1–Text5, 6 for Number1, 23 for Number2
            // and 40 for Number3–Number5; the others are null. The 46 entries follow the same
            // column order as Insert's arguments. The getters read MainElements, MatchElements and
            // JournalSummary, so each entity must have those set. The tax modes and InTranType are
            // passed as enum values against DbType.Int16, and money as DbType.Currency.
            return new List<BatchCommandData<BusinessEntity.BEDealReceivedJournal>>(
                new BatchCommandData<BusinessEntity.BEDealReceivedJournal>[]
                {
                    new BatchCommandData<BusinessEntity.BEDealReceivedJournal>(
                        "DealDataId",
                        DbType.Int32,
                        null,
                        entity => entity.DealDataId),

                    new BatchCommandData<BusinessEntity.BEDealReceivedJournal>(
                       "LineNumber",
                       DbType.Int32,
                       null,
                       entity => entity.LineNumber),

                    new BatchCommandData<BusinessEntity.BEDealReceivedJournal>(
                        "MgrId",
                        DbType.Int32,
                        null,
                        entity => entity.MgrId),

                    new BatchCommandData<BusinessEntity.BEDealReceivedJournal>(
                        "InputUserMgrId",
                        DbType.Int32,
                        null,
                        entity => TORMETO.BaseFramework.DB.TableGateway.ToDBInt(entity.InputUserMgrId)),

                    new BatchCommandData<BusinessEntity.BEDealReceivedJournal>(
                        "InputUserBuGroupId",
                        DbType.Int32,
                        null,
                        entity => TORMETO.BaseFramework.DB.TableGateway.ToDBInt(entity.InputUserBuGroupId)),

                    new BatchCommandData<BusinessEntity.BEDealReceivedJournal>(
                        "DrBuId",
                        DbType.Int32,
                        null,
                        entity => TORMETO.BaseFramework.DB.TableGateway.ToDBInt(entity.MainElements.BuId)),

                    new BatchCommandData<BusinessEntity.BEDealReceivedJournal>(
                        "DrKmkId",
                        DbType.Int32,
                        null,
                        entity => TORMETO.BaseFramework.DB.TableGateway.ToDBInt(entity.MainElements.KmkId)),

                    new BatchCommandData<BusinessEntity.BEDealReceivedJournal>(
                        "DrHojoId",
                        DbType.Int32,
                        null,
                        entity => TORMETO.BaseFramework.DB.TableGateway.ToDBInt(entity.MainElements.HojoId)),

                    new BatchCommandData<BusinessEntity.BEDealReceivedJournal>(
                        "DrShoId",
                        DbType.Int32,
                        null,
                        entity => TORMETO.BaseFramework.DB.TableGateway.ToDBInt(entity.MainElements.ShoId)),

                    new BatchCommandData<BusinessEntity.BEDealReceivedJournal>(
                        "DrTaxClassId",
                        DbType.Int32,
                        null,
                        entity => TORMETO.BaseFramework.DB.TableGateway.ToDBInt(entity.MainElements.TaxClassId)),

                    new BatchCommandData<BusinessEntity.BEDealReceivedJournal>(
                        "DrTaxCalcMode",
                        DbType.Int16,
                        null,
                        entity => entity.MainElements.TaxCalcMode),

                    new BatchCommandData<BusinessEntity.BEDealReceivedJournal>(
                        "DrMoney",
                        DbType.Currency,
                        null,
                        entity => entity.MainElements.Money),

                    new BatchCommandData<BusinessEntity.BEDealReceivedJournal>(
                        "DrTaxMoney",
                        DbType.Currency,
                        null,
                        entity => entity.MainElements.TaxMoney),

                    new BatchCommandData<BusinessEntity.BEDealReceivedJournal>(
                        "CrBuId",
                        DbType.Int32,
                        null,
                        entity => TORMETO.BaseFramework.DB.TableGateway.ToDBInt(entity.MatchElements.BuId)),

                    new BatchCommandData<BusinessEntity.BEDealReceivedJournal>(
                        "CrKmkId",
                        DbType.Int32,
                        null,
                        entity => TORMETO.BaseFramework.DB.TableGateway.ToDBInt(entity.MatchElements.KmkId)),

                    new BatchCommandData<BusinessEntity.BEDealReceivedJournal>(
                        "CrHojoId",
                        DbType.Int32,
                        null,
                        entity => TORMETO.BaseFramework.DB.TableGateway.ToDBInt(entity.MatchElements.HojoId)),

                    new BatchCommandData<BusinessEntity.BEDealReceivedJournal>(
                        "CrShoId",
                        DbType.Int32,
                        null,
                        entity => TORMETO.BaseFramework.DB.TableGateway.ToDBInt(entity.MatchElements.ShoId)),

                    new BatchCommandData<BusinessEntity.BEDealReceivedJournal>(
                        "CrTaxClassId",
                        DbType.Int32,
                        null,
                        entity => TORMETO.BaseFramework.DB.TableGateway.ToDBInt(entity.MatchElements.TaxClassId)),

                    new BatchCommandData<BusinessEntity.BEDealReceivedJournal>(
                        "CrTaxCalcMode",
                        DbType.Int16,
                        null,
                        entity => entity.MatchElements.TaxCalcMode),

                    new BatchCommandData<BusinessEntity.BEDealReceivedJournal>(
                        "CrMoney",
                        DbType.Currency,
                        null,
                        entity => entity.MatchElements.Money),

                    new BatchCommandData<BusinessEntity.BEDealReceivedJournal>(
                        "CrTaxMoney",
                        DbType.Currency,
                        null,
                        entity => entity.MatchElements.TaxMoney),

                    new BatchCommandData<BusinessEntity.BEDealReceivedJournal>(
                        "Summary",
                        DbType.String,
                        256,
                        entity => TORMETO.BaseFramework.DB.TableGateway.ToDBString(entity.JournalSummary.SummaryText)),

                    new BatchCommandData<BusinessEntity.BEDealReceivedJournal>(
                        "Number1",
                        DbType.String,
                        6,
                        entity => TORMETO.BaseFramework.DB.TableGateway.ToDBString(entity.Number1)),

                    new BatchCommandData<BusinessEntity.BEDealReceivedJournal>(
                        "Number2",
                        DbType.String,
                        23,
                        entity => TORMETO.BaseFramework.DB.TableGateway.ToDBString(entity.Number2)),

                    new BatchCommandData<BusinessEntity.BEDealReceivedJournal>(
                        "Number3",
                        DbType.String,
                        40,
                        entity => TORMETO.BaseFramework.DB.TableGateway.ToDBString(entity.Number3)),

                    new BatchCommandData<BusinessEntity.BEDealReceivedJournal>(
                        "Number4",
                        DbType.String,
                        40,
                        entity => TORMETO.BaseFramework.DB.TableGateway.ToDBString(entity.Number4)),

                    new BatchCommandData<BusinessEntity.BEDealReceivedJournal>(
                        "Number5",
                        DbType.String,
                        40,
                        entity => TORMETO.BaseFramework.DB.TableGateway.ToDBString(entity.Number5)),

                    new BatchCommandData<BusinessEntity.BEDealReceivedJournal>(
                        "Money1",
                        DbType.Currency,
                        null,
                        entity => entity.Money1),

                    new BatchCommandData<BusinessEntity.BEDealReceivedJournal>(
                        "Money2",
                        DbType.Currency,
                        null,
                        entity => entity.Money2),

                    new BatchCommandData<BusinessEntity.BEDealReceivedJournal>(
                        "Money3",
                        DbType.Currency,
                        null,
                        entity => entity.Money3),

                    new BatchCommandData<BusinessEntity.BEDealReceivedJournal>(
                        "Money4",
                        DbType.Currency,
                        null,
                        entity => entity.Money4),

                    new BatchCommandData<BusinessEntity.BEDealReceivedJournal>(
                        "Money5",
                        DbType.Currency,
                        null,
                        entity => entity.Money5),

                    new BatchCommandData<BusinessEntity.BEDealReceivedJournal>(
                        "Text1",
                        DbType.String,
                        256,
                        entity => TORMETO.BaseFramework.DB.TableGateway.ToDBString(entity.Text1)),

                    new BatchCommandData<BusinessEntity.BEDealReceivedJournal>(
                        "Text2",
                        DbType.String,
                        256,
                        entity => TORMETO.BaseFramework.DB.TableGateway.ToDBString(entity.Text2)),

                    new BatchCommandData<BusinessEntity.BEDealReceivedJournal>(
                        "Text3",
                        DbType.String,
                        256,
                        entity => TORMETO.BaseFramework.DB.TableGateway.ToDBString(entity.Text3)),

                    new BatchCommandData<BusinessEntity.BEDealReceivedJournal>(
                        "Text4",
                        DbType.String,
                        256,
                        entity => TORMETO.BaseFramework.DB.TableGateway.ToDBString(entity.Text4)),

                    new BatchCommandData<BusinessEntity.BEDealReceivedJournal>(
                        "Text5",
                        DbType.String,
                        256,
                        entity => TORMETO.BaseFramework.DB.TableGateway.ToDBString(entity.Text5)),

                    new BatchCommandData<BusinessEntity.BEDealReceivedJournal>(
                        "Date1",
                        DbType.Int32,
                        null,
                        entity => (int)entity.Date1),

                    new BatchCommandData<BusinessEntity.BEDealReceivedJournal>(
                        "Date2",
                        DbType.Int32,
                        null,
                        entity => (int)entity.Date2),

                    new BatchCommandData<BusinessEntity.BEDealReceivedJournal>(
                        "Date3",
                        DbType.Int32,
                        null,
                        entity => (int)entity.Date3),

                    new BatchCommandData<BusinessEntity.BEDealReceivedJournal>(
                        "Date4",
                        DbType.Int32,
                        null,
                        entity => (int)entity.Date4),

                    new BatchCommandData<BusinessEntity.BEDealReceivedJournal>(
                        "Date5",
                        DbType.Int32,
                        null,
                        entity => (int)entity.Date5),

                    new BatchCommandData<BusinessEntity.BEDealReceivedJournal>(
                        "JournalDate",
                        DbType.Int32,
                        null,
                        entity => (int)entity.JournalDate),

                    new BatchCommandData<BusinessEntity.BEDealReceivedJournal>(
                        "JournalNumber",
                        DbType.Int32,
                        null,
                        entity => TORMETO.BaseFramework.DB.TableGateway.ToDBInt(entity.JournalNumber)),

                    new BatchCommandData<BusinessEntity.BEDealReceivedJournal>(
                        "InTranType",
                        DbType.Int16,
                        null,
                        entity => entity.InTranType),

                    new BatchCommandData<BusinessEntity.BEDealReceivedJournal>(
                        "UpdateTime",
                        DbType.DateTime,
                        null,
                        entity => TORMETO.BaseFramework.DB.TableGateway.ToDBDateTime(entity.UpdateTime)),
                });
        }
    }
}
