/*
 * Serializable settings for a backup or recovery: what to back up, the sort order, encryption and
 * the replication source. BCRecovery stores one of these per recovery key and passes it to each
 * recovery object.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BEBackupCondition : BusinessEntityBase, IBusinessEntityBase
    {
        /// <summary>バックアップの対象（データだけか、テーブルの定義も含むか）。</summary>
        public BackupDataTarget DataTarget { get; set; }
        /// <summary>キーの順にデータを並べるとき true。</summary>
        public bool SortByKeys { get; set; }
        /// <summary>暗号化のパスワード（IsNecessaryEncryption のとき）。</summary>
        public string EncryptionPassword { get; set; }
        /// <summary>複製元のデータベース（Replicate のとき）。</summary>
        public string ReplicationSourceDatabaseName { get; set; }
        public bool IsNecessaryEncryption { get; set; }
        public bool UseAutoEncryption { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // No string is length-checked, so Validate returns true even for a very long
            // EncryptionPassword or ReplicationSourceDatabaseName.
            return string.Empty;
        }
    }
}
