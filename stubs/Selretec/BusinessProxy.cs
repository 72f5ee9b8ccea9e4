// Stand-in for the maker's business proxies (Selretec.BusinessProxy): the entry points through
// which the SDK reaches the instrument. Written for this project from the SDK's calls.
using System.Collections.Generic;
using Selretec.Rest.DTO;

namespace Selretec.BusinessProxy
{
    /// <summary>
    /// Start-up of the device-handling layer.
    /// </summary>
    public static class StartUpBALProxy
    {
        /// <summary>
        /// Returns a fresh identity under "userIdentity".
        /// </summary>
        public static StartUpResponse Execute(StartUpResponse request, UserIdentity user)
        {
            UserIdentity identity = new UserIdentity
            {
                TenantId = request == null ? null : request.TenantId,
                UserId = request == null ? null : request.UserId
            };
            return new StartUpResponse
            {
                TenantId = identity.TenantId,
                UserId = identity.UserId,
                OutputValue = new Dictionary<string, object> { { "userIdentity", identity } }
            };
        }
    }

    /// <summary>
    /// Runs device jobs.
    /// </summary>
    public static class DeviceHandlerBALProxy
    {
        /// <summary>
        /// Runs one job against the simulated instrument.
        /// </summary>
        public static DeviceJobResponse ExecuteJob(DeviceJob job, UserIdentity user)
        {
            return SimulatedInstrument.Execute(job, user);
        }
    }
}
