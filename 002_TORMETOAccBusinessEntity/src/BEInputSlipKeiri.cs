#pragma warning disable 1591

namespace TORMETO.Acc.BusinessEntity
{
	using System;
	using System.Text;
	using TORMETO.BaseFramework;

	/// <summary>
	/// 仕訳入力規程(BEInputSlipKeiri)
	/// </summary>
	/// <remarks>
	/// 仕訳入力規程に関する取得、更新、重複の確認処理を行います。
	/// データのチェック機能が備わっており、Validateメソッドをコールすることにより、項目の検証が行われます。
	/// </remarks>
	[Serializable]
	public class BEInputSlipKeiri : BusinessEntityBase, ICloneable, IBusinessEntityBase, IMasterEntity
	{
		/// <summary>
		/// このエンティティが対応する物理テーブル名
		/// </summary>
		public const string PhysicalTableName = "InputSlipKeiri";
		/// <summary>
		/// 仕訳入力規程
		/// </summary>
		public const string MasterName = "伝票経理規程";

		/// <summary>
		/// Filled only by Validate. It reflects the state at the time of the last call, not the
		/// current values.
		/// </summary>
		private string m_InvalidMessage = string.Empty;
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
		/// Starts empty rather than null. The setter also turns null into empty, so Remarks never
		/// returns null.
		/// </summary>
		private string m_Remarks = string.Empty;

		/// <summary>
		/// 証ひょう設定キャプション
		/// </summary>
		public const string VoucherModeCaption = "証ひょう設定";
		private VoucherMode m_VoucherMode;

		#region 検証系
		/// <summary>
		/// 明細行入力形態の入力チェックを行う。
		/// </summary>
		/// <param name="detailInputStyle">明細行入力形態</param>
		/// <param name="throwOnError">不正な値時に例外を送出するか否か（送出する時 true）</param>
		/// <param name="tag">例外に引き渡すオブジェクト</param>
		/// <returns>検証結果(OKならTrue、NGならFalse)</returns>
		public static bool ValidateDetailInputStyle(DetailInputStyle detailInputStyle, bool throwOnError, object tag)
		{
			// ValidateItemHelper either throws or returns false, depending on throwOnError.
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
				// The null check runs before the length check. The Remarks property never holds
				// null, so this only catches direct callers passing null.
				EntityValidator.CheckNull(remarks, RemarksCaption, tag);
				// The limit is 68 and the constant is described as a byte count. How CheckLength
				// measures the length is not shown here.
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
			// Each check runs in its own try block, so one failure does not stop the others. All
			// messages are collected, one per line. Only TormetoBEException is caught.
			try { ValidateDetailInputStyle(this.DetailInputStyle, true, this.DetailInputStyle); } catch (TormetoBEException ex) { errMsg.AppendLine(ex.Message); }
			try { ValidateRemarks(this.Remarks, true, this.Remarks); } catch (TormetoBEException ex) { errMsg.AppendLine(ex.Message); }
			try { ValidateVoucherMode(this.VoucherMode, true, this.VoucherMode); } catch (TormetoBEException ex) { errMsg.AppendLine(ex.Message); }
			//--戻り値設定
			if (0 < errMsg.Length)
			{
				// The message is stored only on failure, so a passing call leaves it empty.
				m_InvalidMessage = errMsg.ToString();
				return false;
			}
			return true;
		}
		#endregion

		#region プロパティ（自動生成）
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
			// Values are stored without validation. Callers must run ValidateRemarks or Validate.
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


		#endregion // プロパティ（自動生成）

		#region 汎用メソッド
		/// <summary>
		/// 検証メソッドの戻り値で、検証結果がNGだった項目の名前とメッセージを文字列で返します。
		/// </summary>
		/// <returns>検証結果がOKならString.Empty、NGなっら項目名＋メッセージが格納された文字列を返す</returns>
		public string GetInvalidMessage()
		{
			// Empty after a successful Validate. Otherwise it holds one line per failed field.
			return m_InvalidMessage;
		}

		/// <summary>
		/// 自分自身のコピーをobjに行う。
		/// </summary>
		/// <param name="obj">コピー先</param>
		/// <remarks>ディープコピー</remarks>
		public void CopyTo(BEInputSlipKeiri obj)
		{
			// Copying is delegated to the base class.
			base.CopyTo(obj);
		}
		/// <summary>
		/// 自分自身と同じ値を持つインスタンスを作成する。
		/// </summary>
		/// <returns>作成したコピー</returns>
		/// <remarks>ディープコピー</remarks>
		public new BEInputSlipKeiri Clone()
		{
			// The cast relies on the base Clone returning this runtime type.
			return (BEInputSlipKeiri)base.Clone();
		}
		/// <summary>
		/// 表示用エンティティを取得する。
		/// </summary>
		/// <returns>表示用の文字列を返す</returns>
		public string DisplayEntity
		{
			get
			{
				// Always returns MasterName only. No field values are included.
				StringBuilder sb = new StringBuilder();
				sb.Append(MasterName);
				return sb.ToString();
			}
		}
		#endregion // 汎用メソッド
	}
}
#pragma warning restore 1591
