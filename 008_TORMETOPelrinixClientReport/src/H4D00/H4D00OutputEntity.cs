/*
 * Copies a BEH4D00 into a new instance and exposes its first key as the bookmark code and name,
 * with an empty second name. RowType and the two lists hold extra per-row state filled by other
 * code. The lists are created with each instance and cannot be replaced, only filled.
 */
using System;
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;

namespace TORMETO.Pelrinix.Client.Report.H4D00
{
    internal class H4D00OutputEntity : BEH4D00, IPelrinixBookMarkOutputEntity
    {
        public H4D00OutputEntity(BEH4D00 original)
        {
            original.CopyTo(this);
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
                return string.Empty;
            }
        }
        
        public string RowType { get; set; }

        internal List<GyoKubunType> AnyGyoTypes { get { return m_AnyGyoTypes; } }

        internal List<string> AnyRowTypes { get { return m_AnyRowTypes; } }

        private readonly List<GyoKubunType> m_AnyGyoTypes = new List<GyoKubunType>();

        private readonly List<string> m_AnyRowTypes = new List<string>();
    }
}
