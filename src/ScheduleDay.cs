/*
 * Holds one day's time slots as a fixed-length list of TimeSlotValue entries made at construction,
 * read and replaced by position through the indexer and walked in slot order by enumeration.
 */
namespace ELNONEX.Encore.Web.Containers.ScheduleMgmt
{
    using System;
    using System.Collections.Generic;
    using System.Collections;

    public class ScheduleDay : IEnumerable<TimeSlotValue>
    {
        DateTime day;
        List<TimeSlotValue> timeSlotValues;

        public ScheduleDay( DateTime scheduleDay, int slots )
        {
            day = scheduleDay;
            timeSlotValues = new List<TimeSlotValue>();
            // One zeroed entry per slot, so slots 0 to slots-1 exist from the start; zero or
            // negative slots leaves the list empty.
            for( int ii = 0; ii < slots; ii++ )
            {
                timeSlotValues.Add( new TimeSlotValue() );
            }
        }

        public DateTime Day
        {
            get
            {
                return day;
            }
        }

        public int Count { get { return timeSlotValues.Count; } }

        public TimeSlotValue this[int index]
        {
            get
            {
                TimeSlotValue tsv = null;
                // Out-of-range indexes return null instead of throwing, e.g. with 4 slots, index 4
                // or -1 yields null.
                if( (timeSlotValues.Count > 0) && (index >= 0) && (index <= timeSlotValues.Count - 1) )
                {
                    tsv = timeSlotValues[ index ];
                }
                return tsv;
            }
            set
            {
                // Writes outside 0 to Count-1 are dropped, so the list keeps its constructed
                // length.
                if( (timeSlotValues.Count > 0 ) && ( index >= 0 ) && ( index <= timeSlotValues.Count - 1 ) )
                {
                    timeSlotValues[ index ] = value;
                }
            }
        }

        public IEnumerator<TimeSlotValue> GetEnumerator()
        {
            return timeSlotValues.GetEnumerator();
        }

        System.Collections.IEnumerator IEnumerable.GetEnumerator()
        {
            return timeSlotValues.GetEnumerator();
        }

    }
}
