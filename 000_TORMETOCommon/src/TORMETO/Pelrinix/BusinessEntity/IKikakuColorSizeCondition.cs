namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 商品の規格・型番、色、サイズのどれを出すかを持つ印刷条件です。
    /// </summary>
    public interface IKikakuColorSizeCondition
    {
        /// <summary>規格・型番を出すなら true</summary>
        bool IsKikaku { get; }

        /// <summary>色を出すなら true</summary>
        bool IsColor { get; }

        /// <summary>サイズを出すなら true</summary>
        bool IsSize { get; }
    }
}
