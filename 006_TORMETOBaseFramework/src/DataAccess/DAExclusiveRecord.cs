/*
 * Stores and reads exclusive-control records in Common_Unit_ExclusiveRecord, turning each record's
 * MultipleKey into three integer target ids plus a flag word on write, and back into a key on
 * read. SplitKey and JoinKey do that packing. Both rely on s_KeyOrder listing the flags in the
 * same order in which KeyValues lists the key's nine values. Select, SelectForBatch and
 * SelectByNames build a WHERE clause with WhereQueryBuilder, adding one OR-joined condition per
 * key through AppendKeyPhrase, and hand the query to SelectCore, which maps rows by column
 * position. Insert allocates the Id per table, and the batch methods repeat the single-row calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework.BusinessComponent;
using TORMETO.BaseFramework.DB;

namespace TORMETO.BaseFramework.DataAccess
{
    /// <summary>
    /// 排他制御レコード（Common_Unit_ExclusiveRecord）のデータアクセスです。
    /// ロック対象のキー（<see cref="MultipleKey"/>）は、指定されたキーを整数・短整数・文字列の順に
    /// TargetId1～3 に入れ、どのキーを入れたかを TargetIdCombination（<see cref="TargetIdCombinations"/>）に記録します。
    /// 文字列のキーは数字ならその値、そうでなければ CRC32 を入れます。
    /// </summary>
    [ExceptionContext(DAExclusiveRecord.Subject, "DAEXR000900", ServerLayerType.DataAccess)]
    [LoggingContext]
    [SessionContext(SessionMode.FullAuto)]
    internal class DAExclusiveRecord : ContextBoundObject
    {
        internal const string Subject = "排他制御レコード";
        /// <summary>
        /// Used both as the DELETE target in the filter-based Delete and as the name under which
        /// DAIdGenerator allocates a new Id in Insert.
        /// </summary>
        internal const string TableName = "Common_Unit_ExclusiveRecord";

        /// <summary>
        /// Holds the flag for each of the nine key values, index for index with the array KeyValues
        /// returns. SplitKey and JoinKey use the same index to pair a value with its flag, so
        /// reordering either array alone scrambles stored keys.
        /// </summary>
        private static readonly TargetIdCombinations[] s_KeyOrder =
        {
            TargetIdCombinations.Int1, TargetIdCombinations.Int2, TargetIdCombinations.Int3,
            TargetIdCombinations.Short1, TargetIdCombinations.Short2, TargetIdCombinations.Short3,
            TargetIdCombinations.String1, TargetIdCombinations.String2, TargetIdCombinations.String3,
        };

        private static object[] KeyValues(MultipleKey key)
        {
            // A null key is replaced by MultipleKey.Empty so the property reads below do not
            // throw.
            key = key ?? MultipleKey.Empty;
            return new object[] { key.IntKey1, key.IntKey2, key.IntKey3, key.ShortKey1, key.ShortKey2, key.ShortKey3, key.StringKey1, key.StringKey2, key.StringKey3 };
        }

        private static int ToTargetId(object value)
        {
            string text = value as string;
            if (text == null)
            {
                // Integer and short keys arrive boxed and are converted straight to int; a short
                // widens without loss.
                return Convert.ToInt32(value);
            }
            int number;
            // int.TryParse uses the default integer style, so text such as "-7" also counts as a
            // number, and "0042" and "42" map to the same id.
            return int.TryParse(text, out number) ? number : Tool.ComputeCrc32Checksum(text);
        }

        /// <summary>キーを TargetId1～3 と組み合わせのフラグに分けます。</summary>
        internal static void SplitKey(MultipleKey key, out int[] targetIds, out TargetIdCombinations combination)
        {
            // Unused slots stay 0 and the flag word stays None, so a null or empty key gives {0,
            // 0, 0} with None.
            targetIds = new int[3];
            combination = TargetIdCombinations.None;
            object[] values = KeyValues(key);
            int slot = 0;
            // Slots are filled in s_KeyOrder order, skipping nulls. For example, IntKey1 = 5 and
            // StringKey2 = "42" give targetIds {5, 42, 0} with Int1 | String2.
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i] == null)
                {
                    continue;
                }
                // A fourth non-null value throws before it is written, since only three TargetId
                // columns exist.
                if (slot == targetIds.Length)
                {
                    throw new TormetoDAException("排他制御レコードのロック対象キーは 3 つまでです。");
                }
                targetIds[slot++] = ToTargetId(values[i]);
                combination |= s_KeyOrder[i];
            }
        }

        /// <summary>TargetId1～3 と組み合わせのフラグからキーを作ります。</summary>
        internal static MultipleKey JoinKey(int[] targetIds, TargetIdCombinations combination)
        {
            // None means no slot was used, so the ids are ignored and the empty key is returned.
            if (combination == TargetIdCombinations.None)
            {
                return MultipleKey.Empty;
            }
            var values = new object[9];
            int slot = 0;
            // Walks the flags in the same order SplitKey used, handing the next stored id to each
            // set flag. The slot bound stops after three ids even if the flag word has more bits
            // set.
            for (int i = 0; i < s_KeyOrder.Length && slot < targetIds.Length; i++)
            {
                if ((combination & s_KeyOrder[i]) != 0)
                {
                    values[i] = targetIds[slot++];
                }
            }
            // Values are boxed ints, so short keys are narrowed back, and string keys come back as
            // the decimal text of the stored id. A string key stored as its CRC32 returns that
            // checksum as text, not the original string, and "0042" returns "42". Tracing {5, 42,
            // 0} with Int1 | String2 gives IntKey1 = 5 and StringKey2 = "42".
            return new MultipleKey((int?)values[0], (int?)values[1], (int?)values[2],
                values[3] == null ? (short?)null : (short)(int)values[3],
                values[4] == null ? (short?)null : (short)(int)values[4],
                values[5] == null ? (short?)null : (short)(int)values[5],
                values[6] == null ? null : values[6].ToString(),
                values[7] == null ? null : values[7].ToString(),
                values[8] == null ? null : values[8].ToString());
        }

        /// <summary>
        /// Adds one parenthesised condition per key, joined by OR, that matches all four packed
        /// columns exactly. A key therefore matches only rows stored with the same combination,
        /// including the zeros in unused slots.
        /// </summary>
        private static void AppendKeyPhrase(WhereQueryBuilder whereBuilder, IEnumerable<MultipleKey> keys)
        {
            var phrase = new StringBuilder();
            int index = 0;
            foreach (MultipleKey key in keys)
            {
                int[] targetIds;
                TargetIdCombinations combination;
                SplitKey(key, out targetIds, out combination);
                if (phrase.Length != 0)
                {
                    phrase.Append(" OR ");
                }
                // Parameter names are numbered from @Key0 on each call; for example, the second
                // key uses @Key1_1 to @Key1_3 and @Key1_C.
                string prefix = "@Key" + index++;
                phrase.AppendFormat("(TargetId1 = {0}_1 AND TargetId2 = {0}_2 AND TargetId3 = {0}_3 AND TargetIdCombination = {0}_C)", prefix);
                whereBuilder.Parameters.Add(DatabaseFactory.CreateParameter(prefix + "_1", DbType.Int32, targetIds[0]));
                whereBuilder.Parameters.Add(DatabaseFactory.CreateParameter(prefix + "_2", DbType.Int32, targetIds[1]));
                whereBuilder.Parameters.Add(DatabaseFactory.CreateParameter(prefix + "_3", DbType.Int32, targetIds[2]));
                whereBuilder.Parameters.Add(DatabaseFactory.CreateParameter(prefix + "_C", DbType.Int32, (int)combination));
            }
            // An empty key sequence adds neither text nor parameters.
            if (phrase.Length != 0)
            {
                whereBuilder.AppendSubQuery(phrase.ToString());
            }
        }

        /// <summary>
        /// Reads every row of the query into a new collection and disposes the reader when done.
        /// Columns are read by position, so the order here must match the column order of
        /// gateway.SelectPhrase.
        /// </summary>
        private static BEExclusiveRecordCollection SelectCore(Common_Unit_ExclusiveRecordGateway gateway, StringBuilder query, List<IDbDataParameter> parameters)
        {
            var records = new BEExclusiveRecordCollection();
            using (IDataReader reader = gateway.ExecuteReader(query, parameters))
            {
                while (reader.Read())
                {
                    int i = 0;
                    var record = new BEExclusiveRecord();
                    record.Id = reader.GetInt32(i++);
                    record.AppId = TableGateway.FromDBString(reader, i++);
                    // The UnitId column is not read but is still counted, so later positions stay
                    // aligned.
                    i++; // UnitId
                    record.Name = TableGateway.FromDBString(reader, i++);
                    int[] targetIds = { reader.GetInt32(i++), reader.GetInt32(i++), reader.GetInt32(i++) };
                    // The three ids and the flag column are turned back into a MultipleKey by
                    // JoinKey.
                    record.TargetMultipleKey = JoinKey(targetIds, (TargetIdCombinations)reader.GetInt32(i++));
                    record.ProgramId = TableGateway.FromDBString(reader, i++);
                    record.UserId = TableGateway.FromDBString(reader, i++);
                    record.ComputerName = TableGateway.FromDBString(reader, i++);
                    record.UpdateTime = TableGateway.FromDBDateTime(reader, i++);
                    record.ProgramName = TableGateway.FromDBString(reader, i++);
                    record.ProgramDetails = TableGateway.FromDBString(reader, i++);
                    records.Add(record);
                }
            }
            return records;
        }

        /// <summary>単位 <paramref name="unitId"/> の排他制御レコードを条件で検索します。</summary>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BEExclusiveRecordCollection Select(string unitId, BEExclusiveRecordCondition condition)
        {
            var gateway = new Common_Unit_ExclusiveRecordGateway();
            var query = new StringBuilder(gateway.SelectPhrase);
            var whereBuilder = new WhereQueryBuilder(query);
            // Rows are always limited to the given unit, and a null condition leaves UnitId as the
            // only filter.
            whereBuilder.AppendString("UnitId", unitId, 10);
            if (condition != null)
            {
                whereBuilder.AppendString("Name", condition.Name, 64);
                whereBuilder.AppendString("UserId", condition.UserId, 90);
                if (condition.TargetMultipleKey != null)
                {
                    // The single key and the key list each add their own OR group through separate
                    // calls.
                    AppendKeyPhrase(whereBuilder, new[] { condition.TargetMultipleKey });
                }
                if (condition.TargetMultipleKeyList != null && condition.TargetMultipleKeyList.Count != 0)
                {
                    AppendKeyPhrase(whereBuilder, condition.TargetMultipleKeyList);
                }
            }
            query.Append(" ORDER BY Id");
            return SelectCore(gateway, query, whereBuilder.Parameters);
        }

        /// <summary>一括ロックの前に、対象の排他制御レコードを行ロックを取って検索します。</summary>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BEExclusiveRecordCollection SelectForBatch(string unitId, BEExclusiveRecordCondition condition)
        {
            var gateway = new Common_Unit_ExclusiveRecordGateway();
            var query = new StringBuilder(gateway.SelectPhrase);
            var whereBuilder = new WhereQueryBuilder(query);
            whereBuilder.AppendString("UnitId", unitId, 10);
            // Unlike Select, this method dereferences the condition without a null check, so it
            // must not be null. Only the key list, not the single TargetMultipleKey, narrows the
            // rows.
            whereBuilder.AppendString("Name", condition.Name, 64);
            if (condition.TargetMultipleKeyList != null && condition.TargetMultipleKeyList.Count != 0)
            {
                AppendKeyPhrase(whereBuilder, condition.TargetMultipleKeyList);
            }
            // The trailing space separates ORDER BY Id from the lock clause appended next.
            query.Append(" ORDER BY Id ");
            query.Append(DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            return SelectCore(gateway, query, whereBuilder.Parameters);
        }

        /// <summary>ロック対象の種類 <paramref name="names"/> のいずれかの排他制御レコードを検索します。</summary>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BEExclusiveRecordCollection SelectByNames(string unitId, IEnumerable<string> names)
        {
            var gateway = new Common_Unit_ExclusiveRecordGateway();
            var query = new StringBuilder(gateway.SelectPhrase);
            var whereBuilder = new WhereQueryBuilder(query);
            whereBuilder.AppendString("UnitId", unitId, 10);
            // names is enumerated once by ToList, so a null sequence throws ArgumentNullException
            // before any query runs.
            whereBuilder.AppendStringCollection("Name", names.ToList(), 64);
            query.Append(" ORDER BY Id");
            return SelectCore(gateway, query, whereBuilder.Parameters);
        }

        /// <summary>排他制御レコードを登録し、採番した Id と更新日時を入れたレコードを返します。</summary>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BEExclusiveRecord Insert(string appId, string unitId, BEExclusiveRecord record)
        {
            int[] targetIds;
            TargetIdCombinations combination;
            // The key is split before an Id is allocated, so a key with more than three values
            // throws without using up an Id.
            SplitKey(record.TargetMultipleKey, out targetIds, out combination);
            record.Id = new DAIdGenerator(unitId).New(TableName);
            // The caller's record is filled in place with Id, AppId and the local current time,
            // and the same instance is returned.
            record.AppId = appId;
            record.UpdateTime = DateTime.Now;
            // The cast to object lets ?? pass DBNull.Value when ProgramDetails is null; the other
            // values are passed as they are.
            new Common_Unit_ExclusiveRecordGateway().Insert(record.Id, appId, unitId, record.Name,
                targetIds[0], targetIds[1], targetIds[2], (int)combination,
                record.ProgramId, record.UserId, record.ComputerName, record.UpdateTime, record.ProgramName,
                (object)record.ProgramDetails ?? DBNull.Value);
            return record;
        }

        /// <summary>排他制御レコードをまとめて登録します。</summary>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEExclusiveRecord> BatchInsert(string appId, string unitId, List<BEExclusiveRecord> records)
        {
            // Calls Insert once per record in list order and stops at the first exception. On
            // success, the returned list is the same list with each record filled in by Insert.
            foreach (BEExclusiveRecord record in records)
            {
                Insert(appId, unitId, record);
            }
            return records;
        }

        /// <summary>排他制御レコードを削除し、削除した件数を返します。</summary>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int Delete(int id, string unitId)
        {
            // Returns the row count the gateway reports for deleting this Id within the unit.
            return new Common_Unit_ExclusiveRecordGateway().Delete(id, unitId);
        }

        /// <summary>排他制御レコードをまとめて削除し、削除した件数を返します。</summary>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int BatchDelete(List<int> ids, string unitId)
        {
            // Sums the per-Id counts, so an Id with no row adds 0 and an empty list returns 0.
            int count = 0;
            foreach (int id in ids)
            {
                count += Delete(id, unitId);
            }
            return count;
        }

        /// <summary>アプリケーション・単位の、利用者 <paramref name="userId"/> とプログラム <paramref name="programId"/> の排他制御レコードを削除します。null の項目は絞り込みません。</summary>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int Delete(string appId, string unitId, string userId, string programId)
        {
            // Each supplied column narrows the DELETE through the same WhereQueryBuilder the
            // selects use. The statement runs through a new Database rather than the table
            // gateway.
            var query = new StringBuilder("DELETE FROM " + TableName);
            var whereBuilder = new WhereQueryBuilder(query);
            whereBuilder.AppendString("AppId", appId, 10);
            whereBuilder.AppendString("UnitId", unitId, 10);
            whereBuilder.AppendString("UserId", userId, 90);
            whereBuilder.AppendString("ProgramId", programId, 10);
            return new Database().ExecuteCommand(query.ToString(), whereBuilder.GetParameterArray());
        }

        /// <summary>アプリケーションの排他制御レコードの拡張（プラグイン "BCAppExclusiveRecord"）。なければ null。</summary>
        public IBCAppExclusiveRecordPlugin CreateBCAppExclusiveRecord()
        {
            BEBCPlugin bePlugin = BCPluginDictionary.FindBCPlugin("BCAppExclusiveRecord");
            // Returns null when no plugin is registered under this name, and also, because of the
            // as cast, when the created object does not implement the interface.
            return bePlugin == null ? null : Tool.CreateObject(bePlugin.AssemblyName, bePlugin.TypeName) as IBCAppExclusiveRecordPlugin;
        }

        /// <summary>アプリケーションのロック許可の拡張（プラグイン "BCAppExclusiveRecordPermit"）。なければ null。</summary>
        public static IBCAppExclusiveRecordPermitPlugin CreateBCAppExclusiveRecordPermit()
        {
            BEBCPlugin bePlugin = BCPluginDictionary.FindBCPlugin("BCAppExclusiveRecordPermit");
            // Uses the same lookup as CreateBCAppExclusiveRecord but is static, so callers need no
            // instance.
            return bePlugin == null ? null : Tool.CreateObject(bePlugin.AssemblyName, bePlugin.TypeName) as IBCAppExclusiveRecordPermitPlugin;
        }
    }
}
