/*
 * State for entering a new entity: the label shows New, Save returns whatever the controller's
 * SaveNewEntity reports, and Initialize asks the controller to start a fresh new entry after a
 * save.
 */
using TORMETO.Controls;

namespace TORMETO.UITools
{
    /// <summary>新規入力の状態。保存は入力内容からエンティティを作成（CreateCore）し、保存後は新しい入力に戻ります。</summary>
    public class EntityNewState<T> : EntityState<T> where T : TORMETO.BaseFramework.BusinessEntityBase, new()
    {
        public override LabelStateType LabelState
        {
            get { return LabelStateType.New; }
        }

        public override bool Save(EntityInputController<T> controller)
        {
            return controller.SaveNewEntity();
        }

        public override void Initialize(EntityInputController<T> controller)
        {
            controller.ChangeNew();
        }
    }
}
