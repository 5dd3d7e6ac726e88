namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 規格・型番、カラー、サイズのうちどれを出力するかを持つ印刷条件です（KomokuEdit.EditKikakuColorSize が読みます）。
    /// </summary>
    public interface IKikakuColorSizeCondition
    {
        /// <summary>規格・型番を出力するなら true</summary>
        bool IsKikaku { get; }

        /// <summary>カラーを出力するなら true</summary>
        bool IsColor { get; }

        /// <summary>サイズを出力するなら true</summary>
        bool IsSize { get; }
    }
}
