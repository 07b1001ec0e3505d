/*
 * Plain managed triple of doubles with read-write X, Y and Z. Each starts at 0, and nothing ties
 * it to native memory.
 */
namespace Gardenia.AlignmentCLR
{
    public class Vec3d
    {
        double _x;

        double _y;

        double _z;

        public double X
        {
            get => _x;
            set => _x = value;
        }

        public double Y
        {
            get => _y;
            set => _y = value;
        }

        public double Z
        {
            get => _z;
            set => _z = value;
        }
    }
}
