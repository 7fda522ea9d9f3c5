using UnityEngine;
using UnityEngine.UI;

public class BallsUI : MonoBehaviour
{

    public Text ballsText;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Rewritten every frame so the text follows GameOver.Balls as hits lower it.
        ballsText.text = GameOver.Balls.ToString() + " Balls";
	}
}
