/*
 * Carries a fixed description of the main display, namely its density, width, height and
 * orientation. All of these are set by the constructor and never change afterwards.
 */
using Pelvilix.Enums;

namespace Pelvilix.Models
{
    /// <summary>
    /// The main display, in pixels.
    /// </summary>
    public class MainDisplayInfo
    {
        public MainDisplayInfo(double density, double width, double height, enOrientation orientation)
        {
            Density = density;
            Width = width;
            Height = height;
            Orientation = orientation;
        }

        public double Density { get; }

        public double Width { get; }

        public double Height { get; }

        public enOrientation Orientation { get; }
    }
}
