/*
 * Holds the game's constants: enums for scenes, popups, slides, ads, achievements, shop items,
 * workouts, jobs, skills, skins and tutorial steps. It also holds tables that are read by casting
 * those enums to an index. Each table must keep its enum's order, since SceneMgr, LevelMgr,
 * GameMgr and others index them with int casts. Enums that start at NONE = -1 put their first real
 * member at index 0.
 */
using UnityEngine;

namespace ELNOVO.Global
{
    public class DEFINE
    {
        public const int APP_VERSION_ANDROID = 102;

        #region SCENE
        // RANKING 부터 백키 사용
        public enum SCENE
        {
            TITLE,
            INTRO,
            RANKING,
            GAME,
            MINI1,
            MINI2,
            MINI3,
            MINI4,
            MINI5,
            MINI6,
            MINI7,
            MINI8,
        }

        /// <summary>
        /// Indexed by (int)SCENE, so Title is 0 and Mini8 is 11; adding a scene means changing both
        /// lists together.
        /// </summary>
        public static readonly string[] SCENE_NAME =
        {
            "Title", "Intro", "Ranking", "Game",
            "Mini1", "Mini2", "Mini3", "Mini4", "Mini5", "Mini6", "Mini7", "Mini8",
        };
        #endregion SCENE

        #region POPUP
        public enum POPUP
        {
            POPUP_LOGIN,
            POPUP_DAILYBONUS,
            POPUP_DAILYEVTBONUS,
            POPUP_CONFIG,
            POPUP_QUIT,
            POPUP_ACHIVEMENT,
            POPUP_AD,
            POPUP_AD_REWARD,
            POPUP_SKILLUNLOCK,
            POPUP_JOBUNLOCK,
            POPUP_COOLTIME,
            /// <summary>
            /// MINIGAME_START and MINIGAME_SELECT both map to the prefab PopupMinigame in
            /// POPUP_NAME, and MINI_REWARD maps to PopupMiniResult.
            /// </summary>
            POPUP_MINIGAME_START,
            POPUP_MINIGAME_SELECT,
            POPUP_MINI_TUTORIAL01,
            POPUP_MINI_TUTORIAL02,
            POPUP_MINI_TUTORIAL03,
            POPUP_MINI_TUTORIAL04,
            POPUP_MINI_TUTORIAL05,
            POPUP_MINI_TUTORIAL06,
            POPUP_MINI_TUTORIAL07,
            POPUP_MINI_REWARD,
        }

        // 프리팹 이름 (Resources/Popup/)
        public static readonly string[] POPUP_NAME =
        {
            "PopupLogin",
            "PopupDailybonus",
            "PopupDailyEvtbonus",
            "PopupConfig",
            "PopupQuit",
            "PopupAchivement",
            "PopupAd",
            "PopupAdReward",
            "PopupSkillUnlock",
            "PopupJobunlock",
            "PopupCooltime",
            "PopupMinigame",
            "PopupMinigame",
            "PopupMiniTutorial01",
            "PopupMiniTutorial02",
            "PopupMiniTutorial03",
            "PopupMiniTutorial04",
            "PopupMiniTutorial05",
            "PopupMiniTutorial06",
            "PopupMiniTutorial07",
            "PopupMiniResult",
        };

        public static readonly Vector3 STARTPOS = new Vector3(0f, 2000f, 0f);
        public static readonly Vector3 POPUP_STARTPOS = new Vector3(0f, 0f, 0f);
        public const float POPUP_SCALE_MIN = 0.5f;
        public const float POPUP_SCALE_MAX = 1f;
        public const float POPUP_PUNCH_SCALE = 0.1f;
        public const float POPUP_ANI_TIME = 0.15f;
        public const float POPUP_ANI_TIME2 = 0.15f;
        #endregion POPUP

        #region SLIDE
        public enum SLIDE
        {
            /// <summary>
            /// NONE is -1, so the first slide has index 0.
            /// </summary>
            NONE = -1,
            SLIDE_MUSCLE,
            SLIDE_WORKOUT,
            SLIDE_JOB,
            SLIDE_HOME,
            SLIDE_SKIN,
            SLIDE_SHOP,
        }

