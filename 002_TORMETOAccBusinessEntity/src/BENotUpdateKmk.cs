/*
 * Holds the code and formal name of a main subject and of a middle subject, going by the captions.
 * Unlike the string in the setting element, these string fields have no initializer and start as
 * null. Setters store values unchanged. Validate always returns true, and the caption constants
 * are not used by any method here.
 */
using TORMETO.BaseFramework;
using System;
using System.Text;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 未更新科目 のエンティティ
    /// </summary>
    [Serializable]
    public class BENotUpdateKmk : BusinessEntityBase, IMasterEntity, ICloneable
    {
        /// マスター名(参照用)
        public const string MasterName = "未更新科目";

        /// <summary>
        /// Not referenced by any method in this class, since there is no validator.
        /// </summary>
        public const string KmkCodeCaption = "主科目コード";
        /// <summary>
        /// 主科目コード
        /// </summary>
        private string m_KmkCode;

        /// <summary>
        /// 主科目コード のプロパティ
        /// </summary>
        [ToStringParameter]
        public string KmkCode
        {
            // Returns null until a value is assigned; none of the four string properties supplies
            // a default.
            get { return m_KmkCode;  }
            set { m_KmkCode = value; } 
        }

        public const string KmkFormalNameCaption = "主科目正式名称";
        /// <summary>
        /// 主科目正式名称
        /// </summary>
        private string m_KmkFormalName;

        /// <summary>
        /// 主科目正式名称 のプロパティ
        /// </summary>
        [ToStringParameter]
        public string KmkFormalName
        {
            get { return m_KmkFormalName;  }
            set { m_KmkFormalName = value; } 
        }

        public const string CyuCodeCaption = "中科目コード";
        /// <summary>
        /// 中科目コード
        /// </summary>
        private string m_CyuCode;

        /// <summary>
        /// 中科目コード のプロパティ
        /// </summary>
        [ToStringParameter]
        public string CyuCode
        {
            get { return m_CyuCode;  }
            set { m_CyuCode = value; } 
        }

        public const string CyuFormalNameCaption = "中科目正式名称";
        /// <summary>
        /// 中科目正式名称
        /// </summary>
        private string m_CyuFormalName;

        /// <summary>
        /// 中科目正式名称 のプロパティ
        /// </summary>
        public string CyuFormalName
        {
            // CyuFormalName is the only one of the four properties without ToStringParameter.
            get { return m_CyuFormalName;  }
            set { m_CyuFormalName = value; } 
        }

        /// <summary>
        /// エラーメッセージ
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        #region Methods
        /// <summary>
        /// エンティティの検証結果を取得します。
        /// </summary>
        /// <returns></returns>
        public string GetInvalidMessage()
        {
            // Always an empty string, because Validate never sets the field.
            return m_InvalidMessage;
        }

        /// <summary>
        /// オブジェクトもコピーする。
        /// </summary>
        /// <param name="obj">コピー先オブジェクト</param>
        public void CopyTo(BENotUpdateKmk obj)
        {
            // Only the base copy runs here.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 複製
        /// </summary>
        /// <returns>複製されたインスタンス</returns>
        public new BENotUpdateKmk Clone()
        {
            // The cast needs base.Clone to return this runtime type, or it throws
            // InvalidCastException.
            return (BENotUpdateKmk)base.Clone();
        }

        /// <summary>
        /// デバッグ用文字列取得
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                // Returns MasterName alone, without the codes or names.
                sb.Append(MasterName);

                return sb.ToString();
            }
        }

        /// <summary>
        /// エンティティを検証します。
        /// </summary>
        public bool Validate()
        {
            // Nothing is checked, so null or empty codes and names pass.
            return true;
        }
        #endregion
    }
}
