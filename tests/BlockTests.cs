/*
 * Unit tests that drive single blocks built by the loader: they set inputs, call the cycle method
 * directly and assert on DiagCode, which each block copies from its state.
 */
using System;
using Xunit;

public class BlockTests
{
	[Fact]
	public void EmergencyStopReportsAResetHeldAtInitOrAsTheStopIsReleased() {
		SF_EmergencyStop_V1_00 estop = (SF_EmergencyStop_V1_00)__Runtime.__create(typeof(SF_EmergencyStop_V1_00));
		estop.Activate = true;
		estop.Reset = true;
		// The first call moves 0 to 32769, the second sees Reset held there and moves to 49153,
		// and the third shows the error holds while Reset stays TRUE.
		estop.__SF_EmergencyStop_V1_00();
		estop.__SF_EmergencyStop_V1_00();
		estop.__SF_EmergencyStop_V1_00();
		Assert.Equal(49153, estop.DiagCode);
		Assert.True(estop.Error);
		estop.Reset = false;
		estop.__SF_EmergencyStop_V1_00();
		estop.__SF_EmergencyStop_V1_00();
		Assert.Equal(32770, estop.DiagCode);
		estop.Reset = true;
		estop.S_EStopIn = true;
		estop.__SF_EmergencyStop_V1_00();
		estop.__SF_EmergencyStop_V1_00();
		Assert.Equal(49154, estop.DiagCode);
		Assert.False(estop.S_EStopOut);
		estop.Reset = false;
		estop.__SF_EmergencyStop_V1_00();
		Assert.Equal(32771, estop.DiagCode);
		Assert.False(estop.Error);
	}

	/// <summary>
	/// The feedback monitor's timer reads Main.__timer, so each cycle sets the clock first.
	/// </summary>
	static void Cycle(SF_EDM_V1_00 edm, Int32 time) {
		Main.__timer = time;
		edm.__SF_EDM_V1_00();
	}

	[Fact]
	public void FeedbackMonitorWithoutStartResetWaitsForAResetAndReportsADeviceNotReleased() {
		SF_EDM_V1_00 edm = (SF_EDM_V1_00)__Runtime.__create(typeof(SF_EDM_V1_00));
		edm.Activate = true;
		edm.MonitoringTime = 250;
		edm.S_EDM1 = true;
		edm.S_EDM2 = true;
		// A Reset held from the start is no edge, nor is one held as the error comes.
		edm.Reset = true;
		Cycle(edm, 0);
		Cycle(edm, 10);
		Assert.Equal(32769, edm.DiagCode);
		edm.Reset = false;
		Cycle(edm, 20);
		edm.Reset = true;
		Cycle(edm, 30);
		Assert.Equal(32784, edm.DiagCode);
		edm.S_EDM2 = false;
		Cycle(edm, 40);
		// The timer started at 40 when S_EDM2 fell. At 280 ET is 240 of 250, at 290 it reaches 250
		// and the state turns 49168, and 300 shows that the held Reset does not clear it.
		Cycle(edm, 280);
		Assert.False(edm.Error);
		Cycle(edm, 290);
		Cycle(edm, 300);
		Assert.Equal(49168, edm.DiagCode);
		Assert.True(edm.Error);
		edm.Reset = false;
		Cycle(edm, 310);
		edm.Reset = true;
		Cycle(edm, 320);
		Assert.Equal(32784, edm.DiagCode);
		Assert.False(edm.Error);
	}
}
