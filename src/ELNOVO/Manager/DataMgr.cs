using Prj.Data;

using System;

#if !UNITY_EDITOR || UNITY_ANDROID || UNITY_IPHONE
using UnityEngine.Purchasing;
#endif
using UnityEngine;
using ELNOVO.Global;


namespace ELNOVO.Manager
{
    public class DataMgr : MonoBehaviour
    {
        public static DataMgr Inst = null;

        void Awake()
        {
            Inst = this;
            Init();
        }
        public void Init()
        {
            GLOBAL.sLocale = Application.systemLanguage.ToString();
        }


        public void SaveOption()
        {
            ES2.Save(GLOBAL.bBGM, "BGM");
            ES2.Save(GLOBAL.bSFX, "EFF");
            ES2.Save(true, "OPTION_SAVE");
        }

        public void LoadOption()
        {
            if (ES2.Exists("OPTION_SAVE"))
            {
                GLOBAL.bBGM = ES2.Exists("BGM") ? ES2.Load<bool>("BGM") : true;
                GLOBAL.bSFX = ES2.Exists("EFF") ? ES2.Load<bool>("EFF") : true;
            }
            else    //   세이브 데이터 없으면 이값을로
            {
                GLOBAL.bBGM = true;
                GLOBAL.bSFX = true;
                SaveOption();
            }
        }

        public void SavePicture()
        {
            ES2.Save(GLOBAL.tFace, "tFace");
            ES2.Save(GLOBAL.bFaceHave, "bFaceHave");
        }

        public void LoadPicture()
        {
            GLOBAL.tFace = ES2.Exists("tFace") ? ES2.Load<Texture2D>("tFace") : null;
            GLOBAL.bFaceHave = ES2.Exists("bFaceHave") ? ES2.Load<bool>("bFaceHave") : false;
        }

