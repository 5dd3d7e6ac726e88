namespace TORMETO.Acc.DataAccess
{
    /// <summary>マスターの Deletable 列に書く値です。</summary>
    internal static class CommonConstants
    {
        /// <summary>削除不可</summary>
        public const short NotDeletable = (short)TORMETO.Acc.DataAccess.Deletable.No;

        /// <summary>削除可</summary>
        public const short Deletable = (short)TORMETO.Acc.DataAccess.Deletable.Yes;
    }
}
