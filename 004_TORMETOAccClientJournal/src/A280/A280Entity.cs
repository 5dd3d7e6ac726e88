using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.Client.Journal.A280
{
    /// <summary>
    /// 配賦登録対象科目を格納するクラスです
    /// </summary>
    public class SelectAllocationTargetEntity : BusinessEntityBase
    {
        /// <summary>
        /// 配賦定義のキー
        /// </summary>
        public AllocationKmkUniqueKey AllocationKmkUniqueKey { get; set;}

        /// <summary>
        /// 配賦対象金額
        /// </summary>
        public decimal Money { get; set; }

        /// <summary>
        /// オブジェクトのコピーを行います
        /// </summary>
        /// <param name="obj">コピー先</param>
        public void CopyTo(SelectAllocationTargetEntity obj)
        {
            // Only the base class copy runs; this override just narrows the parameter type.
            base.CopyTo(obj);
        }

        /// <summary>
        /// オブジェクトのクローンを返します
        /// </summary>
        public SelectAllocationTargetEntity Clone()
        {
            // Casts the base clone back to this type so callers avoid their own cast.
            return (SelectAllocationTargetEntity)base.Clone();
        }
    }

    /// <summary>
    /// 配賦計算の処理結果を格納するクラスです
    /// </summary>
    public class AllocationCalcState
    {
        /// <summary>
        /// 処理の結果の情報
        /// </summary>
        public BusinessResult ErrorResult { get; set; }

        /// <summary>
        /// 処理結果の配賦入力情報のリスト
        /// </summary>
        public List<BEInputAllocation> Target { get; set; }
    }

    /// <summary>
    /// 配賦登録の結果を格納するクラスです。
    /// </summary>
    public class AllocationCreateState
    {
        /// <summary>
        /// 処理の結果の情報
        /// </summary>
        public BusinessResult ErrorResult { get; set; }

        /// <summary>
        /// 処理結果の配賦登録内容のリスト情報
        /// </summary>
        public BusinessEntityAllocationResult<List<BusinessEntityResult<BEInputAllocation>>> Result { get; set; }
    }
}
