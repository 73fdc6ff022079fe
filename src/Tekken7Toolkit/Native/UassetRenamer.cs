/*
 * Exposes the native cdecl SwapFiles export of Tekken7ToolkitLib.dll, which takes three strings
 * and returns a bool.
 */
using System.Runtime.InteropServices;

namespace Tekken7Toolkit.Native
{
    public static class UassetRenamer
    {
        [DllImport("Tekken7ToolkitLib.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "SwapFiles")]
        public static extern bool SwapFiles(string str1, string str2, string newFile);
    }
}
