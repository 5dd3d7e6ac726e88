using System;

using TORMETO.BaseFramework;
using System.Xml.Serialization;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>
	/// 伝票ヘッダ削除用(BEInputSlipHeadeErasure)エンティティクラスです。
	/// </summary>
	/// <remarks>
	/// 値を保持するだけのエンティティクラスです。
	/// </remarks>
	[Serializable()]
	public class BEInputSlipHeadeErasure : BusinessEntityBase
	{
		/// <summary>
		/// 仕訳IDを取得/設定します。
		/// </summary>
		/// <remarks>レコードを一意に特定するためのIDです。</remarks>
		public int Id { get; set; }

		/// <summary>
		/// 指定された値の内容が、現在の<see cref="BEInputSlipHeadeErasure">伝票ヘッダ削除クラス</see>に割り当てられている等しい値に対しディープコピーされます。
		/// </summary>
		/// <param name="obj">伝票ヘッダ削除エンティティ</param>
		/// <exception cref="AccInvalidCastException">
		/// <para>現在のオブジェクトは、指定されたobjと互換性のある型ではありません。</para>
		/// </exception>
		/// <exception cref="AccArgumentNullException">
		/// <para>指定されたobjのインスタンスが存在しません。</para>
		/// </exception>
		public void CopyTo(BEInputSlipHeadeErasure obj)
		{
			// The copy is done by the base class. Id is the only field this class adds.
			base.CopyTo(obj);
		}

		/// <summary>
		/// 現在の<see cref="BEInputSlipHeadeErasure">伝票ヘッダ削除クラス</see>からコピーした値を含む新しい<see cref="BEInputSlipHeadeErasure">伝票ヘッダ削除クラス</see>を作成します。
		/// </summary>
		/// <returns>現在の<see cref="BEInputSlipHeadeErasure">伝票ヘッダ削除クラス</see>の複製</returns>
		public new BEInputSlipHeadeErasure Clone()
		{
			// The cast relies on base.Clone returning the same runtime type.
			return (BEInputSlipHeadeErasure)base.Clone();
		}

	}
}
