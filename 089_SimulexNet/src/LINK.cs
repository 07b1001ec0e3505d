/*
 * Describes a door that links a floor position to a staircase position, each with its own angle,
 * plus the door width, 50 flags and a user count. Fields are laid out in sequence so the struct
 * can be marshalled as one fixed-size block; the constructor fills every field, copying the name
 * as bytes.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace SimulexNet
{
    //******************************************************************
    // 
    // Definition of basic data structures
    //
    //******************************************************************
    //***** LINK structure
    [StructLayout(LayoutKind.Sequential)]
    public struct LINK
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        byte[] name;
        short WhichFloor;
        float FloorX;
        float FloorY;
        float FloorAngle;
        short WhichStaircase;
        float StaircaseX;
        float StaircaseY;
        float StaircaseAngle;
        float DoorWidth;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
        ushort[] SourceWindowFlag;
        int NumUsers;

        //***** constructor
        public LINK(string link_name, short floor, float x1, float y1, float angle1,
                    short staircase, float x2, float y2, float angle2,
                    float width,
                    ushort[] flag, int users)
        {
            // We use the ASCII enconding because we need one byte per char
            name = new byte[Util.maxChar];
            // A name of Util.maxChar characters or more keeps only maxChar-1 of them, so at least
            // the last byte stays zero as a terminator.
            int num = link_name.Length < Util.maxChar ? link_name.Length : Util.maxChar - 1;
            System.Text.Encoding.ASCII.GetBytes(link_name.ToCharArray(), 0, num, name, 0);

            WhichFloor = floor;
            FloorX = x1;
            FloorY = y1;
            FloorAngle = angle1;

            WhichStaircase = staircase;
            StaircaseX = x2;
            StaircaseY = y2;
            StaircaseAngle = angle2;

            DoorWidth = width;

            // Stores the caller's array reference, so later changes to that array show here.
            SourceWindowFlag = flag;
            NumUsers = users;
        }
    }
}
