/*
 * Holds an API activation record for an application and a vendor, with availability and expiration
 * dates. GetInvalidMessage checks only the four string fields against fixed column lengths, and
 * Validate is true exactly when that message is empty.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonApiActivation : BusinessEntityBase, IBusinessEntityBase
    {
        public string AppId { get; set; }
        public IntDate AvailableDate { get; set; }
        public IntDate ExpirationDate { get; set; }
        public string Memo { get; set; }
        public DateTime UpdateTime { get; set; }
        public string VendorId { get; set; }
        public string VendorName { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // Checks run in field order and stop at the first failure, so a 4001-character Memo is
            // reported only when AppId fits; null fields always pass.
            if (this.AppId != null && 10 < this.AppId.Length) return "AppId は 10 文字以内で指定してください。";
            if (this.Memo != null && 4000 < this.Memo.Length) return "Memo は 4000 文字以内で指定してください。";
            if (this.VendorId != null && 20 < this.VendorId.Length) return "VendorId は 20 文字以内で指定してください。";
            if (this.VendorName != null && 128 < this.VendorName.Length) return "VendorName は 128 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
