/*
 * Represents one row of the AnalysisPatternEntry table: a pattern id, an output order, a
 * TotalType, UpperMgrId, UpperMgrGroupId, MgrId, MgrGroupId, BuId, BuGroupId and an
 * expand-lower-rank flag. Each field has a static validator that hands its checks, as a lambda, to
 * the base ValidateItemHelper together with throwOnError, with the caption constants naming the
 * field in messages. The instance Validate calls all ten with throwOnError true, turns each
 * TormetoBEException into a line of text and stores the result for GetInvalidMessage. Properties
 * store values as given, so checks only happen when Validate or a static validator is called.
 */
using System;
using System.Collections.Generic;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
	/// 内訳パターン内容を管理します。
    /// </summary>
	/// <remarks>このクラスは、データベーステーブル 'AnalysisPatternEntry' の行を表します。</remarks>
    [Serializable]
	public class BEAnalysisPatternEntry : BusinessEntityBase, System.ICloneable, IMasterEntity
    {
		#region 名称定義

		/// <summary>
		/// 物理テーブル名称
		/// </summary>
		public const string PhysicalTableName = "AnalysisPatternEntry";

		/// <summary>
		/// テーブル名の名称
		/// </summary>
		public const string MasterName = "内訳パターン内容";

		#region 内訳パターンID
		/// <summary>
		/// 内訳パターンID の名称
		/// </summary>
		public const string PatternIdCaption = "内訳パターンID";
		#endregion

		#region 内容出力順序
		/// <summary>
		/// 内容出力順序 の名称
		/// </summary>
		public const string OutputNumberCaption = "内容出力順序";
		#endregion

		#region 内容区分
		/// <summary>
		/// 内容区分 の名称
		/// </summary>
		public const string TypeCaption = "内容区分";
		#endregion

		#region 会計区分ID(上層)
		/// <summary>
		/// 会計区分ID(上層) の名称
		/// </summary>
		public const string UpperMgrIdCaption = "会計区分ID(上層)";
		#endregion

		#region 管理グループID(上層)
		/// <summary>
		/// 管理グループID(上層) の名称
		/// </summary>
		public const string UpperMgrGroupIdCaption = "管理グループID(上層)";
		#endregion

		#region 会計区分ID
		/// <summary>
		/// 会計区分ID の名称
		/// </summary>
		public const string MgrIdCaption = "会計区分ID";
		#endregion

		#region 管理グループID
		/// <summary>
		/// 管理グループID の名称
		/// </summary>
		public const string MgrGroupIdCaption = "管理グループID";
		#endregion

		#region 事業ID
		/// <summary>
		/// 事業ID の名称
		/// </summary>
		public const string BuIdCaption = "事業ID";
		#endregion

		#region 事業グループID
		/// <summary>
		/// 事業グループID の名称
		/// </summary>
		public const string BuGroupIdCaption = "事業グループID";
		#endregion

		#region 下位階層を展開
		/// <summary>
		/// 下位階層を展開 の名称
		/// </summary>
		public const string ExpandLowRankCaption = "下位階層を展開";
		#endregion

		#endregion

		#region フィールド
		#region 内訳パターンID

		/// <summary>
		/// Pattern this row belongs to; ValidatePatternId checks it against a lower bound of 0, and
		/// a new instance holds exactly 0, the boundary value.
		/// </summary>
		private System.Int32 m_PatternId;
		#endregion
		#region 内容出力順序

		/// <summary>
		/// Position of this row in output; held to the same null check and lower bound of 0 as the
		/// pattern id.
		/// </summary>
		private System.Int32 m_OutputNumber;
		#endregion
		#region 内容区分

		/// <summary>
		/// TotalType of the row; ValidateType refuses TotalSum outright before any other check
		/// runs.
		/// </summary>
		private TotalType m_Type;
		#endregion
		#region 会計区分ID(上層)

		/// <summary>
		/// Upper-level id; its validator only runs CheckNull, with no numeric range.
		/// </summary>
		private System.Int32 m_UpperMgrId;
		#endregion
		#region 管理グループID(上層)

		/// <summary>
		/// Upper-level group id; like the upper id, only CheckNull applies to it.
		/// </summary>
		private System.Int32 m_UpperMgrGroupId;
		#endregion
		#region 会計区分ID

		/// <summary>
		/// Only CheckNull applies to this id; zero or negative values meet no range check in this
		/// class.
		/// </summary>
		private System.Int32 m_MgrId;
		#endregion
		#region 管理グループID

		/// <summary>
		/// Validated with CheckNull alone, the same as the other group ids.
		/// </summary>
		private System.Int32 m_MgrGroupId;
		#endregion
		#region 事業ID

		/// <summary>
		/// Checked by ValidateBuId with CheckNull only.
		/// </summary>
		private System.Int32 m_BuId;
		#endregion
		#region 事業グループID

		/// <summary>
		/// Checked by ValidateBuGroupId with CheckNull only.
		/// </summary>
		private System.Int32 m_BuGroupId;
		#endregion
		#region 下位階層を展開

		/// <summary>
		/// Expand flag; as a bool it is false in a new instance.
		/// </summary>
		private System.Boolean m_ExpandLowRank;
		#endregion
		#endregion

		#region  フィールド正当性検証メソッド

		#region 内訳パターンID
		/// <summary>
		/// 内訳パターンIDへ設定しようとしている値の正当性を検証します。
		/// </summary>
		/// <param name="patternId">検証の対象となる値</param>
		/// <param name="throwOnError">プロパティに設定できない値だった場合に例外をスローする場合は true、例外をスローしない場合は false</param>
		/// <param name="tag"></param>
		/// <returns>プロパティに設定できる値の場合は true、プロパティに設定できない場合は false。 </returns>
		public static bool ValidatePatternId(System.Int32 patternId, bool throwOnError, object tag)
		{
			// The checks run inside a lambda so ValidateItemHelper applies throwOnError for them;
			// inside it the null check comes before the lower bound of 0, and tag is passed on
			// unchanged to each check.
			return ValidateItemHelper(throwOnError,
								() =>
								{
									EntityValidator.CheckNull(patternId, PatternIdCaption, tag);
									EntityValidator.CheckGreater(patternId, 0, PatternIdCaption, tag);
									return;
								});
		}
		#endregion
		#region 内容出力順序
		/// <summary>
		/// 内容出力順序へ設定しようとしている値の正当性を検証します。
		/// </summary>
		/// <param name="outputNumber">検証の対象となる値</param>
		/// <param name="throwOnError">プロパティに設定できない値だった場合に例外をスローする場合は true、例外をスローしない場合は false</param>
		/// <param name="tag"></param>
		/// <returns>プロパティに設定できる値の場合は true、プロパティに設定できない場合は false。 </returns>
		public static bool ValidateOutputNumber(System.Int32 outputNumber, bool throwOnError, object tag)
		{
			// Same pair of checks as the pattern id, with OutputNumberCaption naming the field in
			// messages.
			return ValidateItemHelper(throwOnError,
								() =>
								{
									EntityValidator.CheckNull(outputNumber, OutputNumberCaption, tag);
									EntityValidator.CheckGreater(outputNumber, 0, OutputNumberCaption, tag);
									return;
								});
		}
		#endregion
		#region 内容区分
		/// <summary>
		/// 項目へ設定しようとしている値の正当性を検証します。
		/// </summary>
		/// <param name="type">検証の対象となる値</param>
		/// <param name="throwOnError">プロパティに設定できない値だった場合に例外をスローする場合は true、例外をスローしない場合は false</param>
		/// <param name="tag"></param>
		/// <returns>プロパティに設定できる値の場合は true、プロパティに設定できない場合は false。 </returns>
		public static bool ValidateType(TotalType type, bool throwOnError, object tag)
		{
			// TotalSum is handled before the helper: with throwOnError true it throws a
			// TormetoBEException built from a fixed message, without caption or tag, and otherwise
			// returns false without running the remaining checks.
			if (type == TotalType.TotalSum)
			{
				if (throwOnError == true)
				{
					throw new TormetoBEException("この項目に設定可能な値ではありません。");
				}
				return false;
			}
			// Every value other than TotalSum goes through CheckNull and then CheckEnum against
			// typeof(TotalType).
			return ValidateItemHelper(throwOnError,
								() =>
								{
									EntityValidator.CheckNull(type, TypeCaption, tag);

									EntityValidator.CheckEnum(type, typeof(TotalType), TypeCaption, tag);

									return;
								});
		}
		#endregion
		#region 会計区分ID(上層)
		/// <summary>
		/// 会計区分ID(上層)へ設定しようとしている値の正当性を検証します。
		/// </summary>
		/// <param name="upperMgrId">検証の対象となる値</param>
		/// <param name="throwOnError">プロパティに設定できない値だった場合に例外をスローする場合は true、例外をスローしない場合は false</param>
		/// <param name="tag"></param>
		/// <returns>プロパティに設定できる値の場合は true、プロパティに設定できない場合は false。 </returns>
		public static bool ValidateUpperMgrId(System.Int32 upperMgrId, bool throwOnError, object tag)
		{
			// Only CheckNull is applied, so unlike PatternId and OutputNumber no numeric range is
			// checked for this id; the mgr, group and bu validators below follow the same shape.
			return ValidateItemHelper(throwOnError,
								() =>
								{
									EntityValidator.CheckNull(upperMgrId, UpperMgrIdCaption, tag);

									return;
								});
		}
		#endregion
		#region 管理グループID(上層)
		/// <summary>
		/// 管理グループID(上層)へ設定しようとしている値の正当性を検証します。
		/// </summary>
		/// <param name="upperMgrGroupId">検証の対象となる値</param>
		/// <param name="throwOnError">プロパティに設定できない値だった場合に例外をスローする場合は true、例外をスローしない場合は false</param>
		/// <param name="tag"></param>
		/// <returns>プロパティに設定できる値の場合は true、プロパティに設定できない場合は false。 </returns>
		public static bool ValidateUpperMgrGroupId(System.Int32 upperMgrGroupId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError,
								() =>
								{
									EntityValidator.CheckNull(upperMgrGroupId, UpperMgrGroupIdCaption, tag);

									return;
								});
		}
		#endregion
		#region 会計区分ID
		/// <summary>
		/// 会計区分IDへ設定しようとしている値の正当性を検証します。
		/// </summary>
		/// <param name="mgrId">検証の対象となる値</param>
		/// <param name="throwOnError">プロパティに設定できない値だった場合に例外をスローする場合は true、例外をスローしない場合は false</param>
		/// <param name="tag"></param>
		/// <returns>プロパティに設定できる値の場合は true、プロパティに設定できない場合は false。 </returns>
		public static bool ValidateMgrId(System.Int32 mgrId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError,
								() =>
								{
									EntityValidator.CheckNull(mgrId, MgrIdCaption, tag);

									return;
								});
		}
		#endregion
		#region 管理グループID
		/// <summary>
		/// 管理グループIDへ設定しようとしている値の正当性を検証します。
		/// </summary>
		/// <param name="mgrGroupId">検証の対象となる値</param>
		/// <param name="throwOnError">プロパティに設定できない値だった場合に例外をスローする場合は true、例外をスローしない場合は false</param>
		/// <param name="tag"></param>
		/// <returns>プロパティに設定できる値の場合は true、プロパティに設定できない場合は false。 </returns>
		public static bool ValidateMgrGroupId(System.Int32 mgrGroupId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError,
								() =>
								{
									EntityValidator.CheckNull(mgrGroupId, MgrGroupIdCaption, tag);

									return;
								});
		}
		#endregion
		#region 事業ID
		/// <summary>
		/// 事業IDへ設定しようとしている値の正当性を検証します。
		/// </summary>
		/// <param name="buId">検証の対象となる値</param>
		/// <param name="throwOnError">プロパティに設定できない値だった場合に例外をスローする場合は true、例外をスローしない場合は false</param>
		/// <param name="tag"></param>
		/// <returns>プロパティに設定できる値の場合は true、プロパティに設定できない場合は false。 </returns>
		public static bool ValidateBuId(System.Int32 buId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError,
								() =>
								{
									EntityValidator.CheckNull(buId, BuIdCaption, tag);

									return;
								});
		}
		#endregion
		#region 事業グループID
		/// <summary>
		/// 事業グループIDへ設定しようとしている値の正当性を検証します。
		/// </summary>
		/// <param name="buGroupId">検証の対象となる値</param>
		/// <param name="throwOnError">プロパティに設定できない値だった場合に例外をスローする場合は true、例外をスローしない場合は false</param>
		/// <param name="tag"></param>
		/// <returns>プロパティに設定できる値の場合は true、プロパティに設定できない場合は false。 </returns>
		public static bool ValidateBuGroupId(System.Int32 buGroupId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError,
								() =>
								{
									EntityValidator.CheckNull(buGroupId, BuGroupIdCaption, tag);

									return;
								});
		}
		#endregion
		#region 下位階層を展開
		/// <summary>
		/// 下位階層を展開へ設定しようとしている値の正当性を検証します。
		/// </summary>
		/// <param name="expandLowRank">検証の対象となる値</param>
		/// <param name="throwOnError">プロパティに設定できない値だった場合に例外をスローする場合は true、例外をスローしない場合は false</param>
		/// <param name="tag"></param>
		/// <returns>プロパティに設定できる値の場合は true、プロパティに設定できない場合は false。 </returns>
		public static bool ValidateExpandLowRank(System.Boolean expandLowRank, bool throwOnError, object tag)
		{
			// The flag's validator runs CheckNull only, so both true and false go through the same
			// single check.
			return ValidateItemHelper(throwOnError,
								() =>
								{
									EntityValidator.CheckNull(expandLowRank, ExpandLowRankCaption, tag);

									return;
								});
		}
		#endregion

		#endregion

		#region 内訳パターン内容の正当検証メソッド

        /// <summary>
        /// Holds the joined messages from the last Validate call for GetInvalidMessage; starts
        /// empty.
        /// </summary>
        private string m_InvalidMessage = string.Empty;
        /// <summary>
		/// 内訳パターン内容を検証します。
        /// </summary>
        /// <returns></returns>
        public bool Validate()
        {
            // エラーメッセージ作成用のStringBuilderを作成
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
			// Reset first so a previous call's failures do not carry over into this one.
			m_InvalidMessage = string.Empty;

			// 最終的にチェック出来たことにしたので、全てのエラーメッセージを表示するようにする


        	// 内訳パターンID
			try
			{
				// Every validator is called with throwOnError true and the value itself as tag, so
				// failures arrive as exceptions rather than as a false return.
				ValidatePatternId(this.PatternId, true, this.PatternId);
			}
			catch (TormetoBEException tiex)
			{
				// Caught per field and appended, so every field is checked even after one fails;
				// message order follows the order of these blocks.
				sb.AppendLine(tiex.Message);
			}
        	// 内容出力順序
			try
			{
				// Output order is checked second, independently of whether the pattern id passed.
				ValidateOutputNumber(this.OutputNumber, true, this.OutputNumber);
			}
			catch (TormetoBEException tiex)
			{
				sb.AppendLine(tiex.Message);
			}
        	// 内容区分
			try
			{
				// A TotalSum type fails through ValidateType's own throw, which is also a
				// TormetoBEException and lands in this catch.
				ValidateType(this.Type, true, this.Type);
			}
			catch (TormetoBEException tiex)
			{
				sb.AppendLine(tiex.Message);
			}
        	// 会計区分ID(上層)
			try
			{
				// From here on the four id pairs are checked with CheckNull only, each in its own
				// try block.
				ValidateUpperMgrId(this.UpperMgrId, true, this.UpperMgrId);
			}
			catch (TormetoBEException tiex)
			{
				sb.AppendLine(tiex.Message);
			}
        	// 管理グループID(上層)
			try
			{
				ValidateUpperMgrGroupId(this.UpperMgrGroupId, true, this.UpperMgrGroupId);
			}
			catch (TormetoBEException tiex)
			{
				sb.AppendLine(tiex.Message);
			}
        	// 会計区分ID
			try
			{
				ValidateMgrId(this.MgrId, true, this.MgrId);
			}
			catch (TormetoBEException tiex)
			{
				sb.AppendLine(tiex.Message);
			}
        	// 管理グループID
			try
			{
				ValidateMgrGroupId(this.MgrGroupId, true, this.MgrGroupId);
			}
			catch (TormetoBEException tiex)
			{
				sb.AppendLine(tiex.Message);
			}
        	// 事業ID
			try
			{
				ValidateBuId(this.BuId, true, this.BuId);
			}
			catch (TormetoBEException tiex)
			{
				sb.AppendLine(tiex.Message);
			}
        	// 事業グループID
			try
			{
				ValidateBuGroupId(this.BuGroupId, true, this.BuGroupId);
			}
			catch (TormetoBEException tiex)
			{
				sb.AppendLine(tiex.Message);
			}
        	// 下位階層を展開
			try
			{
				// Last of the ten checks; for the bool flag only CheckNull runs.
				ValidateExpandLowRank(this.ExpandLowRank, true, this.ExpandLowRank);
			}
			catch (TormetoBEException tiex)
			{
				sb.AppendLine(tiex.Message);
			}

            // エラーが出てたら
            if (0 < sb.Length)
            {
                // Any appended message makes the builder non-empty, so one failure makes the whole
                // entity fail; a passing run leaves m_InvalidMessage empty from the reset above.
                m_InvalidMessage = sb.ToString();
                return false;
            }
            return true;
        }
		#endregion

		#region 内訳パターン内容のプロパティ

		#region 内訳パターンID
        /// <summary>
        /// 内訳パターン内容。内訳パターンIDプロパティ
        /// </summary>
		/// <remarks></remarks>
		[ToStringParameter]
		public System.Int32 PatternId
        {
            get
            {
                return this.m_PatternId;
            }
            set
            {
                // Setters store without validation; an out-of-range value is only reported once
                // Validate runs.
                this.m_PatternId = value;
            }
        }
		#endregion
		#region 内容出力順序
        /// <summary>
        /// 内訳パターン内容。内容出力順序プロパティ
        /// </summary>
		/// <remarks></remarks>
		public System.Int32 OutputNumber
        {
            get
            {
                return this.m_OutputNumber;
            }
            set
            {
                this.m_OutputNumber = value;
            }
        }
		#endregion
		#region 内容区分
        /// <summary>
        /// 内訳パターン内容。内容区分プロパティ
        /// </summary>
		/// <remarks></remarks>
		[ToStringParameter]
		public TotalType Type
        {
            get
            {
                return this.m_Type;
            }
            set
            {
                // Even TotalSum can be stored here; it is ValidateType that rejects it.
                this.m_Type = value;
            }
        }
		#endregion
		#region 会計区分ID(上層)
        /// <summary>
        /// 内訳パターン内容。会計区分ID(上層)プロパティ
        /// </summary>
		/// <remarks></remarks>
		[ToStringParameter]
		public System.Int32 UpperMgrId
        {
            get
            {
                return this.m_UpperMgrId;
            }
            set
            {
                this.m_UpperMgrId = value;
            }
        }
		#endregion
		#region 管理グループID(上層)
        /// <summary>
        /// 内訳パターン内容。管理グループID(上層)プロパティ
        /// </summary>
		/// <remarks></remarks>
		[ToStringParameter]
		public System.Int32 UpperMgrGroupId
        {
            get
            {
                return this.m_UpperMgrGroupId;
            }
            set
            {
                this.m_UpperMgrGroupId = value;
            }
        }
		#endregion
		#region 会計区分ID
        /// <summary>
        /// 内訳パターン内容。会計区分IDプロパティ
        /// </summary>
		/// <remarks></remarks>
		[ToStringParameter]
		public System.Int32 MgrId
        {
            get
            {
                return this.m_MgrId;
            }
            set
            {
                this.m_MgrId = value;
            }
        }
		#endregion
		#region 管理グループID
        /// <summary>
        /// 内訳パターン内容。管理グループIDプロパティ
        /// </summary>
		/// <remarks></remarks>
		[ToStringParameter]
		public System.Int32 MgrGroupId
        {
            get
            {
                return this.m_MgrGroupId;
            }
            set
            {
                this.m_MgrGroupId = value;
            }
        }
		#endregion
		#region 事業ID
        /// <summary>
        /// 内訳パターン内容。事業IDプロパティ
        /// </summary>
		/// <remarks></remarks>
		[ToStringParameter]
		public System.Int32 BuId
        {
            get
            {
                return this.m_BuId;
            }
            set
            {
                this.m_BuId = value;
            }
        }
		#endregion
		#region 事業グループID
        /// <summary>
        /// 内訳パターン内容。事業グループIDプロパティ
        /// </summary>
		/// <remarks></remarks>
		[ToStringParameter]
		public System.Int32 BuGroupId
        {
            get
            {
                return this.m_BuGroupId;
            }
            set
            {
                this.m_BuGroupId = value;
            }
        }
		#endregion
		#region 下位階層を展開
        /// <summary>
        /// 内訳パターン内容。下位階層を展開プロパティ
        /// </summary>
		/// <remarks></remarks>
		public System.Boolean ExpandLowRank
        {
            get
            {
                return this.m_ExpandLowRank;
            }
            set
            {
                this.m_ExpandLowRank = value;
            }
        }
		#endregion

		#endregion
			
		#region 内訳パターン内容のコピー

        /// <summary>
		/// このインスタンスを検証し、検証の失敗があった場合には振られた名称の項目が、
		/// 検証の失敗理由があれば検証の失敗理由が、検証の失敗が無く警告があれば
		/// 検証の失敗理由として警告を返します。
		/// </summary>
		/// <returns></returns>
		public string GetInvalidMessage()
		{
			// Returns whatever the last Validate stored: empty if Validate has not run yet or the
			// last run passed.
			return m_InvalidMessage;
		}

        /// <summary>
		/// このインスタンスのデータをコピーします。
		/// </summary>
		/// <param name="obj"></param>
		public void CopyTo(BEAnalysisPatternEntry obj)
		{
			// Delegates wholly to the base class; no fields of this type are copied here by name.
			base.CopyTo(obj);
		}


		/// <summary>
		/// このインスタンスの内容と等しい、値を保持する新しいBEAnalysisPatternEntry型オブジェクトを返します。
		/// </summary>
		/// <returns></returns>
		public new BEAnalysisPatternEntry Clone()
		{
			// new hides the base Clone, so only callers using the BEAnalysisPatternEntry type get
			// this method; the cast narrows the base result and throws InvalidCastException if it
			// is of another type.
			return (BEAnalysisPatternEntry)base.Clone();
		}

		#endregion

        #region 表示用文字列

        /// <summary>
        /// 内訳パターン内容を文字列表記で返します。
        /// </summary>
        /// <returns>内訳パターン内容の文字列表記。</returns>
        public string DisplayEntity
        {
            get
            {
                System.Text.StringBuilder buf = new System.Text.StringBuilder();
                return buf.ToString();
            }
        }

        #endregion
    }
}
