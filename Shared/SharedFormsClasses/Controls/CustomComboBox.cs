/*
 * Draws each combo box item by hand. A DropDownItem that has an image gets that image at the left
 * of its row, centred vertically, with the item's ToString text after it. Any other item shows
 * only its text.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SharedFormsClasses.Controls
{
    /// <summary>An item of a CustomComboBox: its text and the icon drawn before it.</summary>
    public class DropDownItem
    {
        public DropDownItem(string value, Image icon)
        {
            Value = value;
            Image = icon;
        }

        public string Value { get; set; }

        public Image Image { get; set; }

        public override string ToString()
        {
            return Value;
        }
    }

    /// <summary>
    /// Owner-drawn combo box whose items (DropDownItem) show their icon before their text; other
    /// items are drawn as their text.
    /// </summary>
    public class CustomComboBox : ComboBox
    {
        public CustomComboBox()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            e.ItemHeight = System.Math.Max(ItemHeight, 17);
            base.OnMeasureItem(e);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            e.DrawFocusRectangle();

            // Index is -1 when there is no item to draw, such as the closed box with nothing
            // selected. In that case only the background and the focus rectangle appear.
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                object item = Items[e.Index];
                DropDownItem dropDownItem = item as DropDownItem;
                int textLeft = e.Bounds.Left + 2;

                if (dropDownItem != null && dropDownItem.Image != null)
                {
                    e.Graphics.DrawImage(dropDownItem.Image, e.Bounds.Left + 1, e.Bounds.Top + (e.Bounds.Height - dropDownItem.Image.Height) / 2);
                    // The text starts 2 px past the image. For a row at Left 0 with a 16 px icon,
                    // the icon covers x 1 to 16 and the text begins at 0 + 2 + 16 + 2 = 20.
                    textLeft += dropDownItem.Image.Width + 2;
                }

                TextRenderer.DrawText(e.Graphics, item.ToString(), e.Font, new Point(textLeft, e.Bounds.Top + 1), e.ForeColor);
            }

            base.OnDrawItem(e);
        }
    }
}
