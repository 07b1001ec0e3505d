using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
	// Token: 0x02000482 RID: 1154
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	[ComImport]
	[Guid("2B0945FD-329B-4B55-8AB8-02AA8558868C")]
	public interface IRobotBar : IRobotDataObject
	{
		// Token: 0x06002616 RID: 9750
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743809)]
		void SetLabel([In] IRobotLabelType lab_type, [In] [MarshalAs(UnmanagedType.BStr)] string lab_name);

		// Token: 0x06002617 RID: 9751
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743810)]
		int HasLabel([In] IRobotLabelType lab_type);

		// Token: 0x06002618 RID: 9752
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743811)]
		void RemoveLabel([In] IRobotLabelType lab_type);

		// Token: 0x06002619 RID: 9753
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743812)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetLabelName([In] IRobotLabelType lab_type);

		// Token: 0x0600261A RID: 9754
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743813)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IRobotLabel GetLabel([In] IRobotLabelType lab_type);

		// Token: 0x0600261B RID: 9755
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743814)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IRobotCollection GetLabels();

		// Token: 0x0600261C RID: 9756
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809360)]
		void SetSection([In] [MarshalAs(UnmanagedType.BStr)] string _section_name, [In] bool _reverse);

		// Token: 0x0600261D RID: 9757
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809367)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RobotSelection GetSimpleBars();

		// Token: 0x0600261E RID: 9758
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809370)]
		void SetOffset([In] [MarshalAs(UnmanagedType.BStr)] string _offset_name, [In] bool _reverse);

		// Token: 0x0600261F RID: 9759
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809371)]
		void ChangeOrientation();

		// Token: 0x06002620 RID: 9760
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809372)]
		void SetOrientation([In] IRobotGeoCoordinateAxisSense _dir);

		// Token: 0x06002621 RID: 9761
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809375)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		void GetLocalMtx(out double _m00, out double _m01, out double _m02, out double _m10, out double _m11, out double _m12, out double _m20, out double _m21, out double _m22);

		// Token: 0x06002622 RID: 9762
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809376)]
		double CalcGamma([In] double _local_Z_x, [In] double _local_Z_y, [In] double _local_Z_z);

		// Token: 0x06002623 RID: 9763
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809380)]
		void GetElemsData([In] [MarshalAs(UnmanagedType.Interface)] RobotBarElementDataSet _ret_data);

		// Token: 0x06002624 RID: 9764
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809387)]
		void GetLCS([In] [MarshalAs(UnmanagedType.Interface)] RobotGeoPoint3D _x, [In] [MarshalAs(UnmanagedType.Interface)] RobotGeoPoint3D _y, [In] [MarshalAs(UnmanagedType.Interface)] RobotGeoPoint3D _z);
	}
}
