// Stands in for Microsoft.VisualBasic.PowerPacks.ShapeContainer (Visual Basic Power Packs, not
// served here): a plain transparent control that would host line/shape controls.
using System.Windows.Forms;

namespace Microsoft.VisualBasic.PowerPacks
{
    public class ShapeContainer : UserControl
    {
    }
}
