/*
 * Settles a finished race for the user's horse and turns mouse presses on the race screen into
 * actions. RaceFinishProc reads the finishing order and times from RunV and works out a placing,
 * counting a horse tied on time with the one ahead one place higher. It then rewrites the current
 * horse's record in HorseInfoF: rating points through getAddPoint, age, stats by condition, item
 * levels, special training and placing counters. After that it updates the user's tallies and best
 * times, pays credits less any jockey share, saves all data, and leaves a stat-change summary and
 * result in lHorseChange and the RunV.gResult fields. MouseDown reads the left button at the
 * current event position and sets flags or shake counters for the gate, last-400, close-result and
 * change buttons.
 */
using UnityEngine;

public partial class MainF : MonoBehaviour
{
    /// <summary>
    /// Must run after the race has filled RunV.gRacRunResult and gRacRunTime. The steps depend on
    /// each other's order: the cup-race test and status read the horse's values from before this
    /// race, and the pre-race stat copies are compared against the new ones at the end.
    /// </summary>
    public virtual void RaceFinishProc()
    {
        int a;
        int lWin;
        int lEventE;
        int lEventF;
        int lEventG;
        int lEventH;
        int lEventI;
        int lEventJ;
        int lEventK;
        int lEventL;
        int lAge;
        int lWeight;
        int lStart;
        int lTurnRound;
        int lControl;
        int lMaxSpeed;
        int lTopPower;
        int lAllowTrain;
        int lStatus;
        int lChangeWeight;
        int lChangeWeightB;
        int lChangeStart;
        int lChangeTurnRound;
        int lChangeControl;
        int lChangeMaxSpeed;
        int lChangeTopPower;
        int lChangeAllowTrain;
        bool lCupRace;

        // The seed string is cleared before any of this method's PubF.Rnd draws.
        PubF.gRndSeed = string.Empty;

        gHaveCreditsX2 = 0;

        // Loads the user record string and the current horse's data before any gHOR array is read,
        // so every later read sees that horse's saved values.
        HorseInfoF.getUserRecordStr();
        HorseInfoF.getHorseFromCheckStr(HorseInfoF.gCurHORNo);

        lSaveRecordTime = 0;

        lWin = 0;
        // gRacRunResult[a] holds the horse at finishing position a, from 1. lWin becomes the user
        // horse's position; if it is not found lWin stays 0, which later counts as a loss.
        for (a = 1; a <= RunV.gNoofRacingHorse; a++) if (RunV.gRacRunResult[a] == RunV.gRacUserControlHorse) { lWin = a; break; }

        // A tie on time with the horse one place ahead moves the user horse up. This is checked
        // once only, so a three-way dead heat from third place gives 2, not 1.
        if (lWin == 2 && RunV.gRacRunTime[RunV.gRacRunResult[1]] == RunV.gRacRunTime[RunV.gRacRunResult[2]]) lWin = 1;
        else if (lWin == 3 && RunV.gRacRunTime[RunV.gRacRunResult[2]] == RunV.gRacRunTime[RunV.gRacRunResult[3]]) lWin = 2;

        // Each flag is 0 or 1 and is added to a pair of counters below. Exactly one of I, J, K or
        // L is set, and a win also sets one of F, G or H. E is set only when gRacINT is 1.
        lEventE = 0;
        lEventF = 0;
        lEventG = 0;
        lEventH = 0;
        lEventI = 0;
        lEventJ = 0;
        lEventK = 0;
        lEventL = 0;
        if (lWin == 1)
        {
            if (RunV.gRacINT == 1) lEventE = 1;
            switch (RunV.gRacClass)
            {
                case 8:
                case 9:
                    lEventF = 1;
                    break;
                case 7:
                    lEventG = 1;
                    break;
                default:
                    lEventH = 1;
                    break;
            }
            lEventI = 1;
        }
        else if (lWin == 2) lEventJ = 1;
        else if (lWin == 3) lEventK = 1;
        else lEventL = 1;

        // Checked only on a win, and never for class 8 when gRacINT is 1. It uses the points and
        // G1/G2/G3 counts from before this race, because those are updated further down. Example:
        // class 7, 100 points, G2 of 2 gives true; 99 points gives false.
        lCupRace = false;
        if (lWin == 1)
        {
            if (RunV.gRacClass != 8 || RunV.gRacINT != 1)
            {
                if (RunV.gRacClass == 8)
                {
                    if (HorseInfoF.gHORPoint[HorseInfoF.gCurHORNo] > 130 && HorseInfoF.gHORG1[HorseInfoF.gCurHORNo] >= 2) lCupRace = true;
                }
                else if (RunV.gRacClass == 7)
                {
                    if (HorseInfoF.gHORPoint[HorseInfoF.gCurHORNo] > 99 && HorseInfoF.gHORG2[HorseInfoF.gCurHORNo] >= 2) lCupRace = true;
                }
                else
                {
                    if (HorseInfoF.gHORPoint[HorseInfoF.gCurHORNo] > 79 && HorseInfoF.gHORG3[HorseInfoF.gCurHORNo] >= 2) lCupRace = true;
                }
            }
        }

        // The pre-race points are kept in a field, so they can still be read after gHORPoint is
        // overwritten below.
        lOldHORPoint = HorseInfoF.gHORPoint[HorseInfoF.gCurHORNo];

        // Local copies of the stats from before the race. They are the base for the Add calls and
        // the old side of the CheckUpDown comparisons at the end.
        lAge = HorseInfoF.gHORAge[HorseInfoF.gCurHORNo];
        lWeight = HorseInfoF.gHORWeight[HorseInfoF.gCurHORNo];
        lStart = HorseInfoF.gHORStarting[HorseInfoF.gCurHORNo];
        lTurnRound = HorseInfoF.gHORTurnRound[HorseInfoF.gCurHORNo];
        lControl = HorseInfoF.gHORControl[HorseInfoF.gCurHORNo];
        lMaxSpeed = HorseInfoF.gHORMaxSpeed[HorseInfoF.gCurHORNo];
        lTopPower = HorseInfoF.gHORTopPower[HorseInfoF.gCurHORNo];
        lAllowTrain = HorseInfoF.gHORAllowTrain[HorseInfoF.gCurHORNo];
        // The status is read from the race count before it is incremented at the next steps, so it
        // reflects the horse's state going into this race.
        lStatus = RunF.CheckHorseStatus(HorseInfoF.gHORAgeRace[HorseInfoF.gCurHORNo], HorseInfoF.gHORPeriod[HorseInfoF.gCurHORNo], HorseInfoF.gHORAge[HorseInfoF.gCurHORNo]);
        // The distance passed in belongs to the winning horse (gRacRunResult[1]), while both power
        // values belong to the user horse.
        HorseInfoF.gHORPoint[HorseInfoF.gCurHORNo] = getAddPoint(lWin, lOldHORPoint, HorseInfoF.gHORG1[HorseInfoF.gCurHORNo], HorseInfoF.gHORG2[HorseInfoF.gCurHORNo], HorseInfoF.gHORG3[HorseInfoF.gCurHORNo], RunV.gRacRunWinDistance[RunV.gRacRunResult[1]], RunV.gRacRunCurTopPower[RunV.gRacUserControlHorse], RunV.gRacRunTopPower[RunV.gRacUserControlHorse]);
        HorseInfoF.gHORAgeRace[HorseInfoF.gCurHORNo] = HorseInfoF.gHORAgeRace[HorseInfoF.gCurHORNo] + 1;
        // Each race adds 6 to the training-age counter, and every 60 rolls over into one year of
        // age, capped at 10. Example: 54 becomes 60, is reset to 0, and age 4 becomes 5.
        HorseInfoF.gHORAgeTrain[HorseInfoF.gCurHORNo] = HorseInfoF.gHORAgeTrain[HorseInfoF.gCurHORNo] + 6;
        if (HorseInfoF.gHORAgeTrain[HorseInfoF.gCurHORNo] >= 60)
        {
            HorseInfoF.gHORAgeTrain[HorseInfoF.gCurHORNo] = HorseInfoF.gHORAgeTrain[HorseInfoF.gCurHORNo] - 60;
            lAge++;
            if (lAge >= 10) lAge = 10;
        }
        HorseInfoF.gHORAge[HorseInfoF.gCurHORNo] = lAge;

        // Status 1 and 2 lower speed, power and allow-train but give start, turn and control a
        // gain of 0 or more. Any other status lowers every stat. Winning costs more than placing,
        // and the cost rises with class. Example: if Rnd returns 0.5 and Int drops the fraction,
        // the status 1 cup-race speed change is (1+12)*-1 = -13.
        switch (lStatus)
        {
            case 1:
                lChangeWeight = -6;
                lChangeWeightB = -3;
                if (lWin == 1)
                {
                    if (lCupRace)
                    {
                        lChangeMaxSpeed = (int)((PubF.Int(PubF.Rnd() * 3) + 12) * -1);
                        lChangeTopPower = (int)((PubF.Int(PubF.Rnd() * 30) + 60) * -1);
                    }
                    else if (RunV.gRacClass == 8)
                    {
                        lChangeMaxSpeed = (int)((PubF.Int(PubF.Rnd() * 3) + 10) * -1);
                        lChangeTopPower = (int)((PubF.Int(PubF.Rnd() * 30) + 50) * -1);
                    }
                    else if (RunV.gRacClass == 7)
                    {
                        lChangeMaxSpeed = (int)((PubF.Int(PubF.Rnd() * 3) + 6) * -1);
                        lChangeTopPower = (int)((PubF.Int(PubF.Rnd() * 30) + 40) * -1);
                    }
                    else
                    {
                        lChangeMaxSpeed = (int)((PubF.Int(PubF.Rnd() * 3) + 3) * -1);
                        lChangeTopPower = (int)((PubF.Int(PubF.Rnd() * 20) + 20) * -1);
                    }
                    lChangeAllowTrain = -5;
                }
                else
                {
                    lChangeMaxSpeed = (int)((PubF.Int(PubF.Rnd() * 3) + 2) * -1);
                    lChangeTopPower = (int)((PubF.Int(PubF.Rnd() * 15) + 15) * -1);
                    lChangeAllowTrain = -3;
                }
                lChangeStart = (int)PubF.Int(PubF.Rnd() * 5);
                lChangeTurnRound = (int)PubF.Int(PubF.Rnd() * 5);
                lChangeControl = (int)PubF.Int(PubF.Rnd() * 5);
                break;
            case 2:
                lChangeWeight = -8;
                lChangeWeightB = -5;
                if (lWin == 1)
                {
                    if (lCupRace)
                    {
                        lChangeMaxSpeed = (int)((PubF.Int(PubF.Rnd() * 3) + 10) * -1);
                        lChangeTopPower = (int)((PubF.Int(PubF.Rnd() * 30) + 50) * -1);
                    }
                    else if (RunV.gRacClass == 8)
                    {
                        lChangeMaxSpeed = (int)((PubF.Int(PubF.Rnd() * 3) + 8) * -1);
                        lChangeTopPower = (int)((PubF.Int(PubF.Rnd() * 25) + 40) * -1);
                    }
                    else if (RunV.gRacClass == 7)
                    {
                        lChangeMaxSpeed = (int)((PubF.Int(PubF.Rnd() * 3) + 5) * -1);
                        lChangeTopPower = (int)((PubF.Int(PubF.Rnd() * 20) + 30) * -1);
                    }
                    else
                    {
                        lChangeMaxSpeed = (int)((PubF.Int(PubF.Rnd() * 3) + 2) * -1);
                        lChangeTopPower = (int)((PubF.Int(PubF.Rnd() * 15) + 15) * -1);
                    }
                    lChangeAllowTrain = -4;
                }
                else
                {
                    lChangeMaxSpeed = (int)((PubF.Int(PubF.Rnd() * 3) + 2) * -1);
                    lChangeTopPower = (int)((PubF.Int(PubF.Rnd() * 10) + 12) * -1);
                    lChangeAllowTrain = -2;
                }
                lChangeStart = (int)PubF.Int(PubF.Rnd() * 3);
                lChangeTurnRound = (int)PubF.Int(PubF.Rnd() * 3);
                lChangeControl = (int)PubF.Int(PubF.Rnd() * 3);
                break;
            default:
                lChangeWeight = -15;
                lChangeWeightB = -10;
                lChangeStart = (int)((PubF.Int(PubF.Rnd() * 4) + 2) * -1);
                lChangeTurnRound = (int)((PubF.Int(PubF.Rnd() * 4) + 2) * -1);
                lChangeControl = (int)((PubF.Int(PubF.Rnd() * 4) + 2) * -1);
                lChangeMaxSpeed = (int)((PubF.Int(PubF.Rnd() * 10) + 11) * -1);
                lChangeTopPower = (int)((PubF.Int(PubF.Rnd() * 51) + 50) * -1);
                lChangeAllowTrain = -8;
                break;
        }
        // A negative allow-train value from before the race adds a large extra loss to every
        // change. For weight this is 50 and 30, on top of the status values.
        if (lAllowTrain < 0)
        {
            lChangeWeight -= 50;
            lChangeWeightB -= 30;
            lChangeStart = (int)(lChangeStart - (PubF.Int(PubF.Rnd() * 10) + 5));
            lChangeTurnRound = (int)(lChangeTurnRound - (PubF.Int(PubF.Rnd() * 10) + 5));
            lChangeControl = (int)(lChangeControl - (PubF.Int(PubF.Rnd() * 10) + 5));
            lChangeMaxSpeed = (int)(lChangeMaxSpeed - (PubF.Int(PubF.Rnd() * 10) + 20));
            lChangeTopPower = (int)(lChangeTopPower - (PubF.Int(PubF.Rnd() * 51) + 50));
            lChangeAllowTrain -= 5;
        }
        // The Add helpers apply the changes. The speed and power helpers get the race count after
        // the increment at 114, plus one.
        HorseInfoF.gHORWeight[HorseInfoF.gCurHORNo] = TrainF.AddWeight(lWeight, lChangeWeight, lChangeWeightB);
        HorseInfoF.gHORStarting[HorseInfoF.gCurHORNo] = TrainF.AddControl(lStart, lChangeStart);
        HorseInfoF.gHORTurnRound[HorseInfoF.gCurHORNo] = TrainF.AddControl(lTurnRound, lChangeTurnRound);
        HorseInfoF.gHORControl[HorseInfoF.gCurHORNo] = TrainF.AddControl(lControl, lChangeControl);
        HorseInfoF.gHORMaxSpeed[HorseInfoF.gCurHORNo] = TrainF.AddHorseSpeed(HorseInfoF.gHORPeriod[HorseInfoF.gCurHORNo], HorseInfoF.gHORAgeRace[HorseInfoF.gCurHORNo] + 1, lMaxSpeed, HorseInfoF.gHORBMaxSpeed[HorseInfoF.gCurHORNo], lChangeMaxSpeed);
        HorseInfoF.gHORTopPower[HorseInfoF.gCurHORNo] = TrainF.AddTopPower(HorseInfoF.gHORPeriod[HorseInfoF.gCurHORNo], HorseInfoF.gHORAgeRace[HorseInfoF.gCurHORNo] + 1, lTopPower, HorseInfoF.gHORBTopPower[HorseInfoF.gCurHORNo], lChangeTopPower);
        HorseInfoF.gHORAllowTrain[HorseInfoF.gCurHORNo] = TrainF.AddAllowTrain(lAllowTrain, HorseInfoF.gHORBAllowTrain[HorseInfoF.gCurHORNo], lChangeAllowTrain);
        // The temporary speed and power bonuses are reset to 0 after every race.
        HorseInfoF.gHORAddMaxSpeed[HorseInfoF.gCurHORNo] = 0;
        HorseInfoF.gHORAddTopPower[HorseInfoF.gCurHORNo] = 0;

        // Each of the four item levels has its own roll of Int(Rnd()*2)==1 to go up by one, and
        // stops at 5.
        if (PubF.Int(PubF.Rnd() * 2) == 1 && HorseInfoF.gHORItemALevel[HorseInfoF.gCurHORNo] < 5) HorseInfoF.gHORItemALevel[HorseInfoF.gCurHORNo] = HorseInfoF.gHORItemALevel[HorseInfoF.gCurHORNo] + 1;
        if (PubF.Int(PubF.Rnd() * 2) == 1 && HorseInfoF.gHORItemBLevel[HorseInfoF.gCurHORNo] < 5) HorseInfoF.gHORItemBLevel[HorseInfoF.gCurHORNo] = HorseInfoF.gHORItemBLevel[HorseInfoF.gCurHORNo] + 1;
        if (PubF.Int(PubF.Rnd() * 2) == 1 && HorseInfoF.gHORItemCLevel[HorseInfoF.gCurHORNo] < 5) HorseInfoF.gHORItemCLevel[HorseInfoF.gCurHORNo] = HorseInfoF.gHORItemCLevel[HorseInfoF.gCurHORNo] + 1;
        if (PubF.Int(PubF.Rnd() * 2) == 1 && HorseInfoF.gHORItemDLevel[HorseInfoF.gCurHORNo] < 5) HorseInfoF.gHORItemDLevel[HorseInfoF.gCurHORNo] = HorseInfoF.gHORItemDLevel[HorseInfoF.gCurHORNo] + 1;
        // The special training entry is cleared on every race and refilled only for a non-cup win
        // that passes a 1-in-3 roll.
        HorseInfoF.gHORSpecialTrain[HorseInfoF.gCurHORNo] = string.Empty;
        if (lWin == 1 && lCupRace == false)
        {
            if (PubF.Int(PubF.Rnd() * 3) == 1)
            {
                int lChoice;
                // Of the 20 values, 8 picks one code, 2 or 3 pick another, and 4 or 5 pick a
                // third. The other 14 values lead to a second roll among three codes with equal
                // chance. Every code is stored through EncodeStr.
                lChoice = (int)PubF.Int(PubF.Rnd() * 20);
                if (lChoice == 8) HorseInfoF.gHORSpecialTrain[HorseInfoF.gCurHORNo] = PubF.EncodeStr("1");
                else
                {
                    if (lChoice >= 2 && lChoice <= 3) HorseInfoF.gHORSpecialTrain[HorseInfoF.gCurHORNo] = PubF.EncodeStr("3");
                    else
                    {
                        if (lChoice >= 4 && lChoice <= 5) HorseInfoF.gHORSpecialTrain[HorseInfoF.gCurHORNo] = PubF.EncodeStr("2");
                        else
                        {
                            lChoice = (int)(PubF.Int(PubF.Rnd() * 3) + 1);
                            if (lChoice == 1) HorseInfoF.gHORSpecialTrain[HorseInfoF.gCurHORNo] = PubF.EncodeStr("5");
                            else if (lChoice == 2) HorseInfoF.gHORSpecialTrain[HorseInfoF.gCurHORNo] = PubF.EncodeStr("18");
                            else HorseInfoF.gHORSpecialTrain[HorseInfoF.gCurHORNo] = PubF.EncodeStr("13");
                        }
                    }
                }
            }
        }

        HorseInfoF.gHORINT[HorseInfoF.gCurHORNo] = HorseInfoF.gHORINT[HorseInfoF.gCurHORNo] + lEventE;
        HorseInfoF.gHORG1[HorseInfoF.gCurHORNo] = HorseInfoF.gHORG1[HorseInfoF.gCurHORNo] + lEventF;
        HorseInfoF.gHORG2[HorseInfoF.gCurHORNo] = HorseInfoF.gHORG2[HorseInfoF.gCurHORNo] + lEventG;
        HorseInfoF.gHORG3[HorseInfoF.gCurHORNo] = HorseInfoF.gHORG3[HorseInfoF.gCurHORNo] + lEventH;
        HorseInfoF.gHORFirst[HorseInfoF.gCurHORNo] = HorseInfoF.gHORFirst[HorseInfoF.gCurHORNo] + lEventI;
        HorseInfoF.gHORSecond[HorseInfoF.gCurHORNo] = HorseInfoF.gHORSecond[HorseInfoF.gCurHORNo] + lEventJ;
        HorseInfoF.gHORThird[HorseInfoF.gCurHORNo] = HorseInfoF.gHORThird[HorseInfoF.gCurHORNo] + lEventK;
        HorseInfoF.gHORLost[HorseInfoF.gCurHORNo] = HorseInfoF.gHORLost[HorseInfoF.gCurHORNo] + lEventL;
        if (lWin == 1)
        {
            // Appends the race number as two digits, for example race 7 becomes "07". The string
            // is then cut to its last 200 characters, which keeps the most recent 100 wins.
            HorseInfoF.gHORWinCupRace[HorseInfoF.gCurHORNo] = HorseInfoF.gHORWinCupRace[HorseInfoF.gCurHORNo] + PubF.Right("0" + PubF.CStr(RunV.gRacNo), 2);
            if (PubF.Len(HorseInfoF.gHORWinCupRace[HorseInfoF.gCurHORNo]) > 200) HorseInfoF.gHORWinCupRace[HorseInfoF.gCurHORNo] = PubF.Right(HorseInfoF.gHORWinCupRace[HorseInfoF.gCurHORNo], 200);
        }
        // The gHORRunDerby flag is set when gRacNo is 45, whatever the placing.
        if (RunV.gRacNo == 45) HorseInfoF.gHORRunDerby[HorseInfoF.gCurHORNo] = 1;

        // Clears the racing flag and both buy/fire strings, so they never carry over to the next
        // race.
        HorseInfoF.gHORisRacing[HorseInfoF.gCurHORNo] = 0;
        HorseInfoF.gHORBuyFireOK[HorseInfoF.gCurHORNo] = string.Empty;
        HorseInfoF.gHORBuyFireSecrityCode[HorseInfoF.gCurHORNo] = string.Empty;

        // The user-controlled branch updates the gUserJ tallies and stores jockey ID 0. The other
        // branch updates the gUser tallies and stores the race's jockey ID. lSaveRecordTime is set
        // to 1 or 2 to pick which record is saved later and which result fields are filled.
        if (!RunV.gRacComputerControl[RunV.gRacUserControlHorse])
        {
            HorseInfoF.gUserJINT = HorseInfoF.gUserJINT + lEventE;
            HorseInfoF.gUserJG1 = HorseInfoF.gUserJG1 + lEventF;
            HorseInfoF.gUserJG2 = HorseInfoF.gUserJG2 + lEventG;
            HorseInfoF.gUserJG3 = HorseInfoF.gUserJG3 + lEventH;
            HorseInfoF.gUserJFirst = HorseInfoF.gUserJFirst + lEventI;
            HorseInfoF.gUserJSecond = HorseInfoF.gUserJSecond + lEventJ;
            HorseInfoF.gUserJThird = HorseInfoF.gUserJThird + lEventK;
            HorseInfoF.gUserJLost = HorseInfoF.gUserJLost + lEventL;
            if (lWin == 1)
            {
                HorseInfoF.getUserJRecord(RunV.gRacNo);
                // A stored time of 0 counts as no record, so the first win always sets one. After
                // that, only a strictly faster time replaces it.
                if ((int)HorseInfoF.gUserJRaceTime[RunV.gRacNo] == 0 || RunV.gRacRunTime[RunV.gRacRunResult[lWin]] < HorseInfoF.gUserJRaceTime[RunV.gRacNo])
                {
                    HorseInfoF.gUserJRaceTime[RunV.gRacNo] = RunV.gRacRunTime[RunV.gRacRunResult[lWin]];
                    HorseInfoF.gUserJJockeyID[RunV.gRacNo] = 0;
                    HorseInfoF.gUserJHORID[RunV.gRacNo] = HorseInfoF.gHORID[HorseInfoF.gCurHORNo];
                    HorseInfoF.gUserJRaceTimeUpdate[RunV.gRacNo] = 1;
                    lSaveRecordTime = 1;
                }
            }
        }
        else
        {
            HorseInfoF.gUserINT = HorseInfoF.gUserINT + lEventE;
            HorseInfoF.gUserG1 = HorseInfoF.gUserG1 + lEventF;
            HorseInfoF.gUserG2 = HorseInfoF.gUserG2 + lEventG;
            HorseInfoF.gUserG3 = HorseInfoF.gUserG3 + lEventH;
            HorseInfoF.gUserFirst = HorseInfoF.gUserFirst + lEventI;
            HorseInfoF.gUserSecond = HorseInfoF.gUserSecond + lEventJ;
            HorseInfoF.gUserThird = HorseInfoF.gUserThird + lEventK;
            HorseInfoF.gUserLost = HorseInfoF.gUserLost + lEventL;
            if (lWin == 1)
            {
                HorseInfoF.getUserRecord(RunV.gRacNo);
                if ((int)HorseInfoF.gUserRaceTime[RunV.gRacNo] == 0 || RunV.gRacRunTime[RunV.gRacRunResult[lWin]] < HorseInfoF.gUserRaceTime[RunV.gRacNo])
                {
                    HorseInfoF.gUserRaceTime[RunV.gRacNo] = RunV.gRacRunTime[RunV.gRacRunResult[lWin]];
                    HorseInfoF.gUserJockeyID[RunV.gRacNo] = RunV.gRacUserJockeyID[RunV.gRacUserControlHorse];
                    HorseInfoF.gUserHORID[RunV.gRacNo] = HorseInfoF.gHORID[HorseInfoF.gCurHORNo];
                    HorseInfoF.gUserRaceTimeUpdate[RunV.gRacNo] = 1;
                    lSaveRecordTime = 2;
                }
            }
        }

        HorseInfoF.SaveUserRecordStr();

        // A win pays list column 8. Second pays column 9 doubled, and third pays column 9 once.
        // Any other placing pays 0.
        lWinCredits = 0;
        if (lWin == 1)
        {
            lWinCredits = (int)PubF.Val(ComHorseF.getRaceListValue(RunV.gRacNo, 8));
        }
        else if (lWin == 2)
        {
            lWinCredits = (int)(PubF.Val(ComHorseF.getRaceListValue(RunV.gRacNo, 9)) * 2);
        }
        else if (lWin == 3)
        {
            lWinCredits = (int)PubF.Val(ComHorseF.getRaceListValue(RunV.gRacNo, 9));
        }
        if (RunV.gRacUserJockeyID[RunV.gRacUserControlHorse] > 0)
        {
            // Jockey column 5 is a percentage taken from the credits. Example: 1000 credits with a
            // value of 15 gives Int(1000*85/100) = 850.
            gWinActualCredits = (int)PubF.Int(lWinCredits * (100 - PubF.Val(ComHorseF.getJockeyValue(RunV.gRacUserJockeyID[RunV.gRacUserControlHorse], 5))) / 100);
        }
        else gWinActualCredits = lWinCredits;

        // Credits are reloaded before AddCredit, so the payout is added to the current stored
        // balance. The horse, user info and chosen record are saved before the re-encode and
        // DataSave calls.
        HorseInfoF.getUserCredits();
        HorseInfoF.SaveHorseInfo(HorseInfoF.gCurHORNo);
        HorseInfoF.AddCredit(gWinActualCredits);
        HorseInfoF.SaveUserInfo();
        if (lSaveRecordTime == 1) HorseInfoF.SaveUserJRecord(RunV.gRacNo, false);
        else if (lSaveRecordTime == 2) HorseInfoF.SaveUserRecord(RunV.gRacNo, false);

        HorseInfoF.ReEncodeData();
        HorseInfoF.SaveSecurityInfo();
        HorseInfoF.SaveSystemInfo();
        HorseInfoF.DataSave();

        // Builds one string from CheckUpDown of each pre-race stat against its new value, in this
        // order: speed, power, start, turn, control, allow-train, weight.
        lHorseChange = string.Empty;
        lHorseChange = lHorseChange + TrainF.CheckUpDown(lMaxSpeed, HorseInfoF.gHORMaxSpeed[HorseInfoF.gCurHORNo]);
        lHorseChange = lHorseChange + TrainF.CheckUpDown(lTopPower, HorseInfoF.gHORTopPower[HorseInfoF.gCurHORNo]);
        lHorseChange = lHorseChange + TrainF.CheckUpDown(lStart, HorseInfoF.gHORStarting[HorseInfoF.gCurHORNo]);
        lHorseChange = lHorseChange + TrainF.CheckUpDown(lTurnRound, HorseInfoF.gHORTurnRound[HorseInfoF.gCurHORNo]);
        lHorseChange = lHorseChange + TrainF.CheckUpDown(lControl, HorseInfoF.gHORControl[HorseInfoF.gCurHORNo]);
        lHorseChange = lHorseChange + TrainF.CheckUpDown(lAllowTrain, HorseInfoF.gHORAllowTrain[HorseInfoF.gCurHORNo]);
        lHorseChange = lHorseChange + TrainF.CheckUpDown(lWeight, HorseInfoF.gHORWeight[HorseInfoF.gCurHORNo]);

        // gResultRunNo gets the placing, which is 0 if the horse was not found. Race time and
        // jockey stay 0 unless a new best time was stored, and the jockey is filled only for the
        // non-user-controlled record.
        RunV.gResultRunNo = lWin;
        RunV.gResultRaceTime = 0;
        RunV.gResultJockeyID = 0;
        RunV.gResultHORID = HorseInfoF.gHORID[HorseInfoF.gCurHORNo];
        if (lSaveRecordTime == 1)
        {
            RunV.gResultRaceTime = RunV.gRacRunTime[RunV.gRacRunResult[lWin]];
        }
        else if (lSaveRecordTime == 2)
        {
            RunV.gResultRaceTime = RunV.gRacRunTime[RunV.gRacRunResult[lWin]];
            RunV.gResultJockeyID = RunV.gRacUserJockeyID[RunV.gRacUserControlHorse];
        }
    }

