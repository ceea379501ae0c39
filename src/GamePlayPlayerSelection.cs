/*
 * Loads one of four level scenes at random when its pause handler is called; choice is a shared
 * static default of 4.
 */
using UnityEngine;

public class GamePlayPlayerSelection : MonoBehaviour {

    public static int choice = 4;

	// Use this for initialization
	void Start () {

	}
		
    public void onTempPauseClick()
    {
        System.Random r = new System.Random();
        // The upper bound of Next is exclusive, so val is 1 to 4 and the switch covers every
        // value.
        int val = r.Next(1, 5); //get a random, for level selection
        if (val < 5)
        {
            switch (val)
            {
                case 1:
                    Application.LoadLevel(UIManager.Instance.gym);
                    break;

                case 2:
                    Application.LoadLevel(UIManager.Instance.dustystreet);
                    break;

                case 3:
                    Application.LoadLevel(UIManager.Instance.backStage);
                    break;

                case 4:
                    Application.LoadLevel(UIManager.Instance.outside);
                    break;
            }
            ++val;
        }
        else
        {
            val = 1;
			Application.LoadLevel(UIManager.Instance.backStage);
        }
    }
}
