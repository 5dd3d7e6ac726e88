/*
 * Adds Target and Id to BEBuEx; both read whichever of BuGroupEntity or BuEntity the EntityType
 * selects.
 */
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.UIParts.Dialogs {
    public partial class BEBuEx {
        /// <summary>
        /// EntityType の示す方（部門または部門グループ）
        /// </summary>
        public object Target {
            get { return this.EntityType == EntityType.BuGroup ? (object)this.BuGroupEntity : this.BuEntity; }
            set
            {
                // The setter picks the field by the value's runtime type and does not change
                // EntityType. Null goes to BuEntity, and any other type fails the BEBu cast.
                if (value is BEBuGroup buGroup) { this.BuGroupEntity = buGroup; }
                else { this.BuEntity = (BEBu)value; }
            }
        }

        /// <summary>
        /// Target の ID
        /// </summary>
        public int Id {
            get { return this.EntityType == EntityType.BuGroup ? this.BuGroupEntity.Id : this.BuEntity.Id; }
            set
            {
                // Writes into the existing entity that EntityType selects, so that entity must
                // already be set.
                if (this.EntityType == EntityType.BuGroup) { this.BuGroupEntity.Id = value; }
                else { this.BuEntity.Id = value; }
            }
        }
    }
}
