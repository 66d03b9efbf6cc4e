/*
 * Keeps the top UI's energy, money and jewel texts in step with GLOBAL, shows a pickup effect for
 * one second, and slides gMenu with the slide panel. Awake must run before the other methods. It
 * sets Inst, hides the effects and records the menu's resting height, which both slide tweens are
 * measured from.
 */
using System.Collections;
using ELNOVO.Global;
using BO.util;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Prj.UI
{
    //상단 UI 관리 (재화 표시, 획득 이펙트)
    public class UiMgr : MonoBehaviour
    {
        //인스턴스
        public static UiMgr Inst;

        //재화 표시
        public Text tEnergy;
        public Text tMoney;
        public Text tJewel;

        //획득 이펙트 (0: 에너지, 1: 돈)
        public GameObject[] gEff;

        //슬라이드와 함께 움직이는 UI
        public GameObject gMenu;

        //슬라이드가 올라오는 높이
        private const float fMoveY = 430f;
        /// <summary>
        /// This is the resting local Y, read in Awake. Both tweens aim from it, so repeated MoveUp
        /// calls never climb past it plus fMoveY.
        /// </summary>
        private float fMenuY;

        private void Awake()
        {
            Inst = this;

            for (int i = 0; i < gEff.Length; i++)
            {
                gEff[i].SetActive(false);
            }
            fMenuY = gMenu.transform.localPosition.y;
        }

        private void Start()
        {
            SetMusclePoint();
        }

        public void SetEnergy()
        {
            tEnergy.text = Utils.formatNumberBI(GLOBAL.fEnergy);
        }

        public void SetMoney()
        {
            tMoney.text = Utils.formatNumberBI(GLOBAL.fMoney);
        }

        public void SetJewel()
        {
            tJewel.text = GLOBAL.iJewel.ToString();
        }

        //에너지, 돈, 보석
        public void SetMusclePoint()
        {
            SetEnergy();
            SetMoney();
            SetJewel();
        }

        //획득 이펙트 잠깐 보이기
        public void StartGetEff(int _idx)
        {
            // Each call runs its own one-second timer. After two calls on the same index half a
            // second apart, the effect goes off one second after the first call.
            StartCoroutine(GetEff(_idx));
        }

        private IEnumerator GetEff(int _idx)
        {
            gEff[_idx].SetActive(true);
            yield return new WaitForSeconds(1f);
            gEff[_idx].SetActive(false);
        }

        public void MoveUp()
        {
            // From a resting y of -200, this tweens to 230 over DEFINE.SLIDE_IN_TIME.
            gMenu.transform.DOLocalMoveY(fMenuY + fMoveY, DEFINE.SLIDE_IN_TIME);
        }

        public void MoveDown()
        {
            gMenu.transform.DOLocalMoveY(fMenuY, DEFINE.SLIDE_IN_TIME);
        }
    }
}