        void SetMuscleStat()
        {
            Debug.Log("SetMuscleStat 0");
            for (int i = 0; i < 7; ++i)
            {
                Debug.Log("iIdx : " + i);

                GLOBAL.MuscleStat[i].fLevelUpCost = 60;
                GLOBAL.MuscleStat[i].fCurStat = 0;

                GLOBAL.MuscleStat[i].fPlusStat = 1;
                Debug.Log("SetMuscleStat lv:" + (GLOBAL.MuscleStat[i].iLevel + 1));
                Debug.Log("SetMuscleStat 2");
            }

            GLOBAL.MainMuscleStat.fLevelUpCost = 15;
            GLOBAL.MainMuscleStat.fCurStat = 1;
            GLOBAL.MainMuscleStat.fPlusStat = 2;
        }
        public void LoadData(bool bReset = false)
        {
            GLOBAL.bLoadEnd = false;
            LoadOption();

            GLOBAL.miniBestScore = new int[DEFINE.MINI_MAX];
            GLOBAL.bPlayMini = new bool[DEFINE.MINI_MAX];
            GLOBAL.miniPlaycnt = new int[DEFINE.MINI_MAX];
            GLOBAL.bMiniCool = new bool[DEFINE.MINI_MAX];
            GLOBAL.tMiniTime = new DateTime[DEFINE.MINI_MAX];
            GLOBAL.lMiniLeftTime = new long[DEFINE.MINI_MAX];

            //근육
            GLOBAL.MuscleStat = new BaseStat[7];
            for (int i = 0; i < 7; ++i)
            {
                GLOBAL.MuscleStat[i] = new BaseStat();
                GLOBAL.MuscleStat[i].Init();
            }
            GLOBAL.bUpgrade = new bool[6];
            //직업
            GLOBAL.bJobUnlock = new bool[8];
            //재화
            GLOBAL.fEnergy = new T_BigInteger();
            GLOBAL.fMoney = new T_BigInteger();
            GLOBAL.WaitEnergy = new T_BigInteger();
            GLOBAL.WaitMoney = new T_BigInteger();
            GLOBAL.TouchEnergy = new T_BigInteger();
            GLOBAL.MainMuscleStat = new BaseStat();
            GLOBAL.MainMuscleStat.Init();
            GLOBAL.skills = new BaseSkillStat[4];
            for(int i = 0; i < 4; i++)
            {
                GLOBAL.skills[i] = new BaseSkillStat();
                GLOBAL.skills[i].Init();
            }
            GLOBAL.AchiveData = new T_BigInteger[12];
            GLOBAL.AchiveLv = new int[12];
            for(int i = 0; i < 12; i++)
            {
                GLOBAL.AchiveData[i] = new T_BigInteger();
                GLOBAL.AchiveLv[i] = 0;
            }
            GLOBAL.WorkoutStat = new BaseStat[13];
            GLOBAL.arrWorkout = new int[13];
            for(int i = 0; i < 13; i++)
            {
                GLOBAL.WorkoutStat[i] = new BaseStat();
                GLOBAL.WorkoutStat[i].Init();
                GLOBAL.arrWorkout[i] = -1;
            }

            GLOBAL.bHomeUnlock = new bool[DEFINE.MAX_HOME];
            for (int i = 0; i < DEFINE.MAX_HOME; i++)
            {
                GLOBAL.bHomeUnlock[i] = false;
            }
            GLOBAL.bHomeUnlock[0] = true;
            GLOBAL.bSetSkinUnlock = new bool[1];
            GLOBAL.bHairSkinUnlock = new bool[45];
            GLOBAL.bClothSkinUnlock = new bool[16];
            GLOBAL.bFaceSkinUnlock = new bool[20];
            GLOBAL.iSelectSkin = new int[4];
            for (int i = 0; i < 4; i++)
            {
                GLOBAL.iSelectSkin[i] = -1;
            }
            for (int i = 0; i < 1; i++)
            {
                GLOBAL.bSetSkinUnlock[i] = false;
            }
            for (int i = 0; i < 45; i++)  //   머리색깔 * 머리크기
            {
                GLOBAL.bHairSkinUnlock[i] = false;
            }
            for (int i = 0; i < 16; i++)
            {
                GLOBAL.bClothSkinUnlock[i] = false;
            }
            for (int i = 0; i < 20; i++)   //     얼굴털색깔 * 얼굴털길이
            {
                GLOBAL.bFaceSkinUnlock[i] = false;
            }

            GLOBAL.bTutoProcess = new bool[13];
            GLOBAL.muscleParts = new DEFINE.MUSCLE_UP[4];  //     몸 근육 강화


            if (ES2.Exists("mksv"))
            {
                try
                {
                    GLOBAL.bFirst = ES2.Exists("bFirst") ? ES2.Load<bool>("bFirst") : true;
                    GLOBAL.bTutoCompleted = ES2.Exists("bTutoCompleted") ? ES2.Load<bool>("bTutoCompleted") : false;
                    GLOBAL.tutoIdx = ES2.Exists("tutoIdx") ? ES2.Load<int>("tutoIdx") : 0;
                    GLOBAL.tutoIdx1 = ES2.Exists("tutoIdx1") ? ES2.Load<int>("tutoIdx1") : 0;
                    GLOBAL.tutoIdx2 = ES2.Exists("tutoIdx2") ? ES2.Load<int>("tutoIdx2") : 0;

                    for (int i=0; i< 13; ++i)
                    {
                        GLOBAL.bTutoProcess[i] = ES2.Exists("bTutoProcess" + i) ? ES2.Load<bool>("bTutoProcess" + i) : false;
                    }

                    for(int i = 0; i < DEFINE.MINI_MAX; i++)
                    {
                        GLOBAL.miniBestScore[i] = ES2.Exists("miniBestScore" + i) ? ES2.Load<int>("miniBestScore" + i) : 0;
                        GLOBAL.bPlayMini[i] = ES2.Exists("bPlayMini" + i) ? ES2.Load<bool>("bPlayMini" + i) : false;
                        GLOBAL.miniPlaycnt[i] = ES2.Exists("miniPlaycnt" + i) ? ES2.Load<int>("miniPlaycnt" + i) : 0;

                        GLOBAL.bMiniCool[i] = ES2.Exists("bMiniCool" + i) ? ES2.Load<bool>("bMiniCool" + i) : true;
                        GLOBAL.tMiniTime[i] = ES2.Exists("tMiniTime" + i) ? ES2.Load<DateTime>("tMiniTime" + i) : DateTime.Now;
                        GLOBAL.lMiniLeftTime[i] = ES2.Exists("lMiniLeftTime" + i) ? ES2.Load<long>("lMiniLeftTime" + i) : 0;
                    }

                    GLOBAL.iJewel = ES2.Exists("iJewel") ? ES2.Load<int>("iJewel") : 0;
                    GLOBAL.nowTime = ES2.Exists("nowTime") ? ES2.Load<DateTime>("nowTime") : DateTime.Now;
                    GLOBAL.iSkinColorIdx = ES2.Exists("iSkinColorIdx") ? ES2.Load<int>("iSkinColorIdx") : 1;
                    GLOBAL.iHairColorIdx = ES2.Exists("iHairColorIdx") ? ES2.Load<int>("iHairColorIdx") : 4;

                    //근육
                    GLOBAL.TouchEnergy = ES2.Exists("TouchEnergy") ? ES2.Load<T_BigInteger>("TouchEnergy") : 1;
                    GLOBAL.bRating = ES2.Exists("bRating") ? ES2.Load<bool>("bRating") : false;
                    GLOBAL.bRating2 = ES2.Exists("bRating2") ? ES2.Load<bool>("bRating2") : false;

                    SetMuscleStat();
                    for (int i = 0; i < 7; ++i)
                    {
                        if (ES2.Exists("MuscleStat" + i))
                        {
                            GLOBAL.MuscleStat[i] = ES2.Load<BaseStat>("MuscleStat" + i);
                        }
                    }
                    for (int i = 0; i < 4; ++i)
                    {
                        GLOBAL.muscleParts[i] = (DEFINE.MUSCLE_UP)(ES2.Exists("muscleParts" + i) ? ES2.Load<int>("muscleParts" + i) : (int)DEFINE.MUSCLE_UP.NONE);  //  체력운동 업그레이드
                    }
                    GLOBAL.MainMuscleStat = ES2.Load<BaseStat>("MainMuscleStat");
                    GLOBAL.iFightingpower = ES2.Exists("Fightingpower") ? ES2.Load<int>("Fightingpower") : 0;
                    GLOBAL.iFan = ES2.Exists("Fan") ? ES2.Load<int>("Fan") : 0;
                    for (int i = 0; i < 13; ++i)
                    {
                        GLOBAL.WorkoutStat[i] = ES2.Load<BaseStat>("WorkoutStat" + i);
                        GLOBAL.arrWorkout[i] = ES2.Load<int>("arrWorkout" + i);
                    }

                    GLOBAL.bMuscleSelected = ES2.Exists("bMuscleSelected") ? ES2.Load<bool>("bMuscleSelected") : false;

                    //도전과제
                    for (int i = 0; i < 12; ++i)
                    {
                        if (ES2.Exists("AchiveData" + i))
                        {
                            GLOBAL.AchiveData[i] = ES2.Load<T_BigInteger>("AchiveData" + i);
                            GLOBAL.AchiveLv[i] = ES2.Load<int>("AchiveLv" + i);
                        }
                    }

                    //스킬
                    for (int i = 0; i < 4; ++i)
                    {
                        if (ES2.Exists("skills" + i))
                        {
                            GLOBAL.skills[i] = ES2.Load<BaseSkillStat>("skills" + i);
                        }
                    }
                    SetSkill();
                    //직업
                    for (int i = 0; i < 8; ++i)
                    {
                        GLOBAL.bJobUnlock[i] = ES2.Exists("bJobUnlock" + i) ? ES2.Load<bool>("bJobUnlock" + i) : false;
                    }

                    for (int i = 0; i < DEFINE.MAX_HOME; ++i)
                    {
                        GLOBAL.bHomeUnlock[i] = ES2.Exists("bHomeUnlock" + i) ? ES2.Load<bool>("bHomeUnlock" + i) : false;
                    }
                    GLOBAL.bHomeUnlock[0] = true;

                    GLOBAL.iSelectBG = ES2.Exists("iSelectBG") ? ES2.Load<int>("iSelectBG") : 0;

                    for (int i = 0; i < 1; ++i)
                    {
                        GLOBAL.bSetSkinUnlock[i] = ES2.Exists("bSetSkinUnlock" + i) ? ES2.Load<bool>("bSetSkinUnlock" + i) : false;
                    }
                    for (int i = 0; i < 45; ++i)  // 머리색깔 * 머리크기
                    {
                        GLOBAL.bHairSkinUnlock[i] = ES2.Exists("bHairSkinUnlock" + i) ? ES2.Load<bool>("bHairSkinUnlock" + i) : false;
                    }
                    for (int i = 0; i < 16; ++i)
                    {
                        GLOBAL.bClothSkinUnlock[i] = ES2.Exists("bClothSkinUnlock" + i) ? ES2.Load<bool>("bClothSkinUnlock" + i) : false;
                    }
                    for (int i = 0; i < 20; ++i)  //얼굴털색깔 * 얼굴털길이
                    {
                        GLOBAL.bFaceSkinUnlock[i] = ES2.Exists("bFaceSkinUnlock" + i) ? ES2.Load<bool>("bFaceSkinUnlock" + i) : false;
                    }
                    for (int i = 0; i < 4; ++i)
                    {
                        GLOBAL.iSelectSkin[i] = ES2.Exists("iSelectSkin" + i) ? ES2.Load<int>("iSelectSkin" + i) : -1;
                    }

                    GLOBAL.iSkinType = (DEFINE.SKIN)(ES2.Exists("iSkinType") ? ES2.Load<int>("iSkinType") : (int)DEFINE.SKIN.NONE);
                    GLOBAL.MyJob = (DEFINE.JOB)(ES2.Exists("MyJob") ? ES2.Load<int>("MyJob") : (int)DEFINE.JOB.NONE);
                    GLOBAL.fEnergy = ES2.Exists("fEnergy") ? ES2.Load<T_BigInteger>("fEnergy") : 0;
                    GLOBAL.fMoney = ES2.Exists("fMoney") ? ES2.Load<T_BigInteger>("fMoney") : 0;
                    GLOBAL.WaitMoney = ES2.Exists("WaitMoney") ? ES2.Load<T_BigInteger>("WaitMoney") : 0;
                    GLOBAL.WaitEnergy = ES2.Exists("WaitEnergy") ? ES2.Load<T_BigInteger>("WaitEnergy") : 0;

                    GLOBAL.iWorkoutCnt = ES2.Exists("iWorkoutCnt") ? ES2.Load<int>("iWorkoutCnt") : 0;

                    GLOBAL.iRewardDay = ES2.Exists("iRewardDay") ? ES2.Load<int>("iRewardDay") : 0;
                    GLOBAL.iRewardAllDay = ES2.Exists("iRewardAllDay") ? ES2.Load<int>("iRewardAllDay") : 0;
                    GLOBAL.sNowdate = ES2.Exists("sNowdate") ? ES2.Load<string>("sNowdate") : DateTime.Now.ToString("yyyy/MM/dd");
                    if (!GLOBAL.sNowdate.Equals(DateTime.Now.ToString("yyyy/MM/dd")))
                    {
                        GLOBAL.bDailyRewardShow = true;
                    }
                    else
                    {
                        GLOBAL.bDailyRewardShow = false;
                    }

                    Debug.Log("GLOBAL.sEvtNowdate:" + GLOBAL.sEvtNowdate);
                    Debug.Log("GLOBAL.iEvtRewardDay:" + GLOBAL.iEvtRewardDay);
                    Debug.Log("GLOBAL.bEvtDailyRewardShow:" + GLOBAL.bEvtDailyRewardShow);
                }
                catch (Exception e)
                {
                    Debug.Log("load err : " + e);
                    return;
                }
            }
            else
            {
                GLOBAL.iSkinType = DEFINE.SKIN.NONE;
                GLOBAL.bFirst = true;
                for (int i=0; i< 13; ++i)
                {
                    GLOBAL.bTutoProcess[i] = false;
                }
                for(int i = 0; i < DEFINE.MINI_MAX; i++)
                {
                    GLOBAL.miniBestScore[i] = 0;
                    GLOBAL.miniPlaycnt[i] = 0;
                    GLOBAL.bPlayMini[i] = false;
                    GLOBAL.bMiniCool[i] = true;
                    GLOBAL.tMiniTime[i] = DateTime.Now;
                    GLOBAL.lMiniLeftTime[i] = 0;
                }
                
                GLOBAL.TouchEnergy = 1;
                GLOBAL.iJewel = 0;
                GLOBAL.sNowdate = DateTime.Now.ToString("yyyy/MM/dd");
                GLOBAL.iRewardAllDay = 0;
                GLOBAL.iRewardDay = 0;
                GLOBAL.bDailyRewardShow = false;

                GLOBAL.iEvtRewardDay = 0;
                GLOBAL.sEvtNowdate = "111111";
                GLOBAL.bEvtDailyRewardShow = false;

                GLOBAL.iSkinColorIdx = 1;
                GLOBAL.iHairColorIdx = 4;
                GLOBAL.iWorkoutCnt = 0;

                GLOBAL.bMuscleSelected = false;

                GLOBAL.bRating = false;
                GLOBAL.bRating2 = false;

                SaveData();
            }
            GLOBAL.bLoadEnd = true;
        }

