namespace LanteRen.BaseStandard.Enums
{
	// When you are modifying this class, also make sure sp_BRIDALIA_MarkerTypes
	//is in sync with database table BRIDALIA_Markers
    public enum BridaliaMarkerType : short
	{
		Port = 1,
		LandMark = 2,
		Berth = 3,
		LightHouse = 4,
		FAIRWAYBUOY = 5

	}
}
