/*
 * Writes lists of entities to one database table in blocks of rows. The caller describes each
 * column with a BatchCommandData: a column name, a DbType, an optional length and a getter. A
 * subclass supplies the SQL for one row through CreateQuery. Execute cuts the list into blocks of
 * BatchCount rows and prepares one command holding that many statements. Each statement's
 * parameters are named "@" + column + row index. For each block it fills a flat value array and
 * hands it to the Database object. Every processed entity gets one shared update time. When a log
 * function is given, one string per entity is added to Criterias.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.Log;
using TORMETO.ApplicationIntegration;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// バッチ処理:列情報クラス
    /// </summary>
    public class BatchCommandData<T> where T : BusinessEntityBase
    {
        /// <summary>
        /// Reads this column's value from an entity; the result lands in the value array at the
        /// same position as the parameter GetIDbDataParameter creates for it.
        /// </summary>
        public Func<T, object> GetData;
        public string ColName { get; private set; }
        public DbType DbType { get; private set; }
        /// <summary>
        /// Null means the parameter is created without a size.
        /// </summary>
        public int? Length { get; private set; }

        public BatchCommandData(string colName, DbType dbType, int? length, Func<T, object> getValueFunc)
        {
            ColName = colName;
            DbType = dbType;
            Length = length;
            GetData = getValueFunc;
        }

        public BatchCommandData(string colName, DbType dbType, Func<T, object> getValueFunc)
            : this(colName, dbType, null, getValueFunc)
        {
        }

        public IDbDataParameter GetIDbDataParameter(string index)
        {
            IDbDataParameter param = null;
            string paramName = "@" + ColName + index;
            if (!this.Length.HasValue)
            {
                param = DatabaseFactory.CreatePreparedParameter(paramName, this.DbType);
            }
            else
            {
                param = DatabaseFactory.CreatePreparedParameter(paramName, this.DbType, this.Length.Value);
            }
            return param;
        }
    }

    public abstract class BatchCommandBase<T> where T : BusinessEntityBase
    {
        #region プロパティ

        /// <summary>
        /// ログ出力用の条件句情報保持
        /// </summary>
        public List<string> Criterias { get; private set; }

        /// <summary>
        /// バッチコマンドクエリ、処理区分
        /// </summary>
        protected Database Database { get; set; }

        protected string PhysicalTableName { get; set; }

        /// <summary>対象テーブル名（同期ログに書く名前）</summary>
        public string TargetTable { get { return this.PhysicalTableName; } }
        /// <summary>
        /// Rows per prepared command; forced to 1 when IsSingleExecute is true.
        /// </summary>
        protected int BatchCount { get; set; }

        /// <summary>
        /// The order of this list fixes both the placeholder order in the SQL and the value order
        /// in the array, so the two always line up.
        /// </summary>
        protected List<BatchCommandData<T>> EntityDataList { get; set; }

        private string SyncLogFormat { get; set; }
        /// <summary>
        /// When null, nothing is added to Criterias.
        /// </summary>
        private Func<T, string> CreateSyncLogString { get; set; }

        #endregion

        #region コンストラクタ

        protected BatchCommandBase(string physicalTableName, int batchCont,
            List<BatchCommandData<T>> entityDataList, Func<T, string> createSyncLogString)
        {

            this.PhysicalTableName = physicalTableName;
            // IsSingleExecute is read once here, so the server settings at construction time
            // decide whether rows are grouped.
            this.BatchCount = IsSingleExecute ? 1 : batchCont;
            this.EntityDataList = entityDataList;
            this.CreateSyncLogString = createSyncLogString;
            this.Criterias = new List<string>();
            this.Database = new Database();
        }
        #endregion



        #region メソッド

        /// <summary>
        /// True only for PostgreSQL with the Standard client type; then every statement carries a
        /// single row.
        /// </summary>
        private static bool IsSingleExecute
        {
            get {
                //SaasのStandardでPostgreSQLの場合は、バッチ処理を行わない
                return DatabaseFactory.ServerType == DatabaseServerType.PostgreSQL
                    &&  DatabaseFactory.SaasClientType == SaasClientType.Standard;
            }
        }
       

        /// <summary>
        /// 引数　targetListを指定件数単位で実行する
        /// </summary>
        /// <param name="targetList">処理対象</param>
        public int Execute(List<T> targetList)
        {
            int ret = 0;

            //共通で利用するために更新日時制御を行う。
            DateTime now = DateTime.Now;

            //指定された数単位で処理を繰り返す。
            int targetCount = targetList.Count;
            // Counts the full blocks processed and also gives the start index of the next slice.
            int loopCount = 0;

            // Example: 25 targets with BatchCount 10 run two full blocks (targetCount 25, 15, 5),
            // then a remainder of 5 starting at index 20.
            while (targetCount >= this.BatchCount)
            {
                targetCount = targetCount - this.BatchCount;

                //1回目だけ、コマンドオブジェクトをセットする
                if (loopCount == 0)
                {
                    // The command text depends only on the row count, so all full blocks share the
                    // command prepared on the first pass.
                    this.SetPreparedCommand(this.BatchCount);
                }

                ret += this.SetExecutePreparedCommand(targetList.GetRange(loopCount * this.BatchCount, this.BatchCount), now);

                loopCount++;
            }
            //ループを行った後にコマンドオブジェクトを実行する
            if (loopCount > 0)
            {
                // After all full blocks have gone through ExecutePreparedCommand, the buffered
                // command is executed and then cleared so the remainder can prepare its own.
                ret += this.Database.ExecuteBufferingPreparedCommand();

                this.Database.ClearPreparedCommand();
            }

            //指定された数に満たない量が残った場合は、そのまま実行する
            if (targetCount > 0)
            {
                // The remainder needs a separate command because its statement count differs; 5
                // leftovers prepare statements numbered 0 to 4.
                this.SetPreparedCommand(targetCount);

                ret += this.SetExecutePreparedCommand(targetList.GetRange(loopCount * this.BatchCount, targetCount), now);

                //ループ回数に関係なく、ここでコマンドオブジェクトを実行する
                ret += this.Database.ExecuteBufferingPreparedCommand();

                this.Database.ClearPreparedCommand();
            }

            // An empty list runs neither branch and returns 0.
            return ret;
        }

        /// <summary>
        /// Hook run on each entity before its values are read; BatchInsertCommand assigns IDs here.
        /// </summary>
        protected virtual void SetExecuteData(T target) { }

        #region クエリ作成処理
        /// <summary>
        /// Hook that appends WHERE values after an entity's column values; it must return the next
        /// free index in paramValues.
        /// </summary>
        protected virtual int SetWhereParamValue(int paramIndex, object[] paramValues, T item)
        {
            return paramIndex;
        }

        /// <summary>
        /// Values per row; must equal the parameters SetPreparedCommand adds per row, or the array
        /// would not match the command.
        /// </summary>
        protected virtual int ParamSize
        {
            get
            {
                return this.EntityDataList.Count;
            }
        }
        #endregion

        #region パラメータ作成処理

        /// <summary>
        /// Hook that adds a row's WHERE parameters after its column parameters.
        /// </summary>
        protected virtual void SetWherePrams(int index, List<IDbDataParameter> cmdParams)
        {

        }

        #endregion

        #region Executeの実行・分離

        /// <summary>
        /// 指定された件数で、コマンドを実行します
        /// </summary>
        /// <param name="targetList">処理対象</param>
        /// <param name="dateTime">更新日時</param>
        /// <returns>処理件数</returns>
        private int SetExecutePreparedCommand(List<T> targetList, DateTime dateTime)
        {
            int paramSize = ParamSize;
            // Row-major layout: row r uses indices r*paramSize to r*paramSize+paramSize-1.
            int paramCount = targetList.Count * paramSize;

            object[] values = new object[paramCount];

            int paramIndex = 0;

            targetList.ForEach(item =>
            {
                // Runs before the getters so values set here, such as new IDs, are the ones
                // written.
                SetExecuteData(item);

                // 更新日をセットする
                IEntityUpdateTime timeItem = item as IEntityUpdateTime;
                if (timeItem != null)
                {
                    // All entities in one Execute, including the remainder block, get the same
                    // timestamp.
                    timeItem.UpdateTime = dateTime;
                }

                this.EntityDataList.ForEach(data =>
                {
                    values[paramIndex++] = data.GetData(item);
                });

                // Whereに条件がある場合は追加する
                paramIndex = this.SetWhereParamValue(paramIndex, values, item);

                // ログ出力用
                if (this.CreateSyncLogString != null)
                {
                    // Called after ID assignment, so the log string sees the assigned values.
                    Criterias.Add(this.CreateSyncLogString(item));
                }
            });

            // targetList must have the row count SetPreparedCommand was called with, or the array
            // length will not match the parameter count.
            return this.Database.ExecutePreparedCommand(values);
        }

        /// <summary>
        /// Insert、Updateコマンドを定義する
        /// </summary>
        private void SetPreparedCommand(int rowCount)
        {

            StringBuilder queryString = new StringBuilder();
            List<IDbDataParameter> cmdParams = new List<IDbDataParameter>();

            // Each row adds a full statement and then its parameters, in the same order the values
            // are filled.
            for (int i = 0; i < rowCount; i++)
            {
                string numberString = i.ToString();

                queryString.AppendLine(this.CreateQuery(numberString));

                this.EntityDataList.ForEach(item =>
                {
                    cmdParams.Add(item.GetIDbDataParameter(numberString));
                });

                this.SetWherePrams(i, cmdParams);
            }
            this.Database.CreatePreparedCommand(queryString.ToString(), cmdParams.ToArray());
        }

        #endregion

        #endregion

    	/// <summary>
    	/// Returns one statement whose placeholders end in numberString.
    	/// </summary>
    	protected abstract string CreateQuery(string numberString);

    }
}
