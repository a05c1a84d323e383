/*
 * User roles as int values assigned implicitly from 0 upward in declaration order, with the
 * trailing comments recording each resulting number. Inserting or reordering members shifts every
 * later value and makes those comments wrong, so a new role belongs at the end, after value 29.
 */
namespace LanteRen.BaseStandard.Enums
{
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
        Unknown,//13
        Admin,//14
        SuperAdmin,//15
        Operator,//16
        Airtime,//17
        ResellerOperationOfficer,//18
        Supplier,//19
        Affiliate,//20
        AccountManager,//21
        CustomerAccountManager,//22
        ResellerAccountManager,//23
        VasReseller,//24
        VasManager,//25
        VasUser,//26
        TeamSupport,//27
        Authorized,//28
        ServiceRunningOperatorWithCustomer//29
    }

}