        public static readonly Vector3 SLIDE_STARTPOS = new Vector3(0f, -480f, 0f);
        public static readonly Vector3 SLIDE_ANI_ENDPOS = new Vector3(0f, -50f, 0f);
        /// <summary>
        /// CharacterMgr moves the character over this same 0.3 seconds, so it stays in step with
        /// the slide.
        /// </summary>
        public const float SLIDE_IN_TIME = 0.3f;
        #endregion SLIDE

        public enum AD
        {
            AD_SKILL,
            AD_MONEY,
            AD_LOGIN,
            AD_BOX,
            AD_MINI,
            AD_COOLTIME,
        }

        #region ACHIVEMENT
        // 도전과제: 세는 것
        public enum ACHIVEMENT
        {
            /// <summary>
            /// Each member's value is its row in ACHIVEMENT_AMOUNT and its slot in
            /// GLOBAL.AchiveData, so the order must not change. Every row has five stages, matching
            /// the five rewards in ACHIVEMENT_JEWEL, so reaching the third stage of any row is
            /// worth 30 jewels. GET_ENERGY and GET_MONEY run up to 10^15, which is why the table is
            /// long.
            /// </summary>
            LOGIN_DAYS,     // 접속한 날
            PLAY_MINI,      // 미니게임 플레이
            TOUCH,          // 터치
            UP_MUSCLE,      // 근육 레벨업
            UP_WORKOUT,     // 운동기구 레벨업
            GET_ENERGY,     // 얻은 에너지
            GET_MONEY,      // 번 돈
            BUY_HOME,       // 집 구입
            UP_SKILL,       // 스킬 레벨업
            PLAY_ADS,       // 광고 시청
            USE_STEROID,    // 스테로이드 사용
            BUY_SKIN,       // 스킨 구입
        }

        // [종류][단계]
        public static readonly long[][] ACHIVEMENT_AMOUNT =
        {
            new long[] { 1, 3, 7, 15, 30 },
            new long[] { 1, 5, 10, 30, 100 },
            new long[] { 100, 1000, 10000, 100000, 1000000 },
            new long[] { 10, 50, 100, 200, 300 },
            new long[] { 10, 100, 300, 600, 1000 },
            new long[] { 1000, 1000000, 1000000000, 1000000000000, 1000000000000000 },
            new long[] { 1000, 1000000, 1000000000, 1000000000000, 1000000000000000 },
            new long[] { 1, 2, 3, 4, 5 },
            new long[] { 1, 5, 10, 20, 36 },
            new long[] { 1, 5, 10, 30, 100 },
            new long[] { 1, 5, 10, 30, 100 },
            new long[] { 1, 3, 5, 10, 20 },
        };

        // 단계별 보상 보석
        public static readonly int[] ACHIVEMENT_JEWEL = { 10, 20, 30, 50, 100 };
        #endregion ACHIVEMENT

        /// <summary>
        /// The five JEWEL members follow the same order as the five entries of IAP_PRODUCT_ID and
        /// IAP_JEWEL, so the third jewel product gives 1200 jewels.
        /// </summary>
        public enum SHOP
        {
            ENERGY,
            MONEY,
            JEWEL1,
            JEWEL2,
            JEWEL3,
            JEWEL4,
            JEWEL5,
        }

        // 보석 상품
        public static readonly string[] IAP_PRODUCT_ID =
        {
            "com.example.muscleking.jewel1",
            "com.example.muscleking.jewel2",
            "com.example.muscleking.jewel3",
            "com.example.muscleking.jewel4",
            "com.example.muscleking.jewel5",
        };
        public static readonly int[] IAP_JEWEL = { 100, 500, 1200, 2500, 6500 };

        #region MUSCLE
        /// <summary>
        /// LevelUpMainMuscle stops at this level.
        /// </summary>
        public const int MAX_MUSCLE_LEVEL = 300;

        public enum MUSCLE_UP
        {
            NONE,
            SMALL,
            MEDIUM,
            LARGE,
        }

