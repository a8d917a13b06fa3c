// Stand-in for Infragistics.Win (commercial control suite): appearance objects and the enums the
// parts' designers set.
using System;
using System.Drawing;

namespace Infragistics.Win
{
    public enum UIElementBorderStyle { Default, None, Solid, Raised, Inset, Dotted, Dashed, Etched, Rounded1, Rounded4, RaisedSoft, InsetSoft, TwoColor, WindowsVista }
    public enum DefaultableBoolean { Default, True, False }
    public enum HAlign { Default, Left, Center, Right }
    public enum VAlign { Default, Top, Middle, Bottom }
    public enum GradientStyle { Default, None, Vertical, Horizontal }

    /// <summary>Colours and image of a control's element; the owner applies them when they change.</summary>
    public class Appearance
    {
        private Color m_backColor = Color.Empty, m_foreColor = Color.Empty;

        public event EventHandler Changed;

        public Appearance() { }
        public Appearance(string key) { Key = key; }

        public string Key { get; set; }
        public Color BackColor { get { return m_backColor; } set { m_backColor = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public Color ForeColor { get { return m_foreColor; } set { m_foreColor = value; Changed?.Invoke(this, EventArgs.Empty); } }
        /// <summary>
        /// Only BackColor and ForeColor raise Changed in this stub; this and the properties below
        /// are plain auto-properties that notify nothing, whereas an Infragistics appearance
        /// notifies its owner when any of its properties changes.
        /// </summary>
        public Color BackColor2 { get; set; }
        public Color BorderColor { get; set; }
        public Color BorderColor2 { get; set; }
        public Color BorderColor3DBase { get; set; }
        public GradientStyle BackGradientStyle { get; set; }
        public HAlign TextHAlign { get; set; }
        public VAlign TextVAlign { get; set; }
        public object Image { get; set; }
        public FontData FontData { get; } = new FontData();
    }

    /// <summary>Font settings of an appearance.</summary>
    public class FontData
    {
        public DefaultableBoolean Bold { get; set; }
        public DefaultableBoolean Italic { get; set; }
        public string Name { get; set; }
        public float SizeInPoints { get; set; }
    }

    /// <summary>Integer property with a "default" state.</summary>
    public struct DefaultableInteger
    {
        public int Value;
        public DefaultableInteger(int value) { Value = value; }
        public static implicit operator DefaultableInteger(int v) { return new DefaultableInteger(v); }
    }
}
