/*
 * Wraps a BES4A00 record for report printing by copying its values into itself when constructed.
 * It then exposes the Key1 fields as bookmark values and adds print-only fields such as total
 * captions, Key3 names, tax and row type.
 */
using System;
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.ClientProxy;

namespace TORMETO.Pelrinix.Client.Report.S4A00
{
    /// <summary>
    /// 帳票印刷のデータを綴じておくためのクラスです
    /// これをもとに、帳票への印刷を行います
    /// </summary>
    public class S4A00OutputEntity : BES4A00, IPelrinixBookMarkOutputEntity
    {
        public S4A00OutputEntity(BES4A00 target)
        {
            target.CopyTo(this);
        }

        
        /// <summary>
        /// Returns the field's list itself, not a copy, so internal callers add row types directly
        /// to it.
        /// </summary>
        internal List<string> AnyRowTypes
        {
            get
            {
                return this.m_AnyRowTypes;
            }
        }

        /// <summary>
        /// The bookmark code and names come from the Key1 level only.
        /// </summary>
        public string BookMarkCode { get { return this.Key1Code; } }
        public string BookMarkMei1 { get { return this.Key1Mei1; } }
        public string BookMarkMei2 { get { return this.Key1Mei2; } }

        /// <summary>
        /// It is readonly and created empty here, so it is never null, though its contents can
        /// change.
        /// </summary>
        private readonly List<string> m_AnyRowTypes = new List<string>();

        public string Key2TotalCaption { get; set; }

        public string Key1TotalCaption { get; set; }

        public string Key3Code { get; set; }

        public string Key3Mei1 { get; set; }

        public string Key3Mei2 { get; set; }

        public string ZeiRitsuTo { get; set; }

        public decimal SyohizeiTo { get; set; }

        public string SyohizeiHikazei { get; set; }

        public string DenpyoTotal { get; set; }

        public string RowType { get; set; }
    }
}
