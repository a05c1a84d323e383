/*
 * Kinds of messages sent to a terminal, with explicit values 0 to 9; no backing type is given, so
 * it is int.
 */
namespace LanteRen.BaseStandard.Enums
{
    public enum BridaliaForwardMessageTypes
	{
		SetPositonIntervals = 0,
		ResetTerminal					= 1,
		ResetService						= 2,
		FullPositionReport			= 3,
		SimplePositionReport		= 4,
		ResetPanicAlert					= 5,
		EmailToVessel						= 6,
		SetSSASSampleCount			= 7,
		PollPowerTest						= 8,
		SuspendSsasService =9
		
    }
}
