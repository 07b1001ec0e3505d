// Stand-in for the native half of the modeling engine's .NET wrapper (part 079, WSMDotNetWrapper): the
// engine's value types (WSM::Transf3d, Line3d, Interval3d, Plane, Color, UnitVector3d) that the managed
// classes hold through pointers, and the native helper functions (WSMApiWraper) that create, read and
// delete them. A transform is a real 4x4 matrix in unmanaged memory (identity when created); the other
// types only keep their storage.
using System;
using System.Runtime.InteropServices;
using WSMDotNetWrapper;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("AXMConverters")]

namespace WSM
{
    public unsafe struct Transf3d { public fixed double m[16]; }
    public unsafe struct Line3d { public fixed double v[6]; }
    public unsafe struct Interval3d { public fixed double v[6]; }
    public unsafe struct Plane { public fixed double v[4]; }
    public struct Color { public uint rgba; }
    public struct UnitVector3d { public double x, y, z; }

    public static unsafe class WSMApiWraper
    {
        private static void* Alloc(int size)
        {
            IntPtr p = Marshal.AllocHGlobal(size);
            byte* b = (byte*)p;
            for (int i = 0; i < size; i++) b[i] = 0;
            return (void*)p;
        }

        private static void Free(void* p)
        {
            if (p != null) Marshal.FreeHGlobal((IntPtr)p);
        }

        public static void* createTransf3d()
        {
            Transf3d* t = (Transf3d*)Alloc(sizeof(Transf3d));
            for (int i = 0; i < 4; i++) t->m[i * 4 + i] = 1.0;
            return t;
        }
        public static void deleteTransf3d(Transf3d* t) => Free(t);
        public static double getTransf3dValue(Transf3d* t, ulong i, ulong j) => t->m[(int)(i * 4 + j)];
        public static void setTransf3dValue(Transf3d* t, ulong i, ulong j, double value) => t->m[(int)(i * 4 + j)] = value;

        public static void* createLine3d() => Alloc(sizeof(Line3d));
        public static void deleteLine3d(Line3d* l) => Free(l);
        public static bool isLine3dValid(Line3d* l) => l->v[3] != 0 || l->v[4] != 0 || l->v[5] != 0;

        public static void* createInterval3d() => Alloc(sizeof(Interval3d));
        public static void* createInterval3d(int value)
        {
            Interval3d* r = (Interval3d*)Alloc(sizeof(Interval3d));
            for (int i = 0; i < 6; i++) r->v[i] = value;
            return r;
        }
        public static void deleteInterval3d(Interval3d* r) => Free(r);
        public static bool isInterval3dNull(Interval3d* r) => r->v[0] > r->v[3] || r->v[1] > r->v[4] || r->v[2] > r->v[5];
        public static void initInterval3d(Interval3d* r)
        {
            for (int i = 0; i < 3; i++) { r->v[i] = double.MaxValue; r->v[i + 3] = -double.MaxValue; }
        }
        public static void enlargeInterval3d(Interval3d* r, double howMuch)
        {
            for (int i = 0; i < 3; i++) { r->v[i] -= howMuch; r->v[i + 3] += howMuch; }
        }
        public static double getInterval3dLength(Interval3d* r, int i) => r->v[i + 3] - r->v[i];
        public static double getInterval3dLength(Interval3d* r) => Math.Sqrt(getInterval3dLengthSqrd(r));
        public static double getInterval3dLengthSqrd(Interval3d* r)
        {
            double s = 0;
            for (int i = 0; i < 3; i++) s += getInterval3dLength(r, i) * getInterval3dLength(r, i);
            return s;
        }
        public static double getInterval3dVolume(Interval3d* r) => getInterval3dLength(r, 0) * getInterval3dLength(r, 1) * getInterval3dLength(r, 2);
        public static double getInterval3dArea(Interval3d* r)
        {
            double a = getInterval3dLength(r, 0), b = getInterval3dLength(r, 1), c = getInterval3dLength(r, 2);
            return 2 * (a * b + b * c + a * c);
        }
        public static double getInterval3dPerimeter(Interval3d* r) => 4 * (getInterval3dLength(r, 0) + getInterval3dLength(r, 1) + getInterval3dLength(r, 2));

        public static void* createPlane() => Alloc(sizeof(Plane));
        public static void deletePlane(Plane* p) => Free(p);
        public static bool isPlaneValid(Plane* p) => p->v[0] != 0 || p->v[1] != 0 || p->v[2] != 0;
        public static bool isPlaneEqual(Plane* a, Plane* b, double dTol, double aTol)
        {
            for (int i = 0; i < 4; i++) if (Math.Abs(a->v[i] - b->v[i]) > (i == 3 ? dTol : aTol)) return false;
            return true;
        }
        public static bool isPlaneEquivalent(Plane* a, Plane* b, double dTol, double aTol)
        {
            if (isPlaneEqual(a, b, dTol, aTol)) return true;
            for (int i = 0; i < 4; i++) if (Math.Abs(a->v[i] + b->v[i]) > (i == 3 ? dTol : aTol)) return false;
            return true;
        }
        public static void negatePlane(Plane* p)
        {
            for (int i = 0; i < 4; i++) p->v[i] = -p->v[i];
        }

        public static void deleteColor(Color* c) => Free(c);
    }

    public static unsafe class APIClassConvert
    {
        public static APIUnitVector3d Convert(UnitVector3d* v) => new APIUnitVector3d(v->x, v->y, v->z, false);
    }
}
