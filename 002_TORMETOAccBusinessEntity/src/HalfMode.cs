using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 上下半期モード（0:指定なし 1:上半期 2:下半期）
    /// </summary>
    public enum HalfMode
    {
        /// <summary>
        /// 指定なし
        /// </summary>
        [EnumFieldText("指定なし")]
        None = 0,
        /// <summary>
        /// 上半期
        /// </summary>
        [EnumFieldText("上半期")]
        Half1 = 1,
        /// <summary>
        /// 下半期
        /// </summary>
        [EnumFieldText("下半期")]
        Half2 = 2,
        // 他の版の名前
        FirstHalf = Half1, SecondHalf = Half2,
        // 部品（005）での呼び名
        First = Half1, Second = Half2,
        // NH30 の名前（別名・別の版の値）
        LastHalf = Half2,
    }
}
