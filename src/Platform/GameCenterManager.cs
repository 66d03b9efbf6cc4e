/*
 * Wraps the native plugin's NPBinding.GameServices for sign-in, score reporting and leaderboard
 * display. Start publishes the instance as Inst and tries to sign in if the service is available
 * and the local user is not signed in yet. Operations that need a signed-in user check
 * IsAuthenticated first; if the user is signed out, they store one pending action in
 * _authSuccessCallback and call tryAuthenticate. authProcessed reports the outcome to Analytics
 * and runs that action only on success. Because only one action is held, a newer request replaces
 * an older one that is still waiting.
 */
using UnityEngine;
using ELNOVO.Manager;
using VoxelBusters.NativePlugins;


namespace ELNOVO.Platform
{
    public class GameCenterManager : MonoBehaviour
    {
        public delegate void PlatformEvent();

        /// <summary>
        /// The pending action that runs after a successful sign-in. It is not cleared after
        /// running, so a later successful sign-in runs it again.
        /// </summary>
        PlatformEvent _authSuccessCallback;

        public static GameCenterManager Inst;

        bool isAvailable;

        bool bInit;

        void Start()
        {
            Inst = this;
            isAvailable = false;
            bInit = false;
            initialize();
        }

        void initialize()
        {
            isAvailable = NPBinding.GameServices.IsAvailable();
            if (isAvailable == true)
            {
                if (NPBinding.GameServices.LocalUser.IsAuthenticated == true)
			    {
				    Debug.Log("Social auth already done");
			    }
			    else
			    {
                    Debug.Log("Social auth trying...");
                    tryAuthenticate();
                }
            }
        }

        void tryAuthenticate()
        {
            Debug.Log("tryAuthenticate 1");
            // Availability is checked again on every attempt; when the service is unavailable
            // nothing happens and any pending action stays stored.
            isAvailable = NPBinding.GameServices.IsAvailable();
            if ( isAvailable == true)
            {
                Debug.Log("tryAuthenticate 2");
                NPBinding.GameServices.LocalUser.Authenticate( new LocalUser.AuthenticationCompletion(authProcessed));
            }
        }

        void authProcessed( bool _success, string _error)
        {
            Debug.Log("authProcessed");
            // Needs Analytics.Inst to be set, meaning the Analytics component has run Start,
            // before this callback fires.
            Analytics.Inst.onSocialAuth(_success);
            if (_success == true)
            {
                if (_authSuccessCallback != null)
                    _authSuccessCallback();

                Debug.Log("authProcessed success");
            }
            else
            {
                Debug.Log("authProcessed fail");
                Debug.Log(_error);
            }
        }

        public void reportScore(string _leaderboardName, int _score)
        {
            // The int is widened to long with no loss, so both overloads report through the same
            // path.
            reportScore(_leaderboardName, (long)_score);
        }

        public void reportTimeScore(string _leaderboardName, int _timeAsMiliseconds)
        {
            // Milliseconds are reported as the raw score value, so 83.5 seconds becomes 83500.
            long score = _timeAsMiliseconds;
            reportScore(_leaderboardName, score);
        }

        public void reportScore(string _leaderboardName, long _score)
        {
            if (NPBinding.GameServices.LocalUser.IsAuthenticated == true)
            {
                NPBinding.GameServices.ReportScoreWithGlobalID(_leaderboardName, _score, (_success, _error) =>
                {
                    if (_success == true)
                    {
                        Debug.Log(string.Format("Request to report score to leaderboard with GID= {0} finished successfully.", _leaderboardName));
                        Debug.Log(string.Format("New score= {0}.", _score));
                        // After a successful report, the leaderboard that was just updated is
                        // opened.
                        showLeaderBoard(_leaderboardName);
                    }
                    else
                    {
                        Debug.Log(string.Format("Request to report score to leaderboard with GID= {0} failed.", _leaderboardName));
                        Debug.Log(string.Format("Error= {0}.", _error.ToString()));
                    }
                });
            }
            else
            {
                // While signed out the score is not queued: _score is not stored, and the pending
                // action is reportScoreCallback.
                _authSuccessCallback = reportScoreCallback;
                tryAuthenticate();
            }
        }

        void reportScoreCallback()
        {
        }

        void onReportScoreCompleted(bool _success)
        {
            if (onScoreReported != null)
                onScoreReported();
        }

        public void showLeaderBoard( string _leaderboardName = null)
        {
            if (NPBinding.GameServices.LocalUser.IsAuthenticated == true)
            {
                showLeaderBoardActually(_leaderboardName);
            }
            else
            {
                // The lambda captures _leaderboardName, so the board requested before sign-in is
                // the one shown after it.
                _authSuccessCallback = () => showLeaderBoardActually(_leaderboardName);
                tryAuthenticate();
            }
        }

        void showDefaultLeaderBoardOnAuth()
        {
            showLeaderBoardActually(LeaderboardNames.MUSCLE_SCORE);
        }

        public void showLeaderBoardActually(string _leaderboardName = null)
        {
            if (NPBinding.GameServices.LocalUser.IsAuthenticated == true)
            {
                // A null name falls back to the MUSCLE_SCORE board.
                if (_leaderboardName == null)
                    _leaderboardName = LeaderboardNames.MUSCLE_SCORE;
                // The board opens with an all-time scope, and onLeaderboardClosed receives the
                // error string when the UI closes.
                NPBinding.GameServices.ShowLeaderboardUIWithGlobalID(_leaderboardName, eLeaderboardTimeScope.ALL_TIME, onLeaderboardClosed);                
            }
        }

        void onLeaderboardClosed(string _error)
        {
        }

        /// <summary>
        /// Raised by onReportScoreCompleted when it has subscribers.
        /// </summary>
        public event PlatformEvent onScoreReported;

        public event PlatformEvent onAchievementReported;
    }
}
