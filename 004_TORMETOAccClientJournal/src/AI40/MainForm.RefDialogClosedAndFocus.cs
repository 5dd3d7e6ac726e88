/*
 * Handles what happens when each lookup dialog on the journal grid closes (account/sub-account
 * entity, tax class, department, remark, auto-journal) and keeps track of focus around those
 * dialogs. Every handler first reads TableDenp.InputName and InputRow. On a result other than OK
 * it puts focus back on that cell; otherwise it writes the chosen master codes into the row's
 * debit (MainElements) or credit (MatchElements) side and picks the next cell to focus. The
 * GetData/SetData helpers do the debit/credit switch for all handlers. BackupLastFocus fills
 * m_FocusInfo, which RestoreLastFocus later reads, so the two must be called in that order.
 */
#pragma warning disable 0219, 0067

using System;
using System.Drawing;
using System.Windows.Forms;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.ApplicationState;
using TORMETO.Controls;
using TORMETO.ClientProxy;
using TORMETO.ClientProxy.AdhocFilter;
using TORMETO.ApplicationIntegration;
using TORMETO.TaskPersistence;
using TORMETO.TORMETOMasterService.DataSetDefinitions;
using TORMETO.TORMETOMasterService.Entities;
using TORMETO.EDocIntegration;
using TORMETO.EDocIntegration.EDocConverters;
using TORMETO.EDocIntegration.TORMETOConverters;
using TORMETO.DocumentImage.Schema;

using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.BusinessEntity.XML.AccComParam;
using TORMETO.Acc.UIParts;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.Acc.UIParts.ConvergeTORMETOConverters;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClCommon.TORMETOConverters;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.ClientProxy.TORMETOSvrProxy.BusinessDataProvider;
using TORMETO.Acc.Client.Journal.ConvergeTORMETOConverters;
using TORMETO.Acc.Client.Journal.Properties;

namespace TORMETO.Acc.Client.Journal.AI40
{
	/// <summary>
	/// TB03入金伝票画面クラスです。
	/// </summary>
	public sealed partial class MainForm : ReportOutputMainFormBase, ICursorOwner
	{

		#region 新規追加メソッド

		/// <summary>
		/// 指定した明細の貸借入力区分属性を元に工事情報を取得します。
		/// </summary>
		/// <param name="row">明細行です。</param>
		/// <param name="drCr">貸借入力区分属性です。</param>
		/// <returns>選択された工事情報が返ります。</returns>
		private BERefEntityEx GetSelectedEntity(int row, DrCrMode drCr)
		{
			// All three ids come from the same side of the same row, and 0 means the field is
			// empty. The stages below go from most specific (small sub-account) to least specific
			// (account) and return at the first master record found.
			int kmkId = this.GetDataKmkId(row, drCr);
			int hojoId = this.GetDataHojoId(row, drCr);
			int shoId = this.GetDataShoId(row, drCr);

			#region 補助登録あり
			// A small sub-account on this row wins. When this row has none, the previous row's
			// small sub-account is inherited only if this row's account and sub-account are each
			// empty or equal to the previous row's. For example, row 3 with all ids 0 and row 2
			// with ShoId 15 yields entity 15. If no record is found, the search drops to the
			// sub-account stage.
			if (shoId > 0)
			{
				BEHojoSimple hojo = Controller.JournalMasters.GetHojoSimple(shoId);
				if (hojo != null)
				{
					// A small sub-account's parent is its middle sub-account (CyuId), not the
					// account.
					return new BERefEntityEx
					{
						Id = hojo.Id,
						EntityType = EntityType.ShohojoEntity,
						ParentId = hojo.CyuId,
						ParentEntityType = EntityType.ChuhojoEntity,
						Target = hojo,
					};
				}
			}
			else if (row > 0)
			{
				if ((kmkId == 0 || kmkId == this.GetDataKmkId(row - 1, drCr))
						  && (hojoId == 0 || hojoId == this.GetDataHojoId(row - 1, drCr)))
				{
					BEHojoSimple hojo = Controller.JournalMasters.GetHojoSimple(this.GetDataShoId(row - 1, drCr));
					if (hojo != null)
					{
						return new BERefEntityEx
						{
							Id = hojo.Id,
							EntityType = EntityType.ShohojoEntity,
							ParentId = hojo.CyuId,
							ParentEntityType = EntityType.ChuhojoEntity,
							Target = hojo,
						};
					}
				}
			}
			#endregion

			#region 補助登録なし
			// The same inheritance rule applies one level up: this row's sub-account, or the
			// previous row's when this row's account is empty or the same. Only DaiHojo and
			// ChuHojo types produce a result; any other type falls through to the account stage.
			if (hojoId > 0)
			{
				BEHojoSimple hojo = Controller.JournalMasters.GetHojoSimple(hojoId);
				if (hojo != null)
				{
					// Large and middle sub-accounts both report the account (KmkId) as their
					// parent; only EntityType differs.
					if (hojo.HojoType == HojoType.DaiHojo)
					{
						return new BERefEntityEx
						{
							Id = hojo.Id,
							EntityType = EntityType.DaiHojoEntity,
							ParentId = hojo.KmkId,
							ParentEntityType = EntityType.KmkEntity,
							Target = hojo,
						};
					}
					else if (hojo.HojoType == HojoType.ChuHojo)
					{
						return new BERefEntityEx
						{
							Id = hojo.Id,
							EntityType = EntityType.ChuhojoEntity,
							ParentId = hojo.KmkId,
							ParentEntityType = EntityType.KmkEntity,
							Target = hojo,
						};
					}
				}
			}
			else if (row > 0)
			{
				if (kmkId == 0 || kmkId == this.GetDataKmkId(row - 1, drCr))
				{
					BEHojoSimple hojo = Controller.JournalMasters.GetHojoSimple(this.GetDataHojoId(row - 1, drCr));
					if (hojo != null)
					{
						if (hojo.HojoType == HojoType.DaiHojo)
						{
							return new BERefEntityEx
							{
								Id = hojo.Id,
								EntityType = EntityType.DaiHojoEntity,
								ParentId = hojo.KmkId,
								ParentEntityType = EntityType.KmkEntity,
								Target = hojo,
							};
						}
						else if (hojo.HojoType == HojoType.ChuHojo)
						{
							return new BERefEntityEx
							{
								Id = hojo.Id,
								EntityType = EntityType.ChuhojoEntity,
								ParentId = hojo.KmkId,
								ParentEntityType = EntityType.KmkEntity,
								Target = hojo,
							};
						}
					}
				}
			}
			#endregion

			#region 科目登録あり
			// The last fallback is the account itself, with ParentId 0. The previous row's account
			// is taken here without any matching condition, because this row's account is empty.
			// Row 0 with nothing entered returns null.
			if (kmkId > 0)
			{
				BEKmk kmk = Controller.JournalMasters.GetKmk(kmkId, true);
				if (kmk != null)
				{
					return new BERefEntityEx
					{
						Id = kmk.Id,
						EntityType = EntityType.KmkEntity,
						ParentId = 0,
						ParentEntityType = EntityType.KmkEntity,
						Target = kmk,
					};
				}
			}
			else if (row > 0)
			{
				BEKmk kmk = Controller.JournalMasters.GetKmk(this.GetDataKmkId(row - 1, drCr), true);
				if (kmk != null)
				{
					return new BERefEntityEx
					{
						Id = kmk.Id,
						EntityType = EntityType.KmkEntity,
						ParentId = 0,
						ParentEntityType = EntityType.KmkEntity,
						Target = kmk,
					};
				}
			}
			#endregion

			// Reached when no level resolved to a master record.
			return null;
		}

