/*
 * Converts account, sub-account, class, division and department masters into BERefEntityEx rows,
 * which the extended reference dialog lists together. Each row keeps its source entity in Target
 * and records its parent's Id and kind, so rows from different masters form one parent-linked
 * list. Top-level kinds use parent Id 0 and their own kind as the parent kind.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// 参照ダイアログ（拡張）に並べる項目（BERefEntityEx）をマスタから作ります。
    /// </summary>
    public static class RefDialogCommonTools
    {
        /// <summary>科目（親なし）</summary>
        public static IEnumerable<BERefEntityEx> ConvertKmkToEntityEx(IEnumerable<BEKmk> kmkList)
        {
            // Select is deferred, so the rows are built only when the result is enumerated.
            // kmkList must not be null.
            return kmkList.Select(kmk => new BERefEntityEx { Id = kmk.Id, EntityType = EntityType.Kmk, ParentId = 0, ParentEntityType = EntityType.Kmk, Target = kmk });
        }

        /// <summary>補助・中区分（親は科目）と小区分（親は中区分）</summary>
        public static IEnumerable<BERefEntityEx> ConvertHojoToEntityEx<THojo>(IEnumerable<THojo> hojoList) where THojo : BEHojoSimple
        {
            foreach (THojo hojo in hojoList)
            {
                // Sub-accounts and Cyu classes hang under their account through KmkId. Sho classes
                // hang under their Cyu class through CyuId. Any other HojoType produces no row.
                switch (hojo.HojoType)
                {
                    case HojoType.Hojo:
                        yield return new BERefEntityEx { Id = hojo.Id, EntityType = EntityType.Hojo, ParentId = hojo.KmkId, ParentEntityType = EntityType.Kmk, Target = hojo };
                        break;
                    case HojoType.Cyu:
                        yield return new BERefEntityEx { Id = hojo.Id, EntityType = EntityType.Cyu, ParentId = hojo.KmkId, ParentEntityType = EntityType.Kmk, Target = hojo };
                        break;
                    case HojoType.Sho:
                        yield return new BERefEntityEx { Id = hojo.Id, EntityType = EntityType.Sho, ParentId = hojo.CyuId, ParentEntityType = EntityType.Cyu, Target = hojo };
                        break;
                }
            }
        }

        /// <summary>会計区分（親なし）</summary>
        public static IEnumerable<BERefEntityEx> ConvertMgrToEntityEx(IEnumerable<BEMgr> mgrList)
        {
            return mgrList.Select(mgr => new BERefEntityEx { Id = mgr.Id, EntityType = EntityType.Mgr, ParentId = 0, ParentEntityType = EntityType.Mgr, Target = mgr });
        }

        /// <summary>部門（親は会計区分）</summary>
        public static IEnumerable<BERefEntityEx> ConvertBuToEntityEx(IEnumerable<BEBu> buList)
        {
            // Departments point to their division through MgrId.
            return buList.Select(bu => new BERefEntityEx { Id = bu.Id, EntityType = EntityType.Bu, ParentId = bu.MgrId, ParentEntityType = EntityType.Mgr, Target = bu });
        }
    }
}
