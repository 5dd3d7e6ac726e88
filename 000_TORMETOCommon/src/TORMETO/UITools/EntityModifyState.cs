/*
 * State for changing a registered entity that has been locked: the label shows Changed, Save
 * returns whatever the controller's SaveModifiedEntity reports, and Initialize switches the
 * controller back to referring after a save.
 */
using TORMETO.Controls;

namespace TORMETO.UITools
{
    /// <summary>登録済みのエンティティをロックして変更している状態。保存は入力内容でエンティティを更新（ModifyCore）し、保存後は参照の状態に戻ります。</summary>
    public class EntityModifyState<T> : EntityState<T> where T : TORMETO.BaseFramework.BusinessEntityBase, new()
    {
        public override LabelStateType LabelState
        {
            get { return LabelStateType.Changed; }
        }

        public override bool Save(EntityInputController<T> controller)
        {
            return controller.SaveModifiedEntity();
        }

        public override void Initialize(EntityInputController<T> controller)
        {
            controller.ChangeReferAfterSave();
        }
    }
}
