/*
 * One bit per journal class, 0x1 to 0x20, so classes can be combined, and All ORs the six into
 * 0x3F.
 */
using System;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 仕訳区分
    /// </summary>
    [Flags]
    public enum JournalClassFlags
    {
        /// <summary>0:仕訳残</summary>
        Zan = 0x1,
        /// <summary>月初仕訳</summary>
        Begin = 0x2,
        /// <summary>月次仕訳</summary>
        Normal = 0x4,
        /// <summary>決算整理１次</summary>
        Close1 = 0x8,
        /// <summary>決算整理２次</summary>
        Close2 = 0x10,
        /// <summary>決算整理３次</summary>
        Close3 = 0x20
        ,
        // 他の版の名前（JournalClass の別名に合わせる）
        Acc = Zan, Kaiji = Begin, Tenpyo = Normal, TriStart = Close1, TriTenpyo = Close2, TriClose = Close3,
        // NH30 の名前（別名・別の版の値）
        All = Zan | Begin | Normal | Close1 | Close2 | Close3,
        /// <summary>
        /// NyuKin to Kei use 0x2000–0x40000, outside All, so All &amp; NyuKin is 0 and a mask built
        /// from All never matches them.
        /// </summary>
        NyuKin = 0x2000,
        ShuKin = 0x4000,
        Ury = 0x8000,
        Siire = 0x10000,
        Hen = 0x20000,
        Kei = 0x40000,
    }
}
