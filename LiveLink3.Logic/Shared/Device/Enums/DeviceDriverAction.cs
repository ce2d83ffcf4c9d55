namespace LiveLink3.Shared.Device.Enums;

/// <summary>
/// What the packaged device driver offers the machine.
/// </summary>
public enum DeviceDriverAction
{
    None,
    Install,
    Update,
}
