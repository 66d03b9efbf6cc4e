/*
 * Builds each scene's objects in code: Register ties a builder to every scene name, and each
 * builder describes its objects through a Build helper. Build records the roots it creates and
 * every component added through it. Done fills those components, runs the deferred actions, then
 * activates the roots in creation order. New roots are also appended to the static Roots list.
 * RegisterClips declares the animation clips and event times that the mini games wait for.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using ELNOVO.Global;
using ELNOVO.Manager;
using ELNOVO.Platform;
using ELNOVO.MiniGame;
using ELNOVO.MiniGame.mini01;
using ELNOVO.MiniGame.mini02;
using ELNOVO.MiniGame.mini03;
using ELNOVO.MiniGame.mini04;
using ELNOVO.MiniGame.mini05;
using ELNOVO.MiniGame.mini06;
using ELNOVO.MiniGame.mini07;
using Prj.Game;
using Prj.Popup;
using Prj.Skill;
using Prj.Slide;
using Prj.Tuto;
using Prj.UI;
using AdmobMgr = Platform.AdmobMgr;
using LogoBehaviour = ELNOVO.Logo.Logo;

namespace MuscleKing.Host
{
    // One builder per scene. Roots are built inactive, wired, filled, then activated in order
    // (so Awake sees filled fields; Start runs in the order the components were added).
    public static class Scenes
    {
        // the roots the scenes built (the managers' object stays across scenes), for the host's show
        public static readonly List<GameObject> Roots = new List<GameObject>();

        /// <summary>
        /// Holds one scene's objects so they are filled and activated together; a builder must call
        /// Done last, because nothing it creates is filled or active before then.
        /// </summary>
        class Build
        {
            /// <summary>
            /// roots are the objects Done activates, parts the components Done fills, and afters
            /// the actions queued by After.
            /// </summary>
            readonly List<GameObject> roots = new List<GameObject>();
            readonly List<Component> parts = new List<Component>();
            readonly List<Action> afters = new List<Action>();

            public GameObject Root(string name)
            {
                GameObject go = new GameObject(name);
                go.SetActive(false);
                roots.Add(go);
                // Destroyed objects compare equal to null in Unity, so this drops roots of scenes
                // already unloaded before appending the new one.
                Roots.RemoveAll(r => r == null);
                Roots.Add(go);
                return go;
            }

            public T Root<T>(string name) where T : Component
            {
                return Add<T>(Root(name));
            }

            /// <summary>
            /// Only components added here are passed to Fill.Fields in Done; ones added straight
            /// through AddComponent, like the Animator and BoxCollider2D below, are not filled.
            /// </summary>
            public T Add<T>(GameObject go) where T : Component
            {
                T c = go.AddComponent<T>();
                parts.Add(c);
                return c;
            }

            public T Child<T>(GameObject parent, string name) where T : Component
            {
                return Add<T>(Fill.Child(parent, name));
            }

            // Slots of a slide, named prefix + index, with the slide's type set.
            public T[] Slots<T>(BaseSlide slide, string prefix, int n, Action<T, int> set) where T : SldObject
            {
                // Children are named prefix plus index, e.g. prefix "Skill" with n 4 gives Skill0
                // to Skill3. The slide's type must already be set, since each slot copies it. The
                // callback then sets per-slot values before Done fills them.
                T[] slots = new T[n];
                for (int i = 0; i < n; i++)
                {
                    slots[i] = Child<T>(slide.gameObject, prefix + i);
                    slots[i].type = slide.type;
                    set(slots[i], i);
                }
                return slots;
            }

            // Runs after the filler, before activation.
            public void After(Action a)
            {
                afters.Add(a);
            }

            /// <summary>
            /// Order matters. Fields are filled first, then the After actions run on the filled
            /// objects, and the roots are activated last so each Awake sees finished components.
            /// </summary>
            public void Done()
            {
                foreach (Component c in parts)
                {
                    Fill.Fields(c);
                }
                foreach (Action a in afters)
                {
                    a();
                }
                foreach (GameObject go in roots)
                {
                    go.SetActive(true);
                }
            }
        }

        public static void Register()
        {
            SceneManager.Register(DEFINE.SCENE_NAME[(int)DEFINE.SCENE.TITLE], Title);
            SceneManager.Register(DEFINE.SCENE_NAME[(int)DEFINE.SCENE.INTRO], IntroScene);
            SceneManager.Register(DEFINE.SCENE_NAME[(int)DEFINE.SCENE.GAME], GameScene);
            for (int i = 1; i <= 7; i++)
            {
                // A for loop shares one i across iterations, so without this copy every builder
                // would capture the final value, 8.
                int iMini = i;
                // job i plays scene MINI(i+1): Mini01 (golf) is MINI2 ... Mini07 (american football) is MINI8
                SceneManager.Register(DEFINE.SCENE_NAME[(int)DEFINE.SCENE.MINI1 + i], () => MiniScene(iMini));
            }
        }

        // The animation clips whose events the mini games wait for.
        public static void RegisterClips()
        {
            // Each side gets a hit clip firing SetHitPoint at 0.6 s, SetHitPointDisable at 0.9 s
            // and EndGame at its 1 s end, plus a _C clip firing SetPinpong at 1 s.
            foreach (string side in new[] { "L", "R" })
            {
                Animator.RegisterClip("Ani_Pingpong_" + side, 1f, false,
                    new AnimationEvent(0.6f, "SetHitPoint"), new AnimationEvent(0.9f, "SetHitPointDisable"), new AnimationEvent(1f, "EndGame"));
                Animator.RegisterClip("Ani_Pingpong_" + side + "_C", 1f, false, new AnimationEvent(1f, "SetPinpong"));
            }
            // The rope clip is 1.2 s long with JudgementRope at 1 s; MiniScene plays it for
            // Mini06.
            Animator.RegisterClip("Ani_Rope", 1.2f, true, new AnimationEvent(1f, "JudgementRope"));
        }

        /// <summary>
        /// Only this builder adds the manager components, and all of them share the single Managers
        /// root.
        /// </summary>
        static void Title()
        {
            Build b = new Build();
            GameObject m = b.Root("Managers");
            b.Add<DataMgr>(m);
            b.Add<SceneMgr>(m);
            b.Add<SoundMgr>(m);
            b.Add<AnalyticsMgr>(m);
            b.Add<Analytics>(m);
            b.Add<GameCenterManager>(m);
            b.Add<BackKeyMgr>(m);
            b.Add<IapManager>(m);
            // The ad unit ids are written right after AddComponent, before Done activates the
            // root, so they are in place when the component wakes.
            AdmobMgr ad = b.Add<AdmobMgr>(m);
            ad.bannerAdUnitAndroid = "standin-banner";
            ad.interstitialAdUnitAndroid = "standin-interstitial";
            ad.rewardAdUnitAndroid = "standin-reward";
            // Logo is created after Managers, so Done activates Managers first.
            b.Root<LogoBehaviour>("Logo");
            b.Done();
        }

        static void IntroScene()
        {
            Build b = new Build();
            b.Root<Intro>("Intro");
            b.Done();
        }

        /// <summary>
        /// Game and mini scenes both get this root; its PopupMgr uses its own object as the parent
        /// for popups.
        /// </summary>
        static void PopupRoot(Build b)
        {
            PopupMgr pm = b.Root<PopupMgr>("Popup");
            pm.goParent = pm.gameObject;
        }

        /// <summary>
        /// Sets type before any Slots call reads it, and leaves the slide switched off, so
        /// activating the SlideMgr root in Done does not show it.
        /// </summary>
        static T Slide<T>(Build b, GameObject parent, string name, DEFINE.SLIDE type) where T : BaseSlide
        {
            T s = b.Child<T>(parent, name);
            s.type = type;
            s.gameObject.SetActive(false);
            return s;
        }

        static void GameScene()
        {
            Build b = new Build();
            PopupRoot(b);

            SlideMgr sm = b.Root<SlideMgr>("SlideMgr");
            GameObject g = sm.gameObject;
            MuscleSld muscle = Slide<MuscleSld>(b, g, "MuscleSld", DEFINE.SLIDE.SLIDE_MUSCLE);
            muscle.slot = b.Child<SldObjectMuscle>(muscle.gameObject, "Muscle");
            // The muscle slot is made with Child rather than Slots, so its type is copied by hand.
            muscle.slot.type = muscle.type;
            // Slot i gets skillType (DEFINE.SKILL)i, e.g. Skill2 gets value 2.
            muscle.skillSlot = b.Slots<SldObjectSkill>(muscle, "Skill", 4, (s, i) => s.skillType = (DEFINE.SKILL)i);
            WorkoutSld workout = Slide<WorkoutSld>(b, g, "WorkoutSld", DEFINE.SLIDE.SLIDE_WORKOUT);
            workout.slot = b.Slots<SldObjectWorkout>(workout, "Workout", 13, (s, i) => s.workoutType = (DEFINE.WORKOUT)i);
            JobSld job = Slide<JobSld>(b, g, "JobSld", DEFINE.SLIDE.SLIDE_JOB);
            // Job slots also keep a reference back to their JobSld.
            job.SldObjList = b.Slots<SldObjectJob>(job, "Job", 8, (s, i) => { s.jobType = (DEFINE.JOB)i; s.jobSld = job; });
            HomeSld home = Slide<HomeSld>(b, g, "HomeSld", DEFINE.SLIDE.SLIDE_HOME);
            home.SldHomeObjList = b.Slots<SldObjectHome>(home, "Home", DEFINE.MAX_HOME, (s, i) => s.iIdx = i);
            SkinSld skin = Slide<SkinSld>(b, g, "SkinSld", DEFINE.SLIDE.SLIDE_SKIN);
            // iType picks which unlock array and price SldObjectSkin uses, and iIdx the entry,
            // e.g. Hair7 reads GLOBAL.bHairSkinUnlock[7].
            skin.SldSetObjList = b.Slots<SldObjectSkin>(skin, "Set", 1, (s, i) => { s.iType = (int)DEFINE.SKIN.SET; s.iIdx = i; });
            skin.SldClothObjList = b.Slots<SldObjectSkin>(skin, "Cloth", 16, (s, i) => { s.iType = (int)DEFINE.SKIN.CLOTH; s.iIdx = i; });
            skin.SldFaceObjList = b.Slots<SldObjectSkin>(skin, "Face", 20, (s, i) => { s.iType = (int)DEFINE.SKIN.FACE; s.iIdx = i; });
            skin.SldHairList = b.Slots<SldObjectSkin>(skin, "Hair", 45, (s, i) => { s.iType = (int)DEFINE.SKIN.HAIR; s.iIdx = i; });
            ShopSld shop = Slide<ShopSld>(b, g, "ShopSld", DEFINE.SLIDE.SLIDE_SHOP);
            shop.SldObjList = b.Slots<SldObjectShop>(shop, "Shop", 7, (s, i) => s._type = (DEFINE.SHOP)i);
            // SldObjectSkin reads SlideList at (int)DEFINE.SLIDE.SLIDE_SKIN, so this order decides
            // which slide such an index reaches; gSlideList holds the same slides' objects in the
            // same order.
            sm.SlideList = new BaseSlide[] { muscle, workout, job, home, skin, shop };
            sm.gSlideList = Array.ConvertAll(sm.SlideList, s => s.gameObject);
            // Queued because these buttons and arrays are not set by this builder; they can be
            // read only after Fill.Fields has run in Done.
            b.After(() =>
            {
                // buttons the slots only ever switch on
                muscle.slot.gMaxBtn.SetActive(false);
                foreach (SldObjectWorkout s in workout.slot)
                {
                    s.gMaxBtn.SetActive(false);
                }
                foreach (SldObjectJob s in job.SldObjList)
                {
                    Array.ForEach(s.gBtns, o => o.SetActive(false));
                }
                sm.gCloseBtn.SetActive(false);
                // The length comes from gSelected, and gUpAni and gUpAniSelected are read with the
                // same i, so they need at least as many entries.
                for (int i = 0; i < sm.gSelected.Length; i++)
                {
                    sm.gSelected[i].SetActive(false);
                    sm.gUpAni[i].SetActive(false);
                    sm.gUpAniSelected[i].SetActive(false);
                }
            });

            // These roots activate in this order, after Popup and SlideMgr.
            b.Root<BgMgr>("BgMgr");
            b.Root<UiMgr>("UiMgr");
            b.Root<CharacterMgr>("CharacterMgr");
            b.Root<GameMgr>("GameMgr");
            b.Root<LevelMgr>("LevelMgr");
            b.Root<TutoMgr>("TutoMgr");

            SkillMgr skm = b.Root<SkillMgr>("SkillMgr");
            GameObject k = skm.gameObject;
            BaseSkill meditation = b.Child<BaseSkill>(k, "Skill_Meditation");
            BaseSkill protein = b.Child<BaseSkill>(k, "Skill_Protein");
            SteroidSkill steroid = b.Child<SteroidSkill>(k, "Skill_Steroid");
            // The steroid effect gets its own child with an Animator and starts switched off.
            steroid.gEff = Fill.Child(steroid.gameObject, "gEff");
            steroid.gEff.AddComponent<Animator>();
            steroid.gEff.SetActive(false);
            // The loop below assigns type by position, so this order decides each skill's type:
            // meditation gets (DEFINE.SKILL)0 and recharge (DEFINE.SKILL)3.
            skm.skills = new BaseSkill[] { meditation, protein, steroid, b.Child<RechargeSkill>(k, "Skill_Recharge") };
            for (int i = 0; i < skm.skills.Length; i++)
            {
                skm.skills[i].type = (DEFINE.SKILL)i;
            }

            b.Root<ShareManager>("ShareManager");
            b.Done();
        }

        // iMini 1..7: Mini01 (golf) .. Mini07 (american football)
        static void MiniScene(int iMini)
        {
            // Every mini scene gets the popup root, gauge and judgement. The switch adds only the
            // chosen game, so an iMini outside 1 to 7 builds just the shared parts.
            Build b = new Build();
            PopupRoot(b);
            MiniGuage guage = b.Root<MiniGuage>("MiniGuage");
            MiniJudgement judgement = b.Root<MiniJudgement>("MiniJudgement");
            b.After(() =>
            {
                // Each gauge object gets an Image and starts hidden; the judgement objects start
                // hidden as well.
                foreach (GameObject go in guage.gGuage)
                {
                    go.AddComponent<Image>();
                    go.SetActive(false);
                }
                foreach (GameObject go in judgement.gJudgement)
                {
                    go.SetActive(false);
                }
            });

            switch (iMini)
            {
                case 1:
                    Mini01 m1 = b.Root<Mini01>("Mini01");
                    b.After(() => { m1.gClub.SetActive(false); m1.gMainUI[1].SetActive(false); });
                    break;
                case 2:
                    Mini02 m2 = b.Root<Mini02>("Mini02");
                    b.After(() => m2.gHit.SetActive(false));
                    break;
                case 3:
                    // the ball's animator sits on the game object itself, so its clip events reach Mini03
                    Mini03 m3 = b.Root<Mini03>("Mini03");
                    m3.aniBall = m3.gameObject.AddComponent<Animator>();
                    break;
                case 4:
                    Mini04 m4 = b.Root<Mini04>("Mini04");
                    // The ball is a separate root linked both ways with Mini04. Both the ball and
                    // the hoop get 2D box colliders.
                    BasketBall ball = b.Root<BasketBall>("BasketBall");
                    ball.mini = m4;
                    ball.gameObject.AddComponent<BoxCollider2D>();
                    m4.gBall = ball;
                    GameObject hoop = b.Root("Hoop");
                    hoop.transform.position = new Vector3(3.33f, 3.5f, 0f);
                    hoop.AddComponent<BoxCollider2D>();
                    b.After(() =>
                    {
                        m4.gPersonImg[1].SetActive(false);
                        m4.gPersonImg[2].SetActive(false);
                        m4.gPerson.transform.localPosition = new Vector3(0f, -2f, 0f);
                        ball.gBallImg.SetActive(false);
                    });
                    break;
                case 5:
                    Mini05 m5 = b.Root<Mini05>("Mini05");
                    b.After(() =>
                    {
                        // count holds four labels, so tCountown may have at most four entries;
                        // only entry 0, "3", starts shown.
                        string[] count = { "3", "2", "1", "GO" };
                        for (int i = 0; i < m5.tCountown.Length; i++)
                        {
                            m5.tCountown[i].AddComponent<Text>().text = count[i];
                            m5.tCountown[i].SetActive(i == 0);
                        }
                    });
                    break;
                case 6:
                    Mini06 m6 = b.Root<Mini06>("Mini06");
                    m6.RopeAni = m6.gameObject.AddComponent<Animator>();
                    // Play is called before Done activates the object; the clip's JudgementRope
                    // event is registered in RegisterClips.
                    m6.RopeAni.Play("Ani_Rope");
                    b.After(() =>
                    {
                        m6.gPersonImg[1].SetActive(false);
                        m6.gPerson.transform.localPosition = new Vector3(0f, -3f, 0f);
                    });
                    break;
                case 7:
                    Mini07 m7 = b.Root<Mini07>("Mini07");
                    m7.gCourtMain = Fill.Child(m7.gameObject, "gCourtMain");
                    // Six enemies are placed in a row along x: Enemy0 at -20, Enemy1 at -22, up to
                    // Enemy5 at -30.
                    m7.Enemies = new Mini07Enemy[6];
                    for (int i = 0; i < m7.Enemies.Length; i++)
                    {
                        m7.Enemies[i] = b.Child<Mini07Enemy>(m7.gCourtMain, "Enemy" + i);
                        m7.Enemies[i].gameObject.AddComponent<BoxCollider2D>();
                        m7.Enemies[i].transform.localPosition = new Vector3(-20f - 2f * i, 0f, 0f);
                    }
                    m7.Player = b.Child<Mini07Player>(m7.gameObject, "Player");
                    m7.Player.mini = m7;
                    m7.Player.gameObject.tag = "Player";
                    m7.Player.gameObject.AddComponent<BoxCollider2D>();
                    m7.Player.transform.localPosition = new Vector3(0f, -4f, 0f);
                    break;
            }
            b.Done();
        }
    }
}
