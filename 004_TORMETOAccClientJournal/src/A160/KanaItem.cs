/*
 * Supplies an allocation pattern's Kana as the displayed value of a UITools entity item column.
 */
using TORMETO.Acc.BusinessEntity;



namespace TORMETO.Acc.Client.Journal.A160

{
    public class KanaItem : TORMETO.UITools.EntityItem<BEAllocationPattern>

    {

        public override string GetValue(BEAllocationPattern entity)

        {

            return entity.Kana;

        }

    }

}
