/*
 * Output record for HP300 that copies a BEHP300CL through CopyTo and adds display marks, a
 * per-record RowType and a list of extra row types. Its bookmark members expose Key1Code and
 * Key1Mei, with an empty Mei2.
 */
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using System;
using System.Collections.Generic;

namespace TORMETO.Pelrinix.Client.Report.HP300
{
    public class HP300OutputEntity : BEHP300CL, IPelrinixBookMarkOutputEntity
    {
        /// <summary>
        /// Created once per instance and only cleared or appended to by the output documents, never
        /// replaced.
        /// </summary>
        private readonly List<string> m_AnyRowTypes
            = new List<string>();

        public HP300OutputEntity(BEHP300CL target)
        {
            // The inserted blank and extra rows are built through this constructor from the
            // current record, then given their own RowType.
            target.CopyTo(this);
        }

        public String JisekiKanriMark { get; set; }
        public String HikakuMark { get; set; }

        #region IPelrinixBookMarkOutputEntity メンバ

        internal List<string> AnyRowTypes
        {
            get { return m_AnyRowTypes; }
        }

        public string BookMarkCode
        {
            // The bookmark code is Key1Code, the same key whose change triggers a page break.
            get { return Key1Code; }
        }

        public string BookMarkMei1
        {
            get { return Key1Mei; }
        }

        public string BookMarkMei2
        {
            get { return String.Empty; }
        }

        public string RowType
        {
            get;
            set;
        }

        #endregion
    }
}
