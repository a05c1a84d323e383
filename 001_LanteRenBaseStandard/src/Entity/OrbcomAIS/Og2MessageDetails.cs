/*
 * One received message: its id, source device, type, receive time, flag and body. Latitude and
 * longitude are kept as strings and go with isPositionMessage.
 */
using System;

namespace LanteRen.BaseStandard.Entity.OrbcomAIS
{
    public class Og2MessageDetails
    {
        public string MessageId { get; set; }
        public string MessageFromDevice { get; set; }
        public string MessageType { get; set; }
        public DateTime ReceivedOn { get; set; }
        public bool isPositionMessage { get; set; }
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public string MessageFlag { get; set; }
        public string MessageBody { get; set; }
    }
}
