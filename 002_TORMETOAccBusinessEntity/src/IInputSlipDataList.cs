using System.Collections.Generic;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 記文データリストインターフェース
    /// </summary>
    public interface IInputSlipDataList<T> where T : IInputSlipData
    {
        /// <summary>
        /// 記文データリスト
        /// </summary>
        List<T> DataList { get; set; }
    }
}