        public void SaveDaily()
        {
            GLOBAL.sNowdate = DateTime.Now.ToString("yyyy/MM/dd");

            ES2.Save(GLOBAL.sNowdate, "sNowdate");
            ES2.Save(GLOBAL.iRewardDay, "iRewardDay");
            ES2.Save(GLOBAL.iRewardAllDay, "iRewardAllDay");
            ES2.Save(GLOBAL.iJewel, "iJewel");
        }

        void SetSkill()
        {
            for(int i = 0; i < 4; i++)
            {
                if (ES2.Exists("skills" + i))
                {
                    if(GLOBAL.skills[i].bActive)
                    {
                        if (GLOBAL.skills[i].bCooldown)
                        {
                            GLOBAL.skills[i].fCooltime -= (float)(DateTime.Now - GLOBAL.nowTime).TotalSeconds;
                            if (GLOBAL.skills[i].fCooltime < 0)
                            {
                                GLOBAL.skills[i].bCooldown = false;
                                GLOBAL.skills[i].bActive = false;
                            }
                        }
                        else
                        {
                            GLOBAL.skills[i].fCooltime -= (float)(DateTime.Now - GLOBAL.nowTime).TotalSeconds;
                            if (GLOBAL.skills[i].fCooltime < 0)
                            {
                                GLOBAL.skills[i].fCooltime += DEFINE.fSkillCoolTime[i];
                                if (GLOBAL.skills[i].fCooltime < 0)
                                {
                                    GLOBAL.skills[i].bCooldown = false;
                                    GLOBAL.skills[i].bActive = false;
                                }
                                else
                                {
                                    GLOBAL.skills[i].bCooldown = true;
                                }
                            }
                        }
                    }
                    else if(GLOBAL.skills[i].bCooldown)
                    {
                        GLOBAL.skills[i].fCooltime = 0;
                        GLOBAL.skills[i].bCooldown = false;
                        GLOBAL.skills[i].bActive = false;
                    }

                }
            }
        }

