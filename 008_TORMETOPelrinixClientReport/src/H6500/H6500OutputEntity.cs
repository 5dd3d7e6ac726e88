/*
 * Presents a BEH6500 record as a bookmark output entity: the constructor passes itself to the
 * source's CopyTo, and the bookmark code and first name are then read from Key1Code and Key1Mei1.
 */
using System;
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.H6500
{
    /// <summary>
    /// クラス名:H6500OutputEntity
    /// </summary>
    /// <remarks>
    /// ブックマーク型Entity（列挙型、空白）を継承・実装
    /// </remarks>
    internal class H6500OutputEntity : BEH6500, IPelrinixBookMarkOutputEntity
    {

        public H6500OutputEntity(BEH6500 h6500)
        {
            // Key1Code and Key1Mei1 hold only what this call writes into the new instance.
            h6500.CopyTo(this);
        }

        public string BookMarkCode
        {
            get
            {
                return Key1Code;
            }
        }

        public string BookMarkMei1
        {
            get
            {
                return Key1Mei1;
            }
        }
        public string BookMarkMei2
        {
            get
            {
                // The second bookmark name is always empty, whatever the source record holds.
                return string.Empty;
            }
        }

        /// <summary>
        /// Not set by the constructor, so it stays null until a caller assigns it.
        /// </summary>
        public string RowType { get; set; }
    }
}
