/*
 * Master whose code is being changed: Kmk 0, Hojo 1, Cyu 2 and Sho 3.
 */
namespace TORMETO.Acc.BusinessEntity {
    /// <summary>コードID変更時のマスターの種類</summary>
    public enum ChangeCodeMasterType {

        /// <summary>科目マスター</summary>
        Kmk,

        /// <summary>補助マスター</summary>
        Hojo,

        /// <summary>中小書きマスター</summary>
        Cyu,

        /// <summary>小書きマスター</summary>
        Sho,
        /// <summary>
        /// Each ...Code member equals its base master; for example, ShoCode is 3.
        /// </summary>
        KmkCode = Kmk,
        HojoCode = Hojo,
        CyuCode = Cyu,
        ShoCode = Sho,
    }

}
