/*
 * Reads and writes analysis patterns: header rows in the AnalysisPattern table and their detail
 * rows in AnalysisPatternEntry, linked by PatternId. Select loads the headers first, then fetches
 * their entries in batches of up to 2000 header ids and attaches each entry to the header with the
 * same Id. Insert and Update write the header and then replace its entries with clones stamped
 * with the header Id. Both Delete overloads remove entries before the header. DeleteEntry and
 * UpdateAnalysisPattern remove or clear references to Mgr, MgrGroup, Bu and BuGroup ids in chunks;
 * DeleteEntry refreshes the affected patterns' UpdateTime before deleting entry rows.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.Acc.BusinessEntity;
using System.Data;
using System.Linq;

namespace TORMETO.Acc.DataAccess
{
  /// <summary>
  /// 内訳パターンのデータアクセスレイヤです。
  /// </summary>
  [ExceptionContext(DAAnalysisPattern.Info, DAAnalysisPattern.ErrCode, ServerLayerType.DataAccess)]
  [LoggingContext()]
  [SessionContext(SessionMode.FullAuto)]
  internal class DAAnalysisPattern : ContextBoundObject
  {
    #region 定数・変数・クラス

    /// <summary>
    /// Display name passed to the ExceptionContext attribute on this class, together with ErrCode
    /// below.
    /// </summary>
    internal const string Info = "内訳パターン";
    internal const string ErrCode = "DAANP";

    #region 一括登録用

    /// <summary>
    /// BatchCommandData型の行単位配列を作成する
    /// </summary>
    private List<BatchCommandData<BEAnalysisPattern>> CreateEntityDataList()
    {
      // Column map for the header batch insert in BatchInsert. Each item gives a column name,
      // DbType, size (null for non-strings) and a getter. Booleans are written as 1/0 and enums as
      // short. String sizes 10 and 40 match the lengths AppendWherePhrase uses for ProgramId and
      // Name. The order follows the 30 ordinals that CreateFromReader reads.
      return new List<BatchCommandData<BEAnalysisPattern>>(new BatchCommandData<BEAnalysisPattern>[]
      {
        new BatchCommandData<BEAnalysisPattern>("Id",                            DbType.Int32,    null, entity => entity.Id),
        new BatchCommandData<BEAnalysisPattern>("ProgramId",                     DbType.String,   10,   entity => entity.ProgramId),
        new BatchCommandData<BEAnalysisPattern>("Name",                          DbType.String,   40,   entity => entity.Name),
        new BatchCommandData<BEAnalysisPattern>("ColumnCount",                   DbType.Int32,    null, entity => entity.ColumnCount),
        new BatchCommandData<BEAnalysisPattern>("Institutiom",                   DbType.Int16,    null, entity => (short)entity.Institution),
        new BatchCommandData<BEAnalysisPattern>("AddReportTitle",                DbType.Int16,    null, entity => (entity.AddReportTitle ? 1 : 0)),
        new BatchCommandData<BEAnalysisPattern>("AdditionalReportTitle",         DbType.String,   14,   entity => TableGateway.ToDBString(entity.AdditionalReportTitle)),
        new BatchCommandData<BEAnalysisPattern>("OutputRank",                    DbType.Int16,    null, entity => (short)entity.OutputRank),
        new BatchCommandData<BEAnalysisPattern>("OutputTotal",                   DbType.Int16,    null, entity => (entity.OutputTotal ? 1 : 0)),
        new BatchCommandData<BEAnalysisPattern>("TotalName",                     DbType.String,   14,   entity => TableGateway.ToDBString(entity.TotalName)),
        new BatchCommandData<BEAnalysisPattern>("OutputSubTotal1",               DbType.Int16,    null, entity => (entity.OutputSubTotal1 ? 1 : 0)),
        new BatchCommandData<BEAnalysisPattern>("SubTotal1Name",                 DbType.String,   14,   entity => TableGateway.ToDBString(entity.SubTotal1Name)),
        new BatchCommandData<BEAnalysisPattern>("OutputSubTotal2",               DbType.Int16,    null, entity => (entity.OutputSubTotal2 ? 1 : 0)),
        new BatchCommandData<BEAnalysisPattern>("SubTotal2Name",                 DbType.String,   14,   entity => TableGateway.ToDBString(entity.SubTotal2Name)),
        new BatchCommandData<BEAnalysisPattern>("TotalPosition",                 DbType.Int16,    null, entity => (short)entity.TotalPosition),
        new BatchCommandData<BEAnalysisPattern>("DisplayMgrGroup",               DbType.Int16,    null, entity => (entity.DisplayMgrGroup ? 1 : 0)),
        new BatchCommandData<BEAnalysisPattern>("OutputInTranElimination",       DbType.Int16,    null, entity => (entity.OutputInTranElimination ? 1 : 0)),
        new BatchCommandData<BEAnalysisPattern>("InTranType",                    DbType.Int16,    null, entity => (short)entity.InTranType),
        new BatchCommandData<BEAnalysisPattern>("OutputType",                    DbType.Int16,    null, entity => (short)entity.OutputType),
        new BatchCommandData<BEAnalysisPattern>("MgrGroupId",                    DbType.Int32,    null, entity => TableGateway.ToDBInt(entity.MgrGroupId)),
        new BatchCommandData<BEAnalysisPattern>("MgrId",                         DbType.Int32,    null, entity => TableGateway.ToDBInt(entity.MgrId)),
        new BatchCommandData<BEAnalysisPattern>("BuGroupId",                     DbType.Int32,    null, entity => TableGateway.ToDBInt(entity.BuGroupId)),
        new BatchCommandData<BEAnalysisPattern>("ExpandBS",                      DbType.Int16,    null, entity => (entity.ExpandBS ? 1 : 0)),
        new BatchCommandData<BEAnalysisPattern>("ExpandBuGroup",                 DbType.Int16,    null, entity => (entity.ExpandBuGroup ? 1 : 0)),
        new BatchCommandData<BEAnalysisPattern>("OutputExpandedSubtotal",        DbType.Int16 ,   null, entity => (entity.OutputExpandedSubtotal ? 1 : 0)),
        new BatchCommandData<BEAnalysisPattern>("AddMultipleFunctionReportTitle",DbType.Int16 ,   null, entity => (entity.AddMultipleFunctionsReportTitle ? 1 : 0)),
        new BatchCommandData<BEAnalysisPattern>("OutputHeaderTitle",             DbType.Int16 ,   null, entity => (entity.OutputHeaderTitle ? 1 : 0)),
        new BatchCommandData<BEAnalysisPattern>("OutputStandardValue",           DbType.Int16 ,   null, entity => (entity.OutputStandardValue ? 1 : 0)),
        new BatchCommandData<BEAnalysisPattern>("OutputStandardRate",            DbType.Int16 ,   null, entity => (entity.OutputStandardRate ? 1 : 0)),
        new BatchCommandData<BEAnalysisPattern>("UpdateTime",                    DbType.DateTime, null, entity => TableGateway.ToDBDateTime(entity.UpdateTime)),
      });
    }

    /// <summary>
    /// Builds one entry from the current reader row by ordinal position, so the query must return
    /// the ten entry columns in exactly this order. Used by SelectEntry and the three
    /// SelectEntryBy... methods.
    /// </summary>
    private BEAnalysisPatternEntry CreateFromReader_Entry(IDataReader reader)
    {
      BEAnalysisPatternEntry entry = new BEAnalysisPatternEntry();

      int i = 0;
      entry.PatternId = reader.GetInt32(i++);
      entry.OutputNumber = reader.GetInt32(i++);
      // The smallint Type column is widened to int before the enum cast. This mirrors the (short)
      // cast on the write side.
      entry.Type = (TotalType)(int)reader.GetInt16(i++);
      // The six id columns here are read through TableGateway.FromDBInt, matching the
      // TableGateway.ToDBInt calls used when they are written.
      entry.UpperMgrId = TableGateway.FromDBInt(reader, i++);
      entry.UpperMgrGroupId = TableGateway.FromDBInt(reader, i++);
      entry.MgrId = TableGateway.FromDBInt(reader, i++);
      entry.MgrGroupId = TableGateway.FromDBInt(reader, i++);
      entry.BuId = TableGateway.FromDBInt(reader, i++);
      entry.BuGroupId = TableGateway.FromDBInt(reader, i++);
      // Any non-zero smallint reads as true. The write side only stores 1 or 0.
      entry.ExpandLowRank = (reader.GetInt16(i++) != 0);
      return entry;
    }

    /// <summary>
    /// BatchCommandData型の行単位配列を作成する
    /// </summary>
    private List<BatchCommandData<BEAnalysisPatternEntry>> CreateEntityDataList_Entry()
    {
      // Column map for AnalysisPatternEntry rows, used by BatchInsertEntry. The order matches
      // CreateFromReader_Entry's ordinals 0 to 9.
      return new List<BatchCommandData<BEAnalysisPatternEntry>>(new BatchCommandData<BEAnalysisPatternEntry>[]
      {
        new BatchCommandData<BEAnalysisPatternEntry>("PatternId",                DbType.Int32,    null, entry => entry.PatternId),
        new BatchCommandData<BEAnalysisPatternEntry>("OutputNumber",             DbType.Int32,    null, entry => entry.OutputNumber),
        new BatchCommandData<BEAnalysisPatternEntry>("Type",                     DbType.Int16,    null, entry => (short)entry.Type),
        new BatchCommandData<BEAnalysisPatternEntry>("UpperMgrId",               DbType.Int32,    null, entry => TableGateway.ToDBInt(entry.UpperMgrId)),
        new BatchCommandData<BEAnalysisPatternEntry>("UpperMgrGroupId",          DbType.Int32,    null, entry => TableGateway.ToDBInt(entry.UpperMgrGroupId)),
        new BatchCommandData<BEAnalysisPatternEntry>("MgrId",                    DbType.Int32,    null, entry => TableGateway.ToDBInt(entry.MgrId)),
        new BatchCommandData<BEAnalysisPatternEntry>("MgrGroupId",               DbType.Int32,    null, entry => TableGateway.ToDBInt(entry.MgrGroupId)),
        new BatchCommandData<BEAnalysisPatternEntry>("BuId",                     DbType.Int32,    null, entry => TableGateway.ToDBInt(entry.BuId)),
        new BatchCommandData<BEAnalysisPatternEntry>("BuGroupId",                DbType.Int32,    null, entry => TableGateway.ToDBInt(entry.BuGroupId)),
        new BatchCommandData<BEAnalysisPatternEntry>("ExpandLowRank",            DbType.Int16,    null, entry => entry.ExpandLowRank ? (short)1 : (short)0)
      });
    }
    #endregion

    #endregion

    #region メソッド

    #region 共通

    /// <summary>
    /// データリーダーからBEAnalysisPatternクラスを作成します。
    /// </summary>
    /// <param name="reader">データリーダー</param>
    /// <returns>BEAnalysisPattern</returns>
    protected static BEAnalysisPattern CreateFromReader(IDataReader reader)
    {
      // Maps one header row by ordinal: 0 is Id, 19 to 21 are MgrGroupId, MgrId and BuGroupId, and
      // 29 is UpdateTime. The query's column order must match this sequence and
      // CreateEntityDataList.
      BEAnalysisPattern entity = new BEAnalysisPattern();

      int i = 0;
      entity.Id = reader.GetInt32(i++);
      entity.ProgramId = TableGateway.FromDBString(reader, i++);
      entity.Name = TableGateway.FromDBString(reader, i++);
      entity.ColumnCount = reader.GetInt32(i++);
      // Enum columns are stored as smallint, so each is read with GetInt16 and widened to int
      // before the cast.
      entity.Institution = (InstitutionType)(int)reader.GetInt16(i++);
      entity.AddReportTitle = (reader.GetInt16(i++) != 0);
      entity.AdditionalReportTitle = TableGateway.FromDBString(reader, i++);
      entity.OutputRank = (AnalysisOutputRank)(int)reader.GetInt16(i++);
      entity.OutputTotal = (reader.GetInt16(i++) != 0);
      entity.TotalName = TableGateway.FromDBString(reader, i++);
      entity.OutputSubTotal1 = (reader.GetInt16(i++) != 0);
      entity.SubTotal1Name = TableGateway.FromDBString(reader, i++);
      entity.OutputSubTotal2 = (reader.GetInt16(i++) != 0);
      entity.SubTotal2Name = TableGateway.FromDBString(reader, i++);
      entity.TotalPosition = (TotalPosition)(int)reader.GetInt16(i++);
      entity.DisplayMgrGroup = (reader.GetInt16(i++) != 0);
      entity.OutputInTranElimination = (reader.GetInt16(i++) != 0);
      entity.InTranType = (InTranType)(int)reader.GetInt16(i++);
      entity.OutputType = (AnalysisMgrBuOutputType)(int)reader.GetInt16(i++);
      entity.MgrGroupId = TableGateway.FromDBInt(reader, i++);
      entity.MgrId = TableGateway.FromDBInt(reader, i++);
      entity.BuGroupId = TableGateway.FromDBInt(reader, i++);
      entity.ExpandBS = (reader.GetInt16(i++) != 0);
      entity.ExpandBuGroup = (reader.GetInt16(i++) != 0);
      entity.OutputExpandedSubtotal = (reader.GetInt16(i++) != 0);
      entity.AddMultipleFunctionsReportTitle = (reader.GetInt16(i++) != 0);
      entity.OutputHeaderTitle = (reader.GetInt16(i++) != 0);
      entity.OutputStandardValue = (reader.GetInt16(i++) != 0);
      entity.OutputStandardRate = (reader.GetInt16(i++) != 0);
      entity.UpdateTime = TableGateway.FromDBDateTime(reader, i++);
      return entity;
    }

    /// <summary>
    /// 検索条件をWHERE句に追加します。
    /// </summary>
    /// <param name="whereQuery">WHERE句ビルダー</param>
    /// <param name="beCondition">検索条件</param>
    protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEAnalysisPatternCondition beCondition)
    {
      // A null condition adds nothing, so the query matches every row.
      if (beCondition == null)
      {
        return;
      }

      // Each helper call adds a single value or a collection under the given operator. The lengths
      // 10 and 40 size the string parameters to the ProgramId and Name columns.
      WhereQueryBuilderHelper.Append<int>(whereQuery, beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);
      WhereQueryBuilderHelper.AppendString(whereQuery, beCondition.ProgramIdOperator, "ProgramId", beCondition.ProgramId, beCondition.ProgramIdCollection, 10);
      WhereQueryBuilderHelper.AppendString(whereQuery, beCondition.NameOperator, "Name", beCondition.Name, beCondition.NameCollection, 40);
    }
    #endregion

    #region Select

    /// <summary>
    /// 条件に該当するBEAnalysisPatternクラスのコレクション（複数レコード）を戻します。
    /// </summary>
    /// <param name="beCondition">検索条件</param>
    /// <returns>検索結果（コレクション）</returns>
    [MethodExceptionAttribute(ExceptionVerbType.Get)]
    [TransactionSupport(TransactionMode.Required)]
    public virtual List<BEAnalysisPattern> Select(BEAnalysisPatternCondition beCondition)
    {
      // Reads without an update lock.
      return this.Select(beCondition, false);
    }

    /// <summary>
    /// 条件に該当するBEAnalysisPatternクラスのコレクション（複数レコード）を戻します。
    /// </summary>
    /// <param name="beCondition">検索条件</param>
    /// <param name="withUpdlock">True：更新ロック有り（排他） False：更新ロック無し（無排他）</param>
    /// <returns>検索結果（コレクション）</returns>
    [MethodExceptionAttribute(ExceptionVerbType.Get)]
    [TransactionSupport(TransactionMode.Required)]
    public virtual List<BEAnalysisPattern> Select(BEAnalysisPatternCondition beCondition, bool withUpdlock)
    {
      // Builds the header query and runs it, then loads all entries for the returned headers in id
      // batches. Each header's EntryList is replaced with its matching entries. The call runs
      // inside a transaction, as its TransactionSupport attribute requires.
      List<BEAnalysisPattern> analysisPatternList = new List<BEAnalysisPattern>();
      AnalysisPatternGateway gateway = new AnalysisPatternGateway();
      StringBuilder query = new StringBuilder();

      WhereQueryBuilder builder = new WhereQueryBuilder(query);

      query.Append(gateway.SelectPhrase);

      if (withUpdlock)
      {
        // The SQL Server lock hint goes directly after the select phrase. The PostgreSQL hint goes
        // at the very end of the query, after ORDER BY. Both are requested, and DatabaseFactory
        // decides the text each produces.
        query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
      }

      // AppendWherePhrase also returns early on null, so this guard only skips the call.
      if (beCondition != null)
      {
        AppendWherePhrase(builder, beCondition);
      }

      // 並び順
      var orderColumnList = new List<string>();
      // A null condition is treated as ordering by ProgramIdName, giving ORDER BY ProgramId, Name
      // ascending. Any other OrderBy value leaves the list empty, and no ORDER BY clause is
      // written.
      if ((beCondition == null ? (int)BEAnalysisPatternCondition.OrderByType.ProgramIdName : (int)beCondition.OrderBy) == (int)BEAnalysisPatternCondition.OrderByType.ProgramIdName)
      {
        orderColumnList.AddRange(new string[] { "ProgramId", "Name" });
      }

      if (orderColumnList.Count > 0)
      {
        // The order is ascending when there is no condition or when OrderByDirection is true.
        bool asc = (beCondition == null || beCondition.OrderByDirection);
        StringBuilder orderBy = new StringBuilder();
        orderBy.Append(" ORDER BY ");
        // Each column goes through GetOrderbyColumn with the shared direction, and the results are
        // joined with ", ".
        orderBy.Append(string.Join(", ", orderColumnList.ConvertAll(s => DatabaseFactory.GetOrderbyColumn(s, asc)).ToArray()));
        query.Append(orderBy.ToString());
      }

      if (withUpdlock)
      {
        // Placed after ORDER BY, unlike the SQL Server hint added above.
        query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
      }

      // The header reader is fully read and disposed before any entry query runs.
      using (IDataReader reader = gateway.ExecuteReader(query, builder.Parameters))
      {
        while (reader.Read())
        {
          analysisPatternList.Add(CreateFromReader(reader));
        }
      }

      // 内訳パターン明細を取得
      Queue<int> idQueue = new Queue<int>(analysisPatternList.ConvertAll(entity => entity.Id));

      List<BEAnalysisPatternEntry> patternEntryList = new List<BEAnalysisPatternEntry>();
      // Ids are drained from the queue in chunks of at most 2000. For example, 4500 headers
      // produce SelectEntry calls with 2000, 2000 and 500 ids. No headers means no entry query at
      // all.
      while (0 < idQueue.Count)
      {
        List<int> idList = new List<int>();

        while (0 < idQueue.Count && idList.Count < 2000)
        {
          idList.Add(idQueue.Dequeue());
        }

        patternEntryList.AddRange(this.SelectEntry(idList));
      }

      // Every header gets a new list, which is empty when it has no entries. The scan is headers ×
      // entries.
      analysisPatternList.ForEach(entity => entity.EntryList = patternEntryList.FindAll(entry => entry.PatternId == entity.Id));

      return analysisPatternList;
    }

    /// <summary>
    /// 条件に該当するレコード件数を戻します。
    /// </summary>
    /// <param name="beCondition">検索条件</param>
    /// <returns>件数</returns>
    [MethodExceptionAttribute(ExceptionVerbType.Get)]
    [TransactionSupport(TransactionMode.Required)]
    public virtual int SelectCount(BEAnalysisPatternCondition beCondition)
    {
      // Counts rows with the same WHERE logic as Select, without a lock hint or ORDER BY. The
      // scalar result is cast directly to int.
      AnalysisPatternGateway gateway = new AnalysisPatternGateway();
      StringBuilder query = new StringBuilder();

      WhereQueryBuilder builder = new WhereQueryBuilder(query);

      query.Append(gateway.SelectCountPhrase);

      if (beCondition != null)
      {
        AppendWherePhrase(builder, beCondition);
      }

      return (int)gateway.ExecuteScalar(query, builder.Parameters);
    }
    #endregion

    #region Insert
    /// <summary>
    /// 引数のBEAnalysisPatternクラスの値でデータベースを更新します。
    /// </summary>
    /// <param name="beInsert">登録内容</param>
    /// <returns>登録内容</returns>
    [MethodExceptionAttribute(ExceptionVerbType.Create)]
    [TransactionSupport(TransactionMode.Required)]
    public virtual BEAnalysisPattern Insert(BEAnalysisPattern beInsert)
    {
      // Inserts a header and its entries. The passed entity is modified and returned with a new
      // Id, a new UpdateTime and a freshly built EntryList.
      AnalysisPatternGateway gateway = new AnalysisPatternGateway();

      // Any Id already on the entity is replaced by a new one from DAIdGenerator under the
      // "AnalysisPattern" key.
      beInsert.Id = new DAIdGenerator().New("AnalysisPattern");

      beInsert.UpdateTime = DateTime.Now;

      // Arguments are positional and must follow the gateway's Insert signature. Booleans become
      // 1/0 shorts and enums become shorts, matching the batch column map.
      gateway.Insert(
        beInsert.Id,
        beInsert.ProgramId,
        beInsert.Name,
        beInsert.ColumnCount,
        (short)beInsert.Institution,
        beInsert.AddReportTitle ? (short)1 : (short)0,
        TableGateway.ToDBString(beInsert.AdditionalReportTitle),
        (short)beInsert.OutputRank,
        beInsert.OutputTotal ? (short)1 : (short)0,
        TableGateway.ToDBString(beInsert.TotalName),
        beInsert.OutputSubTotal1 ? (short)1 : (short)0,
        TableGateway.ToDBString(beInsert.SubTotal1Name),
        beInsert.OutputSubTotal2 ? (short)1 : (short)0,
        TableGateway.ToDBString(beInsert.SubTotal2Name),
        (short)beInsert.TotalPosition,
        beInsert.DisplayMgrGroup ? (short)1 : (short)0,
        beInsert.OutputInTranElimination ? (short)1 : (short)0,
        (short)beInsert.InTranType,
        (short)beInsert.OutputType,
        TableGateway.ToDBInt(beInsert.MgrGroupId),
        TableGateway.ToDBInt(beInsert.MgrId),
        TableGateway.ToDBInt(beInsert.BuGroupId),
        beInsert.ExpandBS ? (short)1 : (short)0,
        beInsert.ExpandBuGroup ? (short)1 : (short)0,
        beInsert.OutputExpandedSubtotal ? (short)1 : (short)0,
        beInsert.AddMultipleFunctionsReportTitle ? (short)1 : (short)0,
        beInsert.OutputHeaderTitle ? (short)1 : (short)0,
        beInsert.OutputStandardValue ? (short)1 : (short)0,
        beInsert.OutputStandardRate ? (short)1 : (short)0,
        TableGateway.ToDBDateTime(beInsert.UpdateTime));

      // Entries are cloned before PatternId is set, so the caller's original entry objects keep
      // their old PatternId. Only the entity's EntryList is swapped for the clones.
      var patternEntryList = new List<BEAnalysisPatternEntry>(beInsert.EntryList.ConvertAll(entry =>
        {
          var newEntry = entry.Clone();
          newEntry.PatternId = beInsert.Id;
          return newEntry;
        }));

      // BatchInsertEntry returns the same list it was given, or a new empty list when there are no
      // entries.
      beInsert.EntryList = this.BatchInsertEntry(patternEntryList);
      return beInsert;
    }
    #endregion

    #region Delete

    /// <summary>
    /// 引数値でデータベースを更新します。
    /// </summary>
    /// <param name="id">内訳パターンID</param>
    /// <returns>更新件数</returns>
    [MethodExceptionAttribute(ExceptionVerbType.Delete)]
    [TransactionSupport(TransactionMode.Required)]
    public virtual int Delete(int id)
    {
      // Entries are deleted first, so no detail rows are left for the removed header. Only the
      // header delete count is returned.
      this.DeleteEntryByPatternId(id);
      return new AnalysisPatternGateway().Delete(id);
    }

    /// <summary>
    /// 引数のBEAnalysisPatternクラスの値でデータベースを削除します。
    /// </summary>
    /// <param name="beDelete">削除内容</param>
    /// <returns>削除件数</returns>
    [MethodExceptionAttribute(ExceptionVerbType.Delete)]
    [TransactionSupport(TransactionMode.Required)]
    public virtual int Delete(BEAnalysisPattern beDelete)
    {
      // Detail rows are deleted before the header, as in the id overload.
      this.DeleteEntryByPatternId(beDelete.Id);
      return new AnalysisPatternGateway().Delete(beDelete.Id);
    }
    #endregion

    #region Update

    /// <summary>
    /// 引数値でデータベースを更新します。
    /// </summary>
    /// <param name="beUpdate">登録内容</param>
    /// <param name="updatedCount">更新件数</param>
    /// <returns>登録内容</returns>
    [MethodExceptionAttribute(ExceptionVerbType.Update)]
    [TransactionSupport(TransactionMode.Required)]
    public virtual BEAnalysisPattern Update(BEAnalysisPattern beUpdate, out int updatedCount)
    {
      // Updates the header by Id, then rewrites the entries wholesale. All stored rows for the Id
      // are deleted and the current EntryList is inserted, so entries missing from the list
      // disappear from the table.
      AnalysisPatternGateway gateway = new AnalysisPatternGateway();

      beUpdate.UpdateTime = DateTime.Now;
      // updatedCount counts header rows only. The arguments follow the same positional layout as
      // Insert, with Id first as the key.
      updatedCount = gateway.Update(
        beUpdate.Id,                             // キー
        beUpdate.ProgramId,
        beUpdate.Name,
        beUpdate.ColumnCount,
        (short)beUpdate.Institution,
        beUpdate.AddReportTitle ? (short)1 : (short)0,
        TableGateway.ToDBString(beUpdate.AdditionalReportTitle),
        (short)beUpdate.OutputRank,
        beUpdate.OutputTotal ? (short)1 : (short)0,
        TableGateway.ToDBString(beUpdate.TotalName),
        beUpdate.OutputSubTotal1 ? (short)1 : (short)0,
        TableGateway.ToDBString(beUpdate.SubTotal1Name),
        beUpdate.OutputSubTotal2 ? (short)1 : (short)0,
        TableGateway.ToDBString(beUpdate.SubTotal2Name),
        (short)beUpdate.TotalPosition,
        beUpdate.DisplayMgrGroup ? (short)1 : (short)0,
        beUpdate.OutputInTranElimination ? (short)1 : (short)0,
        (short)beUpdate.InTranType,
        (short)beUpdate.OutputType,
        TableGateway.ToDBInt(beUpdate.MgrGroupId),
        TableGateway.ToDBInt(beUpdate.MgrId),
        TableGateway.ToDBInt(beUpdate.BuGroupId),
        beUpdate.ExpandBS ? (short)1 : (short)0,
        beUpdate.ExpandBuGroup ? (short)1 : (short)0,
        beUpdate.OutputExpandedSubtotal ? (short)1 : (short)0,
        beUpdate.AddMultipleFunctionsReportTitle ? (short)1 : (short)0,
        beUpdate.OutputHeaderTitle ? (short)1 : (short)0,
        beUpdate.OutputStandardValue ? (short)1 : (short)0,
        beUpdate.OutputStandardRate ? (short)1 : (short)0,
        TableGateway.ToDBDateTime(beUpdate.UpdateTime));


      // The entry delete and re-insert run whatever value updatedCount has.
      this.DeleteEntryByPatternId(beUpdate.Id);

      var patternEntryList = new List<BEAnalysisPatternEntry>(beUpdate.EntryList.ConvertAll(entry =>
      {
        var newEntry = entry.Clone();
        newEntry.PatternId = beUpdate.Id;
        return newEntry;
      }));

      beUpdate.EntryList = this.BatchInsertEntry(patternEntryList);
      return beUpdate;
    }
    #endregion

    #region AnalysisPatternEntryRelated
    /// <summary>
    /// Returns entries whose PatternId is in the list. Null or empty input returns an empty list
    /// without querying. Select keeps each list to 2000 ids or fewer.
    /// </summary>
    private List<BEAnalysisPatternEntry> SelectEntry(List<int> patternIdList)
    {
      if (patternIdList == null || patternIdList.Count == 0)
      {
        return new List<BEAnalysisPatternEntry>();
      }

      var gateway = new AnalysisPatternEntryGateway();
      StringBuilder query = new StringBuilder(gateway.SelectPhrase);

      WhereQueryBuilder builder = new WhereQueryBuilder(query);
      builder.AppendCollection<int>("PatternId", patternIdList);

      List<BEAnalysisPatternEntry> entryList = new List<BEAnalysisPatternEntry>();
      using (IDataReader reader = gateway.ExecuteReader(query, builder.Parameters))
      {
        while (reader.Read())
        {
          entryList.Add(CreateFromReader_Entry(reader));
        }
      }
      return entryList;
    }

    /// <summary>
    /// Inserts all given entries in one batch command and returns the same list instance. Null or
    /// empty input is skipped and yields a new empty list.
    /// </summary>
    private List<BEAnalysisPatternEntry> BatchInsertEntry(List<BEAnalysisPatternEntry> entryList)
    {
      if (entryList == null || entryList.Count == 0)
      {
        return new List<BEAnalysisPatternEntry>();
      }
      List<BatchCommandData<BEAnalysisPatternEntry>> commandData = this.CreateEntityDataList_Entry();
      // Unlike the header batch, the second argument here is the column count rather than the row
      // count.
      var cmd = new BatchInsertCommand<BEAnalysisPatternEntry>("AnalysisPatternEntry", commandData.Count, commandData);
      cmd.Execute(entryList);

      return entryList;
    }

    /// <summary>
    /// Deletes every entry row of one pattern and returns the row count, which the callers here
    /// ignore.
    /// </summary>
    private int DeleteEntryByPatternId(int patternId)
    {
      StringBuilder query = new StringBuilder("DELETE FROM AnalysisPatternEntry");
      WhereQueryBuilder builder = new WhereQueryBuilder(query);

      // 更新対象のみ
      builder.Append<int>("PatternId",patternId);
      
      return new AnalysisPatternEntryGateway().ExecuteCommand(query, builder.Parameters);
    }

    /// <summary>
    /// 内訳パターンで使用される（科目・部門）を削除します。
    /// </summary>
    /// <param name="type">EntryItemType</param>
    /// <param name="idList">IDリスト</param>
    [MethodExceptionAttribute(ExceptionVerbType.Delete)]
    [TransactionSupport(TransactionMode.Required)]
    public void DeleteEntry(EntryItemType type, List<int> idList)
    {
      // Removes entry references to the given master ids. Null or empty input does nothing.
      if (idList == null || idList.Count == 0)
      {
        return;
      }

      // Ids are processed in chunks of 900; for example, 2000 ids give chunks of 900, 900 and 200.
      // For each chunk, UpdateTime is refreshed first because its subquery selects PatternId from
      // entry rows that the delete would otherwise already have removed. A type outside the four
      // below does nothing: the refresh returns early and no branch matches.
      foreach (List<int> splitedIdList in DATool.SplitParameters<int>(idList, 900))
      {
        // パターンの更新日時を更新
        this.UpdateAnalysisPattern_UpdateTime(type, splitedIdList);

        // 内訳パターンの明細から削除
        if(type == EntryItemType.Mgr)
        {
          this.DeleteEntry_Mgr(splitedIdList);
        }
        else if (type == EntryItemType.MgrGroup)
        {
          this.DeleteEntry_MgrGroup(splitedIdList);
        }
        else if (type == EntryItemType.BuGroup)
        {
          this.DeleteEntry_BuGroup(splitedIdList);
        }
        else if (type == EntryItemType.Bu)
        {
          this.DeleteEntry_Bu(splitedIdList);
        }
      }
    }

    /// <summary>
    /// One DELETE removes three kinds of entry rows: rows whose MgrId is in the list, rows whose
    /// UpperMgrId is in the list, and every entry of a pattern whose header MgrId is in the list.
    /// The names of the parameters the builder created are reused in the two extra IN lists, so one
    /// parameter set serves all three conditions.
    /// </summary>
    private int DeleteEntry_Mgr(List<int> idList)
    {
      var entryGateway = new AnalysisPatternEntryGateway();
      StringBuilder deleteCmd = new StringBuilder();
      deleteCmd.AppendFormat("DELETE FROM {0} ",entryGateway.TableName);

      WhereQueryBuilder entryWhereBulider = new WhereQueryBuilder(deleteCmd);
      entryWhereBulider.AppendCollection<int>("MgrId", idList);

      StringBuilder prameterNameSql = new StringBuilder();
      // Collects the builder's parameter names as a comma-separated list for reuse in the
      // hand-written IN clauses.
      foreach (IDbDataParameter parameter in entryWhereBulider.Parameters)
      {
        if (prameterNameSql.Length != 0)
        {
          prameterNameSql.Append(",");
        }
        prameterNameSql.Append(parameter.ParameterName);
      }

      deleteCmd.AppendFormat(" OR UpperMgrId IN ({0}) ", prameterNameSql);

      StringBuilder summaryAnalysisPatternIdSqlCmd = new StringBuilder();
      summaryAnalysisPatternIdSqlCmd.AppendFormat("SELECT Id FROM {0} ", "AnalysisPattern");

      // This subquery reads the header's MgrId. It only finds patterns whose MgrId has not yet
      // been cleared by UpdateAnalysisPattern.
      summaryAnalysisPatternIdSqlCmd.AppendFormat("WHERE MgrId IN ({0}) ", prameterNameSql);

      deleteCmd.AppendFormat(" OR PatternId IN ({0})", summaryAnalysisPatternIdSqlCmd);

      return entryGateway.ExecuteCommand(deleteCmd, entryWhereBulider.Parameters);
    }

    /// <summary>
    /// Same shape as DeleteEntry_Mgr, using MgrGroupId, UpperMgrGroupId and the header's
    /// MgrGroupId.
    /// </summary>
    private int DeleteEntry_MgrGroup(List<int> idList)
    {
      var entryGateway = new AnalysisPatternEntryGateway();
      StringBuilder deleteCmd = new StringBuilder();
      deleteCmd.AppendFormat("DELETE FROM {0} ",entryGateway.TableName);

      WhereQueryBuilder entryWhereBulider = new WhereQueryBuilder(deleteCmd);
      entryWhereBulider.AppendCollection<int>("MgrGroupId", idList);

      StringBuilder prameterNameSql = new StringBuilder();
      foreach (IDbDataParameter parameter in entryWhereBulider.Parameters)
      {
        if (prameterNameSql.Length != 0)
        {
          prameterNameSql.Append(",");
        }
        prameterNameSql.Append(parameter.ParameterName);
      }

      deleteCmd.AppendFormat(" OR UpperMgrGroupId IN ({0}) ", prameterNameSql);

      StringBuilder summaryAnalysisPatternIdSqlCmd = new StringBuilder();
      summaryAnalysisPatternIdSqlCmd.AppendFormat("SELECT Id FROM {0} ", "AnalysisPattern");

      summaryAnalysisPatternIdSqlCmd.AppendFormat("WHERE MgrGroupId IN ({0}) ", prameterNameSql);

      deleteCmd.AppendFormat(" OR PatternId IN ({0})", summaryAnalysisPatternIdSqlCmd);

      return entryGateway.ExecuteCommand(deleteCmd, entryWhereBulider.Parameters);
    }

    /// <summary>
    /// Removes entries whose BuGroupId is in the list, plus all entries of patterns whose header
    /// BuGroupId is in the list. No upper column is involved.
    /// </summary>
    private int DeleteEntry_BuGroup(List<int> idList)
    {
      var entryGateway = new AnalysisPatternEntryGateway();
      StringBuilder deleteCmd = new StringBuilder();
      deleteCmd.AppendFormat("DELETE FROM {0} ",entryGateway.TableName);

      WhereQueryBuilder entryWhereBulider = new WhereQueryBuilder(deleteCmd);
      entryWhereBulider.AppendCollection<int>("BuGroupId", idList);

      StringBuilder prameterNameSql = new StringBuilder();
      foreach (IDbDataParameter parameter in entryWhereBulider.Parameters)
      {
        if (prameterNameSql.Length != 0)
        {
          prameterNameSql.Append(",");
        }
        prameterNameSql.Append(parameter.ParameterName);
      }

      StringBuilder summaryAnalysisPatternIdSqlCmd = new StringBuilder();
      summaryAnalysisPatternIdSqlCmd.AppendFormat("SELECT Id FROM {0} ", "AnalysisPattern");

      summaryAnalysisPatternIdSqlCmd.AppendFormat("WHERE BuGroupId IN ({0}) ", prameterNameSql);

      deleteCmd.AppendFormat(" OR PatternId IN ({0})", summaryAnalysisPatternIdSqlCmd);

      return entryGateway.ExecuteCommand(deleteCmd, entryWhereBulider.Parameters);
    }

    /// <summary>
    /// Removes only the entry rows whose BuId is in the list. No header lookup is made.
    /// </summary>
    private int DeleteEntry_Bu(List<int> idList)
    {
      var entryGateway = new AnalysisPatternEntryGateway();
      StringBuilder deleteCmd = new StringBuilder();
      deleteCmd.AppendFormat("DELETE FROM {0} ",entryGateway.TableName);

      WhereQueryBuilder entryWhereBulider = new WhereQueryBuilder(deleteCmd);
      entryWhereBulider.AppendCollection<int>("BuId", idList);

      return entryGateway.ExecuteCommand(deleteCmd, entryWhereBulider.Parameters);
    }

    /// <summary>
    /// Sets UpdateTime to now on every pattern that has an entry referring to one of the ids in the
    /// type's columns. Any other type returns without a query.
    /// </summary>
    private void UpdateAnalysisPattern_UpdateTime(EntryItemType type, List<int> idList)
    {
      if(type != EntryItemType.MgrGroup 
        && type != EntryItemType.Mgr 
        && type != EntryItemType.Bu
        && type != EntryItemType.BuGroup)
      {
        return;
      }

      StringBuilder selectSql = new StringBuilder();
      selectSql.AppendFormat("SELECT PatternId FROM {0} ", "AnalysisPatternEntry");

      // The builder only holds parameters here. No condition is appended through it, and the WHERE
      // clause is written by hand below.
      WhereQueryBuilder builder = new WhereQueryBuilder(selectSql);

      // DB項目名
      string[] tagetColumnNames = DAAnalysisPattern.GetTargetColumnNames(type);

      StringBuilder withQueryBuilder = new StringBuilder();
      // Each target column gets its own IN list with its own parameters, named "@" + column + "_"
      // + index. For MgrGroup and ids [3, 8] this gives MgrGroupId IN
      // (@MgrGroupId_0,@MgrGroupId_1) OR UpperMgrGroupId IN
      // (@UpperMgrGroupId_0,@UpperMgrGroupId_1). A 900-id Mgr chunk therefore uses 1800 id
      // parameters plus @UpdateTime.
      for (int i = 0; i < tagetColumnNames.Length; i++)
      {
        if (withQueryBuilder.Length != 0)
        {
          withQueryBuilder.Append(" OR");
        }

        withQueryBuilder.AppendFormat(" {0} IN (", tagetColumnNames[i]);

        for (int j = 0; j < idList.Count; j++)
        {
          string paramName = string.Format("@{0}_{1}", tagetColumnNames[i], j);

          builder.Parameters.Add(DatabaseFactory.CreateParameter(paramName, idList[j]));

          if (j != 0)
          {
            withQueryBuilder.Append(",");
          }

          withQueryBuilder.Append(paramName);
        }

        withQueryBuilder.Append(") ");

      }

      selectSql.AppendFormat("WHERE {0} ", withQueryBuilder);

      // 更新SQL
      StringBuilder updateSql = new StringBuilder();
      updateSql.AppendFormat("Update {0} SET UpdateTime = @UpdateTime ", "AnalysisPattern");

      updateSql.AppendFormat("WHERE Id IN ({0}) ", selectSql);

      // パラメータ追加
      builder.Parameters.Add(DatabaseFactory.CreateParameter(
        "@UpdateTime",
        TableGateway.ToDBDateTime(DateTime.Now)));

      // Runs through a new Database instance with the collected parameter array, rather than
      // through a table gateway.
      Database database = new Database();
      database.ExecuteCommand(updateSql.ToString(), builder.GetParameterArray());

    }

    /// <summary>
    /// Lists the entry columns that can hold an id of the given type. Mgr and MgrGroup also include
    /// their upper columns. An unlisted type throws, although UpdateAnalysisPattern_UpdateTime
    /// filters it out before calling.
    /// </summary>
    private static string[] GetTargetColumnNames(EntryItemType type)
    {
      switch (type)
      {
        case EntryItemType.MgrGroup:
          return new[]{
              "MgrGroupId",
              "UpperMgrGroupId"
            };

        case EntryItemType.Mgr:
          return new[]{
              "MgrId",
              "UpperMgrId"
            };

        case EntryItemType.BuGroup:
          return new[]{
              "BuGroupId"
            };

        case EntryItemType.Bu:
          return new[]{
              "BuId"
            };

        default:
          throw new TormetoArgumentException("想定していないtypeが指定されました。");
      }
    }


    /// <summary>
    /// 集計表で使用される科目または部門集計単位のMgrIdまたはMgrGroupIdをclearします。
    /// </summary>
    /// <param name="type">EntryItemType</param>
    /// <param name="idList">IDリスト</param>
    [MethodExceptionAttribute(ExceptionVerbType.Update)]
    [TransactionSupport(TransactionMode.Required)]
    public void UpdateAnalysisPattern(EntryItemType type, List<int> idList)
    {
      // Clears header references to the given ids. Null or empty input does nothing.
      if (idList == null || idList.Count == 0)
      {
        return;
      }

      // SQL文長さ制限回避のため、分割実行
      foreach (List<int> splitedIdList in 
        DATool.SplitParameters<int>(idList, 10))
      {
        // Only Mgr, MgrGroup and BuGroup have a branch. Bu and any other type leave the headers
        // unchanged.
        if (type == EntryItemType.Mgr)
        {
          this.UpdateAnalysisPattern_Mgr(splitedIdList);
        }
        else if (type == EntryItemType.MgrGroup)
        {
          this.UpdateAnalysisPattern_MgrGroup(splitedIdList);
        }
        else if (type == EntryItemType.BuGroup)
        {
          this.UpdateAnalysisPattern_BuGroup(splitedIdList);
        }
      }
    }

    /// <summary>
    /// Sets MgrId and BuGroupId to NULL and UpdateTime to now on headers whose MgrId is in the
    /// list. The row count is returned but not used by the caller.
    /// </summary>
    private int UpdateAnalysisPattern_Mgr(List<int> idList)
    {
      var gateway = new AnalysisPatternGateway();
      StringBuilder updateSql = new StringBuilder();
      updateSql.AppendFormat("UPDATE {0} ", gateway.TableName);

      // 更新対象カラム
      updateSql.Append("SET MgrId = NULL, BuGroupId = NULL, UpdateTime = @UpdateTime");

      // 更新パラメータ
      WhereQueryBuilder bulider = new WhereQueryBuilder(updateSql);

      // 条件
      bulider.AppendCollection<int>("MgrId",idList);

      // Added after the builder's collection parameters. The name must match the @UpdateTime in
      // the SET clause.
      bulider.Parameters.Add(DatabaseFactory.CreateParameter(
        "@UpdateTime",
        TableGateway.ToDBDateTime(DateTime.Now)));

      return gateway.ExecuteCommand(updateSql, bulider.Parameters);
    }
    
    /// <summary>
    /// Sets MgrGroupId and BuGroupId to NULL and refreshes UpdateTime on headers whose MgrGroupId
    /// is in the list.
    /// </summary>
    private int UpdateAnalysisPattern_MgrGroup(List<int> idList)
    {
      var gateway = new AnalysisPatternGateway();
      StringBuilder updateSql = new StringBuilder();
      updateSql.AppendFormat("UPDATE {0} ", gateway.TableName);

      // 更新対象カラム
      updateSql.Append("SET MgrGroupId = NULL, BuGroupId = NULL, UpdateTime = @UpdateTime ");

      // 更新パラメータ
      WhereQueryBuilder bulider = new WhereQueryBuilder(updateSql);

      // 条件
      bulider.AppendCollection<int>("MgrGroupId",idList);

      bulider.Parameters.Add(DatabaseFactory.CreateParameter(
        "@UpdateTime",
        TableGateway.ToDBDateTime(DateTime.Now)));

      return gateway.ExecuteCommand(updateSql, bulider.Parameters);
    }

    /// <summary>
    /// Sets BuGroupId to NULL and refreshes UpdateTime on headers whose BuGroupId is in the list.
    /// </summary>
    private int UpdateAnalysisPattern_BuGroup(List<int> idList)
    {
      var gateway = new AnalysisPatternGateway();
      StringBuilder updateSql = new StringBuilder();
      updateSql.AppendFormat("UPDATE {0} ", gateway.TableName);

      // 更新対象カラム
      updateSql.Append("SET BuGroupId = NULL, UpdateTime = @UpdateTime ");

      // 更新パラメータ
      WhereQueryBuilder bulider = new WhereQueryBuilder(updateSql);

      // 条件
      bulider.AppendCollection<int>("BuGroupId",idList);

      bulider.Parameters.Add(DatabaseFactory.CreateParameter(
        "@UpdateTime",
        TableGateway.ToDBDateTime(DateTime.Now)));

      return gateway.ExecuteCommand(updateSql, bulider.Parameters);
    }
    #endregion

    #region メソッド(外部スイート向けのEF一括伝票登録用)

    /// <summary>
    /// 内訳パターンを登録します。
    /// </summary>
    /// <param name="beAnalysisPatternList">内訳パターン</param>
    [MethodExceptionAttribute(ExceptionVerbType.Create)]
    [TransactionSupport(TransactionMode.Required)]
    public List<BEAnalysisPattern> BatchInsert(List<BEAnalysisPattern> beAnalysisPatternList)
    {
      // Inserts headers and entries in two batch commands. Null or empty input returns a new empty
      // list.
      if (beAnalysisPatternList == null || beAnalysisPatternList.Count == 0)
      {
        return new List<BEAnalysisPattern>();
      }
      List<BatchCommandData<BEAnalysisPattern>> commandData = this.CreateEntityDataList();
      // Unlike Insert, no Id is generated and UpdateTime is not set. Headers are written with the
      // Id and UpdateTime values they already carry.
      var cmd = new BatchInsertCommand<BEAnalysisPattern>("AnalysisPattern", beAnalysisPatternList.Count, commandData);
      cmd.Execute(beAnalysisPatternList);

      List<BEAnalysisPatternEntry> entryList = new List<BEAnalysisPatternEntry>();
      // Every pattern's entries are cloned, stamped with that pattern's Id and collected into one
      // list for a single batch insert.
      foreach (var pattern in beAnalysisPatternList)
      {
        foreach (var entry in pattern.EntryList)
        {
          var newEntry = entry.Clone();
          newEntry.PatternId = pattern.Id;
          entryList.Add(newEntry);
        }
      }

      entryList = this.BatchInsertEntry(entryList);

      foreach (var beAnalysisPattern in beAnalysisPatternList)
      {
        // Entries are handed back out by PatternId. If two patterns share an Id, each receives the
        // entries of both.
        beAnalysisPattern.EntryList = entryList.FindAll(
          entry => entry.PatternId == beAnalysisPattern.Id);
      } 

      return beAnalysisPatternList;
    }
    #endregion

    #region その他のメソッド
    /// <summary>
    /// 内訳パターン明細リストを取得します。
    /// </summary>
    /// <param name="mgrGroupId">内訳グループID</param>
    /// <returns>BEAnalysisPatternEntry</returns>
    [MethodExceptionAttribute(ExceptionVerbType.Get)]
    [TransactionSupport(TransactionMode.Required)]
    public List<BEAnalysisPatternEntry> SelectEntryByMgrGroupId_AnalysisPattern(int mgrGroupId)
    {
      // Returns entries belonging to patterns whose header MgrGroupId equals the argument.
      List<BEAnalysisPatternEntry> patternEntryList = new List<BEAnalysisPatternEntry>();
      StringBuilder query = new StringBuilder();

      var gateway = new AnalysisPatternEntryGateway();
      query.Append(gateway.SelectPhrase);

      StringBuilder patternIdSqlCmd = new StringBuilder();
      patternIdSqlCmd.AppendFormat("SELECT Id FROM {0} ", "AnalysisPattern");

      // The builder is attached to the subquery, so the MgrGroupId condition is written inside it.
      // Its parameters are then passed with the outer query.
      WhereQueryBuilder whereBuilder = new WhereQueryBuilder(patternIdSqlCmd);
      whereBuilder.Append<int>("MgrGroupId", mgrGroupId);

      // The outer WHERE is written by hand because the builder wrote into the subquery, not into
      // query.
      query.AppendFormat(" WHERE PatternId IN ({0}) ", patternIdSqlCmd);

      using (IDataReader reader = gateway.ExecuteReader(query, whereBuilder.Parameters))
      {
        while (reader.Read())
        {
          patternEntryList.Add(CreateFromReader_Entry(reader));
        }
      }

      return patternEntryList;
    }

    /// <summary>
    /// 上位内訳パターン明細リストを取得します。
    /// </summary>
    /// <param name="mgrGroupId">内訳グループID</param>
    /// <returns>BEAnalysisPatternEntry</returns>
    [MethodExceptionAttribute(ExceptionVerbType.Get)]
    [TransactionSupport(TransactionMode.Required)]
    public List<BEAnalysisPatternEntry> SelectEntryByUpperMgrGroupId(int mgrGroupId)
    {
      // Matches entries on their own UpperMgrGroupId column, not through the header, so here the
      // builder writes directly into the main query.
      List<BEAnalysisPatternEntry> patternEntryList = new List<BEAnalysisPatternEntry>();
      StringBuilder query = new StringBuilder();

      var gateway = new AnalysisPatternEntryGateway();
      query.Append(gateway.SelectPhrase);

      WhereQueryBuilder whereBuilder = new WhereQueryBuilder(query);
      whereBuilder.Append<int>("UpperMgrGroupId", mgrGroupId);

      using(IDataReader reader = gateway.ExecuteReader(query,whereBuilder.Parameters))
      {
        while (reader.Read())
        {
          patternEntryList.Add(CreateFromReader_Entry(reader));
        }
      }

      return patternEntryList;
    }

    /// <summary>
    /// 内訳パターン明細リストを取得します。
    /// </summary>
    /// <param name="buGroupId">部門内訳グループID</param>
    /// <returns>BEAnalysisPatternEntry</returns>
    [MethodExceptionAttribute(ExceptionVerbType.Get)]
    [TransactionSupport(TransactionMode.Required)]
    public List<BEAnalysisPatternEntry> SellectEntryByBuGroupId_AnalysisPattern(int buGroupId)
    {
      // Same approach as SelectEntryByMgrGroupId_AnalysisPattern, but filtering on the header's
      // BuGroupId.
      List<BEAnalysisPatternEntry> patternEntryList = new List<BEAnalysisPatternEntry>();
      StringBuilder query = new StringBuilder();

      var gateway = new AnalysisPatternEntryGateway();
      query.Append(gateway.SelectPhrase);

      StringBuilder patternIdSqlCmd = new StringBuilder();
      patternIdSqlCmd.AppendFormat("SELECT Id FROM {0} ", "AnalysisPattern");

      WhereQueryBuilder whereBuilder = new WhereQueryBuilder(patternIdSqlCmd);
      whereBuilder.Append<int>("BuGroupId", buGroupId);

      query.AppendFormat(" WHERE PatternId IN ({0}) ", patternIdSqlCmd);

      using (IDataReader reader = gateway.ExecuteReader(query, whereBuilder.Parameters))
      {
        while (reader.Read())
        {
          patternEntryList.Add(CreateFromReader_Entry(reader));
        }
      }

      return patternEntryList;
    }

    /// <summary>
    /// 引数のBEAnalysisPatternEntryクラスの値でデータベースを削除します。
    /// </summary>
    /// <param name="beAnalysisPatternEntryList">登録内容</param>
    /// <returns>削除件数</returns>
    [MethodExceptionAttribute(ExceptionVerbType.Delete)]
    [TransactionSupport(TransactionMode.Required)]
    public int BatchDeleteEntry(List<BEAnalysisPatternEntry> beAnalysisPatternEntryList)
    {
      // Runs one DELETE per given entry, matching all ten entry columns, and returns the sum of
      // affected rows. Several identical stored rows would all be removed by one item.
      int count = 0;
      var gateway = new AnalysisPatternEntryGateway();

      foreach (var beAnalysisPatternEntry in beAnalysisPatternEntryList)
      {
        StringBuilder query = new StringBuilder();
        query.AppendFormat("DELETE FROM {0} ", "AnalysisPatternEntry");

        WhereQueryBuilder builder = new WhereQueryBuilder(query);
        builder.Append<int>("PatternId",beAnalysisPatternEntry.PatternId);
        builder.Append<int>("OutputNumber",beAnalysisPatternEntry.OutputNumber);
        builder.Append<short>("Type",(short)beAnalysisPatternEntry.Type);
        // If ToDBInt returns something other than an int, the as int? conversion yields null, and
        // Append receives null for that column.
        builder.Append<int>("UpperMgrId", TableGateway.ToDBInt(beAnalysisPatternEntry.UpperMgrId) as int?);
        builder.Append<int>("UpperMgrGroupId", TableGateway.ToDBInt(beAnalysisPatternEntry.UpperMgrGroupId) as int?);
        builder.Append<int>("MgrId", TableGateway.ToDBInt(beAnalysisPatternEntry.MgrId) as int?);
        builder.Append<int>("MgrGroupId", TableGateway.ToDBInt(beAnalysisPatternEntry.MgrGroupId) as int?);
        builder.Append<int>("BuId", TableGateway.ToDBInt(beAnalysisPatternEntry.BuId) as int?);
        builder.Append<int>("BuGroupId", TableGateway.ToDBInt(beAnalysisPatternEntry.BuGroupId) as int?);
        builder.Append<short>("ExpandLowRank", beAnalysisPatternEntry.ExpandLowRank ? (short)1 : (short)0);

        count += gateway.ExecuteCommand(query, builder.Parameters);
      }
      return count;
    }
    #endregion
    
    #endregion
  }
}
