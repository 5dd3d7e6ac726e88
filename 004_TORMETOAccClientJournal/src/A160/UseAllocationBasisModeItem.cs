/*
 * Shows an allocation pattern's UseAllocationBasisMode flag as 使用しない when it is false and as 使用する
 * otherwise, for a UITools entity item column.
 */
using TORMETO.Acc.BusinessEntity;



namespace TORMETO.Acc.Client.Journal.A160

{
    public class UseAllocationBasisModeItem : TORMETO.UITools.EntityItem<BEAllocationPattern>

    {

        public override string GetValue(BEAllocationPattern entity)

        {

            if (entity.UseAllocationBasisMode == false)

            {

                return "使用しない";

            }

            else

            {

                return "使用する";

            }

        }

    }

}
