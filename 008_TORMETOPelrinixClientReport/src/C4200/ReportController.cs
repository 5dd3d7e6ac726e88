/*
 * Drives one report's condition handling, screen preview and direct output on top of a generic
 * report controller base. Saved condition sets are loaded and saved through CPC4200Factory and
 * then pruned: items the current setup state cannot use are removed in Load, and lot items are
 * removed when the lot option is off. For the screen, CalculateOutput fetches rows,
 * ReflectedViewDocument stores them and GetDisplayCollection picks the lines to show. For direct
 * output, ExecuteOutputHelper calls OutputHelper, which recalculates and passes the rows to
 * AddEntityList to build printable entities. All of these read the shared ConditionCollection,
 * CurrentCondition and OutputCondition kept by the base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Controls;
using TORMETO.ClientTemplates.Controls;
using TORMETO.Pelrinix.Common;
using TORMETO.UITools;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.Client.Report.C4200;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.Tools;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.Client.Report.C4200
{
    /// <summary>
    /// Controller for report C4200, typed on BEC4200Condition, so every condition the base class
    /// hands back is already that type.
    /// </summary>
    internal class ReportController : PelrinixReportControllerBase<BEC4200Condition>
    {      

        /// <summary>
        /// 画面に表示する対象のステートを、取得もしくは設定します。
        /// </summary>
        private new OutputWorkerState DisplayViewState
        {
            // The cast depends on the state being built by CreateDisplayViewState below, which
            // returns this file's nested OutputWorkerState; a state of any other type would throw
            // InvalidCastException here.
            get { return (OutputWorkerState)base.DisplayViewState; }
            set { base.DisplayViewState = value; }
        }

        /// <summary>
        /// Comma-separated list of 16 colour slot labels, some of them empty; SetColor reads
        /// indexes 0, 1, 2, 4, 5, 7 and 8 of the colour setting, which are exactly the non-empty
        /// positions in this list.
        /// </summary>
        public override string ColorItemName => "罫線,タイトル行,明細行,,別名／別計,毎名／毎計,,期間合計,マイナス値,,,,,,,";

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="mainForm">メインフォーム</param>
        /// <param name="container">コンテナ</param>
        public ReportController(MainForm mainForm, System.ComponentModel.IContainer container)
            : base(mainForm, container)
        {
            // Both dialogs are stored in base-class fields and receive this controller when they
            // are built.
            m_ConditionDialog = new ConditionDialog(this);
            m_ItemSelectDialog = new ItemSelectDialog(this);
        }

        /// <summary>
        /// 読み込み後、導入状態に合わせて条件項目を調整します。
        /// </summary>
        public override bool Load()
        {
            bool ret;
            // The base load result is kept and returned unchanged, while AdjustCondition still
            // runs after it in every case, whether or not the load succeeded.
            ret = base.Load();
            AdjustCondition();
            return ret;
        }

        /// <summary>
        /// テキストファイル出力を非表示にします。
        /// </summary>
        protected override void SetOutputCondition(OutputConditionEx OutputCondition)
        {
            // The parameter has the same name as the inherited property, so the base prefix is
            // needed to reach the property; the value passed in is not used.
            base.OutputCondition.TextFileVisible = false;
        }

        /// <summary>
        /// 導入状態による設定
        /// </summary>
        private void AdjustCondition()
        {
            // Changes the loaded condition sets in place. With Rms_Only, every key or range item
            // that CheckRms accepts is cleared; with Tms_Only, every item that CheckTms accepts is
            // cleared; any other setup state changes nothing. For example, with Rms_Only and Key2
            // set to ShiresakiBunrui3, Key2 becomes None and the other fields stay as they are.
            ConditionCollection.ForEach((condition) =>
            {
                #region 導入状態による条件のチェック
                //１．仕入先系の項目が使えない場合 → 仕入先系の項目が使われていたらデフォルトに変更する。
                if (SysInfo.SetupState == SetupState.Rms_Only)
                {
                    // Key1 and Key2 can fall back to None, because None is the first entry in both
                    // of their choice lists.
                    if (CheckRms(condition.Key1))
                    {
                        condition.Key1 = KomokuID.None;
                    }
                    if (CheckRms(condition.Key2))
                    {
                        condition.Key2 = KomokuID.None;
                    }
                    if (CheckRms(condition.Key3))
                    {
                        // The Key3 choice lists have no None entry, so Key3 falls back to Hizuke;
                        // Key1 and Key2 are cleared along with it, which leaves a breakdown by
                        // date alone.
                        condition.Key1 = KomokuID.None;
                        condition.Key2 = KomokuID.None;
                        condition.Key3 = KomokuID.Hizuke;
                    }
                    if (CheckRms(condition.Hani1))
                    {
                        condition.Hani1 = KomokuID.None;
                        // The From and To texts are cleared together with the range item, so range
                        // values entered for a removed item are not kept for the empty range.
                        condition.Hani1From = string.Empty;
                        condition.Hani1To = string.Empty;
                    }
                    if (CheckRms(condition.Hani2))
                    {
                        condition.Hani2 = KomokuID.None;
                        condition.Hani2From = string.Empty;
                        condition.Hani2To = string.Empty;
                    }
                    if (CheckRms(condition.Hani3))
                    {
                        condition.Hani3 = KomokuID.None;
                        condition.Hani3From = string.Empty;
                        condition.Hani3To = string.Empty;
                    }
                }
                else if (SysInfo.SetupState == SetupState.Tms_Only)
                {
                    //２．得意先系の項目が使えない場合 → 得意先系の項目が使われていたらデフォルトに変更する。
                    if (CheckTms(condition.Key1))
                    {
                        condition.Key1 = KomokuID.None;
                    }
                    if (CheckTms(condition.Key2))
                    {
                        condition.Key2 = KomokuID.None;
                    }
                    if (CheckTms(condition.Key3))
                    {
                        condition.Key1 = KomokuID.None;
                        condition.Key2 = KomokuID.None;
                        condition.Key3 = KomokuID.Hizuke;
                    }
                    if (CheckTms(condition.Hani1))
                    {
                        condition.Hani1 = KomokuID.None;
                        condition.Hani1From = string.Empty;
                        condition.Hani1To = string.Empty;
                    }
                    if (CheckTms(condition.Hani2))
                    {
                        condition.Hani2 = KomokuID.None;
                        condition.Hani2From = string.Empty;
                        condition.Hani2To = string.Empty;
                    }
                    if (CheckTms(condition.Hani3))
                    {
                        condition.Hani3 = KomokuID.None;
                        condition.Hani3From = string.Empty;
                        condition.Hani3To = string.Empty;
                    }
                }
                #endregion
            });
        }
        /// <summary>
        /// 得意先系の部品チェック
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private bool CheckTms(KomokuID id)
        {
            // Returns true only for the customer code and its five classifications. It returns
            // false for every other item, including None, so fields that are not set are never
            // reset by AdjustCondition.
            bool ret = false;
            switch (id)
            {
                case KomokuID.TorihikisakiCode:
                case KomokuID.TokuisakiBunrui1:
                case KomokuID.TokuisakiBunrui2:
                case KomokuID.TokuisakiBunrui3:
                case KomokuID.TokuisakiBunrui4:
                case KomokuID.TokuisakiBunrui5:
                    ret = true;
                    break;
                default: break;
            }
            return ret;
        }

        /// <summary>
        /// 仕入先系の部品チェック
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private bool CheckRms(KomokuID id)
        {
            // The supplier-side counterpart of CheckTms: it returns true only for the supplier
            // code and its five classifications.
            bool ret = false;
            switch (id)
            {
                case KomokuID.ShiresakiCode:
                case KomokuID.ShiresakiBunrui1:
                case KomokuID.ShiresakiBunrui2:
                case KomokuID.ShiresakiBunrui3:
                case KomokuID.ShiresakiBunrui4:
                case KomokuID.ShiresakiBunrui5:
                    ret = true;
                    break;
                default: break;
            }
            return ret;
        }

        protected override BusinessEntityResult<List<BEAMC>> GetAMC()
        {
            // Loads the stored condition records for this caller through a new proxy created by
            // the factory; the base class turns these records into CreateConditionList input.
            return CPC4200Factory.Create().LoadPelrinixApp(CallerId);
        }

        protected override void SaveAMC(List<BEAMC> amcList)
        {
            // Saves the condition records through a new proxy, keyed by the same CallerId that
            // GetAMC uses for loading.
            CPC4200Factory.Create().SavePelrinixApp(CallerId, amcList);
        }


        #region 帳票条件の関連

        protected override List<BEC4200Condition> CreateConditionList(List<BEAMC> amcCollection)
        {
            // The base class builds one condition per stored record. First() throws
            // InvalidOperationException when that list is empty, so the loop below assumes at
            // least one condition exists.
            List<BEC4200Condition> conditionList = base.CreateConditionList(amcCollection);

            BEC4200Condition res = conditionList.First();
            // Copies the display-width settings of the first condition onto every other condition.
            // For example, if the first condition has TekiyoDisplayDigits 40 and a later condition
            // has 0, the later one ends up with 40, so all condition sets share one set of widths.
            foreach (BEC4200Condition condition in conditionList.Skip(1))
            {
                condition.TorihikisakiDisplayDigits = res.TorihikisakiDisplayDigits;
                condition.TorihikisakiWidthDigits = res.TorihikisakiWidthDigits;
                condition.SyohinMeiDisplayDigits = res.SyohinMeiDisplayDigits;
                condition.SyohinMei2DisplayDigits = res.SyohinMei2DisplayDigits;
                condition.KikakuKatabanDisplayDigits = res.KikakuKatabanDisplayDigits;
                condition.SyohinInfoWidthDigits = res.SyohinInfoWidthDigits;
                condition.TekiyoDisplayDigits = res.TekiyoDisplayDigits;
                condition.TekiyoWidthDigits = res.TekiyoWidthDigits;
                condition.ProjectDisplayDigits = res.ProjectDisplayDigits;
                condition.ProjectWidthDigits = res.ProjectWidthDigits;
                condition.SonotaWidthDigits = res.SonotaWidthDigits;
            }

            return conditionList;
        }

        /// <summary>
        /// アプリケーション終了時の処理
        /// </summary>
        /// <returns></returns>
        public override bool Closing()
        {
            #region 操作対象外の情報を初期化
            // Conditions whose ProgramKey is not "C420001" have all their width settings set to
            // zero. This happens before base.Closing runs, so whatever the base does with the
            // collection afterwards sees the zeros; on the next load, CreateConditionList copies
            // widths again from the first condition.
            List<BEC4200Condition> list = ConditionCollection.Where((condition) => condition.ProgramKey != "C420001").ToList();

            foreach (BEC4200Condition condition in list)
            {
                condition.TorihikisakiDisplayDigits = 0; //取引先桁数
                condition.TorihikisakiWidthDigits = 0; //取引先情報桁数
                condition.SyohinMeiDisplayDigits = 0; //商品桁数
                condition.SyohinMei2DisplayDigits = 0; //商品名2桁数
                condition.KikakuKatabanDisplayDigits = 0; //規格／型番桁数
                condition.SyohinInfoWidthDigits = 0; //商品情報桁数
                condition.TekiyoDisplayDigits = 0; //摘要桁数
                condition.TekiyoWidthDigits = 0; //摘要情報桁数
                condition.ProjectDisplayDigits = 0; //プロジェクト桁数
                condition.ProjectWidthDigits = 0; //プロジェクト情報桁数
                condition.SonotaWidthDigits = 0; //その他情報 桁数
            }

            #endregion

            return base.Closing();
        }

        #endregion

        #region 条件部品選択肢情報リストの生成

        /// <summary>
        /// 部品IDのリストを作成します。
        /// </summary>
        /// <returns></returns>
        protected override List<KomokuID> GetKey1IDList()
        {
            // The Tms_Only setup gets the KanOnly list, which lists supplier items and no customer
            // items. Rms_Only gets the PelrinixOnly list, which lists customer items and no
            // supplier items. Both lists therefore match what AdjustCondition keeps, and any setup
            // state that is not handled gets an empty list.
            switch (SysInfo.SetupState)
            {
                case SetupState.Both:
                    return Key1IDListBoth();
                case SetupState.Tms_Only:
                    return Key1IDListKanOnly();
                case SetupState.Rms_Only:
                    return Key1IDListPelrinixOnly();
                default:
                    return new List<KomokuID>();
            }
        }

        /// <summary>
        /// 得意先系・仕入先系の両方を利用する場合
        /// </summary>
        /// <returns></returns>
        private List<KomokuID> Key1IDListBoth()
        {
            // The full Key1 choice list, with None first. The entries come back in this order, so
            // moving one changes the order in which they are offered.
            return new List<KomokuID>
            {
                KomokuID.None
                ,KomokuID.Hizuke // 日付
                ,KomokuID.ProjectMei // プロジェクト
                ,KomokuID.TorihikisakiCode // 得意先
                ,KomokuID.ShiresakiCode // 仕入先
                ,KomokuID.SyohinMei // 商品
                ,KomokuID.Biko // 備考
                ,KomokuID.TekiyoMei //摘要
                ,KomokuID.BumonGroup1Code
                ,KomokuID.BumonCode
                ,KomokuID.TantosyaCode
                ,KomokuID.TokuisakiBunrui1
                ,KomokuID.TokuisakiBunrui2
                ,KomokuID.TokuisakiBunrui3
                ,KomokuID.TokuisakiBunrui4
                ,KomokuID.TokuisakiBunrui5
                ,KomokuID.ShiresakiBunrui1
                ,KomokuID.ShiresakiBunrui2
                ,KomokuID.ShiresakiBunrui3
                ,KomokuID.ShiresakiBunrui4
                ,KomokuID.ShiresakiBunrui5
                ,KomokuID.SyohinBunrui1
                ,KomokuID.SyohinBunrui2
                ,KomokuID.SyohinBunrui3
                ,KomokuID.SyohinBunrui4
                ,KomokuID.SyohinBunrui5
                ,KomokuID.LotNoLotCode //ロット番号
                ,KomokuID.LotNoLotYukoKigenCode //ロット有効期限
            };
        }    

        /// <summary>
        /// 得意先系のみ利用する場合
        /// </summary>
        /// <returns></returns>
        private List<KomokuID> Key1IDListPelrinixOnly()
        {
            // Leaves out every item that CheckRms accepts, so the Rms_Only choices and
            // AdjustCondition agree on what stays usable.
            return new List<KomokuID>
            {
                KomokuID.None
                ,KomokuID.Hizuke // 日付
                ,KomokuID.ProjectMei // プロジェクト
                ,KomokuID.TorihikisakiCode // 得意先
                ,KomokuID.SyohinMei // 商品
                ,KomokuID.Biko // 備考
                ,KomokuID.TekiyoMei //摘要
                ,KomokuID.BumonGroup1Code
                ,KomokuID.BumonCode
                ,KomokuID.TantosyaCode
                ,KomokuID.TokuisakiBunrui1
                ,KomokuID.TokuisakiBunrui2
                ,KomokuID.TokuisakiBunrui3
                ,KomokuID.TokuisakiBunrui4
                ,KomokuID.TokuisakiBunrui5
                ,KomokuID.SyohinBunrui1
                ,KomokuID.SyohinBunrui2
                ,KomokuID.SyohinBunrui3
                ,KomokuID.SyohinBunrui4
                ,KomokuID.SyohinBunrui5
                ,KomokuID.LotNoLotCode //ロット番号
                ,KomokuID.LotNoLotYukoKigenCode //ロット有効期限
            };
        }

        /// <summary>
        /// 仕入先系のみ利用する場合
        /// </summary>
        /// <returns></returns>
        private List<KomokuID> Key1IDListKanOnly()
        {
            // Leaves out every item that CheckTms accepts, so the Tms_Only choices and
            // AdjustCondition agree on what stays usable.
            return new List<KomokuID>
            {
                KomokuID.None
                ,KomokuID.Hizuke // 日付
                ,KomokuID.ProjectMei // プロジェクト
                ,KomokuID.ShiresakiCode // 仕入先
                ,KomokuID.SyohinMei // 商品
                ,KomokuID.Biko // 備考
                ,KomokuID.TekiyoMei //摘要
                ,KomokuID.BumonGroup1Code
                ,KomokuID.BumonCode
                ,KomokuID.TantosyaCode
                ,KomokuID.ShiresakiBunrui1
                ,KomokuID.ShiresakiBunrui2
                ,KomokuID.ShiresakiBunrui3
                ,KomokuID.ShiresakiBunrui4
                ,KomokuID.ShiresakiBunrui5
                ,KomokuID.SyohinBunrui1
                ,KomokuID.SyohinBunrui2
                ,KomokuID.SyohinBunrui3
                ,KomokuID.SyohinBunrui4
                ,KomokuID.SyohinBunrui5
                ,KomokuID.LotNoLotCode //ロット番号
                ,KomokuID.LotNoLotYukoKigenCode //ロット有効期限
            };
        }

        /// <summary>
        /// 部品IDのリストを作成します。
        /// </summary>
        /// <returns></returns>
        protected override List<KomokuID> GetKey2IDList()
        {
            // Uses the same setup-state mapping as GetKey1IDList; the Key2 lists below hold the
            // same items as the Key1 lists.
            switch (SysInfo.SetupState)
            {
                case SetupState.Both:
                    return Key2IDListBoth();
                case SetupState.Tms_Only:
                    return Key2IDListKanOnly();
                case SetupState.Rms_Only:
                    return Key2IDListPelrinixOnly();
                default:
                    return new List<KomokuID>();
            }
        }

        /// <summary>
        /// 得意先系・仕入先系の両方を利用する場合
        /// </summary>
        /// <returns></returns>
        private List<KomokuID> Key2IDListBoth()
        {
            // Identical to Key1IDListBoth. If one of the two lists is changed, the other must be
            // changed with it to keep Key1 and Key2 choices the same.
            return new List<KomokuID>
            {
                KomokuID.None
                ,KomokuID.Hizuke // 日付
                ,KomokuID.ProjectMei // プロジェクト
                ,KomokuID.TorihikisakiCode // 得意先
                ,KomokuID.ShiresakiCode // 仕入先
                ,KomokuID.SyohinMei // 商品
                ,KomokuID.Biko // 備考
                ,KomokuID.TekiyoMei //摘要
                ,KomokuID.BumonGroup1Code
                ,KomokuID.BumonCode
                ,KomokuID.TantosyaCode
                ,KomokuID.TokuisakiBunrui1
                ,KomokuID.TokuisakiBunrui2
                ,KomokuID.TokuisakiBunrui3
                ,KomokuID.TokuisakiBunrui4
                ,KomokuID.TokuisakiBunrui5
                ,KomokuID.ShiresakiBunrui1
                ,KomokuID.ShiresakiBunrui2
                ,KomokuID.ShiresakiBunrui3
                ,KomokuID.ShiresakiBunrui4
                ,KomokuID.ShiresakiBunrui5
                ,KomokuID.SyohinBunrui1
                ,KomokuID.SyohinBunrui2
                ,KomokuID.SyohinBunrui3
                ,KomokuID.SyohinBunrui4
                ,KomokuID.SyohinBunrui5
                ,KomokuID.LotNoLotCode //ロット番号
                ,KomokuID.LotNoLotYukoKigenCode //ロット有効期限
            };
        }


        /// <summary>
        /// 得意先系のみ利用する場合
        /// </summary>
        /// <returns></returns>
        private List<KomokuID> Key2IDListPelrinixOnly()
        {
            // Identical to Key1IDListPelrinixOnly: it has customer items and no supplier items.
            return new List<KomokuID>
            {
                KomokuID.None
                ,KomokuID.Hizuke // 日付
                ,KomokuID.ProjectMei // プロジェクト
                ,KomokuID.TorihikisakiCode // 得意先
                ,KomokuID.SyohinMei // 商品
                ,KomokuID.Biko // 備考
                ,KomokuID.TekiyoMei //摘要
                ,KomokuID.BumonGroup1Code
                ,KomokuID.BumonCode
                ,KomokuID.TantosyaCode
                ,KomokuID.TokuisakiBunrui1
                ,KomokuID.TokuisakiBunrui2
                ,KomokuID.TokuisakiBunrui3
                ,KomokuID.TokuisakiBunrui4
                ,KomokuID.TokuisakiBunrui5
                ,KomokuID.SyohinBunrui1
                ,KomokuID.SyohinBunrui2
                ,KomokuID.SyohinBunrui3
                ,KomokuID.SyohinBunrui4
                ,KomokuID.SyohinBunrui5
                ,KomokuID.LotNoLotCode //ロット番号
                ,KomokuID.LotNoLotYukoKigenCode //ロット有効期限
            };
        }

        /// <summary>
        /// 仕入先系のみ利用する場合
        /// </summary>
        /// <returns></returns>
        private List<KomokuID> Key2IDListKanOnly()
        {
            // Identical to Key1IDListKanOnly: it has supplier items and no customer items.
            return new List<KomokuID>
            {
                KomokuID.None
                ,KomokuID.Hizuke // 日付
                ,KomokuID.ProjectMei // プロジェクト
                ,KomokuID.ShiresakiCode // 仕入先
                ,KomokuID.SyohinMei // 商品
                ,KomokuID.Biko // 備考
                ,KomokuID.TekiyoMei //摘要
                ,KomokuID.BumonGroup1Code
                ,KomokuID.BumonCode
                ,KomokuID.TantosyaCode
                ,KomokuID.ShiresakiBunrui1
                ,KomokuID.ShiresakiBunrui2
                ,KomokuID.ShiresakiBunrui3
                ,KomokuID.ShiresakiBunrui4
                ,KomokuID.ShiresakiBunrui5
                ,KomokuID.SyohinBunrui1
                ,KomokuID.SyohinBunrui2
                ,KomokuID.SyohinBunrui3
                ,KomokuID.SyohinBunrui4
                ,KomokuID.SyohinBunrui5
                ,KomokuID.LotNoLotCode //ロット番号
                ,KomokuID.LotNoLotYukoKigenCode //ロット有効期限
            };
        }

        /// <summary>
        /// 部品IDのリストを作成します。
        /// </summary>
        /// <returns></returns>
        protected override List<KomokuID> GetKey3IDList()
        {
            // Uses the same setup-state mapping as the Key1 and Key2 lists, but returns the
            // shorter Key3 lists.
            switch (SysInfo.SetupState)
            {
                case SetupState.Both:
                    return Key3IDListBoth();
                case SetupState.Tms_Only:
                    return Key3IDListKanOnly();
                case SetupState.Rms_Only:
                    return Key3IDListPelrinixOnly();
                default:
                    return new List<KomokuID>();
            }
        }

        /// <summary>
        /// 得意先系・仕入先系の両方を利用する場合
        /// </summary>
        /// <returns></returns>
        private List<KomokuID> Key3IDListBoth()
        {
            // Key3 has no None entry and offers no department, staff or classification items.
            // Every item listed here is handled by GetKey3CodeMei1 and GetKey3CodeMei1Kanrigai; an
            // item outside these two methods' cases would make them throw.
            return new List<KomokuID>
            {
                KomokuID.Hizuke // 日付
                ,KomokuID.ProjectMei // プロジェクト
                ,KomokuID.TorihikisakiCode // 得意先
                ,KomokuID.ShiresakiCode // 仕入先
                ,KomokuID.SyohinMei // 商品
                ,KomokuID.Biko // 備考
                ,KomokuID.TekiyoMei //摘要
                ,KomokuID.LotNoLotCode //ロット番号
                ,KomokuID.LotNoLotYukoKigenCode //ロット有効期限
            };
        }


        /// <summary>
        /// 得意先系のみ利用する場合
        /// </summary>
        /// <returns></returns>
        private List<KomokuID> Key3IDListPelrinixOnly()
        {
            // The Key3 choices without the supplier item.
            return new List<KomokuID>
            {
                KomokuID.Hizuke // 日付
                ,KomokuID.ProjectMei // プロジェクト
                ,KomokuID.TorihikisakiCode // 得意先
                ,KomokuID.SyohinMei // 商品
                ,KomokuID.Biko // 備考
                ,KomokuID.TekiyoMei //摘要
                ,KomokuID.LotNoLotCode //ロット番号
                ,KomokuID.LotNoLotYukoKigenCode //ロット有効期限
            };
        }

        /// <summary>
        /// 仕入先系のみ利用する場合
        /// </summary>
        /// <returns></returns>
        private List<KomokuID> Key3IDListKanOnly()
        {
            // The Key3 choices without the customer item.
            return new List<KomokuID>
            {
                KomokuID.Hizuke // 日付
                ,KomokuID.ProjectMei // プロジェクト
                ,KomokuID.ShiresakiCode // 仕入先
                ,KomokuID.SyohinMei // 商品
                ,KomokuID.Biko // 備考
                ,KomokuID.TekiyoMei //摘要
                ,KomokuID.LotNoLotCode //ロット番号
                ,KomokuID.LotNoLotYukoKigenCode //ロット有効期限
            };
        }

        /// <summary>
        /// 範囲項目に利用可能な部品IDのリストを作成します。
        /// </summary>
        /// <returns></returns>
        protected override List<KomokuID> GetOutputRangeIDList()
        {
            // Range items use the same setup-state mapping; any state that is not handled gives an
            // empty list.
            switch (SysInfo.SetupState)
            {
                case SetupState.Both:
                    return GetOutputRangeIDListBoth();
                case SetupState.Tms_Only:
                    return GetOutputRangeIDListKanOnly();
                case SetupState.Rms_Only:
                    return GetOutputRangeIDListPelrinixOnly();
                default:
                    return new List<KomokuID>();
            }
        }

        /// <summary>
        /// 得意先系・仕入先系の両方を利用する場合
        /// </summary>
        /// <returns></returns>
        private List<KomokuID> GetOutputRangeIDListBoth()
        {
            // Range choices leave out the date, department group and lot expiry items.
            // LotNoLotCode is the only lot item here, which is why InitializeConditionData resets
            // only that item for the range fields.
            return new List<KomokuID>
            {
                KomokuID.None
                ,KomokuID.ProjectMei // プロジェクト
                ,KomokuID.TorihikisakiCode // 得意先
                ,KomokuID.ShiresakiCode // 仕入先
                ,KomokuID.SyohinMei // 商品
                ,KomokuID.Biko // 備考
                ,KomokuID.TekiyoMei //摘要
                ,KomokuID.BumonCode
                ,KomokuID.TantosyaCode
                ,KomokuID.TokuisakiBunrui1
                ,KomokuID.TokuisakiBunrui2
                ,KomokuID.TokuisakiBunrui3
                ,KomokuID.TokuisakiBunrui4
                ,KomokuID.TokuisakiBunrui5
                ,KomokuID.ShiresakiBunrui1
                ,KomokuID.ShiresakiBunrui2
                ,KomokuID.ShiresakiBunrui3
                ,KomokuID.ShiresakiBunrui4
                ,KomokuID.ShiresakiBunrui5
                ,KomokuID.SyohinBunrui1
                ,KomokuID.SyohinBunrui2
                ,KomokuID.SyohinBunrui3
                ,KomokuID.SyohinBunrui4
                ,KomokuID.SyohinBunrui5
                ,KomokuID.LotNoLotCode //ロット番号
            };
        }

        /// <summary>
        /// 得意先系のみ利用する場合
        /// </summary>
        /// <returns></returns>
        private List<KomokuID> GetOutputRangeIDListPelrinixOnly()
        {
            // The range choices without supplier items.
            return new List<KomokuID>
            {
                KomokuID.None
                ,KomokuID.ProjectMei // プロジェクト
                ,KomokuID.TorihikisakiCode // 得意先
                ,KomokuID.SyohinMei // 商品
                ,KomokuID.Biko // 備考
                ,KomokuID.TekiyoMei //摘要
                ,KomokuID.BumonCode
                ,KomokuID.TantosyaCode
                ,KomokuID.TokuisakiBunrui1
                ,KomokuID.TokuisakiBunrui2
                ,KomokuID.TokuisakiBunrui3
                ,KomokuID.TokuisakiBunrui4
                ,KomokuID.TokuisakiBunrui5
                ,KomokuID.SyohinBunrui1
                ,KomokuID.SyohinBunrui2
                ,KomokuID.SyohinBunrui3
                ,KomokuID.SyohinBunrui4
                ,KomokuID.SyohinBunrui5
                ,KomokuID.LotNoLotCode //ロット番号
            };
        }

        /// <summary>
        /// 仕入先系のみ利用する場合
        /// </summary>
        /// <returns></returns>
        private List<KomokuID> GetOutputRangeIDListKanOnly()
        {
            // The range choices without customer items.
            return new List<KomokuID>
            {
                 KomokuID.None
                ,KomokuID.ProjectMei // プロジェクト
                ,KomokuID.ShiresakiCode // 仕入先
                ,KomokuID.SyohinMei // 商品
                ,KomokuID.Biko // 備考
                ,KomokuID.TekiyoMei //摘要
                ,KomokuID.BumonCode
                ,KomokuID.TantosyaCode
                ,KomokuID.ShiresakiBunrui1
                ,KomokuID.ShiresakiBunrui2
                ,KomokuID.ShiresakiBunrui3
                ,KomokuID.ShiresakiBunrui4
                ,KomokuID.ShiresakiBunrui5
                ,KomokuID.SyohinBunrui1
                ,KomokuID.SyohinBunrui2
                ,KomokuID.SyohinBunrui3
                ,KomokuID.SyohinBunrui4
                ,KomokuID.SyohinBunrui5
                ,KomokuID.LotNoLotCode //ロット番号
            };
        }

        /// <summary>
        /// 帳票定義部品コード、部品連番、項目No.の対応を行います。
        /// </summary>
        /// <returns></returns>
        protected override List<KomokuItem> GetKomokuColumnList()
        {
            // Lists the report column items by name in a fixed order; the base class uses this
            // list to match output definition parts to item numbers.
            return new List<KomokuItem>
            {
                new KomokuItem("TreeView")
                , new KomokuItem("HizukeKey")
                , new KomokuItem("ProjectKey")
                , new KomokuItem("TokuisakiKey")
                , new KomokuItem("ShiresakiKey")
                , new KomokuItem("SyohinKey")
                , new KomokuItem("BikoKey")
                , new KomokuItem("TekiyomeiKey")
                , new KomokuItem("LotNoKey")
                , new KomokuItem("LotYukoKigenKey")
                , new KomokuItem("Mitsumori")
                , new KomokuItem("Juchu")
                , new KomokuItem("Uriage")
                , new KomokuItem("Nyukin")
                , new KomokuItem("Hachu")
                , new KomokuItem("Shire")
                , new KomokuItem("Shiharai")
                , new KomokuItem("Syuka")
                , new KomokuItem("Sabun")
                , new KomokuItem("Riekiritsu")
            };
        }

        protected override bool InitializeConditionData()
        {
            // When the base initialization fails, the method returns false at once and the lot
            // adjustments below are skipped.
            if (!base.InitializeConditionData())
            {
                return false;
            }

            // ロットオプション
            if (SysInfo.LotOption == OnOffType.Off)
            {
                // When the lot option is off, any key set to a lot item is cleared in the same way
                // AdjustCondition clears items: Key1 and Key2 go to None, and a lot item in Key3
                // sends Key3 to Hizuke and clears Key1 and Key2.
                ConditionCollection.ForEach((condition) =>
                {
                    if (condition.Key1 == KomokuID.LotNoLotCode || condition.Key1 == KomokuID.LotNoLotYukoKigenCode)
                    {
                        condition.Key1 = KomokuID.None;
                    }
                    if (condition.Key2 == KomokuID.LotNoLotCode || condition.Key2 == KomokuID.LotNoLotYukoKigenCode)
                    {
                        condition.Key2 = KomokuID.None;
                    }
                    if (condition.Key3 == KomokuID.LotNoLotCode || condition.Key3 == KomokuID.LotNoLotYukoKigenCode)
                    {
                        condition.Key1 = KomokuID.None;
                        condition.Key2 = KomokuID.None;
                        condition.Key3 = KomokuID.Hizuke;
                    }
                    // Only LotNoLotCode is checked for the range fields, because the expiry item
                    // never appears in the range choice lists; the From and To texts are left as
                    // they are here.
                    if (condition.Hani1 == KomokuID.LotNoLotCode)
                    {
                        condition.Hani1 = KomokuID.None;
                    }
                    if (condition.Hani2 == KomokuID.LotNoLotCode)
                    {
                        condition.Hani2 = KomokuID.None;
                    }
                    if (condition.Hani3 == KomokuID.LotNoLotCode)
                    {
                        condition.Hani3 = KomokuID.None;
                    }
                });
            }

            return true;
        }
        #endregion

        #region 帳票の出力処理

        /// <summary>
        /// 画面表示用の状態を格納するオブジェクトの型情報を持つインスタンスを生成するファクトリメソッドです。
        /// </summary>
        /// <param name="condition">帳票条件</param>
        /// <param name="outputCondition">出力条件</param>
        /// <returns></returns>
        protected override OutputWorkerStateBase CreateDisplayViewState(BEC4200Condition condition, OutputConditionEx outputCondition)
        {
            // Creates the nested state type, so the DisplayViewState cast at the top of the class
            // succeeds.
            return new OutputWorkerState(condition, outputCondition);
        }

        /// <summary>
        /// 画面表示用のデータを集計処理から取得する処理です。
        /// </summary>
        /// <param name="condition">帳票条件</param>
        /// <returns></returns>
        protected override BusinessResult CalculateOutput(BEC4200Condition condition)
        {
            // The screen path asks the proxy to do the calculation; the rows come back to
            // ReflectedViewDocument as the BusinessResult.
            return CPC4200Factory.Create().CalculateOutput(CallerId, condition);
        }

        /// <summary>
        /// 集計データを画面表示用ビューに保存します。
        /// </summary>
        /// <param name="view">保存対象の画面表示用ビュー</param>
        /// <param name="resultBase">集計処理の結果</param>
        /// <param name="state">画面表示用に編集するための内部状態</param>
        protected override void ReflectedViewDocument(IViewDocument view, BusinessResult resultBase, object state)
        {
            // Expects the typed list result produced by the CPC4200 proxy, and the view built by
            // OutputWorkerState.CreateViewDocument.
            BusinessEntityResult<List<BEC4200>> result = resultBase as BusinessEntityResult<List<BEC4200>>;
            ViewDocument document = (ViewDocument)view;

            // AllResult holds every calculated row, while ReportResult holds only the lines that
            // CreateDisplayData selects. Both lists are cleared first, so running the report again
            // replaces the rows instead of adding to them.
            document.AllResult.Clear();
            document.AllResult.AddRange(result.Target);

            document.ReportResult.Clear();
            document.ReportResult.AddRange(CreateDisplayData(result.Target));
        }

        /// <summary>
        /// 画面表示用のデータを、集計情報から抽出、編集するロジックをここに実装します。
        /// </summary>
        /// <param name="beC4200Collection">集計情報</param>
        /// <returns></returns>
        public List<BEC4200> CreateDisplayData(List<BEC4200> beC4200Collection)
        {
            // Public entry point for the row selection; it passes the rows straight to
            // GetDisplayCollection.
            return GetDisplayCollection(beC4200Collection);
        }

        //データ区分毎の判定処理等。
        private List<BEC4200> GetDisplayCollection(List<BEC4200> targetCollection)
        {
            // Walks the rows in order and keeps three flags as it goes. A Title row is held back
            // until its first printed detail appears. A Kei row is printed only once the held
            // title has been printed. A Ruikei row needs at least one printed row since the
            // previous Ruikei. For example, Title, then a detail that is all zero, then Kei gives
            // no output at all for that group.
            List<BEC4200> resultCollection = new List<BEC4200>();
            BEC4200 key2Title = new BEC4200();
            bool isMeisai = false;
            bool isKey2Mei = false;

            // 期間合計を行うフラグ
            bool isKey1Total = false;

            targetCollection.ForEach((beC4200) =>
            {
                switch (beC4200.DataKubun)
                {
                    case BEC4200.DataKubunType.Title:
                        key2Title = new BEC4200();
                        // The held title is replaced at each Title row, and isKey2Mei marks it as
                        // not yet printed.
                        key2Title = beC4200.Clone();
                        isKey2Mei = true;
                        break;
                    case BEC4200.DataKubunType.Meisai:
                    case BEC4200.DataKubunType.Kanrigai:
                    case BEC4200.DataKubunType.Kei:
                        if (beC4200.DataKubun == BEC4200.DataKubunType.Kanrigai)
                        {
                            isMeisai = CheckOutputGyoKubun(beC4200.GyoKubun);
                        }
                        // Decides from the quantity and amount settings whether this row's line
                        // kind (quantity or amount) is shown at all.
                        isMeisai = CheckOutputGyoKubun(beC4200.GyoKubun);
                        if (isMeisai)
                        {
                            // Kei rows skip the zero check. Detail and out-of-scope rows must have
                            // at least one enabled column that is non-zero, or that has its
                            // exception flag set.
                            if (beC4200.DataKubun == BEC4200.DataKubunType.Kei || CheckRecordOut(beC4200, CurrentCondition))
                            {
                                if (isKey2Mei)
                                {
                                    if (beC4200.DataKubun == BEC4200.DataKubunType.Meisai || beC4200.DataKubun == BEC4200.DataKubunType.Kanrigai)
                                    {
                                        // The title is added just before the first detail row that
                                        // gets printed, and at most once per Title row.
                                        resultCollection.Add(key2Title);
                                        isKey2Mei = false;
                                    }
                                }

                                // A Kei row is added only after its group's title has been
                                // printed, so groups with no printed detail get no subtotal.
                                if (beC4200.DataKubun == BEC4200.DataKubunType.Meisai || beC4200.DataKubun == BEC4200.DataKubunType.Kanrigai ||
                                    (beC4200.DataKubun == BEC4200.DataKubunType.Kei && !isKey2Mei)
                                    )
                                {
                                    resultCollection.Add(beC4200);
                                    // Marks that something was printed, so the next Ruikei amount
                                    // row is shown.
                                    isKey1Total = true;
                                }
                            }
                        }
                        // For product keys, extra lines may follow a detail row. When both
                        // quantity and amount are on, only a spec line is added, after the amount
                        // row, and only if the second name and a spec field are both on. When only
                        // one of them is on, a second-name line and a spec line follow that line
                        // kind.
                        if (CurrentCondition.Key3 == KomokuID.SyohinMei &&
                            CheckRecordOut(beC4200, CurrentCondition) &&
                            (beC4200.DataKubun == BEC4200.DataKubunType.Meisai || beC4200.DataKubun == BEC4200.DataKubunType.Kanrigai)
                            )
                        {
                            if (CurrentCondition.IsSuryo && CurrentCondition.IsKingaku && beC4200.GyoKubun == BEC4200.GyoKubunType.Kingaku)
                            {
                                if (CurrentCondition.IsSyohinMei2 && (CurrentCondition.IsKikaku || CurrentCondition.IsColor || CurrentCondition.IsSize))
                                {
                                    resultCollection.AddRange(CreateKikaku(beC4200));
                                }
                            }
                            else if (CurrentCondition.IsSuryo && !CurrentCondition.IsKingaku && beC4200.GyoKubun == BEC4200.GyoKubunType.Suryo)
                            {
                                resultCollection.AddRange(CreateSyohinMei2(beC4200));
                                resultCollection.AddRange(CreateKikaku(beC4200));
                            }
                            else if (!CurrentCondition.IsSuryo && CurrentCondition.IsKingaku && beC4200.GyoKubun == BEC4200.GyoKubunType.Kingaku)
                            {
                                resultCollection.AddRange(CreateSyohinMei2(beC4200));
                                resultCollection.AddRange(CreateKikaku(beC4200));
                            }
                        }
                        break;
                    case BEC4200.DataKubunType.Ruikei:
                        // Period totals use only the amount row, and each one is printed once per
                        // run of printed rows.
                        if (beC4200.GyoKubun == BEC4200.GyoKubunType.Kingaku)
                        {
                            if (isKey1Total)
                            {
                                resultCollection.Add(beC4200);
                                isKey1Total = false;
                            }
                        }
                        break;
                    case BEC4200.DataKubunType.Tyuukei:
                        // A middle total needs at least one line already collected, and only its
                        // amount row is used.
                        if (resultCollection.Count != 0 && beC4200.GyoKubun == BEC4200.GyoKubunType.Kingaku)
                        {
                            resultCollection.Add(beC4200);
                        }
                        break;
                    case BEC4200.DataKubunType.Nashi:
                        break;
                }
            });
            return resultCollection;
        }

        /// <summary>
        /// Returns true for every line kind when quantity printing, quantity and amount are all on.
        /// With quantity printing and quantity on but amount off, only Suryo rows pass. In every
        /// other case only Kingaku rows pass; for example, with quantity printing off, a Suryo row
        /// always gives false.
        /// </summary>
        private bool CheckOutputGyoKubun(BEC4200.GyoKubunType gyoKubun)
        {
            bool ret = false;

            //①項目印字でかつ数量、金額ともにONの場合
            if (CurrentCondition.InjiSuryo && CurrentCondition.IsSuryo && CurrentCondition.IsKingaku)
            {
                ret = true;
            }
            //②項目印字でかつ数量のみＯＮの場合
            else if (CurrentCondition.InjiSuryo && CurrentCondition.IsSuryo && !CurrentCondition.IsKingaku)
            {
                if (gyoKubun == BEC4200.GyoKubunType.Suryo)
                {
                    ret = true;
                }
            }
            else
            {
                if (gyoKubun == BEC4200.GyoKubunType.Kingaku)
                {
                    ret = true;
                }
            }

            return ret;
        }

        /// <summary>
        /// Returns an empty list when the second name is off; otherwise it returns one SyohinMei2
        /// line that carries the source row's Key1Code and second name.
        /// </summary>
        private List<BEC4200> CreateSyohinMei2(BEC4200 beC4200Collection)
        {
            List<BEC4200> resultColl = new List<BEC4200>();
            BEC4200 addEntity = new BEC4200();

            if (CurrentCondition.IsSyohinMei2)
            {
                addEntity = new BEC4200
                {
                    Key1Code = beC4200Collection.Key1Code,
                    SyohinMei2 = beC4200Collection.SyohinMei2,
                    DataKubun = BEC4200.DataKubunType.SyohinMei2,
                };

                resultColl.Add(addEntity);
            }

            return resultColl;
        }

        /// <summary>
        /// Returns an empty list unless spec, colour or size is on; otherwise it returns one
        /// KikakuKataban line that carries all three values together with Key1Code.
        /// </summary>
        private List<BEC4200> CreateKikaku(BEC4200 beC4200Collection)
        {
            List<BEC4200> resultColl = new List<BEC4200>();
            BEC4200 addEntity = new BEC4200();

            if (CurrentCondition.IsKikaku || CurrentCondition.IsColor || CurrentCondition.IsSize)
            {
                addEntity = new BEC4200
                {
                    Key1Code = beC4200Collection.Key1Code,
                    KikakuKataban = beC4200Collection.KikakuKataban,
                    Color = beC4200Collection.Color,
                    Size = beC4200Collection.Size,
                    DataKubun = BEC4200.DataKubunType.KikakuKataban,
                };

                resultColl.Add(addEntity);
            }

            return resultColl;
        }

        /// <summary>
        /// Returns true as soon as any column that is both printed and selected passes CheckZero,
        /// and false when none does. The pairs of flags are checked in a fixed order, and the name
        /// passed in must match one of the names CheckZero tests.
        /// </summary>
        private bool CheckRecordOut(BEC4200 beC4200, BEC4200Condition condition)
        {
            if (condition.InjiMitsumori && condition.IsMit)
            {
                if (CheckZero(beC4200, "Mitsumori", condition))
                {
                    return true;
                }
            }
            if (condition.InjiJuchu && condition.IsJuc)
            {
                if (CheckZero(beC4200, "Juchu", condition))
                {
                    return true;
                }
            }
            if (condition.InjiUriage && condition.IsSyk)
            {
                if (CheckZero(beC4200, "Uriage", condition))
                {
                    return true;
                }
            }
            if (condition.InjiNyukin && condition.IsNkn)
            {
                if (CheckZero(beC4200, "Nyukin", condition))
                {
                    return true;
                }
            }
            if (condition.InjiHachu && condition.IsHac)
            {
                if (CheckZero(beC4200, "Hachu", condition))
                {
                    return true;
                }
            }
            if (condition.InjiShire && condition.IsNyk)
            {
                if (CheckZero(beC4200, "Shire", condition))
                {
                    return true;
                }
            }
            if (condition.InjiShiharai && condition.IsSkn)
            {
                if (CheckZero(beC4200, "Shiharai", condition))
                {
                    return true;
                }
            }
            if (condition.InjiSyuka && condition.IsUri)
            {
                if (CheckZero(beC4200, "Syuka", condition))
                {
                    return true;
                }
            }
            return false;
        }

        private bool CheckZero(BEC4200 beC4200, string komokuName, BEC4200Condition condition)
        {
            // InKomiFlg.Komi selects the tax-included amounts, and any other value selects the
            // tax-excluded ones; the Nyukin, Shiharai and Syuka amounts have no such split.
            bool inKomi = (condition.InKomiFlg == InKomiFlg.Komi);
            decimal kingaku, suryo;
            kingaku = new decimal();
            suryo = new decimal();
            bool checkFlg = false;

            // Picks the exception flag, amount and quantity for the named column. Nyukin and
            // Shiharai set only an amount, so their quantity stays 0 and their flag stays false. A
            // name that is not listed leaves all three at zero or false, so the method returns
            // false.
            if (komokuName == "Mitsumori")
            {
                checkFlg = beC4200.IsExceptCheckFlagMit;
                kingaku = inKomi ? beC4200.MitsumoriKingakuZeikomi : beC4200.MitsumoriKingakuZeinuki;
                suryo = beC4200.MitsumoriSuryo;
            }
            else if (komokuName == "Juchu")
            {
                checkFlg = beC4200.IsExceptCheckFlagJuc;
                kingaku = inKomi ? beC4200.JuchuKingakuZeikomi : beC4200.JuchuKingakuZeinuki;
                suryo = beC4200.JuchuSuryo;
            }
            else if (komokuName == "Uriage")
            {
                checkFlg = beC4200.IsExceptCheckFlagSyk;
                kingaku = inKomi ? beC4200.UriageKingakuZeikomi : beC4200.UriageKingakuZeinuki;
                suryo = beC4200.UriageSuryo;
            }
            else if (komokuName == "Nyukin")
            {
                kingaku = beC4200.Nyukingaku;
            }
            else if (komokuName == "Hachu")
            {
                checkFlg = beC4200.IsExceptCheckFlagHac;
                kingaku = inKomi ? beC4200.HachuKingakuZeikomi : beC4200.HachuKingakuZeinuki;
                suryo = beC4200.HachuSuryo;
            }
            else if (komokuName == "Shire")
            {
                checkFlg = beC4200.IsExceptCheckFlagNyk;
                kingaku = inKomi ? beC4200.ShireKingakuZeikomi : beC4200.ShireKingakuZeinuki;
                suryo = beC4200.ShireSuryo;
            }
            else if (komokuName == "Shiharai")
            {
                kingaku = beC4200.ShiharaiKingaku;
            }
            else if (komokuName == "Syuka")
            {
                checkFlg = beC4200.IsExceptCheckFlagUri;
                kingaku = beC4200.SyukaKingaku;
                suryo = beC4200.SyukaSuryo;
            }

            // A row with its exception flag set counts as printable whatever its values are.
            if (checkFlg)
            {
                return true;
            }

            //ゼロの場合は印字しない
            if (condition.InjiSuryo && condition.IsSuryo && condition.IsKingaku)
            {
                // Uses the same three modes as CheckOutputGyoKubun. In quantity-only mode, a
                // Nyukin row with amount 5000 still returns false, because its quantity is always
                // 0.
                if (kingaku == 0 && suryo == 0)
                    return false;
            }
            else if (condition.InjiSuryo && condition.IsSuryo && !condition.IsKingaku)
            {
                if (suryo == 0)
                    return false;
            }
            else
            {
                if (kingaku == 0)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// 画面表示用に編集した出力用のドキュメントを返します。出力帳票単位に適切なドキュメントを返す必要があります。
        /// </summary>
        /// <returns></returns>
        protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
        {
            // The choice is made from base.OutputCondition; the parameter is not read. A tabular
            // setting gives the table document, and any other setting gives the standard one.
            if (base.OutputCondition.OtherOutputCondition.IsTabular)
            {
                return new ReportOutputDocumentTable();
            }
            return new ReportOutputDocument();
        }

        /// <summary>
        /// 帳票の直接出力の際に、エンティティクラスにデータを設定し、帳票ドキュメントに追加する処理を実装します。
        /// </summary>
        /// <param name="context"></param>
        /// <param name="workerState"></param>
        /// <param name="outputEngine"></param>
        protected override void ExecuteOutputHelper(WaitContext context, OutputWorkerStateBase workerState, OutputEngine outputEngine)
        {
            // A false result from the helper, whether from cancelling, a failed calculation or a
            // failed output, sets the engine's Cancel flag.
            if (!OutputHelper<OutputEngine>(context, (OutputWorkerState)workerState, outputEngine, AddEntityList))
            {
                outputEngine.Cancel = true;
            }
        }

        // 出力処理を行います。
        private bool OutputHelper<T>(WaitContext context, OutputWorkerState state, T document, Func<T,List<BEC4200>,OutputConditionEx,bool> addC4200List)
        {
            // Checks for cancelling before the server call, after it, and after the rows have been
            // added. It returns false on cancelling, on a status other than Done (after storing
            // the result in state.ErrorInfo), or when the delegate fails.
            bool isSucceed = false;
            BEC4200Condition condition = state.Condition;
            OutputConditionEx outputCondition = state.OutputCondition;
            if (context.Cancel)
            {
                return isSucceed;
            }

            // Direct output runs its own calculation from the state's condition and does not reuse
            // the rows held in the screen document.
            BusinessEntityResult<List<BEC4200>> result = CPC4200Factory.Create().CalculateOutput(CallerId, condition);

            if (context.Cancel)
            {
                return isSucceed;
            }

            if (result.Status == BusinessStatus.Done)
            {
                // The progress maximum is set to the number of rows returned before they are
                // handed to the delegate.
                context.MaximumProgressValue = result.Target.Count;

                if (!addC4200List(document, result.Target, outputCondition))
                {
                    return isSucceed;
                }
            }
            else
            {
                state.ErrorInfo = result;
                return isSucceed;
            }

            if (context.Cancel)
            {
                return isSucceed;
            }

            // Success is reported only after the final cancel check, so a cancel that arrives
            // while rows are being added still counts as a failure.
            isSucceed = true;
            return isSucceed;
        }

        private bool AddEntityList(OutputEngine engine, List<BEC4200> addList, OutputConditionEx outputCondition)
        {
            List<C4200OutputEntity> outputTarget = new List<C4200OutputEntity>();
            // The document header must be a List of BEC4200Condition with at least one entry; only
            // the first entry controls how rows are filtered and captioned.
            BEC4200Condition condition = ((List<BEC4200Condition>)engine.Document.Header)[0];
            bool isExcel = engine.DocumentHeader.OutputType == OutputType.Excel ;

            C4200OutputEntity Key2Title = null;
            bool isKey2Mei = false;

            // 期間合計を行うフラグ
            bool isKey1Total = false;

            if (addList != null)
            {
                addList.ForEach((C4200) =>
                {
                    // Only amount rows become output entities; rows of any other line kind add
                    // nothing to the printed document.
                    if (C4200.GyoKubun == BEC4200.GyoKubunType.Kingaku)
                    {
                        C4200OutputEntity outputEntity = new C4200OutputEntity(C4200);
                        switch (outputEntity.DataKubun)
                        {
                            case BEC4200.DataKubunType.Meisai:
                            case BEC4200.DataKubunType.Kanrigai:
                                // The Key3 text is edited before the zero check, so it is also
                                // done for rows that are then dropped.
                                EditKey3CodeMei(outputEntity, isExcel, condition, outputCondition);

                                // Inside the switch, break ends only this row's handling, and the
                                // ForEach goes on with the next row.
                                if (!CheckRecordOut(C4200, condition))
                                {
                                    break;
                                }

                                //明細行
                                if (isKey2Mei && Key2Title != null && !isExcel)
                                {
                                    // Outside Excel, the held title entity is printed once, just
                                    // before its group's first printed detail.
                                    outputTarget.Add(Key2Title);
                                    isKey2Mei = false;
                                }
                                outputTarget.Add(SetEntities(outputEntity, condition));
                                if (isExcel)
                                {
                                    // Excel output builds no title entities, but clearing the flag
                                    // here lets the following Kei row print, the same as in the
                                    // non-Excel path.
                                    isKey2Mei = false;
                                }

                                isKey1Total = true;
                                break;
                            case BEC4200.DataKubunType.Title: // 見出し行
                                if (!isExcel)
                                {
                                    // Builds the title from this Title row. Department group keys
                                    // use the group format; a lot Key2 uses the lot caption when
                                    // Key1 is neither a lot item nor the product; all other keys
                                    // use the standard code-and-name form.
                                    Key2Title = new C4200OutputEntity(C4200);
                                    if (condition.Key2 == KomokuID.BumonGroup1Code)
                                        Key2Title.Key2Title = "■" + KomokuEdit.EditFormBumonGroupCode(SysInfo.BumonKeta, outputEntity.Key2Code, outputEntity.Key2Mei1);
                                    else if (condition.Key2ContainsLotKey && !condition.Key1ContainsLotKey && condition.Key1 != KomokuID.SyohinMei)
                                        Key2Title.Key2Title = "■" + KomokuEdit.EditLotCaption(condition.Key2, condition.SysInfo, outputEntity.Key2Code, outputEntity.Key2Mei1);
                                    else
                                        Key2Title.Key2Title = "■" + KomokuEdit.EditCode(condition.Key2, SysInfo, outputEntity.Key2Code, 
                                                                outputEntity.Key2Mei1, outputEntity.Key2Mei2);
                                }
                                // The flag is set for Excel as well, so in both paths a Kei row is
                                // suppressed until a detail row has been printed.
                                isKey2Mei = true;
                                break;
                            case BEC4200.DataKubunType.Kei: //キー２の計行
                                if (isKey2Mei)
                                {
                                    // The group printed no detail, so its subtotal is dropped,
                                    // which matches the screen rule in GetDisplayCollection.
                                    break;
                                }
                                // The caption comes from the Key2 item, and SetEntities then fills
                                // in the amounts for the selected tax mode.
                                outputEntity.Key2KeiCaption = KomokuEdit.EditBunruiId(condition.Key2, SysInfo, true);
                                outputTarget.Add(SetEntities(outputEntity, condition));
                                break;
                            case BEC4200.DataKubunType.Ruikei: //期間合計
                                // The period total is printed only after at least one printed
                                // detail, and printing it resets the flag.
                                if (!isKey1Total)
                                {
                                    break;
                                }
                                outputEntity.Key1KeiCaption = KomokuEdit.EditBunruiId(condition.Key1, SysInfo, true);
                                outputTarget.Add(SetEntities(outputEntity, condition));
                                isKey1Total = false;
                                break;
                            case BEC4200.DataKubunType.Tyuukei:
                                // A middle total is skipped while nothing has been collected yet;
                                // title entities count once they have been added.
                                if (outputTarget.Count == 0)
                                {
                                    break;
                                }
                                outputTarget.Add(SetEntities(outputEntity, condition));
                                break;
                            case BEC4200.DataKubunType.Nashi: //データなし時
                                break;
                        }
                    }
                });
            }

            // All entities are added in one call after the loop, even when the list is empty or
            // null, and the result is true only when running the document returns Done.
            engine.Document.AddRecords(outputTarget);
            return engine.ExecuteCurrentDocument().Status == BusinessStatus.Done;
        }

        private void EditKey3CodeMei(C4200OutputEntity outputEntity, bool isExcel, BEC4200Condition condition, OutputConditionEx outputCondition)
        {
            // Out-of-scope rows use a fixed label in Excel, with the code cleared. In other
            // outputs the padded label goes into Key3CodeMei2 for tabular layouts and into
            // Key3CodeMei1 otherwise.
            if (outputEntity.DataKubun == BEC4200.DataKubunType.Kanrigai) //管理外行
            {
                if (isExcel)
                {
                    outputEntity.Key3Code = string.Empty;
                    outputEntity.Key3Mei1 = "管 理 外";
                }
                else
                {
                    if (outputCondition.OtherOutputCondition.IsTabular)
                    {
                        outputEntity.Key3CodeMei2 = GetKey3CodeMei1Kanrigai(condition, outputEntity);
                    }
                    else
                    {
                        outputEntity.Key3CodeMei1 = GetKey3CodeMei1Kanrigai(condition, outputEntity);
                    }
                }
            }
            else if (outputEntity.DataKubun == BEC4200.DataKubunType.Meisai && !isExcel) //明細行のとき且Excel以外
            {
                // For customer and supplier keys, the first line holds code and name, and the
                // second line is indented by code width + 2 + 4 spaces before the name is cut to
                // display digits − 4. For example, with a code width of 6 and display digits of
                // 30, it has 12 spaces and at most 26 digits of name.
                if (condition.Key3 == KomokuID.TorihikisakiCode)
                {
                    outputEntity.Key3CodeMei1 = GetKey3CodeMei1(condition, outputEntity);
                    outputEntity.Key3CodeMei2 = new String(' ', condition.SysInfo.TokuisakiKeta + 2 + 4)
                                                + KomokuEdit.GetDisplayDigitText(outputEntity.Key3Mei2, condition.TorihikisakiDisplayDigits - 4);
                }
                else if (condition.Key3 == KomokuID.ShiresakiCode)
                {
                    outputEntity.Key3CodeMei1 = GetKey3CodeMei1(condition, outputEntity);
                    outputEntity.Key3CodeMei2 = new String(' ', condition.SysInfo.ShireKeta + 2 + 4)
                                                + KomokuEdit.GetDisplayDigitText(outputEntity.Key3Mei2, condition.TorihikisakiDisplayDigits - 4);
                }
                else if (condition.Key3 == KomokuID.SyohinMei)
                {
                    // Product and all other keys share one rule: tabular layouts fill the second
                    // field, and other layouts fill the first. Excel detail rows keep their Key3
                    // fields as they are.
                    if (outputCondition.OtherOutputCondition.IsTabular)
                    {
                        outputEntity.Key3CodeMei2 = GetKey3CodeMei1(condition, outputEntity);
                    }
                    else
                    {
                        outputEntity.Key3CodeMei1 = GetKey3CodeMei1(condition, outputEntity);
                    }
                }
                else
                {
                    if (outputCondition.OtherOutputCondition.IsTabular)
                    {
                        outputEntity.Key3CodeMei2 = GetKey3CodeMei1(condition, outputEntity);
                    }
                    else
                    {
                        outputEntity.Key3CodeMei1 = GetKey3CodeMei1(condition, outputEntity);
                    }
                }
            }
        }

        private C4200OutputEntity SetEntities(C4200OutputEntity target, BEC4200Condition condition)
        {
            //対象項目選択の結果を設定
            target.MitsumoriKingaku = condition.InKomiFlg == InKomiFlg.Komi ? target.MitsumoriKingakuZeikomi : target.MitsumoriKingakuZeinuki;
            target.JuchuKingaku = condition.InKomiFlg == InKomiFlg.Komi ? target.JuchuKingakuZeikomi : target.JuchuKingakuZeinuki;
            target.UriageKingaku = condition.InKomiFlg == InKomiFlg.Komi ? target.UriageKingakuZeikomi : target.UriageKingakuZeinuki;
            target.HachuKingaku = condition.InKomiFlg == InKomiFlg.Komi ? target.HachuKingakuZeikomi : target.HachuKingakuZeinuki;
            target.ShireKingaku = condition.InKomiFlg == InKomiFlg.Komi ? target.ShireKingakuZeikomi : target.ShireKingakuZeinuki;
            target.SabunKingaku = condition.InKomiFlg == InKomiFlg.Komi ? target.SabunKingakuZeikomi : target.SabunKingakuZeinuki;
            target.Riekiritsu = condition.InKomiFlg == InKomiFlg.Komi ? target.RiekiritsuZeikomi : target.RiekiritsuZeinuki;
            return target;
        }

        /// <summary>
        /// キー３のコード・名称を表示
        /// </summary>
        /// <param name="beCondition"></param>
        /// <param name="dataRow"></param>
        /// <returns></returns>
        private static string GetKey3CodeMei1(BEC4200Condition beCondition, BEC4200 dataRow)
        {
            // Formats the Key3 code and name for a detail line. Every Key3 choice list item has a
            // case here; any other Key3 throws TormetoArgumentException.
            string ret = string.Empty;
            switch (beCondition.Key3)
            {
                case KomokuID.Biko: // 備考
                case KomokuID.Hizuke: // 日付
                    ret = KomokuEdit.EditCode(beCondition.Key3, beCondition.SysInfo, dataRow.Key3Code, dataRow.Key3Mei1, dataRow.Key3Mei2);
                    break;
                case KomokuID.TekiyoMei:
                    // Description keys show only the bracketed code text, cut to the description
                    // display digits.
                    ret = KomokuEdit.EditKakkoMei(dataRow.Key3Code, beCondition.TekiyoDisplayDigits);
                    break;
                case KomokuID.ProjectMei:
                    ret = KomokuEdit.EditCode(beCondition.Key3, beCondition.SysInfo, dataRow.Key3Code,
                        KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1, beCondition.ProjectDisplayDigits));
                    break;
                case KomokuID.ShiresakiCode: // 仕入先
                    // For customer and supplier keys, the code-and-name text is cut to display
                    // digits + code width + 2. For example, 30 + 6 + 2 gives a width of 38.
                    ret = KomokuEdit.GetDisplayDigitText(KomokuEdit.EditCode(beCondition.Key3, beCondition.SysInfo, dataRow.Key3Code, dataRow.Key3Mei1)
                                                         , beCondition.TorihikisakiDisplayDigits + beCondition.SysInfo.ShireKeta + 2);
                    break;
                case KomokuID.TorihikisakiCode: // 得意先
                    ret = KomokuEdit.GetDisplayDigitText(KomokuEdit.EditCode(beCondition.Key3, beCondition.SysInfo, dataRow.Key3Code, dataRow.Key3Mei1)
                                                         , beCondition.TorihikisakiDisplayDigits + beCondition.SysInfo.TokuisakiKeta + 2);
                    break;
                case KomokuID.SyohinMei: // 商品
                    // When code display is on, the code and the shortened name are shown together;
                    // when it is off, only the name cut to the product display digits is shown.
                    if (beCondition.IsScd)
                    {
                        ret = KomokuEdit.EditCode(beCondition.Key3, beCondition.SysInfo, dataRow.Key3Code,
                                        KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1, beCondition.SyohinMeiDisplayDigits));
                    }
                    else
                    {
                        ret = KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1, beCondition.SyohinMeiDisplayDigits);
                    }
                    break;
                case KomokuID.LotNoLotCode:
                case KomokuID.LotNoLotYukoKigenCode:
                    // The lot caption form is used only when neither Key1 nor Key2 is a lot item
                    // or the product; otherwise the plain code form is used. Both forms cut the
                    // name to the product display digits.
                    if (!beCondition.Key1ContainsLotKey && !beCondition.Key2ContainsLotKey && beCondition.Key1 != KomokuID.SyohinMei && beCondition.Key2 != KomokuID.SyohinMei)
                        ret = KomokuEdit.EditLotCaption(beCondition.Key3, beCondition.SysInfo, dataRow.Key3Code,
                            KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1, beCondition.SyohinMeiDisplayDigits));
                    else
                        ret = KomokuEdit.EditCode(beCondition.Key3, beCondition.SysInfo, dataRow.Key3Code,
                            KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1, beCondition.SyohinMeiDisplayDigits));
                    break;
                default:
                    throw new TormetoArgumentException();
            }
            return ret;
        }

        /// <summary>
        /// 管理外を表示
        /// </summary>
        private static string GetKey3CodeMei1Kanrigai(BEC4200Condition beCondition, BEC4200 dataRow)
        {
            // Builds the out-of-scope label, indented by the key's code width and cut to that
            // width plus the key's display digits. Date, note and lot keys return the bare label
            // with no indent.
            string ret = string.Empty;

            int keta = 0;
            int displayDigits = 0;
            bool longFlg = false;
            switch (beCondition.Key3)
            {
                case KomokuID.TorihikisakiCode: // 得意先
                    // The customer indent is the code width + 2. For example, a code width of 6
                    // gives 8 spaces, and with display digits of 30 the text is cut to 38.
                    keta = beCondition.SysInfo.TokuisakiKeta + 2;
                    displayDigits = beCondition.TorihikisakiDisplayDigits;
                    break;
                case KomokuID.SyohinMei: // 商品
                    if (beCondition.IsScd)
                    {
                        // The product indent is used only when code display is on; without it the
                        // label starts at column zero.
                        keta = beCondition.SysInfo.GetCodeLength(beCondition.Key3) + 2;
                    }
                    else
                    {
                        keta = 0;
                    }
                    displayDigits = beCondition.SyohinMeiDisplayDigits;
                    break;
                case KomokuID.ShiresakiCode: // 仕入先
                    keta = beCondition.SysInfo.ShireKeta + 2;
                    displayDigits = beCondition.TorihikisakiDisplayDigits;
                    break;
                case KomokuID.ProjectMei:
                    // Project keys always use a fixed indent of 18 spaces rather than a configured
                    // code width.
                    keta = 3 * 6;
                    displayDigits = beCondition.ProjectDisplayDigits;
                    break;
                case KomokuID.Biko:
                case KomokuID.Hizuke:
                case KomokuID.LotNoLotCode:
                case KomokuID.LotNoLotYukoKigenCode:
                    longFlg = true;
                    break;
                case KomokuID.TekiyoMei:
                    keta = 0;
                    displayDigits = beCondition.TekiyoDisplayDigits;
                    break;
                default:
                    throw new TormetoArgumentException();
            }
            if (longFlg)
            {
                ret = "管  理  外";
            }
            else
            {
                ret = KomokuEdit.GetDisplayDigitText(new String(' ', keta) + "管  理  外", displayDigits + keta);
            }
            return ret;
        }

        /// <summary>
        /// 出力設計のレイアウトを返します。出力帳票単位に適切な出力設計レイアウトを返す必要があります。
        /// </summary>
        /// <returns></returns>
        protected override OutputDesignLayout GetOutputDesignLayout()
        {
            string defaultFileKey;
            // The tabular setting picks which default design key the layout editor starts from;
            // the editor is also given the current conditions.
            if (OutputCondition.OtherOutputCondition.IsTabular)
            {
                defaultFileKey = "TORMETO.Pelrinix.C4200.Table.OutputDesign";
            }
            else
            {
                defaultFileKey = "TORMETO.Pelrinix.C4200.OutputDesign";
            }
            LayoutEditorC4200 edit = new LayoutEditorC4200(CurrentCondition, OutputCondition);
            return edit.Edit(CallerId, defaultFileKey);
        }

        protected override void SetColor(OutputEngine outputEngine)
        {
            // Applies the user's colours to the named pen and colour types of the design layout,
            // using the indexes of the non-empty ColorItemName slots.
            outputEngine.DesignLayout.PenTypes["Line"].Color = OutputCondition.ColorSetting[0];
            outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = OutputCondition.ColorSetting[1];
            outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor = OutputCondition.ColorSetting[2];
            outputEngine.DesignLayout.ColorTypes["Key2"].ForeColor = OutputCondition.ColorSetting[4];
            outputEngine.DesignLayout.ColorTypes["Key1"].ForeColor = OutputCondition.ColorSetting[5];
            outputEngine.DesignLayout.ColorTypes["KikanTotal"].ForeColor = OutputCondition.ColorSetting[7];
            outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor = OutputCondition.ColorSetting[8];
        }

        /// <summary>
        /// Excel出力用の出力設計レイアウトを返します。
        /// </summary>
        /// <returns></returns>
        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            // Excel output always uses one fixed design key, whatever the tabular setting is.
            return PelrinixOutputControllerBase.GetDesign(CallerId, "TORMETO.Pelrinix.C4200.ExcelDesign");
        }

        protected override List<string> GetInvisibleTypeList()
        {
            // Returns the names of layout columns to hide for the current condition; a column is
            // hidden as soon as its name is in the list.
            List<string> ret = new List<string>();

            // For keys that are neither customer, supplier nor lot items, the second name column
            // is always hidden. None also hides the code and first name, and date, note and
            // description keys hide the first name as well.
            if (CurrentCondition.Key1 != KomokuID.TorihikisakiCode && CurrentCondition.Key1 != KomokuID.ShiresakiCode &&
                !CurrentCondition.Key1ContainsLotKey)
            {
                if (CurrentCondition.Key1 == KomokuID.None)
                {
                    ret.Add("ColKey1Code");
                    ret.Add("ColKey1Mei1");
                }
                if (CurrentCondition.Key1 == KomokuID.Hizuke || CurrentCondition.Key1 == KomokuID.Biko ||
                    CurrentCondition.Key1 == KomokuID.TekiyoMei)
                {
                    ret.Add("ColKey1Mei1");
                }

                ret.Add("ColKey1Mei2");
            }
            if (CurrentCondition.Key2 != KomokuID.TorihikisakiCode && CurrentCondition.Key2 != KomokuID.ShiresakiCode &&
                !CurrentCondition.Key2ContainsLotKey)
            {
                if (CurrentCondition.Key2 == KomokuID.None)
                {
                    ret.Add("ColKey2Code");
                    ret.Add("ColKey2Mei1");
                }
                if (CurrentCondition.Key2 == KomokuID.Hizuke || CurrentCondition.Key2 == KomokuID.Biko ||
                    CurrentCondition.Key2 == KomokuID.TekiyoMei)
                {
                    ret.Add("ColKey2Mei1");
                }

                ret.Add("ColKey2Mei2");
            }
            // The Key3 code column is hidden for a product key when code display is off.
            if (CurrentCondition.Key3 == KomokuID.SyohinMei &&
                !CurrentCondition.IsScd && !CurrentCondition.Key3ContainsLotKey)
            {
                ret.Add("ColKey3Code");
            }

            if (CurrentCondition.Key3 != KomokuID.TorihikisakiCode && CurrentCondition.Key3 != KomokuID.ShiresakiCode &&
                !CurrentCondition.Key3ContainsLotKey)
            {
                ret.Add("ColKey3Mei2");
            }

            // Each amount column stays visible only when both its print flag and its selection
            // flag are on; turning off either one hides the column.
            if (!CurrentCondition.InjiMitsumori || !CurrentCondition.IsMit)
            {
                ret.Add("ColMitsumori");
            }

            if (!CurrentCondition.InjiJuchu || !CurrentCondition.IsJuc)
            {
                ret.Add("ColJuchu");
            }

            if (!CurrentCondition.InjiUriage || !CurrentCondition.IsSyk)
            {
                ret.Add("ColUriage");
            }

            if (!CurrentCondition.InjiNyukin || !CurrentCondition.IsNkn)
            {
                ret.Add("ColNyukin");
            }

            if (!CurrentCondition.InjiHachu || !CurrentCondition.IsHac)
            {
                ret.Add("ColHachu");
            }

            if (!CurrentCondition.InjiShire || !CurrentCondition.IsNyk)
            {
                ret.Add("ColShire");
            }

            if (!CurrentCondition.InjiShiharai || !CurrentCondition.IsSkn)
            {
                ret.Add("ColShiharai");
            }

            if (!CurrentCondition.InjiSyuka || !CurrentCondition.IsUri)
            {
                ret.Add("ColSyuka");
            }

            if (!CurrentCondition.InjiSabun || !CurrentCondition.IsSabun)
            {
                ret.Add("ColSabun");
            }

            if (!CurrentCondition.InjiRiekiritsu || !CurrentCondition.IsRitu)
            {
                ret.Add("ColRiekiritsu");
            }

            // The product detail columns appear only when Key3 is the product and the matching
            // option is on. For example, a customer Key3 hides all four columns even when their
            // options are on.
            if (CurrentCondition.Key3 != KomokuID.SyohinMei || !CurrentCondition.IsSyohinMei2)
            {
                ret.Add("ColSyohinMei2");
            }

            if (CurrentCondition.Key3 != KomokuID.SyohinMei || !CurrentCondition.IsKikaku)
            {
                ret.Add("ColKikakuKataban");
            }

            if (CurrentCondition.Key3 != KomokuID.SyohinMei || !CurrentCondition.IsColor)
            {
                ret.Add("ColColor");
            }

            if (CurrentCondition.Key3 != KomokuID.SyohinMei || !CurrentCondition.IsSize)
            {
                ret.Add("ColSize");
            }

            return ret;
        }
        #endregion

        #region ネストされたクラス

        /// <summary>
        /// Worker state whose ViewDocument is always this report's ViewDocument type, which
        /// ReflectedViewDocument relies on when it casts the view.
        /// </summary>
        private class OutputWorkerState : OutputWorkerStateBase
        {
            /// <summary>
            /// 画面表示用の状態を格納するオブジェクトを取得、もしくは設定します。
            /// </summary>
            public new ViewDocument ViewDocument
            {
                // The cast works because CreateViewDocument below returns that type.
                get { return (ViewDocument)base.ViewDocument; }
                set { base.ViewDocument = value; }
            }

            public OutputWorkerState(BEC4200Condition condition, OutputConditionEx outputCondition)
                : base(condition, outputCondition)
            {
            }

            /// <summary>
            /// 画面表示用の状態を格納するオブジェクトを生成します。
            /// </summary>
            /// <returns></returns>
            protected override IViewDocument CreateViewDocument()
            {
                // The view document created here is the one that ReflectedViewDocument fills with
                // AllResult and ReportResult.
                return new ViewDocument();
            }
        }
        #endregion
    }
}
