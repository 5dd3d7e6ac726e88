/*
 * Holds a lookup condition for transaction detail keys: either a set of Ids or one source type,
 * depending on which constructor built it. The other member stays null, and Validate skips it.
 * Validation reuses the key entity's static checks and joins the two results with no separator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal {
	[Serializable]
	internal class BETransactionDetailKeyCondition: BusinessEntityBase, IBusinessEntityBase {

		public IEnumerable<int> IdCollection {
			get;
			private set;
		}

		public SourceDetailType? SourceType {
			get;
			private set;
		}

		private string m_InvalidMessage = string.Empty;


		/// <summary>
		/// IDの複数登録を条件として持つインスタンスを生成します。
		/// </summary>
		/// <exception cref="AccArgumentNullException">ids に null が与えられました。</exception>
		public BETransactionDetailKeyCondition(IEnumerable<int> ids) {
			if(ids == null) {
				throw AccExceptionFactory.CreateArgumentNullException("ids");
			}

			// Copies the Ids into a list, so later changes to the caller's sequence do not alter
			// the condition.
			IdCollection = ids.ToList();
		}

		/// <summary>
		/// このキークラスのSourceTypeのと等しいキー情報を持つ条件として持つインスタンスを生成します。
		/// </summary>
		/// <param name="sourceType">明細の取込み元 [取込み元]</param>
		public BETransactionDetailKeyCondition(SourceDetailType sourceType) {
			SourceType = sourceType;
		}

		public string GetInvalidMessage() {
			return m_InvalidMessage;
		}

		public bool Validate() {
			StringBuilder message = new StringBuilder();
			m_InvalidMessage = string.Empty;
			message.Append(ValidateId());
			message.Append(ValidateSourceType());

			if(message.Length > 0) {
				m_InvalidMessage = message.ToString();
				return false;
			}

			return true;
		}

		public void CopyTo(BETransactionDetailKeyCondition obj) {
			// obj receives the fields of a serializer-made copy of this condition rather than this
			// instance's own field values.
			var copy = CloneBySerializer();

			obj.IdCollection = copy.IdCollection;
			obj.SourceType = copy.SourceType;
			obj.m_InvalidMessage = copy.m_InvalidMessage;
		}

		public new BETransactionDetailKeyCondition Clone() {
			return CloneBySerializer();
		}

		public new BETransactionDetailKeyCondition CloneBySerializer() {
			return (BETransactionDetailKeyCondition) base.CloneBySerializer();
		}

		/// <summary>
		/// Stops at the first Id that fails and returns only its message, formatted for a
		/// condition. An empty result means every Id passed or there are no Ids.
		/// </summary>
		private string ValidateId() {
			if(IdCollection != null) {
				foreach(var id in IdCollection) {
					try {
						BETransactionDetailKey.ValidateId(id, true, id);
					}
					catch(TormetoBEException ex) {
						return MessageTool.CreateConditionErrorMessageIndividual(ex);
					}
				}
			}

			return string.Empty;
		}

		private string ValidateSourceType() {
			if(SourceType != null) {
				try {
					BETransactionDetailKey.ValidateSourceType((SourceDetailType) SourceType, true, SourceType);
				}
				catch(TormetoBEException ex) {
					return ex.Message;
				}
			}

			return string.Empty;
		}
	}
}
