/*
 * Emergency stop block evaluated once per controller cycle. Each call samples Reset through its
 * edge detector, moves InternalState at most one step according to Activate, S_EStopIn and Reset,
 * and then derives S_EStopOut, Error and DiagCode from the new state. S_EStopOut is TRUE only in
 * state 32768, which is reached from the waiting state 32771 by a rising Reset edge while
 * S_EStopIn stays TRUE. From a cold start at least three calls pass before the output can switch
 * on: 0 to 32769, 32769 to 32771, then 32771 to 32768.
 */
using System;

public class SF_EmergencyStop_V1_00
{
	[__Field(FieldType.Constant, 0, 0, 0, false)]
	public static Boolean __CONST_BOOL_0;

	[__Field(FieldType.Constant, 0, 0, 0, false)]
	public static Boolean __CONST_SAFEBOOL_0;

	[__Field(FieldType.Constant, 0, 0, 0, false)]
	public static UInt16 __CONST_WORD_0;

	[__Field(FieldType.Constant, 32768, 0, 0, false)]
	public static UInt16 __CONST_WORD_32768;

	[__Field(FieldType.Constant, 32769, 0, 0, false)]
	public static UInt16 __CONST_WORD_32769;

	[__Field(FieldType.Constant, 32770, 0, 0, false)]
	public static UInt16 __CONST_WORD_32770;

	[__Field(FieldType.Constant, 32771, 0, 0, false)]
	public static UInt16 __CONST_WORD_32771;

	[__Field(FieldType.Constant, 49152, 0, 0, false)]
	public static UInt16 __CONST_WORD_49152;

	[__Field(FieldType.Constant, 49153, 0, 0, false)]
	public static UInt16 __CONST_WORD_49153;

	[__Field(FieldType.Constant, 49154, 0, 0, false)]
	public static UInt16 __CONST_WORD_49154;

	[__Field(FieldType.Constant, 61440, 0, 0, false)]
	public static UInt16 __CONST_WORD_61440;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Boolean Activate;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public UInt16 DiagCode;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Boolean Error;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public UInt16 InternalState;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Boolean Reset;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Boolean S_EStopIn;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Boolean S_EStopOut;

	[__Field(FieldType.Instance, 0, 0, 0, false)]
	public R_TRIG R_TRIG_Reset;

	/// <summary>
	/// Resets every local and output to its inactive value, and then cold-starts the edge detector.
	/// </summary>
	public void __coldstart() {
		Activate = __CONST_BOOL_0;
		DiagCode = __CONST_WORD_0;
		Error = __CONST_BOOL_0;
		InternalState = __CONST_WORD_0;
		Reset = __CONST_BOOL_0;
		S_EStopIn = __CONST_SAFEBOOL_0;
		S_EStopOut = __CONST_SAFEBOOL_0;
		R_TRIG_Reset.__coldstart();
	}

	public void __SF_EmergencyStop_V1_00() {
		this.R_TRIG_Reset.CLK = this.Reset;
		// The edge detector runs on every call whatever the state, so an edge that arrives while
		// the state does not look at it is used up; a Reset held from the first call gives its
		// only edge while the state is still 0.
		this.R_TRIG_Reset.__R_TRIG();
		// Dropping Activate forces the state to 0 before the state branches are evaluated.
		this.InternalState = ACTF.__ACTF(this.Activate, this.InternalState, __CONST_WORD_0);
		if (__CONST_WORD_0 == this.InternalState) {
			this.InternalState = ACTF.__ACTF(this.Activate, __CONST_WORD_32769, __CONST_WORD_0);
		}
		else if (__CONST_WORD_32769 == this.InternalState) {
			// A Reset already held at init is an error, so a stuck Reset never releases the output.
			this.InternalState = ACTF.__ACTF(this.Reset, __CONST_WORD_49153, ACTF.__ACTF(this.S_EStopIn, __CONST_WORD_32771, __CONST_WORD_32770));
		}
		else if (__CONST_WORD_32770 == this.InternalState) {
			// When the stop is released, the Reset level and not its edge is read: a Reset already
			// TRUE goes to error 49154, otherwise 32771 waits for a fresh edge.
			this.InternalState = ACTF.__ACTF(this.S_EStopIn, ACTF.__ACTF(this.Reset, __CONST_WORD_49154, __CONST_WORD_32771), __CONST_WORD_32770);
		}
		else if (__CONST_WORD_32771 == this.InternalState) {
			// Only a rising edge of Reset enables the output once the stop is released.
			this.InternalState = ACTF.__ACTF(this.S_EStopIn, ACTF.__ACTF(this.R_TRIG_Reset.Q, __CONST_WORD_32768, __CONST_WORD_32771), __CONST_WORD_32770);
		}
		else if (__CONST_WORD_32768 == this.InternalState) {
			// A FALSE S_EStopIn leaves 32768 in the same call, so S_EStopOut falls in the cycle
			// the stop is pressed.
			this.InternalState = ACTF.__ACTF(this.S_EStopIn, __CONST_WORD_32768, __CONST_WORD_32770);
		}
		else if (__CONST_WORD_49153 == this.InternalState) {
			this.InternalState = ACTF.__ACTF(this.Reset, __CONST_WORD_49153, __CONST_WORD_32769);
		}
		else if (__CONST_WORD_49154 == this.InternalState) {
			// 49154 ignores S_EStopIn; once Reset falls it returns to 32771, which moves on to
			// 32770 in the next call if S_EStopIn is FALSE by then.
			this.InternalState = ACTF.__ACTF(this.Reset, __CONST_WORD_49154, __CONST_WORD_32771);
		}
		this.S_EStopOut = this.InternalState == __CONST_WORD_32768;
		// Every error state has 0xC in its top four bits.
		this.Error = (this.InternalState & __CONST_WORD_61440) == __CONST_WORD_49152;
		this.DiagCode = this.InternalState;
	}
}
