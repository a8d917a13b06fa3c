namespace SelbeNor
{
    partial class CheckerCalibrationForm : SharedForm
    {
    }
}
