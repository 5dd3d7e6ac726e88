namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 明細の備考の印字のしかたです。
    /// </summary>
    public enum MeisaiBikoType : short
    {
        /// <summary>印字しない</summary>
        NoOutput = 0,
        /// <summary>本文に印字する</summary>
        Honbun = 1,
        /// <summary>小見出しに印字する</summary>
        Komidashi = 2,
        /// <summary>区分１だけ</summary>
        Kubun1 = 3,
        /// <summary>区分２だけ</summary>
        Kubun2 = 4,
        /// <summary>区分１と本文</summary>
        Kubun1Honbun = 5,
        /// <summary>区分２と本文</summary>
        Kubun2Honbun = 6,
        /// <summary>区分１と小見出し</summary>
        Kubun1Komidashi = 7,
        /// <summary>区分２と小見出し</summary>
        Kubun2Komidashi = 8,
    }
}