        public void SaveFirstSkin()
        {
            ES2.Save(true, "bMuscleSelected");
        }
        public void SaveMuscles()
        {
            for (int i = 0; i < 7; ++i)
                ES2.Save(GLOBAL.MuscleStat[i], "MuscleStat" + i);            

            ES2.Save(GLOBAL.MainMuscleStat, "MainMuscleStat");
            ES2.Save(GLOBAL.TouchEnergy, "TouchEnergy");

            GLOBAL.iFightingpower = GLOBAL.MainMuscleStat.iLevel + (GLOBAL.iFan / 100);
            ES2.Save(GLOBAL.iFightingpower, "Fightingpower");
        }
        public void SaveMuscle(int i)
        {
            ES2.Save(GLOBAL.MuscleStat[i], "MuscleStat" + i);
            ES2.Save(GLOBAL.MainMuscleStat, "MainMuscleStat");
        }
        public void SaveWorkouts()
        {
            for (int i = 0; i < 13; ++i)
            {
                ES2.Save(GLOBAL.arrWorkout[i], "arrWorkout" + i);
                SaveWorkout(i);
            }
        }
        public void SaveWorkout(int i)
        {
            ES2.Save(GLOBAL.WorkoutStat[i], "WorkoutStat" + i);
            ES2.Save(GLOBAL.iWorkoutCnt, "iWorkoutCnt");
        }
        public void SaveMental()
        {
            ES2.Save(GLOBAL.TouchEnergy, "TouchEnergy");
        }
        public void SaveJob()
        {
            for (int i = 0; i < 8; ++i)
                ES2.Save(GLOBAL.bJobUnlock[i], "bJobUnlock" + i);

            ES2.Save((int)GLOBAL.MyJob, "MyJob");
            ES2.Save(GLOBAL.WaitMoney, "WaitMoney");
        }
        public void SaveSkill(int i)
        {
            ES2.Save(GLOBAL.skills[i], "skills" + i);
            SaveTime();
        }
        public void SaveSkills()
        {
            for (int i = 0; i < 4; ++i)
                ES2.Save(GLOBAL.skills[i], "skills" + i);
            SaveTime();
        }

