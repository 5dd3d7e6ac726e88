/*
 * Builds the text and parameter list of a single-row INSERT statement for one table. Each Append
 * call adds three things in step: a column name, a matching "@column" placeholder, and a parameter
 * created through WhereQueryBuilder. ToString then renders the statement, and Parameters or
 * GetParameterArray hand the parameters to the command. The comma separators depend on how many
 * parameters already exist. Every column must therefore go through one of the Append methods, in
 * the order it should appear.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Data;
using System.Reflection;

namespace TORMETO.BaseFramework.DB
{
    /// <summary>
    /// DebuggerStepThrough makes the debugger step over this class's members instead of into them.
    /// </summary>
    [DebuggerStepThrough]
    public class InsertCommandBuilder
    {
        private string m_TableName;
        private StringBuilder m_ColumnNames = new StringBuilder();
        private StringBuilder m_ParamNames = new StringBuilder();

        /// <summary>
        /// Both string builders gain one entry for each parameter added here, so the parameter
        /// count also tells whether a separating comma is needed.
        /// </summary>
        private List<IDbDataParameter> m_Parameters = new List<IDbDataParameter>();

        public InsertCommandBuilder(string tableName)
	    {
            m_TableName = tableName;
	    }

        public List<IDbDataParameter> Parameters
        {
            get
            {
                return this.m_Parameters;
            }
        }

        public IDbDataParameter[] GetParameterArray()
        {
            return this.m_Parameters.ToArray();
        }

        public override string ToString()
        {
            // For example, Append("Code", DbType.String) then Append("Qty", 5) on table T gives
            // "INSERT INTO T (Code, Qty) VALUES (@Code, @Qty)".
            return string.Format("INSERT INTO {0} ({1}) VALUES ({2})", m_TableName, m_ColumnNames, m_ParamNames);
        }
        [Conditional("DEBUG")]
        public void DebugWriteLine()
        {
        }

        public void AppendByReflection(string columnName, object target)
        {
            this.AppendByReflection(columnName, target, columnName);
        }

        //タイプを判別しない
        public void AppendByReflection(string columnName, object target, string propertyName)
        {
            // Only a public instance property is looked up, and a missing property makes the call
            // add nothing. A null target throws NullReferenceException from GetType.
            PropertyInfo info = target.GetType().GetProperty(propertyName,BindingFlags.Public|BindingFlags.Instance);
            if (info != null)
            {
                MethodInfo methodInfo = info.GetGetMethod();
                // The value is passed as object, so the parameter's type comes from the runtime
                // value. A null property value becomes DBNull in AppendCore.
                this.AppendCore<object>(columnName, methodInfo.Invoke(target,null));
            }
        }

        public void Append(string columnName, DbType dbType)
        {
            Append(columnName, dbType, 0);
        }

        public void Append(string columnName, DbType dbType, int dataSize)
        {
            if (0 < this.m_Parameters.Count)
            {
                this.m_ColumnNames.Append(", ");
                this.m_ParamNames.Append(", ");
            }
            string paramName = "@" + columnName;
            this.m_ColumnNames.Append(columnName);
            this.m_ParamNames.Append(paramName);

            // This overload creates a prepared parameter with a type and size but no value, so the
            // value must be set on the parameter afterwards.
            AddParameter(paramName, dbType, dataSize);
        }

        public void Append<T>(string columnName, T value)
        {
            this.AppendCore<T>(columnName, value);
        }

        public void AppendString(string columnName, string value, int size)
        {
            if (0 < this.m_Parameters.Count)
            {
                this.m_ColumnNames.Append(", ");
                this.m_ParamNames.Append(", ");
            }

            string paramName = "@" + columnName;
            this.m_ColumnNames.Append(columnName);
            this.m_ParamNames.Append(paramName);

            // A null string is sent as DBNull, and the parameter is typed String with the given
            // size.
            AddParameter(paramName,(value == null ? System.DBNull.Value: value),System.Data.DbType.String,size);
        }

        private void AppendCore<T>(string columnName, T value)
        {
            if (0 < this.m_Parameters.Count)
            {
                this.m_ColumnNames.Append(", ");
                this.m_ParamNames.Append(", ");
            }
            string paramName = "@" + columnName;
            this.m_ColumnNames.Append(columnName);
            this.m_ParamNames.Append(paramName);

            AddParameter(paramName,(value != null ? (object)value : System.DBNull.Value));
        }

        /// <summary>
        /// オーバーロードたち
        /// メソッドに委ねているのは、createしたパラメータがコレクションに重複して追加されることを防ぐため
        /// </summary>
        private void AddParameter(string paramName, object paramValue)
        {
            IDbDataParameter parameter = WhereQueryBuilder.CreateDbDataParameter(paramName, paramValue);

            this.AddParameterHelper(parameter);
        }

        private void AddParameter(string paramName, object paramValue, System.Data.DbType dbType, int size)
        {
            IDbDataParameter parameter = WhereQueryBuilder.CreateDbDataParameter(paramName, dbType, size, paramValue);

            this.AddParameterHelper(parameter);
        }

        private void AddParameter(string paramName, System.Data.DbType dbType, int dataSize)
        {
            IDbDataParameter parameter = WhereQueryBuilder.CreatePreparedParameter(paramName, dbType, dataSize);

            this.AddParameterHelper(parameter);
        }

        private void AddParameterHelper(IDbDataParameter param)
        {
            // Appending the same column twice produces a second parameter with the same name,
            // which throws here. The name comparison is exact, case included.
            if (!this.m_Parameters.Contains(param))
            {
                foreach (IDbDataParameter parameter in this.m_Parameters)
                {
                    if (parameter.ParameterName == param.ParameterName)
                    {
                        throw new TormetoArgumentException();
                    }
                }
                this.m_Parameters.Add(param);
            }
        }
    }
}
