/*
 * Mirrors an input slip header in a flat form for XML exchange. The XmlType attribute gives it the
 * type name BEInputSlipHeader, and the entity's enum and IntDate members are held as short or int.
 * SetEntity fills every property from an existing BEInputSlipHeader. ConvertEntity goes the other
 * way, building a new entity by casting those numbers back. The constructor only presets
 * JournalClass, State and VanishState, and SetEntity later overwrites them.
 */
using System;
using System.Xml.Serialization;
using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity.Interfaces;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>会計伝票ヘッダー連携用EntityクラスVer3.4.0.</summary>
	[Serializable]
	[XmlType("BEInputSlipHeader")]
	public class BEInputSlipHeaderForApi : IEntityConversionForIntegration<BEInputSlipHeader>
	{
		#region フィールド

		#region Main Fields

		/// <summary>仕訳ID</summary>
		public int Id { get; set; }

		/// <summary>ロック状態</summary>
		public short LockType { get; set; }

		/// <summary>管理コード</summary>
		public int MgrId { get; set; }

		/// <summary>日付</summary>
		public int Date { get; set; }

		/// <summary>伝票番号</summary>
		public int Number { get; set; }

		/// <summary>仕訳区分</summary>
		public short JournalClass { get; set; }

		/// <summary>状態</summary>
		public short State { get; set; }

		/// <summary>消失状態</summary>
		public bool VanishState { get; set; }

		/// <summary>入力上.プログラム名称</summary>
		public string InputModuleName { get; set; }

		/// <summary>入力者ID</summary>
		public int InputAreaUserId { get; set; }

		/// <summary>承認者ID1</summary>
		public int ApprovalAreaUserId1 { get; set; }

		/// <summary>承認者ID2</summary>
		public int ApprovalAreaUserId2 { get; set; }

		/// <summary>承認者ID3</summary>
		public int ApprovalAreaUserId3 { get; set; }

		/// <summary>承認者ID4</summary>
		public int ApprovalAreaUserId4 { get; set; }

		/// <summary>承認者ID5</summary>
		public int ApprovalAreaUserId5 { get; set; }

		/// <summary>旧ID</summary>
		public int OldId { get; set; }

		/// <summary>拠点ID</summary>
		public int OrgId { get; set; }

		/// <summary>予備1</summary>
		public int Reserve1 { get; set; }

		/// <summary>予備2</summary>
		public int Reserve2 { get; set; }

		/// <summary>予備3</summary>
		public int Reserve3 { get; set; }

		/// <summary>予備金額1</summary>
		public decimal ReserveMoney1 { get; set; }

		/// <summary>予備金額2</summary>
		public decimal ReserveMoney2 { get; set; }

		/// <summary>予備金額3</summary>
		public decimal ReserveMoney3 { get; set; }

		/// <summary>予備文字列1</summary>
		public string ReserveString1 { get; set; }

		/// <summary>予備文字列2</summary>
		public string ReserveString2 { get; set; }

		/// <summary>予備文字列3</summary>
		public string ReserveString3 { get; set; }

		/// <summary>UpdateTime</summary>
		public DateTime UpdateTime { get; set; }

		#endregion

		#endregion

		#region コンストラクタ
		/// <summary>空のBEInputSlipHeaderForApiクラスを作成します.</summary>
		public BEInputSlipHeaderForApi()
		{
			// These presets hold only until SetEntity or a deserializer assigns the properties. An
			// instance converted without either yields JournalClass 21 in the new entity.
			JournalClass = 21;
			State = 0;
			VanishState = false;
		}
		#endregion

		#region EntityからのセットEntityメソッド
		/// <summary>
		/// entity must not be null, because the first member read would throw
		/// NullReferenceException. Every property is overwritten, including the constructor
		/// presets.
		/// </summary>
		public void SetEntity(BEInputSlipHeader entity)
		{
			this.Id = entity.Id;
			this.LockType = (short)entity.LockType;
			this.MgrId = entity.MgrId;
			// Date goes through IntDate's explicit conversion to int, so the exchanged form
			// carries the date only as that integer.
			this.Date = (int)entity.Date;
			this.Number = entity.Number;
			this.JournalClass = (short)entity.JournalClass;
			this.State = (short)entity.State;
			this.VanishState = entity.VanishState;
			// Strings are assigned by reference, so a null in the entity stays null here and is
			// not turned into an empty string.
			this.InputModuleName = entity.InputModuleName;
			this.InputAreaUserId = entity.InputAreaUserId;
			this.ApprovalAreaUserId1 = entity.ApprovalAreaUserId1;
			this.ApprovalAreaUserId2 = entity.ApprovalAreaUserId2;
			this.ApprovalAreaUserId3 = entity.ApprovalAreaUserId3;
			this.ApprovalAreaUserId4 = entity.ApprovalAreaUserId4;
			this.ApprovalAreaUserId5 = entity.ApprovalAreaUserId5;
			this.OldId = entity.OldId;
			this.OrgId = entity.OrgId;
			this.Reserve1 = entity.Reserve1;
			this.Reserve2 = entity.Reserve2;
			this.Reserve3 = entity.Reserve3;
			this.ReserveMoney1 = entity.ReserveMoney1;
			this.ReserveMoney2 = entity.ReserveMoney2;
			this.ReserveMoney3 = entity.ReserveMoney3;
			this.ReserveString1 = entity.ReserveString1;
			this.ReserveString2 = entity.ReserveString2;
			this.ReserveString3 = entity.ReserveString3;
			this.UpdateTime = entity.UpdateTime;
		}
		#endregion

		#region EntityへのConvertメソッド
		public BEInputSlipHeader ConvertEntity()
		{
			// Casting the short and int fields back to MasterLockType, JournalClass and
			// JournalState does not check that the number names a declared member; an undeclared
			// value passes through as is.
			BEInputSlipHeader ret = new BEInputSlipHeader()
			{
				Id = this.Id,
				LockType = (MasterLockType)this.LockType,
				MgrId = this.MgrId,
				Date = (IntDate)this.Date,
				Number = this.Number,
				JournalClass = (JournalClass)this.JournalClass,
				State = (JournalState)this.State,
				VanishState = this.VanishState,
				InputModuleName = this.InputModuleName,
				InputAreaUserId = this.InputAreaUserId,
				ApprovalAreaUserId1 = this.ApprovalAreaUserId1,
				ApprovalAreaUserId2 = this.ApprovalAreaUserId2,
				ApprovalAreaUserId3 = this.ApprovalAreaUserId3,
				ApprovalAreaUserId4 = this.ApprovalAreaUserId4,
				ApprovalAreaUserId5 = this.ApprovalAreaUserId5,
				OldId = this.OldId,
				OrgId = this.OrgId,
				Reserve1 = this.Reserve1,
				Reserve2 = this.Reserve2,
				Reserve3 = this.Reserve3,
				ReserveMoney1 = this.ReserveMoney1,
				ReserveMoney2 = this.ReserveMoney2,
				ReserveMoney3 = this.ReserveMoney3,
				ReserveString1 = this.ReserveString1,
				ReserveString2 = this.ReserveString2,
				ReserveString3 = this.ReserveString3,
				UpdateTime = this.UpdateTime,
			};
			// Each call returns a new entity, so later changes to this object's properties do not
			// reach an entity that was already returned.
			return ret;
		}
		#endregion
	}
}
