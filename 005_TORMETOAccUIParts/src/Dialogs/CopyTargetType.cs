namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>複写先の選び方です。</summary>
    public enum CopyTargetType
    {
        /// <summary>すべての会計区分／事業</summary>
        All,
        /// <summary>個別に選ぶ</summary>
        Individual,
    }
}
