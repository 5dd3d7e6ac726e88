namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 会計区分（伝票番号の採番単位の拠点・集計対象）の ID の定数です。
    /// </summary>
    public static class BEAccountSegment
    {
        /// <summary>ID が「空」（指定なし）であることを表す値です。</summary>
        public const int EmptyId = 0;
    }
}
