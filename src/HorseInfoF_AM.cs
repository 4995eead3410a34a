/*
 * Runs horse training for the stable scene and drives the horse animations while it runs.
 * TrainingStart checks credits, records the chosen training and its finish time, and sets up the
 * runner models and queued action codes. TrainingProcess is polled to finish expired trainings,
 * refill idle action queues and advance runners through TrainingRun. ChangeHorseAction plays the
 * current horse's queued two-character action codes one clip at a time. The methods share state
 * through the per-horse g* arrays, indexed by horse number.
 */
using System;
using UnityEngine;

public partial class HorseInfoF : MonoBehaviour
{
	public virtual void  TrainingStart(int lHORNo, int lTrnNo, int lSecond)
	{

		getUserCredits();
		
		// When the cost is above the credits just refreshed by getUserCredits, only the message
		// box fields are set and no training state changes; credits are not deducted in this
		// method.
		if (TrainF.gTRHCredit[lTrnNo] > gCredits)
		{
			MsgBoxF.gMessageMode = 1;
			MsgBoxF.gMessagePeople = 1;
			MsgBoxF.gMessage[1] = TxtF.MSG_NoCredit;
		}
		else
		{
			int i = 0;
			float runSpeed = 0f;
			// Recorded before the switch so TrainingProcess and ChangeHorseAction see the training
			// at once; any training number outside the listed cases only stores the number and
			// finish time.
			gHORCurTrain[lHORNo] = lTrnNo;
			switch (lTrnNo)
			{
				case 4:
				case 5:
				case 18:
				case 13:
				case 2:
				case 3:
				case 1:
					// Stable trainings pick their queued action from gHORAllowTrain of the
					// displayed horse, not lHORNo, and lengthen the training. For example, a value
					// of 0 adds 5 seconds and a value of 3 adds 3.
					if (gHORAllowTrain[gCurHORNo] <= 0)
					{
						gStableAction[lHORNo] = lHorseAction[19];
						lSecond += 5;
					}
					else if (gHORAllowTrain[gCurHORNo] <= 4)
					{
						gStableAction[lHORNo] = lHorseAction[16];
						lSecond += 3;
					}
					else
						gStableAction[lHORNo] = lHorseAction[8];
					break;
				default:
					if (lTrnNo == 6)
					{
						// Tells ChangeHorseAction to retexture and stop the stable model; the
						// empty gStable2Action makes it build a fresh run sequence.
						gHorseAnimationStop = true;
						gRunHorsePos[lHORNo] = new Vector3(2146.686f, -1087.168f, -127.537f);
						gStable2Action[lHORNo] = string.Empty;
					}
					else if (lTrnNo == 7)
					{
						gRunHorsePos[lHORNo] = new Vector3(680f, 0f, -69f);
						for (i = 0; i <= 1; i++)
						{
							// The rotation is reset to identity before adding 90 degrees of yaw,
							// so repeated starts give the same facing instead of stacking turns.
							lRunHorse[i].transform.rotation = Quaternion.identity;
							Vector3 horseAngles = lRunHorse[i].transform.eulerAngles;
							horseAngles.y = horseAngles.y + 90f;
							lRunHorse[i].transform.eulerAngles = horseAngles;
							lRunJockey[i].transform.rotation = Quaternion.identity;
							Vector3 jockeyAngles = lRunJockey[i].transform.eulerAngles;
							jockeyAngles.y = jockeyAngles.y + 90f;
							lRunJockey[i].transform.eulerAngles = jockeyAngles;
							lRunHorse[i].GetComponent<Animation>()[lRunHorseAction[8]].wrapMode = WrapMode.Once;
							lRunJockey[i].GetComponent<Animation>()[lRunJockeyAction[8]].wrapMode = WrapMode.Once;
							lRunHorse[i].GetComponent<Animation>().CrossFade(lRunHorseAction[8], 0.02f);
							lRunJockey[i].GetComponent<Animation>().CrossFade(lRunJockeyAction[8], 0.02f);
							// The same speed goes to the horse and its jockey so the two clips
							// stay in step; it is recomputed for each runner, so runners can
							// differ.
							runSpeed = 1.1f + PubF.Int(PubF.Rnd() * 5f) / 100;
							lRunHorse[i].GetComponent<Animation>()[lRunHorseAction[8]].speed = runSpeed;
							lRunJockey[i].GetComponent<Animation>()[lRunJockeyAction[8]].speed = runSpeed;
						}
					}
					else if (lTrnNo == 8 || lTrnNo == 9)
					{
						gRunHorsePos[lHORNo] = new Vector3(680f, 0f, -69f);
						lRunHorse[0].transform.rotation = Quaternion.identity;
						Vector3 horseAngles = lRunHorse[0].transform.eulerAngles;
						horseAngles.y = horseAngles.y + 90f;
						lRunHorse[0].transform.eulerAngles = horseAngles;
						lRunJockey[0].transform.rotation = Quaternion.identity;
						Vector3 jockeyAngles = lRunJockey[0].transform.eulerAngles;
						jockeyAngles.y = jockeyAngles.y + 90f;
						lRunJockey[0].transform.eulerAngles = jockeyAngles;
						lRunHorse[0].GetComponent<Animation>()[lRunHorseAction[8]].wrapMode = WrapMode.Once;
						lRunJockey[0].GetComponent<Animation>()[lRunJockeyAction[8]].wrapMode = WrapMode.Once;
						lRunHorse[0].GetComponent<Animation>().CrossFade(lRunHorseAction[8], 0.02f);
						lRunJockey[0].GetComponent<Animation>().CrossFade(lRunJockeyAction[8], 0.02f);
						runSpeed = 1.1f + PubF.Int(PubF.Rnd() * 5f) / 100;
						lRunHorse[0].GetComponent<Animation>()[lRunHorseAction[8]].speed = runSpeed;
						lRunJockey[0].GetComponent<Animation>()[lRunJockeyAction[8]].speed = runSpeed;
					}
					else if (lTrnNo == 10 || lTrnNo == 11)
					{
						gRunHorsePos[lHORNo] = new Vector3(680f, 0f, -69f);
						gRunHorseDiff[lHORNo] = 0;
						int lMAX_HORSE;
						// The loop bound is inclusive, so display level 0 sets up runners 0 and 1
						// and any other level sets up runners 0 to 2.
						if (PubF.gDisplayLevel == 0)
							lMAX_HORSE = 1;
						else
							lMAX_HORSE = 2;
						for (i = 0; i <= lMAX_HORSE; i++)
						{
							lRunHorse[i].transform.rotation = Quaternion.identity;
							Vector3 horseAngles = lRunHorse[i].transform.eulerAngles;
							horseAngles.y = horseAngles.y + 90f;
							lRunHorse[i].transform.eulerAngles = horseAngles;
							lRunJockey[i].transform.rotation = Quaternion.identity;
							Vector3 jockeyAngles = lRunJockey[i].transform.eulerAngles;
							jockeyAngles.y = jockeyAngles.y + 90f;
							lRunJockey[i].transform.eulerAngles = jockeyAngles;
							lRunHorse[i].GetComponent<Animation>()[lRunHorseAction[8]].wrapMode = WrapMode.Once;
							lRunJockey[i].GetComponent<Animation>()[lRunJockeyAction[8]].wrapMode = WrapMode.Once;
							lRunHorse[i].GetComponent<Animation>().CrossFade(lRunHorseAction[8], 0.02f);
							lRunJockey[i].GetComponent<Animation>().CrossFade(lRunJockeyAction[8], 0.02f);
							runSpeed = 1.1f + PubF.Int(PubF.Rnd() * 5f) / 100;
							lRunHorse[i].GetComponent<Animation>()[lRunHorseAction[8]].speed = runSpeed;
							lRunJockey[i].GetComponent<Animation>()[lRunJockeyAction[8]].speed = runSpeed;
						}
					}
					else if (lTrnNo == 12)
					{
						gRunHorsePos[lHORNo] = new Vector3(680f, 0f, -22f);
						gRunHorseDiff[lHORNo] = 0;
						// Training 12 sets up every runner in lRunHorse, and lRunJockey is
						// expected to be at least as long.
						for (i = 0; i < lRunHorse.Length; i++)
						{
							lRunHorse[i].transform.rotation = Quaternion.identity;
							Vector3 horseAngles = lRunHorse[i].transform.eulerAngles;
							horseAngles.y = horseAngles.y + 90f;
							lRunHorse[i].transform.eulerAngles = horseAngles;
							lRunJockey[i].transform.rotation = Quaternion.identity;
							Vector3 jockeyAngles = lRunJockey[i].transform.eulerAngles;
							jockeyAngles.y = jockeyAngles.y + 90f;
							lRunJockey[i].transform.eulerAngles = jockeyAngles;
							lRunHorse[i].GetComponent<Animation>()[lRunHorseAction[8]].wrapMode = WrapMode.Once;
							lRunJockey[i].GetComponent<Animation>()[lRunJockeyAction[8]].wrapMode = WrapMode.Once;
							lRunHorse[i].GetComponent<Animation>().CrossFade(lRunHorseAction[8], 0.02f);
							lRunJockey[i].GetComponent<Animation>().CrossFade(lRunJockeyAction[8], 0.02f);
							runSpeed = 1.1f + PubF.Int(PubF.Rnd() * 5f) / 100;
							lRunHorse[i].GetComponent<Animation>()[lRunHorseAction[8]].speed = runSpeed;
							lRunJockey[i].GetComponent<Animation>()[lRunJockeyAction[8]].speed = runSpeed;
						}
					}
					break;
			}
			switch (lTrnNo)
			{
				case 7:
				case 8:
				case 9:
				case 12:
					// Each value is 5 plus PubF.Int of a random value scaled by 10, and the fourth
					// is PubF.Int of a random value scaled by 2. They are drawn only for trainings
					// 7, 8, 9 and 12.
					gTrainRNDNo1[lHORNo] = (int) (5 + PubF.Int(PubF.Rnd() * 10f));
					gTrainRNDNo2[lHORNo] = (int) (5 + PubF.Int(PubF.Rnd() * 10f));
					gTrainRNDNo3[lHORNo] = (int) (5 + PubF.Int(PubF.Rnd() * 10f));
					gTrainRNDNo12[lHORNo] = (int) PubF.Int(PubF.Rnd() * 2f);
					break;
			}
			// The finish time is stored as text, which TrainingProcess compares with the current
			// time formatted by the same PubF.DateToStr. The duration is kept separately in
			// gHORTrainSecond.
			DateTime finishTime = DateTime.Now.AddSeconds(lSecond);
			gHORTrainFinishTime[lHORNo] = PubF.DateToStr(finishTime);
			gHORTrainSecond[lHORNo] = lSecond;
			TrainF.HorseTraining(lHORNo, gHORCurTrain[lHORNo]);
		}
	}

