namespace LanteRen.BaseStandard.Enums
{
    //What process these numbers cannot be changed only new elements can be added. web db's 
    //&  mobile database will have the values in sync         
    public enum SbdTrackingServiceProviders : short
	{
		OrbComm_IDP_BRIDALIA = 1,
		Inmarsat = 2,
		GlobalStar = 3,
		OrbComm_IDP_As_Service = 4,
		/// <summary>
		/// Value 5 is not used; do not reuse it.
		/// </summary>
		Thuraya = 6,
		Iridium = 7,
        BRIDALIA_Demo_Service = 8,
        OrbComm_OG = 9
    }

}
