/*
 * ABC rank values in ranking order. MixRank is first, so it is value 0 and the default.
 */
namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// ＡＢＣランク（A1～A5、B1～B3、C1～C3、D）。MixRank は全ランクの混在です。
    /// </summary>
    public enum ABCRank
    {
        MixRank,
        ARank1,
        ARank2,
        ARank3,
        ARank4,
        ARank5,
        BRank1,
        BRank2,
        BRank3,
        CRank1,
        CRank2,
        CRank3,
        D,
    }
}
