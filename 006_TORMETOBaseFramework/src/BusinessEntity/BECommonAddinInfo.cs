using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonAddinInfo : BusinessEntityBase, IBusinessEntityBase
    {
        /// <summary>アドインの設定。</summary>
        public List<BECommonAddinConfig> Configs { get; set; } = new List<BECommonAddinConfig>();
        public string DataVersion { get; set; }
        public bool HasData { get; set; }
        public bool HasTableDefs { get; set; }
        public string Id { get; set; }
        public IntDate InstallDate { get; set; }
        public string Name { get; set; }
        public BECommonAddinScript Script { get; set; }
        public AddinStatus Status { get; set; }
        public DateTime UpdateTime { get; set; }
        public string Version { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            if (this.DataVersion != null && 20 < this.DataVersion.Length) return "DataVersion は 20 文字以内で指定してください。";
            if (this.Name != null && 128 < this.Name.Length) return "Name は 128 文字以内で指定してください。";
            if (this.Version != null && 20 < this.Version.Length) return "Version は 20 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
