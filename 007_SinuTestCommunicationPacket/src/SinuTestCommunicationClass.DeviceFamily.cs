using System;

namespace SinuTestCommunication
{
	/// <summary>
	/// The call forms that name the device family under test (SDT/GARRALIA.SharedClasses). The family
	/// does not change what is sent to the SinuTest: these set the same signal as the plain forms.
	/// </summary>
	public partial class SinuTestCommunicationClass
	{
		public void SetupSDT270Signal(Channel channel, float signal, SDT.SharedClasses.Enums.DeviceFamilyType deviceFamily)
		{
			SetupSDT270Signal(channel, (int)signal);
		}

		public void SetupGARRALIA270Signal(Channel channel, int signal, GARRALIA.SharedClasses.Enums.DeviceFamilyType deviceFamily)
		{
			SetupGARRALIA270Signal(channel, signal);
		}

		public void UpdateDCOutSignal(DCOutChannel channel, GARRALIA.SharedClasses.Enums.DeviceFamilyType deviceFamily)
		{
			UpdateDCOutSignal(channel);
		}
	}
}
