/*
 * Supplies an allocation pattern's PriorKmk as display text, converted from its enum value through
 * TermTool.GetEnumFieldText.
 */
using TORMETO.Acc.BusinessEntity;



namespace TORMETO.Acc.Client.Journal.A160

{
    public class PriorKmkItem : TORMETO.UITools.EntityItem<BEAllocationPattern>

    {

        public override string GetValue(BEAllocationPattern entity)

        {

            return TermTool.GetEnumFieldText(entity.PriorKmk);

        }

    }

}
