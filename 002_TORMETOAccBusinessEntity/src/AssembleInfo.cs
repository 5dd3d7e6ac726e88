/*
 * Inclusive From..To column range that assemble tools merge into one column.
 */
namespace TORMETO.Acc.BusinessEntity
{
    public class AssembleInfo
    {
        public int From
        {
            get; set;
        }

        public int To
        {
            get; set;
        }
    }
}
