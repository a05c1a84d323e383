namespace LanteRen.BaseStandard.Enums
{
    //the vaule is assigned by the db (table CUS_CreditTransTypes).  so if we change then the db needs to be changed    
    //works like Enum but it alreday created for units history, so better to continue using this structure
    //also this contains the cost not just quantity
		//thisis used as a lookup table in CREDITS_TYPES        
    public enum UnitsTransactionType
    {
        /// <summary>
        /// Values are explicit and continuous from 0; add new types at the end with the next
        /// number.
        /// </summary>
        ReceivePostionReport = 0,
        RequestPositionReportPoll = 1,
        SetReportingInterval = 2,
        SMS = 3,
        WarningPositionReport = 4,
        DailyServiceCharges = 5,
        RegistrationFee = 6,
        UnitsPurchased = 7,
        UnitsTransferred = 8,
        TerminalPoweredUP = 9,
        SsasResetPanicAlert = 10,
        ActivationCharges = 11,
        Credited = 12,
        PowerTestAlert = 13,
        PowerWarningAlert = 14,
        UnitsSell = 15,
        SsasAlert = 16,
        SsasTest = 17,
        Bonus = 18,
        AutoRecovery = 19,
        M300 = 20, //new MT message charges for inmarsat
        EmailFromVessel = 21,
        EmailToVessel = 22,
        SmsPowerAlert = 23,
        ChangeBillingPlan = 24,
        VMailNetSubscription = 25,
        LogOnToSatellite = 26,
        PollPowerTest = 27,
        TrackingAsServiceRenewal = 28,
        SmsPoolTopup = 29,
        SsasSuspendOfTerminal = 30,
        WhatsApp = 31,
        NauticalChartsService = 32,
        FixedBillingTrackingSubscription = 33,
        AisServiceActivation = 34,
        AisServiceRenewal = 35,
        AddOnTopUp = 36
    }

}
