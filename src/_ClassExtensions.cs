using UnityEngine;

public static class _ClassExtensions
{
	/// <summary>
	/// True for null and for a destroyed Unity object.
	/// </summary>
	public static bool IsNull (this object obj)
	{
		return obj == null || (obj is Object && (Object)obj == null);
	}
}
