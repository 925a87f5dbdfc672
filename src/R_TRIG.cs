using System;

public class R_TRIG
{
	[__Field(FieldType.Constant, 0, 0, 0, false)]
	public static Boolean __CONST_BOOL_0;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Boolean CLK;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Boolean InternalCLK;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Boolean Q;

	public void __coldstart() {
		CLK = __CONST_BOOL_0;
		InternalCLK = __CONST_BOOL_0;
		Q = __CONST_BOOL_0;
	}

	public void __R_TRIG() {
		// Q is on only in the cycle in which CLK turns from FALSE to TRUE.
		this.Q = this.CLK && !this.InternalCLK;
		this.InternalCLK = this.CLK;
	}
}
