using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 伝票の消費税の計算のしかたです。
    /// </summary>
    public enum CalcTaxPelrinix : short
    {
        /// <summary>外税（合計に税を足します）</summary>
        Out = 0,
        /// <summary>内税（合計に税を含みます）</summary>
        Int = 1,
        /// <summary>非課税</summary>
        Free = 2,
    }
}
