namespace TORMETO.UITools
{
    /// <summary>
    /// 一覧の列に表示する値をエンティティから取り出します。一覧の列（ListItem）ごとに派生クラスを用意します。
    /// </summary>
    /// <typeparam name="T">一覧のエンティティの型</typeparam>
    public abstract class EntityItem<T>
    {
        /// <summary>エンティティから列に表示する文字列を取得します。</summary>
        public abstract string GetValue(T entity);
    }
}
