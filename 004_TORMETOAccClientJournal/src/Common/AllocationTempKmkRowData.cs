/*
 * Holds one row of an allocation sheet with a From side and a To side, each made of a Kmk, a Hojo
 * and a Sho, together with the stored BEAllocationTempKmk record behind the row. Server data
 * arrives through SetAllocationTempKmk, which resolves the stored IDs via lookup dictionaries and
 * marks the row as existing. Edits go through SetKmkData, SetHojoData and SetShoData, and each of
 * these also overwrites the levels below the one it sets. Retrieve writes the current IDs into the
 * existing record, or into a new one for an unsaved row, and reports whether anything changed. The
 * remaining helpers find the lowest filled level on a side, check that level for unfilled
 * children, and decide whether a row may be copied into another.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts.Dialogs;

namespace TORMETO.Acc.Client.Journal.Common {
    /// <summary>振替振分シート科目情報</summary>
    internal class AllocationTempKmkRowData {
        /// <summary>
        /// 仮登録情報
        /// </summary>
        public BEAllocationTempKmk AllocationTempKmk { get; private set; }

        /// <summary>
        /// 管轄情報
        /// </summary>
        public BEMgr Mgr { get; private set; }

        /// <summary>
        /// 部門情報
        /// </summary>
        public BEBu Bu { get; private set; }

        /// <summary>
        /// 借方科目情報
        /// </summary>
        public BEKmk FromKmk { get; set; }

        /// <summary>
        /// 借方補助情報
        /// </summary>
        public BEHojoSimple FromHojo { get; set; }

        /// <summary>
        /// 借方枝情報
        /// </summary>
        public BEHojoSimple FromSho { get; set; }

        /// <summary>
        /// 貸方科目情報
        /// </summary>
        public BEKmk ToKmk { get; set; }

        /// <summary>
        /// 貸方補助情報
        /// </summary>
        public BEHojoSimple ToHojo { get; set; }

        /// <summary>
        /// 貸方枝情報
        /// </summary>
        public BEHojoSimple ToSho { get; set; }

        /// <summary>
        /// 借方科目が枝管理設定かどうか
        /// </summary>
        public KmkState FromKmkState {
            get {
                // With no Kmk the state is None. Hojo takes precedence over Cyu when
                // GetHojoEnabled and GetCyuEnabled are both true for the Kmk.
                if (this.FromKmk == null) {
                    return KmkState.None;
                }
                if (JournalCommonTools.GetHojoEnabled(this.FromKmk)) {
                    return KmkState.Hojo;
                }
                if (JournalCommonTools.GetCyuEnabled(this.FromKmk)) {
                    return KmkState.Cyu;
                }
                return KmkState.None;
            }
        }

        /// <summary>
        /// 貸方科目が枝管理設定かどうか
        /// </summary>
        public KmkState ToKmkState {
            get {
                // Applies the same precedence as FromKmkState, but to ToKmk.
                if (this.ToKmk == null) {
                    return KmkState.None;
                }
                if (JournalCommonTools.GetHojoEnabled(this.ToKmk)) {
                    return KmkState.Hojo;
                }
                if (JournalCommonTools.GetCyuEnabled(this.ToKmk)) {
                    return KmkState.Cyu;
                }
                return KmkState.None;
            }
        }

        /// <summary>
        /// 借方補助が枝入力可能かどうか
        /// </summary>
        public bool FromShoEnabled {
            get {
                // A Sho can be entered only when the Kmk is in Cyu state and GetShoEnabled allows
                // it for the chosen Hojo; in Hojo state this is always false.
                return this.FromKmkState == KmkState.Cyu && JournalCommonTools.GetShoEnabled(this.FromHojo);
            }
        }

        /// <summary>
        /// 貸方補助が枝入力可能かどうか
        /// </summary>
        public bool ToShoEnabled {
            get {
                // Applies the same rule as FromShoEnabled, but to the To side.
                return this.ToKmkState == KmkState.Cyu && JournalCommonTools.GetShoEnabled(this.ToHojo);
            }
        }

        /// <summary>
        /// データベースに存在しているか
        /// </summary>
        private bool m_ExistsDatabase = false;

        /// <summary>
        /// 振替モードかどうか
        /// </summary>
        private readonly bool m_FundTradeMode;

        /// <summary>
        /// 振替振分シート科目情報のコンストラクタ
        /// </summary>
        /// <param name="beMgr">管轄情報</param>
        /// <param name="beBu">部門情報</param>
        /// <param name="fundTradeMode">振替モード</param>
        public AllocationTempKmkRowData(BEMgr beMgr, BEBu beBu, bool fundTradeMode) {
            this.Mgr = beMgr;
            this.Bu = beBu;
            // This is used only to seed FundTradeMode when Retrieve has to create a new record.
            m_FundTradeMode = fundTradeMode;
        }

        /// <summary>
        /// サーバから取得したデータを設定する
        /// </summary>
        /// <param name="beAllocationTempKmk">仮登録情報</param>
        /// <param name="kmkDict">科目情報</param>
        /// <param name="hojoDict">補助情報</param>
        public void SetAllocationTempKmk(BEAllocationTempKmk beAllocationTempKmk, Dictionary<int, BEKmk> kmkDict, Dictionary<int, BEHojoSimple> hojoDict) {
            // 借方科目行情報
            if (kmkDict.ContainsKey(beAllocationTempKmk.FromKmkId)) {
                // An ID missing from its dictionary leaves the property unchanged, which is null
                // on a freshly constructed row.
                this.FromKmk = kmkDict[beAllocationTempKmk.FromKmkId];
            }
            if (hojoDict.ContainsKey(beAllocationTempKmk.FromHojoId)) {
                this.FromHojo = hojoDict[beAllocationTempKmk.FromHojoId];
            }
            // Sho IDs are looked up in the same dictionary as Hojo IDs.
            if (hojoDict.ContainsKey(beAllocationTempKmk.FromShoId)) {
                this.FromSho = hojoDict[beAllocationTempKmk.FromShoId];
            }

            // 貸方科目行情報
            if (kmkDict.ContainsKey(beAllocationTempKmk.ToKmkId)) {
                this.ToKmk = kmkDict[beAllocationTempKmk.ToKmkId];
            }
            if (hojoDict.ContainsKey(beAllocationTempKmk.ToHojoId)) {
                this.ToHojo = hojoDict[beAllocationTempKmk.ToHojoId];
            }
            if (hojoDict.ContainsKey(beAllocationTempKmk.ToShoId)) {
                this.ToSho = hojoDict[beAllocationTempKmk.ToShoId];
            }

            this.AllocationTempKmk = beAllocationTempKmk;
            // From here on, Retrieve updates this loaded record instead of creating a new one.
            m_ExistsDatabase = true;
        }

        /// <summary>
        /// 科目を設定する
        /// </summary>
        /// <param name="isFrom">借方か</param>
        /// <param name="beKmk">科目情報</param>
        public void SetKmkData(bool isFrom, BEKmk beKmk, BEHojoSimple beHojo, BEHojoSimple beSho) {
            // 科目情報
            this.SetKmk(isFrom, beKmk);
            // Setting a Kmk also replaces the Hojo and Sho on the same side, so callers pass the
            // lower levels, possibly null, along with it.
            this.SetHojo(isFrom, beHojo);
            this.SetSho(isFrom, beSho);
        }

        /// <summary>
        /// 補助を設定する
        /// </summary>
        /// <param name="isFrom">借方か</param>
        /// <param name="beHojo">補助情報</param>
        public void SetHojoData(bool isFrom, BEHojoSimple beHojo, BEHojoSimple beSho) {
            // 補助情報
            this.SetHojo(isFrom, beHojo);
            // In the same way, replacing the Hojo also replaces the Sho on that side.
            this.SetSho(isFrom, beSho);
        }

        /// <summary>
        /// 枝を設定する
        /// </summary>
        /// <param name="isFrom">借方か</param>
        /// <param name="beSho">枝情報</param>
        public void SetShoData(bool isFrom, BEHojoSimple beSho) {
            // 枝情報
            this.SetSho(isFrom, beSho);
        }

        /// <summary>
        /// 科目情報を取得する
        /// </summary>
        /// <param name="isFrom">借方かどうか</param>
        /// <returns>科目情報</returns>
        public BEKmk GetKmk(bool isFrom) {
            if (isFrom) {
                return this.FromKmk;
            }
            return this.ToKmk;
        }

        /// <summary>
        /// 補助情報を取得する
        /// </summary>
        /// <param name="isFrom">借方かどうか</param>
        /// <returns>補助情報</returns>
        public BEHojoSimple GetHojo(bool isFrom) {
            if (isFrom) {
                return this.FromHojo;
            }
            return this.ToHojo;
        }

        /// <summary>
        /// 枝情報を取得する
        /// </summary>
        /// <param name="isFrom">借方か</param>
        /// <returns>枝情報</returns>
        public BEHojoSimple GetSho(bool isFrom) {
            if (isFrom) {
                return this.FromSho;
            }
            return this.ToSho;
        }

        /// <summary>
        /// 最下行の設定状況チェック
        /// </summary>
        /// <param name="errorKmkType">エラー時のエンティティタイプ</param>
        /// <param name="errorIsFrom">エラー時の譲受側区分</param>
        /// <returns>整合性</returns>
        public bool ValidateBottomSetting(out EntityType errorKmkType, out bool errorIsFrom) {
            // When the row passes, the outputs stay None and false.
            errorKmkType = EntityType.None;
            errorIsFrom = false;

            // The From side is checked before the To side, so when both are incomplete the From
            // error is the one reported.
            var chekDataList = new List<PTuple<bool, EntityType>>() {
                new PTuple<bool,EntityType>(true,this.GetBottomType(true)), new PTuple<bool,EntityType>(false,this.GetBottomType(false)) };

            foreach (var chekData in chekDataList) {
                switch (chekData.Item2) {
                    // A bottom at Kmk is incomplete if that Kmk has Hojo children, which are
                    // checked first, or Cyu children; for example, HojoCount 3 reports
                    // EntityType.Hojo for that side.
                    case EntityType.Kmk:
                        // 最下行科目が科目であるもの
                        if (0 < this.GetKmk(chekData.Item1).HojoCount) {
                            errorKmkType = EntityType.Hojo;
                            errorIsFrom = chekData.Item1;
                            return false;
                        } else if (0 < this.GetKmk(chekData.Item1).CyuCount) {
                            errorKmkType = EntityType.Cyu;
                            errorIsFrom = chekData.Item1;
                            return false;
                        }
                        break;

                    // A bottom at Cyu is incomplete while the selected Hojo still has Sho
                    // children.
                    case EntityType.Cyu:
                        // 最下行科目が枝であるもの
                        if (0 < this.GetHojo(chekData.Item1).ShoCount) {
                            errorKmkType = EntityType.Sho;
                            errorIsFrom = chekData.Item1;
                            return false;
                        }
                        break;

                    // Bottom types Hojo, Sho and None pass without further checks.
                    default:
                        break;
                }

            }
            return true;
        }


        /// <summary>
        /// 行コピーできるかチェックする
        /// </summary>
        /// <param name="entityType">チェック対象のエンティティタイプ</param>
        /// <param name="isFrom">譲渡側か</param>
        /// <param name="copyRowData">コピー対象のデータ</param>
        /// <returns>true:コピー可、false:コピー不可</returns>
        public bool ValidateCopyOnLine(EntityType entityType, bool isFrom, AllocationTempKmkRowData copyRowData) {
            // A copy fills one empty level from copyRowData, so this row must lack that level and
            // the source row must have it.
            if (this.ExistKmkEntity(entityType, isFrom) ||
                !copyRowData.ExistKmkEntity(entityType, isFrom)) {
                //現在行の情報があるか、コピー対象の情報がなければコピー不可
                return false;
            }

            // A Hojo or Cyu may be copied only when both rows hold the same Kmk ID; for example,
            // Kmk 10 here and 12 in the source refuses the copy.
            if (((entityType == EntityType.Hojo) || (entityType == EntityType.Cyu)) &&
                (!this.ExistKmkEntity(EntityType.Kmk, isFrom) ||
                this.GetKmkEntityId(EntityType.Kmk, isFrom) != copyRowData.GetKmkEntityId(EntityType.Kmk, isFrom))) {

                return false;
            }

            // A Sho likewise needs a set Hojo with a matching ID above it.
            if (((entityType == EntityType.Sho)) &&
                (!this.ExistKmkEntity(EntityType.Hojo, isFrom) ||
                this.GetKmkEntityId(EntityType.Hojo, isFrom) != copyRowData.GetKmkEntityId(EntityType.Hojo, isFrom))) {
                return false;
            }

            return true;
        }


        /// <summary>
        /// 科目の編集内容を仮登録情報に反映する
        /// </summary>
        /// <returns>true:変更あり、false:変更なし</returns>
        public bool Retrieve() {
            BEAllocationTempKmk beAllocationTempKmk = null;

            // An existing row updates its loaded record in place; a new row gets a fresh record
            // carrying the Mgr ID, the Bu ID and the mode.
            if (m_ExistsDatabase) {
                beAllocationTempKmk = this.AllocationTempKmk;
            } else {
                beAllocationTempKmk = new BEAllocationTempKmk() {
                    MgrId = this.Mgr.Id,
                    BuId = this.Bu.GetId(),
                    FundTradeMode = m_FundTradeMode,
                };
            }

            // When nothing differs the method returns false and AllocationTempKmk is left as it
            // was, so a new row with no difference is not given a record.
            if (this.EqualsKmk(beAllocationTempKmk)) {
                return false;
            }
            // The same GetId values that EqualsKmk compared are written here for all six levels.
            beAllocationTempKmk.FromKmkId = this.FromKmk.GetId();
            beAllocationTempKmk.FromHojoId = this.FromHojo.GetId();
            beAllocationTempKmk.FromShoId = this.FromSho.GetId();

            beAllocationTempKmk.ToKmkId = this.ToKmk.GetId();
            beAllocationTempKmk.ToHojoId = this.ToHojo.GetId();
            beAllocationTempKmk.ToShoId = this.ToSho.GetId();

            // For a new row this assigns the fresh record; m_ExistsDatabase stays false, so a
            // later Retrieve builds another new record instead of reusing this one.
            this.AllocationTempKmk = beAllocationTempKmk;
            return true;
        }

        /// <summary>
        /// 親のIDを取得する
        /// </summary>
        /// <param name="entityType">エンティティタイプ</param>
        /// <param name="isFrom">借方かどうか</param>
        /// <returns>IDの値</returns>
        public int GetParentId(EntityType entityType, bool isFrom) {
            // Hojo and Cyu sit under Kmk, and Sho sits under Hojo; Kmk and None have no parent and
            // throw.
            switch (entityType) {
                case EntityType.Hojo:
                case EntityType.Cyu:
                    return GetKmkEntityId(EntityType.Kmk, isFrom);

                case EntityType.Sho:
                    return GetKmkEntityId(EntityType.Hojo, isFrom);

                default:
                    throw new TORMETO.BaseFramework.TormetoException("想定していないエンティティタイプが設定されています。");
            }
        }

        /// <summary>
        /// 最下行科目を取得する
        /// </summary>
        /// <param name="isFrom">借方かどうか</param>
        /// <returns>IDの値</returns>
        public int GetBottomId(bool isFrom) {
            // Combines GetBottomType with GetKmkEntityId; a row with nothing set yields None,
            // which GetKmkEntityId rejects by throwing.
            var entityType = this.GetBottomType(isFrom);
            return this.GetKmkEntityId(entityType, isFrom);
        }

        /// <summary>
        /// 子の件数を取得する
        /// </summary>
        /// <param name="entityType">エンティティタイプ</param>
        /// <param name="isFrom">譲渡側か</param>
        /// <returns>件数</returns>
        public int GetChildCount(EntityType entityType, bool isFrom) {
            switch (entityType) {
                case EntityType.Kmk:
                var kmkData = this.GetKmk(isFrom);
                // A Kmk's child count is the larger of its Cyu and Hojo counts, so Cyu 0 and Hojo
                // 4 gives 4; a missing Kmk gives 0.
                return (kmkData == null) ? 0 : Math.Max(kmkData.CyuCount, kmkData.HojoCount);
                
                case EntityType.Cyu:
                var hojoData = this.GetHojo(isFrom);
                // Under Cyu the children are the Sho entries of the selected Hojo, and a missing
                // Hojo gives 0. Hojo, Sho and None throw.
                return (hojoData == null) ? 0 : hojoData.ShoCount;
                
                default:
                    throw new TORMETO.BaseFramework.TormetoException("想定していないエンティティタイプが設定されています。");
            }
        }

        /// <summary>
        /// 最下行のエンティティタイプを取得する
        /// </summary>
        /// <param name="isFrom">譲渡側か</param>
        /// <returns>最下行のエンティティタイプ</returns>
        public EntityType GetBottomType(bool isFrom) {
            // Levels are checked from the lowest up, so a set Sho wins whatever the Kmk state is.
            if (this.ExistKmkEntity(EntityType.Sho, isFrom)) {
                return EntityType.Sho;
            }

            var kmkState = isFrom ? this.FromKmkState : this.ToKmkState;
            // Hojo and Cyu both read the Hojo property, and the Kmk state decides which type is
            // returned; when the state is None a set Hojo is ignored and Kmk is returned.
            if (kmkState == KmkState.Hojo &&
                this.ExistKmkEntity(EntityType.Hojo, isFrom)) {
                return EntityType.Hojo;
            }

            if (kmkState == KmkState.Cyu &&
               this.ExistKmkEntity(EntityType.Cyu, isFrom)) {
                return EntityType.Cyu;
            }

            if (this.ExistKmkEntity(EntityType.Kmk, isFrom)) {
                return EntityType.Kmk;
            }

            // This is reached only when no Kmk is set on that side.
            return EntityType.None;
        }

        /// <summary>
        /// 現在値と科目の値が等しいか判別する
        /// </summary>
        /// <param name="target">更新対象データ</param>
        /// <returns>true:等しい、false:等しくない</returns>
        private bool EqualsKmk(BEAllocationTempKmk target) {
            // 借方科目行情報
            if (target.FromKmkId != this.FromKmk.GetId()) {
                return false;
            }
            if (target.FromHojoId != this.FromHojo.GetId()) {
                return false;
            }
            if (target.FromShoId != this.FromSho.GetId()) {
                return false;
            }

            // 貸方科目行情報
            if (target.ToKmkId != this.ToKmk.GetId()) {
                return false;
            }
            if (target.ToHojoId != this.ToHojo.GetId()) {
                return false;
            }
            if (target.ToShoId != this.ToSho.GetId()) {
                return false;
            }

            // All six IDs must match; the first difference returns false.
            return true;
        }

        /// <summary>
        /// 削除時の設定を行う
        /// </summary>
        /// <param name="beAllocationTempKmk">振替振分シート科目データ</param>
        private void SetDeleteData(BEAllocationTempKmk beAllocationTempKmk) {
            beAllocationTempKmk.FromKmkId = 0;
            beAllocationTempKmk.ToKmkId = 0;
        }

        /// <summary>
        /// 指定したエンティティの情報が存在するかチェック
        /// </summary>
        /// <param name="entityType">チェックするエンティティ</param>
        /// <param name="isFrom">譲渡側か</param>
        /// <returns>その情報が存在するか</returns>
        private bool ExistKmkEntity(EntityType entityType, bool isFrom) {

            // Hojo and Cyu share the Hojo property, so both test the same value.
            switch (entityType) {
                case EntityType.Kmk:
                    return this.GetKmk(isFrom) != null;

                case EntityType.Hojo:
                case EntityType.Cyu:
                    return this.GetHojo(isFrom) != null;

                case EntityType.Sho:
                    return this.GetSho(isFrom) != null;

                default:
                    throw new TORMETO.BaseFramework.TormetoException("想定していないエンティティタイプが設定されています。");
            }
        }

        /// <summary>
        /// 指定されたエンティティのIDを取得する
        /// </summary>
        /// <param name="entityType">エンティティタイプ</param>
        /// <returns>IDの値</returns>
        private int GetKmkEntityId(EntityType entityType, bool isFrom) {
            switch (entityType) {
                case EntityType.Kmk:
                    // Id is read directly, so the requested level must be set on that side.
                    return this.GetKmk(isFrom).Id;

                case EntityType.Hojo:
                case EntityType.Cyu:
                    return this.GetHojo(isFrom).Id;
                  
                case EntityType.Sho:
                    return this.GetSho(isFrom).Id;

                default:
                    throw new TORMETO.BaseFramework.TormetoException("想定していないエンティティタイプが設定されています。");
            }
        }

        /// <summary>
        /// 科目情報を設定
        /// </summary>
        /// <param name="isFrom">借方かどうか</param>
        /// <param name="beKmk">科目情報</param>
        private void SetKmk(bool isFrom, BEKmk beKmk) {
            // The private setters write one side only and leave the lower levels alone; the
            // cascading to lower levels lives in the public Set*Data methods.
            if (isFrom) {
                this.FromKmk = beKmk;
            } else {
                this.ToKmk = beKmk;
            }
        }

        /// <summary>
        /// 補助情報を設定
        /// </summary>
        /// <param name="isFrom">借方かどうか</param>
        /// <param name="beHojo">補助情報</param>
        private void SetHojo(bool isFrom, BEHojoSimple beHojo) {
            if (isFrom) {
                this.FromHojo = beHojo;
            } else {
                this.ToHojo = beHojo;
            }
        }

        /// <summary>
        /// 枝情報を設定
        /// </summary>
        /// <param name="isFrom">借方かどうか</param>
        /// <param name="beSho">枝情報</param>
        private void SetSho(bool isFrom, BEHojoSimple beSho) {
            if (isFrom) {
                this.FromSho = beSho;
            } else {
                this.ToSho = beSho;
            }
        }
    }
}
