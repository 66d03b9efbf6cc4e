using ELNOVO.Global;
using UnityEngine;
using UnityEngine.UI;

namespace Prj.Skill
{
    //스킬 버튼 기본 (명상, 프로틴은 이 클래스 그대로 사용)
    public class BaseSkill : MonoBehaviour
    {
        public DEFINE.SKILL type;
        public bool bUnlock;
        public bool bFirst;

        public Image imgGuage;
        public Text tTime;
        public GameObject gBgTimer;
        public GameObject gLock;
        public GameObject gCooltime;

        public virtual void InvokeSkill()
        {
        }

        //잠금/해제 표시
        public virtual void SetState()
        {
            bFirst = false;
            bUnlock = GLOBAL.skills[(int)type].iLevel > 0;
            gLock.SetActive(!bUnlock);
            gCooltime.SetActive(bUnlock);
            if (bUnlock && !GLOBAL.skills[(int)type].bActive)
            {
                imgGuage.fillAmount = 0f;
                tTime.enabled = false;
                gBgTimer.SetActive(false);
            }
        }

        public virtual void CheckTimer()
        {
        }

        public virtual void SetCooldown()
        {
        }

        //쿨타임 초기화 (리차지 스킬)
        public virtual void ResetSkill()
        {
            GLOBAL.skills[(int)type].bActive = false;
            GLOBAL.skills[(int)type].bCooldown = false;
            imgGuage.fillAmount = 0f;
            tTime.enabled = false;
            gBgTimer.SetActive(false);
        }
    }
}
