using System.Collections;
using UnityEngine;
using ELNOVO.Global;
using ELNOVO.Manager;

namespace MuscleKing.Host
{
    // The intro scene's stand-in: the film plays for a few seconds, then the game starts.
    public class Intro : MonoBehaviour
    {
        public float fIntroTime = 3f;

        void Start()
        {
            StartCoroutine(PlayIntro());
        }

        IEnumerator PlayIntro()
        {
            yield return new WaitForSeconds(fIntroTime);
            SceneMgr.Inst.ChangeScene(DEFINE.SCENE.GAME);
        }
    }
}
