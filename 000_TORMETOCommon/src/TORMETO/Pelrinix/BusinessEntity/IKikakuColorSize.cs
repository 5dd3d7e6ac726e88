namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 規格・型番、カラー、サイズのうちどれを画面に出すかを持つ印刷条件です（在庫順位表の画面が読みます）。
    /// </summary>
    public interface IKikakuColorSize : IKikakuColorSizeCondition
    {
    }
}
