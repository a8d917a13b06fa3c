// Stand-in for Infragistics.Win.Misc (commercial control suite): UltraExpandableGroupBox as a
// GroupBox that collapses to its header (a click on the header toggles it) and its panel as a Panel.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    /// <summary>Group box whose contents fold away; ExpandedSize is its size when open.</summary>
    public class UltraExpandableGroupBox : GroupBox, ISupportInitialize
    {
        private const int HeaderHeight = 21;
        private bool m_expanded = true;

        public Size ExpandedSize { get; set; }

        public bool Expanded
        {
            get { return m_expanded; }
            set
            {
                m_expanded = value;
                foreach (Control c in Controls)
                    c.Visible = value;
                if (!ExpandedSize.IsEmpty)
                    Size = value ? ExpandedSize : new Size(ExpandedSize.Width, HeaderHeight);
            }
        }

        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            base.ScaleControl(factor, specified);
            ExpandedSize = new Size((int)Math.Round(ExpandedSize.Width * factor.Width), (int)Math.Round(ExpandedSize.Height * factor.Height));
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Y < HeaderHeight)
                Expanded = !Expanded;
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>The client panel of an UltraExpandableGroupBox.</summary>
    public class UltraExpandableGroupBoxPanel : Panel
    {
    }
}
