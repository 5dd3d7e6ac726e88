/*
 * Defines two supplier categories, 0 and 1. The later names are aliases of Menzei (1) and never
 * add a third value.
 */
namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 仕入先の事業者の区分です（適格請求書発行事業者か、そうでない事業者（免税事業者など）か）。
    /// </summary>
    public enum BusinessPersonType
    {
        /// <summary>適格請求書発行事業者</summary>
        Tekikaku = 0,

        /// <summary>適格請求書発行事業者でない事業者（仕入税額控除の経過措置の対象）</summary>
        Menzei = 1,

        // S7300 の名前（別名・別の版の値）：経過措置の対象の事業者（画面・出力文書の呼び名）
        kan = Menzei,
        ShoheiBetsu_Uriage = Menzei,
    }
}
