/*
 * Names the purchase account type. Only ShireIgai reads 仕入以外, and every other value reads 仕入.
 */
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClTools
{
    public static partial class KomokuEdit
    {
        /// <summary>
        /// 仕入の科目（仕入・仕入以外）の名前を返します。
        /// </summary>
        public static string EditKamoku(FlId kamoku)
        {
            return kamoku == FlId.ShireIgai ? "仕入以外" : "仕入";
        }
    }
}
