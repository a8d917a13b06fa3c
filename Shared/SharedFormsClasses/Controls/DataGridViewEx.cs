using System.Windows.Forms;

namespace SharedFormsClasses.Controls
{
    /// <summary>The maker's DataGridView (017's TSonic9 form names it by an alias; no member of its own used yet).</summary>
    public partial class DataGridViewEx : DataGridView
    {
    }
}
