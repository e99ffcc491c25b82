/*
 * Records, for one day, the allocated and used counts of each time slot keyed by slot id, so a
 * caller can add each slot once, then ask whether it still has room or fetch its counts.
 */
namespace ELNONEX.Encore.Web.Containers.ScheduleMgmt
{
    using System;
    using System.Collections.Generic;

    public class ClientScheduledReservations
    {
        DateTime day;
        SortedList<int, TimeSlotValue> timeSlotValues;

        public ClientScheduledReservations( DateTime scheduleDay )
        {
            day = scheduleDay;
            timeSlotValues = new SortedList<int, TimeSlotValue>();
        }

        public DateTime Day
        {
            get
            {
                return day;
            }
        }

        public bool TimeSlotExistsAndIsNotFull( int tsId )
        {
            TimeSlotValue tsv;
            bool ret = false;

            if( timeSlotValues.TryGetValue( tsId, out tsv ) )
            {
                // A slot counts as open only while Used is below Allocated, e.g. Allocated 3 with
                // Used 2 gives true and Used 3 gives false; an unknown id also gives false.
                if( tsv.Used < tsv.Allocated )
                {
                    ret = true;
                }
            }

            return ret;
        }

        public bool GetTimeSlotValue( int tsId, out TimeSlotValue tsv )
        {
            if( timeSlotValues.TryGetValue( tsId, out tsv ) )
            {
                return true;
            }

            tsv = null;

            return false;
        }

        public bool Add( int tsId, int allocated, int used )
        {
            TimeSlotValue tsv;

            // An id already present is refused with false and its stored counts are left
            // unchanged.
            if( timeSlotValues.ContainsKey( tsId ) )
            {
                return false;
            }

            tsv = new TimeSlotValue();
            tsv.Allocated = allocated;
            tsv.Used = used;

            timeSlotValues.Add( tsId, tsv );

            return true;
        }
    }
}
