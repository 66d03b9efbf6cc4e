/*
 * Holds the game's process-wide state as static fields with no instances: settings toggles, scene
 * tracking, currency and stat values, reward and tutorial progress, mini-game records, skin
 * choices and ad flags. Any script reads and writes these directly, so values persist across scene
 * changes but carry no locking or change notification. SOUND supplies the string keys handed to
 * the sound manager, and URLs the external links for each platform. Array fields have no
 * initializer and stay null until some code allocates them.
 */
using UnityEngine;

using Prj.Data;

namespace ELNOVO.Global
{
    public class GLOBAL
    {
        public static int iDataVersion = 10200;
        public static bool bNotiSet = false;
        public static bool bBGM =true;
        public static bool bSFX = true;
        public static bool bNoti = true;
        /// <summary>
        /// Input gate checked by BackKeyMgr: when false a back press is ignored, and BackKeyMgr
        /// sets it false after acting on one.
        /// </summary>
        public static bool bTouch = true;
        /// <summary>
        /// Logo sends the player to the intro scene while this is true and straight to the game
        /// scene otherwise.
        /// </summary>
        public static bool bFirst = true;
        public static bool bLoading = false;
        /// <summary>
        /// Tells BackKeyMgr whether the back key should close the current popup or open the quit
        /// popup.
        /// </summary>
        public static bool bPopupShow = false;
        public static bool bSlideShow = false;
        public static bool bSlideAni = false;
        public static string CurrentSceneName;
        /// <summary>
        /// Starts at TITLE; BackKeyMgr compares it against RANKING to decide whether the back key
        /// is live, so it has to be kept current on each scene change.
        /// </summary>
        public static DEFINE.SCENE CurrentSceneIdx = DEFINE.SCENE.TITLE;
        public static DEFINE.SCENE PreviousSceneIdx = DEFINE.SCENE.TITLE;
        public static string sResultData;
        public static bool bAdReady = false;
        public static Texture2D ScreenShot = null;

        public static int iIapIdx = 0;

        public static string sLocale;
        public static DEFINE.JOB MyJob = DEFINE.JOB.NONE;

        /// <summary>
        /// Sent with every analytics event as the ClientGroup value, formatted with ToString.
        /// </summary>
        public static int iClientGroup = 0;
        public static bool bFirstSession = false;

        //in-game-variables
        public static T_BigInteger fEnergy;
        public static T_BigInteger fMoney;
        public static T_BigInteger TouchEnergy;
        public static T_BigInteger WaitEnergy;
        public static T_BigInteger WaitMoney;
        public static bool bEnergyStart = false;
        public static bool bMoneyStart = false;

        public static T_BigInteger iMuscleUpCost;
        public static BaseStat MainMuscleStat = null;
        public static bool bMusclecal = false;

        public static BaseStat [] MuscleStat;

        public static int iFan;
        public static int iFightingpower;

        public static BaseStat [] WorkoutStat;
        public static int iWorkoutCnt;
        public static int [] arrWorkout;


        public static bool [] bJobUnlock;

        public static int iSelectBG = 0;
        public static bool [] bHomeUnlock ;
        public static int iJewel;

        public static bool bFever = false;
        public static float fFeverGauge = 0f;
        public static float fFeverTime = 0f;

        //skill
        public static BaseSkillStat [] skills;

        /// <summary>
        /// A DateTime static with no initializer starts as DateTime.MinValue, so code comparing
        /// against nowTime, tRewardTime or the tMiniTime entries has to set them first.
        /// </summary>
        public static System.DateTime nowTime;

        //upgrade
        public static bool[] bUpgrade;

        //Reward
        public static System.DateTime tRewardTime;
        public static T_BigInteger biRewardMoney;
        public static T_BigInteger biRewardEnergy;
        public static bool bDailyRewardShow = true;
        public static bool bShowRewardPopup = false;
        public static T_BigInteger biDailyCoin;
        public static int iRewardDay = 0;
        public static int iRewardAllDay = 0;
        public static string sNowdate;

        public static int iEvtRewardDay = 0;
        public static bool bEvtDailyRewardShow = false;
        public static string sEvtNowdate;

        //etc
        public static T_BigInteger[] AchiveData;
        public static int[] AchiveLv;

        public static bool bTuto = false; 
        public static bool bTutoCompleted = false;
        public static bool[] bTutoProcess;
        public static int tutoIdx = 0;
        public static int tutoIdx1 = 0;
        public static int tutoIdx2 = 0;
        public static bool bCrossPromo = true;

        //mini game
        public static int iSelectMiniType; 
        public static int miniScore;
        public static int miniJewel;
        public static int miniFan;
        public static bool bMiniStart;
        public static System.DateTime [] tMiniTime;
        public static long[] lMiniLeftTime;
        public static bool[] bPlayMini;
        public static bool[] bMiniCool;
        public static int[] miniBestScore;
        public static int[] miniPlaycnt;


        /// <summary>
        /// Polled by Logo every 0.1 seconds; the first scene change waits until this becomes true.
        /// </summary>
        public static bool bLoadEnd = false;

