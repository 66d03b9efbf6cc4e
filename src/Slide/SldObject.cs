/*
 * A base slot with shared UI references and virtual TouchUpgrade, SetUpgrade and SetData hooks
 * that only log until a subclass overrides them.
 */
using UnityEngine;
using UnityEngine.UI;
using ELNOVO.Global;

namespace Prj.Slide
{
    public class SldObject : MonoBehaviour
    {
        public GameObject gBtnAble;
        public Text tLv;
        public Text tEnergy;
        public Text tSec;
        public GameObject[] gDataType;
        public Text[] tBtnUp;
        public Text[] tBtnEnergy;
        public DEFINE.SLIDE type;

        void Awake()
        {

        }

        public virtual void TouchUpgrade()
        {
            Debug.Log("TouchUpgrade");
        }

        public virtual void SetUpgrade()
        {
            Debug.Log("SetUpgrade");
        }

        public virtual void SetData()
        {
            Debug.Log("SetData");
        }
    }
}