        public void SaveTime()
        {
            ES2.Save(DateTime.Now, "nowTime");
        }

        public void SaveMoney()
        {
            ES2.Save(GLOBAL.fMoney, "fMoney");
        }

        public void SaveJewel()
        {
            ES2.Save(GLOBAL.iJewel, "iJewel");
        }
        public void SaveEnergy()
        {
            ES2.Save(GLOBAL.fEnergy, "fEnergy");
        }
        public void SaveWaitEnergy()
        {
            ES2.Save(GLOBAL.WaitEnergy, "WaitEnergy");
        }

        public void SaveTuto()
        {
            ES2.Save(GLOBAL.bTutoCompleted, "bTutoCompleted");
            ES2.Save(GLOBAL.tutoIdx, "tutoIdx");
            ES2.Save(GLOBAL.tutoIdx1, "tutoIdx1");
            ES2.Save(GLOBAL.tutoIdx2, "tutoIdx2");
            for (int i = 0; i < 13; ++i)
            {
                ES2.Save(GLOBAL.bTutoProcess[i], "bTutoProcess" + i);
            }
        }

        public void SaveHome()
        {
            ES2.Save(GLOBAL.iSelectBG, "iSelectBG");
            ES2.Save((int)GLOBAL.iSkinType, "iSkinType");

            for (int i = 0; i < DEFINE.MAX_HOME; ++i)
                ES2.Save(GLOBAL.bHomeUnlock[i], "bHomeUnlock" + i);

            ES2.Save(GLOBAL.WaitMoney, "WaitMoney");
            ES2.Save(GLOBAL.TouchEnergy, "TouchEnergy");
        }

        
        public void SaveAchiveAll()
        {
            for (int i = 0; i < 12; ++i)
            {
                ES2.Save(GLOBAL.AchiveData[i], "AchiveData" + i);
                ES2.Save(GLOBAL.AchiveLv[i], "AchiveLv" + i);
            }
                
        }

