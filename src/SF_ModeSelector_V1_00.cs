/*
 * Runs a mode-selection state machine that is stepped once per call. Each call copies eight mode
 * inputs and the unlock and set-mode requests into internal fields. From these it works out a
 * multiple-selection error, a no-selection timer and a weighted mode number, then moves
 * InternalState and sets the per-mode Sel flags, Ready, Error and DiagCode from it. State carries
 * from one call to the next in InternalState, InternalModeStore and the R_TRIG and TON instances,
 * so __coldstart must run first and the cycle method once per scan. The notes below take each
 * constant as the value in its attribute, treat Main.__CONST_BOOL_1 as true so XOR with it
 * negates, and read ACTF.__ACTF(c, a, b) as giving a when c holds and b otherwise.
 */
using System;

public class SF_ModeSelector_V1_00
{
	[__Field(FieldType.Constant, 0, 0, 0, false)]
	public static Boolean __CONST_BOOL_0;

	[__Field(FieldType.Constant, 1, 0, 0, false)]
	public static Boolean __CONST_BOOL_1;

	[__Field(FieldType.Constant, 0, 0, 0, false)]
	public static Int16 __CONST_INT_0;

	[__Field(FieldType.Constant, 1, 0, 0, false)]
	public static Int16 __CONST_INT_1;

	/// <summary>
	/// The mode weights 1, 12, 23 … 78 are summed into InternalMode, so each single selection gives
	/// a distinct number. The Sel outputs compare InternalModeStore against the same numbers.
	/// </summary>
	[__Field(FieldType.Constant, 12, 0, 0, false)]
	public static Int16 __CONST_INT_12;

	[__Field(FieldType.Constant, 23, 0, 0, false)]
	public static Int16 __CONST_INT_23;

	[__Field(FieldType.Constant, 34, 0, 0, false)]
	public static Int16 __CONST_INT_34;

	[__Field(FieldType.Constant, 45, 0, 0, false)]
	public static Int16 __CONST_INT_45;

	[__Field(FieldType.Constant, 56, 0, 0, false)]
	public static Int16 __CONST_INT_56;

	[__Field(FieldType.Constant, 67, 0, 0, false)]
	public static Int16 __CONST_INT_67;

	[__Field(FieldType.Constant, 78, 0, 0, false)]
	public static Int16 __CONST_INT_78;

	[__Field(FieldType.Constant, 0, 0, 0, false)]
	public static Boolean __CONST_SAFEBOOL_0;

	[__Field(FieldType.Constant, 0, 0, 0, false)]
	public static Int32 __CONST_TIME_0;

	[__Field(FieldType.Constant, 0, 0, 0, false)]
	public static UInt16 __CONST_WORD_0;

	/// <summary>
	/// Word constants 32768 to 49408 are InternalState codes. Of these, 32768, 32772 and 32773 lie
	/// in the 0x8000 range, while 49153 to 49156 and 49408 lie in the 0xC000 range, which the 61440
	/// mask marks as Error.
	/// </summary>
	[__Field(FieldType.Constant, 32768, 0, 0, false)]
	public static UInt16 __CONST_WORD_32768;

	[__Field(FieldType.Constant, 32772, 0, 0, false)]
	public static UInt16 __CONST_WORD_32772;

	[__Field(FieldType.Constant, 32773, 0, 0, false)]
	public static UInt16 __CONST_WORD_32773;

	[__Field(FieldType.Constant, 49152, 0, 0, false)]
	public static UInt16 __CONST_WORD_49152;

	[__Field(FieldType.Constant, 49153, 0, 0, false)]
	public static UInt16 __CONST_WORD_49153;

	[__Field(FieldType.Constant, 49154, 0, 0, false)]
	public static UInt16 __CONST_WORD_49154;

	[__Field(FieldType.Constant, 49155, 0, 0, false)]
	public static UInt16 __CONST_WORD_49155;

	[__Field(FieldType.Constant, 49156, 0, 0, false)]
	public static UInt16 __CONST_WORD_49156;

	[__Field(FieldType.Constant, 49408, 0, 0, false)]
	public static UInt16 __CONST_WORD_49408;

	[__Field(FieldType.Constant, 61440, 0, 0, false)]
	public static UInt16 __CONST_WORD_61440;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Boolean Activate;

