/*
 * Drives one sales-ranking style report (program S4C00): it supplies the lists of grouping keys,
 * output ranges and column names that the shared report base uses, and it formats the calculated
 * rows for screen, print and Excel output. Load fetches the tax list for the condition dialog and
 * fills the document header. On screen, CalculateOutput and ReflectedViewDocument fill the view
 * document. For print or Excel, ExecuteOutputHelper runs OutputHelper, which recalculates through
 * the S4C00 proxy and hands the rows to AddEntityList to label and add as records.
 * CreateConditionList and Closing keep the per-group digit settings: they are copied from the
 * first group on load and zeroed for every other program key on close.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.BusinessEntity;
using TORMETO.OutputTools;
using TORMETO.UITools;

using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;

namespace TORMETO.Pelrinix.Client.Report.S4C00
{
    ///<summary>コントローラ</summary>
    internal class ReportController : PelrinixReportControllerBase<BES4C00Condition>
    {
        ///<summary>メインフォーム</summary>
        public MainForm MainForm { get { return (MainForm)base.MainForm; } }
        ///<summary>集計ID結果用のList</summary>
        private readonly List<KomokuID> m_Key4IDList;
        /// <summary>
        /// Returns the one list instance built in the constructor, not a fresh copy. A caller that
        /// adds or removes entries changes what every later caller sees.
        /// </summary>
        public List<KomokuID> Key4IDList { get { return m_Key4IDList; } }

        ///<summary>表示用の出力状態</summary>
        private OutputWorkerState DisplayViewState
        {
            // Casts whatever the base holds to the nested OutputWorkerState. The cast holds
            // because CreateDisplayViewState in this class always builds that type; any other
            // object here would throw InvalidCastException.
            get { return (OutputWorkerState)base.DisplayViewState; }
            set { base.DisplayViewState = value; }
        }

        ///<summary>色設定の項目名</summary>
        public override string ColorItemName { get { return "罫線,タイトル行,明細行,,別名／別計,毎名／毎計,,期間合計,マイナス値,,,,,,,,"; } }

        /// <summary>
        /// Both dialogs are handed this controller before m_Key4IDList is assigned. While a dialog
        /// constructor runs, Key4IDList would still return null; it only holds the two info IDs
        /// after the last line.
        /// </summary>
        public ReportController(MainForm mainForm, System.ComponentModel.IContainer container)
            : base(mainForm, container)
        {
            // The condition dialog gets its tax list later, in Load, through Initialize. It must
            // not need that data during construction.
            m_ConditionDialog = new ConditionDialog( this );
            m_ItemSelectDialog = new ItemSelectDialog( this );

            // GetKey4IDList is a plain protected method rather than an override, so this is the
            // only place it is called. The list is fixed for the controller's lifetime.
            m_Key4IDList = this.GetKey4IDList();
        }

        ///<summary>Load処理</summary>
        public override bool Load()
        {
            // The base load runs first, and its result is what this method returns on the success
            // path. A false from the base therefore does not stop the tax fetch or the header
            // setup below.
            bool ret = base.Load();

            // Asks the tax proxy for records using a newly constructed BETAXCondition. Only the
            // Error status is treated as failure below; any other status passes result.Target
            // straight to the dialog.
            BusinessEntityResult<List<BETAX>> result = CPTAXFactory.Create().Find( CallerId, new BETAXCondition() );
            // On an error the form is closed and Load returns false without initializing the
            // dialog.
            if ( result.Status == BusinessStatus.Error )
            {
                // 取得に失敗した場合
                TORMETO.UITools.TormetoMessageBox.ShowExclamation( this.MainForm, result.ErrorMessage, Caption );
                this.MainForm.Close();
                return false;
            }

            ((ConditionDialog)m_ConditionDialog).Initialize( result.Target );

            // The company name comes from the current condition's SysInfo, while KoyomiMode takes
            // Nengo from the controller's own SysInfo property. These are two separate sources.
            this.DocumentHeader.CompanyName = this.CurrentCondition.SysInfo.CompanyName;
            this.DocumentHeader.KoyomiMode = this.SysInfo.Nengo;

            // Hides the text-file choice in the output options for this report, so only the
            // remaining output types can be picked.
            this.OutputCondition.TextFileVisible = false;

            return ret;
        }
        ///<summary>修正画面に渡すコレクションを呼び出す処理</summary>
        protected override BusinessEntityResult<List<BEAMC>> GetAMC()
        {
            // Creates a new proxy on each call and returns the proxy's result unchanged. The base
            // uses this collection to fill the edit screen.
            ICPS4C00 pSTR = CPS4C00Factory.Create();
            return pSTR.LoadPelrinixApp( this.CallerId );
        }

        ///<summary>修正画面から取得したコレクションを保存する処理</summary>
        protected override void SaveAMC( List<BEAMC> amcList )
        {
            // Writes back the edited collection through a new proxy instance. The call's result is
            // not inspected here.
            ICPS4C00 pSTR = CPS4C00Factory.Create();
            pSTR.SavePelrinixApp( CallerId, amcList );
        }

        ///<summary>グループの件数分の帳票条件のLISTを生成する処理</summary>
        protected override List<BES4C00Condition> CreateConditionList(List<BEAMC> amcCollection)
        {
            // The base builds one condition per group, and the first one is treated as the origin.
            // First() throws InvalidOperationException if the base returns an empty list. Example:
            // with three groups, conditions two and three get all 21 digit values (11 display, 10
            // width) from condition one, overwriting whatever they loaded.
            List<BES4C00Condition> conditionList = base.CreateConditionList(amcCollection);

            BES4C00Condition originCondition = conditionList.First();
            foreach (BES4C00Condition condition in conditionList.Skip(1))
            {
                // 各グループの表示桁は、基本グループで読み込んだ値を使用する
                condition.TorihikisakiDisplayDigits   = originCondition.TorihikisakiDisplayDigits;
                condition.SyohinMeiDisplayDigits      = originCondition.SyohinMeiDisplayDigits;
                condition.SyohinMei2DisplayDigits     = originCondition.SyohinMei2DisplayDigits;
                condition.KikakuKatabanDisplayDigits  = originCondition.KikakuKatabanDisplayDigits;
                condition.BumonDisplayDigits          = originCondition.BumonDisplayDigits;
                condition.TantosyaDisplayDigits       = originCondition.TantosyaDisplayDigits;
                condition.TorihikisakiKubunDisplayDigits = originCondition.TorihikisakiKubunDisplayDigits;
                condition.SyohinKubunDisplayDigits    = originCondition.SyohinKubunDisplayDigits;
                condition.TekiyoDisplayDigits         = originCondition.TekiyoDisplayDigits;
                condition.Key3KikakuKatabanDisplayDigits = originCondition.Key3KikakuKatabanDisplayDigits;
                condition.ProjectDisplayDigits        = originCondition.ProjectDisplayDigits;

                condition.TorihikisakiWidthDigits     = originCondition.TorihikisakiWidthDigits;
                condition.SyohinInfoWidthDigits       = originCondition.SyohinInfoWidthDigits;
                condition.BumonWidthDigits            = originCondition.BumonWidthDigits;
                condition.TantosyaWidthDigits         = originCondition.TantosyaWidthDigits;
                condition.TorihikisakiKubunWidthDigits= originCondition.TorihikisakiKubunWidthDigits;
                condition.SyohinKubunWidthDigits      = originCondition.SyohinKubunWidthDigits;
                condition.TekiyoWidthDigits           = originCondition.TekiyoWidthDigits;
                condition.Key3KikakuKatabanWidthDigits= originCondition.Key3KikakuKatabanWidthDigits;
                condition.ProjectWidthDigits          = originCondition.ProjectWidthDigits;
                condition.SonotaWidthDigits           = originCondition.SonotaWidthDigits;
            }

            return conditionList;
        }

        ///<summary>集計キー1の種類のLIST</summary>
        protected override List<KomokuID> GetKey1IDList()
        {
            // Key 1 choices start with None, which means no grouping at this level.
            // GetInvisibleTypeList hides the Key 1 code and name columns when None is chosen.
            return new List<KomokuID>
            {
                KomokuID.None,
                KomokuID.UQJShirebi,
                KomokuID.UQJTorihikisaki,
                KomokuID.UQJSyohin,
                KomokuID.UQJBumonGroup,
                KomokuID.Bumon,
                KomokuID.Tantousya,
                KomokuID.UQJSyuBumon,
                KomokuID.UQJSyuTantosya,
                KomokuID.UQJTorihikisakiKubun1,
                KomokuID.UQJTorihikisakiKubun2,
                KomokuID.UQJTorihikisakiKubun3,
                KomokuID.UQJTorihikisakiKubun4,
                KomokuID.UQJTorihikisakiKubun5,
                KomokuID.UQJSyohinKubun1,
                KomokuID.UQJSyohinKubun2,
                KomokuID.UQJSyohinKubun3,
                KomokuID.UQJSyohinKubun4,
                KomokuID.UQJSyohinKubun5,
                KomokuID.Tekiyo,
                KomokuID.UQJBiko,
                KomokuID.UQJKikakuKataban,
                KomokuID.UQJColor,
                KomokuID.UQJSaizu,
                KomokuID.ProjectCode,
                KomokuID.UQJTekiyo,
                KomokuID.INJTorihikisakiKey2,
                KomokuID.ZeiRitsu
            };
        }

        ///<summary>集計キー2の種類のLIST</summary>
        protected override List<KomokuID> GetKey2IDList()
        {
            // Holds the same 28 entries in the same order as the Key 1 list, None included.
            // GetInvisibleTypeList treats None for Key 2 the same way it treats None for Key 1.
            return new List<KomokuID>
            {
                KomokuID.None,
                KomokuID.UQJShirebi,
                KomokuID.UQJTorihikisaki,
                KomokuID.UQJSyohin,
                KomokuID.UQJBumonGroup,
                KomokuID.Bumon,
                KomokuID.Tantousya,
                KomokuID.UQJSyuBumon,
                KomokuID.UQJSyuTantosya,
                KomokuID.UQJTorihikisakiKubun1,
                KomokuID.UQJTorihikisakiKubun2,
                KomokuID.UQJTorihikisakiKubun3,
                KomokuID.UQJTorihikisakiKubun4,
                KomokuID.UQJTorihikisakiKubun5,
                KomokuID.UQJSyohinKubun1,
                KomokuID.UQJSyohinKubun2,
                KomokuID.UQJSyohinKubun3,
                KomokuID.UQJSyohinKubun4,
                KomokuID.UQJSyohinKubun5,
                KomokuID.Tekiyo,
                KomokuID.UQJBiko,
                KomokuID.UQJKikakuKataban,
                KomokuID.UQJColor,
                KomokuID.UQJSaizu,
                KomokuID.ProjectCode,
                KomokuID.UQJTekiyo,
                KomokuID.INJTorihikisakiKey2,
                KomokuID.ZeiRitsu
            };
        }

        ///<summary>集計キー3の種類のLIST</summary>
        protected override List<KomokuID> GetKey3IDList()
        {
            // Matches the Key 1 list minus None, so Key 3 always names a real item. Every one of
            // these 27 entries has a case in both GetKey3CodeMei1 and GetKey3CodeMei1Junigai, so
            // neither method reaches its throwing default case for a value taken from here.
            return new List<KomokuID>
            {
                KomokuID.UQJShirebi,
                KomokuID.UQJTorihikisaki,
                KomokuID.UQJSyohin,
                KomokuID.UQJBumonGroup,
                KomokuID.Bumon,
                KomokuID.Tantousya,
                KomokuID.UQJSyuBumon,
                KomokuID.UQJSyuTantosya,
                KomokuID.UQJTorihikisakiKubun1,
                KomokuID.UQJTorihikisakiKubun2,
                KomokuID.UQJTorihikisakiKubun3,
                KomokuID.UQJTorihikisakiKubun4,
                KomokuID.UQJTorihikisakiKubun5,
                KomokuID.UQJSyohinKubun1,
                KomokuID.UQJSyohinKubun2,
                KomokuID.UQJSyohinKubun3,
                KomokuID.UQJSyohinKubun4,
                KomokuID.UQJSyohinKubun5,
                KomokuID.Tekiyo,
                KomokuID.UQJBiko,
                KomokuID.UQJKikakuKataban,
                KomokuID.UQJColor,
                KomokuID.UQJSaizu,
                KomokuID.ProjectCode,
                KomokuID.UQJTekiyo,
                KomokuID.INJTorihikisakiKey2,
                KomokuID.ZeiRitsu
            };
        }

        ///<summary>集計キーの内容の種類のList</summary>
        protected List<KomokuID> GetKey4IDList()
        {
            // Holds only the supplier-info and product-info IDs. The list is stored once by the
            // constructor and exposed through Key4IDList.
            return new List<KomokuID>
            {
                KomokuID.UQJTorihikisakiInfo,
                KomokuID.UQJSyohinInfo,
            };
        }

        ///<summary>出力範囲名のList</summary>
        protected override List<KomokuID> GetOutputRangeIDList()
        {
            // Starts with None and otherwise follows the Key 3 list, but leaves out UQJShirebi and
            // UQJBumonGroup. Those two can be used as grouping keys but not as output ranges.
            return new List<KomokuID>
            {
                KomokuID.None,
                KomokuID.UQJTorihikisaki,
                KomokuID.UQJSyohin,
                KomokuID.Bumon,
                KomokuID.Tantousya,
                KomokuID.UQJSyuBumon,
                KomokuID.UQJSyuTantosya,
                KomokuID.UQJTorihikisakiKubun1,
                KomokuID.UQJTorihikisakiKubun2,
                KomokuID.UQJTorihikisakiKubun3,
                KomokuID.UQJTorihikisakiKubun4,
                KomokuID.UQJTorihikisakiKubun5,
                KomokuID.UQJSyohinKubun1,
                KomokuID.UQJSyohinKubun2,
                KomokuID.UQJSyohinKubun3,
                KomokuID.UQJSyohinKubun4,
                KomokuID.UQJSyohinKubun5,
                KomokuID.Tekiyo,
                KomokuID.UQJBiko,
                KomokuID.UQJKikakuKataban,
                KomokuID.UQJColor,
                KomokuID.UQJSaizu,
                KomokuID.ProjectCode,
                KomokuID.UQJTekiyo,
                KomokuID.INJTorihikisakiKey2,
                KomokuID.ZeiRitsu
            };
        }

        ///<summary>項目の列名リスト</summary>
        protected override List<KomokuItem> GetKomokuColumnList()
        {
            // After the leading TreeView column, the key columns run in the same order as
            // GetKey1IDList after its None entry, from ShirebiKey to ZeiritsuBetsu. Next come the
            // rank column, the amount and ratio columns, and last the four product-detail columns.
            return new List<KomokuItem>
            {
                new KomokuItem( "TreeView" ),
                new KomokuItem( "ShirebiKey" ),
                new KomokuItem( "ShiresakiKey" ),
                new KomokuItem( "SyohinKey" ),
                new KomokuItem( "BumonGroupKey" ),
                new KomokuItem( "BumonKey" ),
                new KomokuItem( "TantousyaKey" ),
                new KomokuItem( "SyuBumonKey" ),
                new KomokuItem( "SyuTantousyaKey" ),
                new KomokuItem( "ShireKubun1Key" ),
                new KomokuItem( "ShireKubun2Key" ),
                new KomokuItem( "ShireKubun3Key" ),
                new KomokuItem( "ShireKubun4Key" ),
                new KomokuItem( "ShireKubun5Key" ),
                new KomokuItem( "SyohinKubun1Key" ),
                new KomokuItem( "SyohinKubun2Key" ),
                new KomokuItem( "SyohinKubun3Key" ),
                new KomokuItem( "SyohinKubun4Key" ),
                new KomokuItem( "SyohinKubun5Key" ),
                new KomokuItem( "TekiyocodeKey" ),
                new KomokuItem( "BikoKey" ),
                new KomokuItem( "KikakuKey" ),
                new KomokuItem( "ColorKey" ),
                new KomokuItem( "SizeKey" ),
                new KomokuItem( "ProjectKey" ),
                new KomokuItem( "TekiyomeiKey" ),
                new KomokuItem( "ShireNo2Key" ),
                new KomokuItem( "ZeiritsuBetsu" ),
                new KomokuItem( "Juni" ),

                new KomokuItem( "Suryo" ),
                new KomokuItem( "Shire" ),
                new KomokuItem( "KoseiRitsuShire" ),
                new KomokuItem( "ShireRuikei" ),
                new KomokuItem( "KoseiRitsuShireRuikei" ),

                new KomokuItem( "SyohinMei2" ),
                new KomokuItem( "Kikaku" ),
                new KomokuItem( "Color" ),
                new KomokuItem( "Size" )
            };
        }

        ///<summary>ファイルのクロージング処理</summary>
        public override bool Closing()
        {
            // ToList copies the matches into a separate list before the loop writes to them. The
            // zeroing finishes before base.Closing runs, so the base sees only conditions whose
            // ProgramKey is "S4C0001" still holding non-zero digit settings. These are the same 21
            // fields that CreateConditionList copies from the first condition.
            var unusedConditions = base.ConditionCollection
                .Where(condition => { return condition.ProgramKey != "S4C0001"; })
                .ToList();
            foreach (var condition in unusedConditions)
            {
                condition.TorihikisakiDisplayDigits   = 0;
                condition.SyohinMeiDisplayDigits      = 0;
                condition.SyohinMei2DisplayDigits     = 0;
                condition.KikakuKatabanDisplayDigits  = 0;
                condition.BumonDisplayDigits          = 0;
                condition.TantosyaDisplayDigits       = 0;
                condition.TorihikisakiKubunDisplayDigits = 0;
                condition.SyohinKubunDisplayDigits    = 0;
                condition.TekiyoDisplayDigits         = 0;
                condition.Key3KikakuKatabanDisplayDigits = 0;
                condition.ProjectDisplayDigits        = 0;

                condition.TorihikisakiWidthDigits     = 0;
                condition.SyohinInfoWidthDigits       = 0;
                condition.BumonWidthDigits            = 0;
                condition.TantosyaWidthDigits         = 0;
                condition.TorihikisakiKubunWidthDigits= 0;
                condition.SyohinKubunWidthDigits      = 0;
                condition.TekiyoWidthDigits           = 0;
                condition.Key3KikakuKatabanWidthDigits= 0;
                condition.ProjectWidthDigits          = 0;
                condition.SonotaWidthDigits           = 0;
            }

            return base.Closing();
        }

        ///<summary>出力状態を作成する</summary>
        protected override PelrinixReportControllerBase<BES4C00Condition>.OutputWorkerStateBase CreateDisplayViewState( BES4C00Condition condition, OutputConditionEx outputCondition )
        {
            // Always builds the nested OutputWorkerState. The DisplayViewState property and
            // ExecuteOutputHelper both cast back to that type, so they depend on it.
            return new OutputWorkerState( condition, outputCondition );
        }

        ///<summary>出力情報の計算処理</summary>
        protected override BusinessResult CalculateOutput( BES4C00Condition condition )
        {
            // Used for the on-screen path. The result it returns reaches ReflectedViewDocument as
            // resultBase.
            return CPS4C00Factory.Create().CalculateOutput( this.CallerId, condition );
        }

        ///<summary>計算した結果を出力イメージに反映させる</summary>
        protected override void ReflectedViewDocument( IViewDocument view, BusinessResult resultBase, object state )
        {
            // ビジネスエンティティの結果
            BusinessEntityResult<List<BES4C00>> result = resultBase as BusinessEntityResult<List<BES4C00>>;

            // ビューをクリア
            ViewDocument viewDoc = (ViewDocument)view;
            // The view is cleared before AddRange, so each calculation replaces the rows instead
            // of adding to earlier ones. resultBase must be a BusinessEntityResult<List<BES4C00>>;
            // with any other type, the as-cast yields null and reading Target throws.
            viewDoc.S4C00Result.Clear();

            // リストを作成する
            viewDoc.S4C00Result.AddRange(result.Target);
        }

        ///<summary>商品名称２／規格の行を生成する</summary>
        public List<BES4C00> CreateSyohinMei2Kikaku( List<BES4C00> beS4C00Collection )
        {
            // Returns a new list. The input list itself is never reordered or changed, but each
            // original row is added to the output by reference, not copied.
            List<BES4C00> targetList = new List<BES4C00>();
            // This holder is overwritten with the current row on every pass. It only points at
            // whichever row was added last.
            BES4C00 beDisplay = new BES4C00();

            beS4C00Collection.ForEach( delegate( BES4C00 beS4C00 )
            {
                // 元の行を追加
                beDisplay = beS4C00;
                // The original row always comes first. Any extra rows built for it follow directly
                // after it and before the next original row.
                targetList.Add( beDisplay );

                // 集計キー３が商品コードの場合のみ、行を追加する
                if ( this.CurrentCondition.Key3 == KomokuID.UQJSyohin )
                {
                    // 本体データと順位外行の場合のみ行うこと
                    if ( beS4C00.DataKubun == BES4C00.DataKubunType.Data || beS4C00.DataKubun == BES4C00.DataKubunType.Junigai )
                    {
                        // 商品名称２
                        if ( this.CurrentCondition.IsSyohinMei2 == true )
                        {
                            // The name-2 row copies only Key1Code and SyohinMei2; every other
                            // field keeps the default of a new BES4C00. Example: two Data rows
                            // with IsSyohinMei2 and IsColor on give six rows: data, name-2, spec,
                            // data, name-2, spec.
                            beDisplay = new BES4C00();
                            beDisplay.Key1Code = beS4C00.Key1Code;
                            beDisplay.SyohinMei2 = beS4C00.SyohinMei2;        // 商品名称２
                            beDisplay.DataKubun = BES4C00.DataKubunType.SyohinMei2;
                            targetList.Add( beDisplay );
                        }

                        // 規格
                        if ( this.CurrentCondition.IsKikaku == true || this.CurrentCondition.IsColor == true || this.CurrentCondition.IsSize == true )
                        {
                            beDisplay = new BES4C00();
                            beDisplay.Key1Code = beS4C00.Key1Code;

                            beDisplay.KikakuKataban = beS4C00.KikakuKataban;     // 規格
                            beDisplay.Color = beS4C00.Color;         // カラー
                            beDisplay.Size = beS4C00.Size;          // サイズ

                            beDisplay.DataKubun = BES4C00.DataKubunType.KikakuKataban;
                            targetList.Add( beDisplay );
                        }
                    }
                }
            } );

            // Rows that are neither Data nor Junigai, or any rows when Key3 is not the product
            // key, pass through with nothing added after them.
            return targetList;
        }


        #region ■出力関係

        ///<summary>対象のdocument作成</summary>
        protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
        {
            // The same tabular flag also chooses the layout name in GetOutputDesignLayout and the
            // target label field in AddEntityList. All three must agree for one output run.
            if ( OutputCondition.OtherOutputCondition.IsTabular == true )
            {//集計表形式
                return new ReportOutputDocumentTable();
            }
            else
            {//伝票形式
                return new ReportOutputDocument();
            }
        }

        ///<summary>出力処理のヘルパー</summary>
        private bool OutputHelper<T>(WaitContext context, OutputWorkerState state, T document, Func<T, List<BES4C00>, OutputConditionEx, bool> addS4C00List)
        {
            // Returns true only if nothing cancels and either addS4C00List succeeds after a Normal
            // status, or the status is neither Normal nor Error. In that last case, no records are
            // added but the method still returns true. Cancellation is checked before the
            // calculation, after it and after the records are built.
            bool ret = false;

            // 出力する条件を取得する
            BES4C00Condition condition = state.Condition;
            // This path calculates its own data through the proxy. It does not reuse the rows
            // already shown by ReflectedViewDocument.
            OutputConditionEx outputCondition = state.OutputCondition;

            // 中止
            if (context.Cancel == true)
                return ret;

            // 帳票データ作成
            BusinessEntityResult<List<BES4C00>> result = CPS4C00Factory.Create().CalculateOutput(this.CallerId, condition);

            // 中止
            if (context.Cancel == true)
                return ret;

            // 処理結果により処理をする
            if (result.Status == BusinessStatus.Normal)
            {
                // 出力情報作成
                if (addS4C00List(document, result.Target, outputCondition) == false)
                    return ret;
            }
            else if (result.Status == BusinessStatus.Error)
            {
                // Keeps the failed result on the worker state so the caller can report it.
                // ExecuteOutputHelper then cancels the engine because this method returns false.
                state.ErrorInfo = result;
                return ret;
            }

            // 中止
            if (context.Cancel == true)
                return ret;

            // 処理結果
            ret = true;

            // A true result lets ExecuteOutputHelper leave outputEngine.Cancel unchanged.
            return ret;
        }

        ///<summary>出力イメージの作成処理</summary>
        private bool AddEntityList(OutputEngine engine, List<BES4C00> addList, OutputConditionEx outputCondition)
        {
            // Only the first condition in the document header list is used for formatting. For
            // Excel output (isExcel), data rows keep the fields they arrived with. Row kinds
            // without a case below, such as the name-2 and spec rows built by
            // CreateSyohinMei2Kikaku, fall to default and are dropped.
            List<S4C00OutputEntity> outputTarget = new List<S4C00OutputEntity>();
            // 帳票条件
            BES4C00Condition condition = ((List<BES4C00Condition>)engine.Document.Header)[0];

            // 新エンジンか
            bool isExcel = engine.DocumentHeader.OutputType == TORMETO.BaseFramework.OutputType.Excel;

            // OutputEntityの作成
            if (addList != null)
            {
                // データ作成
                addList.ForEach( delegate ( BES4C00 S4C00 )
                {
                    // Each row is wrapped in a new output entity, and its labels are set on that
                    // wrapper. The source BES4C00 row is only read.
                    S4C00OutputEntity outputValue = new S4C00OutputEntity( S4C00 );

                    // Branches on the wrapper's DataKubun, which decides whether the row is kept
                    // and how its Key 3 label is formatted.
                    switch (outputValue.DataKubun)
                    {
                        /* --- ファイル終集計小計行 --- */
                        case BES4C00.DataKubunType.FileShu:
                            // File-end subtotal rows appear only in print output. Excel output
                            // leaves them out entirely.
                            if (!isExcel)
                            {
                                outputTarget.Add(outputValue);
                            }

                            break;
                        /* --- 本体データ行 --- */
                        case BES4C00.DataKubunType.Data:
                            if (!isExcel)
                            {
                                // Holds a one-character marker so that labels line up: "*" when
                                // JisekiKanri is On for a supplier or product key, otherwise a
                                // space.
                                string jkMark = " ";

                                // For the supplier key, the marker test applies and the label goes
                                // into Key3CodeMei1 whatever the tabular flag is. The second name
                                // line is set as well.
                                if ( condition.Key3 == KomokuID.UQJTorihikisaki)
                                {
                                    if ( S4C00.JisekiKanri == RevOnOffType.On )
                                    {
                                        jkMark = "*";
                                    }
                                    outputValue.Key3CodeMei1 = jkMark + GetKey3CodeMei1( condition, outputValue );
                                    // Example: with ShireKeta 6 and TorihikisakiDisplayDigits 40,
                                    // the second line is one space plus 12 padding spaces, then
                                    // Key3Mei2 passed through GetDisplayDigitText with width 36.
                                    // This places the second name under the first name instead of
                                    // under the code.
                                    outputValue.Key3CodeMei2 = " " + string.Empty.PadLeft(condition.SysInfo.ShireKeta + 2 + 4) + KomokuEdit.GetDisplayDigitText( outputValue.Key3Mei2, condition.TorihikisakiDisplayDigits - 4);
                                }
                                else
                                {
                                    // For every Key 3 other than supplier and product, jkMark
                                    // stays a space and no star is ever shown.
                                    if ( condition.Key3 == KomokuID.UQJSyohin && S4C00.JisekiKanri == RevOnOffType.On)
                                    {
                                        jkMark = "*";
                                    }

                                    // The tabular layout reads the Key 3 label from Key3CodeMei2,
                                    // and the slip layout reads it from Key3CodeMei1. Only one of
                                    // the two is filled.
                                    if (outputCondition.OtherOutputCondition.IsTabular == true)
                                    {
                                        // 集計表形式
                                        outputValue.Key3CodeMei2 = jkMark + GetKey3CodeMei1(condition, outputValue);
                                    }
                                    else
                                    {
                                        outputValue.Key3CodeMei1 = jkMark + GetKey3CodeMei1( condition, outputValue );
                                    }
                                }
                            }
                            // Data rows are always kept. For Excel they are added without any
                            // label editing.
                            outputTarget.Add(outputValue);

                            break;
                        /* --- 順位表データ順位外行 --- */
                        case BES4C00.DataKubunType.Junigai:
                            // Excel gets the bare out-of-rank label in Key3Mei1. Print gets it
                            // padded by GetKey3CodeMei1Junigai, after a leading space that takes
                            // the marker's position.
                            if (isExcel)
                            {
                                outputValue.Key3Mei1 = "順  位  外";
                            }
                            else
                            {
                                if (outputCondition.OtherOutputCondition.IsTabular == true)
                                {
                                    // 集計表形式
                                    outputValue.Key3CodeMei2 = " " + GetKey3CodeMei1Junigai(condition, outputValue);
                                }
                                else
                                {
                                    outputValue.Key3CodeMei1 = " " + GetKey3CodeMei1Junigai( condition, outputValue );
                                }
                            }
                            outputTarget.Add(outputValue);

                            break;
                        /* --- 集計ID2期間集計行 --- */
                        case BES4C00.DataKubunType.Key2TotalKikanTotal:
                            // Uses the display name of the Key 2 item. TrimEnd strips trailing
                            // padding from the edited text before it becomes the subtotal caption.
                            outputValue.Key2TotalCaption = KomokuEdit.EditBunruiId( condition.Key2, SysInfo, true ).TrimEnd();
                            outputTarget.Add(outputValue);

                            break;
                        /* --- 集計ID1期間集計行 --- */
                        case BES4C00.DataKubunType.Key1TotalKikanTotal:
                            // Same as the Key 2 total, but built from Key 1.
                            outputValue.Key1TotalCaption = KomokuEdit.EditBunruiId( condition.Key1, SysInfo, true ).TrimEnd();
                            outputTarget.Add(outputValue);

                            break;
                        /* --- 総合計行 --- */
                        case BES4C00.DataKubunType.SougouKei:
                            // Grand-total rows pass through without any label editing.
                            outputTarget.Add(outputValue);

                            break;
                        // Any other row kind is dropped here, for both print and Excel.
                        default:
                            break;
                    }
                } );
            }

            // 出力データを追加する
            engine.Document.AddRecords(outputTarget);

            // Records are added even when addList is null, as an empty batch, and then the current
            // document is executed. Only a Normal execution status counts as success.
            return (engine.ExecuteCurrentDocument().Status == BusinessStatus.Normal);
        }

        /// <summary>
        /// 帳票レイアウト取得（新）
        /// </summary>
        /// <returns>帳票レイアウト</returns>
        protected override OutputDesignLayout GetOutputDesignLayout()
        {
            // Both branches build the same LayoutEditorS4C00 from the current and output
            // conditions; only the layout name given to Edit differs.
            string name = string.Empty;
            PelrinixReportLayoutEditor layoutEditor = null;

            if (base.OutputCondition.OtherOutputCondition.IsTabular == true)
            {//集計表形式
                name = "TORMETO.Pelrinix.S4C00.Table.OutputDesign";
                layoutEditor = new LayoutEditorS4C00(base.CurrentCondition, base.OutputCondition);
            }
            else
            {//伝票形式
                name = "TORMETO.Pelrinix.S4C00.OutputDesign";
                layoutEditor = new LayoutEditorS4C00(base.CurrentCondition, base.OutputCondition);
            }

            // 新エンジンレイアウト情報の取得
            return layoutEditor.Edit(CallerId,name);
        }

        ///<summary>カラーコードをレイアウトにセットする</summary>
        protected override void SetColor(OutputEngine outputEngine)
        {
            // The indexes match the non-empty entries of ColorItemName: 0 ruled lines, 1 title, 2
            // detail, 4 and 5 the two subtotal levels, 7 period total, 8 negative values. Indexes
            // 3 and 6 are blank names there and are not used.
            outputEngine.DesignLayout.PenTypes["Line"].Color = base.OutputCondition.ColorSetting[0];
            outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = base.OutputCondition.ColorSetting[1];
            outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor = base.OutputCondition.ColorSetting[2];
            outputEngine.DesignLayout.ColorTypes["Key2"].ForeColor = base.OutputCondition.ColorSetting[4];
            outputEngine.DesignLayout.ColorTypes["Key1"].ForeColor = base.OutputCondition.ColorSetting[5];
            outputEngine.DesignLayout.ColorTypes["KikanTotal"].ForeColor = base.OutputCondition.ColorSetting[7];
            outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor = base.OutputCondition.ColorSetting[8];
        }

        ///<summary>出力処理のヘルパー</summary>
        protected override void ExecuteOutputHelper(WaitContext context, PelrinixReportControllerBase<BES4C00Condition>.OutputWorkerStateBase workerState, OutputEngine outputEngine)
        {
            // A false from OutputHelper, whether from cancellation, an error status or a failed
            // add, cancels the engine.
            if (OutputHelper<OutputEngine>(context, (OutputWorkerState)workerState, outputEngine, AddEntityList) == false)
            {
                outputEngine.Cancel = true;
            }
        }

        ///<summary>集計キー3名称の編集</summary>
        private static string GetKey3CodeMei1(BES4C00Condition beCondition, BES4C00 dataRow)
        {
            // Builds the print label for one Key 3 value. Each item kind chooses between the code,
            // the name or both, and its own display-digit width. Key 3 values with no case throw
            // TormetoArgumentException.
            string rtnValue = string.Empty;
            switch (beCondition.Key3)
            {
                case KomokuID.UQJKikakuKataban:
                    // For spec and text-summary keys, the value shown is Key3Code itself, passed
                    // to EditKakkoMei with the matching display digits; no separate name is used.
                    rtnValue = KomokuEdit.EditKakkoMei( dataRow.Key3Code, beCondition.Key3KikakuKatabanDisplayDigits );
                    break;

                case KomokuID.UQJTekiyo:
                    rtnValue = KomokuEdit.EditKakkoMei( dataRow.Key3Code, beCondition.TekiyoDisplayDigits );
                    break;

                case KomokuID.ZeiRitsu:
                case KomokuID.UQJColor:
                case KomokuID.UQJSaizu:
                case KomokuID.UQJBiko:
                case KomokuID.INJTorihikisakiKey2:
                    // These kinds pass both Key3Mei1 and Key3Mei2 to EditCode, with no digit limit
                    // applied here.
                    rtnValue = KomokuEdit.EditCode( beCondition.Key3, beCondition.SysInfo, dataRow.Key3Code, dataRow.Key3Mei1, dataRow.Key3Mei2 );
                    break;

                case KomokuID.UQJShirebi:
                    // The date key passes only the code; no name is shown.
                    rtnValue = KomokuEdit.EditCode( beCondition.Key3, beCondition.SysInfo, dataRow.Key3Code );
                    break;

                case KomokuID.UQJSyohin:
                {
                    // IsScd decides whether the product code goes before the name.
                    // GetInvisibleTypeList hides ColKey3Code in the same case where the code is
                    // left out.
                    if (beCondition.IsScd == true)
                    {
                        rtnValue = KomokuEdit.EditCode(beCondition.Key3, beCondition.SysInfo, dataRow.Key3Code, KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1, beCondition.SyohinMeiDisplayDigits));
                    }
                    else
                    {
                        rtnValue = KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1, beCondition.SyohinMeiDisplayDigits);
                    }
                    break;
                }

                case KomokuID.UQJTorihikisaki:
                    // The whole code-plus-name text is limited, not just the name. Example:
                    // ShireKeta 6 and TorihikisakiDisplayDigits 40 give a width of 48, that is 6
                    // code digits, 2 separator positions and 40 for the name.
                    rtnValue = KomokuEdit.GetDisplayDigitText(KomokuEdit.EditCode(beCondition.Key3, beCondition.SysInfo, dataRow.Key3Code, dataRow.Key3Mei1), (int)beCondition.TorihikisakiDisplayDigits + beCondition.SysInfo.ShireKeta + 2);
                    break;

                case KomokuID.UQJBumonGroup:
                    // Uses BumonKeta for the code and the department display digits for the name.
                    // GetKey3CodeMei1Junigai gives this key a margin one wider than the plain
                    // department key.
                    rtnValue = KomokuEdit.EditFormBumonGroupCode(beCondition.SysInfo.BumonKeta, dataRow.Key3Code, KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1, beCondition.BumonDisplayDigits));
                    break;

                case KomokuID.UQJSyuBumon:
                case KomokuID.Bumon:
                    rtnValue = KomokuEdit.EditCode( beCondition.Key3, beCondition.SysInfo, dataRow.Key3Code, KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1, beCondition.BumonDisplayDigits) );
                    break;
                case KomokuID.Tantousya:
                case KomokuID.UQJSyuTantosya:
                    rtnValue = KomokuEdit.EditCode( beCondition.Key3, beCondition.SysInfo, dataRow.Key3Code, KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1, beCondition.TantosyaDisplayDigits) );
                    break;

                case KomokuID.UQJTorihikisakiKubun1:
                case KomokuID.UQJTorihikisakiKubun2:
                case KomokuID.UQJTorihikisakiKubun3:
                case KomokuID.UQJTorihikisakiKubun4:
                case KomokuID.UQJTorihikisakiKubun5:
                    rtnValue = KomokuEdit.EditCode( beCondition.Key3, beCondition.SysInfo, dataRow.Key3Code, KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1, beCondition.TorihikisakiKubunDisplayDigits) );
                    break;

                case KomokuID.UQJSyohinKubun1:
                case KomokuID.UQJSyohinKubun2:
                case KomokuID.UQJSyohinKubun3:
                case KomokuID.UQJSyohinKubun4:
                case KomokuID.UQJSyohinKubun5:
                    rtnValue = KomokuEdit.EditCode(beCondition.Key3, beCondition.SysInfo, dataRow.Key3Code, KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1, beCondition.SyohinKubunDisplayDigits));
                    break;

                case KomokuID.Tekiyo:
                    rtnValue = KomokuEdit.EditCode(beCondition.Key3, beCondition.SysInfo, dataRow.Key3Code, KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1, beCondition.TekiyoDisplayDigits));
                    break;

                case KomokuID.ProjectCode:
                    rtnValue = KomokuEdit.EditCode(beCondition.Key3, beCondition.SysInfo, dataRow.Key3Code, KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1, beCondition.ProjectDisplayDigits));
                    break;

                default:
                    throw new TormetoArgumentException();
            }

            return rtnValue;
        }

        /// <summary>
        /// Builds the out-of-rank label so it starts where names start in data rows. leftMargin is
        /// the width of the code part and fillWidth is the name width. Example: department key with
        /// BumonKeta 4 and BumonDisplayDigits 20 gives 6 spaces, then the label, limited to 26
        /// digits.
        /// </summary>
        private static string GetKey3CodeMei1Junigai(BES4C00Condition beCondition, BES4C00 dataRow)
        {
            string rtnValue = string.Empty;

            int leftMargin = 0;
            int fillWidth = 0;
            // Set for kinds that show a code with no fixed name width. Those get the bare label
            // with no padding or width limit.
            bool isFillWidthZero = false;

            switch (beCondition.Key3)
            {
                case KomokuID.UQJKikakuKataban:
                    leftMargin = 0;
                    fillWidth = beCondition.Key3KikakuKatabanDisplayDigits;
                    break;
                case KomokuID.UQJTekiyo:
                    leftMargin = 0;
                    fillWidth = beCondition.TekiyoDisplayDigits;
                    break;

                case KomokuID.ZeiRitsu:
                case KomokuID.UQJShirebi:
                case KomokuID.UQJColor:
                case KomokuID.UQJSaizu:
                case KomokuID.UQJBiko:
                case KomokuID.INJTorihikisakiKey2:
                    isFillWidthZero = true;
                    break;

                case KomokuID.UQJSyohin:
                    {
                        if (beCondition.IsScd == true)
                        {
                            // With product codes shown, the margin is the code length plus 2
                            // separator positions. Without codes, the label starts at the left
                            // edge.
                            leftMargin = beCondition.SysInfo.GetCodeLength(beCondition.Key3) + 2;
                        }
                        else
                        {
                            leftMargin = 0;
                        }
                        fillWidth = beCondition.SyohinMeiDisplayDigits;
                    }
                    break;
                case KomokuID.UQJTorihikisaki:
                    // Matches the ShireKeta + 2 code width used in GetKey3CodeMei1 for the
                    // supplier key.
                    leftMargin = beCondition.SysInfo.ShireKeta + 2;
                    fillWidth = beCondition.TorihikisakiDisplayDigits;
                    break;
                case KomokuID.UQJBumonGroup:
                    // One position wider than the department margin below. This is the only key
                    // given an extra position.
                    leftMargin = beCondition.SysInfo.BumonKeta + 2 + 1;
                    fillWidth = beCondition.BumonDisplayDigits;
                    break;
                case KomokuID.UQJSyuBumon:
                case KomokuID.Bumon:
                    leftMargin = beCondition.SysInfo.BumonKeta + 2;
                    fillWidth = beCondition.BumonDisplayDigits;
                    break;
                case KomokuID.Tantousya:
                case KomokuID.UQJSyuTantosya:
                    leftMargin = beCondition.SysInfo.TantosyaKeta + 2;
                    fillWidth = beCondition.TantosyaDisplayDigits;
                    break;
                case KomokuID.UQJTorihikisakiKubun1:
                case KomokuID.UQJTorihikisakiKubun2:
                case KomokuID.UQJTorihikisakiKubun3:
                case KomokuID.UQJTorihikisakiKubun4:
                case KomokuID.UQJTorihikisakiKubun5:
                    leftMargin = beCondition.SysInfo.ShireKubunKeta + 2;
                    fillWidth = beCondition.TorihikisakiKubunDisplayDigits;
                    break;
                case KomokuID.UQJSyohinKubun1:
                case KomokuID.UQJSyohinKubun2:
                case KomokuID.UQJSyohinKubun3:
                case KomokuID.UQJSyohinKubun4:
                case KomokuID.UQJSyohinKubun5:
                    leftMargin = beCondition.SysInfo.SyohinKubunKeta + 2;
                    fillWidth = beCondition.SyohinKubunDisplayDigits;
                    break;
                case KomokuID.Tekiyo:
                    leftMargin = beCondition.SysInfo.TekiyoKeta + 2;
                    fillWidth = beCondition.TekiyoDisplayDigits;
                    break;
                case KomokuID.ProjectCode:
                    // The project key uses a fixed margin of 18 positions rather than a code
                    // length read from SysInfo.
                    leftMargin = 18;
                    fillWidth = beCondition.ProjectDisplayDigits;
                    break;
                default:
                    throw new TormetoArgumentException();
            }

            // The padded form limits the label to margin plus name width, so it takes the same
            // total width as the formatted names in data rows.
            if (isFillWidthZero)
                rtnValue = "順  位  外";
            else
                rtnValue = KomokuEdit.GetDisplayDigitText(string.Empty.PadLeft(leftMargin) + "順  位  外", fillWidth + leftMargin);

            return rtnValue;
        }

        /// <summary>
        /// 新エンジン時のレイアウトを引いて来る処理
        /// </summary>
        /// <returns></returns>
        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            //新エンジンレイアウトファイルの取得
            return PelrinixOutputControllerBase.GetDesign(CallerId, "TORMETO.Pelrinix.S4C00.ExcelDesign");
        }

        ///<summary>表示しない型の列名の取得処理</summary>
        protected override List<string> GetInvisibleTypeList()
        {
            // Returns the names of columns to hide for the current page. A name can be added more
            // than once only if the base tolerates it; each check here adds a given name at most
            // once.
            List<string> returnList = new List<string>();

            //伝票毎に改頁を行わない場合
            if ( !this.ConditionCollection[ (int)this.TitleNo ].IsDenkuGoto )
            {
                // Hides the document-number column unless a page break per document is set.
                returnList.Add( "ColKey0Denku" );
            }

            //ページ毎にキーの内容で項目の表示切替が行う
            // 集計キー１
            if ( this.ConditionCollection[ (int)this.TitleNo ].Key1 != KomokuID.UQJTorihikisaki ) //取引先コードを選択していない時
            {
                // Key 1 set to any item other than supplier hides the second-name column. None
                // also hides the code and first-name columns. The listed kinds hide only the first
                // name. Example: Key 1 set to department hides just ColKey1Mei2; set to color, it
                // hides ColKey1Mei2 and ColKey1Mei1.
                returnList.Add( "ColKey1Mei2" );

                if ( this.ConditionCollection[ (int)this.TitleNo ].Key1 == KomokuID.None )
                {
                    returnList.Add( "ColKey1Code" );
                    returnList.Add( "ColKey1Mei1" );
                }
                //以下の場合ツリー名称が２段になるため管理用項目の名称を非表示にする
                else if ( this.CurrentCondition.Key1 == KomokuID.UQJShirebi ||
                          this.CurrentCondition.Key1 == KomokuID.UQJKikakuKataban        ||
                          this.CurrentCondition.Key1 == KomokuID.UQJColor            ||
                          this.CurrentCondition.Key1 == KomokuID.UQJSaizu            ||
                          this.CurrentCondition.Key1 == KomokuID.UQJBiko             ||
                          this.CurrentCondition.Key1 == KomokuID.UQJTekiyo           ||
                          this.CurrentCondition.Key1 == KomokuID.INJTorihikisakiKey2 )
                {
                    returnList.Add( "ColKey1Mei1" );
                }
            }


            // 集計キー２
            if ( this.ConditionCollection[ (int)this.TitleNo ].Key2 != KomokuID.UQJTorihikisaki ) //取引先コードを選択していないとき
            {
                // Same rules as Key 1, applied to the Key 2 columns.
                returnList.Add( "ColKey2Mei2" );

                if ( this.ConditionCollection[ (int)this.TitleNo ].Key2 == KomokuID.None )
                {
                    returnList.Add( "ColKey2Code" );
                    returnList.Add( "ColKey2Mei1" );
                }
                //以下の場合ツリー名称が２段になるため管理用項目の名称を非表示にする
                else if ( this.CurrentCondition.Key2 == KomokuID.UQJShirebi ||
                          this.CurrentCondition.Key2 == KomokuID.UQJKikakuKataban ||
                          this.CurrentCondition.Key2 == KomokuID.UQJColor       ||
                          this.CurrentCondition.Key2 == KomokuID.UQJSaizu       ||
                          this.CurrentCondition.Key2 == KomokuID.UQJBiko        ||
                          this.CurrentCondition.Key2 == KomokuID.UQJTekiyo      ||
                          this.CurrentCondition.Key2 == KomokuID.INJTorihikisakiKey2 )
                {
                    returnList.Add( "ColKey2Mei1" );
                }
            }

            // 集計キー３
            if (this.ConditionCollection[(int)this.TitleNo].Key3 != KomokuID.UQJTorihikisaki)
            {
                // Only the supplier key uses a second name line (see AddEntityList), so every
                // other Key 3 choice hides it.
                returnList.Add("ColKey3Mei2");
            }

            // Matches GetKey3CodeMei1, which leaves out the product code when IsScd is false.
            if (this.CurrentCondition.Key3 == KomokuID.UQJSyohin && this.CurrentCondition.IsScd == false)
            {
                returnList.Add("ColKey3Code");
            }

            // 数量を印字しない
            if (this.CurrentCondition.IsSuryo == false || this.CurrentCondition.InjiTypeSyohin == false)
            {
                // Quantity shows only when IsSuryo and InjiTypeSyohin are both true. Either one
                // being false hides it.
                returnList.Add("ColSuryo");
            }

            //仕入率累計と構成比率仕入累計を出力しない
            if (this.CurrentCondition.IsShireRuikei == false)
            {
                // Both cumulative columns are controlled by the one IsShireRuikei flag.
                returnList.Add("ColShireRuikei");
                returnList.Add("ColKoseiRitsuShireRuikei");
            }

            // 商品名称２・規格・カラー・サイズを出力しない
            if ( this.CurrentCondition.Key3 != KomokuID.UQJSyohin || this.CurrentCondition.IsSyohinMei2 == false )
            {
                // The next four checks each hide one product-detail column unless Key 3 is the
                // product key and that column's own flag is on. This matches the conditions under
                // which CreateSyohinMei2Kikaku adds its extra rows.
                returnList.Add( "ColSyohinMei2" );
            }

            if ( this.CurrentCondition.Key3 != KomokuID.UQJSyohin || this.CurrentCondition.IsKikaku == false )
            {
                returnList.Add( "ColKikakuKataban" );
            }

            if ( this.CurrentCondition.Key3 != KomokuID.UQJSyohin || this.CurrentCondition.IsColor == false )
            {
                returnList.Add( "ColColor" );
            }

            if ( this.CurrentCondition.Key3 != KomokuID.UQJSyohin || this.CurrentCondition.IsSize == false )
            {
                returnList.Add( "ColSize" );
            }

            return returnList;
        }

        #endregion


        #region ■WorkerState

        ///<summary>各クラス情報保持</summary>
        private class OutputWorkerState : PelrinixReportControllerBase<BES4C00Condition>.OutputWorkerStateBase
        {
            ///<summary>新出力プロジェクト情報</summary>
            public new ViewDocument ViewDocument
            {
                // Hides the base property with a typed version. The cast holds for documents
                // created by CreateViewDocument below.
                get { return (ViewDocument)base.ViewDocument; }
                set { base.ViewDocument = value; }
            }

            /// <summary>
            /// Stores nothing of its own; the condition and output condition are kept by the base
            /// state.
            /// </summary>
            public OutputWorkerState(BES4C00Condition condition, OutputConditionEx outputCondition)
                : base( condition, outputCondition )
            {
            }

            /// <summary>
            /// Supplies the concrete ViewDocument whose S4C00Result list ReflectedViewDocument
            /// clears and fills.
            /// </summary>
            protected override IViewDocument CreateViewDocument()
            {
                return new ViewDocument();
            }
        }
        #endregion
    }
}
