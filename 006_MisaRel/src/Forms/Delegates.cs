using System;
using System.Windows.Forms;

namespace MisaRel.Forms
{
    /// <summary>A button handler of the calibration form that AdvancedActionForm forwards a click to.</summary>
    public delegate void DelegateEventHandler(object sender, EventArgs e);
}
