/*
 * Supplies an allocation pattern's Code as the displayed value of a UITools entity item column.
 */
using TORMETO.Acc.BusinessEntity;



namespace TORMETO.Acc.Client.Journal.A160

{
    public class CodeItem : TORMETO.UITools.EntityItem<BEAllocationPattern>

    {

        public override string GetValue(BEAllocationPattern entity)

        {

            return entity.Code;

        }

    }

}
