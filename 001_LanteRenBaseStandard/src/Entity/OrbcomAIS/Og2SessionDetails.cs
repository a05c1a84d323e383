/*
 * Holds a session reply as raw strings: id, result, description, expiry time and active session
 * count.
 */
namespace LanteRen.BaseStandard.Entity.OrbcomAIS
{
    public class Og2SessionDetails
    {
        public string SESSION_ID { get; set; }
        public string RESULT { get; set; }
        public string EXTEND_DESC { get; set; }
        public string SESS_EXPIRE_TIME { get; set; }
        public string TOTAL_ACTIVE_SESS { get; set; }
    }
}
