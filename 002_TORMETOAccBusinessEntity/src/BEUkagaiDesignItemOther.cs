/*
 * Design item reported as ItemType Other, whose only field of its own is OtherType, an
 * UkagaisyoDesignOtherType. It inherits the text layout fields. Validate runs the inherited
 * checks, then CheckEnum on OtherType, and GetInvalidMessage returns the inherited messages
 * followed by the one from this level.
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
	/// BEUkagaiDesignItemOther エンティティクラス
	/// </summary>
	public class BEUkagaiDesignItemOther : BEUkagaiDesignItemText
	{
		public BEUkagaiDesignItemOther() { }

		public const string OtherTypeCaption = "その他項目区分";
		/// <summary>
		/// Holds the zero value of UkagaisyoDesignOtherType until it is set.
		/// </summary>
		private UkagaisyoDesignOtherType m_OtherType;

		/// <summary>
		/// 入力項目のテキスト内容：その他項目区分 を取得または設定します。
		/// </summary>
		[ToStringParameter()]
		public UkagaisyoDesignOtherType OtherType
		{
			get { return m_OtherType; }
			set { m_OtherType = value; }
		}
		#region ITEM検証

		public static bool ValidateOtherType(UkagaisyoDesignOtherType otherType, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError,
				() => { EntityValidator.CheckEnum(otherType, typeof(UkagaisyoDesignOtherType), OtherTypeCaption, tag); });
		}
		#endregion
		#region ICloneable メンバ

		public void CopyTo(BEUkagaiDesignItemOther obj)
		{
			this.CopyTo((BusinessEntityBase)obj);
		}

		public new BEUkagaiDesignItemOther Clone()
		{
			return (BEUkagaiDesignItemOther)base.Clone();
		}
		#endregion

		#region Validate

		public new bool Validate()
		{
			// Runs the text-level and base-level checks first; their messages stay in those
			// levels' fields.
			bool validateOfBase = base.Validate();

			System.Text.StringBuilder messageBuilder = new System.Text.StringBuilder();
			m_InvalidMessage = string.Empty;
			try { ValidateOtherType(this.OtherType, true, this.OtherType); }
			catch (TormetoBEException ex) { messageBuilder.AppendLine(ex.Message); }


			// Returns false if any level failed; this level's message is empty when only inherited
			// checks failed.
			if (!validateOfBase || 0 < messageBuilder.Length) {
				m_InvalidMessage = messageBuilder.ToString();
				return false;
			}
			return true;
		}
		public new string GetInvalidMessage()
		{
			// Joined without a separator, since each message already ends with the line break that
			// AppendLine added.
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
			get { return UkagaisyoDesignItemType.Other; }
		}
	}
#pragma warning restore
}
