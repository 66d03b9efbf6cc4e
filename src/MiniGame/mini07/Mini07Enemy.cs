/*
 * Is one falling enemy. SetEnemy places it, sets whether Mini07's Update moves it, and draws a
 * fall speed of RandomRange(3,15)/100 per frame. Touching an object tagged Player freezes its
 * animation and stops its movement.
 */
using UnityEngine;

namespace ELNOVO.MiniGame.mini07 {
    public class Mini07Enemy : MonoBehaviour {
        [SerializeField] public Animator aniEnemy;

        public bool bRun;
        public float fSpeed;

        // Use this for initialization
        void Awake() {
            aniEnemy.Play("Football_Run");
            bRun = false;
        }
        public void SetEnemy(bool bActive, Vector3 vPosition) {
            gameObject.transform.localPosition = vPosition;
            bRun = bActive;
            // Parked enemies also get a speed, but with bRun false Update leaves them still.
            fSpeed = util.Utils.RandomRange(3, 15) / 100f ;
            aniEnemy.enabled = true;
        }
        void OnTriggerEnter2D(Collider2D other) {
            Debug.Log("OnTriggerEnter");
            if (other.tag.Equals("Player")) {
                aniEnemy.enabled = false;
                bRun = false;
            }
        }
    }
}
