/*
 * Treats two IJournalDataUniqueKey values as equal when HeaderId, DrCrMode and LineNumber all
 * match.
 */
using System;
using System.Collections.Generic;

namespace TORMETO.Acc.BusinessEntity {
	/// <summary>
	/// 自動仕訳情報の等価比較
	/// </summary>
	[Serializable]
	public class JournalDataUniqueKeyEqualityComparer : IEqualityComparer<IJournalDataUniqueKey> {
		/// <summary>
		/// ヘッダID、貸借区分、行番号が同じなら同値
		/// </summary>
		public bool Equals(IJournalDataUniqueKey x,IJournalDataUniqueKey y) {
			return x.HeaderId == y.HeaderId
				&& x.DrCrMode == y.DrCrMode
				&& x.LineNumber == y.LineNumber
				? true 
				: false;
		}
		/// <summary>
		/// ヘッダID、貸借区分、行番号からHashCodeを作成
		/// </summary>
		public int GetHashCode(IJournalDataUniqueKey obj) {
			// XOR of equal parts gives equal hashes, so the hash stays consistent with Equals.
			// Different keys may still collide.
			return obj.HeaderId.GetHashCode() 
				^ obj.DrCrMode.GetHashCode() 
				^ obj.LineNumber.GetHashCode();
		}
	}
}