	public virtual void  TrainingProcess()
	{
		// Does nothing until RosterPageF.gLoadingDBak is set. Horses are numbered from 1 to
		// gUserNoofHorse, so index 0 of the arrays is not visited.
		if (!RosterPageF.gLoadingDBak) return;
		
		int horseNo = 0;
		bool saved = false;
		for (horseNo = 1; horseNo <= gUserNoofHorse; horseNo++)
		{
			if (gHORCurTrain[horseNo] > 0)
			{
				// Expiry is a string comparison, so it depends on PubF.DateToStr producing text
				// that sorts in time order.
				if (gHORTrainFinishTime[horseNo].CompareTo(PubF.DateToStr(DateTime.Now)) < 0)
				{
					if (gHORCurTrain[horseNo] == 4 || gHORCurTrain[horseNo] == 5 || gHORCurTrain[horseNo] == 18 || gHORCurTrain[horseNo] == 13 || gHORCurTrain[horseNo] == 2 || gHORCurTrain[horseNo] == 3 || gHORCurTrain[horseNo] == 1)
					{
						// A horse that is not on display gets the action at index 0, and the
						// displayed one gets a closing action chosen by the same allowance limits
						// used at start.
						if (gCurHORNo != horseNo)
							gStableAction[horseNo] = lHorseAction[0];
						else if (gHORAllowTrain[gCurHORNo] <= 0)
							gStableAction[horseNo] = lHorseAction[20];
						else if (gHORAllowTrain[gCurHORNo] <= 4)
							gStableAction[horseNo] = lHorseAction[17];
						else
							gStableAction[horseNo] = lHorseAction[12];
					}
					getHorseFromCheckStr(horseNo);
					gHORCurTrain[horseNo] = 0;
					gHORTrainFinishTime[horseNo] = string.Empty;
					gHORTrainSecond[horseNo] = 0;
					// Every 60 finished trainings add one to gHORAge and reset the counter; for
					// example, a counter at 59 becomes 60, so the age rises and the counter
					// returns to 0.
					gHORAgeTrain[horseNo] = gHORAgeTrain[horseNo] + 1;
					if (gHORAgeTrain[horseNo] >= 60)
					{
						gHORAge[horseNo] = gHORAge[horseNo] + 1;
						gHORAgeTrain[horseNo] = 0;
					}
					getTrainerMsg();
					getWinCupList();
					SaveHorseInfo(horseNo);
					// Saving per horse happens in the loop, but the shared re-encode and save
					// steps run once after it, even when several horses finish together.
					saved = true;
				}
				else if (gHORCurTrain[horseNo] == 4 || gHORCurTrain[horseNo] == 5 || gHORCurTrain[horseNo] == 18 || gHORCurTrain[horseNo] == 13 || gHORCurTrain[horseNo] == 2 || gHORCurTrain[horseNo] == 3 || gHORCurTrain[horseNo] == 1)
				{
					// While a stable training runs, a queue that has run empty is refilled with
					// one action. A random draw of 1 out of 0 to 3 picks index 11, otherwise index
					// 9 or 10 is chosen.
					if (PubF.Len(gStableAction[horseNo]) == 0)
					{
						if (PubF.Int(PubF.Rnd() * 4f) == 1)
							gStableAction[horseNo] = gStableAction[horseNo] + lHorseAction[11];
						else
							gStableAction[horseNo] = gStableAction[horseNo] + lHorseAction[(int) (PubF.Int(PubF.Rnd() * 2f) + 9)];
					}
				}
				else if (gHORCurTrain[horseNo] >= 6 && gHORCurTrain[horseNo] <= 12)
					TrainingRun(horseNo);
			}
		}
		if (saved)
		{
			ReEncodeData();
			SaveSecurityInfo();
			SaveSystemInfo();
			DataSave();
		}
	}

