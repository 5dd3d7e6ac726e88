/*
 * Carries the settings for running a database script: behaviour, options, file name, target and
 * referenced tables, ID flags and an add-in identity. IsAddin is derived from AddinId, and
 * FileName is the only field whose length is checked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BEDatabaseScriptCondition : BusinessEntityBase, IBusinessEntityBase
    {
        public bool AutoAppId { get; set; }
        public bool AutoNewId { get; set; }
        public DatabaseScriptBehavior Behavior { get; set; }
        public string FileName { get; set; }
        public DatabaseScriptOptions Options { get; set; }
        /// <summary>
        /// Starts as an empty dictionary so callers can add entries at once; it is null only if a
        /// caller assigns null.
        /// </summary>
        public Dictionary<string, int> RefTargetTables { get; set; } = new Dictionary<string, int>();
        public string TargetTable { get; set; }
        public string AddinId { get; set; }
        public string AddinScriptDirectory { get; set; }

        /// <summary>アドインのスクリプトなら true。</summary>
        public bool IsAddin
        {
            // An empty string counts like null, so AddinId = "" means a non-add-in script.
            get { return !string.IsNullOrEmpty(this.AddinId); }
        }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            if (this.FileName != null && 128 < this.FileName.Length) return "FileName は 128 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
