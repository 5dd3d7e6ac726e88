using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonAddinInfo : BusinessEntityBase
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
    }
}
