using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.UIParts.Dialogs {
    public partial class BEBuEx {
        /// <summary>
        /// EntityType の示す方（部門または部門グループ）
        /// </summary>
        public object Target {
            get { return this.EntityType == EntityType.BuGroup ? (object)this.BuGroupEntity : this.BuEntity; }
        }

        /// <summary>
        /// Target の ID
        /// </summary>
        public int Id {
            get { return this.EntityType == EntityType.BuGroup ? this.BuGroupEntity.Id : this.BuEntity.Id; }
        }
    }
}
