using TORMETO.BaseFramework;
using System;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 出力帳票表種別
    /// </summary>
    [Flags]
    public enum OutputSheetTypeFlags
    {
        /// <summary>指定なし(検索条件の既定値)</summary>
        None = 0,
        /// <summary>
        /// 貸借対照表
        /// </summary>
        [EnumFieldText("貸借対照表")]
        BS = 1,
        /// <summary>
        /// 正味財産増減計算書
        /// </summary>
        [EnumFieldText("正味財産増減計算書")]
        NV = 2,
        /// <summary>
        /// 収支計算書
        /// </summary>
        [EnumFieldText("収支計算書")]
        IE = 4,
        /// <summary>
        /// 正味財産増減計算書（ストック式）
        /// </summary>
        [EnumFieldText("正味財産増減計算書（ストック式）")]
        NVS = 8,
        /// <summary>
        /// 正味財産増減計算書（フロー式）
        /// </summary>
        [EnumFieldText("正味財産増減計算書（フロー式）")]
        NVF = 16,
        /// <summary>
        /// 事業活動計算書
        /// </summary>
        [EnumFieldText("事業活動計算書")]
        PL = 32,
        /// <summary>
        /// 製造原価明細書
        /// </summary>
        [EnumFieldText("製造原価明細書")]
        CR = 64,
        /// <summary>
        /// 販売費及び一般管理費明細書
        /// </summary>
        [EnumFieldText("販売費及び一般管理費明細書")]
        SG = 128,
        /// <summary>
        /// 授産事業費用明細書
        /// </summary>
        [EnumFieldText("授産事業費用明細書")]
        VB = 256,
        /// <summary>
        /// 資金収支計算書
        /// </summary>
        [EnumFieldText("資金収支計算書")]
        FIE = 512,
        /// <summary>
        /// 仕訳チェックリスト
        /// </summary>
        [EnumFieldText("仕訳チェックリスト")]
        CheckList = 1024,
        /// <summary>
        /// 一覧形式
        /// </summary>
        [EnumFieldText("一覧形式")]
        ListStyle = 2048,
        /// <summary>
        /// 伝票発行
        /// </summary>
        [EnumFieldText("伝票発行")]
        Slip = 4096
    }
}
