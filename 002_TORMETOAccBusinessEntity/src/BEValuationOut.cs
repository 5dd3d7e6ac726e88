/*
 * Represents one row of the valuation account display master. For one BookType, it holds how each
 * of five accumulated amounts is shown, as a ValuationDisplayType: allowance, depreciation,
 * impairment and the two for intangibles. Validate checks only the Id, collecting any
 * TormetoBEException message into a field that GetInvalidMessage returns until the next call.
 * Clone copies through the base serializer.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 評価勘定の表示マスタへのアクセスに使用する業務エンティティ
    /// </summary>
    [Serializable]
    public class BEValuationOut : BusinessEntityBase, ICloneable, IBusinessEntityBase, IMasterEntity, IMasterIntId, IEntityId, IEntityUpdateTime
    {
        /// <summary>物理テーブル名</summary>
        public const string PhysicalTableName = "ValuationOut";

        /// <summary>マスタ名</summary>
        public const string MasterName = "評価勘定の表示";

        /// <summary>ID の見出し</summary>
        public const string IdCaption = "ID";
        /// <summary>帳票の種類 の見出し</summary>
        public const string BookTypeCaption = "帳票の種類";
        /// <summary>貸倒引当金 の見出し</summary>
        public const string KasidaoreCaption = "貸倒引当金";
        /// <summary>減価償却累計額 の見出し</summary>
        public const string GenkaCaption = "減価償却累計額";
        /// <summary>減損損失累計額 の見出し</summary>
        public const string GensonCaption = "減損損失累計額";
        /// <summary>無形固定資産の減価償却累計額 の見出し</summary>
        public const string MGenkaCaption = "無形固定資産の減価償却累計額";
        /// <summary>無形固定資産の減損損失累計額 の見出し</summary>
        public const string MGensonCaption = "無形固定資産の減損損失累計額";
        /// <summary>更新日付時間 の見出し</summary>
        public const string UpdateTimeCaption = "更新日付時間";

        /// <summary>
        /// Cleared at the start of Validate and set only when it fails.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>ID</summary>
        [ToStringParameter]
        public int Id { get; set; }

        /// <summary>帳票の種類</summary>
        public BookType BookType { get; set; }

        /// <summary>貸倒引当金</summary>
        public ValuationDisplayType Kasidaore { get; set; }

        /// <summary>減価償却累計額</summary>
        public ValuationDisplayType Genka { get; set; }

        /// <summary>減損損失累計額</summary>
        public ValuationDisplayType Genson { get; set; }

        /// <summary>無形固定資産の減価償却累計額</summary>
        public ValuationDisplayType MGenka { get; set; }

        /// <summary>無形固定資産の減損損失累計額</summary>
        public ValuationDisplayType MGenson { get; set; }

        /// <summary>更新日付時間</summary>
        public DateTime UpdateTime { get; set; } = DateTime.MinValue;

        /// <summary>登録、更新、表示に使用する名称</summary>
        public string DisplayEntity
        {
            // Unlike BETsConnectionItem, no name is appended because this entity has none, so
            // every row shows the same text.
            get { return MasterName; }
        }

        /// <summary>IDを検証します。</summary>
        public static bool ValidateId(int id, bool throwOnError = true, object tag = null)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(id, 0, IdCaption, tag);
            });
        }

        /// <summary>全項目を検証し、誤りを1行ずつ保持します。</summary>
        public bool Validate()
        {
            // A new builder on each call, so messages never carry over from an earlier validation.
            var error = new StringBuilder();
            m_InvalidMessage = string.Empty;
            // Only the Id is checked. The BookType and display-type fields are not validated, so
            // any value stored in them passes Validate.
            try { ValidateId(this.Id, true, this.Id); } catch (TormetoBEException ex) { error.AppendLine(ex.Message); }
            // Example: an Id error gives false and a single message line ending in a line break.
            if (error.Length > 0)
            {
                m_InvalidMessage = error.ToString();
                return false;
            }
            return true;
        }

        /// <summary>検証で見つかった誤りを返します。</summary>
        public string GetInvalidMessage()
        {
            return m_InvalidMessage;
        }

        /// <summary>複製(明細も複製します)</summary>
        public new BEValuationOut Clone()
        {
            return (BEValuationOut)base.CloneBySerializer();
        }

        /// <summary>
        /// Lets ICloneable callers get the same copy as the typed Clone.
        /// </summary>
        object ICloneable.Clone()
        {
            return this.Clone();
        }
    }
}
