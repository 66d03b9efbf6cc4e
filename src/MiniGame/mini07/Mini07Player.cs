/*
 * Is the runner, whose animation speed Mini07's touch handlers set. Its first 2D trigger contact
 * reports the clash to Mini07 and freezes the animation.
 */
using UnityEngine;

namespace ELNOVO.MiniGame.mini07 {
    public class Mini07Player : MonoBehaviour {
        [SerializeField] public Animator aniPlayer;
        [SerializeField] public Mini07 mini;
        bool bClash;

        // Use this for initialization
        void Awake() {
            bClash = false;
            aniPlayer.Play("Football_Run");
        }
        public void SetSpeed(float fSpeed) {
            aniPlayer.speed = fSpeed;
        }

        void SetDie() {
            mini.ClashPlayer();
            aniPlayer.enabled = false;
        }
        void OnTriggerEnter2D(Collider2D other) {
            Debug.Log("OnTriggerEnter");
            // No tag check is made, so any trigger counts. bClash is never reset, so ClashPlayer
            // is called at most once per object.
            if (!bClash) {
                bClash = true;
                SetDie();
            }
        }
    }
}
