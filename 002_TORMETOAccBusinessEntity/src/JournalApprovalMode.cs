using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 仕訳の承認区分
    /// </summary>
    public enum JournalApprovalMode
    {
        /// <summary>入力時</summary>
        [EnumFieldTextAttribute("入力時")]
        Input = 0,
        /// <summary>チェックリスト承認時</summary>
        [EnumFieldTextAttribute("チェックリスト承認時")]
        Approval,
        /// <summary>階層進行方式（チェックリスト承認時の別名）</summary>
        阿万ｼｺﾐモード = Approval,
        // 他の版の名前（承認する）
        Yes = Approval,
        // 他の版の名前 (N310/N810)
        Enabled = Approval,
        // 別の版の名前（A210）
        Approval1 = Approval,
        // 別の版の名前（A210）
        Use = Approval,
        // A250 の名前（別名・別の版の値）
        ApprovalMode = Approval,
        // A270 の名前（別名・別の版の値）
        MirrorSlip = Approval,
    }
}
