namespace SelbeNor.Properties
{
    /// <summary>The program's resources: status images, connection pictures and Word report templates.</summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("SelbeNor.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap check
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("check"))); }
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

        internal static System.Drawing.Bitmap danger
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("danger"))); }
        }

        internal static System.Drawing.Bitmap error
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("error"))); }
        }

        internal static System.Drawing.Bitmap icoLoading
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("icoLoading"))); }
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

        internal static System.Drawing.Bitmap warning
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("warning"))); }
        }

        internal static System.Drawing.Bitmap SinutestBLANKConnectionTest
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("SinutestBLANKConnectionTest"))); }
        }

        internal static System.Drawing.Bitmap SinutestHATCHeckerConnectionTest
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("SinutestHATCHeckerConnectionTest"))); }
        }

        internal static System.Drawing.Bitmap SinutestLEAKCheckerConnectionTest
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("SinutestLEAKCheckerConnectionTest"))); }
        }

        internal static System.Drawing.Bitmap SinutestLUBECheckerConnectionTest
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("SinutestLUBECheckerConnectionTest"))); }
        }

        internal static System.Drawing.Bitmap SinutestTIGHTCheckerConnectionTest
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("SinutestTIGHTCheckerConnectionTest"))); }
        }

        internal static System.Drawing.Bitmap SinutestTKSU10ConnectionTest
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("SinutestTKSU10ConnectionTest"))); }
        }

        internal static System.Drawing.Bitmap SinutestTLGU10ConnectionTest
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("SinutestTLGU10ConnectionTest"))); }
        }

        internal static System.Drawing.Bitmap SinutestTRAPCheckerConnectionTest
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("SinutestTRAPCheckerConnectionTest"))); }
        }

        internal static System.Drawing.Bitmap SinutestULTRACheckerConnection
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("SinutestULTRACheckerConnection"))); }
        }

        internal static byte[] Calibration_Checker_EN
        {
            get { return ((byte[])(ResourceManager.GetObject("Calibration_Checker_EN"))); }
        }

        internal static byte[] Calibration_Checker_PRISAVIO_EN
        {
            get { return ((byte[])(ResourceManager.GetObject("Calibration_Checker_PRISAVIO_EN"))); }
        }
    }
}
