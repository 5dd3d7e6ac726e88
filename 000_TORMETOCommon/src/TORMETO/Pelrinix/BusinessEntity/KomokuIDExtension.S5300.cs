/*
 * Reads a KomokuID as the EmsId member of the same name.
 */
namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 項目IDを区分マスターの区分の種類に読み替えます。
    /// </summary>
    public static partial class KomokuIDExtension
    {
        /// <summary>
        /// 区分の項目ID（仕入先区分１～５など、区分の種類と同じ名前のもの）の区分の種類を返します。
        /// </summary>
        /// <param name="id">項目ID</param>
        /// <returns>区分の種類（同じ名前の種類がなければ既定値）</returns>
        public static EmsId ToEmsId(this KomokuID id)
        {
            EmsId emsId;
            // Name() keeps the lookup stable across aliases. An exact, case-sensitive miss returns
            // default(EmsId), which is 0.
            return System.Enum.TryParse(id.Name(), out emsId) ? emsId : default(EmsId);
        }
    }
}