		/// <summary>
		/// 指定した明細の貸借入力区分属性を元に、
		/// 部門IDを取得します。
		/// </summary>
		/// <param name="row">明細行です。</param>
		/// <param name="drCr">貸借入力区分属性。</param>
		/// <returns>部門IDが返ります。</returns>
		private int GetDataBuId(int row, DrCrMode drCr)
		{
			// Debit reads MainElements, and any other mode, not only CreditSide, reads
			// MatchElements. The three getters below follow the same rule.
			if (drCr == DrCrMode.DebitSide)
				return this.GetDenpEntity(row).MainElements.BuId;
			else
				return this.GetDenpEntity(row).MatchElements.BuId;
		}

		/// <summary>
		/// 指定した明細の貸借入力区分属性を元に、
		/// 科目IDを取得します。
		/// </summary>
		/// <param name="row">明細行です。</param>
		/// <param name="drCr">貸借入力区分属性。</param>
		/// <returns>科目IDが返ります。</returns>
		private int GetDataKmkId(int row, DrCrMode drCr)
		{
			if (drCr == DrCrMode.DebitSide)
				return this.GetDenpEntity(row).MainElements.KmkId;
			else
				return this.GetDenpEntity(row).MatchElements.KmkId;
		}

		/// <summary>
		/// 指定した明細の貸借入力区分属性を元に、
		/// 補助IDを取得します。
		/// </summary>
		/// <param name="row">明細行です。</param>
		/// <param name="drCr">貸借入力区分属性。</param>
		/// <returns>補助IDが返ります。</returns>
		private int GetDataHojoId(int row, DrCrMode drCr)
		{
			if (drCr == DrCrMode.DebitSide)
				return this.GetDenpEntity(row).MainElements.HojoId;
			else
				return this.GetDenpEntity(row).MatchElements.HojoId;
		}

		/// <summary>
		/// 指定した明細の貸借入力区分属性を元に、
		/// 決算補助IDを取得します。
		/// </summary>
		/// <param name="row">明細行です。</param>
		/// <param name="drCr">貸借入力区分属性。</param>
		/// <returns>決算補助IDが返ります。</returns>
		private int GetDataShoId(int row, DrCrMode drCr)
		{
			if (drCr == DrCrMode.DebitSide)
				return this.GetDenpEntity(row).MainElements.ShoId;
			else
				return this.GetDenpEntity(row).MatchElements.ShoId;
		}

		/// <summary>
		/// 指定した明細の貸借入力区分属性を元に、
		/// 部門IDに値をセットします。
		/// </summary>
		/// <param name="row">明細行です。</param>
		/// <param name="drCr">貸借入力区分属性です。</param>
		/// <param name="buId">部門IDです。</param>
		private void SetDataBuId(int row, DrCrMode drCr, int buId)
		{
			// Unlike the getters, the setters accept only DebitSide or CreditSide and throw
			// TormetoArgumentException for any other value.
			switch (drCr)
			{
				case DrCrMode.DebitSide:
					this.GetDenpEntity(row).MainElements.BuId = buId;
					break;
				case DrCrMode.CreditSide:
					this.GetDenpEntity(row).MatchElements.BuId = buId;
					break;
				default:
					throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
			}
		}

		/// <summary>
		/// 指定した明細の貸借入力区分属性を元に、
		/// 決算補助IDに値をセットします。
		/// </summary>
		/// <param name="row">明細行です。</param>
		/// <param name="drCr">貸借入力区分属性です。</param>
		/// <param name="shoId">決算補助IDです。</param>
		private void SetDataShoId(int row, DrCrMode drCr, int shoId)
		{
			var denp = this.GetDenpEntity(row);
			switch (drCr)
			{
				case DrCrMode.DebitSide:
					denp.MainElements.ShoId = shoId;
					break;
				case DrCrMode.CreditSide:
					denp.MatchElements.ShoId = shoId;
					break;
				default:
					throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
			}
		}
		#endregion

