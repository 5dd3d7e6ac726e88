#pragma warning disable 1591

namespace TORMETO.Acc.BusinessEntity
{
	using System;
	using System.Text;
	using TORMETO.BaseFramework;

	/// <summary>
	/// 仕訳経理規程(ヘッダー）(BEJournalKeiri)
	/// </summary>
	/// <remarks>
	/// 仕訳経理規程（ヘッダー）に関する取得、更新、重複の確認処理を行います。
	/// データのチェック機能が備わっており、Validateメソッドをコールすることにより、項目の検証が行われます。
	/// </remarks>
	[Serializable]
	public class BEJournalKeiri : BusinessEntityBase, ICloneable, IBusinessEntityBase, IMasterEntity, IEntityId, IEntityUpdateTime
	{
		/// <summary>
		/// このエンティティが対応する物理テーブル名
		/// </summary>
		public const string PhysicalTableName = "JournalKeiri";
		/// <summary>
		/// 仕訳経理規程(ヘッダー）
		/// </summary>
		public const string MasterName = "仕訳経理規程";

		/// <summary>
		/// Set by Validate, one line for each failed field.
		/// </summary>
		private string m_InvalidMessage = string.Empty;
		/// <summary>
		/// 仕訳経理規程ID(ヘッダー）キャプション
		/// </summary>
		public const string IdCaption = "仕訳経理規程ID";
		private int m_Id;

		/// <summary>
		/// ヘッダーIDキャプション
		/// </summary>
		public const string HeaderIdCaption = "ヘッダーID";
		private int m_HeaderId;

		/// <summary>
		/// 明細行入力形態キャプション
		/// </summary>
		public const string DetailInputStyleCaption = "明細行入力形態";
		private DetailInputStyle m_DetailInputStyle;

		/// <summary>
		/// 備考キャプション
		/// </summary>
		public const string RemarksCaption = "備考";
		/// <summary>
		/// 備考バイト数
		/// </summary>
		public const int RemarksLength = 68;
		/// <summary>
		/// Starts empty. The setter also turns null into empty.
		/// </summary>
		private string m_Remarks = string.Empty;

		/// <summary>
		/// 証ひょう設定キャプション
		/// </summary>
		public const string VoucherModeCaption = "証ひょう設定";
		private VoucherMode m_VoucherMode;

		/// <summary>
		/// 更新日付時間キャプション
		/// </summary>
		public const string UpdateTimeCaption = "更新日付時間";
		/// <summary>
		/// UpdateTime is not checked by Validate.
		/// </summary>
		private System.DateTime m_UpdateTime;

