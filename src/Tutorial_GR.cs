/*
 * Maps the public tutorialProcess step (0 to 6) to the prompt text in str_Tutorial each frame
 * until the tutorial ends. Only step 5 advances by itself: after 12 seconds it moves to step 6 and
 * sets signal_TutorialEnded, after which Update changes nothing.
 */
using UnityEngine;

public class Tutorial_GR : MonoBehaviour
{
    public Texture image_GoldStar;

    /// <summary>
    /// This class never moves steps 0 to 4 forward; they change only through this public field.
    /// </summary>
    public int tutorialProcess = 0;

	// ---

    int signal_TutorialEnded;

    float timeEnd;

    public string str_Tutorial = "";

    float waitEnd = 12.0f;

	// =================

    void Update()
    {
        if (signal_TutorialEnded == 0)
        {
            if (tutorialProcess == 0)
            {
                str_Tutorial = "* Tutorial: Touch the Satellite Rocket";
            }

            if (tutorialProcess == 1)
            {
                str_Tutorial = "* Tutorial: Launch the Rocket";
            }

            if (tutorialProcess == 2)
            {
                str_Tutorial = "* Tutorial: Guide the rocket to Moon by Sliding touch(Left-Bottom position)";
            }

            if (tutorialProcess == 3)
            {
                str_Tutorial = "* Tutorial: Touch the Home Button";
            }

            if (tutorialProcess == 4)
            {
                str_Tutorial = "* Tutorial: Touch the Earth";
            }

            if (tutorialProcess == 5)
            {
                str_Tutorial = "* Launch the rocket to all planets. Good luck!";
            }

            if (tutorialProcess == 6)
            {
                str_Tutorial = "";
            }

            if (tutorialProcess == 5)
            {
                // Time.deltaTime is 0 while timeScale is 0, so the 12 second wait pauses along
                // with the game.
                timeEnd += Time.deltaTime;

                if (timeEnd > waitEnd)
                {
                    timeEnd = 0.0f;

                    tutorialProcess = 6;

                    signal_TutorialEnded = 1;
                }
            }
        }
    }
}
