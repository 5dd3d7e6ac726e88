/*
 * Wraps a department group picked on a lookup screen and exposes its code under a read-only name.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 部門グループの参照画面で選んだ部門グループです。
    /// </summary>
    [Serializable]
    public class BESakuinBmg : BEBMG
    {
        /// <summary>部門グループコード</summary>
        public string BumonGroupCode
        {
            get { return this.bmg_code; }
        }
    }
}
