namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 規格・型番、色、サイズの出力を持つ出力条件です（<see cref="IKikakuColorSizeCondition"/> の帳票側の呼び名）。
    /// </summary>
    public interface IOutputKikakuColorSize : IKikakuColorSizeCondition
    {
    }
}