		#region 参照用ダイアログから渡される処理
		/// <summary>
		/// 工事情報参照ダイアログが閉じられた後に呼ばれます。
		/// </summary>
		/// <param name="dialogResult">ダイアログの実行結果です。</param>
		private void RefDialogEntityExClosed(DialogResult dialogResult)
		{
			// The cell name and row are captured first, so every later step, including refocusing
			// on cancel, targets the cell that opened the dialog.
			string inputName = this.TableDenp.InputName;
			int row = this.TableDenp.InputRow;

			if (dialogResult != DialogResult.OK)
			{
				SetCellFocus(row, inputName);
				return;
			}

			var entity = this.m_RefDialogEx.SelectedItem;
			// An OK close with nothing selected returns without moving focus.
			if (entity == null) return;

			BEKmk kmk = null;
			BEHojoSimple hojo = null;       // 大補助 or 中補助となるもの。
			BEHojoSimple shohojo = null;

			var masters = this.Controller.JournalMasters;

			// Resolves the chosen entity into up to three levels. An account pick sets only kmk. A
			// large or middle sub-account sets hojo and its account. A small sub-account sets
			// shohojo, its account, and its parent middle sub-account as hojo. Any other entity
			// type throws.
			switch (entity.EntityType)
			{
				case EntityType.KmkEntity:
					kmk = masters.GetKmk(entity.Id, false);    // 科目で指定しているならその科目。
					break;
				case EntityType.DaiHojoEntity:
				case EntityType.ChuhojoEntity:
					hojo = masters.GetHojoSimple(entity.Id);    // 大補助 or 中補助で指定しているならそれら。
					kmk = masters.GetKmk(hojo.KmkId, false);           // 大補助 or 中補助の科目。
					break;
				case EntityType.ShohojoEntity:
					shohojo = masters.GetHojoSimple(entity.Id); // 小補助で指定しているならそれ。
					kmk = masters.GetKmk(shohojo.KmkId, false);        // 小補助の科目。
					hojo = masters.GetHojoSimple(shohojo.CyuId);// 小補助の中補助。
					break;
				default:
					throw new TormetoException("想定していないエンティティタイプが設定されています。");
			}

			DrCrMode drCr;
			drCr = this.GetDrCrMode(inputName);

			// These values are read before any update below. The later account and sub-account
			// checks compare against what was already entered, not against what this handler
			// writes.
			var inputDataKmkId = this.GetDataKmkId(row, drCr);
			var inputDataHojoId = this.GetDataHojoId(row, drCr);

			#region 科目

			// 参照したデータが空か、参照したデータの科目IDと入力済みの科目IDが一致しないなら更新
			if (kmk == null || kmk.Id != inputDataKmkId)
			{
				// A null account writes an empty code.
				this.SetMasterKmk(drCr, row, kmk == null ? string.Empty : kmk.Code);
			}

			#endregion

			#region 補助

			// 科目を参照できないならここでおしまい
			if (kmk != null && hojo != null)
			{
				// 以下順に判定
				bool isKamokuHojo = false;

				// 参照した科目は補助を持つか
				if (kmk.HojoCount > 1)
				{
					isKamokuHojo = true;
				}
				// 適用日時点の所属する中補助が存在するか
				if (kmk.CyuCount > 1)
				{
					isKamokuHojo = true;
				}
				// 科目(ID)が一致する（補助が指定される可能性がある、Mainのみ）
				if (kmk.Id == inputDataKmkId)
				{
					isKamokuHojo = true;
				}

				// 科目補助を指定できるなら指定する
				if (isKamokuHojo)
				{
					// 参照したデータが空か、参照したデータの補助IDと入力済みの補助IDが一致しないなら更新
					if (hojo.Id != inputDataHojoId)
					{
						// The sub-account is considered only when both kmk and hojo were resolved,
						// so an account-only pick never gets here. It is written only if one of
						// the three checks passed and the id differs from the pre-update value.
						// For example, an account with HojoCount 1, CyuCount 1 and a different
						// account already on the row leaves the sub-account unset.
						this.SetMasterHojo(drCr, row, hojo.Code);
					}
				}

				#region 小補助
				// 小補助は小補助共通規定により、次の条件を満たさないと利用できない
				// ①伝票に科目補助で登録された補助科目が中補助であること
				// ②補助科目(中補助)が小補助内訳を持つ
				// ③貸借のいずれかに科目補助として登録されていること

				if (hojo.HojoType == HojoType.ChuHojo && shohojo != null)
				{
					// The small sub-account is written only under a middle sub-account parent, and
					// only when that parent has more than one small sub-account or equals the
					// row's sub-account as read before the update. The current small sub-account
					// id is read fresh, after the writes above.
					bool isShoseibi = false;
					// 参照した補助科目は補助を持つまたは適用日時点の所属する小補助が存在するか
					if (hojo.ShoCount > 1)
					{
						isShoseibi = true;
					}

					// 貸借のいずれかに設定されているか
					if (hojo.Id == inputDataHojoId)
					{
						isShoseibi = true;
					}

					// 小補助を入力できるなら指定する
					if (isShoseibi)
					{
						// 参照したデータが空か、参照したデータの小補助IDと入力済みの小補助IDが一致しないなら更新
						if (shohojo.Id != this.GetDataShoId(row, drCr))
						{
							this.SetMasterSho(drCr, row, shohojo.Code);
						}
					}
				}
				#endregion
			}
			#endregion

			// Values, totals and cell enabled states are refreshed before
			// GetNextFocusCellNameForRefDialogEx runs, so the next-cell choice sees the updated
			// row.
			this.RefreshTableValues(row);
			this.RefreshCalcInfo();
			this.ControlCellsEnabled(row);

			// 次のフォーカス位置を取得
			var cellName = this.GetNextFocusCellNameForRefDialogEx(row, drCr);

			#region 部門コード関係の確認

			// 科目に登録された設定で部門に対して処理が必要な場合
			if (cellName == "BuCodeMain" || cellName == "BuCodeMatch")
			{
				// BU_MUST_INPUTと科目がNOT NULL、なおかつ部門IDは0で無ければ代入しない
				BEBu bu = null;
				// When the next cell is a department code, a default department is looked up. If
				// IsMatchBuCopy is set, the department on the opposite side of the same row is
				// tried first. If that gives nothing, the initial department for this side's
				// account and the data source's MgrId is used.
				if (m_RefAndInputSetting.IsMatchBuCopy)
				{
					bu = Controller.JournalMasters.GetBu(this.GetDataBuId(row, drCr == DrCrMode.DebitSide ? DrCrMode.CreditSide : DrCrMode.DebitSide), true);
				}
				if (bu == null)
				{
					bu = Controller.JournalMasters.GetBu(Controller.GetInitialBuId(this.GetDataKmkId(row, drCr), Controller.DataSource.MgrId), true);
				}

				if (bu != null)
				{
					// The default is written only into an empty department (id 0); an entered one
					// is kept. Either way, focus then skips past the department: debit goes to the
					// cell after BuCodeMain, credit goes straight to MoneyTextMatch. If no
					// department was found, cellName stays on the department cell.
					if (this.GetDataBuId(row, drCr) == 0)
					{
						this.SetMasterBu(drCr, row, bu.Code);
					}

					if (drCr == DrCrMode.DebitSide)
					{
						// 借方
						cellName = GetNextFocusCellName(row, "BuCodeMain", true);
					}
					else
					{
						// 貸方ならフォーカス移動
						cellName = "MoneyTextMatch";
					}
				}
			}
			#endregion

			#region フォーカス移動処理とエラー処理

			// An empty next-cell name hands movement to the table's own NextInputCell, starting
			// from the original input cell.
			if (!String.IsNullOrEmpty(cellName))
			{
				SetCellFocus(row, cellName);
			}
			else
			{
				this.ControlCellsEnabled(row);
				this.TableDenp.NextInputCell(inputName);
			}
			#endregion
		}

