/*
 * Chooses the supplier reference screen mode: 0 for suppliers, 1 for payees. Every other named
 * member equals one of these, so a saved or compared value is 0 or 1 whatever name the caller
 * used.
 */
namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 仕入先の参照画面の種類です。
    /// 呼び出し側は一つの値をいくつかの名前で呼びます（別名は同じ値です）。
    /// </summary>
    public enum SakuinMasterTypeRms
    {
        /// <summary>仕入先</summary>
        Shiresaki = 0,
        ShiresakiCode = Shiresaki,
        ShiresakiMaster = Shiresaki,
        ShiresakiKoshin = Shiresaki,
        Siiresaki = Shiresaki,
        ShiresakiA = Shiresaki,
        KYOTSU = Shiresaki,
        ShiresakiRms = Shiresaki,
        RmsAll = Shiresaki,
        IkkatsuShiwakeRms = Shiresaki,
        Shiiresaki = Shiresaki,
        Bumon = Shiresaki,
        /// <summary>支払先</summary>
        Shiharaisaki = 1,
        Shiharai = Shiharaisaki,
        支払先 = Shiharaisaki,
        ShiharaisakiEraser = Shiharaisaki,
        Shihalai = Shiharaisaki,
    }
}
