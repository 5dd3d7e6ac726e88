/*
 * Represents one row of the ApprovalSeal table: an id, a SealType, a pattern number and name, a
 * frame count, five caption strings and an update time. Static per-field validators wrap
 * EntityValidator checks in the base ValidateItemHelper, with the caption and length constants
 * supplying field names and limits. Validate runs the ten field checks with throwOnError true,
 * collects each TormetoBEException message and stores the text for GetInvalidMessage. String
 * setters replace null with an empty string and trim trailing whitespace before storing, so text
 * set through the properties reaches Validate non-null and right-trimmed; UpdateTime is stored but
 * never validated.
 */
using System;
using System.Collections.Generic;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
	/// 検印欄情報を管理します。
    /// </summary>
	/// <remarks>このクラスは、データベーステーブル 'ApprovalSeal' の行を表します。</remarks>
    [Serializable]
	public class BEApprovalSeal : BusinessEntityBase, System.ICloneable, IMasterEntity, IMasterIntId
    {
		#region 定数定義
        /// <summary>
        /// パターン番号の最小値
        /// </summary>
		public const Int32 MinimumPatternNumber = 1;
        
        /// <summary>
		/// パターン番号の最大値
        /// </summary>
		public const Int32 MaximumPatternNumber = 10;
        
        /// <summary>
        /// 検印欄数の最小値
        /// </summary>
		public const Int16 MinimumFrameCount = 3;
        
        /// <summary>
        /// 検印欄数の最大値
        /// </summary>
		public const Int16 MaximumFrameCount = 5;
		public const int EntityCount = 12;
		#endregion
		#region 名称定義

		/// <summary>
		/// 物理テーブル名称
		/// </summary>
		public const string PhysicalTableName = "ApprovalSeal";

		/// <summary>
		/// テーブル名の名称
		/// </summary>
		public const string MasterName = "検印欄情報";

		#region ID
		/// <summary>
		/// ID の名称
		/// </summary>
		public const string IdCaption = "ID";
		#endregion

		#region 検印区分
		/// <summary>
		/// 検印区分 の名称
		/// </summary>
		public const string SealTypeCaption = "検印区分";
		#endregion

		#region パターン番号
		/// <summary>
		/// パターン番号 の名称
		/// </summary>
		public const string PatternNumberCaption = "パターン番号";
		#endregion

		#region パターン名
		/// <summary>
		/// パターン名 の名称
		/// </summary>
		public const string NameCaption = "パターン名";
		/// <summary>
		/// パターン名 のフィールド長
		/// </summary>
		public const int NameLength = 10;
		#endregion

		#region 検印欄数
		/// <summary>
		/// 検印欄数 の名称
		/// </summary>
		public const string FrameCountCaption = "検印欄数";
		#endregion

		#region 検印１見出し
		/// <summary>
		/// 検印１見出し の名称
		/// </summary>
		public const string Caption1Caption = "検印１見出し";
		/// <summary>
		/// 検印１見出し のフィールド長
		/// </summary>
		public const int Caption1Length = 10;
		#endregion

		#region 検印２見出し
		/// <summary>
		/// 検印２見出し の名称
		/// </summary>
		public const string Caption2Caption = "検印２見出し";
		/// <summary>
		/// 検印２見出し のフィールド長
		/// </summary>
		public const int Caption2Length = 10;
		#endregion

		#region 検印３見出し
		/// <summary>
		/// 検印３見出し の名称
		/// </summary>
		public const string Caption3Caption = "検印３見出し";
		/// <summary>
		/// 検印３見出し のフィールド長
		/// </summary>
		public const int Caption3Length = 10;
		#endregion

		#region 検印４見出し
		/// <summary>
		/// 検印４見出し の名称
		/// </summary>
		public const string Caption4Caption = "検印４見出し";
		/// <summary>
		/// 検印４見出し のフィールド長
		/// </summary>
		public const int Caption4Length = 10;
		#endregion

		#region 検印５見出し
		/// <summary>
		/// 検印５見出し の名称
		/// </summary>
		public const string Caption5Caption = "検印５見出し";
		/// <summary>
		/// 検印５見出し のフィールド長
		/// </summary>
		public const int Caption5Length = 10;
		#endregion

		#region 更新日付時間
		/// <summary>
		/// 更新日付時間 の名称
		/// </summary>
		public const string UpdateTimeCaption = "更新日付時間";
		#endregion

		#endregion

		#region フィールド
		#region ID

		/// <summary>
		/// Id of the row; ValidateId checks it against a lower bound of 1 only, with no upper
		/// limit.
		/// </summary>
		private System.Int32 m_Id;
		#endregion
		#region 検印区分

		/// <summary>
		/// Seal kind, checked by ValidateSealType with CheckEnum only.
		/// </summary>
		private SealType m_SealType;
		#endregion
		#region パターン番号

		/// <summary>
		/// Pattern number, checked against the literal bounds 1 and 10 in ValidatePatternNumber.
		/// </summary>
		private System.Int32 m_PatternNumber;
		#endregion
		#region パターン名

		/// <summary>
		/// Starts as an empty string so a new instance holds no null even before the Name setter
		/// runs.
		/// </summary>
		private System.String m_Name = string.Empty;
		#endregion
		#region 検印欄数

		/// <summary>
		/// Checked against MinimumFrameCount 3 and MaximumFrameCount 5; a new instance holds 0,
		/// below the minimum.
		/// </summary>
		private System.Int16 m_FrameCount;
		#endregion
		#region 検印１見出し

		/// <summary>
		/// Captions start empty and, unlike Name, their validators have no CheckEmpty step, so an
		/// empty caption meets only the null and length checks.
		/// </summary>
		private string m_Caption1 = string.Empty;
		#endregion
		#region 検印２見出し

		/// <summary>
		/// Second caption, initialized and normalized the same way as the first.
		/// </summary>
		private string m_Caption2 = string.Empty;
		#endregion
		#region 検印３見出し

		private string m_Caption3 = string.Empty;
		#endregion
		#region 検印４見出し

		private string m_Caption4 = string.Empty;
		#endregion
		#region 検印５見出し

		/// <summary>
		/// Fifth caption; the same empty start and 10-character limit as the other four.
		/// </summary>
		private string m_Caption5 = string.Empty;
		#endregion
		#region 更新日付時間

		/// <summary>
		/// Not checked by Validate; a new instance holds default(DateTime), which is
		/// DateTime.MinValue.
		/// </summary>
		private System.DateTime m_UpdateTime;
		#endregion
		#endregion

		#region  フィールド正当性検証メソッド

		#region ID
		/// <summary>
		/// IDへ設定しようとしている値の正当性を検証します。
		/// </summary>
		/// <param name="id">検証の対象となる値</param>
		/// <param name="throwOnError">プロパティに設定できない値だった場合に例外をスローする場合は true、例外をスローしない場合は false</param>
		/// <param name="tag"></param>
		/// <returns>プロパティに設定できる値の場合は true、プロパティに設定できない場合は false。 </returns>
		public static bool ValidateId(System.Int32 id, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError,
								() =>
								{
									// Only the lower bound of 1 is checked for the id, with no
									// null check.
									EntityValidator.CheckGreater(id, 1, IdCaption, tag);
									return;
								});
		}
		#endregion
		#region 検印区分
		/// <summary>
		/// 検印区分へ設定しようとしている値の正当性を検証します。
		/// </summary>
		/// <param name="sealType">検証の対象となる値</param>
		/// <param name="throwOnError">プロパティに設定できない値だった場合に例外をスローする場合は true、例外をスローしない場合は false</param>
		/// <param name="tag"></param>
		/// <returns>プロパティに設定できる値の場合は true、プロパティに設定できない場合は false。 </returns>
		public static bool ValidateSealType(SealType sealType, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError,
								() =>
								{
									// Only CheckEnum is run, against typeof(SealType).
									EntityValidator.CheckEnum(sealType, typeof(SealType), SealTypeCaption, tag);
									return;
								});
		}
		#endregion
		#region パターン番号
		/// <summary>
		/// パターン番号へ設定しようとしている値の正当性を検証します。
		/// </summary>
		/// <param name="patternNumber">検証の対象となる値</param>
		/// <param name="throwOnError">プロパティに設定できない値だった場合に例外をスローする場合は true、例外をスローしない場合は false</param>
		/// <param name="tag"></param>
		/// <returns>プロパティに設定できる値の場合は true、プロパティに設定できない場合は false。 </returns>
		public static bool ValidatePatternNumber(System.Int32 patternNumber, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError,
								() =>
								{
									// Bounds are the literals 1 and 10, equal to
									// MinimumPatternNumber and MaximumPatternNumber; the constants
									// are not read here, so changing a limit means changing both
									// places.
									EntityValidator.CheckGreater(patternNumber, 1, PatternNumberCaption, tag);
									EntityValidator.CheckLessThan(patternNumber, 10, PatternNumberCaption, tag);
									return;
								});
		}
		#endregion
		#region パターン名
		/// <summary>
		/// パターン名へ設定しようとしている値の正当性を検証します。
		/// </summary>
		/// <param name="name">検証の対象となる値</param>
		/// <param name="throwOnError">プロパティに設定できない値だった場合に例外をスローする場合は true、例外をスローしない場合は false</param>
		/// <param name="tag"></param>
		/// <returns>プロパティに設定できる値の場合は true、プロパティに設定できない場合は false。 </returns>
		public static bool ValidateName(System.String name, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError,
								() =>
								{
									// Order is null, then the 10-character limit (the literal,
									// equal to NameLength), then empty. Because the Name setter
									// maps null to empty and trims the end, a whitespace-only name
									// such as "   " is stored as "" and reaches CheckEmpty as an
									// empty string.
									EntityValidator.CheckNull(name, NameCaption, tag);
									EntityValidator.CheckLength(name, 10, NameCaption, tag);
									EntityValidator.CheckEmpty(name, NameCaption, tag);
									return;
								});
		}
		#endregion
		#region 検印欄数
		/// <summary>
		/// 検印欄数へ設定しようとしている値の正当性を検証します。
		/// </summary>
		/// <param name="frameCount">検証の対象となる値</param>
		/// <param name="throwOnError">プロパティに設定できない値だった場合に例外をスローする場合は true、例外をスローしない場合は false</param>
		/// <param name="tag"></param>
		/// <returns>プロパティに設定できる値の場合は true、プロパティに設定できない場合は false。 </returns>
		public static bool ValidateFrameCount(System.Int16 frameCount, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError,
								() =>
								{
									// Unlike the pattern number, this check reads the constants,
									// so its bounds follow MinimumFrameCount 3 and
									// MaximumFrameCount 5 if those change.
									EntityValidator.CheckGreater(frameCount, MinimumFrameCount, FrameCountCaption, tag);
									EntityValidator.CheckLessThan(frameCount, MaximumFrameCount, FrameCountCaption, tag);
									return;
								});
		}
		#endregion
		#region 検印１見出し
		/// <summary>
		/// 検印１見出しへ設定しようとしている値の正当性を検証します。
		/// </summary>
		/// <param name="caption1">検証の対象となる値</param>
		/// <param name="throwOnError">プロパティに設定できない値だった場合に例外をスローする場合は true、例外をスローしない場合は false</param>
		/// <param name="tag"></param>
		/// <returns>プロパティに設定できる値の場合は true、プロパティに設定できない場合は false。 </returns>
		public static bool ValidateCaption1(string caption1, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError,
								() =>
								{
									// Only the null check and the length limit of 10, matching
									// Caption1Length, are run; there is no empty check, unlike
									// ValidateName.
									EntityValidator.CheckNull(caption1, Caption1Caption, tag);
									EntityValidator.CheckLength(caption1, 10, Caption1Caption, tag);
									return;
								});
		}
		#endregion
		#region 検印２見出し
		/// <summary>
		/// 検印２見出しへ設定しようとしている値の正当性を検証します。
		/// </summary>
		/// <param name="caption2">検証の対象となる値</param>
		/// <param name="throwOnError">プロパティに設定できない値だった場合に例外をスローする場合は true、例外をスローしない場合は false</param>
		/// <param name="tag"></param>
		/// <returns>プロパティに設定できる値の場合は true、プロパティに設定できない場合は false。 </returns>
		public static bool ValidateCaption2(string caption2, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError,
								() =>
								{
									// Same null and length-10 checks as the first caption, with
									// Caption2Caption naming the field.
									EntityValidator.CheckNull(caption2, Caption2Caption, tag);
									EntityValidator.CheckLength(caption2, 10, Caption2Caption, tag);
									return;
								});
		}
		#endregion
		#region 検印３見出し
		/// <summary>
		/// 検印３見出しへ設定しようとしている値の正当性を検証します。
		/// </summary>
		/// <param name="caption3">検証の対象となる値</param>
		/// <param name="throwOnError">プロパティに設定できない値だった場合に例外をスローする場合は true、例外をスローしない場合は false</param>
		/// <param name="tag"></param>
		/// <returns>プロパティに設定できる値の場合は true、プロパティに設定できない場合は false。 </returns>
		public static bool ValidateCaption3(string caption3, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError,
								() =>
								{
									// Third caption uses the literal 10 as well, equal to
									// Caption3Length.
									EntityValidator.CheckNull(caption3, Caption3Caption, tag);
									EntityValidator.CheckLength(caption3, 10, Caption3Caption, tag);
									return;
								});
		}
		#endregion
		#region 検印４見出し
		/// <summary>
		/// 検印４見出しへ設定しようとしている値の正当性を検証します。
		/// </summary>
		/// <param name="caption4">検証の対象となる値</param>
		/// <param name="throwOnError">プロパティに設定できない値だった場合に例外をスローする場合は true、例外をスローしない場合は false</param>
		/// <param name="tag"></param>
		/// <returns>プロパティに設定できる値の場合は true、プロパティに設定できない場合は false。 </returns>
		public static bool ValidateCaption4(string caption4, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError,
								() =>
								{
									EntityValidator.CheckNull(caption4, Caption4Caption, tag);
									EntityValidator.CheckLength(caption4, 10, Caption4Caption, tag);
									return;
								});
		}
		#endregion
		#region 検印５見出し
		/// <summary>
		/// 検印５見出しへ設定しようとしている値の正当性を検証します。
		/// </summary>
		/// <param name="caption5">検証の対象となる値</param>
		/// <param name="throwOnError">プロパティに設定できない値だった場合に例外をスローする場合は true、例外をスローしない場合は false</param>
		/// <param name="tag"></param>
		/// <returns>プロパティに設定できる値の場合は true、プロパティに設定できない場合は false。 </returns>
		public static bool ValidateCaption5(string caption5, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError,
								() =>
								{
									// Fifth caption: the same two checks, with the literal 10
									// equal to Caption5Length.
									EntityValidator.CheckNull(caption5, Caption5Caption, tag);
									EntityValidator.CheckLength(caption5, 10, Caption5Caption, tag);
									return;
								});
		}
		#endregion

		#endregion

		#region 検印欄情報の正当検証メソッド

		#region 検印欄情報の検証メソッド

        /// <summary>
        /// Text from the last Validate call, read by GetInvalidMessage; empty at construction.
        /// </summary>
        private string m_InvalidMessage = string.Empty;
        /// <summary>
		/// 検印欄情報を検証します。
        /// </summary>
        /// <returns></returns>
        public bool Validate()
        {
            // エラーメッセージ作成用のStringBuilderを作成
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
			// Reset first so an earlier failure does not linger after a passing run.
			m_InvalidMessage = string.Empty;

			// 最終的にチェック出来たことにしたので、全てのエラーメッセージを表示するようにする


        	// ID
			try
			{
				// Each of the ten fields gets its own try block with throwOnError true and the
				// value as tag, so one failure does not stop the rest; messages appear in the
				// order of these blocks.
				ValidateId(this.Id, true, this.Id);
			}
			catch (TormetoBEException tiex)
			{
				// Only TormetoBEException is caught; any other exception from a check leaves
				// Validate with m_InvalidMessage still empty from the reset.
				sb.AppendLine(tiex.Message);
			}
        	// 検印区分
			try
			{
				// The seal type is checked even when the id already failed.
				ValidateSealType(this.SealType, true, this.SealType);
			}
			catch (TormetoBEException tiex)
			{
				sb.AppendLine(tiex.Message);
			}
        	// パターン番号
			try
			{
				// Pattern number is checked against 1 and 10 inside ValidatePatternNumber.
				ValidatePatternNumber(this.PatternNumber, true, this.PatternNumber);
			}
			catch (TormetoBEException tiex)
			{
				sb.AppendLine(tiex.Message);
			}
        	// パターン名
			try
			{
				// Name arrives already right-trimmed, so the length check counts characters
				// without trailing spaces.
				ValidateName(this.Name, true, this.Name);
			}
			catch (TormetoBEException tiex)
			{
				sb.AppendLine(tiex.Message);
			}
        	// 検印欄数
			try
			{
				// FrameCount is an Int16 compared against the Int16 constants 3 and 5.
				ValidateFrameCount(this.FrameCount, true, this.FrameCount);
			}
			catch (TormetoBEException tiex)
			{
				sb.AppendLine(tiex.Message);
			}
        	// 検印１見出し
			try
			{
				// Caption checks run in number order, one through five.
				ValidateCaption1(this.Caption1, true, this.Caption1);
			}
			catch (TormetoBEException tiex)
			{
				sb.AppendLine(tiex.Message);
			}
        	// 検印２見出し
			try
			{
				ValidateCaption2(this.Caption2, true, this.Caption2);
			}
			catch (TormetoBEException tiex)
			{
				sb.AppendLine(tiex.Message);
			}
        	// 検印３見出し
			try
			{
				ValidateCaption3(this.Caption3, true, this.Caption3);
			}
			catch (TormetoBEException tiex)
			{
				sb.AppendLine(tiex.Message);
			}
        	// 検印４見出し
			try
			{
				ValidateCaption4(this.Caption4, true, this.Caption4);
			}
			catch (TormetoBEException tiex)
			{
				sb.AppendLine(tiex.Message);
			}
        	// 検印５見出し
			try
			{
				// Last check; UpdateTime gets no check at all.
				ValidateCaption5(this.Caption5, true, this.Caption5);
			}
			catch (TormetoBEException tiex)
			{
				sb.AppendLine(tiex.Message);
			}

            // エラーが出てたら
            if (0 < sb.Length)
            {
                // One failed field is enough to return false; the message holds one line per
                // failure, so two failing fields give two lines.
                m_InvalidMessage = sb.ToString();
                return false;
            }
            return true;
        }
		#endregion

		#endregion

		#region 検印欄情報のプロパティ

		#region ID
        /// <summary>
        /// 検印欄情報。IDプロパティ
        /// </summary>
		/// <remarks></remarks>
		[ToStringParameter]
		public System.Int32 Id
        {
            get
            {
                return this.m_Id;
            }
            set
            {
                // Stored as given; the id's range rule applies only when Validate or ValidateId is
                // called.
                this.m_Id = value;
            }
        }
		#endregion
		#region 検印区分
        /// <summary>
        /// 検印欄情報。検印区分プロパティ
        /// </summary>
		/// <remarks></remarks>
		[ToStringParameter]
		public SealType SealType
        {
            get
            {
                return this.m_SealType;
            }
            set
            {
                this.m_SealType = value;
            }
        }
		#endregion
		#region パターン番号
        /// <summary>
        /// 検印欄情報。パターン番号プロパティ
        /// </summary>
		/// <remarks></remarks>
		public System.Int32 PatternNumber
        {
            get
            {
                return this.m_PatternNumber;
            }
            set
            {
                // No bounds are applied on assignment; a value outside 1 to 10 is stored and only
                // reported by Validate.
                this.m_PatternNumber = value;
            }
        }
		#endregion
		#region パターン名
        /// <summary>
        /// 検印欄情報。パターン名プロパティ
        /// </summary>
		/// <remarks></remarks>
		[ToStringParameter]
		public System.String Name
        {
            get
            {
                return this.m_Name;
            }
            set
            {
				// Null becomes empty and trailing whitespace is removed before storing: "Main   "
				// is kept as "Main", so a 12-character input whose last 3 characters are spaces is
				// stored with 9 and fits the 10-character limit.
				this.m_Name = (value == null) ? string.Empty: value.TrimEnd();
            }
        }
		#endregion
		#region 検印欄数
        /// <summary>
        /// 検印欄情報。検印欄数プロパティ
        /// </summary>
		/// <remarks></remarks>
		public System.Int16 FrameCount
        {
            get
            {
                return this.m_FrameCount;
            }
            set
            {
                // Stored without range checks; 3 to 5 is enforced only through ValidateFrameCount.
                this.m_FrameCount = value;
            }
        }
		#endregion
		#region 検印１見出し
        /// <summary>
        /// 検印欄情報。検印１見出しプロパティ
        /// </summary>
		/// <remarks></remarks>
		public string Caption1
        {
            get
            {
                return this.m_Caption1;
            }
            set
            {
				// Same null-to-empty and TrimEnd rule as Name, so leading spaces are kept but
				// trailing ones never count toward the 10-character caption limit.
				this.m_Caption1 = (value == null) ? string.Empty: value.TrimEnd();
            }
        }
		#endregion
		#region 検印２見出し
        /// <summary>
        /// 検印欄情報。検印２見出しプロパティ
        /// </summary>
		/// <remarks></remarks>
		public string Caption2
        {
            get
            {
                return this.m_Caption2;
            }
            set
            {
				// Second caption follows the same normalization as the first.
				this.m_Caption2 = (value == null) ? string.Empty: value.TrimEnd();
            }
        }
		#endregion
		#region 検印３見出し
        /// <summary>
        /// 検印欄情報。検印３見出しプロパティ
        /// </summary>
		/// <remarks></remarks>
		public string Caption3
        {
            get
            {
                return this.m_Caption3;
            }
            set
            {
				this.m_Caption3 = (value == null) ? string.Empty: value.TrimEnd();
            }
        }
		#endregion
		#region 検印４見出し
        /// <summary>
        /// 検印欄情報。検印４見出しプロパティ
        /// </summary>
		/// <remarks></remarks>
		public string Caption4
        {
            get
            {
                return this.m_Caption4;
            }
            set
            {
				this.m_Caption4 = (value == null) ? string.Empty: value.TrimEnd();
            }
        }
		#endregion
		#region 検印５見出し
        /// <summary>
        /// 検印欄情報。検印５見出しプロパティ
        /// </summary>
		/// <remarks></remarks>
		public string Caption5
        {
            get
            {
                return this.m_Caption5;
            }
            set
            {
				// Fifth caption gets the same null-to-empty and TrimEnd treatment.
				this.m_Caption5 = (value == null) ? string.Empty: value.TrimEnd();
            }
        }
		#endregion
		#region 更新日付時間
        /// <summary>
        /// 検印欄情報。更新日付時間プロパティ
        /// </summary>
		/// <remarks></remarks>
		public System.DateTime UpdateTime
        {
            get
            {
                return this.m_UpdateTime;
            }
            set
            {
                // Stored without any check; Validate does not look at this field.
                this.m_UpdateTime = value;
            }
        }
		#endregion
			
		#endregion

		#region 検印欄情報のコピー

        /// <summary>
		/// このインスタンスを検証し、検証の失敗があった場合には振られた名称の項目が、
		/// 検証の失敗理由があれば検証の失敗理由が、検証の失敗が無く警告があれば
		/// 検証の失敗理由として警告を返します。
		/// </summary>
		/// <returns></returns>
		public string GetInvalidMessage()
		{
			// Returns the last Validate result text; it stays empty until a Validate call fails.
			return m_InvalidMessage;
		}

        /// <summary>
		/// このインスタンスのデータをコピーします。
		/// </summary>
		/// <param name="obj"></param>
		public void CopyTo(BEApprovalSeal obj)
		{
			// Delegates wholly to the base class; no fields of this type are copied here by name.
			base.CopyTo(obj);
		}


		/// <summary>
		/// このインスタンスの内容と等しい、値を保持する新しいBEApprovalSeal型オブジェクトを返します。
		/// </summary>
		/// <returns></returns>
		public new BEApprovalSeal Clone()
		{
			// new hides the base Clone, so only callers using the BEApprovalSeal type get this
			// method; the cast throws InvalidCastException if the base returns another type.
			return (BEApprovalSeal)base.Clone();
		}

		#endregion

        #region 表示用文字列

        /// <summary>
        /// 検印欄情報を文字列表記で返します。
        /// </summary>
        /// <returns>検印欄情報の文字列表記。</returns>
        public string DisplayEntity
        {
            get
            {
                System.Text.StringBuilder buf = new System.Text.StringBuilder();
                // Only MasterName is appended, so every instance shows the same text whatever its
                // field values.
                buf.Append(MasterName);
                return buf.ToString();
            }
        }

        #endregion
    }
}