		/// <summary>
		/// 消費税区分参照ダイアログが閉じられた後に呼ばれます。
		/// </summary>
		/// <param name="dialogResult">ダイアログの実行結果です。</param>
		private void RefDialogTaxClassClosed(DialogResult dialogResult)
		{
			string inputName = this.TableDenp.InputName;
			int row = this.TableDenp.InputRow;
			var denp = this.GetDenpEntity(row);

			DrCrMode drCr = this.GetDrCrMode(inputName);

			#region エラー

			if (dialogResult != DialogResult.OK)
			{
				SetCellFocus(row, inputName);
				return;
			}
			#endregion

			var entity = this.m_RefDialogTax.SelectedItem;
			if (entity == null) return;

			#region 科目の選択
			// 参照したデータが空か、参照したデータの科目IDと入力済みの科目IDが一致しないなら更新
			if (inputName == "TaxClassCodeMain" && entity.Id != denp.MainElements.TaxClassId
				|| inputName == "TaxClassCodeMatch" && entity.Id != denp.MatchElements.TaxClassId)
			{
				// Because && binds tighter than ||, each side's stored TaxClassId is compared only
				// when the input cell is that side's tax class cell. Any other input name writes
				// nothing.
				this.SetMasterTaxClass(drCr, row, entity.Code);
			}

			// The row is refreshed before the next cell is chosen. The department block that
			// follows repeats the rules in RefDialogEntityExClosed.
			this.RefreshTableValues(row);
			#endregion

			#region フォーカス移動

			var cellName = this.GetNextFocusCellName(row, inputName, true);

			#region 部門コード関係の確認

			// 科目に登録された設定で部門に対して処理が必要な場合
			if (cellName == "BuCodeMain" || cellName == "BuCodeMatch")
			{
				// BU_MUST_INPUTと科目がNOT NULL、なおかつ部門IDは0で無ければ代入しない
				BEBu bu = null;
				if (m_RefAndInputSetting.IsMatchBuCopy)
				{
					bu = Controller.JournalMasters.GetBu(this.GetDataBuId(row, drCr == DrCrMode.DebitSide ? DrCrMode.CreditSide : DrCrMode.DebitSide), true);
				}
				if (bu == null)
				{
					bu = Controller.JournalMasters.GetBu(Controller.GetInitialBuId(this.GetDataKmkId(row, drCr), Controller.DataSource.MgrId), true);
				}

				if (bu != null)
				{
					if (this.GetDataBuId(row, drCr) == 0)
					{
						this.SetMasterBu(drCr, row, bu.Code);
					}

					if (drCr == DrCrMode.DebitSide)
					{
						// 借方
						cellName = GetNextFocusCellName(row, "BuCodeMain", true);
					}
					else
					{
						// 貸方ならフォーカス移動
						cellName = "MoneyTextMatch";
					}
				}
			}
			#endregion

			#region フォーカス移動処理とエラー処理

			if (String.IsNullOrEmpty(cellName))
			{
				this.ControlCellsEnabled(row);
				this.TableDenp.NextInputCell(inputName);
			}
			else
			{
				SetCellFocus(row, cellName);
			}
			#endregion

			// Saves the focus just set into m_FocusInfo, runs FocusOut, then restores that same
			// cell, so the handler ends on the chosen cell.
			this.BackupLastFocus();
			this.FocusOut();
			this.RestoreLastFocus();
			#endregion
		}

