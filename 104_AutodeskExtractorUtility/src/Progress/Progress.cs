/*
 * Forwards a progress fraction to an optional receiver after clamping it to 0..1, e.g. 1.3 becomes
 * 1.0 and -0.2 becomes 0.0; NaN fails both comparisons and passes through unchanged. With a null
 * receiver, Set does nothing.
 */
using System;

namespace Autodesk.ExtractorUtility.Progress
{
    public class Progress
    {
        public Progress(IProgressReceiver receiver)
        {
            mReceiver = receiver;
        }

        public void Set(double value)
        {
            var adjustedValue = value;
            if (value < 0.0)
            {
                adjustedValue = 0.0;
            }
            else if (value > 1.0)
            {
                adjustedValue = 1.0;
            }
            if (mReceiver != null)
            {
                mReceiver.UpdateProgress(adjustedValue);
            }
        }

        IProgressReceiver mReceiver = null;
    }
}
