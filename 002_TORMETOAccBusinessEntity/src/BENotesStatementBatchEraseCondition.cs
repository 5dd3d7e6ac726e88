/*
 * Holds a batch-erase condition made of a string list of process IDs, a MgrOrderType value and an
 * integer ID list, and checks it. Each static Validate* method wraps EntityValidator checks in
 * ValidateItemHelper. The instance Validate calls all three with throwOnError true, catches each
 * TormetoBEException, joins the messages one per line into m_InvalidMessage and returns false if
 * any message was gathered. GetInvalidMessage is therefore meant to be read after Validate. The
 * constructor starts both lists empty: ValidateIdList accepts an empty list outright, while the
 * process-ID list still has to pass a count check given 1 and null.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 注記・附属明細書の一括削除条件用データ
    /// </summary>
    [Serializable]
    public class BENotesStatementBatchEraseCondition : BusinessEntityBase, IBusinessEntityBase, ICloneable
    {
        /// <summary>
        /// 情報マスタ名
        /// </summary>
        public const string MasterName = "注記・附属明細書の一括削除条件";

        #region プロパティ
        /// <summary> 処理IDリストの項目名です。 </summary>
        public const string ProgramIdListCaption = "処理ID";
        /// <summary> <see cref="ProgramIdList"/>に対するバッキングストアです。 </summary>
        private List<string> m_programIdList;
        /// <summary> 会計区分選択タイプの項目名です。 </summary>
        public const string MgrOrderTypeCaption = "会計区分選択タイプ";
        /// <summary> <see cref="MgrOrderType"/>に対するバッキングストアです。 </summary>
        private MgrOrderType m_mgrOrderType;
        /// <summary> IDリストの項目名です。 </summary>
        public const string IdListCaption = "ID";
        /// <summary> <see cref="IdList"/>に対するバッキングストアです。 </summary>
        private List<int> m_idList;
        #endregion

        #region プロパティ
        /// <summary>
        /// 処理IDリストを取得または設定します。
        /// </summary>
        public List<string> ProgramIdList
        {
            get { return m_programIdList; }
            set { m_programIdList = value; }
        }
        /// <summary>
        /// 会計区分選択タイプを取得または設定します。
        /// </summary>
        public MgrOrderType MgrOrderType
        {
            get { return m_mgrOrderType; }
            set { m_mgrOrderType = value; }
        }
        /// <summary>
        /// IDリストを取得または設定します。
        /// </summary>
        public List<int> IdList
        {
            get { return m_idList;}
            set { m_idList = value; }
        }
        #endregion

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public BENotesStatementBatchEraseCondition()
        {
            // Both lists start empty rather than null, so a new instance can be filled with Add
            // directly. An empty ID list skips its checks entirely in ValidateIdList, while an
            // empty process-ID list still goes through the count check.
            m_programIdList = new List<string>();
            m_idList = new List<int>();
        }
        #region メソッド

        #region 単項目チェック
        /// <summary>
        /// 処理IDリストの妥当性を検証します。
        /// </summary>
        public static Boolean ValidateProgramIdList(List<string> programIdList, Boolean throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(programIdList, ProgramIdListCaption, tag);
                // The count check receives 1 and null as its two bound arguments, unlike the
                // account-condition list in BENotesStatementCalcKobetsuCondition, which passes 4
                // for both.
                EntityValidator.CheckCollectionCount(programIdList, 1, null, ProgramIdListCaption, tag);
            });
        }
        /// <summary>
        /// 会計区分選択タイプの妥当性を検証します。
        /// </summary>
        public static Boolean ValidateMgrOrderType(MgrOrderType mgrOrderType, Boolean throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(mgrOrderType, MgrOrderTypeCaption, tag);
                // CheckEnum receives the enum type along with the value, because a C# enum
                // property can hold any integer cast to it, not only the named members.
                EntityValidator.CheckEnum(mgrOrderType, typeof(MgrOrderType), MgrOrderTypeCaption, tag);
            });
        }
        /// <summary>
        /// IDリストの妥当性を検証します。
        /// </summary>
        public static Boolean ValidateIdList(List<int> idList, Boolean throwOnError, object tag)
        {
            // A null or empty list returns true at once, before ValidateItemHelper is reached, so
            // the ID list is optional. For example, an empty list raises nothing and Validate adds
            // no line for it.
            if (idList == null || idList.Count==0) { return true; }
            return ValidateItemHelper(throwOnError, delegate()
            {
                foreach (int num in idList)
                {
                    // Each element is checked on its own against 0 under the same caption. With
                    // {5, 0, 7} the check runs on 5 first and then on 0, which is not greater than
                    // 0; once a check throws, the loop stops and 7 is never checked.
                    EntityValidator.CheckGreater<int>(num, 0, IdListCaption, tag);
                }
            });
        }

        #endregion

        #region 一括チェック
        // エラーメッセージ格納用の変数
        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// 自分のコピーを作成します。
        /// </summary>
        public new BENotesStatementBatchEraseCondition Clone()
        {
            // Hides the base Clone with new and casts its result, so the cast only succeeds if the
            // base returns an object of this runtime type. A caller holding a base-typed reference
            // still reaches the base method, not this one.
            return (BENotesStatementBatchEraseCondition)base.Clone();
        }


        /// <summary>
        /// 自分の内容を別のインスタンスにコピーします。
        /// </summary>
        /// <param name="obj">内容をコピーする先のインスタンス</param>
        public void CopyTo(BENotesStatementBatchEraseCondition obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>
        /// 無効な内容のメッセージテキストを返します。
        /// </summary>
        public string GetInvalidMessage()
        {
            return this.m_InvalidMessage;
        }

        /// <summary>
        /// プロパティ値の妥当性を検証します。
        /// </summary>
        public Boolean Validate()
        {
            //エラー文言を宣言します
            System.Text.StringBuilder errorMessage = new System.Text.StringBuilder();

            //メッセージを初期化します。
            this.m_InvalidMessage = string.Empty;


            #region 単項目チェック

            // Each check sits in its own try, so one failure does not skip the checks after it.
            // Only TormetoBEException is caught, and any other exception leaves Validate. The
            // property value itself is passed as the tag.
            try { ValidateProgramIdList(this.ProgramIdList, true, this.ProgramIdList); }
            catch (TormetoBEException ex) { errorMessage.AppendLine(ex.Message); }
            try { ValidateMgrOrderType(this.MgrOrderType, true, this.MgrOrderType); }
            catch (TormetoBEException ex) { errorMessage.AppendLine(ex.Message); }
            try { ValidateIdList(this.IdList, true, this.IdList); }
            catch (TormetoBEException ex) { errorMessage.AppendLine(ex.Message); }
            #endregion

            #region エラーメッセージを取得します。

            //1件も条件にひっかからなかったら、エラーメッセージの長さは「0」になっています。

            //エラーメッセージの長さが「0」より大きいときだけ次の処理を行います。
            if (0 < errorMessage.Length)
            {
                //エラーメッセージを格納
                this.m_InvalidMessage = errorMessage.ToString();
                // m_InvalidMessage was cleared at the start, so after a later passing call
                // GetInvalidMessage returns an empty string instead of an earlier failure's text.
                // For example, two failed checks leave two lines there and this returns false.
                return false;
            }

            #endregion

            return true;
        }

        #endregion
        #endregion
    }
}
