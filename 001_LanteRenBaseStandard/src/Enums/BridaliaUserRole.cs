namespace LanteRen.BaseStandard.Enums
{
    /// <summary>
    /// Numbers are implicit, as the trailing comments show; inserting a role shifts every later
    /// value, and Unknown is 13.
    /// </summary>
    public enum BridaliaUserRole
    {
        BRIDALIASuperUser = 0,
        BRIDALIASupport, //1
        ViewSupportAgent,//2
        MktDataEntry,//3
        MktTeamLead,//4
        Distributor,//5
        DistributorAssistant,//6
        DistributorTechnical,//7
        Customer,//8
        CustomerAssistant,//9
        CustomerView,//10
        Reseller,//11
        BridaliaDeveloper,//12
        Unknown
    }

}
