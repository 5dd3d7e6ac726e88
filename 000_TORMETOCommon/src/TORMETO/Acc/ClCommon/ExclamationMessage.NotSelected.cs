namespace TORMETO.Acc.ClCommon
{
    public static partial class ExclamationMessage
    {
        /// <summary>伝票の管理が指定されていないとき</summary>
        public const string NoMgrSelected = "管理を指定してください。";

        /// <summary>伝票の部門が指定されていないとき</summary>
        public const string NoBuSelected = "部門を指定してください。";
    }
}