        // GLOBAL.muscleParts 순서
        public enum MUSCLE_UPGRADE_TYPE
        {
            ARM,
            CHEST,
            ABS,
            LEG,
        }
        #endregion MUSCLE

        #region WORKOUT
        /// <summary>
        /// This is the cap for each workout's level in LevelUpWorkout. Since a workout sits at
        /// level 1 before purchase, 99 purchases reach it.
        /// </summary>
        public const int MAX_LEVEL = 100;

        /// <summary>
        /// Each workout table below holds 13 entries, one per member, in this order.
        /// </summary>
        public enum WORKOUT
        {
            DUMBBELL,
            JUMP_ROPE,
            KETTLEBELL,
            PULLUP_BAR,
            BARBELL,
            BENCH_PRESS,
            TREADMILL,
            CYCLE,
            ROWING,
            PUNCHING_BAG,
            LEG_PRESS,
            SQUAT_RACK,
            TIRE,
        }

        // 처음 가격 (에너지), 처음 초당 에너지
        public static readonly int[] iWorkoutInitCostVar = { 30, 100, 500, 2000, 10000, 50000, 200000, 1000000, 5000000, 20000000, 100000000, 500000000, 2000000000 };
        /// <summary>
        /// Each starting per-second value equals the starting price divided by iWorkoutEpcVar: 30 /
        /// 10 = 3 for the dumbbell, up to 2000000000 / 10 = 200000000 for the tire. The largest
        /// price stays just under int's limit of about 2.1 billion.
        /// </summary>
        public static readonly int[] iWorkoutInitVar = { 3, 10, 50, 200, 1000, 5000, 20000, 100000, 500000, 2000000, 10000000, 50000000, 200000000 };
        // 레벨업마다 가격 증가 (%)
        public static readonly int[] iWorkoutCostVar = { 15, 15, 15, 15, 15, 15, 15, 15, 15, 15, 15, 15, 15 };
        // 초당 에너지 = 가격 / iWorkoutEpcVar
        public static readonly int[] iWorkoutEpcVar = { 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10 };
        #endregion WORKOUT

        #region JOB
        public enum JOB
        {
            /// <summary>
            /// NONE is -1, so JOB_MESS is index 0 in the job and mini-game tables, which each hold
            /// eight entries, one per job.
            /// </summary>
            NONE = -1,
            JOB_MESS,
            JOB_GOLF,
            JOB_BOXING,
            JOB_PTYPONG,
            JOB_BSKMAN,
            JOB_ATHLETE,
            JOB_JUMPROPE,
            JOB_AMFOOT,
        }

        // 필요 근육 레벨, 초당 돈
        public static readonly int[] iJobNeedPoint = { 3, 5, 10, 20, 35, 50, 75, 100 };
        /// <summary>
        /// SelectJob sets GLOBAL.WaitMoney from this table, for example 80 a second for boxing,
        /// which unlocks at muscle level 10.
        /// </summary>
        public static readonly int[] iJobEarnMoney = { 5, 20, 80, 300, 1200, 5000, 20000, 80000 };

        // 미니게임 (직업 순서)
        public const int MINI_MAX = 8;
        /// <summary>
        /// MINI_FAN_RATE and MINI_JEWEL_RATE also follow job order; the sixth game's jewel rate is
        /// 0.
        /// </summary>
        public static readonly int[] MINI_FAN_RATE = { 1, 2, 2, 2, 5, 1, 2, 10 };
        public static readonly int[] MINI_JEWEL_RATE = { 1, 1, 1, 1, 2, 0, 1, 5 };
        // 달리기 (시간 기록) 보상 점수: 기준 시간 - 기록 (1/100 초)
        public const int MINI_TIME_PAR = 2000;
        #endregion JOB

