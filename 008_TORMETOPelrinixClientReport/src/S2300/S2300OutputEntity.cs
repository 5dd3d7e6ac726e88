/*
 * Holds one printable report row: BES2300 data plus captions, third-key fields, denpyo-total
 * values, bookmark values and the templates it prints with. The output documents build extra rows
 * by constructing new instances from an existing record and changing only RowType.
 */
using System;
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.S2300
{
    public class S2300OutputEntity : BES2300, IPelrinixBookMarkOutputEntity
    {
        public S2300OutputEntity(BES2300 target)
        {
            // The new instance starts from target's values as set by CopyTo, so inserted rows
            // carry their source record's data.
            target.CopyTo(this);
        }

        /// <summary>
        /// Readonly, so AnyRowTypes always returns this same list and callers add to it instead of
        /// replacing it.
        /// </summary>
        private readonly List<String> m_AnyRowTypes = new List<String>();
        
        #region プロパティ

        public String Key2Title { get; set; }
        public String Key2TotalCaption { get; set; }
        public String Key1TotalCaption { get; set; }
        public String Key3Code { get; set; }
        public String Key3Mei1 { get; set; }
        public String Key3Mei2 { get; set; }
        public String DenpyoTotal1 { get; set; }
        public String DenpyoTotal2 { get; set; }
        /// <summary>
        /// Decides whether a DenpyoTotal record gets its separator line and trailing blank row.
        /// </summary>
        public Boolean IsDispDenpyoTotal { get; set; }

        #endregion

        #region ブックマーク用

        /// <summary>
        /// The bookmark code and first name always follow Key1; only BookMarkMei2 is set
        /// separately.
        /// </summary>
        public String BookMarkCode { get { return this.Key1Code; } }
        public String BookMarkMei1 { get { return this.Key1Mei1; } }
        public String BookMarkMei2 { get; set; }

        #endregion
        
        #region 印刷用プロパティ

        /// <summary>
        /// Names the template this row prints with, such as RowBlank or RowTotalLine.
        /// </summary>
        public String RowType { get; set; }

        /// <summary>
        /// Extra templates queued by SetMeisaiRowType and emitted after the record in list order.
        /// </summary>
        internal List<String> AnyRowTypes { get { return this.m_AnyRowTypes; } }

        #endregion
        
    }
}
