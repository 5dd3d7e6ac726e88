/*
 * Extends a BESA700 record with extra report text fields and a row type, and implements
 * IPelrinixBookMarkOutputEntity by returning SokoCode and SokoMei as the bookmark code and first
 * name.
 */
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.SA700 {
    public class SA700OutputEntity : BESA700, IPelrinixBookMarkOutputEntity {
        /// <summary>
        /// Created once per instance and never replaced, so code in the assembly can only add to
        /// this list through AnyRowTypes, not swap it.
        /// </summary>
        private readonly List<string> m_AnyRowTypes = new List<string>();
        #region Constructor
        public SA700OutputEntity(BESA700 target) {
            // Passes the new instance to target.CopyTo; no other setup happens here.
            target.CopyTo(this);
        }
        #endregion constructor
        #region Properties
        public string SyohinCodeMei { get; set; }
        public string KikakuKataban_Color_Size { get; set; }
        public string Key2Title { get; set; }
        public string Key2TotalCaption { get; set; }
        public string SokoTotalCaption { get; set; }
        internal List<string> AnyRowTypes {
            get {
                return m_AnyRowTypes;
            }
        }
        public string RowType { get; set; }
        #endregion Properties
        #region NotOutputProperties

        public string BookMarkCode {
            get {
                return this.SokoCode;
            }
        }
        public string BookMarkMei1 {
            get {
                return this.SokoMei;
            }
        }
        public string BookMarkMei2 {
            get {
                // Always null, so the bookmark carries only one name.
                return null;
            }
        }
        #endregion NotOutputProperties
    }
}