        public void SaveAchive(int i)
        {
            ES2.Save(GLOBAL.AchiveData[i], "AchiveData" + i);
        }

        public void SaveMuscleType()
        {
            ES2.Save(true, "bMuscleSelected");
            for (int i = 0; i < 4; ++i)
            {
                ES2.Save((int)GLOBAL.muscleParts[i], "muscleParts" + i);
            }
        }

        public void SaveData()
        {
            ES2.Save(true, "mksv");
            ES2.Save(false, "bFirst");
            SavePower();
            SaveMuscles();
            SaveWorkouts();
            SaveJob();
            SaveMental();
            SaveSkills();
            SaveDaily();

            SaveJewel();
            SaveEnergy();
            SaveMoney();
            SaveWaitEnergy();
            SaveTuto();
            SaveHome();
            SaveAchiveAll();
            SaveRewardTime();
            SaveMini();
            SaveSkinColor();
            SaveSkins();

        }

        public void SaveRating()
        {
            ES2.Save(GLOBAL.bRating, "bRating");
            ES2.Save(GLOBAL.bRating2, "bRating2");
        }

        public void SavePower()
        {
            ES2.Save(GLOBAL.iFightingpower, "Fightingpower");
            ES2.Save(GLOBAL.iFan, "Fan");
        }

        public void SaveSkinColor()
        {
            ES2.Save(GLOBAL.iSkinColorIdx, "iSkinColorIdx");
            ES2.Save(GLOBAL.iHairColorIdx, "iHairColorIdx");
        }

        public void SaveSkins()
        {
            SaveJewel();
            SaveMoney();
            for (int i=0; i<4; ++i)
            {
                ES2.Save(GLOBAL.iSelectSkin[i], "iSelectSkin" + i);
            }
            for (int i = 0; i < 1; ++i)
            {
                ES2.Save(GLOBAL.bSetSkinUnlock[i], "bSetSkinUnlock" + i);
            }
            for (int i = 0; i < 45; ++i)  // 머리색깔 * 머리크기
            {
                ES2.Save(GLOBAL.bHairSkinUnlock[i], "bHairSkinUnlock" + i);
            }
            for (int i = 0; i < 16; ++i)
            {
                ES2.Save(GLOBAL.bClothSkinUnlock[i], "bClothSkinUnlock" + i);
            }
            for(int i = 0; i < 20; ++i)  //얼굴털색깔 * 얼굴털길이
            {
                ES2.Save(GLOBAL.bFaceSkinUnlock[i], "bFaceSkinUnlock" + i);
            }
        }


