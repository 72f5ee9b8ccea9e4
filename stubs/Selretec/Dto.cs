// Stand-in for the maker's device-handling layer (Selretec.Rest.DTO): the job, response and
// identity objects that the SDK exchanges with it. Written for this project from the SDK's calls.
using System.Collections.Generic;

namespace Selretec.Rest.DTO
{
    /// <summary>
    /// One command for the instrument.
    /// </summary>
    public class DeviceJob
    {
        /// <summary>Job state; the SDK sends "NEW".</summary>
        public string JobStatus { get; set; }

        /// <summary>Tenant of the caller.</summary>
        public string TenantId { get; set; }

        /// <summary>The command name, e.g. "MEASURE".</summary>
        public string FunctionalityName { get; set; }

        /// <summary>Instrument the job is meant for.</summary>
        public string InstrumentCode { get; set; }

        /// <summary>User sending the job.</summary>
        public string FromUserID { get; set; }

        /// <summary>The command's parameters.</summary>
        public Dictionary<string, object> InputSettings { get; set; } = new Dictionary<string, object>();
    }

    /// <summary>
    /// The answer to a <see cref="DeviceJob"/>.
    /// </summary>
    public class DeviceJobResponse
    {
        /// <summary>Null or empty when the job ran.</summary>
        public string FailMessage { get; set; }

        /// <summary>"IdsObjReturnValue" holds the data; "IDS_OBJ_VIEW_COMM_STATUS" a communication status.</summary>
        public Dictionary<string, object> OutputValue { get; set; } = new Dictionary<string, object>();
    }

    /// <summary>
    /// Who calls, and on which port.
    /// </summary>
    public class UserIdentity
    {
        /// <summary>Tenant id.</summary>
        public string TenantId { get; set; }

        /// <summary>User id.</summary>
        public string UserId { get; set; }

        /// <summary>Connected instrument; null when none.</summary>
        public string InstrumentId { get; set; }

        /// <summary>Port, "COM&lt;n&gt;".</summary>
        public string ComPort { get; set; }
    }

    /// <summary>
    /// Start-up request and answer.
    /// </summary>
    public class StartUpResponse
    {
        /// <summary>Tenant id.</summary>
        public string TenantId { get; set; }

        /// <summary>User id.</summary>
        public string UserId { get; set; }

        /// <summary>A Dictionary&lt;string, object&gt; holding "userIdentity".</summary>
        public object OutputValue { get; set; }
    }

    /// <summary>
    /// Communication state of the link to the instrument.
    /// </summary>
    public class ViewCommunicationStatus
    {
        /// <summary>"IDS_MS_COM_ERR" when the instrument cannot be reached.</summary>
        public string CommunicationErrorCode { get; set; }
    }
}
