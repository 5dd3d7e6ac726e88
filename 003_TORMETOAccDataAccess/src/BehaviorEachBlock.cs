namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 一括コマンド（<see cref="BatchInsertCommand{T}"/>）のブロックごとの実行方法です。
    /// </summary>
    public enum BehaviorEachBlock
    {
        /// <summary>指定件数のブロックごとにまとめて実行します。</summary>
        Transaction = 0,
        /// <summary>1 行ずつ実行します。</summary>
        OneByOne = 1,
    }
}
