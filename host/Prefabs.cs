/*
 * Registers one resource factory per distinct popup prefab name, keyed "Popup/<name>", so loading
 * that path gives a freshly built popup object. Register walks every DEFINE.POPUP value. Each
 * factory calls Build, which adds the component whose class matches the name, fills its fields,
 * then applies setup for a few popup types. Days serves the two daily-bonus popups.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ELNOVO.Global;
using Prj.Popup;

namespace MuscleKing.Host
{
    // The popup prefabs: one factory per prefab name of DEFINE.POPUP_NAME, under "Popup/<name>".
    public static class Prefabs
    {
        public static void Register()
        {
            HashSet<string> names = new HashSet<string>();
            foreach (DEFINE.POPUP p in Enum.GetValues(typeof(DEFINE.POPUP)))
            {
                // An index outside POPUP_NAME is skipped, and names.Add returns false for a name
                // already seen. So when several enum values share a prefab name, only the first
                // registers it, and that first value is the type stored in the built popup.
                if ((int)p < 0 || (int)p >= DEFINE.POPUP_NAME.Length || !names.Add(DEFINE.POPUP_NAME[(int)p]))
                {
                    continue;
                }
                string name = DEFINE.POPUP_NAME[(int)p];
                // name and p are fresh on each iteration, so each lambda captures its own pair;
                // Build runs each time the factory is invoked, not here.
                Resources.Register("Popup/" + name, () => Build(name, p));
            }
        }

        // The popup class is the one named after the prefab; the mini tutorials share one.
        static Type Class(string name)
        {
            // GetType returns null when no Prj.Popup type has exactly this name, and the fallback
            // then gives the prefab the tutorial class.
            return typeof(BasePopup).Assembly.GetType("Prj.Popup." + name) ?? typeof(PopupMiniTutorial);
        }

        // Built inactive: Instantiate activates it.
        static GameObject Build(string name, DEFINE.POPUP type)
        {
            GameObject go = new GameObject(name);
            // Switched off before AddComponent so the component's Awake waits until the fields
            // below are set.
            go.SetActive(false);
            BasePopup popup = (BasePopup)go.AddComponent(Class(name));
            popup.type = type;
            // The per-type steps below read filled fields such as gObj, achiveList and gShare, so
            // they must come after Fill.Fields.
            Fill.Fields(popup);

            if (popup is PopupDailybonus)
            {
                Days(((PopupDailybonus)popup).gObj, false);
            }
            else if (popup is PopupDailyEvtbonus)
            {
                Days(((PopupDailyEvtbonus)popup).gObj, true);
            }
            else if (popup is PopupAchivement)
            {
                AchiveObj[] list = ((PopupAchivement)popup).achiveList;
                for (int i = 0; i < list.Length; i++)
                {
                    // Entry i gets enum value i, e.g. the third entry gets (DEFINE.ACHIVEMENT)2,
                    // so the order of achiveList decides which achievement each slot shows.
                    list[i].type = (DEFINE.ACHIVEMENT)i;
                }
            }
            else if (popup is PopupJobunlock)
            {
                ((PopupJobunlock)popup).gShare.SetActive(false);
            }
            return go;
        }

        /// <summary>
        /// Numbers each day slot by its array index from 0, marks whether it is the event variant,
        /// and switches every object in its gDay array off.
        /// </summary>
        static void Days(DailyObj[] days, bool bEvt)
        {
            for (int i = 0; i < days.Length; i++)
            {
                days[i].iDay = i;
                days[i].bEvt = bEvt;
                foreach (GameObject g in days[i].gDay)
                {
                    g.SetActive(false);
                }
            }
        }
    }
}
