/*
 * Gives typed access to rows of the BuGroup table: fetch by Id, insert, update and delete. Each
 * method builds a fresh ADO.NET parameter list and passes it to the inherited ExecuteReader or
 * ExecuteCommand. Select, insert and update reuse SQL from the inherited SelectByKeysQuery,
 * InsertCommand and UpdateCommand, while Delete writes its own statement against
 * base.TableForArea. Public length constants describe the string columns, and the same numbers
 * appear as sizes in the parameter calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// BuGroupGatewayクラスの概要の説明です
    /// </summary>
    class BuGroupGateway : TableGateway
    {
        /// <summary>
        /// テーブル名
        /// </summary>
        string m_Table = "BuGroup";
        /// <summary>
        /// Public sizes of the string columns: Code 7, ExtendedCode 20, Kana 5 and Name 40. Insert
        /// and Update pass these sizes as literal numbers, so changing a constant here does not
        /// change the parameters, and both must be edited together.
        /// </summary>
        public const int CodeLength = 7;
        public const int ExtendedCodeLength = 20;
        public const int KanaLength = 5;
        public const int NameLength = 40;

        /// <summary>
        /// テーブル名
        /// </summary>
        protected override string Table
        {
            get { return m_Table; }
        }

        /// <summary>
        /// テーブルのカラム
        /// </summary>
        protected override string[] Columns
        {
            // Eight columns are supplied to the inherited members through this override, in the
            // same order Insert and Update bind their parameters.
            get { return BuGroupGateway.s_Columns; }
        }

        /// <summary>
        /// テーブルのカラム
        /// </summary>
        static string[] s_Columns = new string[8] { 
					"Id", 
					"MgrId", 
					"Code", 
					"ExtendedCode", 
					"Kana", 
					"Name", 
					"OrgId", 
					"UpdateTime" };


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BuGroupGateway()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BuGroupGateway(string table)
        {
            // A null or empty argument keeps the default BuGroup table name.
            if (!string.IsNullOrEmpty(table))
            {
                m_Table = table;
            }
        }

        /// <summary>
        /// キーのカラム
        /// </summary>
        protected override string[] Keys
        {
            // Id is the single key column, matching the one @Id parameter of Select and Delete.
            get { return BuGroupGateway.s_Keys; }
        }

        /// <summary>
        /// キーのカラム
        /// </summary>
        static string[] s_Keys = new string[1] { "Id" };

        /// <summary>
        /// 単一レコード取得
        /// </summary>
        /// <returns>レコードを持つIDataReader</returns>
        public virtual IDataReader Select(int id/*INT*/)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            // The caller owns the returned reader and should close it after reading the row.
            prms.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

            return base.ExecuteReader(base.SelectByKeysQuery, prms);
        }



        /// <summary>
        /// テーブルにレコードを挿入
        /// </summary>
        public virtual int Insert(object id/*INT*/, object mgrId/*INT*/, object code/*CHAR*/, object extendedCode/*VARCHAR*/, object kana/*NVARCHAR*/, object name/*NVARCHAR*/, object orgId/*INT*/, object updateTime/*DATETIME*/)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            // Parameters follow s_Columns order. Arguments are object so any boxed value can be
            // passed, with DbType and size deciding how it is sent. Code goes as a fixed-length
            // string of 7; ExtendedCode, Kana and Name go as strings of at most 20, 5 and 40.
            prms.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            prms.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));
            prms.Add(DatabaseFactory.CreateParameter("@Code", DbType.StringFixedLength, 7, code));
            prms.Add(DatabaseFactory.CreateParameter("@ExtendedCode", DbType.String, 20, extendedCode));
            prms.Add(DatabaseFactory.CreateParameter("@Kana", DbType.String, 5, kana));
            prms.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 40, name));
            prms.Add(DatabaseFactory.CreateParameter("@OrgId", DbType.Int32, orgId));
            prms.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

            return base.ExecuteCommand(base.InsertCommand, prms);
        }


        /// <summary>
        /// テーブル情報を更新
        /// </summary>
        public virtual int Update(object id/*INT*/, object mgrId/*INT*/, object code/*CHAR*/, object extendedCode/*VARCHAR*/, object kana/*NVARCHAR*/, object name/*NVARCHAR*/, object orgId/*INT*/, object updateTime/*DATETIME*/)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            // Uses the same parameters, types and sizes as Insert. Keep the two lists and the
            // length constants in step when a column changes.
            prms.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            prms.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));
            prms.Add(DatabaseFactory.CreateParameter("@Code", DbType.StringFixedLength, 7, code));
            prms.Add(DatabaseFactory.CreateParameter("@ExtendedCode", DbType.String, 20, extendedCode));
            prms.Add(DatabaseFactory.CreateParameter("@Kana", DbType.String, 5, kana));
            prms.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 40, name));
            prms.Add(DatabaseFactory.CreateParameter("@OrgId", DbType.Int32, orgId));
            prms.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

            return base.ExecuteCommand(base.UpdateCommand, prms);
        }

        /// <summary>
        /// テーブルから削除
        /// </summary>
        /// <param name="id">Id:INT32</param>
        public virtual int Delete(
            int id)
        {

            List<IDbDataParameter> prms = new List<IDbDataParameter>();

            prms.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

            // Only the table name from base.TableForArea is concatenated into the SQL, and the id
            // travels in the @Id parameter. ExecuteCommand's int is returned unchanged.
            StringBuilder wq = new StringBuilder("DELETE FROM " + base.TableForArea +
                " WHERE Id = @Id ");

            return base.ExecuteCommand(wq, prms);
        }
    }
}
