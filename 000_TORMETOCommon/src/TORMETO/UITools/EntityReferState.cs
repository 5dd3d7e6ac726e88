/*
 * State for viewing a registered entity without a lock: the label shows Reference and there is
 * nothing to write.
 */
using TORMETO.Controls;

namespace TORMETO.UITools
{
    /// <summary>登録済みのエンティティを表示している状態（ロックしていない）。変更がないので保存するものはありません。</summary>
    public class EntityReferState<T> : EntityState<T> where T : TORMETO.BaseFramework.BusinessEntityBase, new()
    {
        public override LabelStateType LabelState
        {
            get { return LabelStateType.Reference; }
        }

        public override bool Save(EntityInputController<T> controller)
        {
            // Always false, so a save in this state is reported as not done.
            return false;
        }

        /// <summary>
        /// Nothing to reset, so the controller stays as it is.
        /// </summary>
        public override void Initialize(EntityInputController<T> controller)
        {
        }
    }
}
