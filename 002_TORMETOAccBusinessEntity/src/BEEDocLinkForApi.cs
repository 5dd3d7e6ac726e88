/*
 * Flat transfer shape of a document link for integration files, serialized under the XML type name
 * BEEDocLink. ConvertEntity builds an entity from these values, and SetEntity fills them from an
 * entity. Both methods convert the link type between EDocLinkType and Int16.
 */
using TORMETO.Acc.BusinessEntity.Interfaces;
using System;
using System.Xml.Serialization;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 外部リンク連携ファイル用エンティティ
    /// </summary>
    [Serializable()]
    [XmlType(typeName: nameof(BEEDocLink))]
    public class BEEDocLinkForApi : IEntityConversionForIntegration<BEEDocLink>
    {
        #region プロパティ定義

        /// <summary>
        /// バージョン
        /// </summary>
        public int BEVersion { get; set; } = ApiBEVersion.BEEDocLink.Newest;

        /// <summary>
        /// ID
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 種別
        /// </summary>
        public Int16 LinkType { get; set; }

        /// <summary>
        /// 紐付キー
        /// </summary>
        public Int32 LinkId { get; set; }
        /// <summary>
        /// Detail key of the link, passed straight to and from the entity's LinkDetailId.
        /// </summary>
        public int LinkDetailId { get; set; }

        /// <summary>
        /// URL
        /// </summary>
        public string URL { get; set; }

        /// <summary>
        /// 更新日時
        /// </summary>
        public DateTime UpdateTime { get; set; }

        #endregion

        /// <summary> エンティティへ変換 </summary>
        /// <returns>エンティティ</returns>
        public BEEDocLink ConvertEntity()
        {
            // The Int16 is cast to the enum without a range check. A number with no matching
            // member still produces an entity.
            var ret = new BEEDocLink
            {
                Id = this.Id
                ,LinkType = (EDocLinkType)LinkType
                ,LinkId = LinkId
                ,LinkDetailId = LinkDetailId
                ,URL = URL
                ,UpdateTime = UpdateTime
            };

            return ret;
        }

        /// <summary> エンティティから値設定 </summary>
        /// <param name="entity">エンティティ</param>
        public void SetEntity(BEEDocLink entity)
        {
            // BEVersion is reset to the newest version no matter which version this object was
            // read with.
            this.BEVersion = ApiBEVersion.BEEDocLink.Newest;
            this.Id = entity.Id;
            this.LinkType = (Int16)entity.LinkType;
            this.LinkId = entity.LinkId;
            this.LinkDetailId = entity.LinkDetailId;
            this.URL = entity.URL;
            this.UpdateTime = entity.UpdateTime;
        }
    }
}
