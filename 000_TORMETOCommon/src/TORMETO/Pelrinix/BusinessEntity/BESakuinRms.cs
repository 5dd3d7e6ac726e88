/*
 * Holds a supplier picked on a lookup screen; the read-only payee code simply returns the supplier
 * code.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 仕入先マスター（RMS）の参照画面で選んだ仕入先（支払先）です。
    /// </summary>
    [Serializable]
    public class BESakuinRms : BusinessEntityBase
    {
        /// <summary>仕入先コード</summary>
        public string ShiresakiCode { get; set; }

        /// <summary>仕入先名１</summary>
        public string ShiresakiMei1 { get; set; }

        /// <summary>仕入先名２</summary>
        public string ShiresakiMei2 { get; set; }

        /// <summary>支払先コード（支払先は仕入先マスターの仕入先です）</summary>
        public string ShiharaisakiCode
        {
            // There is no separate payee field, so setting ShiresakiCode changes the payee code
            // too.
            get { return this.ShiresakiCode; }
        }
    }
}
