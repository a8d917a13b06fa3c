/*
 * Maps a numeric sensor selector to the text a combo box shows for it.
 */
namespace CyriRia
{
    #region ########################### ComboBoxSensorItem  ################
    internal class ComboBoxSensorItem
    {
        public int m_sensor;

        public override string ToString()
        {
            // Only 1, 2 and 3 have names; zero, negatives and every other value show as "Unknown".
            switch (m_sensor)
            {
                case 1:
                    return "Internal";
                case 2:
                    return "Black";
                case 3:
                    return "Red";
                default:
                    return "Unknown";
            }
        }
    }
    #endregion ########################### ComboBoxSensorItem  ################

}
