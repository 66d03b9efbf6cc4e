/*
 * Raises and lowers the character when a slide opens or closes. It tweens the character's local y
 * between the height it had at Awake and 1.5 above it, over the slides' own 0.3 second time.
 */
using ELNOVO.Global;
using DG.Tweening;
using UnityEngine;

namespace Prj.Game
{
    //캐릭터 관리
    public class CharacterMgr : MonoBehaviour
    {
        //인스턴스
        public static CharacterMgr Inst;

        public GameObject gCharacter;

        //슬라이드가 올라올 때 캐릭터가 올라가는 높이
        private const float fMoveY = 1.5f;
        private float fCharacterY;

        private void Awake()
        {
            Inst = this;
            // Moves aim at this cached base rather than the current height, so repeated MoveUp
            // calls stop at base + 1.5 instead of climbing; a base of 0.2 gives 1.7.
            fCharacterY = gCharacter.transform.localPosition.y;
        }

        public void MoveUp()
        {
            gCharacter.transform.DOLocalMoveY(fCharacterY + fMoveY, DEFINE.SLIDE_IN_TIME);
        }

        public void MoveDown()
        {
            gCharacter.transform.DOLocalMoveY(fCharacterY, DEFINE.SLIDE_IN_TIME);
        }
    }
}
