using System;
using System.Data;
using System.Threading;
using System.Threading.Tasks;

namespace TORMETO.BaseFramework.DB
{
    /// <summary>
    /// データベースとの間で大量の行をまとめて読み書きします。対応しない操作は Can～ が false を返します。
    /// </summary>
    public interface IDbBulkCopy : IDisposable
    {
        /// <summary><see cref="BulkSelectAsync"/> が使えるとき true。</summary>
        bool CanBulkSelect { get; }

        /// <summary><see cref="BulkInsertAsync"/> が使えるとき true。</summary>
        bool CanBulkInsert { get; }

        /// <summary>テーブルの指定列をまとめて読み出します。</summary>
        Task<IDataReader> BulkSelectAsync(string tableName, string[] columns, CancellationToken cancellationToken);

        /// <summary>リーダーの行をテーブルにまとめて書き込み、書き込んだ行数を返します。</summary>
        Task<int> BulkInsertAsync(string tableName, IDataReader reader, CancellationToken cancellationToken);
    }
}
