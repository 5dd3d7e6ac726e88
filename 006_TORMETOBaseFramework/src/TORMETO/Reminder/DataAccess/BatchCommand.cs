/*
 * Builds and runs multi-row parameterized INSERT or UPDATE statements in fixed-size batches.
 * BatchCommandData describes one column: its name, DbType, optional length, and a delegate that
 * reads the value from an entity. BatchCommandBase.Execute splits the input into groups of
 * BatchCount rows and builds one prepared command whose text repeats the per-row statement from
 * CreateQuery, with parameter names suffixed by the row number. It fills the values row by row in
 * the same column order, then runs a smaller command for any leftover rows. BatchInsertCommand
 * assigns new Ids before values are read, and BatchUpdateCommand appends WHERE columns after the
 * SET columns.
 */
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace TORMETO.Reminder.DataAccess
{
    /// <summary>
    /// 一括登録・変更用データクラスです。
    /// </summary>
    public class BatchCommandData<T> where T : BusinessEntityBase
    {
        /// <summary>
        /// getData is called once per row to produce the parameter value, while the other arguments
        /// only shape the parameter declaration.
        /// </summary>
        public BatchCommandData(string colName, DbType dbType, int? length, Func<T, object> getData)
        {
            this.ColName = colName;
            this.DbType = dbType;
            this.Length = length;
            this.GetData = getData;
        }

        /// <summary>
        /// カラム名です。
        /// </summary>
        public string ColName { private set; get; }

        /// <summary>
        /// データベース型を取得設定します。
        /// </summary>
        public DbType DbType { private set; get; }

        /// <summary>
        /// データベース長を取得設定します。
        /// </summary>
        public int? Length { private set; get; }

        /// <summary>
        /// エンティティへアクセスするFunc取得用のデリゲートを取得または設定します。
        /// </summary>
        public Func<T, object> GetData;

        /// <summary>
        /// インデックスの値を付与した、IDbDataParameterオブジェクトを取得します。
        /// </summary>
        /// <param name="index">インデックス</param>
        /// <returns>IDbDataParameterオブジェクト</returns>
        public IDbDataParameter GetIDbDataParameter(string index)
        {
            IDbDataParameter data = null;
            // The name is "@" + column + row suffix; for example, column Name with index "2" gives
            // @Name2, matching the placeholders the query builders write.
            var name = "@" + this.ColName + index;
            // Length is passed only when one is given; otherwise the parameter is created from the
            // DbType alone.
            if (!this.Length.HasValue)
            {
                data = DatabaseFactory.CreatePreparedParameter(name, this.DbType);
            }
            else
            {
                data = DatabaseFactory.CreatePreparedParameter(name, this.DbType, this.Length.Value);
            }
            return data;
        }
    }

    /// <summary>
    /// 一括登録・変更処理用のクラスです。
    /// </summary>
    /// <typeparam name="T">対象のエンティティ</typeparam>
    public abstract class BatchCommandBase<T> where T : BusinessEntityBase
    {
        /// <summary>
        /// 同期情報のログ作成メソッドです。
        /// </summary>
        Func<T, string> CreateSyncLogString;

        /// <summary>
        /// 登録、更新ごとのクエリ文を作成します。
        /// </summary>
        /// <param name="numberString">作成するクエリに付与するナンバーの文字列</param>
        /// <returns>クエリ文の文字列</returns>
        protected abstract string CreateQuery(string numberString);

        /// <summary>
        /// 同時セッションを調停する条件を取得設定します。
        /// </summary>
        /// <remarks>
        /// アクセス可能なキーが重複していないか確認します。
        /// </remarks>
        public List<string> Criterias { private set; get; }

        /// <summary>
        /// Databaseのインスタンスです。
        /// </summary>
        protected Database Database { set; get; }

        /// <summary>
        /// 物理テーブル名です。
        /// </summary>
        protected string PhysicalTableName { set; get; }

        /// <summary>
        /// バッチ件数です。
        /// </summary>
        protected int BatchCount { set; get; }

        /// <summary>
        /// エンティティとパラメーター情報をまとめたリストです。
        /// </summary>
        protected List<BatchCommandData<T>> EntityDataList { set; get; }

        /// <summary>
        /// 処理するテーブルの、同期情報ログへ保存するフォーマットのプロパティです。
        /// </summary>
        private string SyncLogFormat { set; get; }

        /// <summary>
        /// BatchCommandBase
        /// のインスタンスです。
        /// </summary>
        /// <param name="physicalTableName">物理テーブル名</param>
        /// <param name="batchCont">バッチ件数</param>
        /// <param name="entityDataList">エンティティとパラメーター情報をまとめたリスト</param>
        /// <param name="createSyncLogString">同期情報のログを作成するデリゲート</param>
        protected BatchCommandBase(string physicalTableName, int batchCont, List<BatchCommandData<T>> entityDataList, Func<T, string> createSyncLogString)
        {
            // Each command object gets its own empty Criterias list and its own Database instance.
            this.PhysicalTableName = physicalTableName;
            this.BatchCount = batchCont;
            this.EntityDataList = entityDataList;
            this.CreateSyncLogString = createSyncLogString;
            this.Criterias = new List<string>();
            this.Database = new Database();
        }

        /// <summary>
        /// バッチ一括処理多件を実行します。
        /// </summary>
        /// <param name="targetList">入力型のリスト</param>
        /// <returns>処理件数</returns>
        public int Execute(List<T> targetList)
        {
            var count = 0;

            // There is one timestamp per Execute call, so every row written by this call gets the
            // same UpdateTime.
            DateTime now = DateTime.Now;

            var totalRowCount = targetList.Count;
            int loopCount = 0;

            // Trace for 25 rows with BatchCount 10: two passes send rows 0-9 and 10-19 through the
            // command prepared on the first pass, leaving totalRowCount at 5. The remaining 5 rows
            // then get a freshly prepared 5-row command. With 20 rows no remainder command is
            // built, and an empty list returns 0 without touching the database.
            while (totalRowCount >= this.BatchCount)
            {
                totalRowCount = totalRowCount - this.BatchCount;
                if (totalRowCount < 0)
                {
                    break;
                }

                if (loopCount == 0)
                {
                    // The command is prepared once because every full batch has the same row
                    // count, and so the same text and parameter list.
                    this.SetPreparedCommand(this.BatchCount);
                }

                // Pass n covers rows n*BatchCount through n*BatchCount+BatchCount-1.
                count += this.SetExecutePreparedCommand(targetList.GetRange(
                        loopCount * this.BatchCount, this.BatchCount), now);

                loopCount++;
            }

            if (loopCount > 0)
            {
                // This count is added too, then the prepared command is cleared so the remainder
                // can prepare one with a different row count.
                count += this.Database.ExecuteBufferingPreparedCommand();
                this.Database.ClearPreparedCommand();
            }

            if (totalRowCount > 0)
            {
                this.SetPreparedCommand(totalRowCount);
                count += this.SetExecutePreparedCommand(targetList.GetRange(loopCount * this.BatchCount, totalRowCount), now);
                count += this.Database.ExecuteBufferingPreparedCommand();
                this.Database.ClearPreparedCommand();
            }

            // count is the sum of every ExecutePreparedCommand and ExecuteBufferingPreparedCommand
            // return value.
            return count;
        }

        /// <summary>
        /// エンティティの独自クラスプロパティに、パラメーター情報の指定があれば、ここで抽出、割当を行います。
        /// </summary>
        protected virtual void SetExecuteData(T target)
        {
        }

        /// <summary>
        /// Where条件のパラメータ設定。指定があれば設定する。
        /// </summary>
        protected virtual int SetWhereParamValue(int paramIndex, object[] paramValues, T item)
        {
            // By default no WHERE values are added, so the index is returned unchanged.
            return paramIndex;
        }

        /// <summary>
        /// クエリパラメーターのサイズを取得します。
        /// </summary>
        protected virtual int ParamSize
        {
            // This is the number of values per row; the value array for a batch holds rows ×
            // ParamSize entries.
            get { return this.EntityDataList.Count; }
        }

        /// <summary>
        /// クエリパラメーター情報の連想配列に、Where条件が追加されていれば登録します。
        /// </summary>
        /// <param name="index">行の番号</param>
        /// <param name="cmdParams">クエリパラメーター情報の連想配列</param>
        protected virtual void SetWherePrams(int index, List<IDbDataParameter> cmdParams)
        {
            return;
        }

        /// <summary>
        /// 実行する、エンティティをパラメータへ設定をします。
        /// </summary>
        /// <param name="targetList">エンティティの配列</param>
        /// <param name="dateTime">絶対的な時間</param>
        /// <returns>処理件数</returns>
        private int SetExecutePreparedCommand(List<T> targetList, DateTime dateTime)
        {
            // Example: 3 columns and 10 rows give a 30-element array filled row by row, so row 1
            // occupies slots 3 to 5.
            var index = this.ParamSize;
            var size = targetList.Count * index;
            var values = new object[size];

            var paramIndex = 0;

            targetList.ForEach(item =>
            {
                // This runs before values are read, so subclass changes such as new Ids end up in
                // the parameters.
                this.SetExecuteData(item);

                IEntityUpdateTime ut = item as IEntityUpdateTime;
                if (ut != null)
                {
                    // Entities that implement IEntityUpdateTime are stamped in place, so the
                    // caller's objects carry the written time afterwards.
                    ut.UpdateTime = dateTime;
                }

                // EntityDataListのデータ設定を行う
                this.EntityDataList.ForEach(data =>
                {
	                values[paramIndex++] = data.GetData(item);
                });

                // WHERE values follow the row's column values, matching the parameter order built
                // in SetPreparedCommand.
                paramIndex = this.SetWhereParamValue(paramIndex, values, item);

                if (this.CreateSyncLogString != null)
                {
                    // Criterias keeps growing across batches and Execute calls, and nothing here
                    // clears it.
                    this.Criterias.Add(this.CreateSyncLogString(item));
                }
            });

            return this.Database.ExecutePreparedCommand(values);
        }


        /// <summary>
        /// SQLの登録を行う。
        /// </summary>
        /// <param name="rowCount">登録行数</param>
        private void SetPreparedCommand(int rowCount)
        {
            var commandText = new StringBuilder();
            var cmdParams = new List<IDbDataParameter>();

            for (int i = 0; i < rowCount; i++)
            {
                // Row index i becomes the suffix, so row 0 uses @Col0 and row 9 uses @Col9, which
                // keeps names unique across the concatenated statements.
                var numberString = i.ToString();

                commandText.AppendLine(this.CreateQuery(numberString));
                this.EntityDataList.ForEach(item =>
                {
                    cmdParams.Add(item.GetIDbDataParameter(numberString));
                });

                // Condition parameters for row i are appended after that row's column parameters,
                // the same order the values use.
                this.SetWherePrams(i, cmdParams);
            }

            this.Database.CreatePreparedCommand(commandText.ToString(), cmdParams.ToArray());
        }
    }

    /// <summary>
    /// 逐次反映を行うための、INSERTバッチ。
    /// </summary>
    public class BatchInsertCommand<T> : BatchCommandBase<T> where T : BusinessEntityBase
    {
        protected int NewId { set; get; }
        /// <summary>
        /// When true, every entity gets a new Id, not only those whose Id is 0.
        /// </summary>
        public bool SetAllNewId { set; get; }

        public BatchInsertCommand(string physicalTableName, int batchCont, List<BatchCommandData<T>> entityDataList, Func<T, string> createSyncLogString, int newId = 0) : base(physicalTableName, batchCont, entityDataList, createSyncLogString)
        {
            // newId is the first Id handed out, and it increases by one for each entity that is
            // assigned an Id.
            this.NewId = newId;
        }

        protected override string CreateQuery(string numberString)
        {
            var queryString = new StringBuilder();
            queryString.Append("INSERT INTO ");
            queryString.Append(this.PhysicalTableName);
            queryString.Append(" (");

            // Columns. ---------------------------------------
            this.EntityDataList.ForEach(item =>
            {
                queryString.Append(item.ColName);
                queryString.Append(", ");
            });

            // Drops the trailing ", " after the last column name.
            queryString.Remove(queryString.Length - 2, 2);

            // Parameters. ------------------------------------
            queryString.Append(") VALUES (");
            this.EntityDataList.ForEach(item =>
            {
                queryString.Append("@");
                queryString.Append(item.ColName);
                // Example for table T, columns A and B, suffix 3: INSERT INTO T (A, B) VALUES
                // (@A3, @B3); with a line break after each placeholder.
                queryString.AppendLine(numberString);
                queryString.Append(", ");
            });

            // Removes the ", " left after the last placeholder's line break.
            queryString.Remove(queryString.Length - 2, 2);
            queryString.Append(");");
            queryString.AppendLine();

            return queryString.ToString();
        }

        protected override void SetExecuteData(T target)
        {
            // IMasterIntId is tested first, and IEntityId is used only for entities that do not
            // implement it.
            if (target is IMasterIntId)
            {
                if (this.SetAllNewId || ((IMasterIntId)target).Id == 0)
                {
                    ((IMasterIntId)target).Id = this.NewId;
                    // Example: with NewId 100, targets with Ids 0, 5, 0 become 100, 5, 101 and
                    // NewId ends at 102; with SetAllNewId they become 100, 101, 102.
                    this.NewId = this.NewId + 1;
                }
            }
            else
            {
                if (target is IEntityId)
                {
                    if (this.SetAllNewId || ((IEntityId)target).Id == 0)
                    {
                        ((IEntityId)target).Id = this.NewId;
                        this.NewId = this.NewId + 1;
                    }
                }
            }
        }
    }

    /// <summary>
    /// 逐次反映を行うための、UPDATEバッチ
    /// </summary>
    public class BatchUpdateCommand<T> : BatchCommandBase<T> where T : BusinessEntityBase
    {
        /// <summary>
        /// エンティティの、Where条件用情報のリストを取得設定します。
        /// </summary>
        protected List<BatchCommandData<T>> EntityConditionList { set; get; }

        public BatchUpdateCommand(string physicalTableName, int batchCont, List<BatchCommandData<T>> entityDataList, Func<T, string> createSyncLogString, List<BatchCommandData<T>> entityConditionList)
            : base(physicalTableName, batchCont, entityDataList, createSyncLogString)
        {
            // May be null; every override below then behaves like the base class and adds no WHERE
            // clause.
            this.EntityConditionList = entityConditionList;
        }

        protected override int ParamSize
        {
            get
            {
                // Example: 3 SET columns plus 1 condition column give 4 values per row.
                var count = base.ParamSize;
                if (this.EntityConditionList != null)
                {
                    count += this.EntityConditionList.Count;
                }

                return count;
            }
        }

        protected override int SetWhereParamValue(int paramIndex, object[] paramValues, T item)
        {
            if (this.EntityConditionList != null)
            {
                this.EntityConditionList.ForEach(data =>
                {
                    paramValues[paramIndex++] = data.GetData(item);
                });
            }

            return paramIndex;
        }

        protected override void SetWherePrams(int index, List<IDbDataParameter> cmdParams)
        {
            if (this.EntityConditionList != null)
            {
                this.EntityConditionList.ForEach(item =>
                {
                    // Uses the same "@" + column + row naming as the SET parameters.
                    cmdParams.Add(item.GetIDbDataParameter(index.ToString()));
                });
            }
        }

        protected override string CreateQuery(string numberString)
        {
            var queryString = new StringBuilder();
            queryString.AppendFormat("UPDATE {0} SET ", this.PhysicalTableName);
            this.EntityDataList.ForEach(item =>
            {
                queryString.Append(item.ColName);
                queryString.Append(" = ");
                queryString.Append("@");
                queryString.Append(item.ColName);
                queryString.Append(numberString);
                queryString.Append(", ");
            });

            queryString.Remove(queryString.Length - 2, 2);

            // WHERE is added only for a non-empty condition list; without it the statement updates
            // every row of the table.
            if (this.EntityConditionList != null && this.EntityConditionList.Any())
            {
                queryString.AppendLine(" WHERE ");
                this.EntityConditionList.ForEach(item =>
                {
                    queryString.Append(item.ColName);
                    queryString.Append(" = ");
                    queryString.Append("@");
                    queryString.Append(item.ColName);
                    queryString.Append(numberString);
                    queryString.Append(" AND ");
                });

                // Removing 4 characters strips "AND " and leaves one space, for example UPDATE T
                // SET A = @A0 WHERE Id = @Id0 ; with a line break after WHERE.
                queryString.Remove(queryString.Length - 4, 4);
            }

            queryString.Append(";");
            queryString.AppendLine();

            return queryString.ToString();
        }
    }
}
