/*
 * Holds a three-dimensional vector on the COM server, which can be read and written one coordinate
 * at a time or all three at once.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Robin
{
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	[Guid("7A705CBD-70A9-44E9-B084-AA819CFE975A")]
	[ComImport]
	public interface IGeoVector
	{
		[DispId(1)]
		double X
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[DispId(1)]
			set;
		}

		[DispId(2)]
		double Y
		{
			[DispId(2)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			set;
		}

		[DispId(3)]
		double Z
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			get;
			[DispId(3)]
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// Sets X, Y and Z in one COM call instead of three separate property calls.
		/// </summary>
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetXYZ(double X, double Y, double Z);

		/// <summary>
		/// Returns all three coordinates through ref doubles, which C# requires to be initialized
		/// first, for example double x = 0, y = 0, z = 0; GetXYZ(ref x, ref y, ref z).
		/// </summary>
		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetXYZ(ref double pX, ref double pY, ref double pZ);
	}
}
