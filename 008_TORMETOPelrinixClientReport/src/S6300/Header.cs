/*
 * Builds the heading band of the payment detail report. It is an OutputEntity created with only
 * the condition, so no row data is copied in. Its properties give the key-1 caption, the title
 * chosen by Key3, the date-range text and a fixed row type. ChangeKey1 stores the code and name
 * that Key1Title reads, so call it before reading the caption for each new key-1 group.
 */
#region using

using System;

using TORMETO.BaseFramework;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;

#endregion

namespace TORMETO.Pelrinix.Client.Report.S6300
{
    /// <summary>
    /// ヘッダの帳票項目を表します。
    /// </summary>
    internal class Header : OutputEntity
    {
      #region Key1Title

      /// <summary>
      /// Key1Titleを取得します。
      /// </summary>
      public string Key1Title
      {
        get
        {
          // With no key 1 the caption is empty. Otherwise the key's label is trimmed, padded to
          // width 10 and joined to the formatted code by a full-width colon. A department group is
          // formatted with the BumonKeta digit setting, and every other key uses the generic code
          // formatter.
          switch (this.Condition.Key1)
          {
            case KomokuID.None:
              return string.Empty;
            case KomokuID.BumonGroup:
              //部門グループだけ大幅部門コードの桁設定 2015.04.27
              return KomokuEdit.EditBunruiId(this.Condition.Key1, this.Condition.SysInfo, true)
            .TrimEnd().PadRightSpace(10) + "：" + KomokuEdit.EditFormBumonGroupCode(this.Condition.SysInfo.BumonKeta, this.Key1Code, this.Key1Mei1);
            default:
              return KomokuEdit.EditBunruiId(this.Condition.Key1, this.Condition.SysInfo, true)
            .TrimEnd().PadRightSpace(10)+ "：" + KomokuEdit.EditCode(this.Condition.Key1, this.Condition.SysInfo, this.Key1Code, this.Key1Mei1);
          }
        }
      }
      #endregion

        #region RowType

        /// <summary>
        /// RowTypeを取得します。
        /// </summary>
        public override string RowType
        {
            get
            {
                return Header.RowTypeNames.Header;
            }
            // Assignments are discarded, so the row type stays Header whatever a caller sets.
            set
            {
                return;
            }
        }
        #endregion

        #region Title

        /// <summary>
        /// Titleを取得します。
        /// </summary>
        public string Title
        {
            get
            {
                // Key3 picks one of three titles, and two IDs map to each title. Any other Key3
                // throws an argument exception, so a new Key3 choice needs a case here.
                switch (this.Condition.Key3)
                {
                    case KomokuID.Shiharaisaki:
                    // キー３の一覧（ReportController.GetKey3IDList）と版下の選択は支払先をこの名前で持つ
                    case KomokuID.PelrinixShiharaiSyubetsu:
                        return "支払先別・支払明細表";
                    case KomokuID.ShiharaiHizuke:
                    case KomokuID.Shiharaibi:
                        return "支払日別・支払明細表";
                    case KomokuID.TaishoSeisandai:
                    case KomokuID.TaishoSeisanbi:
                        return "対象精算日別・支払明細表";
                    default:
                        throw new TormetoArgumentException();
                }
            }
        }
        #endregion

        #region TitleOther

        /// <summary>
        /// TitleOtherを取得します。
        /// </summary>
        public string TitleOther
        {
            get
            {
                // The range runs from CalcDateFrom to CalcDateTo and is formatted with the
                // condition's Nengo era setting.
                return
                     KomokuEdit.EditDateFromTo(this.Condition.SysInfo.Nengo, this.Condition.CalcDateFrom, this.Condition.CalcDateTo);
            }
        }
        #endregion


        /// <summary>
        /// Only the code and the first name are replaced. Key1Title reads them on its next call.
        /// </summary>
        public void ChangeKey1(string key1Code, string key1Name)
        {
            this.Key1Code = key1Code;
            this.Key1Mei1 = key1Name;
        }


        /// <summary>
        /// The null target makes the base constructor skip copying, so every row field keeps its
        /// default until ChangeKey1 sets the key-1 values.
        /// </summary>
        public Header(BES6300Condition condition): base(null,condition)
         {
         }
    }
}
