using System;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 全台帳マスタ群を一括取得する際の取得対象。
    /// 論理和を設定してください。
    /// どのマスタを取りたいのか、一回目のコール時点で明確に決めてください。
    /// </summary>
    [Flags]
    public enum NpcAllMasterGetFlags
    {
        /// <summary>なし。</summary>
        None = 0,
        /// <summary>科目マスタ。</summary>
        KmkList = 1,
        /// <summary>補助マスタ。</summary>
        HojoList = 2,
        /// <summary>部門マスタ。</summary>
        MgrList = 4,
        /// <summary>単品部門マスタ。</summary>
        BuList = 8,
        /// <summary>部門グループマスタ。</summary>
        BuGroupList = 16,
        /// <summary>共通部門グループマスタ。</summary>
        MgrGroupList = 32,
        /// <summary>消費税区分マスタ。</summary>
        TaxClassList = 64,
        /// <summary>照合順序</summary>
        DatabaseCollationType = 128,
    }
}
