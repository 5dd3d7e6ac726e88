/*
 * Carries a fix code, a status, a list of data area names and a latest-version flag as criteria,
 * and checks only the fix code's length.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonDataFixHistoryCondition : BusinessEntityBase, IBusinessEntityBase
    {
        public string FixCode { get; set; }
        public System.Data.DbType Status { get; set; }
        /// <summary>
        /// This list has no initializer, so it stays null until a caller assigns it, and code
        /// reading it must handle null.
        /// </summary>
        public List<string> DataAreaList { get; set; }
        public bool LatestDataAreaVersionOnly { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            if (this.FixCode != null && 20 < this.FixCode.Length) return "FixCode は 20 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
