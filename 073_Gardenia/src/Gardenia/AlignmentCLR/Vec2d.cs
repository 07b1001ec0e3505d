/*
 * Plain managed pair of doubles with read-write X and Y. It holds no native pointer, and both
 * values start at 0.
 */
namespace Gardenia.AlignmentCLR
{
    public class Vec2d
    {
        double _x;

        double _y;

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
    }
}
