/*
 * Wraps a BES7400 record as a report output row. The constructor passes this instance to the
 * record's CopyTo. Settable properties hold captions, ShiharaiUchiwake amounts, per-rate
 * ZeiritsuUchiwake rows and a RowType, which callers fill in.
 */
using System;
using System.Collections.Generic;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.S7400 {
    public class S7400OutputEntity : BES7400, IPelrinixBookMarkOutputEntity {
        /// <summary>
        /// A null target throws NullReferenceException here, because CopyTo is called on it.
        /// </summary>
        public S7400OutputEntity(BES7400 target) {
            target.CopyTo(this);
        }

        public string Key2Title { get; set; }

        #region 明細１

        public string Code_Mei1 { get; set; }
        public string Mei2 { get; set; }



        /// <summary>
        /// Has no setter and is read from the inherited SyohizeiTo each time, so the two values
        /// always match.
        /// </summary>
        public decimal UchiSyohizeiTo {
            get { return this.SyohizeiTo; }
        }

        #endregion

        public string Key2TotalCaption { get; set; }

        public string Key1TotalCaption { get; set; }

        public decimal ShiharaiUchiwake1 { get; set; }

        public decimal ShiharaiUchiwake2 { get; set; }

        public decimal ShiharaiUchiwake3 { get; set; }

        public decimal ShiharaiUchiwake4 { get; set; }
        
        public decimal ShiharaiUchiwake5 { get; set; }
        
        public decimal ShiharaiUchiwake6 { get; set; }
        
        public decimal ShiharaiUchiwake7 { get; set; }
        
        public decimal ShiharaiUchiwake8 { get; set; }
        
        public List<S7400ZeiritsuUchiwakeOutputEntity> ZeiritsuUchiwake { get; set; }

        public string RowType { get; set; }

        /// <summary>
        /// The bookmark members map to the first key: the code and Mei1 come from Key1Code and
        /// Key1Mei1, and BookMarkMei2 always returns null.
        /// </summary>
        public string BookMarkCode { get { return Key1Code; } }
        public string BookMarkMei1 { get { return Key1Mei1; } }
        public string BookMarkMei2 { get { return null; } }
    }
}