		/// <summary>
		/// 部門参照ダイアログが閉じられた後に呼ばれます。
		/// </summary>
		/// <param name="dialogResult">ダイアログの実行結果です。</param>
		private void RefDialogBuClosed(DialogResult dialogResult)
		{
			string inputName = this.TableDenp.InputName;
			int row = this.TableDenp.InputRow;
			var denp = this.GetDenpEntity(row);

			DrCrMode drCr = this.GetDrCrMode(inputName);

			#region エラー

			if (dialogResult != DialogResult.OK)
			{
				SetCellFocus(row, inputName);
				return;
			}
			#endregion

			var entity = this.m_RefDialogBu.SelectedItem;
			if (entity == null) return;

			// The department comes from the selected item's Target. A selection without a BEBu
			// target ends the handler silently, the same as a null selection.
			var bu = entity.Target as BEBu;
			if (bu == null) return;

			#region 部門の選択
			// 参照したデータが空か、参照したデータの部門IDと入力済みの部門IDが一致しないなら更新
			if (inputName == "BuCodeMain" && bu.Id != denp.MainElements.BuId
				|| inputName == "BuCodeMatch" && bu.Id != denp.MatchElements.BuId)
			{
				// Unlike the entity and tax class handlers, no RefreshTableValues call follows the
				// department write here.
				this.SetMasterBu(drCr, row, bu.Code);
			}

			#endregion

			#region フォーカス移動

			// 次のフォーカス位置を取得
			var cellName = this.GetNextFocusCellName(row, inputName, true);

			#region フォーカス移動処理とエラー処理

			if (String.IsNullOrEmpty(cellName))
			{
				// inputName 列をキー入力されたら、次の列にフォーカスを当てて入力状態にします。
				this.ControlCellsEnabled(row);
				this.TableDenp.NextInputCell(inputName);
			}
			else
			{
				SetCellFocus(row, cellName);
			}
			#endregion
			#endregion
		}

		/// <summary>
		/// 備考参照ダイアログが閉じられた後に呼ばれます。
		/// </summary>
		/// <param name="dialogResult">ダイアログの実行結果です。</param>
		private void RefDialogRemClosed(DialogResult dialogResult)
		{
			string inputName = this.TableDenp.InputName;
			int row = this.TableDenp.InputRow;

			#region 参照ダイアログ表示時にエラーが無いか確認
			if (dialogResult != DialogResult.OK)
			{
				SetCellFocus(row, inputName);
				return;
			}
			#endregion

			var entity = this.m_RefDialogRem.SelectedItem;
			if (entity == null) return;

			#region マスタの取得、格納
			// 摘要にマスタ名称をセット
			this.SetMasterRem(row, entity);
			#endregion

			#region 項目の更新
			this.RefreshTableValues(row);
			#endregion

			#region フォーカス移動

			// When the remark was picked from the Summary cell, focus is left where it is. Any
			// other input cell moves on as in the other handlers.
			if (inputName != "Summary")
			{
				// inputNameに次のフォーカス位置を取得
				var cellName = this.GetNextFocusCellName(row, inputName, true);

				#region フォーカス移動処理とエラー処理

				if (String.IsNullOrEmpty(cellName))
				{
					// inputName 列をキー入力されたら、次の列にフォーカスを当てて入力状態にします。
					this.ControlCellsEnabled(row);
					this.TableDenp.NextInputCell(inputName);
				}
				else
				{
					SetCellFocus(row, cellName);
				}
				#endregion
			}
			#endregion
		}

