/*
 * Outcome codes for service calls, numbered from 0 for Success to 6 for Server_Busy.
 */
namespace Autodesk.RaaS.API
{
    public enum ServiceStatusType
    {
        Success,
        Invalid_Input,
        Render_Timeout,
        Cancel_Error,
        Query_JobNotExist,
        Unhandled_Exception,
        Server_Busy,
    }
}
