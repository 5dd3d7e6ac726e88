/*
 * Key for dictionaries keyed by middle-subject ID plus small-subject code. The code is compared
 * with the comparer for the key's collation type. A null code counts as an empty string. The hash
 * mixes the ID, the collation type shifted left by 24 bits, and the comparer's hash, so keys that
 * are equal also hash alike.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 中科目 ID と小科目コードの組のキーです。コードは DatabaseCollationType の照合順序で比べ、
    /// 照合順序の違うキーは別のキーです（大文字・小文字を区別するキーとしないキーを同じ辞書に置けます）。
    /// </summary>
    public class CyuIdShoCodeUniqueKey
    {
        public int CyuId { get; set; }

        public string ShoCode { get; set; }

        public DatabaseCollationType DatabaseCollationType { get; set; }

        public override bool Equals(object obj)
        {
            var other = obj as CyuIdShoCodeUniqueKey;
            return other != null
                && other.CyuId == this.CyuId
                && other.DatabaseCollationType == this.DatabaseCollationType
                && StringTool.CreateEqualityComparer(this.DatabaseCollationType).Equals(other.ShoCode ?? string.Empty, this.ShoCode ?? string.Empty);
        }

        public override int GetHashCode()
        {
            return this.CyuId ^ ((int)this.DatabaseCollationType << 24)
                ^ StringTool.CreateEqualityComparer(this.DatabaseCollationType).GetHashCode(this.ShoCode ?? string.Empty);
        }
    }
}
