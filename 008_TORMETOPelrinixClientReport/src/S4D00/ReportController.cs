/*
 * Drives an aggregate report screen and its printed output. Per-user settings are loaded and saved
 * through a proxy from CPS4D00Factory. CreateConditionList makes every later condition share the
 * first condition's digit and width settings, and Closing zeroes those settings again for
 * conditions whose ProgramKey is not "S4D0001". On screen, ReflectedViewDocument rebuilds
 * ColumnInfoList and both result lists, and CreateDisplayData filters cloned rows through
 * RefineCollection. For output, CreateDisplayViewState hands the worker cloned columns.
 * OutputHelper then re-runs CalculateOutput, and AddEntityList refines the rows, splits the
 * columns into pages of up to 12 and repeats the rows once per visible page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using TORMETO.BaseFramework;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Tools;
using TORMETO.OutputTools;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.S4D00
{
	/// <summary>
	/// 集計帳票のコントローラです。
	/// </summary>
	internal class ReportController : PelrinixReportControllerBase<BES4D00Condition>
	{
		/// <summary>
		/// 帳票出力状態を取得/設定します。
		/// </summary>
		private new OutputWorkerState DisplayViewState
		{
			// The cast holds because CreateDisplayViewState always produces an OutputWorkerState;
			// any other subtype stored in the base property would throw InvalidCastException here.
			get { return (OutputWorkerState)base.DisplayViewState; }
			set { base.DisplayViewState = value; }
		}

		/// <summary>
		/// メインフォームを取得します。
		/// </summary>
		public MainForm MainForm { get { return (MainForm)base.MainForm; } }
		/// <summary>
		/// 利用者別設定の表示行の色名を取得します。
		/// </summary>
		public override string ColorItemName { get { return "罫線,タイトル行,明細行,,,毎名／毎計,,期間合計,マイナス値,,,,,,,,"; } }

		/// <summary>
		/// 出力列情報
		/// </summary>
		private readonly List<ColumnInfo> m_ColumnInfoList = new List<ColumnInfo>();

		/// <summary>
		/// ColumnInfoListを取得します。
		/// </summary>
		public List<ColumnInfo> ColumnInfoList { get { return m_ColumnInfoList; } }

		/// <summary>
		/// 新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="mainForm">メインフォーム</param>
		/// <param name="container">Container</param>
		public ReportController(MainForm mainForm, IContainer container)
			: base(mainForm, container)
		{
			// Both dialogs are constructed with a reference to this controller, so they can read
			// its conditions and column lists.
			this.m_ConditionDialog = new ConditionDialog(this);
			this.m_ItemSelectDialog = new ItemSelectDialog(this);
		}

		/// <summary>
		/// 帳票のロードを実行します。
		/// </summary>
		/// <returns>処理実行結果</returns>
		public override bool Load()
		{
			// The base load runs first and its result is returned unchanged; hiding the text-file
			// option afterwards does not affect that result.
			bool result = base.Load();

			// テキスト出力を非表示にする
			base.OutputCondition.TextFileVisible = false;

			return result;
		}

		/// <summary>
		/// 利用者別アプリを取得します
		/// </summary>
		/// <returns>利用者別アプリ</returns>
		protected override BusinessEntityResult<List<BEAMC>> GetAMC()
		{
			// Each call creates a new proxy from the factory; CallerId is passed so the settings
			// are read for this caller.
			return CPS4D00Factory.Create().LoadPelrinixApp(this.CallerId);
		}

		/// <summary>
		/// 利用者別アプリを保存します
		/// </summary>
		protected override void SaveAMC(List<BEAMC> amcList)
		{
			// Uses a fresh proxy, as GetAMC does, and passes the same CallerId so the settings are
			// written back for the same caller.
			CPS4D00Factory.Create().SavePelrinixApp(this.CallerId, amcList);
		}

		/// <summary>
		/// 条件情報リストを作成する。
		/// </summary>
		/// <param name="amcCollection">利用者別アプリ</param>
		/// <returns>条件情報リスト</returns>
		protected override List<BES4D00Condition> CreateConditionList(List<BEAMC> amcCollection)
		{
			// The base list must not be empty, because First() throws InvalidOperationException on
			// an empty sequence.
			List<BES4D00Condition> result = base.CreateConditionList(amcCollection);

			var maincondition = result.First();

			// Copies the 17 display-digit and width-digit settings from the first condition onto
			// every other condition. With a single condition, Skip(1) yields nothing and the loop
			// does not run.
			foreach (BES4D00Condition condition in result.Skip(1))
			{
				condition.TorihikisakiDisplayDigits = maincondition.TorihikisakiDisplayDigits;
				condition.SyohinMeiDisplayDigits = maincondition.SyohinMeiDisplayDigits;
				condition.SyohinMei2DisplayDigits = maincondition.SyohinMei2DisplayDigits;
				condition.KikakuKatabanDisplayDigits = maincondition.KikakuKatabanDisplayDigits;
				condition.BumonDisplayDigits = maincondition.BumonDisplayDigits;
				condition.TantosyaDisplayDigits = maincondition.TantosyaDisplayDigits;
				condition.TorihikisakiKubunDisplayDigits = maincondition.TorihikisakiKubunDisplayDigits;
				condition.SyohinKubunDisplayDigits = maincondition.SyohinKubunDisplayDigits;
				condition.TekiyoDisplayDigits = maincondition.TekiyoDisplayDigits;
				condition.TorihikisakiWidthDigits = maincondition.TorihikisakiWidthDigits;
				condition.SyohinInfoWidthDigits = maincondition.SyohinInfoWidthDigits;
				condition.BumonWidthDigits = maincondition.BumonWidthDigits;
				condition.TantosyaWidthDigits = maincondition.TantosyaWidthDigits;
				condition.TorihikisakiKubunWidthDigits = maincondition.TorihikisakiKubunWidthDigits;
				condition.SyohinKubunWidthDigits = maincondition.SyohinKubunWidthDigits;
				condition.TekiyoWidthDigits = maincondition.TekiyoWidthDigits;
				condition.SonotaWidthDigits = maincondition.SonotaWidthDigits;
			}

			return result;
		}

		/// <summary>
		/// 表示用データを作成する
		/// </summary>
		/// <param name="beS4D00Collection">集計データ</param>
		/// <returns>表示用データ（抽出条件反映済み）</returns>
		public List<BES4D00> CreateDisplayData(List<BES4D00> beS4D00Collection)
		{
			//データ複製
			List<BES4D00> cloneCollection = new List<BES4D00>();
			// RefineCollection writes HasSuryoGyo, HasShireGyo, Key1Code and Key1Mei1 on the items
			// it receives, so it is given Clone results. The list itself is new, so its removals
			// never shrink the caller's list.
			beS4D00Collection.ForEach(delegate (BES4D00 entity)
			{
				cloneCollection.Add(entity.Clone());
			});

			//画面で選択中の科目以外のデータを削除
			cloneCollection.RemoveAll(s4D00 => !(s4D00.ShireKamoku == this.MainForm.ShireKamoku));

			// Refines with CurrentCondition, after rows are limited to the subject selected on
			// MainForm.
			return this.RefineCollection(cloneCollection, this.CurrentCondition);
		}

		/// <summary>
		/// 絞込み処理
		/// </summary>
		/// <param name="targetCollection">絞込み対象</param>
		/// <param name="condition">条件情報</param>
		/// <returns>絞り込みデータ
		/// </returns>
		internal List<BES4D00> RefineCollection(List<BES4D00> targetCollection, BES4D00Condition condition)
		{
			// 参照品目＝商品の場合は明細行以外とマスター商品の行に数量行を持たせる
			if (condition.Key2 == KomokuID.Shohin)
			{
				// When Key2 is Shohin, the quantity flag depends on the row type. Example: with
				// IsSuryo true and IsShire false, a Meisai row whose MasterKubun is not SyuShohin
				// ends with both flags false and is removed below. A ShukeiSum row keeps
				// HasSuryoGyo true.
				targetCollection.ForEach(delegate (BES4D00 s4D00)
				{
					// buyUri is true for every DataKubun other than Meisai.
					bool buyUri = s4D00.DataKubun != BES4D00.DataKubunType.Meisai;

					s4D00.HasSuryoGyo = condition.IsSuryo && (buyUri || s4D00.MasterKubun == MasterType.SyuShohin);
					s4D00.HasShireGyo = condition.IsShire;
				});
			}
			else
			{
				// 商品コード、商品名が対象品目に入っている場合、条件．数量チェックがあったら商品明細として出力
				bool canSuryo = condition.CheckSyohin(condition.Key2) || condition.CheckSyohin(condition.Key3);

				// canSuryo is computed once for the whole list. When it is false, HasSuryoGyo is
				// not assigned and keeps the value the item already had.
				targetCollection.ForEach(delegate (BES4D00 s4D00)
				{
					if (canSuryo)
					{
						// 条件に数量行のチェックがあったら
						s4D00.HasSuryoGyo = condition.IsSuryo;
					}
					// Every row's HasShireGyo simply mirrors IsShire, whatever its type.
					s4D00.HasShireGyo = condition.IsShire;
				});
			}

			// 数量もチェックもなければ、削除する。
			targetCollection.RemoveAll(s4D00 => !s4D00.HasSuryoGyo && !s4D00.HasShireGyo);

			// 明細行のない合計行の削除
			if (condition.Key1 != KomokuID.Nothing)
			{
				// 明細行がない場合は合計行を削除
				foreach (var group in targetCollection.Where(be => be.DataKubun == BES4D00.DataKubunType.ShukeiSum).GroupBy(be => be.Key1Code))
				{
					// Example: if Key1Code "A" has ShukeiSum rows but no Meisai or KobetuGoke
					// rows, every "A" row except KikanGokeiSum rows is removed. GroupBy reads the
					// whole filtered sequence when the loop starts, so RemoveAll inside the loop
					// does not disturb the enumeration.
					if (!targetCollection.Any(s4D00 => (s4D00.DataKubun == BES4D00.DataKubunType.Meisai || s4D00.DataKubun == BES4D00.DataKubunType.KobetuGoke) && s4D00.Key1Code == group.Key))
					{
						// 合計行の削除
						targetCollection.RemoveAll(s4D00 => s4D00.Key1Code == group.Key && s4D00.DataKubun != BES4D00.DataKubunType.KikanGokeiSum);
					}
				}

				// With more than one row left, each KikanGokeiSum row takes Key1Code and Key1Mei1
				// from the last ShukeiSum row. Example: if ShukeiSum rows for codes 10 and 20
				// remain, the period totals get code 20. With no ShukeiSum row, the totals are
				// left as they are.
				if (targetCollection.Count > 1)
				{
					var targetTotalList = targetCollection.FindAll(be => be.DataKubun == BES4D00.DataKubunType.KikanGokeiSum);
					var lastKey1Code = targetCollection.FindLast(be => be.DataKubun == BES4D00.DataKubunType.ShukeiSum);
					if (lastKey1Code != null)
					{
						targetTotalList.ForEach(delegate (BES4D00 be)
						{
							be.Key1Code = lastKey1Code.Key1Code;
							be.Key1Mei1 = lastKey1Code.Key1Mei1;
						});
					}
				}
			}

			// 明細行があるかチェック
			if (!targetCollection.Exists(be => be.DataKubun != BES4D00.DataKubunType.KikanGokeiSum))
			{
				// When only KikanGokeiSum rows remain, the list is emptied so a period total never
				// appears without detail rows. An already empty list also lands here, because
				// Exists returns false.
				targetCollection.Clear();
			}

			// The returned list is the same instance the caller passed in, modified in place.
			return targetCollection;
		}

		/// <summary>
		/// 帳票表示用の値を取得します。
		/// </summary>
		/// <param name="s4D00">集計表データ</param>
		/// <param name="data">集計表合計</param>
		/// <param name="gyoType">行の種類</param>
		/// <returns>帳票表示用の値</returns>
		public string GetViewText(BES4D00 s4D00, BES4D00Data data, BES4D00.GyoKubunType gyoType)
		{
			// The method returns this empty string for null arguments, for GyoKubunType.None, and
			// for any value that is not in Numeric mode.
			string result = string.Empty;

			// 引数がnullなら処理を中断する
			if (s4D00 == null || data == null || gyoType == BES4D00.GyoKubunType.None)
			{
				return result;
			}

			// 数値の場合
			if (DataHelper.GetValueMode(s4D00, data, gyoType) == ValueMode.Numeric)
			{
				// DataHelper chooses the stored value for the row type and takes InKomiFlg into
				// account. The rules below only change the unit and formatting.
				decimal value = DataHelper.GetValue(data, gyoType, this.CurrentCondition.InKomiFlg);
				int digit = Digit.Zero;
				NumericEditType editType = this.CurrentCondition.TaniEditType;

				// Suryo always uses Thousands editing and MaxSuryoKeta decimal places, whatever
				// TaniEditType is set to. Kingaku keeps TaniEditType and zero decimals but may be
				// scaled. Other row types use TaniEditType with zero decimals.
				switch (gyoType)
				{
					case BES4D00.GyoKubunType.Suryo:
						editType = NumericEditType.Thousands;
						digit = s4D00.MaxSuryoKeta;
						break;
					case BES4D00.GyoKubunType.Kingaku:
						if (this.CurrentCondition.OutputTani == KingakuOutputTani.Thousand)
						{
							// The amount is reduced to thousands only when OutputTani is Thousand,
							// using FractionRoundType.Round. OutputTani is passed again to
							// GetDisplayString below.
							value = ClTool.KingakuToThousands(value, FractionRoundType.Round);
						}
						break;
					default: break;
				}


				// The trailing false is passed as given; all other formatting comes from
				// CurrentCondition and the values set above.
				result = ClTool.GetDisplayString(value, digit, editType,
					this.CurrentCondition.OutputTani, this.CurrentCondition.OutputKeta, false);
			}

			return result;
		}

		/// <summary>
		/// 特定列をコピーする場合のコピーデータを取得する。
		/// </summary>
		/// <param name="s4D00">集計表データ</param>
		/// <param name="data">集計表合計</param>
		/// <param name="gyoType">行種類</param>
		/// <returns>コピーデータ</returns>
		public string GetCopyText(BES4D00 s4D00, BES4D00Data data, BES4D00.GyoKubunType gyoType)
		{
			// Null arguments, GyoKubunType.None and non-numeric values all yield this empty
			// string, as in GetViewText.
			string result = string.Empty;

			// 引数がnullなら処理を中断する
			if (s4D00 == null || data == null || gyoType == BES4D00.GyoKubunType.None)
			{
				return result;
			}

			// 数値の場合
			if (DataHelper.GetValueMode(s4D00, data, gyoType) == ValueMode.Numeric)
			{
				decimal value = DataHelper.GetValue(data, gyoType, this.CurrentCondition.InKomiFlg);
				int digit = Digit.Zero;

				// 数量の場合、小数点桁数をセット
				if (gyoType == BES4D00.GyoKubunType.Suryo)
				{
					digit = s4D00.MaxSuryoKeta;
				}

				// Unlike GetViewText, copied values get no thousands conversion and no edit type,
				// only MaxSuryoKeta decimals for quantities. A copied amount therefore stays in
				// its original unit even when the screen shows thousands.
				result = ClTool.GetCopyValueString(value, digit);
			}
			return result;
		}

		/// <summary>
		/// 集計キー１のIDリストを取得します
		/// </summary>
		/// <returns>集計キー１のID</returns>
		protected override List<KomokuID> GetKey1IDList()
		{
			// Nothing is allowed as the first key. RefineCollection skips total-row pruning for
			// it, and GetInvisibleTypeList hides both Key1 columns for it.
			return new List<KomokuID>
			{
				KomokuID.Nothing,					// 合計なし
				KomokuID.ShukeiKamoku,				// 集計科目
				KomokuID.BushyoGroup,				// 部署グループ
				KomokuID.SyuTantosha,				// 主担当者
				KomokuID.SyuBushyo,					// 主部署
				KomokuID.Tantosha,					// 担当者
				KomokuID.Bushyo,					// 部署
				KomokuID.TorihikisakiKubun1,		// 取引先区分１
				KomokuID.TorihikisakiKubun2,		// 取引先区分２
				KomokuID.TorihikisakiKubun3,		// 取引先区分３
				KomokuID.TorihikisakiKubun4,		// 取引先区分４
				KomokuID.TorihikisakiKubun5,		// 取引先区分５
				KomokuID.SyohinKubun1,				// 商品区分１
				KomokuID.SyohinKubun2,				// 商品区分２
				KomokuID.SyohinKubun3,				// 商品区分３
				KomokuID.SyohinKubun4,				// 商品区分４
				KomokuID.SyohinKubun5				// 商品区分５
			};
		}

		/// <summary>
		/// 集計キー２のIDリストを取得します
		/// </summary>
		/// <returns>集計キー２のID</returns>
		protected override List<KomokuID> GetKey2IDList()
		{
			// Shohin in this list is the choice that drives the separate flag rules in
			// RefineCollection, the extra rows in CreateSyohinMei2Kikaku and the product column
			// visibility.
			return new List<KomokuID>
			{
				KomokuID.ShukeiKamoku,				// 集計科目
				KomokuID.Torihikisaki,				// 取引先
				KomokuID.Shohin,					// 商品
				KomokuID.BushyoGroup,				// 部署グループ
				KomokuID.SyuTantosha,				// 主担当者
				KomokuID.SyuBushyo,					// 主部署
				KomokuID.Tantosha,					// 担当者
				KomokuID.Bushyo,					// 部署
				KomokuID.TorihikisakiKubun1,		// 取引先区分１
				KomokuID.TorihikisakiKubun2,		// 取引先区分２
				KomokuID.TorihikisakiKubun3,		// 取引先区分３
				KomokuID.TorihikisakiKubun4,		// 取引先区分４
				KomokuID.TorihikisakiKubun5,		// 取引先区分５
				KomokuID.SyohinKubun1,				// 商品区分１
				KomokuID.SyohinKubun2,				// 商品区分２
				KomokuID.SyohinKubun3,				// 商品区分３
				KomokuID.SyohinKubun4,				// 商品区分４
				KomokuID.SyohinKubun5,				// 商品区分５
				KomokuID.Tekiyo,					// 摘要
				KomokuID.Biko						// 備考
			};
		}

		/// <summary>
		/// 集計キー３のIDリストを取得します
		/// </summary>
		/// <returns>集計キー３のID</returns>
		protected override List<KomokuID> GetKey3IDList()
		{
			// Unlike the Key2 list, this list has no Nothing, Torihikisaki, Shohin, Tekiyo or Biko
			// entries.
			return new List<KomokuID>
			{
				KomokuID.SyuTantosha,				// 主担当者
				KomokuID.SyuBushyo,					// 主部署
				KomokuID.Tantosha,					// 担当者
				KomokuID.Bushyo,					// 部署
				KomokuID.TorihikisakiKubun1,		// 取引先区分１
				KomokuID.TorihikisakiKubun2,		// 取引先区分２
				KomokuID.TorihikisakiKubun3,		// 取引先区分３
				KomokuID.TorihikisakiKubun4,		// 取引先区分４
				KomokuID.TorihikisakiKubun5,		// 取引先区分５
				KomokuID.SyohinKubun1,				// 商品区分１
				KomokuID.SyohinKubun2,				// 商品区分２
				KomokuID.SyohinKubun3,				// 商品区分３
				KomokuID.SyohinKubun4,				// 商品区分４
				KomokuID.SyohinKubun5				// 商品区分５
			};
		}

		/// <summary>
		/// 集計範囲のIDリストを取得します
		/// </summary>
		/// <returns>集計範囲のID</returns>
		protected override List<KomokuID> GetOutputRangeIDList()
		{
			// The range choices mirror the Key2 list without ShukeiKamoku and BushyoGroup, and add
			// Nothing.
			return new List<KomokuID>
			{
				KomokuID.Nothing,					// 合計なし
				KomokuID.Torihikisaki,				// 取引先
				KomokuID.Shohin,					// 商品
				KomokuID.SyuTantosha,				// 主担当者
				KomokuID.SyuBushyo,					// 主部署
				KomokuID.Tantosha,					// 担当者
				KomokuID.Bushyo,					// 部署
				KomokuID.TorihikisakiKubun1,		// 取引先区分１
				KomokuID.TorihikisakiKubun2,		// 取引先区分２
				KomokuID.TorihikisakiKubun3,		// 取引先区分３
				KomokuID.TorihikisakiKubun4,		// 取引先区分４
				KomokuID.TorihikisakiKubun5,		// 取引先区分５
				KomokuID.SyohinKubun1,				// 商品区分１
				KomokuID.SyohinKubun2,				// 商品区分２
				KomokuID.SyohinKubun3,				// 商品区分３
				KomokuID.SyohinKubun4,				// 商品区分４
				KomokuID.SyohinKubun5,				// 商品区分５
				KomokuID.Tekiyo,					// 摘要
				KomokuID.Biko						// 備考
			};
		}

		/// <summary>
		/// 項目列の一覧を取得します
		/// </summary>
		/// <returns>項目列の一覧</returns>
		protected override List<KomokuItem> GetKomokuColumnList()
		{
			// Each name is wrapped in a KomokuItem for the base class, which uses the list as the
			// set of item columns.
			return new List<KomokuItem>
			{
				new KomokuItem("TreeView"),
				new KomokuItem("ShirebiKey"),
				new KomokuItem("ShiresakiKey"),
				new KomokuItem("SyohinKey"),
				new KomokuItem("BumonGroupKey"),
				new KomokuItem("BumonKey"),
				new KomokuItem("TantousyaKey"),
				new KomokuItem("SyuBumonKey"),
				new KomokuItem("SyuTantousyaKey"),
				new KomokuItem("ShireKubun1Key"),
				new KomokuItem("ShireKubun2Key"),
				new KomokuItem("ShireKubun3Key"),
				new KomokuItem("ShireKubun4Key"),
				new KomokuItem("ShireKubun5Key"),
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
		/// 閉じる際の処理
		/// </summary>
		/// <returns>「終了可能な場合は true、そうでない場合は false」
		/// </returns>
		public override bool Closing()
		{
			// S4D0001以外の条件の桁数関連のプロパティを0にする
			foreach (BES4D00Condition condition in this.ConditionCollection.Where(condition => condition.ProgramKey != "S4D0001").ToList())
			{
				// These are the same 17 fields CreateConditionList copies. The copy in ToList()
				// lets the loop run over a fixed list, and the next CreateConditionList call fills
				// the fields again from the first condition.
				condition.TorihikisakiDisplayDigits = 0;
				condition.SyohinMeiDisplayDigits = 0;
				condition.SyohinMei2DisplayDigits = 0;
				condition.KikakuKatabanDisplayDigits = 0;
				condition.BumonDisplayDigits = 0;
				condition.TantosyaDisplayDigits = 0;
				condition.TorihikisakiKubunDisplayDigits = 0;
				condition.SyohinKubunDisplayDigits = 0;
				condition.TekiyoDisplayDigits = 0;
				condition.TorihikisakiWidthDigits = 0;
				condition.SyohinInfoWidthDigits = 0;
				condition.BumonWidthDigits = 0;
				condition.TantosyaWidthDigits = 0;
				condition.TorihikisakiKubunWidthDigits = 0;
				condition.SyohinKubunWidthDigits = 0;
				condition.TekiyoWidthDigits = 0;
				condition.SonotaWidthDigits = 0;
			}
			// The zeroing must happen before base.Closing, so the base class sees the cleared
			// values.
			return base.Closing();
		}

		/// <summary>
		/// 帳票出力状態を作成します。
		/// </summary>
		/// <remarks>
		/// 一覧表示用の情報をProgressDialogのWorkerにコピーしておいて
		/// 直接触らないようにする。
		/// また、出力ワーカークラスへの受け渡しも容易になるし
		/// こうしないと淡いのもあってワーカーの中での一覧表示の
		/// 更新でエラーが出る。
		/// </remarks>
		/// <param name="condition">条件</param>
		/// <param name="outputCondition">帳票属性</param>
		/// <returns>帳票出力状態を<see cref="PelrinixReportControllerBase{TCondition}.OutputWorkerStateBase"/>で返します。</returns>
		protected override OutputWorkerStateBase CreateDisplayViewState(BES4D00Condition condition, OutputConditionEx outputCondition)
		{
			// Each ColumnInfo is cloned into a new list, so OutputHelper's Clear and refill of the
			// worker's list never touch the controller's ColumnInfoList.
			return new OutputWorkerState(condition, outputCondition,
				this.ColumnInfoList.Select(columnInfo => columnInfo.Clone()).ToList());
		}

		/// <summary>
		/// <see cref="CPS4D00Factory.CalculateOutput"/>
		/// を実行します
		/// </summary>
		/// <param name="condition">条件情報</param>
		/// <returns>実行結果</returns>
		protected override BusinessResult CalculateOutput(BES4D00Condition condition)
		{
			// The screen and OutputHelper both call CalculateOutput the same way, with CallerId
			// and the condition.
			return CPS4D00Factory.Create().CalculateOutput(this.CallerId, condition);
		}

		/// <summary>
		/// 一覧表示を行います。
		/// </summary>
		/// <param name="view">一覧表示</param>
		/// <param name="resultBase">外部サービス実行結果</param>
		/// <param name="state">状態</param>
		protected override void ReflectedViewDocument(IViewDocument view, BusinessResult resultBase, object state)
		{
			// The base must pass a BusinessEntityResult<BES4D00CL>; otherwise the as-cast yields
			// null and result.Target throws NullReferenceException.
			var result = resultBase as BusinessEntityResult<BES4D00CL>;

			// ColumnInfoListを更新
			ColumnInfoList.Clear();
			// Example: a column with RestuNo 3 and an empty Condition gets Visible false. In each
			// report, the first data item with RetsuNo 3 gets IsEmpty true; reports without such
			// an item are skipped.
			result.Target.Columns.ForEach(column =>
			{
				// 条件が空の場合はtrue、それ以外はfalse
				var conditionEmpty = column.Condition.IsNullOrEmpty();
				ColumnInfoList.Add(new ColumnInfo(column) { Visible = !conditionEmpty });

				// 表示データのColumnResult詳細行のIsEmpty値を条件から上書き
				result.Target.EntityData.ForEach(report =>
				{
					var data = report.AllData.Find(d => d.RetsuNo == column.RestuNo);
					if (data != null)
					{
						data.IsEmpty = conditionEmpty;
					}
				});
			});

			// 一覧表示を更新
			var document = ((ViewDocument)view);
			// 検索条件と検索結果を更新
			document.AllResult.Clear();
			// AllResult keeps every returned entity; it must be filled first because the next list
			// is derived from it.
			document.AllResult.AddRange(result.Target.EntityData);

			document.ReportResult.Clear();
			// ReportResult holds clones limited to MainForm.ShireKamoku and refined by
			// CurrentCondition, so switching the subject can rebuild it from AllResult.
			document.ReportResult.AddRange(CreateDisplayData(document.AllResult));
		}

		/// <summary>
		/// 参照品目で「商品」を選択時に抽出条件で選択した場合
		/// 列の商品明細の下に[商品名２][企画型番][色][サイズ]を表示したい
		/// </summary>
		/// <param name="beS4D00Collection">集計表データ</param>
		/// <returns>表示用済データ</returns>
		public List<BES4D00> CreateSyohinMei2Kikaku(List<BES4D00> beS4D00Collection)
		{
			var target = new List<BES4D00>();
			var beDisplay = new BES4D00();
			// Every input row is kept in order. When Key2 is Shohin, each Meisai or KobetuGoke row
			// is followed by up to two synthetic rows. Example: with IsSyohinMei2 and IsColor set,
			// one Meisai row becomes three rows: the original, a SyohinMei2 row and a
			// KikakuKataban row.
			beS4D00Collection.ForEach(beS4D00 =>
			{
				beDisplay = beS4D00;
				target.Add(beDisplay);

				//参照品目チェック
				if (this.CurrentCondition.Key2 == KomokuID.Shohin)
				{
					if (beS4D00.DataKubun == BES4D00.DataKubunType.Meisai ||
					   beS4D00.DataKubun == BES4D00.DataKubunType.KobetuGoke)
					{
						//商品名２欄にチェックが入っていれば
						if (this.CurrentCondition.IsSyohinMei2)
						{
							// The synthetic row copies only Key1Code and SyohinMei2. Its DataKubun
							// marks it as a product-name-2 line.
							beDisplay = new BES4D00()
							{
								Key1Code = beS4D00.Key1Code,
								SyohinMei2 = beS4D00.SyohinMei2,
								DataKubun = BES4D00.DataKubunType.SyohinMei2
							};
							target.Add(beDisplay);
						}

						//企画型番欄・色・サイズにチェックが入っていれば
						if (this.CurrentCondition.IsKikaku ||
							this.CurrentCondition.IsColor ||
							this.CurrentCondition.IsSize)
						{
							// One KikakuKataban row carries KikakuKataban, Color and Size
							// together, even when only one of the three flags is set.
							beDisplay = new BES4D00()
							{
								Key1Code = beS4D00.Key1Code,
								KikakuKataban = beS4D00.KikakuKataban,
								Color = beS4D00.Color,
								Size = beS4D00.Size,
								DataKubun = BES4D00.DataKubunType.KikakuKataban
							};
							target.Add(beDisplay);
						}

					}
				}
			});
			return target;
		}

		/// <summary>
		/// 帳票出力用ドキュメントオブジェクトを取得します
		/// </summary>
		/// <param name="OutputCondition">出力条件</param>
		/// <returns>
		/// 帳票出力用ドキュメント
		/// </returns>
		protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
		{
			// The tabular setting picks the table document. Both document types receive the
			// per-item row count from GetMaxGyoCount.
			if (this.OutputCondition.OtherOutputCondition.IsTabular)
			{
				return new S4D00OutputDocumentTable(this.GetMaxGyoCount());
			}
			else
			{
				return new S4D00OutputDocumentNormal(this.GetMaxGyoCount());
			}
		}

		/// <summary>
		/// テキスト以外帳票出力取込
		/// </summary>
		/// <param name="context">Wait dialog context</param>
		/// <param name="workerState">Display view state</param>
		/// <param name="outputEngine">Output engine</param>
		protected override void ExecuteOutputHelper(WaitContext context, OutputWorkerStateBase workerState, OutputEngine outputEngine)
		{
			// OutputHelper runs with T bound to OutputEngine and AddEntityList as the adding step;
			// any false result cancels the engine.
			if (!OutputHelper(context, (OutputWorkerState)workerState, outputEngine, AddEntityList))
			{
				// 帳票出力がエラーならば中断する。
				outputEngine.Cancel = true;
				return;
			}
		}

		/// <summary>
		/// <para>条件、出力設定をもとに帳票出力用データを作成し、帳票を出力する。</para>
		/// <para>エラーが発生した場合は<paramref name="state"/>の<see cref="OutputWorkerStateBase.ErrorInfo"/>を更新します。</para>
		/// </summary>
		/// <param name="context">ダイアログのコンテキスト</param>
		/// <param name="state">出力ワーカーの状態</param>
		/// <param name="document">出力ドキュメント</param>
		/// <param name="addS4D00List">出力データの追加処理</param>
		/// <returns>処理結果
		/// <para>true : 続行可能な状態で終了。</para>
		/// <para>false: キャンセルされた場合および
		/// 出力帳票のドキュメントの設定エラーもしくは帳票IO使用中エラー時。</para>
		/// </returns>
		private bool OutputHelper<T>(WaitContext context, OutputWorkerState state, T document, Func<T, List<BES4D00>, List<ColumnInfo>, bool> addS4D00List)
		{
			// Cancellation is checked before the fetch, after it and at the end, and each check
			// returns false. An Error status is stored in state.ErrorInfo. Any status other than
			// Error and Ok skips the column rebuild and the document write, yet still returns true
			// unless the run was canceled.
			bool result = false;
			// Both values come from the worker state, so the column list edited below is the clone
			// made in CreateDisplayViewState.
			BES4D00Condition condition = state.Condition;
			List<ColumnInfo> columnInfoList = state.ColumnInfoList;

			// キャンセル
			if (context.Cancel)
			{
				return result;
			}

			// データを抽出
			var taskResult = CPS4D00Factory.Create().CalculateOutput(this.CallerId, condition);

			// キャンセル
			if (context.Cancel)
			{
				return result;
			}

			// 外部サービス実行結果
			if (taskResult.Status == BusinessStatus.Error)
			{
				state.ErrorInfo = taskResult;
				return result;
			}

			if (taskResult.Status == BusinessStatus.Ok)
			{
				// ColumnInfoListを更新
				columnInfoList.Clear();
				// This is the same column rebuild as in ReflectedViewDocument, applied to the
				// worker's own column list.
				taskResult.Target.Columns.ForEach(column =>
				{
					// 条件が空の場合はtrue、それ以外はfalse
					var conditionEmpty = column.Condition.IsNullOrEmpty();
					columnInfoList.Add(new ColumnInfo(column) { Visible = !conditionEmpty });

					// 表示データのColumnResult詳細行のIsEmpty値を条件から上書き
					taskResult.Target.EntityData.ForEach(report =>
					{
						BES4D00Data data = report.AllData.Find(d => d.RetsuNo == column.RestuNo);
						if (data != null)
						{
							data.IsEmpty = conditionEmpty;
						}
					});
				});

				// A false result from the adding step, such as a failed document run, ends the
				// helper with false.
				if (!addS4D00List(document, taskResult.Target.EntityData, columnInfoList))
				{
					return result;
				}
			}

			// キャンセル
			if (context.Cancel)
			{
				return result;
			}

			result = true;
			return result;
		}

		/// <summary>
		/// 帳票出力デザインレイアウトを取得します
		/// </summary>
		/// <returns>
		/// 帳票出力デザインレイアウト
		/// </returns>
		protected override OutputDesignLayout GetOutputDesignLayout()
		{
			string designName;
			if (this.OutputCondition.OtherOutputCondition.IsTabular)
			{
				designName = "TORMETO.Pelrinix.S4D00.Table.OutputDesign";
			}
			else
			{
				designName = "TORMETO.Pelrinix.S4D00.OutputDesign";
			}

			// The tabular setting selects the design name, and S4D00LayoutEditor edits that design
			// with the current condition and output settings.
			return new S4D00LayoutEditor(this.CurrentCondition, this.OutputCondition).Edit(this.CallerId, designName);
		}

		/// <summary>
		/// 帳票印刷ボタンで使用する、印刷条件のチェック及び色情報の設定を行います。
		/// </summary>
		/// <param name="outputEngine"></param>
		protected override void SetColor(OutputEngine outputEngine)
		{
			// The indexes follow the positions in ColorItemName: 0 is ruled lines, 1 the title
			// row, 2 the detail row, 5 the key-1 totals, 7 the period total and 8 negative values.
			outputEngine.DesignLayout.PenTypes["Line"].Color = this.OutputCondition.ColorSetting[0];
			outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = this.OutputCondition.ColorSetting[1];
			outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor = this.OutputCondition.ColorSetting[2];
			outputEngine.DesignLayout.ColorTypes["Key1"].ForeColor = this.OutputCondition.ColorSetting[5];
			outputEngine.DesignLayout.ColorTypes["KikanTotal"].ForeColor = this.OutputCondition.ColorSetting[7];
			outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor = this.OutputCondition.ColorSetting[8];
		}

		#region 帳票出力
		/// <summary>
		/// 出力するエンティティをドキュメントに追加します
		/// </summary>
		/// <param name="outputEngine">帳票エンジン</param>
		/// <param name="addList">帳票出力対象エンティティ</param>
		/// <param name="columnInfoList">出力列情報</param>
		/// <returns>結果</returns>
		private bool AddEntityList(OutputEngine outputEngine, List<BES4D00> addList, List<ColumnInfo> columnInfoList)
		{
			// Returns true only when ExecuteCurrentDocument reports Ok, after all records have
			// been added.
			List<BES4D00> outputList = new List<BES4D00>();

			// The document header must be a non-empty List<BES4D00Condition>; its first element
			// serves as the filtering condition.
			BES4D00Condition header = ((List<BES4D00Condition>)outputEngine.Document.Header)[0];

			// With KmkY, Uriage and Shire rows are refined separately, so total pruning and
			// period-total keys are worked out within each subject. Rows with any other
			// ShireKamoku are dropped in this branch.
			if (header.KmkFlg == KmkFlg.KmkY)
			{
				// 売上と仕入で抽出を行う。一旦つなげておいて表示の段階でまとめて桁数の調整やコピー、表示行の決定を行う
				outputList.AddRange(RefineCollection(addList.FindAll(be => be.ShireKamoku == FlId.Uriage), header));
				outputList.AddRange(RefineCollection(addList.FindAll(be => be.ShireKamoku == FlId.Shire), header));
			}
			else
			{
				outputList.AddRange(RefineCollection(addList, header));
			}

			// The engine's document must be an S4D00OutputDocumentBase, the base of both types
			// returned by GetOutputDocument.
			S4D00OutputDocumentBase document = outputEngine.Document as S4D00OutputDocumentBase;
			// ColumnInfoListを帳票へ渡す
			document.ColumnList = columnInfoList;

			List<S4D00OutputEntity> addS4D00 = new List<S4D00OutputEntity>();

			// 二次利用系は分割せずに出力する
			if (outputEngine.DocumentHeader.OutputType == OutputType.Forwarding)
			{
				if (outputList != null)
				{
					// Forwarding output gets exactly one entity per refined row, with no page
					// split and no repetition.
					outputList.ForEach(s4D00 =>
					{
						addS4D00.Add(new S4D00OutputEntity(s4D00));
					});
				}
			}
			else
			{
				// 最大12列単位でページを分割する
				int retsuNo = 1;
				// maxRetsuNo is the highest column number, or 0 when there are no columns; then no
				// page is built and nothing is output in this branch.
				int maxRetsuNo = columnInfoList != null && columnInfoList.Count > 0 ? columnInfoList.Max(info => info.RestuNo) : 0;
				List<bool> pageDispList = new List<bool>();
				// Column numbers 1 to maxRetsuNo are cut into runs of 12, and numbers with no
				// ColumnInfo still use up a slot. Example: with a highest number of 30, the pages
				// cover 1–12, 13–24 and 25–30, giving three flags.
				while (retsuNo <= maxRetsuNo)
				{
					List<ColumnInfo> pageInfoList = new List<ColumnInfo>();
					for (int i = 0; retsuNo <= maxRetsuNo && i < 12; i++)
					{
						ColumnInfo info = columnInfoList.Find(info2 => info2.RestuNo == retsuNo);
						if (info != null)
						{
							pageInfoList.Add(info);
						}
						retsuNo++;
					}

					// A page is visible unless every column on it has an empty Condition. That
					// result overrides each column's own Visible flag. A chunk with no columns
					// counts as hidden, because All is true on an empty list.
					bool pageVisible = !pageInfoList.All(info => info.Condition.IsNullOrEmpty());
					pageInfoList.ForEach(col => col.Visible = pageVisible);
					pageDispList.Add(pageVisible);
				}

				// 1ページ目以外のサブページが表示可能かどうかのフラグを設定する（抽出条件で選ばれた際、明細行なしの判定がうまくいかないため）
				document.SubPageVisibles = pageDispList;

				// Uriage and Shire entities are collected apart so that all Uriage pages come
				// before all Shire pages.
				List<S4D00OutputEntity> addS4D00Uriage = new List<S4D00OutputEntity>();
				List<S4D00OutputEntity> addS4D00Shire = new List<S4D00OutputEntity>();

				List<S4D00OutputEntity> baseList = new List<S4D00OutputEntity>();
				outputList.ForEach(s4D00 =>
				{
					baseList.Add(new S4D00OutputEntity(s4D00));
				});
				// In this branch, rows whose ShireKamoku is neither Uriage nor Shire are never
				// output.
				List<S4D00OutputEntity> targetUriageList = baseList.FindAll(s4D00 => s4D00.ShireKamoku == FlId.Uriage);
				List<S4D00OutputEntity> targetShireList = baseList.FindAll(s4D00 => s4D00.ShireKamoku == FlId.Shire);

				// 同じページ内容を出力枚数 × ページ数のリストにする
				int printCount = pageDispList.Count(page => page);
				// Example: with 2 visible pages, 5 Uriage rows and 4 Shire rows, the document
				// receives 10 Uriage entities and then 8 Shire entities.
				for (int i = 0; i < printCount; i++)
				{
					addS4D00Uriage.AddRange(targetUriageList);
					addS4D00Shire.AddRange(targetShireList);
				}

				// 売上、仕入の順に追加する
				addS4D00.AddRange(addS4D00Uriage);
				// Uriage entities are added first, then Shire entities, to match the comment
				// above.
				addS4D00.AddRange(addS4D00Shire);
			}
			//帳票に値を入力する
			outputEngine.Document.AddRecords(addS4D00);
			//データ出力処理を行う
			return outputEngine.ExecuteCurrentDocument().Status == BusinessStatus.Ok;
		}

		/// <summary>
		/// 出力する行数を取得します。
		/// </summary>
		/// <returns>行数</returns>
		private int GetMaxGyoCount()
		{
			// Counts the lines per item, from 0 to 2. Example: Key2 Shohin with both IsSuryo and
			// IsShire set gives 2, and IsShire alone gives 1. These match the flag rules in
			// RefineCollection's non-Shohin branch.
			int result = 0;
			bool canSuryo = this.CurrentCondition.CheckSyohin(this.CurrentCondition.Key2) || this.CurrentCondition.CheckSyohin(this.CurrentCondition.Key3);

			// 商品コード、商品名が対象品目に入っている場合、条件．数量チェックがあったら商品明細として出力
			if (canSuryo)
			{
				if (this.CurrentCondition.IsSuryo)
				{
					result++;
				}
			}

			if (this.CurrentCondition.IsShire)
			{
				result++;
			}

			return result;
		}

		/// <summary>
		/// 画面からのEXCEL出力処理行う為、抽象メソッドを実装しています。
		/// </summary>
		/// <returns></returns>
		protected override OutputDesignLayout GetOutputDesignLayoutExcel()
		{
			// The Excel design is loaded by name through PelrinixOutputControllerBase with this
			// CallerId.
			return PelrinixOutputControllerBase.GetDesign(CallerId, "TORMETO.Pelrinix.S4D00.ExcelDesign");
		}
		#endregion
		#region 列表示
		/// <summary>
		/// 抽出条件に応じて画面・帳票の列を非表示にする文字列の一覧を取得する
		/// </summary>
		/// <returns>非表示文字列の一覧</returns>
		protected override List<string> GetInvisibleTypeList()
		{
			// The returned names are column identifiers; the base class hides every column listed,
			// on screen and in the report.
			List<string> invisibleList = new List<string>();

			// 伝区
			if (!this.CurrentCondition.IsDenkuGoto)
			{
				invisibleList.Add("ColKey0Denku");
			}

			// 集計キー１
			if (this.CurrentCondition.Key1 == KomokuID.Nothing)
			{
				// Nothing hides both Key1 columns, while ShukeiKamoku keeps the code and hides
				// only the name.
				invisibleList.Add("ColKey1Code");
				invisibleList.Add("ColKey1Mei1");
			}
			else if (this.CurrentCondition.Key1 == KomokuID.ShukeiKamoku)
			{
				invisibleList.Add("ColKey1Mei1");
			}

			// 参照品目
			if ((this.CurrentCondition.Key2 == KomokuID.ShukeiKamoku)
				|| (this.CurrentCondition.Key2 == KomokuID.Tekiyo)
				|| (this.CurrentCondition.Key2 == KomokuID.Biko)
				|| (this.CurrentCondition.Key2 != KomokuID.Torihikisaki))
			{
				// ColKey2Mei2 is added for every Key2 except Torihikisaki, since the last test
				// alone covers the three before it.
				invisibleList.Add("ColKey2Mei2");
			}

			// 品目／集計キーで商品系とSCD
			if (this.CurrentCondition.CheckSyohin(this.CurrentCondition.Key2) || this.CurrentCondition.CheckSyohin(this.CurrentCondition.Key3))
			{
				if (!this.CurrentCondition.IsScd)
				{
					// The code column is hidden only when a product key is used as Key2 or Key3
					// and IsScd is off.
					invisibleList.Add("ColKey2Code");
				}
			}

			// 商品名２
			if (this.CurrentCondition.Key2 != KomokuID.Shohin
				|| !this.CurrentCondition.IsSyohinMei2)
			{
				// Each product-attribute column is shown only when Key2 is Shohin and its flag is
				// set, the same conditions that make CreateSyohinMei2Kikaku add its lines.
				invisibleList.Add("ColSyohinMei2");
			}

			// 企画型番
			if (this.CurrentCondition.Key2 != KomokuID.Shohin
				|| !this.CurrentCondition.IsKikaku)
			{
				invisibleList.Add("ColKikakuKataban");
			}

			// 色
			if (this.CurrentCondition.Key2 != KomokuID.Shohin
				|| !this.CurrentCondition.IsColor)
			{
				invisibleList.Add("ColColor");
			}

			// サイズ
			if (this.CurrentCondition.Key2 != KomokuID.Shohin
				|| !this.CurrentCondition.IsSize)
			{
				invisibleList.Add("ColSize");
			}

			return invisibleList;
		}
		#endregion

		#region OutputWorkerState class

		/// <summary>
		/// <see cref="PelrinixReportControllerBase{TCondition}"/>
		/// で帳票出力に使用する状態クラスです
		/// </summary>
		private class OutputWorkerState : OutputWorkerStateBase
		{

			/// <summary>
			/// ViewDocumentを取得/設定します。
			/// </summary>
			public new ViewDocument ViewDocument { get { return (ViewDocument)base.ViewDocument; } set { base.ViewDocument = value; } }
			/// <summary>
			/// 出力列情報を取得/設定します。
			/// </summary>
			public List<ColumnInfo> ColumnInfoList { get; private set; }

			/// <summary>
			/// 新しいインスタンスを初期化します。
			/// </summary>
			/// <param name="condition">条件</param>
			/// <param name="outputCondition">帳票属性</param>
			/// <param name="columnInfoList">出力列情報</param>
			public OutputWorkerState(BES4D00Condition condition, OutputConditionEx outputCondition, List<ColumnInfo> columnInfoList)
				: base(condition, outputCondition)
			{
				// Stores the list given by CreateDisplayViewState; OutputHelper clears and refills
				// it during output.
				this.ColumnInfoList = columnInfoList;
			}

			/// <summary>
			/// アプリケーション実行結果のドキュメントオブジェクトを作成します。
			/// </summary>
			/// <remarks>
			/// 集計帳票では帳票一覧が表示されないため、ビュードキュメントに帳票結果を持っていることに利点は無い。
			/// これができることで出力処理の処理が統一化されてやりやすくなるから。
			/// </remarks>
			/// <returns>アプリケーション実行結果ドキュメント</returns>
			protected override IViewDocument CreateViewDocument()
			{
				// Returning a ViewDocument here is what lets the ViewDocument property's cast
				// succeed.
				return new ViewDocument();
			}
		}

		#endregion
	}
}
