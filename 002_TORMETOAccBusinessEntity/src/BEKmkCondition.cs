/*
 * Holds the search conditions for 科目 lookups. Most columns have a scalar value, a list for
 * multi-value matching and a WhereQueryOperator, and the value setters choose the operator
 * themselves: a scalar setter picks Equal and a list setter picks In, but only while that operator
 * is still None. Validate runs a fixed sequence of per-field checks, mostly through BEKmk's static
 * validators or EntityValidator, and joins whatever messages they return. It keeps the joined text
 * for GetInvalidMessage. Create, Clone and CopyTo build or duplicate conditions; the three Require
 * flags default to true through the parameterless constructor.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.Acc.BusinessEntity.Interfaces;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 科目の検索条件エンティティ
    /// </summary>
    [Serializable]
    public class BEKmkCondition : BusinessEntityBase, IConditionaDataArea
    {
        /// <summary>
        /// None of the operator fields is initialized, so each starts at WhereQueryOperator's zero
        /// value; the setters below test it against None before choosing a default.
        /// </summary>
        private KmkSpecialMode m_SpecialMode; //科目特別区分
        private WhereQueryOperator m_SpecialModeOperator; //科目特別区分の演算子
        /// <summary>
        /// Starts as an empty list rather than null, so the null checks in the validators only
        /// matter after a caller assigns null through the collection setter.
        /// </summary>
        private List<KmkSpecialMode> m_SpecialModeCollection = new List<KmkSpecialMode>(); //科目特別区分Collection
        /// <summary>
        /// Its operator is the auto-property CombineTypeOperator, not a field here; ExistHojo,
        /// ExistCyu, ExistSho and MgrId follow the same pattern.
        /// </summary>
        private KmkCombineMode m_CombineType; //合算種別
        private bool m_ExistHojo; //補助科目存在フラグ
        private bool m_ExistCyu; //中科目存在フラグ
        private bool m_ExistSho; //小科目存在フラグ
        private int m_MgrId;   //会計区分ID
        private List<int> m_MgrIdCollection = new List<int>();   //会計区分IDコレクション
        /// <summary>
        /// ValidateId treats a value of 0 as "no scalar condition" and skips it.
        /// </summary>
        private int m_Id;							//科目ID
        private WhereQueryOperator m_IdOperator;	//科目IDの演算子
        private List<int> m_IdCollection = new List<int>();	//科目IDのコレクション
        /// <summary>
        /// Like m_Id, a value of 0 makes ValidateKmkAttributeLinkNumber skip the scalar check.
        /// </summary>
        private int m_KmkAttributeLinkNumber; //科目属性連番
        private WhereQueryOperator m_KmkAttributeLinkNumberOperator; //科目属性連番の演算子
        private List<int> m_KmkAttributeLinkNumberCollection = new List<int>(); //科目属性連番のコレクション
        /// <summary>
        /// May hold null; the Code getter turns null into string.Empty, so readers never see null.
        /// </summary>
        private string m_Code;							//科目コード
        private WhereQueryOperator m_CodeOperator;		//科目コードの演算子
        private List<string> m_CodeCollection = new List<string>();	//科目コードのコレクション
        private string m_ExtendedCode;							 //科目拡張コード
        private WhereQueryOperator m_ExtendedCodeOperator;		 //科目拡張コードの演算子
        private List<string> m_ExtendedCodeCollection = new List<string>();	//科目拡張コードのコレクション
        private string m_Name;							//科目名称
        private WhereQueryOperator m_NameOperator;		//科目名称の演算子
        private List<string> m_NameCollection = new List<string>();	//科目名称のコレクション
        private string m_FormalName;							//科目正式名称
        private WhereQueryOperator m_FormalNameOperator;		//科目正式名称の演算子
        private List<string> m_FormalNameCollection = new List<string>();	//科目正式名称のコレクション
        private string m_Kana;							    //科目カナ
        private WhereQueryOperator m_KanaOperator;		    //科目カナの演算子
        private List<string> m_KanaCollection = new List<string>();	//科目カナのコレクション
        /// <summary>
        /// Has an operator but no collection, so 使用区分 can only be matched against a single value.
        /// </summary>
        private bool m_UseMode;								//使用区分
        private WhereQueryOperator m_UseModeOperator;		//使用区分の演算子
        private KmkGroupLevel m_KmkGroupLevel;         //グループ科目等級
        private WhereQueryOperator m_KmkGroupLevelOperator;		//グループ科目等級の演算子
        private int m_KmkGroupId;				//グループ科目科目ID
        private WhereQueryOperator m_KmkGroupIdOperator;		//グループ科目科目IDの演算子
        /// <summary>
        /// Not covered by Validate; any DateTime is accepted.
        /// </summary>
        private DateTime m_UpdateTime;						//更新日時
        private WhereQueryOperator m_UpdateTimeOperator;	//更新日時の演算子
        private bool m_ByCache;                     //キャッシュから取得するかどうか : テスト用なので注意（シングルトンの生成順で動きが変わる）。
        /// <summary>
        /// Defaults to code order; ValidateOrderByType checks this value against the OrderByType
        /// enum.
        /// </summary>
        private OrderByType m_OrderBy = OrderByType.Code;  //並び替え順
        /// <summary>
        /// Starts as true; nothing in this class reads it, so its meaning depends on the code that
        /// builds the query.
        /// </summary>
        private bool m_OrderByDirection = true;  //並び替えの向き
        /// <summary>
        /// Reset at the start of every Validate call and filled only when at least one check fails.
        /// </summary>
        private string m_InvalidMessage = string.Empty; //チェックのエラー処理

        /// <summary>
        /// 科目特別区分
        /// </summary>
        public KmkSpecialMode SpecialMode
        {
            get { return m_SpecialMode; }
            set
            {
                m_SpecialMode = value;
                // Because the operator is only filled when it is None, the first value setter
                // called decides it. Setting SpecialModeCollection and then SpecialMode leaves the
                // operator at In, and an operator assigned explicitly beforehand is never
                // overwritten.
                if (this.m_SpecialModeOperator == WhereQueryOperator.None)
                {
                    this.m_SpecialModeOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 科目特別区分Collection
        /// </summary>
        public List<KmkSpecialMode> SpecialModeCollection
        {
            get { return m_SpecialModeCollection; }
            set
            {
                // The list is stored as given, not copied, so later changes the caller makes to it
                // show up in this condition.
                m_SpecialModeCollection = value;
                if (this.m_SpecialModeOperator == WhereQueryOperator.None)
                {
                    // In is chosen only while the operator is None; after SpecialMode has set
                    // Equal, assigning a list keeps Equal unless SpecialModeOperator is changed by
                    // hand.
                    this.m_SpecialModeOperator = WhereQueryOperator.In;
                }
            }
        }

        /// <summary>
        /// 科目特別区分の演算子
        /// </summary>
        public WhereQueryOperator SpecialModeOperator
        {
            get { return m_SpecialModeOperator; }
            set { m_SpecialModeOperator = value; }
        }

        /// <summary>
        /// 製品種別
        /// </summary>
        /// <remarks>製品種別に依存する値「特別科目」「補助タスクフラグ」「中科目フラグ」「小科目フラグ」のみ使用</remarks>
        public NpcProductType ProductType { get; set; }

        /// <summary>
        /// データパターン
        /// </summary>
        public int Pattern { get; set; }

        /// <summary>
        /// 合算種別
        /// </summary>
        public KmkCombineMode CombineType
        {
            get { return m_CombineType; }
            set
            {
                m_CombineType = value;
                // CombineTypeOperator is an auto-property starting at the enum's zero value, so
                // the same first-setter-wins rule applies as for the backing-field operators.
                if (this.CombineTypeOperator == WhereQueryOperator.None)
                {
                    this.CombineTypeOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 合算種別の演算子
        /// </summary>
        public WhereQueryOperator CombineTypeOperator { get; set; }

        /// <summary>
        /// 補助科目存在フラグ 
        /// </summary>
        public bool ExistHojo
        {
            get { return m_ExistHojo; }
            set
            {
                m_ExistHojo = value;
                // A false value still sets Equal, so assigning ExistHojo = false makes the flag
                // part of the condition rather than leaving it unset.
                if (this.ExistHojoOperator == WhereQueryOperator.None)
                {
                    this.ExistHojoOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 補助科目存在フラグ の演算子
        /// </summary>
        public WhereQueryOperator ExistHojoOperator { get; set; }

        /// <summary>
        /// 中科目存在フラグ 
        /// </summary>
        public bool ExistCyu
        {
            get { return m_ExistCyu; }
            set
            {
                m_ExistCyu = value;
                // As with ExistHojo, assigning either true or false turns the operator on.
                if (this.ExistCyuOperator == WhereQueryOperator.None)
                {
                    this.ExistCyuOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 中科目存在フラグ の演算子
        /// </summary>
        public WhereQueryOperator ExistCyuOperator { get; set; }

        /// <summary>
        /// 小科目存在フラグ 
        /// </summary>
        public bool ExistSho
        {
            get { return m_ExistSho; }
            set
            {
                m_ExistSho = value;
                // As with ExistHojo, assigning either true or false turns the operator on.
                if (this.ExistShoOperator == WhereQueryOperator.None)
                {
                    this.ExistShoOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 小科目存在フラグ の演算子
        /// </summary>
        public WhereQueryOperator ExistShoOperator { get; set; }

        /// <summary>
        /// 領域区分
        /// </summary>
        public AreaType AreaType { get; set; }

        /// <summary>
        /// 領域名
        /// </summary>
        public string DataAreaName { get; set; }

        /// <summary>
        /// 会計区分ID
        /// </summary>
        public int MgrId
        {
            get { return m_MgrId; }
            set
            {
                // ValidateMgrId checks this scalar whether or not it was ever assigned, so the
                // default 0 is passed to EntityValidator.CheckGreater too.
                m_MgrId = value;
                if (this.MgrIdOperator == WhereQueryOperator.None)
                {
                    this.MgrIdOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 会計区分IDコレクション
        /// </summary>
        public List<int> MgrIdCollection
        {
            get { return m_MgrIdCollection; }
            set
            {
                // Setting the list picks In only if MgrId has not already chosen Equal.
                m_MgrIdCollection = value;
                if (this.MgrIdOperator == WhereQueryOperator.None)
                {
                    this.MgrIdOperator = WhereQueryOperator.In;
                }
            }
        }

        /// <summary>
        /// 会計区分IDコレクションの演算子
        /// </summary>
        public WhereQueryOperator MgrIdOperator { get; set; }

        /// <summary>
        /// メモフィールドを取得するか
        /// </summary>
        public bool RequireMemo { get; set; }

        /// <summary>
        /// ロック状態フィールドを取得するか
        /// </summary>
        public bool RequireWindLock { get; set; }

        /// <summary>
        /// 科目のロック区分フィールドを取得するか
        /// </summary>
        public bool RequireKmkGroupLockType { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BEKmkCondition()
        {
            // デフォルトは、メモフィールド、ロック状態、科目のロック区分フィールドを取得
            this.RequireMemo = true;
            // These flags are set before any object initializer runs, so Create and other callers
            // can still turn them off afterwards.
            this.RequireWindLock = true;
            this.RequireKmkGroupLockType = true;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="entityValue">科目エンティティ</param>
        public BEKmkCondition(BEKmk entityValue) : this()
        {
            // Goes through the Id setter, so IdOperator becomes Equal on this fresh instance; no
            // other column of the entity is copied into the condition.
            this.Id = entityValue.Id;
        }

        /// <summary>
        /// エンティティの値をチェックします。
        /// </summary>
        /// <returns>正常の場合：true、エラーの場合：false</returns>
        public bool Validate()
        {
            // Each helper returns either string.Empty or one message, and StringBuilder.Append of
            // an empty string adds nothing, so the builder's length is the only failure signal.
            StringBuilder msgbuilder = new StringBuilder();
            // Cleared first so that a message left over from an earlier failed call is not
            // reported after a later successful one.
            this.m_InvalidMessage = string.Empty;

            // Every check runs even after an earlier one has failed. The messages appear in this
            // order, with at most one message per field.
            msgbuilder.Append(ValidateId());
            msgbuilder.Append(ValidateKmkAttributeLinkNumber());
            msgbuilder.Append(ValidateCode());
            msgbuilder.Append(ValidateExtendedCode());
            msgbuilder.Append(ValidateName());
            msgbuilder.Append(ValidateFormalName());
            msgbuilder.Append(ValidateKana());
            msgbuilder.Append(ValidateSpecialMode());
            msgbuilder.Append(ValidateProductType());
            msgbuilder.Append(ValidatePattern());
            msgbuilder.Append(ValidateKmkGroupLevel());
            msgbuilder.Append(ValidateKmkGroupId());
            msgbuilder.Append(ValidateCombineType());
            msgbuilder.Append(ValidateAreaType());
            msgbuilder.Append(ValidateMgrId());
            msgbuilder.Append(ValidateOrderByType());

            // For example, if only ValidateCode and ValidateMgrId fail, the stored message is the
            // code message followed by the 会計区分ID message, and false is returned.
            if (0 < msgbuilder.Length)
            {
                this.m_InvalidMessage = msgbuilder.ToString();
                return false;
            }

            return true;
        }

        /// <summary>
        /// 科目IDチェック
        /// </summary>
        /// <returns>エラーの場合：エラーメッセージ、正常の場合：String.Empty</returns>
        private string ValidateId()
        {
            // The lambda below assigns to msg through the closure, which is how the failing
            // element's message gets out of FindIndex.
            string msg = string.Empty;
            //スカラの値が0で、IDCollectionがnullの場合、科目ID条件を無視
            if (this.Id != 0)
            {
                try
                {
                    // BEKmk.ValidateId signals an invalid value by throwing TormetoBEException;
                    // only that exception type is turned into a message, and any other exception
                    // propagates out of Validate.
                    BEKmk.ValidateId(this.Id);
                }
                catch (TormetoBEException error)
                {
                    //原因：範囲外数値入力確認
                    //回避：metadate参照
                    msg = MessageTool.CreateConditionErrorMessageSingle(error);
                    // A bad scalar returns at once, so the collection is not checked in that case
                    // and only one message is reported.
                    return msg;
                }
            }

            // A null list is treated like an empty one: there is no list condition to check.
            if (this.IdCollection == null)
            {
                return string.Empty;
            }

            //個数チェック
            if (this.IdCollection.FindIndex(id =>
                {
                    try
                    {
                        // Each element goes through the same BEKmk.ValidateId rule as the scalar.
                        // Elements equal to 0 are not skipped here, unlike the scalar.
                        BEKmk.ValidateId(id);
                    }
                    catch (TormetoBEException error)
                    {
                        //原因：範囲外数値入力確認
                        //回避：metadate参照
                        msg = MessageTool.CreateConditionErrorMessageIndividual(error);
                        return true;
                    }
                    return false;
                }) != -1)
            {
                // Reached only when some element failed, so msg already holds the message built by
                // CreateConditionErrorMessageIndividual.
                return msg;
            }

            return string.Empty;
        }

        /// <summary>
        /// 科目属性連番チェック
        /// </summary>
        /// <returns>エラーの場合：エラーメッセージ、正常の場合：String.Empty</returns>
        private string ValidateKmkAttributeLinkNumber()
        {
            // Same structure as ValidateId: a non-zero scalar is checked first, then each list
            // element until the first failure.
            string msg = string.Empty;
            //スカラの値が0で、KmkAttributeLinkNumberCollectionがnullの場合、科目属性連番条件を無視
            if (this.KmkAttributeLinkNumber != 0)
            {
                try
                {
                    // A failure here returns the scalar-style message from
                    // CreateConditionErrorMessageSingle and skips the list check.
                    BEKmk.ValidateKmkAttributeLinkNumber(this.KmkAttributeLinkNumber);
                }
                catch (TormetoBEException error)
                {
                    //原因：範囲外数値入力確認
                    //回避：metadate参照
                    msg = MessageTool.CreateConditionErrorMessageSingle(error);
                    return msg;
                }
            }

            if (this.KmkAttributeLinkNumberCollection == null)
            {
                return string.Empty;
            }

            //個数チェック
            if (this.KmkAttributeLinkNumberCollection.FindIndex(kmkAttributeLinkNumber =>
            {
                try
                {
                    BEKmk.ValidateKmkAttributeLinkNumber(kmkAttributeLinkNumber);
                }
                catch (TormetoBEException error)
                {
                    //原因：範囲外数値入力確認
                    //回避：metadate参照
                    msg = MessageTool.CreateConditionErrorMessageIndividual(error);
                    return true;
                }
                return false;
            }) != -1)
            {
                return msg;
            }

            return string.Empty;
        }

        /// <summary>
        /// 科目コードチェック
        /// </summary>
        /// <returns>エラーの場合：エラーメッセージ、正常の場合：String.Empty</returns>
        private string ValidateCode()
        {
            // For strings, the empty string plays the role that 0 plays for the numeric IDs.
            string msg = string.Empty;
            //スカラの値型がオブジェクト、かつnullの場合、科目コード条件を無視
            if (!string.IsNullOrEmpty(this.Code))
            {
                try
                {
                    // The scalar is only checked when non-empty. Since the Code getter maps null
                    // to string.Empty, a null Code is skipped as well.
                    BEKmk.ValidateCode(this.Code);
                }
                catch (TormetoBEException error)
                {
                    //原因：最大桁数入力確認
                    //回避：metadate参照
                    msg = MessageTool.CreateConditionErrorMessageSingle(error);
                    return msg;
                }
            }

            // A null list is accepted without error.
            if (this.CodeCollection == null)
            {
                return string.Empty;
            }

            //個数チェック
            if (this.CodeCollection.FindIndex(code =>
            {
                try
                {
                    // List elements are passed as they are, so null or empty entries reach
                    // BEKmk.ValidateCode without the IsNullOrEmpty guard used for the scalar.
                    BEKmk.ValidateCode(code);
                }
                catch (TormetoBEException error)
                {
                    //原因：最大桁数入力確認
                    //回避：metadate参照
                    msg = MessageTool.CreateConditionErrorMessageIndividual(error);
                    return true;
                }
                return false;
            }) != -1)
            {
                return msg;
            }

            return string.Empty;
        }

        /// <summary>
        /// 科目拡張コードチェック
        /// </summary>
        /// <returns>エラーの場合：エラーメッセージ、正常の場合：String.Empty</returns>
        private string ValidateExtendedCode()
        {
            // Same scalar-then-list pattern as ValidateCode, using BEKmk.ValidateExtendedCode.
            string msg = string.Empty;
            //スカラの値型がオブジェクト、かつnullの場合、科目拡張コード条件を無視
            if (!string.IsNullOrEmpty(this.ExtendedCode))
            {
                try
                {
                    // Skipped when ExtendedCode is null or empty, because the getter turns null
                    // into string.Empty.
                    BEKmk.ValidateExtendedCode(this.ExtendedCode);
                }
                catch (TormetoBEException error)
                {
                    //原因：最大桁数入力確認
                    //回避：metadate参照
                    msg = MessageTool.CreateConditionErrorMessageSingle(error);
                    return msg;
                }
            }

            if (this.ExtendedCodeCollection == null)
            {
                return string.Empty;
            }

            //個数チェック
            if (this.ExtendedCodeCollection.FindIndex(extendedCode =>
            {
                try
                {
                    // Each element is checked until the first TormetoBEException; empty or null
                    // elements are not filtered out first.
                    BEKmk.ValidateExtendedCode(extendedCode);
                }
                catch (TormetoBEException error)
                {
                    //原因：最大桁数入力確認
                    //回避：metadate参照
                    msg = MessageTool.CreateConditionErrorMessageIndividual(error);
                    return true;
                }
                return false;
            }) != -1)
            {
                return msg;
            }

            return string.Empty;
        }

        /// <summary>
        /// 科目名称チェック
        /// </summary>
        /// <returns>エラーの場合：エラーメッセージ、正常の場合：String.Empty</returns>
        private string ValidateName()
        {
            // Same scalar-then-list pattern as ValidateCode, using BEKmk.ValidateName.
            string msg = string.Empty;
            //スカラの値型がオブジェクト、かつnullの場合、科目名称条件を無視
            if (!string.IsNullOrEmpty(this.Name))
            {
                try
                {
                    // Only a non-empty Name is checked; the first failure ends the method with a
                    // single-value message.
                    BEKmk.ValidateName(this.Name);
                }
                catch (TormetoBEException error)
                {
                    //原因：最大桁数入力確認
                    //回避：metadate参照
                    msg = MessageTool.CreateConditionErrorMessageSingle(error);
                    return msg;
                }
            }

            if (this.NameCollection == null)
            {
                return string.Empty;
            }

            //個数チェック
            if (this.NameCollection.FindIndex(name =>
            {
                try
                {
                    // Stops at the first list element BEKmk.ValidateName rejects and keeps only
                    // that element's message.
                    BEKmk.ValidateName(name);
                }
                catch (TormetoBEException error)
                {
                    //原因：最大桁数入力確認
                    //回避：metadate参照
                    msg = MessageTool.CreateConditionErrorMessageIndividual(error);
                    return true;
                }
                return false;
            }) != -1)
            {
                return msg;
            }

            return string.Empty;
        }

        /// <summary>
        /// 科目正式名称チェック
        /// </summary>
        /// <returns>エラーの場合：エラーメッセージ、正常の場合：String.Empty</returns>
        private string ValidateFormalName()
        {
            //スカラの値型がオブジェクト、かつnullの場合、科目正式名称条件を無視
            if (!string.IsNullOrEmpty(this.FormalName))
            {
                try
                {
                    // Unlike the methods above, the scalar failure returns the message directly
                    // instead of storing it in a local first; the result is the same.
                    BEKmk.ValidateFormalName(this.FormalName);
                }
                catch (TormetoBEException error)
                {
                    //原因：最大桁数入力確認
                    //回避：metadate参照
                    return MessageTool.CreateConditionErrorMessageSingle(error);
                }
            }

            // A null FormalNameCollection ends the check with no error.
            if (this.FormalNameCollection == null)
            {
                return string.Empty;
            }

            //個数チェック
            string msg = string.Empty;
            // msg is declared just before this call because only the lambda and the return below
            // use it.
            if (this.FormalNameCollection.FindIndex(formalName =>
            {
                try
                {
                    BEKmk.ValidateFormalName(formalName);
                }
                catch (TormetoBEException error)
                {
                    //原因：最大桁数入力確認
                    //回避：metadate参照
                    msg = MessageTool.CreateConditionErrorMessageIndividual(error);
                    return true;
                }
                return false;
            }) != -1)
            {
                return msg;
            }

            return string.Empty;
        }

        /// <summary>
        /// 科目カナチェック
        /// </summary>
        /// <returns>エラーの場合：エラーメッセージ、正常の場合：String.Empty</returns>
        private string ValidateKana()
        {
            //スカラの値型がオブジェクト、かつnullの場合、科目カナ条件を無視
            if (!string.IsNullOrEmpty(this.Kana))
            {
                try
                {
                    // Only a non-empty Kana is checked; a failure returns the single-value message
                    // right away.
                    BEKmk.ValidateKana(this.Kana);
                }
                catch (TormetoBEException error)
                {
                    //原因：最大桁数入力確認
                    //回避：metadate参照
                    return MessageTool.CreateConditionErrorMessageSingle(error);
                }
            }

            // A null KanaCollection ends the check with no error.
            if (this.KanaCollection == null)
            {
                return string.Empty;
            }

            //個数チェック
            string msg = string.Empty;
            if (this.KanaCollection.FindIndex(kana =>
            {
                try
                {
                    // Elements are checked in order until BEKmk.ValidateKana first throws.
                    BEKmk.ValidateKana(kana);
                }
                catch (TormetoBEException error)
                {
                    //原因：最大桁数入力確認
                    //回避：metadate参照
                    msg = MessageTool.CreateConditionErrorMessageIndividual(error);
                    return true;
                }
                return false;
            }) != -1)
            {
                return msg;
            }

            return string.Empty;
        }

        /// <summary>
        /// 科目特別区分のチェック
        /// </summary>
        /// <returns>エラーの場合：エラーメッセージ、正常の場合：String.Empty</returns>
        private string ValidateSpecialMode()
        {
            //科目特別区分範囲チェック
            Action<KmkSpecialMode> validate = (specialMode) =>
                {
                    // The same delegate is used for the scalar and for every list element, so both
                    // follow the same BEKmk.ValidateSpecialMode rule.
                    BEKmk.ValidateSpecialMode(specialMode);
                };

            try
            {
                // There is no "not set" value here: the scalar is always checked, even when
                // SpecialMode was never assigned and still holds the enum's zero value.
                validate(this.SpecialMode);
            }
            catch (TormetoBEException error)
            {
                // 科目特別区分で範囲外数値入力されました。
                return MessageTool.CreateConditionErrorMessageSingle(error);
            }

            // Runs only when the scalar passed; ConditionValidator.ValidateCollection applies the
            // delegate to the list and supplies the return value.
            return ConditionValidator.ValidateCollection(this.SpecialModeCollection, validate);
        }

        /// <summary>
        /// 製品種別のチェック
        /// </summary>
        /// <returns>エラーの場合：エラーメッセージ、正常の場合：String.Empty</returns>
        private string ValidateProductType()
        {
            // ProductType is always checked, including its default value when never set.
            try
            {
                // 製品種別範囲チェック
                EntityValidator.CheckEnum(this.ProductType, typeof(NpcProductType), "製品種別");
            }
            catch (TormetoBEException error)
            {
                // 製品種別で範囲外数値入力されました。
                return MessageTool.CreateConditionErrorMessageSingle(error);
            }

            return string.Empty;
        }

        /// <summary>
        /// データパターンのチェック
        /// </summary>
        /// <returns>エラーの場合：エラーメッセージ、正常の場合：String.Empty</returns>
        private string ValidatePattern()
        {
            // 0 means "no pattern", so an unset Pattern never produces an error.
            if (this.Pattern != 0)
            {
                //データパターン範囲チェック
                try
                {
                    // Any non-zero Pattern, negative values included, is compared with 1 by
                    // EntityValidator.CheckGreater.
                    EntityValidator.CheckGreater(this.Pattern, 1, "データパターン");
                }
                catch (TormetoBEException error)
                {
                    // データパターンで範囲外数値入力されました。
                    return MessageTool.CreateConditionErrorMessageSingle(error);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// グループ科目等級のチェック
        /// </summary>
        /// <returns>エラーの場合：エラーメッセージ、正常の場合：String.Empty</returns>
        private string ValidateKmkGroupLevel()
        {
            //グループ科目等級範囲チェック
            try
            {
                // Always checked, including the default level when KmkGroupLevel was never set.
                BEKmk.ValidateKmkGroupLevel(this.KmkGroupLevel);
            }
            catch (TormetoBEException error)
            {
                // グループ科目等級で範囲外数値入力されました。
                return MessageTool.CreateConditionErrorMessageSingle(error);
            }

            return string.Empty;
        }

        /// <summary>
        /// グループ科目科目IDのチェック
        /// </summary>
        /// <returns>エラーの場合：エラーメッセージ、正常の場合：String.Empty</returns>
        private string ValidateKmkGroupId()
        {
            //科目IDチェック
            try
            {
                // Unlike ValidateId, a KmkGroupId of 0 is not skipped here; it is passed to
                // BEKmk.ValidateKmkGroupId like any other value.
                BEKmk.ValidateKmkGroupId(this.KmkGroupId);
            }
            catch (TormetoBEException error)
            {
                // グループ科目科目IDで範囲外数値入力されました。
                return MessageTool.CreateConditionErrorMessageSingle(error);
            }

            return string.Empty;
        }

        /// <summary>
        /// 合算種別のチェック
        /// </summary>
        /// <returns>エラーの場合：エラーメッセージ、正常の場合：String.Empty</returns>
        private string ValidateCombineType()
        {
            //合算種別範囲チェック
            try
            {
                // Always checked, including the default when CombineType was never assigned.
                BEKmk.ValidateCombineType(this.CombineType);
            }
            catch (TormetoBEException error)
            {
                // 合算種別で範囲外数値入力されました。
                return MessageTool.CreateConditionErrorMessageSingle(error);
            }

            return string.Empty;
        }

        /// <summary>
        /// 領域区分のチェック
        /// </summary>
        /// <returns>エラーの場合：エラーメッセージ、正常の場合：String.Empty</returns>
        private string ValidateAreaType()
        {
            // 領域区分範囲チェック
            try
            {
                // AreaType is checked on every call, whether or not it was set.
                EntityValidator.CheckEnum(this.AreaType, typeof(AreaType), "領域区分");
            }
            catch (TormetoBEException error)
            {
                // 領域区分で範囲外数値入力されました。
                return error.Message + Environment.NewLine + Environment.NewLine;
            }

            return string.Empty;
        }

        /// <summary>
        /// 会計区分IDのチェック
        /// </summary>
        /// <returns>エラーの場合：エラーメッセージ、正常の場合：String.Empty</returns>
        private string ValidateMgrId()
        {
            //会計区分IDチェック
            Action<int> validate = (mgrId) =>
                {
                    // The same rule is used for the scalar and for each element of
                    // MgrIdCollection.
                    EntityValidator.CheckGreater(mgrId, 0, "会計区分ID");
                };

            try
            {
                // The scalar is checked on every call, even if MgrId was never assigned and is
                // still 0.
                validate(MgrId);
            }
            catch (TormetoBEException error)
            {
                // 会計区分IDで範囲外数値入力されました。
                return MessageTool.CreateConditionErrorMessageSingle(error);
            }

            // Reached only after the scalar passed; the collection's check result is returned
            // unchanged.
            return ConditionValidator.ValidateCollection(this.MgrIdCollection, validate);
        }

        /// <summary>
        /// 並び替えのチェック
        /// </summary>
        /// <returns>エラーの場合：エラーメッセージ、正常の場合：String.Empty</returns>
        private string ValidateOrderByType()
        {
            // 並び替え順の範囲チェック
            try
            {
                // OrderBy is never null, so this only rejects a value outside the OrderByType
                // enum, such as one produced by casting an arbitrary integer.
                EntityValidator.CheckEnum(this.OrderBy, typeof(OrderByType), "並び替え順");
            }
            catch (TormetoBEException error)
            {
                // 並び替え順に不正な値が入力されました。
                return error.Message + Environment.NewLine + Environment.NewLine;
            }

            return string.Empty;
        }

        /// <summary>
        /// メモフィールド、ロック状態フィールドの取得の可否を指定して、新しいコレクションを返します。
        /// </summary>
        /// <remarks>
        /// 各画面でデータ取得条件のメモ、ロック状態、科目のロック区分フィールドを取得しない場合に使用します。
        /// </remarks>
        /// <param name="requireMemo">メモフィールドを取得するか</param>
        /// <param name="requireWindLock">ロック状態フィールドを取得するか</param>
        /// <param name="requireKmkGroupLockType">科目のロック区分フィールドを取得するか</param>
        /// <returns></returns>
        public static BEKmkCondition Create(bool requireMemo, bool requireWindLock, bool requireKmkGroupLockType)
        {
            // The object initializer runs after the parameterless constructor, so these arguments
            // replace its true defaults; every operator is left at its zero value.
            return new BEKmkCondition()
            {
                RequireMemo = requireMemo,
                RequireWindLock = requireWindLock,
                RequireKmkGroupLockType = requireKmkGroupLockType
            };
        }

        /// <summary>
        /// 科目IDを取得、または設定します。
        /// </summary>
        public int Id
        {
            get { return this.m_Id; }
            set
            {
                // The operator is only set when it is still None. For example, after IdCollection
                // = {1, 2} has set In, a later Id = 5 leaves IdOperator at In.
                this.m_Id = value;
                if (this.m_IdOperator == WhereQueryOperator.None)
                {
                    this.m_IdOperator = WhereQueryOperator.Equal;
                }
            }
        }
        /// <summary>
        /// 科目IDコレクションを取得、または設定します。
        /// </summary>
        public List<int> IdCollection
        {
            get { return this.m_IdCollection; }
            set
            {
                // The list is stored as given, not copied, and a null assignment is allowed;
                // ValidateId then ignores the list.
                this.m_IdCollection = value;
                if (this.m_IdOperator == WhereQueryOperator.None)
                {
                    this.m_IdOperator = WhereQueryOperator.In;
                }
            }
        }
        /// <summary>
        /// 科目IDの演算子
        /// </summary>
        public WhereQueryOperator IdOperator
        {
            get { return this.m_IdOperator; }
            set { this.m_IdOperator = value; }
        }
        /// <summary>
        /// 科目属性連番を取得、または設定します。
        /// </summary>
        public int KmkAttributeLinkNumber
        {
            get { return this.m_KmkAttributeLinkNumber; }
            set
            {
                // Chooses Equal only while the operator is None, the same as the other scalar
                // setters.
                this.m_KmkAttributeLinkNumber = value;
                if (this.m_KmkAttributeLinkNumberOperator == WhereQueryOperator.None)
                {
                    this.m_KmkAttributeLinkNumberOperator = WhereQueryOperator.Equal;
                }
            }
        }
        /// <summary>
        /// 科目属性連番コレクションを取得、または設定します。
        /// </summary>
        public List<int> KmkAttributeLinkNumberCollection
        {
            get { return this.m_KmkAttributeLinkNumberCollection; }
            set
            {
                // Chooses In only while the operator is None, so it does not override an Equal
                // chosen earlier.
                this.m_KmkAttributeLinkNumberCollection = value;
                if (this.m_KmkAttributeLinkNumberOperator == WhereQueryOperator.None)
                {
                    this.m_KmkAttributeLinkNumberOperator = WhereQueryOperator.In;
                }
            }
        }
        /// <summary>
        /// 科目属性連番の演算子
        /// </summary>
        public WhereQueryOperator KmkAttributeLinkNumberOperator
        {
            get { return this.m_KmkAttributeLinkNumberOperator; }
            set { this.m_KmkAttributeLinkNumberOperator = value; }
        }
        /// <summary>
        /// 科目コードを取得、または設定します。
        /// </summary>
        public string Code
        {
            // Callers always get a string; a stored null reads as string.Empty, and ValidateCode
            // then skips it.
            get { return this.m_Code ?? string.Empty; }
            set
            {
                // The raw value, null included, is kept; assigning null or "" still switches
                // CodeOperator from None to Equal.
                this.m_Code = value;
                if (this.m_CodeOperator == WhereQueryOperator.None)
                {
                    this.m_CodeOperator = WhereQueryOperator.Equal;
                }
            }
        }
        /// <summary>
        /// 科目コードコレクションを取得、または設定します。
        /// </summary>
        public List<string> CodeCollection
        {
            get { return this.m_CodeCollection; }
            set
            {
                // Chooses In only while CodeOperator is None.
                this.m_CodeCollection = value;
                if (this.m_CodeOperator == WhereQueryOperator.None)
                {
                    this.m_CodeOperator = WhereQueryOperator.In;
                }
            }
        }
        /// <summary>
        /// 科目コードの演算子
        /// </summary>
        public WhereQueryOperator CodeOperator
        {
            get { return this.m_CodeOperator; }
            set { this.m_CodeOperator = value; }
        }
        /// <summary>
        /// 科目拡張コードを取得、または設定します。
        /// </summary>
        public string ExtendedCode
        {
            // A null ExtendedCode reads as string.Empty.
            get { return this.m_ExtendedCode ?? string.Empty; }
            set
            {
                this.m_ExtendedCode = value;
                if (this.m_ExtendedCodeOperator == WhereQueryOperator.None)
                {
                    this.m_ExtendedCodeOperator = WhereQueryOperator.Equal;
                }
            }
        }
        /// <summary>
        /// 科目拡張コードコレクションを取得、または設定します。
        /// </summary>
        public List<string> ExtendedCodeCollection
        {
            get { return this.m_ExtendedCodeCollection; }
            set
            {
                // Chooses In only while ExtendedCodeOperator is None.
                this.m_ExtendedCodeCollection = value;
                if (this.m_ExtendedCodeOperator == WhereQueryOperator.None)
                {
                    this.m_ExtendedCodeOperator = WhereQueryOperator.In;
                }
            }
        }
        /// <summary>
        /// 科目拡張コードの演算子
        /// </summary>
        public WhereQueryOperator ExtendedCodeOperator
        {
            get { return this.m_ExtendedCodeOperator; }
            set { this.m_ExtendedCodeOperator = value; }
        }
        /// <summary>
        /// 科目名称を取得、または設定します。
        /// </summary>
        public string Name
        {
            // A null Name reads as string.Empty.
            get { return this.m_Name ?? string.Empty; }
            set
            {
                this.m_Name = value;
                if (this.m_NameOperator == WhereQueryOperator.None)
                {
                    this.m_NameOperator = WhereQueryOperator.Equal;
                }
            }
        }
        /// <summary>
        /// 科目名称コレクションを取得、または設定します。
        /// </summary>
        public List<string> NameCollection
        {
            get { return this.m_NameCollection; }
            set
            {
                // Chooses In only while NameOperator is None.
                this.m_NameCollection = value;
                if (this.m_NameOperator == WhereQueryOperator.None)
                {
                    this.m_NameOperator = WhereQueryOperator.In;
                }
            }
        }
        /// <summary>
        /// 科目名称の演算子
        /// </summary>
        public WhereQueryOperator NameOperator
        {
            get { return this.m_NameOperator; }
            set { this.m_NameOperator = value; }
        }
        /// <summary>
        /// 科目正式名称を取得、または設定します。
        /// </summary>
        public string FormalName
        {
            // A null FormalName reads as string.Empty.
            get { return this.m_FormalName ?? string.Empty; }
            set
            {
                this.m_FormalName = value;
                if (this.m_FormalNameOperator == WhereQueryOperator.None)
                {
                    this.m_FormalNameOperator = WhereQueryOperator.Equal;
                }
            }
        }
        /// <summary>
        /// 科目正式名称コレクションを取得、または設定します。
        /// </summary>
        public List<string> FormalNameCollection
        {
            get { return this.m_FormalNameCollection; }
            set
            {
                // Chooses In only while FormalNameOperator is None.
                this.m_FormalNameCollection = value;
                if (this.m_FormalNameOperator == WhereQueryOperator.None)
                {
                    this.m_FormalNameOperator = WhereQueryOperator.In;
                }
            }
        }
        /// <summary>
        /// 科目正式名称の演算子
        /// </summary>
        public WhereQueryOperator FormalNameOperator
        {
            get { return this.m_FormalNameOperator; }
            set { this.m_FormalNameOperator = value; }
        }
        /// <summary>
        /// 科目カナを取得、または設定します。
        /// </summary>
        public string Kana
        {
            // A null Kana reads as string.Empty.
            get { return this.m_Kana ?? string.Empty; }
            set
            {
                this.m_Kana = value;
                if (this.m_KanaOperator == WhereQueryOperator.None)
                {
                    this.m_KanaOperator = WhereQueryOperator.Equal;
                }
            }
        }
        /// <summary>
        /// 科目カナコレクションを取得、または設定します。
        /// </summary>
        public List<string> KanaCollection
        {
            get { return this.m_KanaCollection; }
            set
            {
                // Chooses In only while KanaOperator is None.
                this.m_KanaCollection = value;
                if (this.m_KanaOperator == WhereQueryOperator.None)
                {
                    this.m_KanaOperator = WhereQueryOperator.In;
                }
            }
        }
        /// <summary>
        /// 科目カナの演算子
        /// </summary>
        public WhereQueryOperator KanaOperator
        {
            get { return this.m_KanaOperator; }
            set { this.m_KanaOperator = value; }
        }
        /// <summary>
        /// 使用区分を取得、または設定します。
        /// </summary>
        public bool UseMode
        {
            get { return this.m_UseMode; }
            set
            {
                // Assigning false also sets Equal, so false becomes an active condition rather
                // than "not set".
                this.m_UseMode = value;
                if (this.m_UseModeOperator == WhereQueryOperator.None)
                {
                    this.m_UseModeOperator = WhereQueryOperator.Equal;
                }
            }
        }
        /// <summary>
        /// 使用区分の演算子
        /// </summary>
        public WhereQueryOperator UseModeOperator
        {
            get { return this.m_UseModeOperator; }
            set { this.m_UseModeOperator = value; }
        }
        /// <summary>
        /// グループ科目等級を取得、または設定します。
        /// </summary>
        public KmkGroupLevel KmkGroupLevel
        {
            get { return this.m_KmkGroupLevel; }
            set
            {
                // Chooses Equal only while KmkGroupLevelOperator is None; ValidateKmkGroupLevel
                // checks the value whether or not it was set.
                this.m_KmkGroupLevel = value;
                if (this.m_KmkGroupLevelOperator == WhereQueryOperator.None)
                {
                    this.m_KmkGroupLevelOperator = WhereQueryOperator.Equal;
                }
            }
        }
        /// <summary>
        /// グループ科目等級の演算子
        /// </summary>
        public WhereQueryOperator KmkGroupLevelOperator
        {
            get { return this.m_KmkGroupLevelOperator; }
            set { this.m_KmkGroupLevelOperator = value; }
        }
        /// <summary>
        /// グループ科目の科目IDを取得、または設定します。
        /// </summary>
        public int KmkGroupId
        {
            get { return this.m_KmkGroupId; }
            set
            {
                // Chooses Equal only while KmkGroupIdOperator is None.
                this.m_KmkGroupId = value;
                if (this.m_KmkGroupIdOperator == WhereQueryOperator.None)
                {
                    this.m_KmkGroupIdOperator = WhereQueryOperator.Equal;
                }
            }
        }
        /// <summary>
        /// グループ科目の科目IDの演算子
        /// </summary>
        public WhereQueryOperator KmkGroupIdOperator
        {
            get { return this.m_KmkGroupIdOperator; }
            set { this.m_KmkGroupIdOperator = value; }
        }
        /// <summary>
        /// 更新日時を取得、または設定します。
        /// </summary>
        public DateTime UpdateTime
        {
            get { return this.m_UpdateTime; }
            set
            {
                // Chooses Equal only while UpdateTimeOperator is None; Validate does not look at
                // UpdateTime.
                this.m_UpdateTime = value;
                if (this.m_UpdateTimeOperator == WhereQueryOperator.None)
                {
                    this.m_UpdateTimeOperator = WhereQueryOperator.Equal;
                }
            }
        }
        /// <summary>
        /// 更新日時の演算子
        /// </summary>
        public WhereQueryOperator UpdateTimeOperator
        {
            get { return this.m_UpdateTimeOperator; }
            set { this.m_UpdateTimeOperator = value; }
        }
        /// <summary>
        /// 並び替え順
        /// </summary>
        public OrderByType OrderBy
        {
            get { return this.m_OrderBy; }
            // Unlike the filter properties, setting the order does not touch any operator.
            set { this.m_OrderBy = value; }
        }
        /// <summary>
        /// 並び替えの向き
        /// </summary>
        public bool OrderByDirection
        {
            get { return this.m_OrderByDirection; }
            set { this.m_OrderByDirection = value; }
        }
        /// <summary>
        /// キャッシュサーバーから取得するかどうか
        /// </summary>
        public bool ByCache
        {
            // Only stored here; Validate does not check it.
            get { return this.m_ByCache; }
            set { this.m_ByCache = value; }
        }

        /// <summary>
        /// チェックのエラーメッセージを取得します。
        /// </summary>
        /// <returns>エラーメッセージ</returns>
        public string GetInvalidMessage()
        {
            // Empty before the first Validate call and after any successful one; otherwise it
            // holds the text joined during the last failed call.
            return this.m_InvalidMessage;
        }

        /// <summary> 
        /// モデルのプロパティの値をコピーします。
        /// </summary>
        /// <param name="obj">コピーされる基本エンティティクラス</param>
        /// <exception cref="System.ArgumentNullException">objがnullの場合</exception>
        /// <exception cref="System.InvalidCastException">objがモデルでない場合</exception>
        public void CopyTo(BEKmkCondition obj)
        {
            // The typed parameter only narrows what callers may pass; the copy itself is done
            // entirely by BusinessEntityBase.CopyTo.
            base.CopyTo(obj);
        }

        /// <summary>
        /// インスタンスの複製を行います。
        /// </summary>
        /// <returns>複製されたインスタンス</returns>
        public new BEKmkCondition Clone()
        {
            // The new modifier hides the base Clone so callers get a BEKmkCondition directly. The
            // cast succeeds only if base.Clone returns an instance of this type, and throws
            // InvalidCastException otherwise.
            return (BEKmkCondition)base.Clone();
        }

        #region 列挙型

        /// <summary>
        /// 並び替え順
        /// </summary>
        public enum OrderByType
        {
            /// <summary>
            /// 並び替えなし（登録順）
            /// </summary>
            None = 0,
            /// <summary>
            /// コード順
            /// </summary>
            Code = 1,
            /// <summary>
            /// かな順
            /// </summary>
            Kana = 2
        }

        #endregion
    }
}
