/*
 * Holds one static flag, kept out of Unity serialization, shared program-wide.
 */
using System;

using UnityEngine;

[Serializable]
public class RosterPageF : MonoBehaviour
{
	[NonSerialized]
	public static bool gLoadingDBak;
}
