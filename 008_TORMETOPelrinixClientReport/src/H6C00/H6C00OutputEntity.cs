/*
 * Copies a BEH6C00 record into a report row that adds the kikaku/color/size and spot-name display
 * fields. It exposes the Key1 code and names as bookmark values and carries a row type plus a list
 * of extra row types.
 */
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using System;
using System.Collections.Generic;

namespace TORMETO.Pelrinix.Client.Report.H6C00
{
    public class H6C00OutputEntity : BEH6C00, IPelrinixBookMarkOutputEntity, IPelrinixOutputEntity {
        /// <summary>
        /// The list is created once and never replaced, and AnyRowTypes hands out this same
        /// instance, so callers change it in place.
        /// </summary>
        private readonly List<string> m_AnyRowTypes = new List<string>();

        public H6C00OutputEntity(BEH6C00 target) {
            target.CopyTo(this);
            // The list is cleared after the copy, so a new entity starts with no extra row types.
            AnyRowTypes.Clear( );
        }
        /// <summary>規格・色・サイズ表示欄</summary>
        public string Kikaku_Color_Size {
            get;
            set;
        }
        /// <summary>スポット名表示欄</summary>
        public string SpotMei {
            get;
            set;
        }

        public string BookMarkCode {
            get { return Key1Code; }
        }

        public string BookMarkMei1 {
            get { return Key1Mei1; }
        }

        public string BookMarkMei2 {
            get { return Key1Mei2; }
        }
        public string RowType {
            get;
            set;
        }
        internal List<string> AnyRowTypes {
            get { return m_AnyRowTypes; }
        }
    }
}