        public static Texture2D tFace;
        public static bool bFaceHave = false;

        //iap
        public static string[] sPrice;

        public static int iSelectMiniCooltime;

        public static bool bShowInterstitial = false;
        public static int InterstitialCnt = 0;

        //muscle
        public static int iSkinColorIdx;
        public static int iHairColorIdx;

        public static DEFINE.MUSCLE_UPGRADE_TYPE muscleup_type;
        public static DEFINE.MUSCLE_UP [] muscleParts;
        public static bool bMuscleSelected;

        public static DEFINE.SKIN iSkinType;
        public static DEFINE.SKIN_HAIR iSkinSetType;
        public static DEFINE.SKIN_HAIR iSkinHairType;
        public static DEFINE.SKIN_CLOTH iSkinClothType;
        public static DEFINE.SKIN_FACE iSkinFaceType;

        public static bool[] bSetSkinUnlock;
        public static bool[] bHairSkinUnlock;
        public static bool[] bClothSkinUnlock;
        public static bool[] bFaceSkinUnlock;

        public static int [] iSelectSkin;

        //rating
        public static bool bRating = false;
        public static bool bRating2 = false;
    }

    /// <summary>
    /// String keys for sounds, passed to SoundMgr calls such as PlaySFX. Most values match the
    /// field name, but SFX_INTRO, SFX_CHEER, SFX_TOUCH and SFX_TOUCH_FEVER use different strings,
    /// so the value, not the field name, is what the sound lookup sees.
    /// </summary>
    public class SOUND
    {
        public static string BGM = "BGM";
        public static string BGM_FEVER = "BGM_FEVER";
        public static string BGM_MINI = "BGM_MINI";

        public static string SFX_INTRO = "IntroEndCut";

        public static string BTN="BTN";
        public static string POPUP_OPEN = "POPUP_OPEN";
        public static string POPUP_CLOSE = "POPUP_CLOSE";
        public static string SLIDE_IN = "SLIDE_IN";
        public static string SLIDE_OUT = "SLIDE_OUT";
        public static string SLIDE_CHANGE = "SLIDE_CHANGE";
        public static string UPGRADE_MUSCLE = "UPGRADE_MUSCLE";
        public static string UPGRADE_SKILL = "UPGRADE_SKILL";
        public static string GET_SKIN = "GET_SKIN";
        public static string CHANGE_SKIN = "CHANGE_SKIN";
        public static string UNLOCK_EQUIP = "UNLOCK_EQUIP";
        public static string UPGRADE_EQUIP = "UPGRADE_EQUIP";
        public static string UNLOCK_JOB = "UNLOCK_JOB";
        public static string GET_ENERGY = "GET_ENERGY";
        public static string GET_CASH = "GET_CASH";
        public static string GET_JEWEL = "GET_JEWEL";

        public static string ACTIVE_SKILL1 = "ACTIVE_SKILL1";
        public static string ACTIVE_SKILL2 = "ACTIVE_SKILL2";
        public static string ACTIVE_SKILL3 = "ACTIVE_SKILL3";
        public static string RECHARGE_SKILL = "RECHARGE_SKILL";

        public static string FAIRY = "FAIRY";
        public static string FAIRY2 = "FAIRY2";

        public static string SFX_CHEER = "CHEER";

        public static string SFX_TOUCH = "Touch";
        public static string SFX_TOUCH_FEVER = "Touch_Fever";
        public static string HIT_BOX = "HIT_BOX";
        public static string MISS_BOX = "MISS_BOX";

        public static string HIT_GOLFBALL = "HIT_GOLFBALL";
        public static string FLY_BALL = "FLY_BALL";

        public static string HIT_SANDBAG = "HIT_SANDBAG";
        public static string MISS_SANDBAG = "MISS_SANDBAG";

        public static string HIT_PINGPONGBALL = "HIT_PINGPONGBALL";
        public static string HIT_PINGPONGTABLE = "HIT_PINGPONGTABLE";

        public static string FLY_BASKETBALL = "FLY_BASKETBALL";
        public static string GOAL = "GOAL";

        public static string GUN = "GUN";
        public static string RUN = "RUN";

        public static string JUMP_ROPE = "JUMP_ROPE"; 
        public static string FAIL_JUMP_ROPE = "FAIL_JUMP_ROPE"; 
    }
    //스토어 및 바로가기 url 관리
    public class URLs
    {
        /// <summary>
        /// Rating and more-games links come in iOS and Android pairs, while the cross-promotion and
        /// social entries have a single value each.
        /// </summary>
        public static string RATE_IOS = "https://store.example/ios/app?id=1000000001";
        public static string RATE_AND = "https://store.example/android/app?id=com.example.muscleking";
        public static string MORE_GAME_IOS = "https://store.example/ios/app?id=1000000002"; 
        public static string MORE_GAME_AND = "https://store.example/android/dev?id=1000000000";
        public static string CROSS_GAME_AND = "https://store.example/android/app?id=com.example.ballblock";
        public static string FACEBOOK = "https://social.example/studio";
    }
}
