/*
 * Tells the WinRT interop layer which COM interface this managed type exposes: one entry for the
 * XAML member methods.
 */
using System.Runtime.InteropServices;

internal sealed class WinRTExposedTypeDetails : WinRT.IWinRTExposedTypeDetails
{
    public WinRTExposedTypeDetails() { }

    public ComWrappers.ComInterfaceEntry[] GetExposedInterfaces() =>
    [
        new()
        {
            IID = ABI.Microsoft.UI.Xaml.Markup.IXamlMemberMethods.IID,
            Vtable = ABI.Microsoft.UI.Xaml.Markup.IXamlMemberMethods.AbiToProjectionVftablePtr
        }
    ];
}
