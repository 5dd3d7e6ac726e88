/*
 * Values 1 to 21 are ems_id keys in the classification master, and the aliases repeat those keys
 * under other names. The category groups are numbered in a row, so customer category n is n+1,
 * supplier category n is n+6 and product category n is n+11. For example, TokuisakiKubun3 is 4,
 * ShiresakiKubun3 is 9 and SyohinKubun3 is 14.
 */
namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 区分マスター（EMS）の区分の種類です。値は区分マスターの ems_id です。
    /// 呼び出し側は一つの値をいくつかの名前で呼びます（別名は同じ値です）。
    /// </summary>
    public enum EmsId
    {
        /// <summary>倉庫</summary>
        Soko = 1,
        Souko = Soko,
        SokoCode = Soko,
        /// <summary>得意先区分1</summary>
        TokuisakiKubun1 = 2,
        /// <summary>
        /// Kubun1 to Kubun5 and usr_kbn11 to usr_kbn15 point to the customer categories 2 to 6, not
        /// to the supplier categories 7 to 11.
        /// </summary>
        Kubun1 = TokuisakiKubun1,
        usr_kbn11 = TokuisakiKubun1,
        /// <summary>得意先区分2</summary>
        TokuisakiKubun2 = 3,
        Kubun2 = TokuisakiKubun2,
        usr_kbn12 = TokuisakiKubun2,
        /// <summary>得意先区分3</summary>
        TokuisakiKubun3 = 4,
        Kubun3 = TokuisakiKubun3,
        usr_kbn13 = TokuisakiKubun3,
        /// <summary>得意先区分4</summary>
        TokuisakiKubun4 = 5,
        Kubun4 = TokuisakiKubun4,
        usr_kbn14 = TokuisakiKubun4,
        /// <summary>得意先区分5</summary>
        TokuisakiKubun5 = 6,
        Kubun5 = TokuisakiKubun5,
        usr_kbn15 = TokuisakiKubun5,
        /// <summary>仕入先区分1</summary>
        ShiresakiKubun1 = 7,
        /// <summary>仕入先区分2</summary>
        ShiresakiKubun2 = 8,
        /// <summary>仕入先区分3</summary>
        ShiresakiKubun3 = 9,
        /// <summary>仕入先区分4</summary>
        ShiresakiKubun4 = 10,
        /// <summary>仕入先区分5</summary>
        ShiresakiKubun5 = 11,
        /// <summary>商品区分1</summary>
        SyohinKubun1 = 12,
        /// <summary>
        /// ComBetsu0141 to ComBetsu0145 map, in order, to product categories 12 to 16.
        /// </summary>
        ComBetsu0141 = SyohinKubun1,
        EMSSyohin = SyohinKubun1,
        /// <summary>商品区分2</summary>
        SyohinKubun2 = 13,
        ComBetsu0142 = SyohinKubun2,
        /// <summary>商品区分3</summary>
        SyohinKubun3 = 14,
        ComBetsu0143 = SyohinKubun3,
        /// <summary>商品区分4</summary>
        SyohinKubun4 = 15,
        ComBetsu0144 = SyohinKubun4,
        /// <summary>商品区分5</summary>
        SyohinKubun5 = 16,
        ComBetsu0145 = SyohinKubun5,
        /// <summary>伝票区分</summary>
        Denpyo = 17,
        /// <summary>本部</summary>
        CODE_HONBU = 18,
        /// <summary>区分0070</summary>
        ID_0070 = 19,
        /// <summary>汎用区分</summary>
        Pcs_Yobi1 = 20,
        /// <summary>支払精算補助</summary>
        ShiharaiSeisanHojo = 21,
    }
}
