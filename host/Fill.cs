/*
 * Stands in for scene or prefab wiring by giving a component child objects for its empty
 * serialized object fields. Fields walks the component's class chain until it reaches the engine's
 * own types, and asks Make for a child for each eligible field. An array field gets the length
 * Size finds in Sizes, or zero when no key matches. Make creates the child with Child and, when
 * the field wants a script component, fills that component's fields in turn, so one call builds a
 * whole nested hierarchy. Array children are named after the field plus their index, such as
 * gBtns0 to gBtns3.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace MuscleKing.Host
{
    // Fills a component's serialized object fields with child objects, as a scene or prefab would.
    public static class Fill
    {
        // Array sizes by "Class.field" (the class itself, then its base classes), from the callers' highest index.
        static readonly Dictionary<string, int> Sizes = new Dictionary<string, int>
        {
            { "SldObject.tBtnUp", 2 }, { "SldObjectSkill.tBtnUp", 3 }, { "SldObject.tBtnEnergy", 2 },
            { "SldObjectSkill.gBtns", 4 }, { "SldObjectJob.gBtns", 3 }, { "SldObjectSkin.gBtns", 4 },
            { "SldObjectHome.gBtn", 3 }, { "SldObjectHome.tPrice", 2 },
            { "SlideMgr.gSelected", 6 }, { "SlideMgr.gNoneSelected", 6 }, { "SlideMgr.gUpAni", 6 }, { "SlideMgr.gUpAniSelected", 6 },
            { "SkinSld.gView", 4 }, { "SkinSld.gBtns", 4 }, { "SkinSld.sr", 4 },
            { "AchiveObj.gBtns", 3 }, { "AchiveObj.gStar", 5 }, { "AchiveObj.tJewel", 2 }, { "DailyObj.gDay", 3 },
            { "PopupConfig.gBgm", 2 }, { "PopupConfig.gSfx", 2 }, { "PopupAdReward.gReward", 2 }, { "PopupAdReward.tReward", 2 },
            { "PopupDailybonus.gObj", 7 }, { "PopupDailyEvtbonus.gObj", 15 }, { "PopupAchivement.achiveList", 12 },
            { "MiniGuage.gGuage", 4 }, { "MiniJudgement.gJudgement", 4 },
            { "Mini01.gBalls", 2 }, { "Mini01.gMainUI", 2 }, { "Mini01.gGuideUI", 2 },
            { "Mini04.gPersonImg", 3 }, { "Mini05.tCountown", 4 }, { "Mini06.gPersonImg", 2 },
            { "UiMgr.gEff", 2 }, { "ShareManager.gTitle", 1 },
        };

        /// <summary>
        /// The engine's assembly marks where the class walk in Fields stops, and it marks engine
        /// components, whose fields Make leaves alone.
        /// </summary>
        static readonly Assembly Engine = typeof(GameObject).Assembly;

        // A child object of the parent (a RectTransform one when asked).
        public static GameObject Child(Transform parent, string name, bool rect = false)
        {
            GameObject go = rect ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
            // Passing false keeps the new object's local position, rotation and scale as created,
            // instead of adjusting them to keep a world placement.
            go.transform.SetParent(parent, false);
            return go;
        }

        /// <summary>
        /// This overload always makes a plain Transform child, never a RectTransform one.
        /// </summary>
        public static GameObject Child(GameObject parent, string name)
        {
            return Child(parent.transform, name);
        }

        // Every null serialized field of an object type gets a child object named after it.
        public static void Fields(Component c)
        {
            // The walk starts at the concrete type and climbs base types, so private fields
            // declared on base classes are filled too. DeclaredOnly keeps an inherited public
            // field from being seen again at every level.
            for (Type t = c.GetType(); t != null && t.Assembly != Engine; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    // Fields already set, for instance by an initializer or by an earlier call,
                    // are kept, so calling Fields twice on the same component adds no new
                    // children.
                    if (!Serialized(f) || f.GetValue(c) != null)
                    {
                        continue;
                    }
                    Type e = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
                    // Only GameObject or a concrete Component type can be made; ints, strings,
                    // structs and abstract component types are skipped.
                    if (e != typeof(GameObject) && (!typeof(Component).IsAssignableFrom(e) || e.IsAbstract))
                    {
                        continue;
                    }
                    if (f.FieldType.IsArray)
                    {
                        // The length is looked up from the concrete type, not the declaring one.
                        // An unlisted field gets an empty array rather than staying null.
                        Array a = Array.CreateInstance(e, Size(c.GetType(), f.Name));
                        for (int i = 0; i < a.Length; i++)
                        {
                            // With gBtns and a size of 3, the children are gBtns0, gBtns1 and
                            // gBtns2, the same names Game.Buttons checks.
                            a.SetValue(Make(c.transform, f.Name + i, e), i);
                        }
                        f.SetValue(c, a);
                    }
                    else
                    {
                        f.SetValue(c, Make(c.transform, f.Name, e));
                    }
                }
            }
        }

        static bool Serialized(FieldInfo f)
        {
            // A field counts when it is public or marked SerializeField, unless it is hidden from
            // the inspector, marked NonSerialized or readonly. Private fields without
            // SerializeField therefore stay null.
            return (f.IsPublic || f.IsDefined(typeof(SerializeField), false))
                && !f.IsDefined(typeof(HideInInspector), false) && !f.IsDefined(typeof(NonSerializedAttribute), false)
                && !f.IsInitOnly;
        }

        static int Size(Type t, string field)
        {
            for (; t != null; t = t.BaseType)
            {
                int n;
                // Class.field is tried from the given type upward. For a SldObjectSkill, the key
                // SldObjectSkill.tBtnUp (3) is tried before any base class key such as
                // SldObject.tBtnUp (2).
                if (Sizes.TryGetValue(t.Name + "." + field, out n))
                {
                    return n;
                }
            }
            // When no level of the chain has a key, the array is created with zero length.
            return 0;
        }

        static object Make(Transform parent, string name, Type type)
        {
            // Only a RectTransform field gets an object built with a RectTransform; GameObject
            // fields and other components live on plain objects.
            GameObject go = Child(parent, name, type == typeof(RectTransform));
            if (type == typeof(GameObject))
            {
                return go;
            }
            // Any Transform type is served by the object's own transform rather than by adding a
            // second one.
            if (typeof(Transform).IsAssignableFrom(type))
            {
                return go.transform;
            }
            Component c = go.AddComponent(type);
            // Only script components get their own fields filled. This recurses through Fields and
            // Make, while engine components are returned as created.
            if (type.Assembly != Engine)
            {
                Fields(c);
            }
            return c;
        }
    }
}