	/// <summary>
	/// Advances horse lHORNo along its track using RunV.gTimeElapsed; training 6 moves along z,
	/// trainings 7 to 12 along x.
	/// </summary>
	public virtual void  TrainingRun(int lHORNo)
	{
		if (gHORCurTrain[lHORNo] == 6)
		{
			if (gStableCurActionNo2[lHORNo] == 11)
			{
				// The z position moves only while the displayed action code is 11. With
				// gTimeElapsed at 1000 it moves 0.16, and past -117.2318 it wraps back to -133.
				gRunHorsePos[lHORNo].z = gRunHorsePos[lHORNo].z + 0.16f*RunV.gTimeElapsed/1000;
				if (!(gRunHorsePos[lHORNo].z <= -117.2318f))
				{
					gRunHorsePos[lHORNo].z = -133;
				}
			}
			else if (gRunHorsePos[lHORNo].x == 0f && gRunHorsePos[lHORNo].y == 0f)
			{
				gRunHorsePos[lHORNo] = new Vector3(2146.686f, -1087.168f, -127.537f);
			}
		}

		if (gHORCurTrain[lHORNo] >= 7 && gHORCurTrain[lHORNo] <= 12)
		{
			// With gTimeElapsed at 15000 the x position gains 320, which is one full lap from 680
			// to 1000 before it wraps back to 680.
			gRunHorsePos[lHORNo].x = gRunHorsePos[lHORNo].x + 320*RunV.gTimeElapsed/15000;
			if (!(gRunHorsePos[lHORNo].x <= 1000f))
			{
				gRunHorsePos[lHORNo].x = 680f;
			}
			// gRunHorseDiff grows at a rate set by the training: 5, 10 or 3 per 10000 units of
			// elapsed time for trainings 10, 11 and 12.
			if (gHORCurTrain[lHORNo] == 10)
				gRunHorseDiff[lHORNo] = gRunHorseDiff[lHORNo] + 5f*RunV.gTimeElapsed/10000;
			else if (gHORCurTrain[lHORNo] == 11)
				gRunHorseDiff[lHORNo] = gRunHorseDiff[lHORNo] + 10f*RunV.gTimeElapsed/10000;
			else if (gHORCurTrain[lHORNo] == 12)
				gRunHorseDiff[lHORNo] = gRunHorseDiff[lHORNo] + 3f*RunV.gTimeElapsed/10000;
		}
	}

