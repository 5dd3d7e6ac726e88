/*
 * Holds the filter settings for a journal listing and checks them: slip and input date ranges, a
 * slip number range, type, class list, input program, module, user, and label and stamp lists. The
 * constructor gives the text and list properties non-null starting values. Validate runs the
 * private static checks one after another with throwOnError true. It joins their exception
 * messages into m_InvalidMessage, which GetInvalidMessage returns, and it reports false if any
 * message was collected. Each check wraps EntityValidator or AccEntityValidator calls in
 * BusinessEntityBase.ValidateItemHelper. The slip number range is not checked. It is only ordered
 * by AdjastFromTo, which Validate does not call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>
	/// 仕訳一覧表に関する設定情報を保持するビジネスエンティティです。
	/// </summary>
	[global::System.Serializable] 
	public class BEMaintenanceJournalCondition : BusinessEntityBase, IBusinessEntityBase
	{
		// 定数。
		public const string DateFromCaption = "伝票日付(開始)";
		public const string DateToCaption = "伝票日付(終了)";
		public const string InputDateFromCaption = "入力期間(開始)";
		public const string InputDateToCaption = "入力期間(終了)";
		public const string JournalNumFromCaption = "伝票番号(開始)";
		public const string JournalNumToCaption = "伝票番号(終了)";
		public const string JournalTypeCaption = "仕訳種類";
		/// <summary>
		/// This caption names the whole JournalClassList. Errors on single elements use the literal
		/// caption passed inside ValidateJournalClassCollection instead.
		/// </summary>
		public const string JournalClassCollectionCaption = "仕訳区分(開始)";
		public const string InputProgramClassCaption = "入力処理";
		public const string InputModuleCaption = "入力モジュール";
		public const string InputUserCaption = "入力担当者";
		/// <summary>
		/// LabelCaption and StampCaption are also used for per-element errors, whatever itemName
		/// the caller passes.
		/// </summary>
		public const string LabelCaption = "フセン";
		public const string StampCaption = "スタンプ";

		// プロパティ。
		public IntDate DateFrom { get; set; }
		public IntDate DateTo { get; set; }
		public IntDate InputDateFrom { get; set; }
		public IntDate InputDateTo { get; set; }
		/// <summary>
		/// Neither slip number is checked by Validate. AdjastFromTo is the only code here that
		/// relates the two.
		/// </summary>
		public int JournalNumFrom { get; set; }
		public int JournalNumTo { get; set; }
		public JournalType JournalType { get; set; }
		public List<JournalClass> JournalClassList { get; set; }
		public InputProgramClass InputProgramClass { get; set; }
		public string InputModule { get; set; }
		/// <summary>
		/// Validate passes requiredItem false for InputUser, so the lower bound given to
		/// CheckGreater is 0 rather than 1.
		/// </summary>
		public int InputUser { get; set; }
		/// <summary>
		/// Validate does not check this flag.
		/// </summary>
		public bool IncludesDoubleLineData { get; set; }
		public List<int> LabelList { get; set; }
		public List<StampMode> StampList { get; set; }

		// フィールド。無効である場合の無効理由。
		private string m_InvalidMessage = String.Empty;
		//コンストラクタ
		public BEMaintenanceJournalCondition()
		{
            // These starting values let a fresh object pass the null checks in ValidateText and in
            // the three collection validators. The lists start empty, so their element loops run
            // zero times.
            InputModule = String.Empty;
            JournalClassList = new List<JournalClass>();
			LabelList = new List<int>();
			StampList = new List<StampMode>();
		}


		/// <summary>
		/// 伝票番号の、開始、終了をチェックし入れ替えます。
		/// </summary>
		internal void AdjastFromTo()
		{
			// The values are swapped only when From is greater than To; equal or already ordered
			// values stay as they are. For example, From 50 and To 10 become From 10 and To 50.
			if( this.JournalNumFrom > this.JournalNumTo ) {
				int temp = this.JournalNumTo;
				this.JournalNumTo = this.JournalNumFrom;
				this.JournalNumFrom = temp; 
			}
		}

		#region 静的な検証メソッド。

		/// <summary>
		/// 指定した日付が必要フィールドとして正しいか検証します。
		/// 日付がnullの場合、エラーを発生させます。
		/// </summary>
		/// <param name="date">検証対象</param>
		/// <param name="throwOnError">trueで例外を上げる、false例外を上げず検証結果のboolを返す。</param>
		/// <param name="itemName">対象のフィールドの表示名</param>
		/// <param name="tag">エラー箇所情報</param>
		/// <returns></returns>
		private static bool ValidateDate(IntDate date, bool throwOnError, string itemName, object tag)
		{
			// The delegate holds the real check. ValidateItemHelper either lets its exception
			// through or turns it into a bool, depending on throwOnError.
			return BusinessEntityBase.ValidateItemHelper(throwOnError,
				delegate()
				{
                    EntityValidator.CheckDateEmpty(date, false, itemName, tag);
				}
			);
		}
        
		/// <summary>
		/// 開始、取込日付が正しい大小関係にあるか検証します。
		/// </summary>
		/// <param name="dateFrom">検証対象</param>
		/// <param name="dateTo">検証対象</param>
		/// <param name="throwOnError">trueで例外を上げる、false例外を上げず検証結果のboolを返す。</param>
		/// <param name="fromItemName">対象のフィールドの表示名(左辺の値)</param>
		/// <param name="toItemName">対象のフィールドの表示名(右辺の値)</param>
		/// <param name="tag">エラー箇所情報</param>
		/// <returns></returns>
		private static bool ValidateDateFromTo(IntDate dateFrom, IntDate dateTo, bool throwOnError, string fromItemName, string toItemName, object tag)
		{
			return BusinessEntityBase.ValidateItemHelper(throwOnError,
				delegate()
				{
					// AccEntityValidator takes the item names in to, from order, the reverse of
					// this method's parameter order.
					AccEntityValidator.CheckMagnitudeCorrelationDate(dateFrom, dateTo, toItemName, fromItemName, tag);
				}
			);
		}

		/// <summary>
		/// 指定した数値が正の数であるか検証します。
		/// </summary>
		/// <param name="Id">SRCID</param>
		/// <param name="requiredItem">必須</param>
		/// <param name="throwOnError">trueで例外を上げる、false例外を上げず検証結果のboolを返す。</param>
		/// <param name="itemName">対象のフィールドの表示名</param>
		/// <param name="tag">エラー箇所情報</param>
		/// <returns></returns>
		private static bool ValidateId(int Id, bool requiredItem, bool throwOnError, string itemName, object tag)
		{
			return BusinessEntityBase.ValidateItemHelper(throwOnError,
				delegate()
				{
					// Without requiredItem the bound is 0. With it the bound is raised to 1, so
					// for example an Id of 0 is tested against 1 instead of 0.
					int testMinlimit = 0;
					if( requiredItem ) {
						// 必須値の場合は１以上の数値を許容。
						testMinlimit = 1;
					}
					// 0以上の値でありますか。
                    EntityValidator.CheckGreater(Id, testMinlimit, itemName, tag);
				}
			);
		}


		/// <summary>
		/// 指定した値が、指定したEnum型に準拠するか検証します。
		/// </summary>
		/// <param name="target"></param>
		/// <param name="enumType"></param>
		/// <param name="throwOnError">trueで例外を上げる、false例外を上げず検証結果のboolを返す。</param>
		/// <param name="itemName">対象のフィールドの表示名</param>
		/// <param name="tag">エラー箇所情報</param>
		/// <returns></returns>
		private static bool ValidateEnumValue(object target, Type enumType, bool throwOnError, string itemName, object tag)
		{
			return BusinessEntityBase.ValidateItemHelper(throwOnError,
				delegate()
				{
                    // The target is passed boxed as object, so any enum or int value can be
                    // checked against any enum type.
                    EntityValidator.CheckEnum(target, enumType, itemName, tag);
				}
			);
		}
		
		/// <summary>
		/// 指定したリスト内の値がJournalClassのEnum値に違反していないか検証します。
		/// </summary>
		/// <param name="journalClassCollection"></param>
		/// <param name="throwOnError">trueで例外を上げる、false例外を上げず検証結果のboolを返す。</param>
		/// <param name="itemName">対象のフィールドの表示名</param>
		/// <param name="tag">エラー箇所情報</param>
		/// <returns></returns>
		private static bool ValidateJournalClassCollection(List<JournalClass> journalClassCollection, bool throwOnError, string itemName, object tag)
		{
			return BusinessEntityBase.ValidateItemHelper(throwOnError,
				delegate()
				{
					// null検証。
                    EntityValidator.CheckNull(journalClassCollection, itemName, tag);
					// The null check comes before the loop. Each element is then checked against
					// JournalClass under a fixed caption, so the message names the element rather
					// than itemName.
					foreach( JournalClass journalclass in journalClassCollection ) {
                        EntityValidator.CheckEnum(journalclass, typeof(JournalClass), "仕訳区分", tag);
					}
				}
			);
		}

		/// <summary>
		/// 指定した値がnullでない文字列であるか検証します。
		/// </summary>
		/// <param name="target">文字列値</param>
		/// <param name="maxlength">最大長</param>
		/// <param name="allowEmpty">空文字を許可するか</param>
		/// <param name="throwOnError">trueで例外を上げる、false例外を上げず検証結果のboolを返す。</param>
		/// <param name="itemName">対象のフィールドの表示名</param>
		/// <param name="tag">エラー箇所情報</param>
		/// <returns></returns>
		private static bool ValidateText(string target, int maxlength, bool allowEmpty, bool throwOnError, string itemName, object tag)
		{
			return BusinessEntityBase.ValidateItemHelper(throwOnError,
				delegate()
				{
					// 不正な値としてnullを報知。
                    EntityValidator.CheckNull(target, itemName, tag);
					// Validate passes allowEmpty true for InputModule, so an empty string is
					// accepted. Null is still reported, and the length limit there is 64.
					if( !allowEmpty ) {
						// 空、空文字を不正な値として報知。
                        EntityValidator.CheckEmpty(target, itemName, tag);
					}
					// 不正な文字列長を報知。
                    EntityValidator.CheckLength(target, maxlength, itemName, tag);
				}
			);
		}

		/// <summary>
		/// 入力扱いとするフセン情報をもつIntリストに正しくない値がないかを調べ報知します。
		/// </summary>
		/// <param name="labelCollection"></param>
		/// <param name="throwOnError">trueで例外を上げる、false例外を上げず検証結果のboolを返す。</param>
		/// <param name="itemName">対象のフィールドの表示名</param>
		/// <param name="tag">エラー箇所情報</param>
		/// <returns></returns>
		private static bool ValidateLabelCollection(List<int> labelCollection, bool throwOnError, string itemName, object tag)
		{
			return BusinessEntityBase.ValidateItemHelper(throwOnError,
				delegate()
				{
                    EntityValidator.CheckNull(labelCollection, itemName, tag);
					// Each label is tested against a bound of 1 under LabelCaption. The first
					// failing label ends the loop, so at most one label message is produced per
					// call.
					foreach( int label in labelCollection ) {
                        EntityValidator.CheckGreater(label, 1, LabelCaption, tag);
					}
				}
			);
		}

		/// <summary>
		/// 入力扱いとするスタンプ情報をもつStampリストに正しくない値がないかを調べ報知します。
		/// </summary>
		/// <param name="stampCollection"></param>
		/// <param name="throwOnError">trueで例外を上げる、false例外を上げず検証結果のboolを返す。</param>
		/// <param name="itemName">対象のフィールドの表示名</param>
		/// <param name="tag">エラー箇所情報</param>
		/// <returns></returns>
		private static bool ValidateStampCollection(List<StampMode> stampCollection, bool throwOnError, string itemName, object tag)
		{
			return BusinessEntityBase.ValidateItemHelper(throwOnError,
				delegate()
				{
                    EntityValidator.CheckNull(stampCollection, itemName, tag);
					foreach( StampMode stamp in stampCollection ) {
                        EntityValidator.CheckEnum(stamp, typeof(StampMode), StampCaption, tag);
						// StampMode.None is a member of the enum and so would satisfy CheckEnum.
						// It is rejected by this separate test. The throw ends the loop, so only
						// the first offending stamp is reported.
						if( stamp == StampMode.None ) {
							throw new TormetoBEEnumException(StampCaption, "スタンプにStampMode.None(スタンプなし)を設定することはできません。", tag);
						}
					}
				}
			);
		}


		#endregion

		/// <summary>
		/// 指定したオブジェクトに現在のオブジェクトの内容をコピーします。
		/// </summary>
		/// <param name="obj"></param>
		public void CopyTo(BEMaintenanceJournalCondition obj)
		{
			// The base class decides which members are copied, including whether the lists are
			// shared or duplicated.
			base.CopyTo(obj);
		}

		/// <summary>
		/// 現在のオブジェクトの複製を返します。
		/// </summary>
		/// <returns></returns>
		public new BEMaintenanceJournalCondition Clone()
		{
			// Returns the base copy cast to the condition type.
			return ( BEMaintenanceJournalCondition ) base.Clone();
		}

		/// <summary>
		/// 無効である場合の無効理由を返します。
		/// </summary>
		/// <returns></returns>
		public string GetInvalidMessage()
		{
			// Returns the text from the most recent Validate call. It is empty before any call and
			// after a call that passes.
			return m_InvalidMessage;
		}


		/// <summary>
		/// オブジェクトが有効であるか検証し、結果を返します。
		/// </summary>
		/// <returns></returns>
		public bool Validate()
		{
			// Every check below runs in its own try block, so one failure does not stop the rest
			// and all reasons are collected, one per line. Only TormetoBEException is caught; any
			// other exception leaves this method and m_InvalidMessage stays empty.
			StringBuilder invalidMessage = new StringBuilder();
			// Clearing the message first stops a reason from an earlier failed call from surviving
			// a later passing call.
			m_InvalidMessage = String.Empty;

			// Each check passes the checked value itself as the tag that locates the error.
			try { ValidateDate(this.DateFrom, true, DateFromCaption, this.DateFrom); }
			catch( TormetoBEException ex ) { invalidMessage.AppendLine(ex.Message); }

			try { ValidateDate(this.DateTo, true, DateToCaption, this.DateTo); }
			catch( TormetoBEException ex ) { invalidMessage.AppendLine(ex.Message); }

			// The range check runs even if one of the dates failed above, so one bad date can add
			// two lines.
			try { ValidateDateFromTo(this.DateFrom, this.DateTo, true, DateFromCaption, DateToCaption, this.DateTo); }
			catch( TormetoBEException ex ) { invalidMessage.AppendLine(ex.Message); }

			try { ValidateDate(this.InputDateFrom, true, InputDateFromCaption, this.InputDateFrom); }
			catch( TormetoBEException ex ) { invalidMessage.AppendLine(ex.Message); }

			try { ValidateDate(this.InputDateTo, true, InputDateToCaption, this.InputDateTo); }
			catch( TormetoBEException ex ) { invalidMessage.AppendLine(ex.Message); }

			try { ValidateDateFromTo(this.InputDateFrom, this.InputDateTo, true, InputDateFromCaption, InputDateToCaption, this.InputDateTo); }
			catch( TormetoBEException ex ) { invalidMessage.AppendLine(ex.Message); }

			// The class list check runs before the enum checks. The order of the checks sets the
			// order of the lines in the message.
			try { ValidateJournalClassCollection(this.JournalClassList, true, JournalClassCollectionCaption, this.JournalClassList); }
			catch( TormetoBEException ex ) { invalidMessage.AppendLine(ex.Message); }

			try { ValidateEnumValue(this.JournalType, typeof(JournalType), true, JournalTypeCaption, this.JournalType); }
			catch( TormetoBEException ex ) { invalidMessage.AppendLine(ex.Message); }

			try { ValidateEnumValue(this.InputProgramClass, typeof(InputProgramClass), true, InputProgramClassCaption, this.InputProgramClass); }
			catch( TormetoBEException ex ) { invalidMessage.AppendLine(ex.Message); }

			// InputModule may be empty but must be non-null and within 64 characters.
			try { ValidateText(this.InputModule, 64, true, true, InputModuleCaption, this.InputModule); }
			catch( TormetoBEException ex ) { invalidMessage.AppendLine(ex.Message); }

			// The user ID is optional, so 0 is tested against a bound of 0.
			try { ValidateId(this.InputUser, false, true, InputUserCaption, this.InputUser); }
			catch( TormetoBEException ex ) { invalidMessage.AppendLine(ex.Message); }

			// Both collection checks report a null list, which can only happen if the property is
			// set to null after construction.
			try { ValidateLabelCollection(this.LabelList, true, LabelCaption, this.LabelList); }
			catch( TormetoBEException ex ) { invalidMessage.AppendLine(ex.Message); }

			try { ValidateStampCollection(this.StampList, true, StampCaption, this.StampList); }
			catch( TormetoBEException ex ) { invalidMessage.AppendLine(ex.Message); }


			// Any collected text means failure. For example, a bad DateFrom and a bad stamp give
			// two lines, the text is stored, and Validate returns false.
			if( 0 < invalidMessage.Length ) {
				m_InvalidMessage = invalidMessage.ToString();
				return false;
			} else {
				return true;
			}
		}
	}
}
