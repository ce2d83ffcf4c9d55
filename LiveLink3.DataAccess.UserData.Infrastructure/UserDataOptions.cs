/*
 * Holds a single setting, the application folder name, as an immutable record with value equality.
 */
namespace LiveLink3.DataAccess.UserData.Infrastructure;

public sealed record UserDataOptions(string AppFolderName);
