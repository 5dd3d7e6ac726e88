using TORMETO.BaseFramework ;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// BatisGateway、BatisAgent から SPI への受け渡しデータ一式
    /// </summary>
    /// <typeparam name="T">返却する結果のデータ型</typeparam>
    public class BusinessEntityAllocationResult<T> : BusinessEntityResult<T>
        where T : class
    {
        /// <summary>
        /// ターゲットが仕訳の場合の仕訳情報
        /// </summary>
        public BEInputSlip TargetInputSlip { get; set; }
    }

}
