/*
 * Rejects an update with error 304 when any target's UpdateTime differs from the stored row's by
 * more than 50 ms. Stored rows come from the context's Sources after
 * RetrieveCollectionHelper(true). If Sources is null or retrieval fails, the check passes silently
 * and leaves existence to a separate constraint.
 */
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;
using System;
using System.Linq;

namespace TORMETO.Reminder.BusinessComponent
{
    /// <summary>
    /// リビジョンを確認する制約の物理クラスです。（複数）
    /// </summary>
    /// <typeparam name="T">EditableEntityBaseクラス</typeparam>
    internal class ConstraintCollectionUpdate<T> : IBusinessConstraint
        where T: BusinessEntityBase, IMasterIntId, IEntityUpdateTime 
    {
        /// <summary>
        /// 更新日付時間が一致しない時の制約エラーを表します。
        /// </summary>
        private const string ErrorCode = "304";

        #region IBusinessConstraint メンバ（EditableEntityBaseの場合）

        /// <summary>
        /// 制約のチェックを行います。
        /// </summary>
        /// <param name="methodContext">メソッドコンテキスト</param>
        public void Check(BCMethodContext methodContext)
        {
            ISupportRetrieveCollection<T> context = methodContext as ISupportRetrieveCollection<T>;
            if (context == null)
            {
                throw new System.ArgumentException();
            }

            // 存在がNULLならばExistもチェックするべきだが無理。
            if (context.Sources == null || !context.RetrieveCollectionHelper(true))
                return;

            var targets = context.Targets;
            // Each target needs a source with the same Id, otherwise the dictionary indexer below
            // throws KeyNotFoundException.
            var sources = context.Sources.ToDictionary(source => source.Id, source => source);

            foreach (var target in targets)
            {
                var targetUpdateTime = target as IEntityUpdateTime;
                var sourceUpdateTime = sources[target.Id] as IEntityUpdateTime;
                if (targetUpdateTime == null || sourceUpdateTime == null)
                {
                    throw new TormetoBCException("DateTime型の更新日付時間を持たない業務エンティティに対して呼び出されました。");
                }

                var diff = targetUpdateTime.UpdateTime - sourceUpdateTime.UpdateTime;
                // The tolerance is 50 ms in either direction: 12:00:00.000 against 12:00:00.040
                // passes, but against 12:00:00.060 it fails. Each target that fails sets the
                // constraint error again.
                if (50 < Math.Abs(diff.TotalMilliseconds))
                {
                    var msg = "要求された" + methodContext.GetEntityName() + "の内容が他のユーザーによって修正されているため、操作の実行を中止しました。" + Environment.NewLine + "修正された内容を確認してから、もう一度操作を実行してください。";
                    methodContext.SetConstraintError(ErrorCode, msg);
                }
            }
        }

        #endregion
    }
}
