/*
 * Reads and writes rows of a logon record table, by default LogOnInfo, keyed by a Guid Id. Select
 * runs the inherited key query and returns the IDataReader from ExecuteReader. Insert, Update and
 * Delete bind '@' parameters named after the columns and return ExecuteCommand's count. Every
 * method sends Id as a 16-byte Binary parameter, the size of a Guid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    internal class LogOnInfoGateway : TableGateway
    {
        private static string[] s_Columns = new string[] {
				"Id",
				"UserId",
				"AreaName",
				"UpdateTime"};

        protected override string Table
        {
            get { return this.m_Table; }
        }

        protected override string[] Columns
        {
            get { return s_Columns; }
        }

        private string m_Table = "LogOnInfo";

        public LogOnInfoGateway()
            : base()
        {
        }

        public LogOnInfoGateway(string table)
            : base()
        {
            if ( !string.IsNullOrEmpty( table ) )
                this.m_Table = table;
        }

        protected override string[] Keys
        {
            get { return s_Keys; }
        }
        private static string[] s_Keys = new string[] {
				"Id"};


        public virtual IDataReader Select(Guid id)
        {
            List<IDbDataParameter> _list = new List<IDbDataParameter>();
            _list.Add(DatabaseFactory.CreateParameter("@Id", DbType.Binary, 16, id));

            return this.ExecuteReader(this.SelectByKeysQuery, _list);
        }



        public virtual int Insert(object id, object userId, object areaName, object updateTime)
        {
            List<IDbDataParameter> _list = new List<IDbDataParameter>();
            _list.Add(DatabaseFactory.CreateParameter("@Id", DbType.Binary, 16, id));
            // UserId is variable length up to 90 and AreaName is fixed length 20. Update repeats
            // the same sizes and must keep them equal.
            _list.Add(DatabaseFactory.CreateParameter("@UserId", DbType.String, 90, userId));
            _list.Add(DatabaseFactory.CreateParameter("@AreaName", DbType.StringFixedLength, 20, areaName));
            _list.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

            int _ret = this.ExecuteCommand(this.InsertCommand, _list);
            return _ret;
        }


        /// <summary>
        /// Adds no WHERE of its own and leaves row matching to the inherited UpdateCommand, unlike
        /// DealTaxBreakdownGateway, which appends its filter.
        /// </summary>
        public virtual int Update(object id, object userId, object areaName, object updateTime)
        {
            List<IDbDataParameter> _list = new List<IDbDataParameter>();
            _list.Add(DatabaseFactory.CreateParameter("@Id", DbType.Binary, 16, id));
            _list.Add(DatabaseFactory.CreateParameter("@UserId", DbType.String, 90, userId));
            _list.Add(DatabaseFactory.CreateParameter("@AreaName", DbType.StringFixedLength, 20, areaName));
            _list.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

            int _ret = this.ExecuteCommand(this.UpdateCommand, _list);
            return _ret;
        }

        public virtual int Delete(Guid id)
        {
            List<IDbDataParameter> _list = new List<IDbDataParameter>();

            _list.Add(DatabaseFactory.CreateParameter("@Id", DbType.Binary, 16, id));

            // Builds its own statement rather than using an inherited command, filtering on Id
            // only.
            StringBuilder _command = new StringBuilder("DELETE FROM " + this.TableForArea + " WHERE Id = @Id ");

            int _ret = this.ExecuteCommand(_command, _list);
            return _ret;
        }
    }
}
