/*
 * COM interop declarations let managed code create and call a COM object that takes and returns a
 * parameter array and exposes read-only IP address and port strings. The coclass, its dual
 * interface and the interface tagged with CoClass tie creation to one object, while the event
 * interfaces and provider wire up its connection-point event source, whose interface declares no
 * events.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
namespace ValdaTo;

[TypeLibType(TypeLibTypeFlags.FHidden)]
[ClassInterface(ClassInterfaceType.None)]
public sealed class _IMelvonorWSObjectEvents_SinkHelper : _IMelvonorWSObjectEvents
{
	public int m_dwCookie;

	internal _IMelvonorWSObjectEvents_SinkHelper()
	{
		m_dwCookie = 0;
	}
}
internal sealed class _IMelvonorWSObjectEvents_EventProvider : _IMelvonorWSObjectEvents_Event, IDisposable
{
	private IConnectionPointContainer m_ConnectionPointContainer;

	private ArrayList m_aEventSinkHelpers;

	private IConnectionPoint m_ConnectionPoint;

	/// <summary>
	/// Needs the container stored by the constructor. Afterwards m_ConnectionPoint holds the event
	/// interface's connection point, and the sink helper list starts empty.
	/// </summary>
	private void Init()
	{
		// FindConnectionPoint looks up the connection point by the event interface's ID.
		Guid riid = typeof(_IMelvonorWSObjectEvents).GUID;
		m_ConnectionPointContainer.FindConnectionPoint(ref riid, out m_ConnectionPoint);
		m_aEventSinkHelpers = new ArrayList();
	}

	public _IMelvonorWSObjectEvents_EventProvider(object pContainer)
	{
		// The cast throws InvalidCastException if pContainer does not implement
		// IConnectionPointContainer.
		m_ConnectionPointContainer = (IConnectionPointContainer)pContainer;
	}

	public void Dispose()
	{
		GC.SuppressFinalize(this);
	}
}
[Guid("BB246119-5EB4-4660-9100-D8F7F2E06D8B")]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
[ClassInterface(ClassInterfaceType.None)]
[ComSourceInterfaces("ValdaTo._IMelvonorWSObjectEvents\0\0")]
[ComImport]
public class MelvonorWSObjectClass : IMelvonorWSObject, MelvonorWSObject, _IMelvonorWSObjectEvents_Event
{
	/// <summary>
	/// InternalCall externs have no managed body, so the runtime forwards each call to the COM
	/// object under the listed DispId.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(1)]
	public virtual extern void SetParams([In] object[] pvParams);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(2)]
	public virtual extern void GetParams([MarshalAs(UnmanagedType.Struct)] out object pvParams);

	[DispId(3)]
	public virtual extern string bstrIPAddress
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		get;
	}

	[DispId(4)]
	public virtual extern string bstrPort
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		get;
	}
}
[Guid("5F9A1D4A-1A7C-4A70-AA27-AE77CE300810")]
[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
[ComImport]
public interface IMelvonorWSObject
{
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(1)]
	void SetParams([In] object[] pvParams);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(2)]
	void GetParams([MarshalAs(UnmanagedType.Struct)] out object pvParams);

	[DispId(3)]
	string bstrIPAddress
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		get;
	}

	[DispId(4)]
	string bstrPort
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		get;
	}
}
/// <summary>
/// Shares the dual interface's GUID, and CoClass lets `new MelvonorWSObject()` create a
/// MelvonorWSObjectClass instance.
/// </summary>
[Guid("5F9A1D4A-1A7C-4A70-AA27-AE77CE300810")]
[CoClass(typeof(MelvonorWSObjectClass))]
[ComImport]
public interface MelvonorWSObject : IMelvonorWSObject, _IMelvonorWSObjectEvents_Event
{
}
[Guid("35CDE318-3C44-49B4-B4AB-F926D961375C")]
[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
[TypeLibType(TypeLibTypeFlags.FDispatchable)]
[ComImport]
public interface _IMelvonorWSObjectEvents
{
}
[TypeLibType(TypeLibTypeFlags.FHidden)]
[ComEventInterface(typeof(_IMelvonorWSObjectEvents), typeof(_IMelvonorWSObjectEvents_EventProvider))]
public interface _IMelvonorWSObjectEvents_Event
{
}
