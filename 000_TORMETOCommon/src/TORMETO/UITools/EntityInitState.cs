/*
 * Used when nothing is shown: the label state is None, Save returns false so the controller raises
 * no Saved event, and Initialize does nothing.
 */
using TORMETO.Controls;

namespace TORMETO.UITools
{
    /// <summary>何も表示していない状態。保存するものはありません。</summary>
    public class EntityInitState<T> : EntityState<T> where T : TORMETO.BaseFramework.BusinessEntityBase, new()
    {
        public override LabelStateType LabelState
        {
            get { return LabelStateType.None; }
        }

        public override bool Save(EntityInputController<T> controller)
        {
            return false;
        }

        public override void Initialize(EntityInputController<T> controller)
        {
        }
    }
}
