// Stand-in for the client's Windows host, the WinUI window that holds a BlazorWebView, which cannot run
// here. It is an ASP.NET Core app on this machine's loopback that makes the client's one registration and
// renders the client's root component (Main) interactively in a browser; nothing else.
using LiveLink3.Client.WindowsHost;

var builder = WebApplication.CreateBuilder(args);
builder.WebHost.UseUrls(builder.Configuration["urls"] ?? "http://127.0.0.1:5080");
// Serves the packages' static files (MudBlazor's) from the build output in any environment.
builder.WebHost.UseStaticWebAssets();
builder.Services.AddRazorComponents().AddInteractiveServerComponents();
builder.Services.AddLiveLinkClient();

var app = builder.Build();
app.UseAntiforgery();
app.MapStaticAssets();
app.MapRazorComponents<HostPage>().AddInteractiveServerRenderMode();
app.Run();
