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
        /// <summary>
        /// 基本財産と特定資産の合計を1行にする
        /// </summary>
        Unify基本財産と特定資産 = 0x8000,
        /// <summary>
        /// 裁量経費と一般指定寄付金等の事業費の合計を1行にする
        /// </summary>
        Unify裁量経費と一般指定寄付金等の事業費 = 0x10000,
        /// <summary>
        /// 基本財産と積立資産の合計を1行にする
        /// </summary>
        Unify基本財産と積立資産 = 0x20000,
        /// <summary>
        /// 特定資産と積立資産の合計を1行にする
        /// </summary>
        Unify特定資産と積立資産 = 0x40000,
        /// <summary>
        /// 基本財産と積立金の合計を1行にする
        /// </summary>
        Unify基本財産と積立金 = 0x80000,
        /// <summary>
        /// 特定資産と積立金の合計を1行にする
        /// </summary>
        Unify特定資産と積立金 = 0x100000,
        /// <summary>
        /// 二重線の後の空白行から改ページの前までを取り除く
        /// </summary>
        RemoveSpaceWithoutKmk = 0x200000,
        /// <summary>
        /// 削除可能な行(金額が0の行)を出力しない
        /// </summary>
        NoPrintZeroAmount = 0x400000,
        /// <summary>
        /// 科目行と計算式行だけを出力する
        /// </summary>
        OnlyKmk = 0x800000,
        /// <summary>
        /// 正味財産増減計算書の行を削除しない
        /// </summary>
        NvsAppendNoDelete = 0x1000000,
        /// <summary>
        /// 予備費の行を出力する
        /// </summary>
        Reserve = 0x2000000,
        /// <summary>
        /// 折りたたんだ区分の科目行も出力する
        /// </summary>
        LineKmk = 0x4000000,
        /// <summary>
        /// 合併処理の損益計算書の行を除く
        /// </summary>
        Merger = 0x8000000,
    }
}
