using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace IWshRuntimeLibrary {
	/// <summary>
	/// The Windows Script Host shell (IWshShell3), created through its CoClass. Only CreateShortcut
	/// is declared, so calls go through IDispatch by DispId.
	/// </summary>
	[Guid("41904400-BE18-11D3-A28B-00104BD35090")]
	[TypeIdentifier]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[CoClass(typeof(WshShellClass))]
	public interface WshShell {
		/// <summary>
		/// Returns the IWshShortcut object for the .lnk path; nothing is written before its Save.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1002)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object CreateShortcut([MarshalAs(UnmanagedType.BStr), In] string PathLink);
	}

	[Guid("72C24DD5-D70A-438B-8A42-98424B88AFB8")]
	[ComImport]
	public class WshShellClass {
	}
}
