using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 会計部門グループ（事業グループ）を選ぶ画面（<see cref="AccBuGroupController"/>）を開くコントローラです。
    /// </summary>
    public interface IBuGroupOwner
    {
        /// <summary>ログオンユーザ</summary>
        BEAreaUser LogOnUser { get; }

        /// <summary>選んでいる会計部門グループ</summary>
        BEBuGroup BuGroup { get; }

        /// <summary>選べる会計部門グループ</summary>
        List<BEBuGroup> BuGroupList { get; }

        /// <summary>クライアント処理情報</summary>
        ClientProcessInfo ClientInfo { get; }

        /// <summary>選び直した会計部門グループをログオンユーザに入れて知らせます。</summary>
        void UpdateBuGroup(BEAreaUser logOnUser);
    }
}
