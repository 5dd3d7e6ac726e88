using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClTools
{
    public partial class OutputConditionEx
    {
        /// <summary>
        /// 出力方法の条件を返します。保存した出力条件（BEPelrinixOutputCondition）ならその条件、ほかはその出力方法の既定の条件です。
        /// </summary>
        /// <param name="type">出力方法</param>
        public OutputMethodCondition GetOutputMethodCondition(OutputMethodType type)
        {
            BEPelrinixOutputCondition saved = this as BEPelrinixOutputCondition;
            return saved != null ? saved.GetOutputMethodCondition(type) : new OutputMethodCondition() { SelectedOutputMethodType = type };
        }
    }
}
