using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 在庫マスター（ZMS：倉庫・商品ごとの在庫）です。
    /// </summary>
    [Serializable]
    public class BEZMS : BusinessEntityBase
    {
        /// <summary>倉庫コード</summary>
        public string zms_souko { get; set; }

        /// <summary>商品コード</summary>
        public string zms_scd { get; set; }

        /// <summary>ロケーションNo</summary>
        public string zms_locno { get; set; }
    }
}
