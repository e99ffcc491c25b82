/*
 * Shows the schedule types working together on the current UTC time: it converts now to a slot
 * position in a 96-slot day, sets an allocation in a ScheduleDay for that slot, checks two
 * reservations for free room, and builds a Later reply timed to the end of the current slot.
 */
namespace ELNONEX.Encore.Web.Containers.ScheduleMgmt.Example
{
    using System;

    class Program
    {
        static void Main()
        {
            // With 96 slots a day, each slot spans 1440 / 96 = 15 minutes.
            ScheduleTime now = ScheduleTime.DateTimeToTimeSlot( 96, DateTime.UtcNow );
            Console.WriteLine( "Now: {0:yyyy-MM-dd}, slot {1}, {2} minutes in, slot started {3:HH:mm}",
                now.Date, now.TimeSlot, now.MinutesIntoTimeSlot, ScheduleTime.TimeSlotToDateTime( now ) );

            ScheduleDay day = new ScheduleDay( now.Date, 96 );
            day[ now.TimeSlot ].Allocated = 2;
            Console.WriteLine( "ScheduleDay: {0} slots, this one allocated {1}", day.Count, day[ now.TimeSlot ].Allocated );

            ClientScheduledReservations reservations = new ClientScheduledReservations( now.Date );
            reservations.Add( 10, 2, 1 );
            reservations.Add( 11, 2, 2 );
            Console.WriteLine( "Slot 10 free: {0}", reservations.TimeSlotExistsAndIsNotFull( 10 ) );
            Console.WriteLine( "Slot 11 free: {0}", reservations.TimeSlotExistsAndIsNotFull( 11 ) );

            // Action is qualified here because the using System directive inside this namespace
            // would otherwise make the bare name mean System.Action.
            UploadResponse reply = new UploadResponse( ScheduleMgmt.Action.Later, now.MillisecondsLeftInTimeSlot() );
            Console.WriteLine( "Reply: {0} ({1}), in {2} ms", reply.Response, (int)reply.Response, reply.WhenInMilliseconds );
        }
    }
}
