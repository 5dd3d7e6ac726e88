using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 伝票（見積書など）の合計行の印刷条件です。
    /// </summary>
    [Serializable]
    public class BEPrintTotalCondition : BusinessEntityBase
    {
        /// <summary>小計（税抜の金額合計）の行を印字するなら true</summary>
        public bool IsSyokei { get; set; } = true;

        /// <summary>消費税の行を印字するなら true</summary>
        public bool IsSyohizei { get; set; } = true;

        /// <summary>合計（税込）の行を印字するなら true</summary>
        public bool IsGokei { get; set; } = true;
    }
}
