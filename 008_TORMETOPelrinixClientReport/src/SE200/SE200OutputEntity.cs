/*
 * Wraps a BESE200 record as a bookmark output entity by having the source fill this instance, then
 * exposing Key1Code and Key1Mei1 as bookmark values.
 */
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using System;
using System.Collections.Generic;

namespace TORMETO.Pelrinix.Client.Report.SE200
{
    public class SE200OutputEntity : BESE200, IPelrinixBookMarkOutputEntity
    {
        public SE200OutputEntity(BESE200 target)
        {
            // The bookmark getters read the inherited fields that this call fills.
            target.CopyTo(this);
        }
        #region IPelrinixBookMarkOutputEntity メンバー

        public string BookMarkCode
        {
            get { return Key1Code; }
        }

        public string BookMarkMei1
        {
            get { return Key1Mei1; }
        }

        public string BookMarkMei2
        {
            // No second bookmark name is ever given.
            get { return string.Empty; }
        }

        #endregion

        #region IPelrinixOutputEntity メンバー

        /// <summary>
        /// The constructor leaves this null until a caller sets it.
        /// </summary>
        public string RowType
        {
            get;
            set;
        }

        #endregion
    }
}
