/*
 * Immutable pair of a business entity and a cancellation flag, both fixed at construction.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.Client.Journal.AB61
{
	public class ModifyCondition<T> where T : IBusinessEntityBase
	{
		public bool Cancellation { get; }
		public T Target { get; }

		public ModifyCondition(bool cancellation, T target)
		{
			this.Cancellation = cancellation;
			this.Target = target;
		}
	}
}
