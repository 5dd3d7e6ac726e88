/*
 * Reads and writes rows of the Bu table keyed by Id, holding MgrId, Code, ExtendedCode, Name,
 * Kana, a Deletable flag, OrgId, UpdateTime and TaxCategory. Unlike its sibling gateways, it
 * derives from BuGatewayBase and overrides only Table and Keys. It also exposes names as
 * compile-time constants through TableName, a nested Columns class and TableMap. Select, Insert
 * and Update bind parameters and call statements from the base, and Delete builds its own SQL
 * against TableForArea.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework.DB;
using System.Data;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 部門Gateway テーブルアクセスクラス
    /// </summary>
    internal class BuGateway : BuGatewayBase
    {
        // 処理及びSQL用パラメータ定義
        internal static String[] s_Columns = new String[] {
            "Id",
            "MgrId",
            "Code",
            "ExtendedCode",
            "Name",
            "Kana",
            "Deletable",
            "OrgId",
            "UpdateTime",
            "TaxCategory"
        };

        // キー定義
        private static String[] s_Keys = new String[] {
            "Id"
        };

        // テーブル名
        private String m_Table = "Bu";
        /// <summary>
        /// This constant equals the default m_Table value, but the two are separate literals. A
        /// gateway built with another table name still reports "Bu" here.
        /// </summary>
        public new const string TableName = "Bu";
        /// <summary>
        /// Holds three of the ten names in s_Columns as constants. The strings must stay spelled
        /// exactly like the entries in s_Columns.
        /// </summary>
        public new static class Columns
        {
            /// <summary>
            /// Matches the Deletable column that Insert and Update bind as Int16.
            /// </summary>
            public const string Deletable = "Deletable";
            /// <summary>
            /// Matches the single key in s_Keys.
            /// </summary>
            public const string Id = "Id";
            /// <summary>
            /// Matches the MgrId column that Insert and Update bind as Int32.
            /// </summary>
            public const string MgrId = "MgrId";
        }
        /// <summary>
        /// A third place where the table name "Bu" appears as its own literal.
        /// </summary>
        public static class TableMap
        {
            /// <summary>
            /// Must be kept equal to TableName and the default m_Table by hand if the table is
            /// renamed.
            /// </summary>
            public const string Name = "Bu";
        }

        #region 初期化
        /// <summary>
        /// デフォルトテーブル名でのコンストラクタ
        /// </summary>
        public BuGateway()
        {
        }

        /// <summary>
        /// テーブル名指定でのコンストラクタ
        /// </summary>
        /// <param name="table">テーブル名</param>
        public BuGateway(String table)
        {
            // A null or empty argument keeps "Bu"; any other string is used as the table name as
            // given.
            if (!String.IsNullOrEmpty(table))
            {
                this.m_Table = table;
            }
        }

        /// <summary>
        /// 処理用テーブル名
        /// </summary>
        protected override String Table
        {
            // Returns the name fixed in the constructor.
            get  { return this.m_Table; }
        }


        /// <summary>
        /// 処理用キー
        /// </summary>
        protected override String[] Keys
        {
            // Id is the sole key, so Select and Delete take one Int32.
            get  { return s_Keys; }
        }
        #endregion

        #region 処理メソッド
        /// <summary>
        /// SELECTメソッド（KeysTypeByECS）
        /// </summary>
        public virtual IDataReader Select(Int32 id)
        {
            // Only @Id is bound for the base key query.
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();

            parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

            // The returned reader is not closed here; the caller owns and disposes it.
            return base.ExecuteReader(base.SelectByKeysQuery, parameters);
        }
        // <summary>
        /// INSERTメソッド（KeysType０）
        // </summary>
        public virtual Int32 Insert(
            Object id,
            Object mgrId,
            Object code,
            Object extendedCode,
            Object name,
            Object kana,
            Object deletable,
            Object orgId,
            Object updateTime,
            Object taxCategory)
        {
            // Parameters follow s_Columns order and carry each column's DbType.
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();

            parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            parameters.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));
            // Text columns pass an explicit size: Code is a fixed-length 6, ExtendedCode 20, Name
            // 40 and Kana 5.
            parameters.Add(DatabaseFactory.CreateParameter("@Code", DbType.StringFixedLength, 6, code));
            parameters.Add(DatabaseFactory.CreateParameter("@ExtendedCode", DbType.String, 20, extendedCode));
            parameters.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 40, name));
            parameters.Add(DatabaseFactory.CreateParameter("@Kana", DbType.String, 5, kana));
            // Deletable and TaxCategory bind as Int16. UpdateTime binds as DateTime and is taken
            // from the caller, not set here.
            parameters.Add(DatabaseFactory.CreateParameter("@Deletable", DbType.Int16, deletable));
            parameters.Add(DatabaseFactory.CreateParameter("@OrgId", DbType.Int32, orgId));
            parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
            parameters.Add(DatabaseFactory.CreateParameter("@TaxCategory", DbType.Int16, taxCategory));

            // Returns the Int32 from ExecuteCommand for the base insert command.
            return base.ExecuteCommand(base.InsertCommand, parameters);
        }
        /// <summary>
        /// UPDATEメソッド（KeysType０）
        // </summary>
        public virtual Int32 Update(
            Object id,
            Object mgrId,
            Object code,
            Object extendedCode,
            Object name,
            Object kana,
            Object deletable,
            Object orgId,
            Object updateTime,
            Object taxCategory)
        {
            // Same ten bindings and sizes as Insert; a change to one list must be copied to the
            // other.
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();

            parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            parameters.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));
            parameters.Add(DatabaseFactory.CreateParameter("@Code", DbType.StringFixedLength, 6, code));
            parameters.Add(DatabaseFactory.CreateParameter("@ExtendedCode", DbType.String, 20, extendedCode));
            parameters.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 40, name));
            parameters.Add(DatabaseFactory.CreateParameter("@Kana", DbType.String, 5, kana));
            parameters.Add(DatabaseFactory.CreateParameter("@Deletable", DbType.Int16, deletable));
            parameters.Add(DatabaseFactory.CreateParameter("@OrgId", DbType.Int32, orgId));
            parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
            parameters.Add(DatabaseFactory.CreateParameter("@TaxCategory", DbType.Int16, taxCategory));

            // Only the base command differs from Insert.
            return base.ExecuteCommand(base.UpdateCommand, parameters);
        }
        /// <summary>
        /// DELETEメソッド（KeysType１）
        // </summary>
        public virtual Int32 Delete(Int32 id)
        {
            // The id is bound as a parameter; only the table name is concatenated into the SQL.
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();

            parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

            // TableForArea, not Table, supplies the name. For id 12 this deletes the rows whose Id
            // is 12.
            StringBuilder commandText = new StringBuilder(
                "DELETE FROM " + base.TableForArea + " WHERE Id = @Id ");
            return base.ExecuteCommand(commandText, parameters);
        }
        #endregion
    }
}
