using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.H6300
{
	internal static class ReportOutputTool
	{
        /// <summary>
        /// すべての入金種別を読込対象としているかチェックします。
        /// </summary>
        /// <returns></returns>
        public static bool IsAllSyubetsu(BEH6300Condition condition)
        {
            // Returns true only when cash, kogite, furikomi, sonota, bill, offset, discount and
            // densai are all selected.
            if (condition.IsGenkin && condition.IsKogite)
            {
                if (condition.IsFurikomi && condition.IsSonota)
                {
                    if (condition.IsTegata && condition.IsSosai && condition.IsNebiki && condition.IsDensai)
                        return true;
                }
            }
            return false;
        }

	}
}
