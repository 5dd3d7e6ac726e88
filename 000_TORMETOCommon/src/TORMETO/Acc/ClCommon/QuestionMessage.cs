namespace TORMETO.Acc.ClCommon
{
    /// <summary>
    /// 問い合わせのメッセージです。
    /// </summary>
    public static partial class QuestionMessage
    {
        /// <summary>大文字・小文字だけが違うコードがすでにあるとき</summary>
        public const string ExistDifferentCaseCode = "大文字・小文字だけが異なるコードがすでに登録されています。\nこのコードで登録しますか？";
    }
}
