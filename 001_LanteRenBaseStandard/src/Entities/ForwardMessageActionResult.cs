/*
 * Result of a forward message action: outcome text, forwarded message id, mobile id, asset, and
 * separate error and info messages.
 */
using System;

namespace LanteRen.BaseStandard.Entities
{
    public class ForwardMessageActionResult 
    {
        public string OperationResult { get; set; }
        public int ForwardMessageID { get; set; }
        public string ModileID { get; set; }
        public Guid AssetGuid { get; set; }

        public string ErrorMessage { get; set; }
        public string Message { get; set; }
    }
}
