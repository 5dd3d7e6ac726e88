/*
 * Hands out reminder business components as interface instances, each built by the base class's
 * CreateInstance from an interface type and the concrete class behind it. One static instance is
 * created when the class is initialized and reached through Instance. Each component has a public
 * method for its public interface and an internal method for its Internal interface. Both methods
 * of a pair name the same concrete class, and the internal ones are visible only inside this
 * assembly.
 */
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.Reminder.BusinessComponent
{
    /// <summary>
    /// リマインダーのビジネスコンポーネントインスタンスを生成するファクトリクラスです。
    /// </summary>
    public class BCReminderFactory : DAFactoryBase
    // Singletonクラス
    {
        /// <summary>
        /// Assigned once by the static initializer and never reassigned here, so Instance returns
        /// this same object on every call.
        /// </summary>
        private static BCReminderFactory s_Singleton = new BCReminderFactory();

        public static BCReminderFactory Instance
        {
            get { return s_Singleton; }
        }

        /// <summary>
        /// IBCReminderTask のインスタンスを作成します。
        /// </summary>
        /// <returns>IBCReminderTask のインスタンス</returns>
        public IBCReminderTask CreateBCReminderTask()
        {
            // The first type argument is what callers receive and the second is the class
            // CreateInstance builds; changing a component's implementation means changing the
            // second argument in both of its methods.
            return CreateInstance<IBCReminderTask, BCReminderTask>();
        }

        /// <summary>
        /// IBCReminderTaskInternal のインスタンスを作成します。
        /// </summary>
        /// <returns>IBCReminderTaskInternal のインスタンス</returns>
        internal IBCReminderTaskInternal CreateBCReminderTaskInternal()
        {
            // Names the same BCReminderTask class as the public method, exposed through its
            // internal interface for use within this assembly.
            return CreateInstance<IBCReminderTaskInternal, BCReminderTask>();
        }

        /// <summary>
        /// IBCReminderTaskMember のインスタンスを作成します。
        /// </summary>
        /// <returns>IBCReminderTaskMember のインスタンス</returns>
        public IBCReminderTaskMember CreateBCReminderTaskMember()
        {
            return CreateInstance<IBCReminderTaskMember, BCReminderTaskMember>();
        }

        /// <summary>
        /// IBCReminderTaskMemberInternal のインスタンスを作成します。
        /// </summary>
        /// <returns>IBCReminderTaskMemberInternal のインスタンス</returns>
        internal IBCReminderTaskMemberInternal CreateBCReminderTaskMemberInternal()
        {
            return CreateInstance<IBCReminderTaskMemberInternal, BCReminderTaskMember>();
        }

        /// <summary>
        /// IBCReminderTaskProgram のインスタンスを作成します。
        /// </summary>
        /// <returns>IBCReminderTaskProgram のインスタンス</returns>
        public IBCReminderTaskProgram CreateBCReminderTaskProgram()
        {
            return CreateInstance<IBCReminderTaskProgram, BCReminderTaskProgram>();
        }

        /// <summary>
        /// IBCReminderTaskProgramInternal のインスタンスを作成します。
        /// </summary>
        /// <returns>IBCReminderTaskProgramInternal のインスタンス</returns>
        internal IBCReminderTaskProgramInternal CreateBCReminderTaskProgramInternal()
        {
            return CreateInstance<IBCReminderTaskProgramInternal, BCReminderTaskProgram>();
        }

        /// <summary>
        /// IBCReminderCheckListItem のインスタンスを作成します。
        /// </summary>
        /// <returns>IBCReminderCheckListItem のインスタンス</returns>
        public IBCReminderCheckListItem CreateBCReminderCheckListItem()
        {
            // BCReminderCheckListItem is an internal class, so code outside the assembly reaches
            // it only through the IBCReminderCheckListItem returned here.
            return CreateInstance<IBCReminderCheckListItem, BCReminderCheckListItem>();
        }

        /// <summary>
        /// IBCReminderCheckListItemInternal のインスタンスを作成します。
        /// </summary>
        /// <returns>IBCReminderCheckListItemInternal のインスタンス</returns>
        internal IBCReminderCheckListItemInternal CreateBCReminderCheckListItemInternal()
        {
            // Gives the explicit BatchCreate_Internal, BatchEraseByCondition_Internal and
            // Find_Internal implementations, which are callable only through this interface.
            return CreateInstance<IBCReminderCheckListItemInternal, BCReminderCheckListItem>();
        }

        /// <summary>
        /// IBCReminderActivity のインスタンスを作成します。
        /// </summary>
        /// <returns>IBCReminderActivity のインスタンス</returns>
        public IBCReminderActivity CreateBCReminderActivity()
        {
            // BCReminderActivity implements both IBCReminderActivity and
            // IBCReminderActivityInternal, so this method and the next build the same class
            // through different interfaces.
            return CreateInstance<IBCReminderActivity, BCReminderActivity>();
        }

        /// <summary>
        /// IBCReminderActivityInternal のインスタンスを作成します。
        /// </summary>
        /// <returns>IBCReminderActivityInternal のインスタンス</returns>
        internal IBCReminderActivityInternal CreateBCReminderActivityInternal()
        {
            // The internal view is the only way to reach BatchCreate_Internal and
            // BatchModify_Internal, since both are explicit interface implementations.
            return CreateInstance<IBCReminderActivityInternal, BCReminderActivity>();
        }

        /// <summary>
        /// IBCReminderSchedule のインスタンスを作成します。
        /// </summary>
        /// <returns>IBCReminderSchedule のインスタンス</returns>
        public IBCReminderSchedule CreateBCReminderSchedule()
        {
            // Public interface for the schedule component; its internal counterpart follows and
            // names the same BCReminderSchedule class.
            return CreateInstance<IBCReminderSchedule, BCReminderSchedule>();
        }

        /// <summary>
        /// IBCReminderScheduleInternal のインスタンスを作成します。
        /// </summary>
        /// <returns>IBCReminderScheduleInternal のインスタンス</returns>
        internal IBCReminderScheduleInternal CreateBCReminderScheduleInternal()
        {
            return CreateInstance<IBCReminderScheduleInternal, BCReminderSchedule>();
        }

        /// <summary>
        /// IBCReminderTaskFile のインスタンスを作成します。
        /// </summary>
        /// <returns>IBCReminderTaskFile のインスタンス</returns>
        public IBCReminderTaskFile CreateBCReminderTaskFile()
        {
            return CreateInstance<IBCReminderTaskFile, BCReminderTaskFile>();
        }

        /// <summary>
        /// IBCReminderTaskFileInternal のインスタンスを作成します。
        /// </summary>
        /// <returns>IBCReminderTaskFileInternal のインスタンス</returns>
        internal IBCReminderTaskFileInternal CreateBCReminderTaskFileInternal()
        {
            return CreateInstance<IBCReminderTaskFileInternal, BCReminderTaskFile>();
        }

        /// <summary>
        /// IBCReminderSystemInfo のインスタンスを作成します。
        /// </summary>
        /// <returns>IBCReminderSystemInfo のインスタンス</returns>
        public IBCReminderSystemInfo CreateBCReminderSystemInfo()
        {
            return CreateInstance<IBCReminderSystemInfo, BCReminderSystemInfo>();
        }

        /// <summary>
        /// IBCReminderSystemInfoInternal のインスタンスを作成します。
        /// </summary>
        /// <returns>IBCReminderSystemInfoInternal のインスタンス</returns>
        internal IBCReminderSystemInfoInternal CreateBCReminderSystemInfoInternal()
        {
            // The last internal creator; like every other pair here, it names the same concrete
            // class as its public counterpart.
            return CreateInstance<IBCReminderSystemInfoInternal, BCReminderSystemInfo>();
        }
    }
}
