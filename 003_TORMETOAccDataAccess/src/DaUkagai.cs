/*
 * Writes and reads records made of one header row in UkagaiHeader and three kinds of child rows
 * (Data in UkagaiData, Shikin in UkagaiShikin, Rem in UkagaiRem), all linked to the header by
 * HeaderId. Writes always handle the header first, so its new Id can be stamped onto the children.
 * Batch inserts reserve one block of ids per table and run one prepared INSERT per row. Updates
 * either patch chosen header columns through BatchUpdateCommand, or delete a header's children and
 * insert them again with new ids. Reads fetch headers, or matching header ids through a join with
 * UkagaiData, then attach children in chunks of at most 2000 header ids, using one multi-statement
 * command whose result sets are read in a fixed order. The class keeps no state between calls
 * apart from one query template; lock hints and row limits are always written in both a SQL Server
 * position and a PostgreSQL position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework;
using System.Data;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework.Business;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 伺書のデータアクセスクラス。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    [ExceptionContext("伺書パターン", "DAUKP", ServerLayerType.DataAccess)]
    [LoggingContext()]
    internal class DAUkagai
    {
        /// <summary>
        /// Template that lists the distinct non-null ids used in one table column: {0} is the table
        /// and {1} the column. The result column is always aliased MasterId, so several of these
        /// can be joined with UNION ALL under one outer SELECT. For example ("UkagaiData", "KmkId")
        /// gives " SELECT KmkId AS MasterId FROM UkagaiData WHERE KmkId IS NOT NULL GROUP BY
        /// KmkId". The leading space lets the text follow "(" or " UNION ALL" directly.
        /// </summary>
        private const string SelectUsedIdListQueryFormat = " SELECT {1} AS MasterId FROM {0} WHERE {1} IS NOT NULL GROUP BY {1}";

        #region BatchInsert
        /// <summary>
        /// 複数のBusinessEntityType.BEUkagai（伺書）を一括でデータベースに書き込みます。
        /// </summary>
        /// <param name="beInsertList">書き込むBusinessEntityType.BEUkagai（伺書）を格納したList。</param>
        /// <returns>書き込みに成功した場合は渡されたList、失敗した場合はnull。</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEUkagai> BatchInsert(List<BEUkagai> beInsertList)
        {
            // Collects the header object of every request. BatchInsertHeader writes Id and
            // UpdateTime onto these same objects, which is what lets the loop below read
            // beUkagai.Header.Id after the call.
            List<BEUkagaiHeader> headerList = beInsertList.ConvertAll(beUkagai => beUkagai.Header);
            // Headers must be written before any child list. Each header's Id is assigned only
            // here, from one block of ids reserved for the whole list, and the children need that
            // Id as their HeaderId.
            List<BEUkagaiHeader> insertedHeaderList = BatchInsertHeader(headerList);

            // The child rows of all requests are pooled into one list per table. Each table then
            // gets a single prepared command and a single id reservation, rather than one of each
            // per request.
            List<BEUkagaiData> dataList = new List<BEUkagaiData>();
            List<BEUkagaiShikin> shikinList = new List<BEUkagaiShikin>();
            List<BEUkagaiRem> remList = new List<BEUkagaiRem>();
            beInsertList.ForEach(beUkagai =>
            {
                // Stamps every child with its parent's freshly assigned header id. Without this
                // the rows would keep whatever HeaderId they held before, and reads that look
                // children up by HeaderId would not find them.
                beUkagai.DataList.ForEach(beUkagaiData => { beUkagaiData.HeaderId = beUkagai.Header.Id; });
                beUkagai.ShikinList.ForEach(beUkagaiShikin => { beUkagaiShikin.HeaderId = beUkagai.Header.Id; });
                beUkagai.RemList.ForEach(beUkagaiRem => { beUkagaiRem.HeaderId = beUkagai.Header.Id; });
                dataList.AddRange(beUkagai.DataList);
                shikinList.AddRange(beUkagai.ShikinList);
                remList.AddRange(beUkagai.RemList);
            });

            // The three child tables do not depend on each other, so their order here does not
            // matter. Each call reserves its own block of ids for its own table.
            BatchInsertData(dataList);
            BatchInsertShikin(shikinList);
            BatchInsertRem(remList);

            // Returns the same list instance. Its entities now hold their new database ids, their
            // HeaderId links and the UpdateTime values that were written.
            return beInsertList;
        }

        /// <summary>
        /// 伺書を保存します。
        /// </summary>
        /// <param name="beInsert">伺書</param>
        /// <returns>保存がうまくいったら伺書</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEUkagai InsertWrapper(BEUkagai beInsert)
        {
            // 保存
            beInsert.Header = this.InsertHeader(beInsert.Header);
            // This is the single-request counterpart of BatchInsert. The header goes through
            // InsertHeader, which takes one id, and only after that are the children stamped with
            // Header.Id and bulk-inserted, one table at a time.
            beInsert.DataList.ForEach(data => { data.HeaderId = beInsert.Header.Id; });
            this.BatchInsertData(beInsert.DataList);
            beInsert.RemList.ForEach(rem => { rem.HeaderId = beInsert.Header.Id; });
            this.BatchInsertRem(beInsert.RemList);
            beInsert.ShikinList.ForEach(shikin => { shikin.HeaderId = beInsert.Header.Id; });
            this.BatchInsertShikin(beInsert.ShikinList);

            // Returned with header and child ids filled in, so the caller can address the new rows
            // without reading them back.
            return beInsert;
        }

        /// <summary>
        /// BusinessEntityType.BEUkagaiHeader（伺書ヘッダ）を1件データベースに書き込みます。
        /// </summary>
        /// <param name="beInsert">書き込むBusinessEntityType.BEUkagaiHeader（伺書ヘッダ）。</param>
        /// <returns>書き込みに成功した場合は渡されたBusinessEntityType.BEUkagaiHeader（伺書ヘッダ）、失敗した場合はnull。</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        protected virtual BEUkagaiHeader InsertHeader(BEUkagaiHeader beInsert)
        {
            // Writes one header row through the table gateway rather than through a prepared
            // command. The argument order passed to gateway.Insert has to follow that gateway's
            // column order.
            UkagaiHeaderGateway gateway = new UkagaiHeaderGateway();

            // Idを取得
            DAIdGenerator idGenerator = new DAIdGenerator();
            // Reserves a single new id for the header table and stores it on the entity before the
            // insert. Callers read the new id from the returned object afterwards.
            beInsert.Id = idGenerator.New("UkagaiHeader");

            // 更新時間を現在の時間に
            beInsert.UpdateTime = DateTime.Now;

            // IntDate values are sent as plain ints and TransDestination as a short, the encodings
            // CreateHeaderFromReader reads back. Optional ints, strings and date-times pass
            // through the TableGateway.ToDB* helpers, as in every other header write in this
            // class.
            gateway.Insert(beInsert.Id
                , beInsert.PatternId
                , beInsert.MgrId
                , beInsert.Number
                , beInsert.UkagaiNumber
                , TableGateway.ToDBString(beInsert.UkagaiHeadString)
                , beInsert.UkagaiHeadBeam
                , beInsert.UkagaiSerialNumber
                , (int)beInsert.CreateDate
                , (int)beInsert.ApprovalDate
                , (int)beInsert.EnforceDate
                , (int)beInsert.TransDate
                , (short)beInsert.TransDestination
                , TableGateway.ToDBString(beInsert.MatchString1)
                , TableGateway.ToDBString(beInsert.MatchString2)
                , TableGateway.ToDBString(beInsert.RemString)
                , TableGateway.ToDBInt(beInsert.BuId)
                , TableGateway.ToDBInt(beInsert.KmkId)
                , TableGateway.ToDBInt(beInsert.HojoId)
                , TableGateway.ToDBInt(beInsert.ShoId)
                , beInsert.NukiMoney
                , beInsert.TaxMoney
                , beInsert.SumMoney
                , TableGateway.ToDBString(beInsert.Items)
                , TableGateway.ToDBString(beInsert.ReserveStr1)
                , TableGateway.ToDBString(beInsert.ReserveStr2)
                , TableGateway.ToDBString(beInsert.ReserveStr3)
                , TableGateway.ToDBString(beInsert.ReserveStr4)
                , TableGateway.ToDBString(beInsert.ReserveStr5)
                , beInsert.ReserveInt1
                , beInsert.ReserveInt2
                , beInsert.ReserveInt3
                , beInsert.ReserveInt4
                , beInsert.ReserveInt5
                , beInsert.ReserveMoney1
                , beInsert.ReserveMoney2
                , beInsert.ReserveMoney3
                , beInsert.ReserveMoney4
                , beInsert.ReserveMoney5
                , TableGateway.ToDBDateTime(beInsert.InputDateTime)
                , beInsert.InputAreaUserId
                , TableGateway.ToDBInt(beInsert.InputUserMgrId)
                , TableGateway.ToDBInt(beInsert.InputUserBuGroupId)
                , TableGateway.ToDBDateTime(beInsert.UpdateTime));

            return beInsert;
        }

        ///<summary>
        /// 複数のBusinessEntityType.BEUkagaiHeader（伺書ヘッダ）を一括でデータベースに書き込みます。
        /// </summary>
        /// <param name="beInsertList">書き込むBusinessEntityType.BEUkagaiHeader（伺書ヘッダ）を格納したList。</param>
        /// <returns>書き込みに成功した場合は渡されたList、失敗した場合はnull。</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        protected virtual List<BEUkagaiHeader> BatchInsertHeader(List<BEUkagaiHeader> beInsertList)
        {
            // Idを取得
            UkagaiHeaderGateway gateway = new UkagaiHeaderGateway();
            // Reserves Count consecutive ids in one call. The returned value is used as the first
            // id and incremented for each row below; for three headers and a returned value of
            // 501, the rows get 501, 502 and 503.
            int id = new DAIdGenerator().New(gateway.TableName, beInsertList.Count);

            // 更新時間を現在の時間に
            DateTime dateTime = DateTime.Now;

            //DB用意
            Database dbAccess = new Database();
            // Builds one parameterised INSERT for the header table. The column list below fixes
            // the parameter order, so the values passed to ExecutePreparedCommand in the loop must
            // follow exactly the same sequence.
            InsertCommandBuilder query = new InsertCommandBuilder(gateway.TableName);
            query.Append("Id", DbType.Int32);
            query.Append("PatternId", DbType.Int32);
            query.Append("MgrId", DbType.Int32);
            query.Append("Number", DbType.Int32);
            // The lengths given here are 20 for UkagaiNumber and 10 for UkagaiHeadString. These
            // are the same lengths AppendWherePhrase and GetMaxUkagaiSerialNumber use when they
            // filter on these columns.
            query.Append("UkagaiNumber", DbType.StringFixedLength, 20);
            query.Append("UkagaiHeadString", DbType.StringFixedLength, 10);
            query.Append("UkagaiHeadBeam", DbType.Int16);
            query.Append("UkagaiSerialNumber", DbType.Int32);
            // The four date columns are plain Int32 columns. Entities hold IntDate values, and the
            // loop converts them with (int) casts.
            query.Append("CreateDate", DbType.Int32);
            query.Append("ApprovalDate", DbType.Int32);
            query.Append("EnforceDate", DbType.Int32);
            query.Append("TransDate", DbType.Int32);
            query.Append("TransDestination", DbType.Int16);
            query.Append("MatchString1", DbType.String, 60);
            query.Append("MatchString2", DbType.String, 60);
            query.Append("RemString", DbType.String, 110);
            query.Append("BuId", DbType.Int32);
            query.Append("KmkId", DbType.Int32);
            query.Append("HojoId", DbType.Int32);
            query.Append("ShoId", DbType.Int32);
            // Money columns use DbType.Currency and receive the entity's decimal values without
            // conversion.
            query.Append("NukiMoney", DbType.Currency);
            query.Append("TaxMoney", DbType.Currency);
            query.Append("SumMoney", DbType.Currency);
            query.Append("Items", DbType.String, 1618);
            query.Append("ReserveStr1", DbType.String, 128);
            query.Append("ReserveStr2", DbType.String, 128);
            query.Append("ReserveStr3", DbType.String, 128);
            query.Append("ReserveStr4", DbType.String, 128);
            query.Append("ReserveStr5", DbType.String, 128);
            query.Append("ReserveInt1", DbType.Int32);
            query.Append("ReserveInt2", DbType.Int32);
            query.Append("ReserveInt3", DbType.Int32);
            query.Append("ReserveInt4", DbType.Int32);
            query.Append("ReserveInt5", DbType.Int32);
            query.Append("ReserveMoney1", DbType.Currency);
            query.Append("ReserveMoney2", DbType.Currency);
            query.Append("ReserveMoney3", DbType.Currency);
            query.Append("ReserveMoney4", DbType.Currency);
            query.Append("ReserveMoney5", DbType.Currency);
            query.Append("InputDateTime", DbType.DateTime);
            query.Append("InputAreaUserId", DbType.Int32);
            query.Append("InputUserMgrId", DbType.Int32);
            query.Append("InputUserBuGroupId", DbType.Int32);
            query.Append("UpdateTime", DbType.DateTime);
            // The command text and parameter list are created once. Each row in the loop then only
            // supplies a new set of values.
            dbAccess.CreatePreparedCommand(query.ToString(), query.GetParameterArray());

            beInsertList.ForEach(beInsert =>
            {
                // Ids are handed out in list order, so the n-th header (counting from 0) gets the
                // first id + n. All rows of one call share the UpdateTime captured before the
                // loop.
                beInsert.Id = id++;
                beInsert.UpdateTime = dateTime;

                // The values are given in the order of the Append calls above. Adding a column
                // means adding it in both places, at the same position.
                dbAccess.ExecutePreparedCommand(beInsert.Id
                    , beInsert.PatternId
                    , beInsert.MgrId
                    , beInsert.Number
                    , beInsert.UkagaiNumber
                    , TableGateway.ToDBString(beInsert.UkagaiHeadString)
                    , beInsert.UkagaiHeadBeam
                    , beInsert.UkagaiSerialNumber
                    , (int)beInsert.CreateDate
                    , (int)beInsert.ApprovalDate
                    , (int)beInsert.EnforceDate
                    , (int)beInsert.TransDate
                    , (short)beInsert.TransDestination
                    , TableGateway.ToDBString(beInsert.MatchString1)
                    , TableGateway.ToDBString(beInsert.MatchString2)
                    , TableGateway.ToDBString(beInsert.RemString)
                    , TableGateway.ToDBInt(beInsert.BuId)
                    , TableGateway.ToDBInt(beInsert.KmkId)
                    , TableGateway.ToDBInt(beInsert.HojoId)
                    , TableGateway.ToDBInt(beInsert.ShoId)
                    , beInsert.NukiMoney
                    , beInsert.TaxMoney
                    , beInsert.SumMoney
                    , TableGateway.ToDBString(beInsert.Items)
                    , TableGateway.ToDBString(beInsert.ReserveStr1)
                    , TableGateway.ToDBString(beInsert.ReserveStr2)
                    , TableGateway.ToDBString(beInsert.ReserveStr3)
                    , TableGateway.ToDBString(beInsert.ReserveStr4)
                    , TableGateway.ToDBString(beInsert.ReserveStr5)
                    , beInsert.ReserveInt1
                    , beInsert.ReserveInt2
                    , beInsert.ReserveInt3
                    , beInsert.ReserveInt4
                    , beInsert.ReserveInt5
                    , beInsert.ReserveMoney1
                    , beInsert.ReserveMoney2
                    , beInsert.ReserveMoney3
                    , beInsert.ReserveMoney4
                    , beInsert.ReserveMoney5
                    , TableGateway.ToDBDateTime(beInsert.InputDateTime)
                    , beInsert.InputAreaUserId
                    , TableGateway.ToDBInt(beInsert.InputUserMgrId)
                    , TableGateway.ToDBInt(beInsert.InputUserBuGroupId)
                    , TableGateway.ToDBDateTime(beInsert.UpdateTime));
            });
            // Called once after every row has gone through ExecutePreparedCommand, and followed by
            // ClearPreparedCommand. Every batch insert in this class closes with this same pair of
            // calls.
            dbAccess.ExecuteBufferingPreparedCommand();
            dbAccess.ClearPreparedCommand();

            return beInsertList;
        }

        /// <summary>
        /// 複数のBusinessEntityType.BEUkagaiData（伺書明細）を一括でデータベースに書き込みます。
        /// </summary>
        /// <param name="beInsertList">書き込むBusinessEntityType.BEUkagaiData（伺書明細）を格納したList。</param>
        /// <returns>書き込みに成功した場合は渡されたList、失敗した場合はnull。</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        protected virtual List<BEUkagaiData> BatchInsertData(List<BEUkagaiData> beInsertList)
        {
            // Idを取得
            UkagaiDataGateway gateway = new UkagaiDataGateway();
            // Uses the same id block scheme as BatchInsertHeader, for UkagaiData: ids run
            // consecutively from the returned value, in list order.
            int id = new DAIdGenerator().New(gateway.TableName, beInsertList.Count);

            // 更新時間を現在の時間に
            DateTime dateTime = DateTime.Now;

            //DB用意
            Database dbAccess = new Database();
            // This is the column list of a Data row. Its order must match the order of the
            // ExecutePreparedCommand arguments below.
            InsertCommandBuilder query = new InsertCommandBuilder(gateway.TableName);
            query.Append("Id", DbType.Int32);
            query.Append("HeaderId", DbType.Int32);
            query.Append("MgrId", DbType.Int32);
            query.Append("Number", DbType.Int32);
            // DrCrMode and TaxCalcMode are stored as Int16. The loop casts the enums with (short),
            // and CreateDataFromReader casts them back after GetInt16.
            query.Append("DrCrMode", DbType.Int16);
            query.Append("CreateDate", DbType.Int32);
            query.Append("ApprovalDate", DbType.Int32);
            query.Append("EnforceDate", DbType.Int32);
            query.Append("TransDate", DbType.Int32);
            query.Append("LineNumber", DbType.Int32);
            query.Append("TaxCalcMode", DbType.Int16);
            query.Append("BuId", DbType.Int32);
            query.Append("KmkId", DbType.Int32);
            query.Append("HojoId", DbType.Int32);
            query.Append("ShoId", DbType.Int32);
            query.Append("TaxClassId", DbType.Int32);
            query.Append("TaxKmkId", DbType.Int32);
            query.Append("Money", DbType.Currency);
            query.Append("TaxMoney", DbType.Currency);
            query.Append("TaxOrgMoney", DbType.Currency);
            query.Append("ReserveStr1", DbType.String, 128);
            query.Append("ReserveStr2", DbType.String, 128);
            query.Append("ReserveStr3", DbType.String, 128);
            query.Append("ReserveStr4", DbType.String, 128);
            query.Append("ReserveStr5", DbType.String, 128);
            query.Append("ReserveInt1", DbType.Int32);
            query.Append("ReserveInt2", DbType.Int32);
            query.Append("ReserveInt3", DbType.Int32);
            query.Append("ReserveInt4", DbType.Int32);
            query.Append("ReserveInt5", DbType.Int32);
            query.Append("ReserveMoney1", DbType.Currency);
            query.Append("ReserveMoney2", DbType.Currency);
            query.Append("ReserveMoney3", DbType.Currency);
            query.Append("ReserveMoney4", DbType.Currency);
            query.Append("ReserveMoney5", DbType.Currency);
            query.Append("UpdateTime", DbType.DateTime);
            dbAccess.CreatePreparedCommand(query.ToString(), query.GetParameterArray());

            beInsertList.ForEach(beInsert =>
            {
                // HeaderId is not set here. Callers must stamp it from the parent header first, as
                // BatchInsert, InsertWrapper and UpdateWrapper do.
                beInsert.Id = id++;
                beInsert.UpdateTime = dateTime;

                // BuId through TaxKmkId pass through ToDBInt, like the header's optional ids.
                // Money, TaxMoney and TaxOrgMoney go in as plain decimals.
                dbAccess.ExecutePreparedCommand(beInsert.Id
                    , beInsert.HeaderId
                    , beInsert.MgrId
                    , beInsert.Number
                    , (short)beInsert.DrCrMode
                    , (int)beInsert.CreateDate
                    , (int)beInsert.ApprovalDate
                    , (int)beInsert.EnforceDate
                    , (int)beInsert.TransDate
                    , beInsert.LineNumber
                    , (short)beInsert.TaxCalcMode
                    , TableGateway.ToDBInt(beInsert.BuId)
                    , TableGateway.ToDBInt(beInsert.KmkId)
                    , TableGateway.ToDBInt(beInsert.HojoId)
                    , TableGateway.ToDBInt(beInsert.ShoId)
                    , TableGateway.ToDBInt(beInsert.TaxClassId)
                    , TableGateway.ToDBInt(beInsert.TaxKmkId)
                    , beInsert.Money
                    , beInsert.TaxMoney
                    , beInsert.TaxOrgMoney
                    , TableGateway.ToDBString(beInsert.ReserveStr1)
                    , TableGateway.ToDBString(beInsert.ReserveStr2)
                    , TableGateway.ToDBString(beInsert.ReserveStr3)
                    , TableGateway.ToDBString(beInsert.ReserveStr4)
                    , TableGateway.ToDBString(beInsert.ReserveStr5)
                    , beInsert.ReserveInt1
                    , beInsert.ReserveInt2
                    , beInsert.ReserveInt3
                    , beInsert.ReserveInt4
                    , beInsert.ReserveInt5
                    , beInsert.ReserveMoney1
                    , beInsert.ReserveMoney2
                    , beInsert.ReserveMoney3
                    , beInsert.ReserveMoney4
                    , beInsert.ReserveMoney5
                    , TableGateway.ToDBDateTime(beInsert.UpdateTime));
            });
            // Same closing pair as the other batch inserts: run once after the loop, then clear
            // the prepared command.
            dbAccess.ExecuteBufferingPreparedCommand();
            dbAccess.ClearPreparedCommand();

            return beInsertList;
        }
        #endregion

        #region Repair
        /// <summary>
        /// 伺書番号から計算される値と、伺書シリアル番号が異なる箇所を更新します。
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual void RepairUkagaiNumber()
        {
            // Builds a single UPDATE over the whole header table. No entity is loaded; the
            // database compares and rewrites the rows itself.
            UpdateCommandBuilder query = new UpdateCommandBuilder("UkagaiHeader");

            // SQLサーバとPostgreSqlでキャスト先の型が異なるのでDatabaseFactoryから取得
            query.Buffer.Append("UkagaiSerialNumber = CAST(UkagaiNumber AS " + DatabaseFactory.GetDbTypeName(DbType.Int32, 0) + "), ");
            // The SET fragment appended just before ends with ", ", so this UpdateTime assignment
            // completes the SET list. Every repaired row gets the same timestamp.
            query.Append<DateTime>("UpdateTime", DateTime.Now);

            // The WHERE builder writes into the same buffer and parameter list as the UPDATE
            // builder. The condition therefore lands after the SET clause, and the UpdateTime
            // parameter travels with it.
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query.Buffer, query.Parameters);
            // Selects rows whose Number, cast to a 20-character string, equals UkagaiNumber, while
            // UkagaiSerialNumber cast the same way does not. A row with Number 42, UkagaiNumber
            // "42" and UkagaiSerialNumber 0 matches, and gets UkagaiSerialNumber 42 from the SET
            // above. A row whose UkagaiNumber is not the text of its Number is left as it is.
            whereQuery.AppendQuery("WHERE CAST(Number AS " + DatabaseFactory.GetDbTypeName(DbType.StringFixedLength, 20) + ") = UkagaiNumber "
                + "AND CAST(UkagaiSerialNumber AS " + DatabaseFactory.GetDbTypeName(DbType.StringFixedLength, 20) + ") != UkagaiNumber");

            Database database = new Database();
            // Nothing is returned; the number of rows changed is not reported to the caller.
            database.ExecuteCommand(query.ToString(), query.Parameters.ToArray());
        }
        #endregion

        #region BatchInsertRem
        ///<summary>
        /// 複数のBusinessEntityType.BEUkagaiRem（伺書説明）を一括でデータベースに書き込みます。
        /// </summary>
        /// <param name="beInsertList">書き込むBusinessEntityType.BEUkagaiRem（伺書説明）を格納したList。</param>
        /// <returns>書き込みに成功した場合は渡されたList、失敗した場合はnull。</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        protected virtual List<BEUkagaiRem> BatchInsertRem(List<BEUkagaiRem> beInsertList)
        {

            // Idを取得
            UkagaiRemGateway gateway = new UkagaiRemGateway();
            // Reserves one id per Rem row. One id is consumed per element, in list order, as in
            // the other batch inserts.
            int id = new DAIdGenerator().New(gateway.TableName, beInsertList.Count);

            // 更新時間を現在の時間に
            DateTime dateTime = DateTime.Now;

            //DB用意
            Database dbAccess = new Database();
            // Rem rows carry only these columns. The lengths of Number1, Number2, LabelString and
            // Summary match the lengths AppendWherePhrase uses when it filters them through its
            // UkagaiRem subquery.
            InsertCommandBuilder query = new InsertCommandBuilder(gateway.TableName);
            query.Append("Id", DbType.Int32);
            query.Append("HeaderId", DbType.Int32);
            query.Append("LineNumber", DbType.Int32);
            query.Append("Number1", DbType.String, 6);
            query.Append("Number2", DbType.String, 23);
            query.Append("LabelId", DbType.Int32);
            query.Append("LabelString", DbType.String, 30);
            query.Append("Summary", DbType.String, 256);
            query.Append("UpdateTime", DbType.DateTime);
            dbAccess.CreatePreparedCommand(query.ToString(), query.GetParameterArray());

            beInsertList.ForEach(beInsert =>
            {
                // HeaderId must already be set by the caller; this method only assigns Id and
                // UpdateTime.
                beInsert.Id = id++;
                beInsert.UpdateTime = dateTime;
                dbAccess.ExecutePreparedCommand(beInsert.Id
                    , beInsert.HeaderId
                    , beInsert.LineNumber
                    , TableGateway.ToDBString(beInsert.Number1)
                    , TableGateway.ToDBString(beInsert.Number2)
                    , TableGateway.ToDBInt(beInsert.LabelId)
                    , TableGateway.ToDBString(beInsert.LabelString)
                    , TableGateway.ToDBString(beInsert.Summary)
                    , TableGateway.ToDBDateTime(beInsert.UpdateTime));
            });
            // Executes the buffered command and clears it, as every batch insert here does.
            dbAccess.ExecuteBufferingPreparedCommand();
            dbAccess.ClearPreparedCommand();

            return beInsertList;
        }
        #endregion

        #region BatchInsertShikin
        ///<summary>
        /// 複数のBusinessEntityType.BEUkagaiShikin（代替資金）を一括でデータベースに書き込みます。
        /// </summary>
        /// <param name="beInsertList">書き込むBusinessEntityType.BEUkagaiShikin（代替資金）を格納したList。</param>
        /// <returns>書き込みに成功した場合は渡されたList、失敗した場合はnull。</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        protected virtual List<BEUkagaiShikin> BatchInsertShikin(List<BEUkagaiShikin> beInsertList)
        {

            // Idを取得
            UkagaiShikinGateway gateway = new UkagaiShikinGateway();
            // Same id block scheme as the other batch inserts, here for the Shikin table.
            int id = new DAIdGenerator().New(gateway.TableName, beInsertList.Count);

            // 更新時間を現在の時間に
            DateTime dateTime = DateTime.Now;

            //DB用意
            Database dbAccess = new Database();
            InsertCommandBuilder query = new InsertCommandBuilder(gateway.TableName);
            query.Append("Id", DbType.Int32);
            query.Append("HeaderId", DbType.Int32);
            query.Append("DrCrMode", DbType.Int16);
            query.Append("LineNumber", DbType.Int32);
            // ShikinReplaceClass is a bool on the entity but an Int16 column. The loop writes 1
            // for true and 0 for false, and CreateShikinFromReader reads 0 as false and any other
            // value as true.
            query.Append("ShikinReplaceClass", DbType.Int16);
            query.Append("ShikinKmkId", DbType.Int32);
            query.Append("ShikinCyuId", DbType.Int32);
            query.Append("ShikinShoId", DbType.Int32);
            query.Append("TaxShikinKmkId", DbType.Int32);
            query.Append("TaxShikinCyuId", DbType.Int32);
            query.Append("TaxShikinShoId", DbType.Int32);
            query.Append("UpdateTime", DbType.DateTime);
            dbAccess.CreatePreparedCommand(query.ToString(), query.GetParameterArray());

            beInsertList.ForEach(beInsert =>
            {
                beInsert.Id = id++;
                beInsert.UpdateTime = dateTime;
                // The arguments follow the column order appended above, with HeaderId second.
                // HeaderId comes from the caller, not from this method.
                dbAccess.ExecutePreparedCommand(beInsert.Id
                    , beInsert.HeaderId
                    , (short)beInsert.DrCrMode
                    , beInsert.LineNumber
                    , beInsert.ShikinReplaceClass ? (short)1 : (short)0
                    , TableGateway.ToDBInt(beInsert.ShikinKmkId)
                    , TableGateway.ToDBInt(beInsert.ShikinCyuId)
                    , TableGateway.ToDBInt(beInsert.ShikinShoId)
                    , TableGateway.ToDBInt(beInsert.TaxShikinKmkId)
                    , TableGateway.ToDBInt(beInsert.TaxShikinCyuId)
                    , TableGateway.ToDBInt(beInsert.TaxShikinShoId)
                    , TableGateway.ToDBDateTime(beInsert.UpdateTime));
            });
            dbAccess.ExecuteBufferingPreparedCommand();
            dbAccess.ClearPreparedCommand();

            return beInsertList;
        }
        #endregion

        #region Update

        /// <summary>
        /// Rewrites a whole request. The header row is updated in place and keeps its Id, while the
        /// Data, Shikin and Rem rows are deleted by header id and inserted again. Reinserted child
        /// rows receive new ids from the id generator, so child ids held before the call no longer
        /// exist afterwards. updateCount reports only the header update.
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEUkagai UpdateWrapper(BEUkagai beUpdate, out int updateCount)
        {
            // まずHeaderUpdate
            beUpdate.Header = this.UpdateHeader(beUpdate.Header, out updateCount);

            // 明細を一度削除してから登録し直し
            // 削除
            this.DeleteData(beUpdate.Header.Id);
            // All three child tables are cleared before anything is reinserted. A child removed
            // from the entity's lists therefore does not survive in the database.
            this.DeleteShikin(beUpdate.Header.Id);
            this.DeleteRem(beUpdate.Header.Id);

            // 保存
            beUpdate.DataList.ForEach(data => { data.HeaderId = beUpdate.Header.Id; });
            // HeaderId is restamped on every child before its insert, because the batch insert
            // methods only assign Id and UpdateTime.
            this.BatchInsertData(beUpdate.DataList);
            beUpdate.RemList.ForEach(rem => { rem.HeaderId = beUpdate.Header.Id; });
            this.BatchInsertRem(beUpdate.RemList);
            beUpdate.ShikinList.ForEach(shikin => { shikin.HeaderId = beUpdate.Header.Id; });
            this.BatchInsertShikin(beUpdate.ShikinList);

            // The same instance is returned; its children now hold their new ids.
            return beUpdate;
        }
        
        /// <summary>
        /// Updates the header, then each existing Rem row by its own Id. No Rem row is added or
        /// removed, and the per-row counts from UpdateRem are not kept, so updateCount reflects
        /// only the header.
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEUkagai UpdateUkagaiRem(BEUkagai beUpdate, out int updateCount)
        {
            //まずHeaderUpdate
            UpdateHeader(beUpdate.Header, out updateCount);

            // そのあとは明細をUpdate
            beUpdate.RemList.ForEach(beUkagaiRem =>
            {
                int updatedCount;
                UpdateRem(beUkagaiRem, out updatedCount);
            });

            return beUpdate;
        }

        /// <summary>
        /// BusinessEntityType.BEUkagaiHeader（伺書ヘッダ）の情報を1件データベースに更新します。
        /// </summary>
        /// <param name="beUpdate">編集後の情報を格納したBusinessEntityType.BEUkagaiHeader（伺書ヘッダ）。</param>
        /// <param name="updatedCount">影響を受けた行数の格納先</param>
        /// <returns>編集に成功した場合は編集後のBusinessEntityType.BEUkagaiHeader（伺書ヘッダ）、失敗した場合はnull。</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        protected virtual BEUkagaiHeader UpdateHeader(BEUkagaiHeader beUpdate, out int updatedCount)
        {
            // Updates one header row through the gateway. UpdateTime is set to the current time on
            // the entity before the call, so the caller sees the value that was written.
            UkagaiHeaderGateway gateway = new UkagaiHeaderGateway();

            // 更新時間を現在の時間に
            beUpdate.UpdateTime = DateTime.Now;

            // The gateway's return value, the affected row count, is passed out as updatedCount.
            // The argument order mirrors InsertHeader's, with Id first.
            updatedCount = gateway.Update(beUpdate.Id
                , beUpdate.PatternId
                , beUpdate.MgrId
                , beUpdate.Number
                , beUpdate.UkagaiNumber
                , TableGateway.ToDBString(beUpdate.UkagaiHeadString)
                , beUpdate.UkagaiHeadBeam
                , beUpdate.UkagaiSerialNumber
                , (int)beUpdate.CreateDate
                , (int)beUpdate.ApprovalDate
                , (int)beUpdate.EnforceDate
                , (int)beUpdate.TransDate
                , (short)beUpdate.TransDestination
                , TableGateway.ToDBString(beUpdate.MatchString1)
                , TableGateway.ToDBString(beUpdate.MatchString2)
                , TableGateway.ToDBString(beUpdate.RemString)
                , TableGateway.ToDBInt(beUpdate.BuId)
                , TableGateway.ToDBInt(beUpdate.KmkId)
                , TableGateway.ToDBInt(beUpdate.HojoId)
                , TableGateway.ToDBInt(beUpdate.ShoId)
                , beUpdate.NukiMoney
                , beUpdate.TaxMoney
                , beUpdate.SumMoney
                , TableGateway.ToDBString(beUpdate.Items)
                , TableGateway.ToDBString(beUpdate.ReserveStr1)
                , TableGateway.ToDBString(beUpdate.ReserveStr2)
                , TableGateway.ToDBString(beUpdate.ReserveStr3)
                , TableGateway.ToDBString(beUpdate.ReserveStr4)
                , TableGateway.ToDBString(beUpdate.ReserveStr5)
                , beUpdate.ReserveInt1
                , beUpdate.ReserveInt2
                , beUpdate.ReserveInt3
                , beUpdate.ReserveInt4
                , beUpdate.ReserveInt5
                , beUpdate.ReserveMoney1
                , beUpdate.ReserveMoney2
                , beUpdate.ReserveMoney3
                , beUpdate.ReserveMoney4
                , beUpdate.ReserveMoney5
                , TableGateway.ToDBDateTime(beUpdate.InputDateTime)
                , beUpdate.InputAreaUserId
                , TableGateway.ToDBInt(beUpdate.InputUserMgrId)
                , TableGateway.ToDBInt(beUpdate.InputUserBuGroupId)
                , TableGateway.ToDBDateTime(beUpdate.UpdateTime));

            return beUpdate;
        }

        /// <summary>
        /// BusinessEntityType.BEUkagaiRem（伺書説明）の情報を1件データベースに更新します。
        /// </summary>
        /// <param name="beUpdate">編集後の情報を格納したBusinessEntityType.BEUkagaiRem（伺書説明）。</param>
        /// <param name="updatedCount">影響を受けた行数の格納先</param>
        /// <returns>編集に成功した場合は編集後のBusinessEntityType.BEUkagaiRem（伺書説明）、失敗した場合はnull。</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        protected virtual BEUkagaiRem UpdateRem(BEUkagaiRem beUpdate, out int updatedCount)
        {
            // Same pattern as UpdateHeader, for one Rem row.
            UkagaiRemGateway gateway = new UkagaiRemGateway();

            // 更新時間を現在の時間に
            beUpdate.UpdateTime = DateTime.Now;

            // Every column of the Rem row is written from the entity, including HeaderId and
            // LineNumber, so the entity must hold complete values, not only the changed ones.
            updatedCount = gateway.Update(beUpdate.Id
                , beUpdate.HeaderId
                , beUpdate.LineNumber
                , TableGateway.ToDBString(beUpdate.Number1)
                , TableGateway.ToDBString(beUpdate.Number2)
                , TableGateway.ToDBInt(beUpdate.LabelId)
                , TableGateway.ToDBString(beUpdate.LabelString)
                , TableGateway.ToDBString(beUpdate.Summary)
                , TableGateway.ToDBDateTime(beUpdate.UpdateTime));

            return beUpdate;
        }

        /// <summary>
        /// Updates the header, then rewrites only ShikinReplaceClass and UpdateTime on the existing
        /// Shikin rows, matched by Id. Other Shikin columns, and the Data and Rem rows, are left
        /// untouched. updatedCount comes from the header update alone.
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEUkagai UpdateUkagaiShikinReplaceClass(BEUkagai beUpdate, out int updatedCount)
        {
            // 伺書ヘッダの更新
            UpdateHeader(beUpdate.Header, out updatedCount);

            //明細の代替資金区分の一括更新
            BatchUpdateShikinReplaceClass(beUpdate.ShikinList);

            return beUpdate;
        }

        /// <summary>
        /// 代替資金区分に対して、一括更新処理を行います。
        /// </summary>
        /// <param name="beUpdateList">バッチ更新を行う代替資金データの格納先</param>
        /// <returns>バッチ更新を行った代替資金データの格納先</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        protected virtual List<BEUkagaiShikin> BatchUpdateShikinReplaceClass(List<BEUkagaiShikin> beUpdateList)
        {
            // A null or empty list returns at once, with no statement built.
            if (beUpdateList == null || beUpdateList.Count == 0)
            {
                return beUpdateList;
            }
            // 更新データ
            List<BatchCommandData<BEUkagaiShikin>> setClause = new List<BatchCommandData<BEUkagaiShikin>>()
            {
                new BatchCommandData<BEUkagaiShikin>("ShikinReplaceClass", DbType.Int16, null, beUkagaiShikin => beUkagaiShikin.ShikinReplaceClass),
                new BatchCommandData<BEUkagaiShikin>("UpdateTime", DbType.DateTime, null, beUkagaiShikin => beUkagaiShikin.UpdateTime)
            };

            // 更新条件
            List<BatchCommandData<BEUkagaiShikin>> whereClause = new List<BatchCommandData<BEUkagaiShikin>>()
                {
                    new BatchCommandData<BEUkagaiShikin>("Id", DbType.Int32, null, beUkagaiShikin => beUkagaiShikin.Id),
                };
            // Writes ShikinReplaceClass and UpdateTime, keyed by each entity's Id. The values are
            // taken from the entities as they are, so UpdateTime is not refreshed here; the caller
            // sets it if a new timestamp is wanted.
            BatchUpdateCommand<BEUkagaiShikin> batchUpdateCommand = new BatchUpdateCommand<BEUkagaiShikin>("UkagaiShikin", 10, setClause, null, whereClause);
            // The row count that Execute returns is not used; the method returns the input list.
            batchUpdateCommand.Execute(beUpdateList);

            return beUpdateList;
        }

        /// <summary>
        /// 伺書データに対して、一括更新処理を行います。
        /// </summary>
        /// <param name="beUpdateList">バッチ更新を行う伺書データの格納先</param>
        /// <param name="dateType">反映する伺書伝票日付区分</param>
        /// <returns>バッチ更新を行った伺書データの格納先</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEUkagai> BatchUpdateUkagaiData(List<BEUkagai> beUpdateList, UkagaisyoDateType dateType, out int updateCount)
        {
            // Header dates are written first, each header with its own value, and then the Data
            // rows receive a date. updateCount is overwritten by the header update, so it counts
            // header rows only.
            updateCount = 0;
            BatchUpdateUkagaiHeaderDate(beUpdateList.ConvertAll(beUkagai => beUkagai.Header), dateType, out updateCount);
            // The number of Data rows changed by this call is not returned to the caller.
            BatchUpdateUkagaiDataDate(beUpdateList, dateType);

            return beUpdateList;
        }

        /// <summary>
        /// 伺書データに対して、一括更新処理を行います。
        /// 伺書データの伝票日付区分の値を個々のデータの伝票日付として反映します。
        /// </summary>
        /// <param name="beUkagaiList">バッチ更新を行う伺書データの格納先</param>
        /// <param name="dateType">反映する伺書伝票日付</param>
        /// <returns>更新したレコードの件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        protected virtual int BatchUpdateUkagaiDataDate(List<BEUkagai> beUkagaiList, UkagaisyoDateType dateType)
        {
            // Running total of rows changed across all chunks.
            int count = 0;

            // Null or empty input returns 0 without touching the database.
            if (beUkagaiList == null || beUkagaiList.Count == 0)
            {
                return count;
            }

            // 抽出したIdリストを取り出す
            List<int> idList = beUkagaiList.ConvertAll(beUkagai => beUkagai.Id);

            // 日付情報を先頭の伺書から取得する
            IntDate procDate;
            // The date written to every Data row comes from the first request's header only, so
            // all requests in the list receive that same date. BatchUpdateUkagaiHeaderDate, by
            // contrast, writes each header's own value.
            switch (dateType)
            {
                case UkagaisyoDateType.ApprovalDate:    // 決裁
                    procDate = beUkagaiList.First().Header.ApprovalDate;
                    break;
                case UkagaisyoDateType.EnforceDate:     // 執行
                    procDate = beUkagaiList.First().Header.EnforceDate;
                    break;
                case UkagaisyoDateType.TransDate:       // 振替
                    procDate = beUkagaiList.First().Header.TransDate;
                    break;
                default:
                    // An unexpected dateType throws before any statement is run.
                    throw new TormetoException("想定外の伺書伝票日付区分です。");
            }
            // UpdateTimeを取り出す
            DateTime updateTime = beUkagaiList.First().UpdateTime;

            // 更新する項目
            string updateValue = "UPDATE {0} SET {1} = @SyoriDate, UpdateTime = @UpdateTime";
            // Fills the column name into the shared UPDATE template; this switch must list the
            // same cases as the one above. For EnforceDate the text becomes "UPDATE UkagaiData SET
            // EnforceDate = @SyoriDate, UpdateTime = @UpdateTime".
            switch (dateType)
            {
                case UkagaisyoDateType.ApprovalDate:
                    updateValue = string.Format(updateValue, "UkagaiData", "ApprovalDate");
                    break;
                case UkagaisyoDateType.EnforceDate:
                    updateValue = string.Format(updateValue, "UkagaiData", "EnforceDate");
                    break;
                case UkagaisyoDateType.TransDate:
                    updateValue = string.Format(updateValue, "UkagaiData", "TransDate");
                    break;
                default:
                    throw new TormetoException("想定外の伺書伝票日付区分です。");
            }

            // 2000件ごとにバッチ処理する(範囲指定)
            for (int rangeStart = 0; rangeStart < beUkagaiList.Count;)
            {
                // Walks the header ids in chunks of 2000 and runs one UPDATE per chunk. With 4500
                // requests: rangeStart 0 takes 2000 ids, 2000 takes 2000, and 4000 falls into the
                // first branch and takes the last 500. rangeStart then becomes 6000 and the loop
                // ends.
                List<int> targetIds;
                // 処理するIdリストからnの要素を取り出す
                if (rangeStart + 2000 >= beUkagaiList.Count)
                {
                    targetIds = idList.GetRange(rangeStart, beUkagaiList.Count - rangeStart);
                }
                else
                {
                    targetIds = idList.GetRange(rangeStart, 2000);
                }
                // The increment comes after the range is taken, so it has to stay below both
                // GetRange calls.
                rangeStart += 2000;

                // UkagaiDataを更新する
                UkagaiDataGateway dataGateway = new UkagaiDataGateway();

                // クエリー文字用ビルダー
                // クエリー引数用ビルダー
                StringBuilder dataQuery = new StringBuilder();
                // A new query text and parameter list are made for every chunk, so parameters from
                // an earlier chunk are never carried into the next statement.
                WhereQueryBuilder dataWhereQuery = new WhereQueryBuilder(dataQuery);

                // 基本クエリ文字列
                dataQuery.Append(updateValue);

                // 基本クエリーパラメータ
                dataWhereQuery.Parameters.Add(
                    DatabaseFactory.CreateParameter(
                        "@SyoriDate"
                        , DbType.Int32
                        , (int)procDate));   // 伝票日付
                // @SyoriDate and @UpdateTime are added by hand because the template refers to them
                // by these names. The HeaderId IN list is then added by the builder after them.
                dataWhereQuery.Parameters.Add(
                    DatabaseFactory.CreateParameter(
                        "@UpdateTime"
                        , DbType.DateTime
                        , updateTime));

                // headerIdで絞り込み項目
                dataWhereQuery.Append<int>(WhereQueryOperator.EqualCollection, "HeaderId", 0, targetIds);

                // バッチ処理の実行
                // 今回の拡張では時間がないので、件数チェックはしない。
                count += dataGateway.ExecuteCommand(dataQuery, dataWhereQuery.Parameters);
            }

            // Sum of the affected-row counts of all chunks.
            return count;
        }

        /// <summary>
        /// 伺書ヘッダに対して、一括更新処理を行います。
        /// </summary>
        /// <param name="beUpadateList">バッチ更新を行う伺書ヘッダの格納先</param>
        /// <param name="dateType">反映する伺書伝票日付区分</param>
        /// <returns>バッチ更新を行った伺書ヘッダの格納先</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        protected virtual List<BEUkagaiHeader> BatchUpdateUkagaiHeaderDate(List<BEUkagaiHeader> beUpadateList, UkagaisyoDateType dateType, out int updateCount)
        {
            // updateCount is set to 0 first, so it is defined even when the null or empty early
            // return is taken.
            updateCount = 0;
            if (beUpadateList == null || beUpadateList.Count == 0)
            {
                return beUpadateList;
            }
            // 更新データ
            List<BatchCommandData<BEUkagaiHeader>> setClause = new List<BatchCommandData<BEUkagaiHeader>>();
            // Chooses which date column or columns to write. Each value is read from its own
            // header, so headers in one call may get different dates; for TransDate,
            // TransDestination is written alongside it.
            switch (dateType)
            {
                case UkagaisyoDateType.ApprovalDate:    // 決裁
                    setClause.Add(
                        new BatchCommandData<BEUkagaiHeader>("ApprovalDate"
                        , DbType.Int32
                        , null
                        , beUkagaiHeader => (int)beUkagaiHeader.ApprovalDate));
                    break;
                case UkagaisyoDateType.EnforceDate:     // 執行
                    setClause.Add(
                        new BatchCommandData<BEUkagaiHeader>("EnforceDate"
                        , DbType.Int32
                        , null
                        , beUkagaiHeader => (int)beUkagaiHeader.EnforceDate));
                    break;
                case UkagaisyoDateType.TransDate:       // 振替
                    setClause.Add(
                        new BatchCommandData<BEUkagaiHeader>("TransDate"
                        , DbType.Int32
                        , null
                        , beUkagaiHeader => (int)beUkagaiHeader.TransDate));
                    // TransDestination is written as Int16 through a (short) cast, matching the
                    // encoding used by the inserts.
                    setClause.Add(
                        new BatchCommandData<BEUkagaiHeader>("TransDestination"
                        , DbType.Int16
                        , null
                        , beUkagaiHeader => (short)beUkagaiHeader.TransDestination));
                    break;
                default:
                    // An unexpected dateType throws before any statement is built or run.
                    throw new TormetoException("想定外の伺書伝票日付区分です。");
            }
            // これはupdateのときに共通
            setClause.Add(
                new BatchCommandData<BEUkagaiHeader>("UpdateTime"
                , DbType.DateTime
                , null
                , beUkagaiHeader => beUkagaiHeader.UpdateTime));


            // Rows are matched on Id alone. The UpdateTime column, added to every variant above,
            // is also taken from each header as it stands.
            List<BatchCommandData<BEUkagaiHeader>> whereClause = new List<BatchCommandData<BEUkagaiHeader>>()
                {
                    new BatchCommandData<BEUkagaiHeader>("Id", DbType.Int32, null, beUkagaiHeader => beUkagaiHeader.Id),
            };
            BatchUpdateCommand<BEUkagaiHeader> batchUpdateCommand = new BatchUpdateCommand<BEUkagaiHeader>("UkagaiHeader", 10, setClause, null, whereClause);
            // The count from Execute is handed out as updateCount; it is the only count
            // BatchUpdateUkagaiData reports.
            updateCount = batchUpdateCommand.Execute(beUpadateList);

            return beUpadateList;
        }

        /// <summary>
        /// 伺書のBusinessEntityType.BEUkagai（伺書）の情報をバッチ更新します。
        /// ヘッダの科目情報を更新し、代替資金を登録し直します。
        /// </summary>
        /// <param name="beUpdateList">更新するBusinessEntityType.BEUkagai（伺書）の一覧。</param>
        /// <returns>更新した件数。</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int BatchUpdateForUpdateShikinJournal(List<BEUkagai> beUpdateList)
        {
            // Null or empty input returns 0 without touching the database.
            if (beUpdateList == null || beUpdateList.Count == 0)
            {
                return 0;
            }

            // A single pass collects the headers to patch, their ids for the Shikin delete, and
            // all Shikin rows to insert again.
            List<BEUkagaiHeader> beUkagaiHeaderList = new List<BEUkagaiHeader>();
            List<int> headerIdList = new List<int>();
            List<BEUkagaiShikin> beUkagaiShikinList = new List<BEUkagaiShikin>();
            beUpdateList.ForEach(beUpdate =>
            {
                beUkagaiHeaderList.Add(beUpdate.Header);
                headerIdList.Add(beUpdate.Header.Id);
                beUkagaiShikinList.AddRange(beUpdate.ShikinList);
            });

            // Only KmkId, HojoId, ShoId and UpdateTime of each header are written. This count is
            // what the method returns.
            int updatedCount = BatchUpdateHeaderForUpdateShikinJournal(beUkagaiHeaderList);

            // 明細を一度削除してから登録し直し
            // 削除
            BatchDeleteShikin(headerIdList);
            // The deleted Shikin rows are replaced by the entities' current lists, with new ids.
            // HeaderId is not restamped here, so each Shikin entity must already carry its
            // header's id, as rows loaded through SelectUkagaiForUpdateShikinJournal do.
            BatchInsertShikin(beUkagaiShikinList);

            return updatedCount;
        }

        /// <summary>
        /// 伺書ヘッダに対して、一括更新処理を行います。
        /// 更新しない項目を省いています。
        /// 更新対象
        /// ・科目ID
        /// ・補助ID
        /// ・相手先ID
        /// ・更新日時
        /// </summary>
        /// <param name="beUpdateList">バッチ更新を行うBEUkagaiHeaderListの格納先</param>
        /// <returns>更新した件数</returns>
        public virtual int BatchUpdateHeaderForUpdateShikinJournal(List<BEUkagaiHeader> beUpdateList)
        {
            // Null or empty input returns 0 without building a command.
            if (beUpdateList == null || beUpdateList.Count == 0)
            {
                return 0;
            }
            // 更新データ
            List<BatchCommandData<BEUkagaiHeader>> setClause = 
                new List<BatchCommandData<BEUkagaiHeader>>();

            // Each optional id goes through ToDBInt and UpdateTime through ToDBDateTime, the same
            // conversions the insert paths apply to these columns.
            setClause.Add(new BatchCommandData<BEUkagaiHeader>("KmkId", DbType.Int32, null, beUkagaiHeader => TableGateway.ToDBInt(beUkagaiHeader.KmkId)));
            setClause.Add(new BatchCommandData<BEUkagaiHeader>("HojoId", DbType.Int32, null, beUkagaiHeader => TableGateway.ToDBInt(beUkagaiHeader.HojoId)));
            setClause.Add(new BatchCommandData<BEUkagaiHeader>("ShoId", DbType.Int32, null, beUkagaiHeader => TableGateway.ToDBInt(beUkagaiHeader.ShoId)));
            setClause.Add(new BatchCommandData<BEUkagaiHeader>("UpdateTime", DbType.DateTime, null, beUkagaiHeader => TableGateway.ToDBDateTime(beUkagaiHeader.UpdateTime)));
            
            List<BatchCommandData<BEUkagaiHeader>> whereClause = 
                new List<BatchCommandData<BEUkagaiHeader>>()
                {
                    new BatchCommandData<BEUkagaiHeader>("Id", DbType.Int32, null, beUkagaiHeader => beUkagaiHeader.Id),
                };

            // Rows are matched on Id, and the count of updated rows is returned directly.
            BatchUpdateCommand<BEUkagaiHeader> batchUpdateCommand = new BatchUpdateCommand<BEUkagaiHeader>("UkagaiHeader", 10, setClause, null, whereClause);
            return batchUpdateCommand.Execute(beUpdateList);
        }

        #endregion

        #region Referrenced

        /// <summary>
        /// Clears header references to the given KmkId values. UpdateRefKmkEntryCore clears HojoId
        /// and ShoId on those rows as well.
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public void UpdateRefKmkEntry(List<int> idList)
        {
            this.UpdateRefKmkEntryCore(idList, "KmkId");
        }

        /// <summary>
        /// Clears header references to the given HojoId values. The shared worker also clears KmkId
        /// and ShoId on those rows.
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public void UpdateRefHojoEntry(List<int> idList)
        {
            this.UpdateRefKmkEntryCore(idList, "HojoId");
        }

        /// <summary>
        /// Clears header references to the given ShoId values. The shared worker also clears KmkId
        /// and HojoId on those rows.
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public void UpdateRefShoEntry(List<int> idList)
        {
            this.UpdateRefKmkEntryCore(idList, "ShoId");
        }

        /// <summary>
        /// Shared worker for the three reference-clearing methods. Every UkagaiHeader row whose
        /// targetColumnName value is in idList gets KmkId, HojoId and ShoId set to NULL and
        /// NukiMoney and TaxMoney set to 0, whichever column matched. For example, clearing HojoId
        /// 7 also empties the KmkId and ShoId of the headers that used it. UkagaiData rows are not
        /// touched.
        /// </summary>
        private void UpdateRefKmkEntryCore(List<int> idList, string targetColumnName)
        {
            // A null or empty list runs no statement.
            if (idList == null || idList.Count == 0)
            {
                return;
            }

            StringBuilder query = new StringBuilder();
            StringBuilder queryBase = new StringBuilder();
            StringBuilder inParamString = new StringBuilder();
            List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();
            DateTime updateTime = DateTime.Now;
            // queryBase is formatted in two steps. Here only the table name is filled in; later "
            // WHERE {0} IN ({1})" receives the column name and the parameter list.
            queryBase.AppendFormat("UPDATE {0} SET ", "UkagaiHeader");
            queryBase.Append("KmkId = NULL, ");
            queryBase.Append("HojoId = NULL, ");
            queryBase.Append("ShoId = NULL, ");
            queryBase.Append("NukiMoney = 0, ");
            queryBase.Append("TaxMoney = 0, ");
            queryBase.Append("UpdateTime = @UpdateTime");
            queryBase.Append(" WHERE {0} IN ({1})");
            // paramNumber is never reset, so parameter names stay unique across batches: @HojoId1
            // to @HojoId2000 in the first statement, then @HojoId2001 onward in the next.
            int paramNumber = 0;
            idList.ForEach(id =>
            {
                if (inParamString.Length > 0)
                {
                    inParamString.Append(", ");
                }
                // For targetColumnName "KmkId" and the third id, this yields "@KmkId3".
                string inParamName = string.Format("@{0}{1}", targetColumnName, ++paramNumber);
                inParamString.Append(inParamName);
                cmdParam.Add(DatabaseFactory.CreateParameter(inParamName, DbType.Int32, id));

                // Once 2000 id parameters are collected, the statement is run. @UpdateTime is
                // added last, so each statement carries 2001 parameters. With 4500 ids this branch
                // fires twice, and the remaining 500 run after the loop.
                if (cmdParam.Count >= 2000)
                {
                    query = new StringBuilder();
                    query.AppendFormat(queryBase.ToString(), targetColumnName, inParamString.ToString());
                    cmdParam.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(updateTime)));
                    Database database = new Database();
                    database.ExecuteCommand(query.ToString(), cmdParam.ToArray());

                    // Starts a fresh IN list and parameter list. Each statement gets its own
                    // @UpdateTime parameter, all holding the time captured before the loop.
                    inParamString = new StringBuilder();
                    cmdParam = new List<IDbDataParameter>();
                }
            });
            // Runs the remainder. When the id count is an exact multiple of 2000, the list is
            // empty here and nothing more runs.
            if (cmdParam.Count > 0)
            {
                query = new StringBuilder();
                query.AppendFormat(queryBase.ToString(), targetColumnName, inParamString.ToString());
                cmdParam.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(updateTime)));
                Database database = new Database();
                database.ExecuteCommand(query.ToString(), cmdParam.ToArray());
            }
        }

        /// <summary>
        /// Clears BuId on every header that references one of the given ids, batching the IN list
        /// the same way UpdateRefKmkEntryCore does. Unlike that method, it leaves the other id
        /// columns and the amounts as they are.
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public void UpdateRefBuEntry(List<int> idList)
        {
            if (idList == null || idList.Count == 0)
            {
                return;
            }

            StringBuilder query = new StringBuilder();
            StringBuilder queryBase = new StringBuilder();
            StringBuilder inParamString = new StringBuilder();
            List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();
            DateTime updateTime = DateTime.Now;
            queryBase.AppendFormat("UPDATE {0} SET ", "UkagaiHeader");
            queryBase.Append("BuId = NULL, ");
            queryBase.Append("UpdateTime = @UpdateTime");
            // Here the table name is already fixed, so the only placeholder left for the later
            // AppendFormat is the IN list.
            queryBase.Append(" WHERE BuId IN ({0})");
            int paramNumber = 0;
            idList.ForEach(id =>
            {
                if (inParamString.Length > 0)
                {
                    inParamString.Append(", ");
                }
                // Names run @BuId1, @BuId2 and so on across all batches, because paramNumber is
                // never reset.
                string inParamName = string.Format("@BuId{0}", ++paramNumber);
                inParamString.Append(inParamName);
                cmdParam.Add(DatabaseFactory.CreateParameter(inParamName, DbType.Int32, id));

                // Same 2000-id batch as the Kmk variant: the statement runs with those parameters
                // plus @UpdateTime, and then the lists restart.
                if (cmdParam.Count >= 2000)
                {
                    query = new StringBuilder();
                    query.AppendFormat(queryBase.ToString(), inParamString.ToString());
                    cmdParam.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(updateTime)));
                    Database database = new Database();
                    database.ExecuteCommand(query.ToString(), cmdParam.ToArray());

                    inParamString = new StringBuilder();
                    cmdParam = new List<IDbDataParameter>();
                }
            });
            // Runs the ids left over after the last full batch of 2000, if any.
            if (cmdParam.Count > 0)
            {
                query = new StringBuilder();
                query.AppendFormat(queryBase.ToString(), inParamString.ToString());
                cmdParam.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(updateTime)));
                Database database = new Database();
                database.ExecuteCommand(query.ToString(), cmdParam.ToArray());
            }
        }
        #endregion

        #region DeleteWrapper
        /// <summary>
        /// BusinessEntityType.BEUkagaiHeader（伺書ヘッダ）に紐づくすべての情報を削除します。
        /// </summary>
        /// <param name="beDelete">削除するBusinessEntityType.BEUkagaiHeader（伺書ヘッダ）。</param>
        /// <returns>削除した件数。</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int DeleteWrapper(BEUkagai beDelete)
        {
            // Children are deleted first and the header last. The returned number is the header
            // delete count only, not the number of child rows removed.
            DeleteData(beDelete.Header.Id);
            DeleteShikin(beDelete.Header.Id);
            DeleteRem(beDelete.Header.Id);
            return DeleteHeader(beDelete.Header.Id);
        }

        /// <summary>
        /// Deletes the header row by its id through the gateway.
        /// </summary>
        protected virtual int DeleteHeader(int id)
        {
            return new UkagaiHeaderGateway().Delete(id);
        }

        /// <summary>
        /// Each child delete receives the header id, not a child id. UpdateWrapper and
        /// DeleteWrapper depend on it removing all of that header's rows in the table.
        /// </summary>
        protected virtual int DeleteData(int headerId)
        {
            return new UkagaiDataGateway().Delete(headerId);
        }

        protected virtual int DeleteShikin(int headerId)
        {
            return new UkagaiShikinGateway().Delete(headerId);
        }

        protected virtual int DeleteRem(int headerId)
        {
            return new UkagaiRemGateway().Delete(headerId);
        }

        /// <summary>
        /// Set-based counterpart of DeleteShikin for many headers: one DELETE with a HeaderId
        /// collection condition. The whole id list is sent in one statement, not in chunks of 2000.
        /// </summary>
        protected virtual int BatchDeleteShikin(List<int> headerIdList)
        {
            UkagaiShikinGateway gateway = new UkagaiShikinGateway();

            // クエリー文字列用ビルダー
            // クエリー引数用ビルダー
            StringBuilder query = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);

            query.AppendFormat("DELETE FROM {0}", gateway.TableName);
            // AppendCollection adds the HeaderId condition and its parameters to
            // whereQuery.Parameters, which are passed together with the query below.
            whereQuery.AppendCollection("HeaderId", headerIdList);

            // Returns the number of rows deleted; BatchUpdateForUpdateShikinJournal does not use
            // it.
            return gateway.ExecuteCommand(query, whereQuery.Parameters);
        }
        #endregion

        #region Select
        /// <summary>
        /// BusinessEntityType.BEUkagaiHeader（伺書ヘッダ）に紐づくすべての情報を取得します。
        /// </summary>
        /// <param name="beCondition">検索条件情報（伺書オブジェクト）を格納したBusinessEntityType.BEUkagaiHeaderCondition（伺書検索条件情報）。</param>
        /// <returns>見つかった場合はBusinessEntityType.BEUkagai（伺書）のList、見つからなかった場合は空のList。</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEUkagai> SelectUkagai(BEUkagaiHeaderCondition beCondition, bool withUpdlock)
        {
            // Headers are read first, using the caller's lock flag. MargeAll then reads the child
            // tables with the same flag.
            List<BEUkagaiHeader> headers = this.SelectHeader(beCondition, withUpdlock);
            if (headers.Count == 0)
            {
                // With no headers, an empty list is returned and no child query runs.
                return new List<BEUkagai>();
            }
            // Each header is wrapped in a new BEUkagai, whose child lists MargeAll fills in place.
            List<BEUkagai> beUkagaiList = headers.ConvertAll<BEUkagai>(header => new BEUkagai() { Header = header });
            this.MargeAll(beUkagaiList, withUpdlock);

            return beUkagaiList;
        }

        /// <summary>
        /// Looks up one Rem row by its Id, then its parent header, and returns a request holding
        /// that header and just that Rem row. Data and Shikin rows are not loaded. Returns null
        /// when either the Rem row or its header is not found.
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEUkagai SelectUkagaiRemAndHeader(int ukagaiRemId, bool withUpdlock)
        {
            // このＩｄの伺い説明を持つやつ
            BEUkagaiRemCondition remCondition = new BEUkagaiRemCondition()
            {
                Id = ukagaiRemId,
            };
            // The Rem row is looked up by Id through the same chunking entry point as other Rem
            // queries.
            List<BEUkagaiRem> remList = this.SelectRem(remCondition, withUpdlock);
            if (remList.Count == 0)
            {
                return null;
            }
            // Only the first row found is used.
            BEUkagaiRem targetRem = remList[0];

            // 伺い説明ＩＤの親のＩＤのやつを
            BEUkagaiHeaderCondition headerCondition = new BEUkagaiHeaderCondition()
            {
                Id = targetRem.HeaderId,
            };
            // The parent header is read with the same lock flag as the Rem row.
            List<BEUkagaiHeader> targetHeaders = this.SelectHeader(headerCondition, withUpdlock);
            if (targetHeaders.Count == 0)
            {
                return null;
            }
            
            // 返却値
            BEUkagai resultUkagai = new BEUkagai() { Header = targetHeaders[0], RemList = { targetRem } };

            // The initializer above, RemList = { targetRem }, adds to the list the new BEUkagai
            // already holds rather than replacing that list.
            return resultUkagai;
        }

        /// <summary>
        /// BEUkagaiHeaderとBEUkagaiDataを関連付けて取得します。
        /// </summary>
        /// <param name="beCondition"></param>
        /// <returns></returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEUkagai> SelectFromHeaderAndData(BEUkagaiHeaderCondition beCondition)
        {
            // 返却値
            List<BEUkagai> beUkagaiList = new List<BEUkagai>();
            // Header取得
            List<BEUkagaiHeader> targetHeaders = SelectHeader(beCondition, false);
            // Header.Idを元に、Dataを取得
            List<BEUkagaiData> targetDatas = SelectData(targetHeaders.ConvertAll(beUkagaiHeader => beUkagaiHeader.Id));

            // HeaderIdごとに自分のDataを集める
            var dataLockup = targetDatas.ToLookup(data => data.HeaderId);

            // BEUkagaiに封入してたばにする
            targetHeaders.ForEach(header =>
            {
                // Headers are read without a lock, and only Data rows are attached. The Data rows
                // come from SelectData in chunks of 2000 ids and are grouped by HeaderId, so each
                // request is built from its header plus its own lines.
                BEUkagai temp = new BEUkagai();
                temp.Header = header;
                // A header with no Data rows gets an empty sequence from the lookup, leaving
                // DataList empty. The rows keep the HeaderId, LineNumber, DrCrMode order they were
                // read in.
                temp.DataList.AddRange(dataLockup[header.Id]);
                beUkagaiList.Add(temp);
            });

            return beUkagaiList;
        }

        /// <summary>
        /// Reads Data rows for many headers, one SELECT per chunk of at most 2000 header ids
        /// produced by DATool.SplitParameters, and appends all chunks into one list.
        /// </summary>
        private List<BEUkagaiData> SelectData(List<int> headerIdList)
        {
            List<BEUkagaiData> beDataList = new List<BEUkagaiData>();

            UkagaiDataGateway gateway = new UkagaiDataGateway();
            StringBuilder query = new StringBuilder();
            foreach (List<int> ids in DATool.SplitParameters(headerIdList, 2000))
            {
                // The StringBuilder is reused: its length is reset to 0 for every chunk. A new
                // WhereQueryBuilder is made each time, so parameters from an earlier chunk are not
                // carried over.
                query.Length = 0;
                // WHERE句に入力するオブジェクト
                WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);
                query.Append(gateway.SelectPhrase);
                // where句を足す
                whereQuery.Append<int>(WhereQueryOperator.EqualCollection, "HeaderId", 0, ids);

                // The ordering holds inside each chunk; across chunks, rows follow the order of
                // the chunks.
                query.Append(" ORDER BY HeaderId ASC, LineNumber ASC, DrCrMode ASC");
                // Executeする
                using (IDataReader reader = gateway.ExecuteReader(query, whereQuery.Parameters))
                {
                    while (reader.Read())
                    {
                        // Each row is mapped by position through CreateDataFromReader, so the
                        // gateway's select phrase must return columns in that order.
                        beDataList.Add(CreateDataFromReader(reader));
                    }
                }
            }

            return beDataList;
        }

        /// <summary>
        /// 条件に一致する伺書ヘッダーを取得します。
        /// </summary>
        /// <param name="beCondition">取得条件を保持したインスタンス。Nullの場合はテーブルの全件取得。</param>
        /// <param name="withUpdlock">行ロックヒント を付加するかどうか</param>
        /// <returns>伺書ヘッダーの配列</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEUkagaiHeader> SelectHeader(BEUkagaiHeaderCondition beCondition, bool withUpdlock)
        {
            // 検索条件がInQuery
            if (beCondition != null &&
                beCondition.IdOperator == WhereQueryOperator.EqualCollection && beCondition.IdCollection != null)
            {
                // An IN query on Id is split into chunks of 2000 ids, and each chunk is run
                // through SelectHeaderCore with every other condition unchanged. An empty
                // IdCollection returns an empty list without querying.
                List<BEUkagaiHeader> headerList = new List<BEUkagaiHeader>();
                if (beCondition.IdCollection.Count == 0)
                {
                    return headerList;
                }
                // The clone is made once, and only its IdCollection is refilled for each chunk.
                // The loop keeps reading beCondition.IdCollection after tempCondition's list has
                // been cleared, so the clone must hold a list of its own.
                BEUkagaiHeaderCondition tempCondition = beCondition.Clone();
                for (int rangeStart = 0; rangeStart < beCondition.IdCollection.Count;
                                         rangeStart += 2000)
                {
                    List<int> targetIds = null;
                    // Checks for the last chunk. With exactly 2000 ids, rangeStart 0 satisfies 0 +
                    // 2000 >= 2000 and takes all of them; rangeStart then becomes 2000 and the
                    // loop ends.
                    if (rangeStart + 2000 >= beCondition.IdCollection.Count)
                    {
                        targetIds = beCondition.IdCollection.GetRange(rangeStart, beCondition.IdCollection.Count - rangeStart);
                    }
                    else
                    {
                        targetIds = beCondition.IdCollection.GetRange(rangeStart, 2000);
                    }
                    tempCondition.IdCollection.Clear();
                    tempCondition.IdCollection.AddRange(targetIds);
                    // ORDER BY applies per chunk, so with more than 2000 ids the combined list is
                    // sorted within each chunk but simply concatenated across chunks.
                    headerList.AddRange(this.SelectHeaderCore(tempCondition, withUpdlock));
                }
                return headerList;
            }
            // 通常検索
            else
            {
                // Any other condition, including null, runs as a single query.
                return this.SelectHeaderCore(beCondition, withUpdlock);
            }
        }
        /// <summary>
        /// Builds and runs one SELECT over the header table: the gateway's select phrase, optional
        /// lock hints, the WHERE from AppendWherePhraseHeader, and an ORDER BY chosen from the
        /// condition.
        /// </summary>
        private List<BEUkagaiHeader> SelectHeaderCore(BEUkagaiHeaderCondition beCondition, bool withUpdlock)
        {
            // 返却値
            List<BEUkagaiHeader> result = new List<BEUkagaiHeader>();

            UkagaiHeaderGateway gateway = new UkagaiHeaderGateway();

            // クエリー文字列用ビルダー
            StringBuilder query = new StringBuilder();
            // クエリー引数用ビルダー
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);

            query.Append(gateway.SelectPhrase);
            if (withUpdlock)
            {
                // With locking on, the SQL Server hint goes right after the table in the select
                // phrase, and the PostgreSQL hint goes at the very end, after ORDER BY. Both calls
                // are made whenever withUpdlock is true.
                query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }
            AppendWherePhraseHeader(whereQuery, beCondition);

            // 条件がなければIdの順にする
            BEUkagaiHeaderCondition.OrderByType orderByType = BEUkagaiHeaderCondition.OrderByType.Id;
            // A null condition keeps the Id ordering set just above.
            if (beCondition != null)
            {
                orderByType = beCondition.OrderBy;
            }

            List<string> orders = GetOrders(orderByType);

            // A null condition, or OrderByDirection true, means ascending. The direction is
            // applied to every ORDER BY column, the tie-breakers included.
            string ascdesc = beCondition == null || beCondition.OrderByDirection == true ? " ASC" : " DESC";
            if (orders.Count > 0)
            {
                query.Append(" ORDER BY " + string.Join(", ", orders.ConvertAll(order =>
                    {
                        string orderPhrase;
                        // 伝票日付なら、ブランク（0）は日付最大＋１の日付と見なしてソートする
                        if (order == "ApprovalDate"
                            || order == "EnforceDate"
                            || order == "TransDate")
                        {
                            // A blank date (0) is replaced by IntDate.MaxDate + 1 for sorting. In
                            // ascending order, undated rows therefore come after every real date,
                            // and in descending order before them. The value is written into the
                            // SQL text as a literal, not as a parameter.
                            orderPhrase = string.Format("CASE {0} WHEN 0 THEN {1} ELSE {0} END"
                                , order
                                , (int)IntDate.MaxDate + 1);
                        }
                        else
                        {
                            orderPhrase = order;
                        }
                        return orderPhrase + ascdesc;
                    }).ToArray()));
            }
            if (withUpdlock)
            {
                // The PostgreSQL hint has to come after the ORDER BY appended above.
                query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            using (IDataReader reader = gateway.ExecuteReader(query, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    // Each row is mapped by position through CreateHeaderFromReader, so the
                    // gateway's select phrase must list the columns in that order.
                    result.Add(CreateHeaderFromReader(reader));
                }
            }

            return result;
        }

        /// <summary>
        /// 並び順の種類から、ソート文字列を取得する。
        /// ソート文字列はいくつかからなるのでListにして返却する。
        /// </summary>
        /// <param name="orderByType"></param>
        /// <returns></returns>
        private List<string> GetOrders(BEUkagaiHeaderCondition.OrderByType orderByType)
        {
            // Returns the primary sort column for the type, followed, for each other type the
            // switch handles, by UkagaiHeadString, UkagaiHeadBeam, UkagaiSerialNumber and Id as
            // tie-breakers. For CreateDate the result is CreateDate, UkagaiHeadString,
            // UkagaiHeadBeam, UkagaiSerialNumber, Id; for Id it is just Id. A type not handled in
            // the switch yields an empty list, and then no ORDER BY is written.
            List<string> orders = new List<string>();

            // 選ばれた行を適当な順で追加
            // switch分で分けて追加は「Id」にはすでに他の追加方法があるので2重登録になってしまう
            switch (orderByType)
            {
                case BEUkagaiHeaderCondition.OrderByType.Id:
                    orders.Add("Id");
                    break;
                case BEUkagaiHeaderCondition.OrderByType.CreateDate:
                    orders.Add("CreateDate");
                    break;
                case BEUkagaiHeaderCondition.OrderByType.ApprovalDate:
                    orders.Add("ApprovalDate");
                    break;
                case BEUkagaiHeaderCondition.OrderByType.EnforceDate:
                    orders.Add("EnforceDate");
                    break;
                case BEUkagaiHeaderCondition.OrderByType.TransDate:
                    orders.Add("TransDate");
                    break;
                case BEUkagaiHeaderCondition.OrderByType.TransDestination:
                    orders.Add("TransDestination");
                    break;
                case BEUkagaiHeaderCondition.OrderByType.SumMoney:
                    orders.Add("SumMoney");
                    break;
            }
            // ソート条件となる日付項目
            if (orderByType == BEUkagaiHeaderCondition.OrderByType.CreateDate
                || orderByType == BEUkagaiHeaderCondition.OrderByType.ApprovalDate
                || orderByType == BEUkagaiHeaderCondition.OrderByType.EnforceDate
                || orderByType == BEUkagaiHeaderCondition.OrderByType.TransDate
                || orderByType == BEUkagaiHeaderCondition.OrderByType.SumMoney
                || orderByType == BEUkagaiHeaderCondition.OrderByType.TransDestination)
            {
                // Id is added last so that rows equal in every other sort column still come out in
                // a fixed order.
                orders.Add("UkagaiHeadString");
                orders.Add("UkagaiHeadBeam");
                orders.Add("UkagaiSerialNumber");
                orders.Add("Id");
            }
            return orders;
        }

        /// <summary>
        /// 伺書ヘッダを検索する際のWhere句を生成する
        /// </summary>
        /// <param name="whereQuery"></param>
        /// <param name="beCondition"></param>
        protected static void AppendWherePhraseHeader(WhereQueryBuilder whereQuery, BEUkagaiHeaderCondition beCondition)
        {
            // A null condition adds no WHERE clause at all, so the caller reads the whole table.
            if (beCondition == null)
            {
                return;
            }

            // ## 伺書ID
            whereQuery.Append<int>(beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);

            // ## 伺書パターンID
            whereQuery.Append<int>(beCondition.PatternIdOperator, "PatternId", beCondition.PatternId,
                                   beCondition.PatternIdCollection);

            // ## 部門補助枝番
            whereQuery.Append<int>(beCondition.MgrIdOperator, "MgrId", beCondition.MgrId,
                                   beCondition.MgrIdCollection);

            // ## 伺書番号
            whereQuery.Append<int>(beCondition.NumberOperator, "Number", beCondition.Number,
                                   beCondition.NumberCollection);

            // ## 伺書No
            whereQuery.AppendString(beCondition.UkagaiNumberOperator, "UkagaiNumber", beCondition.UkagaiNumber,
                                   beCondition.UkagaiNumberCollection, 20, false);

            // ## 伺書から取得した数値
            whereQuery.Append<int>(beCondition.UkagaiSerialNumberOperator, "UkagaiSerialNumber", beCondition.UkagaiSerialNumber,
                                   beCondition.UkagaiSerialNumberCollection);

            // ## 作成日
            whereQuery.Append<IntDate>(beCondition.CreateDateOperator, "CreateDate",
                                         beCondition.CreateDate, beCondition.CreateDateCollection);

            // ## 決裁日
            whereQuery.Append<IntDate>(beCondition.ApprovalDateOperator, "ApprovalDate",
                                         beCondition.ApprovalDate, beCondition.ApprovalDateCollection);

            // ## 執行日
            whereQuery.Append<IntDate>(beCondition.EnforceDateOperator, "EnforceDate",
                                         beCondition.EnforceDate, beCondition.EnforceDateCollection);

            // Each Append call receives the condition's operator, its single value and its
            // collection for one column. KmkId here, and the two input-user ids below, also pass a
            // trailing 0.
            whereQuery.Append<int>(beCondition.KmkIdOperator, "KmkId", beCondition.KmkId,
                                   beCondition.KmkIdCollection, 0);// ## 科目ID

            // ## 数字項目
            whereQuery.Append<decimal>(beCondition.SumMoneyOperator, "SumMoney", beCondition.SumMoney, beCondition.SumMoneyCollection);

            // ## 入力日時
            whereQuery.Append<DateTime>(beCondition.InputDateTimeOperator, "InputDateTime",
                                          beCondition.InputDateTime, beCondition.InputDateTimeCollection);

            // ## 入力者エリアユーザID
            whereQuery.Append<int>(beCondition.InputAreaUserIdOperator, "InputAreaUserId",
                                   beCondition.InputAreaUserId, beCondition.InputAreaUserIdCollection);

            // ## 入力者社員ID
            whereQuery.Append<int>(beCondition.InputUserMgrIdOperator, "InputUserMgrId",
                                   beCondition.InputUserMgrId, beCondition.InputUserMgrIdCollection, 0);

            // ## 入力者グループID
            whereQuery.Append<int>(beCondition.InputUserBuGroupIdOperator, "InputUserBuGroupId",
                                   beCondition.InputUserBuGroupId, beCondition.InputUserBuGroupIdCollection, 0);

            // ## 更新日時
            whereQuery.Append<DateTime>(beCondition.UpdateTimeOperator, "UpdateTime",
                                          beCondition.UpdateTime, beCondition.UpdateTimeCollection);
        }

        /// <summary>
        /// 条件に一致する伺書IDを取得します。
        /// </summary>
        /// <param name="beCondition">取得条件を保持したインスタンス。Nullの場合はテーブルの全件取得。</param>
        /// <returns>伺書IDの配列</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<int> Select(BEInputRequestCondition beCondition)
        {
            // Same as the two-argument overload, without a lock hint.
            return Select(beCondition, false);
        }

        /// <summary>
        /// 条件に一致する伺書IDを取得します。
        /// </summary>
        /// <param name="beCondition">取得条件を保持したインスタンス。Nullの場合はテーブルの全件取得。</param>
        /// <param name="withUpdlock">行ロックヒント を付加するかどうか</param>
        /// <returns>伺書IDの配列</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<int> Select(BEInputRequestCondition beCondition, bool withUpdlock)
        {
            // 検索条件がInQuery
            if (beCondition != null &&
                beCondition.HeaderIdOperator == WhereQueryOperator.EqualCollection && beCondition.HeaderIdCollection != null)
            {
                // Chunking on HeaderIdCollection works as in SelectHeader. With an empty
                // collection the loop does not run, and an empty list is returned without
                // querying.
                List<int> idList = new List<int>();
                // Cloned once; as in SelectHeader, the clone must hold its own HeaderIdCollection,
                // because the original is read again after the copy is cleared.
                BEInputRequestCondition tempCondition = beCondition.Clone();
                for (int rangeStart = 0; rangeStart < beCondition.HeaderIdCollection.Count;
                                         rangeStart += 2000)
                {
                    List<int> targetIds = null;
                    if (rangeStart + 2000 >= beCondition.HeaderIdCollection.Count)
                    {
                        targetIds = beCondition.HeaderIdCollection.GetRange(rangeStart, beCondition.HeaderIdCollection.Count - rangeStart);
                    }
                    else
                    {
                        targetIds = beCondition.HeaderIdCollection.GetRange(rangeStart, 2000);
                    }
                    tempCondition.HeaderIdCollection.Clear();
                    tempCondition.HeaderIdCollection.AddRange(targetIds);
                    // Each chunk's ids are appended in that chunk's order; the orderings of
                    // separate chunks are not merged.
                    idList.AddRange(this.SelectCore(tempCondition, withUpdlock));
                }
                return idList;
            }
            // 通常検索
            else
            {
                // Any other condition, including null, runs as a single query.
                return this.SelectCore(beCondition, withUpdlock);
            }
        }
        /// <summary>
        /// Returns the ids of headers whose header and Data rows match the condition. An inner
        /// SELECT joins UkagaiHeader with UkagaiData, giving one row per matching Data row with the
        /// HeaderId and the sort columns. The outer query groups these so each header id appears
        /// once, and then orders them.
        /// </summary>
        private List<int> SelectCore(BEInputRequestCondition beCondition, bool withUpdlock)
        {
            // 返却値
            List<int> result = new List<int>();

            //DB用意
            Database dbAccess = new Database();

            // クエリー文字列用ビルダー
            StringBuilder query = new StringBuilder();
            // クエリー引数用ビルダー
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);

            List<string> orders = new List<string>();

            // 検索条件がnullじゃなかったら、OrderBy条件を取り出す。nullならHeaderIdの順にする。
            BEInputRequestCondition.OrderByType orderBy = BEInputRequestCondition.OrderByType.ID;
            // A null condition keeps the ordering by header id set just above.
            if (beCondition != null)
            {
                orderBy = beCondition.OrderBy;
            }

            // 選ばれた行を適当な順で追加
            // switch分で分けて追加は「HeaderId」にはすでに他の追加方法があるので2重登録になってしまう
            switch (orderBy)
            {
                case BEInputRequestCondition.OrderByType.ID:
                    orders.Add("HeaderId");
                    break;
                case BEInputRequestCondition.OrderByType.CreateDate:
                    orders.Add("CreateDate");
                    break;
                case BEInputRequestCondition.OrderByType.ApprovalDate:
                    orders.Add("ApprovalDate");
                    break;
                case BEInputRequestCondition.OrderByType.EnforceDate:
                    orders.Add("EnforceDate");
                    break;
                case BEInputRequestCondition.OrderByType.TransDate:
                    orders.Add("TransDate");
                    break;
                case BEInputRequestCondition.OrderByType.TransDestination:
                    orders.Add("TransDestination");
                    break;
                case BEInputRequestCondition.OrderByType.SumMoney:
                    orders.Add("SumMoney");
                    break;
            }
            // ソート条件となる日付項目
            if (orderBy == BEInputRequestCondition.OrderByType.CreateDate
                || orderBy == BEInputRequestCondition.OrderByType.ApprovalDate
                || orderBy == BEInputRequestCondition.OrderByType.EnforceDate
                || orderBy == BEInputRequestCondition.OrderByType.TransDate
                || orderBy == BEInputRequestCondition.OrderByType.SumMoney
                || orderBy == BEInputRequestCondition.OrderByType.TransDestination)
            {
                orders.Add("UkagaiHeadString");
                orders.Add("UkagaiHeadBeam");
                orders.Add("UkagaiSerialNumber");
                orders.Add("HeaderId");
            }

            // The outer query returns only HeaderId. The derived table exists so the result can be
            // grouped and sorted on header columns.
            query.Append("SELECT HeaderId FROM (");
            query.Append("SELECT UkagaiData.HeaderId AS HeaderId");
            // Sort columns other than HeaderId are copied into the inner SELECT under their own
            // names, so the outer GROUP BY and ORDER BY can refer to them. For CreateDate this
            // adds ", UkagaiHeader.CreateDate AS CreateDate", then the same for UkagaiHeadString,
            // UkagaiHeadBeam and UkagaiSerialNumber.
            orders.Where(order => order != "HeaderId").ToList().ForEach(order => query.Append(string.Format(", UkagaiHeader.{0} AS {0}", order)));
            // The two tables are listed without a join. AppendWherePhrase always starts with WHERE
            // UkagaiHeader.Id = UkagaiData.HeaderId, which joins them.
            query.Append(" FROM UkagaiHeader, UkagaiData");
            if (withUpdlock)
            {
                query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            AppendWherePhrase(whereQuery, beCondition);
            if (withUpdlock)
            {
                query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }
            // The derived table is given the alias Temp, the table the outer query groups over.
            query.Append(") AS Temp");
            query.Append(" GROUP BY HeaderId");
            // Grouping by HeaderId plus each sort column collapses the Data rows of one header
            // into a single row. The sort columns all come from the header, so they are equal on
            // every row of that header and do not split the group.
            orders.Where(order => order != "HeaderId").ToList().ForEach(order => query.Append(", " + order));

            // Same direction rule as SelectHeaderCore: a null condition or OrderByDirection true
            // gives ascending, applied to every sort column.
            string ascdesc = beCondition == null || beCondition.OrderByDirection == true ? " ASC" : " DESC";
            if (orders.Count > 0)
            {
                query.Append(" ORDER BY " + string.Join(", ", orders.ConvertAll(order =>
                    {
                        string orderPhrase;
                        // 伝票日付なら、ブランク（0）は日付最大＋１の日付と見なしてソートする
                        if (order == "ApprovalDate"
                            || order == "EnforceDate"
                            || order == "TransDate")
                        {
                            // Same blank-date rule as in SelectHeaderCore: 0 sorts as
                            // IntDate.MaxDate + 1.
                            orderPhrase = string.Format("CASE {0} WHEN 0 THEN {1} ELSE {0} END"
                                , order
                                , (int)IntDate.MaxDate + 1);
                        }
                        else
                        {
                            orderPhrase = order;
                        }
                        return orderPhrase + ascdesc;
                    }).ToArray()));
            }

            using (IDataReader reader = dbAccess.ExecuteReader(query.ToString(), whereQuery.Parameters.ToArray(), CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    // Only the first column, HeaderId, is read, through FromDBInt.
                    result.Add(TableGateway.FromDBInt(reader, 0));
                }
            }

            return result;
        }


        /// <summary>
        /// 伺書の検索条件をWHERE句に追加します。
        /// </summary>
        /// <param name="whereQuery">WHERE句</param>
        protected virtual void AppendWherePhrase(WhereQueryBuilder whereQuery, BEInputRequestCondition beCondition)
        {
            // ヘッダと明細の結合条件
            whereQuery.AppendQuery("WHERE UkagaiHeader.Id = UkagaiData.HeaderId");
            // With a null condition only the join condition is written, so every header with at
            // least one Data row qualifies, once per Data row before grouping.
            if (beCondition == null)
            {
                return;
            }

            // ## 伺いID、伺いIDコレクション、検索演算子を指定
            if (beCondition.HeaderId != 0 || beCondition.HeaderIdCollection.Count > 0)
            {
                // HeaderId is added only when the single id is non-zero or the collection has
                // entries. HeaderIdCollection is read here without a null check, so the condition
                // must hold a non-null list.
                whereQuery.Append<int>(beCondition.HeaderIdOperator, "HeaderId",
                                       beCondition.HeaderId, beCondition.HeaderIdCollection);
            }

            // ## 伺いパターンID、伺いパターンIDコレクション、検索演算子を指定
            whereQuery.Append<int>(beCondition.PatternIdOperator, "PatternId",
                                   beCondition.PatternId, beCondition.PatternIdCollection);

            // ## 部門補助枝番ID、部門補助枝番IDコレクション、検索演算子を指定
            whereQuery.Append<int>(beCondition.MgrIdOperator, "UkagaiHeader.MgrId",
                                   beCondition.MgrId, beCondition.MgrIdCollection);

            // ## 伺書作成日、伺書作成日コレクション、検索演算子を指定
            whereQuery.Append<IntDate>(beCondition.CreateDateOperator, "UkagaiHeader.CreateDate",
                                         beCondition.CreateDate, beCondition.CreateDateCollection);

            // ## 伺書決裁日、伺書決裁日コレクション、検索演算子を指定
            whereQuery.Append<IntDate>(beCondition.ApprovalDateOperator, "UkagaiHeader.ApprovalDate",
                                         beCondition.ApprovalDate, beCondition.ApprovalDateCollection);

            // ## 伺書執行日、伺書執行日コレクション、検索演算子を指定
            whereQuery.Append<IntDate>(beCondition.EnforceDateOperator, "UkagaiHeader.EnforceDate",
                                         beCondition.EnforceDate, beCondition.EnforceDateCollection);

            // ## 伺書振替日、伺書振替日コレクション、検索演算子を指定
            whereQuery.Append<IntDate>(beCondition.TransDateOperator, "UkagaiHeader.TransDate",
                                         beCondition.TransDate, beCondition.TransDateCollection);

            // ## 伺書番号、伺書番号コレクション、検索演算子を指定
            whereQuery.AppendString(beCondition.UkagaiNumberOperator, "UkagaiHeader.UkagaiNumber",
                                      beCondition.UkagaiNumber, beCondition.UkagaiNumberCollection, 20);

            // ## 伺書番号ヘッダ文字列、伺書番号ヘッダ文字列コレクション、検索演算子を指定
            whereQuery.AppendString(beCondition.UkagaiHeadStringOperator, "UkagaiHeader.UkagaiHeadString",
                                      beCondition.UkagaiHeadString, beCondition.UkagaiHeadStringCollection, 10);

            // ## 伺書数値、伺書数値コレクション、検索演算子を指定
            whereQuery.Append<int>(beCondition.UkagaiSerialNumberOperator, "UkagaiHeader.UkagaiSerialNumber",
                                   beCondition.UkagaiSerialNumber, beCondition.UkagaiSerialNumberCollection);

            // ## 伺書説明文字列、伺書説明文字列コレクション、検索演算子を指定
            whereQuery.AppendString(beCondition.RemStringOperator, "RemString",
                                      beCondition.RemString, beCondition.RemStringCollection, 110);

            // ## 伺書入力日時、伺書入力日時コレクション、検索演算子を指定
            whereQuery.Append<DateTime>(beCondition.InputDateTimeOperator, "InputDateTime",
                                          beCondition.InputDateTime, beCondition.InputDateTimeCollection);

            // ## 伺書入力者エリアユーザID、伺書入力者エリアユーザIDコレクション、検索演算子を指定
            whereQuery.Append<int>(beCondition.InputAreaUserIdOperator, "InputAreaUserId",
                                   beCondition.InputAreaUserId, beCondition.InputAreaUserIdCollection);

            // ## 申請金額、申請金額コレクション、検索演算子を指定
            whereQuery.Append<decimal>(beCondition.SumMoneyOperator, "UkagaiHeader.SumMoney",
                                         beCondition.SumMoney, beCondition.SumMoneyCollection);

            // ## 科目ID、科目IDコレクション、検索演算子を指定
            whereQuery.Append<int>(beCondition.KmkIdOperator, "UkagaiData.KmkId",
                                   beCondition.KmkId, beCondition.KmkIdCollection);

            // ## 補助ID、補助IDコレクション、検索演算子を指定
            whereQuery.Append<int>(beCondition.HojoIdOperator, "UkagaiData.HojoId",
                                   beCondition.HojoId, beCondition.HojoIdCollection);

            // ## 相手先ID、相手先IDコレクション、検索演算子を指定
            whereQuery.Append<int>(beCondition.ShoIdOperator, "UkagaiData.ShoId",
                                   beCondition.ShoId, beCondition.ShoIdCollection);

            // ## 部門ID、部門IDコレクション、検索演算子を指定
            whereQuery.Append<int>(beCondition.BuIdOperator, "UkagaiData.BuId",
                                   beCondition.BuId, beCondition.BuIdCollection);

            // ## 更新日時、検索演算子を指定
            whereQuery.Append<DateTime>(beCondition.UpdateTimeOperator, "UkagaiHeader.UpdateTime",
                                          beCondition.UpdateTime, (List<DateTime>)null);

            // 金額
            if (beCondition.MoneyOperator == WhereQueryOperator.Between)
            {
                // Between on money needs exactly two values, from and to; anything else throws.
                // Other MoneyOperator values add no money condition at all.
                if (beCondition.MoneyCollection == null || beCondition.MoneyCollection.Count != 2)
                {
                    throw new TormetoDAException("WhereQueryOperator.Between は2つのパラメータのみ指定可能です。");
                }

                // 課税方法が税込みなら(明細金額＋消費税額)、税込み以外は明細金額を検索条件とする
                whereQuery.AppendQuery("AND UkagaiData.KmkId IS NOT NULL AND (((Money + UkagaiData.TaxMoney >= @MoneyFrom AND Money + UkagaiData.TaxMoney <= @MoneyTo) AND TaxCalcMode = 1) OR ((Money >= @MoneyFrom AND Money <= @MoneyTo) AND (TaxCalcMode = 0 OR TaxCalcMode = 2))) ");
                // The filter compares Money + TaxMoney when TaxCalcMode is 1, and Money alone when
                // it is 0 or 2, inclusive at both ends and only on rows with a KmkId. With Money
                // 1000, TaxMoney 100 and a range of 1050 to 1200, the row matches when TaxCalcMode
                // is 1 (1100) and does not when it is 0 (1000). Rows with any other TaxCalcMode
                // never match.
                whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@MoneyFrom"
                                                                            , DbType.Currency, beCondition.MoneyCollection[0]));
                whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@MoneyTo"
                                                                            , DbType.Currency, beCondition.MoneyCollection[1]));
            }

            // ## 状態区分、状態区分コレクション、検索演算子を指定
            this.AppendUkagaiStateWherePhase(whereQuery, beCondition);

            // ここからは、説明データ
            if (IsWhereRem(beCondition))
            {
                // Rem conditions become a subquery, HeaderId IN (SELECT HeaderId FROM UkagaiRem
                // ...), built in a builder of its own. Its parameters are copied into the outer
                // list afterwards, so the combined statement can bind them.
                StringBuilder query = new StringBuilder();
                WhereQueryBuilder whereQueryForRem = new WhereQueryBuilder(query);
                query.Append("HeaderId IN (SELECT HeaderId FROM UkagaiRem");
                if (beCondition.IncludeNoLabel
                    && (beCondition.LabelIdOperator == WhereQueryOperator.EqualCollection || beCondition.LabelIdOperator == WhereQueryOperator.NotEqualCollection))
                {
                    // 「空」を検索条件に含む場合は、nullも条件に加える
                    List<int?> temp = new List<int?>(beCondition.LabelIdCollection.Cast<int?>());
                    // With IncludeNoLabel and an EqualCollection or NotEqualCollection operator,
                    // null is added to a nullable copy of the label id list, so rows without a
                    // label are covered by the collection condition too. The condition's own
                    // collection is not modified.
                    temp.Add(null);
                    whereQueryForRem.Append<int>(beCondition.LabelIdOperator, "LabelId", beCondition.LabelId, temp);
                }
                else
                {
                    whereQueryForRem.Append<int>(beCondition.LabelIdOperator, "LabelId", beCondition.LabelId, beCondition.LabelIdCollection);
                }
                whereQueryForRem.AppendString(beCondition.LabelStringOperator, "LabelString", beCondition.LabelString, (List<string>)null, 30);
                whereQueryForRem.AppendString(beCondition.SummaryOperator, "Summary", beCondition.Summary, beCondition.SummaryCollection, 256);

                // その他明細数字
                whereQueryForRem.AppendString(beCondition.Number1Operator, "Number1", beCondition.Number1, (List<string>)null, 6);
                whereQueryForRem.AppendString(beCondition.Number2Operator, "Number2", beCondition.Number2, (List<string>)null, 23);

                // Closes the subquery parenthesis opened by the first Append on this builder.
                query.Append(")");

                // ## 追加したwhere句の条件で検索した結果をwhere句に追加
                whereQuery.AppendSubQuery(query.ToString());
                // Without this, the subquery's parameter names would appear in the SQL with no
                // values bound to them.
                whereQuery.Parameters.AddRange(whereQueryForRem.Parameters);
            }
        }

        #region AppendUkagaiStateWherePhase
        /// <summary>
        /// 伺書状態区分の条件をWHERE句に追加します。
        /// </summary>
        /// <param name="whereQuery">WHERE句</param>
        protected virtual void AppendUkagaiStateWherePhase(WhereQueryBuilder whereQuery, BEInputRequestCondition beCondition)
        {
            // 演算子なしは何もしない
            if (beCondition.StateOperator == WhereQueryOperator.None)
            {
                return;
            }

            switch (beCondition.StateOperator)
            {
                case WhereQueryOperator.Equal:
                case WhereQueryOperator.NotEqual:
                    // Equal or NotEqual with NotSet adds nothing. Otherwise AND or AND NOT is
                    // written, followed by the single state's fragment; for NotEqual and Trans the
                    // result is AND NOT (UkagaiHeader.TransDate > 0).
                    if (beCondition.State == UkagaiState.NotSet)
                    {
                        return;
                    }
                    whereQuery.AppendQueryFormat("AND {0}", 
                                                 beCondition.StateOperator == WhereQueryOperator.NotEqual ? "NOT" : string.Empty);
                    this.AppendUkagaiStateWherePhase(beCondition.State, whereQuery);
                    break;
                case WhereQueryOperator.EqualCollection:
                case WhereQueryOperator.NotEqualCollection:
                    // The collection operators delegate to the overload that ORs the states, with
                    // isNot true only for NotEqualCollection.
                    this.AppendUkagaiStateWherePhase(beCondition.StateCollection, whereQuery, 
                                                     beCondition.StateOperator == WhereQueryOperator.NotEqualCollection);
                    break;
                case WhereQueryOperator.LessThan:
                case WhereQueryOperator.LessThanOrEqual:
                case WhereQueryOperator.MoreThan:
                case WhereQueryOperator.MoreThanOrEqual:
                case WhereQueryOperator.Like:
                case WhereQueryOperator.NotLike:
                case WhereQueryOperator.Between:
                    // Range, pattern and Between operators have no meaning for a state, so they
                    // throw.
                    throw new TormetoException("状態区分では使用できません。");
                case WhereQueryOperator.NotNull:
                case WhereQueryOperator.Null:
                    // Null and NotNull add nothing, and so does any operator value not listed in
                    // this switch.
                    break;
            }
        }

        /// <summary>
        /// 伺書状態区分の条件をWHERE句に追加します。
        /// 状態区分リスト内の状態区分をそれぞれ 「または」演算子にて条件に加え、
        /// 全体を 「（反）かつ」演算子にて結合するように条件成形を行います。
        /// </summary>
        /// <param name="states">検索条件となる伺書の状態区分の配列</param>
        /// <param name="whereQuery">WHERE句</param>
        /// <param name="isNot">反演算かどうか（=演算子 or !演算子）</param>
        protected virtual void AppendUkagaiStateWherePhase(IEnumerable<UkagaiState> states, WhereQueryBuilder whereQuery, bool isNot)
        {
            // すべて未設定状態の場合は、何もしない
            if (!states.Any(state => state != UkagaiState.NotSet))
            {
                // States equal to NotSet are ignored. If nothing else remains, including when the
                // sequence is empty, no condition is written.
                return;
            }

            // The remaining states are ORed inside one pair of parentheses, and the group is
            // joined to the query with AND, or AND NOT when isNot is set. For [NotApproval, Trans]
            // with isNot false this adds AND ( (UkagaiHeader.ApprovalDate = 0) OR
            // (UkagaiHeader.TransDate > 0) ).
            whereQuery.AppendQueryFormat("AND {0}", isNot ? "NOT" : string.Empty);
            whereQuery.AppendQuery("(");
            // first is true only until the first state is written, so OR is put between states and
            // never before the first one.
            bool first = true;
            foreach (UkagaiState state in states.Where(state => state != UkagaiState.NotSet))
            {
                if (!first)
                {
                    whereQuery.AppendQuery("OR");
                }
                this.AppendUkagaiStateWherePhase(state, whereQuery);
                first = false;
            }
            whereQuery.AppendQuery(")");
        }

        /// <summary>
        /// 伺書状態区分の条件をWHERE句に追加します。
        /// </summary>
        /// <param name="state">検索条件となる伺書の状態区分</param>
        /// <param name="whereQuery">WHERE句</param>
        protected virtual void AppendUkagaiStateWherePhase(UkagaiState state, WhereQueryBuilder whereQuery)
        {
            // 状態が全く設定されていなかったら 何もしない
            if (state == UkagaiState.NotSet)
            {
                return;
            }

            switch (state)
            {
                // NotApproval, NotExecution and NotTrans are successive stages and exclude each
                // other: not approved; approved but not executed; approved and executed but not
                // transferred. Trans checks only TransDate, so a row with a TransDate but
                // ApprovalDate 0 matches both NotApproval and Trans.
                case UkagaiState.NotApproval:
                    whereQuery.AppendQuery("(UkagaiHeader.ApprovalDate = 0)");
                    break;
                case UkagaiState.NotExecution:
                    whereQuery.AppendQuery("(UkagaiHeader.ApprovalDate > 0 AND UkagaiHeader.EnforceDate = 0)");
                    break;
                case UkagaiState.NotTrans:
                    whereQuery.AppendQuery("(UkagaiHeader.ApprovalDate > 0 AND UkagaiHeader.EnforceDate > 0 AND UkagaiHeader.TransDate = 0)");
                    break;
                case UkagaiState.Trans:
                    whereQuery.AppendQuery("(UkagaiHeader.TransDate > 0)");
                    break;
                default:
                    // Any other state value throws.
                    throw new TormetoArgumentException("想定外の伺書状態区分です。");
            }
        }
        #endregion

        /// <summary>
        /// Decides whether the Rem subquery is needed. The answer is true as soon as a label id
        /// operator is set; otherwise it is true only when the LabelString, Summary, Number1 or
        /// Number2 operator is set.
        /// </summary>
        private static bool IsWhereRem(BEInputRequestCondition beCondition)
        {
            if (beCondition == null
                || beCondition.LabelIdOperator == WhereQueryOperator.None)
            {
                // ラベルIDの条件がない場合は、その他の説明の条件があるかどうかで判定する
                return beCondition.LabelStringOperator != WhereQueryOperator.None
                       || beCondition.SummaryOperator != WhereQueryOperator.None
                       || beCondition.Number1Operator != WhereQueryOperator.None
                       || beCondition.Number2Operator != WhereQueryOperator.None;
            }
            return true;
        }

        /// <summary>
        /// BusinessEntityType.BEUkagaiRem（伺書説明）を取得します。
        /// </summary>
        /// <param name="beCondition">検索条件情報を格納したBusinessEntityType.BEUkagaiRemCondition（伺書説明検索条件情報）。</param>
        /// <param name="withUpdlock">行ロックヒント を付加するかどうか</param>
        /// <returns>見つかった場合はBusinessEntityType.BEUkagaiRem（伺書説明）のList、見つからなかった場合は空のList。</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        protected virtual List<BEUkagaiRem> SelectRem(BEUkagaiRemCondition beCondition, bool withUpdlock)
        {
            // 検索条件がInQuery
            if (beCondition != null &&
                beCondition.HeaderIdOperator == WhereQueryOperator.EqualCollection && beCondition.HeaderIdCollection != null)
            {
                // Uses the same 2000-id chunking on HeaderIdCollection as Select and SelectHeader,
                // with the same need for Clone to give the copy a collection of its own.
                List<BEUkagaiRem> remList = new List<BEUkagaiRem>();
                BEUkagaiRemCondition tempCondition = beCondition.Clone();
                for (int rangeStart = 0; rangeStart < beCondition.HeaderIdCollection.Count;
                                         rangeStart += 2000)
                {
                    List<int> targetIds = null;
                    if (rangeStart + 2000 >= beCondition.HeaderIdCollection.Count)
                    {
                        targetIds = beCondition.HeaderIdCollection.GetRange(rangeStart, beCondition.HeaderIdCollection.Count - rangeStart);
                    }
                    else
                    {
                        targetIds = beCondition.HeaderIdCollection.GetRange(rangeStart, 2000);
                    }
                    tempCondition.HeaderIdCollection.Clear();
                    tempCondition.HeaderIdCollection.AddRange(targetIds);
                    remList.AddRange(this.SelectRemCore(tempCondition, withUpdlock));
                }
                return remList;
            }
            // 通常検索
            else
            {
                // Any other condition, including null, runs as a single query.
                return this.SelectRemCore(beCondition, withUpdlock);
            }
        }
        /// <summary>
        /// One SELECT over the Rem table, with optional lock hints around the WHERE from
        /// AppendWherePhraseRem. No ORDER BY is added, so rows come back in whatever order the
        /// database returns them.
        /// </summary>
        private List<BEUkagaiRem> SelectRemCore(BEUkagaiRemCondition beCondition, bool withUpdlock)
        {
            // 返却値
            List<BEUkagaiRem> result = new List<BEUkagaiRem>();

            UkagaiRemGateway gateway = new UkagaiRemGateway();

            // クエリー文字列用ビルダー
            StringBuilder query = new StringBuilder();
            // クエリー引数用ビルダー
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);

            query.Append(gateway.SelectPhrase);
            if (withUpdlock)
            {
                query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }
            AppendWherePhraseRem(whereQuery, beCondition);
            if (withUpdlock)
            {
                query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            using (IDataReader reader = gateway.ExecuteReader(query, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    result.Add(CreateRemFromReader(reader));
                }
            }

            return result;
        }
        /// <summary>
        /// Rem conditions cover only Id, HeaderId and LineNumber. A null condition adds nothing, so
        /// all Rem rows are read.
        /// </summary>
        protected static void AppendWherePhraseRem(WhereQueryBuilder whereQuery, BEUkagaiRemCondition beCondition)
        {
            if (beCondition == null)
            {
                return;
            }

            whereQuery.Append<int>(beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);
            whereQuery.Append<int>(beCondition.HeaderIdOperator, "HeaderId",
                                   beCondition.HeaderId, beCondition.HeaderIdCollection);
            whereQuery.Append<int>(beCondition.LineNumberOperator, "LineNumber",
                                   beCondition.LineNumber, beCondition.LineNumberCollection);
        }

        /// <summary>
        /// 明細や代替資金や説明を取得して、伺書の配列に足して返却する
        /// </summary>
        /// <param name="beUkagaiList"></param>
        protected virtual void MargeAll(List<BEUkagai> beUkagaiList, bool withUpdlock)
        {
            // This list is reused for every chunk and cleared after each one, so MargeAllCore sees
            // at most 2000 requests at a time. GetRange copies references, so filling the child
            // lists of the chunk's entries fills those in beUkagaiList itself. For 4500 requests
            // the chunks are 2000, 2000 and 500.
            List<BEUkagai> inQueryTargetList = new List<BEUkagai>();
            int rangeStart = 0;
            while (rangeStart < beUkagaiList.Count)
            {
                if (rangeStart + 2000 >= beUkagaiList.Count)
                {
                    inQueryTargetList.AddRange(beUkagaiList.GetRange(rangeStart, beUkagaiList.Count - rangeStart));
                }
                else
                {
                    inQueryTargetList.AddRange(beUkagaiList.GetRange(rangeStart, 2000));
                }
                MargeAllCore(inQueryTargetList, withUpdlock);
                rangeStart += 2000;
                // Clearing only empties the chunk list; the requests themselves keep the children
                // just attached.
                inQueryTargetList.Clear();
            }
        }
        /// <summary>
        /// Builds three SELECTs, for the Data, Shikin and Rem rows of the chunk's header ids, and
        /// joins them into one command separated by semicolons. The private overload then reads the
        /// three result sets in that order.
        /// </summary>
        protected virtual void MargeAllCore(List<BEUkagai> beUkagaiList, bool withUpdlock)
        {
            List<int> idList = beUkagaiList.ConvertAll(beUkagai => beUkagai.Id);

            UkagaiDataGateway dataGateway = new UkagaiDataGateway();
            StringBuilder dataQuery = new StringBuilder();
            WhereQueryBuilder dataWhereQuery = new WhereQueryBuilder(dataQuery);
            dataQuery.Append(dataGateway.SelectPhrase);


            UkagaiShikinGateway shikinGateway = new UkagaiShikinGateway();
            StringBuilder shikinQuery = new StringBuilder();
            WhereQueryBuilder shikinWhereQuery = new WhereQueryBuilder(shikinQuery);
            shikinQuery.Append(shikinGateway.SelectPhrase);


            UkagaiRemGateway remGateway = new UkagaiRemGateway();
            StringBuilder remQuery = new StringBuilder();
            WhereQueryBuilder remWhereQuery = new WhereQueryBuilder(remQuery);
            remQuery.Append(remGateway.SelectPhrase);

            // The SQL Server lock hints follow the table in each select phrase. The PostgreSQL
            // hints below go after the WHERE clause, and for Data rows after the ORDER BY.
            if (withUpdlock)
            {
                dataQuery.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
                shikinQuery.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
                remQuery.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }
            // All three conditions are built from the same idList in the same way. The command
            // later binds only dataWhereQuery's parameters, so the Shikin and Rem conditions must
            // use the same parameter names as the Data condition.
            dataWhereQuery.Append<int>(WhereQueryOperator.EqualCollection, "HeaderId", 0, idList);
            shikinWhereQuery.Append<int>(WhereQueryOperator.EqualCollection, "HeaderId", 0, idList);
            remWhereQuery.Append<int>(WhereQueryOperator.EqualCollection, "HeaderId", 0, idList);

            // Only the Data rows are ordered; Shikin and Rem rows are attached in the order the
            // database returns them.
            dataQuery.Append(" ORDER BY HeaderId ASC, LineNumber ASC, DrCrMode ASC");
            if (withUpdlock)
            {
                dataQuery.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
                shikinQuery.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
                remQuery.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }
            // The semicolons separate the statements, so the single command returns three result
            // sets.
            dataQuery.Append(";");
            shikinQuery.Append(";");
            remQuery.Append(";");

            // The order matters here: the private overload reads Data rows first, then Shikin,
            // then Rem. Swapping statements would send rows to the wrong mapper.
            StringBuilder query = new StringBuilder();
            query.Append(dataQuery.ToString());
            query.Append(shikinQuery.ToString());
            query.Append(remQuery.ToString());

            // Only the Data gateway and its parameters are passed on; that gateway runs the whole
            // combined command.
            this.MargeAllCore(beUkagaiList, dataGateway, dataWhereQuery, query);
        }

        /// <summary>
        /// Reads the combined command and attaches the rows to the requests by HeaderId.
        /// </summary>
        private void MargeAllCore(List<BEUkagai> beUkagaiList, TableGateway dataGateway, WhereQueryBuilder dataWhereQuery, StringBuilder query)
        {
            List<BEUkagaiData> beUkagaiDataList = new List<BEUkagaiData>();
            List<BEUkagaiShikin> beUkagaiShikinList = new List<BEUkagaiShikin>();
            List<BEUkagaiRem> beUkagaiRemList = new List<BEUkagaiRem>();

            using (IDataReader reader = dataGateway.ExecuteReader(query, dataWhereQuery.Parameters))
            {
                while (reader.Read())
                {
                    beUkagaiDataList.Add(CreateDataFromReader(reader));
                }
                // If a following result set is missing, the method returns here, before the lookup
                // step, and no rows of this chunk are attached to any request, including the Data
                // rows already read.
                if (!reader.NextResult())
                {
                    return;
                }

                while (reader.Read())
                {
                    beUkagaiShikinList.Add(CreateShikinFromReader(reader));
                }
                if (!reader.NextResult())
                {
                    return;
                }

                while (reader.Read())
                {
                    beUkagaiRemList.Add(CreateRemFromReader(reader));
                }
            }

            // HeaderIdに対してどんなオブジェクトがあるかを取得
            var dataLockup = beUkagaiDataList.ToLookup(data => data.HeaderId);
            // ToLookup groups the rows by HeaderId. A request with no rows in a table gets an
            // empty sequence, so that list simply stays as it was.
            var shikinLockup = beUkagaiShikinList.ToLookup(shikin => shikin.HeaderId);
            var remLockup = beUkagaiRemList.ToLookup(rem => rem.HeaderId);

            // 伺書リストに、一致するものを詰め込む
            beUkagaiList.ForEach(beUkagai =>
            {
                // AddRange appends to the existing lists, so running this again on the same
                // requests would add their children a second time.
                beUkagai.DataList.AddRange(dataLockup[beUkagai.Id]);
                beUkagai.ShikinList.AddRange(shikinLockup[beUkagai.Id]);
                beUkagai.RemList.AddRange(remLockup[beUkagai.Id]);
            });
        }

        /// <summary>
        /// 条件に一致するBusinessEntityType.BEUkagaiHeader（伺書ヘッダ）のIdを1件返却します。
        /// </summary>
        /// <returns>見つかった場合はBusinessEntityType.BEUkagaiHeader（伺書ヘッダ）のId、見つからなかった場合は0。</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int SelectNeighbor(BEInputRequestCondition beCondition)
        {
            // Same as the two-argument overload, without a lock hint.
            return SelectNeighbor(beCondition, false);
        }

        /// <summary>
        /// 条件に一致するBusinessEntityType.BEUkagaiHeader（伺書ヘッダ）のIdを1件返却します。
        /// </summary>
        /// <param name="withUpdlock">行ロックヒント を付加するかどうか</param>
        /// <returns>見つかった場合はBusinessEntityType.BEUkagaiHeader（伺書ヘッダ）のId、見つからなかった場合は0。</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int SelectNeighbor(BEInputRequestCondition beCondition, bool withUpdlock)
        {
            List<int> results = new List<int>();

            UkagaiHeaderGateway gateway = new UkagaiHeaderGateway();

            // クエリー文字列用ビルダー
            StringBuilder query = new StringBuilder();
            // クエリー引数用ビルダー
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);

            // Returns the first HeaderId matching the condition in HeaderId order. TOP 1 is
            // written here for SQL Server, and the PostgreSQL row limit after ORDER BY.
            query.AppendFormat("SELECT {0}", DatabaseFactory.GetTopForSqlServer(1));
            query.Append(" HeaderId FROM UkagaiHeader, UkagaiData");
            if (withUpdlock)
            {
                query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }
            AppendWherePhrase(whereQuery, beCondition);

            query.Append(" ORDER BY HeaderId");

            // The direction picks the neighbour. With LessThan, a zero HeaderId or a null
            // condition, ids are scanned downward, so for HeaderId 50 with LessThan the result is
            // the largest matching id below 50. With any other operator, for example MoreThan, it
            // is the smallest matching id above 50. The join can return a header several times,
            // but only one row is read.
            query.Append(beCondition == null || beCondition.HeaderId == 0 || beCondition.HeaderIdOperator == WhereQueryOperator.LessThan
                            ? " DESC"
                            : " ASC");
            query.AppendFormat(" {0}", DatabaseFactory.GetTopForPostgeSql(1));
            if (withUpdlock)
            {
                query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }
            using (IDataReader reader = gateway.ExecuteReader(query, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    results.Add(TableGateway.FromDBInt(reader, 0));
                }
            }

            // 0 means that no matching header was found.
            if (results.Count != 0)
            {
                return results[0];
            }
            return 0;
        }

        /// <summary>
        /// 伺書IDと明細件数のみの行を返します.
        /// </summary>
        /// <param name="beCondition">伺書検索条件</param>
        /// <returns>伺書IDの行</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEUkagaiId> SelectIdList(BEInputRequestCondition beCondition)
        {
            //返却値
            List<BEUkagaiId> results = new List<BEUkagaiId>();

            //DB用意
            Database dbAccess = new Database();

            // クエリー文字列用ビルダー
            StringBuilder query = new StringBuilder();
            // クエリー引数用ビルダー
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);

            // Counts Data rows per header, filtering only on the Data rows' CreateDate; every
            // other field of the condition is ignored. A header with three Data rows yields its id
            // together with 3.
            query.Append("SELECT HeaderId ,COUNT(*) FROM UkagaiData ");
            whereQuery.Append<IntDate>(beCondition.CreateDateOperator, "CreateDate", beCondition.CreateDate, beCondition.CreateDateCollection);
            query.Append(" GROUP BY HeaderId");

            using (IDataReader reader = dbAccess.ExecuteReader(query.ToString(), whereQuery.Parameters.ToArray(), CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    BEUkagaiId result = new BEUkagaiId();

                    int index = 0;
                    // Columns are read by position: the header id first, then the count.
                    result.UkagaiHeaderId = reader.GetInt32(index++);
                    result.UkagaiDataCount = reader.GetInt32(index++);
                    results.Add(result);
                }
            }
            return results;
        }

        /// <summary>
        /// ヘッダーと明細のDataCount
        /// </summary>
        /// <returns></returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual EntityDataCount SelectDataCount()
        {
            //返却値
            EntityDataCount result = new EntityDataCount();

            //DB用意
            Database dbAccess = new Database();

            string query = "SELECT"
                            + " (SELECT COUNT(*) FROM UkagaiHeader) HeaderCount,"
                            + " (SELECT COUNT(*) FROM (SELECT DISTINCT HeaderId, LineNumber FROM UkagaiData)TempData ) DataCount";

            using (IDataReader reader = dbAccess.ExecuteReader(query, CommandBehavior.Default))
            {
                // If no row is read, the result keeps its default counts.
                if (reader.Read())
                {
                    int index = 0;
                    result.HeaderCount = reader.GetInt32(index++);
                    result.DataCount = TableGateway.FromDBInt(reader, index++);
                }
            }
            return result;
        }

        /// <summary>
        /// 伺書ヘッダの件数を抽出します。
        /// </summary>
        /// <returns>検索に合致するデータの数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int SelectHeaderCount(BEUkagaiHeaderCondition beCondition)
        {
            UkagaiHeaderGateway gateway = new UkagaiHeaderGateway();

            // クエリー文字列用ビルダー
            // クエリー引数用ビルダー
            StringBuilder query = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);

            // Uses the gateway's count phrase with the same WHERE as SelectHeaderCore, without
            // SelectHeader's splitting of IdCollection into chunks.
            query.Append(gateway.SelectCountPhrase);
            if (beCondition != null)
            {
                AppendWherePhraseHeader(whereQuery, beCondition);
            }

            // A null condition skips the WHERE and counts every header.
            return (int)gateway.ExecuteScalar(query, whereQuery.Parameters);
        }

        /// <summary>
        /// 指定した伺書ヘッダIDの伺書を、代替資金の更新に必要な項目で抽出し返却します。
        /// </summary>
        /// <param name="headerIdList">伺書ヘッダIDのList</param>
        /// <returns>抽出された伺書</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEUkagai> SelectUkagaiForUpdateShikinJournal(List<int> headerIdList)
        {
            // 返却値
            List<BEUkagaiHeader> target = this.SelectHeaderForUpdateShikinJournal(headerIdList);
            // Loads only what is needed to rebuild Shikin rows: header ids and account fields,
            // partial Data rows and full Shikin rows. Rem rows are not loaded.
            List<BEUkagai> beUkagaiList = target.ConvertAll(header => new BEUkagai() { Header = header });
            this.MargeForUpdateShikinJournal(beUkagaiList);

            return beUkagaiList;
        }

        private List<BEUkagaiHeader> SelectHeaderForUpdateShikinJournal(List<int> headerIdList)
        {
            // 返却値
            List<BEUkagaiHeader> result = new List<BEUkagaiHeader>();

            UkagaiHeaderGateway gateway = new UkagaiHeaderGateway();

            // クエリー文字列用ビルダー
            StringBuilder query = new StringBuilder();
            // クエリー引数用ビルダー
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);

            // Only four columns are selected, and the rest of each header entity stays at its
            // default values. These entities are therefore fit only for updates limited to these
            // columns, such as BatchUpdateHeaderForUpdateShikinJournal.
            query.Append(@"SELECT Id, KmkId, HojoId, ShoId FROM UkagaiHeader");
            // Lock hints are always applied here, with no withUpdlock switch. The id list is sent
            // in one statement, without chunks of 2000.
            query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            whereQuery.AppendCollection("Id", headerIdList);

            // 作成日、伺書No、Idの順に並べます。
            List<string> orders = new List<string>() {"CreateDate",
                                                      "UkagaiNumber",
                                                      "Id"};

            // Orders by CreateDate, UkagaiNumber and Id, ascending. CreateDate and UkagaiNumber
            // are used only for sorting and are not read into the entity.
            query.Append(" ORDER BY " + string.Join(", ", orders.ConvertAll(s => s + " ASC").ToArray()));
            query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            using (IDataReader reader = gateway.ExecuteReader(query, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    int index = 0;
                    BEUkagaiHeader temp = new BEUkagaiHeader();
                    
                    // Columns are read in the order of the SELECT above: Id, KmkId, HojoId, ShoId.
                    temp.Id = reader.GetInt32(index++);
                    temp.KmkId = TableGateway.FromDBInt(reader, index++);
                    temp.HojoId = TableGateway.FromDBInt(reader, index++);
                    temp.ShoId = TableGateway.FromDBInt(reader, index++);

                    result.Add(temp);
                }
            }

            return result;
        }

        private void MargeForUpdateShikinJournal(List<BEUkagai> beUkagaiList)
        {
            List<int> idList = beUkagaiList.ConvertAll(target => target.Id);

            UkagaiDataGateway dataGateway = new UkagaiDataGateway();
            StringBuilder dataQuery = new StringBuilder();
            WhereQueryBuilder dataWhereQuery = new WhereQueryBuilder(dataQuery);
            // An explicit column list. The reader loop below must take the values in exactly this
            // order, and the Data entities get no other fields filled.
            dataQuery.Append("SELECT Id, HeaderId, DrCrMode, LineNumber, Money, TaxMoney, KmkId, HojoId, ShoId, TaxKmkId FROM UkagaiData");


            UkagaiShikinGateway shikinGateway = new UkagaiShikinGateway();
            StringBuilder shikinQuery = new StringBuilder();
            WhereQueryBuilder shikinWhereQuery = new WhereQueryBuilder(shikinQuery);
            shikinQuery.Append(shikinGateway.SelectPhrase);

            dataQuery.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            shikinQuery.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));

            // Both conditions come from the same idList, and only the Data builder's parameters
            // are bound to the combined command, as in MargeAllCore.
            dataWhereQuery.AppendCollection("HeaderId", idList);
            shikinWhereQuery.AppendCollection("HeaderId", idList);

            List<string> orders = new List<string>() {"HeaderId",
                                                      "LineNumber",
                                                      "DrCrMode"};
            // Data and Shikin rows are both sorted by HeaderId, LineNumber and DrCrMode, so each
            // request's lists come out in line order.
            var orderPhrase = " ORDER BY " + string.Join(", ", orders.ConvertAll(s => s + " ASC").ToArray());
            dataQuery.Append(orderPhrase);
            shikinQuery.Append(orderPhrase);

            dataQuery.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            shikinQuery.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));

            dataQuery.Append(";");
            shikinQuery.Append(";");

            StringBuilder query = new StringBuilder();
            // The Data statement goes first and the Shikin statement second, matching the order in
            // which the result sets are read below.
            query.Append(dataQuery);
            query.Append(shikinQuery);

            List<BEUkagaiData> beUkagaiDataList = new List<BEUkagaiData>();
            List<BEUkagaiShikin> beUkagaiShikinList = new List<BEUkagaiShikin>();
            using (IDataReader reader = dataGateway.ExecuteReader(query, dataWhereQuery.Parameters))
            {
                while (reader.Read())
                {
                    BEUkagaiData temp = new BEUkagaiData();

                    int index = 0;
                    temp.Id = reader.GetInt32(index++);
                    temp.HeaderId = reader.GetInt32(index++);
                    // DrCrMode is read as Int16 and cast to the enum, the reverse of the (short)
                    // cast in BatchInsertData.
                    temp.DrCrMode = (DrCrMode)reader.GetInt16(index++);
                    temp.LineNumber = reader.GetInt32(index++);
                    temp.Money = reader.GetDecimal(index++);
                    temp.TaxMoney = reader.GetDecimal(index++);
                    temp.KmkId = TableGateway.FromDBInt(reader, index++);
                    temp.HojoId = TableGateway.FromDBInt(reader, index++);
                    temp.ShoId = TableGateway.FromDBInt(reader, index++);
                    temp.TaxKmkId = TableGateway.FromDBInt(reader, index++);

                    beUkagaiDataList.Add(temp);
                }
                // As in MargeAllCore, a missing second result set returns before any rows are
                // attached.
                if (!reader.NextResult())
                {
                    return;
                }

                while (reader.Read())
                {
                    beUkagaiShikinList.Add(CreateShikinFromReader(reader));
                }
            }

            // HeaderIdに対してどんなオブジェクトがあるかを取得
            var dataLockup = beUkagaiDataList.ToLookup(data => data.HeaderId);
            var shikinLockup = beUkagaiShikinList.ToLookup(shikin => shikin.HeaderId);

            // 伺書リストに、一致するものを詰め込む
            beUkagaiList.ForEach(beUkagai =>
            {
                // Requests with no rows in a table keep an empty list, because the lookup returns
                // an empty sequence for them.
                beUkagai.DataList.AddRange(dataLockup[beUkagai.Id]);
                beUkagai.ShikinList.AddRange(shikinLockup[beUkagai.Id]);
            });
        }
        #endregion

        #region Other

        /// <summary>
        /// 伺書で登録されている一番最近の伝票日を取得します。
        /// </summary>
        /// <returns>伺書で登録されている一番最近の伝票日。</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int GetLastUkagaiDate()
        {
            int dataCount = 0;

            Database dbAccess = new Database();
            // Takes the maximum of CreateDate, ApprovalDate and EnforceDate over all headers;
            // TransDate is not included. Blank dates stored as 0 never lift the maximum above a
            // real date.
            string unionedQuery = "SELECT MAX(Date) AS MaxDate FROM " 
                                    + "(SELECT CreateDate AS Date FROM UkagaiHeader " 
                                        + "UNION ALL SELECT ApprovalDate AS Date FROM UkagaiHeader " 
                                        + "UNION ALL SELECT EnforceDate AS Date FROM UkagaiHeader) AS Dates";

            using (IDataReader reader = dbAccess.ExecuteReader(unionedQuery, CommandBehavior.Default))
            {
                if (reader.Read())
                {
                    // The value is read through FromDBInt; if no row is read, the method returns
                    // 0.
                    dataCount = TableGateway.FromDBInt(reader, 0);
                }
            }

            return dataCount;
        }

        /// <summary>
        /// 伺書を登録したエリアユーザIDを取得します。
        /// </summary>
        /// <returns>伺書を登録したエリアユーザIDの配列。</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<int> GetInputUserList()
        {
            Database dbAccess = new Database();

            // Returns each distinct id of a user who entered a request, in ascending order.
            string query = "SELECT DISTINCT InputAreaUserId FROM UkagaiHeader ORDER BY InputAreaUserId";

            List<int> inputUserList = new List<int>();

            using (IDataReader reader = dbAccess.ExecuteReader(query, CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    inputUserList.Add(TableGateway.FromDBInt(reader, 0));
                }
            }

            return inputUserList;
        }

        /// <summary>
        /// 科目が使用している科目Idを抽出します。科目の一括登録の際の使用
        /// </summary>
        /// <returns>科目Id配列です。</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<int> GetUsedKmkList()
        {
            List<int> kmkIds = new List<int>();

            Database dbAccess = new Database();

            StringBuilder unionedQuery = new StringBuilder();
            // Each inner SELECT yields distinct non-null ids from one column. UNION ALL keeps
            // duplicates between the sources, and the outer GROUP BY removes them. If Data rows
            // use KmkId 3 and 5 and Shikin rows use 5 and 9, the result is 3, 5, 9.
            unionedQuery.Append("SELECT MasterId FROM (");
            unionedQuery.AppendFormat(SelectUsedIdListQueryFormat, "UkagaiData", "KmkId");
            unionedQuery.Append(" UNION ALL");
            unionedQuery.AppendFormat(SelectUsedIdListQueryFormat, "UkagaiShikin", "ShikinKmkId");
            unionedQuery.Append(" UNION ALL");
            unionedQuery.AppendFormat(SelectUsedIdListQueryFormat, "UkagaiShikin", "TaxShikinKmkId");
            unionedQuery.Append(") UsedKmk");
            unionedQuery.Append(" GROUP BY MasterId ORDER BY MasterId");

            using (IDataReader reader = dbAccess.ExecuteReader(unionedQuery.ToString(), CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    // Values are read with GetInt32 directly; the template's IS NOT NULL filter
                    // keeps NULL out of the result.
                    kmkIds.Add(reader.GetInt32(0));
                }
            }

            return kmkIds;
        }

        /// <summary>
        /// 補助・資金が使用しているIdを抽出します。一括登録の際の使用
        /// </summary>
        /// <returns>Id配列です。</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<int> GetUsedCyuList()
        {
            List<int> cyuIds = new List<int>();

            Database dbAccess = new Database();

            StringBuilder unionedQuery = new StringBuilder();
            unionedQuery.Append("SELECT MasterId FROM (");
            // Combines HojoId from Data rows with ShikinCyuId and TaxShikinCyuId from Shikin rows;
            // GetUsedHojoList reads the Data column alone.
            unionedQuery.AppendFormat(SelectUsedIdListQueryFormat, "UkagaiData", "HojoId");
            unionedQuery.Append(" UNION ALL");
            unionedQuery.AppendFormat(SelectUsedIdListQueryFormat, "UkagaiShikin", "ShikinCyuId");
            unionedQuery.Append(" UNION ALL");
            unionedQuery.AppendFormat(SelectUsedIdListQueryFormat, "UkagaiShikin", "TaxShikinCyuId");
            unionedQuery.Append(") UsedCyu GROUP BY MasterId ORDER BY MasterId");

            using (IDataReader reader = dbAccess.ExecuteReader(unionedQuery.ToString(), CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    cyuIds.Add(reader.GetInt32(0));
                }
            }

            return cyuIds;
        }

        /// <summary>
        /// 相手先が使用している相手先Idを抽出します。相手先の一括登録の際の使用
        /// </summary>
        /// <returns>相手先Id配列です。</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<int> GetUsedShoList()
        {
            List<int> shoIds = new List<int>();

            Database dbAccess = new Database();

            StringBuilder unionedQuery = new StringBuilder();
            unionedQuery.Append("SELECT MasterId FROM (");
            // Combines ShoId from Data rows with ShikinShoId and TaxShikinShoId from Shikin rows,
            // deduplicated and sorted by the outer query.
            unionedQuery.AppendFormat(SelectUsedIdListQueryFormat, "UkagaiData",
                                                                   "ShoId");
            unionedQuery.Append(" UNION ALL");
            unionedQuery.AppendFormat(SelectUsedIdListQueryFormat, "UkagaiShikin",
                                                                   "ShikinShoId");
            unionedQuery.Append(" UNION ALL");
            unionedQuery.AppendFormat(SelectUsedIdListQueryFormat, "UkagaiShikin",
                                                                   "TaxShikinShoId");
            unionedQuery.Append(") UsedSho GROUP BY MasterId ORDER BY MasterId");

            using (IDataReader reader = dbAccess.ExecuteReader(unionedQuery.ToString(), CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    shoIds.Add(reader.GetInt32(0));
                }
            }

            return shoIds;
        }

        /// <summary>
        /// 補助が使用している補助Idを抽出します。補助の一括登録の際の使用
        /// </summary>
        /// <returns>補助Id配列です。</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<int> GetUsedHojoList()
        {
            List<int> hojoIds = new List<int>();

            Database dbAccess = new Database();

            StringBuilder unionedQuery = new StringBuilder();
            // A single template needs no outer SELECT. ORDER BY HojoId refers to the grouped
            // column itself rather than to the MasterId alias.
            unionedQuery.AppendFormat(SelectUsedIdListQueryFormat, "UkagaiData",
                                                                   "HojoId");

            // The leading space keeps ORDER BY apart from the template's GROUP BY clause.
            unionedQuery.Append(" ORDER BY HojoId");

            using (IDataReader reader = dbAccess.ExecuteReader(unionedQuery.ToString(), CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    hojoIds.Add(reader.GetInt32(0));
                }
            }

            return hojoIds;
        }

        /// <summary>
        /// 使用されている社員IdをGroupByで抽出する
        /// </summary>
        /// <returns></returns>
        [MethodExceptionAttribute(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<int> GetUsedMgrList()
        {
            List<int> mgrIds = new List<int>();

            Database dbAccess = new Database();

            StringBuilder unionedQuery = new StringBuilder();
            unionedQuery.Append("SELECT MasterId FROM (");
            // MgrId and InputUserMgrId of the headers are merged into one distinct, sorted list.
            unionedQuery.AppendFormat(SelectUsedIdListQueryFormat, "UkagaiHeader",
                                                                   "MgrId");
            unionedQuery.Append(" UNION ALL");
            unionedQuery.AppendFormat(SelectUsedIdListQueryFormat, "UkagaiHeader",
                                                                   "InputUserMgrId");
            unionedQuery.Append(")UsedMgr GROUP BY MasterId ORDER BY MasterId");

            using (IDataReader reader = dbAccess.ExecuteReader(unionedQuery.ToString(), CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    mgrIds.Add(reader.GetInt32(0));
                }
            }

            return mgrIds;
        }

        /// <summary>
        /// 使用されている部門IdをGroupByで抽出する
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<int> GetUsedBuList()
        {
            List<int> buIds = new List<int>();

            Database dbAccess = new Database();

            StringBuilder unionedQuery = new StringBuilder();
            // Reads the BuId of Data rows only; the header's own BuId column is not read here.
            unionedQuery.AppendFormat(SelectUsedIdListQueryFormat, "UkagaiData",
                                                                   "BuId");
            unionedQuery.Append(" ORDER BY BuId");

            using (IDataReader reader = dbAccess.ExecuteReader(unionedQuery.ToString(), CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    buIds.Add(reader.GetInt32(0));
                }
            }

            return buIds;
        }

        /// <summary>
        /// 使用されている伺書入力者グループIdをGroupByで抽出する
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<int> GetUsedBuGroupList()
        {
            List<int> buGroupIds = new List<int>();

            Database dbAccess = new Database();

            StringBuilder unionedQuery = new StringBuilder();
            // Distinct non-null InputUserBuGroupId values of the headers, in ascending order.
            unionedQuery.AppendFormat(SelectUsedIdListQueryFormat, "UkagaiHeader",
                                                                   "InputUserBuGroupId");
            unionedQuery.Append(" ORDER BY InputUserBuGroupId");

            using (IDataReader reader = dbAccess.ExecuteReader(unionedQuery.ToString(), CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    buGroupIds.Add(reader.GetInt32(0));
                }
            }

            return buGroupIds;
        }

        /// <summary>
        /// 使用されている伺書パターンIdをGroupByで抽出する
        /// </summary>
        /// <returns></returns>
        [MethodExceptionAttribute(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<int> GetUsedUkagaiPatternList()
        {
            List<int> ukagaiPatternIds = new List<int>();

            Database dbAccess = new Database();

            StringBuilder unionedQuery = new StringBuilder();
            // Distinct non-null PatternId values of the headers, in ascending order.
            unionedQuery.AppendFormat(SelectUsedIdListQueryFormat, "UkagaiHeader",
                                                                   "PatternId");
            unionedQuery.Append(" ORDER BY PatternId");

            using (IDataReader reader = dbAccess.ExecuteReader(unionedQuery.ToString(), CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    ukagaiPatternIds.Add(reader.GetInt32(0));
                }
            }

            return ukagaiPatternIds;
        }

        /// <summary>
        /// 指定したエリアユーザIdが入力した伺書が存在するかを判定する
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual bool ContainsAreaUserId(int areaUserId)
        {
            Database dbAccess = new Database();
            StringBuilder query = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);

            // At most one row is requested: TOP for SQL Server after SELECT, and the PostgreSQL
            // limit at the end. The result is simply whether a row came back.
            query.AppendFormat("SELECT {0} Id FROM {1} ", DatabaseFactory.GetTopForSqlServer(1), "UkagaiHeader");
            whereQuery.AppendQuery("WHERE InputAreaUserId = @AreaUserId ");
            // The id is passed as a parameter, not written into the SQL text.
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@AreaUserId", areaUserId));

            query.AppendFormat("{0} ", DatabaseFactory.GetTopForPostgeSql(1));

            bool result = false;
            using (IDataReader reader = dbAccess.ExecuteReader(query.ToString(), whereQuery.Parameters.ToArray(), CommandBehavior.Default))
            {
                result = reader.Read();
            }

            return result;
        }

        /// <summary>
        /// 伺書シリアル番号の採番前処理
        /// 条件に一致する伺書で使用されている伺書シリアル番号のMAXを取得します。
        /// </summary>
        /// <param name="headString"></param>
        /// <param name="numberKeta"></param>
        /// <param name="mgrId"></param>
        /// <param name="periodDate"></param>
        /// <param name="numberAutoMode"></param>
        /// <param name="logOnUser"></param>
        /// <returns></returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int GetMaxUkagaiSerialNumber
                    (string headString
                    , short numberKeta
                    , int mgrId
                    , PeriodDate periodDate
                    , JournalNumberAutoMode numberAutoMode
                    , BEAreaUser logOnUser)
        {
            // Returns the highest UkagaiSerialNumber among headers in the same numbering group, or
            // 0 when no row is read.
            int results = 0;

            //DB用意
            Database dbAccess = new Database();

            // クエリー文字列用ビルダー
            StringBuilder query = new StringBuilder();
            // クエリー引数用ビルダー
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);

            query.Append("SELECT MAX(UkagaiSerialNumber) FROM UkagaiHeader");
            // CreateDate is limited to the period from DateFrom to DateTo, with both ends of the
            // range condition flagged true.
            whereQuery.AppendRange("CreateDate", new BERangeCondition<int>((int)periodDate.DateFrom, true, (int)periodDate.DateTo, true));

            // A non-empty head string must match. An empty or null one selects headers whose
            // UkagaiHeadString is null, through AppendNull.
            if (!string.IsNullOrEmpty(headString))
            {
                whereQuery.AppendString("UkagaiHeadString", headString, true, 10);
            }
            else
            {
                whereQuery.AppendNull("UkagaiHeadString", true);
            }

            // numberKeta is compared with UkagaiHeadBeam, so headers with a different
            // UkagaiHeadBeam are left out of the maximum.
            whereQuery.Append<int>("UkagaiHeadBeam", numberKeta);
            // The numbering mode adds the grouping key. AccountSegment filters on MgrId,
            // InputPerson on the logged-on user's Id, and BelongingBase on the user's MgrId and
            // group id, or on a null group when BuGroupId is 0. Any other mode adds nothing, and
            // logOnUser is then not read.
            switch (numberAutoMode)
            {
                case JournalNumberAutoMode.AccountSegment:
                    whereQuery.Append<int>("MgrId", mgrId);
                    break;
                case JournalNumberAutoMode.InputPerson:
                    whereQuery.Append<int>("InputAreaUserId", logOnUser.Id);
                    break;
                case JournalNumberAutoMode.BelongingBase:
                    whereQuery.Append<int>("InputUserMgrId", logOnUser.MgrId);
                    if (logOnUser.BuGroupId != 0)
                    {
                        whereQuery.Append<int>("InputUserBuGroupId", logOnUser.BuGroupId);
                    }
                    else
                    {
                        whereQuery.AppendNull("InputUserBuGroupId", true);
                    }
                    break;
                default:
                    break;
            }

            using (IDataReader reader = dbAccess.ExecuteReader(query.ToString(), whereQuery.Parameters.ToArray(), CommandBehavior.Default))
            {
                if (reader.Read())
                {
                    results = TableGateway.FromDBInt(reader, 0);
                }
            }

            return results;
        }

        #endregion

        #region Private Method
        /// <summary>
        /// DbDataReader型を伺書ヘッダに変換する
        /// </summary>
        /// <param name="reader">伺書ヘッダに変換する対象</param>
        /// <returns>DbDataReader型から変換された伺書ヘッダ</returns>
        protected static BEUkagaiHeader CreateHeaderFromReader(IDataReader reader)
        {
            // Maps one header row by column position. The reads follow the same column order as
            // the Append calls in BatchInsertHeader, so the select phrase used must return columns
            // in that order. Dates come back as Int32 and are cast to IntDate; TransDestination
            // comes back as Int16 and is cast to its enum.
            BEUkagaiHeader beUkagaiHeader = new BEUkagaiHeader();
            int index = 0;
            beUkagaiHeader.Id = reader.GetInt32(index++);
            beUkagaiHeader.PatternId = reader.GetInt32(index++);
            beUkagaiHeader.MgrId = reader.GetInt32(index++);
            beUkagaiHeader.Number = reader.GetInt32(index++);
            beUkagaiHeader.UkagaiNumber = TableGateway.FromDBString(reader, index++);
            beUkagaiHeader.UkagaiHeadString = TableGateway.FromDBString(reader, index++);
            beUkagaiHeader.UkagaiHeadBeam = reader.GetInt16(index++);
            beUkagaiHeader.UkagaiSerialNumber = reader.GetInt32(index++);
            beUkagaiHeader.CreateDate = (IntDate)(reader.GetInt32(index++));
            beUkagaiHeader.ApprovalDate = (IntDate)reader.GetInt32(index++);
            beUkagaiHeader.EnforceDate = (IntDate)reader.GetInt32(index++);
            beUkagaiHeader.TransDate = (IntDate)reader.GetInt32(index++);
            beUkagaiHeader.TransDestination = (UkagaisyoTransDestination)reader.GetInt16(index++);
            beUkagaiHeader.MatchString1 = TableGateway.FromDBString(reader, index++);
            beUkagaiHeader.MatchString2 = TableGateway.FromDBString(reader, index++);
            beUkagaiHeader.RemString = TableGateway.FromDBString(reader, index++);
            beUkagaiHeader.BuId = TableGateway.FromDBInt(reader, index++);
            beUkagaiHeader.KmkId = TableGateway.FromDBInt(reader, index++);
            beUkagaiHeader.HojoId = TableGateway.FromDBInt(reader, index++);
            beUkagaiHeader.ShoId = TableGateway.FromDBInt(reader, index++);
            beUkagaiHeader.NukiMoney = reader.GetDecimal(index++);
            beUkagaiHeader.TaxMoney = reader.GetDecimal(index++);
            beUkagaiHeader.SumMoney = reader.GetDecimal(index++);
            beUkagaiHeader.Items = TableGateway.FromDBString(reader, index++);
            beUkagaiHeader.ReserveStr1 = TableGateway.FromDBString(reader, index++);
            beUkagaiHeader.ReserveStr2 = TableGateway.FromDBString(reader, index++);
            beUkagaiHeader.ReserveStr3 = TableGateway.FromDBString(reader, index++);
            beUkagaiHeader.ReserveStr4 = TableGateway.FromDBString(reader, index++);
            beUkagaiHeader.ReserveStr5 = TableGateway.FromDBString(reader, index++);
            beUkagaiHeader.ReserveInt1 = reader.GetInt32(index++);
            beUkagaiHeader.ReserveInt2 = reader.GetInt32(index++);
            beUkagaiHeader.ReserveInt3 = reader.GetInt32(index++);
            beUkagaiHeader.ReserveInt4 = reader.GetInt32(index++);
            beUkagaiHeader.ReserveInt5 = reader.GetInt32(index++);
            beUkagaiHeader.ReserveMoney1 = reader.GetDecimal(index++);
            beUkagaiHeader.ReserveMoney2 = reader.GetDecimal(index++);
            beUkagaiHeader.ReserveMoney3 = reader.GetDecimal(index++);
            beUkagaiHeader.ReserveMoney4 = reader.GetDecimal(index++);
            beUkagaiHeader.ReserveMoney5 = reader.GetDecimal(index++);
            beUkagaiHeader.InputDateTime = TableGateway.FromDBDateTime(reader, index++);
            beUkagaiHeader.InputAreaUserId = reader.GetInt32(index++);
            beUkagaiHeader.InputUserMgrId = TableGateway.FromDBInt(reader, index++);
            beUkagaiHeader.InputUserBuGroupId = TableGateway.FromDBInt(reader, index++);
            beUkagaiHeader.UpdateTime = TableGateway.FromDBDateTime(reader, index++);
            return beUkagaiHeader;
        }

        /// <summary>
        /// DbDataReader型を伺書用のDataに変換する
        /// </summary>
        /// <param name="reader">伺書Dataに変換する対象</param>
        /// <returns>DbDataReader型から変換された伺書明細</returns>
        protected static BEUkagaiData CreateDataFromReader(IDataReader reader)
        {
            // Maps one Data row by position, in the order of BatchInsertData's columns; DrCrMode
            // and TaxCalcMode are read as Int16 and cast to their enums.
            // MargeForUpdateShikinJournal maps its rows by hand because its SELECT returns fewer
            // columns.
            BEUkagaiData beUkagaiData = new BEUkagaiData();
            int index = 0;
            beUkagaiData.Id = reader.GetInt32(index++);
            beUkagaiData.HeaderId = reader.GetInt32(index++);
            beUkagaiData.MgrId = reader.GetInt32(index++);
            beUkagaiData.Number = reader.GetInt32(index++);
            beUkagaiData.DrCrMode = (DrCrMode)(reader.GetInt16(index++));
            beUkagaiData.CreateDate = (IntDate)(reader.GetInt32(index++));
            beUkagaiData.ApprovalDate = (IntDate)reader.GetInt32(index++);
            beUkagaiData.EnforceDate = (IntDate)reader.GetInt32(index++);
            beUkagaiData.TransDate = (IntDate)reader.GetInt32(index++);
            beUkagaiData.LineNumber = reader.GetInt32(index++);
            beUkagaiData.TaxCalcMode = (TaxCalcMode)(reader.GetInt16(index++));
            beUkagaiData.BuId = TableGateway.FromDBInt(reader, index++);
            beUkagaiData.KmkId = TableGateway.FromDBInt(reader, index++);
            beUkagaiData.HojoId = TableGateway.FromDBInt(reader, index++);
            beUkagaiData.ShoId = TableGateway.FromDBInt(reader, index++);
            beUkagaiData.TaxClassId = TableGateway.FromDBInt(reader, index++);
            beUkagaiData.TaxKmkId = TableGateway.FromDBInt(reader, index++);
            beUkagaiData.Money = reader.GetDecimal(index++);
            beUkagaiData.TaxMoney = reader.GetDecimal(index++);
            beUkagaiData.TaxOrgMoney = reader.GetDecimal(index++);
            beUkagaiData.ReserveStr1 = TableGateway.FromDBString(reader, index++);
            beUkagaiData.ReserveStr2 = TableGateway.FromDBString(reader, index++);
            beUkagaiData.ReserveStr3 = TableGateway.FromDBString(reader, index++);
            beUkagaiData.ReserveStr4 = TableGateway.FromDBString(reader, index++);
            beUkagaiData.ReserveStr5 = TableGateway.FromDBString(reader, index++);
            beUkagaiData.ReserveInt1 = reader.GetInt32(index++);
            beUkagaiData.ReserveInt2 = reader.GetInt32(index++);
            beUkagaiData.ReserveInt3 = reader.GetInt32(index++);
            beUkagaiData.ReserveInt4 = reader.GetInt32(index++);
            beUkagaiData.ReserveInt5 = reader.GetInt32(index++);
            beUkagaiData.ReserveMoney1 = reader.GetDecimal(index++);
            beUkagaiData.ReserveMoney2 = reader.GetDecimal(index++);
            beUkagaiData.ReserveMoney3 = reader.GetDecimal(index++);
            beUkagaiData.ReserveMoney4 = reader.GetDecimal(index++);
            beUkagaiData.ReserveMoney5 = reader.GetDecimal(index++);
            beUkagaiData.UpdateTime = TableGateway.FromDBDateTime(reader, index++);
            return beUkagaiData;
        }

        /// <summary>
        /// DbDataReader型を伺書用のShikinに変換する
        /// </summary>
        /// <param name="reader">伺書Shikinに変換する対象</param>
        /// <returns>DbDataReader型から変換された伺書代替資金</returns>
        protected static BEUkagaiShikin CreateShikinFromReader(IDataReader reader)
        {
            // Maps one Shikin row by position, in the column order of BatchInsertShikin.
            BEUkagaiShikin beUkagaiShikin = new BEUkagaiShikin();
            int index = 0;
            beUkagaiShikin.Id = reader.GetInt32(index++);
            beUkagaiShikin.HeaderId = reader.GetInt32(index++);
            beUkagaiShikin.DrCrMode = (DrCrMode)(reader.GetInt16(index++));
            beUkagaiShikin.LineNumber = reader.GetInt32(index++);

            // Only 0 maps to false; every other Int16 value, not only 1, reads as true.
            switch (reader.GetInt16(index++))
            {
                case 0:
                    beUkagaiShikin.ShikinReplaceClass = false;
                    break;
                default:
                    beUkagaiShikin.ShikinReplaceClass = true;
                    break;
            }
            
            beUkagaiShikin.ShikinKmkId = TableGateway.FromDBInt(reader, index++);
            beUkagaiShikin.ShikinCyuId = TableGateway.FromDBInt(reader, index++);
            beUkagaiShikin.ShikinShoId = TableGateway.FromDBInt(reader, index++);
            beUkagaiShikin.TaxShikinKmkId = TableGateway.FromDBInt(reader, index++);
            beUkagaiShikin.TaxShikinCyuId = TableGateway.FromDBInt(reader, index++);
            beUkagaiShikin.TaxShikinShoId = TableGateway.FromDBInt(reader, index++);
            beUkagaiShikin.UpdateTime = TableGateway.FromDBDateTime(reader, index++);
            return beUkagaiShikin;
        }

        /// <summary>
        /// DbDataReader型を伺書用のRem（伺書説明）に変換する
        /// </summary>
        /// <param name="reader">伺書Remに変換する対象</param>
        /// <returns>DbDataReader型から変換された伺書説明</returns>
        protected static BEUkagaiRem CreateRemFromReader(IDataReader reader)
        {
            // Maps one Rem row by position, in the column order of BatchInsertRem.
            BEUkagaiRem beUkagaiRem = new BEUkagaiRem();
            int index = 0;
            beUkagaiRem.Id = reader.GetInt32(index++);
            beUkagaiRem.HeaderId = reader.GetInt32(index++);
            beUkagaiRem.LineNumber = reader.GetInt32(index++);
            beUkagaiRem.Number1 = TableGateway.FromDBString(reader, index++);
            beUkagaiRem.Number2 = TableGateway.FromDBString(reader, index++);
            beUkagaiRem.LabelId = TableGateway.FromDBInt(reader, index++);
            beUkagaiRem.LabelString = TableGateway.FromDBString(reader, index++);
            beUkagaiRem.Summary = TableGateway.FromDBString(reader, index++);
            beUkagaiRem.UpdateTime = TableGateway.FromDBDateTime(reader, index++);
            return beUkagaiRem;
        }

        #endregion
    }
}
