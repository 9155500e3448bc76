/*
 * Once the scene starts, listens for the death event of the Player-tagged object's PlayerAtts and,
 * four seconds after death, reloads the active scene by name.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

namespace Player
{
    public class ResetLevelOnDieWithHideCursor : MonoBehaviour
    {

        public bool hideCursorOnStart=true;
        void Start()
        {
            // Without a tagged player or PlayerAtts, no handler is attached and the level never
            // reloads.
            if (GameObject.FindGameObjectWithTag("Player")&& GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerAtts>())
            {
                GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerAtts>().onPlayerDead += new PlayerAtts.DeadEventHandler(OnPlayerDead);
            }
        }
        void OnPlayerDead()
        {
            StartCoroutine(RestartLevel());
        }

        IEnumerator RestartLevel()
        {
            yield return new WaitForSeconds(4f);
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }
    }
}
