using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
	/// <summary>
	/// 伺書資金収支エンティティ
	/// </summary>
	[Serializable]
	public class BEUkagaiShikin : BusinessEntityBase, IJournalDataUniqueKey, ISlipDataUniqueKey, ILineNumber, IMasterEntity, IEntityId, IEntityUpdateTime {
		#region コンストラクタ

		/// <summary>
		/// デフォルトコンストラクタ
		/// </summary>
		public BEUkagaiShikin() : base() {
		}

		#endregion コンストラクタ

		#region 物理テーブル名
		/// <summary>
		/// 物理テーブル名
		/// </summary>
		public const string PhysicalTableName = "UkagaiShikin";
		#endregion 物理テーブル名

		#region マスタ名項目
		/// <summary>
		/// マスタ名
		/// </summary>
		public const string MasterName = "伺書資金収支";
		#endregion マスタ名項目

		#region 伺書資金収支ID
		/// <summary>
		/// 伺書資金収支IDの項目日本語名
		/// </summary>
		public const string IdCaption = "伺書資金収支ID";
		/// <summary>
		///  int型の伺書資金収支ID を設定する
		/// </summary>
		private int m_Id;
		#endregion 伺書資金収支ID

		#region ヘッダーID
		/// <summary>
		/// ヘッダーIDの項目日本語名
		/// </summary>
		public const string HeaderIdCaption = "ヘッダーID";
		/// <summary>
		///  int型のヘッダーID を設定する
		/// </summary>
		private int m_HeaderId;
		#endregion ヘッダーID

		#region 借貸区分
		/// <summary>
		/// 借貸区分の項目日本語名
		/// </summary>
		public const string DrCrModeCaption = "貸借区分";
		/// <summary>
		///  DrCrMode型の借対区分 を設定する
		/// </summary>
		private DrCrMode m_DrCrMode;
		#endregion 借貸区分

		#region 行番号
		/// <summary>
		/// 行番号の項目日本語名
		/// </summary>
		public const string LineNumberCaption = "行番号";
		/// <summary>
		///  int型の行番号 を設定する
		/// </summary>
		private int m_LineNumber;
		#endregion 行番号

		#region 資金収支読替え区分
		/// <summary>
		/// 資金収支読替え区分の項目日本語名
		/// </summary>
		public const string ShikinReplaceClassCaption = "資金収支読替え区分";
		/// <summary>
		///  bool型の資金収支読替え区分 を設定する
		/// </summary>
		private bool m_ShikinReplaceClass;
		#endregion 資金収支読替え区分

		#region 資金収支主科目ID
		/// <summary>
		/// 資金収支主科目IDの項目日本語名
		/// </summary>
		public const string ShikinKmkIdCaption = "資金収支主科目ID";
		/// <summary>
		///  int型の資金収支主科目ID を設定する
		/// </summary>
		private int m_ShikinKmkId;
		#endregion 資金収支主科目ID

		#region 資金収支中科目ID
		/// <summary>
		/// 資金収支中科目IDの項目日本語名
		/// </summary>
		public const string ShikinCyuIdCaption = "資金収支中科目ID";
		/// <summary>
		///  int型の資金収支中科目ID を設定する
		/// </summary>
		private int m_ShikinCyuId;
		#endregion 資金収支中科目ID

		#region 資金収支小科目ID
		/// <summary>
		/// 資金収支小科目IDの項目日本語名
		/// </summary>
		public const string ShikinShoIdCaption = "資金収支小科目ID";
		/// <summary>
		///  int型の資金収支小科目ID を設定する
		/// </summary>
		private int m_ShikinShoId;
		#endregion 資金収支小科目ID

		#region 消費税資金収支主科目ID
		/// <summary>
		/// 消費税資金収支主科目IDの項目日本語名
		/// </summary>
		public const string TaxShikinKmkIdCaption = "消費税資金収支主科目ID";
		/// <summary>
		///  int型の消費税資金収支主科目ID を設定する
		/// </summary>
		private int m_TaxShikinKmkId;
		#endregion 消費税資金収支主科目ID

		#region 消費税資金収支中科目ID
		/// <summary>
		/// 消費税資金収支中科目IDの項目日本語名
		/// </summary>
		public const string TaxShikinCyuIdCaption = "消費税資金収支中科目ID";
		/// <summary>
		///  int型の消費税資金収支中科目ID を設定する
		/// </summary>
		private int m_TaxShikinCyuId;
		#endregion 消費税資金収支中科目ID

		#region 消費税資金収支小科目ID
		/// <summary>
		/// 消費税資金収支小科目IDの項目日本語名
		/// </summary>
		public const string TaxShikinShoIdCaption = "消費税資金収支小科目ID";
		/// <summary>
		///  int型の消費税資金収支小科目ID を設定する
		/// </summary>
		private int m_TaxShikinShoId;
		#endregion 消費税資金収支小科目ID

		#region 更新日付時間
		/// <summary>
		/// 更新日付時間の項目日本語名
		/// </summary>
		public const string UpdateTimeCaption = "更新日付時間";
		/// <summary>
		///  DateTime型の更新日付時間 を設定する
		/// </summary>
		private System.DateTime m_UpdateTime;
		#endregion 更新日付時間

		/// <summary>
		/// エラーメッセージ
		/// </summary>
		private string m_InvalidMessage = string.Empty;

		#region アイテムエラーチェック
		/// <summary>
		/// 伺書資金収支ID エラーチェック
		/// </summary>
		/// <param name="id">チェックしたい値</param>
		/// <param name="throwOnError">エラー時 例外スローを行うか</param>
		/// <param name="tag">エラー時付加情報 Exception.Tag (nullの場合 引数 id) を設定</param>
		public static bool ValidateId(int id, bool throwOnError, object tag) {
			return ValidateItemHelper(throwOnError, () => {
				// The ID checks pass 0 as the bound, while HeaderId and LineNumber pass 1; keep
				// each bound as it is when adding or copying a check.
				EntityValidator.CheckGreater(id, 0, IdCaption, tag);
			});
		}
		/// <summary>
		/// ヘッダーID エラーチェック
		/// </summary>
		/// <param name="headerId">チェックしたい値</param>
		/// <param name="throwOnError">エラー時 例外スローを行うか</param>
		/// <param name="tag">エラー時付加情報 Exception.Tag (nullの場合 引数 headerId) を設定</param>
		public static bool ValidateHeaderId(int headerId, bool throwOnError, object tag) {
			return ValidateItemHelper(throwOnError, () => {
				EntityValidator.CheckGreater(headerId, 1, HeaderIdCaption, tag);
			});
		}
		/// <summary>
		/// 借対区分 エラーチェック
		/// </summary>
		/// <param name="drCrMode">チェックしたい値</param>
		/// <param name="throwOnError">エラー時 例外スローを行うか</param>
		/// <param name="tag">エラー時付加情報 Exception.Tag (nullの場合 引数 drCrMode) を設定</param>
		public static bool ValidateDrCrMode(DrCrMode drCrMode, bool throwOnError, object tag) {
			return ValidateItemHelper(throwOnError, () => {
				// CheckEnum runs first to reject values outside DrCrMode. None is a defined
				// member, so it would pass that check and is rejected on its own below.
				EntityValidator.CheckEnum(drCrMode, typeof(DrCrMode), DrCrModeCaption, tag);
				if (drCrMode == DrCrMode.None) {
					throw new TormetoBEEnumException(DrCrModeCaption, string.Format("{0}にDrCrMode.None(指定なし)を設定することはできません。", DrCrModeCaption), tag);
				}
			});
		}
		/// <summary>
		/// 行番号 エラーチェック
		/// </summary>
		/// <param name="lineNumber">チェックしたい値</param>
		/// <param name="throwOnError">エラー時 例外スローを行うか</param>
		/// <param name="tag">エラー時付加情報 Exception.Tag (nullの場合 引数 lineNumber) を設定</param>
		public static bool ValidateLineNumber(int lineNumber, bool throwOnError, object tag) {
			return ValidateItemHelper(throwOnError, () => {
				EntityValidator.CheckGreater(lineNumber, 1, LineNumberCaption, tag);
			});
		}
		/// <summary>
		/// 資金収支主科目ID エラーチェック
		/// </summary>
		/// <param name="shikinKmkId">チェックしたい値</param>
		/// <param name="throwOnError">エラー時 例外スローを行うか</param>
		/// <param name="tag">エラー時付加情報 Exception.Tag (nullの場合 引数 shikinKmkId) を設定</param>
		public static bool ValidateShikinKmkId(int shikinKmkId, bool throwOnError, object tag) {
			return ValidateItemHelper(throwOnError, () => {
				EntityValidator.CheckGreater(shikinKmkId, 0, ShikinKmkIdCaption, tag);
			});
		}
		/// <summary>
		/// 資金収支中科目ID エラーチェック
		/// </summary>
		/// <param name="shikinCyuId">チェックしたい値</param>
		/// <param name="throwOnError">エラー時 例外スローを行うか</param>
		/// <param name="tag">エラー時付加情報 Exception.Tag (nullの場合 引数 shikinCyuId) を設定</param>
		public static bool ValidateShikinCyuId(int shikinCyuId, bool throwOnError, object tag) {
			return ValidateItemHelper(throwOnError, () => {
				EntityValidator.CheckGreater(shikinCyuId, 0, ShikinCyuIdCaption, tag);
			});
		}
		/// <summary>
		/// 資金収支小科目ID エラーチェック
		/// </summary>
		/// <param name="shikinShoId">チェックしたい値</param>
		/// <param name="throwOnError">エラー時 例外スローを行うか</param>
		/// <param name="tag">エラー時付加情報 Exception.Tag (nullの場合 引数 shikinShoId) を設定</param>
		public static bool ValidateShikinShoId(int shikinShoId, bool throwOnError, object tag) {
			return ValidateItemHelper(throwOnError, () => {
				EntityValidator.CheckGreater(shikinShoId, 0, ShikinShoIdCaption, tag);
			});
		}
		/// <summary>
		/// 消費税資金収支主科目ID エラーチェック
		/// </summary>
		/// <param name="taxShikinKmkId">チェックしたい値</param>
		/// <param name="throwOnError">エラー時 例外スローを行うか</param>
		/// <param name="tag">エラー時付加情報 Exception.Tag (nullの場合 引数 taxShikinKmkId) を設定</param>
		public static bool ValidateTaxShikinKmkId(int taxShikinKmkId, bool throwOnError, object tag) {
			return ValidateItemHelper(throwOnError, () => {
				EntityValidator.CheckGreater(taxShikinKmkId, 0, TaxShikinKmkIdCaption, tag);
			});
		}
		/// <summary>
		/// 消費税資金収支中科目ID エラーチェック
		/// </summary>
		/// <param name="taxShikinCyuId">チェックしたい値</param>
		/// <param name="throwOnError">エラー時 例外スローを行うか</param>
		/// <param name="tag">エラー時付加情報 Exception.Tag (nullの場合 引数 taxShikinCyuId) を設定</param>
		public static bool ValidateTaxShikinCyuId(int taxShikinCyuId, bool throwOnError, object tag) {
			return ValidateItemHelper(throwOnError, () => {
				EntityValidator.CheckGreater(taxShikinCyuId, 0, TaxShikinCyuIdCaption, tag);
			});
		}
		/// <summary>
		/// 消費税資金収支小科目ID エラーチェック
		/// </summary>
		/// <param name="taxShikinShoId">チェックしたい値</param>
		/// <param name="throwOnError">エラー時 例外スローを行うか</param>
		/// <param name="tag">エラー時付加情報 Exception.Tag (nullの場合 引数 taxShikinShoId) を設定</param>
		public static bool ValidateTaxShikinShoId(int taxShikinShoId, bool throwOnError, object tag) {
			return ValidateItemHelper(throwOnError, () => {
				EntityValidator.CheckGreater(taxShikinShoId, 0, TaxShikinShoIdCaption, tag);
			});
		}
		#endregion アイテムエラーチェック

		#region エンティティのチェック
		/// <summary>
		/// 値チェック
		/// </summary>
		public bool Validate() {
			// Each check below sits in its own try block, so one bad field does not stop the rest;
			// every failing field adds one line to the message. Only TormetoBEException is
			// caught, and any other exception leaves this method.
			StringBuilder invalidMessageSb = new StringBuilder();
			// The message is cleared first so a value left over from an earlier failed call is not
			// reported after a later call succeeds.
			m_InvalidMessage = string.Empty;
			//プロパティチェック
			try {
				// Each property value is passed as the tag, so the exception carries the value
				// that failed.
				ValidateId(this.Id, true, this.Id);
			} catch (TormetoBEException e) {
				invalidMessageSb.AppendLine(e.Message);
			}
			try {
				ValidateHeaderId(this.HeaderId, true, this.HeaderId);
			} catch (TormetoBEException e) {
				invalidMessageSb.AppendLine(e.Message);
			}
			try {
				ValidateDrCrMode(this.DrCrMode, true, this.DrCrMode);
			} catch (TormetoBEException e) {
				invalidMessageSb.AppendLine(e.Message);
			}
			try {
				ValidateLineNumber(this.LineNumber, true, this.LineNumber);
			} catch (TormetoBEException e) {
				invalidMessageSb.AppendLine(e.Message);
			}
			try {
				ValidateShikinKmkId(this.ShikinKmkId, true, this.ShikinKmkId);
			} catch (TormetoBEException e) {
				invalidMessageSb.AppendLine(e.Message);
			}
			try {
				ValidateShikinCyuId(this.ShikinCyuId, true, this.ShikinCyuId);
			} catch (TormetoBEException e) {
				invalidMessageSb.AppendLine(e.Message);
			}
			try {
				ValidateShikinShoId(this.ShikinShoId, true, this.ShikinShoId);
			} catch (TormetoBEException e) {
				invalidMessageSb.AppendLine(e.Message);
			}
			try {
				ValidateTaxShikinKmkId(this.TaxShikinKmkId, true, this.TaxShikinKmkId);
			} catch (TormetoBEException e) {
				invalidMessageSb.AppendLine(e.Message);
			}
			try {
				ValidateTaxShikinCyuId(this.TaxShikinCyuId, true, this.TaxShikinCyuId);
			} catch (TormetoBEException e) {
				invalidMessageSb.AppendLine(e.Message);
			}
			try {
				ValidateTaxShikinShoId(this.TaxShikinShoId, true, this.TaxShikinShoId);
			} catch (TormetoBEException e) {
				invalidMessageSb.AppendLine(e.Message);
			}
			// The result is false whenever any check added text. ShikinReplaceClass and UpdateTime
			// have no check, so any value in them passes.
			if (0 < invalidMessageSb.Length) {
				m_InvalidMessage = invalidMessageSb.ToString();
				return false;
			}
			return true;
		}
		#endregion エンティティのチェック

		#region プロパティ
		#region 伺書資金収支ID
		/// <summary>
		/// 伺書資金収支ID
		/// </summary>
		[ToStringParameter()]
		public int Id {
			get { return m_Id; }
			set { m_Id = value; }
		}
		#endregion 伺書資金収支ID
		#region ヘッダーID
		/// <summary>
		/// ヘッダーID
		/// </summary>
		[ToStringParameter()]
		public int HeaderId {
			get { return m_HeaderId; }
			set { m_HeaderId = value; }
		}
		#endregion ヘッダーID
		#region 借貸区分
		/// <summary>
		/// 借貸区分
		/// </summary>
		public DrCrMode DrCrMode {
			get { return m_DrCrMode; }
			set { m_DrCrMode = value; }
		}
		#endregion 借貸区分
		#region 行番号
		/// <summary>
		/// 行番号
		/// </summary>
		public int LineNumber {
			get { return m_LineNumber; }
			set { m_LineNumber = value; }
		}
		#endregion 行番号
		#region 資金収支読替え区分
		/// <summary>
		/// 資金収支読替え区分
		/// </summary>
		public bool ShikinReplaceClass {
			get { return m_ShikinReplaceClass; }
			set { m_ShikinReplaceClass = value; }
		}
		#endregion 資金収支読替え区分
		#region 資金収支主科目ID
		/// <summary>
		/// 資金収支主科目ID
		/// </summary>
		[ToStringParameter()]
		public int ShikinKmkId {
			get { return m_ShikinKmkId; }
			set { m_ShikinKmkId = value; }
		}
		#endregion 資金収支主科目ID
		#region 資金収支中科目ID
		/// <summary>
		/// 資金収支中科目ID
		/// </summary>
		[ToStringParameter()]
		public int ShikinCyuId {
			get { return m_ShikinCyuId; }
			set { m_ShikinCyuId = value; }
		}
		#endregion 資金収支中科目ID
		#region 資金収支小科目ID
		/// <summary>
		/// 資金収支小科目ID
		/// </summary>
		[ToStringParameter()]
		public int ShikinShoId {
			get { return m_ShikinShoId; }
			set { m_ShikinShoId = value; }
		}
		#endregion 資金収支小科目ID
		#region 消費税資金収支主科目ID
		/// <summary>
		/// 消費税資金収支主科目ID
		/// </summary>
		[ToStringParameter()]
		public int TaxShikinKmkId {
			get { return m_TaxShikinKmkId; }
			set { m_TaxShikinKmkId = value; }
		}
		#endregion 消費税資金収支主科目ID
		#region 消費税資金収支中科目ID
		/// <summary>
		/// 消費税資金収支中科目ID
		/// </summary>
		[ToStringParameter()]
		public int TaxShikinCyuId {
			get { return m_TaxShikinCyuId; }
			set { m_TaxShikinCyuId = value; }
		}
		#endregion 消費税資金収支中科目ID
		#region 消費税資金収支小科目ID
		/// <summary>
		/// 消費税資金収支小科目ID
		/// </summary>
		[ToStringParameter()]
		public int TaxShikinShoId {
			get { return m_TaxShikinShoId; }
			set { m_TaxShikinShoId = value; }
		}
		#endregion 消費税資金収支小科目ID
		#region 更新日付時間
		/// <summary>
		/// 更新日付時間
		/// </summary>
		public System.DateTime UpdateTime {
			get { return m_UpdateTime; }
			set { m_UpdateTime = value; }
		}
		#endregion 更新日付時間
		#endregion プロパティ

		#region メソッド
		/// <summary>
		/// メッセージ取得
		/// </summary>
		public string GetInvalidMessage() {
			return m_InvalidMessage;
		}
		/// <summary>
		/// コピー用メソッド。 このオブジェクトのフィールドから、 obj へ値をコピーする。
		/// コピー先 (this) でnullが許可されている場合でも、 コピー元 (引数obj) が
		/// nullの場合は何もしない (オブジェクト型のフィールドのみ原則浅いコピー)。
		/// </summary>
		public void CopyTo(BEUkagaiShikin obj) {
			base.CopyTo(obj);
		}

		/// <summary>
		/// クローンを返す。
		/// </summary>
		public new BEUkagaiShikin Clone() {
			// The cast is valid because the clone comes from this instance through the base class;
			// it only returns the result in the concrete type.
			return (BEUkagaiShikin)base.Clone();
		}
		#endregion メソッド

		#region 画面表示用プロパティ
		/// <summary>
		/// エンティティ取得
		/// </summary>
		/// <remarks>このエンティティを文字データとしてを取得する</remarks>
		public string DisplayEntity {
			// Only the master name is returned, so every instance of this class shows the same
			// text whatever its field values are.
			get {
				StringBuilder entityString = new StringBuilder();
				entityString.Append(BEUkagaiShikin.MasterName);
				return entityString.ToString();
			}
		}
		#endregion 画面表示用プロパティ

	}
	#region 伺書資金収支エンティティ検索条件
	/// <summary>
	/// 伺書資金収支エンティティ検索条件
	/// </summary>
	[Serializable]
	public class BEUkagaiShikinCondition : BusinessEntityBase {
		#region コンストラクタ
		/// <summary>
		/// デフォルトコンストラクタ
		/// </summary>
		public BEUkagaiShikinCondition() : base() {
		}

		/// <summary>
		/// エンティティのプロパティ値を検索条件とする
		/// </summary>
		public BEUkagaiShikinCondition(BEUkagaiShikin entityValue) {
			// Only Id is copied from the entity. Through the setter this also turns on the Equal
			// operator, so the condition matches that one row by ID.
			this.Id = entityValue.Id;
		}

		#endregion コンストラクタ

		/// <summary>
		/// エラーメッセージ
		/// </summary>
		private string m_InvalidMessage = string.Empty;

		#region 伺書資金収支ID
		/// <summary>
		/// 伺書資金収支ID の検索条件を設定する
		/// </summary>
		/// <remarks>等値条件( WhereQueryOperator.Equal )新規作成</remarks>
		public int Id {
			get { return m_Id; }
			set { 
				m_Id = value;
				// The operator is set to Equal only while it is still None. An operator set
				// earlier, by hand or through IdCollection, is kept. This means the order of
				// setting matters: setting IdCollection and then Id leaves In.
				if (m_IdOperator == WhereQueryOperator.None) {
					m_IdOperator = WhereQueryOperator.Equal;
				}
			}
		}
		private int m_Id;
		/// <summary>
		/// 伺書資金収支ID の検索条件を設定する (コレクション)
		/// </summary>
		/// <remarks>In 条件も設定する</remarks>
		public List<int> IdCollection {
			get { return m_IdCollection; }
			set {
				m_IdCollection = value;
				if (m_IdOperator == WhereQueryOperator.None) {
					// An empty list is already assigned at construction, but the In operator is
					// only turned on when this setter is used.
					m_IdOperator = WhereQueryOperator.In;
				}
			}
		}
		private List<int> m_IdCollection = new List<int>();
		/// <summary>
		/// 伺書資金収支ID の演算子を設定
		/// </summary>
		public WhereQueryOperator IdOperator {
			get { return m_IdOperator; }
			set { m_IdOperator = value; }
		}
		/// <summary>
		/// The field starts at the enum default. The setters above treat None as "no condition set
		/// yet".
		/// </summary>
		private WhereQueryOperator m_IdOperator;
		#endregion 伺書資金収支ID

		#region ヘッダーID
		/// <summary>
		/// ヘッダーID の検索条件を設定する
		/// </summary>
		/// <remarks>等値条件( WhereQueryOperator.Equal )新規作成</remarks>
		public int HeaderId {
			get { return m_HeaderId; }
			set { 
				m_HeaderId = value;
				// The rule is the same as for Id: the setter turns on Equal only while the
				// operator is None, so the first setter used decides the operator.
				if (m_HeaderIdOperator == WhereQueryOperator.None) {
					m_HeaderIdOperator = WhereQueryOperator.Equal;
				}
			}
		}
		private int m_HeaderId;
		/// <summary>
		/// ヘッダーID の検索条件を設定する (コレクション)
		/// </summary>
		/// <remarks>In 条件も設定する</remarks>
		public List<int> HeaderIdCollection {
			get { return m_HeaderIdCollection; }
			set {
				m_HeaderIdCollection = value;
				if (m_HeaderIdOperator == WhereQueryOperator.None) {
					m_HeaderIdOperator = WhereQueryOperator.In;
				}
			}
		}
		private List<int> m_HeaderIdCollection = new List<int>();
		/// <summary>
		/// ヘッダーID の演算子を設定
		/// </summary>
		public WhereQueryOperator HeaderIdOperator {
			get { return m_HeaderIdOperator; }
			set { m_HeaderIdOperator = value; }
		}
		private WhereQueryOperator m_HeaderIdOperator;
		#endregion ヘッダーID

		#region 条件チェックメソッド
		/// <summary> Id 条件チェック </summary>
		private string ValidateId(){
			// A null tag is passed, so per the entity's check, the tag falls back to the checked
			// value itself.
			Action<int> runValidate = id => BEUkagaiShikin.ValidateId(id, true, null);
			// A zero Id is treated as "not set" and is not checked. A nonzero Id that fails
			// returns at once, so the collection is not checked in that case.
			if (Id != 0) {
				try {
					runValidate(Id);
				} catch (TormetoBEException condEx) {
					return MessageTool.CreateConditionErrorMessageSingle(condEx);
				}
			}
			// The collection is checked even when the single Id is zero. It is checked with the
			// same rule as the entity's Id.
			return ConditionValidator.ValidateCollection(IdCollection, runValidate);
		}

		/// <summary> HeaderId 条件チェック </summary>
		private string ValidateHeaderId(){
			Action<int> runValidate = headerId => BEUkagaiShikin.ValidateHeaderId(headerId, true, null);
			// A zero HeaderId is skipped as "not set". A nonzero value must pass the same bound as
			// the entity's HeaderId check.
			if (HeaderId != 0) {
				try {
					runValidate(HeaderId);
				} catch (TormetoBEException condEx) {
					return MessageTool.CreateConditionErrorMessageSingle(condEx);
				}
			}
			// The collection result is returned as is, so the message from this method comes from
			// either the single value or the collection, never both.
			return ConditionValidator.ValidateCollection(HeaderIdCollection, runValidate);
		}
		#endregion 条件チェックメソッド

		#region 取得順序条件
		#region 取得順序
		/// <summary>
		/// OrderByType
		/// </summary>
		public enum OrderByType {
			/// <summary>None 指定なし</summary>
			None,
			///<summary>伺書管理部門ID->伺書設定ID->伺書パターンID->貸借区分->伺書基本ID->行番号</summary>
			Ukagai
		}
		/// <summary>
		/// 取得順序
		/// </summary>
		public OrderByType OrderBy {
			get { return this.m_OrderBy; }
			set { this.m_OrderBy = value; }
		}
		/// <summary>
		/// 取得順序
		/// </summary>
		private OrderByType m_OrderBy = OrderByType.Ukagai;

		/// <summary>
		/// 取得順序(昇順・降順)
		/// </summary>
		/// <remarks>true:=昇順 , false:=降順</remarks>
		public bool OrderByDirection {
			get { return this.m_OrderByDirection; }
			set { this.m_OrderByDirection = value; }
		}
		/// <summary>
		/// 取得順序区分(昇順・降順)
		/// </summary>
		private bool m_OrderByDirection = true;
		#endregion 取得順序
		#endregion 取得順序条件

		#region メソッド
		/// <summary>
		/// 内容チェック
		/// </summary>
		public bool Validate() {
			StringBuilder invalidMessageSb = new StringBuilder();
			// The message is reset on each call so that an earlier failure is not reported again.
			m_InvalidMessage = string.Empty;
			//プロパティチェック
			invalidMessageSb.Append(ValidateId());
			invalidMessageSb.Append(ValidateHeaderId());
			// Any text from either check makes the condition invalid. The text is kept for
			// GetInvalidMessage.
			if (0 < invalidMessageSb.Length) {
				m_InvalidMessage = invalidMessageSb.ToString();
				return false;
			}
			return true;
		}
		/// <summary>
		/// メッセージ取得
		/// </summary>
		public string GetInvalidMessage() {
			return m_InvalidMessage;
		}
		/// <summary>
		/// コピー用メソッド。 このオブジェクトのフィールドから、 obj へ値をコピーする。
		/// コピー先 (this) でnullが許可されている場合でも、 コピー元 (引数obj) が
		/// nullの場合は何もしない (オブジェクト型のフィールドのみ原則浅いコピー)。
		/// </summary>
		public void CopyTo(BEUkagaiShikinCondition obj) {
			base.CopyTo(obj);
		}

		/// <summary>
		/// クローンを返す。
		/// </summary>
		public new BEUkagaiShikinCondition Clone() {
			return (BEUkagaiShikinCondition)base.Clone();
		}
		#endregion メソッド
	}
	#endregion 伺書資金収支エンティティ検索条件
}
