using System;

/// <summary>
/// The selection function: a when the condition is TRUE, else b.
/// </summary>
public static class ACTF
{
	public static T __ACTF<T>(Boolean condition, T a, T b) {
		return condition ? a : b;
	}
}
