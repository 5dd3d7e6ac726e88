using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>補助入力区分</summary>
    public enum AuxiliaryInputMode {
        /// <summary>通常</summary>
        Normal = 0,
        /// <summary>予備費　一時立替</summary>
        Reserve = 1,
        Hurikae = Normal,
        // 別の版の名前（A210）
        Manually = Normal,
        // A210 の登録後の予約の読み直しの名前（予約から入力した伝票）
        Reference = Reserve,
        // A270 の名前（別名・別の版の値）
        OnlyCreate = Normal,
    }
}
