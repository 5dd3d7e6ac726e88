namespace TORMETO.Pelrinix.ClientIF
{
    public static partial class MessageConstants
    {
        // H5300 の名前（別名）
        /// <summary>照会（表示）が終わったとき</summary>
        public const string SM_QUERY_COMPLETE = ViewComplete;

        /// <summary>照会を中断したとき</summary>
        public const string SM_QUERY_CANCEL = CancelComplete;
    }
}
