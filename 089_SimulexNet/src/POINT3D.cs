/*
 * Same fields, order and 12-byte sequential layout as FPOINT3D: three single floats X, Y and Z,
 * set together by the constructor.
 */
using System.Runtime.InteropServices;

namespace SimulexNet
{
    //******************************************************************
    // 
    // Definition of basic data structures
    //
    //******************************************************************
    //***** POINT3D structure
    [StructLayout(LayoutKind.Sequential)]
    public struct POINT3D
    {
        public float X;
        public float Y;
        public float Z;

        //***** constructor
        public POINT3D(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }
}
