using System;

public class ReleaseDelayed
{
	[__Field(FieldType.Constant, 0, 0, 0, false)]
	public static Boolean __CONST_BOOL_0;

	[__Field(FieldType.Constant, 0, 0, 0, false)]
	public static Boolean __CONST_SAFEBOOL_0;

	[__Field(FieldType.Constant, 100, 0, 0, false)]
	public static Int32 __CONST_TIME_100;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Boolean bOuRelease;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Boolean bSInHwOk;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Boolean bSInSafeCtrl;

	[__Field(FieldType.Local, 0, 0, 0, false)]
	public Boolean bSOuSafeOut;

	[__Field(FieldType.Instance, 0, 0, 0, false)]
	public TON TON_Release;

	public void __coldstart() {
		bOuRelease = __CONST_BOOL_0;
		bSInHwOk = __CONST_SAFEBOOL_0;
		bSInSafeCtrl = __CONST_SAFEBOOL_0;
		bSOuSafeOut = __CONST_SAFEBOOL_0;
		TON_Release.__coldstart();
	}

	public void __ReleaseDelayed() {
		// Both outputs follow the inputs after 100 ms, which stays below the 250 ms that the
		// feedback monitors give the relays behind them to pick up. Either input FALSE drops
		// both outputs in the same cycle.
		this.TON_Release.IN = this.bSInHwOk && this.bSInSafeCtrl;
		this.TON_Release.PT = __CONST_TIME_100;
		this.TON_Release.__TON();
		this.bOuRelease = this.TON_Release.Q;
		this.bSOuSafeOut = this.TON_Release.Q;
	}
}
