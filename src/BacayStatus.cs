/*
 * Defines three status values numbered from 1, so the default zero names none.
 */
using UnityEngine;

internal enum BacayStatus
{
	ChoVanMoi = 1,
	/// <summary>
	/// Implicitly 2, and the next value is 3.
	/// </summary>
	DatCuoc,
	LatBai
}
