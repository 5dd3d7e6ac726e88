/*
 * Drives one balance report through a shared report controller base. The base is supplied with key
 * choices, column lists, data fetched through the CPS7400Factory proxy, and output to screen,
 * print, Excel and text. On screen, CalculateOutput fetches the rows, ReflectedViewDocument stores
 * them in the state's ViewDocument, and FindDisplayEntity filters them by key1 and DataKubun.
 * Before Excel or text output, SetUsingZeiritsuList fetches the data once and caches both the
 * result and the distinct tax rates. CreateDisplayViewState packs those two into OutputZeiData, so
 * the output workers can reuse them. AddEntityList turns each fetched row into an output entity
 * and nests tax-rate breakdown rows under the row they follow.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.OutputTools;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.S7400
{
	/// <summary>
	/// Takes BES7400Condition as its condition type, so every base hook below receives or reads
	/// that condition class.
	/// </summary>
	internal class ReportController : PelrinixReportControllerBase<BES7400Condition>
	{
		#region 状態定義

		/// <summary>画面上に表示するビューを出力するときの状態を保持するクラスです。</summary>
		private new class OutputWorkerState : OutputWorkerStateBase
		{
			/// <summary>
			/// Hides the base property so callers get this report's ViewDocument. The getter casts
			/// whatever the base stores, so only this ViewDocument type may be assigned to it.
			/// </summary>
			public new ViewDocument ViewDocument
			{
				get
				{
					return (ViewDocument)base.ViewDocument;
				}
				set
				{
					base.ViewDocument = value;
				}
			}
			/// <summary>
			/// Tax-rate list and prefetched result captured when the state is created. The print
			/// and text workers read them from here, not from the controller fields.
			/// </summary>
			public OutputZeiData OutputZeiData { get; private set; }

			public OutputWorkerState(BES7400Condition condition, OutputConditionEx outputCondition, OutputZeiData outputZeiData)
				: base(condition, outputCondition)
			{
				// Each state gets a fresh ViewDocument, so a display run starts with no rows from
				// an earlier run.
				this.ViewDocument = new ViewDocument();
				this.OutputZeiData = outputZeiData;
			}
		}

		#endregion

		#region プロパティ

		/// <summary>
		/// Casts the base state to this report's state type. CreateDisplayViewState below is what
		/// creates states of that type.
		/// </summary>
		private OutputWorkerState DisplayViewState { get { return (OutputWorkerState)base.DisplayViewState; } set { base.DisplayViewState = value; } }

		/// <summary>
		/// 既定の文字色情報文字集合を取得します。
		/// </summary>
		public override string ColorItemName { get { return "罫線,タイトル行,明細行,,別名／別計,毎名／毎計,,期間合計,マイナス値,,,,,,,"; } }
		#region 外部参照
		/// <summary>
		/// Starts as an empty result object rather than null. SetUsingZeiritsuList replaces it
		/// before Excel and text output, and CreateDisplayViewState hands its current value to each
		/// new state.
		/// </summary>
		private BusinessEntityResult<List<BES7400>> CalculateOutputResultExcel = new BusinessEntityResult<List<BES7400>>();
		#endregion

		#endregion

		#region コンストラクタ

		public ReportController(MainForm mainForm, IContainer container)
			: base(mainForm, container)
		{
			// Both dialogs receive this controller, so they work on the same ConditionCollection
			// and CurrentCondition.
			this.m_ConditionDialog = new TORMETO.Pelrinix.Client.Report.S7400.ConditionDialog(this);
			this.m_ItemSelectDialog = new TORMETO.Pelrinix.Client.Report.S7400.ItemSelectDialog(this);
		}
		#endregion

		#region Loadオーバーライド
		/// <summary>
		/// 初期化の取得処理を行います。
		/// </summary>
		/// <returns>True:正常終了 False:エラー終了</returns>
		public override bool Load()
		{
            // 親を呼び出す
            bool isSuccess = base.Load();

            //集計期間初期化
            this.ConditionCollection.ForEach(condition =>
            {
                // A start date is reset to SysInfo.YMDFrom when it is empty or on or before
                // SysInfo.DelYMD. For example, a start date equal to DelYMD is replaced, while one
                // day later is kept.
                if (condition.CalcDateFrom.IsEmpty() == true
                    || condition.CalcDateFrom <= this.SysInfo.DelYMD)
                {
                    condition.CalcDateFrom = this.SysInfo.YMDFrom;
                }

                if (condition.CalcDateTo.IsEmpty() == true
                    || condition.CalcDateTo <= this.SysInfo.DelYMD)
                {
                    // The end date follows the same rule but falls back to today's date instead of
                    // YMDFrom.
                    condition.CalcDateTo = IntDate.Today;
                }
            });

			// The dates are adjusted even when base.Load failed; only the base result decides the
			// return value.
			return isSuccess;
        }
		#endregion

		#region AMC情報バインドを実装

		/// <summary>他社モジュールプロキシに対してAMC取得処理をおこないます。</summary>
		/// <returns>ビジネスエンティティクラスの結果状態を格納するオブジェクト</returns>
		protected override BusinessEntityResult<List<BEAMC>> GetAMC()
		{
			// Each call creates a new proxy through the factory; no proxy instance is kept between
			// calls.
			return CPS7400Factory.Create().LoadPelrinixApp(this.CallerId);
		}

		/// <summary>他社モジュールプロキシに対してAMC更新処理をおこないます。</summary>
		/// <param name="amcList">AMC</param>
		protected override void SaveAMC(List<BEAMC> amcList)
		{
			CPS7400Factory.Create().SavePelrinixApp(this.CallerId, amcList);
		}
		#endregion IAMCBindを実装

		#region フォーム入力情報に関連するセットアップ部品向けプロパティ
        /// <summary>
        /// フォーム入力部品の[主キー1]で指定できるデータキーを取得する
        /// </summary>
        /// <remarks>
        /// コンボボックス内編集と異なり、本処理で返すリストは絞り込みをしない。
        /// 実際に絞り込んで所望のコレクションを得る処理は、フォーム入力部品の<see cref="KomokuEdit.LoadKomokuKanri"/>関数が内部的に絞り込むため、
        /// 上記のオーバーロードを呼び出すときに利用する
        /// </remarks>
        protected override List<KomokuID> GetKey1IDList()
		{
			// Key 1 offers no key, department group, reporting department, department, code-system
			// title, the two auxiliary group levels, account and sub-account.
			return new List<KomokuID>() { KomokuID.None, KomokuID.BumonGroup, KomokuID.BumonReport, KomokuID.Bumon, KomokuID.ShiKmk, KomokuID.HkmOya, KomokuID.HkmChild, KomokuID.Kmk, KomokuID.Hkm };
        }

        /// <summary>
        /// フォーム入力部品の[主キー2]で指定できるデータキーを取得する
        /// </summary>
        /// <remarks>
        /// コンボボックス内編集と異なり、本処理で返すリストは絞り込みをしない。
        /// 実際に絞り込んで所望のコレクションを得る処理は、フォーム入力部品の<see cref="KomokuEdit.LoadKomokuKanri"/>関数が内部的に絞り込むため、
        /// 上記のオーバーロードを呼び出すときに利用する
        /// </remarks>
        protected override List<KomokuID> GetKey2IDList()
		{
            // Key 2 offers exactly the same choices as key 1.
            return new List<KomokuID>() { KomokuID.None, KomokuID.BumonGroup, KomokuID.BumonReport, KomokuID.Bumon, KomokuID.ShiKmk, KomokuID.HkmOya, KomokuID.HkmChild, KomokuID.Kmk, KomokuID.Hkm};
        }

		/// <summary>
		/// フォーム入力部品の[主キー3]で指定できるデータキーを取得する
		/// </summary>
		/// <remarks>
		/// コンボボックス内編集と異なり、本処理で返すリストは絞り込みをしない。
		/// 実際に絞り込んで所望のコレクションを得る処理は、フォーム入力部品の<see cref="KomokuEdit.LoadKomokuKanri"/>関数が内部的に絞り込むため、上記のオーバーロードを呼び出すときに利用する
		/// </remarks>
		protected override List<KomokuID> GetKey3IDList()
		{
			// Key 3 has only these two choices and, unlike keys 1 and 2, no None entry.
			return new List<KomokuID>() { KomokuID.Syutkn, KomokuID.KzKmk };
		}
		#endregion

		#region 出力テーブルに指定できる項目

		/// <summary>
		/// フォーム入力部品の出力テーブルチェックリストで指定できるデータキーを取得する
		/// </summary>
		/// <remarks>
		/// コンボボックス内編集と異なり、本処理で返すリストは絞り込みをしない。
		/// 実際に絞り込んで所望のコレクションを得る処理は、フォーム入力部品の<see cref="KomokuEdit.LoadKomokuKanri"/>関数が内部的に絞り込むため、
		/// 上記のオーバーロードを呼び出すときに利用する
		/// </remarks>
		protected override List<KomokuID> GetOutputRangeIDList()
		{
			// Unlike the key lists, this list includes Syutkn and Ztisaki and leaves out
			// BumonGroup.
			return new List<KomokuID>() { KomokuID.None, KomokuID.Syutkn, KomokuID.BumonReport, KomokuID.Bumon, KomokuID.ShiKmk, KomokuID.HkmOya, KomokuID.HkmChild, KomokuID.Kmk, KomokuID.Hkm, KomokuID.Ztisaki };
		}
		#endregion

		#region メイン画面に関する関数

		/// <summary>
		/// 表示項目のコレクションにある結果情報を格納したデータテーブルの列名を取得する
		/// </summary>
		/// <returns></returns>
		protected override List<KomokuItem> GetKomokuColumnList()
		{
            // 動的に変化しない列情報を固定で戻す
            // 出力するキックリストの表示順序にかかわらず列の並び（表示順序）は常に同じ
            List<KomokuItem> ret = new List<KomokuItem>()
            {
                new KomokuItem( "TreeView" )
                ,new KomokuItem( "ShiharaisakiKey" )
                ,new KomokuItem( "KurikoshiZandaka" )
                ,new KomokuItem( "ShiharaiUchiwake1" )
                ,new KomokuItem( "ShiharaiUchiwake2" )
                ,new KomokuItem( "ShiharaiUchiwake3" )
                ,new KomokuItem( "ShiharaiUchiwake4" )
                ,new KomokuItem( "ShiharaiUchiwake5" )
                ,new KomokuItem( "ShiharaiUchiwake6" )
                ,new KomokuItem( "ShiharaiUchiwake7" )
                ,new KomokuItem( "ShiharaiUchiwake8" )
                ,new KomokuItem( "ShiharaiGokei" )
                ,new KomokuItem( "MibaraiZandaka" )
                ,new KomokuItem( "Shiredaka" )
                ,new KomokuItem( "Syohizei" )
                ,new KomokuItem( "ZeikomiShiredaka" )
                ,new KomokuItem( "UchizeiTo" )
                ,new KomokuItem( "SashihikiZandaka" )
                ,new KomokuItem( "TegataZandaka" )
                ,new KomokuItem( "MibaraiSaimu" )
            };

            // The order above is fixed and does not depend on which output items the user ticked.
            return ret;
        }

		protected override OutputWorkerStateBase CreateDisplayViewState(BES7400Condition condition, OutputConditionEx outputCondition)
		{
			// Takes a snapshot of the current rate list and cached result. Because OutputZeiData
			// keeps only references, a later reassignment of either field does not reach a state
			// that was already created.
			return new OutputWorkerState(condition, outputCondition, new OutputZeiData(UsingZeiritsuList, CalculateOutputResultExcel));
		}

        /// <summary>
        /// 入力条件がデータ取得可能かの確認処理
        /// </summary>
        protected override BusinessResult CalculateOutput(BES7400Condition condition)
		{
            // The same proxy call SetUsingZeiritsuList and the print worker use, with the
            // condition passed in rather than CurrentCondition.
            return CPS7400Factory.Create().CalculateOutput(this.CallerId, condition);
		}

        /// <summary>
        /// データベースなどから取得した結果を画面表示用のビューにセットする
        /// </summary>
		protected override void ReflectedViewDocument(IViewDocument view, BusinessResult resultBase, Object state)
		{
            ViewDocument viewDoc = (ViewDocument)view;
            // resultBase must be a BusinessEntityResult<List<BES7400>>; with any other type the
            // `as` yields null and the next line throws.
            BusinessEntityResult<List<BES7400>> result = resultBase as BusinessEntityResult<List<BES7400>>;
            viewDoc.Result = result.Target;
        }

		/// <summary>処理結果からキーを指定して取引項目集合を取得します。</summary>
		/// <param name="key1">フォーム入力部品の[主キー1]の入力状態を取得する</param>
		/// <returns>取引項目集合クラスのコレクション</returns>
		public List<BES7400> FindDisplayEntity(string key1)
		{
			// Needs a display run to have filled the state's ViewDocument; otherwise target is
			// null. The branches differ only in which DataKubun values they drop.
			List<BES7400> target = this.DisplayViewState.ViewDocument.Result;

			//[主キー1]が入力情報にない場合は、
			//[主キー2]についての小計、合計も返す
			if (String.IsNullOrEmpty(key1) == true)
			{
				// With no key1, the grand total is always dropped. In rate-breakdown mode only
				// Key2Tesuryo is dropped besides it; otherwise all four kinds named by
				// IsZeiUchiwakeKubun are dropped.
				if (this.CurrentCondition.IsZeiritsuUchiwake)
				{
					return target.Where(be => (be.DataKubun != BES7400.DataKubunType.GokeiMibarai) && (be.DataKubun != BES7400.DataKubunType.Key2Tesuryo)).ToList();
				}
				else
				{
					return target.Where(be => (be.DataKubun != BES7400.DataKubunType.GokeiMibarai) && IsZeiUchiwakeKubun(be.DataKubun) == false).ToList();
				}
			}
			else
			{
				if (this.CurrentCondition.IsZeiritsuUchiwake)
				{
					// With a key1 given, only rows whose Key1Code equals it are kept, and the key1
					// subtotal and grand total are removed as well. Breakdown mode also drops
					// Shiharaitesuryo and Key2Tesuryo but keeps ZeiritsuUchiwake and
					// SyoShiharaitesuryo rows.
					return target.Where(be => (be.Key1Code == key1) && (be.DataKubun != BES7400.DataKubunType.SyoKey1Mibarai) &&
						(be.DataKubun != BES7400.DataKubunType.Shiharaitesuryo) && (be.DataKubun != BES7400.DataKubunType.GokeiMibarai) &&
						(be.DataKubun != BES7400.DataKubunType.Key2Tesuryo)).ToList();
				}
				else
				{
					return target.Where(be => (be.Key1Code == key1) && (be.DataKubun != BES7400.DataKubunType.SyoKey1Mibarai) &&
						(be.DataKubun != BES7400.DataKubunType.GokeiMibarai) && IsZeiUchiwakeKubun(be.DataKubun) == false).ToList();
				}
			}
		}

		public bool IsZeiUchiwakeKubun(BES7400.DataKubunType kubun)
		{
			// These are the four row kinds that carry per-rate figures. AddEntityList skips the
			// same four outside breakdown mode, and SetUsingZeiritsuList collects rates from them.
			return (kubun == BES7400.DataKubunType.ZeiritsuUchiwake) ||
				(kubun == BES7400.DataKubunType.Shiharaitesuryo) ||
				(kubun == BES7400.DataKubunType.SyoShiharaitesuryo) ||
				(kubun == BES7400.DataKubunType.Key2Tesuryo);
		}
		/// <summary>出力時に必要なオブジェクトを新規で作成して返します。</summary>
		/// <returns>出力テンプレートに項目追加して作成して返す。</returns>
		protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
		{
			return new ReportOutputDocument(OutputCondition);
		}
		#endregion

		#region 帳票出力処理
		/// <summary>印刷・帳票保存・メール送信のワーカイベント処理</summary>
		/// <remarks>
		/// <para>AMCは以降の処理で不要と想定するため受け取らない設計にしている。<br/>
		/// （もし必要となった場合は、本関数のインターフェースを見直す必要があるため、本コメントを削除しないこと）</para>
		/// </remarks>
		protected override void ExecuteOutputHelper(WaitContext context, OutputWorkerStateBase workerState, OutputEngine outputEngine)
		{
			// Print path worker. The flow is: check cancel, fetch or reuse the data, check cancel,
			// write the rows, check cancel again, so a cancel is seen between each slow step.
			BES7400Condition condition = workerState.Condition;
			OutputZeiData outputZeiData = ((OutputWorkerState)workerState).OutputZeiData;

			//ユーザー取消（コンテキストの確認）
			if (context.Cancel)
			{
				//ユーザーの作業取消として例外発生前にCancelをtrueに設定して戻る
				outputEngine.Cancel = true;
				return;
			}

			BusinessEntityResult<List<BES7400>> result;
			bool isExcel = (outputEngine.DocumentHeader.OutputType == OutputType.EXCEL);
			bool isTextFile = (outputEngine.DocumentHeader.OutputType == OutputType.TEXT);
			// Excel and text reuse the result cached by SetUsingZeiritsuList, so their tax-rate
			// columns match the rows. Print makes a new proxy call every time.
			if ((isExcel || isTextFile) && outputZeiData.CalculateOutputResultExcel != null)
			{
				result = outputZeiData.CalculateOutputResultExcel;
			}
			else
			{
				result = CPS7400Factory.Create().CalculateOutput(this.CallerId, condition);
			}

			//ユーザー取消（コンテキストの確認）
			if (context.Cancel == true)
			{
				//ユーザーの作業取消として例外発生前にCancelをtrueに設定して戻る
				outputEngine.Cancel = true;
				return;
			}

			//残高表の集計と印刷帳票作成
			BusinessEntityResult<List<BES7400>> calcResult = new BusinessEntityResult<List<BES7400>>();

			// With status OK but a null Target nothing is written. Statuses other than OK and
			// SQLError fall through to the last cancel check with nothing written and no error
			// recorded.
			if (result.Status == BusinessStatus.OK)
			{
				//データ集計
				if (result.Target != null)
				{
					IOutputEngine engine = workerState.OutputEngine;		//出力エンジンを参照

					// A false result means the engine did not report OK after the rows were added,
					// so the whole output is cancelled.
					if (AddEntityList(outputEngine, result.Target, outputZeiData) == false)
					{
						//出力データ設定でエラーが発生した場合
						outputEngine.Cancel = true;
						return;
					}
				}
			}
			else if (result.Status == BusinessStatus.SQLError)
			{
				//通信障害（エラー情報を設定して例外発生）
				workerState.ErrorInfo = result;
				return;
			}

			//ユーザー取消（コンテキストの確認）
			if (context.Cancel == true)
			{
				//ユーザーの作業取消として例外発生前にCancelをtrueに設定して戻る
				outputEngine.Cancel = true;
				return;
			}
		}

		private bool AddEntityList(IOutputEngine engine, List<BES7400> addList, OutputZeiData outputZeiData)
		{
			// Collects the records for one document run. Each fetched row becomes one
			// S7400OutputEntity unless its kind is filtered out for the current output type or
			// mode.
			List<S7400OutputEntity> outputTarget = new List<S7400OutputEntity>();
			bool isExcel = (engine.DocumentHeader.OutputType == OutputType.EXCEL);
			bool isTextFile = (engine.DocumentHeader.OutputType == OutputType.TEXT);
			// Placeholders until the first main row and the first key2 heading replace them.
			// Breakdown rows are always attached to whichever entity these variables hold at that
			// moment.
			S7400OutputEntity mainRowEntity = new S7400OutputEntity(new BES7400());			//主キー1行の出力エンティティ
			S7400OutputEntity key2MeiEntity = new S7400OutputEntity(new BES7400());			//出力エンティティ主キー2明細用
			// Payee code of the first main row after the current key2 heading. Breakdown rows are
			// copied into the heading only while their payee equals this code.
			string firstMeisaiShiresakiCode = string.Empty;
			// Expects the document header to be a List<BES7400Condition> with at least one entry;
			// only the first is used.
			BES7400Condition condition = ((List<BES7400Condition>)engine.Document.Header)[0];
			if (addList != null)
			{
				addList.ForEach(report =>
				{
					S7400OutputEntity entity = new S7400OutputEntity(report);
					switch (report.DataKubun)
					{
						case BES7400.DataKubunType.Key2Mibarai:
							// Key2 heading rows are left out of Excel and text entirely. The
							// return ends this lambda call, so the row is skipped as if by
							// continue.
							if (isExcel || isTextFile)
							{
								return;
							}
							if (condition.Key2 == KomokuID.BumonGroup)
							{
								// Department-group codes are formatted with the system department
								// digit count; every other key kind goes through the general code
								// formatter.
								entity.Key2Title = "■" + KomokuEdit.EditFormBumonGroupCode(condition.SysInfo.BumonKeta, report.Key2Code, report.Key2Mei1);
							}
							else
							{
								entity.Key2Title = "■" + KomokuEdit.EditCode(condition.Key2, condition.SysInfo, report.Key2Code, report.Key2Mei1);
							}
							break;
						case BES7400.DataKubunType.SyoKey2Mibarai:							//【主キー2小計】
							entity.Key2TotalCaption = KomokuEdit.EditBunruiId(condition.Key2, condition.SysInfo, true);
							if (isTextFile)
							{
								// In text output the subtotal caption is padded to width 10 and
								// wrapped in brackets to fill the payee name column.
								entity.ShiresakiMei1 = "【" + StringTool.PadRightSpace(entity.Key2TotalCaption, 10) + "計】";
							}
							break;
						case BES7400.DataKubunType.SyoKey1Mibarai:							//【主キー1小計】
							entity.Key1TotalCaption = KomokuEdit.EditBunruiId(condition.Key1, condition.SysInfo, true);
							if (isTextFile)
							{
								entity.ShiresakiMei1 = "【" + StringTool.PadRightSpace(entity.Key1TotalCaption, 10) + "計】";
							}
							break;
						case BES7400.DataKubunType.GokeiMibarai:							//【期 間　合 計】
							if (isTextFile)
							{
								// The text grand-total row also clears the key1 code and name, so
								// it does not carry the last group's key.
								entity.ShiresakiMei1 = "【期 間  合 計】";
								entity.Key1Code = string.Empty;
								entity.Key1Mei1 = string.Empty;
							}
							break;
						default:
							break;
					}

					int index = 0;
					// The eight payment splits come from UchiwakeList[0] to [7], so the condition
					// must hold at least eight entries. Each split sums the payment kinds ticked
					// for it.
					entity.ShiharaiUchiwake1 = CalcUchiwakeKingaku(report, condition.UchiwakeList[index++]);
					entity.ShiharaiUchiwake2 = CalcUchiwakeKingaku(report, condition.UchiwakeList[index++]);
					entity.ShiharaiUchiwake3 = CalcUchiwakeKingaku(report, condition.UchiwakeList[index++]);
					entity.ShiharaiUchiwake4 = CalcUchiwakeKingaku(report, condition.UchiwakeList[index++]);
					entity.ShiharaiUchiwake5 = CalcUchiwakeKingaku(report, condition.UchiwakeList[index++]);
					entity.ShiharaiUchiwake6 = CalcUchiwakeKingaku(report, condition.UchiwakeList[index++]);
					entity.ShiharaiUchiwake7 = CalcUchiwakeKingaku(report, condition.UchiwakeList[index++]);
					entity.ShiharaiUchiwake8 = CalcUchiwakeKingaku(report, condition.UchiwakeList[index++]);

					if (condition.IsZeiritsuUchiwake)
					{
						switch (report.DataKubun)
						{
							case BES7400.DataKubunType.Key2Mibarai:			//【主キー2】
								if (isExcel || isTextFile)
								{
									break;
								}
								// A key2 heading becomes the target for key2-level rate figures,
								// and the reset makes the next main row its first detail again.
								// The heading is added to the output even when Key2 is None.
								if (condition.Key2 != KomokuID.None)
								{
									firstMeisaiShiresakiCode = string.Empty;
									key2MeiEntity = entity;
									key2MeiEntity.ZeiritsuUchiwake = new List<S7400ZeiritsuUchiwakeOutputEntity>();
								}
								outputTarget.Add(entity);
								break;
							case BES7400.DataKubunType.SyoKey2Mibarai:			//【主キー2小計】
							case BES7400.DataKubunType.GokeiMibarai:			//【期間合計】
							case BES7400.DataKubunType.SyoKey1Mibarai:          //【主キー1小計】
							case BES7400.DataKubunType.Mibarai:					//【明細】
								// Every subtotal, total or detail row becomes the new parent for
								// the breakdown rows that follow it, and it starts with an empty
								// breakdown list.
								mainRowEntity = entity;
								mainRowEntity.ZeiritsuUchiwake = new List<S7400ZeiritsuUchiwakeOutputEntity>();
								// For screen or print only, the first main row after a key2
								// heading copies its own figures as the first breakdown entry of
								// that heading.
								if (isExcel == false && isTextFile == false && string.IsNullOrEmpty(firstMeisaiShiresakiCode))
								{
									if (condition.Key2 != KomokuID.None)
									{
										firstMeisaiShiresakiCode = entity.ShiresakiCode;
										key2MeiEntity.ZeiritsuUchiwake.Add(new S7400ZeiritsuUchiwakeOutputEntity()
										{
											ShireZeiRitsu = entity.ShireZeiRitsu,
											ShireZeiSyubetsu = entity.ShireZeiSyubetsu,
											Shiredaka = entity.Shiredaka,
											SyohizeiTo = entity.SyohizeiTo,
											ZeikomiShire = entity.ZeikomiShire,
										});
									}
								}
								outputTarget.Add(entity);
								break;
							case BES7400.DataKubunType.ZeiritsuUchiwake:    	//【税率別内訳】
							case BES7400.DataKubunType.SyoShiharaitesuryo:		//主キー2の支払調整金額
							case BES7400.DataKubunType.Key2Tesuryo:             //【主キー2】の手数料
							case BES7400.DataKubunType.Shiharaitesuryo:         //【主キー1】の手数料
								// Trace for print with rows H (key2 heading), A (payee P1), r1 and
								// r2 (P1 rates), B (P2), r3 (P2 rate). H's list becomes [A, r1,
								// r2], A's list becomes [r1, r2], B's list becomes [r3], and the
								// records are H, A, r1, r2, B, r3. For Excel, A's list is [r1,
								// r2], B's list is [r3], and only A and B are records.
								mainRowEntity.ZeiritsuUchiwake.Add(new S7400ZeiritsuUchiwakeOutputEntity()
								{
									ShireZeiRitsu = entity.ShireZeiRitsu,
									ShireZeiSyubetsu = entity.ShireZeiSyubetsu,
									Shiredaka = entity.Shiredaka,
									SyohizeiTo = entity.SyohizeiTo,
									ZeikomiShire = entity.ZeikomiShire,
								});
								// In Excel and text, breakdown rows live only inside their
								// parent's list and are not written as records of their own.
								if (isExcel == false && isTextFile == false && key2MeiEntity != null)
								{
									if (firstMeisaiShiresakiCode == entity.ShiresakiCode && condition.Key2 != KomokuID.None)
									{
										key2MeiEntity.ZeiritsuUchiwake.Add(new S7400ZeiritsuUchiwakeOutputEntity()
										{
											ShireZeiRitsu = entity.ShireZeiRitsu,
											ShireZeiSyubetsu = entity.ShireZeiSyubetsu,
											Shiredaka = entity.Shiredaka,
											SyohizeiTo = entity.SyohizeiTo,
											ZeikomiShire = entity.ZeikomiShire,
										});
									}
									outputTarget.Add(entity);
								}
								break;
							default:
								break;
						}
						// Gives the document the rate list so it can lay out one column group per
						// rate. The cast follows the output type, so the document must be the
						// matching Excel or text class.
						if (isExcel)
						{
							((ReportOutputDocument)engine.Document).UsingZeiritsuList = outputZeiData.UsingZeiritsuList;
						}
						else if (isTextFile)
						{
							((ReportOutputDocumentText)engine.Document).UsingZeiritsuList = outputZeiData.UsingZeiritsuList;
						}
					}
					else
					{
						// Outside breakdown mode the four per-rate kinds are dropped; all other
						// rows are kept, including key2 headings for print.
						switch (report.DataKubun)
						{
							case BES7400.DataKubunType.ZeiritsuUchiwake:
							case BES7400.DataKubunType.Shiharaitesuryo:
							case BES7400.DataKubunType.SyoShiharaitesuryo:
							case BES7400.DataKubunType.Key2Tesuryo:
								break;
							default:
								outputTarget.Add(entity);
								break;
						}
					}
				});
			}
            // All records are added first and then the document is run once. The method returns
            // true only when that run reports OK.
            engine.Document.AddRecords(outputTarget);
            return engine.ExecuteCurrentDocument().Status == BusinessStatus.OK;
		}
		#endregion
		#region 出力色設定
		/// <summary>表示不可項目（プロパティ名）集合を取得します。</summary>
		/// <returns>表示不可項目（プロパティ名）集合</returns>
		private List<string> GetInvisibleTypenamesSyuturyokuKomoku()
		{
			// Collects screen or print columns to hide. Flags that are off hide their own columns.
			List<string> retlist = new List<string>();

			if (!this.CurrentCondition.IsShiharaiUchiwake)
			{
				retlist.Add("ColGenkinFurikomi");
				retlist.Add("ColTegata");
				retlist.Add("ColSosaiHoka");
			}
			if (!this.CurrentCondition.IsTegata)
			{
				retlist.Add("ColTegataZandaka");
			}
			if (!this.CurrentCondition.IsMibaraiSaimu)
			{
				retlist.Add("ColMibaraiSaimu");
			}

			if (!this.CurrentCondition.IsMibarai)
			{
				retlist.Add("ColMibaraiZandaka");
			}

			// The enum value does not name the shown column. Both leaves only ColZeikomiShire,
			// ZeikomiShire leaves ColShiredaka and ColSyohizeiTo, Shiredaka leaves ColZeikomiShire
			// and ColUchiSyohizeiTo, and None leaves all but ColUchiSyohizeiTo. CreateTextFormat
			// uses the same mapping.
			switch (this.CurrentCondition.AmountDisplayType)
			{
				case AmountDisplayType.Both:
					retlist.Add("ColShiredaka");
					retlist.Add("ColSyohizeiTo");
					retlist.Add("ColUchiSyohizeiTo");
					break;
				case AmountDisplayType.ZeikomiShire:
					retlist.Add("ColZeikomiShire");
					retlist.Add("ColUchiSyohizeiTo");
					break;
				case AmountDisplayType.Shiredaka:
					retlist.Add("ColShiredaka");
					retlist.Add("ColSyohizeiTo");
					break;
				case AmountDisplayType.None:
					retlist.Add("ColUchiSyohizeiTo");
					break;
			}

			return retlist;
		}

		/// <summary>デザイン格納用の情報オブジェクトを取得します。</summary>
		protected override OutputDesignLayout GetOutputDesignLayout()
		{
			//デザイン情報格納用の情報オブジェクトを取得します
			LayoutEditorS7400 layoutEditor = new LayoutEditorS7400(this.CurrentCondition);

			//表形式出力の場合はデザインを変更
			string DesignName;
			// A tabular output option picks a separate design name; the layout editor then edits
			// whichever design was chosen.
			if (this.OutputCondition.OtherOutputCondition.IsTabular)
			{
				DesignName = "TORMETO.Pelrinix.S7400.Table.OutputDesign";
			}
			else
			{
				DesignName = "TORMETO.Pelrinix.S7400.OutputDesign";
			}
			return layoutEditor.Edit(this.CallerId, DesignName);
		}

		/// <summary>色設定の適用を行います。</summary>
		/// <param name="outputEngine">色設定を行う対象の出力エンジン</param>
		/// <remarks>各機能で出力定義するたびに異なるので、Override</remarks>
		protected override void SetColor(OutputEngine outputEngine)
		{
			//罫線
			outputEngine.DesignLayout.PenTypes["Line"].Color = this.OutputCondition.ColorSetting[0];
			//タイトル
			outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = this.OutputCondition.ColorSetting[1];
			//明細
			outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor = this.OutputCondition.ColorSetting[2];
			//主キー２計
			outputEngine.DesignLayout.ColorTypes["Key2"].ForeColor = this.OutputCondition.ColorSetting[4];
			//主キー１計
			outputEngine.DesignLayout.ColorTypes["Key1"].ForeColor = this.OutputCondition.ColorSetting[5];
			//期間計
			outputEngine.DesignLayout.ColorTypes["KikanTotal"].ForeColor = this.OutputCondition.ColorSetting[7];
			//マイナス表示
			outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor = this.OutputCondition.ColorSetting[8];
		}
		#endregion

		#region Excel帳票出力処理
		/// <summary>EXCEL用のデザインを取得します。</summary>
		/// <returns>EXCEL用のデザイン</returns>
		protected override OutputDesignLayout GetOutputDesignLayoutExcel()
		{
			string DesignName = "TORMETO.Pelrinix.S7400.ExcelDesign";

			// Only breakdown mode needs the layout editor, because the number of rate column
			// groups depends on UsingZeiritsuList.
			if (this.CurrentCondition.IsZeiritsuUchiwake)
			{
				return new LayoutEditorExcelS7400(this.CurrentCondition, this.UsingZeiritsuList).Edit(this.CallerId, DesignName);
			}
			else
			{
				return PelrinixOutputControllerBase.GetDesign(this.CallerId, DesignName);
			}
		}

		/// <summary>出力不可項目（プロパティ名）集合を取得します。</summary>
		/// <returns>出力不可項目（プロパティ名）集合</returns>
		protected override List<string> GetInvisibleTypeList()
		{
			//出力不可項目にセットするリストを作成します
			List<string> typeList = new List<string>();

			// 主キー１がゼロの場合
			if (this.CurrentCondition.Key1 == KomokuID.None)
			{
				//非表示対象の列を追加します
				typeList.Add("ColKey1Code");
				typeList.Add("ColKey1Mei1");
			}
			// 主キー２がゼロの場合
			if (this.CurrentCondition.Key2 == KomokuID.None)
			{
				//非表示対象の列を追加します
				typeList.Add("ColKey2Code");
				typeList.Add("ColKey2Mei1");
			}
			//支払内訳不使用の時に列を非表示にセットします
			//出力不可列にセットします
			if (!this.CurrentCondition.IsShiharaiUchiwake)
			{
				typeList.Add("ColShiharaiUchiwake1");
				typeList.Add("ColShiharaiUchiwake2");
				typeList.Add("ColShiharaiUchiwake3");
				typeList.Add("ColShiharaiUchiwake4");
				typeList.Add("ColShiharaiUchiwake5");
				typeList.Add("ColShiharaiUchiwake6");
				typeList.Add("ColShiharaiUchiwake7");
				typeList.Add("ColShiharaiUchiwake8");
			}
			else
			{
				//支払内訳項目が表示対象の場合、名称で未設定の場合は
				//表示対象から除外
				//出力不可列にセットします
				if (String.IsNullOrEmpty(this.CurrentCondition.UchiwakeList[0].Name))
				{
					// With payment splits on, each split whose name is empty is still hidden one
					// by one. This reads UchiwakeList[0] to [7], so eight entries are required.
					typeList.Add("ColShiharaiUchiwake1");
				}
				if (String.IsNullOrEmpty(this.CurrentCondition.UchiwakeList[1].Name))
				{
					typeList.Add("ColShiharaiUchiwake2");
				}
				if (String.IsNullOrEmpty(this.CurrentCondition.UchiwakeList[2].Name))
				{
					typeList.Add("ColShiharaiUchiwake3");
				}
				if (String.IsNullOrEmpty(this.CurrentCondition.UchiwakeList[3].Name))
				{
					typeList.Add("ColShiharaiUchiwake4");
				}
				if (String.IsNullOrEmpty(this.CurrentCondition.UchiwakeList[4].Name))
				{
					typeList.Add("ColShiharaiUchiwake5");
				}
				if (String.IsNullOrEmpty(this.CurrentCondition.UchiwakeList[5].Name))
				{
					typeList.Add("ColShiharaiUchiwake6");
				}
				if (String.IsNullOrEmpty(this.CurrentCondition.UchiwakeList[6].Name))
				{
					typeList.Add("ColShiharaiUchiwake7");
				}
				if (String.IsNullOrEmpty(this.CurrentCondition.UchiwakeList[7].Name))
				{
					typeList.Add("ColShiharaiUchiwake8");
				}
			}


			//動的変更部分
			if (!this.CurrentCondition.IsZeiritsuUchiwake || (this.UsingZeiritsuList == null || this.UsingZeiritsuList.Count == 0))
			{

				//税率内訳不使用の時に列を非表示にセットします
				//出力不可列にセットします
				typeList.Add("ColZeiritsu1");
				// With no breakdown, or no rates found, the first rate column group is hidden.
				typeList.Add("ColKeigenZeiritsuMark1");
				typeList.Add("ColShiredaka1");
				typeList.Add("ColSyohizeiTo1");
				typeList.Add("ColZeikomiShire1");
				typeList.Add("ColUchiSyohizeiTo1");
			}
			else
			{
				//使用している税率の数だけ非表示の列をリストに追加していく
				int i = 0;
				// Otherwise, for each rate i from 1 to n, the amount columns that the display type
				// excludes are hidden. For example, two rates with Shiredaka hide ColShiredaka1,
				// ColSyohizeiTo1, ColShiredaka2 and ColSyohizeiTo2.
				switch (this.CurrentCondition.AmountDisplayType)
				{
					case AmountDisplayType.Both:
						foreach (ZeiritsuUchiwakeSet set in this.UsingZeiritsuList)
						{
							i = i + 1;
							typeList.Add("ColShiredaka" + i.ToString("0"));
							typeList.Add("ColSyohizeiTo" + i.ToString("0"));
							typeList.Add("ColUchiSyohizeiTo" + i.ToString("0"));
						}
						break;
					case AmountDisplayType.ZeikomiShire:
						foreach (ZeiritsuUchiwakeSet set in this.UsingZeiritsuList)
						{
							i = i + 1;
							typeList.Add("ColZeikomiShire" + i.ToString("0"));
							typeList.Add("ColUchiSyohizeiTo" + i.ToString("0"));

						}
						break;
					case AmountDisplayType.None:
						foreach (ZeiritsuUchiwakeSet set in this.UsingZeiritsuList)
						{
							i = i + 1;
							typeList.Add("ColUchiSyohizeiTo" + i.ToString("0"));
						}
						break;
					case AmountDisplayType.Shiredaka:
						foreach (ZeiritsuUchiwakeSet set in this.UsingZeiritsuList)
						{
							i = i + 1;
							typeList.Add("ColShiredaka" + i.ToString("0"));
							typeList.Add("ColSyohizeiTo" + i.ToString("0"));
						}
						break;
				}
			}

			// The flag-based columns from GetInvisibleTypenamesSyuturyokuKomoku are appended last.
			typeList.AddRange(this.GetInvisibleTypenamesSyuturyokuKomoku());
			return typeList;
		}

		/// <summary>
		/// Null until SetUsingZeiritsuList first runs. GetInvisibleTypeList checks for null, but
		/// CreateTextFormat iterates it directly and so relies on SetUsingZeiritsuList having run
		/// first.
		/// </summary>
		private List<ZeiritsuUchiwakeSet> UsingZeiritsuList { get; set; }
		private void SetUsingZeiritsuList()
		{
            this.CalculateOutputResultExcel = CPS7400Factory.Create().CalculateOutput(this.CallerId, this.CurrentCondition);
			// UsingZeiritsuList is replaced with the found rates only when the call succeeds with
			// at least one row. On failure or on an empty result it is left as an empty list.
			this.UsingZeiritsuList = new List<ZeiritsuUchiwakeSet>();
			if (this.CalculateOutputResultExcel.Status == BusinessStatus.OK && (this.CalculateOutputResultExcel.Target != null && this.CalculateOutputResultExcel.Target.Count >= 1))
			{
				List<ZeiritsuUchiwakeSet> detailList = new List<ZeiritsuUchiwakeSet>();
				foreach (BES7400 report in this.CalculateOutputResultExcel.Target)
				{
					// Rates are read only from the four per-rate row kinds; a rate and tax type
					// pair is kept once, however many rows carry it.
					if (report.DataKubun == BES7400.DataKubunType.ZeiritsuUchiwake || report.DataKubun == BES7400.DataKubunType.SyoShiharaitesuryo || report.DataKubun == BES7400.DataKubunType.Shiharaitesuryo || report.DataKubun == BES7400.DataKubunType.Key2Tesuryo)
					{
						if (detailList.Any(item => item.ShireZeiRitsu == report.ShireZeiRitsu && item.ShireZeiSyubetsu == report.ShireZeiSyubetsu) == false)
						{
							detailList.Add(new ZeiritsuUchiwakeSet()
							{
								ShireZeiRitsu = report.ShireZeiRitsu,
								ShireZeiSyubetsu = report.ShireZeiSyubetsu
							});
						}
					}
				}
				this.UsingZeiritsuList = detailList;
				// Sorts by rate, highest first, with a rate of 0 counted as 100 so it comes first.
				// Equal rates are ordered by tax type, also highest first. For example, rates 10,
				// 8 and 0 end up as 0, 10, 8.
				this.UsingZeiritsuList.Sort(
					(x, y) =>
						(y.ShireZeiRitsu.CompareTo(x.ShireZeiRitsu) == 0) ? y.ShireZeiSyubetsu.CompareTo(x.ShireZeiSyubetsu) 
																			: ((y.ShireZeiRitsu == 0) ? 100 : y.ShireZeiRitsu).CompareTo((x.ShireZeiRitsu == 0) ? 100 : x.ShireZeiRitsu)
				);
			}
		}
		/// <summary>Excel出力処理を行います。</summary>
		/// <param name="parent">親Form</param>
		public override void ExportExcel(Form parent)
		{
			// Rates and the cached result must be refreshed before the base export builds its
			// state, design and hidden columns from them.
			this.SetUsingZeiritsuList();
			base.ExportExcel(parent);
		}
		#endregion

		#region TEXT出力処理
		/// <summary>テキストファイル出力処理を行います。</summary>
		/// <param name="parent">親Form</param>
		public override void CreateTextFile(Form parent)
		{
			// Same refresh as for Excel, so CreateTextFormat and the text worker see this run's
			// rates.
			this.SetUsingZeiritsuList();
			base.CreateTextFile(parent);
		}
		/// <summary>出力時に必要なオブジェクトを新規で作成して返します。</summary>
		/// <returns>出力テンプレートに項目追加して作成して返す。</returns>
		protected override OutputDocument GetOutputDocumentText()
		{
			return new ReportOutputDocumentText();
		}
		/// <summary>テキストファイル出力のワーカイベント処理</summary>
		/// <remarks>
		/// <para>AMCは以降の処理で不要と想定するため受け取らない設計にしている。<br/>
		/// （もし必要となった場合は、本関数のインターフェースを見直す必要があるため、本コメントを削除しないこと）</para>
		/// </remarks>
		protected override void ExecuteOutputHelperTextFile(WaitContext context, OutputWorkerStateBase workerState, OutputEngine outputEngine, TextFileCreator textFileCreator)
		{
			// The text file creator stands in as the engine AddEntityList writes to. A false
			// result from the helper cancels the worker state.
			if (OutputHelper(context, (OutputWorkerState)workerState, textFileCreator, AddEntityList) == false)
			{
				workerState.Cancel = true;
				return;
			}
		}

		/// <summary>
		/// Returns true only when it finishes without cancellation and without a SQL error. A
		/// status that is neither OK nor SQLError still returns true without calling the adder.
		/// </summary>
		private bool OutputHelper<T>(WaitContext context, OutputWorkerState state, T document, Func<T, List<BES7400>, OutputZeiData, bool> addS7400List)
		{
			bool ret = false;
			BES7400Condition condition = state.Condition;
			OutputZeiData outputZeiData = state.OutputZeiData;

			//ユーザー取消（コンテキストの確認）
			if (context.Cancel == true)
			{
				//ユーザーの作業取消として例外発生前にCancelをtrueに設定して戻る
				return ret;
			}

			BusinessEntityResult<List<BES7400>> result;
			// Unlike the print worker, this does not check the output type; any non-null cached
			// result is reused.
			if (outputZeiData.CalculateOutputResultExcel != null)
			{
				result = outputZeiData.CalculateOutputResultExcel;
			}
            else
            {
                result = CPS7400Factory.Create().CalculateOutput(this.CallerId, condition);
            }

			//ユーザー取消（コンテキストの確認）
			if (context.Cancel == true)
			{
				//ユーザーの作業取消として例外発生前にCancelをtrueに設定して戻る
				return ret;
			}

			//残高表の集計と印刷帳票作成

			if (result.Status == BusinessStatus.OK)
			{
				IOutputEngine engine = state.OutputEngine;		//出力エンジンを参照

				// The same AddEntityList as print, so text records follow the same filtering and
				// nesting.
				if (addS7400List(document, result.Target, outputZeiData) == false)
				{
					//出力データ設定でエラーが発生した場合
					return ret;
				}
			}
			else if (result.Status == BusinessStatus.SQLError)
			{
				//通信障害（エラー情報を設定して例外発生）
				state.ErrorInfo = result;
				return ret;
			}

			//ユーザー取消（コンテキストの確認）
			if (context.Cancel == true)
			{
				//ユーザーの作業取消として例外発生前にCancelをtrueに設定して戻る
				return ret;
			}

			ret = true;
			return ret;
		}

		/// <summary>子継承先に応じてテキストフォーマットを作成する</summary>
		/// <param name="textFormat">作成対象テキストフォーマット</param>
		protected override void CreateTextFormat(OutputTextFormat textFormat)
		{
			// Each flag adds one amount column. Both gives only the tax-inclusive column,
			// ZeikomiShire gives the tax-exclusive and tax columns, None gives those plus
			// tax-inclusive, and Shiredaka gives tax-inclusive plus included-tax.
			bool tax = false;				//税抜仕入等を出力するか
			bool uchiTax = false;			//消費税等を出力するか
			bool zeikomi = false;			//税込仕入等を出力するか
			bool hojyo = false;				//内消費税等を出力するか
			switch (this.CurrentCondition.AmountDisplayType)
			{
				case AmountDisplayType.Both:
					zeikomi = true;
					break;
				case AmountDisplayType.ZeikomiShire:
					tax = true;
					uchiTax = true;
					break;
				case AmountDisplayType.None:
					tax = true;
					uchiTax = true;
					zeikomi = true;
					break;
				case AmountDisplayType.Shiredaka:
					zeikomi = true;
					hojyo = true;
					break;
			}

			//主キーコードと主キー名称
			switch (this.CurrentCondition.Key1)
			{
				case KomokuID.BumonGroup:               //部門グループ
				case KomokuID.Bumon:                    //部門
				case KomokuID.ShiKmk:                   //コード体系タイトル
				case KomokuID.HkmOya:                   //補助グループ
				case KomokuID.HkmChild:                 //補助グループ子コード
				case KomokuID.Kmk:                      //科目
				case KomokuID.Hkm:                      //補助科目
				case KomokuID.BumonReport:				//報告用部門
				{
				// Key code and name columns are added only for these key kinds; None, or any other
				// kind, adds no key1 columns.
				textFormat.Items.Add(new TextItem("Key1Code", this.SetTextKeyCodeCaption(this.CurrentCondition.Key1, this.SysInfo), 16, TextItemType.Text));
				textFormat.Items.Add(new TextItem("Key1Mei1", this.SetTextKeyMei1Caption(this.CurrentCondition.Key1, this.SysInfo), 30, TextItemType.Text));
					break;
				}
				default:
					break;
			}
			switch (this.CurrentCondition.Key2)
			{
				case KomokuID.BumonGroup:               //部門グループ
				case KomokuID.Bumon:                    //部門
				case KomokuID.ShiKmk:                   //コード体系タイトル
				case KomokuID.HkmOya:                   //補助グループ
				case KomokuID.HkmChild:                 //補助グループ子コード
				case KomokuID.Kmk:                      //科目
				case KomokuID.Hkm:                      //補助科目
				case KomokuID.BumonReport:				//報告用部門
				{
				textFormat.Items.Add(new TextItem("Key2Code", this.SetTextKeyCodeCaption(this.CurrentCondition.Key2, this.SysInfo), 16, TextItemType.Text));
				textFormat.Items.Add(new TextItem("Key2Mei1", this.SetTextKeyMei1Caption(this.CurrentCondition.Key2, this.SysInfo), 30, TextItemType.Text));
				break;
			}
				default:
					break;
			}

            // These columns are always written, in this order, with the widths shown.
            textFormat.Items.Add(new TextItem("DataKubun", "データ区分", 2, TextItemType.Numerics));
			textFormat.Items.Add(new TextItem("ShiresakiCode", "支払先コード", 16, TextItemType.Text));
			textFormat.Items.Add(new TextItem("ShiresakiMei1", "支払先名１", 40, TextItemType.Text));
			textFormat.Items.Add(new TextItem("ShiresakiMei2", "支払先名２", 36, TextItemType.Text));
			
			//繰越残高
			textFormat.Items.Add(new TextItem("KurikoshiZandaka", "繰越残高", 14, TextItemType.Numerics) { Format = "{0:f0}" });

			//支払内訳毎
			if (this.CurrentCondition.IsShiharaiUchiwake)
			{
                List<BES7400Condition.Uchiwake> uchiwakeList = this.CurrentCondition.UchiwakeList;

                // A split gets a column only when its name is set, matching how
                // GetInvisibleTypeList hides unnamed splits on other outputs.
                Action<string, string> conditionalAdd = (name, display) => { if (String.IsNullOrEmpty(display) == false) { textFormat.Items.Add(new TextItem(name, display, 14, TextItemType.Numerics) { Format = "{0:f0}" }); } };

                int index = 0;
                conditionalAdd("ShiharaiUchiwake1", uchiwakeList[index++].Name);
                conditionalAdd("ShiharaiUchiwake2", uchiwakeList[index++].Name);
                conditionalAdd("ShiharaiUchiwake3", uchiwakeList[index++].Name);
                conditionalAdd("ShiharaiUchiwake4", uchiwakeList[index++].Name);
                conditionalAdd("ShiharaiUchiwake5", uchiwakeList[index++].Name);
                conditionalAdd("ShiharaiUchiwake6", uchiwakeList[index++].Name);
                conditionalAdd("ShiharaiUchiwake7", uchiwakeList[index++].Name);
                conditionalAdd("ShiharaiUchiwake8", uchiwakeList[index++].Name);
			}

			//支払合計
			textFormat.Items.Add(new TextItem("ShiharaiGokei", "支払合計", 14, TextItemType.Numerics) { Format = "{0:f0}" });
			//未払残高、税抜仕入等
			if (this.CurrentCondition.IsMibarai)
			{
				textFormat.Items.Add(new TextItem("MibaraiZandaka", "未払残高", 14, TextItemType.Numerics) { Format = "{0:f0}" });
			}
			if (tax)
			{
				textFormat.Items.Add(new TextItem("Shiredaka", "税抜仕入等", 14, TextItemType.Numerics) { Format = "{0:f0}" });
			}
			//消費税等
			if (uchiTax)
			{
				textFormat.Items.Add(new TextItem("SyohizeiTo", "消費税等", 14, TextItemType.Numerics) { Format = "{0:f0}" });
			}
			//税込仕入等、内消費税等
			if (zeikomi)
			{
				textFormat.Items.Add(new TextItem("ZeikomiShire", "税込仕入等", 14, TextItemType.Numerics) { Format = "{0:f0}" });
			}
			if (hojyo)
			{
				textFormat.Items.Add(new TextItem("UchiSyohizeiTo", "内消費税等", 14, TextItemType.Numerics) { Format = "{0:f0}" });
			}

			//税列をループの中で追加する 実際の分だけ表示する
			if (this.CurrentCondition.IsZeiritsuUchiwake)
			{
				int counter = 1;
				// UsingZeiritsuList is only populated by SetUsingZeiritsuList. If that found no
				// rows the list is empty here, and no per-rate columns are added.
				foreach (ZeiritsuUchiwakeSet set in this.UsingZeiritsuList)
				{

					// Rate column groups are numbered from 1 in the sorted order of
					// UsingZeiritsuList. For example, two rates give Zeiritsu1 and
					// KeigenZeiritsuMark1, then Zeiritsu2 and so on, each followed by the amount
					// columns the flags allow.
					textFormat.Items.Add(new TextItem(String.Format("Zeiritsu{0}", counter), "税率" + counter.ToString("0"), 5, TextItemType.Numerics) { Format = "{0:f1}" });
					textFormat.Items.Add(new TextItem(String.Format("KeigenZeiritsuMark{0}", counter), "軽減税率マーク" + counter.ToString("0"), 2, TextItemType.Text));
					if (tax)
					{
						textFormat.Items.Add(new TextItem(String.Format("Shiredaka{0}", counter), "税抜仕入等" + counter.ToString("0"), 14, TextItemType.Numerics) { Format = "{0:f0}" });
					}
					if (uchiTax)
					{
						textFormat.Items.Add(new TextItem(String.Format("SyohizeiTo{0}", counter), "消費税等" + counter.ToString("0"), 14, TextItemType.Numerics) { Format = "{0:f0}" });
					}
					if (zeikomi)
					{
						textFormat.Items.Add(new TextItem(String.Format("ZeikomiShire{0}", counter), "税込仕入等" + counter.ToString("0"), 14, TextItemType.Numerics) { Format = "{0:f0}" });
					}
					if (hojyo)
					{
						textFormat.Items.Add(new TextItem(String.Format("UchiSyohizeiTo{0}", counter), "内消費税等" + counter.ToString("0"), 14, TextItemType.Numerics) { Format = "{0:f0}" });
					}
					counter += 1;
				}
			}

            //差引残高
			textFormat.Items.Add(new TextItem("SashihikiZandaka", "差引残高", 14, TextItemType.Numerics) { Format = "{0:f0}" });
			//電手残高
			if (this.CurrentCondition.IsTegata)
			{
				// The caption joins the two payment-type names set in SysInfo.
				textFormat.Items.Add(new TextItem("TegataZandaka", this.SysInfo.ShiharaiSyubetsuTegataMei + "・" + this.SysInfo.ShiharaiSyubetsuDensaiMei + "残高", 14, TextItemType.Numerics) { Format = "{0:f0}" });
			}
            //未払債務残
            if ( this.CurrentCondition.IsMibaraiSaimu )
            {
				textFormat.Items.Add(new TextItem( "MibaraiSaimu", "未払債務", 14, TextItemType.Numerics ) { Format = "{0:f0}" } );
			}
		}
		/// <summary>テキスト出力用主キー項目のコード見出しを取得する</summary>
		/// <param name="key">設定キー</param>
		/// <param name="sysInfo">システム共通マスタ情報</param>
		/// <returns>キー項目のコード見出し</returns>
		private string SetTextKeyCodeCaption(KomokuID key, BESysInfo sysInfo)
		{
			// Department groups get a fixed label; every other key takes its name from SysInfo,
			// and the code suffix is appended in both cases.
			string ret;
			if (key == KomokuID.BumonGroup)
			{
				ret = "部門グループ";
			}
			else
			{
				ret = sysInfo.GetName(key, false);
			}
			return ret + "コード";
		}
		/// <summary>テキスト出力用主キー項目の名称見出しを取得する</summary>
		/// <param name="key">設定キー</param>
		/// <param name="sysInfo">システム共通マスタ情報</param>
		/// <returns>キー項目の名称見出し</returns>
		private string SetTextKeyMei1Caption(KomokuID key, BESysInfo sysInfo)
		{
			// Same lookup as the code caption, with the name suffix instead.
			string ret;
			if (key == KomokuID.BumonGroup)
			{
				ret = "部門グループ";
			}
			else
			{
				ret = sysInfo.GetName(key, false);
			}
			return ret + "名";
		}
        #endregion
        #region 電子取引
        /// <inheritdoc/>
        protected override string MakeEDocSummary( BES7400Condition condition )
        {
            // Only two program keys have a summary title; any other key throws
            // ArgumentOutOfRangeException.
            switch ( condition.ProgramKey )
            {
                case "S740001":
                    return "買掛金残高表";
                case "S740002":
                    return "未払金残高表";
                default:
                    throw new ArgumentOutOfRangeException( "ProgramKey" , condition.ProgramKey , "想定外のプログラムキーが指定されました。" );
            }
        }
        #endregion
        #region 金額表示区分

        internal int GetShireSelectedIndex( AmountDisplayType displayType )
        {
            // Maps the current condition's display type to a combo index: None is 0, ZeikomiShire
            // 1, Shiredaka 2 and Both 3. Any other value throws.
            int selectedIndex = -1;

            switch ( this.CurrentCondition.AmountDisplayType )
            {
                case AmountDisplayType.None:
                    selectedIndex = 0;
                    break;
                case AmountDisplayType.ZeikomiShire:
                    selectedIndex = 1;
                    break;
                case AmountDisplayType.Shiredaka:
                    selectedIndex = 2;
                    break;
                case AmountDisplayType.Both:
                    selectedIndex = 3;
                    break;
                default:
                    throw new TormetoArgumentException();
            }

            return selectedIndex;
        }

        internal AmountDisplayType GetShireAmountDisplayType( int selectedIndex )
        {
            // The inverse of GetShireSelectedIndex; an index outside 0 to 3 throws.
            switch ( selectedIndex )
            {
                case 0:
                    return AmountDisplayType.None;
                case 1:
                    return AmountDisplayType.ZeikomiShire;
                case 2:
                    return AmountDisplayType.Shiredaka;
                case 3:
                    return AmountDisplayType.Both;
                default:
                    throw new TormetoArgumentException();
            }
        }

        #endregion

        #region タブ・Loadのカスタマイズ
        #region タブごとの抽出条件
        /// <summary>起動時の条件値を初期化し、集計タイトルを設定する</summary>
		protected override bool InitializeConditionData()
		{
			// The title number comes from the first condition's Kamoku, so ConditionCollection
			// must not be empty once the base has initialized.
			if (!base.InitializeConditionData()) return false;

            //集計タイトル初期化
            base.TitleNo = (short)this.ConditionCollection[0].Kamoku;
            return true;

        }
		/// <see cref="InitializeConditionData"/>でデフォルト条件値を取得する際に呼ばれる関数
		protected override List<BES7400Condition> SetOutputHeader( BES7400Condition condition )
		{
			// 条件画面を同じインスタンス捉えさせるために以下のように上書きする（これがないと、起動直後実行で、また条件画面開くとコンボボックスの初期選択された要素がおかしくなる)
            condition.Kamoku = this.ConditionCollection[0].Kamoku;
			return base.SetOutputHeader( condition );
		}
        /// <see cref="PelrinixOutputControllerBase.DataPrev"/>で呼ばれる関数
        public override void DataPrev()
        {
            // After the base restores the previous data, the title number is set again from the
            // first condition.
            base.DataPrev();

            //集計タイトル初期化
            base.TitleNo = (short)this.ConditionCollection[0].Kamoku;

            return;
        }
        #endregion

        #endregion

        #region 支払内訳金額計算

        public decimal CalcUchiwakeKingaku(BES7400 report, BES7400Condition.Uchiwake uchiwake)
        {
			decimal retValue;
			// Adds up the payment kinds ticked in this split. For example, with Genkin 1000 and
			// Furikomi 500 both ticked the result is 1500, and with nothing ticked it is 0.
			retValue= 0;
            if (uchiwake.Genkin) retValue += report.Genkin;
            if (uchiwake.Kogitte) retValue += report.Kogitte;
            if (uchiwake.Furikomi) retValue += report.Furikomi;
            if (uchiwake.Tegata) retValue += report.Tegata;
            if (uchiwake.Sosai) retValue += report.Sosai;
            if (uchiwake.Nebiki) retValue += report.Nebiki;
            if (uchiwake.Sonota) retValue += report.Sonota;
            if (uchiwake.Densai) retValue += report.Densai;

            return retValue;
        }
		#endregion
		/// <summary>
		/// Read-only holder built once per state by CreateDisplayViewState; both values are set
		/// only in the constructor.
		/// </summary>
		private class OutputZeiData
		{
			public List<ZeiritsuUchiwakeSet> UsingZeiritsuList { get; private set; }
			public BusinessEntityResult<List<BES7400>> CalculateOutputResultExcel { get; private set; }
			public OutputZeiData(List<ZeiritsuUchiwakeSet> usingZeiritsuList, BusinessEntityResult<List<BES7400>> calculateOutputResultExcelOrText)
			{
				this.UsingZeiritsuList = usingZeiritsuList;
				this.CalculateOutputResultExcel = calculateOutputResultExcelOrText;
			}
		}
	}
}
