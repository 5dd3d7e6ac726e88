/*
 * Holds one dated accounting row and a matching search condition. The row has account-level IDs, a
 * tax class, debit and credit amounts (net and tax), a combination mode and an update time. Each
 * static Validate* method on the row wraps one EntityValidator check in ValidateItemHelper, so a
 * caller can choose between getting an exception or a false result. The row's instance Validate
 * calls every check with throwOnError true, catches each TormetoBEException and keeps the joined
 * messages for GetInvalidMessage. The condition class reuses those same static checks for its
 * single values and its list values. Its value setters fill in an Equal or In operator when none
 * has been chosen yet.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
	#region BE\BEDateZan.cs
	/// <summary>
	/// 日時発生データ クラス
	/// </summary>
	[Serializable]
	public class BEDateZan : BusinessEntityBase, ICloneable, IMasterEntity, IEntityId, IEntityUpdateTime
	{
		#region テーブル定義

		/// <summary>物理テーブル名</summary>
		public const string PhysicalTableName = "DateZan";

		/// <summary>日時発生データ</summary>
		public const string MasterName = "日時発生データ";

		/// <summary>ID キャプション</summary>
		public const string IdCaption = "ID";
		/// <summary>ID</summary>
		private int m_Id;
		/// <summary>日付 キャプション</summary>
		public const string DateCaption = "日付";
		/// <summary>日付</summary>
		private IntDate m_Date;
		/// <summary>仕訳区分 キャプション</summary>
		public const string JournalClassCaption = "仕訳区分";
		/// <summary>仕訳区分</summary>
		private JournalClass m_JournalClass;
		/// <summary>日付区分 キャプション</summary>
		public const string DateClassCaption = "日付・仕訳区分";
		/// <summary>日付区分</summary>
		private int m_DateClass;
		/// <summary>会計区分ID キャプション</summary>
		public static readonly string MgrIdCaption = string.Format("{0}ID", TermTool.会計区分);
		/// <summary>会計区分ID</summary>
		private int m_MgrId;
		/// <summary>事業ID キャプション</summary>
		public static readonly string BuIdCaption = string.Format("{0}ID", TermTool.事業);
		/// <summary>事業ID</summary>
		private int m_BuId;
		/// <summary>主科目ID キャプション</summary>
		public const string KmkIdCaption = "主科目ID";
		/// <summary>主科目ID</summary>
		private int m_KmkId;
		/// <summary>補助・中科目ID キャプション</summary>
		public const string HojoIdCaption = "補助・中科目ID";
		/// <summary>補助・中科目ID</summary>
		private int m_HojoId;
		/// <summary>小科目ID キャプション</summary>
		public const string ShoIdCaption = "小科目ID";
		/// <summary>小科目ID</summary>
		private int m_ShoId;
		/// <summary>税区分ID キャプション</summary>
		public const string TaxClassIdCaption = "税区分ID";
		/// <summary>税区分ID</summary>
		private int m_TaxClassId;
		/// <summary>借方金額（税抜） キャプション</summary>
		public const string DrMoneyCaption = "借方税抜金額";
		/// <summary>借方金額（税抜）</summary>
		private decimal m_DrMoney;
		/// <summary>貸方金額（税抜） キャプション</summary>
		public const string CrMoneyCaption = "貸方税抜金額";
		/// <summary>貸方金額（税抜）</summary>
		private decimal m_CrMoney;
		/// <summary>借方消費税額 キャプション</summary>
		public const string DrTaxMoneyCaption = "借方消費税額";
		/// <summary>借方消費税額</summary>
		private decimal m_DrTaxMoney;
		/// <summary>貸方消費税額 キャプション</summary>
		public const string CrTaxMoneyCaption = "貸方消費税額";
		/// <summary>貸方消費税額</summary>
		private decimal m_CrTaxMoney;
		/// <summary>合算領域区分 キャプション</summary>
		public const string CombinationModeCaption = "合算領域フラグ";
		/// <summary>合算領域区分</summary>
		private CombinationMode m_CombinationMode;
		/// <summary>更新日時 キャプション</summary>
		public const string UpdateTimeCaption = "更新日付時間";
		/// <summary>更新日時</summary>
		private DateTime m_UpdateTime;

		/// <summary>入力項目 妥当性検証エラーのメッセージ</summary>
		private string m_InvalidMessage = string.Empty;

		#endregion テーブル定義

		#region コンストラクタ

		/// <summary>デフォルトコンストラクタ</summary>
		public BEDateZan()
		{
		}

		#endregion コンストラクタ

		#region 入力値チェック関数

		/// <summary>IDの妥当性検証処理の実行</summary>
		/// <param name="id">検証対象のID</param>
		/// <param name="throwOnError">妥当性検証エラー時の動作指定（True：例外スロー／False：戻り値でエラー通知）</param>
		/// <param name="tag">呼出し側情報</param>
		/// <returns>True:成功、False:失敗</returns>
		public static bool ValidateId(int id, bool throwOnError, object tag)
		{
			// Every static check below has this shape. Only the EntityValidator call sits inside
			// the lambda, and ValidateItemHelper receives throwOnError with it. That lets one rule
			// serve both the instance Validate, which catches the exception, and any caller that
			// only wants a bool back.
			return ValidateItemHelper(throwOnError, () =>
			{
				// エラー(True：例外スロー) と 正常(False：戻り値でエラーを通知)
				// 以降のVadlidate系メソッドで、throwOnError引数は、コード記述を簡易にするため、このように記述しています
				EntityValidator.CheckGreater(id, 0, IdCaption, tag);
			});
		}
		/// <summary>仕訳区分の妥当性検証処理の実行</summary>
		/// <param name="journalClass">検証対象の仕訳区分</param>
		/// <param name="throwOnError">妥当性検証エラー時の動作指定（True：例外スロー  False：戻り値でエラー通知）</param>
		/// <param name="tag">呼出し側情報</param>
		/// <returns>True:成功、False:失敗</returns>
		public static bool ValidateClass(JournalClass journalClass, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				// The journal class is checked against the JournalClass enum type. The caption
				// constant travels with the value so the check can name the field.
				EntityValidator.CheckEnum(journalClass, typeof(JournalClass), JournalClassCaption, tag);
			});
		}
		/// <summary>日付区分の妥当性検証処理の実行</summary>
		/// <param name="dateClass">検証対象の日時区分</param>
		/// <param name="throwOnError">妥当性検証エラー時の動作指定（True：例外スロー  False：戻り値でエラー通知）</param>
		/// <param name="tag">呼出し側情報</param>
		/// <returns>True:成功、False:失敗</returns>
		public static bool ValidateDateClass(int dateClass, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				// DateClass is compared against 0, the same bound used for Id, HojoId, ShoId and
				// TaxClassId.
				EntityValidator.CheckGreater(dateClass, 0, DateClassCaption, tag);
			});
		}
		/// <summary>会計区分IDの妥当性検証処理の実行</summary>
		/// <param name="mgrId">検証対象の会計区分ID</param>
		/// <param name="throwOnError">妥当性検証エラー時の動作指定（True：例外スロー／False：戻り値でエラー通知）</param>
		/// <param name="tag">呼出し側情報</param>
		/// <returns>True:成功、False:失敗</returns>
		public static bool ValidateMgrId(int mgrId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				// MgrId, BuId and KmkId pass 1 as the bound, where the other ID checks pass 0.
				// BEDateZanCondition calls these same static methods, so changing a bound here
				// changes both the row's Validate and the condition's Validate.
				EntityValidator.CheckGreater(mgrId, 1, MgrIdCaption, tag);
			});
		}
		/// <summary>事業IDの妥当性検証処理の実行</summary>
		/// <param name="buId">検証対象の事業ID</param>
		/// <param name="throwOnError">妥当性検証エラー時の動作指定（True：例外スロー／False：戻り値でエラー通知）</param>
		/// <param name="tag">呼出し側情報</param>
		/// <returns>True:成功、False:失敗</returns>
		public static bool ValidateBuId(int buId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				// Uses the same bound of 1 as MgrId. The caption is built from TermTool at type
				// initialisation, not from a literal.
				EntityValidator.CheckGreater(buId, 1, BuIdCaption, tag);
			});
		}
		/// <summary>主科目IDの妥当性検証処理の実行</summary>
		/// <param name="kmkId">検証対象の主科目ID</param>
		/// <param name="throwOnError">妥当性検証エラー時の動作指定（True：例外スロー／False：戻り値でエラー通知）</param>
		/// <param name="tag">呼出し側情報</param>
		/// <returns>True:成功、False:失敗</returns>
		public static bool ValidateKmkId(int kmkId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				// Uses the same bound of 1 as MgrId and BuId.
				EntityValidator.CheckGreater(kmkId, 1, KmkIdCaption, tag);
			});
		}
		/// <summary>補助・中科目IDの妥当性検証処理の実行</summary>
		/// <param name="hojoId">検証対象の補助・中科目ID</param>
		/// <param name="throwOnError">妥当性検証エラー時の動作指定（True：例外スロー／False：戻り値でエラー通知）</param>
		/// <param name="tag">呼出し側情報</param>
		/// <returns>True:成功、False:失敗</returns>
		public static bool ValidateHojoId(int hojoId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				// Uses a bound of 0, unlike the main account ID above it.
				EntityValidator.CheckGreater(hojoId, 0, HojoIdCaption, tag);
			});
		}
		/// <summary>小科目IDの妥当性検証処理の実行</summary>
		/// <param name="shoId">検証対象の小科目ID</param>
		/// <param name="throwOnError">妥当性検証エラー時の動作指定（True：例外スロー／False：戻り値でエラー通知）</param>
		/// <param name="tag">呼出し側情報</param>
		/// <returns>True:成功、False:失敗</returns>
		public static bool ValidateShoId(int shoId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				// Uses a bound of 0, the same as HojoId.
				EntityValidator.CheckGreater(shoId, 0, ShoIdCaption, tag);
			});
		}
		/// <summary>税区分IDの妥当性検証処理の実行</summary>
		/// <param name="taxClassId">検証対象の税区分ID</param>
		/// <param name="throwOnError">妥当性検証エラー時の動作指定（True：例外スロー／False：戻り値でエラー通知）</param>
		/// <param name="tag">呼出し側情報</param>
		/// <returns>True:成功、False:失敗</returns>
		public static bool ValidateTaxClassId(int taxClassId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				// Uses a bound of 0. The condition class has no tax class filter, so only the
				// row's Validate reaches this check.
				EntityValidator.CheckGreater(taxClassId, 0, TaxClassIdCaption, tag);
			});
		}
		/// <summary>借方金額（税抜）の妥当性検証処理の実行</summary>
		/// <param name="drMoney">検証対象の借方金額（税抜）</param>
		/// <param name="throwOnError">妥当性検証エラー時の動作指定（True：例外スロー／False：戻り値でエラー通知）</param>
		/// <param name="tag">呼出し側情報</param>
		/// <returns>True:成功、False:失敗</returns>
		public static bool ValidateDrMoney(decimal drMoney, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				// All four amount checks share this CheckZeroEnd call with 0 as the second
				// argument. The condition class has no amount filters, so these rules apply only
				// through BEDateZan.Validate.
				EntityValidator.CheckZeroEnd(drMoney, 0, DrMoneyCaption, tag);
			});
		}
		/// <summary>貸方金額（税抜）の妥当性検証処理の実行</summary>
		/// <param name="crMoney">検証対象の貸方金額（税抜）</param>
		/// <param name="throwOnError">妥当性検証エラー時の動作指定（True：例外スロー／False：戻り値でエラー通知）</param>
		/// <param name="tag">呼出し側情報</param>
		/// <returns>True:成功、False:失敗</returns>
		public static bool ValidateCrMoney(decimal crMoney, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				// The same CheckZeroEnd rule as the debit amount, applied to the credit net
				// amount.
				EntityValidator.CheckZeroEnd(crMoney, 0, CrMoneyCaption, tag);
			});
		}
		/// <summary>借方消費税額の妥当性検証処理の実行</summary>
		/// <param name="drTaxMoney">検証対象の借方消費税額</param>
		/// <param name="throwOnError">妥当性検証エラー時の動作指定（True：例外スロー／False：戻り値でエラー通知）</param>
		/// <param name="tag">呼出し側情報</param>
		/// <returns>True:成功、False:失敗</returns>
		public static bool ValidateDrTaxMoney(decimal drTaxMoney, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				// The same CheckZeroEnd rule, applied to the debit tax amount.
				EntityValidator.CheckZeroEnd(drTaxMoney, 0, DrTaxMoneyCaption, tag);
			});
		}
		/// <summary>貸方消費税額の妥当性検証処理の実行</summary>
		/// <param name="crTaxMoney">検証対象の貸方消費税額</param>
		/// <param name="throwOnError">妥当性検証エラー時の動作指定（True：例外スロー／False：戻り値でエラー通知）</param>
		/// <param name="tag">呼出し側情報</param>
		/// <returns>True:成功、False:失敗</returns>
		public static bool ValidateCrTaxMoney(decimal crTaxMoney, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				// The same CheckZeroEnd rule, applied to the credit tax amount.
				EntityValidator.CheckZeroEnd(crTaxMoney, 0, CrTaxMoneyCaption, tag);
			});
		}
		/// <summary>合算領域区分の妥当性検証処理の実行</summary>
		/// <param name="combinationMode">検証対象の合算領域区分</param>
		/// <param name="throwOnError">妥当性検証エラー時の動作指定（True：例外スロー  False：戻り値でエラー通知）</param>
		/// <param name="tag">呼出し側情報</param>
		/// <returns>True:成功、False:失敗</returns>
		public static bool ValidateCombinationMode(CombinationMode combinationMode, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				// The value is checked against the CombinationMode enum type. BEDateZanCondition
				// calls this only when its CombinationModeOperator is not None.
				EntityValidator.CheckEnum(combinationMode, typeof(CombinationMode), CombinationModeCaption, tag);
			});
		}
		#endregion 入力値チェック関数

		#region 基本入力値チェック関数

		/// <summary>入力値チェック処理の実行</summary>
		/// <returns>True:成功／False:失敗</returns>
		public bool Validate()
		{
			// 妥当性検証エラーのメッセージ初期化
			StringBuilder sbMessage = new StringBuilder();
			// The message is cleared first. Without this, text left by an earlier failed run would
			// still be returned by GetInvalidMessage after a later run succeeds.
			m_InvalidMessage = string.Empty;

			// ID
			try
			{
				// throwOnError is true so each failure arrives as a TormetoBEException that can
				// be caught and collected. The checks keep going after one fails, so every invalid
				// field is reported together. The value itself is passed as the caller tag.
				ValidateId(Id, true, Id);
			}
			catch (TormetoBEException tormetoBee)
			{
				// AppendLine keeps one failure per line. If both the Id check and the KmkId check
				// throw, the stored message holds two lines, in that order.
				sbMessage.AppendLine(tormetoBee.Message);
			}

			// 日付区分
			try
			{
				// The order of these try blocks sets the order of lines in the stored message.
				ValidateDateClass(DateClass, true, DateClass);
			}
			catch (TormetoBEException tormetoBee)
			{
				sbMessage.AppendLine(tormetoBee.Message);
			}
			// 会計区分ID
			try
			{
				// A failure here does not stop the blocks that follow. Each field's exception is
				// caught on its own.
				ValidateMgrId(MgrId, true, MgrId);
			}
			catch (TormetoBEException tormetoBee)
			{
				sbMessage.AppendLine(tormetoBee.Message);
			}
			// 事業ID
			try
			{
				ValidateBuId(BuId, true, BuId);
			}
			catch (TormetoBEException tormetoBee)
			{
				sbMessage.AppendLine(tormetoBee.Message);
			}
			// 主科目ID
			try
			{
				ValidateKmkId(KmkId, true, KmkId);
			}
			catch (TormetoBEException tormetoBee)
			{
				sbMessage.AppendLine(tormetoBee.Message);
			}
			// 補助・中科目ID
			try
			{
				ValidateHojoId(HojoId, true, HojoId);
			}
			catch (TormetoBEException tormetoBee)
			{
				sbMessage.AppendLine(tormetoBee.Message);
			}
			// 小科目ID
			try
			{
				ValidateShoId(ShoId, true, ShoId);
			}
			catch (TormetoBEException tormetoBee)
			{
				sbMessage.AppendLine(tormetoBee.Message);
			}
			// 税区分ID
			try
			{
				ValidateTaxClassId(TaxClassId, true, TaxClassId);
			}
			catch (TormetoBEException tormetoBee)
			{
				sbMessage.AppendLine(tormetoBee.Message);
			}
			// 借方金額（税抜）
			try
			{
				// The amounts are passed as decimal tags, boxed into the object parameter.
				ValidateDrMoney(DrMoney, true, DrMoney);
			}
			catch (TormetoBEException tormetoBee)
			{
				sbMessage.AppendLine(tormetoBee.Message);
			}
			// 貸方金額（税抜）
			try
			{
				ValidateCrMoney(CrMoney, true, CrMoney);
			}
			catch (TormetoBEException tormetoBee)
			{
				sbMessage.AppendLine(tormetoBee.Message);
			}
			// 借方消費税額
			try
			{
				ValidateDrTaxMoney(DrTaxMoney, true, DrTaxMoney);
			}
			catch (TormetoBEException tormetoBee)
			{
				sbMessage.AppendLine(tormetoBee.Message);
			}
			// 貸方消費税額
			try
			{
				ValidateCrTaxMoney(CrTaxMoney, true, CrTaxMoney);
			}
			catch (TormetoBEException tormetoBee)
			{
				sbMessage.AppendLine(tormetoBee.Message);
			}
			// 合算領域区分
			try
			{
				// The enum value itself is passed as the tag, boxed like the other values.
				ValidateCombinationMode(CombinationMode, true, CombinationMode);
			}
			catch (TormetoBEException tormetoBee)
			{
				sbMessage.AppendLine(tormetoBee.Message);
			}
			//妥当性検証エラーのメッセージあり
			if (0 < sbMessage.Length)
			{
				// The joined text stays readable through GetInvalidMessage until Validate runs
				// again.
				m_InvalidMessage = sbMessage.ToString();
				// False is returned only when at least one check threw a TormetoBEException. Any
				// other exception type is not caught here and leaves Validate.
				return false;
			}
			//妥当性検証エラーのメッセージなし
			return true;
		}
		#endregion 基本入力値チェック関数

		#region プロパティ

		/// <summary>Id</summary>
		/// <value>int型の値</value>
		[ToStringParameter()]
		public int Id
		{
			// Id carries ToStringParameter, as do MgrId, BuId, KmkId, HojoId, ShoId and
			// TaxClassId. Date, JournalClass, DateClass, the amounts, CombinationMode and
			// UpdateTime do not.
			get { return m_Id; }
			set
			{
				// Setters store the value as given. Nothing is checked until Validate runs.
				m_Id = value;
			}
		}

		/// <summary>日付</summary>
		/// <value>IntDate型の値</value>
		public IntDate Date
		{
			get { return m_Date; }
			set
			{
				m_Date = value;
			}
		}

		/// <summary>仕訳区分</summary>
		/// <value>JournalClass型の値</value>
		public JournalClass JournalClass
		{
			get { return m_JournalClass; }
			set
			{
				m_JournalClass = value;
			}
		}

		/// <summary>日付区分</summary>
		/// <value>int型の値</value>
		public int DateClass
		{
			get { return m_DateClass; }
			set
			{
				m_DateClass = value;
			}
		}

		/// <summary>会計区分ID</summary>
		/// <value>int型の値</value>
		[ToStringParameter()]
		public int MgrId
		{
			get { return m_MgrId; }
			set
			{
				m_MgrId = value;
			}
		}

		/// <summary>事業ID</summary>
		/// <value>int型の値</value>
		[ToStringParameter()]
		public int BuId
		{
			get { return m_BuId; }
			set
			{
				m_BuId = value;
			}
		}

		/// <summary>主科目ID</summary>
		/// <value>int型の値</value>
		[ToStringParameter()]
		public int KmkId
		{
			get { return m_KmkId; }
			set
			{
				m_KmkId = value;
			}
		}

		/// <summary>補助・中科目ID</summary>
		/// <value>int型の値</value>
		[ToStringParameter()]
		public int HojoId
		{
			get { return m_HojoId; }
			set
			{
				m_HojoId = value;
			}
		}

		/// <summary>小科目ID</summary>
		/// <value>int型の値</value>
		[ToStringParameter()]
		public int ShoId
		{
			get { return m_ShoId; }
			set
			{
				m_ShoId = value;
			}
		}

		/// <summary>税区分ID</summary>
		/// <value>int型の値</value>
		[ToStringParameter()]
		public int TaxClassId
		{
			get { return m_TaxClassId; }
			set
			{
				m_TaxClassId = value;
			}
		}

		/// <summary>借方金額（税抜）</summary>
		/// <value>decimal型の値</value>
		public decimal DrMoney
		{
			get { return m_DrMoney; }
			set
			{
				m_DrMoney = value;
			}
		}

		/// <summary>貸方金額（税抜）</summary>
		/// <value>decimal型の値</value>
		public decimal CrMoney
		{
			get { return m_CrMoney; }
			set
			{
				m_CrMoney = value;
			}
		}

		/// <summary>借方消費税額</summary>
		/// <value>decimal型の値</value>
		public decimal DrTaxMoney
		{
			get { return m_DrTaxMoney; }
			set
			{
				m_DrTaxMoney = value;
			}
		}

		/// <summary>貸方消費税額</summary>
		/// <value>decimal型の値</value>
		public decimal CrTaxMoney
		{
			get { return m_CrTaxMoney; }
			set
			{
				m_CrTaxMoney = value;
			}
		}

		/// <summary>合算領域区分</summary>
		/// <value>CombinationMode型の値</value>
		public CombinationMode CombinationMode
		{
			get { return m_CombinationMode; }
			set
			{
				m_CombinationMode = value;
			}
		}

		/// <summary>更新日付時間</summary>
		/// <value>DateTime型の値</value>
		public DateTime UpdateTime
		{
			get { return m_UpdateTime; }
			set
			{
				m_UpdateTime = value;
			}
		}

		#endregion プロパティ

		#region インスタンス参照処理

		/// <summary>妥当性エラー時のメッセージを取得します</summary>
		public string GetInvalidMessage()
		{
			// Returns the text left by the last Validate call. It is empty before any call and
			// after a run in which every check passed.
			return m_InvalidMessage;
		}

		/// <summary>指定の型と一致するメンバ変数に値をコピー</summary>
		public void CopyTo(BEDateZan obj)
		{
			// Which members get copied is decided entirely by BusinessEntityBase.CopyTo.
			base.CopyTo(obj);
		}

		/// <summary>クローンを作成</summary>
		public new BEDateZan Clone()
		{
			// The new modifier hides the base Clone so callers get a typed result. The cast relies
			// on the base returning an object of this same type.
			return (BEDateZan)base.Clone();
		}

		#endregion インスタンス参照処理

		#region IMasterEntity 実装

		/// <summary>DisplayEntity</summary>
		/// <value>DisplayEntity</value>
		public string DisplayEntity
		{
			// The getter always returns MasterName. No values from the row are appended, so every
			// row gives the same text.
			get
			{
				StringBuilder sb = new StringBuilder();
				sb.Append(MasterName);

				return sb.ToString();
			}
		}
		#endregion
	}
	#endregion BE\BEDateZan.cs

	#region データ抽出条件 BE
	/// <summary>
	/// 日時発生データの基本情報
	/// </summary>
	[Serializable]
	public class BEDateZanCondition : BusinessEntityBase
	{
		#region データ抽出条件 基本情報を表現
		/// <summary>並び順を示す定数をEnumで定義</summary>
		public enum OrderByType
		{
			/// <summary>並べ替え　指定無し</summary>
			None,
			/// <summary>並べ替え　主科目ID、補助・中科目ID、小科目ID、会計区分ID、事業ID</summary>
			KmkHojoShoMgrBu,
			/// <summary>
			/// Default shares its underlying value with KmkHojoShoMgrBu, so the two are
			/// interchangeable. Enum.ToString on that value may print either name.
			/// </summary>
			Default = KmkHojoShoMgrBu,
		};

		/// <summary>ID</summary>
		private int m_Id;
		/// <summary>ID OR条件</summary>
		private WhereQueryOperator m_IdOperator;
		/// <summary>ID Or条件</summary>
		private List<int> m_IdCollection = new List<int>();
		/// <summary>日付</summary>
		private IntDate m_Date;
		/// <summary>日付 OR条件</summary>
		private WhereQueryOperator m_DateOperator;
		/// <summary>日付 Or条件</summary>
		private List<IntDate> m_DateCollection = new List<IntDate>();
		/// <summary>会計区分ID</summary>
		private int m_MgrId;
		/// <summary>会計区分ID OR条件</summary>
		private WhereQueryOperator m_MgrIdOperator;
		/// <summary>会計区分ID Or条件</summary>
		private List<int> m_MgrIdCollection = new List<int>();
		/// <summary>事業ID</summary>
		private int m_BuId;
		/// <summary>事業ID OR条件</summary>
		private WhereQueryOperator m_BuIdOperator;
		/// <summary>事業ID Or条件</summary>
		private List<int> m_BuIdCollection = new List<int>();
		/// <summary>主科目ID</summary>
		private int m_KmkId;
		/// <summary>主科目ID OR条件</summary>
		private WhereQueryOperator m_KmkIdOperator;
		/// <summary>主科目ID Or条件</summary>
		private List<int> m_KmkIdCollection = new List<int>();
		/// <summary>補助・中科目ID</summary>
		private int m_HojoId;
		/// <summary>補助・中科目ID OR条件</summary>
		private WhereQueryOperator m_HojoIdOperator;
		/// <summary>補助・中科目ID Or条件</summary>
		private List<int> m_HojoIdCollection = new List<int>();
		/// <summary>小科目ID</summary>
		private int m_ShoId;
		/// <summary>小科目ID OR条件</summary>
		private WhereQueryOperator m_ShoIdOperator;
		/// <summary>小科目ID Or条件</summary>
		private List<int> m_ShoIdCollection = new List<int>();
		/// <summary>合算領域区分</summary>
		private CombinationMode m_CombinationMode;
		/// <summary>合算領域区分 OR条件</summary>
		private WhereQueryOperator m_CombinationModeOperator;
		/// <summary>更新日付時間</summary>
		private DateTime m_UpdateTime;
		/// <summary>更新日付時間 OR条件</summary>
		private WhereQueryOperator m_UpdateTimeOperator;

		/// <summary>並び順</summary>
		private OrderByType m_OrderBy;
		/// <summary>昇順／降順</summary>
		private bool m_OrderByDirection = true;

		/// <summary>入力項目 妥当性検証エラーのメッセージ</summary>
		private string m_InvalidMessage = string.Empty;
		#endregion データ抽出条件 基本情報を表現

		#region コンストラクタ

		/// <summary>デフォルトコンストラクタ</summary>
		public BEDateZanCondition()
		{
		}
		/// <summary>基になるエンティティからデータ抽出条件エンティティを生成します</summary>
		/// <param name="entityValue">基になるBEDateZanエンティティ</param>
		public BEDateZanCondition(BEDateZan entityValue)
		{
			// Only Id is copied from the row. Because the Id setter runs, IdOperator moves from
			// None to Equal, so the new condition matches on that Id alone.
			Id = entityValue.Id;
		}
		#endregion コンストラクタ

		#region プロパティ

		/// <summary>ID</summary>
		/// <value>int型の値</value>
		public int Id
		{
			get { return m_Id; }
			set
			{
				// The operator is filled in only while it is still None. Setting IdOperator to In
				// and then assigning Id = 5 keeps In. Assigning Id = 5 on a fresh condition gives
				// Equal.
				m_Id = value;
				if (m_IdOperator == WhereQueryOperator.None)
				{
					// Equal is the operator assumed for a single value.
					m_IdOperator = WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>ID Or条件</summary>
		/// <value>List<![CDATA[<int>]]></value>
		public List<int> IdCollection
		{
			get { return m_IdCollection; }
			set
			{
				// Only this setter switches the operator to In. Calling IdCollection.Add(5) on the
				// list the getter returns leaves IdOperator at None. This setter also accepts
				// null, which the Validate helpers guard against.
				m_IdCollection = value;
				if (m_IdOperator == WhereQueryOperator.None)
				{
					// If Id was assigned first, the operator is already Equal and stays Equal
					// after a list is assigned.
					m_IdOperator = WhereQueryOperator.In;
				}
			}
		}

		/// <summary>ID OR条件</summary>
		/// <value>WhereQueryOperator</value>
		public WhereQueryOperator IdOperator
		{
			get { return m_IdOperator; }
			// Set the operator before assigning values when something other than Equal or In is
			// needed, because the value setters never overwrite an operator that is not None.
			set { m_IdOperator = value; }
		}

		/// <summary>日付</summary>
		/// <value>IntDate型の値</value>
		public IntDate Date
		{
			get { return m_Date; }
			set
			{
				// Follows the same None-to-Equal rule as Id. This class has no check on the date.
				m_Date = value;
				if (m_DateOperator == WhereQueryOperator.None)
				{
					m_DateOperator = WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>日付 Or条件</summary>
		/// <value>List<![CDATA[<IntDate>]]></value>
		public List<IntDate> DateCollection
		{
			get { return m_DateCollection; }
			set
			{
				// Follows the same None-to-In rule as IdCollection. Adding to the existing list
				// does not touch DateOperator.
				m_DateCollection = value;
				if (m_DateOperator == WhereQueryOperator.None)
				{
					m_DateOperator = WhereQueryOperator.In;
				}
			}
		}

		/// <summary>日付 OR条件</summary>
		/// <value>WhereQueryOperator</value>
		public WhereQueryOperator DateOperator
		{
			get { return m_DateOperator; }
			set { m_DateOperator = value; }
		}

		/// <summary>会計区分ID</summary>
		/// <value>int型の値</value>
		public int MgrId
		{
			get { return m_MgrId; }
			set
			{
				// Same as Id. Assigning 0 still sets MgrIdOperator to Equal, even though
				// ValidateMgrId skips a value of 0.
				m_MgrId = value;
				if (m_MgrIdOperator == WhereQueryOperator.None)
				{
					m_MgrIdOperator = WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>会計区分ID Or条件</summary>
		/// <value>List<![CDATA[<int>]]></value>
		public List<int> MgrIdCollection
		{
			get { return m_MgrIdCollection; }
			set
			{
				// Assigning a list switches MgrIdOperator from None to In. The list items are
				// checked one by one in ValidateMgrId.
				m_MgrIdCollection = value;
				if (m_MgrIdOperator == WhereQueryOperator.None)
				{
					m_MgrIdOperator = WhereQueryOperator.In;
				}
			}
		}

		/// <summary>会計区分ID OR条件</summary>
		/// <value>WhereQueryOperator</value>
		public WhereQueryOperator MgrIdOperator
		{
			get { return m_MgrIdOperator; }
			set { m_MgrIdOperator = value; }
		}

		/// <summary>事業ID</summary>
		/// <value>int型の値</value>
		public int BuId
		{
			get { return m_BuId; }
			set
			{
				// Follows the same None-to-Equal rule as the other single values.
				m_BuId = value;
				if (m_BuIdOperator == WhereQueryOperator.None)
				{
					m_BuIdOperator = WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>事業ID Or条件</summary>
		/// <value>List<![CDATA[<int>]]></value>
		public List<int> BuIdCollection
		{
			get { return m_BuIdCollection; }
			set
			{
				// Follows the same None-to-In rule as the other list setters.
				m_BuIdCollection = value;
				if (m_BuIdOperator == WhereQueryOperator.None)
				{
					m_BuIdOperator = WhereQueryOperator.In;
				}
			}
		}

		/// <summary>事業ID OR条件</summary>
		/// <value>WhereQueryOperator</value>
		public WhereQueryOperator BuIdOperator
		{
			get { return m_BuIdOperator; }
			set { m_BuIdOperator = value; }
		}

		/// <summary>主科目ID</summary>
		/// <value>int型の値</value>
		public int KmkId
		{
			get { return m_KmkId; }
			set
			{
				// Follows the same None-to-Equal rule as the other single values.
				m_KmkId = value;
				if (m_KmkIdOperator == WhereQueryOperator.None)
				{
					m_KmkIdOperator = WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>主科目ID Or条件</summary>
		/// <value>List<![CDATA[<int>]]></value>
		public List<int> KmkIdCollection
		{
			get { return m_KmkIdCollection; }
			set
			{
				// Follows the same None-to-In rule as the other list setters.
				m_KmkIdCollection = value;
				if (m_KmkIdOperator == WhereQueryOperator.None)
				{
					m_KmkIdOperator = WhereQueryOperator.In;
				}
			}
		}

		/// <summary>主科目ID OR条件</summary>
		/// <value>WhereQueryOperator</value>
		public WhereQueryOperator KmkIdOperator
		{
			get { return m_KmkIdOperator; }
			set { m_KmkIdOperator = value; }
		}

		/// <summary>補助・中科目ID</summary>
		/// <value>int型の値</value>
		public int HojoId
		{
			get { return m_HojoId; }
			set
			{
				// Follows the same None-to-Equal rule as the other single values.
				m_HojoId = value;
				if (m_HojoIdOperator == WhereQueryOperator.None)
				{
					m_HojoIdOperator = WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>補助・中科目ID Or条件</summary>
		/// <value>List<![CDATA[<int>]]></value>
		public List<int> HojoIdCollection
		{
			get { return m_HojoIdCollection; }
			set
			{
				// Follows the same None-to-In rule as the other list setters.
				m_HojoIdCollection = value;
				if (m_HojoIdOperator == WhereQueryOperator.None)
				{
					m_HojoIdOperator = WhereQueryOperator.In;
				}
			}
		}

		/// <summary>補助・中科目ID OR条件</summary>
		/// <value>WhereQueryOperator</value>
		public WhereQueryOperator HojoIdOperator
		{
			get { return m_HojoIdOperator; }
			set { m_HojoIdOperator = value; }
		}

		/// <summary>小科目ID</summary>
		/// <value>int型の値</value>
		public int ShoId
		{
			get { return m_ShoId; }
			set
			{
				// Follows the same None-to-Equal rule as the other single values.
				m_ShoId = value;
				if (m_ShoIdOperator == WhereQueryOperator.None)
				{
					m_ShoIdOperator = WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>小科目ID Or条件</summary>
		/// <value>List<![CDATA[<int>]]></value>
		public List<int> ShoIdCollection
		{
			get { return m_ShoIdCollection; }
			set
			{
				// Follows the same None-to-In rule as the other list setters.
				m_ShoIdCollection = value;
				if (m_ShoIdOperator == WhereQueryOperator.None)
				{
					m_ShoIdOperator = WhereQueryOperator.In;
				}
			}
		}

		/// <summary>小科目ID OR条件</summary>
		/// <value>WhereQueryOperator</value>
		public WhereQueryOperator ShoIdOperator
		{
			get { return m_ShoIdOperator; }
			set { m_ShoIdOperator = value; }
		}

		/// <summary>合算領域区分</summary>
		/// <value>CombinationMode型の値</value>
		public CombinationMode CombinationMode
		{
			get { return m_CombinationMode; }
			set
			{
				// Assigning any value, including the enum's zero value, moves the operator off
				// None. That is what makes ValidateCombinationMode run its check.
				m_CombinationMode = value;
				if (m_CombinationModeOperator == WhereQueryOperator.None)
				{
					m_CombinationModeOperator = WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>合算領域区分 OR条件</summary>
		/// <value>WhereQueryOperator</value>
		public WhereQueryOperator CombinationModeOperator
		{
			get { return m_CombinationModeOperator; }
			set { m_CombinationModeOperator = value; }
		}

		/// <summary>更新日付時間</summary>
		/// <value>DateTime型の値</value>
		public DateTime UpdateTime
		{
			get { return m_UpdateTime; }
			set
			{
				// Follows the same None-to-Equal rule. The condition's Validate has no step for
				// the update time.
				m_UpdateTime = value;
				if (m_UpdateTimeOperator == WhereQueryOperator.None)
				{
					m_UpdateTimeOperator = WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>更新日付時間 OR条件</summary>
		/// <value>WhereQueryOperator</value>
		public WhereQueryOperator UpdateTimeOperator
		{
			get { return m_UpdateTimeOperator; }
			set { m_UpdateTimeOperator = value; }
		}

		/// <summary>並び順</summary>
		/// <value>OrderByType型の値</value>
		public OrderByType OrderBy
		{
			// The field is never initialised, so it starts at the first member, None.
			get { return m_OrderBy; }
			set { m_OrderBy = value; }
		}

		/// <summary>OrderByType ASC／Desc</summary>
		/// <value>Boolean型の値</value>
		public bool OrderByDirection
		{
			// Starts as true because of the field initialiser.
			get { return m_OrderByDirection; }
			set { m_OrderByDirection = value; }
		}

		#endregion プロパティ

		#region 入力値チェック

		/// <summary>入力値チェック処理</summary>
		/// <returns>True:成功／False:失敗</returns>
		public bool Validate()
		{
			// Each helper below returns an empty string when its field passes, so the builder
			// stays empty only if every helper passes.
			StringBuilder sbMessage = new StringBuilder();
			// The message is cleared so text from an earlier failed run does not outlive a
			// successful one.
			m_InvalidMessage = string.Empty;

			//妥当性検証 ID
			sbMessage.Append(ValidateId());
			//妥当性検証 会計区分ID
			sbMessage.Append(ValidateMgrId());
			//妥当性検証 事業ID
			sbMessage.Append(ValidateBuId());
			//妥当性検証 主科目ID
			sbMessage.Append(ValidateKmkId());
			//妥当性検証 補助・中科目ID
			sbMessage.Append(ValidateHojoId());
			//妥当性検証 小科目ID
			sbMessage.Append(ValidateShoId());
			//妥当性検証 合算領域区分
			sbMessage.Append(ValidateCombinationMode());
			//妥当性検証 並び順
			sbMessage.Append(ValidateOrderByType());

			//妥当性検証エラーのメッセージあり
			if (0 < sbMessage.Length)
			{
				// Parts are joined with Append, not AppendLine. Any separation between messages
				// comes from MessageTool or from ValidateOrderByType's own trailing newlines.
				m_InvalidMessage = sbMessage.ToString();
				// The joined text is kept for GetInvalidMessage until the next Validate call.
				return false;
			}
			//妥当性検証エラーのメッセージなし
			return true;
		}

		/// <summary>妥当性検証処理 ID</summary>
		private string ValidateId()
		{
			// The anonymous delegate below captures msg, which is how an error text from inside
			// FindIndex gets back out.
			string msg = string.Empty;
			// An Id of 0 counts as unset and is skipped, whatever IdOperator holds. If the single
			// value fails, the method returns at once and the list is not looked at.
			if (Id != 0)
			{
				try
				{
					// チェック用にValidateIdを利用しているため、第二引数のthrowOnErrorはTrue固定とし、第三引数のtagは利用していないためnull
					// item = Idに対するチェック
					BEDateZan.ValidateId(Id, true, null);
				}
				catch (TormetoBEException tormetoBee)
				{
					// A single-value failure is formatted with MessageTool's Single variant. List
					// items use the Individual variant instead.
					msg = MessageTool.CreateConditionErrorMessageSingle(tormetoBee);
					return msg;
				}
			}

			// The list setter accepts null, so a null list is treated as no list.
			if (IdCollection == null)
			{
				return string.Empty;
			}
			//妥当性検証
			int index = IdCollection.FindIndex(delegate(int id)
			{
				try
				{
					// item = OR条件、複数入力可能な項目に対するチェック
					BEDateZan.ValidateId(id, true, null);
				}
				catch (TormetoBEException tormetoBee)
				{
					msg = MessageTool.CreateConditionErrorMessageIndividual(tormetoBee);
					return true;
				}
				return false;
			});
			// An index of -1 means no item failed, which includes the case of an empty list.
			if (index != -1)
			{
				return msg;
			}

			return String.Empty;
		}

		/// <summary>妥当性検証処理 会計区分ID</summary>
		private string ValidateMgrId()
		{
			string msg = string.Empty;
			// Follows the same pattern as ValidateId. A value of 0 is skipped, and otherwise the
			// bound of 1 in BEDateZan.ValidateMgrId applies.
			if (MgrId != 0)
			{
				try
				{
					// チェック用にValidateMgrIdを利用しているため、第二引数のthrowOnErrorはTrue固定とし、第三引数のtagは利用していないためnull
					// item = MgrIdに対するチェック
					BEDateZan.ValidateMgrId(MgrId, true, null);
				}
				catch (TormetoBEException tormetoBee)
				{
					msg = MessageTool.CreateConditionErrorMessageSingle(tormetoBee);
					return msg;
				}
			}

			// Follows the same null-list guard as ValidateId.
			if (MgrIdCollection == null)
			{
				return string.Empty;
			}
			//妥当性検証
			int index = MgrIdCollection.FindIndex(delegate(int id)
			{
				try
				{
					// item = OR条件、複数入力可能な項目に対するチェック
					BEDateZan.ValidateMgrId(id, true, null);
				}
				catch (TormetoBEException tormetoBee)
				{
					msg = MessageTool.CreateConditionErrorMessageIndividual(tormetoBee);
					return true;
				}
				return false;
			});
			if (index != -1)
			{
				return msg;
			}

			return String.Empty;
		}

		/// <summary>妥当性検証処理 事業ID</summary>
		private string ValidateBuId()
		{
			string msg = string.Empty;
			// A value of 0 is skipped. A nonzero value is checked against the bound of 1 in
			// BEDateZan.ValidateBuId.
			if (BuId != 0)
			{
				try
				{
					// チェック用にValidateBuIdを利用しているため、第二引数のthrowOnErrorはTrue固定とし、第三引数のtagは利用していないためnull
					// item = BuIdに対するチェック
					BEDateZan.ValidateBuId(BuId, true, null);
				}
				catch (TormetoBEException tormetoBee)
				{
					msg = MessageTool.CreateConditionErrorMessageSingle(tormetoBee);
					return msg;
				}
			}

			if (BuIdCollection == null)
			{
				return string.Empty;
			}
			//妥当性検証
			int index = BuIdCollection.FindIndex(delegate(int id)
			{
				try
				{
					// item = OR条件、複数入力可能な項目に対するチェック
					BEDateZan.ValidateBuId(id, true, null);
				}
				catch (TormetoBEException tormetoBee)
				{
					msg = MessageTool.CreateConditionErrorMessageIndividual(tormetoBee);
					return true;
				}
				return false;
			});
			if (index != -1)
			{
				return msg;
			}

			return String.Empty;
		}

		/// <summary>妥当性検証処理 主科目ID</summary>
		private string ValidateKmkId()
		{
			string msg = string.Empty;
			// A value of 0 is skipped. A nonzero value is checked against the bound of 1 in
			// BEDateZan.ValidateKmkId.
			if (KmkId != 0)
			{
				try
				{
					// チェック用にValidateKmkIdを利用しているため、第二引数のthrowOnErrorはTrue固定とし、第三引数のtagは利用していないためnull
					// item = KmkIdに対するチェック
					BEDateZan.ValidateKmkId(KmkId, true, null);
				}
				catch (TormetoBEException tormetoBee)
				{
					msg = MessageTool.CreateConditionErrorMessageSingle(tormetoBee);
					return msg;
				}
			}

			if (KmkIdCollection == null)
			{
				return string.Empty;
			}
			//妥当性検証
			int index = KmkIdCollection.FindIndex(delegate(int id)
			{
				try
				{
					// item = OR条件、複数入力可能な項目に対するチェック
					BEDateZan.ValidateKmkId(id, true, null);
				}
				catch (TormetoBEException tormetoBee)
				{
					msg = MessageTool.CreateConditionErrorMessageIndividual(tormetoBee);
					return true;
				}
				return false;
			});
			if (index != -1)
			{
				return msg;
			}

			return String.Empty;
		}

		/// <summary>妥当性検証処理 補助・中科目ID</summary>
		private string ValidateHojoId()
		{
			string msg = string.Empty;
			// A value of 0 is skipped. A nonzero value is checked against the bound of 0 in
			// BEDateZan.ValidateHojoId.
			if (HojoId != 0)
			{
				try
				{
					// チェック用にValidateHojoIdを利用しているため、第二引数のthrowOnErrorはTrue固定とし、第三引数のtagは利用していないためnull
					// item = HojoIdに対するチェック
					BEDateZan.ValidateHojoId(HojoId, true, null);
				}
				catch (TormetoBEException tormetoBee)
				{
					msg = MessageTool.CreateConditionErrorMessageSingle(tormetoBee);
					return msg;
				}
			}

			if (HojoIdCollection == null)
			{
				return string.Empty;
			}
			//妥当性検証
			int index = HojoIdCollection.FindIndex(delegate(int id)
			{
				try
				{
					// item = OR条件、複数入力可能な項目に対するチェック
					BEDateZan.ValidateHojoId(id, true, null);
				}
				catch (TormetoBEException tormetoBee)
				{
					msg = MessageTool.CreateConditionErrorMessageIndividual(tormetoBee);
					return true;
				}
				return false;
			});
			if (index != -1)
			{
				return msg;
			}

			return String.Empty;
		}

		/// <summary>妥当性検証処理 小科目ID</summary>
		private string ValidateShoId()
		{
			string msg = string.Empty;
			// A value of 0 is skipped. A nonzero value is checked against the bound of 0 in
			// BEDateZan.ValidateShoId.
			if (ShoId != 0)
			{
				try
				{
					// チェック用にValidateShoIdを利用しているため、第二引数のthrowOnErrorはTrue固定とし、第三引数のtagは利用していないためnull
					// item = ShoIdに対するチェック
					BEDateZan.ValidateShoId(ShoId, true, null);
				}
				catch (TormetoBEException tormetoBee)
				{
					msg = MessageTool.CreateConditionErrorMessageSingle(tormetoBee);
					return msg;
				}
			}

			if (ShoIdCollection == null)
			{
				return string.Empty;
			}
			//妥当性検証
			int index = ShoIdCollection.FindIndex(delegate(int id)
			{
				try
				{
					// item = OR条件、複数入力可能な項目に対するチェック
					BEDateZan.ValidateShoId(id, true, null);
				}
				catch (TormetoBEException tormetoBee)
				{
					msg = MessageTool.CreateConditionErrorMessageIndividual(tormetoBee);
					return true;
				}
				return false;
			});
			if (index != -1)
			{
				return msg;
			}

			return String.Empty;
		}

		/// <summary>妥当性検証処理 合算領域区分</summary>
		private string ValidateCombinationMode()
		{
			string msg = string.Empty;
			// Unlike the ID helpers, this one keys on the operator instead of a zero value.
			// Assigning CombinationMode, or setting CombinationModeOperator directly, turns the
			// check on. There is no list form for this field.
			if (CombinationModeOperator != WhereQueryOperator.None)
			{
				try
				{
					// チェック用にValidateCombinationModeを利用しているため、第二引数のthrowOnErrorはTrue固定とし、第三引数のtagは利用していないためnull
					// item = CombinationModeに対するチェック
					BEDateZan.ValidateCombinationMode(CombinationMode, true, null);
				}
				catch (TormetoBEException tormetoBee)
				{
					msg = MessageTool.CreateConditionErrorMessageSingle(tormetoBee);
					return msg;
				}
			}

			// Returns the empty msg when the operator is None or the check passed.
			return msg;
		}

		/// <summary>妥当性検証処理 並び順</summary>
		private string ValidateOrderByType()
		{
			// This check always runs, because OrderBy has no operator to gate it. It calls
			// EntityValidator directly against the nested OrderByType enum.
			try
			{
				// item = 並べ替え順に対するチェック
				EntityValidator.CheckEnum(OrderBy, typeof(OrderByType), "並び替え順", null);
			}
			catch (TormetoBEException tormetoBee)
			{
				// The exception text is used as it is, followed by two newlines, instead of being
				// formatted through MessageTool.
				return tormetoBee.Message + System.Environment.NewLine + System.Environment.NewLine;
			}
			return string.Empty;
		}

		#endregion 入力値チェック

		#region インスタンス参照処理

		/// <summary>妥当性エラー時のメッセージを取得します</summary>
		public string GetInvalidMessage()
		{
			// Returns the text left by the last Validate call, or an empty string if none has
			// failed.
			return m_InvalidMessage;
		}

		/// <summary>指定の型と一致するメンバ変数に値をコピー</summary>
		public void CopyTo(BEDateZanCondition obj)
		{
			// Which members get copied is decided by BusinessEntityBase.CopyTo, including whether
			// the lists are shared or duplicated.
			base.CopyTo(obj);
		}

		/// <summary>クローンを作成</summary>
		public new BEDateZanCondition Clone()
		{
			// The new modifier hides the base Clone. The cast relies on the base returning an
			// object of this same type.
			return (BEDateZanCondition)base.Clone();
		}

		#endregion インスタンス参照処理
	}
	#endregion データ抽出条件 BE
}
