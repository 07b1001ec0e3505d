/*
 * Declares the COM-imported root interface of a structural model. It hands out typed collections
 * for storeys, members, openings, rooms, texts and loads, holds model-wide elevations and a room
 * flag, and forwards edit and maintenance commands to the native object. Every member is marked
 * InternalCall and given a DispId, so the runtime routes each call to the COM server instead of to
 * managed code. Early-bound callers reach a member through its vtable slot, and late-bound callers
 * reach it through IDispatch by that id. Interface results come back as runtime-callable wrappers
 * around the server's own objects.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Robin
{
	/// <summary>
	/// The Guid must equal the IID the server implements, because casting a COM object to this
	/// interface queries for exactly that id. Members must stay in their declared order, since the
	/// runtime maps them onto vtable slots in that order, after the IDispatch methods.
	/// </summary>
	[Guid("E1D166D1-5039-4BC5-8A68-8091A70D6110")]
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IGeoStructure
	{
		/// <summary>
		/// Like every collection property here, this one has only a getter, so callers can read the
		/// collection reference the server returns but can never replace it.
		/// </summary>
		[DispId(1)]
		IGeoStoreys Storeys
		{
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Takes and returns nothing. A failing HRESULT from the server, here or in any other
		/// member, surfaces as a COMException rather than as a return value.
		/// </summary>
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Initialize();

		[DispId(3)]
		IGeoBeams Beams
		{
			[DispId(3)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(4)]
		IGeoColumns Columns
		{
			[DispId(4)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(5)]
		IGeoWalls Walls
		{
			[DispId(5)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(6)]
		IGeoPlates Plates
		{
			[DispId(6)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(7)]
		IGeoFootPlates FootPlates
		{
			[DispId(7)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(8)]
		IGeoContFoots ContFoots
		{
			[DispId(8)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(9)]
		IGeoStairs Stairs
		{
			[DispId(9)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(10)]
		IGeoFoots Foots
		{
			[DispId(10)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(11)]
		IGeoSections Sections
		{
			[DispId(11)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(12)]
		IGeoMaterials Materials
		{
			[DispId(12)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(13)]
		IGeoObjects Objects
		{
			[DispId(13)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(14)]
		IGeoRooms Rooms
		{
			[DispId(14)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(15)]
		IGeoTexts Texts
		{
			[DispId(15)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(16)]
		IGeoFigures Figures
		{
			[DispId(16)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(17)]
		IGeoWindows Windows
		{
			[DispId(17)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(18)]
		IGeoDoors Doors
		{
			[DispId(18)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(19)]
		IGeoHoles Holes
		{
			[DispId(19)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// LockUpdate and UnlockUpdate are two independent COM calls, and nothing in the interface
		/// ties one to the other. A caller that pairs them has to do so itself, for example by
		/// calling UnlockUpdate in a finally block.
		/// </summary>
		[DispId(20)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void LockUpdate();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(21)]
		void UnlockUpdate();

		[DispId(22)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Normalize();

		/// <summary>
		/// The type is GeoStructureResults rather than IGeoStructureResults, yet it is still
		/// marshaled as an interface pointer.
		/// </summary>
		[DispId(23)]
		GeoStructureResults Results
		{
			[DispId(23)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(24)]
		IGeoPointLoads PointLoads
		{
			[DispId(24)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(25)]
		IGeoLinearLoads LinearLoads
		{
			[DispId(25)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(26)]
		IGeoPlanarLoads PlanarLoads
		{
			[DispId(26)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Passes a whole IGeoObjects collection to the server as one interface pointer and
		/// receives a single IGeoObject back from it.
		/// </summary>
		[DispId(27)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IGeoObject GroupObjects([MarshalAs(UnmanagedType.Interface)][In] IGeoObjects Objects);

		/// <summary>
		/// The getter and setter share DispId 28, as in every read-write property here, because
		/// IDispatch tells them apart by invoke kind, not by id.
		/// </summary>
		[DispId(28)]
		double ElevationOfRefHeight
		{
			[DispId(28)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(28)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(29)]
		double ElevationOfTerrain
		{
			[DispId(29)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(29)]
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(30)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void NormalizeStoreys();

		/// <summary>
		/// pType is passed by reference with an In direction, and the server's answer is converted
		/// from a BSTR into a .NET string.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(31)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetDefaultMaterial([In] ref IGeoObjectType pType);

		/// <summary>
		/// Identifies the object to remove by a plain int number that goes straight to the server.
		/// </summary>
		[DispId(32)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RemoveObject([In] int objNumber);

		/// <summary>
		/// In C# this is used as structure[n]. IndexerName renames only the underlying property, so
		/// reflection and other .NET languages see it as FindObjectByUniqueNumber.
		/// </summary>
		[DispId(33)]
		[IndexerName("FindObjectByUniqueNumber")]
		IGeoObject this[[In] int val]
		{
			[DispId(33)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(34)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RemoveObject2([In][MarshalAs(UnmanagedType.Struct)] object @object);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(35)]
		void MeshFiguresSynchronizeEdges();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(36)]
		void GenerateCalculationsStoreys();

		/// <summary>
		/// Both strings are sent as BSTRs, and the server's result comes back as a bool.
		/// </summary>
		[DispId(37)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool RunScript([In][MarshalAs(UnmanagedType.BStr)] string script, [In][MarshalAs(UnmanagedType.BStr)] string output);

		/// <summary>
		/// This read-write flag follows the same shared-DispId pattern as the elevation properties.
		/// </summary>
		[DispId(38)]
		bool IsRoomAuto
		{
			[DispId(38)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(38)]
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
	}
}
