/*
 * Adds the terminal service provider to a forward message result.
 */
namespace LanteRen.BaseStandard.Entities
{
    public class PollForwardMessageActionResult : ForwardMessageActionResult
    {        
        public int TerminalServiceProvider { get; set; }
    }
}
