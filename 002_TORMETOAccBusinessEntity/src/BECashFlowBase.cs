/*
 * Holds one line of a cash flow layout: the layout key and output order, enum-coded kinds for
 * attribute, paper, grouping, debit/credit, display item and account data type, an item name, an
 * indent, account IDs and optional references to account entities. Each field has a public static
 * validator that can check a single value before it is assigned. The instance Validate runs all of
 * those validators, collects every failure message, then applies four cross-field rules keyed on
 * the display item type and the account data type. The collected text stays in m_InvalidMessage
 * for GetInvalidMessage until the next Validate call. Copying and cloning are left to
 * BusinessEntityBase.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
	/// キャッシュ・フロー集計軸 (CashFlowレイアウト)
	/// </summary>
    /// <remarks>
    /// キャッシュ・フローレイアウトいろいろ印刷 で使われる
    /// </remarks>
    /// <printremarks>
    /// なし
    /// </printremarks>
    [Serializable]
    public class BECashFlowBase : BusinessEntityBase, IMasterEntity
    {
        #region 一般

        #region キャッシュ・フロー集計軸エンティティの名称
        /// <summary>
        /// キャッシュ・フロー集計軸エンティティの名称
        /// </summary>
        public const string MasterName = "キャッシュ・フロー集計軸";
        #endregion
        #region キャッシュ・フローレイアウトIDの物理名
        /// <summary>
        /// キャッシュ・フローレイアウトIDの物理名
        /// </summary>
        public const string LayoutIdCaption = "キャッシュ・フローレイアウトID";
        #endregion
        #region キャッシュ・フローレイアウトIDのプロパティ
        /// <summary>
        /// キャッシュ・フローレイアウトIDのプロパティ
        /// </summary>
        [ToStringParameter]
        public int LayoutId
        {
            get
            {
                return m_LayoutId;
            }
            set
            {
                m_LayoutId = value;
            }
        }

        /// <summary>
         /// キャッシュ・フローレイアウトIDのvalidateメソッド
        /// </summary>
        public static bool ValidateLayoutId(int layoutId, bool throwOnError, object tag)
        {
            // 他テーブル(キャッシュ・フローレイアウトデータ)からの参照
            return BECashFlowLayout.ValidateId(layoutId, throwOnError, tag);
        }

        /// <summary>
        /// キャッシュ・フローレイアウトIDの内部値
        /// </summary>
        private int m_LayoutId = 0;

        #endregion
        #region 出力順位の物理名
        /// <summary>
        /// 出力順位の物理名
        /// </summary>
        public const string OrderNumberCaption = "出力順位";
        #endregion
        #region 出力順位のプロパティ
        /// <summary>
        /// 出力順位のプロパティ
        /// </summary>
        [ToStringParameter]
        public int OrderNumber
        {
            get
            {
                return m_OrderNumber;
            }
            set
            {
                m_OrderNumber = value;
            }
        }

        /// <summary>
        /// 出力順位のvalidateメソッド
        /// </summary>
        public static bool ValidateOrderNumber(int orderNumber, bool throwOnError, object tag)
        {
            // The checks are wrapped in an anonymous delegate and passed, together with
            // throwOnError, to ValidateItemHelper, whose result is returned unchanged. Every field
            // validator in this class follows this pattern except ValidateLayoutId.
            return ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(orderNumber, OrderNumberCaption, tag);
                // The bound passed here is 1, while KmkId, HojoId and GroupType pass 0. The
                // field's initializer gives a new instance an order number of 1.
                EntityValidator.CheckGreater(orderNumber, 1, OrderNumberCaption, tag);     // 1以上
            });
        }

        /// <summary>
        /// 出力順位の内部値
        /// </summary>
        private int m_OrderNumber = 1;

        #endregion
        #region 属性区分の物理名
        /// <summary>
        /// 属性区分の物理名
        /// </summary>
        public const string AttributeTypeCaption = "属性区分";
        #endregion
        #region 属性区分のプロパティ
        /// <summary>
        /// 属性区分のプロパティ
        /// </summary>
        [ToStringParameter]
        public CfAttributeType AttributeType
        {
            get
            {
                return m_AttributeType;
            }
            set
            {
                m_AttributeType = value;
            }
        }

        /// <summary>
        /// 属性区分のvalidateメソッド
        /// </summary>
        public static bool ValidateAttributeType(CfAttributeType attributeType, bool throwOnError, object tag)
        {
            // m_AttributeType has no initializer, so a new instance holds the value 0 of
            // CfAttributeType. Validate checks that value against the enum until something else is
            // assigned.
            return ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(attributeType, AttributeTypeCaption, tag);
                EntityValidator.CheckEnum(attributeType, typeof(CfAttributeType), AttributeTypeCaption, tag);
            });
        }

        /// <summary>
        /// 属性区分の内部値
        /// </summary>
        private CfAttributeType m_AttributeType;

        #endregion
        #region 帳票区分の物理名
        /// <summary>
        /// 帳票区分の物理名
        /// </summary>
        public const string PaperTypeCaption = "帳票区分";
        #endregion
        #region 帳票区分のプロパティ
        /// <summary>
        /// 帳票区分のプロパティ
        /// </summary>
        public CfPaperType PaperType
        {
            get
            {
                return m_PaperType;
            }
            set
            {
                m_PaperType = value;
            }
        }

        /// <summary>
        /// 帳票区分のvalidateメソッド
        /// </summary>
        public static bool ValidatePaperType(CfPaperType paperType, bool throwOnError, object tag)
        {
            // m_PaperType starts at CfPaperType.Direct, so an untouched instance is validated with
            // that member.
            return ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(paperType, PaperTypeCaption, tag);
                EntityValidator.CheckEnum(paperType, typeof(CfPaperType), PaperTypeCaption, tag);
            });
        }

        /// <summary>
        /// 帳票区分の内部値
        /// </summary>
        private CfPaperType m_PaperType = CfPaperType.Direct;

        #endregion
        #region 集計グループの種類の物理名
        /// <summary>
        /// 集計グループの種類の物理名
        /// </summary>
        public const string GroupCategoryCaption = "集計グループの種類";
        #endregion
        #region 集計グループの種類のプロパティ
        /// <summary>
        /// 集計グループの種類のプロパティ
        /// </summary>
        public GroupCategory GroupCategory
        {
            get
            {
                return m_GroupCategory;
            }
            set
            {
                m_GroupCategory = value;
            }
        }

        /// <summary>
        /// 集計グループの種類のvalidateメソッド
        /// </summary>
        public static bool ValidateGroupCategory(GroupCategory groupCategory, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(groupCategory, GroupCategoryCaption, tag);
                EntityValidator.CheckEnum(groupCategory, typeof(GroupCategory), GroupCategoryCaption, tag);

                // Beyond the enum check, only GroupCategory.GroupType is allowed through. Any
                // other member is rejected here with a dedicated message, even if CheckEnum
                // accepts it.
                if (groupCategory != GroupCategory.GroupType)
                {
                    throw new TormetoBEException("予期しない集計グループの種類が指定されました。");
                }
            });
        }

        /// <summary>
        /// 集計グループの種類の内部値
        /// </summary>
        private GroupCategory m_GroupCategory;

        #endregion
        #region 集計グループの物理名
        /// <summary>
        /// 集計グループの物理名
        /// </summary>
        public const string GroupTypeCaption = "集計グループ";
        #endregion
        #region 集計グループのプロパティ
        /// <summary>
        /// 集計グループのプロパティ
        /// </summary>
        public long GroupType
        {
            get
            {
                return m_GroupType;
            }
            set
            {
                m_GroupType = value;
            }
        }

        /// <summary>
        /// 集計グループのvalidateメソッド
        /// </summary>
        public static bool ValidateGroupType(long groupType, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(groupType, GroupTypeCaption, tag);
                // GroupType is a long, so the bound is written as 0L to match the parameter type.
                // m_GroupType starts at 0.
                EntityValidator.CheckGreater(groupType, 0L, GroupTypeCaption, tag);     // 0より大きく
            });
        }

        /// <summary>
        /// 集計グループの内部値
        /// </summary>
        private long m_GroupType = 0;

        #endregion
        #region 集計項目貸借区分の物理名
        /// <summary>
        /// 集計項目貸借区分の物理名
        /// </summary>
        public const string DrCrModeCaption = "集計項目貸借区分";
        #endregion
        #region 集計項目貸借区分のプロパティ
        /// <summary>
        /// 集計項目貸借区分のプロパティ
        /// </summary>
        public DrCrMode DrCrMode
        {
            get
            {
                return m_DrCrMode;
            }
            set
            {
                m_DrCrMode = value;
            }
        }

        /// <summary>
        /// 集計項目貸借区分のvalidateメソッド
        /// </summary>
        public static bool ValidateDrCrMode(DrCrMode drCrMode, bool throwOnError, object tag)
        {
            // m_DrCrMode has no initializer, so a fresh instance is checked with the value 0 of
            // DrCrMode.
            return ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(drCrMode, DrCrModeCaption, tag);
                EntityValidator.CheckEnum(drCrMode, typeof(DrCrMode), DrCrModeCaption, tag);
            });
        }

        /// <summary>
        /// 集計項目貸借区分の内部値
        /// </summary>
        private DrCrMode m_DrCrMode;

        #endregion
        #region 出力区分の物理名
        /// <summary>
        /// 出力区分の物理名
        /// </summary>
        public const string DisplayItemTypeCaption = "出力区分";
        #endregion
        #region 出力区分のプロパティ
        /// <summary>
        /// 出力区分のプロパティ
        /// </summary>
        [ToStringParameter]
        public FundsDisplayItemType DisplayItemType
        {
            get
            {
                return m_DisplayItemType;
            }
            set
            {
                m_DisplayItemType = value;
            }
        }

        /// <summary>
        /// 出力区分のvalidateメソッド
        /// </summary>
        public static bool ValidateDisplayItemType(FundsDisplayItemType displayItemType, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                // This value drives three of the four relationship rules in Validate. Rules 1 and
                // 3 apply whenever it is not Kmk, and rule 2 applies whenever it is not Text,
                // Caption or Total.
                EntityValidator.CheckNull(displayItemType, DisplayItemTypeCaption, tag);
                EntityValidator.CheckEnum(displayItemType, typeof(FundsDisplayItemType), DisplayItemTypeCaption, tag);
            });
        }

        /// <summary>
        /// 出力区分の内部値
        /// </summary>
        private FundsDisplayItemType m_DisplayItemType;

        #endregion
        #region 科目データタイプの物理名
        /// <summary>
        /// 科目データタイプの物理名
        /// </summary>
        public const string KKmkDataTypeCaption = "科目データタイプ";
        #endregion
        #region 科目データタイプのプロパティ
        /// <summary>
        /// 科目データタイプのプロパティ
        /// </summary>
        public DataType KmkDataType
        {
            get
            {
                return m_KmkDataType;
            }
            set
            {
                m_KmkDataType = value;
            }
        }

        /// <summary>
        /// 科目データタイプのvalidateメソッド
        /// </summary>
        public static bool ValidateKmkDataType(DataType dataType, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(dataType, KKmkDataTypeCaption, tag);
                // A value that passes CheckEnum must still be one of the five members tested
                // below, or the throw is reached. Because the list is spelled out, a member added
                // to DataType later would also be rejected. Validate further forces Normal unless
                // DisplayItemType is Kmk, and only CyuLine and ShoLine allow a nonzero HojoId.
                EntityValidator.CheckEnum(dataType, typeof(DataType), KKmkDataTypeCaption, tag);
                //'許容できるのは「01:通常行」「02:科目グループ行」「03:科目行」「04:中科目行」「05:小科目行」しかない。
                if ((dataType != DataType.Normal) &&
                    (dataType != DataType.KmkGroupLine) &&
                    (dataType != DataType.KmkLine) &&
                    (dataType != DataType.CyuLine) &&
                    (dataType != DataType.ShoLine)
                    )
                {
                    throw new TormetoBEException("予期しない科目データタイプが指定されました。");
                }
            });
        }

        /// <summary>
        /// 科目データタイプの内部値
        /// </summary>
        private DataType m_KmkDataType = DataType.Normal;

        #endregion
        #region 項目名の物理名
        /// <summary>
        /// 項目名の物理名
        /// </summary>
        public const string ItemNameCaption = "項目名";
        public const int ItemNameLength = 80;
        #endregion
        #region 項目名のプロパティ
        /// <summary>
        /// 項目名のプロパティ
        /// </summary>
        [ToStringParameter]
        public string ItemName
        {
            get
            {
                return m_ItemName;
            }
            set
            {
                // A null assignment is stored as an empty string, so the property never returns
                // null. TrimEnd with an empty char array removes trailing white space, the same as
                // TrimEnd(). For example, "営業活動 " is stored as "営業活動".
                m_ItemName = (value ?? string.Empty).TrimEnd(new char[]{});
            }
        }

        /// <summary>
        /// 項目名のvalidateメソッド
        /// </summary>
        public static bool ValidateItemName(string itemName, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(itemName, ItemNameCaption, tag);
                // The limit passed to CheckLength is ItemNameLength, 80. This validator receives
                // the raw argument: a caller checking a value before assignment tests untrimmed
                // text, and a null argument reaches CheckNull even though the property itself can
                // never hold null.
                EntityValidator.CheckLength(itemName, ItemNameLength, ItemNameCaption, tag);
            });
        }

        /// <summary>
        /// 項目名の内部値
        /// </summary>
        private string m_ItemName = string.Empty;

        #endregion
        #region 出力開始位置の物理名
        /// <summary>
        /// 出力開始位置の物理名
        /// </summary>
        public const string IndentCaption = "出力開始位置";
        #endregion
        #region 出力開始位置のプロパティ
        /// <summary>
        /// 出力開始位置のプロパティ
        /// </summary>
        [ToStringParameter]
        public IndentCount Indent
        {
            get
            {
                return m_Indent;
            }
            set
            {
                m_Indent = value;
            }
        }

        /// <summary>
        /// 出力開始位置のvalidateメソッド
        /// </summary>
        public static bool ValidateIndent(IndentCount indent, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(indent, IndentCaption, tag);
                EntityValidator.CheckEnum(indent, typeof(IndentCount), IndentCaption, tag);
                // The nine members None through Indent8 are listed one by one rather than as a
                // range. Any value outside that list is rejected, including a member added to
                // IndentCount later.
                if ((indent != IndentCount.None) &&
                    (indent != IndentCount.Indent1) &&
                    (indent != IndentCount.Indent2) &&
                    (indent != IndentCount.Indent3) &&
                    (indent != IndentCount.Indent4) &&
                    (indent != IndentCount.Indent5) &&
                    (indent != IndentCount.Indent6) &&
                    (indent != IndentCount.Indent7) &&
                    (indent != IndentCount.Indent8)
                    )
                {
                    throw new TormetoBEException("予期しない出力開始位置が指定されました。");
                }
            });
        }

        /// <summary>
        /// 出力開始位置の内部値
        /// テーブル上「00」はスペース0
        /// </summary>
        private IndentCount m_Indent = IndentCount.None;

        #endregion
        #region 科目の貸借区分に従うの物理名
        /// <summary>
        /// 科目の貸借区分に従うの物理名
        /// </summary>
        public const string FollowKmkDrCrModeCaption = "科目の貸借区分に従う";
        #endregion
        #region 科目の貸借区分に従うのプロパティ
        /// <summary>
        /// 科目の貸借区分に従うのプロパティ
        /// </summary>
        public CfCalcDrCrMode FollowKmkDrCrMode
        {
            get
            {
                return m_FollowKmkDrCrMode;
            }
            set
            {
                m_FollowKmkDrCrMode = value;
            }
        }

        /// <summary>
        /// 科目の貸借区分に従うのvalidateメソッド
        /// </summary>
        public static bool ValidateFollowKmkDrCrMode(CfCalcDrCrMode followKmkDrCrMode, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                // m_FollowKmkDrCrMode starts at the value 0 of CfCalcDrCrMode. None of the
                // relationship rules in Validate read this field.
                EntityValidator.CheckNull(followKmkDrCrMode, FollowKmkDrCrModeCaption, tag);
                EntityValidator.CheckEnum(followKmkDrCrMode, typeof(CfCalcDrCrMode), FollowKmkDrCrModeCaption, tag);
            });
        }

        /// <summary>
        /// 科目の貸借区分に従うの内部値
        /// </summary>
        private CfCalcDrCrMode m_FollowKmkDrCrMode;

        #endregion
        #region 主科目IDの物理名
        /// <summary>
        /// 主科目IDの物理名
        /// </summary>
        public const string KmkIdCaption = "主科目ID";
        #endregion
        #region 主科目IDのプロパティ
        /// <summary>
        /// 主科目IDのプロパティ
        /// </summary>
        public int KmkId
        {
            get
            {
                return m_KmkId;
            }
            set
            {
                m_KmkId = value;
            }
        }

        /// <summary>
        /// 主科目IDのvalidateメソッド
        /// </summary>
        public static bool ValidateKmkId(int kmkId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(kmkId, KmkIdCaption, tag);
                // Validate also compares KmkId with 0 in its third relationship rule, which
                // depends on DisplayItemType.
                EntityValidator.CheckGreater(kmkId, 0, KmkIdCaption, tag);     // 0より大きく
            });
        }

        /// <summary>
        /// 主科目IDの内部値
        /// </summary>
        private int m_KmkId = 0;

        #endregion
        #region 中小科目IDの物理名
        /// <summary>
        /// 中小科目IDの物理名
        /// </summary>
        public const string HojoIdCaption = "中小科目ID";
        #endregion
        #region 中小科目IDのプロパティ
        /// <summary>
        /// 中小科目IDのプロパティ
        /// </summary>
        public int HojoId
        {
            get
            {
                return m_HojoId;
            }
            set
            {
                m_HojoId = value;
            }
        }

        /// <summary>
        /// 中小科目IDのvalidateメソッド
        /// </summary>
        public static bool ValidateHojoId(int hojoId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(hojoId, HojoIdCaption, tag);
                // HojoId uses the same bound of 0 as KmkId. Validate's fourth relationship rule
                // also reads it, depending on KmkDataType.
                EntityValidator.CheckGreater(hojoId, 0, HojoIdCaption, tag);     // 0より大きく
            });
        }

        /// <summary>
        /// 中小科目IDの内部値
        /// </summary>
        private int m_HojoId = 0;

        #endregion
        #region 金額欄括弧の物理名
        /// <summary>
        /// 金額欄括弧の物理名
        /// </summary>
        public const string MoneyColumnBracketCaption = "金額欄括弧";
        #endregion
        #region 金額欄括弧のプロパティ
        /// <summary>
        /// 金額欄括弧のプロパティ
        /// </summary>
        public MoneyColumnBracket MoneyColumnBracket
        {
            get
            {
                return m_MoneyColumnBracket;
            }
            set
            {
                m_MoneyColumnBracket = value;
            }
        }

        /// <summary>
        /// 金額欄括弧のvalidateメソッド
        /// </summary>
        public static bool ValidateMoneyColumnBracket(MoneyColumnBracket moneyColumnBracket, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                // m_MoneyColumnBracket has no initializer, so an untouched instance is checked
                // with the value 0 of MoneyColumnBracket.
                EntityValidator.CheckNull(moneyColumnBracket, MoneyColumnBracketCaption, tag);
                EntityValidator.CheckEnum(moneyColumnBracket, typeof(MoneyColumnBracket), MoneyColumnBracketCaption, tag);
            });
        }

        /// <summary>
        /// 金額欄括弧の内部値
        /// </summary>
        private MoneyColumnBracket m_MoneyColumnBracket;

        #endregion
        #region 参照ロックの物理名
        /// <summary>
        /// 参照ロックの物理名
        /// </summary>
        public const string LockCaption = "参照ロック";
        #endregion
        #region 参照ロックのプロパティ
        /// <summary>
        /// 参照ロックのプロパティ
        /// </summary>
        public bool Lock
        {
            // Lock has no static validator, and Validate does not check it.
            get
            {
                return m_Lock;
            }
            set
            {
                m_Lock = value;
            }
        }

        /// <summary>
        /// 参照ロックの内部値
        /// </summary>
        private bool m_Lock = false;
        #endregion
        #region 主科目の参照
        /// <summary>
        /// 主科目の参照
        /// </summary>
        public const string KmkCaption = "主科目の参照";
        #endregion
        #region 主科目の参照のプロパティ
        /// <summary>
        /// 主科目の参照のプロパティ
        /// </summary>
        public BEKmk Kmk
        {
            get
            {
                return m_Kmk;
            }
            set
            {
                m_Kmk = value;
            }
        }

        /// <summary>
        /// 主科目の参照のvalidateメソッド
        /// </summary>
        public static bool ValidateKmk(BEKmk kmk, bool throwOnError)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                // A null reference counts as valid: the delegate returns before any check, so an
                // entity whose Kmk was never loaded passes this step.
                if (object.ReferenceEquals(kmk, null))
                {
                    return;
                }
                // This runs the referenced BEKmk's own Validate. On failure, the message starts
                // with a sentence naming KmkCaption and is followed, after a line break, by that
                // entity's GetInvalidMessage text, so its errors appear nested inside this
                // entity's message.
                if (!kmk.Validate())
                {
                    throw new TormetoBEException(string.Format("指定した{0}の内容に誤りがあります。", KmkCaption) +
                                            Environment.NewLine + kmk.GetInvalidMessage());
                }
            });
        }

        /// <summary>
        /// 主科目の参照の内部値
        /// </summary>
        private BEKmk m_Kmk = null;

        #endregion
        #region 中小科目の参照
        /// <summary>
        /// 中小科目の参照
        /// </summary>
        public const string HojoCaption = "中小科目の参照";
        #endregion
        #region 中小科目の参照のプロパティ
        /// <summary>
        /// 中小科目の参照のプロパティ
        /// </summary>
        public BEHojoSimple Hojo
        {
            get
            {
                return m_Hojo;
            }
            set
            {
                m_Hojo = value;
            }
        }

        /// <summary>
        /// 中小科目の参照のvalidateメソッド
        /// </summary>
        public static bool ValidateHojo(BEHojoSimple hojo, bool throwOnError)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                // Uses the same null-skip and nested-message handling as ValidateKmk, applied to
                // the BEHojoSimple reference and labelled with HojoCaption.
                if (object.ReferenceEquals(hojo, null))
                {
                    return;
                }
                if (!hojo.Validate())
                {
                    throw new TormetoBEException(string.Format("指定した{0}の内容に誤りがあります。", HojoCaption) +
                                            Environment.NewLine + hojo.GetInvalidMessage());
                }
            });
        }

        /// <summary>
        /// 中小科目の参照の内部値
        /// </summary>
        private BEHojoSimple m_Hojo = null;

        #endregion

        #endregion
        #region バリデート用メッセージの取得
        /// <summary>
        /// バリデート用メッセージの取得
        /// </summary>
        public string GetInvalidMessage()
        {
            // Returns the text gathered by the most recent Validate call. It is empty before any
            // call and after a call that returned true.
            return m_InvalidMessage;
        }
        #endregion
        #region バリデート用メッセージ格納メンバ
        private string m_InvalidMessage = string.Empty;
        #endregion
        #region バリデートメソッド
        /// <summary>
        /// すべてのプロパティの値をチェックするvalidateメソッド
        /// </summary>
        public bool Validate()
        {
            // The message is cleared before any check so that text from an earlier failed run
            // cannot survive a later successful one. Messages are appended in the order of the
            // checks below, with field checks first and relationship rules last.
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            m_InvalidMessage = string.Empty;

            #region キャッシュ・フローレイアウトIDのバリデート
            try
            {
                // Each call passes throwOnError as true and catches only TormetoBEException, so
                // failures are collected line by line. Any other exception type escapes Validate.
                ValidateLayoutId(this.LayoutId, true, this.LayoutId);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }
            #endregion
            #region 出力順位のバリデート
            try
            {
                // Each field validator receives the property value twice: once as the value to
                // check and once, boxed, as the tag argument passed on to EntityValidator.
                ValidateOrderNumber(this.OrderNumber, true, this.OrderNumber);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }
            #endregion
            #region 属性区分のバリデート
            try
            {
                ValidateAttributeType(this.AttributeType, true, this.AttributeType);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }
            #endregion
            #region 帳票区分のバリデート
            try
            {
                ValidatePaperType(this.PaperType, true, this.PaperType);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }
            #endregion
            #region 集計グループの種類のバリデート
            try
            {
                ValidateGroupCategory(this.GroupCategory, true, this.GroupCategory);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }
            #endregion
            #region 集計グループのバリデート
            try
            {
                ValidateGroupType(this.GroupType, true, this.GroupType);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }
            #endregion
            #region 集計項目貸借区分のバリデート
            try
            {
                ValidateDrCrMode(this.DrCrMode, true, this.DrCrMode);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }
            #endregion
            #region 出力区分のバリデート
            try
            {
                ValidateDisplayItemType(this.DisplayItemType, true, this.DisplayItemType);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }
            #endregion
            #region 科目データタイプのバリデート
            try
            {
                ValidateKmkDataType(this.KmkDataType, true, this.KmkDataType);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }
            #endregion
            #region 項目名のバリデート
            try
            {
                ValidateItemName(this.ItemName, true, this.ItemName);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }
            #endregion
            #region 出力開始位置のバリデート
            try
            {
                ValidateIndent(this.Indent, true, this.Indent);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }
            #endregion
            #region 科目の貸借区分に従うのバリデート
            try
            {
                ValidateFollowKmkDrCrMode(this.FollowKmkDrCrMode, true, this.FollowKmkDrCrMode);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }
            #endregion
            #region 主科目IDのバリデート
            try
            {
                ValidateKmkId(this.KmkId, true, this.KmkId);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }
            #endregion
            #region 中小科目IDのバリデート
            try
            {
                ValidateHojoId(this.HojoId, true, this.HojoId);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }
            #endregion
            #region 金額欄括弧のバリデート
            try
            {
                ValidateMoneyColumnBracket(this.MoneyColumnBracket, true, this.MoneyColumnBracket);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }
            #endregion
            #region 主科目の参照のバリデート
            try
            {
                // ValidateKmk and ValidateHojo take no tag. A failure in the referenced entity
                // adds one multi-line message to the builder rather than one line per error.
                ValidateKmk(this.Kmk, true);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }
            #endregion
            #region 中小科目の参照のバリデート
            try
            {
                ValidateHojo(this.Hojo, true);
            }
            catch (TormetoBEException ex)
            {
                sb.AppendLine(ex.Message);
            }
            #endregion

            // お互いの関係をチェック
            // 1:出力区分が「科目」以外の場合、科目データタイプは「通常行」しか設定できません
            if (this.DisplayItemType != FundsDisplayItemType.Kmk)
            {
                // Rule 1. Example: DisplayItemType Text with KmkDataType KmkLine adds this
                // message, while DisplayItemType Kmk with the same data type adds nothing.
                if (this.KmkDataType != DataType.Normal)
                {
                    sb.AppendLine("出力区分が「科目」以外の場合、科目データタイプは「通常行」しか設定できません。");
                }
            }

            // 2:出力区分が「文字列」「見出し」「合計項目」以外の場合、項目名は空欄以外設定できません。 
            if (this.DisplayItemType != FundsDisplayItemType.Text)
            {
                if (this.DisplayItemType != FundsDisplayItemType.Caption)
                {
                    if (this.DisplayItemType != FundsDisplayItemType.Total)
                    {
                        // Rule 2 applies only when DisplayItemType is none of Text, Caption and
                        // Total. The ItemName setter already turns null into an empty string, so
                        // in practice this tests for a non-empty, right-trimmed name. For example,
                        // Kmk with ItemName "現金" adds this message.
                        if (!string.IsNullOrEmpty(this.ItemName))
                        {
                            sb.AppendLine("出力区分が「文字列」「見出し」「合計項目」以外の場合、項目名は空欄以外設定できません。");
                        }
                    }
                }
            }

            // 3:出力区分が「科目」以外の場合、主科目IDには0以外設定できません、 
            if (this.DisplayItemType != FundsDisplayItemType.Kmk)
            {
                // Rule 3 reads the raw KmkId and does not look at the Kmk reference. For example,
                // Total with KmkId 5 adds this message.
                if (this.KmkId != 0)
                {
                    sb.AppendLine("出力区分が「科目」以外の場合、主科目IDには0以外設定できません、");
                }
            }

            // 4:科目データタイプが「中科目行」「小科目行」以外の場合、中小科目IDには0以外設定できません。 
            if (this.KmkDataType != DataType.CyuLine)
            {
                if (this.KmkDataType != DataType.ShoLine)
                {
                    // Rule 4 applies when KmkDataType is neither CyuLine nor ShoLine. For example,
                    // KmkLine with HojoId 3 adds this message, while ShoLine with HojoId 3 does
                    // not.
                    if (this.HojoId != 0)
                    {
                        sb.AppendLine("科目データタイプが「中科目行」「小科目行」以外の場合、中小科目IDには0以外設定できません。");
                    }
                }
            }

            // 成形して終了
            if (0 < sb.Length)
            {
                // AppendLine ends every message with a newline. Two failures therefore yield two
                // lines, each ending in a newline, and any single failure makes the result false.
                m_InvalidMessage = sb.ToString();
                return false;
            }
            return true;
        }
        #endregion
        #region 文字列化用メソッド
        /// <summary>
        /// このインスタンスを文字列化
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                // Returns only the constant MasterName. No field value of the instance appears in
                // the result.
                sb.Append(MasterName);
                return sb.ToString();
            }
        }

        #endregion
        #region ディープコピーメソッド
        /// <summary>
        /// オブジェクトのディープコピーを作成して返す
        /// </summary>
        /// <param name="obj">コピー先のキャッシュ・フロー集計軸エンティティクラスのオブジェクト</param>
        public void CopyTo(BECashFlowBase obj)
        {
            // All copying is done by BusinessEntityBase.CopyTo. This overload only narrows the
            // parameter to BECashFlowBase.
            base.CopyTo(obj);
        }

        /// <summary>
        /// オブジェクトのディープコピーを作成して返す
        /// </summary>
        public BECashFlowBase Clone()
        {
            // The base Clone result is cast back to this type. The cast succeeds only if the base
            // returns an instance of the runtime type of this object.
            return (BECashFlowBase)base.Clone();
        }
        #endregion
    }
}
