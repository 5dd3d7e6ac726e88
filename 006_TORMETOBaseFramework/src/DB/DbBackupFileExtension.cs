/*
 * Fills an empty DbBackupFile's column list from command-file column definitions, copying name,
 * DbType, length and nullability in the given order and leaving collation unset. It throws when
 * the file is null, when the file already has columns, or when the definitions are null. As a
 * result, each file takes one call, as in the bulk backup path and the data-only recovery path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework.DbCommand;

namespace TORMETO.BaseFramework.DB
{
    internal static class DbBackupFileExtension
    {
        public static void SetupTableColumns(
            this DbBackupFile file,
            IEnumerable<DdlTableColumn> ddlColumns
        )
        {
            if (file == null)
                throw new ArgumentNullException(nameof(file));

            if (file.Columns != null && 0 < file.Columns.Count)
                throw new InvalidOperationException("DbBackupFile オブジェクトには既にカラム定義が設定されています。");

            if (ddlColumns == null)
                throw new ArgumentNullException(nameof(ddlColumns));

            foreach (var ddlColumn in ddlColumns)
            {
                DbTableColumn tableColumn = new DbTableColumn();
                tableColumn.Name = ddlColumn.Name;
                tableColumn.DataType = ddlColumn.DataType; // 既に System.Data.DbType である

                tableColumn.Length = ddlColumn.Length;
                tableColumn.Nullable = ddlColumn.Nullable;

                file.Columns.Add(tableColumn);
            }
        }
    }
}
