/*
 * A component whose only member is a static bool, shared process-wide and never saved with scenes.
 */
using System;

using UnityEngine;

[Serializable]
public class WinHorseF : MonoBehaviour
{
	[NonSerialized]
	public static bool gWinHorseRun;
}
