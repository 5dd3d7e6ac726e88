/*
 * Reads and writes memo rows in the Common.Tables.KmkMemo table, keyed by Id and linked to parents
 * through the KmkId and HojoId columns. The public delete methods pass to two private helpers: one
 * runs a single parameterized DELETE for one parent id, the other runs chunked DELETEs for many
 * ids. BatchInsert and Insert take ids from DAIdGenerator and stamp UpdateTime before writing.
 * After a delete or batch insert that affects rows, condition strings describing those rows are
 * passed to LocalDatabase.WriteSyncLog. Select builds its query from gateway.SelectPhrase plus a
 * WHERE clause from AppendWherePhrase, and maps each row with CreateFromReader.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
  [ExceptionContext("科目メモ", "DAKMM", ServerLayerType.DataAccess)]
  [SessionContext(SessionMode.FullAuto)]
  [LoggingContext()]
  class DAKmkMemo : ContextBoundObject
  {
    /// <summary>
    /// Info and ErrCode hold the same values as the first two ExceptionContext arguments on this
    /// class.
    /// </summary>
    internal const string Info = "科目メモ";
    internal const string ErrCode = "DAKMM";

    /// <summary>
    /// 科目IDに紐づく科目メモを削除します。
    /// </summary>
    /// <param name="kmkId"></param>
    /// <returns></returns>
    [MethodExceptionAttribute(ExceptionVerbType.Execute)]
    [TransactionSupport(TransactionMode.Required)]
    public virtual int DeleteByKmkId(int kmkId)
    {
      return this.DeleteByParentId(kmkId, "KmkId");
    }

    /// <summary>
    /// 補助IDに紐づく科目メモを削除します。
    /// </summary>
    /// <param name="hojoId"></param>
    /// <returns></returns>
    [MethodExceptionAttribute(ExceptionVerbType.Execute)]
    [TransactionSupport(TransactionMode.Required)]
    public virtual int DeleteByHojoId(int hojoId)
    {
      return this.DeleteByParentId(hojoId, "HojoId");
    }

    /// <summary>
    /// 親IDに紐づく科目メモを削除します。
    /// </summary>
    /// <param name="parentId"></param>
    /// <param name="parentIdName"></param>
    /// <returns></returns>
    private int DeleteByParentId(int parentId, string parentIdName)
    {
      int delCount;

      // An id of 0 means there is no parent: nothing is deleted, no sync log is written, and 0 is
      // returned.
      if (parentId == 0) return 0;

      StringBuilder commandText = new StringBuilder();
      WhereQueryBuilder whereQuery = new WhereQueryBuilder(commandText);
      commandText.AppendFormat("DELETE FROM {0}", Common.Tables.KmkMemo);
      // parentIdName becomes the WHERE column, so the only names used are the literals "KmkId" and
      // "HojoId" passed by the two public wrappers; the id itself goes in as a parameter.
      whereQuery.Append(parentIdName, parentId);
      delCount = new Database().ExecuteCommand(commandText.ToString(), whereQuery.Parameters.ToArray());
      // The sync log is written only when rows were actually removed; its condition string, e.g.
      // "HojoId = 12", repeats the delete filter with the value inlined.
      if (delCount > 0)
      {
        new LocalDatabase().WriteSyncLog(Common.Tables.KmkMemo, SyncCommandType.Delete, string.Format("{0} = {1}", parentIdName, parentId));
      }
      return delCount;
    }

    /// <summary>
    /// 複数の科目IDに紐づく科目メモを削除します。
    /// </summary>
    /// <param name="kmkIds"></param>
    /// <returns></returns>
    [MethodExceptionAttribute(ExceptionVerbType.Execute)]
    [TransactionSupport(TransactionMode.Required)]
    public virtual int BatchDeleteByKmkId(IEnumerable<int> kmkIds)
    {
      return this.BatchDelete(kmkIds, "KmkId");
    }

    /// <summary>
    /// 複数の補助IDに紐づく科目メモを削除します。
    /// </summary>
    /// <param name="hojoIds"></param>
    /// <returns></returns>
    [MethodExceptionAttribute(ExceptionVerbType.Execute)]
    [TransactionSupport(TransactionMode.Required)]
    public virtual int BatchDeleteByHojoId(IEnumerable<int> hojoIds)
    {
      return this.BatchDelete(hojoIds, "HojoId");
    }

    /// <summary>
    /// 親IDに紐づく科目メモを削除します。
    /// 一括
    /// </summary>
    /// <param name="ids"></param>
    /// <param name="keyColumn"></param>
    /// <returns></returns>
    private int BatchDelete(IEnumerable<int> ids, string keyColumn)
    {
      int delCount = 0;

      // Null or empty input returns 0 before any gateway or command is created.
      if (ids == null || !ids.Any()) return delCount;

      KmkMemoGateway gateway = new TORMETO.Acc.DataAccess.KmkMemoGateway();
      StringBuilder commandText = new StringBuilder();
      // Ids are grouped by DATool.SplitParameters with a size of 2000, one DELETE is run per
      // group, and the per-group counts are summed.
      foreach (var splitParameters in DATool.SplitParameters(ids, 2000))
      {
        // The builder is reused across groups, so it must be cleared or the SQL would accumulate;
        // a new WhereQueryBuilder per group likewise starts its parameter list empty.
        commandText.Clear();
        WhereQueryBuilder whereQuery = new WhereQueryBuilder(commandText);
        commandText.AppendFormat("DELETE FROM {0}", gateway.TableName);
        whereQuery.AppendCollection(keyColumn, splitParameters);
        delCount += new Database().ExecuteCommand(commandText.ToString(), whereQuery.Parameters.ToArray());
      }
      if (delCount > 0)
      {
        // One condition is logged per requested id, including ids that matched no rows; e.g. ids
        // {3, 7} on KmkId give "KmkId = 3" and "KmkId = 7".
        IEnumerable<string> sql = ids.Select(id => string.Format("{0} = {1}", keyColumn, id));
        new LocalDatabase().WriteSyncLog(Common.Tables.KmkMemo, SyncCommandType.Delete, sql);
      }
      return delCount;
    }

    /// <summary>
    /// 指定された複数の科目メモを追加する。
    /// </summary>
    /// <param name="beKmkMemoList"></param>
    /// <returns></returns>
    [MethodExceptionAttribute(ExceptionVerbType.Execute)]
    [TransactionSupport(TransactionMode.Required)]
    public virtual List<BEKmkMemo> BatchInsert(List<BEKmkMemo> beKmkMemoList)
    {
      // Null or empty input yields a new empty list rather than null, and no ids are reserved.
      if (beKmkMemoList == null || beKmkMemoList.Count == 0)
      {
        return new List<BEKmkMemo>();
      }

      KmkMemoGateway gateway = new KmkMemoGateway();

      // One call reserves ids for the whole list; each memo takes newId and then increments it, so
      // with 3 memos and a returned 100 the ids are 100, 101 and 102.
      int newId = new DAIdGenerator().New(gateway.TableName, beKmkMemoList.Count);
      // Every row in the batch shares this one timestamp.
      DateTime regdate = System.DateTime.Now;

      TORMETO.BaseFramework.DB.Database db = new Database();
      TORMETO.BaseFramework.DB.InsertCommandBuilder insertBuilder;
      insertBuilder = new InsertCommandBuilder(gateway.TableName);
      insertBuilder.Append("Id", DbType.Int32);
      insertBuilder.Append("KmkId", DbType.Int32);
      insertBuilder.Append("HojoId", DbType.Int32);
      insertBuilder.Append("Summary", DbType.String, 740);
      insertBuilder.Append("UpdateTime", DbType.DateTime);
      // The column order appended here fixes the argument order of ExecutePreparedCommand below;
      // Summary is declared with size 740.
      db.CreatePreparedCommand(insertBuilder.ToString(), insertBuilder.GetParameterArray());

      int insertCount = 0;
      beKmkMemoList.ForEach(delegate(BEKmkMemo beKmkMemo)
      {
        // Id and UpdateTime are written back onto the caller's objects, which is why the same list
        // is returned.
        beKmkMemo.Id = newId++; ;
        beKmkMemo.UpdateTime = regdate;
        insertCount += db.ExecutePreparedCommand(
          beKmkMemo.Id,
          TableGateway.ToDBInt(beKmkMemo.KmkId),
          TableGateway.ToDBInt(beKmkMemo.HojoId),
          TableGateway.ToDBString(beKmkMemo.Summary),
          TableGateway.ToDBDateTime(beKmkMemo.UpdateTime)
        );
      });
      // The buffered call's count is added after the loop and the prepared command is then
      // released; the sync log decision uses the combined total.
      insertCount += db.ExecuteBufferingPreparedCommand();
      db.ClearPreparedCommand();

      if (insertCount > 0)
      {
        // One "Id = n" entry is logged per memo in the list.
        IEnumerable<string> sql = beKmkMemoList.Select(beKmkMemo => string.Format("Id = {0}", beKmkMemo.Id));
        new LocalDatabase().WriteSyncLog(Common.Tables.KmkMemo, SyncCommandType.Insert, sql);
      }
      return beKmkMemoList;

    }

    /// <summary>
    /// Reads columns by position, so the reader's columns must come in the order Id, KmkId, HojoId,
    /// Summary, UpdateTime; Id is read with GetInt32, while the others go through the TableGateway
    /// conversion helpers.
    /// </summary>
    protected static BEKmkMemo CreateFromReader(System.Data.IDataReader reader)
    {
      BEKmkMemo be = new BEKmkMemo();
      int i = 0;

         be.Id = reader.GetInt32(i++);
         be.KmkId = TableGateway.FromDBInt(reader, i++);
         be.HojoId = TableGateway.FromDBInt(reader, i++);
         be.Summary = TableGateway.FromDBString(reader, i++);
         be.UpdateTime = TableGateway.FromDBDateTime(reader, i++);
      return be;
    }

    protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEKmkMemoCondition beCondition)
    {
      if (beCondition == null)
        return;

      whereQuery.Append(beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);
      whereQuery.Append(beCondition.KmkIdOperator, "KmkId", beCondition.KmkId, beCondition.KmkIdCollection, 0);
      whereQuery.Append(beCondition.HojoIdOperator, "HojoId", beCondition.HojoId, beCondition.HojoIdCollection, 0);
    }

    // 指定された条件に合致するデータを取得する
    [MethodExceptionAttribute(ExceptionVerbType.Execute)]
    [TransactionSupport(TransactionMode.Required)]
    public virtual List<BEKmkMemo> Select(BEKmkMemoCondition beCondition, bool withUpdlock)
    {
      List<BEKmkMemo> beList = new List<BEKmkMemo>();

      KmkMemoGateway gateway = new KmkMemoGateway();
      StringBuilder commandText = new StringBuilder();
      WhereQueryBuilder whereQuery = new WhereQueryBuilder(commandText);

      // ByCache makes the gateway read from LocalDatabase instead of its own reader.
      if (beCondition != null && beCondition.ByCache)
        gateway.DatabaseReader = new LocalDatabase();

      commandText.Append(gateway.SelectPhrase);
      // The SQL Server hint goes right after the select phrase, before WHERE, and the PostgreSQL
      // hint after the WHERE clause, matching where each dialect expects its update-lock clause.
      if (withUpdlock)
        commandText.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
      // With no condition, no filter is added and every row is returned.
      if (beCondition != null)
        AppendWherePhrase(whereQuery, beCondition);
      if (withUpdlock)
        commandText.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
      using (IDataReader reader = gateway.ExecuteReader(commandText, whereQuery.Parameters))
      {
        while (reader.Read())
          beList.Add(CreateFromReader(reader));
      }
      return beList;
    }
    // 指定された条件に合致するデータを取得する
    [MethodExceptionAttribute(ExceptionVerbType.Execute)]
    [TransactionSupport(TransactionMode.Required)]
    public virtual List<BEKmkMemo> Select(BEKmkMemoCondition beCondition)
    {
      return this.Select(beCondition, false);
    }

    // 新規追加を行う
    [MethodExceptionAttribute(ExceptionVerbType.Execute)]
    [TransactionSupport(TransactionMode.Required)]
    public virtual BEKmkMemo Insert(BEKmkMemo beInsert)
    {
      KmkMemoGateway gateway = new KmkMemoGateway();
      // DataSyncType.All is set on the gateway before the insert; unlike BatchInsert, this method
      // makes no WriteSyncLog call of its own.
      gateway.SyncType = DataSyncType.All;

      // A single id is reserved, and the passed object is returned with Id and UpdateTime filled
      // in.
      beInsert.Id = new DAIdGenerator().New(Common.Tables.KmkMemo);
      beInsert.UpdateTime = DateTime.Now;
      gateway.Insert(beInsert.Id, TableGateway.ToDBInt(beInsert.KmkId), TableGateway.ToDBInt(beInsert.HojoId), TableGateway.ToDBString(beInsert.Summary), TableGateway.ToDBDateTime(beInsert.UpdateTime));
      return beInsert;
    }
  }
}
