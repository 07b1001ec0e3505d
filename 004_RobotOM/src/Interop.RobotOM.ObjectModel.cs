using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace RobotOM
{
	// The object model that parts 030, 084 and 112 reach through this namespace. Part 109 (namespace
	// KernelOM) holds part of it: members taken from there keep its DispIds; the rest are declared
	// with the members those callers use. The interface IDs of this library are not in these
	// sources, so none of these is ComImport.

	public interface RobotApplication
	{
		IRobotProject Project { get; }

		int Interactive { get; set; }
	}

	public interface IRobotProject
	{
		IRobotStructure Structure { get; }

		IRJointConnectionServer Connections { get; }

		RobotProjectComponentMngr ComponentMngr { get; }
	}

	public interface IRobotStructure
	{
		IRobotSelectionFactory Selections { get; }
	}

	public interface IRobotSelectionFactory
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743810)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RobotSelection Get([In] IRobotObjectType obj_type);
	}

	public interface RobotSelection
	{
		int Count { get; }

		[DispId(1610743819)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int Get([In] int _idx);
	}

	// Selection filters; the callers pass -1, all object types, and name no member.
	public enum IRobotObjectType
	{
	}

	public interface IRobotParamServer
	{
	}

	public interface IRobotParamSchema
	{
		void GetParam(int _obj_num, [MarshalAs(UnmanagedType.BStr)] string _name, [MarshalAs(UnmanagedType.BStr)] out string _value);

		void SetParam(int _obj_num, [MarshalAs(UnmanagedType.BStr)] string _name, [MarshalAs(UnmanagedType.BStr)] string _value);
	}

	public interface RobotProjectComponentMngr
	{
		int LevelCount { get; }

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetLevelName(int _idx);

		IRobotCollection Get(IRobotProjectComponentType _type, [MarshalAs(UnmanagedType.BStr)] string _level_name);
	}

	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IRobotCollection
	{
		int Count { get; }

		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object Get([In] int idx);
	}

	public interface IRobotProjectComponent
	{
		object Data { get; }
	}

	public enum IRobotProjectComponentType
	{
		I_PCT_BEAM = 3,
		I_PCT_COLUMN = 4,
		I_PCT_FOOT = 5,
		I_PCT_JOINT = 6,
		I_PCT_DRAWING = 7,
		I_PCT_BWALL = 8,
		I_PCT_SLAB = 9,
		I_PCT_RETAINING_WALL = 10,
		I_PCT_CONTINUOUS_FOOT = 11,
		I_PCT_CONCRETE_JOINT = 12,
		I_PCT_WALL = 13,
	}

	public interface IRJointConnectionServer
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743812)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IRJointConnection Get([In] int num);
	}

	public interface IRJointConnection
	{
	}

	public interface IRJointKnee : IRJointConnection
	{
		IRJointKneeType KneeType { get; }
	}

	public interface RJointKnee : IRJointKnee
	{
	}

	// The first three as in part 109; the two knee types part 030 tests are named there only, so
	// they take the following values.
	public enum IRJointKneeType
	{
		I_JKT_BEAM2BEAM = 0,
		I_JKT_BEAM2COLUMN = 1,
		I_JKT_BEAM2COLUMN_CONTINUE = 2,
		I_JKT_I_BOTH_FLANGES_WELDED,
		I_JKT_I_MAX_FLANGES_BOLTED,
	}

	public interface IRJointPinnedColumnBase : IRJointConnection
	{
	}

	public interface RJointPinnedColumnBase : IRJointPinnedColumnBase
	{
	}

	public interface IRJointFixedColumnBase : IRJointConnection
	{
	}

	public interface RJointFixedColumnBase : IRJointFixedColumnBase
	{
	}
}
