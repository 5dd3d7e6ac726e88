/*
 * An immutable pair of Id and HeaderId whose equality and hash use both numbers. Two rows with the
 * same pair count as one entry in a HashSet or as one key in a dictionary.
 */
using System;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 科目税区分による伝票IDリストの1行（検索した科目・補助・小科目のIDと、それを使う伝票ヘッダID）です。
    /// 同じ値の組は等しいものとして扱い、HashSet で重複を除きます。
    /// </summary>
    public sealed class NeighborKmkTaxInfomation : IEquatable<NeighborKmkTaxInfomation>
    {
        public NeighborKmkTaxInfomation(int id, int headerId)
        {
            Id = id;
            HeaderId = headerId;
        }

        /// <summary>科目・補助・小科目のID（検索種類による）</summary>
        public int Id { get; private set; }

        /// <summary>伝票ヘッダID</summary>
        public int HeaderId { get; private set; }

        public bool Equals(NeighborKmkTaxInfomation other)
        {
            // A null other gives false; Equals(object) goes through an as cast, so an object of
            // another type also gives false.
            return other != null && other.Id == Id && other.HeaderId == HeaderId;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as NeighborKmkTaxInfomation);
        }

        public override int GetHashCode()
        {
            // Multiplying Id by 397 keeps swapped pairs apart: (1,2) hashes to 397^2 = 399, while
            // (2,1) hashes to 794^1 = 795.
            return (Id * 397) ^ HeaderId;
        }
    }
}
