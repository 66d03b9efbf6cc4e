/*
 * Sends a named custom event to Unity Analytics, stamping each one with client version, client
 * group and elapsed time; Start publishes the component through the static Inst for callers.
 */
using ELNOVO.Global;

using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
namespace ELNOVO.Manager
{
    public class AnalyticsMgr : MonoBehaviour
    {
        public static AnalyticsMgr Inst = null;

        void Start()
        {
            Inst = this;
        }
        public void SendAnalyticsEvt(string _name,Dictionary<string,string> _dic)
        {
            // Writes into the caller's own dictionary, so these three keys overwrite same-named
            // entries and remain in it after the call.
            _dic["ClientVersion"] = DEFINE.APP_VERSION_ANDROID.ToString();
            _dic["ClientGroup"] = GLOBAL.iClientGroup.ToString();
            _dic["ElapsedTime"] = Time.unscaledTime.ToString();

            //암묵적 형변환이 되지 않아서 다시 생성함.
            Dictionary<string, object> eventData = new Dictionary<string, object>();
            foreach (KeyValuePair<string, string> pair in _dic)
            {
                eventData.Add(pair.Key, pair.Value);
            }

            Analytics.CustomEvent(_name, eventData);
        }
    }
}
