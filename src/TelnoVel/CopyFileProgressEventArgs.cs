using System;

namespace TelnoVel
{
    /// <summary>
    /// Percent runs from 0 to MaxPercent.
    /// </summary>
    public class CopyFileProgressEventArgs : EventArgs
    {
        public int Percent { get; private set; }
        /// <summary>
        /// The updaters set this to 100, because Percent is already divided by the step count.
        /// </summary>
        public int MaxPercent { get; private set; }

        public CopyFileProgressEventArgs(int perc, int maxPerc)
        {
            this.Percent = perc;
            this.MaxPercent = maxPerc;
        }
    }

}
