/// <summary>
/// Runs one scan of the safety logic in three chained stages: emergency stop, door with weld zone,
/// and work zone. Each stage feeds an emergency-stop block, checks contactor readback with an EDM
/// block, then passes the result and a module status to a ReleaseDelayed instance. A separate pair
/// of ReleaseDelayed instances drives gate close and open. Static fields form the input and output
/// image, while instance fields hold the block instances and stage results. Stages must run in this
/// order, since later stages read S_ESTOP_OK and S_DOOR_OK set earlier in the same call.
/// </summary>
public class Main
{
	/// <summary>
	/// Each stage has its own block instance because these blocks keep state from one call to the
	/// next, such as a latched stop or a running EDM monitoring time, so instances cannot be shared
	/// between stages.
	/// </summary>
	public SF_EmergencyStop_V1_00 SF_EmergencyStop_V1_00_1;
	public SF_EmergencyStop_V1_00 SF_EmergencyStop_V1_00_2;
	public SF_EmergencyStop_V1_00 SF_EmergencyStop_V1_00_3;
	public SF_EDM_V1_00 SF_EDM_V1_00_1;
	public SF_EDM_V1_00 SF_EDM_V1_00_2;
	public SF_EDM_V1_00 SF_EDM_V1_00_3;
	public ReleaseDelayed ReleaseDelayed_ESTOP;
	public ReleaseDelayed ReleaseDelayed_Weldzone;
	public ReleaseDelayed ReleaseDelayed_Workzone;
	public ReleaseDelayed ReleaseDelayed_Open;
	public ReleaseDelayed ReleaseDelayed_Close;
	/// <summary>
	/// Each call is one cycle. Every block's inputs are assigned before its call method runs, and
	/// its outputs are read only afterwards, so moving a read above the call would use the previous
	/// cycle's value.
	/// </summary>
	public void __Main() {
		SF_EmergencyStop_V1_00_1.Activate = __CONST_BOOL_1; /* TRUE */
		// Both emergency stop channels must be true. If either channel is false, the block's safe
		// output drops.
		SF_EmergencyStop_V1_00_1.S_EStopIn = Main.gbSInEStop1Ok && Main.gbSInEStop2Ok;
		SF_EmergencyStop_V1_00_1.Reset = Main.gbSPLCOuResetEstop;
		SF_EmergencyStop_V1_00_1.__SF_EmergencyStop_V1_00();
		Main.gbSPLCInErrorFUBEStop1 = SF_EmergencyStop_V1_00_1.Error;
		Main.guiSPLCInDiagFUBEStop1 = SF_EmergencyStop_V1_00_1.DiagCode;
		// Both readbacks are combined, so a false on either one makes the EDM block see missing
		// feedback. The combined value drives both EDM channels.
		bool estopReadback = Main.gbInReadbackEStop && Main.gbInReadbackMainAxises;
		SF_EDM_V1_00_1.Activate = __CONST_BOOL_1; /* TRUE */
		// The EDM block is told to switch whatever the emergency stop block allows. It then
		// compares that command with the readback from the real contactors.
		SF_EDM_V1_00_1.S_OutControl = SF_EmergencyStop_V1_00_1.S_EStopOut;
		SF_EDM_V1_00_1.S_EDM1 = estopReadback;
		SF_EDM_V1_00_1.S_EDM2 = estopReadback;
		SF_EDM_V1_00_1.MonitoringTime = __CONST_TIME_250; /* T#250MS */
		// Under the PLCopen safety convention, SAFETRUE here lets the EDM output come up at
		// start-up without a manual reset.
		SF_EDM_V1_00_1.S_StartReset = __CONST_SAFEBOOL_1; /* SAFETRUE */
		SF_EDM_V1_00_1.Reset = Main.gbSPLCOuResetEstop;
		SF_EDM_V1_00_1.__SF_EDM_V1_00();
		Main.gbSPLCInErrorFUBEDM1 = SF_EDM_V1_00_1.Error;
		Main.guiSPLCInDiagFUBEDM1 = SF_EDM_V1_00_1.DiagCode;
		// S_ESTOP_OK is the EDM output, not the raw emergency stop output. Any feedback fault
		// therefore also blocks the door and work zone stages further down.
		S_ESTOP_OK = SF_EDM_V1_00_1.S_EDM_Out;
		Main.gbSPLCInEstopOk = S_ESTOP_OK;
		ReleaseDelayed_ESTOP.bSInHwOk = Main.SM2ModuleOk;
		ReleaseDelayed_ESTOP.bSInSafeCtrl = S_ESTOP_OK;
		ReleaseDelayed_ESTOP.__ReleaseDelayed();
		// Every output for this stage comes from the one instance. bOuRelease goes to ordinary
		// OutVar fields, and bSOuSafeOut goes to SafeOutVar fields.
		Main.gbOuMainValveRel = ReleaseDelayed_ESTOP.bOuRelease;
		Main.gbOuSafetyEStopRel1 = ReleaseDelayed_ESTOP.bOuRelease;
		Main.gbOuSafetyEStopRel2 = ReleaseDelayed_ESTOP.bOuRelease;
		Main.gbSOuSafetyEStop1 = ReleaseDelayed_ESTOP.bSOuSafeOut;
		Main.gbSOuSafetyEStop2 = ReleaseDelayed_ESTOP.bSOuSafeOut;
		Main.gbSOuMainValve = ReleaseDelayed_ESTOP.bSOuSafeOut;
		SF_EmergencyStop_V1_00_2.Activate = __CONST_BOOL_1; /* TRUE */
		// The door stage includes S_ESTOP_OK from this same cycle, so the emergency stop stage must
		// run first. An emergency stop drops the door, weld zone and work zone chains together.
		SF_EmergencyStop_V1_00_2.S_EStopIn = S_ESTOP_OK && Main.gbSInDoorClosed;
		SF_EmergencyStop_V1_00_2.Reset = Main.gbSPLCOuResetDoor;
		SF_EmergencyStop_V1_00_2.__SF_EmergencyStop_V1_00();
		Main.gbSPLCInErrorFUBEStop2 = SF_EmergencyStop_V1_00_2.Error;
		Main.guiSPLCInDiagFUBEStop2 = SF_EmergencyStop_V1_00_2.DiagCode;
		// gbSPLCInDoorOk reflects only the door block. The gate is added afterwards at the EDM
		// input, so an open gate does not show here.
		Main.gbSPLCInDoorOk = SF_EmergencyStop_V1_00_2.S_EStopOut;
		S_DOOR_OK = SF_EmergencyStop_V1_00_2.S_EStopOut;
		SF_EDM_V1_00_2.Activate = __CONST_BOOL_1; /* TRUE */
		// The gate-closed input joins at the EDM control input instead of the door block. It
		// therefore drops the weld zone without affecting the door block's own output.
		SF_EDM_V1_00_2.S_OutControl = S_DOOR_OK && Main.gbSInGateClosed;
		// Both EDM channels read the single weld zone readback.
		SF_EDM_V1_00_2.S_EDM1 = Main.gbInReadbackWeldzone;
		SF_EDM_V1_00_2.S_EDM2 = Main.gbInReadbackWeldzone;
		SF_EDM_V1_00_2.MonitoringTime = __CONST_TIME_250; /* T#250MS */
		SF_EDM_V1_00_2.S_StartReset = __CONST_SAFEBOOL_1; /* SAFETRUE */
		SF_EDM_V1_00_2.Reset = Main.gbSPLCOuResetDoor;
		SF_EDM_V1_00_2.__SF_EDM_V1_00();
		Main.gbSPLCInErrorFUBEDM2 = SF_EDM_V1_00_2.Error;
		Main.guiSPLCInDiagFUBEDM2 = SF_EDM_V1_00_2.DiagCode;
		S_WELDZONE_OK = SF_EDM_V1_00_2.S_EDM_Out;
		Main.gbSPLCInWeldzoneOk = S_WELDZONE_OK;
		ReleaseDelayed_Weldzone.bSInHwOk = Main.SM2ModuleOk;
		ReleaseDelayed_Weldzone.bSInSafeCtrl = S_WELDZONE_OK;
		ReleaseDelayed_Weldzone.__ReleaseDelayed();
		Main.gbOuEnableAxisesRel = ReleaseDelayed_Weldzone.bOuRelease;
		Main.gbSOuSafetyWeldzoneRel1 = ReleaseDelayed_Weldzone.bOuRelease;
		Main.gbSOuSafetyWeldzoneRel2 = ReleaseDelayed_Weldzone.bOuRelease;
		Main.gbSOuSafetyWeldzone1 = ReleaseDelayed_Weldzone.bSOuSafeOut;
		Main.gbSOuSafetyWeldzone2 = ReleaseDelayed_Weldzone.bSOuSafeOut;
		Main.gbSOuEnableAxises = ReleaseDelayed_Weldzone.bSOuSafeOut;
		SF_EmergencyStop_V1_00_3.Activate = __CONST_BOOL_1; /* TRUE */
		// The work zone needs the emergency stop, the door and both light barriers, but not the
		// gate.
		SF_EmergencyStop_V1_00_3.S_EStopIn = S_ESTOP_OK && S_DOOR_OK && Main.gbSInLightbarrierOk && Main.gbSInLightbarrier2Ok;
		SF_EmergencyStop_V1_00_3.Reset = Main.gbSPLCOuResetWorkzone;
		SF_EmergencyStop_V1_00_3.__SF_EmergencyStop_V1_00();
		// This stage exports only its Error flag. Unlike the first two stages, there is no
		// diagnostic word for it among the fields.
		Main.gbSPLCInErrorFUBEStop3 = SF_EmergencyStop_V1_00_3.Error;
		SF_EDM_V1_00_3.Activate = __CONST_BOOL_1; /* TRUE */
		SF_EDM_V1_00_3.S_OutControl = SF_EmergencyStop_V1_00_3.S_EStopOut;
		SF_EDM_V1_00_3.S_EDM1 = Main.gbInReadbackWorkzone;
		SF_EDM_V1_00_3.S_EDM2 = Main.gbInReadbackWorkzone;
		SF_EDM_V1_00_3.MonitoringTime = __CONST_TIME_250; /* T#250MS */
		SF_EDM_V1_00_3.S_StartReset = __CONST_SAFEBOOL_1; /* SAFETRUE */
		SF_EDM_V1_00_3.Reset = Main.gbSPLCOuResetWorkzone;
		SF_EDM_V1_00_3.__SF_EDM_V1_00();
		Main.gbSPLCInErrorFUBEDM3 = SF_EDM_V1_00_3.Error;
		// The work zone result reaches only its own outputs. It is not used by any later stage.
		S_WORKZONE_OK = SF_EDM_V1_00_3.S_EDM_Out;
		Main.gbSPLCInWorkzoneOk = S_WORKZONE_OK;
		// The work zone is gated by SM3ModuleOk, whereas the emergency stop and weld zone stages
		// both use SM2ModuleOk.
		ReleaseDelayed_Workzone.bSInHwOk = Main.SM3ModuleOk;
		ReleaseDelayed_Workzone.bSInSafeCtrl = S_WORKZONE_OK;
		ReleaseDelayed_Workzone.__ReleaseDelayed();
		Main.gbSOuSafetyWorkzoneRel1 = ReleaseDelayed_Workzone.bOuRelease;
		Main.gbSOuSafetyWorkzoneRel2 = ReleaseDelayed_Workzone.bOuRelease;
		Main.gbSOuSafetyWorkzone1 = ReleaseDelayed_Workzone.bSOuSafeOut;
		Main.gbSOuSafetyWorkzone2 = ReleaseDelayed_Workzone.bSOuSafeOut;
		// The gate commands use neither S_ESTOP_OK nor S_DOOR_OK, so they keep running while the
		// other stages are dropped.
		ReleaseDelayed_Close.bSInHwOk = Main.SM4ModuleOk;
		// Closing needs both the close request and a true bumper input. For example, a request of
		// true with a bumper of false gives false here.
		ReleaseDelayed_Close.bSInSafeCtrl = Main.gbSPLCCloseGate && Main.gbSInGateBumper;
		ReleaseDelayed_Close.__ReleaseDelayed();
		Main.gbSOuCloseGateRel = ReleaseDelayed_Close.bOuRelease;
		Main.gbSOuCloseGate = ReleaseDelayed_Close.bSOuSafeOut;
		ReleaseDelayed_Open.bSInHwOk = Main.SM4ModuleOk;
		// This is the exact negation of the close condition, so in each cycle exactly one of the
		// close and open instances gets a true control input. With the example above, open
		// receives true.
		ReleaseDelayed_Open.bSInSafeCtrl = !Main.gbSPLCCloseGate || !Main.gbSInGateBumper;
		ReleaseDelayed_Open.__ReleaseDelayed();
		Main.gbSOuOpenGateRel = ReleaseDelayed_Open.bOuRelease;
		Main.gbSOuOpenGate = ReleaseDelayed_Open.bSOuSafeOut;
	}
	/// <summary>
	/// Fields marked InVar and SafeInVar are only read by __Main, and fields marked OutVar and
	/// SafeOutVar are only written by it.
	/// </summary>
	[__Field(FieldType.InVar, 0, 0, 5, false)]
	public static bool gbInReadbackEStop;
	[__Field(FieldType.InVar, 0, 0, 8, false)]
	public static bool gbInReadbackMainAxises;
	[__Field(FieldType.InVar, 0, 0, 6, false)]
	public static bool gbInReadbackWeldzone;
	[__Field(FieldType.InVar, 0, 0, 7, false)]
	public static bool gbInReadbackWorkzone;
	[__Field(FieldType.OutVar, 0, 20, 1, false)]
	public static bool gbOuEnableAxisesRel;
	[__Field(FieldType.OutVar, 0, 20, 2, false)]
	public static bool gbOuMainValveRel;
	[__Field(FieldType.OutVar, 0, 20, 3, false)]
	public static bool gbOuSafetyEStopRel1;
	[__Field(FieldType.OutVar, 0, 20, 4, false)]
	public static bool gbOuSafetyEStopRel2;
	[__Field(FieldType.SafeInVar, 0, 69, 1, false)]
	public static bool gbSInDoorClosed;
	[__Field(FieldType.SafeInVar, 0, 16, 5, false)]
	public static bool gbSInEStop1Ok;
	[__Field(FieldType.SafeInVar, 0, 16, 7, false)]
	public static bool gbSInEStop2Ok;
	[__Field(FieldType.SafeInVar, 0, 69, 5, false)]
	public static bool gbSInGateBumper;
	[__Field(FieldType.SafeInVar, 0, 69, 3, false)]
	public static bool gbSInGateClosed;
	[__Field(FieldType.SafeInVar, 0, 77, 3, false)]
	public static bool gbSInLightbarrier2Ok;
	[__Field(FieldType.SafeInVar, 0, 77, 1, false)]
	public static bool gbSInLightbarrierOk;
	[__Field(FieldType.SafeOutVar, 0, 18, 1, false)]
	public static bool gbSOuCloseGate;
	[__Field(FieldType.OutVar, 0, 22, 1, false)]
	public static bool gbSOuCloseGateRel;
	[__Field(FieldType.SafeOutVar, 0, 14, 1, false)]
	public static bool gbSOuEnableAxises;
	[__Field(FieldType.SafeOutVar, 0, 14, 2, false)]
	public static bool gbSOuMainValve;
	[__Field(FieldType.SafeOutVar, 0, 18, 2, false)]
	public static bool gbSOuOpenGate;
	[__Field(FieldType.OutVar, 0, 22, 2, false)]
	public static bool gbSOuOpenGateRel;
	[__Field(FieldType.SafeOutVar, 0, 14, 3, false)]
	public static bool gbSOuSafetyEStop1;
	[__Field(FieldType.SafeOutVar, 0, 14, 4, false)]
	public static bool gbSOuSafetyEStop2;
	[__Field(FieldType.SafeOutVar, 0, 14, 5, false)]
	public static bool gbSOuSafetyWeldzone1;
	[__Field(FieldType.SafeOutVar, 0, 14, 6, false)]
	public static bool gbSOuSafetyWeldzone2;
	[__Field(FieldType.OutVar, 0, 20, 5, false)]
	public static bool gbSOuSafetyWeldzoneRel1;
	[__Field(FieldType.OutVar, 0, 20, 6, false)]
	public static bool gbSOuSafetyWeldzoneRel2;
	[__Field(FieldType.SafeOutVar, 0, 16, 1, false)]
	public static bool gbSOuSafetyWorkzone1;
	[__Field(FieldType.SafeOutVar, 0, 16, 2, false)]
	public static bool gbSOuSafetyWorkzone2;
	[__Field(FieldType.OutVar, 0, 21, 1, false)]
	public static bool gbSOuSafetyWorkzoneRel1;
	[__Field(FieldType.OutVar, 0, 21, 2, false)]
	public static bool gbSOuSafetyWorkzoneRel2;
	[__Field(FieldType.InVar, 0, 0, 4, false)]
	public static bool gbSPLCCloseGate;
	[__Field(FieldType.OutVar, 0, 0, 2, false)]
	public static bool gbSPLCInDoorOk;
	[__Field(FieldType.OutVar, 0, 0, 6, false)]
	public static bool gbSPLCInErrorFUBEDM1;
	[__Field(FieldType.OutVar, 0, 0, 8, false)]
	public static bool gbSPLCInErrorFUBEDM2;
	[__Field(FieldType.OutVar, 0, 1, 2, false)]
	public static bool gbSPLCInErrorFUBEDM3;
	[__Field(FieldType.OutVar, 0, 0, 5, false)]
	public static bool gbSPLCInErrorFUBEStop1;
	[__Field(FieldType.OutVar, 0, 0, 7, false)]
	public static bool gbSPLCInErrorFUBEStop2;
	[__Field(FieldType.OutVar, 0, 1, 1, false)]
	public static bool gbSPLCInErrorFUBEStop3;
	[__Field(FieldType.OutVar, 0, 0, 1, false)]
	public static bool gbSPLCInEstopOk;
	[__Field(FieldType.OutVar, 0, 0, 3, false)]
	public static bool gbSPLCInWeldzoneOk;
	[__Field(FieldType.OutVar, 0, 0, 4, false)]
	public static bool gbSPLCInWorkzoneOk;
	[__Field(FieldType.InVar, 0, 0, 2, false)]
	public static bool gbSPLCOuResetDoor;
	[__Field(FieldType.InVar, 0, 0, 1, false)]
	public static bool gbSPLCOuResetEstop;
	[__Field(FieldType.InVar, 0, 0, 3, false)]
	public static bool gbSPLCOuResetWorkzone;
	/// <summary>
	/// The four diagnostic words copy DiagCode from the first two emergency stop and EDM blocks,
	/// unchanged each cycle.
	/// </summary>
	[__Field(FieldType.OutVar, 0, 4, 0, false)]
	public static ushort guiSPLCInDiagFUBEDM1;
	[__Field(FieldType.OutVar, 0, 8, 0, false)]
	public static ushort guiSPLCInDiagFUBEDM2;
	[__Field(FieldType.OutVar, 0, 2, 0, false)]
	public static ushort guiSPLCInDiagFUBEStop1;
	[__Field(FieldType.OutVar, 0, 6, 0, false)]
	public static ushort guiSPLCInDiagFUBEStop2;
	/// <summary>
	/// The module status flags are ANDed in by the ReleaseDelayed instances through bSInHwOk.
	/// SM4ModuleOk serves both gate instances.
	/// </summary>
	[__Field(FieldType.SafeInVar, 0, 24, 1, false)]
	public static bool SM2ModuleOk;
	[__Field(FieldType.SafeInVar, 0, 24, 2, false)]
	public static bool SM3ModuleOk;
	[__Field(FieldType.SafeInVar, 0, 24, 3, false)]
	public static bool SM4ModuleOk;
	/// <summary>
	/// These instance fields hold the result of each stage within the cycle.
	/// </summary>
	[__Field(FieldType.LOCAL, 0, 0, 0, false)]
	public bool S_ESTOP_OK;
	[__Field(FieldType.LOCAL, 0, 0, 0, false)]
	public bool S_WORKZONE_OK;
	/// <summary>
	/// S_WELDZONE_OK is set and read within the same call. It feeds only the weld zone release and
	/// gbSPLCInWeldzoneOk.
	/// </summary>
	[__Field(FieldType.LOCAL, 0, 0, 0, false)]
	public bool S_WELDZONE_OK;
	/// <summary>
	/// S_DOOR_OK is read by both the weld zone EDM and the work zone emergency stop. Those two
	/// stages therefore must come after the door block.
	/// </summary>
	[__Field(FieldType.LOCAL, 0, 0, 0, false)]
	public bool S_DOOR_OK;
	[__Field(FieldType.GLOBAL_CONST, 0, 0, 0, false)]
	public static bool __CONST_BOOL_0;
	/// <summary>
	/// The second attribute argument carries the constant's value, here 1, matching the TRUE noted
	/// wherever the constant is used.
	/// </summary>
	[__Field(FieldType.GLOBAL_CONST, 1, 0, 0, false)]
	public static bool __CONST_BOOL_1;
	[__Field(FieldType.GLOBAL_CONST, 0, 0, 0, false)]
	public static bool __CONST_SAFEBOOL_0;
	[__Field(FieldType.GLOBAL_CONST, 1, 0, 0, false)]
	public static bool __CONST_SAFEBOOL_1;
	/// <summary>
	/// All three EDM blocks share this one monitoring time. Changing it changes how long each
	/// stage's feedback may lag its command before that block reports an error.
	/// </summary>
	[__Field(FieldType.GLOBAL_CONST, 250, 0, 0, false)]
	public static int __CONST_TIME_250;
	[__Field(FieldType.GLOBAL_CONST, 0, 0, 0, false)]
	public static ushort __CONST_WORD_0;
	[__Field(FieldType.SYSTEM, 0, 0, 0, false)]
	public static int __error;
	[__Field(FieldType.SYSTEM, 0, 0, 0, false)]
	public static int __timer;
}
