using ELNOVO.Global;
using UnityEngine;

namespace ELNOVO.Manager
{
    //사운드 관리 (사운드 파일이 없어서 재생하는 이름을 로그로 남긴다)
    public class SoundMgr : MonoBehaviour
    {
        public static SoundMgr Inst;

        //현재 BGM
        private string sBGM;

        private void Awake()
        {
            Inst = this;
        }

        public void PlaySFX(string _name)
        {
            if (!GLOBAL.bSFX)
                return;

            Debug.Log("SFX " + _name);
        }

        public void PlayBGM(string _name, bool _bLoop)
        {
            if (!GLOBAL.bBGM)
                return;

            //이미 재생중인 BGM
            if (sBGM == _name)
                return;

            sBGM = _name;
            Debug.Log("BGM " + _name);
        }

        public void StopBGM()
        {
            sBGM = null;
        }
    }
}
