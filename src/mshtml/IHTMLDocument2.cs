/*
 * Declares just the selection property of the MSHTML document COM interface as a type-equivalent
 * local interface, bound by dispatch ID 1017.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace mshtml
{
	[ComImport, TypeIdentifier, Guid("332C4425-26CB-11D0-B483-00C04FD90119")]
	public interface IHTMLDocument2 : IHTMLDocument
	{
		[DispId(1017)]
		IHTMLSelectionObject selection
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1017)] [return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
	}
}
