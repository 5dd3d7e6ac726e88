/*
 * Abstract middle layer for design items that draw text. It adds alignment, font name, size and
 * style, plus WriteVertically, AutoResize, AutoNewLine and AutoScaleDown, to the shared
 * BEUkagaiDesignItem fields. Its Validate runs the base checks, then the alignment, font name,
 * font size and font style checks, keeping this level's messages in its own field. FixedText,
 * ManageItem and Other derive from it and call this Validate through base before their own checks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Xml.Serialization;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
#pragma warning disable // 警告抑止

	/// <summary>
	/// BEUkagaiDesignItemText エンティティクラス
	/// </summary>
	public abstract class BEUkagaiDesignItemText : BEUkagaiDesignItem
	{
		protected BEUkagaiDesignItemText() { }

		public const string AlignmentTypeCaption = "配置方法区分";
		private ContentAlignment m_AlignmentType = ContentAlignment.MiddleLeft;

		/// <summary>
		/// 入力項目のテキスト内容：配置方法区分 を取得または設定します。
		/// </summary>
		[ToStringParameter()]
		public ContentAlignment AlignmentType
		{
			get { return m_AlignmentType; }
			set { m_AlignmentType = value; }
		}

		public const string FontNameCaption = "フォント名";
		public const int FontNameLength = 128;
		/// <summary>
		/// New text items start with this font name and size 12.0; an empty name is later rejected
		/// by ValidateFontName.
		/// </summary>
		private string m_FontName = "ＭＳ 明朝";

		/// <summary>
		/// 入力項目のテキスト内容：フォント名 を取得または設定します。
		/// </summary>
		[ToStringParameter()]
		public string FontName
		{
			get { return m_FontName; }
			set { m_FontName = (value ?? string.Empty).TrimEnd(); }
		}

		public const string FontSizeCaption = "フォントサイズ";
		/// <summary>
		/// ValidateFontSize repeats these two values as literals instead of reading these
		/// constants, so both places must be changed together.
		/// </summary>
		public const decimal MinFontSize =  0.1m;
		public const decimal MaxFontSize =  1638.9m;
		private decimal m_FontSize = 12.0m;

		/// <summary>
		/// 入力項目のテキスト内容：フォントサイズ を取得または設定します。
		/// </summary>
		public decimal FontSize
		{
			get { return m_FontSize; }
			set { m_FontSize = value; }
		}

		public const string FontStyleCaption = "フォントスタイル";
		private System.Drawing.FontStyle m_FontStyle;

		/// <summary>
		/// 入力項目のテキスト内容：フォントスタイル を取得または設定します。
		/// </summary>
		public System.Drawing.FontStyle FontStyle
		{
			get { return m_FontStyle; }
			set { m_FontStyle = value; }
		}
		
		public const string WriteVerticallyCaption = "縦書き";
		private bool m_WriteVertically;

		/// <summary>
		/// 入力項目のテキスト内容：縦書き を取得または設定します。
		/// </summary>
		public bool WriteVertically
		{
			get { return m_WriteVertically; }
			set { m_WriteVertically = value; }
		}
		
		public const string AutoResizeCaption = "自動リサイズ";
		/// <summary>
		/// AutoResize starts true while the other automatic flags start false; none of the flags is
		/// validated.
		/// </summary>
		private bool m_AutoResize = true;

		/// <summary>
		/// 入力項目のテキスト内容：自動リサイズ を取得または設定します。
		/// </summary>
		public bool AutoResize
		{
			get { return m_AutoResize; }
			set { m_AutoResize = value; }
		}
		
		public const string AutoNewLineCaption = "自動改行";
		private bool m_AutoNewLine;

		/// <summary>
		/// 入力項目のテキスト内容：自動改行 を取得または設定します。
		/// </summary>
		public bool AutoNewLine
		{
			get { return m_AutoNewLine; }
			set { m_AutoNewLine = value; }
		}
		
		public const string AutoScaleDownCaption = "自動縮小";
		private bool m_AutoScaleDown;

		/// <summary>
		/// 入力項目のテキスト内容：自動縮小 を取得または設定します。
		/// </summary>
		public bool AutoScaleDown
		{
			get { return m_AutoScaleDown; }
			set { m_AutoScaleDown = value; }
		}

		#region ITEM検証

		public static bool ValidateAlignmentType(ContentAlignment alignmentType, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError,
				() => { EntityValidator.CheckEnum(alignmentType, typeof(ContentAlignment), AlignmentTypeCaption, tag); });
		}

		public static bool ValidateFontName(string fontName, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError,
				() => {
					// Null fails first. A null assigned through the FontName setter has already
					// become an empty string, so it is the CheckEmpty step that rejects it.
					EntityValidator.CheckNull(fontName, FontNameCaption, tag);
					EntityValidator.CheckLength(fontName, FontNameLength, FontNameCaption, tag);
					// An empty font name is reported under FontNameCaption.
					EntityValidator.CheckEmpty(fontName, FontNameCaption, tag);
				});
		}

		public static bool ValidateFontSize(decimal fontSize, bool throwOnError, object tag)
		{
			// The size is compared with 0.1 by CheckGreater and with 1638.9 by CheckLessThan in
			// one lambda; if the first check throws, the second does not run.
			return ValidateItemHelper(throwOnError,
				() => { EntityValidator.CheckGreater(fontSize, 0.1m, FontSizeCaption, tag); EntityValidator.CheckLessThan(fontSize, 1638.9m, FontSizeCaption, tag); });
		}

		public static bool ValidateFontStyle(System.Drawing.FontStyle fontStyle, bool throwOnError, object tag)
		{
			// CheckFlags is used rather than CheckEnum because FontStyle is a flags enum, where
			// combinations such as Bold | Italic are valid but are not single named members.
			return ValidateItemHelper(throwOnError,
				() => { EntityValidator.CheckFlags(fontStyle, typeof(System.Drawing.FontStyle), FontStyleCaption, tag); });
		}
		#endregion
		#region ICloneable メンバ

		public void CopyTo(BEUkagaiDesignItemText obj)
		{
			this.CopyTo((BusinessEntityBase)obj);
		}

		public new BEUkagaiDesignItemText Clone()
		{
			return (BEUkagaiDesignItemText)base.Clone();
		}
		#endregion

		#region Validate

		/// <summary>
		/// Declared without new, yet like new it hides BEUkagaiDesignItem.Validate instead of
		/// overriding it; subclasses reach it through base.Validate.
		/// </summary>
		public bool Validate()
		{
			bool validateOfBase = base.Validate();

			System.Text.StringBuilder messageBuilder = new System.Text.StringBuilder();
			m_InvalidMessage = string.Empty;
			try { ValidateAlignmentType(this.AlignmentType, true, this.AlignmentType); }
			catch (TormetoBEException ex) { messageBuilder.AppendLine(ex.Message); }
			try { ValidateFontName(this.FontName, true, this.FontName); }
			catch (TormetoBEException ex) { messageBuilder.AppendLine(ex.Message); }
			try { ValidateFontSize(this.FontSize, true, this.FontSize); }
			catch (TormetoBEException ex) { messageBuilder.AppendLine(ex.Message); }
			try { ValidateFontStyle(this.FontStyle, true, this.FontStyle); }
			catch (TormetoBEException ex) { messageBuilder.AppendLine(ex.Message); }


			// Returns false when either the base checks or any check here failed.
			if (!validateOfBase || 0 < messageBuilder.Length) {
				m_InvalidMessage = messageBuilder.ToString();
				return false;
			}
			return true;
		}
		/// <summary>
		/// Each level stores its messages in its own private field. The base level's messages are
		/// returned first, followed by this level's messages.
		/// </summary>
		public new string GetInvalidMessage()
		{
			// For example, a failing HeaderId and an empty FontName give the HeaderId line first
			// and the FontName line after it.
			string baseInvalidMessage = base.GetInvalidMessage();
			if (!string.IsNullOrEmpty(baseInvalidMessage)) {
				return baseInvalidMessage + m_InvalidMessage;
			}
			return m_InvalidMessage;
		}
		private string m_InvalidMessage = string.Empty;
		#endregion
	}
#pragma warning restore
}
