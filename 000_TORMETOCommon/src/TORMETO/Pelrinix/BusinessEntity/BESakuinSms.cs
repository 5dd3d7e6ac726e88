using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 商品マスター（SMS）の参照画面で選んだ商品です。
    /// </summary>
    [Serializable]
    public class BESakuinSms : BusinessEntityBase
    {
        /// <summary>商品コード</summary>
        public string SyohinCode { get; set; }

        /// <summary>商品名</summary>
        public string SyohinMei { get; set; }
    }
}
