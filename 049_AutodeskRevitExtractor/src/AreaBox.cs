/*
 * Holds a rectangle as X, Width, Y and Height with private setters, so values come only from the
 * constructor, and Newtonsoft.Json writes them under the lowercase keys x, width, y and height.
 */
using Newtonsoft.Json;

namespace Autodesk.RevitExtractor
{
    /// <summary>
    /// It's a transfer class for serialization of AreaBox
    /// </summary>
    public class AreaBox
    {
        /// <summary>
        /// Parameters come in the order x, width, y, height, not x, y, width, height, so positional
        /// callers must keep that order.
        /// </summary>
        public AreaBox(double x, double width, double y, double height)
        {
            X = x;
            Width = width;
            Y = y;
            Height = height;
        }

        [JsonProperty("x")]
        public double X { get; private set; }

        [JsonProperty("width")]
        public double Width { get; private set; }

        [JsonProperty("y")]
        public double Y { get; private set; }

        [JsonProperty("height")]
        public double Height { get; private set; }
    }
}
