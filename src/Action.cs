namespace ELNONEX.Encore.Web.Containers.ScheduleMgmt
{
    /// <summary>
    /// Member order fixes the numeric values, with Unknown as 0, so keep the order if values are
    /// stored or sent.
    /// </summary>
    public enum Action
    {
        Unknown,    // Who knows what we were told... bad!
        Now,        // We were told to upload our data now, and the next day(s) reservations plans
        Later,      // We were told to upload our data later at a specified time.
        LastUpload, // We were told to upload our data one last time, but for some sneaky reason don't schedule another.
        Never       // We were told we are not allowed to issue our activity schedule.
    }
}
