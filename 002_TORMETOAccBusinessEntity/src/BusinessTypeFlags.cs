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
    }
}
