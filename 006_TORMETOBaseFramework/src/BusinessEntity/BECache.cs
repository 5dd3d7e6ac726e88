/*
 * A serializable cache entry identified by a Guid key, with a name, binary data and an update
 * time.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECache : BusinessEntityBase, IBusinessEntityBase
    {
        public byte[] Data { get; set; }
        public System.Guid Key { get; set; }
        public string Name { get; set; }
        public DateTime UpdateTime { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // Only Name is limited, to 128 characters; Data has no size check, and a null Name
            // passes.
            if (this.Name != null && 128 < this.Name.Length) return "Name は 128 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
