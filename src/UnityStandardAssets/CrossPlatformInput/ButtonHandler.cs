/*
 * Bridges on-screen UI controls to CrossPlatformInputManager under the key in Name, and drives a
 * step-by-step tutorial on button release. Each release checks whether this button is the one the
 * shared static TutorialScript.nextTutItem step expects and whether the saved "tutorial"
 * preference is still 0. If it is, the step counter advances and the next tutorial item is
 * activated and shown.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


namespace UnityStandardAssets.CrossPlatformInput
{
	public class ButtonHandler : MonoBehaviour
    {
        /// <summary>
        /// Key passed to CrossPlatformInputManager; also picks the tutorial case in
        /// checkForCurrentButton.
        /// </summary>
        public string Name;
        private static Dictionary<string,int> nextState;

        private void OnEnable()
        {
           
        }

        public void SetDownState()
        {
            CrossPlatformInputManager.SetButtonDown(Name);
        }
        /// <summary>
        /// Only release, not press, can move the tutorial forward.
        /// </summary>
        public void SetUpState()
        {
            CrossPlatformInputManager.SetButtonUp(Name);
            checkForCurrentButton();
        }
        private void checkForCurrentButton()
        {
            // A case advances only when nextTutItem equals that button's step and PlayerPrefs
            // "tutorial" is 0, which is also the value when the key is unset.
            switch(Name)
            {
                case "Holster":
                    if (TutorialScript.nextTutItem == 1 && PlayerPrefs.GetInt("tutorial", 0) == 0)
                    {
                        nextButton();
                    }
                    break;
                case "Fire":
                    if (TutorialScript.nextTutItem == 2 && PlayerPrefs.GetInt("tutorial", 0) == 0)
                    {
                        nextButton();
                    }
                    break;
                case "Reload":
                    // Reload matches steps 3 and 6, so at step 6 either Reload or Jump advances.
                    if (((TutorialScript.nextTutItem == 3 && PlayerPrefs.GetInt("tutorial", 0) == 0))|| ((TutorialScript.nextTutItem == 6 && PlayerPrefs.GetInt("tutorial", 0) == 0)))
                    {
                        nextButton();
                    }
                    break;
                case "Ready":
                    if (TutorialScript.nextTutItem == 4 && PlayerPrefs.GetInt("tutorial", 0) == 0)
                    {
                        nextButton();
                    }
                    break;
                case "Crouch":
                    if (TutorialScript.nextTutItem == 5 && PlayerPrefs.GetInt("tutorial", 0) == 0)
                    {
                        Debug.Log("Crouch...");
                        nextButton();
                    }
                    break;
                case "Jump":
                    if (TutorialScript.nextTutItem == 6 && PlayerPrefs.GetInt("tutorial", 0) == 0)
                    {
                        nextButton();
                    }
                    break;
                case "WalkRun":
                    // Step 7 is handled here rather than in nextButton: the counter goes to 8 and
                    // no further item is shown, so no case matches afterwards.
                    if (TutorialScript.nextTutItem == 7 && PlayerPrefs.GetInt("tutorial", 0) == 0)
                    {
                        Destroy(this.GetComponent<iTween>());
                        TutorialScript.nextTutItem++;
                    }
                    break;
            }
        }
        /// <summary>
        /// Example: releasing Fire at step 2 removes this button's iTween, raises the counter to 3,
        /// then activates tutItems[2] and calls ShowButton(2).
        /// </summary>
        private void nextButton()
        {
            if (TutorialScript.nextTutItem < 7)
            {
                
                Destroy(this.GetComponent<iTween>());
                TutorialScript.nextTutItem++;
                TutorialScript._instance.tutItems[TutorialScript.nextTutItem - 1].gameObject.SetActive(true);
                TutorialScript._instance.ShowButton(TutorialScript.nextTutItem - 1);
                TutorialScript._instance.punchingUI();
            }
            else if (TutorialScript.nextTutItem == 7)
            {
                Destroy(this.GetComponent<iTween>());
                TutorialScript._instance.tutItems[TutorialScript.nextTutItem - 1].gameObject.SetActive(true);
                TutorialScript._instance.ShowButton(TutorialScript.nextTutItem - 1);
                Debug.Log("NextIteme Value=="+TutorialScript.nextTutItem+"--"+PlayerPrefs.GetInt("tutorial",0));
            }
        }
        private void jobDone()
        {
        }

        /// <summary>
        /// Axis setters map a UI control to positive, zero or negative values of the axis named by
        /// Name.
        /// </summary>
        public void SetAxisPositiveState()
        {
            CrossPlatformInputManager.SetAxisPositive(Name);
        }
        public void SetAxisNeutralState()
        {
            CrossPlatformInputManager.SetAxisZero(Name);
        }
        public void SetAxisNegativeState()
        {
            CrossPlatformInputManager.SetAxisNegative(Name);
        }


        public void Update()
        {
            
        }
	}
}
