namespace MimeLia.Properties
{
    /// <summary>The program's resources: status images and the Word report templates.</summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("MimeLia.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap circle_question
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("circle_question"))); }
        }

        internal static System.Drawing.Bitmap circle_warning_orange
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("circle_warning_orange"))); }
        }

        internal static System.Drawing.Bitmap circle_warning_yellow
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("circle_warning_yellow"))); }
        }

        internal static System.Drawing.Bitmap refresh
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("refresh"))); }
        }

        internal static System.Drawing.Bitmap status_checked
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("status_checked"))); }
        }

        internal static System.Drawing.Bitmap status_question
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("status_question"))); }
        }

        internal static System.Drawing.Bitmap status_unchecked
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("status_unchecked"))); }
        }

        internal static byte[] Calibration340Report
        {
            get { return global::System.Convert.FromBase64String(ResourceManager.GetString("Calibration340Report")); }
        }

        internal static byte[] Calibration340ReportPRISAVIO
        {
            get { return global::System.Convert.FromBase64String(ResourceManager.GetString("Calibration340ReportPRISAVIO")); }
        }
    }
}
