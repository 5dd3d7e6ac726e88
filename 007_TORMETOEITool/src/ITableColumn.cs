using System.Data;

namespace TORMETO.EITool
{
    /// <summary>
    /// テーブルの列の定義です。
    /// </summary>
    internal interface ITableColumn
    {
        /// <summary>列名</summary>
        string ColumnName { get; }

        /// <summary>列の型</summary>
        DbType DbType { get; }
    }
}
