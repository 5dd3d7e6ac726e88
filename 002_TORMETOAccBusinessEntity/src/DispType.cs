/*
 * Chooses between the standard and tree display modes, values 0 and 1.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 表示モード
    /// </summary>
    public enum DispType
    {
        [EnumFieldText("標準形式")]
        Standard = 0,
        [EnumFieldText("ツリー形式")]
        Tree = 1,
    }
}
