/*
 * Design item whose content is a fixed string, held in FixedText and reported as ItemType
 * FixedText. It inherits the font and alignment fields of BEUkagaiDesignItemText. Its Validate
 * runs that class's checks before checking FixedText, and keeps its own failure text apart so that
 * GetInvalidMessage can return the inherited messages followed by its own.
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
	/// BEUkagaiDesignItemFixedText エンティティクラス
	/// </summary>
	public class BEUkagaiDesignItemFixedText : BEUkagaiDesignItemText
	{
		public BEUkagaiDesignItemFixedText() { }

		public const string FixedTextCaption = "固定テキスト";
		public const int FixedTextLength = 128;
		private string m_FixedText = string.Empty;

		/// <summary>
		/// 入力項目のテキスト内容：固定テキスト を取得または設定します。
		/// </summary>
		public string FixedText
		{
			get { return m_FixedText; }
			// Null becomes an empty string and trailing whitespace is removed, so "Note  " is
			// stored as "Note" and the CheckNull in ValidateFixedText cannot fail for a value read
			// from this property.
			set { m_FixedText = (value ?? string.Empty).TrimEnd(); }
		}
		#region ITEM検証

		public static bool ValidateFixedText(string fixedText, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError,
				() => {
					// Null is rejected before the length is tested against FixedTextLength; unlike
					// ValidateFontName, there is no CheckEmpty step.
					EntityValidator.CheckNull(fixedText, FixedTextCaption, tag);
					EntityValidator.CheckLength(fixedText, FixedTextLength, FixedTextCaption, tag);
				});
		}
		#endregion
		#region ICloneable メンバ

		public void CopyTo(BEUkagaiDesignItemFixedText obj)
		{
			this.CopyTo((BusinessEntityBase)obj);
		}

		public new BEUkagaiDesignItemFixedText Clone()
		{
			return (BEUkagaiDesignItemFixedText)base.Clone();
		}
		#endregion

		#region Validate

		public new bool Validate()
		{
			bool validateOfBase = base.Validate();

			System.Text.StringBuilder messageBuilder = new System.Text.StringBuilder();
			m_InvalidMessage = string.Empty;
			try { ValidateFixedText(this.FixedText, true, this.FixedText); }
			catch (TormetoBEException ex) { messageBuilder.AppendLine(ex.Message); }


			// Returns false when the inherited checks failed even if this level found nothing;
			// m_InvalidMessage is then empty and the text lives in the base levels' fields.
			if (!validateOfBase || 0 < messageBuilder.Length) {
				m_InvalidMessage = messageBuilder.ToString();
				return false;
			}
			return true;
		}
		public new string GetInvalidMessage()
		{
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
			get { return UkagaisyoDesignItemType.FixedText; }
		}
	}
#pragma warning restore
}
