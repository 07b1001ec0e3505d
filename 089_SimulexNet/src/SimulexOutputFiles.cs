using System.Runtime.InteropServices;

namespace SimulexNet
{
    //******************************************************************
    // 
    // Definition of basic data structures
    //
    //******************************************************************
    
    //***** POSITION structure
    [StructLayout(LayoutKind.Sequential)]
    public struct POSITION
    {
        /// <summary>
        /// One 16-bit value holding the flag, the user type and the metering point number.
        /// </summary>
        ushort flagTypeNumMP;  // which flag - type of user - number of the metering point (if any)
        /// <summary>
        /// Pads the two 16-bit fields to 4 bytes, so the floats in the vector start on a 4-byte
        /// boundary in the written record.
        /// </summary>
        ushort reserved;       // This is needed to be able to properly write the structure
        PERSONVECTOR personVector;

        public POSITION(ushort flag, ushort res, PERSONVECTOR pVect)
        {
            flagTypeNumMP = flag;
            reserved = res;
            personVector = pVect;
        }

        public ushort FlagTypeNumMP
        {
            // Normally we only need the getter
            get { return flagTypeNumMP; }
            set { flagTypeNumMP = value; }
        }

        /// <summary>
        /// Write-only property: reserved can only be read through the fixed layout.
        /// </summary>
        public ushort Res
        {
            // Normally we only need the setter
            set { reserved = value; }
        }

        public PERSONVECTOR PersonVector
        { 
            get { return personVector; } 
            set { personVector = value; } 
        }
    }
    
    //***** PERSONVECTOR structure
    [StructLayout(LayoutKind.Sequential)]
    public struct PERSONVECTOR
    {
        /// <summary>
        /// Field order sets the native layout, five 4-byte floats in a row; reordering them changes
        /// the record.
        /// </summary>
        float x0;
        float y0;
        float z0;
        /// <summary>
        /// Radians, measured from East as in EXIT.angle.
        /// </summary>
        float angleRad;   // in radiants
        float speedMS;    // speed in m/s

        public PERSONVECTOR(float x, float y, float z, float angle, float speed)
        {
            x0 = x;
            y0 = y;
            z0 = z;
            angleRad = angle;
            speedMS = speed;
        }

        public float X
        {
            get { return x0; }
            set { x0 = value; }
        }

        public float Y
        {
            get { return y0; }
            set { y0 = value; }
        }

        public float Z
        {
            get { return z0; }
            set { z0 = value; }
        }

        public float Angle
        {
            get { return angleRad; }
            set { angleRad = value; }
        }

        public float Speed
        {
            get { return speedMS; }
            set { speedMS = value; }
        }
    }
}
