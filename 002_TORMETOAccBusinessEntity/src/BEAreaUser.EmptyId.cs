namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 領域ユーザーの ID の定数です。
    /// </summary>
    public partial class BEAreaUser
    {
        /// <summary>ID が「空」（入力担当者を指定しない）であることを表す値です。</summary>
        public const int EmptyId = 0;
    }
}
