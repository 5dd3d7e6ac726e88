namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 支払（入金）種別ごとの金額の欄を持つ行（回収予定表・支払予定表）です。
    /// </summary>
    public interface IPaymentKindAmounts
    {
        /// <summary>現金</summary>
        decimal Genkin { get; set; }

        /// <summary>小切手</summary>
        decimal Kogite { get; set; }

        /// <summary>振込</summary>
        decimal Furikomi { get; set; }

        /// <summary>手形</summary>
        decimal Tegata { get; set; }

        /// <summary>相殺（手数料控除・値引・その他も）</summary>
        decimal Sosai { get; set; }

        /// <summary>電子記録債権・債務</summary>
        decimal Densai { get; set; }
    }
}
