using System.Collections.Generic;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// Method context that works on a list of target entities.
    /// </summary>
    public interface ICollectionMethodContext<T>
    {
        List<T> Targets { get; set; }
    }

    /// <summary>
    /// Keyed form; Targets, Sources and TargetKeys are parallel lists of the same length.
    /// </summary>
    public interface ICollectionMethodContext<TEntity, TKey> : ICollectionMethodContext<TEntity>
    {
        // Targets は以下のルールに基づいて作成される
        // Targets.Count == TargetKeys.Count は Alwasys true なことが保証される
        // i 番目の要素 Targets[i] に対して、キーは TargetKeys[i] で引ける。
        List<TKey> TargetKeys { get; set; }

        // Sources の要素は以下のルールに基づいて作成される
        // Sources.Count == TargetKeys.Count は Alwasys true なことが保証される。
        // i 番目の要素 Sources[i] に対して、キーは TargetKeys[i] で引ける。
        List<TEntity> Sources { get; set; }
    }
}
