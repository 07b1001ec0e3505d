/*
 * Holds a 3D point as three single floats. Sequential layout keeps X, Y and Z in declared order
 * when marshalled, 12 bytes in all.
 */
using System.Runtime.InteropServices;

namespace SimulexNet
{
    //******************************************************************
    // 
    // Definition of basic data structures
    //
    //******************************************************************
    //***** FPOINT3D structure
    [StructLayout(LayoutKind.Sequential)]
    public struct FPOINT3D
    {
        public float X;
        public float Y;
        public float Z;

        //***** constructor
        public FPOINT3D(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }
}
