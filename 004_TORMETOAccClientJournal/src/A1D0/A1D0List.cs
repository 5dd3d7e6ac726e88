/*
 * Column classes that turn a BEReserve reservation into display strings for a list, each
 * overriding EntityItem<BEReserve>.GetValue for one column. Most columns pass a field through or
 * map it to a Japanese label. The date columns show "なし" when no next date is set. The count
 * columns hide zero values. The department column looks up the name in a list supplied when the
 * column is built.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using TORMETO.Acc;
using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.UIParts;
using TORMETO.ClientTemplates;
using TORMETO.Controls;
using TORMETO.UITools;
using TORMETO.OutputTools;
using TORMETO.Services;


namespace TORMETO.Acc.Client.Journal.A1D0
{
    /// <summary>
    /// コード列のクラス
    /// </summary>
    public class CodeItem : EntityItem<BEReserve>
    {
        public override string GetValue(BEReserve entity)
        {
            return entity.Code;
        }
    }

    /// <summary>
    /// 名称列のクラス
    /// </summary>
    public class NameItem : EntityItem<BEReserve>
    {
        public override string GetValue(BEReserve entity)
        {
            return entity.Name;
        }
    }

    /// <summary>
    /// 名称（フリガナ）列のクラス
    /// </summary>
    public class KanaItem : EntityItem<BEReserve>
    {
        public override string GetValue(BEReserve entity)
        {
            return entity.Kana;
        }
    }

    /// <summary>
    /// 予約種別列のクラス
    /// </summary>
    public class TypeItem : EntityItem<BEReserve>
    {
        public override string GetValue(BEReserve entity)
        {
            string result = string.Empty;

            // Any type outside these four cases keeps the empty string set above, so the cell is
            // blank.
            switch (entity.Type)
            {
                case ReserveJournalType.Monthly:
                    result = "毎月予約";
                    break;
                case ReserveJournalType.Weekly:
                    result = "毎週予約";
                    break;
                case ReserveJournalType.Daily:
                    result = "毎日予約";
                    break;
                case ReserveJournalType.Once:
                    result = "一回予約";
                    break;
            }
            return result;
        }
    }

    /// <summary>
    /// 次回予約日列のクラス(西暦)
    /// </summary>
    public class ScheduledDateItemSeireki : EntityItem<BEReserve>
    {
        public override string GetValue(BEReserve entity)
        {
            // IntDate.Empty marks a reservation with no next run date, so a fixed label is
            // returned instead of formatting an empty date.
            if (entity.ScheduledDate == IntDate.Empty) return "なし";

            return entity.ScheduledDate.ToSeirekiString("{0:yyyy}年{0,2:%M}月{0,2:%d}日");
        }
    }

    /// <summary>
    /// 次回予約日列のクラス(和暦)
    /// </summary>
    public class ScheduledDateItemWareki : EntityItem<BEReserve>
    {
        public override string GetValue(BEReserve entity)
        {
            if (entity.ScheduledDate == IntDate.Empty) return "なし";

            return entity.ScheduledDate.ToWarekiString("{0:%g}{0,2:%y}年{0,2:%M}月{0,2:%d}日");
        }
    }

    /// <summary>
    /// 予約回数の列クラス
    /// </summary>
    public class TotalCountItem : EntityItem<BEReserve>
    {
        public override string GetValue(BEReserve entity)
        {
            // A zero total shows as a blank cell rather than "0"; any other value, including a
            // negative one, is shown as a number.
            if (entity.TotalCount != 0)
            {
                return entity.TotalCount.ToString();
            }
            else
            {
                return string.Empty;
            }
        }
    }

    /// <summary>
    /// 残回数の列クラス
    /// </summary>
    public class RemainCountItem : EntityItem<BEReserve>
    {
        public override string GetValue(BEReserve entity)
        {
            // With a positive total, the remaining count is shown even when it is 0, so total 12
            // and remaining 0 gives "0". With no positive total, only a non-zero remainder shows:
            // total 0 and remaining 3 gives "3", while both 0 gives a blank.
            if (entity.TotalCount > 0)
            {
                return entity.RemainCount.ToString();
            }
            else if (entity.RemainCount != 0)
            {
                return entity.RemainCount.ToString();
            }
            else
            {
                return string.Empty;
            }
        }
    }

    /// <summary>
    /// 部門名の列クラス
    /// </summary>
    public class MgrNameItem : EntityItem<BEReserve>
    {
        /// <summary>
        /// Departments searched by Id in GetValue.
        /// </summary>
        private List<BEMgr> m_MgrList;

        public MgrNameItem(List<BEMgr> mgrList)
        {
            // A null list leaves the field at its default null.
            if (mgrList != null)
            {
                m_MgrList = mgrList;
            }
        }

        public override string GetValue(BEReserve entity)
        {
            // Find returns the first department whose Id equals the reservation's MgrId, or null
            // if none matches.
            BEMgr mgr = m_MgrList.Find(delegate(BEMgr target) { return target.Id == entity.MgrId; });
            if (mgr != null)
            {
                return mgr.Name;
            }
            else
            {
                // When no department matches, the reservation is labelled as applying to the whole
                // corporation.
                return "指定なし(法人全体)";
            }
        }
    }
}
