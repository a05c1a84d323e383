/*
 * Core fields of a satellite terminal: its id, provider, the owning, distributing and reselling
 * parties, model, gateway account, activation state and SSAS suspension state.
 */
using System;

namespace LanteRen.BaseStandard.Entity
{
    public class SatelliteTerminalBase
    {
        public int TerminalIndex { get; set; }
        public string MobileID { get; set; }
        public short TerminalServiceProvider { get; set; }
        public Guid? MasterUserID { get; set; }
        public Guid? DistributorID { get; set; }
        public Guid? ReslllerID { get; set; }
        public string TransceiverMode { get; set; }
        public int BridaliaModel { get; set; }
        public string BridaliaModelDisplayName { get; set; }
        public short? SWGatewayAccountIndex { get; set; }
        public short BridaliaActivationCode { get; set; }
        public DateTime? BridaliaActivationCodeChangedOn { get; set; }
        public short? BackEndActivationStatusValue { get; set; }
        /// <summary>
        /// The suspension flag, the length in days and the unsuspend time are separate nullable
        /// values, and nothing here ties them together.
        /// </summary>
        public bool? IsSsasServiceSuspended { get; set; }
        public short? SsasServiceSuspendedDays { get; set; }
        public DateTime? SsasServiceUnsuspendOn { get; set; }
    }
}
