/*
 * Exercises the schedule types with xUnit, with the slot-time tests using 96 slots a day, so each
 * slot spans 15 minutes. ScheduleTime is checked converting between clock times and slot
 * positions, stepping forward across midnights, and measuring milliseconds to slot boundaries
 * against the wall clock. ScheduleDay, ClientScheduledReservations and UploadResponse are then
 * checked for out-of-range indexing, refusal of duplicate reservations, the used-versus-allocated
 * rule and fixed Action numbers.
 */
namespace ELNONEX.Encore.Web.Containers.ScheduleMgmt
{
    using System;
    using System.Linq;
    using Xunit;

    public class ScheduleMgmtTests
    {
        /// <summary>
        /// UTC midnight, so slot numbers count from a day boundary and expected dates compare
        /// exactly.
        /// </summary>
        static readonly DateTime day = new DateTime( 2026, 12, 13, 0, 0, 0, DateTimeKind.Utc );

        // 1. Slot times.
        [Fact]
        public void SlotTimesConvertBothWays()
        {
            // 1:17:59 is 77 whole minutes; 77 / 15 gives slot 5 with 2 minutes over, so the slot
            // starts at minute 75 and the 59 seconds are dropped.
            ScheduleTime st = ScheduleTime.DateTimeToTimeSlot( 96, day.Add( new TimeSpan( 1, 17, 59 ) ) );

            Assert.Equal( day, st.Date );
            Assert.Equal( 5, st.TimeSlot );
            Assert.Equal( 2, st.MinutesIntoTimeSlot );
            Assert.Equal( day.AddMinutes( 75 ), ScheduleTime.TimeSlotToDateTime( st ) );
            Assert.Equal( day.AddMinutes( 75 ), ScheduleTime.TimeSlotToDateTime( 96, day, 5 ) );
        }

        // 2. Stepping: inside a day, over one midnight and over two.
        [Theory]
        [InlineData( 5, 3, 8, 0 )]
        [InlineData( 95, 1, 0, 1 )]
        [InlineData( 90, 110, 8, 2 )]
        public void IncrementTimeSlotRollsOverDays( int slot, int inc, int expectedSlot, int expectedDays )
        {
            // Each case starts 7 minutes into the slot, so the assertions show stepping resets the
            // minutes to zero. With 96 slots, 95 + 1 = 96 wraps to slot 0 of the next day, and 90
            // + 110 = 200 = 2 × 96 + 8 lands on slot 8 two days on.
            ScheduleTime st = new ScheduleTime( 96, day, slot, 7 );

            st.IncrementTimeSlot( inc );

            Assert.Equal( expectedSlot, st.TimeSlot );
            Assert.Equal( 0, st.MinutesIntoTimeSlot );
            Assert.Equal( day.AddDays( expectedDays ), st.Date );
        }

        [Fact]
        public void IncrementDateStartsTheNextDay()
        {
            ScheduleTime st = new ScheduleTime( 96, day, 5, 2 );

            st.IncrementDate();

            Assert.Equal( day.AddDays( 1 ), st.Date );
            Assert.Equal( 0, st.TimeSlot );
            Assert.Equal( 0, st.MinutesIntoTimeSlot );
        }

        // 3. Waiting: a slot ahead gives a positive figure, one already past a negative one.
        [Theory]
        [InlineData( 1 )]
        [InlineData( -1 )]
        public void DetermineMillisecondsFromNowMeasuresToTheSlotStart( int days )
        {
            // A target a whole day away keeps the result far from zero, so timing cannot flip its
            // sign.
            ScheduleTime st = new ScheduleTime( 96, DateTime.UtcNow.Date.AddDays( days ), 4, 0 );
            DateTime target = ScheduleTime.TimeSlotToDateTime( st );

            DateTime before = DateTime.UtcNow;
            int ms = st.DetermineMillisecondsFromNow();
            DateTime after = DateTime.UtcNow;

            // The result must lie between the gaps measured after and before the call, with one
            // millisecond of slack each side for rounding to int.
            Assert.InRange( ms, ( target - after ).TotalMilliseconds - 1, ( target - before ).TotalMilliseconds + 1 );
            Assert.Equal( Math.Sign( days ), Math.Sign( ms ) );
        }

