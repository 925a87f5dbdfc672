using System;

public class SF_EDM_V1_00
{
	[__Field(FieldType.Constant, 0, 0, 0, false)]
	public static Boolean __CONST_BOOL_0;

	[__Field(FieldType.Constant, 0, 0, 0, false)]
	public static Boolean __CONST_SAFEBOOL_0;

	[__Field(FieldType.Constant, 0, 0, 0, false)]
	public static Int32 __CONST_TIME_0;

	[__Field(FieldType.Constant, 0, 0, 0, false)]
	public static UInt16 __CONST_WORD_0;

	[__Field(FieldType.Constant, 32768, 0, 0, false)]
	public static UInt16 __CONST_WORD_32768;

	[__Field(FieldType.Constant, 32769, 0, 0, false)]
	public static UInt16 __CONST_WORD_32769;

	[__Field(FieldType.Constant, 32784, 0, 0, false)]
	public static UInt16 __CONST_WORD_32784;

	[__Field(FieldType.Constant, 49152, 0, 0, false)]
	public static UInt16 __CONST_WORD_49152;

	[__Field(FieldType.Constant, 49168, 0, 0, false)]
	public static UInt16 __CONST_WORD_49168;

	[__Field(FieldType.Constant, 49184, 0, 0, false)]
	public static UInt16 __CONST_WORD_49184;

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
	public Int32 MonitoringTime;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Boolean Reset;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Boolean S_EDM1;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Boolean S_EDM2;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Boolean S_EDM_Out;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Boolean S_OutControl;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Boolean S_StartReset;

	[__Field(FieldType.Instance, 0, 0, 0, false)]
	public R_TRIG R_TRIG_Reset;

	[__Field(FieldType.Instance, 0, 0, 0, false)]
	public TON TON_Monitoring;

	/// <summary>
	/// Resets every local and output to its inactive value, and then cold-starts the edge detector
	/// and the timer.
	/// </summary>
	public void __coldstart() {
		Activate = __CONST_BOOL_0;
		DiagCode = __CONST_WORD_0;
		Error = __CONST_BOOL_0;
		InternalState = __CONST_WORD_0;
		MonitoringTime = __CONST_TIME_0;
		Reset = __CONST_BOOL_0;
		S_EDM1 = __CONST_SAFEBOOL_0;
		S_EDM2 = __CONST_SAFEBOOL_0;
		S_EDM_Out = __CONST_SAFEBOOL_0;
		S_OutControl = __CONST_SAFEBOOL_0;
		S_StartReset = __CONST_SAFEBOOL_0;
		R_TRIG_Reset.__coldstart();
		TON_Monitoring.__coldstart();
	}

	public void __SF_EDM_V1_00() {
		this.R_TRIG_Reset.CLK = this.Reset;
		this.R_TRIG_Reset.__R_TRIG();
		// S_EDM1 and S_EDM2 are TRUE while the switched device is released. The timer runs while
		// the device is not released with the output off (32784), or not picked up with the output
		// on (32768), taken from the state at the start of the cycle.
		this.TON_Monitoring.IN = __CONST_WORD_32784 == this.InternalState && !(this.S_EDM1 && this.S_EDM2) || __CONST_WORD_32768 == this.InternalState && (this.S_EDM1 || this.S_EDM2);
		this.TON_Monitoring.PT = this.MonitoringTime;
		this.TON_Monitoring.__TON();
		// Dropping Activate forces the state to 0 before the state branches are evaluated.
		this.InternalState = ACTF.__ACTF(this.Activate, this.InternalState, __CONST_WORD_0);
		if (__CONST_WORD_0 == this.InternalState) {
			this.InternalState = ACTF.__ACTF(this.Activate, ACTF.__ACTF(this.S_StartReset, __CONST_WORD_32784, __CONST_WORD_32769), __CONST_WORD_0);
		}
		else if (__CONST_WORD_32769 == this.InternalState) {
			// Without S_StartReset a rising edge of Reset is needed before the first switch-on.
			this.InternalState = ACTF.__ACTF(this.R_TRIG_Reset.Q, __CONST_WORD_32784, __CONST_WORD_32769);
		}
		else if (__CONST_WORD_32784 == this.InternalState) {
			this.InternalState = ACTF.__ACTF(this.TON_Monitoring.Q, __CONST_WORD_49168, ACTF.__ACTF(this.S_OutControl && this.S_EDM1 && this.S_EDM2, __CONST_WORD_32768, __CONST_WORD_32784));
		}
		else if (__CONST_WORD_32768 == this.InternalState) {
			this.InternalState = ACTF.__ACTF(this.TON_Monitoring.Q, __CONST_WORD_49184, ACTF.__ACTF(this.S_OutControl, __CONST_WORD_32768, __CONST_WORD_32784));
		}
		else if (__CONST_WORD_49168 == this.InternalState || __CONST_WORD_49184 == this.InternalState) {
			// Only a rising edge of Reset clears a feedback error.
			this.InternalState = ACTF.__ACTF(this.R_TRIG_Reset.Q, __CONST_WORD_32784, this.InternalState);
		}
		this.S_EDM_Out = this.InternalState == __CONST_WORD_32768;
		// Every error state has 0xC in its top four bits.
		this.Error = (this.InternalState & __CONST_WORD_61440) == __CONST_WORD_49152;
		this.DiagCode = this.InternalState;
	}
}
