namespace ELNONEX.Encore.Web.Containers.ScheduleMgmt
{
    using System;

    /// <summary>
    /// Represents "Absolute Time"
    /// </summary>
    public class ScheduleTime
    {
        const int minutesInDay = 24 * 60; // Number of minutes in a day.
        int slotsInDay;                   // How many time slots make up a single day of schedule.
        int timeSlot;                     // What slot (0..n) are we talking about?
        DateTime date;                    // The date the time slot, in UTC, is on.
        int minutesIntoTS;

        /// <summary>
        /// No range checks here; timeSlot and minutesIntoTS are taken as given.
        /// </summary>
        public ScheduleTime( int slotsPerDay, DateTime date, int timeSlot, int minutesIntoTS )
        {
            slotsInDay = slotsPerDay;
            this.date = date;
            this.timeSlot = timeSlot;
            this.minutesIntoTS = minutesIntoTS;
        }

        public int TimeSlot
        {
            get { return timeSlot; }
            set { timeSlot = value; }
        }

        public DateTime Date
        {
            get { return date; }
        }

        public int MinutesIntoTimeSlot
        {
            get { return minutesIntoTS; }
        }

        public void IncrementDate()
        {
            // Moving to the next day resets to the start of its first slot.
            date += TimeSpan.FromDays( 1 );
            minutesIntoTS = 0;
            timeSlot = 0;
        }

        public void IncrementTimeSlot( int tsInc )
        {
            timeSlot += tsInc;
            minutesIntoTS = 0;
            while( timeSlot >= slotsInDay )
            {
                // Just roll over into the next day, don't care about MinutesIntoTimeSlot...
                date += TimeSpan.FromDays( 1 );

                // ... however, we need to decrement by at least an entire day. Useful for AdvanceUpload where
                // time slots for a day start at day boundaries.
                timeSlot -= slotsInDay;
            }
        }

        public int DetermineMillisecondsFromNow()
        {
            DateTime targetTime = TimeSlotToDateTime( this );
            DateTime nowTime = DateTime.UtcNow;
            TimeSpan difference = targetTime - nowTime;
            // Negative when the slot start has already passed; the int cast truncates the
            // fractional milliseconds.
            int millisecondsToSleepFor = (int)difference.TotalMilliseconds;

            return millisecondsToSleepFor;
        }

        /// <summary>
        /// Returns the number of milliseconds left in the current time slot.
        /// </summary>
        /// <returns></returns>
        public int MillisecondsLeftInTimeSlot()
        {
            // Works on a copy so this instance's slot and date stay unchanged.
            ScheduleTime st = new ScheduleTime( slotsInDay, date, timeSlot, minutesIntoTS );

            st.IncrementTimeSlot( 1 );
            DateTime nextTime = TimeSlotToDateTime( st );
            DateTime nowTime = DateTime.UtcNow;
            int millisecondsToSleepFor = (int)( nextTime - nowTime ).TotalMilliseconds;

            return millisecondsToSleepFor;
        }

        /// <summary>
        /// Find the DateTime when time slot ts starts.
        /// </summary>
        /// <param name="ts"></param>
        /// <returns></returns>
        public static DateTime TimeSlotToDateTime( int timeSlotsPerDay, DateTime date, int ts )
        {
            // Integer division, e.g. 96 slots give 15 minutes each, slot 5 starts at 01:15. A
            // count that doesn't divide 1440 evenly leaves the day's last minutes beyond the final
            // slot.
            int minutesPerTimeSlot = minutesInDay / timeSlotsPerDay;
            int timeSlotStartsMinutesFromDay = minutesPerTimeSlot * ts;
            DateTime timeSlotStartDateTime = date + TimeSpan.FromMinutes( timeSlotStartsMinutesFromDay );

            return timeSlotStartDateTime;
        }

        public static DateTime TimeSlotToDateTime( ScheduleTime scheduleTime )
        {
            return TimeSlotToDateTime( scheduleTime.slotsInDay, scheduleTime.date, scheduleTime.timeSlot );
        }

        /// <summary>
        /// Returns a date, time slot, IntoMinutes Time Slot, given a Date Time object expressed in UTC that represents that time.
        /// </summary>
        /// <param name="timeSlotsPerDay">The number of time slots per day.</param>
        /// <param name="time">The time to convert.</param>
        /// <returns>ScheduleTime</returns>
        public static ScheduleTime DateTimeToTimeSlot( int timeSlotsPerDay, DateTime time )
        {
            int minutesPerTimeSlot = minutesInDay / timeSlotsPerDay;
            DateTime justDate = time.Date;
            // Seconds are truncated, so 01:17:59 counts as 77 minutes.
            int minutesSinceDayBegan = (int)time.TimeOfDay.TotalMinutes;
            // E.g. 96 slots and 77 minutes give slot 5, 2 minutes in. With an uneven division the
            // trailing minutes map to slot number slotsPerDay.
            int currentTS = minutesSinceDayBegan / minutesPerTimeSlot;
            int minutesIntoTimeslot = minutesSinceDayBegan - ( currentTS * minutesPerTimeSlot );
            ScheduleTime st = new ScheduleTime( timeSlotsPerDay, justDate, currentTS, minutesIntoTimeslot );

            return st;
        }
    }
}