		#region 検証系
		/// <summary>
		/// 仕訳経理規程ID(ヘッダー）の入力チェックを行う。
		/// </summary>
		/// <param name="id">仕訳経理規程ID</param>
		/// <param name="throwOnError">不正な値時に例外を送出するか否か（送出する時 true）</param>
		/// <param name="tag">例外に引き渡すオブジェクト</param>
		/// <returns>検証結果(OKならTrue、NGならFalse)</returns>
		public static bool ValidateId(int id, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				// The Id check uses the same CheckGreater bound of 0 as HeaderId.
				EntityValidator.CheckGreater<int>(id, 0, IdCaption, tag);
			});
		}

		/// <summary>
		/// ヘッダーIDの入力チェックを行う。
		/// </summary>
		/// <param name="headerId">ヘッダーID</param>
		/// <param name="throwOnError">不正な値時に例外を送出するか否か（送出する時 true）</param>
		/// <param name="tag">例外に引き渡すオブジェクト</param>
		/// <returns>検証結果(OKならTrue、NGならFalse)</returns>
		public static bool ValidateHeaderId(int headerId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				// BEJournalKeiriCondition also calls this check for each HeaderId search value.
				EntityValidator.CheckGreater<int>(headerId, 0, HeaderIdCaption, tag);
			});
		}

		/// <summary>
		/// 明細行入力形態の入力チェックを行う。
		/// </summary>
		/// <param name="detailInputStyle">明細行入力形態</param>
		/// <param name="throwOnError">不正な値時に例外を送出するか否か（送出する時 true）</param>
		/// <param name="tag">例外に引き渡すオブジェクト</param>
		/// <returns>検証結果(OKならTrue、NGならFalse)</returns>
		public static bool ValidateDetailInputStyle(DetailInputStyle detailInputStyle, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckEnum(detailInputStyle, typeof(DetailInputStyle), DetailInputStyleCaption, tag);
			});
		}

		/// <summary>
		/// 備考の入力チェックを行う。
		/// </summary>
		/// <param name="remarks">備考</param>
		/// <param name="throwOnError">不正な値時に例外を送出するか否か（送出する時 true）</param>
		/// <param name="tag">例外に引き渡すオブジェクト</param>
		/// <returns>検証結果(OKならTrue、NGならFalse)</returns>
		public static bool ValidateRemarks(string remarks, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				// The null check comes first. Remarks itself never holds null, so only direct
				// callers can fail it.
				EntityValidator.CheckNull(remarks, RemarksCaption, tag);
				// The limit is 68 (RemarksLength).
				EntityValidator.CheckLength(remarks, RemarksLength, RemarksCaption, tag);
			});
		}

		/// <summary>
		/// 証ひょう設定の入力チェックを行う。
		/// </summary>
		/// <param name="voucherMode">証ひょう設定</param>
		/// <param name="throwOnError">不正な値時に例外を送出するか否か（送出する時 true）</param>
		/// <param name="tag">例外に引き渡すオブジェクト</param>
		/// <returns>検証結果(OKならTrue、NGならFalse)</returns>
		public static bool ValidateVoucherMode(VoucherMode voucherMode, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckEnum(voucherMode, typeof(VoucherMode), VoucherModeCaption, tag);
			});
		}

		/// <summary>
		/// インスタンスの各プロパティを検証する。
		/// </summary>
		/// <returns>検証結果(OKならTrue、NGならFalse)</returns>
		public bool Validate()
		{
			//--戻り値初期化
			m_InvalidMessage = string.Empty;
			//--チェック機能
			StringBuilder errMsg = new StringBuilder();
			// Checks run independently. All messages are collected, one per line, and only
			// TormetoBEException is caught.
			try { ValidateId(this.Id, true, this.Id); } catch (TormetoBEException ex) { errMsg.AppendLine(ex.Message); }
			try { ValidateHeaderId(this.HeaderId, true, this.HeaderId); } catch (TormetoBEException ex) { errMsg.AppendLine(ex.Message); }
			try { ValidateDetailInputStyle(this.DetailInputStyle, true, this.DetailInputStyle); } catch (TormetoBEException ex) { errMsg.AppendLine(ex.Message); }
			try { ValidateRemarks(this.Remarks, true, this.Remarks); } catch (TormetoBEException ex) { errMsg.AppendLine(ex.Message); }
			try { ValidateVoucherMode(this.VoucherMode, true, this.VoucherMode); } catch (TormetoBEException ex) { errMsg.AppendLine(ex.Message); }
			//--戻り値設定
			if (0 < errMsg.Length)
			{
				// The message is stored only on failure.
				m_InvalidMessage = errMsg.ToString();
				return false;
			}
			return true;
		}
		#endregion

		#region プロパティ（自動生成）
		/// <summary>
		/// 仕訳経理規程ID(ヘッダー）
		/// </summary>
		[ToStringParameterAttribute]
		public int Id
		{
			get { return this.m_Id; }
			set
			{
				// バリデートはこのプロパティに値を格納する前に行う
				this.m_Id = value;
			}
		}

		/// <summary>
		/// ヘッダーID
		/// </summary>
		[ToStringParameterAttribute]
		public int HeaderId
		{
			get { return this.m_HeaderId; }
			set
			{
				// バリデートはこのプロパティに値を格納する前に行う
				this.m_HeaderId = value;
			}
		}

		/// <summary>
		/// 明細行入力形態
		/// </summary>
		public DetailInputStyle DetailInputStyle
		{
			get { return this.m_DetailInputStyle; }
			set
			{
				// バリデートはこのプロパティに値を格納する前に行う
				this.m_DetailInputStyle = value;
			}
		}

		/// <summary>
		/// 備考
		/// </summary>
		public string Remarks
		{
			// The stored value is never null.
			get { return this.m_Remarks; }
			set
			{
				// バリデートはこのプロパティに値を格納する前に行う
				// 右トリム
				this.m_Remarks = (value ?? string.Empty).TrimEnd();
			}
		}

		/// <summary>
		/// 証ひょう設定
		/// </summary>
		public VoucherMode VoucherMode
		{
			get { return this.m_VoucherMode; }
			set
			{
				// バリデートはこのプロパティに値を格納する前に行う
				this.m_VoucherMode = value;
			}
		}

		/// <summary>
		/// 更新日付時間
		/// </summary>
		public System.DateTime UpdateTime
		{
			// Not covered by Validate.
			get { return this.m_UpdateTime; }
			set
			{
				// バリデートはこのプロパティに値を格納する前に行う
				this.m_UpdateTime = value;
			}
		}


		#endregion // プロパティ（自動生成）

		#region 汎用メソッド
		/// <summary>
		/// 検証メソッドの戻り値で、検証結果がNGだった項目の名前とメッセージを文字列で返します。
		/// </summary>
		/// <returns>検証結果がOKならString.Empty、NGなっら項目名＋メッセージが格納された文字列を返す</returns>
		public string GetInvalidMessage()
		{
			// Reflects the last Validate call only.
			return m_InvalidMessage;
		}

		/// <summary>
		/// 自分自身のコピーをobjに行う。
		/// </summary>
		/// <param name="obj">コピー先</param>
		/// <remarks>ディープコピー</remarks>
		public void CopyTo(BEJournalKeiri obj)
		{
			// Copying is delegated to the base class.
			base.CopyTo(obj);
		}
		/// <summary>
		/// 自分自身と同じ値を持つインスタンスを作成する。
		/// </summary>
		/// <returns>作成したコピー</returns>
		/// <remarks>ディープコピー</remarks>
		public new BEJournalKeiri Clone()
		{
			// The cast relies on the base Clone returning this runtime type.
			return (BEJournalKeiri)base.Clone();
		}
		/// <summary>
		/// 表示用エンティティを取得する。
		/// </summary>
		/// <returns>表示用の文字列を返す</returns>
		public string DisplayEntity
		{
			get
			{
				// Always returns MasterName only.
				StringBuilder sb = new StringBuilder();
				sb.Append(MasterName);
				return sb.ToString();
			}
		}
		#endregion // 汎用メソッド
	}
}
#pragma warning restore 1591
