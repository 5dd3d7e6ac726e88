using System;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 簡易課税の事業区分のフラグ。コンボボックスの項目番号 n が 2 の n 乗の値になります
    /// （事業指定なし = 1、第一種事業 = 2 ... 第六種事業 = 64）。
    /// </summary>
    [Flags]
    public enum BusinessTypeFlags
    {
        /// <summary>事業指定なし</summary>
        NoBusinessType = 1,
        /// <summary>第一種事業</summary>
        FirstBusiness = 2,
        /// <summary>第二種事業</summary>
        SecondBusiness = 4,
        /// <summary>第三種事業</summary>
        ThirdBusiness = 8,
        /// <summary>第四種事業</summary>
        FourthBusiness = 16,
        /// <summary>第五種事業</summary>
        FifthBusiness = 32,
        /// <summary>第六種事業</summary>
        SixthBusiness = 64
    }
}
