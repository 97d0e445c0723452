// Stand-in for the device's on-screen keyboard (Microsoft.WindowsCE.Forms.InputPanel of the
// compact framework). The device is not rebuilt: the panel only keeps its Enabled state.
using System;

namespace Microsoft.WindowsCE.Forms
{
    public class InputPanel
    {
        private bool FEnabled;

        public event EventHandler EnabledChanged;

        public bool Enabled
        {
            get { return FEnabled; }
            set
            {
                if (FEnabled == value)
                    return;
                FEnabled = value;
                if (EnabledChanged != null)
                    EnabledChanged(this, EventArgs.Empty);
            }
        }
    }
}