        [Fact]
        public void MillisecondsLeftInTimeSlotMeasuresToTheNextSlot()
        {
            ScheduleTime st = ScheduleTime.DateTimeToTimeSlot( 96, DateTime.UtcNow );
            DateTime next = ScheduleTime.TimeSlotToDateTime( 96, st.Date, st.TimeSlot + 1 );
            int slot = st.TimeSlot;

            DateTime before = DateTime.UtcNow;
            int ms = st.MillisecondsLeftInTimeSlot();
            DateTime after = DateTime.UtcNow;

            Assert.InRange( ms, ( next - after ).TotalMilliseconds - 1, ( next - before ).TotalMilliseconds + 1 );
            // The saved slot shows the call leaves this ScheduleTime unmoved.
            Assert.Equal( slot, st.TimeSlot );
        }

        // 4. A day of slots.
        [Fact]
        public void ScheduleDayHoldsItsSlots()
        {
            ScheduleDay sd = new ScheduleDay( day, 4 );
            TimeSlotValue tsv = new TimeSlotValue();

            sd[ 3 ] = tsv;

            Assert.Equal( 4, sd.Count );
            Assert.Equal( 4, sd.Count() );
            Assert.Same( sd.First(), sd[ 0 ] );
            Assert.Same( tsv, sd[ 3 ] );
            Assert.Same( tsv, sd.Last() );
        }

        [Theory]
        [InlineData( -1 )]
        [InlineData( 4 )]
        public void ScheduleDayIgnoresIndexesOutOfRange( int index )
        {
            ScheduleDay sd = new ScheduleDay( day, 4 );
            TimeSlotValue tsv = new TimeSlotValue();

            // Indexes -1 and 4 sit just outside 0..3; the write is expected to be dropped and the
            // read to give null rather than throw.
            sd[ index ] = tsv;

            Assert.Null( sd[ index ] );
            Assert.Equal( 4, sd.Count );
            Assert.DoesNotContain( tsv, sd );
        }

        [Fact]
        public void ScheduleDayWithZeroSlotsIsEmpty()
        {
            ScheduleDay sd = new ScheduleDay( day, 0 );

            Assert.Equal( 0, sd.Count );
            Assert.Empty( sd );
            // With no slots, even index 0 is out of range.
            Assert.Null( sd[ 0 ] );
        }

        // 5. Reservations.
        [Fact]
        public void ReservationsRefuseADuplicateAndKeepTheFirstCounts()
        {
            ClientScheduledReservations csr = new ClientScheduledReservations( day );
            TimeSlotValue tsv;

            Assert.True( csr.Add( 1, 4, 1 ) );
            // The arguments are slot id, allocated and used; a second Add for id 1 returns false
            // and the first counts, 4 and 1, stay.
            Assert.False( csr.Add( 1, 9, 9 ) );

            Assert.True( csr.GetTimeSlotValue( 1, out tsv ) );
            Assert.Equal( 4, tsv.Allocated );
            Assert.Equal( 1, tsv.Used );
            Assert.False( csr.GetTimeSlotValue( 2, out tsv ) );
            Assert.Null( tsv );
        }

        // Slot 1 has room, 2 is full, 7 is overbooked and 3 is missing.
        [Theory]
        [InlineData( 1, true )]
        [InlineData( 2, false )]
        [InlineData( 7, false )]
        [InlineData( 3, false )]
        public void TimeSlotExistsAndIsNotFullOnlyWhileUsedIsBelowAllocated( int tsId, bool expected )
        {
            ClientScheduledReservations csr = new ClientScheduledReservations( day );
            csr.Add( 1, 2, 1 );
            csr.Add( 2, 2, 2 );
            csr.Add( 7, 2, 3 );

            // Free means present with Used below Allocated: 1 < 2 is true, 2 < 2 and 3 < 2 are
            // false, and id 3 was never added.
            Assert.Equal( expected, csr.TimeSlotExistsAndIsNotFull( tsId ) );
        }

        // 6. The server's reply.
        [Fact]
        public void UploadResponseCarriesActionAndWait()
        {
            UploadResponse ur = new UploadResponse( Action.Later, 900000 );

            Assert.Equal( Action.Later, ur.Response );
            Assert.Equal( 900000, ur.WhenInMilliseconds );
        }

        [Fact]
        public void ActionNumbersStayFixed()
        {
            // The integer values are pinned because callers such as the example cast Response to
            // int.
            Assert.Equal( new[] { 0, 1, 2, 3, 4 },
                new[] { (int)Action.Unknown, (int)Action.Now, (int)Action.Later, (int)Action.LastUpload, (int)Action.Never } );
        }
    }
}
