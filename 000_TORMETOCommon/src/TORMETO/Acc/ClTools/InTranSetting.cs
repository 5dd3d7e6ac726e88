namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 仕訳明細 1 行の内部取引の入力状態です。
    /// </summary>
    public class InTranSetting
    {
        /// <summary>内部取引を手で設定した（自動で付け替えない）</summary>
        public bool Manual { get; set; }

        /// <summary>内部取引が設定されている</summary>
        public bool Existing { get; set; }
    }
}