	/// <summary>
	/// When true, AutoSetMode stands in for the SetMode rising edge as the trigger out of 32773, so
	/// a valid unlocked mode is taken with no edge.
	/// </summary>
	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Boolean AutoSetMode;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public UInt16 DiagCode;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Boolean Error;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Boolean InternalError1;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Int16 InternalMode;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Boolean InternalMode0;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Boolean InternalMode1;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Boolean InternalMode2;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Boolean InternalMode3;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Boolean InternalMode4;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Boolean InternalMode5;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Boolean InternalMode6;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Boolean InternalMode7;

	/// <summary>
	/// The mode number latched while the state is 32773. It stays unchanged in 32768 and 32772,
	/// where it is compared with the live InternalMode, and it is cleared to 0 in state 0.
	/// </summary>
	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Int16 InternalModeStore;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Boolean InternalSetMode;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public UInt16 InternalState;

	/// <summary>
	/// Holds the previous or intermediate state, so each chained ACTF call in a branch can fall
	/// back to the value picked by the call before it.
	/// </summary>
	[__Field(FieldType.Local, 0, 0, 0, false)]
	public UInt16 InternalState1;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Boolean InternalState8000_8004Active;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Boolean InternalUnlock;

	/// <summary>
	/// Preset for TON_Error2: how long no mode input may be true before state 32773 moves to 49154.
	/// </summary>
	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Int32 ModeMonitorTime;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Boolean Q_R_TRIG_Reset;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Boolean Q_R_TRIG_SetMode;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Boolean Q_TON_Error2;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Boolean Ready;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Boolean Reset;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Boolean S_AnyModeSel;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Boolean S_Mode0;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Boolean S_Mode0Sel;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Boolean S_Mode1;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Boolean S_Mode1Sel;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Boolean S_Mode2;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Boolean S_Mode2Sel;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Boolean S_Mode3;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Boolean S_Mode3Sel;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Boolean S_Mode4;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Boolean S_Mode4Sel;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Boolean S_Mode5;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Boolean S_Mode5Sel;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Boolean S_Mode6;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Boolean S_Mode6Sel;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Boolean S_Mode7;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Boolean S_Mode7Sel;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Boolean S_SetMode;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Boolean S_Unlock;

	[__Field(FieldType.Instance, 0, 0, 0, false)]
	public R_TRIG R_TRIG_Reset;

	[__Field(FieldType.Instance, 0, 0, 0, false)]
	public R_TRIG R_TRIG_SetMode;

	[__Field(FieldType.Instance, 0, 0, 0, false)]
	public TON TON_Error2;

	/// <summary>
	/// Resets every field to zero or false and then cold-starts the nested blocks, so the first
	/// scan begins in state 0 with InternalModeStore at 0.
	/// </summary>
	public void __coldstart() {
		Activate = __CONST_BOOL_0;
		AutoSetMode = __CONST_BOOL_0;
		DiagCode = __CONST_WORD_0;
		Error = __CONST_BOOL_0;
		InternalError1 = __CONST_BOOL_0;
		InternalMode = __CONST_INT_0;
		InternalMode0 = __CONST_BOOL_0;
		InternalMode1 = __CONST_BOOL_0;
		InternalMode2 = __CONST_BOOL_0;
		InternalMode3 = __CONST_BOOL_0;
		InternalMode4 = __CONST_BOOL_0;
		InternalMode5 = __CONST_BOOL_0;
		InternalMode6 = __CONST_BOOL_0;
		InternalMode7 = __CONST_BOOL_0;
		InternalModeStore = __CONST_INT_0;
		InternalSetMode = __CONST_BOOL_0;
		InternalState = __CONST_WORD_0;
		InternalState1 = __CONST_WORD_0;
		InternalState8000_8004Active = __CONST_BOOL_0;
		InternalUnlock = __CONST_BOOL_0;
		ModeMonitorTime = __CONST_TIME_0;
		Q_R_TRIG_Reset = __CONST_BOOL_0;
		Q_R_TRIG_SetMode = __CONST_BOOL_0;
		Q_TON_Error2 = __CONST_BOOL_0;
		Ready = __CONST_BOOL_0;
		Reset = __CONST_BOOL_0;
		S_AnyModeSel = __CONST_SAFEBOOL_0;
		S_Mode0 = __CONST_SAFEBOOL_0;
		S_Mode0Sel = __CONST_SAFEBOOL_0;
		S_Mode1 = __CONST_SAFEBOOL_0;
		S_Mode1Sel = __CONST_SAFEBOOL_0;
		S_Mode2 = __CONST_SAFEBOOL_0;
		S_Mode2Sel = __CONST_SAFEBOOL_0;
		S_Mode3 = __CONST_SAFEBOOL_0;
		S_Mode3Sel = __CONST_SAFEBOOL_0;
		S_Mode4 = __CONST_SAFEBOOL_0;
		S_Mode4Sel = __CONST_SAFEBOOL_0;
		S_Mode5 = __CONST_SAFEBOOL_0;
		S_Mode5Sel = __CONST_SAFEBOOL_0;
		S_Mode6 = __CONST_SAFEBOOL_0;
		S_Mode6Sel = __CONST_SAFEBOOL_0;
		S_Mode7 = __CONST_SAFEBOOL_0;
		S_Mode7Sel = __CONST_SAFEBOOL_0;
		S_SetMode = __CONST_SAFEBOOL_0;
		S_Unlock = __CONST_SAFEBOOL_0;
		R_TRIG_Reset.__coldstart();
		R_TRIG_SetMode.__coldstart();
		TON_Error2.__coldstart();
	}

