/*
 * One result type serves every backup step. Each step fills only the members its own call sets and
 * leaves the rest at their defaults, so a caller must read the member that matches the call it
 * made.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BIBackupResult : BusinessResult
    {
        /// <summary>BeginBackup が返すバックアップの鍵。</summary>
        public string BackupKey { get; set; }
        /// <summary>バックアップするテーブル（FindAllTables）。</summary>
        public List<string> TableNames { get; set; }
        /// <summary>変換したテーブルのファイルの大きさ（ExportTable）。</summary>
        public long DataSize { get; set; }
        /// <summary>変換したテーブルのデータハッシュ（ExportTable）。</summary>
        public string DataHash { get; set; }
        /// <summary>変換したテーブルの行数（ExportTable）。</summary>
        public int RowCount { get; set; }
        /// <summary>ファイルのブロック（GetTableBlock）。</summary>
        public byte[] DataBlock { get; set; }

    }
}
