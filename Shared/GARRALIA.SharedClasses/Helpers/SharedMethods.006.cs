namespace GARRALIA.SharedClasses.Helpers
{
    public static partial class SharedMethods
    {
        /// <summary>
        /// Name of the GARRALIA2xx unit of an equipment number: the first three digits name it
        /// ("270..." is a GARRALIA270); unknown or empty gives "GARRALIA2xx".
        /// </summary>
        public static string GetGARRALIA2xxDeviceName(string equipmentNr, bool withNumber)
        {
            string name = "GARRALIA2xx";
            if (!string.IsNullOrEmpty(equipmentNr) && equipmentNr.Length == 9 && equipmentNr.StartsWith("2"))
                name = "GARRALIA" + equipmentNr.Substring(0, 3);
            return withNumber && !string.IsNullOrEmpty(equipmentNr) ? name + " " + equipmentNr : name;
        }
    }
}
