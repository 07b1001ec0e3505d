/*
 * Maps a node status to the brush a WPF binding paints with, one way only: red for both error
 * kinds, blue for queued, yellow for warning, transparent for dead and active. Input that is not a
 * status throws, and a status outside the listed cases yields null.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;
using GenerativeDesign.Dynamo.GraphModel.Enums;

namespace GenerativeDesign.Dynamo.Visualization.Helpers.Converters
{
    [ValueConversion(typeof(NodeStatus), typeof(Brush))]
    public class StatusValueBrushConverter : IValueConverter
    {
        /// <summary>
        ///   Converts a <see cref="NodeStatus"/> to an appropiate <see cref="Brush"/>.
        /// </summary>
        /// <param name="value">A <see cref="NodeStatus"/> value.</param>
        /// <returns>A <see cref="Brush"/> corresponding to the given <see cref="NodeStatus"/>.</returns>  
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The type check comes before the cast, so a wrong input, null included, fails with a
            // named ArgumentException instead of an InvalidCastException.
            if (!(value is NodeStatus))
            {
                throw new ArgumentException("value not of type NodeStatus");
            }

            switch ((NodeStatus)value)
            {
                case NodeStatus.Dead:
                    return Brushes.Transparent;
                case NodeStatus.Error:
                    return Brushes.Red;
                case NodeStatus.ExecutionError:
                    return Brushes.Red;
                case NodeStatus.Queued:
                    return Brushes.Blue;
                case NodeStatus.Active:
                    return Brushes.Transparent;
                case NodeStatus.Warning:
                    return Brushes.Yellow;
            }

            // Reached only when the status matches no case above, for example a numeric value cast
            // to NodeStatus.
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
