#pragma warning disable 1591

namespace TORMETO.Acc.BusinessEntity
{
	using System;
	using System.Text;
	using TORMETO.BaseFramework;

	/// <summary>
	/// 仕訳内部取引区分(BEJournalInTran)
	/// </summary>
	/// <remarks>
	/// 仕訳内部取引区分に関する取得、更新、重複の確認処理を行います。
	/// データのチェック機能が備わっており、Validateメソッドをコールすることにより、項目の検証が行われます。
	/// </remarks>
	[Serializable]
	public class BEJournalInTran : BusinessEntityBase, ICloneable, IBusinessEntityBase, IMasterEntity, IMasterIntId, IEntityId, IEntityUpdateTime
	{
		/// <summary>
		/// このエンティティが対応する物理テーブル名
		/// </summary>
		public const string PhysicalTableName = "JournalInTran";
		/// <summary>
		/// 仕訳内部取引区分
		/// </summary>
		public const string MasterName = "仕訳内部取引区分";

		/// <summary>
		/// Set by Validate, one line for each failed field.
		/// </summary>
		private string m_InvalidMessage = string.Empty;
		/// <summary>
		/// 仕訳摘要IDキャプション
		/// </summary>
		public const string IdCaption = "仕訳摘要ID";
		private int m_Id;

		/// <summary>
		/// 伝票ヘッダーIDキャプション
		/// </summary>
		public const string JournalHeaderIdCaption = "伝票ヘッダーID";
		private int m_JournalHeaderId;

		/// <summary>
		/// 内部取引区分キャプション
		/// </summary>
		public const string InTranTypeCaption = "内部取引区分";
		private InTranType m_InTranType;

		/// <summary>
		/// 更新日付時間キャプション
		/// </summary>
		public const string UpdateTimeCaption = "更新日付時間";
		/// <summary>
		/// UpdateTime has no validator and is not part of Validate.
		/// </summary>
		private System.DateTime m_UpdateTime;

		#region 検証系
		/// <summary>
		/// 仕訳摘要IDの入力チェックを行う。
		/// </summary>
		/// <param name="id">仕訳摘要ID</param>
		/// <param name="throwOnError">不正な値時に例外を送出するか否か（送出する時 true）</param>
		/// <param name="tag">例外に引き渡すオブジェクト</param>
		/// <returns>検証結果(OKならTrue、NGならFalse)</returns>
		public static bool ValidateId(int id, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				// The Id is checked against 0 using CheckGreater. The exact comparison rule lives
				// in EntityValidator.
				EntityValidator.CheckGreater<int>(id, 0, IdCaption, tag);
			});
		}

		/// <summary>
		/// 伝票ヘッダーIDの入力チェックを行う。
		/// </summary>
		/// <param name="journalHeaderId">伝票ヘッダーID</param>
		/// <param name="throwOnError">不正な値時に例外を送出するか否か（送出する時 true）</param>
		/// <param name="tag">例外に引き渡すオブジェクト</param>
		/// <returns>検証結果(OKならTrue、NGならFalse)</returns>
		public static bool ValidateJournalHeaderId(int journalHeaderId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				// Unlike Id, this check uses 1 as its bound instead of 0.
				EntityValidator.CheckGreater<int>(journalHeaderId, 1, JournalHeaderIdCaption, tag);
			});
		}

		/// <summary>
		/// 内部取引区分の入力チェックを行う。
		/// </summary>
		/// <param name="inTranType">内部取引区分</param>
		/// <param name="throwOnError">不正な値時に例外を送出するか否か（送出する時 true）</param>
		/// <param name="tag">例外に引き渡すオブジェクト</param>
		/// <returns>検証結果(OKならTrue、NGならFalse)</returns>
		public static bool ValidateInTranType(InTranType inTranType, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				// Fails for values that CheckEnum rejects for InTranType.
				EntityValidator.CheckEnum(inTranType, typeof(InTranType), InTranTypeCaption, tag);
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
			// Each check is isolated in its own try block, so every failing field adds its own
			// line. The checked value is passed as the tag.
			try { ValidateId(this.Id, true, this.Id); } catch (TormetoBEException ex) { errMsg.AppendLine(ex.Message); }
			try { ValidateJournalHeaderId(this.JournalHeaderId, true, this.JournalHeaderId); } catch (TormetoBEException ex) { errMsg.AppendLine(ex.Message); }
			try { ValidateInTranType(this.InTranType, true, this.InTranType); } catch (TormetoBEException ex) { errMsg.AppendLine(ex.Message); }
			//--戻り値設定
			if (0 < errMsg.Length)
			{
				// The message is stored only when at least one check failed.
				m_InvalidMessage = errMsg.ToString();
				return false;
			}
			return true;
		}
		#endregion

		#region プロパティ（自動生成）
		/// <summary>
		/// 仕訳摘要ID
		/// </summary>
		[ToStringParameterAttribute]
		public int Id
		{
			// The setter does not validate. Any int can be stored until Validate is called.
			get { return this.m_Id; }
			set
			{
				// バリデートはこのプロパティに値を格納する前に行う
				this.m_Id = value;
			}
		}

		/// <summary>
		/// 伝票ヘッダーID
		/// </summary>
		[ToStringParameterAttribute]
		public int JournalHeaderId
		{
			get { return this.m_JournalHeaderId; }
			set
			{
				// バリデートはこのプロパティに値を格納する前に行う
				this.m_JournalHeaderId = value;
			}
		}

		/// <summary>
		/// 内部取引区分
		/// </summary>
		[ToStringParameterAttribute]
		public InTranType InTranType
		{
			get { return this.m_InTranType; }
			set
			{
				// バリデートはこのプロパティに値を格納する前に行う
				this.m_InTranType = value;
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
		public void CopyTo(BEJournalInTran obj)
		{
			// Copying is delegated to the base class.
			base.CopyTo(obj);
		}
		/// <summary>
		/// 自分自身と同じ値を持つインスタンスを作成する。
		/// </summary>
		/// <returns>作成したコピー</returns>
		/// <remarks>ディープコピー</remarks>
		public new BEJournalInTran Clone()
		{
			// The cast relies on the base Clone returning this runtime type.
			return (BEJournalInTran)base.Clone();
		}
		/// <summary>
		/// 表示用エンティティを取得する。
		/// </summary>
		/// <returns>表示用の文字列を返す</returns>
		public string DisplayEntity
		{
			get
			{
				// Always returns MasterName only, whatever the field values are.
				StringBuilder sb = new StringBuilder();
				sb.Append(MasterName);
				return sb.ToString();
			}
		}
		#endregion // 汎用メソッド
	}
}
#pragma warning restore 1591