		/// <summary>
		/// 自動仕訳ダイアログが閉じられた後に呼ばれます。
		/// </summary>
		/// <param name="dialogResult">ダイアログの実行結果です。</param>
		private void RefDialogAutoClosed(DialogResult dialogResult)
		{
			#region 変更を確定
			// Commits any pending edit in the current input cell before InputName and InputRow are
			// read.
			this.TableDenp.ValidateInputCellValue();
			#endregion

			string inputName = this.TableDenp.InputName;
			int row = this.TableDenp.InputRow;

			#region 参照ダイアログ表示時にエラーが無いか確認

			if (dialogResult != DialogResult.OK)
			{
				SetCellFocus(row, inputName);
				return;
			}
			#endregion

			// 選択した自動仕訳
			var entity = this.m_RefDialogAuto.SelectedItem;
			if (entity == null) return;

			// マニュアル消費税の計算からタックスコード計算をするため
			this.ResetManualTaxCalcMode(row);

			#region 移動開始行がEnableかどうか確認

			// The selected deal header supplies the date used for invoice tax class switching
			// below.
			var dealData = this.ViewDocument.GetSelectedHeader(this.ViewList.SelectedArea.Y);

			int targetRow = row;
			// List.Find is used as a loop. Each entry is pasted into targetRow, targetRow then
			// advances, and returning false keeps the scan going. Returning true stops the scan
			// when IsEnableAutoRef rejects the row, and the found item is discarded. For example,
			// start row 2 with three entries fills rows 2, 3 and 4, or only row 2 if row 3 is
			// rejected.
			entity.DataList.Find(delegate(BEAutoEntry entry)
					{
						if (!this.IsEnableAutoRef(targetRow))
						{
							return true;
						}
						#endregion

						#region 借方科目コードを貼り付け
						BEKmk kmk = Controller.JournalMasters.GetKmk(entry.DrKmkId, false);
						// isSlipKmk is true when the row's debit side already has a tax class and
						// the entry's account is missing or has tax class enabled. In that case
						// ids are written straight into MainElements without SetMasterKmk, and
						// only nonzero entry ids overwrite the row. Otherwise every value goes
						// through the SetMaster methods.
						bool isSlipKmk = this.ViewDocument.InputSlipDataList[targetRow].MainElements.TaxClassId != 0
							&& (kmk == null || JournalCommonTools.GetTaxClassEnabled(kmk));
						if (isSlipKmk)
						{
							// 自動仕訳設定の科目で貼り付けると入力者の意図とずれるため、
							// 伝票の科目で貼り付けられるものは貼り付けない
							this.ViewDocument.InputSlipDataList[targetRow].MainElements.KmkId = entry.DrKmkId;
						}
						else
						{
							this.SetMasterKmk(DrCrMode.DebitSide, targetRow, kmk == null ? string.Empty : kmk.Code);
						}
						#endregion

						#region 貸方科目コードを貼り付け
						BEKmk crKmk = Controller.JournalMasters.GetKmk(entry.CrKmkId, false);
						// Same test for the credit side, against MatchElements and the entry's
						// credit account.
						bool isMatchKmk = this.ViewDocument.InputSlipDataList[targetRow].MatchElements.TaxClassId != 0
							&& (crKmk == null || JournalCommonTools.GetTaxClassEnabled(crKmk));
						if (isMatchKmk)
						{
							// 自動仕訳設定の科目で貼り付けると入力者の意図とずれるため、
							// 伝票の科目で貼り付けられるものは貼り付けない
							this.ViewDocument.InputSlipDataList[targetRow].MatchElements.KmkId = entry.CrKmkId;
						}
						else
						{
							// 自動仕訳設定で指定された科目をセットするようにしました
							this.SetMasterKmk(DrCrMode.CreditSide, targetRow, crKmk == null ? string.Empty : crKmk.Code);
						}
						#endregion

						#region 借方コードを貼り付け
						if (kmk != null)
						{
							#region 借方補助マスタ内での時の情報格納
							if (isSlipKmk)
							{
								if (entry.DrHojoId != 0)
								{
									this.ViewDocument.InputSlipDataList[targetRow].MainElements.HojoId = entry.DrHojoId;
									// The debit tax class is readjusted for invoices only when a
									// debit sub-account id is pasted directly.
									this.ReadjustDrTaxClassForInvoice(entry, targetRow, dealData.Date, isSlipKmk);
								}
								if (entry.DrShoId != 0)
								{
									this.ViewDocument.InputSlipDataList[targetRow].MainElements.ShoId = entry.DrShoId;
								}
								if (entry.DrBuId != 0)
								{
									this.ViewDocument.InputSlipDataList[targetRow].MainElements.BuId = entry.DrBuId;
								}
							}
							#endregion

							#region 借方補助マスタ外での時の情報格納
							else
							{
								#region 貼り付ける補助コードを取得してセットする

								BEHojoSimple hojo = null;
								BEHojoSimple shohojo = null;

								// Each nonzero entry id is resolved to a code; an id whose master
								// record is missing writes an empty code.
								if (entry.DrHojoId != 0)
								{
									hojo = Controller.JournalMasters.GetHojoSimple(entry.DrHojoId);
									{
										this.SetMasterHojo(DrCrMode.DebitSide, targetRow, hojo == null ? string.Empty : hojo.Code);
									}
								}
								if (entry.DrShoId != 0)
								{
									shohojo = Controller.JournalMasters.GetHojoSimple(entry.DrShoId);
									{
										this.SetMasterSho(DrCrMode.DebitSide, targetRow, shohojo == null ? string.Empty : shohojo.Code);
									}
								}
								if (entry.DrBuId != 0)
								{
									var bu = Controller.JournalMasters.GetBu(entry.DrBuId, false);
									{
										this.SetMasterBu(DrCrMode.DebitSide, targetRow, bu == null ? string.Empty : bu.Code);
									}
								}
								#endregion

								#region タックスクラスを設定
								// Tax class order: the entry's own debit tax class first; if none,
								// the default of the most specific level pasted (small
								// sub-account, then sub-account, then account). A found class is
								// passed through SwitchTaxClassForInvoice with the deal date and
								// the reference sub-account id. If none is found, an empty code is
								// written.
								BETaxClass taxclass = Controller.JournalMasters.GetTaxClass(entry.DrTaxClassId);
								if (taxclass == null)
								{
									if (kmk != null)
									{
										if (shohojo != null)
										{
											taxclass = Controller.JournalMasters.GetTaxClass(shohojo.DrTaxClassId);
										}
										else if (hojo != null)
										{
											taxclass = Controller.JournalMasters.GetTaxClass(hojo.DrTaxClassId);
										}
										else
										{
											taxclass = Controller.JournalMasters.GetTaxClass(kmk.DrTaxClassId);
										}
									}
								}
								var DrReferenceHojoId = this.FindReferenceHojoId(this.ViewDocument.InputSlipDataList, targetRow, DrCrMode.DebitSide);
								if (taxclass != null)
									taxclass = TORMETO.Acc.ClTools.JournalCommonTools.SwitchTaxClassForInvoice(taxclass.Id, dealData.Date, DrReferenceHojoId, Controller.JournalMasters);
								this.SetMasterTaxClass(DrCrMode.DebitSide, targetRow, taxclass == null ? string.Empty : taxclass.Code);
								#endregion
							}
							#endregion
						}

						#region 税計算方法の設定
						// The entry's calculation mode is applied only when it is not Manual and
						// the debit side took the SetMaster path. This check sits outside the
						// account-found block, so it runs even when the account lookup returned
						// null.
						if (entry.DrTaxCalcMode != TaxCalcMode.Manual && !isSlipKmk)
						{
							this.ChangeTaxCalcMode(targetRow, DrCrMode.DebitSide, entry.DrTaxCalcMode);
						}
						#endregion
						#endregion

						#region 貸方コードを貼り付け
						// The credit side mirrors the debit block above, using the Cr fields,
						// MatchElements and CreditSide.
						if (crKmk != null)
						{
							#region 貸方補助マスタ内での時の情報格納
							if (isMatchKmk)
							{
								if (entry.CrHojoId != 0)
								{
									this.ViewDocument.InputSlipDataList[targetRow].MatchElements.HojoId = entry.CrHojoId;
									this.ReadjustCrTaxClassForInvoice(entry, targetRow, dealData.Date, isMatchKmk);
								}
								if (entry.CrShoId != 0)
								{
									this.ViewDocument.InputSlipDataList[targetRow].MatchElements.ShoId = entry.CrShoId;
								}
								if (entry.CrBuId != 0)
								{
									this.ViewDocument.InputSlipDataList[targetRow].MatchElements.BuId = entry.CrBuId;
								}
							}
							#endregion

							#region 貸方補助マスタ外での時の情報格納
							else
							{
								#region 貼り付ける補助コードを取得してセットする

								BEHojoSimple hojo = null;
								BEHojoSimple shohojo = null;

								if (entry.CrHojoId != 0)
								{
									hojo = Controller.JournalMasters.GetHojoSimple(entry.CrHojoId);
									{
										this.SetMasterHojo(DrCrMode.CreditSide, targetRow, hojo == null ? string.Empty : hojo.Code);
									}
								}
								if (entry.CrShoId != 0)
								{
									shohojo = Controller.JournalMasters.GetHojoSimple(entry.CrShoId);
									{
										this.SetMasterSho(DrCrMode.CreditSide, targetRow, shohojo == null ? string.Empty : shohojo.Code);
									}
								}
								if (entry.CrBuId != 0)
								{
									var bu = Controller.JournalMasters.GetBu(entry.CrBuId, false);
									{
										this.SetMasterBu(DrCrMode.CreditSide, targetRow, bu == null ? string.Empty : bu.Code);
									}
								}
								#endregion

								#region タックスクラスを設定
								BETaxClass taxclass = Controller.JournalMasters.GetTaxClass(entry.CrTaxClassId);
								if (taxclass == null)
								{
									if (crKmk != null)
									{
										if (shohojo != null)
										{
											taxclass = Controller.JournalMasters.GetTaxClass(shohojo.CrTaxClassId);
										}
										else if (hojo != null)
										{
											taxclass = Controller.JournalMasters.GetTaxClass(hojo.CrTaxClassId);
										}
										else
										{
											taxclass = Controller.JournalMasters.GetTaxClass(crKmk.CrTaxClassId);
										}
									}
								}
								var CrReferenceHojoId = this.FindReferenceHojoId(this.ViewDocument.InputSlipDataList, targetRow, DrCrMode.CreditSide);
								if (taxclass != null)
									taxclass = TORMETO.Acc.ClTools.JournalCommonTools.SwitchTaxClassForInvoice(taxclass.Id, dealData.Date, CrReferenceHojoId, Controller.JournalMasters);
								this.SetMasterTaxClass(DrCrMode.CreditSide, targetRow, taxclass == null ? string.Empty : taxclass.Code);
								#endregion
							}
							#endregion
						}

						#region 税計算方法の設定
						if (entry.CrTaxCalcMode != TaxCalcMode.Manual && !isMatchKmk)
						{
							this.ChangeTaxCalcMode(targetRow, DrCrMode.CreditSide, entry.CrTaxCalcMode);
						}
						#endregion
						#endregion

						#region 摘要  番号1 番号2 取得
						// Summary, both numbers and the deal header link are set on every pasted
						// row. The header is looked up from the list's current selection on each
						// iteration.
						this.SetMasterRem(targetRow, entry.Summary);
						this.SetNumber1(targetRow, entry.Number1);
						this.SetNumber2(targetRow, entry.Number2);
						this.ViewDocument.InputSlipDataList[targetRow].DealDataId =
											this.ViewDocument.GetSelectedHeader(this.ViewList.SelectedArea.Y).Id;
						this.ViewDocument.InputSlipDataList[targetRow].BEDealData =
											this.ViewDocument.GetSelectedHeader(this.ViewList.SelectedArea.Y);
						#endregion

						targetRow++;
						return false;
					});


			// 科目コードにフォーカスを設定
			this.SetCellFocus(row, "KmkCodeMain");

			// By this point focus has returned to KmkCodeMain of the starting row; totals, row
			// values and all cell values are then refreshed.
			this.RefreshCalcInfo();
			this.RefreshTableValues(row);
			this.TableDenp.RefreshCellValues();
			DisplayTotalMoney();

			// The edited slip list is stored in the controller's dictionary under the id of the
			// header at the list's selected row, replacing any earlier list for that id.
			int cirrentDealDataId = this.ViewDocument.CurrentHeaderList[ViewList.SelectedArea.Y].Id;
			this.Controller.InputSlipDataListDictionary[cirrentDealDataId] = this.ViewDocument.InputSlipDataList;
		}
		#endregion

