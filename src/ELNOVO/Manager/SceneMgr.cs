/*
 * Keeps one persistent manager that switches scenes. ChangeScene records the previous and new
 * scene in GLOBAL, clears the popup, slide and tutorial flags, re-enables touch, and then loads
 * the scene by name.
 */
using ELNOVO.Global;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace ELNOVO.Manager
{
    //씬 관리
    public class SceneMgr : MonoBehaviour
    {
        public static SceneMgr Inst;

        private void Awake()
        {
            Inst = this;

            //매니저 오브젝트는 씬이 바뀌어도 유지
            DontDestroyOnLoad(gameObject);
        }

        public void ChangeScene(DEFINE.SCENE _scene)
        {
            GLOBAL.PreviousSceneIdx = GLOBAL.CurrentSceneIdx;
            GLOBAL.CurrentSceneIdx = _scene;
            // The name is taken from SCENE_NAME by the enum's value, so the two must stay in the
            // same order.
            GLOBAL.CurrentSceneName = DEFINE.SCENE_NAME[(int)_scene];

            //이전 씬의 팝업, 슬라이드, 튜토리얼 상태 정리
            GLOBAL.bPopupShow = false;
            GLOBAL.bSlideShow = false;
            GLOBAL.bSlideAni = false;
            GLOBAL.bTuto = false;
            GLOBAL.bTouch = true;

            SceneManager.LoadScene(GLOBAL.CurrentSceneName);
        }
    }
}
