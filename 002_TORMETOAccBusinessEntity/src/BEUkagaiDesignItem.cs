/*
 * Abstract base entity for the values every design item shares: header ID, drawing order, area
 * start and end coordinates, and colour. ItemType is abstract, so each concrete subclass must
 * override it. The static ValidateXxx methods each check one value and need no instance. Validate
 * runs all of them on the current values, gathers every failure rather than stopping at the first,
 * and stores the text for GetInvalidMessage. Derived classes hide Validate and GetInvalidMessage
 * with versions that call these first, so which checks run depends on the static type the caller
 * uses.
 */
using System;
using System.Xml.Serialization;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
#pragma warning disable // 警告抑止

	/// <summary>
	/// BEUkagaiDesignItem エンティティクラス
	/// </summary>
	[Serializable()]
	public abstract class BEUkagaiDesignItem : BusinessEntityBase, ICloneable
	{
		/// <summary>
		/// Protected because the class is abstract; instances come only from concrete subclasses.
		/// </summary>
		protected BEUkagaiDesignItem() { }

		/// <summary>
		/// マスタ名
		/// </summary>
		public const string MasterName = @"伺書レイアウト内容";

		/// <summary>
		/// 物理表名
		/// </summary>
		public const string PhysicalTableName = @"UkagaiDesignItem";

		/// <summary>
		/// Each Caption constant is passed to EntityValidator as the item's display name, so it
		/// labels the messages that Validate collects.
		/// </summary>
		public const string HeaderIdCaption = "ヘッダーID";
		private int m_HeaderId;

		/// <summary>
		/// 共通項目：ヘッダーID を取得または設定します。
		/// </summary>
		[ToStringParameter()]
		public int HeaderId
		{
			get { return m_HeaderId; }
			set { m_HeaderId = value; }
		}

		/// <summary>
		/// ItemType has no backing field: each concrete subclass overrides it, and Validate still
		/// passes it through ValidateItemType like a stored value.
		/// </summary>
		public const string ItemTypeCaption = "区分";

		/// <summary>
		/// 共通項目：区分 を取得します。
		/// </summary>
		[ToStringParameter()]
		public abstract UkagaisyoDesignItemType ItemType { get; }

		public const string DrawingOrderCaption = "描画順序";
		/// <summary>
		/// Lower bound passed to ValidateDrawingOrder; a DrawingOrder left at its default of 0 is
		/// compared against this value when Validate runs.
		/// </summary>
		public const short MinDrawingOrder = 1;
		private Int16 m_DrawingOrder;

		/// <summary>
		/// 共通項目：描画順序 を取得または設定します。
		/// </summary>
		public Int16 DrawingOrder
		{
			get { return m_DrawingOrder; }
			set { m_DrawingOrder = value; }
		}

		/// <summary>
		/// Start and end coordinates are each compared with 0 on their own; nothing in this class
		/// compares an end value with its start value.
		/// </summary>
		public const string AreaStartCoordinateHCaption = "領域開始座標（横）";
		private int m_AreaStartCoordinateH;

		/// <summary>
		/// 共通項目：領域開始座標（横） を取得または設定します。
		/// </summary>
		public int AreaStartCoordinateH
		{
			get { return m_AreaStartCoordinateH; }
			set { m_AreaStartCoordinateH = value; }
		}

		public const string AreaStartCoordinateVCaption = "領域開始座標（縦）";
		private int m_AreaStartCoordinateV;

		/// <summary>
		/// 共通項目：領域開始座標（縦） を取得または設定します。
		/// </summary>
		public int AreaStartCoordinateV
		{
			get { return m_AreaStartCoordinateV; }
			set { m_AreaStartCoordinateV = value; }
		}

		public const string AreaEndCoordinateHCaption = "領域終了座標（横）";
		private int m_AreaEndCoordinateH;

		/// <summary>
		/// 共通項目：領域終了座標（横） を取得または設定します。
		/// </summary>
		public int AreaEndCoordinateH
		{
			get { return m_AreaEndCoordinateH; }
			set { m_AreaEndCoordinateH = value; }
		}

		public const string AreaEndCoordinateVCaption = "領域終了座標（縦）";
		private int m_AreaEndCoordinateV;

		/// <summary>
		/// 共通項目：領域終了座標（縦） を取得または設定します。
		/// </summary>
		public int AreaEndCoordinateV
		{
			get { return m_AreaEndCoordinateV; }
			set { m_AreaEndCoordinateV = value; }
		}

		public const string ColorCaption = "色";
		/// <summary>
		/// Color has no ValidateXxx method and Validate does not examine it.
		/// </summary>
		private int m_Color;

		/// <summary>
		/// 共通項目：色 を取得または設定します。
		/// </summary>
		public int Color
		{
			get { return m_Color; }
			set { m_Color = value; }
		}

		#region ITEM検証

		/// <summary>
		/// Each ValidateXxx wraps one EntityValidator check in ValidateItemHelper. With
		/// throwOnError true, a failure reaches the caller as TormetoBEException, which Validate
		/// catches and records. The tag argument is the value being checked.
		/// </summary>
		public static bool ValidateHeaderId(int headerId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError,
				() => { EntityValidator.CheckGreater(headerId, 0, HeaderIdCaption, tag); });
		}

		public static bool ValidateItemType(UkagaisyoDesignItemType itemType, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError,
				() => { EntityValidator.CheckEnum(itemType, typeof(UkagaisyoDesignItemType), ItemTypeCaption, tag); });
		}

		public static bool ValidateDrawingOrder(Int16 drawingOrder, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError,
				() => { EntityValidator.CheckGreater(drawingOrder, MinDrawingOrder, DrawingOrderCaption, tag); });
		}

		public static bool ValidateAreaStartCoordinateH(int areaStartCoordinateH, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError,
				() => { EntityValidator.CheckGreater(areaStartCoordinateH, 0, AreaStartCoordinateHCaption, tag); });
		}

		public static bool ValidateAreaStartCoordinateV(int areaStartCoordinateV, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError,
				() => { EntityValidator.CheckGreater(areaStartCoordinateV, 0, AreaStartCoordinateVCaption, tag); });
		}

		public static bool ValidateAreaEndCoordinateH(int areaEndCoordinateH, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError,
				() => { EntityValidator.CheckGreater(areaEndCoordinateH, 0, AreaEndCoordinateHCaption, tag); });
		}

		public static bool ValidateAreaEndCoordinateV(int areaEndCoordinateV, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError,
				() => { EntityValidator.CheckGreater(areaEndCoordinateV, 0, AreaEndCoordinateVCaption, tag); });
		}
		#endregion

		#region Validate
		/// <summary>
		/// Every check runs with throwOnError true, and each TormetoBEException is caught
		/// separately, so one failing value does not stop the later checks. For example, a failing
		/// HeaderId and a failing DrawingOrder give two lines, one per AppendLine. Each value is
		/// also passed as its own tag. Derived classes hide this method with new rather than
		/// override it, so a call through a BEUkagaiDesignItem reference runs only these checks.
		/// </summary>
		public bool Validate()
		{
			System.Text.StringBuilder messageBuilder = new System.Text.StringBuilder();
			// Cleared first so that a message left by an earlier call does not survive a run in
			// which every check passes.
			m_InvalidMessage = string.Empty;
			try { ValidateHeaderId(HeaderId, true, HeaderId); }
			catch (TormetoBEException ex) { messageBuilder.AppendLine(ex.Message); }
			try { ValidateItemType(ItemType, true, ItemType); }
			catch (TormetoBEException ex) { messageBuilder.AppendLine(ex.Message); }
			try { ValidateDrawingOrder(this.DrawingOrder, true, this.DrawingOrder); }
			catch (TormetoBEException ex) { messageBuilder.AppendLine(ex.Message); }
			try { ValidateAreaStartCoordinateH(this.AreaStartCoordinateH, true, this.AreaStartCoordinateH); }
			catch (TormetoBEException ex) { messageBuilder.AppendLine(ex.Message); }
			try { ValidateAreaStartCoordinateV(this.AreaStartCoordinateV, true, this.AreaStartCoordinateV); }
			catch (TormetoBEException ex) { messageBuilder.AppendLine(ex.Message); }
			try { ValidateAreaEndCoordinateH(this.AreaEndCoordinateH, true, this.AreaEndCoordinateH); }
			catch (TormetoBEException ex) { messageBuilder.AppendLine(ex.Message); }
			try { ValidateAreaEndCoordinateV(this.AreaEndCoordinateV, true, this.AreaEndCoordinateV); }
			catch (TormetoBEException ex) { messageBuilder.AppendLine(ex.Message); }


			// Success depends only on whether any text was collected, not on the return values of
			// the ValidateXxx calls.
			if (0 < messageBuilder.Length)
			{
				m_InvalidMessage = messageBuilder.ToString();
				return false;
			}
			return true;
		}

		/// <summary>
		/// Returns the text stored by the last Validate call, one line per failed check, or an
		/// empty string if Validate passed or has not run.
		/// </summary>
		public string GetInvalidMessage()
		{
			return m_InvalidMessage;
		}
		/// <summary>
		/// Private to this level; each derived class keeps its own field of the same name, and
		/// their GetInvalidMessage versions join this text with theirs.
		/// </summary>
		private string m_InvalidMessage = string.Empty;
		#endregion
		#region ICloneable メンバ

		/// <summary>
		/// The cast makes the call pick the overload taking BusinessEntityBase; without it the
		/// argument would match this method, which would then call itself without end.
		/// </summary>
		public void CopyTo(BEUkagaiDesignItem obj)
		{
			this.CopyTo((BusinessEntityBase)obj);
		}

		/// <summary>
		/// Hides the base Clone so it returns this type; the cast throws InvalidCastException if
		/// the object base.Clone returns is not a BEUkagaiDesignItem.
		/// </summary>
		public new BEUkagaiDesignItem Clone()
		{
			return (BEUkagaiDesignItem)base.Clone();
		}
		#endregion

		#region IDataContainer

		public string DisplayEntity
		{
			get
			{
				System.Text.StringBuilder buffer = new System.Text.StringBuilder();

				return buffer.ToString();
			}
		}
		#endregion
	}
#pragma warning restore
}