		/// <summary>
		/// Resets manual tax calculation on both sides of the row, each side with its own new
		/// master container. In this code it is called only at the start of an auto-journal paste,
		/// for the starting row alone.
		/// </summary>
		private void ResetManualTaxCalcMode(int inputRow)
		{
			var denp = this.GetDenpEntity(inputRow);
			denp.ResetMainManualTaxCalcMode(Controller.DataSource.CreateMasterContainer());
			denp.ResetMatchManualTaxCalcMode(Controller.DataSource.CreateMasterContainer());
		}

		#region 押し込みフォーカスの割当機能

		/// <summary>
		/// 割込み直前に押していたコントロールにフォーカスを当てます。
		/// 移動前にフォーカス情報をBackupLastFocus メソッドでバックアップしていて、
		/// その情報を復元して当てる機能です。
		/// </summary>
		internal void RestoreLastFocus()
		{
			// With nothing saved, or no focused control at save time, focus falls back to
			// FocusFirst.
			if (this.m_FocusInfo == null || this.m_FocusInfo.FocusedControl == null)
			{
				FocusFirst();
				return;
			}

			// 最終フォーカスが残っているならフォーカスを設定
			if (this.m_FocusInfo.FocusedControl.CanFocus
				&& this.m_FocusInfo.FocusedControl.CanSelect)
			{
				// The control is focused only if it can still take focus and selection; the table
				// cell restore below runs either way.
				this.m_FocusInfo.FocusedControl.Focus();
			}

			// BackupLastFocus always sets IsTable, so the saved cell name is reapplied through
			// SetCellFocus. With no cell name, the input frame goes to column 0 of the saved row,
			// but only if that row still exists.
			if (this.m_FocusInfo.IsTable)
			{
				if (!String.IsNullOrEmpty(this.m_FocusInfo.FocusCellName))
				{
					SetCellFocus(this.m_FocusInfo.TableRow, this.m_FocusInfo.FocusCellName);
				}
				else
				{
					// フォーカスを当てる
					if (this.m_FocusInfo.TableRow < this.TableDenp.DataRowCount)
					{
						this.TableDenp.InputFrame = new Point(0, this.m_FocusInfo.TableRow);
					}
				}
			}
		}

