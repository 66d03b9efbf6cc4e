/*
 * Moves three background layers between a down pose and an up pose with DOTween. MoveUpBg and
 * MoveDownBg tween over SLIDE_IN_TIME, while MoveUpBgNow reaches the up pose in 0.01 s.
 */
using DG.Tweening;
using UnityEngine;

namespace Prj.UI
{
    public class BgObject : MonoBehaviour
    {
        public GameObject[] gBg; //down, rock, up

        public void MoveUpBg()
        {
            // Up pose: layer 0 goes to y 1.5, layer 1 to y 3.1 with Y scale 0.75, and layer 2 to y
            // -0.5.
            gBg[0].transform.DOLocalMoveY(1.5f, ELNOVO.Global.DEFINE.SLIDE_IN_TIME);
            gBg[1].transform.DOLocalMoveY(3.1f, ELNOVO.Global.DEFINE.SLIDE_IN_TIME);
            gBg[1].transform.DOScaleY(0.75f, ELNOVO.Global.DEFINE.SLIDE_IN_TIME);
            gBg[2].transform.DOLocalMoveY(-0.5f, ELNOVO.Global.DEFINE.SLIDE_IN_TIME);
        }

        public void MoveDownBg()
        {
            // Down pose restores y 1, y 2.6 with Y scale 1, and y -2.
            gBg[0].transform.DOLocalMoveY(1f, ELNOVO.Global.DEFINE.SLIDE_IN_TIME);
            gBg[1].transform.DOLocalMoveY(2.6f, ELNOVO.Global.DEFINE.SLIDE_IN_TIME);
            gBg[1].transform.DOScaleY(1f, ELNOVO.Global.DEFINE.SLIDE_IN_TIME);
            gBg[2].transform.DOLocalMoveY(-2f, ELNOVO.Global.DEFINE.SLIDE_IN_TIME);
        }

        public void MoveUpBgNow()
        {
            gBg[0].transform.DOLocalMoveY(1.5f, 0.01f);
            gBg[1].transform.DOLocalMoveY(3.1f, 0.01f);
            gBg[1].transform.DOScaleY(0.75f, 0.01f);
            gBg[2].transform.DOLocalMoveY(-0.5f, 0.01f);
        }
    }
}
