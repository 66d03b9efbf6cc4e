/*
 * Plays background music and one-shot effects, each gated by GLOBAL's sound settings. PlayBGM
 * remembers the current track so a repeated request for it is ignored, and StopBGM forgets it so
 * the same track can start again.
 */
using ELNOVO.Global;
using UnityEngine;

namespace ELNOVO.Manager
{
    //사운드 관리 (Resources/Sound/ 의 클립을 BGM, SFX 오디오 소스로 재생)
    public class SoundMgr : MonoBehaviour
    {
        public static SoundMgr Inst;

        //BGM, 효과음 오디오 소스
        public AudioSource BGM;
        public AudioSource SFX;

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

            // The clip is loaded from Resources on every call.
            SFX.PlayOneShot(Resources.Load<AudioClip>("Sound/" + _name));
        }

        public void PlayBGM(string _name, bool _bLoop)
        {
            if (!GLOBAL.bBGM)
                return;

            //이미 재생중인 BGM
            if (sBGM == _name)
                return;

            // When BGM is off, the call returns before sBGM changes, so the same track can still
            // start once music is turned back on.
            sBGM = _name;
            BGM.clip = Resources.Load<AudioClip>("Sound/" + _name);
            BGM.loop = _bLoop;
            BGM.Play();
        }

        public void StopBGM()
        {
            sBGM = null;
            BGM.Stop();
        }
    }
}
