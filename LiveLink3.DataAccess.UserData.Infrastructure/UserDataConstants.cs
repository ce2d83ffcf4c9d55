namespace LiveLink3.DataAccess.UserData.Infrastructure;

/// <summary>
/// UserData-specific Id namespace constants.
/// User-added rows start at this namespace.
/// </summary>
public static class UserDataConstants
{
    public const long UserIdNamespaceStart = 1_000_000_000L;
    public const string UserDataFolderName = "UserData";
    public const string DatabaseFileName = "LiveLink3.user.db";
}
