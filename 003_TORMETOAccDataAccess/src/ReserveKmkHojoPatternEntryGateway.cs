/*
 * Handles bulk deletion from the ReserveKmkHojoPatternEntry table, which is declared to the base
 * class with three columns and no key columns. One DeleteAll removes every row for a single
 * pattern id. The other removes rows whose chosen column value is in a list of ids: it builds one
 * numbered parameter per id and joins the parameter names into an IN list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// テーブルReserveKmkHojoPatternEntryのゲートウェイクラス
    /// </summary>
    internal class ReserveKmkHojoPatternEntryGateway : TableGateway
    {
        #region アクセスメソッド
        /// <summary>
        /// 指定されたパターンのデータを削除するDELETEコマンドを実行します
        /// </summary>
        /// <returns>影響を受けた行数</returns>
        public virtual int DeleteAll(int patternId)
        {
            // This overload passes no DbType, so the parameter type is left to
            // DatabaseFactory.CreateParameter; it also collects parameters in an ArrayList, where
            // the other overload uses a typed list.
            ArrayList cmdParams = new ArrayList();
            cmdParams.Add(DatabaseFactory.CreateParameter("@PatternId", patternId));

            StringBuilder cmd = new StringBuilder("DELETE FROM " + TableForArea + " WHERE PatternId = @PatternId");

            return base.ExecuteCommand(cmd, cmdParams);
        }

        /// <summary>
        /// 指定された列の値がidリストに含まれるデータを削除するDELETEコマンドを実行します
        /// </summary>
        /// <param name="columnName">列名</param>
        /// <param name="idList">idリスト</param>
        /// <returns>影響を受けた行数</returns>
        public virtual int DeleteAll(string columnName, List<int> idList)
        {
            // columnName is written straight into the SQL text, so only names listed in s_Columns
            // are accepted; any other value, including null, throws ArgumentException.
            if (Array.IndexOf(s_Columns, columnName) < 0)
                throw new ArgumentException("columnName");

            // 空のidリストでは削除対象がない
            if (idList.Count == 0)
                return 0;

            List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();
            int inParamNumber = 1;
            List<string> inParamNames = new List<string>();

            // IN句の中の値を作成
            idList.ForEach(id =>
            {
                // For example, columnName KmkId with ids [7, 9] gives @KmkId1 and @KmkId2, because
                // the counter starts at 1 and is post-incremented. The statement becomes DELETE
                // FROM table WHERE KmkId IN (@KmkId1, @KmkId2);
                string inParamName = string.Format("@{0}{1}", columnName, inParamNumber++);

                inParamNames.Add(inParamName);
                // Each id is sent as an Int32 parameter and is never spliced into the SQL.
                cmdParam.Add(DatabaseFactory.CreateParameter(inParamName, DbType.Int32, id));
            });

            StringBuilder cmd = new StringBuilder();
            cmd.Append("DELETE FROM " + TableForArea);
            cmd.AppendFormat(" WHERE {0} IN ({1});", columnName, string.Join(", ", inParamNames.ToArray()));

            // Returns the number of rows removed; ids that match nothing add nothing to the count.
            return base.ExecuteCommand(cmd, cmdParam);
        }

        #endregion

        /// <summary>
        /// テーブル名
        /// </summary>
        private string m_Table = "ReserveKmkHojoPatternEntry";

        /// <summary>
        /// テーブル名
        /// </summary>
        protected override string Table
        {
            get { return this.m_Table; }
        }

        /// <summary>
        /// 列名
        /// </summary>
        private static string[] s_Columns = { "PatternId", "KmkId", "HojoId" };

        /// <summary>
        /// 列名
        /// </summary>
        protected override string[] Columns
        {
            get { return s_Columns; }
        }

        public ReserveKmkHojoPatternEntryGateway()
        {
        }

        public ReserveKmkHojoPatternEntryGateway(string table)
        {
            if (true == string.IsNullOrEmpty(table))
                return;

            this.m_Table = table;
        }

        /// <summary>
        /// 主キー項目名
        /// </summary>
        private static string[] s_Keys = { };

        /// <summary>
        /// 主キー項目名
        /// </summary>
        protected override string[] Keys
        {
            // The key list is empty, so this class deletes only by pattern or by a column's id
            // list.
            get { return s_Keys; }
        }
    }
}
