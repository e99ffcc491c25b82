namespace ELNONEX.Encore.Web.Containers.ScheduleMgmt
{
    using System;

    /// <summary>
    /// The server's reply telling the client what to do and when.
    /// </summary>
    public class UploadResponse
    {
        Action response;
        int whenInMilliseconds; // If we are telling the client to upload later, this is how many 
        // milliseconds we want them to wait until.

        UploadResponse()
        {
            response = Action.Unknown;
            whenInMilliseconds = 0;
        }

        public UploadResponse( Action rsp, int milliseconds )
        {
            response = rsp;
            // Only meaningful for Action.Later; other actions are expected to carry zero.
            whenInMilliseconds = milliseconds;
        }

        public Action Response
        {
            get
            {
                return response;
            }
            set
            {
                response = value;
            }
        }

        public int WhenInMilliseconds
        {
            get
            {
                return whenInMilliseconds;
            }
            set
            {
                whenInMilliseconds = value;
            }
        }
    }
}
