using System;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>
	/// 仕訳削除用(BEInputSlipErasure)エンティティクラスです。
	/// </summary>
	/// <remarks>
	/// 1つの仕訳の削除を表します。
	/// </remarks>
	[Serializable()]
	public class BEInputSlipErasure : BusinessEntityBase
	{

		/// <summary>
		/// 仕訳削除エンティティを取得/設定します。
		/// </summary>
		public BEInputSlipHeadeErasure InputSlipHeader { get; set; }
		

		/// <summary>
		/// <see cref="BEInputSlipErasure"/>クラスの新しいインスタンスを初期化します。
		/// </summary>
		public BEInputSlipErasure() : base()
		{
			// The header is created in the constructor so that InputSlipHeader is never null on a
			// new instance.
			this.InputSlipHeader = new BEInputSlipHeadeErasure() ;
		}

		/// <summary>
		/// 指定された値の内容が、現在の<see cref="BEInputSlipErasure">仕訳削除エンティティ</see>に割り当てられている等しい値に対しディープコピーされます。
		/// </summary>
		/// <param name="obj">仕訳削除エンティティ</param>
		/// <exception cref="AccInvalidCastException">
		/// <para>現在のオブジェクトは、指定されたobjと互換性のある型ではありません。</para>
		/// </exception>
		/// <exception cref="AccArgumentNullException">
		/// <para>指定されたobjのインスタンスが存在しません。</para>
		/// </exception>
		public void CopyTo( BEInputSlipErasure obj )
		{
			base.CopyTo( obj ) ;
		}

		/// <summary>
		/// 現在の<see cref="BEInputSlipErasure">仕訳削除エンティティ</see>からコピーした値を含む新しい<see cref="BEInputSlipErasure">仕訳削除エンティティ</see>を作成します。
		/// </summary>
		/// <returns>現在の<see cref="BEInputSlipErasure">仕訳削除エンティティ</see>の複製</returns>
		public new BEInputSlipErasure Clone()
		{
			// The cast relies on base.Clone returning the same runtime type.
			return ( BEInputSlipErasure ) base.Clone() ;
		}
	}
}
