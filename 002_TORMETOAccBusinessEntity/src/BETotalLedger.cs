using System;
using System.Collections.Generic;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
	/// <summary>
	/// 合計元帳エンティティ
	/// </summary>
	[Serializable]
	public class BETotalLedger : BusinessEntityBase, ICloneable {
		/// <summary>
		/// 日プロパティ
		/// </summary>
		public IntDate Date { get; set; }

		/// <summary>
		/// 借方金額プロパティ
		/// </summary>
		public decimal DrMoney { get; set; }

		/// <summary>
		/// 貸方金額プロパティ
		/// </summary>
		public decimal CrMoney { get; set; }

		/// <summary>
		/// 借方消費税額プロパティ
		/// </summary>
		public decimal DrTaxMoney { get; set; }

		/// <summary>
		/// 貸方消費税額プロパティ
		/// </summary>
		public decimal CrTaxMoney { get; set; }

		/// <summary>
		/// 無効なプロパティの一覧を取得
		/// </summary>
		/// <returns>無効データ</returns>
		public string GetInvalidMessage() {
			// The ledger row has no input rules; the message is always empty and Validate always
			// returns true.
			return string.Empty;
		}

		/// <summary>
		/// 入力検査
		/// </summary>
		/// <returns>検査結果</returns>
		public bool Validate() {
			return true;
		}

		/// <summary>
		/// 指定したオブジェクトにコピー
		/// </summary>
		/// <param name="obj">コピー先オブジェクト</param>
		public void CopyTo(BETotalLedger obj) {
			base.CopyTo(obj);
		}
		/// <summary>
		/// クローン
		/// </summary>
		/// <returns>クローン</returns>
		public new BETotalLedger Clone() {
			return (BETotalLedger)base.Clone();
		}
	}
}
