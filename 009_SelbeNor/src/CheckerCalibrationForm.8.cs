namespace SelbeNor
{
    partial class CheckerCalibrationForm
    {
    }
}
