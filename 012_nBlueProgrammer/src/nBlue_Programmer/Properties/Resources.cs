namespace nBlue_Programmer.Properties
{
    /// <summary>
    /// Images the forms use. The module picture is not in the tree: BR_LE41 is a blank
    /// placeholder of the picture box's size, drawn here.
    /// </summary>
    internal class Resources
    {
        internal static global::System.Drawing.Bitmap BR_LE41
        {
            get
            {
                global::System.Drawing.Bitmap bmp = new global::System.Drawing.Bitmap(100, 82);
                using (global::System.Drawing.Graphics g = global::System.Drawing.Graphics.FromImage(bmp))
                {
                    g.Clear(global::System.Drawing.SystemColors.Control);
                }
                return bmp;
            }
        }
    }
}
