namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 支払（入金）種別ごとに出すかを選ぶ印刷条件（回収予定表・支払予定表）です。
    /// </summary>
    public interface IPaymentKindCondition
    {
        /// <summary>現金を出すなら true</summary>
        bool IsGenkin { get; }

        /// <summary>小切手を出すなら true</summary>
        bool IsKogite { get; }

        /// <summary>振込を出すなら true</summary>
        bool IsFurikomi { get; }

        /// <summary>手形を出すなら true</summary>
        bool IsTegata { get; }

        /// <summary>相殺を出すなら true</summary>
        bool IsSosai { get; }

        /// <summary>電子記録債権・債務を出すなら true</summary>
        bool IsDensai { get; }
    }
}
