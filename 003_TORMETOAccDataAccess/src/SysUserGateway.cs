/*
 * Stores login accounts in a user table, by default SysUser, keyed by the string UserId. Insert
 * writes every column, including Password. Update binds no @Password, and this class's own
 * UpdateCommand leaves Password out of the SET list to match, so an update does not change the
 * stored password. Select and Delete both filter on UserId, bound as a String of up to 90
 * characters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    internal class SysUserGateway : TableGateway
    {
        private static string[] s_Columns = new string[] {
				"UserId",
				"Password",
				"Name",
				"ShortName",
				"UserLevel",
				"AccountUse",
				"AppCertify",
				"PasswordUpdateTime",
				"UpdateTime"};

        protected override string Table
        {
            get { return this.m_Table; }
        }

        protected override string[] Columns
        {
            get { return s_Columns; }
        }

        private string m_Table = "SysUser";

        public SysUserGateway()
            : base()
        {
        }

        public SysUserGateway(string table)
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
				"UserId"};


        public virtual IDataReader Select(string userId)
        {
            List<IDbDataParameter> _list = new List<IDbDataParameter>();
            _list.Add(DatabaseFactory.CreateParameter("@UserId", DbType.String, 90, userId));

            return this.ExecuteReader(this.SelectByKeysQuery, _list);
        }



        /// <summary>
        /// Password is bound as a String of up to 128 characters. Nothing here transforms it, so it
        /// is written exactly as the caller passes it.
        /// </summary>
        public virtual int Insert(object userId, object password, object name, object shortName, object userLevel, object accountUse, object appCertify, object passwordUpdateTime, object updateTime)
        {
            List<IDbDataParameter> _list = new List<IDbDataParameter>();
            _list.Add(DatabaseFactory.CreateParameter("@UserId", DbType.String, 90, userId));
            _list.Add(DatabaseFactory.CreateParameter("@Password", DbType.String, 128, password));
            _list.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 50, name));
            _list.Add(DatabaseFactory.CreateParameter("@ShortName", DbType.String, 6, shortName));
            _list.Add(DatabaseFactory.CreateParameter("@UserLevel", DbType.Int16, userLevel));
            _list.Add(DatabaseFactory.CreateParameter("@AccountUse", DbType.Int16, accountUse));
            _list.Add(DatabaseFactory.CreateParameter("@AppCertify", DbType.Int16, appCertify));
            _list.Add(DatabaseFactory.CreateParameter("@PasswordUpdateTime", DbType.DateTime, passwordUpdateTime));
            _list.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

            int _ret = this.ExecuteCommand(this.InsertCommand, _list);
            return _ret;
        }


        /// <summary>
        /// Takes no password argument. Its parameters must match the SET list built by
        /// UpdateCommand below, which skips Password.
        /// </summary>
        public virtual int Update(object userId, object name, object shortName, object userLevel, object accountUse, object appCertify, object passwordUpdateTime, object updateTime)
        {
            List<IDbDataParameter> _list = new List<IDbDataParameter>();
            _list.Add(DatabaseFactory.CreateParameter("@UserId", DbType.String, 90, userId));
            _list.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 50, name));
            _list.Add(DatabaseFactory.CreateParameter("@ShortName", DbType.String, 6, shortName));
            _list.Add(DatabaseFactory.CreateParameter("@UserLevel", DbType.Int16, userLevel));
            _list.Add(DatabaseFactory.CreateParameter("@AccountUse", DbType.Int16, accountUse));
            _list.Add(DatabaseFactory.CreateParameter("@AppCertify", DbType.Int16, appCertify));
            _list.Add(DatabaseFactory.CreateParameter("@PasswordUpdateTime", DbType.DateTime, passwordUpdateTime));
            _list.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

            int _ret = this.ExecuteCommand(this.UpdateCommand, _list);
            return _ret;
        }
        /// <summary>
        /// Declared without override or new, so it hides the inherited UpdateCommand. The call in
        /// Update resolves to this version because it is made through this class.
        /// </summary>
        protected StringBuilder UpdateCommand
        {
            get
            {
                StringBuilder cmd = new StringBuilder();

                cmd.Append("UPDATE ");
                cmd.Append(this.TableForArea);
                cmd.Append(" SET ");
                // UserId is in Columns, so the SET list also assigns UserId = @UserId, the same
                // value Update binds for it.
                foreach ( string _columnName in this.Columns )
                {
                    if ( _columnName == "Password" )
                        continue;

                    cmd.Append(_columnName);
                    cmd.Append(" = ");
                    cmd.Append("@");
                    cmd.Append(_columnName);
                    cmd.Append(", ");
                }
                // Drops the comma of the final ", " but keeps its space, so "... UpdateTime =
                // @UpdateTime, " becomes "... UpdateTime = @UpdateTime ". WhereKeys then appends
                // to the same builder through ref.
                cmd.Remove(cmd.Length - 2, 1);
                base.WhereKeys(ref cmd);

                return cmd;
            }
        }

        public virtual int Delete(string userId)
        {
            List<IDbDataParameter> _list = new List<IDbDataParameter>();

            _list.Add(DatabaseFactory.CreateParameter("@UserId", DbType.String, 90, userId));

            // The table name comes from TableForArea, and the id is passed only as @UserId, never
            // spliced into the text.
            StringBuilder _command = new StringBuilder("DELETE FROM " + this.TableForArea + " WHERE UserId = @UserId ");

            int _ret = this.ExecuteCommand(_command, _list);
            return _ret;
        }
    }
}
