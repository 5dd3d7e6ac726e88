namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// JPalユーザ作成財務諸表の文書タイプを示す
    /// </summary>
    public enum NpcPaperType
    {
        /// <summary>指定なし(検索条件の既定値)</summary>
        None = -1,
        /// <summary>
        /// 10	DI080	貸借対照表
        /// </summary>
        BS = 0,
        /// <summary>
        /// 11	DI090	正味財産増減計算書
        /// </summary>
        NV = 1,
        /// <summary>
        /// 12	DI100	収支計算書
        /// </summary>
        IE = 2,
        /// <summary>
        /// 13	DI110	キャッシュ・フロー計算書
        /// </summary>
        CF = 3,
        /// <summary>
        /// 20	DI180	正味財産増減計算書（ストック式）
        /// </summary>
        NVS = 4,
        /// <summary>
        /// 21	DI190	正味財産増減計算書（フロー式）
        /// </summary>
        NVF = 5,
        /// <summary>
        /// 30	DI280	損益計算書
        /// </summary>
        PL = 6,
        /// <summary>
        /// 31	DI290	製造原価計算書
        /// </summary>
        CR = 7,
        /// <summary>
        /// 32	DI300	販売費及び一般管理費明細書
        /// </summary>
        SG = 8,
        /// <summary>
        /// 40	DI380	事業報告内訳
        /// </summary>
        VB = 9,
        /// <summary>
        /// 41	DI390	財産目録内訳
        /// </summary>
        FIE = 10,
        /// <summary>
        /// 50	DI480	活動計算書
        /// </summary>
        IB = 11,
        /// <summary>
        /// 51	DI490	事業活動内訳計算書
        /// </summary>
        IBI = 12,
        /// <summary>
        /// 52	DI500	財産目録内訳計算書
        /// </summary>
        FIB = 13,
        /// <summary>
        /// 53	DI510	正味財産増減計算書（簡便）
        /// </summary>
        BNV = 14,
        /// <summary>
        /// 92	DI920	損益計算書（同族子会社記載用）
        /// </summary>
        JPL = 15,
        /// <summary>
        /// 93	DI930	正味財産増減計算書（同族子会社記載用）
        /// </summary>
        INV = 16,
        Seizogenkateikeisan = 17,
        B44First = 18,
        B44Second = 19,
        B45First = 20,
        BalanceSheet = BS,
        // N910 の名前（別名・別の版の値）
        IE_Original = IE,
        CsContract = 21,
        IeContract = 22,
        N9 = 23,
    }
}
