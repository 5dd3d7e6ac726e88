/*
 * Holds one entry of an account expansion pattern: the pattern ID, paper type, an aggregate item
 * code, a main account ID, a middle account ID and an expand flag. Static Validate* methods check
 * single values through ValidateItemHelper and EntityValidator, and ValidateItemCodeAndKmkId also
 * enforces that exactly one of item code and main account ID is in use. The instance Validate
 * calls three of these checks with throwOnError set to true and catches each TormetoBEException
 * separately. It returns false when any failed, with one message per line kept for
 * GetInvalidMessage.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using TORMETO.BaseFramework;
    using System;
    using System.Collections.Generic;
    using System.Text;

    /// <summary>
    /// 科目展開パターンの内容の情報を保持するクラスです。
    /// </summary>
    [Serializable]
    public class BEKmkExpandPatternEntry : BusinessEntityBase, ICloneable, IMasterEntity
    {
        /// <summary>物理テーブル名称</summary>
        public const string PhysicalTableName = "KmkExpandPatternEntry";

        /// <summary>マスタ名称</summary>
        public const string MasterName = "科目展開パターン内容";

        /// <summary>科目展開パターンID項目名</summary>
        public const string PatternIdCaption = "科目展開パターンID";
        private int m_PatternId;
        /// <summary>
        ///科目展開パターンIDを取得/設定します。
        /// </summary>
        [ToStringParameter]
        public int PatternId { get => m_PatternId; set => m_PatternId = value; }

        /// <summary>帳票区分項目名</summary>
        public const string PaperTypeCaption = "帳票区分";
        private NpcPaperType m_PaperType;
        /// <summary>
        /// 帳票区分を取得/設定します。
        /// </summary>
        [ToStringParameter]
        public NpcPaperType PaperType { get => m_PaperType; set => m_PaperType = value; }

        /// <summary>集計項目コード項目名</summary>
        public const string ItemCodeCaption = "集計項目コード";
        /// <summary>集計項目コードの桁数</summary>
        public const int ItemCodeLength = 4;
        private string m_ItemCode = string.Empty;
        /// <summary>
        /// 集計項目コードを取得/設定します。
        /// </summary>
        [ToStringParameter]
        public string ItemCode { get => m_ItemCode; set => m_ItemCode = (value ?? string.Empty).TrimEnd(); }

        /// <summary>主科目ID項目名</summary>
        public const string KmkIdCaption = "主科目ID";
        private int m_KmkId;
        /// <summary>
        /// 主科目IDを取得/設定します。
        /// </summary>
        [ToStringParameter]
        public int KmkId { get => m_KmkId; set => m_KmkId = value; }

        /// <summary>中科目ID項目名</summary>
        public const string CyuIdCaption = "中科目ID";
        private int m_CyuId;
        /// <summary>
        /// 中科目IDを取得/設定します。
        /// </summary>
        [ToStringParameter]
        public int CyuId { get => m_CyuId; set => m_CyuId = value; }

        /// <summary>展開するかどうか(パターンに登録された集計項目は既定で展開します)</summary>
        public NpcExpandFlag ExpandFlag { get; set; } = NpcExpandFlag.ON;

        /// <summary>
        /// 「帳票区分」のバリデーションを行います。
        /// </summary>
        /// <param name="paperType">帳票区分</param>
        /// <param name="throwOnError">同時に例外スローを行うか否か。</param>
        /// <param name="tag">入力チェックに引っかかった場合など、エラーが
        /// 一意に特定できるための情報。</param>
        /// <returns>true: エラーなし, false: エラーあり。</returns>
        public static bool ValidatePaperType(NpcPaperType paperType, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                                      () =>
                                      {
                                          EntityValidator.CheckEnum(paperType, typeof(NpcPaperType), PaperTypeCaption, tag);
                                      });
        }

        /// <summary>
        /// 「集計項目コード、主科目ID」のバリデーションを行います。
        /// </summary>
        /// <param name="itemCode">集計項目コード</param>
        /// <param name="kmkId">主科目ID</param>
        /// <param name="throwOnError">同時に例外スローを行うか否か。</param>
        /// <param name="tag">入力チェックに引っかかった場合など、エラーが
        /// 一意に特定できるための情報。</param>
        /// <returns>true: エラーなし, false: エラーあり。</returns>
        public static bool ValidateItemCodeAndKmkId(string itemCode, int kmkId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                                      () =>
                                      {
                                          // These two calls pass true regardless of the caller's
                                          // throwOnError, so any failure throws inside the
                                          // helper's action and is handled there like the
                                          // cross-field checks below.
                                          ValidateItemCode(itemCode, true, tag);
                                          ValidateKmkId(kmkId, true, tag);

                                          // 集計項目コードの値「nullまたは空」のとき以下の条件による入力チェック
                                          // 「集計項目コード = null」 or 「集計項目コード = 空」 かつ 「主科目ID = 0」 → エラー（どちらか一方は入力必須）
                                          if(string.IsNullOrEmpty(itemCode))
                                          {
                                              // With no item code, the main account ID is checked
                                              // against 1 and so must carry a real account.
                                              EntityValidator.CheckGreater(kmkId, 1, BEKmkExpandPatternEntry.KmkIdCaption, tag);
                                          }
                                          else
                                          {
                                              // 「集計項目コード != null」 or 「集計項目コード != 空」 かつ 「主科目ID > 0」→ エラー
                                              if(0 < kmkId)
                                              {
                                                  throw new TormetoBERangeException<int>(BEKmkExpandPatternEntry.KmkIdCaption
                                                                                    , "集計項目コードが設定されている場合、主科目IDを設定することはできません。", tag, 0, 0);
                                              }
                                          }
                                      });
        }

        /// <summary>
        /// 「集計項目コード」のバリデーションを行います。
        /// </summary>
        /// <param name="itemCode">集計項目コード</param>
        /// <param name="throwOnError">同時に例外スローを行うか否か。</param>
        /// <param name="tag">入力チェックに引っかかった場合など、エラーが
        /// 一意に特定できるための情報。</param>
        /// <returns>true: エラーなし, false: エラーあり。</returns>
        public static bool ValidateItemCode(string itemCode, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                                      () =>
                                      {
                                          // Null is checked before length, so a null code reports
                                          // the null error rather than a length error. The
                                          // ItemCode setter never stores null, so null only
                                          // arrives through direct calls.
                                          EntityValidator.CheckNull(itemCode, ItemCodeCaption, tag);
                                          EntityValidator.CheckLength(itemCode, ItemCodeLength, ItemCodeCaption, tag);
                                      });
        }

        /// <summary>
        /// 「主科目ID」のバリデーションを行います。
        /// </summary>
        /// <param name="kmkId">主科目ID</param>
        /// <param name="throwOnError">同時に例外スローを行うか否か。</param>
        /// <param name="tag">入力チェックに引っかかった場合など、エラーが
        /// 一意に特定できるための情報。</param>
        /// <returns>true: エラーなし, false: エラーあり。</returns>
        public static bool ValidateKmkId(int kmkId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                                      () =>
                                      {
                                          EntityValidator.CheckGreater(kmkId, 0, KmkIdCaption, tag);
                                      });
        }

        /// <summary>
        /// 「中科目ID」のバリデーションを行います。
        /// </summary>
        /// <param name="cyuId">中科目ID</param>
        /// <param name="throwOnError">同時に例外スローを行うか否か。</param>
        /// <param name="tag">入力チェックに引っかかった場合など、エラーが
        /// 一意に特定できるための情報。</param>
        /// <returns>true: エラーなし, false: エラーあり。</returns>
        public static bool ValidateCyuId(int cyuId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                                      () =>
                                      {
                                          EntityValidator.CheckGreater(cyuId, 0, CyuIdCaption, tag);
                                      });
        }

        private string m_InvalidMessage = string.Empty;
        public bool Validate()
        {
            // Each check runs in its own try block, so a failure in one does not stop the others,
            // and every failing field adds its own line.
            StringBuilder builder = new StringBuilder();
            
            m_InvalidMessage = string.Empty;

            try
            {
                // Each check receives the value under test as its tag. The combined check receives
                // a PTuple of both values so that its error identifies the pair.
                ValidatePaperType(this.PaperType, true, this.PaperType);
            }
            catch(TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }

            try
            {
                ValidateItemCodeAndKmkId(ItemCode, KmkId, true, PTuple.Create(ItemCode, KmkId));
            }
            catch(TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }

            try
            {
                // CyuId is checked on its own and is not part of the item-code/main-account rule.
                // PatternId and ExpandFlag are not validated here.
                ValidateCyuId(this.CyuId, true, this.CyuId);
            }
            catch(TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }
            
            if(0 < builder.Length)
            {
                m_InvalidMessage = builder.ToString();
                return false;
            }

            return true;
        }

        /// <summary>
        /// エラーメッセージを取得します。
        /// </summary>
        /// <returns></returns>
        public string GetInvalidMessage()
        {
            return m_InvalidMessage;
        }

        /// <summary>
        /// クラスの複製を行います。
        /// </summary>
        /// <param name="obj" >複製先のクラス</param>
        public void CopyTo(BEKmkExpandPatternEntry obj)
        {
            // All copying is done by BusinessEntityBase; this overload only narrows the target
            // type.
            base.CopyTo(obj);
        }

        /// <summary>
        /// クラスの複製を行います。
        /// </summary>
        public new BEKmkExpandPatternEntry Clone()
        {
            return (BEKmkExpandPatternEntry)base.Clone();
        }

        public string DisplayEntity
        {
            get
            {
                // Produces only the master name, with no entry-specific values.
                StringBuilder builder = new StringBuilder();

                builder.Append(MasterName);

                return builder.ToString();
            }
        }
    }
}
