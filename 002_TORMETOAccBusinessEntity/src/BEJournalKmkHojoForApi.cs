/*
 * Flat XML-serializable form of BEJournalKmkHojo used for the integration API and written under
 * the XML type name BEJournalKmkHojo. ConvertEntity builds the business entity from it, and
 * SetEntity fills it from one. The two methods map an absent (null) id to 0 and a 0 id back to
 * null, and cast the side between short and DrCrMode.
 */
using System.Xml.Serialization;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 指定科目情報を表します。(連携API用)
    /// </summary>
    [XmlType("BEJournalKmkHojo")]
    public class BEJournalKmkHojoForApi :
        Interfaces.IEntityConversionForIntegration<BEJournalKmkHojo>
    {
        #region プロパティ

        /// <summary>
        /// 貸借区分
        /// </summary>
        public short DrCrMode { get; set; }

        /// <summary>
        /// 主科目ID
        /// </summary>
        public int? KmkId { get; set; }

        /// <summary>
        /// 補助・中科目ID
        /// </summary>
        public int? HojoId { get; set; }

        /// <summary>
        /// 小科目ID
        /// </summary>
        public int? ShoId { get; set; }

        /// <summary>
        /// 数字１
        /// </summary>
        public string Number1 { get; set; } = string.Empty;

        /// <summary>
        /// 数字２
        /// </summary>
        public string Number2 { get; set; } = string.Empty;
        #endregion

        #region コンストラクタ

        /// <summary>
        /// 指定科目情報を表すクラスのコンストラクタです。
        /// </summary>
        public BEJournalKmkHojoForApi()
        {
            // Ids start as null, so an id left out of the input reaches ConvertEntity as absent
            // and becomes 0.
            this.KmkId = null;
            this.HojoId = null;
            this.ShoId = null;
        }

        #endregion

        #region メソッド

        /// <summary>
        /// Nothing is checked here. The short side is cast straight to DrCrMode, and a C# enum cast
        /// keeps a number with no matching member, so that check is left to
        /// BEJournalKmkHojo.Validate. Number1 and Number2 are copied as given.
        /// </summary>
        public BEJournalKmkHojo ConvertEntity()
        {
            var entity = new BEJournalKmkHojo() ;

            entity.DrCrMode = (DrCrMode)this.DrCrMode;
            if (KmkId != null)
            {
                entity.KmkId = KmkId.Value;
            }
            else
            {
                entity.KmkId = 0;
            }
            if (HojoId != null)
            {
                entity.HojoId = HojoId.Value;
            }
            else
            {
                entity.HojoId = 0;
            }
            if (ShoId != null)
            {
                entity.ShoId = ShoId.Value;
            }
            else
            {
                entity.ShoId = 0;
            }
            entity.Number1 = Number1;
            entity.Number2 = Number2;

            return entity;
        }

        /// <summary>
        /// Inverse of ConvertEntity: an id of 0 becomes null. For example, KmkId 15, HojoId 0 and
        /// ShoId 0 come out as 15, null and null, and convert back to 15, 0 and 0.
        /// </summary>
        public void SetEntity(BEJournalKmkHojo entity)
        {
            this.DrCrMode =  (short)entity.DrCrMode;
            if (entity.KmkId == 0)
            {
                KmkId = null;
            }
            else
            {
                KmkId = entity.KmkId;
            }
            if (entity.HojoId == 0)
            {
                HojoId = null;
            }
            else
            {
                HojoId = entity.HojoId;
            }
            if (entity.ShoId == 0)
            {
                ShoId = null;
            }
            else
            {
                ShoId = entity.ShoId;
            }
            Number1 = entity.Number1;
            Number2 = entity.Number2;
        }
        #endregion
    }
}
