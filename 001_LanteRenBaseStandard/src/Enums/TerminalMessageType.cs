namespace LanteRen.BaseStandard.Enums
{
    //this enum correspond to field MessageType in table [TerminalMessages]
    public enum TerminalMessageType:short
	{
		ReturnMessage = 1,
		ForwardMessage = 2,
		Unknown = -1


	}
}
