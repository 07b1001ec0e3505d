using System.Runtime.InteropServices;

namespace SimulexNet
{
    //*******************************************************************
    // 
    // Definition of basic data structures
    //
    //*******************************************************************
    //***** EXIT structure
    [StructLayout(LayoutKind.Sequential)]
    public struct EXIT
    {
        /// <summary>
        /// The marshaller sends exactly 20 bytes here, so the array given to it must hold at least
        /// that many; a name longer than that is cut by the copy below.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public byte[] name; // array containing the code (name) of the exit
        /// <summary>
        /// Goes with NumUsers: residents of an Exit family give 0 users, residents of a Shops
        /// family give more than 0.
        /// </summary>
        public ushort TypeNumFlag; // Used to distinguish between Exit residents families and Shops residents families
        public float x;
        public float y;
        public float angle; // with respect to East, in radiants
        public float width; // width for all users of exit
        public int NumUsers; // total number of users subject to width constraint (0 for Exit residents, >0 for Shops residents)

        //***** constructor
        public EXIT(string exit_name, ushort flag, float x1, float y1, float ang, float wid, int users)
        {
            // We use the ASCII enconding because we need one byte per char
            name = new byte[Util.maxChar];
            // At most Util.maxChar - 1 chars are copied, so a name that fills the buffer still
            // leaves a zero byte at the end to terminate it.
            int num = exit_name.Length < Util.maxChar ? exit_name.Length : Util.maxChar - 1;
            // Characters outside ASCII become '?', one byte each.
            System.Text.Encoding.ASCII.GetBytes(exit_name.ToCharArray(), 0, num, name, 0);

            TypeNumFlag = flag;
            this.x = x1;
            this.y = y1;
            this.angle = ang;
            this.width = wid;
            this.NumUsers = users;
        }
    }
}
