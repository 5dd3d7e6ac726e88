/*
 * Drives one sales report: it builds the saved extraction conditions, fetches calculated rows and
 * columns through the CPH4D00Factory proxy, refines the rows for the screen, and sends them to a
 * tabular, normal or Excel printed layout. ReflectedViewDocument fills the shared ColumnInfoList
 * and the view's two result lists for the screen. For output, CreateDisplayViewState gives each
 * OutputWorkerState its own cloned column list, and OutputHelper refills that list before
 * AddEntityList adds records to the engine. CreateConditionList copies the display and width
 * digits of the first condition to all others. Closing zeroes those digits on every condition
 * whose ProgramKey is not "H4D0001" and then calls the base Closing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using TORMETO.ApplicationIntegration;
using TORMETO.BaseFramework;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Pelrinix.Client.Report.Common;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Tools;
using TORMETO.OutputTools;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.H4D00
{
    class ReportController : PelrinixReportControllerBase<BEH4D00Condition>
    {
        //--------------------------------------------------------------------------------
        // プロパティ
        //--------------------------------------------------------------------------------
        #region プロパティ

        /// <summary>出力実行中状態管理クラスを取得または設定</summary>
        private OutputWorkerState DisplayViewState
        {
            // The cast assumes the base holds the nested OutputWorkerState, which is the only type
            // CreateDisplayViewState returns.
            get { return (OutputWorkerState)base.DisplayViewState; }
            set { base.DisplayViewState = value; }
        }

        /// <summary>メインフォームを取得する</summary>
        public new MainForm MainForm { get { return (MainForm)base.MainForm; } }

        /// <summary>
        /// The names are comma-separated, with empty slots kept so each name keeps its position.
        /// </summary>
        public override string ColorItemName
        {
            get
            {
                // The non-empty entries sit at positions 0, 1, 2, 5, 7 and 8. Those are the same
                // indexes SetColor reads from OutputCondition.ColorSetting, so moving an entry
                // here means changing SetColor as well.
                return "罫線,タイトル行,明細行,,,毎名／毎計,,期間合計,マイナス値,,,,,,,,";
            }
        }

        /// <summary>
        /// The list is cleared and rebuilt from the server's columns in ReflectedViewDocument.
        /// CreateDisplayViewState copies it entry by entry, so later rebuilds do not touch a
        /// running output.
        /// </summary>
        public List<ColumnInfo> ColumnInfoList { get { return m_ColumnInfoList; } }
        /// <summary>
        /// The field is readonly, so callers that hold the list reference always see the latest
        /// refill.
        /// </summary>
        readonly List<ColumnInfo> m_ColumnInfoList = new List<ColumnInfo>();

        #endregion

        //--------------------------------------------------------------------------------
        // コンストラクタ
        //--------------------------------------------------------------------------------
        #region コンストラクタ

        public ReportController( MainForm mainForm, IContainer container )
            : base( mainForm, container )
        {
            // 抽出条件画面
            m_ConditionDialog = new ConditionDialog( this );
            // 項目選択画面
            m_ItemSelectDialog = new ItemSelectDialog( this );
        }
        #endregion

        //--------------------------------------------------------------------------------
        // パブリックメソッド
        //--------------------------------------------------------------------------------
        #region パブリックメソッド

        /// <summary>
        /// ロード処理
        /// </summary>
        /// <returns></returns>
        public override bool Load()
        {
            // Base loading runs first. The text-file option is then hidden whatever the base
            // returned, and that result is passed through unchanged.
            bool retResult = base.Load();
            // テキス出力欄は非表示
            OutputCondition.TextFileVisible = false;
            return retResult;
        }

        #endregion

        //--------------------------------------------------------------------------------
        // 抽象メソッドの実装
        //--------------------------------------------------------------------------------
        #region 抽象メソッドの実装

        /// <summary>
        /// 抽出条件作成
        /// </summary>
        /// <returns></returns>
        protected override bool InitializeConditionData()
        {
            // If base initialization fails, CorrectForClient is skipped and false is returned.
            if( !base.InitializeConditionData() )
            {
                return false;
            }

            // 条件初期化
            CurrentCondition.CorrectForClient();

            return true;
        }

        /// <summary>
        /// ＡＭＣ情報を取得する
        /// </summary>
        /// <returns>ＡＭＣ情報のリスト</returns>
        protected override BusinessEntityResult<List<BEAMC>> GetAMC()
        {
            // A new proxy is created on each call, and CallerId is passed so the server can
            // identify the caller.
            return CPH4D00Factory.Create().LoadPelrinixApp( CallerId );
        }

        protected override void SaveAMC( List<BEAMC> amcList )
        {
            // Uses the same proxy type as GetAMC, so conditions are loaded and saved through the
            // same service.
            CPH4D00Factory.Create().SavePelrinixApp( CallerId, amcList );
        }

        /// <summary>
        /// After the base builds the list, all seventeen display and width digit settings of the
        /// first condition are copied onto every later one. For example, if the first has
        /// TorihikisakiDisplayDigits 20 and the second has 10, the second ends at 20. First()
        /// throws InvalidOperationException if the base returns an empty list.
        /// </summary>
        protected override List<BEH4D00Condition> CreateConditionList( List<BEAMC> amcCollection )
        {
            List<BEH4D00Condition> returnCollection = base.CreateConditionList( amcCollection );
            BEH4D00Condition firstCondition = returnCollection.First();
            // Skip(1) keeps the first condition from being assigned to itself. With a single
            // condition the loop body never runs.
            foreach( BEH4D00Condition condition in returnCollection.Skip( 1 ) )
            {
                condition.TorihikisakiDisplayDigits
                    = firstCondition.TorihikisakiDisplayDigits;
                condition.SyohinMeiDisplayDigits
                    = firstCondition.SyohinMeiDisplayDigits;
                condition.SyohinMei2DisplayDigits
                    = firstCondition.SyohinMei2DisplayDigits;
                condition.KikakuKatabanDisplayDigits
                    = firstCondition.KikakuKatabanDisplayDigits;
                condition.BumonDisplayDigits
                    = firstCondition.BumonDisplayDigits;
                condition.TantosyaDisplayDigits
                    = firstCondition.TantosyaDisplayDigits;
                condition.TorihikisakiKubunDisplayDigits
                    = firstCondition.TorihikisakiKubunDisplayDigits;
                condition.SyohinKubunDisplayDigits
                    = firstCondition.SyohinKubunDisplayDigits;
                condition.TekiyoDisplayDigits
                    = firstCondition.TekiyoDisplayDigits;
                condition.TorihikisakiWidthDigits
                    = firstCondition.TorihikisakiWidthDigits;
                condition.SyohinInfoWidthDigits
                    = firstCondition.SyohinInfoWidthDigits;
                condition.BumonWidthDigits
                    = firstCondition.BumonWidthDigits;
                condition.TantosyaWidthDigits
                    = firstCondition.TantosyaWidthDigits;
                condition.TorihikisakiKubunWidthDigits
                    = firstCondition.TorihikisakiKubunWidthDigits;
                condition.SyohinKubunWidthDigits
                    = firstCondition.SyohinKubunWidthDigits;
                condition.TekiyoWidthDigits
                    = firstCondition.TekiyoWidthDigits;
                condition.SonotaWidthDigits
                    = firstCondition.SonotaWidthDigits;
            }
            return returnCollection;
        }

        /// <summary>
        /// Each entity is cloned into a new list before refining. RefineCollection sets row flags,
        /// removes rows and rewrites Key1Code, and it does this on the new list, so the caller's
        /// list (document.AllResult in ReflectedViewDocument) keeps all its rows.
        /// </summary>
        public List<BEH4D00> CreateDisplayData( List<BEH4D00> beH4D00Collection )
        {
            var cloneCollection = new List<BEH4D00>();
            beH4D00Collection.ForEach( entity =>
            {
                cloneCollection.Add( entity.Clone() );
            } );
            return RefineCollection( cloneCollection );
        }
        /// <summary>
        /// The screen path refines with CurrentCondition. AddEntityList calls the two-argument
        /// overload with the condition stored in the output document header instead.
        /// </summary>
        private List<BEH4D00> RefineCollection( List<BEH4D00> targetCollection )
        {
            return RefineCollection( targetCollection, CurrentCondition );
        }

        /// <summary>
        /// Refining sets which value lines each row shows, then drops rows with no lines, then
        /// drops key-1 groups that have no detail, then copies the last key-1 to total rows. The
        /// same list instance comes back, changed in place.
        /// </summary>
        private List<BEH4D00> RefineCollection( List<BEH4D00> targetCollection, BEH4D00Condition condition )
        {
            // Under TorihikisakiToHinmei the flags also depend on each row's DataKubun and
            // MasterKubun. Under other keys every row gets the same flags from the condition.
            if( condition.Key2 == KomokuID.TorihikisakiToHinmei )
            {
                targetCollection.ForEach( h4D00 =>
                {
                    // Rows of kind JissekiETCZeN pass every master-kind test below. All other rows
                    // are judged by MasterKubun.
                    bool isJissekiData = h4D00.DataKubun == BEH4D00.DataKubunType.JissekiETCZeN;
                    // A quantity line is shown only when IsSuryo is on and the row is an actual
                    // detail or a NameKei master.
                    h4D00.HasSuryoGyo = condition.IsSuryo
                        && ( isJissekiData || h4D00.MasterKubun == MasterType.NameKei );
                    h4D00.HasUriageGyo = condition.IsUriage;
                    // For users who are not Ararieki users, the margin and rate flags are never
                    // assigned here and keep whatever value the entity already had.
                    if( SysInfo.IsArariekiUser )
                    {
                        // Margin lines are left off KeikakuKei and ShingenSuiseiKei masters.
                        h4D00.HasArariekiGyo = condition.IsArarieki
                            && ( isJissekiData || ( h4D00.MasterKubun != MasterType.KeikakuKei
                            && h4D00.MasterKubun != MasterType.ShingenSuiseiKei ) );
                        // The rate line is kept only for NameKei and JissekiKei masters, besides
                        // actual detail rows.
                        h4D00.HasRiekiRitsuGyo = condition.IsRiekiRitsu
                            && ( isJissekiData || ( h4D00.MasterKubun == MasterType.NameKei
                            || h4D00.MasterKubun == MasterType.JissekiKei ) );
                    }
                }
                );
            }
            else
            {
                // A quantity line only makes sense when key 2 or key 3 is product-related.
                // GetMaxGyoCount counts the quantity line under the same test.
                bool canSuryo = condition.CheckSyohin( condition.Key2 )
                    || condition.CheckSyohin( condition.Key3 );
                targetCollection.ForEach( h4D00 =>
                {
                    // When no product key is chosen, HasSuryoGyo is left untouched rather than set
                    // to false.
                    if( canSuryo )
                    {
                        h4D00.HasSuryoGyo = condition.IsSuryo;
                    }
                    h4D00.HasUriageGyo = condition.IsUriage;
                    if( SysInfo.IsArariekiUser )
                    {
                        h4D00.HasArariekiGyo = condition.IsArarieki;
                        h4D00.HasRiekiRitsuGyo = condition.IsRiekiRitsu;
                    }
                } );
            }

            // 全ての行の出力関連フラグが出力なしの場合、行データをクリアする
            targetCollection.RemoveAll( h4D00 =>
                !h4D00.HasSuryoGyo
                && !h4D00.HasUriageGyo
                && !h4D00.HasArariekiGyo
                && !h4D00.HasRiekiRitsuGyo );

            // 集計キー１が出力単位ありの場合
            if( condition.Key1 != KomokuID.NoChecked )
            {
                // 明細行のない集計キー１の行を削除
                foreach( var g in targetCollection
                    .Where( be => be.DataKubun == BEH4D00.DataKubunType.KeikakuKei )
                    .GroupBy( be => be.Key1Code ) )
                {
                    // The check runs per distinct Key1Code found on KeikakuKei rows. If no
                    // JissekiETCZeN or KeikakuETCZeN row carries that code, the group has no
                    // detail. For example, a KeikakuKei row with code A and no detail row with
                    // code A is removed, together with any other non-NameKei rows with code A.
                    if( targetCollection.Any( h4D00 =>
                        ( h4D00.DataKubun == BEH4D00.DataKubunType.JissekiETCZeN
                        || h4D00.DataKubun == BEH4D00.DataKubunType.KeikakuETCZeN )
                        && h4D00.Key1Code == g.Key ) == false )
                    {
                        // NameKei rows are excluded from the removal, so the totals survive even
                        // when their key-1 group is deleted.
                        targetCollection.RemoveAll( h4D00 =>
                            h4D00.Key1Code == g.Key && h4D00.DataKubun
                            != BEH4D00.DataKubunType.NameKei );
                    }
                }
                // 件数が2件以上
                if( targetCollection.Count > 1 )
                {
                    // 合計行に最後の集計キー１を設定
                    var GokeiKeikakuCollection = targetCollection.FindAll( be =>
                          be.DataKubun == BEH4D00.DataKubunType.NameKei );
                    // The last KeikakuKei row is looked up after the removals above. If none
                    // remains, the NameKei rows keep their own Key1Code and Key1Mei1.
                    BEH4D00 lastKey1Code = targetCollection.FindLast( be =>
                               be.DataKubun == BEH4D00.DataKubunType.KeikakuKei );
                    if( lastKey1Code != null )
                    {
                        GokeiKeikakuCollection.ForEach( be =>
                        {
                            be.Key1Code = lastKey1Code.Key1Code;
                            be.Key1Mei1 = lastKey1Code.Key1Mei1;
                        } );
                    }
                }
            }

            // If only NameKei rows are left, or nothing at all, the list is emptied, so the report
            // never shows totals with no data under them.
            if( !targetCollection.Exists( be => be.DataKubun != BEH4D00.DataKubunType.NameKei ) )
            {
                targetCollection.Clear();
            }
            return targetCollection;
        }

        /// <summary>
        /// The result is empty for null input, for GyoKubunType.None, and whenever DataHelper does
        /// not report InputValue mode for the cell. The raw value is read with the condition's
        /// tax-inclusion flag (InKomiFlg).
        /// </summary>
        public string GetViewText( BEH4D00 h4D00, BEH4D00Data data, BEH4D00.GyoKubunType gyoType )
        {
            string returnValue = string.Empty;
            if( h4D00 == null || data == null || gyoType == BEH4D00.GyoKubunType.None )
            {
                return returnValue;
            }
            var valueMode = DataHelper.GetValueMode( h4D00, data, gyoType );
            if( valueMode == ValueMode.InputValue )
            {
                var value = DataHelper.GetValue( data, gyoType, CurrentCondition.InKomiFlg );
                int targetKeta = Digit.IntegerPart;
                var outputTani = CurrentCondition.TaniEditType;
                // Suryo uses the row's own quantity digits as a plain number, and AraRitu shows
                // one decimal digit. Uriage and Arari keep the integer digits and the condition's
                // edit type, and every other type keeps those defaults.
                switch( gyoType )
                {
                    case BEH4D00.GyoKubunType.Suryo:
                        outputTani = NumericEditType.Number;
                        targetKeta = h4D00.MaxSuryoKeta;
                        break;
                    case BEH4D00.GyoKubunType.Uriage:
                    case BEH4D00.GyoKubunType.Arari:
                        // The thousands conversion happens before formatting and only for the
                        // money lines, so quantity and rate are never divided.
                        if( CurrentCondition.OutputTani == KingakuOutputTani.Thousands )
                        {
                            value = ClTool.KingakuToThousands( value, FractionRoundType.NoFraction );
                        }
                        break;
                    case BEH4D00.GyoKubunType.AraRitu:
                        outputTani = NumericEditType.OneKetaDisp;
                        targetKeta = Digit.OneKeta;
                        break;
                }

                // The output unit and output digits from the condition are passed to the formatter
                // in every case, along with the per-line digits chosen above.
                returnValue = ClTool.GetDisplayString( value, targetKeta,
                    outputTani, CurrentCondition.OutputTani, CurrentCondition.OutputKeta, false );

            }
            return returnValue;
        }
        /// <summary>
        /// This mirrors GetViewText but does no thousands conversion and uses no edit type. Copied
        /// money values therefore stay in full units even when the screen shows thousands.
        /// </summary>
        public string GetCopyText( BEH4D00 h4D00, BEH4D00Data data, BEH4D00.GyoKubunType gyoType )
        {
            string returnValue = string.Empty;
            if( h4D00 == null || data == null || gyoType == BEH4D00.GyoKubunType.None )
            {
                return returnValue;
            }
            var valueMode = DataHelper.GetValueMode( h4D00, data, gyoType );
            if( valueMode == ValueMode.InputValue )
            {
                var value = DataHelper.GetValue( data, gyoType, CurrentCondition.InKomiFlg );
                int targetKeta = Digit.IntegerPart;
                switch( gyoType )
                {
                    case BEH4D00.GyoKubunType.Suryo:
                        targetKeta = h4D00.MaxSuryoKeta;
                        break;
                    case BEH4D00.GyoKubunType.AraRitu:
                        targetKeta = Digit.OneKeta;
                        break;
                }

                // Only the value and its digit count reach the copy formatter.
                returnValue = ClTool.GetCopyValueString( value, targetKeta );

            }
            return returnValue;
        }
        /// <summary>
        /// 集計キー１候補一覧を取得する
        /// </summary>
        /// <returns></returns>
        protected override List<KomokuID> GetKey1IDList()
        {
            // NoChecked means no key 1 is used. RefineCollection then skips its key-1 steps, and
            // GetInvisibleTypeList hides both key-1 columns.
            return new List<KomokuID>{ KomokuID.NoChecked,KomokuID.DenpyouToHinmei,
                                        KomokuID.Tokuisaki,KomokuID.SyuBumon, KomokuID.Bumon, KomokuID.SyuTantousya,
                                        KomokuID.Tantousya,KomokuID.TokuisakiKubun1,KomokuID.TokuisakiKubun2,
                                        KomokuID.TokuisakiKubun3,KomokuID.TokuisakiKubun4,KomokuID.TokuisakiKubun5,
                                        KomokuID.SyohinKubun1,KomokuID.SyohinKubun2,KomokuID.SyohinKubun3,
                                        KomokuID.SyohinKubun4,KomokuID.SyohinKubun5};
        }
        /// <summary>
        /// 集計キー２候補一覧を取得する
        /// </summary>
        /// <returns></returns>
        protected override List<KomokuID> GetKey2IDList()
        {
            // Key 2 cannot be left empty, since NoChecked is not offered. TorihikisakiToHinmei
            // here is the choice that switches on the per-row flag rules, the extra product rows
            // and the product-name columns.
            return new List<KomokuID>{ KomokuID.DenpyouToHinmei, KomokuID.TorihikisakiToDenpyou,KomokuID.TorihikisakiToHinmei,
                                        KomokuID.Tokuisaki,KomokuID.SyuBumon, KomokuID.Bumon, KomokuID.SyuTantousya,
                                        KomokuID.Tantousya,KomokuID.TokuisakiKubun1,KomokuID.TokuisakiKubun2,
                                        KomokuID.TokuisakiKubun3,KomokuID.TokuisakiKubun4,KomokuID.TokuisakiKubun5,
                                        KomokuID.SyohinKubun1,KomokuID.SyohinKubun2,KomokuID.SyohinKubun3,
                                        KomokuID.SyohinKubun4,KomokuID.SyohinKubun5 ,KomokuID.ShohinMeisaiNai,KomokuID.Tekiyo};
        }
        /// <summary>
        /// 集計キー３候補一覧を取得する
        /// </summary>
        /// <returns></returns>
        protected override List<KomokuID> GetKey3IDList()
        {
            // Key 3 is limited to department, staff and customer or product category keys.
            return new List<KomokuID>{ KomokuID.SyuBumon, KomokuID.Bumon, KomokuID.SyuTantousya,
                                        KomokuID.Tantousya,KomokuID.TokuisakiKubun1,KomokuID.TokuisakiKubun2,
                                        KomokuID.TokuisakiKubun3,KomokuID.TokuisakiKubun4,KomokuID.TokuisakiKubun5,
                                        KomokuID.SyohinKubun1,KomokuID.SyohinKubun2,KomokuID.SyohinKubun3,
                                        KomokuID.SyohinKubun4,KomokuID.SyohinKubun5 };
        }
        /// <summary>
        /// 出力範囲候補一覧を取得する
        /// </summary>
        /// <returns></returns>
        protected override List<KomokuID> GetOutputRangeIDList()
        {
            // The output range offers NoChecked plus the key-2 choices other than DenpyouToHinmei
            // and Tokuisaki.
            return new List<KomokuID>{KomokuID.NoChecked, KomokuID.TorihikisakiToDenpyou,KomokuID.TorihikisakiToHinmei,
                                        KomokuID.SyuBumon, KomokuID.Bumon, KomokuID.SyuTantousya,
                                        KomokuID.Tantousya,KomokuID.TokuisakiKubun1,KomokuID.TokuisakiKubun2,
                                        KomokuID.TokuisakiKubun3,KomokuID.TokuisakiKubun4,KomokuID.TokuisakiKubun5,
                                        KomokuID.SyohinKubun1,KomokuID.SyohinKubun2,KomokuID.SyohinKubun3,
                                        KomokuID.SyohinKubun4,KomokuID.SyohinKubun5 ,KomokuID.ShohinMeisaiNai,KomokuID.Tekiyo};
        }

        /// <summary>
        /// 列情報の候補を取得する
        /// </summary>
        /// <returns></returns>
        protected override List<KomokuItem> GetKomokuColumnList()
        {
            // Each candidate is identified only by its name string. These names are the selectable
            // items the base class works with.
            return new List<KomokuItem> {
                new KomokuItem("TreeView"),
                new KomokuItem("UriagebiKey"),
                new KomokuItem("TokuisakiKey"),
                new KomokuItem("SyohinKey"),
                new KomokuItem("BumonGroupKey"),
                new KomokuItem("BumonKey"),
                new KomokuItem("TantousyaKey"),
                new KomokuItem("SyuBumonKey"),
                new KomokuItem("SyuTantousyaKey"),
                new KomokuItem("TokuisakiKubun1Key"),
                new KomokuItem("TokuisakiKubun2Key"),
                new KomokuItem("TokuisakiKubun3Key"),
                new KomokuItem("TokuisakiKubun4Key"),
                new KomokuItem("TokuisakiKubun5Key"),
                new KomokuItem("SyohinKubun1Key"),
                new KomokuItem("SyohinKubun2Key"),
                new KomokuItem("SyohinKubun3Key"),
                new KomokuItem("SyohinKubun4Key"),
                new KomokuItem("SyohinKubun5Key"),
                new KomokuItem("TekiyocodeKey"),
                new KomokuItem("BikoKey"),
                new KomokuItem("SyohinMei2"),
                new KomokuItem("Kikaku"),
                new KomokuItem("Color"),
                new KomokuItem("Size")
            };
        }
        /// <summary>
        /// This undoes what CreateConditionList copied: every condition except the one with
        /// ProgramKey "H4D0001" has its seventeen digit settings set to 0 before the base Closing
        /// runs.
        /// </summary>
        public override bool Closing()
        {
            foreach( var conditionToErase in from condition in ConditionCollection
                                             where condition.ProgramKey != "H4D0001"
                                             select condition )
            {
                conditionToErase.TorihikisakiDisplayDigits = 0;
                conditionToErase.SyohinMeiDisplayDigits = 0;
                conditionToErase.SyohinMei2DisplayDigits = 0;
                conditionToErase.KikakuKatabanDisplayDigits = 0;
                conditionToErase.BumonDisplayDigits = 0;
                conditionToErase.TantosyaDisplayDigits = 0;
                conditionToErase.TorihikisakiKubunDisplayDigits = 0;
                conditionToErase.SyohinKubunDisplayDigits = 0;
                conditionToErase.TekiyoDisplayDigits = 0;
                conditionToErase.TorihikisakiWidthDigits = 0;
                conditionToErase.SyohinInfoWidthDigits = 0;
                conditionToErase.BumonWidthDigits = 0;
                conditionToErase.TantosyaWidthDigits = 0;
                conditionToErase.TorihikisakiKubunWidthDigits = 0;
                conditionToErase.SyohinKubunWidthDigits = 0;
                conditionToErase.TekiyoWidthDigits = 0;
                conditionToErase.SonotaWidthDigits = 0;

            }
            return base.Closing();
        }

        /// <summary>
        /// The ColumnInfo entries are cloned because OutputHelper clears and refills the worker's
        /// list while the output runs. The clones keep that work from touching the entries behind
        /// ColumnInfoList.
        /// </summary>
        protected override OutputWorkerStateBase CreateDisplayViewState( BEH4D00Condition condition, OutputConditionEx outputCondition )
        {
            return new OutputWorkerState( condition, outputCondition,
                ColumnInfoList.Select( columnInfo => columnInfo.Clone() ).ToList() );
        }
        /// <summary>
        /// This is the same server call OutputHelper makes for printed output.
        /// </summary>
        protected override BusinessResult CalculateOutput( BEH4D00Condition condition )
        {
            return CPH4D00Factory.Create().CalculateOutput( CallerId, condition );
        }
        protected override void ReflectedViewDocument( IViewDocument view, BusinessResult resultBase, object state )
        {
            // The result is expected to carry a BEH4D00CL holding both the column definitions and
            // the row entities.
            var result = resultBase as BusinessEntityResult<BEH4D00CL>;
            ColumnInfoList.Clear();
            // A column with an empty Condition is hidden. In every row, the first data cell whose
            // RetsuNo equals the column's RestuNo is marked IsEmpty, and rows with no such cell
            // are skipped.
            result.Target.Columns.ForEach( column =>
            {
                bool conditionEmpty = PelrinixStringTool.IsNullOrEmpty( column.Condition );
                ColumnInfoList.Add( new ColumnInfo( column ) { Visible = !conditionEmpty } );
                result.Target.EntityData.ForEach( report =>
                {
                    BEH4D00Data targetData = report.AllData.Find( data => data.RetsuNo == column.RestuNo );
                    if( targetData != null )
                    {
                        targetData.IsEmpty = conditionEmpty;
                    }
                } );
            } );
            ViewDocument document = (ViewDocument)view;

            // AllResult keeps the unrefined rows, and ReportResult gets refined clones built from
            // them. Re-running CreateDisplayData on AllResult after a condition change therefore
            // starts again from the full data.
            document.AllResult.Clear();
            document.AllResult.AddRange( result.Target.EntityData );
            document.ReportResult.Clear();
            document.ReportResult.AddRange( CreateDisplayData( document.AllResult ) );

        }

        //--------------------------------------------------------------------------------
        // 追加メソッド(インスタンス)
        //--------------------------------------------------------------------------------
        #region 追加メソッド(インスタンス)
        public List<BEH4D00> CreateSyohinMei2Kikaku( List<BEH4D00> beH4D00Collection )
        {
            // Under TorihikisakiToHinmei, each JissekiETCZeN or KeikakuETCZeN row is followed by
            // up to two extra rows. A Syohinmei row carries SyohinMei2, and a Kikaku row carries
            // KikakuKataban, Color and Size. For example, with IsSyohinMei2 and IsColor on, one
            // detail row becomes three. Under other keys the output holds the same entities in the
            // same order.
            List<BEH4D00> targetCollection = new List<BEH4D00>();
            BEH4D00 beDisplay = new BEH4D00();
            beH4D00Collection.ForEach( beH4D00 =>
            {
                beDisplay = beH4D00;
                targetCollection.Add( beDisplay );
                if( CurrentCondition.Key2 == KomokuID.TorihikisakiToHinmei )
                {
                    if( beH4D00.DataKubun == BEH4D00.DataKubunType.JissekiETCZeN
                        || beH4D00.DataKubun == BEH4D00.DataKubunType.KeikakuETCZeN )
                    {
                        if( CurrentCondition.IsSyohinMei2 )
                        {
                            beDisplay = new BEH4D00()
                            {
                                Key1Code = beH4D00.Key1Code,
                                SyohinMei2 = beH4D00.SyohinMei2,
                                DataKubun = BEH4D00.DataKubunType.Syohinmei
                            };
                            targetCollection.Add( beDisplay );
                        }
                        if( CurrentCondition.IsKikaku || CurrentCondition.IsColor || CurrentCondition.IsSize )
                        {
                            beDisplay = new BEH4D00()
                            {
                                Key1Code = beH4D00.Key1Code,
                                KikakuKataban = beH4D00.KikakuKataban,
                                Color = beH4D00.Color,
                                Size = beH4D00.Size,
                                DataKubun = BEH4D00.DataKubunType.Kikaku
                            };
                            targetCollection.Add( beDisplay );
                        }
                    }
                }
            } );
            return targetCollection;
        }

        /// <summary>
        /// The tabular choice is read from the controller's own OutputCondition. Both document
        /// types receive the value-line count from GetMaxGyoCount.
        /// </summary>
        protected override OutputDocument GetOutputDocument( OutputConditionEx OutputCondition )
        {
            if( base.OutputCondition.OtherOutputCondition.IsTabular )
            {
                return new H4D00OutputDocumentTable( GetMaxGyoCount() );
            }
            return new H4D00OutputDocumentNormal( GetMaxGyoCount() );
        }

        /// <summary>
        /// AddEntityList is passed as the callback, with the output engine acting as the document.
        /// A false result, from cancellation, a server error or a failed execution, sets Cancel on
        /// the engine.
        /// </summary>
        protected override void ExecuteOutputHelper( WaitContext context, OutputWorkerStateBase workerState,
            OutputEngine outputEngine )
        {
            if( !OutputHelper( context, (OutputWorkerState)workerState, outputEngine, AddEntityList ) )
            {
                outputEngine.Cancel = true;
                return;
            }
        }
        /// <summary>
        /// Cancellation is checked before the server call, right after it and at the end. A
        /// cancelled context returns false even when the records were already added.
        /// </summary>
        private bool OutputHelper<T>( WaitContext context, OutputWorkerState state, T document,
            Func<T, List<BEH4D00>, List<ColumnInfo>, bool> addH4D00List )
        {
            bool returnVal = false;
            var condition = state.Condition;
            var outputCondition = state.OutputCondition;
            var columnInfoList = state.ColumnInfoList;
            if( context.Cancel )
            {
                return returnVal;
            }
            // The calculation is fetched again here, using the condition stored in the worker
            // state.
            var result = CPH4D00Factory.Create().CalculateOutput( CallerId, condition );
            if( context.Cancel )
            {
                return returnVal;
            }
            else if( result.Status == BusinessStatus.Error )
            {
                // The error result is kept on the state so it can be reported after the worker
                // ends.
                state.ErrorInfo = result;
                return returnVal;
            }
            else if( result.Status == BusinessStatus.Normal )
            {
                // This refills the state's cloned column list with the same visibility and IsEmpty
                // rules as ReflectedViewDocument.
                columnInfoList.Clear();
                result.Target.Columns.ForEach( column =>
                {
                    bool conditionEmpty = PelrinixStringTool.IsNullOrEmpty( column.Condition );
                    columnInfoList.Add( new ColumnInfo( column ) { Visible = !conditionEmpty } );

                    result.Target.EntityData.ForEach( report =>
                    {
                        BEH4D00Data targetData = report.AllData.Find( data => data.RetsuNo == column.RestuNo );
                        if( targetData != null )
                        {
                            targetData.IsEmpty = conditionEmpty;
                        }
                    } );
                } );
                // The callback's false result, meaning the document did not execute normally, is
                // passed straight back to the caller.
                if( !addH4D00List( document, result.Target.EntityData, columnInfoList ) )
                {
                    return returnVal;
                }
            }
            if( context.Cancel )
            {
                return returnVal;
            }
            returnVal = true;
            return returnVal;
        }

        /// <summary>
        /// The tabular design is chosen by the value-line count. For example, 4 lines selects
        /// Table4, 3 selects Table3, and 0 to 2 select the generic table design. The non-tabular
        /// case has a single design.
        /// </summary>
        protected override OutputDesignLayout GetOutputDesignLayout()
        {
            string DocumentName;
            if( OutputCondition.OtherOutputCondition.IsTabular )
            {
                int maxGyoCount = GetMaxGyoCount();
                if( maxGyoCount == 4 )
                {
                    DocumentName = "TORMETO.Pelrinix.H4D00.Table4.OutputDesign";
                }
                else if( maxGyoCount == 3 )
                {
                    DocumentName = "TORMETO.Pelrinix.H4D00.Table3.OutputDesign";
                }
                else
                {
                    DocumentName = "TORMETO.Pelrinix.H4D00.Table.OutputDesign";
                }
            }
            else
            {
                DocumentName = "TORMETO.Pelrinix.H4D00.OutputDesign";
            }

            // The layout editor adjusts the chosen design for the current extraction and output
            // conditions before it is returned.
            var editor = new H4D00LayoutEditor( CurrentCondition, OutputCondition );
            return editor.Edit( CallerId, DocumentName );
        }
        /// <summary>
        /// 帳票の色を設定する
        /// </summary>
        /// <param name="outputEngine">作成対象</param>
        protected override void SetColor( OutputEngine outputEngine )
        {
            // Each design pen or color type takes the color at a fixed index of ColorSetting. The
            // indexes match the named positions in ColorItemName.
            outputEngine.DesignLayout.PenTypes["Line"].Color
                = OutputCondition.ColorSetting[0];
            outputEngine.DesignLayout.ColorTypes["Title"].ForeColor
                = OutputCondition.ColorSetting[1];
            outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor
                = OutputCondition.ColorSetting[2];
            outputEngine.DesignLayout.ColorTypes["Key1"].ForeColor
                = OutputCondition.ColorSetting[5];
            outputEngine.DesignLayout.ColorTypes["KikanTotal"].ForeColor
                = OutputCondition.ColorSetting[7];
            outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor
                = OutputCondition.ColorSetting[8];
        }
        /// <summary>
        /// The condition comes from element 0 of the document header list, not from
        /// CurrentCondition. The column list is then set on the document before any records are
        /// added.
        /// </summary>
        private bool AddEntityList( OutputEngine outputEngine, List<BEH4D00> addList, List<ColumnInfo> columnInfoList )
        {

            BEH4D00Condition condition = ( (List<BEH4D00Condition>)outputEngine.Document.Header )[0];
            List<BEH4D00> targetList = RefineCollection( addList, condition );
            var doc = outputEngine.Document as H4D00OutputDocumentBase;
            doc.ColumnList = columnInfoList;
            var outputTarget = new List<H4D00OutputEntity>();
            // Excel output gets one record per refined row, with no column paging.
            if( outputEngine.DocumentHeader.OutputType == OutputType.Excel )
            {
                if( targetList != null )
                {
                    targetList.ForEach( h4D00 => outputTarget.Add( new H4D00OutputEntity( h4D00 ) ) );
                }
            }
            else
            {
                // Other output splits the columns into pages of 12 column numbers each. For
                // example, with a largest RestuNo of 30 the pages cover 1-12, 13-24 and 25-30,
                // which makes three pages.
                int retsu = 1;
                // An empty or null column list gives 0, so no pages and no records are produced
                // for non-Excel output.
                int maxRetsu = ( columnInfoList != null && 0 < columnInfoList.Count ) ? columnInfoList.Max( info => info.RestuNo ) : 0;
                var pageVisibles = new List<bool>();
                while( retsu <= maxRetsu )
                {
                    var target = new List<ColumnInfo>();
                    // A column number with no ColumnInfo still uses one of the 12 slots, so a page
                    // spans 12 numbers rather than 12 columns.
                    for( int i = 0; retsu <= maxRetsu && i < 12; i++, retsu++ )
                    {
                        var column = columnInfoList.Find( info => info.RestuNo == retsu );
                        if( column != null )
                        {
                            target.Add( column );
                        }
                    }
                    // A page is shown when at least one of its columns has a Condition, and all
                    // its columns take that visibility. A page with no columns at all counts as
                    // hidden, because All is true on an empty list.
                    bool pageVisible = !target.All( info => PelrinixStringTool.IsNullOrEmpty( info.Condition ) );
                    target.ForEach( col => { col.Visible = pageVisible; } );
                    pageVisibles.Add( pageVisible );
                }
                doc.SubPageVisibles = pageVisibles;
                var baseList = new List<H4D00OutputEntity>();
                targetList.ForEach( h4D00 => baseList.Add( new H4D00OutputEntity( h4D00 ) ) );

                // The full row set is repeated once per visible page. For example, 50 rows and 2
                // visible pages make 100 records.
                int pageCount = pageVisibles.Count( page => page );
                for( int page = 0; page < pageCount; page++ )
                {
                    outputTarget.AddRange( baseList );
                }
            }
            outputEngine.Document.AddRecords( outputTarget );

            // Success is judged only by the execution status being Normal.
            return outputEngine.ExecuteCurrentDocument().Status == BusinessStatus.Normal;
        }
        /// <summary>
        /// This counts the value lines each entry prints. Quantity counts only with a product key
        /// and IsSuryo, sales counts with IsUriage, and margin and rate count only for Ararieki
        /// users. The most is 4, which matches the Table4 design. For example, sales plus margin
        /// gives 2.
        /// </summary>
        private int GetMaxGyoCount()
        {
            int rowCount = 0;
            if( CurrentCondition.CheckSyohin( CurrentCondition.Key2 )
            || CurrentCondition.CheckSyohin( CurrentCondition.Key3 ) )
            {
                if( CurrentCondition.IsSuryo )
                {
                    rowCount++;
                }
            }
            if( CurrentCondition.IsUriage )
            {
                rowCount++;
            }
            if( SysInfo.IsArariekiUser )
            {
                if( CurrentCondition.IsArarieki )
                {
                    rowCount++;
                }
                if( CurrentCondition.IsRiekiRitsu )
                {
                    rowCount++;
                }
            }
            return rowCount;
        }
        #endregion

        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            // Excel output always uses this one design, whatever the tabular setting or line
            // count.
            return GetDesign( CallerId, "TORMETO.Pelrinix.H4D00.ExcelDesign" );
        }

        /// <summary>
        /// The list returned holds the names of layout columns to hide for the current condition.
        /// </summary>
        protected override List<string> GetInvisibleTypeList()
        {
            var type = new List<string>();
            if( !CurrentCondition.IsDenkuGoto )
            {
                type.Add( "ColKey0Denku" );
            }
            // With no key 1 both the key-1 code and name are hidden. With DenpyouToHinmei only the
            // name is hidden.
            if( CurrentCondition.Key1 == KomokuID.NoChecked )
            {
                type.Add( "ColKey1Code" );
                type.Add( "ColKey1Mei1" );
            }
            else if( CurrentCondition.Key1 == KomokuID.DenpyouToHinmei )
            {
                type.Add( "ColKey1Mei1" );
            }
            // The last test covers the others, so ColKey2Mei2 is hidden for every key 2 except
            // TorihikisakiToDenpyou.
            if( CurrentCondition.Key2 == KomokuID.DenpyouToHinmei
                || CurrentCondition.Key2 == KomokuID.ShohinMeisaiNai
                || CurrentCondition.Key2 == KomokuID.Tekiyo
                || CurrentCondition.Key2 != KomokuID.TorihikisakiToDenpyou )
            {
                type.Add( "ColKey2Mei2" );
            }
            if( CurrentCondition.CheckSyohin( CurrentCondition.Key2 )
            || CurrentCondition.CheckSyohin( CurrentCondition.Key3 ) )
            {
                // The product code column is hidden when a product key is chosen but IsScd is off.
                if( !CurrentCondition.IsScd )
                {
                    type.Add( "ColKey2Code" );
                }
            }
            // These four columns appear only under TorihikisakiToHinmei with their own flag on,
            // the same key under which CreateSyohinMei2Kikaku adds the extra product rows.
            if( CurrentCondition.Key2 != KomokuID.TorihikisakiToHinmei || !CurrentCondition.IsSyohinMei2 )
            {
                type.Add( "ColSyohinMei2" );
            }
            if( CurrentCondition.Key2 != KomokuID.TorihikisakiToHinmei || !CurrentCondition.IsKikaku )
            {
                type.Add( "ColKikakuKataban" );
            }
            if( CurrentCondition.Key2 != KomokuID.TorihikisakiToHinmei || !CurrentCondition.IsColor )
            {
                type.Add( "ColColor" );
            }
            if( CurrentCondition.Key2 != KomokuID.TorihikisakiToHinmei || !CurrentCondition.IsSize )
            {
                type.Add( "ColSize" );
            }
            return type;
        }
        #endregion

        //--------------------------------------------------------------------------------
        // 内部クラス
        //--------------------------------------------------------------------------------
        #region 内部クラス

        /// <summary>出力実行中状態管理クラス</summary>
        private class OutputWorkerState : OutputWorkerStateBase
        {
            /// <summary>
            /// The property casts the base view document to the ViewDocument that
            /// CreateViewDocument creates.
            /// </summary>
            public new ViewDocument ViewDocument
            {
                get { return (ViewDocument)base.ViewDocument; }
                set { base.ViewDocument = value; }
            }

            /// <summary>
            /// The list is set only by the constructor. OutputHelper clears and refills it in place
            /// during output.
            /// </summary>
            public List<ColumnInfo> ColumnInfoList { get; private set; }

            public OutputWorkerState( BEH4D00Condition condition, OutputConditionEx outputCondition, List<ColumnInfo> columnInfoList )
                : base( condition, outputCondition )
            {
                // The list reference is stored as given, and CreateDisplayViewState passes a list
                // of clones.
                ColumnInfoList = columnInfoList;
            }

            /// <summary>
            /// The ViewDocument returned here is what the ViewDocument property casts back.
            /// </summary>
            protected override IViewDocument CreateViewDocument()
            {
                return new ViewDocument();
            }
        }

        #endregion
    }
}
