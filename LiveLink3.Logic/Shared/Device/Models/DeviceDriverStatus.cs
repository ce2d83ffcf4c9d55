using LiveLink3.Shared.Device.Enums;

namespace LiveLink3.Shared.Device.Models;

/// <summary>
/// The installed driver's version, the packaged one's (null when no package ships beside the app)
/// and what the package offers.
/// </summary>
public sealed record DeviceDriverStatus(Version? InstalledVersion, Version? PackagedVersion, DeviceDriverAction Action);
