using Microsoft.AspNetCore.Components;

/// <summary>
/// One update prompt, shown as a card. The version and the actions arrive as
/// parameters so this component stays presentation only.
/// </summary>
public sealed partial class UpdateDialog : ComponentBase
{
    [Parameter, EditorRequired] public string Version { get; set; } = string.Empty;
    [Parameter] public EventCallback OnYes { get; set; }
    [Parameter] public EventCallback OnLater { get; set; }
    [Parameter] public EventCallback OnNo { get; set; }
}
