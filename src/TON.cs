/*
 * On-delay timer read against the shared clock Main.__timer: callers set IN and PT, then call
 * __TON once per cycle; Q turns TRUE once IN has stayed TRUE for PT, and IN FALSE clears ET and Q
 * at once.
 */
using System;

public class TON
{
	[__Field(FieldType.Constant, 0, 0, 0, false)]
	public static Boolean __CONST_BOOL_0;

	[__Field(FieldType.Constant, 0, 0, 0, false)]
	public static Int32 __CONST_TIME_0;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Int32 ET;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Boolean IN;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Boolean InternalRunning;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Int32 InternalStartTime;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Int32 PT;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Boolean Q;

	public void __coldstart() {
		ET = __CONST_TIME_0;
		IN = __CONST_BOOL_0;
		InternalRunning = __CONST_BOOL_0;
		InternalStartTime = __CONST_TIME_0;
		PT = __CONST_TIME_0;
		Q = __CONST_BOOL_0;
	}

	public void __TON() {
		// The start time is taken from the controller's clock in the cycle in which IN turns TRUE.
		if (this.IN && !this.InternalRunning) {
			this.InternalStartTime = Main.__timer;
		}
		this.InternalRunning = this.IN;
		// Started at 20 with PT 100: at 110 ET is 90, and at 120 ET is 100 and Q is TRUE; a PT of
		// 0 gives Q in the very cycle IN rises.
		this.ET = this.IN ? Math.Min(Main.__timer - this.InternalStartTime, this.PT) : __CONST_TIME_0;
		this.Q = this.IN && this.ET >= this.PT;
	}
}
