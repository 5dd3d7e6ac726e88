/*
 * Updates one field, ReserveAnnounce, on a user's stored accounting row and returns the user
 * re-read through Find.
 */
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.DataAccess;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessComponent
{
    public partial class BCAreaUser
    {
        /// <summary>
        /// 利用者の予約伝票のお知らせ日数を更新し、更新後の利用者を返します（他で削除・変更されていればエラー）。
        /// </summary>
        public virtual BusinessEntityResult<BEAreaUser> ModifyReserveAnnounce(BEAreaUser areaUser)
        {
            var result = new BusinessEntityResult<BEAreaUser>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            var daAccAreaUser = new DAAccAreaUser();
            BEAccAreaUser accUser = daAccAreaUser.Select(new BEAccAreaUserCondition { Id = areaUser.Id, IdOperator = WhereQueryOperator.Equal }, true).FirstOrDefault();
            if (accUser == null)
            {
                return MasterRecordTools.HasBeenDeleted(result, FunctionType.ModifyReserveAnnounce, "BCARU", "利用者");
            }
            // Copying onto the freshly read row keeps every other accounting column as stored; no
            // lock is taken or released here, unlike Modify.
            accUser.ReserveAnnounce = areaUser.ReserveAnnounce;
            int updatedCount;
            daAccAreaUser.Update(accUser, out updatedCount);
            // Zero updated rows ends with an edit error, so the re-read below runs only after a
            // write.
            if (updatedCount == 0)
            {
                return MasterRecordTools.HasBeenEdit(result, FunctionType.ModifyReserveAnnounce, "BCARU", "利用者");
            }
            result.Target = this.Find(new BEAreaUserCondition { Id = areaUser.Id }).Target.FirstOrDefault();
            return result;
        }
    }
}
