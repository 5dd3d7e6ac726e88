namespace TORMETO.Acc.ClTools
{
    public abstract partial class JournalControllerCore
    {
        /// <summary>
        /// 入力中の伝票を登録します（伝票の型ごとのコントローラ JournalControllerBase が登録します）。
        /// </summary>
        /// <param name="isShowMessage">登録前に確認するかどうか</param>
        /// <returns>登録できた場合は true</returns>
        public abstract bool Save(bool isShowMessage);

        /// <summary>
        /// 検索を始めます（入力中の伝票を確かめてから検索の状態にします）。検索を続けてよければ true です。
        /// </summary>
        public abstract bool Search();

        /// <summary>検索を終えます。</summary>
        public abstract void EndSearch();
    }
}
