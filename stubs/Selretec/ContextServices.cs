// Stand-in for the maker's context services (Selretec.ContextServices): the identity shared by
// every SDK call. Written for this project from the SDK's calls.
using Selretec.Rest.DTO;

namespace Selretec.ContextServices
{
    /// <summary>
    /// Context of the user interface side.
    /// </summary>
    public static class UIContextService
    {
        /// <summary>The identity, holding the connected port.</summary>
        public static UserIdentity UserIdentityObj { get; set; }

        /// <summary>The last start-up answer.</summary>
        public static StartUpResponse StartUpResponseObj { get; set; }
    }

    /// <summary>
    /// Context of the service side.
    /// </summary>
    public static class ContextService
    {
        /// <summary>The identity.</summary>
        public static UserIdentity UserIdentityObj { get; set; }
    }
}
