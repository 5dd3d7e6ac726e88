/*
 * Maps the EInvoiceEDocLink table, five columns keyed by Id, onto the TableGateway base. The
 * overrides supply the table name, columns and keys, and the public methods build parameter lists
 * for the base's key-select, insert and update commands. Parameter names are the column names
 * prefixed with @, so these lists must stay in step with s_Columns and s_Keys. Delete builds its
 * own DELETE statement instead of using a base command.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using TORMETO.BaseFramework.DB;

namespace TORMETO.EITool
{
    /// <summary>
    /// EInvoiceEDocLinkテーブル操作を行います。
    /// </summary>
    class EInvoiceEDocLinkGateway : TableGateway
    {
        /// <summary>
        /// Default table name, which the second constructor can replace.
        /// </summary>
        private string m_Table = "EInvoiceEDocLink";

        #region インスタンスの生成

        /// <summary>
        /// インスタンスを生成します。
        /// </summary>
        public EInvoiceEDocLinkGateway()
        {
        }

        /// <summary>
        /// 指定された情報を用いて、インスタンスを生成します。
        /// </summary>
        /// <param name="table">対象テーブル名</param>
        public EInvoiceEDocLinkGateway(String table)
        {
            // A null or empty name keeps the default table.
            if (!string.IsNullOrEmpty(table))
            {
                this.m_Table = table;
            }
        }

        #endregion

        #region オーバーライド

        #region 抽象プロパティ

        /// <summary>
        /// テーブル名を取得します。
        /// </summary>
        protected override string Table
        {
            get { return this.m_Table; }
        }

        /// <summary>
        /// テーブルのカラムを取得します。
        /// </summary>
        protected override string[] Columns
        {
            // Static arrays are shared by every instance, whatever table name it was given.
            get { return s_Columns; }
        }

        #endregion

        #region 可変プロパティ

        /// <summary>
        /// キーとなるカラム名を取得します。
        /// </summary>
        protected override string[] Keys
        {
            get { return s_Keys; }
        }

        #endregion

        #region データベース操作

        /// <summary>
        /// テーブルから情報を取得します。
        /// </summary>
        /// <param name="id">ID</param>
        /// <returns>テーブルの情報</returns>
        public virtual IDataReader Select(Int32 id)
        {
            var parameter = new List<IDbDataParameter>();
            // Only @Id is bound, matching the single key in s_Keys.
            parameter.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

            return base.ExecuteReader(base.SelectByKeysQuery, parameter);
        }

        /// <summary>
        /// 新しいレコードをテーブルに追加します。
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="linkType">リンクタイプ</param>
        /// <param name="linkId">リンクID</param>
        /// <param name="url">URL</param>
        /// <param name="updateTime">更新日時</param>
        /// <returns></returns>
        public virtual Int32 Insert(Object id, Object linkType, Object linkId, Object url, Object updateTime)
        {
            var parameter = new List<IDbDataParameter>();
            // Values arrive as Object, so the caller decides what goes in each slot; the DbType
            // given here fixes how each value is sent.
            parameter.Add(DatabaseFactory.CreateParameter("@Id", System.Data.DbType.Int32, id));
            parameter.Add(DatabaseFactory.CreateParameter("@LinkType", System.Data.DbType.Int16, linkType));
            parameter.Add(DatabaseFactory.CreateParameter("@LinkId", System.Data.DbType.Int32, linkId));
            // URL is bound as a string with a length of 4000.
            parameter.Add(DatabaseFactory.CreateParameter("@URL", System.Data.DbType.String, 4000, url));
            parameter.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

            return base.ExecuteCommand(base.InsertCommand, parameter);
        }

        /// <summary>
        /// ログ出力用のクエリに文字列を返却します。
        /// </summary>
        internal string InsertCommandString
        {
            // Exposes the insert command text so it can be written to the log.
            get { return base.InsertCommand.ToString(); }
        }

        /// <summary>
        /// 指定されたレコードをテーブルから更新します。
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="linkType">リンクタイプ</param>
        /// <param name="linkId">リンクID</param>
        /// <param name="url">URL</param>
        /// <param name="updateTime">更新日時</param>
        /// <returns>0 : 更新されてない、NULL : KEYの設定なし、 1 : 更新された、-1: エラー</returns>
        public virtual Int32 Update(Object id, Object linkType, Object linkId, Object url, Object updateTime)
        {
            var parameter = new List<IDbDataParameter>();
            // Binds the same five parameters as Insert, under the same names.
            parameter.Add(DatabaseFactory.CreateParameter("@Id", System.Data.DbType.Int32, id));
            parameter.Add(DatabaseFactory.CreateParameter("@LinkType", System.Data.DbType.Int16, linkType));
            parameter.Add(DatabaseFactory.CreateParameter("@LinkId", System.Data.DbType.Int32, linkId));
            parameter.Add(DatabaseFactory.CreateParameter("@URL", System.Data.DbType.String, 4000, url));
            parameter.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

            return base.ExecuteCommand(base.UpdateCommand, parameter);
        }

        /// <summary>
        /// 指定されたエリア&IDに含まれるレコードをテーブルから削除します。
        /// </summary>
        /// <param name="id">ID</param>
        /// <returns> 0 : 削除対象なし、 1 : 削除された、-1: エラー</returns>
        public virtual Int32 Delete(Int32 id)
        {
            var parameter = new List<IDbDataParameter>();
            parameter.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

            // The statement is built here from base.TableForArea, with Id as its only condition.
            // id is bound as a parameter, not placed in the text.
            StringBuilder sb = new StringBuilder("DELETE FROM " + base.TableForArea + " WHERE Id = @Id ");

            return base.ExecuteCommand(sb, parameter);
        }

        #endregion

        #endregion

        // カラム一覧
        private static string[] s_Columns = new string[]
        {
			"Id",
			"LinkType",
			"LinkId",
			"URL",
			"UpdateTime",
        };

        // キー
        private static string[] s_Keys = new string[]
        {
			"Id",
        };
    }
}
