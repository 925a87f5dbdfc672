/*
 * Tests drive the whole Main program the way the controller does. Start clears Main's static
 * inputs and creates it through the loader, Run sets the clock and calls __Main every 10 ms while
 * optionally feeding the readback contacts from the relay outputs, and Pulse raises one input for
 * a single cycle. Each test then sets inputs and asserts on Main's static outputs and diagnostic
 * fields at chosen times. The mode selector test drives that block alone, setting the clock before
 * each call in the same way.
 */
using System;
using System.Reflection;
using Xunit;

// Main's inputs, outputs and clock are static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
	// Clears every input of Main and creates it as the controller does.
	static Main Start() {
		// Inputs are static, so they keep the values the last test left; each field marked InVar
		// or SafeInVar is written with FALSE, and other static fields are not touched here.
		foreach (FieldInfo field in typeof(Main).GetFields(BindingFlags.Public | BindingFlags.Static)) {
			FieldType? kind = field.GetCustomAttribute<__Field>()?.Kind;
			if (kind == FieldType.InVar || kind == FieldType.SafeInVar) {
				field.SetValue(null, false);
			}
		}
		// The loader also sets every constant of the program again and cold-starts Main and its
		// inner blocks.
		return (Main)__Runtime.__create(typeof(Main));
	}

	// Runs a cycle every 10 ms from `from` to `to`. With relaysFollow, each readback contact is TRUE
	// while the relay that the cycle before drove is released, as a working relay's contact is.
	static void Run(Main main, Int32 from, Int32 to, Boolean relaysFollow = true) {
		// Both ends are included, so Run(main, 30, 110) runs nine cycles and from equal to to runs
		// one.
		for (Int32 time = from; time <= to; time += 10) {
			if (relaysFollow) {
				Main.gbInReadbackEStop = !Main.gbOuSafetyEStopRel1;
				Main.gbInReadbackMainAxises = !Main.gbOuMainValveRel;
				Main.gbInReadbackWeldzone = !Main.gbSOuSafetyWeldzoneRel1;
				Main.gbInReadbackWorkzone = !Main.gbSOuSafetyWorkzoneRel1;
			}
			// The clock is set before the call so that every timer in this cycle reads this
			// cycle's time.
			Main.__timer = time;
			main.__Main();
		}
	}

	/// <summary>
	/// The input is taken by reference so that any static reset can be pulsed; it is TRUE for the
	/// one cycle at time, so blocks see exactly one rising edge, and its FALSE is first seen by the
	/// next Run.
	/// </summary>
	static void Pulse(Main main, ref Boolean reset, Int32 time) {
		reset = true;
		Run(main, time, time);
		reset = false;
	}

	// Both emergency stop channels and SM2 OK from the start, then a reset pulse at 20 ms.
	static Main StartEStopOk() {
		Main main = Start();
		Main.gbSInEStop1Ok = true;
		Main.gbSInEStop2Ok = true;
		Main.SM2ModuleOk = true;
		Run(main, 0, 10);
		// Both channels are OK, but without a reset the stop is not reported OK.
		Assert.False(Main.gbSPLCInEstopOk);
		Pulse(main, ref Main.gbSPLCOuResetEstop, 20);
		return main;
	}

	[Fact]
	public void EmergencyStopResetEnablesTheStopAndTheReleaseFollows100msLater() {
		Main main = StartEStopOk();
		Assert.True(Main.gbSPLCInEstopOk);
		Run(main, 30, 110);
		// With the reset at 20 the valve outputs are still FALSE through 110 and TRUE by 500,
		// matching a release that follows 100 ms after it.
		Assert.False(Main.gbOuMainValveRel || Main.gbSOuMainValve);
		Run(main, 120, 500);
		Assert.True(Main.gbOuMainValveRel && Main.gbOuSafetyEStopRel1 && Main.gbOuSafetyEStopRel2 && Main.gbSOuSafetyEStop1 && Main.gbSOuSafetyEStop2 && Main.gbSOuMainValve);
		Assert.False(Main.gbSPLCInErrorFUBEDM1);
		Main.gbSInEStop2Ok = false;
		Run(main, 510, 510);
		// Dropping one channel clears every listed output in that same cycle.
		Assert.False(Main.gbSPLCInEstopOk || Main.gbOuMainValveRel || Main.gbOuSafetyEStopRel1 || Main.gbOuSafetyEStopRel2 || Main.gbSOuSafetyEStop1 || Main.gbSOuSafetyEStop2 || Main.gbSOuMainValve);
	}

	[Fact]
	public void EmergencyStopReadbackThatDoesNotFallWithin250msIsAnError() {
		Main main = StartEStopOk();
		// Without relaysFollow the readback inputs keep the TRUE they were given while the outputs
		// were still off, so they do not fall when the relays are driven.
		Run(main, 30, 250, false);
		Assert.True(Main.gbSPLCInEstopOk);
		Run(main, 260, 300, false);
		Assert.True(Main.gbSPLCInErrorFUBEDM1);
		// 49184 is the value SF_EDM_V1_00 gives when its timer runs out with its output on.
		Assert.Equal(49184, Main.guiSPLCInDiagFUBEDM1);
		Assert.False(Main.gbSPLCInEstopOk);
	}

	[Fact]
	public void DoorResetEnablesTheDoorAndAnOpenDoorDropsTheZonesButNotTheEmergencyStop() {
		Main main = StartEStopOk();
		Main.gbSInDoorClosed = true;
		Main.gbSInGateClosed = true;
		Main.gbSInLightbarrierOk = true;
		Main.gbSInLightbarrier2Ok = true;
		Run(main, 30, 30);
		// The door is closed, but the door is not OK until its reset.
		Assert.False(Main.gbSPLCInDoorOk);
		Pulse(main, ref Main.gbSPLCOuResetDoor, 40);
		Assert.True(Main.gbSPLCInDoorOk);
		Pulse(main, ref Main.gbSPLCOuResetWorkzone, 50);
		Assert.True(Main.gbSPLCInWeldzoneOk && Main.gbSPLCInWorkzoneOk);
		Main.gbSInDoorClosed = false;
		Run(main, 60, 60);
		// Opening the door drops the door and both zones within one cycle, while the emergency
		// stop stays OK.
		Assert.False(Main.gbSPLCInDoorOk || Main.gbSPLCInWeldzoneOk || Main.gbSPLCInWorkzoneOk);
		Assert.True(Main.gbSPLCInEstopOk);
	}

	[Fact]
	public void WeldzoneFollowsTheDoorAndGateAndSM2DropsBothReleases() {
		Main main = StartEStopOk();
		Main.gbSInDoorClosed = true;
		Main.gbSInGateClosed = true;
		Run(main, 30, 30);
		Pulse(main, ref Main.gbSPLCOuResetDoor, 40);
		Assert.True(Main.gbSPLCInWeldzoneOk);
		Run(main, 50, 130);
		// The weldzone is OK from 40; the axis outputs stay FALSE through 130 and are TRUE at 140.
		Assert.False(Main.gbOuEnableAxisesRel || Main.gbSOuEnableAxises);
		Run(main, 140, 140);
		Assert.True(Main.gbOuEnableAxisesRel && Main.gbSOuEnableAxises && Main.gbSOuSafetyWeldzoneRel1 && Main.gbSOuSafetyWeldzoneRel2 && Main.gbSOuSafetyWeldzone1 && Main.gbSOuSafetyWeldzone2);
		Main.SM2ModuleOk = false;
		Run(main, 150, 150);
		// SM2ModuleOk FALSE drops the weldzone, axis, main valve and emergency stop safe outputs
		// in the same cycle.
		Assert.False(Main.gbSOuEnableAxises || Main.gbSOuSafetyWeldzone1 || Main.gbSOuMainValve || Main.gbSOuSafetyEStop1);
		Main.SM2ModuleOk = true;
		Run(main, 160, 260);
		// After SM2 returns, the outputs come back by 260 without another reset pulse.
		Assert.True(Main.gbSOuEnableAxises && Main.gbSOuMainValve);
		Main.gbSInGateClosed = false;
		Run(main, 270, 270);
		Assert.False(Main.gbSPLCInWeldzoneOk || Main.gbSOuEnableAxises || Main.gbSOuSafetyWeldzoneRel1);
		// Opening the gate drops the weldzone and its outputs, but the door and the main valve
		// stay on.
		Assert.True(Main.gbSPLCInDoorOk && Main.gbSOuMainValve);
	}

	[Fact]
	public void WorkzoneResetEnablesTheWorkzoneAndItsErrorsAreReported() {
		Main main = StartEStopOk();
		Main.gbSInDoorClosed = true;
		Main.gbSInLightbarrierOk = true;
		Main.gbSInLightbarrier2Ok = true;
		Main.SM3ModuleOk = true;
		Run(main, 30, 30);
		Pulse(main, ref Main.gbSPLCOuResetDoor, 40);
		Assert.False(Main.gbSPLCInWorkzoneOk);
		Pulse(main, ref Main.gbSPLCOuResetWorkzone, 50);
		Assert.True(Main.gbSPLCInWorkzoneOk);
		Run(main, 60, 140);
		Assert.False(Main.gbSOuSafetyWorkzone1);
		Run(main, 150, 150);
		Assert.True(Main.gbSOuSafetyWorkzoneRel1 && Main.gbSOuSafetyWorkzoneRel2 && Main.gbSOuSafetyWorkzone1 && Main.gbSOuSafetyWorkzone2);
		Main.gbSInLightbarrier2Ok = false;
		Run(main, 160, 160);
		Assert.False(Main.gbSPLCInWorkzoneOk || Main.gbSOuSafetyWorkzoneRel1 || Main.gbSOuSafetyWorkzone1);
		// A reset held as the light barrier is restored is the stop block's error.
		Main.gbSPLCOuResetWorkzone = true;
		Main.gbSInLightbarrier2Ok = true;
		Run(main, 170, 170);
		Assert.True(Main.gbSPLCInErrorFUBEStop3);
		Main.gbSPLCOuResetWorkzone = false;
		Run(main, 180, 180);
		// Releasing the reset clears that error, as 49154 returns to 32771 in
		// SF_EmergencyStop_V1_00, and the pulse at 190 supplies the rising edge.
		Pulse(main, ref Main.gbSPLCOuResetWorkzone, 190);
		Assert.True(Main.gbSPLCInWorkzoneOk);
		// A readback that does not fall is the feedback monitor's error.
		Run(main, 200, 460, false);
		Assert.True(Main.gbSPLCInErrorFUBEDM3);
		Assert.False(Main.gbSPLCInWorkzoneOk);
	}

	[Fact]
	public void GateClosesWithRequestAndBumperAndOpensOtherwise() {
		Main main = Start();
		Main.SM4ModuleOk = true;
		Run(main, 0, 90);
		// With SM4 OK from 0, the open gate output is still FALSE through 90 and TRUE at 100.
		Assert.False(Main.gbSOuOpenGate);
		Run(main, 100, 100);
		Assert.True(Main.gbSOuOpenGateRel && Main.gbSOuOpenGate);
		Main.gbSPLCCloseGate = true;
		Main.gbSInGateBumper = true;
		Run(main, 110, 200);
		// Request and bumper together drop both open outputs at once, and the close outputs stay
		// FALSE through 200.
		Assert.False(Main.gbSOuOpenGateRel || Main.gbSOuOpenGate || Main.gbSOuCloseGate);
		Run(main, 210, 210);
		// The close outputs are TRUE at 210, 100 ms after the request at 110.
		Assert.True(Main.gbSOuCloseGateRel && Main.gbSOuCloseGate);
		Main.gbSInGateBumper = false;
		Run(main, 220, 310);
		// Releasing the bumper drops the close outputs, and the open outputs return at 320.
		Assert.False(Main.gbSOuCloseGateRel || Main.gbSOuCloseGate || Main.gbSOuOpenGate);
		Run(main, 320, 320);
		Assert.True(Main.gbSOuOpenGateRel && Main.gbSOuOpenGate);
		Main.SM4ModuleOk = false;
		Run(main, 330, 330);
		// SM4ModuleOk FALSE drops all four gate outputs in the same cycle.
		Assert.False(Main.gbSOuOpenGateRel || Main.gbSOuOpenGate || Main.gbSOuCloseGateRel || Main.gbSOuCloseGate);
	}

	static SF_ModeSelector_V1_00 StartSelector() {
		SF_ModeSelector_V1_00 selector = (SF_ModeSelector_V1_00)__Runtime.__create(typeof(SF_ModeSelector_V1_00));
		selector.Activate = true;
		// Each test starts from an active, unlocked selector with a monitoring time of 1000.
		selector.ModeMonitorTime = 1000;
		selector.S_Unlock = true;
		return selector;
	}

	static void Cycle(SF_ModeSelector_V1_00 selector, Int32 time) {
		Main.__timer = time;
		selector.__SF_ModeSelector_V1_00();
	}

	[Fact]
	public void ModeSelectorSetsTheSelectedModeAndReportsItsErrors() {
		SF_ModeSelector_V1_00 selector = StartSelector();
		selector.S_Mode2 = true;
		Cycle(selector, 0);
		selector.S_SetMode = true;
		Cycle(selector, 10);
		Assert.True(selector.S_Mode2Sel && selector.S_AnyModeSel);
		Assert.Equal(32768, selector.DiagCode);
		selector.S_SetMode = false;
		selector.S_Unlock = false;
		Cycle(selector, 20);
		// Withdrawing S_Unlock gives 32772, and mode 2 stays selected.
		Assert.Equal(32772, selector.DiagCode);
		Assert.True(selector.S_Mode2Sel);
		selector.S_Unlock = true;
		selector.S_Mode3 = true;
		Cycle(selector, 30);
		Assert.Equal(49153, selector.DiagCode);
		Assert.True(selector.Error);
		// Two mode inputs at once give error 49153, and no mode is selected.
		Assert.False(selector.S_AnyModeSel);
		selector.S_Mode2 = false;
		selector.S_Mode3 = false;
		selector.Reset = true;
		Cycle(selector, 40);
		selector.Reset = false;
		Assert.Equal(32773, selector.DiagCode);
		Cycle(selector, 1030);
		Assert.Equal(32773, selector.DiagCode);
		Cycle(selector, 1040);
		// Cycles 1030 and 1040 straddle the 1000 of ModeMonitorTime counted from 40: 32773 still
		// holds at 1030 and turns 49154 at 1040.
		Assert.Equal(49154, selector.DiagCode);
		selector.S_Mode5 = true;
		selector.Reset = true;
		Cycle(selector, 1050);
		selector.Reset = false;
		selector.AutoSetMode = true;
		Cycle(selector, 1060);
		Assert.True(selector.S_Mode5Sel);
		// After a reset with mode 5 present, AutoSetMode selects it without S_SetMode.
		Assert.Equal(32768, selector.DiagCode);

		SF_ModeSelector_V1_00 heldSetMode = StartSelector();
		heldSetMode.S_Mode0 = true;
		heldSetMode.S_SetMode = true;
		Cycle(heldSetMode, 0);
		Cycle(heldSetMode, 10);
		// S_SetMode held from the first cycle gives 49408, and mode 0 is not selected.
		Assert.Equal(49408, heldSetMode.DiagCode);
		Assert.False(heldSetMode.S_Mode0Sel);
	}
}
