using System;

namespace TORMETO.OutputTools {
	/// <summary>
	/// CoreEntitiesŚ^é­ēoÆ─éĄé─é©éńé╠ŹXÉVé╔Ä¤é─éaéĀé®é­ĢįŗXüEŹXÉVéĘé╚éในXüEDisposeéĄé─éaéĀé®é­ĢįŗXéĄé─éżéŪéó
	/// Engine.EntitiesDataéŠé©Engine.Invalidate()éŠé©é┼ŹXÉVéĄé─éżéŪö]é­ēóÅ£é©.
	/// ÉVéĄé»é³é│é╔ŹXÉVā^āCā~āōāOé­īµÄsé╔āZābāgéĄé─éĄé▄éżé╠é”é╚é»éĄé└éĶé╚é╠é┼üAé┐é┐éńé¬éŲé┬¢éķé▐é©ī┼ÆĶé┼ŹséżāNāēāXé╔æ╬Ä×éĄé▄é╣éĮüD
	/// è┘Æ—éŪé═üAéPāyü[āWÅoŚ═é╔éŲé─é▌éĻé╬üAśbé│éĻé╚éóā}āXā^āfü[ā^é═ŹXÉVęÉéĄé╚éóé╠é┼īŌé╔éÓė┴é╠é┼éĀéĻé╚éóéŲé”éę.
	/// é╗éĻé╗é³é╠ōÓéµé┐┬ÕéĻé╔Ź├Äåé┼é½é─éĀéĻé╚éóā^é╠æ╬ē×é­é│é╣é─éķé╩éĄéŲé╔ŹĒé­üDététÅo┴Ų┐é╠æ╬ē×¬▄ōXé├é»é─éĄé▄é╣éĮö▌éĄéóé”é╚é»éĄé└éĶé╚é╠é┼ŹĒéĄé▄éĄé╚éŲéĄé╚é»éĻé╬é╚éĶé▐é╣é±üDt
	/// ŹĪé═Engine.EntitieinData?éŠé©é╠é╔Ģ╩é╠āNāēāXé­æ╬Ä×é│é╣éķ.ŹĪé═TempTables,DisplayDatas,ResponseTable
	/// </summary>
	internal class CoreEntitiesReader {

		private object m_Target;
		private CoreEntityReader m_Reader;
		/// <summary>
		/// -1 means before the first record; the first Read moves to index 0.
		/// </summary>
		private int m_CurrentIndex = -1;

		public CoreEntitiesReader(object target) {
			m_Target = target;
		}

		#region Virtualé╔æ╬ēŢé╣é╣é▐é®é»é┼é½é░é╬
		/// <summary>
		/// Advances one record and builds a reader for it; at the end the index is restored, so the
		/// last record stays current and further calls keep returning false.
		/// </summary>
		public virtual bool Read() {
			int temp = this.CurrentIndex;
			this.CurrentIndex += 1;
			bool retBool = (CurrentIndex < Count);
			if(retBool) {
				this.Reader = new CoreEntityReader(this[CurrentIndex]);
				return retBool;
			}
			this.CurrentIndex = temp;
			return retBool;
		}

		/// <summary>
		/// Valid only after Read has returned true; before that Reader is null.
		/// </summary>
		public virtual object GetRecord() {
			return Reader.Target;
		}

		/// <summary>
		/// Inserts a record into the target list right after the current one; Count is read on
		/// every call, so the next Read returns it.
		/// </summary>
		public void InsertNextRecord(object record) {
			((System.Collections.IList)this.m_Target).Insert(this.CurrentIndex + 1, record);
		}

		/// <summary>
		/// Inserts a record into the target list in place of the current one, which moves right after it;
		/// the inserted record becomes current.
		/// </summary>
		public void InsertCurrentRecord(object record) {
			((System.Collections.IList)this.m_Target).Insert(this.CurrentIndex, record);
			this.Reader = new CoreEntityReader(record);
		}

		public virtual object GetValue(string itemName) {
			return Reader.GetItemValue(itemName);
		} 
		#endregion

		#region Peekīn
		/// <summary>
		/// ŹģÅêé╠é▐é®1āŖāRü[āhĢįŗXéĄé─¢▀éĘ
		/// </summary>
		public object PeekPreviousRecord() {
			return PeekRecord(CurrentIndex - 1);
		}

		/// <summary>
		/// ŹģÅêé╠é▐é®1āŖāRü[āhÉié▀“Ż╣é┬ĢįŗXéĄé─¢▀éĘ
		/// </summary>
		public object PeekNextRecord() {
			return PeekRecord(CurrentIndex + 1);
		}

		/// <summary>
		/// ī╗ÄĆé╠æ╬Å█ŗLśŌé╠æSéŲé▐é╔ÉöéĶÄwé│éĻéķŗLśŌé­¢▀éĘ
		/// </summary>
		public object PeekFirstRecord() {
			return PeekRecord(0);
		}

		/// <summary>
		/// ī╗ÄĆé╠æ╬Å█ŗLśŌé╠¢Ü¢Üé╔ÉöéĶÄwé│éĻéķŗLśŌé­¢▀éĘ
		/// </summary>
		public virtual object PeekLastRecord() {
			return PeekRecord(Count - 1);
		}
		#endregion

		#region Propatie
		protected object Target {
			get { return this.m_Target; }
		}

		protected int CurrentIndex {
			get { return this.m_CurrentIndex; }
			set { this.m_CurrentIndex = value; }
		}

		protected CoreEntityReader Reader {
			get { return m_Reader; }
			set { m_Reader = value; }
		}

		protected virtual int Count {
			get {
				// The target is only required to have an int Count property, read through
				// reflection on every call; an array gives its Length.
				return (this.m_Target is Array)
					? ((Array)this.m_Target).Length
					: (int)this.m_Target.GetType().GetProperty("Count").GetValue(m_Target, null);
			}
		}
		#endregion

		/// <summary>
		/// Out-of-range indexes, including -1 from PeekPreviousRecord on the first record, return
		/// null instead of throwing.
		/// </summary>
		protected virtual object PeekRecord(int index) {
			if(0 <= index && index < Count) {
				CoreEntityReader r = new CoreEntityReader(this[index]);
				return r.Target;
			}
			return null;
		}

		private object this[int index] {
			get {
				// Uses the int indexer named Item, the default indexer name in C#; an array has
				// none and is read with GetValue.
				return (this.m_Target is Array)
					? ((Array)this.m_Target).GetValue(index)
					: this.m_Target.GetType().GetProperty("Item", new Type[] { typeof(int) }).GetValue(m_Target, new object[] { index });
			}
		}
	}
}
