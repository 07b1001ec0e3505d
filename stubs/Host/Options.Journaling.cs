// Stand-in for the host CAD program: its journal playback option.
namespace Host
{
    public partial class Options
    {
        /// <summary>A journal whose add-in events are played back into the add-ins' windows (--playback).</summary>
        public string PlaybackPath;
    }
}
