namespace TORMETO.Acc.BusinessEntity {
    using System;
    /// <summary>
    /// 軸オプションを表すビットフラグ
    /// </summary>
    [Flags]
    public enum AxisOptionFlags{
        /// <summary>
        /// 指定なし
        /// </summary>
        None = 0x0,
        /// <summary>
        /// [!科目]は無視する
        /// </summary>
        IgnoreElseItem = 0x1,
        /// <summary>
        /// [@]は無視する
        /// </summary>
        IgnoreEdit = 0x2,
        /// <summary>
        /// [科目]と同じでない科目は無視する
        /// </summary>
        IgnoreMismatchKmk = 0x4,
        /// <summary>
        /// [科目]を[科目]として扱う
        /// </summary>
        TreatAsKmk = 0x8,
        /// <summary>
        /// [予備費]は無視する
        /// </summary>
        IgnoreYobihi = 0x10,
        /// <summary>
        /// [予備費]を[科目]として扱う
        /// </summary>
        TreatYobihiAsKmk = 0x20,
        /// <summary>
        /// [予備費（振替）]は無視する
        /// </summary>
        IgnoreYobihiFurikae = 0x40,
        /// <summary>
        /// [予備費（振替）]を[科目]として扱う
        /// </summary>
        TreatYobihiFurikaeAsKmk = 0x80,
        /// <summary>
        /// [科目]を入子形式で表示する
        /// </summary>
        ExpandAllKmk = 0x100,
        /// <summary>
        /// 軸補助レイアウトが存在する場合は、表示する
        /// </summary>
        WithSubLayout = 0x200,
        /// <summary>
        /// インデント設定を無視する
        /// </summary>
        IgnoreLayoutIndent = 0x400,
        /// <summary>
        /// [〜工事]を[科目]として扱う（P8対応）
        /// </summary>
        TreatJobAsKmk = 0x800,
        /// <summary>
        /// [振替菅理]以外のレイアウトを無視する
        /// </summary>
        AnalysisSheet = 0x1000,
        /// <summary>
        /// 注記の集計を無視する
        /// </summary>
        IgnoreAddUpNotes = 0x2000,
        /// <summary>
        /// 損益計算書の「相殺表示はしない」の集計を無視する
        /// </summary>
        IgnorePLEndPart = 0x4000,
    }
}
