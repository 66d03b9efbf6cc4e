/*
 * First scene: Awake asks DataMgr to load saved data, then GoMain checks GLOBAL.bLoadEnd every 0.1
 * seconds and, once loading is done, opens the intro scene on a first run (GLOBAL.bFirst) or the
 * game scene otherwise.
 */
using UnityEngine;
using System.Collections;
using ELNOVO.Global;
using ELNOVO.Manager;
namespace ELNOVO.Logo
{
    public class Logo : MonoBehaviour
    {
        public float fSceneChangeTime = 0f;

        private void Awake()
        {
            DataMgr.Inst.LoadData(false);
        }

        private void Start()
        {
            StartCoroutine(GoMain());
        }
        IEnumerator GoMain()
        {
            yield return new WaitForSeconds(0.1f);
            
            if (GLOBAL.bLoadEnd)
            {
                if (GLOBAL.bFirst)
                {
                    SceneMgr.Inst.ChangeScene(DEFINE.SCENE.INTRO);
                }
                else
                {
                    SceneMgr.Inst.ChangeScene(DEFINE.SCENE.GAME);
                }
            }
            else
            {
                // Restarts itself by name so the wait repeats; this run then ends.
                StartCoroutine("GoMain");
            }

        }
    }
}
