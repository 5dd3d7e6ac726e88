/*
 * Implements IDbBulkCopy for SQL Server by wrapping the library's SqlBulkCopy on a connection
 * passed in from outside. Inserts are supported and counted, and reads are not.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using System.Threading.Tasks;

namespace TORMETO.BaseFramework.DB
{
    /// <summary>
    /// SQL Server の <see cref="System.Data.SqlClient.SqlBulkCopy"/> による一括書き込みです。一括読み出しはできません。
    /// </summary>
    internal sealed class SqlBulkCopy : IDbBulkCopy
    {
        /// <summary>
        /// Not owned here, because Dispose leaves it alone. The caller opens and closes it.
        /// </summary>
        private readonly SqlConnection m_Connection;

        public SqlBulkCopy(SqlConnection connection)
        {
            m_Connection = connection ?? throw new ArgumentNullException("connection");
        }

        public bool CanBulkSelect { get { return false; } }

        public bool CanBulkInsert { get { return true; } }

        public Task<IDataReader> BulkSelectAsync(string tableName, string[] columns, CancellationToken cancellationToken)
        {
            // This throws at the call itself rather than returning a faulted task, so check
            // CanBulkSelect first.
            throw new NotSupportedException("SQL Server の一括コピーは読み出しに対応していません。");
        }

        public async Task<int> BulkInsertAsync(string tableName, IDataReader reader, CancellationToken cancellationToken)
        {
            int count = 0;
            using (var bulkCopy = new System.Data.SqlClient.SqlBulkCopy(m_Connection))
            {
                bulkCopy.DestinationTableName = tableName;
                // Raising SqlRowsCopied after every row keeps count equal to the number of rows
                // copied so far. With no rows it stays 0.
                bulkCopy.NotifyAfter = 1;
                // RowsCopied is a long and is narrowed to int here.
                bulkCopy.SqlRowsCopied += (sender, e) => count = (int)e.RowsCopied;
                await bulkCopy.WriteToServerAsync(reader, cancellationToken).ConfigureAwait(false);
            }
            return count;
        }

        public void Dispose()
        {
        }
    }
}