        public void LoadPushNoti()
        {
            GLOBAL.bNoti = ES2.Exists("bNoti") ? ES2.Load<bool>("bNoti") : true;
            GLOBAL.bNotiSet = ES2.Exists("bNotiSet") ? ES2.Load<bool>("bNotiSet") : false;
        }

        public void SavePushNoti()
        {
            ES2.Save(GLOBAL.bNoti, "bNoti");
            ES2.Save(GLOBAL.bNotiSet, "bNotiSet");
        }

        public void SaveMini()
        {
            for(int i = 0; i < DEFINE.MINI_MAX; i++)
            {
                ES2.Save(GLOBAL.miniBestScore[i], "miniBestScore" + i);
                ES2.Save(GLOBAL.bPlayMini[i], "bPlayMini" + i);
                ES2.Save(GLOBAL.miniPlaycnt[i], "miniPlaycnt" + i);
            }
            ES2.Save(GLOBAL.iFan, "Fan");
            ES2.Save(GLOBAL.WaitMoney, "WaitMoney");
            GLOBAL.iFightingpower = GLOBAL.MainMuscleStat.iLevel + (GLOBAL.iFan / 100);
            ES2.Save(GLOBAL.iFightingpower, "Fightingpower");
            SaveMiniTime();
        }

        public void LoadRewardTime()
        {
            GLOBAL.tRewardTime = ES2.Exists("tRewardTime") ? ES2.Load<DateTime>("tRewardTime") : DateTime.Now;
            if(GLOBAL.WaitEnergy != 0)
            {
                long lTime = (long)(DateTime.Now - GLOBAL.tRewardTime).TotalMinutes;
                if (lTime > 180)
                    lTime = 180;
                Debug.Log("lTime:" + lTime);

                //     보상에너지 저장 = 저장된시간 * 현재에너지 * 60
                GLOBAL.biRewardEnergy = lTime * GLOBAL.WaitEnergy * 60;
                if(GLOBAL.WaitMoney != 0)
                {
                    GLOBAL.biRewardMoney = lTime * GLOBAL.WaitMoney * 60;
                }
                else
                {
                    GLOBAL.biRewardMoney = 0;
                }
                Debug.Log("GLOBAL.biRewardCoin:" + GLOBAL.biRewardEnergy);
                Debug.Log("GLOBAL.biRewardMoney:" + GLOBAL.biRewardMoney);
                if (GLOBAL.biRewardEnergy > 0 || GLOBAL.biRewardMoney > 0)
                {
                    GLOBAL.bShowRewardPopup = true;
                    SaveRewardTime();
                }
            }
        }
        public void SaveRewardTime()
        {
            ES2.Save(DateTime.Now, "tRewardTime");
        }

        public void SaveMiniTime()
        {
            for(int i = 0; i < DEFINE.MINI_MAX; i++)
            {
                ES2.Save(GLOBAL.tMiniTime[i], "tMiniTime" + i);
                ES2.Save(GLOBAL.bMiniCool[i], "bMiniCool" + i);
            }
        }

        public void LoadMiniTime()
        {
            for (int i = 0; i < DEFINE.MINI_MAX; i++)
                GetMiniCheck(i);
        }

        public void SetMini(int type)
        {
            GLOBAL.bMiniCool[type] = false;
            GLOBAL.tMiniTime[type] = DateTime.Now.AddMinutes(10);
            GLOBAL.lMiniLeftTime[type] = 10 * 60;
        }
        public void InitMiniCool(int type)
        {
            GLOBAL.lMiniLeftTime[type] = 0;
            GLOBAL.bMiniCool[type] = true;
            SaveMiniTime();
        }
        public void GetMiniCheck(int type)
        {
            if (!GLOBAL.bMiniCool[type])
            {
                GLOBAL.lMiniLeftTime[type] = (long)(GLOBAL.tMiniTime[type] - DateTime.Now).TotalSeconds;
                if (GLOBAL.lMiniLeftTime[type] <= 0)
                {
                    GLOBAL.bMiniCool[type] = true;
                    SaveMiniTime();
                }
            }
        }
    }
}
