/*
 * Holds small shared enums and a P/Invoke to dwmapi's export at ordinal 127. Because PreserveSig
 * is false, a failing HRESULT surfaces as an exception.
 */
using System.Runtime.InteropServices;


namespace Tekken7Toolkit
{
	public enum ControlEventType
	{
		None,
		Click,
		MouseHover,
		MouseLeave,
		MouseEnter,
	}

	/// <summary>
	/// Field order and types must match the native layout, since the ordinal call fills this struct
	/// in place.
	/// </summary>
	internal struct DWM_COLORIZATION_PARAMS
	{
		public uint clrColor;
		public uint clrAfterGlow;
		public uint nIntensity;
		public uint clrAfterGlowBalance;
		public uint clrBlurBalance;
		public uint clrGlassReflectionIntensity;
		public bool fOpaque;
	}
	public enum StringGenerationMethod
	{
		None,
		Any,
		Lengthy,
	}

	internal static class NativeMethods
	{
		[DllImport("dwmapi.dll", EntryPoint = "#127", PreserveSig = false)]
		internal static extern void DwmGetColorizationParameters(out DWM_COLORIZATION_PARAMS parameters);
	}
}
