using Microsoft.Win32.TaskScheduler;

namespace GalriTo.Settings
{
    /// <summary>
    /// Plain holder with no checks; every field stays null, or the enum's default value, until a
    /// caller sets it.
    /// </summary>
    public class cTaskScheduleSettngs
    {

        //Type of schedule selected
        private TaskTriggerType m_oScheduleType;

        //If we're using logon, store logon stuff;
        private LogonTrigger m_logonTrigger;

        //If we're using Daily Store daily stuff;
        private DailyTrigger m_DailyTrigger;

        //If we're using Weekly..
        private WeeklyTrigger m_WeeklyTrigger;

        //If we're using Timed..
        private TimeTrigger m_TimeTrigger;

        //File to execute
        private string m_FileName;

        //Any Args if needed
        private string m_Args;

        //If we need to know what this task does
        private string m_TaskDesc;

        //Some sort of field describing when it will next be executed
        private string m_NextTaskRunDetails;

        //Name given to task
        private string m_ScheduleName;

        /// <summary>
        /// Setting the type neither creates nor clears any trigger, so readers must take the
        /// trigger that matches this value and expect the others to be null or stale.
        /// </summary>
        public TaskTriggerType oScheduleType
        {
            get { return m_oScheduleType; }
            set { m_oScheduleType = value; }
        }

        /// <summary>
        /// Each trigger property is independent, so more than one can be set at once.
        /// </summary>
        public LogonTrigger logonTrigger
        {
            get { return m_logonTrigger; }
            set { m_logonTrigger = value; }
        }

        public DailyTrigger dailyTrigger
        {
            get { return m_DailyTrigger; }
            set { m_DailyTrigger = value; }
        }

        public WeeklyTrigger weeklyTrigger
        {
            get { return m_WeeklyTrigger; }
            set { m_WeeklyTrigger = value; }
        }

        public TimeTrigger timeTrigger
        {
            get { return m_TimeTrigger; }
            set { m_TimeTrigger = value; }
        }

        public string FileName
        {
            get { return m_FileName; }
            set  { m_FileName = value;}
        }
        public string Args
        {
            get { return m_Args; }
            set { m_Args = value; }
        }
        public string TaskDesc
        { 
            get { return m_TaskDesc; }
            set { m_TaskDesc = value; }
        }
        /// <summary>
        /// Stored as given; it is not recomputed when a trigger changes.
        /// </summary>
        public string NextTaskRunDetails
        {
            get { return m_NextTaskRunDetails; }
            set { m_NextTaskRunDetails = value; }
        }
        public string ScheduleName
        {
            get { return m_ScheduleName; }
            set { m_ScheduleName = value; }
        }



    }
}
