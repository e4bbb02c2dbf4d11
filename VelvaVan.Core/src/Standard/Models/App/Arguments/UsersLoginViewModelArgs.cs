using System.Threading.Tasks;

namespace VelvaVan.Standard.Models.App.Arguments
{
    /// <summary>
    /// As a record, instances are equal when all three properties match, the completion source by
    /// reference. Refresh members are settable only within this assembly.
    /// </summary>
    public record UsersLoginViewModelArgs
    {
        /// <summary>
        /// Enables SignOut method to redirect to dashboard view in the event of being sent to login view.
        /// </summary>
        public bool IsShouldLogOut { get; set; }

        /// <summary>
        /// Enables the app to open the Login view so that it can work on refreshing the session tokens.
        /// </summary>
        public bool IsRefreshToken { get; internal set; }

        /// <summary>
        /// Allows us to keep track how the token refresh behaved and whether to redo the operation.
        /// </summary>
        public TaskCompletionSource<bool> RefreshTokenTaskCompletionSource { get; internal set; }
    }
}