        #region HOME
        /// <summary>
        /// HOME_NAME, iHomeNeedPoint and iHomeBuffVar each hold MAX_HOME entries and are indexed by
        /// GLOBAL.iSelectBG. The first home is free and the last one doubles income.
        /// </summary>
        public const int MAX_HOME = 6;
        public static readonly string[] HOME_NAME = { "Rooftop", "Studio", "Apartment", "House", "Villa", "Mansion" };
        // 가격 (돈), 수입 보너스 (%)
        public static readonly long[] iHomeNeedPoint = { 0, 1000, 10000, 100000, 1000000, 10000000 };
        /// <summary>
        /// GameMgr applies this bonus to both incomes, and energy also adds the meditation buff.
        /// </summary>
        public static readonly int[] iHomeBuffVar = { 0, 10, 20, 30, 50, 100 };
        #endregion HOME

        #region SKILL
        public enum SKILL
        {
            /// <summary>
            /// Skill order indexes fSkillCoolTime, iSkillUnlockLevel and the rows of iSkillVal,
            /// which hold four entries each.
            /// </summary>
            MEDITATION,
            PROTEIN,
            STEROID,
            RECHARGE,
        }

        /// <summary>
        /// Each iSkillVal row and SkillPrice hold this many entries, one per level.
        /// </summary>
        public const int SKILL_MAX = 10;
        public static readonly float[] fSkillCoolTime = { 60f, 120f, 300f, 600f };
        // 명상, 프로틴 효과 시간 (초)
        public const float SKILL_ACTIVE_TIME = 30f;
        public static readonly int[] iSkillUnlockLevel = { 5, 10, 15, 20 };
        // [스킬][레벨 - 1]
        public static readonly int[][] iSkillVal =
        {
            new int[] { 10, 15, 20, 25, 30, 35, 40, 45, 50, 60 },
            new int[] { 10, 15, 20, 25, 30, 35, 40, 45, 50, 60 },
            new int[] { 100, 150, 200, 300, 400, 500, 700, 1000, 1500, 2000 },
            new int[] { 10, 15, 20, 25, 30, 35, 40, 45, 50, 60 },
        };
        // 레벨업 가격 (돈) [레벨 - 1]
        public static readonly int[] SkillPrice = { 100, 500, 2000, 10000, 50000, 200000, 1000000, 5000000, 20000000, 100000000 };
        #endregion SKILL

        #region SKIN
        // 스킨 종류 (GLOBAL.iSelectSkin 순서)
        public enum SKIN
        {
            /// <summary>
            /// NONE is -1, so SET is index 0, matching iSkinPrice: a set costs 300 jewels and hair
            /// costs 50.
            /// </summary>
            NONE = -1,
            SET,
            CLOTH,
            FACE,
            HAIR,
        }

        // 머리 모양 (x 9색 = 45)
        public enum SKIN_HAIR
        {
            NONE = -1,
            SHORT,
            MEDIUM,
            LONG,
            SPIKY,
            AFRO,
        }

        // 옷 (x 4색 = 16)
        public enum SKIN_CLOTH
        {
            NONE = -1,
            SHIRT,
            PANTS,
            SHOES,
            GLOVES,
        }

        // 얼굴털 길이 (x 5색 = 20)
        public enum SKIN_FACE
        {
            NONE = -1,
            STUBBLE,
            MUSTACHE,
            GOATEE,
            BEARD,
        }

        // 종류별 가격 (보석)
        public static readonly int[] iSkinPrice = { 300, 100, 50, 50 };
        #endregion SKIN

        #region TUTORIAL
        // 13단계 (0..12), 그룹별 마지막 하위 단계
        // 0: 0,1 (자동)  1: 2,3,4 근육  2: 5,6 운동기구  3: 7,8 직업  4: 9 미니게임  5: 10,11,12 집, 상점
        public static readonly int[] TUTO_MAX_SUB = { 1, 2, 1, 1, 0, 2 };
        /// <summary>
        /// This is the last group index. TUTO_MAX_SUB has six groups, 0 to 5, and their sub-step
        /// counts (each entry + 1) add up to 2 + 3 + 2 + 2 + 1 + 3 = 13 steps.
        /// </summary>
        public const int TUTO_MAX = 5;
        #endregion TUTORIAL
    }

    // 튜토리얼 단계
    public enum EVENT_COND
    {
        /// <summary>
        /// The value 9 matches tutorial step 9, the mini-game step.
        /// </summary>
        COND_UNLOCK_MINIGAME = 9,
    }
}
