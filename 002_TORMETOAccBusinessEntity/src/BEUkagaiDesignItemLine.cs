/*
 * Design item drawn as a line, reported as ItemType Line, with a line style and a thickness, both
 * enum values. It derives directly from BEUkagaiDesignItem. Its Validate therefore adds the two
 * enum checks to the shared position and order checks, but none of the font checks used by the
 * text items. GetInvalidMessage joins the shared messages with its own.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
#pragma warning disable // 警告抑止

	/// <summary>
	/// BEUkagaiDesignItemLine エンティティクラス
	/// </summary>
	public class BEUkagaiDesignItemLine : BEUkagaiDesignItem
	{
		public BEUkagaiDesignItemLine() { }

		public const string LineTypeCaption = "線区分";
		/// <summary>
		/// New items start with a Solid line of ExtraFine thickness unless these properties are
		/// set.
		/// </summary>
		private UkagaisyoDesignLineType m_LineType = UkagaisyoDesignLineType.Solid;

		/// <summary>
		/// 入力項目の線：線区分 を取得または設定します。
		/// </summary>
		[ToStringParameter()]
		public UkagaisyoDesignLineType LineType
		{
			get { return m_LineType; }
			set { m_LineType = value; }
		}

		public const string LineThicknessTypeCaption = "線太さ区分";
		private UkagaisyoDesignLineThicknessType m_LineThicknessType = UkagaisyoDesignLineThicknessType.ExtraFine;

		/// <summary>
		/// 入力項目の線：線太さ区分 を取得または設定します。
		/// </summary>
		[ToStringParameter()]
		public UkagaisyoDesignLineThicknessType LineThicknessType
		{
			get { return m_LineThicknessType; }
			set { m_LineThicknessType = value; }
		}
		#region ITEM検証

		public static bool ValidateLineType(UkagaisyoDesignLineType lineType, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError,
				() => { EntityValidator.CheckEnum(lineType, typeof(UkagaisyoDesignLineType), LineTypeCaption, tag); });
		}

		public static bool ValidateLineThicknessType(UkagaisyoDesignLineThicknessType lineThicknessType, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError,
				() => { EntityValidator.CheckEnum(lineThicknessType, typeof(UkagaisyoDesignLineThicknessType), LineThicknessTypeCaption, tag); });
		}
		#endregion
		#region ICloneable メンバ

		public void CopyTo(BEUkagaiDesignItemLine obj)
		{
			this.CopyTo((BusinessEntityBase)obj);
		}

		public new BEUkagaiDesignItemLine Clone()
		{
			return (BEUkagaiDesignItemLine)base.Clone();
		}
		#endregion

		#region Validate

		public new bool Validate()
		{
			// base here is BEUkagaiDesignItem.Validate, which fills the base m_InvalidMessage;
			// this method's own field holds only the line checks.
			bool validateOfBase = base.Validate();

			System.Text.StringBuilder messageBuilder = new System.Text.StringBuilder();
			m_InvalidMessage = string.Empty;
			try { ValidateLineType(this.LineType, true, this.LineType); }
			catch (TormetoBEException ex) { messageBuilder.AppendLine(ex.Message); }
			try { ValidateLineThicknessType(this.LineThicknessType, true, this.LineThicknessType); }
			catch (TormetoBEException ex) { messageBuilder.AppendLine(ex.Message); }


			// A base failure alone is enough to return false, with this level's message left
			// empty.
			if (!validateOfBase || 0 < messageBuilder.Length) {
				m_InvalidMessage = messageBuilder.ToString();
				return false;
			}
			return true;
		}
		/// <summary>
		/// Base messages come first, followed by this level's line-style messages.
		/// </summary>
		public new string GetInvalidMessage()
		{
			// For example, a failing HeaderId plus an invalid LineType yields the HeaderId line
			// followed by the LineType line.
			string baseInvalidMessage = base.GetInvalidMessage();
			if (!string.IsNullOrEmpty(baseInvalidMessage)) {
				return baseInvalidMessage + m_InvalidMessage;
			}
			return m_InvalidMessage;
		}
		private string m_InvalidMessage = string.Empty;
		#endregion

		/// <summary>
		/// 区分 を取得します。
		/// </summary>
		public override UkagaisyoDesignItemType ItemType
		{
			// Fixed for this class; Validate still checks it through ValidateItemType in the base.
			get { return UkagaisyoDesignItemType.Line; }
		}
	}
#pragma warning restore
}
