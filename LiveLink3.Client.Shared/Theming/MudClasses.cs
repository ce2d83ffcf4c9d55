namespace LiveLink3.Client.Shared.Theming;

/// <summary>
/// MudBlazor's spacing classes, by the size on its spacing scale.
/// </summary>
public static class MudClasses
{
    public static string PaddingOutside(int size) => $"pa-{size}";

    public static string PaddingTop(int size) => $"pt-{size}";
}