    /// <summary>
    /// Returns the horse's new rating points, kept between 60 and 200. lRunNo is the placing, where
    /// 0 or anything above 7 is treated as a low finish. It also reads RunV.gRacClass directly.
    /// </summary>
    public static int getAddPoint(int lRunNo, int lHOROldPoint, int lHORG1, int lHORG2, int lHORG3, long lWinDistance, float lCurTopPower, float lTopPower)
    {
        int lAdd;
        int lNewPoint;

        lAdd = 0;

        // Base change by placing: 1st gives 7, 2nd 2 to 4, 3rd 1 to 2, 4th and 5th 0 or -1, 6th -2
        // to -4, 7th -3 to -5, and lower -4 to -6, when Rnd stays below 1.
        switch (lRunNo)
        {
            case 1:
                lAdd = 7;
                break;
            case 2:
                lAdd = (int)(2 + PubF.Int(PubF.Rnd() * 3));
                break;
            case 3:
                lAdd = (int)(1 + PubF.Int(PubF.Rnd() * 2));
                break;
            case 4:
                lAdd = (int)(-1 * PubF.Int(PubF.Rnd() * 2));
                break;
            case 5:
                lAdd = (int)(-1 * PubF.Int(PubF.Rnd() * 2));
                break;
            case 6:
                lAdd = (int)(-1 * (2 + PubF.Int(PubF.Rnd() * 3)));
                break;
            case 7:
                lAdd = (int)(-1 * (3 + PubF.Int(PubF.Rnd() * 3)));
                break;
            default:
                lAdd = (int)(-1 * (4 + PubF.Int(PubF.Rnd() * 3)));
                break;
        }
        if (lRunNo == 1)
        {
            // Only a winner gets a margin bonus, from +1 above 400 up to +5 above 1100. A margin
            // under 50 subtracts 1 or 2 instead.
            if (lWinDistance > 1100) lAdd += 5;
            else if (lWinDistance > 850) lAdd += 4;
            else if (lWinDistance > 700) lAdd += 3;
            else if (lWinDistance > 550) lAdd += 2;
            else if (lWinDistance > 400) lAdd += 1;
            else
            {
                if (lWinDistance < 50) lAdd = (int)(lAdd - (1 + PubF.Int(PubF.Rnd() * 2)));
            }
            // Also adds a bonus for the share of top power left. Above 0.6 gives +3 to +5, and the
            // bonus gets smaller down to 0.3. A NaN ratio, such as 0/0, falls into the top branch,
            // because every comparison with NaN is false.
            if (!(lCurTopPower / lTopPower <= 0.6f)) lAdd = (int)(lAdd + (3 + PubF.Int(PubF.Rnd() * 3)));
            else
            {
                if (!(lCurTopPower / lTopPower <= 0.5f)) lAdd = (int)(lAdd + (2 + PubF.Int(PubF.Rnd() * 3)));
                else
                {
                    if (!(lCurTopPower / lTopPower <= 0.4f)) lAdd = (int)(lAdd + (1 + PubF.Int(PubF.Rnd() * 3)));
                    else
                    {
                        if (!(lCurTopPower / lTopPower <= 0.3f)) lAdd = (int)(lAdd + PubF.Int(PubF.Rnd() * 2));
                    }
                }
            }
        }
        else if ((RunV.gRacClass == 6 && lHORG3 == 0)) lAdd = (int)(lAdd - (1 + PubF.Int(PubF.Rnd() * 2)));
        else if ((RunV.gRacClass == 7 && lHORG2 <= 1)) lAdd = (int)(lAdd - (1 + PubF.Int(PubF.Rnd() * 2)));
        else if ((RunV.gRacClass == 8 && lHORG1 == 0)) lAdd = (int)(lAdd - (1 + PubF.Int(PubF.Rnd() * 2)));
        // The change is capped before it is added. Example: a winner with 7 + 5 + 5 = 17 gets 16.
        // Old points of 190 then give 206, which is clamped to 200.
        if (lAdd > 16) lAdd = 16;
        else if (lAdd < -7) lAdd = -7;

        lNewPoint = lHOROldPoint + lAdd;
        if (lNewPoint < 60) lNewPoint = 60;
        else if (lNewPoint > 200) lNewPoint = 200;

        return lNewPoint;
    }

