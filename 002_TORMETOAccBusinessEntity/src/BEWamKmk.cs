using System;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
	#region BEWamKmk(電子開示システム勘定科目)
	/// <summary>
	/// 電子開示システム勘定科目
	/// </summary>
	/// <remarks>Cloneメソッドなどで使用される Dictionary プロパティをシリアライズ化出来るようにする為、DictionarySerializableAttribute属性指定をすること。</remarks>
	[Serializable()]
	public class BEWamKmk
		: BusinessEntityBase, IMasterCode
	{
		#region メンバ変数
		/// <summary>
		///分類名 最大文字数
		/// </summary>
		public const int ClassNameUnicodeLength = 64;
        /// <summary>
        /// 出力順位 の項目名
        /// </summary>
        public const string OrderNumberCaption = "出力順位";
        /// <summary>
        /// 出力順位
        /// </summary>
        private int m_OrderNumber = 0;
        /// <summary>
        /// 親出力順位 の項目名
        /// </summary>
        public const string ParentOrderNumberCaption = "親出力順位";
        /// <summary>
        /// 親出力順位
        /// </summary>
        private int m_ParentOrderNumber;
        /// <summary>
        /// 帳票区分 の項目名
        /// </summary>
        public const string PaperTypeCaption = "帳票区分";
        /// <summary>
        /// 帳票区分
        /// </summary>
        private NpcPaperType m_PaperType;
        /// <summary>
		/// 分類
		/// </summary>
        public const string ClassCaption = "分類";
        /// <summary>
        /// 分類の既定値
        /// </summary>
        private WamKmkClass m_Class = WamKmkClass.分類１;
        /// <summary>
		/// 分類名ディクショナリ の項目名
		/// </summary>
        public const string ClassNameDictCaption = "分類名ディクショナリ";
        /// <summary>
		/// 分類名ディクショナリ
		/// </summary>
        private System.Collections.Generic.Dictionary<WamKmkClass, string> m_ClassNameDict = new System.Collections.Generic.Dictionary<WamKmkClass, string>();
        /// <summary>
		/// コード の項目名
		/// </summary>
		public const string CodeCaption = "コード";
		/// <summary>
		/// コード の入力文字列長
		/// </summary>
		public const int CodeLength = 18;
		/// <summary>
		/// コード
		/// </summary>
		private string m_Code = string.Empty;
		/// <summary>
		/// 物理テーブル名
		/// </summary>
		public const string PhysicalTableName = "WamKmk";
		/// <summary>
		/// マスタ名
		/// </summary>
		public const string MasterName = "電子開示システム勘定科目";
		/// <summary>
		/// ID の項目名
		/// </summary>
		public const string IdCaption = "ID";
		/// <summary>
		/// 主科目ID の項目名
		/// </summary>
		public const string KmkIdCaption = "主科目ID";
		/// <summary>
		/// 補助中小科目ID の項目名
		/// </summary>
		public const string HojoIdCaption = "補助中小科目ID";
		/// <summary>
		/// 集計項目コード の項目名
		/// </summary>
		public const string ItemCodeCaption = "集計項目コード";
		/// <summary>
		/// 集計項目コード の入力文字列バイト数
		/// </summary>
		public const int ItemCodeLength = 5;
		/// <summary>
		/// 名称 の項目名
		/// </summary>
		public const string ClassNameCaption = "分類名";
		/// <summary>
		/// 名称 の項目名
		/// </summary>
		public const int ClassNameLength = 128;
		/// <summary>
		/// 更新日付時間 の項目名
		/// </summary>
		public const string UpdateTimeCaption = "更新日付時間";
		/// <summary>
		/// 検証エラーメッセージ
		/// </summary>
		private string m_InvalidMessage = string.Empty;
		/// <summary>
		/// ID
		/// </summary>
		private int m_Id;
        /// <summary>
        /// 主科目ID
        /// </summary>
        private int m_KmkId;
        /// <summary>
        /// 補助中小科目ID
        /// </summary>
        private int m_HojoId;
        /// <summary>
        /// 集計項目コード
        /// </summary>
        private string m_ItemCode = string.Empty;
        /// <summary>
        /// 名称
        /// </summary>
        private string m_ClassName = string.Empty;
        /// <summary>
        /// 更新日付時間
        /// </summary>
        private DateTime m_UpdateTime;
		#endregion

		#region プロパティ
		/// <summary>
		/// 出力順位
		/// </summary>
		[ToStringParameterAttribute]
        public int OrderNumber
        {
			// No validation is applied to OrderNumber, ParentOrderNumber or PaperType. Validate
			// never checks them.
			get { return m_OrderNumber; }
			set { m_OrderNumber = value; }
        }
        /// <summary>
		/// 親出力順位
		/// </summary>
		[ToStringParameterAttribute]
        public int ParentOrderNumber
        {
			get { return m_ParentOrderNumber; }
			set { m_ParentOrderNumber = value; }
        }
        /// <summary>
		/// 帳票区分
		/// </summary>
		[ToStringParameterAttribute]
        public NpcPaperType PaperType
        {
			get { return m_PaperType; }
			set { m_PaperType = value; }
        }
        /// <summary>
		/// 分類
		/// </summary>
		[ToStringParameterAttribute]
        public WamKmkClass Class
        {
            get { return m_Class; }
            set { m_Class = value; }
        }
        /// <summary>
		/// 分類名ディクショナリ
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
        public System.Collections.Generic.Dictionary<WamKmkClass, string> ClassNameDict
        {
            get { return m_ClassNameDict; }
            // The dictionary reference is replaced, not copied. XmlIgnore keeps it out of XML
            // serialization, because Dictionary cannot be serialized that way.
            set { m_ClassNameDict = value; }
        }
        /// <summary>
		/// コード
		/// </summary>
		[ToStringParameterAttribute]
        public string Code
        {
			get
			{
				return m_Code;
			}
			set
			{
				// Code, ItemCode and ClassName are all trimmed of trailing blanks and never hold
				// null. This is why ValidateItemCode can treat "" as "not set".
				m_Code = (value ?? string.Empty).TrimEnd();
			}
        }
		/// <summary>
		/// 勘定科目マスタのID
		/// </summary>
		[ToStringParameterAttribute]
		public int Id
        {
			get { return m_Id; }
			set { m_Id = value; }
        }
        /// <summary>
		/// 主科目ID
		/// </summary>
		[ToStringParameterAttribute]
        public int KmkId
        {
			get { return m_KmkId; }
			set { m_KmkId = value; }
        }
        /// <summary>
		/// 補助中小科目ID
		/// </summary>
		[ToStringParameterAttribute]
        public int HojoId
        {
			get { return m_HojoId; }
			set { m_HojoId = value; }
        }
        /// <summary>
		/// 集計項目コード
		/// </summary>
		[ToStringParameterAttribute]
        public string ItemCode
        {
			get
			{
				return m_ItemCode;
			}
			set
			{
				m_ItemCode = (value ?? string.Empty).TrimEnd();
			}
        }
        /// <summary>
		/// 名称
		/// </summary>
		[ToStringParameterAttribute]
        public string ClassName
        {
			get
			{
				return m_ClassName;
			}
			set
			{
				m_ClassName = (value ?? string.Empty).TrimEnd();
			}
        }
        #region 名称 入力検証
		/// <summary>
		/// 名称 入力検証
		/// </summary>
		/// <param name="className">検証する 名称</param>
		/// <param name="throwOnError">エラー時に例外を発生させるかどうか</param>
		/// <param name="tag">例外に持たせるタグ</param>
		/// <returns>検証結果</returns>
		/// <exception cref="TormetoBEException">値がエラー</exception>
		/// <exception cref="TormetoBELimitException">値が限界値エラー</exception>
		public static bool ValidateClassName(string className, bool throwOnError, object tag)
        {
			return ValidateItemHelper(throwOnError, delegate ()
			{
				EntityValidator.CheckNull(className, ClassNameCaption, tag);
                // The limit applied here is ClassNameUnicodeLength (64), not ClassNameLength
                // (128).
                EntityValidator.CheckUnicodeLength(className, ClassNameUnicodeLength, ClassNameCaption, tag);
                // Null and length are checked before emptiness, so an empty name passes the first
                // two checks and then fails here.
                EntityValidator.CheckEmpty(className, ClassNameCaption, tag);
			});
        }
		#endregion
		/// <summary>
		/// 更新日付時間
		/// </summary>
		public DateTime UpdateTime
        {
			get { return m_UpdateTime; }
			set { m_UpdateTime = value; }
        }
        #endregion
        #region メソッド
        #region ID 入力検証
        /// <summary>
        /// ID 入力検証
        /// </summary>
        /// <param name="id">検証する ID</param>
        /// <param name="throwOnError">エラー時に例外を発生させるかどうか</param>
        /// <param name="tag">例外に持たせるタグ</param>
        /// <returns>検証結果</returns>
        /// <exception cref="TormetoBEException">値がエラー</exception>
        /// <exception cref="TormetoBELimitException">値が限界値エラー</exception>
        public static bool ValidateId(int id, bool throwOnError, object tag)
        {
			return ValidateItemHelper(throwOnError, delegate ()
			{
				EntityValidator.CheckGreater(id, 0, IdCaption, tag);
			});
        }
        #endregion
        #region 主科目ID 入力検証
        /// <summary>
        /// 主科目ID 入力検証
        /// </summary>
        /// <param name="kmkId">検証する 主科目ID</param>
        /// <param name="throwOnError">エラー時に例外を発生させるかどうか</param>
        /// <param name="tag">例外に持たせるタグ</param>
        /// <returns>検証結果</returns>
        /// <exception cref="TormetoBEException">値がエラー</exception>
        /// <exception cref="TormetoBELimitException">値が限界値エラー</exception>
        public static bool ValidateKmkId(int kmkId, bool throwOnError, object tag)
        {
			return ValidateItemHelper(throwOnError, delegate ()
			{
				EntityValidator.CheckGreater(kmkId, 0, KmkIdCaption, tag);
			});
        }
        #endregion
        #region 補助中小科目ID 入力検証
        /// <summary>
        /// 補助中小科目ID 入力検証
        /// </summary>
        /// <param name="hojoId">検証する 補助中小科目ID</param>
        /// <param name="throwOnError">エラー時に例外を発生させるかどうか</param>
        /// <param name="tag">例外に持たせるタグ</param>
        /// <returns>検証結果</returns>
        /// <exception cref="TormetoBEException">値がエラー</exception>
        /// <exception cref="TormetoBELimitException">値が限界値エラー</exception>
        public static bool ValidateHojoId(int hojoId, bool throwOnError, object tag)
        {
			return ValidateItemHelper(throwOnError, delegate ()
			{
				EntityValidator.CheckGreater(hojoId, 0, HojoIdCaption, tag);
			});
        }
        #endregion
        #region 集計項目コード 入力検証
        /// <summary>
        /// 集計項目コード 入力検証
        /// </summary>
        /// <param name="itemCode">検証する 集計項目コード</param>
        /// <param name="throwOnError">エラー時に例外を発生させるかどうか</param>
        /// <param name="tag">例外に持たせるタグ</param>
        /// <returns>検証結果</returns>
        /// <exception cref="TormetoBEException">値がエラー</exception>
        /// <exception cref="TormetoBELimitException">値が限界値エラー</exception>
        public static bool ValidateItemCode(string itemCode, bool throwOnError, object tag)
        {
			return ValidateItemHelper(throwOnError, delegate ()
			{
				EntityValidator.CheckNull(itemCode, ItemCodeCaption, tag);
                // An empty item code is allowed and skips the format checks. A non-empty code must
                // be exactly ItemCodeLength (5) characters and half-width only, for example
                // "A1234".
                if (!String.IsNullOrEmpty(itemCode))
                {
                    EntityValidator.CheckEqualLength(itemCode, ItemCodeLength, false, ItemCodeCaption, tag);
                    EntityValidator.CheckHarfCharacters(itemCode, ItemCodeCaption, tag);
                }
			});
        }
        #endregion
        #region 主科目ID・補助中小科目ID・集計項目コード 入力検証
        /// <summary>
        /// 主科目ID・補助中小科目ID・集計項目コード 入力検証
        /// </summary>
        /// <param name="kmkId">検証する 主科目ID</param>
        /// <param name="hojoId">検証する 補助中小科目ID</param>
        /// <param name="itemCode">検証する 集計項目コード</param>
        /// <param name="throwOnError">エラー時に例外を発生させるかどうか</param>
        /// <param name="tag">例外に持たせるタグ</param>
        /// <returns>検証結果</returns>
        /// <exception cref="TormetoBEException">値がエラー</exception>
        /// <exception cref="TormetoBELimitException">値が限界値エラー</exception>
        public static bool ValidateKmkHojoIdItemCode(int kmkId, int hojoId, string itemCode, bool throwOnError, object tag)
        {
			return ValidateItemHelper(throwOnError, delegate ()
			{
                bool hasMaster = true;
                
				// The individual checks run first and throw on the first failure. The
				// single-target rule below is evaluated only when all three pass.
				ValidateKmkId(kmkId, true, tag);
				ValidateHojoId(hojoId, true, tag);
				// ItemCode is validated with a null tag, so its exception carries no tag value,
				// unlike the ID checks that carry the given tag.
				ValidateItemCode(itemCode, true, null);

                if (string.IsNullOrEmpty(itemCode))
                {
                    // With no item code, the pair passes when at least one ID is ≤ 0 and they are
                    // not both 0. For example (5, 0) passes, (5, 3) fails and (0, 0) fails.
                    hasMaster = (kmkId <= 0 || hojoId <= 0) && (kmkId != 0 || hojoId != 0);
                }
                else
                {
                    // With an item code set, both IDs must be 0. For example (0, 0, "A1234")
                    // passes and (5, 0, "A1234") fails.
                    hasMaster = (kmkId == 0 && hojoId == 0);
                }

                if(!hasMaster)
                {
                    // The field name lists all three captions, because the rule concerns the
                    // combination of the three values.
                    throw new TormetoBEException(String.Join(", ", KmkIdCaption, HojoIdCaption, ItemCodeCaption), "主科目ID、補助中小科目ID、集計項目コードのいずれか１つに値を設定してください。", tag);
                }
			});
        }
        #endregion
        #region 検証
        /// <summary>
		/// 検証
		/// </summary>
		/// <returns>検証結果</returns>
		/// <remarks>検証エラーは GetInvalidMessage で取得可能</remarks>
		public bool Validate()
        {
            // 検証エラーメッセージ初期化
			var messageBuilder = new System.Text.StringBuilder();
            m_InvalidMessage = string.Empty;
            
            // ID 検証
            try
            {
                // Each check is isolated in its own try block, so every failing field adds one
                // line to the combined message.
                ValidateId(Id, true, Id);
            }
            catch (TormetoBEException e)
            {
                messageBuilder.AppendLine(e.Message);
            }

            // 主科目ID 検証
            try
            {
                ValidateKmkId(KmkId, true, KmkId);
            }
            catch (TormetoBEException e)
            {
                messageBuilder.AppendLine(e.Message);
            }

            // 補助中小科目ID 検証
            try
            {
                ValidateHojoId(HojoId, true, HojoId);
            }
            catch (TormetoBEException e)
            {
                messageBuilder.AppendLine(e.Message);
            }

            // 集計項目コード 検証
            try
            {
                ValidateItemCode(ItemCode, true, ItemCode);
            }
            catch (TormetoBEException e)
            {
                messageBuilder.AppendLine(e.Message);
            }

            // 主科目ID・補助中小科目ID・集計項目コード 検証
            try
            {
                // The combined check is tagged with the (KmkId, HojoId, ItemCode) triple so that
                // the failing combination can be identified.
                ValidateKmkHojoIdItemCode(KmkId, HojoId, ItemCode, true, PTuple.Create(KmkId, HojoId, ItemCode));
            }
            catch (TormetoBEException e)
            {
                messageBuilder.AppendLine(e.Message);
            }

            // 名称 検証
            try
            {
                // ClassName is always required here. Unlike ValidateName in BEWamBuGroup, this
                // check does not depend on a target flag.
                ValidateClassName(ClassName, true, ClassName);
            }
            catch (TormetoBEException e)
            {
                messageBuilder.AppendLine(e.Message);
            }

            // 検証エラーが有ればエラーを返す
            if(messageBuilder.Length > 0)
            {
                m_InvalidMessage = messageBuilder.ToString();
                return false;
            }
            
            return true;
        }
        #endregion
        #region 検証エラーメッセージ取得
        /// <summary>
		/// 検証エラーメッセージ取得
		/// </summary>
		/// <returns>検証エラーメッセージ（検証済みでない場合は empty）</returns>
		/// <remarks>メソッド Validate を実行後に取得できるメッセージ</remarks>
		public string GetInvalidMessage()
        {
            return m_InvalidMessage;
        }
        #endregion
        #region 複製
        /// <summary>
        /// 複製
        /// </summary>
        /// <param name="obj">複製されたオブジェクト</param>
        /// <remarks>※使用する場合は、【ダウンキャスト】クラスの CopyTo を呼び出さないと様々なデータがコピーされないので注意</remarks>
        public void CopyTo(BEWamKmk obj)
        {
            base.CopyTo(obj);
        }
        /// <summary>
        /// 複製
        /// </summary>
        /// <returns>複製されたオブジェクト</returns>
        public new BEWamKmk Clone()
        {
            return (BEWamKmk)base.Clone();
        }
        #endregion
        #region 表示用エンティティ名取得プロパティ
        /// <summary>
        /// 表示用エンティティ名取得プロパティ
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                // The result is always MasterName alone.
                var displayEntity = new System.Text.StringBuilder();
                displayEntity.Append(BEWamKmk.MasterName);
                return displayEntity.ToString();
            }
        }
        #endregion
        #endregion
    }
	#endregion
}
