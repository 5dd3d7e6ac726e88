/*
 * Flat API copy of a [管理領域] user that serializes as BEAreaUser and maps Id, UserId, NameCache and
 * UpdateTime to and from the BEAreaUser entity. SetEntity fills this object from an entity, and
 * ConvertEntity builds a new entity from it.
 */
using System;
using System.Xml.Serialization;
using TORMETO.Acc.BusinessEntity.Interfaces;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 連携用ユーザークラス
    /// </summary>
    [Serializable]
    [XmlType("BEAreaUser")]
    public class BEAreaUserForApi :
        IEntityConversionForIntegration<BEAreaUser>
    {
        /// <summary>
        /// エンティティバージョン
        /// </summary>
        public int BEVersion { get; set; }

        /// <summary>
        /// [管理領域]ユーザーID
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// ユーザーID
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        /// Copied from the entity's NameCache by SetEntity and back into it by ConvertEntity.
        /// </summary>
        public string NameCache { get; set; }

        /// <summary>
        /// 更新日時
        /// </summary>
        public DateTime UpdateTime { get; set; }

        /// <summary>
        /// エンティティから設定するメソッド
        /// </summary>
        /// <param name="entity">エンティティ</param>
        public void SetEntity(BEAreaUser entity)
        {
            // Stamped with 100 whatever the entity holds. A null entity throws
            // NullReferenceException at the next line.
            BEVersion = 100;

            Id = entity.Id;
            UserId = entity.UserId;
            NameCache = entity.NameCache;

            UpdateTime = entity.UpdateTime;
        }

        /// <summary>
        /// エンティティに変換して返すメソッド
        /// </summary>
        /// <returns>エンティティ</returns>
        public BEAreaUser ConvertEntity()
        {
            // BEVersion is not passed on, and any other BEAreaUser members keep their defaults.
            var entity = new BEAreaUser()
            {
                Id = this.Id,
                UserId = this.UserId,
                NameCache = this.NameCache,

                UpdateTime = this.UpdateTime,
            };

            return entity;
        }
    }
}
