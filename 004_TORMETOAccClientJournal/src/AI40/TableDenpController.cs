/*
 * Builds a journal detail entry table controller that hands its table, input program class and
 * controller unchanged to JournalTableController and overrides only the check that decides whether
 * the F8 key is suppressed.
 */
using TORMETO.BaseFramework;
using TORMETO.BusinessEntity;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts;
using TORMETO.Acc.ClientProxy;
using TORMETO.Controls;

namespace TORMETO.Acc.Client.Journal.AI40
{
    /// <summary>
    /// 仕訳明細入力表コントローラクラス
    /// </summary>
    public class TableDenpController : JournalTableController
    {
        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="table"></param>
        /// <param name="inputClass"></param>
        /// <param name="controller"></param>
        public TableDenpController(TormetoTable table, InputProgramClass inputClass, IComp controller)
            : base(table, inputClass, controller)
        {
        }

        #endregion

        #region メソッド　

        /// <summary>
        /// F8Key抑止
        /// </summary>
        /// <param name="drCrMode"></param>
        protected override bool IsSuppressF8Key(DrCrMode drCrMode)
        {
            // The drCrMode argument is not read, so this table never suppresses F8, whatever mode
            // is passed in.
            return false;
        }

        #endregion

    }
}
