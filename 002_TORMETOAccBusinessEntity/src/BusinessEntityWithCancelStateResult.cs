using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 取消し対応のBusinessEntityを返す関数のためのResult定義
    /// </summary>
    public class BusinessEntityWithCancelStateResult<T> : BusinessEntityResult<T>
        where T : class
    {
        /// <summary>
        /// 処理が正常終了で取消しであればtrue、それ以外は全てfalse
        /// </summary>
        public bool Cancellation { get; set; }

    }
}