    /// <summary>
    /// Returns true only when this press hits the gate button. The other buttons only set shake
    /// counters or flags for code elsewhere to act on.
    /// </summary>
    public virtual bool MouseDown()
    {
        // The position comes from the current IMGUI event, while the held state comes from
        // Input.GetMouseButton(0).
        Event e = Event.current;

        // (-100, -100) is off-screen, so when the button is up every isButtonDown test below
        // misses. The button-repeat state in PubF is also cleared.
        lPressPos.x = -100;
        lPressPos.y = -100;
        if (Input.GetMouseButton(0))
        {
            lPressPos.x = e.mousePosition.x;
            lPressPos.y = e.mousePosition.y;
        }
        else
        {
            PubF.gButLastStr = string.Empty;
            PubF.gButInterval = 0;
        }

        isPress = false;
        // The gate can be hit once per race: lGateDelateOK blocks later presses, and the gate's
        // current x position is saved as the hit point.
        if (RunV.gRacStatus == 6 && RunV.gRacMode == 1)
        {
            if (!lGateDelateOK)
            {
                if (PubF.isButtonDown(ButGateControl, lPressPos.x, lPressPos.y))
                {
                    lGateHitPosX = lGateMovePosX;
                    lGateDelateOK = true;
                    isPress = true;
                }
            }
        }

        // The last-400 button works only outside control view, before last-400 mode starts, while
        // the leading horse's distance is above 0 and below gRacLastDistance[4].
        if (!RunV.gRacControlView && !lLast400 && RunV.gRacRunHor[RunV.gRacRunSortHor[1]] > 0 && RunV.gRacRunHor[RunV.gRacRunSortHor[1]] < RunV.gRacLastDistance[4])
        {
            if (PubF.isButtonDown(ButLast400, lPressPos.x, lPressPos.y)) lSHKLast400 = 50;
        }

        // On the result screen, close sets a counter of 100. Change also needs
        // gRaceListSelectJockeyAI to be 1 and WinHorseF.gWinHorseRun to be false.
        if (lResultScreen)
        {
            if (PubF.isButtonDown(ButCloseResult, lPressPos.x, lPressPos.y)) lSHKCloseResult = 100;
            if (RunV.gRaceListSelectJockeyAI == 1 && !WinHorseF.gWinHorseRun && PubF.isButtonDown(ButChange, lPressPos.x, lPressPos.y)) lSHKChange = 100;
        }

        return isPress;
    }
}
