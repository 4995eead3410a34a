/*
 * Keeps the game's audio in static fields. Prepare_AudioChannel adds AudioSource components to the
 * scene object named "AudioChannel", Prepare_PubSound loads shared clips, and SoundPlay plays a
 * clip on one of those sources. A channel must be prepared before SoundPlay uses it.
 */
using System;
using UnityEngine;

[System.Serializable]
public class SoundF : MonoBehaviour
{
	public		static bool gGateOpenSound;
	public		static GameObject AudioChannel;
	/// <summary>
	/// Holds at most four sources, so channel numbers and the prepared count must stay within 0 to
	/// 3.
	/// </summary>
	public	static  AudioSource[] AudSource=new AudioSource[4];
	public	static  int gSoundOpen=1;
	public	static  int gStopSound=0;
	public	static  AudioClip AudBETSelect;
	public	static  AudioClip AudBETCoin;
	public	static  AudioClip AudBETCancel;
	public	static  AudioClip AudHorseSound1;
	public	static  AudioClip AudHorseSound2;
	public	static  AudioClip AudHorseSound3;
	public static void Prepare_AudioChannel(int lNoofChannel)
    {
        AudioChannel	= GameObject.Find("AudioChannel");
		// Each call adds new components and refills the array from slot 0.
		for(int lj =0;lj<lNoofChannel;lj++)
			AudSource[lj]= AudioChannel.AddComponent(typeof(AudioSource)) as AudioSource;
    }
	public static void Prepare_PubSound()
	{
        AudBETSelect	= (AudioClip)Resources.Load("BETSelect", typeof(AudioClip));
        AudBETCoin		= (AudioClip)Resources.Load("BETCoin", typeof(AudioClip));
        AudBETCancel	= (AudioClip)Resources.Load("BETCancel", typeof(AudioClip));
        AudHorseSound1	= (AudioClip)Resources.Load("HorseSound1", typeof(AudioClip));
        AudHorseSound2	= (AudioClip)Resources.Load("HorseSound2", typeof(AudioClip));
	}

	public	static	void SoundPlay(int lChannel,AudioClip lSound,float lVolume,bool lLoop)
	{
		if(gSoundOpen==1)
		{
			bool lCanPlay=true;
			// Playback needs gSoundOpen equal to 1; when gStopSound is 1, every channel except 3
			// stays silent.
			if(lChannel!=3 && gStopSound==1) lCanPlay=false;
			if(lCanPlay==true)
			{
				// A one-shot sound first stops the channel. A looping sound starts only when the
				// channel is idle, otherwise only its volume changes, so repeated per-frame calls
				// do not restart it.
				if(lLoop==false)
				{
					AudSource[lChannel].Stop();
					AudSource[lChannel].PlayOneShot(lSound,lVolume);
				}
				else
				{
					if(AudSource[lChannel].isPlaying==false)
					{
						AudSource[lChannel].clip = lSound;
						AudSource[lChannel].loop = true;
						AudSource[lChannel].volume=lVolume;
						AudSource[lChannel].Play();
					}
					else if(AudSource[lChannel].volume!=lVolume) AudSource[lChannel].volume=lVolume;
				}
			}
		}
	}

	public static void StopAllSound()
	{ 
		for(int li =0;li<AudSource.Length;li++)
		{ 
			// Slots never prepared stay null and are skipped.
			if(AudSource[li]!=null) AudSource[li].Stop();
		}
	}

	public void Main () { }
}
