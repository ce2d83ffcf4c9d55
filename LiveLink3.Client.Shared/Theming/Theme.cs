namespace LiveLink3.Client.Shared.Theming;

/// <summary>
/// Sizes on MudBlazor's spacing scale, by the view that uses them.
/// </summary>
public static class Theme
{
    public static class Update
    {
        public const int FloatingCardPadding = 4;
        public const int CardToButtonSpacing = 4;
    }
}
