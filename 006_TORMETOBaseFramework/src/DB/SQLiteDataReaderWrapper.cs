using System;
using System.Text;

namespace TORMETO.BaseFramework.DB
{
    using System.Data;
    using System.Data.SQLite;


    /// <summary>
    /// SQLiteのデータリーダクラスのラッパークラスです。
    /// </summary>
    internal class SQLiteDataReaderWrapper : IDataReader
    {
        private SQLiteDataReader m_Reader;

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="reader">ラップするデータリーダ。</param>
        public SQLiteDataReaderWrapper(SQLiteDataReader reader)
        {
            // The wrapper holds the reader but does not open it. Close and Dispose pass straight
            // through to it.
            m_Reader = reader;
        }

        #region IDataReader メンバ

        /// <summary>
        /// IDataReader へのラップ
        /// </summary>
        public void Close()
        {
            m_Reader.Close();
        }

        /// <summary>
        /// IDataReader へのラップ
        /// </summary>
        public int Depth
        {
            // Every member except GetDecimal forwards to SQLiteDataReader unchanged, including its
            // conversion and exception behaviour.
            get { return m_Reader.Depth; }
        }

        /// <summary>
        /// IDataReader へのラップ
        /// </summary>
        public DataTable GetSchemaTable()
        {
            return m_Reader.GetSchemaTable();
        }

        /// <summary>
        /// IDataReader へのラップ
        /// </summary>
        public bool IsClosed
        {
            get { return m_Reader.IsClosed; }
        }

        /// <summary>
        /// IDataReader へのラップ
        /// </summary>
        public bool NextResult()
        {
            return m_Reader.NextResult();
        }

        /// <summary>
        /// IDataReader へのラップ
        /// </summary>
        public bool Read()
        {
            return m_Reader.Read();
        }

        /// <summary>
        /// IDataReader へのラップ
        /// </summary>
        public int RecordsAffected
        {
            get { return m_Reader.RecordsAffected; }
        }

        #endregion

        #region IDisposable メンバ

        /// <summary>
        /// IDataReader へのラップ
        /// </summary>
        public void Dispose()
        {
            m_Reader.Dispose();
        }

        #endregion

        #region IDataRecord メンバ

        /// <summary>
        /// IDataReader へのラップ
        /// </summary>
        public int FieldCount
        {
            get { return m_Reader.FieldCount; }
        }

        /// <summary>
        /// IDataReader へのラップ
        /// </summary>
        public bool GetBoolean(int i)
        {
            return m_Reader.GetBoolean(i);
        }

        /// <summary>
        /// IDataReader へのラップ
        /// </summary>
        public byte GetByte(int i)
        {
            return m_Reader.GetByte(i);
        }

        /// <summary>
        /// IDataReader へのラップ
        /// </summary>
        public long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length)
        {
            return m_Reader.GetBytes(i, fieldOffset, buffer, bufferoffset, length);
        }

        /// <summary>
        /// IDataReader へのラップ
        /// </summary>
        public char GetChar(int i)
        {
            return m_Reader.GetChar(i);
        }

        /// <summary>
        /// IDataReader へのラップ
        /// </summary>
        public long GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset, int length)
        {
            return m_Reader.GetChars(i, fieldoffset, buffer, bufferoffset, length);
        }

        /// <summary>
        /// IDataReader へのラップ
        /// </summary>
        public IDataReader GetData(int i)
        {
            // The nested reader is returned unwrapped.
            return m_Reader.GetData(i);
        }

        /// <summary>
        /// IDataReader へのラップ
        /// </summary>
        public string GetDataTypeName(int i)
        {
            return m_Reader.GetDataTypeName(i);
        }

        /// <summary>
        /// IDataReader へのラップ
        /// </summary>
        public DateTime GetDateTime(int i)
        {
            return m_Reader.GetDateTime(i);
        }

        /// <summary>
        /// IDataReader へのラップ
        /// </summary>
        public decimal GetDecimal(int i)
        {
            // GetDecimal reads the raw value instead of calling the SQLite reader's GetDecimal.
            // SQLite may store a decimal column as an integer, a real or text, and
            // Convert.ToDecimal accepts all three.
            object value = m_Reader[i];
            // A NULL column throws InvalidCastException, which is the same exception a typed
            // getter raises on DBNull. Callers should check IsDBNull first.
            if (value.GetType() == typeof(DBNull))
            {
                throw new InvalidCastException();
            }
            else
            {
                // Text that does not parse as a number makes Convert.ToDecimal throw
                // FormatException, not InvalidCastException.
                return Convert.ToDecimal(value);
            }
        }

        /// <summary>
        /// IDataReader へのラップ
        /// </summary>
        public double GetDouble(int i)
        {
            return m_Reader.GetDouble(i);
        }

        /// <summary>
        /// IDataReader へのラップ
        /// </summary>
        public Type GetFieldType(int i)
        {
            return m_Reader.GetFieldType(i);
        }

        /// <summary>
        /// IDataReader へのラップ
        /// </summary>
        public float GetFloat(int i)
        {
            return m_Reader.GetFloat(i);
        }

        /// <summary>
        /// IDataReader へのラップ
        /// </summary>
        public Guid GetGuid(int i)
        {
            return m_Reader.GetGuid(i);
        }

        /// <summary>
        /// IDataReader へのラップ
        /// </summary>
        public short GetInt16(int i)
        {
            return m_Reader.GetInt16(i);
        }

        /// <summary>
        /// IDataReader へのラップ
        /// </summary>
        public int GetInt32(int i)
        {
            return m_Reader.GetInt32(i);
        }

        /// <summary>
        /// IDataReader へのラップ
        /// </summary>
        public long GetInt64(int i)
        {
            return m_Reader.GetInt64(i);
        }

        /// <summary>
        /// IDataReader へのラップ
        /// </summary>
        public string GetName(int i)
        {
            return m_Reader.GetName(i);
        }

        /// <summary>
        /// IDataReader へのラップ
        /// </summary>
        public int GetOrdinal(string name)
        {
            return m_Reader.GetOrdinal(name);
        }

        /// <summary>
        /// IDataReader へのラップ
        /// </summary>
        public string GetString(int i)
        {
            return m_Reader.GetString(i);
        }

        /// <summary>
        /// IDataReader へのラップ
        /// </summary>
        public object GetValue(int i)
        {
            // The value is returned in whatever type SQLite stored it, with no conversion.
            return m_Reader.GetValue(i);
        }

        /// <summary>
        /// IDataReader へのラップ
        /// </summary>
        public int GetValues(object[] values)
        {
            return m_Reader.GetValues(values);
        }

        /// <summary>
        /// IDataReader へのラップ
        /// </summary>
        public bool IsDBNull(int i)
        {
            return m_Reader.IsDBNull(i);
        }

        /// <summary>
        /// IDataReader へのラップ
        /// </summary>
        public object this[string name]
        {
            get { return m_Reader[name]; }
        }

        /// <summary>
        /// IDataReader へのラップ
        /// </summary>
        public object this[int i]
        {
            get { return m_Reader[i]; }
        }

        #endregion
    }
}
