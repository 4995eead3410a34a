// Stand-in for PreviewLabs' NewPlayerPrefs (a buffered PlayerPrefs): Flush hands the data on to PlayerPrefs.Save.
using UnityEngine;

namespace PreviewLabs
{
	public static class NewPlayerPrefs
	{
		public static void Flush()
		{
			PlayerPrefs.Save();
		}
	}
}
