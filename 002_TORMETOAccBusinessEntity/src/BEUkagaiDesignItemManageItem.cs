/*
 * Design item whose text comes from a chosen UkagaisyoManageItemType value in ManageItem, reported
 * as ItemType ManageItem. Four static sequences group those enum values: PatternItems,
 * HeaderItems, BudgetItems and DataItems. DataItems is the one used here, by a check that allows a
 * nonzero LineSpace only for its members. Validate runs the inherited text checks, then the
 * ManageItem, LineSpace and OtherText checks, collecting every failure. GetInvalidMessage returns
 * the inherited messages before this level's.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
#pragma warning disable // 警告抑止

	/// <summary>
	/// BEUkagaiDesignItemManageItem エンティティクラス
	/// </summary>
	public class BEUkagaiDesignItemManageItem : BEUkagaiDesignItemText
	{
		public BEUkagaiDesignItemManageItem() { }

		/// <summary>
		/// Each of these properties is an iterator, so every read starts a fresh lazy sequence of
		/// fixed values. PatternItems yields 15, HeaderItems 13, BudgetItems 12 and DataItems 27,
		/// always in the order written.
		/// </summary>
		[XmlIgnore()]
		public static IEnumerable<UkagaisyoManageItemType> PatternItems
		{ get {
				yield return UkagaisyoManageItemType.パターン_パターン名;
				yield return UkagaisyoManageItemType.パターン_作成日付名;
				yield return UkagaisyoManageItemType.パターン_作成日付略称;
				yield return UkagaisyoManageItemType.パターン_承認日付名;
				yield return UkagaisyoManageItemType.パターン_承認日付略称;
				yield return UkagaisyoManageItemType.パターン_施行日付名;
				yield return UkagaisyoManageItemType.パターン_施行日付略称;
				yield return UkagaisyoManageItemType.パターン_検印欄１;
				yield return UkagaisyoManageItemType.パターン_検印欄２;
				yield return UkagaisyoManageItemType.パターン_検印欄３;
				yield return UkagaisyoManageItemType.パターン_検印欄４;
				yield return UkagaisyoManageItemType.パターン_検印欄５;
				yield return UkagaisyoManageItemType.パターン_検印欄６;
				yield return UkagaisyoManageItemType.パターン_検印欄７;
				yield return UkagaisyoManageItemType.パターン_検印欄８;
			} }

		[XmlIgnore()]
		public static IEnumerable<UkagaisyoManageItemType> HeaderItems
		{
			get {
				yield return UkagaisyoManageItemType.ヘッダ_伝票番号;
				yield return UkagaisyoManageItemType.ヘッダ_伺書番号;
				yield return UkagaisyoManageItemType.ヘッダ_作成日付;
				yield return UkagaisyoManageItemType.ヘッダ_承認日付;
				yield return UkagaisyoManageItemType.ヘッダ_施行日付;
				yield return UkagaisyoManageItemType.ヘッダ_会計名;
				yield return UkagaisyoManageItemType.ヘッダ_相手先１;
				yield return UkagaisyoManageItemType.ヘッダ_相手先２;
				yield return UkagaisyoManageItemType.ヘッダ_件名;
				yield return UkagaisyoManageItemType.ヘッダ_内訳;
				yield return UkagaisyoManageItemType.ヘッダ_年度;
				yield return UkagaisyoManageItemType.ヘッダ_年度元号;
				yield return UkagaisyoManageItemType.ヘッダ_明細合計金額;
			}
		}

		[XmlIgnore()]
		public static IEnumerable<UkagaisyoManageItemType> BudgetItems { get {
				yield return UkagaisyoManageItemType.予算表示_事業コード;
				yield return UkagaisyoManageItemType.予算表示_事業名;
				yield return UkagaisyoManageItemType.予算表示_科目コード;
				yield return UkagaisyoManageItemType.予算表示_科目名;
				yield return UkagaisyoManageItemType.予算表示_補助中科目コード;
				yield return UkagaisyoManageItemType.予算表示_補助中科目名;
				yield return UkagaisyoManageItemType.予算表示_小科目コード;
				yield return UkagaisyoManageItemType.予算表示_小科目名;
				yield return UkagaisyoManageItemType.予算表示_予算額;
				yield return UkagaisyoManageItemType.予算表示_決算額;
				yield return UkagaisyoManageItemType.予算表示_今回伺額;
				yield return UkagaisyoManageItemType.予算表示_予算残額;
			}
		}

		/// <summary>
		/// The only group consulted in this class: the instance ValidateLineSpace accepts a nonzero
		/// LineSpace only when ManageItem is one of these values.
		/// </summary>
		[XmlIgnore()]
		public static IEnumerable<UkagaisyoManageItemType> DataItems
		{
			get {
				yield return UkagaisyoManageItemType.明細_借方科目コード;
				yield return UkagaisyoManageItemType.明細_借方科目名;
				yield return UkagaisyoManageItemType.明細_借方補助中科目コード;
				yield return UkagaisyoManageItemType.明細_借方補助中科目名;
				yield return UkagaisyoManageItemType.明細_借方小科目コード;
				yield return UkagaisyoManageItemType.明細_借方小科目名;
				yield return UkagaisyoManageItemType.明細_借方税区分;
				yield return UkagaisyoManageItemType.明細_借方税計算マーク;
				yield return UkagaisyoManageItemType.明細_借方事業区分コード;
				yield return UkagaisyoManageItemType.明細_借方事業区分名;
				yield return UkagaisyoManageItemType.明細_借方金額;
				yield return UkagaisyoManageItemType.明細_借方税額;
				yield return UkagaisyoManageItemType.明細_貸方科目コード;
				yield return UkagaisyoManageItemType.明細_貸方科目名;
				yield return UkagaisyoManageItemType.明細_貸方補助中科目コード;
				yield return UkagaisyoManageItemType.明細_貸方補助中科目名;
				yield return UkagaisyoManageItemType.明細_貸方小科目コード;
				yield return UkagaisyoManageItemType.明細_貸方小科目名;
				yield return UkagaisyoManageItemType.明細_貸方税区分;
				yield return UkagaisyoManageItemType.明細_貸方税計算マーク;
				yield return UkagaisyoManageItemType.明細_貸方事業区分コード;
				yield return UkagaisyoManageItemType.明細_貸方事業区分名;
				yield return UkagaisyoManageItemType.明細_貸方金額;
				yield return UkagaisyoManageItemType.明細_貸方税額;
				yield return UkagaisyoManageItemType.明細_数値１;
				yield return UkagaisyoManageItemType.明細_数値２;
				yield return UkagaisyoManageItemType.明細_摘要;
			}
		}

		public const string ManageItemCaption = "入出力項目";
		private UkagaisyoManageItemType m_ManageItem;

		/// <summary>
		/// 入力項目のテキスト内容：入出力項目 を取得または設定します。
		/// </summary>
		public UkagaisyoManageItemType ManageItem
		{
			get { return m_ManageItem; }
			set { m_ManageItem = value; }
		}
		
		public const string LineSpaceCaption = "行間";
		/// <summary>
		/// Defaults to 0, which passes the instance ValidateLineSpace check for every ManageItem.
		/// </summary>
		private int m_LineSpace;

		/// <summary>
		/// 入力項目のテキスト内容：行間 を取得または設定します。
		/// </summary>
		public int LineSpace
		{
			get { return m_LineSpace; }
			set { m_LineSpace = value; }
		}
		
		public const string OtherTextCaption = "補足テキスト";
		public const int OtherTextLength = 128;
		private string m_OtherText = string.Empty;

		/// <summary>
		/// 入力項目のテキスト内容：補足テキスト を取得または設定します。
		/// </summary>
		public string OtherText
		{
			get { return m_OtherText; }
			// As with FixedText, null becomes an empty string and trailing whitespace is removed
			// before storing.
			set { m_OtherText = (value ?? string.Empty).TrimEnd(); }
		}
		#region ITEM検証

		public static bool ValidateManageItem(UkagaisyoManageItemType manageItem, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError,
				() => { EntityValidator.CheckEnum(manageItem, typeof(UkagaisyoManageItemType), ManageItemCaption, tag); });
		}

		public static bool ValidateLineSpace(int lineSpace, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError,
				() => { EntityValidator.CheckGreater(lineSpace, 0, LineSpaceCaption, tag); });
		}

		public static bool ValidateOtherText(string otherText, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError,
				() => {
					EntityValidator.CheckNull(otherText, OtherTextCaption, tag);
					EntityValidator.CheckLength(otherText, OtherTextLength, OtherTextCaption, tag);
				});
		}
		#endregion
		/// <summary>
		/// Instance overload, separate from the static ValidateLineSpace(int, bool, object): it
		/// checks LineSpace against ManageItem rather than against a range. For example, ManageItem
		/// ヘッダ_件名 with LineSpace 2 throws. ManageItem 明細_摘要 with LineSpace 2 passes, and so does
		/// any ManageItem with LineSpace 0.
		/// </summary>
		private bool ValidateLineSpace(bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError,
				() => {
					// Contains here is the LINQ extension, which enumerates DataItems from the
					// start on each call, making up to 27 comparisons.
					if (0 != LineSpace && !DataItems.Contains(this.ManageItem))
					{
						// Thrown directly rather than through EntityValidator, labelled with
						// LineSpaceCaption; Validate catches it like the other failures.
						throw new TormetoBEException(LineSpaceCaption, @"LineSpace は 入出力項目が明細項目のとき指定可能です。", tag);
					}
				});
		}
		#region ICloneable メンバ

		public void CopyTo(BEUkagaiDesignItemManageItem obj)
		{
			this.CopyTo((BusinessEntityBase)obj);
		}

		public new BEUkagaiDesignItemManageItem Clone()
		{
			return (BEUkagaiDesignItemManageItem)base.Clone();
		}
		#endregion

		#region Validate

		public new bool Validate()
		{
			// base is BEUkagaiDesignItemText.Validate, which in turn runs the BEUkagaiDesignItem
			// checks, so all three levels are validated.
			bool validateOfBase = base.Validate();

			System.Text.StringBuilder messageBuilder = new System.Text.StringBuilder();
			m_InvalidMessage = string.Empty;
			try { ValidateManageItem(this.ManageItem, true, this.ManageItem); }
			catch (TormetoBEException ex) { messageBuilder.AppendLine(ex.Message); }
			// Both LineSpace checks run and each can add a line: the range check first, then the
			// check against ManageItem.
			try { ValidateLineSpace(this.LineSpace, true, this.LineSpace); }
			catch (TormetoBEException ex) { messageBuilder.AppendLine(ex.Message); }
			// this. with two arguments selects the private instance overload, not the static one
			// on the line before.
			try { this.ValidateLineSpace(true, this.LineSpace); }
			catch (TormetoBEException ex) { messageBuilder.AppendLine(ex.Message); }
			try { ValidateOtherText(this.OtherText, true, this.OtherText); }
			catch (TormetoBEException ex) { messageBuilder.AppendLine(ex.Message); }


			// Returns false if either the inherited checks or any of the four checks here failed.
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
			get { return UkagaisyoDesignItemType.ManageItem; }
		}
	}
#pragma warning restore
}
