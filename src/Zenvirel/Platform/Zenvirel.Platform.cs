/*
 * Defines shared platform values: enums for content actions, file path modes, login and machine
 * activation states, error codes and playlist sync results, plus an interface for objects that
 * expose a Content. Four enums carry fixed GUIDs and are exposed to COM, while
 * FilePathGenerationMode is hidden from it.
 */
using Zenvirel.WebServices.Discovery;
using System.Runtime.InteropServices;

namespace Zenvirel.Platform
{
    /// <summary>
    /// The fixed Guid keeps this enum's COM identity stable across builds.
    /// </summary>
    [Guid("08690988-A9D3-4748-8D0C-285B6E7DDA77")]
    [ComVisible(true)]
    public enum ContentAction
    {
        /// <summary>
        /// Values are implicit, starting at zero, so reordering members changes the numbers COM
        /// callers see.
        /// </summary>
        Sample,
        Stream,
        Download,
        CopyToPD,
        Own,
        NoChargeStream
    }

    [ComVisible(false)]
    public enum FilePathGenerationMode
    {
        WindowsMediaPlayer,
        PerformerDigital
    }
    public interface IContentProvider
    {
        Content Content { get; }
    }

    [Guid("503C28CE-F1B8-400c-85F1-8FE4BD9763A9")]
    [ComVisible(true)]
    public enum LoginState
    {
        LoggedOut,
        LoggingIn,
        LoggedIn
    }

    [ComVisible(true), Guid("D61C0947-85F1-4026-8D92-7D139E00D625")]
    public enum MachineActivationState
    {
        ActiveForDownload,
        CanBeActivatedForDownload,
        CannotBeActivatedForDownload,
        CanBeSwappedForDownload
    }

    [Guid("DAEA2D10-2874-4096-BB58-F24F4221EEE5"), ComVisible(true)]
    public enum PlatformError
    {
        /// <summary>
        /// Codes are explicit and run consecutively, one apart, so reordering members leaves them
        /// unchanged.
        /// </summary>
        E_UNKNOWN_ERROR = -2147180544,
        E_INVALID_REQUEST = -2147180543,
        E_ALREADY_LOGGEDIN = -2147180542,
        E_MACHINE_DEACTIVATION_LIMIT = -2147180541,
        E_NO_PAID_SUBSCRIPTION = -2147180540,
        E_ALREADY_HAVE_TRIAL = -2147180539,
        E_SUBSCRIPTION_LIMIT = -2147180538,
        E_ACCOUNT_SUSPENDED = -2147180537,
        E_LOGIN_REQUIRED = -2147180536,
        E_MACHINE_ACTIVATION_DENIED = -2147180535,
        E_CLIENT_UPDATE_REQUIRED = -2147180534,
        E_AUTHENTICATION_FAILED = -2147180533,
        E_WMP_UPDATE_REQUIRED = -2147180532,
        E_DRM_UPDATE_REQUIRED = -2147180531,
        E_SERVER_ERROR = -2147180530,
        E_CONTENT_RIGHT_NOT_AVAILABLE = -2147180529
    }

    public enum PlaylistSyncState
    {
        Matches,
        ClientOnly,
        ServerOnly,
        ClientNewer,
        ServerNewer
    }
}
