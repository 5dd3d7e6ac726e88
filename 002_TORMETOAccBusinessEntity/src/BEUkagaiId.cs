using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>
	/// 伺いIDビジネスクラス (BEUkagaiId.cs)
	/// </summary>
	[Serializable]
	public class BEUkagaiId : BusinessEntityBase, ICloneable
	{
		/// <summary>
		/// 伺いID
		/// </summary>
		public int UkagaiHeaderId { get; set; }

		/// <summary>
		/// 伺いデータ件数
		/// </summary>
		public int UkagaiDataCount { get; set; }
        
        /// <summary>
		/// 複製メソッドコピー先
		/// </summary>
		/// <param name="obj">コピー先</param>
		public void CopyTo(BEUkagaiId obj)
		{
			// Copying is done by BusinessEntityBase; this overload only narrows the parameter
			// type.
			base.CopyTo(obj);
		}
		
		/// <summary>
		/// 複製メソッド
		/// </summary>
		/// <returns>複製したオブジェクト</returns>
		public new BEUkagaiId Clone()
		{
			// The cast relies on base.Clone returning a BEUkagaiId; any other type throws
			// InvalidCastException.
			return (BEUkagaiId)base.Clone();
		}
	}
}
