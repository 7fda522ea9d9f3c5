/*
 * A ball that is launched by an impulse when it starts. When it is split, it spawns two copies of
 * its next-size prefab pushed up and apart. It then lowers the shared GameOver.Balls count and
 * destroys itself.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Ball : MonoBehaviour 
{
    public Vector2 startForce;
    public GameObject nextBall;
    public Rigidbody2D rb;

    private void Start()
    {
       
        rb.AddForce(startForce, ForceMode2D.Impulse);
        
    }

    public void Split()
    {
        if (nextBall != null)
        {
            GameObject splitA = Instantiate(nextBall, rb.position + Vector2.right / 4, Quaternion.identity);
            GameObject splitB = Instantiate(nextBall, rb.position + Vector2.left / 4, Quaternion.identity);

            // Unity runs a new object's Start after this assignment, so each copy launches up-left
            // or up-right with these fixed impulses.
            splitA.GetComponent<Ball>().startForce = new Vector2(2, 5);
            splitB.GetComponent<Ball>().startForce = new Vector2(-2, 5);
            
        }
        
        endPath();
    }

    void endPath()
    {
        // This also runs for the smallest size, which has no nextBall.
        GameOver.Balls--;
        Destroy(gameObject);
    }

}
