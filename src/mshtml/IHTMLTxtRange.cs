/*
 * Declares only the text property of the MSHTML text range, marshaled as BSTR both ways, so
 * callers can read or replace a range's text.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace mshtml
{
	[ComImport, TypeIdentifier, Guid("3050F220-98B5-11CF-BB82-00AA00BDCE0B")]
	public interface IHTMLTxtRange
	{
		[DispId(1004)]
		string text
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1004)] [return: MarshalAs(UnmanagedType.BStr)]
			get;

			[MethodImpl(MethodImplOptions.InternalCall), DispId(1004)] [param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}
	}
}
