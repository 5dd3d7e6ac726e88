/*
 * Wraps a BEH6400 record as a bookmark output entity, exposing Key1Code and Key1Mei1 as the
 * bookmark code and first bookmark text.
 */
using System;
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.H6400
{
    class H6400OutputEntity : BEH6400, IPelrinixBookMarkOutputEntity  
    {
        /// <summary>
        /// Hands this instance to the record's CopyTo as target; a null argument throws.
        /// </summary>
        public H6400OutputEntity(BEH6400 h6400)
        {
            h6400.CopyTo(this);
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
                // The second bookmark text is always empty.
                return string.Empty;
            }
        }

        /// <summary>
        /// Freely settable, with no value assigned here.
        /// </summary>
        public string RowType
        {
            get;
            set;
        }
    }
}
