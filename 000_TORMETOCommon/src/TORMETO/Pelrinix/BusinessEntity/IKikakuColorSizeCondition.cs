namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 商品の規格・型番、色、サイズのうちどれを出力するかを持つ印刷条件です。
    /// </summary>
    public interface IKikakuColorSizeCondition
    {
        /// <summary>規格・型番を出力するなら true</summary>
        bool IsKikaku { get; }

        /// <summary>色を出力するなら true</summary>
        bool IsColor { get; }

        /// <summary>サイズを出力するなら true</summary>
        bool IsSize { get; }
    }
}
