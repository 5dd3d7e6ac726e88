/*
 * Treats two ISlipDataUniqueKey values as equal when HeaderId and LineNumber both match.
 */
using System;
using System.Collections.Generic;

namespace TORMETO.Acc.BusinessEntity {
	/// <summary>
	/// 伝票情報の等価比較
	/// </summary>
	[Serializable]
	public class SlipDataUniqueKeyEqualityComparer : IEqualityComparer<ISlipDataUniqueKey> {
		/// <summary>
		/// Uniqueキーの内容が同じなら同値
		/// </summary>
		public bool Equals(ISlipDataUniqueKey x,ISlipDataUniqueKey y) {
			return x.HeaderId == y.HeaderId
				&& x.LineNumber == y.LineNumber
				? true 
				: false;
		}
		/// <summary>
		/// UniqueキーからHashCodeを作成
		/// </summary>
		public int GetHashCode(ISlipDataUniqueKey obj) {
			// XOR keeps equal keys on equal hashes, and collisions only cost lookup speed.
			return obj.HeaderId.GetHashCode() 
				^ obj.LineNumber.GetHashCode();
		}
	}
}
