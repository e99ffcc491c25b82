namespace ELNONEX.Encore.Web.Containers.ScheduleMgmt
{
    /// <summary>
    /// Capacity and booking details for one time slot; every counter starts at zero.
    /// </summary>
    public class TimeSlotValue
    {
        int allocated;
        int used;
        int maxAllowed;
        string tokenIdentifier;
        bool highPriority;

        public TimeSlotValue()
        {
            // tokenIdentifier is not set here and stays null, and highPriority stays false, until
            // a setter runs.
            allocated = 0;
            maxAllowed = 0;
            used = 0;
        }

        /// <summary>
        /// The number of tokens allocated for this time slot.
        /// </summary>
        public int Allocated
        {
            get 
            {
                return allocated;
            }
            set
            {
                // No check ties Allocated to Used or MaxAllowed; callers keep those in line.
                allocated = value;
            }
        }

        /// <summary>
        /// The maximum number of tokens that can occupy a day.
        /// </summary>
        public int MaxAllowed
        {
            get
            {
                return maxAllowed;
            }
            set
            {
                // MaxAllowed is a per-day limit held on each slot, so it never bounds this slot's
                // Used on its own.
                maxAllowed = value;
            }
        }

        /// <summary>
        /// The number of tokens that are using this time slot.
        /// </summary>
        public int Used
        {
            get 
            {
                return used;
            }
            set
            {
                used = value;
            }
        }

        /// <summary>
        /// The client identifier used in the booking.
        /// </summary>
        public string TokenIdentifier
        {
            get 
            {
                return tokenIdentifier;
            }
            set
            {
                tokenIdentifier = value;
            }
        }

        /// <summary>
        /// High priority indicator.
        /// </summary>
        public bool HighPriority
        {
            get
            {
                return highPriority;
            }
            set
            {
                highPriority = value;
            }
        }
    }
}