		/// <summary>
		/// 現在フォーカスを当てているコントロールを最終フォーカスとして保存します。
		/// 主にコンテキストメニュー参照メニューの参照画面を開く処理や
		/// メッセージの押し込み処理等に利用されていて、処理後はもとのフォーカスを
		/// 復元して当てます。
		/// 保存された情報は RestoreLastFocus メソッドで復元して使います。
		/// </summary>
		internal void BackupLastFocus()
		{
			Control control = this.FindFocusedControl(this.Controls);

			#region フォーカス情報を保存
			// Keeps a single slot, so each call replaces the previous info. When no cell is being
			// edited (InputRow below 0), the selected row is saved instead, and the cell name is
			// whatever InputName holds.
			this.m_FocusInfo = new FocusInfo()
			{
				FocusedControl = control,
				IsTable = true,
				TableRow = this.TableDenp.InputRow < 0 ? this.TableDenp.SelectedArea.Y : this.TableDenp.InputRow,
				FocusCellName = this.TableDenp.InputName
			};
			#endregion
		}

		/// <summary>
		/// 現在フォーカスを当てているコントロールを探します。
		/// </summary>
		/// <param name="controls">探索対象となるコントロールコレクションです。</param>
		/// <returns>フォーカスを当てているコントロールが返ります。
		/// フォーカスを当てているコントロールがなければ null が返ります。</returns>
		private Control FindFocusedControl(Control.ControlCollection controls)
		{
			Control control = null;
			// Follows the ContainsFocus chain downward. The first child that contains focus is
			// either a listed container type, which is searched recursively, or is returned
			// itself. Returns null when no child contains focus, including inside a container
			// whose own children do not.
			foreach (Control c in controls)
			{
				if (c.ContainsFocus)
				{
					// 配下にフォーカスを持つコントロールがある可能性があるので、再帰呼び出しして探す
					if (c is TormetoFlowLayoutPanel || c is TormetoPanel || c is TabControl
						|| c is TabPage
						|| c is TormetoSplitContainer || c is SplitterPanel)
					{
						control = FindFocusedControl(c.Controls);
						break;
					}
					else
					{
						control = c;
						break;
					}
				}
			}
			return control;
		}

		/// <summary>
		/// 指定フォーカス セル名に対して確実に設定を行います。
		/// </summary>
		/// <param name="row">明細表の行インデックスです。</param>
		/// <param name="cellName">フォーカス セル名です。</param>
		/// <remarks>
		/// 明細表に表示されている列を変更した際のフォーカス情報のためのもので
		/// あり、列非表示(Invisible属性)のセル名には設定できないため
		/// 本処理を行う必要があります。
		/// </remarks>
		private void SetCellFocus(int row, string cellName)
		{
			// Negative rows are ignored.
			if (row < 0)
			{
				return;
			}
			// Enabled states are recalculated for this row first, so the check below applies this
			// row's rules.
			this.ControlCellsEnabled(row);

			TormetoCell cell = this.TableDenp.BodyColumns.GetCell(cellName);
			if ((cell == null) || (!cell.Enabled))
			{
				// For a missing or disabled cell: when no cell is being edited, focus is first
				// placed on the first enabled cell found, if the row is in range. In every case
				// the table then moves to the input cell before cellName, and the method returns.
				if (this.TableDenp.InputRow < 0)
				{
					// 未入力状態では有効でない可能性があるので、有効な既定フォーカス列を設定
					string startColName = String.Empty;

					// The search stops at the first enabled cell of the first column that has one.
					foreach (TormetoColumn column in this.TableDenp.BodyColumns)
					{
						foreach (TormetoCell cell2 in column.Cells)
						{
							if (cell2.Enabled)
							{
								startColName = cell2.Name;
								break;
							}
						}
						if (!String.IsNullOrEmpty(startColName))
						{
							break;
						}
					}

					if (!String.IsNullOrEmpty(startColName) && 0 <= row && row < this.TableDenp.DataRowCount)
					{
						// 行による有効性チェック
						this.TableDenp.SetCellFocus(row, startColName);
					}
				}
				// 指定セルが無効なら前の入力セルへ移動
				TableDenp.PreviousInputCell(cellName);
				return;
			}

			// Normal case: the named cell exists and is enabled for this row.
			this.TableDenp.SetCellFocus(row, cellName);
		}

		#endregion
	}
}
