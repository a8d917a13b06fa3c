namespace MuxBoardControl
{
    /// <summary>
    /// One entry of the mux-pin and keyboard-code boxes: the text shown and the byte sent.
    /// </summary>
    public class ComboBoxItem
    {
        public string m_name;
        public byte m_id;

        public override string ToString()
        {
            return m_name;
        }
    }
}
