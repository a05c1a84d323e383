namespace LanteRen.BaseStandard.Helper
{
    //this entum denotes elements of a geometry point in MemoryField.Geometry format        
    public enum CoordinatePointType
    {
        /// <summary>
        /// Longitude is listed first, with value 0.
        /// </summary>
        Longitude,
        Latitude
    }

}
