/*
 * Looks up a department group through the reference proxy, by code or else by ID. An empty code
 * with ID 0 counts as "no group" and returns a blank entity. A service error or an empty result
 * returns null, with a message box only when showMessage is set.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Common
{
    public abstract partial class PelrinixReportControllerBase<T>
    {
        /// <summary>
        /// 部門グループを読みます。コードがあればコードで、なければ ID で探します。
        /// </summary>
        /// <param name="code">部門グループコード（空なら ID で探します）</param>
        /// <param name="id">部門グループID</param>
        /// <param name="showMessage">見つからないときにメッセージを出すなら true</param>
        /// <returns>部門グループ（見つからないときは null。コードが空で ID が 0 なら、指定なしとして空の部門グループ）</returns>
        public BEBMG GetBumonGroup(string code, int id, bool showMessage)
        {
            // No service call is made here. Callers can tell this blank entity from null, which
            // means not found.
            if (string.IsNullOrEmpty(code) && id == 0)
            {
                return new BEBMG { bmg_code = string.Empty, bmg_name = string.Empty };
            }
            // The code wins over the ID. An empty code with ID 12 sends (null, 12), while code
            // "A1" with ID 12 sends ("A1", 0).
            BusinessEntityResult<List<BESakuinBmg>> result = CPPelrinixRefFactory.Create().GetBmgList(this.CallerId, string.IsNullOrEmpty(code) ? null : code, string.IsNullOrEmpty(code) ? id : 0);
            if (result.Status != BusinessStatus.Ok)
            {
                if (showMessage)
                {
                    // Shows the service error itself when messages are requested.
                    TormetoBusinessErrorBox.Show(this.MainForm, result);
                }
                return null;
            }
            if (result.Target.Count == 0)
            {
                if (showMessage)
                {
                    TormetoMessageBox.ShowExclamation(this.MainForm, "部門グループが登録されていません。", this.Caption);
                }
                return null;
            }
            // Only the first match is returned, and any further rows are ignored.
            return result.Target[0];
        }
    }
}
