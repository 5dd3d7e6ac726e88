/*
 * Writes and deletes rows of the BuGroupEntry table, which has three integer columns: BuGroupId,
 * EntryBuId and EntryBuGroupId. Unlike the other gateways here, it derives straight from
 * TableGateway and supplies its column list through a Columns override. It declares no key columns
 * and offers no select. Both deletes are written in this class: one clears the whole table, and
 * the other clears the rows of one BuGroupId.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// BuGroupEntryGatewayクラスの概要の説明です
    /// </summary>
    class BuGroupEntryGateway : TableGateway
    {
        /// <summary>
        /// テーブル名
        /// </summary>
        string m_Table = "BuGroupEntry";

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
            // Supplies the column list to the inherited members through this override. The three
            // columns are in the order Insert and Update bind them.
            get { return BuGroupEntryGateway.s_Columns; }
        }

        /// <summary>
        /// テーブルのカラム
        /// </summary>
        static string[] s_Columns = new string[3] { 
					"BuGroupId", 
					"EntryBuId", 
					"EntryBuGroupId" };


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BuGroupEntryGateway()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BuGroupEntryGateway(string table)
        {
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
            // No key columns are declared, so no single row is addressed by a key; the filtered
            // delete uses BuGroupId instead.
            get { return BuGroupEntryGateway.s_Keys; }
        }

        /// <summary>
        /// キーのカラム
        /// </summary>
        static string[] s_Keys = new string[0] {};


        /// <summary>
        /// テーブルにレコードを挿入
        /// </summary>
        public virtual int Insert(object buGroupId/*INT*/, object entryBuId/*INT*/, object entryBuGroupId/*INT*/)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            // All three values are bound as Int32, matching the INT notes, in the same order as
            // s_Columns.
            prms.Add(DatabaseFactory.CreateParameter("@BuGroupId", DbType.Int32, buGroupId));
            prms.Add(DatabaseFactory.CreateParameter("@EntryBuId", DbType.Int32, entryBuId));
            prms.Add(DatabaseFactory.CreateParameter("@EntryBuGroupId", DbType.Int32, entryBuGroupId));

            return base.ExecuteCommand(base.InsertCommand, prms);
        }


        /// <summary>
        /// テーブル情報を更新
        /// </summary>
        public virtual int Update(object buGroupId/*INT*/, object entryBuId/*INT*/, object entryBuGroupId/*INT*/)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            prms.Add(DatabaseFactory.CreateParameter("@BuGroupId", DbType.Int32, buGroupId));
            prms.Add(DatabaseFactory.CreateParameter("@EntryBuId", DbType.Int32, entryBuId));
            prms.Add(DatabaseFactory.CreateParameter("@EntryBuGroupId", DbType.Int32, entryBuGroupId));

            return base.ExecuteCommand(base.UpdateCommand, prms);
        }

        /// <summary>
        /// テーブルから削除
        /// </summary>
        public virtual int Delete()
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();

            // There is no WHERE clause, so this removes every row from the table named by
            // base.TableForArea, and the parameter list stays empty.
            StringBuilder wq = new StringBuilder("DELETE FROM " + base.TableForArea);

            return base.ExecuteCommand(wq, prms);
        }


        /// <summary>
        /// テーブルから削除
        /// </summary>
        public virtual int Delete(
            int buGroupId)
        {

            ArrayList prms = new ArrayList();

            // Removes all rows that share this BuGroupId, possibly several. The ArrayList and the
            // CreateParameter overload without a DbType differ from the typed lists used by Insert
            // and Update.
            prms.Add(DatabaseFactory.CreateParameter("@BuGroupId", buGroupId));

            StringBuilder wq = new StringBuilder("DELETE FROM " + base.TableForArea +
                " WHERE BuGroupId = @BuGroupId");

            return base.ExecuteCommand(wq, prms);
        }
    }
}