	public virtual void  ChangeHorseAction()
	{
		bool canPlay = true;
		// The stable renderers are hidden when no horse is selected and shown when one is; only
		// lStableRenderer1 is checked before both are enabled.
		if (gCurHORNo == 0)
		{
			if (lStableRenderer1.activeSelf || lStableRenderer2.activeSelf)
			{
				lStableRenderer1.SetActive(false);
				lStableRenderer2.SetActive(false);
			}
		}
		
		if(gCurHORNo >= 1)
		{
			if (!lStableRenderer1.activeSelf)
			{
				lStableRenderer1.SetActive(true);
				lStableRenderer2.SetActive(true);
			}
		}
		
		if(gCurHORNo > 0)
		{
			// Set by TrainingStart for training 6. It refreshes the textures, stops the stable
			// animation and clears both last-action markers, so the next clip can start at once.
			if (gHorseAnimationStop)
			{
				ChangeStableTexture();
				Prepare_HorseTexture(0, gHORHR[gCurHORNo], gHORHair[gCurHORNo]);
				lStable.GetComponent<Animation>().Stop();
				gHorseAnimationStop = false;
				lLastActionNo = 0;
				lLastActionNo2 = 0;
			}
			
			if (gHORCurTrain[gCurHORNo] == 6)
			{
				if (gStable2Action[gCurHORNo] == string.Empty)
				{
					// Builds a run sequence of two-character codes, for example 09 then 10 11 then
					// 12 then 25 gives "0910111225". There are one to four of 10 or 11 and one or
					// two of 25.
					gStable2Action[gCurHORNo] = "09";
					int count = (int) (PubF.Int(PubF.Rnd() * 4f) + 1);
					for (int i = 1; i <= count; i++)
					{
						if (PubF.Int(PubF.Rnd() * 3f) == 1)
							gStable2Action[gCurHORNo] = gStable2Action[gCurHORNo] + "11";
						else
							gStable2Action[gCurHORNo] = gStable2Action[gCurHORNo] + "10";
					}
					gStable2Action[gCurHORNo] = gStable2Action[gCurHORNo] + "12";
					count = (int) (PubF.Int(PubF.Rnd() * 2f) + 1);
					for (int i = 1; i <= count; i++)
					{
						gStable2Action[gCurHORNo] = gStable2Action[gCurHORNo] + "25";
					}
				}
				canPlay = true;
				// A new code is taken only after the previous clip has stopped, so each queued
				// action plays in full.
				if (lLastActionNo2 > 0 && lStable.GetComponent<Animation>().IsPlaying(lHorseAnimation[lLastActionNo2]))
					canPlay = false;
				if (canPlay)
				{
					// The first two characters are taken off the queue as an animation index, and
					// gStableCurActionNo2 holds it for TrainingRun's z movement.
					gStableCurActionNo2[gCurHORNo] = (int) PubF.Val(PubF.Left(gStable2Action[gCurHORNo], 2));
					gStable2Action[gCurHORNo] = PubF.Right(gStable2Action[gCurHORNo], PubF.Len(gStable2Action[gCurHORNo]) - 2);
					lStable.GetComponent<Animation>().CrossFade(lHorseAnimation[gStableCurActionNo2[gCurHORNo]], 0.02f);
					lLastActionNo2 = gStableCurActionNo2[gCurHORNo];
				}
			}
			else
			{
				string actions = gStableAction[gCurHORNo];
				if (PubF.Len(actions) == 0)
				{
					// When the queue is empty, an idle animation is chosen only when the idle
					// timer has run out and no training is active. The timer is then increased by
					// 10000 plus PubF.Int of a random value scaled by 10000.
					if (!(lIdleInterval > 0f) && gHORCurTrain[gCurHORNo] == 0)
					{
						if (gHORAllowTrain[gCurHORNo] <= 0)
						{
						}
						else if (gHORAllowTrain[gCurHORNo] <= 4)
						{
							if (PubF.Int(PubF.Rnd() * 6f) == 1)
								actions = actions + lHorseAction[(int) (PubF.Int(PubF.Rnd() * 2f) + 14)];
							else
								actions = actions + lHorseAction[13];
						}
						else
							actions = actions + lHorseAction[(int) (PubF.Int(PubF.Rnd() * 5f) + 1)];
						lIdleInterval = lIdleInterval + PubF.Int(PubF.Rnd() * 10000f) + 10000f;
					}
					else if (gHORAllowTrain[gCurHORNo] <= 0)
						actions = actions + lHorseAction[18];
					else if (gHORAllowTrain[gCurHORNo] <= 4)
						actions = actions + lHorseAction[13];
					else
						actions = actions + lHorseAction[0];
				}
				// The idle timer counts down by gTimeElapsed only while it is positive, so it can
				// end slightly below zero.
				if (!(lIdleInterval <= 0f))
					lIdleInterval -= RunV.gTimeElapsed;
				canPlay = true;
				if (lLastActionNo > 0 && lStable.GetComponent<Animation>().IsPlaying(lHorseAnimation[lLastActionNo]))
					canPlay = false;
				if (canPlay)
				{
					// Codes 3 and 2 also play a horse sound on channel 1.
					double actionNo = PubF.Val(PubF.Left(actions, 2));
					actions = PubF.Right(actions, PubF.Len(actions) - 2);
					lStable.GetComponent<Animation>().CrossFade(lHorseAnimation[(int) actionNo],0.02f);
					lLastActionNo = (int) actionNo;
					if (actionNo == 3)
						SoundF.SoundPlay(1, SoundF.AudHorseSound1, 1, false);
					else if (actionNo == 2)
						SoundF.SoundPlay(1, SoundF.AudHorseSound2, 1, false);
				}
				// The queue, shortened only if a clip started, is written back so the next call
				// carries on from the same place.
				gStableAction[gCurHORNo] = actions;
			}
		}
	}


	public virtual void ChangeStableTexture() {
		
		// An index that is out of range, including 0, is replaced with 6 for the body and 5 for
		// the hair. The replacement is stored in the horse data, not just used here.
		if (gHORHR[gCurHORNo] < 1 || gHORHR[gCurHORNo] >= TexIR_HPHorseBody.Length)
			gHORHR[gCurHORNo] = 6;
		if (gHORHair[gCurHORNo] < 1 || gHORHair[gCurHORNo] >= TexIR_HorseHair.Length)
			gHORHair[gCurHORNo] = 5;
		
		lStableRenderer1.GetComponent<Renderer>().material.mainTexture = TexIR_HPHorseBody[gHORHR[gCurHORNo]];
		// The hair texture goes on the second material slot of the same renderer, so that renderer
		// needs at least two materials.
		lStableRenderer1.GetComponent<Renderer>().materials[1].SetTexture("_MainTex", TexIR_HorseHair[gHORHair[gCurHORNo]]);
	}
}
