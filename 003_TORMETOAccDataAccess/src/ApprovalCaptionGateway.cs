/*
 * Reads and writes a table of four short caption strings plus an update time, through the
 * TableGateway base class. The table name defaults to ApprovalCaption and can be overridden per
 * instance. The column list and an empty key list are exposed to the base class through overridden
 * properties. Insert and Update bind the same five named parameters and pass them to the base
 * class's prepared insert or update command. Delete issues a DELETE with no WHERE clause, so it
 * clears the whole table.
 */
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 電子押印情報 情報を処理する TableGateway クラス
    /// </summary>
    class ApprovalCaptionGateway : TableGateway
    {
        #region プロパティ

        /// <summary>
        /// Per-instance table name returned by Table; only the string constructor can change it.
        /// </summary>
        private string m_Table = "ApprovalCaption";

        /// <summary>
        /// テーブル名
        /// </summary>
        protected override string Table
        {
            get
            {
                return m_Table;
            }
        }

        /// <summary>
        /// カラム名の配列
        /// </summary>
        protected override string[] Columns
        {
            // Shared static array, so the same instance goes to every caller and to every gateway
            // of this type; modifying it would affect them all.
            get { return s_Columns; }
        }

        #endregion
        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ApprovalCaptionGateway() { }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="table">使用テーブル</param>
        public ApprovalCaptionGateway(string table)
        {
            // A null or empty argument keeps the default name, so new ApprovalCaptionGateway("")
            // behaves like the parameterless constructor.
            if (!string.IsNullOrEmpty(table))
                m_Table = table;
        }
        #endregion
        /// <summary>
        /// キー カラム名の配列
        /// </summary>
        /// <remarks>
        /// 各キー項目の名称を格納した配列を返します。
        /// 主キーが単一の場合は要素の数は 1 となります。
        /// 複合キーの場合には主キーを構成する各キー項目の
        /// 数と同等の大きさを持つ配列が返されます。
        /// </remarks>
        protected override string[] Keys
        {
            // Returns an empty array, so this gateway declares no key columns at all.
            get { return s_Keys; }
        }

        #region Insert データを追加します。
        /// <summary>
        /// データを追加します。
        /// </summary>
        /// <param name="caption1">キャプション１</param>
        /// <param name="caption2">キャプション２</param>
        /// <param name="caption3">キャプション３</param>
        /// <param name="caption4">キャプション４</param>
        /// <param name="updateTime">更新日時</param>
        /// <returns>登録件数</returns>
        public virtual int Insert(object caption1, object caption2, object caption3, object caption4, object updateTime)
        {
            // Parameter names are the @-prefixed column names from s_Columns. Each caption is
            // bound as a string of size 10 and UpdateTime as a DateTime, in the same column order.
            List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

            // キャプション１
            cmdParam.Add(DatabaseFactory.CreateParameter("@Caption1", DbType.String, 10, caption1));
            // キャプション２
            cmdParam.Add(DatabaseFactory.CreateParameter("@Caption2", DbType.String, 10, caption2));
            // キャプション３
            cmdParam.Add(DatabaseFactory.CreateParameter("@Caption3", DbType.String, 10, caption3));
            // キャプション４
            cmdParam.Add(DatabaseFactory.CreateParameter("@Caption4", DbType.String, 10, caption4));

            // 更新日時
            cmdParam.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

            // ExecuteCommand returns the affected-row count, which becomes the method's result.
            return base.ExecuteCommand(this.InsertCommand, cmdParam);
        }
        #endregion

        #region Update 電子押印情報を更新します。
        /// <summary>
        /// 電子押印情報を更新します。
        /// </summary>
        /// <param name="caption1">キャプション１</param>
        /// <param name="caption2">キャプション２</param>
        /// <param name="caption3">キャプション３</param>
        /// <param name="caption4">キャプション４</param>
        /// <param name="updateTime">更新日時</param>
        /// <returns>更新件数</returns>
        public virtual int Update(object caption1
                                    ,object caption2
                                    ,object caption3
                                    ,object caption4
                                    ,object updateTime)
        {
            List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();

            // キャプション１
            cmdParam.Add(DatabaseFactory.CreateParameter("@Caption1", DbType.String, 10, caption1));
            // キャプション２
            cmdParam.Add(DatabaseFactory.CreateParameter("@Caption2", DbType.String, 10, caption2));
            // キャプション３
            cmdParam.Add(DatabaseFactory.CreateParameter("@Caption3", DbType.String, 10, caption3));
            // キャプション４
            cmdParam.Add(DatabaseFactory.CreateParameter("@Caption4", DbType.String, 10, caption4));
            // 更新日時
            cmdParam.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

            // Binds the same five parameters as Insert but runs the base class's UpdateCommand,
            // and returns the count of updated rows.
            return base.ExecuteCommand(this.UpdateCommand, cmdParam);
        }
        #endregion
        #region Delete 電子押印情報を削除します。

        /// <summary>
        /// 電子押印情報を削除します。
        /// </summary>
        /// <returns>削除された行数</returns>
        public virtual int Delete()
        {
            List<IDbDataParameter> cmdParam = new List<IDbDataParameter>();
            // Uses TableForArea rather than Table. No WHERE clause is appended and the parameter
            // list stays empty, so every row of that table is removed.
            StringBuilder query = new StringBuilder("DELETE FROM " + this.TableForArea);

            return base.ExecuteCommand(query, cmdParam);
        }

        #endregion

        #region 静的メンバ
        /// <summary>
        /// The base class sees the columns in this order, and Insert and Update bind exactly one
        /// parameter per entry.
        /// </summary>
        private static string[] s_Columns = new string[] {
            "Caption1",
            "Caption2",
            "Caption3",
            "Caption4",
            "UpdateTime"
        };
        private static string[] s_Keys = new string[] {};
        #endregion
    }
}
