using System.Collections.Generic;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 明細行の一覧を持つ伝票のマスター(定型仕訳、自動仕訳など)
    /// </summary>
    /// <typeparam name="T">明細行の型</typeparam>
    public interface ISlipMaster<T> where T : IInputSlipData
    {
        /// <summary>明細行の一覧</summary>
        List<T> DataList { get; set; }
    }
}
