/*
 * Entity for one external master relational setting: an Id, an ExternalMasterType, a list of
 * element entities and an update time. Validate clears the old message and runs ValidateId,
 * ValidateExternalMasterType and ValidateElements, each in its own try. All failures are joined
 * line by line into the text GetInvalidMessage returns. UpdateTime is not validated.
 * BEExternalMasterRelationalSettingCondition calls ValidateId and ValidateExternalMasterType
 * directly with its own search values.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 外部マスター関連設定 のエンティティ
    /// </summary>
    [Serializable]
    public class BEExternalMasterRelationalSetting : BusinessEntityBase, IMasterEntity, ICloneable, IMasterIntId, IEntityId, IEntityUpdateTime
    {
        /// 物理テーブル名
        public const string PhysicalTableName = "XMRelationalSetting";

        /// マスター名(参照用)
        public const string MasterName = "外部マスター関連設定";

        public const string IdCaption = "ID";
        /// <summary>
        /// ID
        /// </summary>
        private int m_Id;

        /// <summary>
        /// ID のプロパティ
        /// </summary>
        [ToStringParameter]
        public int Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        public const string ExternalMasterTypeCaption = "外部マスター区分";
        /// <summary>
        /// 外部マスター区分
        /// </summary>
        private ExternalMasterType m_ExternalMasterType;

        /// <summary>
        /// 外部マスター区分 のプロパティ
        /// </summary>
        [ToStringParameter]
        public ExternalMasterType ExternalMasterType
        {
            get { return m_ExternalMasterType; }
            set { m_ExternalMasterType = value; }
        }

        /// <summary>
        /// 要素の一覧
        /// </summary>
        [ToStringParameter]
        public List<BEExternalMasterRelationalSettingElement> Elements { get; set; } = new List<BEExternalMasterRelationalSettingElement>();

        public const string UpdateTimeCaption = "更新日付時間";
        /// <summary>
        /// 更新時刻
        /// </summary>
        private DateTime m_UpdateTime;

        /// <summary>
        /// 更新時刻 のプロパティ
        /// </summary>
        public DateTime UpdateTime
        {
            get { return m_UpdateTime; }
            set { m_UpdateTime = value; }
        }

        /// <summary>
        /// エラーメッセージ
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        #region Methods
        public static bool ValidateId(int id, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                                      () => {
                                          // A new instance has Id 0, which is the bound
                                          // CheckGreater compares against, so an unset Id fails
                                          // here.
                                          EntityValidator.CheckGreater(id, 0, IdCaption, tag);
                                      });
        }

        /// <summary>
        /// 外部マスター区分を検証する。
        /// </summary>
        public static bool ValidateExternalMasterType(ExternalMasterType externalMasterType, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError,
                                      () => {
                                          // CheckEnum runs first. A value that is defined but
                                          // equals None then gets its own TormetoBEEnumException,
                                          // whose message says None cannot be set.
                                          EntityValidator.CheckEnum(externalMasterType, typeof(ExternalMasterType), ExternalMasterTypeCaption, tag);
                                          if (externalMasterType == ExternalMasterType.None) { 
                                              throw new TormetoBEEnumException(ExternalMasterTypeCaption, $"{ExternalMasterTypeCaption}にExternalMasterType.None(指定なし)を設定することはできません。", tag);
                                          }
                                      });
        }

        /// <summary>
        /// 当クラスのプロパティ Elements を検証する。
        /// </summary>
        public static bool ValidateElements(List<BEExternalMasterRelationalSettingElement> elements, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError
                                    , () =>
                                      {
                                          EntityValidator.CheckNull(elements, ElementsCaption, tag);
                                          // The loop walks by index so that the error can name the
                                          // failing position. Example: a valid element followed by
                                          // an invalid one reports index 1, counting from 0.
                                          // Checking stops at the first bad element.
                                          for (int i = 0; i < elements.Count; i++)
                                          {
                                              BEExternalMasterRelationalSettingElement current = elements[i];
                                              // A null element fails here, before its Validate is
                                              // reached.
                                              EntityValidator.CheckNull(current, ElementsCaption, tag);
                                              // current.Validate fills that element's own message,
                                              // but only the index text is put into this
                                              // exception. The detail stays readable through the
                                              // element's GetInvalidMessage.
                                              if (!current.Validate())
                                              {
                                                  throw new TormetoBEException(ElementsCaption, $"{i} 番目の外部マスター関連設定要素が不正です。", tag);
                                              }
                                          }
                                      });
        }

        /// <summary>
        /// 要素の一覧のキャプション
        /// </summary>
        public const string ElementsCaption = "要素の一覧";
        /// <summary>
        /// エンティティの検証結果を取得します。
        /// </summary>
        /// <returns></returns>
        public string GetInvalidMessage()
        {
            // Returns the text from the last Validate call; it is empty after a call that
            // succeeded.
            return m_InvalidMessage;
        }

        /// <summary>
        /// オブジェクトもコピーする。
        /// </summary>
        /// <param name="obj">コピー先オブジェクト</param>
        public void CopyTo(BEExternalMasterRelationalSetting obj)
        {
            // Only the base copy runs; Elements and the other fields are handled only as far as
            // BusinessEntityBase.CopyTo handles them.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 複製
        /// </summary>
        /// <returns>複製されたインスタンス</returns>
        public new BEExternalMasterRelationalSetting Clone()
        {
            // The cast needs base.Clone to return this runtime type, or it throws
            // InvalidCastException.
            return (BEExternalMasterRelationalSetting)base.Clone();
        }

        /// <summary>
        /// デバッグ用文字列取得
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                // Always yields MasterName alone.
                StringBuilder sb = new StringBuilder();

                sb.Append(MasterName);

                return sb.ToString();
            }
        }

        /// <summary>
        /// エンティティを検証します。
        /// </summary>
        public bool Validate()
        {
            StringBuilder errDetail = new StringBuilder();

            //検証前に前回のメッセージをクリアする。
            m_InvalidMessage = string.Empty;

            try
            {
                // Each check is wrapped separately, so an Id failure still lets the type and the
                // elements be checked.
                BEExternalMasterRelationalSetting.ValidateId(this.Id, true, this.Id);
            }
            catch (TormetoBEException ex)
            {
                errDetail.AppendLine(ex.Message);
            }

            try
            {
                BEExternalMasterRelationalSetting.ValidateExternalMasterType(this.ExternalMasterType, true, this.ExternalMasterType);
            }
            catch (TormetoBEException ex)
            {
                errDetail.AppendLine(ex.Message);
            }

            try
            {
                BEExternalMasterRelationalSetting.ValidateElements(this.Elements, true, this.Elements);
            }
            catch (TormetoBEException ex)
            {
                errDetail.AppendLine(ex.Message);
            }

            // Example: Id 0 together with ExternalMasterType.None gives two lines, and Validate
            // returns false.
            if (errDetail.Length > 0)
            {
                m_InvalidMessage = errDetail.ToString();
                return false;
            }
            return true;
        }
        #endregion
    }
}
