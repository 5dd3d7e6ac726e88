/*
 * Reports the size of one kind of user data in one database.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonUserDataSize : BusinessEntityBase, IBusinessEntityBase
    {
        public UserDataType DataType { get; set; }
        public string DatabaseName { get; set; }
        public long Size { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // Size has no range check; only DatabaseName is limited, to 128 characters.
            if (this.DatabaseName != null && 128 < this.DatabaseName.Length) return "DatabaseName は 128 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
