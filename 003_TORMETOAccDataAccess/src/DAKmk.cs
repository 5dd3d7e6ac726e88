/*
 * Reads and writes the Kmk table. SQL text is built in a StringBuilder, parameters are collected
 * through WhereQueryBuilder or plain lists, and the statement runs through KmkGateway or Database,
 * or through a LocalDatabase reader when a condition asks for the cache. The searches share
 * AppendJoinKmkQuery, which joins KmkAttribute, KmkReference and per-row child and Hojo counts,
 * and CreateFromReaderJoinKmk, which reads that column list by position, so the two must change
 * together. For rows at KmkGroupLevel.SubKmk, Insert, Update, Delete, BatchUpdate and
 * BatchUpdateRelationalKmk also maintain KmkReference through DAKmkReference. Most hand-built
 * updates record changed Ids with LocalDatabase.WriteSyncLog once at least one row was affected.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Text;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 主科目アクセスクラス
    /// </summary>
    [TORMETO.BaseFramework.ExceptionContext(DAKmk.Info, DAKmk.ErrCode, TORMETO.BaseFramework.ServerLayerType.DataAccess)]
    [TORMETO.BaseFramework.LoggingContext]
    [TORMETO.BaseFramework.SessionContext(TORMETO.BaseFramework.SessionMode.FullAuto)]
    class DAKmk : System.ContextBoundObject
    {
        /// <summary>
        /// SQL文のパラメータが2100以下になるようブロックする件数
        /// </summary>
        private const int BatchInsertBlockCount = 10;

        /// <summary>
        /// SQL文のパラメータが2100以下になるようブロックする件数
        /// </summary>
        private const int BatchUpdateBlockCount = 10;

        /// <summary>
        /// 同期ログのキーとなる出力書式
        /// </summary>
        private const string SyncLogFormat = "Id = {0}";

        /// <summary>
        /// フォームなどに渡すメッセージの冒頭の文字列
        /// </summary>
        internal const string Info = "主科目";

        /// <summary>
        /// エラー番号の先頭文字列
        /// </summary>
        internal const string ErrCode = "DAKMK";

        #region 件数取得メソッド

        /// <summary>
        /// 主科目テーブルに格納されているデータから、入力された問合せ条件に基づき、該当するレコード件数を取得
        /// </summary>
        /// <param name="beCondition">主科目テーブルの問合せ条件情報格納エンティティ</param>
        /// <returns>該当件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int SelectCountJoinKmk(BEKmkCondition beCondition)
        {
            // This query counts over the KmkAttribute join and the Hojo counts that the search
            // also uses, but it leaves out KmkReference and the child-count subquery, so its
            // conditions can refer only to K, KA and the HojoCount, CyuCount and ShoCount columns.
            KmkGateway gateway = new KmkGateway();
            StringBuilder queryString = new StringBuilder();
            // Conditions appended through whereQuery go into queryString itself, because only
            // queryString is handed to ExecuteScalar. Its Parameters list also carries the join
            // parameters added below.
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryString);

            // When ByCache is set, the same SQL text runs through a LocalDatabase reader. A null
            // condition always reads through the gateway's default reader.
            if (beCondition != null && beCondition.ByCache)
            {
                // キャッシュを読込む
                gateway.DatabaseReader = new LocalDatabase();
            }

            // SelectCount句の問合せ文字列の追加
            queryString.Append(gateway.SelectCountPhrase);
            // The alias K is appended right after the gateway's count phrase, so every join and
            // condition below addresses the Kmk columns as K.
            queryString.Append(" AS K");

            // データ種別と系統番号と形態で主科目属性に結合
            queryString.Append(" INNER JOIN ");
            queryString.Append("(SELECT ProductType, LinkNumber, CombineType, SpecialMode, GroupType, Pattern FROM KmkAttribute");
            queryString.Append(") KA ON ");
            // The inner join keeps only Kmk rows whose link number has a KmkAttribute row for the
            // requested product type and pattern. A Kmk without such an attribute row is not
            // counted.
            queryString.Append("KA.ProductType = @ProductType AND KA.LinkNumber = K.KmkAttributeLinkNumber AND KA.Pattern = @Pattern");
            // With no condition, the join is bound to NpcProductType.Unclear and pattern 0, and no
            // WHERE conditions are added later.
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@ProductType", DbType.Int16, beCondition != null ? beCondition.ProductType : NpcProductType.Unclear));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@Pattern", DbType.Int32, beCondition != null ? beCondition.Pattern : 0));

            // 補助科目件数の結合
            queryString.Append(" LEFT OUTER JOIN");
            queryString.Append(" (SELECT KmkId AS HKmkId");
            // COUNT ignores NULL, so each CASE counts only the Hojo rows matching that HojoType.
            // For example, a KmkId with two HojoType.Hojo rows and one HojoType.Cyu row gets
            // HojoCount 2, CyuCount 1 and ShoCount 0.
            foreach (var item in HojoCountItems)
                queryString.AppendFormat(", COUNT(CASE WHEN {0} THEN 0 ELSE NULL END) AS {1}", item.Item2, item.Item1);
            queryString.Append(" FROM Hojo GROUP BY KmkId) ");
            // Because this is a LEFT OUTER JOIN, a Kmk with no Hojo row gets NULL rather than 0 in
            // every count column. AppendCountWherePhrase has to account for that.
            queryString.Append("H ON HKmkId = K.Id ");

            // 指定した条件句の取得
            if (beCondition != null)
                AppendWherePhraseJoinKmk(whereQuery, beCondition);

            // SELECT文実行
            return (int)gateway.ExecuteScalar(queryString, whereQuery.Parameters);
        }

        #endregion 件数取得メソッド

        #region 検索メソッド

        /// <summary>
        /// 問合せ条件の情報に基づき、主科目属性テーブルと結合した主科目情報を取得
        /// </summary>
        /// <param name="beCondition">主科目テーブルの問合せ条件情報格納エンティティ</param>
        /// <returns>主科目（主科目属性テーブルの情報付き）</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEKmk> SelectJoinKmk(BEKmkCondition beCondition)
        {
            // Delegates with withUpdlock false, so no lock hint is added.
            return SelectJoinKmk(beCondition, false);
        }

        /// <summary>
        /// 問合せ条件の情報に基づき、主科目属性テーブルと結合した主科目情報を取得
        /// </summary>
        /// <param name="beCondition">主科目テーブルの問合せ条件情報格納エンティティ</param>
        /// <param name="withUpdlock">更新ロック有無（true:あり false:なし）</param>
        /// <returns>主科目（主科目属性テーブルの情報付き）</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEKmk> SelectJoinKmk(BEKmkCondition beCondition, bool withUpdlock)
        {
            // 返却用のコレクションのインスタンス
            List<BEKmk> result = new List<BEKmk>();

            KmkGateway gateway = new KmkGateway();

            StringBuilder queryString = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryString);

            if (beCondition != null && beCondition.ByCache)
            {
                // キャッシュを読込む
                gateway.DatabaseReader = new LocalDatabase();
            }

            // Writes the SELECT list, the FROM and all joins, and adds @ProductType and @Pattern
            // to whereQuery.Parameters, so the join and the later conditions share one parameter
            // list. A null condition binds Unclear and pattern 0.
            AppendJoinKmkQuery(beCondition != null ? beCondition.ProductType : NpcProductType.Unclear,
                        beCondition != null ? beCondition.Pattern : 0,
                        withUpdlock, gateway, queryString, whereQuery.Parameters);

            if (beCondition != null)
                AppendWherePhraseJoinKmk(whereQuery, beCondition);

            // 並び順指示がなければ昇順
            var orderByDirection = beCondition == null || beCondition.OrderByDirection;

            StringBuilder buf = new StringBuilder();
            // A null condition sorts by K.Code ascending. An OrderBy value other than Code or Kana
            // adds no ORDER BY, so the rows come back in whatever order the database returns.
            switch ((beCondition != null) ? beCondition.OrderBy : BEKmkCondition.OrderByType.Code)
            {
                case BEKmkCondition.OrderByType.Code:
                    buf.Append(" ORDER BY ");
                    buf.Append(DatabaseFactory.GetOrderbyColumn("K.Code", orderByDirection));
                    break;
                case BEKmkCondition.OrderByType.Kana:
                    buf.Append(" ORDER BY ");
                    buf.Append(DatabaseFactory.GetOrderbyColumn("K.Kana", orderByDirection));
                    break;
                default:
                    break;
            }
            // The ORDER BY must follow the WHERE conditions because the whole statement is built
            // left to right in one buffer.
            queryString.Append(buf.ToString());

            // With withUpdlock the lock is requested twice: once as the SQL Server table hint
            // after the K alias in AppendJoinKmkQuery, and once as this trailing PostgreSQL-style
            // clause naming K. A PostgreSQL locking clause has to come after ORDER BY.
            if (withUpdlock)
            {
                queryString.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate, new string[] { "K" }));
            }

            // The reader is disposed when the loop ends or when a mapping call throws. Each row
            // becomes one BEKmk through the positional mapping in CreateFromReaderJoinKmk.
            using (IDataReader reader = gateway.ExecuteReader(queryString, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    result.Add(CreateFromReaderJoinKmk(reader));
                }
            }

            // When no row matches, an empty list is returned rather than null.
            return result;
        }


        /// <summary>
        /// 主科目IDを指定して、参照する科目を問合せて取得します
        /// </summary>
        /// <param name="kmkId">主科目ID</param>
        /// <param name="npcProductType">プロダクトタイプ</param>
        /// <param name="pattern">形態</param>
        /// <returns>参照先科目</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEKmk> SelectReferenceByKmkId(int kmkId, NpcProductType npcProductType, int pattern)
        {
            // byKmkId true makes SelectReference filter the reference rows by the given Kmk Id.
            return SelectReference(kmkId, npcProductType, pattern, true);
        }


        /// <summary>
        /// 補助科目IDを指定して、参照する科目を問合せて取得します
        /// </summary>
        /// <param name="hojoId">補助科目ID</param>
        /// <param name="npcProductType">プロダクトタイプ</param>
        /// <param name="pattern">形態</param>
        /// <returns>参照先科目</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEKmk> SelectReferenceByHojoId(int hojoId, NpcProductType npcProductType, int pattern)
        {
            // byKmkId false makes the same query filter by a Hojo Id instead.
            return SelectReference(hojoId, npcProductType, pattern, false);
        }

        /// <summary>
        /// 参照先の検索処理。
        /// </summary>
        /// <param name="targetId">主科目IDあるいは補助科目ID</param>
        /// <param name="npcProductType">プロダクトタイプ</param>
        /// <param name="pattern">形態</param>
        /// <param name="byKmkId">ID種別 trueならkmkId</param>
        /// <returns>参照先科目</returns>
        protected virtual List<BEKmk> SelectReference(int targetId, NpcProductType npcProductType, int pattern, bool byKmkId)
        {
            // This search reads through the default gateway reader, with no cache option, no
            // update lock and no ORDER BY.
            KmkGateway gateway = new KmkGateway();

            StringBuilder queryString = new StringBuilder();
            // A plain parameter list is enough here, because the only condition is written by
            // DAKmkReference directly into queryString.
            var parameters = new List<IDbDataParameter>();

            AppendJoinKmkQuery(npcProductType, pattern, withUpdlock: false, gateway: gateway, queryString: queryString, parameters: parameters);

            // The WHERE text refers to @TargetId, so the parameter added on the next line must
            // keep exactly that name.
            DAKmkReference.AppendWhereReferenceIdQuery(queryString, byKmkId, "@TargetId");
            parameters.Add(DatabaseFactory.CreateParameter("@TargetId", DbType.Int32, targetId));

            List<BEKmk> result = new List<BEKmk>();
            using (var reader = gateway.ExecuteReader(queryString, parameters))
            {
                while (reader.Read())
                {
                    result.Add(CreateFromReaderJoinKmk(reader));
                }
            }
            return result;
        }

        #region SELECT文

        /// <summary>
        /// 検索全般に使うJOINのフレーズを追加する
        /// </summary>
        /// <param name="npcProductType">プロダクトタイプ</param>
        /// <param name="pattern">形態</param>
        /// <param name="withUpdlock">更新ロック有無（true:あり false:なし）</param>
        /// <param name="gateway">Gateway</param>
        /// <param name="queryString">SQL文</param>
        /// <param name="parameters">パラメータ</param>
        protected virtual void AppendJoinKmkQuery(NpcProductType npcProductType, int pattern, bool withUpdlock, KmkGateway gateway, StringBuilder queryString, List<IDbDataParameter> parameters)
        {
            // Column order here is the contract with CreateFromReaderJoinKmk: the gateway's Kmk
            // columns first, then the KmkReference columns, then the KmkAttribute columns, and
            // finally the five count columns. Adding, removing or reordering any column shifts
            // every index read after it.
            queryString.Append("SELECT ");
            foreach (var item in gateway.ColumnList)
            {
                queryString.Append("K.");
                queryString.Append(item);
                queryString.Append(", ");
            }
            queryString.Append("KR.Id AS KmkReferenceId, ");
            // DAKmkReference writes its own reference-Id columns under alias KR, and
            // SetReferenceIdFromReader reads the same columns back while advancing the shared
            // index. The two sides stay aligned only while that class keeps its writer and reader
            // paired.
            DAKmkReference.AppendReferenceIdColumnQuery(queryString, "KR");
            queryString.Append(", ");
            queryString.Append("KA.Name, ");
            queryString.Append("KA.CombineType, ");
            queryString.Append("KA.PaperType, ");
            queryString.Append("KA.SpecialMode, ");
            queryString.Append("KA.ExpansionParameter, ");
            queryString.Append("KA.GroupType, ");
            queryString.Append("KA.Pattern");

            // KmkCountItems comes before HojoCountItems, giving KmkGroupCount, KmkCount,
            // HojoCount, CyuCount and ShoCount in the order the reader expects. The names can stay
            // unqualified because each exists in only one of the G and H subqueries.
            var columns = new List<PTuple<string, string>>();
            columns.AddRange(KmkCountItems);
            columns.AddRange(HojoCountItems);

            foreach (var item in columns.Select(pair => pair.Item1))
                queryString.AppendFormat(", {0}", item);

            // テーブル
            queryString.Append(" FROM ");
            // KmkGateway.TableName supplies the Kmk table name here, while the other statements in
            // this class write the literal Kmk.
            queryString.Append(KmkGateway.TableName);
            queryString.Append(" AS K");
            // The SQL Server lock hint sits directly after the table alias. SelectJoinKmk adds the
            // PostgreSQL form at the end of the statement.
            if (withUpdlock)
                queryString.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));

            // データ種別と系統番号と形態で主科目属性に結合
            queryString.Append(" INNER JOIN ");
            // Unlike the subquery in the count query, this one also returns Name, PaperType and
            // ExpansionParameter, which the mapping reads as attribute data.
            queryString.Append("(SELECT ProductType, LinkNumber, Name, CombineType, PaperType, SpecialMode, ExpansionParameter, GroupType, Pattern FROM KmkAttribute");
            queryString.Append(") KA ON ");
            queryString.Append("KA.ProductType = @ProductType AND KA.LinkNumber = K.KmkAttributeLinkNumber AND KA.Pattern = @Pattern");
            parameters.Add(DatabaseFactory.CreateParameter("@ProductType", DbType.Int16, npcProductType));
            parameters.Add(DatabaseFactory.CreateParameter("@Pattern", DbType.Int32, pattern));

            // The LEFT OUTER JOIN keeps Kmk rows that have no KmkReference row. For those rows the
            // KR columns come back NULL, which is why KmkReferenceId is read as a nullable int.
            queryString.AppendFormat(" LEFT OUTER JOIN {0} AS KR ON KR.KmkId = K.Id", "KmkReference");

            // 分類件数の結合
            queryString.Append(" LEFT OUTER JOIN");
            // This subquery groups Kmk by KmkGroupId and joins on the group's own Id, so each row
            // gets counts of its direct children. A group whose children are at levels 0, 0 and 1
            // shows KmkCount 2 and KmkGroupCount 1, and a row with no children gets NULL in both
            // columns.
            queryString.Append(" (SELECT KmkGroupId AS GKmkGroupId");
            foreach (var item in KmkCountItems)
                queryString.AppendFormat(", COUNT(CASE WHEN {0} THEN 0 ELSE NULL END) AS {1}", item.Item2, item.Item1);
            queryString.Append(" FROM Kmk GROUP BY KmkGroupId) ");
            queryString.Append("G ON GKmkGroupId = K.Id ");

            // 補助科目件数の結合
            queryString.Append(" LEFT OUTER JOIN");
            // This is the same Hojo count subquery as in SelectCountJoinKmk, so the Exist
            // conditions behave the same way in both queries.
            queryString.Append(" (SELECT KmkId AS HKmkId");
            foreach (var item in HojoCountItems)
                queryString.AppendFormat(", COUNT(CASE WHEN {0} THEN 0 ELSE NULL END) AS {1}", item.Item2, item.Item1);
            queryString.Append(" FROM Hojo GROUP BY KmkId) ");
            queryString.Append("H ON HKmkId = K.Id ");
        }

        /// <summary>
        /// SELECT文の件数取得カラム定義
        /// </summary>
        protected static readonly ReadOnlyCollection<PTuple<string, string>> KmkCountItems = new List<PTuple<string, string>>()
        {
            PTuple.Create<string, string>("KmkGroupCount", "KmkGroupLevel <> 0"),
            PTuple.Create<string, string>("KmkCount", "KmkGroupLevel = 0"),
        }.AsReadOnly();

        /// <summary>
        /// SELECT文の件数取得カラム定義
        /// </summary>
        protected static readonly ReadOnlyCollection<PTuple<string, string>> HojoCountItems = new List<PTuple<string, string>>()
        {
            PTuple.Create<string, string>("HojoCount", string.Format("HojoType = {0}", (short)HojoType.Hojo)),
            PTuple.Create<string, string>("CyuCount", string.Format("HojoType = {0}", (short)HojoType.Cyu)),
            PTuple.Create<string, string>("ShoCount", string.Format("HojoType = {0}", (short)HojoType.Sho)),
        }.AsReadOnly();

        #endregion SELECT文

        #region Fillメソッド

        /// <summary>
        /// JOINし取得した主科目情報の Readerよりエンティティを生成する。
        /// </summary>
        /// <param name="reader">Reader</param>
        /// <returns>主科目情報のエンティティ</returns>
        protected static BEKmk CreateFromReaderJoinKmk(IDataReader reader)
        {
            BEKmk beKmk = new BEKmk();

            // A single running index is used. Each read below consumes exactly one column in
            // SELECT order, except SetReferenceIdFromReader, which advances the index by
            // reference.
            int i = 0;

            beKmk.Id = reader.GetInt32(i++);
            beKmk.KmkAttributeLinkNumber = reader.GetInt32(i++);
            beKmk.Code = TableGateway.FromDBString(reader, i++);
            beKmk.ExtendedCode = TableGateway.FromDBString(reader, i++);
            // Only the stored Deletable.No value maps to false; any other stored value reads as
            // deletable.
            beKmk.Deletable = (reader.GetInt16(i++) == (short)Deletable.No) ? false : true;
            beKmk.Name = TableGateway.FromDBString(reader, i++);
            beKmk.FormalName = TableGateway.FromDBString(reader, i++);
            beKmk.Kana = TableGateway.FromDBString(reader, i++);
            beKmk.DrCrMode = (DrCrMode)reader.GetInt16(i++);
            beKmk.DrTaxClassId = reader.GetInt32(i++);
            beKmk.CrTaxClassId = reader.GetInt32(i++);
            // UseMode reads false only for UseMode.Adjustment. Writes store Normal for true and
            // Adjustment for false, so a round trip keeps the flag.
            beKmk.UseMode = (reader.GetInt16(i++) == (short)UseMode.Adjustment) ? false : true;
            beKmk.TaxCalcMode = (TaxCalcMode)reader.GetInt16(i++);
            beKmk.TaxRoundMode = (TaxRoundType)reader.GetInt16(i++);
            beKmk.TaxCategory = (TaxCategory)reader.GetInt16(i++);
            // FromDBInt is used for the columns that may hold NULL, here OrgId and KmkGroupId. The
            // plain Get calls need a non-NULL value.
            beKmk.OrgId = TableGateway.FromDBInt(reader, i++);
            beKmk.KmkGroupLevel = (KmkGroupLevel)reader.GetInt16(i++);
            beKmk.KmkGroupId = TableGateway.FromDBInt(reader, i++);
            // Both fund-mode flags read false only when the stored value equals ShikinFundMode.No.
            beKmk.ShikinFundMode = (reader.GetInt16(i++) == (short)ShikinFundMode.No) ? false : true;
            beKmk.CfShikinFundMode = (reader.GetInt16(i++) == (short)ShikinFundMode.No) ? false : true;
            beKmk.InitInTranType = (InTranType)reader.GetInt16(i++);
            beKmk.Reserve1 = reader.GetInt32(i++);
            beKmk.Reserve2 = reader.GetInt32(i++);
            beKmk.Reserve3 = reader.GetInt32(i++);
            // UpdateTime is the last Kmk column. Every read after it belongs to the joined tables.
            beKmk.UpdateTime = TableGateway.FromDBDateTime(reader, i++);

            beKmk.KmkReferenceId = TableGateway.FromDBInt(reader, i++);
            // i is passed by ref so the helper can consume however many reference columns
            // AppendReferenceIdColumnQuery wrote.
            DAKmkReference.SetReferenceIdFromReader(reader, ref i, beKmk);

            // KmkAttribute's Name goes to AttributeName, so it does not overwrite the Kmk Name
            // read earlier.
            beKmk.AttributeName = TableGateway.FromDBString(reader, i++);
            beKmk.CombineType = (KmkCombineMode)reader.GetInt16(i++);
            beKmk.PaperType = (NpcPaperType)reader.GetInt16(i++);
            beKmk.SpecialMode = (KmkSpecialMode)reader.GetInt16(i++);
            beKmk.ExpansionParameter = (KmkExpansionFlags)reader.GetInt32(i++);
            beKmk.GroupType = reader.GetInt64(i++);
            beKmk.Pattern = reader.GetInt32(i++);

            // The count columns come from LEFT OUTER JOIN subqueries and are NULL for rows with no
            // children or no Hojo entries, so they are read as nullable ints.
            beKmk.KmkGroupCount = TableGateway.FromDBInt(reader, i++);
            beKmk.KmkCount = TableGateway.FromDBInt(reader, i++);

            beKmk.HojoCount = TableGateway.FromDBInt(reader, i++);
            beKmk.CyuCount = TableGateway.FromDBInt(reader, i++);
            beKmk.ShoCount = TableGateway.FromDBInt(reader, i++);

            return beKmk;
        }

        #endregion Fillメソッド

        #region WhereQueryBuilder(複数テーブル)

        /// <summary>
        /// 問合せ条件組み立ての共通部分を複数テーブルに対応したQueryBuilderへ追加する
        /// </summary>
        /// <param name="whereQuery">WhereQueryBuilder</param>
        /// <param name="beCondition">問合せ条件</param>
        protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEKmkCondition beCondition)
        {
            // Builds conditions on Kmk columns under alias K only, so it fits any query that
            // aliases Kmk as K. Each call hands WhereQueryBuilder the operator, the column, the
            // single value and, where present, a value collection; WhereQueryBuilder decides what
            // text to emit.
            if (beCondition == null)
                return;

            whereQuery.Append<int>(beCondition.IdOperator, "K.Id", beCondition.Id, beCondition.IdCollection);

            whereQuery.Append<int>(beCondition.KmkAttributeLinkNumberOperator, "K.KmkAttributeLinkNumber", beCondition.KmkAttributeLinkNumber, beCondition.KmkAttributeLinkNumberCollection);

            whereQuery.AppendString(beCondition.CodeOperator, "K.Code", beCondition.Code, beCondition.CodeCollection, 10, false);

            // The lengths passed for the string columns (10, 14, BEKmk.FormalNameLength and 5)
            // match the parameter sizes used for the same columns in BatchInsert.
            whereQuery.AppendString(beCondition.ExtendedCodeOperator, "K.ExtendedCode", beCondition.ExtendedCode, beCondition.ExtendedCodeCollection, 10);

            whereQuery.AppendString(beCondition.NameOperator, "K.Name", beCondition.Name, beCondition.NameCollection, 14);

            whereQuery.AppendString(beCondition.FormalNameOperator, "K.FormalName", beCondition.FormalName, beCondition.FormalNameCollection, BEKmk.FormalNameLength);

            whereQuery.AppendString(beCondition.KanaOperator, "K.Kana", beCondition.Kana, beCondition.KanaCollection, true, 5);

            whereQuery.Append(beCondition.KmkGroupLevelOperator, "K.KmkGroupLevel", beCondition.KmkGroupLevel);

            whereQuery.Append(beCondition.KmkGroupIdOperator, "K.KmkGroupId", beCondition.KmkGroupId);

            // The boolean UseMode is turned into the stored short the same way Insert and Update
            // write it, so the comparison runs against stored values.
            whereQuery.Append(beCondition.UseModeOperator, "K.UseMode", (beCondition.UseMode) ? (short)UseMode.Normal : (short)UseMode.Adjustment);

            whereQuery.Append(beCondition.UpdateTimeOperator, "K.UpdateTime", beCondition.UpdateTime);
        }

        /// <summary>
        /// 問合せ条件組み立ての共通部分を複数テーブルに対応したWhereQueryBuilderへ追加する
        /// </summary>
        /// <param name="whereQuery">WhereQueryBuilder</param>
        /// <param name="beCondition">問合せ条件</param>
        protected static void AppendWherePhraseJoinKmk(WhereQueryBuilder whereQuery, BEKmkCondition beCondition)
        {
            // Extends AppendWherePhrase with conditions on the KA alias and on the HojoCount,
            // CyuCount and ShoCount columns. Those exist only in the queries built by
            // SelectCountJoinKmk and AppendJoinKmkQuery.
            if (beCondition == null)
                return;

            AppendWherePhrase(whereQuery, beCondition);

            whereQuery.Append(beCondition.SpecialModeOperator, "KA.SpecialMode", beCondition.SpecialMode, beCondition.SpecialModeCollection);

            whereQuery.Append(beCondition.CombineTypeOperator, "KA.CombineType", beCondition.CombineType, null, default(KmkCombineMode));

            // The column names passed here must equal the aliases defined in HojoCountItems.
            AppendCountWherePhrase(whereQuery, "HojoCount", beCondition.ExistHojoOperator, beCondition.ExistHojo);
            AppendCountWherePhrase(whereQuery, "CyuCount", beCondition.ExistCyuOperator, beCondition.ExistCyu);
            AppendCountWherePhrase(whereQuery, "ShoCount", beCondition.ExistShoOperator, beCondition.ExistSho);
        }

        /// <summary>
        /// 指定の件数が1件以上のデータを特定するSQLを構築する
        /// </summary>
        /// <param name="whereQuery">WhereQueryBuilder</param>
        /// <param name="columnName">件数のカラム名</param>
        /// <param name="whereQueryOperator">比較演算子</param>
        /// <param name="exist">存在有無</param>
        protected static void AppendCountWherePhrase(WhereQueryBuilder whereQuery, string columnName, WhereQueryOperator whereQueryOperator, bool exist)
        {
            // && binds tighter than ||, so each branch tests two ANDed pairs. (Equal, true) or
            // (NotEqual, false) adds column > 0. (Equal, false) or (NotEqual, true) adds an Any
            // condition over the set {0, null}. Any other operator adds nothing. null is in the
            // set because a Kmk without Hojo rows gets NULL counts from the outer join.
            if (whereQueryOperator == WhereQueryOperator.Equal && exist == true || whereQueryOperator == WhereQueryOperator.NotEqual && exist == false)
            {
                // 1件以上存在する(0以外)を特定するSQLの追加
                whereQuery.Append(WhereQueryOperator.GreaterThan, columnName, 0);
            }
            else if (whereQueryOperator == WhereQueryOperator.Equal && exist == false || whereQueryOperator == WhereQueryOperator.NotEqual && exist == true)
            {
                // 存在しない(0)を特定するSQLの追加
                whereQuery.Append(WhereQueryOperator.Any, columnName, 0, new List<int?>() { 0, null });
            }
        }

        #endregion WhereQueryBuilder(複数テーブル)
        #endregion 検索メソッド

        #region 登録メソッド

        /// <summary>
        /// 主科目テーブルに新規レコードを追加
        /// </summary>
        /// <param name="beInsert">主科目テーブルの主科目情報格納エンティティ</param>
        /// <returns>更新後情報</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BEKmk Insert(BEKmk beInsert)
        {
            // SyncType GeneralMaster is set on the gateway before the insert; this method itself
            // writes no sync log, unlike the hand-built updates below.
            KmkGateway gateway = new KmkGateway();
            gateway.SyncType = DataSyncType.GeneralMaster;

            // A new Id is always taken from DAIdGenerator for Kmk, replacing any Id the caller
            // set.
            beInsert.Id = new DAIdGenerator().New("Kmk");
            // The timestamp is stored on the entity first, so the inserted row and the returned
            // object carry the same UpdateTime.
            beInsert.UpdateTime = System.DateTime.Now;

            // コマンドの実行
            gateway.Insert(
                    beInsert.Id,
                    beInsert.KmkAttributeLinkNumber,
                    beInsert.Code,
                    beInsert.ExtendedCode,
                    (beInsert.Deletable) ? (short)Deletable.Yes : (short)Deletable.No,
                    beInsert.Name,
                    beInsert.FormalName,
                    TableGateway.ToDBString(beInsert.Kana),
                    (short)beInsert.DrCrMode,
                    beInsert.DrTaxClassId,
                    beInsert.CrTaxClassId,
                    (beInsert.UseMode) ? (short)UseMode.Normal : (short)UseMode.Adjustment,
                    (short)beInsert.TaxCalcMode,
                    (short)beInsert.TaxRoundMode,
                    (short)beInsert.TaxCategory,
                    TableGateway.ToDBInt(beInsert.OrgId),
                    (short)beInsert.KmkGroupLevel,
                    TableGateway.ToDBInt(beInsert.KmkGroupId),
                      (beInsert.ShikinFundMode) ? (short)ShikinFundMode.Yes : (short)ShikinFundMode.No,
                      (beInsert.CfShikinFundMode) ? (short)CfShikinFundMode.Yes : (short)CfShikinFundMode.No,
                    (short)beInsert.InitInTranType,
                    beInsert.Reserve1,
                    beInsert.Reserve2,
                    beInsert.Reserve3,
                    TableGateway.ToDBDateTime(beInsert.UpdateTime)
                );

            // 内訳科目の場合は参照先科目をInsertする。
            if (beInsert.KmkGroupLevel == KmkGroupLevel.SubKmk)
                new DAKmkReference().InsertForKmk(beInsert);

            // For a SubKmk, the reference insert runs only after the Kmk row exists and reads
            // beInsert with its new Id. The same instance, now holding the new Id and UpdateTime,
            // is returned.
            return beInsert;
        }

        #endregion 登録メソッド

        #region バッチインサートメソッド

        /// <summary>
        /// バッチインサート
        /// </summary> 
        /// <param name="beInsertList">更新対象の主科目情報格納エンティティのリスト</param>
        /// <param name="insertedCount">追加件数</param>
        /// <returns>追加データ</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEKmk> BatchInsert(List<BEKmk> beInsertList, out int insertedCount)
        {
            // Null or empty input returns a new empty list rather than the argument, sets
            // insertedCount to 0 and touches no database object.
            if (beInsertList == null || beInsertList.Count == 0)
            {
                insertedCount = 0;
                return new List<BEKmk>();
            }

            // Unlike Insert, this method takes UpdateTime from each entity as given and writes no
            // KmkReference rows for SubKmk entities.
            int result = 0;

            // Each entry gives the column name, the DbType, a size for string columns and a value
            // selector. There are 25 entries, so a block of BatchInsertBlockCount 10 rows amounts
            // to 250 column values.
            List<BatchCommandData<BEKmk>> columns = new List<BatchCommandData<BEKmk>>()
            {
                new BatchCommandData<BEKmk>("Id", DbType.Int32, null, kmk => kmk.Id),
                new BatchCommandData<BEKmk>("KmkAttributeLinkNumber", DbType.Int32, null, kmk => kmk.KmkAttributeLinkNumber),
                new BatchCommandData<BEKmk>("Code", DbType.StringFixedLength, 10, kmk => kmk.Code),
                new BatchCommandData<BEKmk>("ExtendedCode", DbType.String, 10, kmk => kmk.ExtendedCode),
                new BatchCommandData<BEKmk>("Deletable", DbType.Int16, null, kmk => (kmk.Deletable) ? (short)Deletable.Yes : (short)Deletable.No),
                new BatchCommandData<BEKmk>("Name", DbType.String, 14, kmk => kmk.Name),
                new BatchCommandData<BEKmk>("FormalName", DbType.String, BEKmk.FormalNameLength, kmk => kmk.FormalName),
                new BatchCommandData<BEKmk>("Kana", DbType.String, 5, kmk => TableGateway.ToDBString(kmk.Kana)),
                new BatchCommandData<BEKmk>("DrCrMode", DbType.Int16, null, kmk => kmk.DrCrMode),
                new BatchCommandData<BEKmk>("DrTaxClassId", DbType.Int32, null, kmk => kmk.DrTaxClassId),
                new BatchCommandData<BEKmk>("CrTaxClassId", DbType.Int32, null, kmk => kmk.CrTaxClassId),
                new BatchCommandData<BEKmk>("UseMode", DbType.Int16, null, kmk => (kmk.UseMode) ? (short)UseMode.Normal : (short)UseMode.Adjustment),
                new BatchCommandData<BEKmk>("TaxCalcMode", DbType.Int16, null, kmk => kmk.TaxCalcMode),
                new BatchCommandData<BEKmk>("TaxRoundMode", DbType.Int16, null, kmk => kmk.TaxRoundMode),
                new BatchCommandData<BEKmk>("TaxCategory", DbType.Int16, null, kmk => kmk.TaxCategory),
                new BatchCommandData<BEKmk>("OrgId", DbType.Int32, null, kmk => TableGateway.ToDBInt(kmk.OrgId)),
                new BatchCommandData<BEKmk>("KmkGroupLevel", DbType.Int16, null, kmk => kmk.KmkGroupLevel),
                new BatchCommandData<BEKmk>("KmkGroupId", DbType.Int32, null, kmk => TableGateway.ToDBInt(kmk.KmkGroupId)),
                new BatchCommandData<BEKmk>("ShikinFundMode", DbType.Int16, null, kmk => (kmk.ShikinFundMode) ? (short)ShikinFundMode.Yes : (short)ShikinFundMode.No),
                new BatchCommandData<BEKmk>("CfShikinFundMode", DbType.Int16, null, kmk => (kmk.CfShikinFundMode) ? (short)CfShikinFundMode.Yes : (short)CfShikinFundMode.No),
                new BatchCommandData<BEKmk>("InitInTranType", DbType.Int16, null, kmk => kmk.InitInTranType),
                new BatchCommandData<BEKmk>("Reserve1", DbType.Int32, null, kmk => kmk.Reserve1),
                new BatchCommandData<BEKmk>("Reserve2", DbType.Int32, null, kmk => kmk.Reserve2),
                new BatchCommandData<BEKmk>("Reserve3", DbType.Int32, null, kmk => kmk.Reserve3),
                new BatchCommandData<BEKmk>("UpdateTime", DbType.DateTime, null, kmk => TableGateway.ToDBDateTime(kmk.UpdateTime)),
            };

            // Builds one sync-log criterion per entity, such as Id = 42 for Id 42; the criteria
            // are later read back from insertCommand.Criterias.
            Func<BEKmk, string> criteriaCreator = kmk => string.Format(SyncLogFormat, kmk.Id);

            // Only entities with Id 0 need new Ids, so exactly that many are reserved, and the
            // first reserved value is passed to BatchInsertCommand as the start. For 5 entities of
            // which 3 have Id 0, New is called with a count of 3.
            var newIdLength = beInsertList.Count(target => target.Id == 0);
            var idStart = new DAIdGenerator().New("Kmk", newIdLength);

            // 問合せ条件を作成
            BatchInsertCommand<BEKmk> insertCommand = new BatchInsertCommand<BEKmk>("Kmk", BatchInsertBlockCount, columns, criteriaCreator, idStart);

            // インサートクエリ実行
            result = insertCommand.Execute(beInsertList);

            insertedCount = result;//追加件数をOut変数に格納する

            // 同期ログを出力
            if (insertedCount > 0)
            {
                // The sync log is written only when at least one row was inserted, using the
                // criteria the command gathered.
                var db = new LocalDatabase();
                db.WriteSyncLog("Kmk", SyncCommandType.Insert, insertCommand.Criterias);
            }

            // Returns the caller's list itself, not a copy.
            return beInsertList;
        }

        #endregion バッチインサートメソッド

        #region 削除メソッド

        /// <summary>
        /// 主科目テーブルからレコードを削除
        /// </summary>
        /// <param name="beDelete">主科目テーブルの主科目情報格納エンティティ</param>
        /// <returns>影響を受けた行数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int Delete(BEKmk beDelete)
        {
            // 内訳科目の場合は参照先科目をDeleteする。
            if (beDelete.KmkGroupLevel == KmkGroupLevel.SubKmk)
                new DAKmkReference().DeleteForKmk(beDelete.Id);

            // For a SubKmk, the KmkReference rows are deleted before the Kmk row. The count
            // returned covers only the Kmk table.
            KmkGateway gateway = new KmkGateway();
            gateway.SyncType = DataSyncType.GeneralMaster;

            return gateway.Delete(beDelete.Id);
        }

        #endregion 削除メソッド

        #region 更新メソッド

        /// <summary>
        /// 主科目テーブルのレコードを更新
        /// </summary>
        /// <param name="beUpdate">主科目テーブルの主科目情報格納エンティティ</param>
        /// <param name="updatedCount">更新件数</param>
        /// <returns>更新後情報</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BEKmk Update(BEKmk beUpdate, out int updatedCount)
        {
            KmkGateway gateway = new KmkGateway();
            gateway.SyncType = DataSyncType.GeneralMaster;

            // UpdateTime is overwritten with the current time on the entity before the write, so
            // the returned object matches the stored row.
            beUpdate.UpdateTime = System.DateTime.Now;

            // コマンドの実行
            updatedCount = gateway.Update(
                beUpdate.Id,
                beUpdate.KmkAttributeLinkNumber,
                beUpdate.Code,
                beUpdate.ExtendedCode,
                (beUpdate.Deletable) ? (short)Deletable.Yes : (short)Deletable.No,
                beUpdate.Name,
                beUpdate.FormalName,
                TableGateway.ToDBString(beUpdate.Kana),
                (short)beUpdate.DrCrMode,
                beUpdate.DrTaxClassId,
                beUpdate.CrTaxClassId,
                (beUpdate.UseMode) ? (short)UseMode.Normal : (short)UseMode.Adjustment,
                (short)beUpdate.TaxCalcMode,
                (short)beUpdate.TaxRoundMode,
                (short)beUpdate.TaxCategory,
                TableGateway.ToDBInt(beUpdate.OrgId),
                (short)beUpdate.KmkGroupLevel,
                TableGateway.ToDBInt(beUpdate.KmkGroupId),
                (beUpdate.ShikinFundMode) ? (short)ShikinFundMode.Yes : (short)ShikinFundMode.No,
                (beUpdate.CfShikinFundMode) ? (short)CfShikinFundMode.Yes : (short)CfShikinFundMode.No,
                (short)beUpdate.InitInTranType,
                beUpdate.Reserve1,
                beUpdate.Reserve2,
                beUpdate.Reserve3,
                TableGateway.ToDBDateTime(beUpdate.UpdateTime)
            );

            // The reference update runs for every SubKmk regardless of updatedCount, including
            // when it is 0 because no row had that Id.
            if (beUpdate.KmkGroupLevel == KmkGroupLevel.SubKmk)
                new DAKmkReference().UpdateForKmk(beUpdate);

            return beUpdate;
        }

        /// <summary>
        /// 主科目テーブルのレコードを更新
        /// </summary>
        /// <param name="beUpdateList">更新対象の主科目情報格納エンティティのリスト</param>
        /// <returns>更新後データ</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEKmk> BatchUpdate(List<BEKmk> beUpdateList)
        {
            // Null or empty input returns a new empty list and skips both the Kmk update and the
            // reference update.
            if (beUpdateList == null || beUpdateList.Count == 0)
                return new List<BEKmk>();

            // Only ShikinFundMode, CfShikinFundMode and UpdateTime are written. UpdateTime is
            // taken from each entity as given and is not refreshed here.
            List<BatchCommandData<BEKmk>> columns = new List<BatchCommandData<BEKmk>>()
            {
                new BatchCommandData<BEKmk>("ShikinFundMode", DbType.Int16, null, beKmk => (beKmk.ShikinFundMode) ? (short)ShikinFundMode.Yes : (short)ShikinFundMode.No),
                new BatchCommandData<BEKmk>("CfShikinFundMode", DbType.Int16, null, beKmk => (beKmk.CfShikinFundMode) ? (short)CfShikinFundMode.Yes : (short)CfShikinFundMode.No),
                new BatchCommandData<BEKmk>("UpdateTime", DbType.DateTime, null, beKmk => TableGateway.ToDBDateTime(beKmk.UpdateTime)),
            };

            // Id is the only WHERE column, so each row needs three set values plus one key, which
            // is forty values for a block of BatchUpdateBlockCount 10 rows.
            List<BatchCommandData<BEKmk>> whereColumns = new List<BatchCommandData<BEKmk>>()
            {
                new BatchCommandData<BEKmk>("Id", DbType.Int32, null, beKmk => beKmk.Id),
            };

            Func<BEKmk, string> criteriaCreator = kmk => string.Format(SyncLogFormat, kmk.Id);
            // 問合せ条件を作成
            BatchUpdateCommand<BEKmk> updateCommand = new BatchUpdateCommand<BEKmk>("Kmk", BatchUpdateBlockCount, columns, criteriaCreator, whereColumns);

            // 更新クエリ実行
            if (updateCommand.Execute(beUpdateList) > 0)
            {
                // The sync log is written only when the batch reported at least one changed row.
                LocalDatabase db = new LocalDatabase();
                db.WriteSyncLog("Kmk", SyncCommandType.Update, updateCommand.Criterias);
            }

            // 内訳科目の参照先科目を更新する。
            new DAKmkReference().BatchUpdateForKmk(beUpdateList.Where(beUpdate => beUpdate.KmkGroupLevel == KmkGroupLevel.SubKmk), beUpdateList.First().UpdateTime);

            // The SubKmk reference update above runs even when no Kmk row changed, and it stamps
            // every entry with the first list entry's UpdateTime.
            return beUpdateList;
        }

        /// <summary>
        /// 主科目テーブルの分類階層と分類科目IDを一括で更新
        /// </summary>
        /// <param name="beUpdateList">更新対象の主科目情報格納エンティティのリスト</param>
        /// <returns>更新後データ</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEKmk> BatchUpdateRelationalKmk(List<BEKmk> beUpdateList)
        {
            if (beUpdateList == null || beUpdateList.Count == 0)
                return new List<BEKmk>();

            // One timestamp is applied to every entity and reused for the reference update, so all
            // rows touched by one call share the same UpdateTime.
            var now = System.DateTime.Now;

            UpdateCommandBuilder updateCommand = new UpdateCommandBuilder("Kmk");
            // whereQuery writes into the same buffer and parameter list as updateCommand, so the
            // WHERE clause follows the SET list in one statement with one parameter array.
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(updateCommand.Buffer, updateCommand.Parameters);
            // The order of these Append calls (KmkGroupLevel, KmkGroupId, UpdateTime, then Id)
            // fixes the order of the values array built for each row below.
            updateCommand.Append("KmkGroupLevel", DbType.Int16);
            updateCommand.Append("KmkGroupId", DbType.Int32);
            updateCommand.Append("UpdateTime", DbType.DateTime);
            whereQuery.Append("Id", DbType.Int32);

            Database database = new Database();
            // The statement is prepared once here and then executed once per entity with fresh
            // values.
            database.CreatePreparedCommand(whereQuery.ToString(), whereQuery.GetParameterArray());

            int updatedCount = 0;
            beUpdateList.ForEach(beUpdate =>
            {
                beUpdate.UpdateTime = now;
                // The values follow the prepared parameter order exactly. KmkGroupId and
                // UpdateTime go through the same TableGateway converters that Update uses.
                object[] values = new object[]
                {
                    (short)beUpdate.KmkGroupLevel,
                    TableGateway.ToDBInt(beUpdate.KmkGroupId),
                    TableGateway.ToDBDateTime(beUpdate.UpdateTime),
                    beUpdate.Id,
                };
                // The per-row counts are summed, the final buffered execution adds whatever it
                // reports, and only after that is the prepared command cleared.
                updatedCount += database.ExecutePreparedCommand(values);
            });
            updatedCount += database.ExecuteBufferingPreparedCommand();
            database.ClearPreparedCommand();

            // 同期ログを出力
            if (updatedCount > 0)
            {
                // Once the total is above zero, the log lists the Id of every entity in the list,
                // including any that matched no row.
                new LocalDatabase().WriteSyncLog("Kmk", SyncCommandType.Update, beUpdateList.Select(beUpdate => string.Format(SyncLogFormat, beUpdate.Id)));
            }

            // 内訳科目の参照先科目を更新する。
            new DAKmkReference().BatchUpdateForKmk(beUpdateList.Where(beUpdate => beUpdate.KmkGroupLevel == KmkGroupLevel.SubKmk), now);

            // Returns the caller's list, with UpdateTime set on every entry.
            return beUpdateList;
        }

        /// <summary>
        /// 主科目テーブルのコード及び拡張コードを更新
        /// </summary>
        /// <param name="beChangeCode">更新対象の主科目情報格納エンティティ</param>
        /// <param name="updatedCount">更新件数</param>
        /// <returns>更新後情報</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BEKmk ChangeCode(BEKmk beChangeCode, out int updatedCount)
        {
            StringBuilder queryString = new StringBuilder();

            // UpdateTime is set on the entity before the statement is built, so the parameter and
            // the returned object agree.
            beChangeCode.UpdateTime = System.DateTime.Now;

            // The statement is built by hand rather than through the gateway, so this method
            // writes its own sync log; KmkReference is not touched.
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryString);
            // コマンドの実行
            queryString.AppendFormat("UPDATE {0} SET Code = @Code, ExtendedCode = @ExtendedCode, UpdateTime = @UpdateTime", "Kmk");
            // Code is bound as fixed-length and ExtendedCode as variable-length, both at size 10,
            // as in BatchInsert.
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@Code", DbType.StringFixedLength, 10, beChangeCode.Code));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@ExtendedCode", DbType.String, 10, beChangeCode.ExtendedCode));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, beChangeCode.UpdateTime));

            // Appends the Id condition as the WHERE clause, with its parameter going into the same
            // list.
            whereQuery.Append("Id", beChangeCode.Id);

            Database db = new Database();
            updatedCount = db.ExecuteCommand(queryString.ToString(), whereQuery.GetParameterArray());

            // A single criterion for this Id is logged, and only when the update hit a row.
            if (updatedCount > 0)
            {
                LocalDatabase localDB = new LocalDatabase();
                localDB.WriteSyncLog("Kmk", SyncCommandType.Update, string.Format(SyncLogFormat, beChangeCode.Id));
            }

            // updatedCount is 0 when no row has this Id, but the entity's UpdateTime has been
            // changed either way.
            return beChangeCode;
        }

        /// <summary>
        /// 主科目テーブルの拡張コードを更新
        /// </summary>
        /// <param name="beChangeCode">更新対象の主科目</param>
        /// <param name="updatedCount">更新件数</param>
        /// <returns>更新後情報</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BEKmk ChangeExtendedCode(BEKmk beChangeCode, out int updatedCount)
        {
            // Follows the same flow as ChangeCode, except that Code is left unchanged and only
            // ExtendedCode and UpdateTime are written.
            StringBuilder queryString = new StringBuilder();

            beChangeCode.UpdateTime = System.DateTime.Now;

            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryString);
            // コマンドの実行
            queryString.AppendFormat("UPDATE {0} SET ExtendedCode = @ExtendedCode, UpdateTime = @UpdateTime", "Kmk");
            // ExtendedCode is bound at size 10, the width used for it everywhere else in this
            // class.
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@ExtendedCode", DbType.String, 10, beChangeCode.ExtendedCode));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, beChangeCode.UpdateTime));

            whereQuery.Append("Id", beChangeCode.Id);

            Database db = new Database();
            updatedCount = db.ExecuteCommand(queryString.ToString(), whereQuery.GetParameterArray());

            if (updatedCount > 0)
            {
                LocalDatabase localDB = new LocalDatabase();
                localDB.WriteSyncLog("Kmk", SyncCommandType.Update, string.Format(SyncLogFormat, beChangeCode.Id));
            }

            return beChangeCode;
        }


        /// <summary>
        /// ファンド計算書MODEの更新
        /// </summary>
        /// <param name="kmkId">主科目ID</param>
        /// <param name="shikinFundMode">ファンド計算書MODE</param>
        /// <returns>影響を受けた行数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int ChangeShikinFundMode(int kmkId, bool shikinFundMode)
        {
            StringBuilder queryString = new StringBuilder();
            // There is no entity here, so the timestamp exists only in the parameter, and the
            // caller learns the outcome only from the returned row count.
            var now = System.DateTime.Now;

            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryString);
            // コマンドの実行
            queryString.AppendFormat("UPDATE {0} SET ShikinFundMode = @ShikinFundMode, UpdateTime = @UpdateTime", "Kmk");
            // The flag is stored as ShikinFundMode.Yes or No, the mapping that the reader
            // reverses.
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@ShikinFundMode", DbType.Int16, (shikinFundMode) ? (short)ShikinFundMode.Yes : (short)ShikinFundMode.No));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, now));

            whereQuery.Append("Id", kmkId);

            Database db = new Database();
            var result = db.ExecuteCommand(queryString.ToString(), whereQuery.GetParameterArray());

            // The sync log is written only when a row with this Id existed.
            if (result > 0)
            {
                LocalDatabase localDB = new LocalDatabase();
                localDB.WriteSyncLog("Kmk", SyncCommandType.Update, string.Format(SyncLogFormat, kmkId));
            }

            return result;
        }

        /// <summary>
        /// 資金繰表MODEの更新
        /// </summary>
        /// <param name="kmkId">主科目ID</param>
        /// <param name="cfShikinFundMode">資金繰表MODE</param>
        /// <returns>影響を受けた行数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int ChangeCfShikinFundMode(int kmkId, bool cfShikinFundMode)
        {
            StringBuilder queryString = new StringBuilder();
            // Mirrors ChangeShikinFundMode for the CfShikinFundMode column, storing the flag as
            // CfShikinFundMode.Yes or No.
            var now = System.DateTime.Now;

            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryString);
            // コマンドの実行
            queryString.AppendFormat("UPDATE {0} SET CfShikinFundMode = @CfShikinFundMode, UpdateTime = @UpdateTime", "Kmk");
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@CfShikinFundMode", DbType.Int16, (cfShikinFundMode) ? (short)CfShikinFundMode.Yes : (short)CfShikinFundMode.No));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, now));

            whereQuery.Append("Id", kmkId);

            Database db = new Database();
            var result = db.ExecuteCommand(queryString.ToString(), whereQuery.GetParameterArray());

            if (result > 0)
            {
                LocalDatabase localDB = new LocalDatabase();
                localDB.WriteSyncLog("Kmk", SyncCommandType.Update, string.Format(SyncLogFormat, kmkId));
            }

            return result;
        }


        /// <summary>
        /// ファンド計算書MODEの更新
        /// </summary> 
        /// <param name="beUpdateList">更新対象の主科目情報格納エンティティのリスト</param>
        /// <returns>更新後データ</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEKmk> BatchUpdateShikinFundMode(List<BEKmk> beUpdateList)
        {
            if (beUpdateList == null || beUpdateList.Count == 0)
                return new List<BEKmk>();

            // Only ShikinFundMode and UpdateTime are written, keyed by Id. UpdateTime is written
            // as each entity carries it; this method does not refresh it.
            List<BatchCommandData<BEKmk>> columns = new List<BatchCommandData<BEKmk>>()
            {
                new BatchCommandData<BEKmk>("ShikinFundMode", DbType.Int16, null, kmk => (kmk.ShikinFundMode) ? (short)ShikinFundMode.Yes : (short)ShikinFundMode.No),
                new BatchCommandData<BEKmk>("UpdateTime", DbType.DateTime, null, kmk => TableGateway.ToDBDateTime(kmk.UpdateTime)),
            };

            List<BatchCommandData<BEKmk>> whereColumns = new List<BatchCommandData<BEKmk>>()
            {
                new BatchCommandData<BEKmk>("Id", DbType.Int32, null, kmk => kmk.Id),
            };

            // Each Id in the batch becomes one criterion such as Id = 7 for the sync log.
            Func<BEKmk, string> criteriaCreator = kmk => string.Format(SyncLogFormat, kmk.Id);
            // 問合せ条件を作成
            BatchUpdateCommand<BEKmk> updateCommand = new BatchUpdateCommand<BEKmk>("Kmk", BatchUpdateBlockCount, columns, criteriaCreator, whereColumns);

            // 更新クエリ実行
            if (updateCommand.Execute(beUpdateList) > 0)
            {
                LocalDatabase db = new LocalDatabase();
                db.WriteSyncLog("Kmk", SyncCommandType.Update, updateCommand.Criterias);
            }

            return beUpdateList;
        }


        /// <summary>
        /// 資金繰表MODEの更新
        /// </summary> 
        /// <param name="beUpdateList">更新対象の主科目情報格納エンティティのリスト</param>
        /// <returns>更新後データ</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEKmk> BatchUpdateCfShikinFundMode(List<BEKmk> beUpdateList)
        {
            if (beUpdateList == null || beUpdateList.Count == 0)
                return new List<BEKmk>();

            // Has the same shape as BatchUpdateShikinFundMode, but for CfShikinFundMode, with
            // UpdateTime written as the entities carry it.
            List<BatchCommandData<BEKmk>> columns = new List<BatchCommandData<BEKmk>>()
            {
                new BatchCommandData<BEKmk>("CfShikinFundMode", DbType.Int16, null, kmk => (kmk.CfShikinFundMode) ? (short)CfShikinFundMode.Yes : (short)CfShikinFundMode.No),
                new BatchCommandData<BEKmk>("UpdateTime", DbType.DateTime, null, kmk => TableGateway.ToDBDateTime(kmk.UpdateTime)),
            };

            List<BatchCommandData<BEKmk>> whereColumns = new List<BatchCommandData<BEKmk>>()
            {
                new BatchCommandData<BEKmk>("Id", DbType.Int32, null, kmk => kmk.Id),
            };

            Func<BEKmk, string> criteriaCreator = kmk => string.Format(SyncLogFormat, kmk.Id);
            // 問合せ条件を作成
            BatchUpdateCommand<BEKmk> updateCommand = new BatchUpdateCommand<BEKmk>("Kmk", BatchUpdateBlockCount, columns, criteriaCreator, whereColumns);

            // 更新クエリ実行
            if (updateCommand.Execute(beUpdateList) > 0)
            {
                LocalDatabase db = new LocalDatabase();
                db.WriteSyncLog("Kmk", SyncCommandType.Update, updateCommand.Criterias);
            }

            return beUpdateList;
        }

        /// <summary>
        /// 一括で表示形態別に設定されている支所IDを更新する。
        /// </summary>
        /// <param name="beUpdateList">支所ID指定された主科目リスト</param>
        /// <returns>更新された主科目リスト</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        virtual public List<BEKmk> BatchUpdateOrgId(List<BEKmk> beUpdateList)
        {
            if (beUpdateList == null || beUpdateList.Count == 0)
                return new List<BEKmk>();


            // OrgId passes through ToDBInt as it does in Insert and Update. UpdateTime is taken
            // from the entities unchanged.
            List<BatchCommandData<BEKmk>> columns = new List<BatchCommandData<BEKmk>>()
            {
                new BatchCommandData<BEKmk>("OrgId", DbType.Int32, null, kmk => TableGateway.ToDBInt(kmk.OrgId)),
                new BatchCommandData<BEKmk>("UpdateTime", DbType.DateTime, null, kmk => TableGateway.ToDBDateTime(kmk.UpdateTime)),
            };

            List<BatchCommandData<BEKmk>> whereColumns = new List<BatchCommandData<BEKmk>>()
            {
                new BatchCommandData<BEKmk>("Id", DbType.Int32, null, kmk => kmk.Id),
            };

            Func<BEKmk, string> criteriaCreator = kmk => string.Format(SyncLogFormat, kmk.Id);
            // 問合せ条件を作成
            BatchUpdateCommand<BEKmk> updateCommand = new BatchUpdateCommand<BEKmk>("Kmk", BatchUpdateBlockCount, columns, criteriaCreator, whereColumns);

            // 更新クエリ実行
            if (updateCommand.Execute(beUpdateList) > 0)
            {
                LocalDatabase db = new LocalDatabase();
                db.WriteSyncLog("Kmk", SyncCommandType.Update, updateCommand.Criterias);
            }

            return beUpdateList;
        }

        /// <summary>
        /// 主科目の科目コードを形態のコードスキームのコード長にあわせる  
        /// </summary>
        /// <param name="codeLength">調整するコード長</param>
        /// <param name="underDigits">小数以下桁数</param>
        /// <param name="fillZero">コード長に満たない場合に頭に0を付加するならtrue。空白文字ならfalse</param>
        /// <returns>更新件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int AdjustCodeLengthFillZero(int codeLength, int underDigits, bool fillZero)
        {
            StringBuilder queryString = new StringBuilder();

            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryString);

            // "0"の挿入位置の指示があるならば、挿入位置を指示するクエリ文字列を設定する。
            string fillZeroPosition = string.Empty;
            // Without fractional digits, the trimmed code is left-padded and cut to its rightmost
            // codeLength characters. For codeLength 4 with the zero pad 0000, Code 12 gives
            // RIGHT('000012', 4) = '0012', and Code 123456 gives '3456'.
            if (underDigits <= 0)
            {
                fillZeroPosition = "RIGHT(@Zero + RTRIM(Code), @CodeLength)";
            }
            else
            {
                // With fractional digits, the trimmed code is first right-padded with zeros and
                // cut to underDigits characters, then left-padded and cut to codeLength. For
                // codeLength 4, underDigits 3 and Code 12: LEFT('120000', 3) = '120', then
                // RIGHT('0000120', 4) = '0120'.
                fillZeroPosition = "RIGHT(@Zero + LEFT(RTRIM(Code) + @RightZero, @UnderDigits), @CodeLength)";
                // @UnderDigits is added only in this branch because only this expression refers to
                // it.
                whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@UnderDigits", DbType.Int32, underDigits));
            }

            queryString.AppendFormat("UPDATE {0} SET ", "Kmk");
            queryString.Append("Code = ");
            queryString.Append(fillZeroPosition);
            queryString.Append(", ");
            // ExtendedCode gets the same expression only where it equals Code. SQL evaluates every
            // SET expression on the row's values from before the update, so the comparison uses
            // the old Code.
            queryString.Append("ExtendedCode = (CASE WHEN Code = ExtendedCode THEN ");
            queryString.Append(fillZeroPosition);
            queryString.Append(" ELSE ExtendedCode END)");
            queryString.Append(", ");
            queryString.Append("UpdateTime = @UpdateTime");


            // 挿入する文字を選択する。"0"を挿入するならtrue。空白文字(ASCII=32)ならfalse
            if (fillZero)
            {
                // With fillZero, the pad is codeLength zeros (for codeLength 4, the string 0000),
                // which always gives RIGHT enough characters to return exactly codeLength of them.
                whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@Zero", DbType.String, 10, string.Format("{0:D" + codeLength.ToString() + "}", 0)));
            }
            else
            {
                // Without fillZero, the pad is empty, so RIGHT only cuts codes longer than
                // codeLength and leaves shorter ones at their own length; for example RIGHT('12',
                // 4) stays '12'.
                whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@Zero", DbType.String, 10, string.Empty));
            }

            // Rightで右側から所定の文字数を振り分けるために必要
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@RightZero", DbType.String, 10, string.Format("{0:D" + codeLength.ToString() + "}", 0)));
            // コード長をセットしておく
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@CodeLength", DbType.Int32, codeLength));

            // 更新日を設定する
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(System.DateTime.Now)));

            // 数値以外（小数点を含む）
            string notNumberCodePattern = "%[^0-9\n]%";
            // The pattern uses SQL Server LIKE syntax and matches any code containing a character
            // other than a digit or a newline. NOT LIKE therefore limits the update to codes made
            // only of digits, so a code such as 12.5 or A12 stays unchanged.
            queryString.Append(" WHERE ");
            queryString.Append("RTRIM(Code) NOT LIKE @NotNumberCodePattern");
            // 数値以外（小数点を含む）
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@NotNumberCodePattern", DbType.String, notNumberCodePattern.Length, notNumberCodePattern));

            // コマンドの実行
            var updatedCount = new Database().ExecuteCommand(queryString.ToString(), whereQuery.GetParameterArray());

            // 同期ログを出力
            if (updatedCount > 0)
            {
                LocalDatabase db = new LocalDatabase();
                // 対象指定が複雑で条件指定できないので、全件更新のみサポートする。
                db.WriteSyncLog("Kmk", SyncCommandType.Update, "Id > 0");
            }

            // Returns the number of Kmk rows rewritten. Rows whose code contains a non-digit are
            // neither changed nor counted.
            return updatedCount;
        }

        #endregion 更新メソッド

        #region 複数テーブルの情報を取得するメソッド

        /// <summary>
        /// 指定した主科目に分類している科目をすべて取得する
        /// </summary>
        /// <param name="kmkGroupList">分類科目のリスト</param>
        /// <param name="byCache">キャッシュを読むならtrue</param>
        /// <returns>主科目ID、配下科目のリストのマップ</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual Dictionary<int, List<int>> ExpandKmkGroup(List<BEKmk> kmkGroupList, bool byCache)
        {
            // Null or empty input gives an empty map without any query.
            if (kmkGroupList == null || kmkGroupList.Count == 0)
            {
                return new Dictionary<int, List<int>>();
            }

            KmkGateway gateway = new KmkGateway();
            if (byCache)
            {
                // キャッシュを読込む
                gateway.DatabaseReader = new LocalDatabase();
            }

            // Every requested group starts with an empty list, so a group without children is
            // still a key. ToDictionary throws ArgumentException when two entries share an Id.
            var result = kmkGroupList.ToDictionary(target => target.Id, target => new List<int>());


            // The Id list runs in the sets returned by DATool.SplitParameters, with one query per
            // set, and all results merge into the same map.
            foreach (var parameterSet in DATool.SplitParameters(kmkGroupList.Select(target => target.Id)))
            {
                StringBuilder query = new StringBuilder();
                WhereQueryBuilder whereId = new WhereQueryBuilder(query);

                // 単純 クエリ作成
                query.Append("SELECT KmkGroup.Id, (CASE WHEN ChildKmk2.Id IS NULL THEN ChildKmk1.Id ELSE ChildKmk2.Id END) AS ChildId ");
                query.AppendFormat("FROM {0} AS KmkGroup ", "Kmk");
                // The inner join drops groups with no direct children; such groups keep the empty
                // list from the initial map.
                query.AppendFormat("INNER JOIN {0} AS ChildKmk1 ON ChildKmk1.KmkGroupId = KmkGroup.Id ", "Kmk");
                query.AppendFormat("LEFT OUTER JOIN {0} AS ChildKmk2 ON ChildKmk2.KmkGroupId = ChildKmk1.Id ", "Kmk");
                whereId.Append(WhereQueryOperator.Any, "KmkGroup.Id", 0, parameterSet);

                using (IDataReader reader = gateway.ExecuteReader(query, whereId.Parameters))
                {
                    while (reader.Read())
                    {
                        var id = reader.GetInt32(0);
                        var childId = reader.GetInt32(1);

                        // result[id] always exists, because KmkGroup.Id is restricted to Ids that
                        // are keys of the map.
                        result[id].Add(childId);
                    }
                }
            }

            return result;
        }

        #endregion 複数テーブルの情報を取得するメソッド



        #region キャッシュ


        /// <summary>
        /// キャッシュの反映を行う
        /// </summary>
        /// <returns>反映された件数（テーブル数+ログ件数）</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Create)]
        [TransactionSupport(TransactionMode.NotSupported)]
        public virtual int SyncCacheKmkTables()
        {
            // Synchronizes Kmk together with HojoUnion, Hojo, KmkMemo, KmkWindLock and
            // KmkReference as one GeneralMaster set. It is the only method here marked
            // TransactionMode.NotSupported.
            return new LocalDatabase().Synchronize(DataSyncType.GeneralMaster, "Kmk",
                "HojoUnion", "Hojo", "KmkMemo", "KmkWindLock", "KmkReference");
        }

        /// <summary>
        /// 主科目テーブルにDELETE-INSERTで行う更新処理を行ったことを主従同期用のログテーブルに登録
        /// </summary>
        /// <remarks>
        /// UPDATE-SELECTを使って更新した場合は、updatedCountが0が返却されます。
        /// その場合は行数に0ではない件数値を返す必要があります。
        /// この場合は、絞込で更新した場合は、DAKmk.Updateの返却値を使って、
        /// 全件更新の場合は、SELECTの実行結果を使います。
        /// </remarks>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        virtual public void WriteSynclog_AllRecordUpdate()
        {
            LocalDatabase db = new LocalDatabase();

            // Logs an update over every row of Kmk, KmkReference, KmkMemo and KmkWindLock with the
            // criterion Id > 0. Hojo and HojoUnion, which SyncCacheKmkTables also synchronizes,
            // are not included.
            db.WriteSyncLog("Kmk", SyncCommandType.Update, "Id > 0");
            db.WriteSyncLog("KmkReference", SyncCommandType.Update, "Id > 0");
            db.WriteSyncLog("KmkMemo", SyncCommandType.Update, "Id > 0");
            db.WriteSyncLog("KmkWindLock", SyncCommandType.Update, "Id > 0");
        }

        /// <summary>
        /// 主科目テーブルの8%用消費税区分IDを更新する
        /// </summary>
        /// <returns>影響を受けた行数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int Update8PercentTaxClass()
        {
            // The helper builds the statement for both the DrTaxClassId and CrTaxClassId columns
            // of Kmk.
            var query = UpdateTaxClassQueryCreator.CreateUpdate8PercentTaxClassQuery("Kmk",
                new string[] { "DrTaxClassId", "CrTaxClassId" }, true, string.Empty);
            // Runs directly through Database, and unlike the other update methods here no sync log
            // is written.
            return new Database().ExecuteCommand(query);
        }

        #endregion キャッシュ
    }
}