	public void __SF_ModeSelector_V1_00() {
		this.InternalMode0 = this.S_Mode0;
		this.InternalMode1 = this.S_Mode1;
		this.InternalMode2 = this.S_Mode2;
		this.InternalMode3 = this.S_Mode3;
		this.InternalMode4 = this.S_Mode4;
		this.InternalMode5 = this.S_Mode5;
		this.InternalMode6 = this.S_Mode6;
		this.InternalMode7 = this.S_Mode7;
		this.InternalUnlock = this.S_Unlock;
		this.InternalSetMode = this.S_SetMode;
		// Both edge detectors are evaluated once, before the state machine. A second evaluation in
		// the same scan would see an unchanged CLK and clear Q, so Q is cached in the Q_R_TRIG_*
		// fields for the branches.
		this.R_TRIG_Reset.CLK = this.Reset;
		this.R_TRIG_Reset.__R_TRIG();
		this.Q_R_TRIG_Reset = this.R_TRIG_Reset.Q;
		this.R_TRIG_SetMode.CLK = this.InternalSetMode;
		this.R_TRIG_SetMode.__R_TRIG();
		this.Q_R_TRIG_SetMode = this.R_TRIG_SetMode.Q;
		// Counts each true mode input as 1, and a count above 1 sets InternalError1. For example,
		// S_Mode2 and S_Mode5 together count 2, which is more than 1.
		this.InternalError1 = ACTF.__ACTF(this.InternalMode0, __CONST_INT_1, __CONST_INT_0) + ACTF.__ACTF(this.InternalMode1, __CONST_INT_1, __CONST_INT_0) + ACTF.__ACTF(this.InternalMode2, __CONST_INT_1, __CONST_INT_0) + ACTF.__ACTF(this.InternalMode3, __CONST_INT_1, __CONST_INT_0) + ACTF.__ACTF(this.InternalMode4, __CONST_INT_1, __CONST_INT_0) + ACTF.__ACTF(this.InternalMode5, __CONST_INT_1, __CONST_INT_0) + ACTF.__ACTF(this.InternalMode6, __CONST_INT_1, __CONST_INT_0) + ACTF.__ACTF(this.InternalMode7, __CONST_INT_1, __CONST_INT_0) > __CONST_INT_1;
		// The timer input is true only when no mode input is true. Q_TON_Error2 therefore rises
		// once nothing has been selected for ModeMonitorTime, and any selection restarts the
		// timer.
		this.TON_Error2.IN = this.InternalMode0 || this.InternalMode1 || this.InternalMode2 || this.InternalMode3 || this.InternalMode4 || this.InternalMode5 || this.InternalMode6 || this.InternalMode7 ? __CONST_BOOL_0 : __CONST_BOOL_1;
		this.TON_Error2.PT = this.ModeMonitorTime;
		this.TON_Error2.__TON();
		this.Q_TON_Error2 = this.TON_Error2.Q;
		// With exactly one mode true this gives that mode's weight; for example, only S_Mode3
		// gives 34. None true gives 0, which blocks the move to 32768. Two true give a sum such as
		// 1+12=13, which matches no Sel output, and InternalError1 is set anyway.
		this.InternalMode = (Int16)(ACTF.__ACTF(this.InternalMode0, __CONST_INT_1, __CONST_INT_0) + ACTF.__ACTF(this.InternalMode1, __CONST_INT_12, __CONST_INT_0) + ACTF.__ACTF(this.InternalMode2, __CONST_INT_23, __CONST_INT_0) + ACTF.__ACTF(this.InternalMode3, __CONST_INT_34, __CONST_INT_0) + ACTF.__ACTF(this.InternalMode4, __CONST_INT_45, __CONST_INT_0) + ACTF.__ACTF(this.InternalMode5, __CONST_INT_56, __CONST_INT_0) + ACTF.__ACTF(this.InternalMode6, __CONST_INT_67, __CONST_INT_0) + ACTF.__ACTF(this.InternalMode7, __CONST_INT_78, __CONST_INT_0));
		this.InternalState1 = this.InternalState;
		// A false Activate forces the state to 0 from any state before the branches run. For
		// example, 49153 goes straight to 0, so errors clear without Reset.
		this.InternalState = ACTF.__ACTF(this.Activate, this.InternalState1, __CONST_WORD_0);
		// In state 0, a true Activate moves to 32773 in the same scan. Clearing the stored mode
		// means no Sel output survives reactivation.
		if (__CONST_WORD_0 == this.InternalState) {
			this.InternalState = ACTF.__ACTF(this.Activate, __CONST_WORD_32773, __CONST_WORD_0);
			this.InternalModeStore = __CONST_INT_0;
		}
		else if (__CONST_WORD_32773 == this.InternalState) {
			// The four assignments form a priority chain in which later ones override earlier:
			// InternalError1 beats a timer timeout, which beats a held SetMode, which beats a
			// valid set request. A valid request needs a SetMode edge or AutoSetMode,
			// InternalUnlock, and a non-zero InternalMode.
			this.InternalState = ACTF.__ACTF((this.Q_R_TRIG_SetMode || this.AutoSetMode) && this.InternalUnlock && (__CONST_INT_0 == this.InternalMode ^ Main.__CONST_BOOL_1), __CONST_WORD_32768, __CONST_WORD_32773);
			this.InternalState1 = this.InternalState;
			// A SetMode that is true without a fresh edge, for example one already held on
			// entering 32773, goes to 49408, so it must be released before a new edge can count.
			this.InternalState = ACTF.__ACTF(this.InternalSetMode && !this.Q_R_TRIG_SetMode && this.InternalUnlock, __CONST_WORD_49408, this.InternalState1);
			this.InternalState1 = this.InternalState;
			this.InternalState = ACTF.__ACTF(this.Q_TON_Error2, __CONST_WORD_49154, this.InternalState1);
			this.InternalState1 = this.InternalState;
			this.InternalState = ACTF.__ACTF(this.InternalError1, __CONST_WORD_49153, this.InternalState1);
			// The mode is latched on every scan in 32773, so InternalModeStore holds the mode from
			// the scan that left this state.
			this.InternalModeStore = this.InternalMode;
		}
		else if (__CONST_WORD_49408 == this.InternalState) {
			// Waits in 49408 until InternalSetMode is released, then returns to 32773.
			this.InternalState = ACTF.__ACTF(this.InternalSetMode, __CONST_WORD_49408, __CONST_WORD_32773);
		}
		else if (__CONST_WORD_49154 == this.InternalState) {
			// A Reset rising edge returns to 32773. A Reset already held when the timeout arrived
			// is true without an edge, so it goes to 49156, which forces a release and a new edge.
			this.InternalState = ACTF.__ACTF(this.Q_R_TRIG_Reset, __CONST_WORD_32773, __CONST_WORD_49154);
			this.InternalState1 = this.InternalState;
			this.InternalState = ACTF.__ACTF(this.Reset && !this.Q_R_TRIG_Reset, __CONST_WORD_49156, this.InternalState1);
		}
		else if (__CONST_WORD_49153 == this.InternalState) {
			// The multiple-selection error uses the same reset handling: an edge goes to 32773,
			// and a held Reset goes through 49155.
			this.InternalState = ACTF.__ACTF(this.Q_R_TRIG_Reset, __CONST_WORD_32773, __CONST_WORD_49153);
			this.InternalState1 = this.InternalState;
			this.InternalState = ACTF.__ACTF(this.Reset && !this.Q_R_TRIG_Reset, __CONST_WORD_49155, this.InternalState1);
		}
		else if (__CONST_WORD_49155 == this.InternalState) {
			// Stays in 49155 while Reset is true; on release it returns to 49153, where a new
			// rising edge can clear the error.
			this.InternalState = ACTF.__ACTF(this.Reset, __CONST_WORD_49155, __CONST_WORD_49153);
		}
		else if (__CONST_WORD_49156 == this.InternalState) {
			// Stays in 49156 while Reset is true, then returns to 49154.
			this.InternalState = ACTF.__ACTF(this.Reset, __CONST_WORD_49156, __CONST_WORD_49154);
		}
		else if (__CONST_WORD_32768 == this.InternalState) {
			// Losing InternalUnlock moves to 32772 and keeps the Sel outputs. A live mode that
			// differs from the stored one returns to 32773 and drops them, and InternalError1
			// overrides both with 49153. For example, with a stored 34, releasing S_Mode3 gives
			// InternalMode 0, which is not 34, so the state goes to 32773.
			this.InternalState = ACTF.__ACTF(this.InternalUnlock, __CONST_WORD_32768, __CONST_WORD_32772);
			this.InternalState1 = this.InternalState;
			this.InternalState = ACTF.__ACTF(this.InternalMode == this.InternalModeStore ^ Main.__CONST_BOOL_1, __CONST_WORD_32773, this.InternalState1);
			this.InternalState1 = this.InternalState;
			this.InternalState = ACTF.__ACTF(this.InternalError1, __CONST_WORD_49153, this.InternalState1);
		}
		else if (__CONST_WORD_32772 == this.InternalState) {
			// In 32772 the mode-change and error checks also need InternalUnlock, so while locked
			// the state stays at 32772 whatever the mode inputs do. Regaining unlock with the same
			// mode and no error returns to 32768.
			this.InternalState = ACTF.__ACTF(this.InternalUnlock, __CONST_WORD_32768, __CONST_WORD_32772);
			this.InternalState1 = this.InternalState;
			this.InternalState = ACTF.__ACTF((this.InternalMode == this.InternalModeStore ^ Main.__CONST_BOOL_1) && this.InternalUnlock, __CONST_WORD_32773, this.InternalState1);
			this.InternalState1 = this.InternalState;
			this.InternalState = ACTF.__ACTF(this.InternalError1 && this.InternalUnlock, __CONST_WORD_49153, this.InternalState1);
		}
		// Ready is false only in state 0, which after the branches happens only while Activate is
		// false.
		this.Ready = this.InternalState == __CONST_WORD_0 ^ Main.__CONST_BOOL_1;
		// The Sel outputs are live only in 32768 and 32772; a stored mode in any other state sets
		// no Sel.
		this.InternalState8000_8004Active = this.InternalState == __CONST_WORD_32768 || this.InternalState == __CONST_WORD_32772;
		// Each Sel compares the latched weight, not the live inputs, so InternalModeStore 34 sets
		// only S_Mode3Sel even after the inputs change under lock.
		this.S_Mode0Sel = this.InternalModeStore == __CONST_INT_1 && this.InternalState8000_8004Active;
		this.S_Mode1Sel = this.InternalModeStore == __CONST_INT_12 && this.InternalState8000_8004Active;
		this.S_Mode2Sel = this.InternalModeStore == __CONST_INT_23 && this.InternalState8000_8004Active;
		this.S_Mode3Sel = this.InternalModeStore == __CONST_INT_34 && this.InternalState8000_8004Active;
		this.S_Mode4Sel = this.InternalModeStore == __CONST_INT_45 && this.InternalState8000_8004Active;
		this.S_Mode5Sel = this.InternalModeStore == __CONST_INT_56 && this.InternalState8000_8004Active;
		this.S_Mode6Sel = this.InternalModeStore == __CONST_INT_67 && this.InternalState8000_8004Active;
		this.S_Mode7Sel = this.InternalModeStore == __CONST_INT_78 && this.InternalState8000_8004Active;
		this.S_AnyModeSel = this.InternalState8000_8004Active;
		// The mask 61440 (0xF000) keeps the top four bits, and 0xC000 matches 49153 to 49156 and
		// 49408 (0xC100). Error is therefore true in all five of these states, including 49408,
		// which a held SetMode reaches.
		this.Error = (this.InternalState & __CONST_WORD_61440) == __CONST_WORD_49152;
		// DiagCode shows the raw state code after this scan's transition, for example 49154 after
		// a no-selection timeout.
		this.DiagCode = this.InternalState;
	}
}
