/*
 * Key for hashed collections. Equals and GetHashCode both compare HojoCode through the comparer
 * that StringTool builds for the key's own collation, and a null code counts as an empty string.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 科目 ID と補助コードの組のキーです。コードは DatabaseCollationType の照合順序で比べ、
    /// 照合順序の違うキーは別のキーです（大文字・小文字を区別するキーとしないキーを同じ辞書に置けます）。
    /// </summary>
    public class KmkIdHojoCodeUniqueKey
    {
        public int KmkId { get; set; }

        public string HojoCode { get; set; }

        public DatabaseCollationType DatabaseCollationType { get; set; }

        public override bool Equals(object obj)
        {
            var other = obj as KmkIdHojoCodeUniqueKey;
            // Collation types must match first, so the comparer built from this key's collation
            // applies to both codes.
            return other != null
                && other.KmkId == this.KmkId
                && other.DatabaseCollationType == this.DatabaseCollationType
                && StringTool.CreateEqualityComparer(this.DatabaseCollationType).Equals(other.HojoCode ?? string.Empty, this.HojoCode ?? string.Empty);
        }

        public override int GetHashCode()
        {
            // The collation goes into the upper bits. The code's hash comes from the same comparer
            // Equals uses, so codes it treats as equal hash alike.
            return this.KmkId ^ ((int)this.DatabaseCollationType << 24)
                ^ StringTool.CreateEqualityComparer(this.DatabaseCollationType).GetHashCode(this.HojoCode ?? string.Empty);
        }
    }
}
